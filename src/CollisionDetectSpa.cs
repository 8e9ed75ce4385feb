/*
 * Runs a drag-and-drop spa, rest and dress-up sequence for UI items. OnTriggerEnter2D compares the
 * entering item's name with this object's own name, so one script can serve any number of zone
 * objects, each picking the step for its own zone. A match usually hides hints, pins or moves the
 * item and starts a coroutine by name. That coroutine mostly ends in MoveBacjObjects, which
 * returns the item, lights up the next tray and grants 20 coins through CoinsRewardAnimStart and
 * PlayerPrefs. Progress lives in StaticVariables counters and flags that every instance shares,
 * and thresholds on them unlock each next stage: three shampoo, three soap, six shower rinses,
 * five masks and five mask rinses. Apart from MSState, scene objects are looked up by name at the
 * moment they are used.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every branch keys on gameObject.name, so what this component does depends on which named object
/// it sits on. Cross-zone progress is kept in StaticVariables rather than in fields, which lets a
/// count raised through one zone's instance be read by another's.
/// </summary>
public class CollisionDetectSpa : MonoBehaviour
{
    /// <summary>
    /// Sound player found in Start. Every audioClipSound call below goes through it, so Start must
    /// have run before the first trigger that plays a sound.
    /// </summary>
    SoundEffectPlay MSState;

	// Use this for initialization
	void Start ()
    {
        // GameObject.Find returns only active objects, so an active object named SoundEffects with
        // a SoundEffectPlay component must exist when Start runs. Otherwise Find yields null and
        // this line throws, leaving MSState unset.
        MSState = GameObject.Find("SoundEffects").GetComponent<SoundEffectPlay>();
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    /// <summary>
    /// Called by 2D physics when a collider enters this object's trigger. The else-if chain lets at
    /// most one branch run per contact. Most dragged-item branches also require iTween.Count on the
    /// item to be zero, so an item still moving under an iTween cannot trigger a zone; the mask
    /// brush sliding back in MoveBacjObjects is one such item. Switching off a zone's BoxCollider2D
    /// is what stops a step from counting twice.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collisionObject)
    {
        // Water step. It matches only while no iTween runs on the spoon, and the zone then
        // disables its own collider so a second contact is ignored.
        if (collisionObject.name == "waterSpoon" && gameObject.name == "waterCollider" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            MSState.audioClipSound(5, 0.5f);
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            // Hiding a hint takes two switches, the Image for visibility and the TweenPosition for
            // its motion. The same pair is turned back on wherever hints reappear.
            GameObject.Find("HandHint").GetComponent<Image>().enabled = false;
            GameObject.Find("HandHint").GetComponent<TweenPosition>().enabled = false;
            // trayWater is tagged NotMove here, and MoveBacjObjects sets the same tag again once
            // the spoon has returned.
            GameObject.Find("trayWater").tag = "NotMove";
            // Snaps the spoon to anchored (99, 244) so the particle effect on its first child
            // plays from the same place wherever the drop landed.
            collisionObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(99, 244);
            collisionObject.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
            // WaterImageChange waits 1.5 s, swaps the water sprite and then hands the spoon to
            // MoveBacjObjects.
            StartCoroutine("WaterImageChange", GameObject.Find("water").gameObject);
        }
        else if (collisionObject.name == "trayShampoo" && gameObject.name == "shampooCollider1" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // Shampoo steps, one for each of the zones shampooCollider1 to 3. The three branches
            // differ only in the hint they hide and the anchored spot the tray snaps to. The tray
            // is tagged NotMove and its own collider is disabled while ShampooAnimation runs.
            // MoveBacjObjects turns that collider back on only while fewer than three applications
            // have been counted.
            MSState.audioClipSound(6);
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("ArrowHint1").GetComponent<Image>().enabled = false;
            GameObject.Find("ArrowHint1").GetComponent<TweenPosition>().enabled = false;
            collisionObject.tag = "NotMove";
            // Zone 1 snaps the tray to (-81, 691); zones 2 and 3 below use (-204, 593) and (61,
            // 538).
            collisionObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-81, 691);
            collisionObject.GetComponent<BoxCollider2D>().enabled = false;
            // ShampooAnimation receives the tray and passes this zone's own gameObject on to
            // ShampoBubbleAnimation, which picks the bubble group by zone name.
            StartCoroutine("ShampooAnimation", collisionObject.gameObject);
        }
        else if (collisionObject.name == "trayShampoo" && gameObject.name == "shampooCollider2" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            MSState.audioClipSound(6);
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("ArrowHint2").GetComponent<Image>().enabled = false;
            GameObject.Find("ArrowHint2").GetComponent<TweenPosition>().enabled = false;
            collisionObject.tag = "NotMove";
            collisionObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-204, 593);
            collisionObject.GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine("ShampooAnimation", collisionObject.gameObject);
        }
        else if (collisionObject.name == "trayShampoo" && gameObject.name == "shampooCollider3" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            MSState.audioClipSound(6);
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("ArrowHint3").GetComponent<Image>().enabled = false;
            GameObject.Find("ArrowHint3").GetComponent<TweenPosition>().enabled = false;
            collisionObject.tag = "NotMove";
            collisionObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(61, 538);
            collisionObject.GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine("ShampooAnimation", collisionObject.gameObject);
        }

        else if (collisionObject.name == "traySoap" && gameObject.name == "soapCollider1" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // Soap steps mirror the shampoo ones for soapCollider1 to 3. They snap the tray to
            // (-215, 199), (-73, 187) or (37, 173) and start SoapAnimation, which raises
            // soapCount.
            MSState.audioClipSound(6);
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("ArrowHint1").GetComponent<Image>().enabled = false;
            GameObject.Find("ArrowHint1").GetComponent<TweenPosition>().enabled = false;
            collisionObject.tag = "NotMove";
            collisionObject.GetComponent<BoxCollider2D>().enabled = false;
            collisionObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-215, 199);
            StartCoroutine("SoapAnimation", collisionObject.gameObject);
        }
        else if (collisionObject.name == "traySoap" && gameObject.name == "soapCollider2" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            MSState.audioClipSound(6);
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("ArrowHint2").GetComponent<Image>().enabled = false;
            GameObject.Find("ArrowHint2").GetComponent<TweenPosition>().enabled = false;
            collisionObject.tag = "NotMove";
            collisionObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-73, 187);
            collisionObject.GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine("SoapAnimation", collisionObject.gameObject);
        }
        else if (collisionObject.name == "traySoap" && gameObject.name == "soapCollider3" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            MSState.audioClipSound(6);
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("ArrowHint3").GetComponent<Image>().enabled = false;
            GameObject.Find("ArrowHint3").GetComponent<TweenPosition>().enabled = false;
            collisionObject.tag = "NotMove";
            collisionObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(37f, 173);
            collisionObject.GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine("SoapAnimation", collisionObject.gameObject);
        }
        else if (collisionObject.name == "maskBrush" && gameObject.name == "maskCollider1" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            // Mask steps, one for each of maskCollider1 to 5; each hides its own circle hint and
            // pins the brush at a spot over that mask. Unlike shampoo and soap, the zone's
            // collider stays on until MaskBrushAnimation switches it off 0.2 s later. It is
            // trayMask, not the brush, that is tagged NotMove.
            MSState.audioClipSound(7);
            GameObject.Find("CircleHint1").GetComponent<Image>().enabled = false;
            GameObject.Find("CircleHint1").GetComponent<TweenRotation>().enabled = false;
            GameObject.Find("trayMask").tag = "NotMove";
            collisionObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-241.0f, 523.0f);
            // MaskBrushAnimation reads gameObject.name again to choose the scrub path and which
            // mask fade to repeat.
            StartCoroutine("MaskBrushAnimation", collisionObject.gameObject);
        }
        else if (collisionObject.name == "maskBrush" && gameObject.name == "maskCollider2" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            MSState.audioClipSound(7);
            GameObject.Find("CircleHint2").GetComponent<Image>().enabled = false;
            GameObject.Find("CircleHint2").GetComponent<TweenRotation>().enabled = false;
            GameObject.Find("trayMask").tag = "NotMove";
            collisionObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-232.0f, 402.0f);
            StartCoroutine("MaskBrushAnimation", collisionObject.gameObject);
        }
        else if (collisionObject.name == "maskBrush" && gameObject.name == "maskCollider3" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            MSState.audioClipSound(7);
            GameObject.Find("CircleHint3").GetComponent<Image>().enabled = false;
            GameObject.Find("CircleHint3").GetComponent<TweenRotation>().enabled = false;
            GameObject.Find("trayMask").tag = "NotMove";
            collisionObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-298.0f, 377.0f);
            StartCoroutine("MaskBrushAnimation", collisionObject.gameObject);
        }
        else if (collisionObject.name == "maskBrush" && gameObject.name == "maskCollider4" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            MSState.audioClipSound(7);
            GameObject.Find("CircleHint4").GetComponent<Image>().enabled = false;
            GameObject.Find("CircleHint4").GetComponent<TweenRotation>().enabled = false;
            GameObject.Find("trayMask").tag = "NotMove";
            collisionObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-162.0f, 373.0f);
            StartCoroutine("MaskBrushAnimation", collisionObject.gameObject);
        }
        else if (collisionObject.name == "maskBrush" && gameObject.name == "maskCollider5" && iTween.Count(collisionObject.gameObject) <= 0)
        {
            MSState.audioClipSound(7);
            GameObject.Find("CircleHint5").GetComponent<Image>().enabled = false;
            GameObject.Find("CircleHint5").GetComponent<TweenRotation>().enabled = false;
            GameObject.Find("trayMask").tag = "NotMove";
            collisionObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-232.0f, 289.0f);
            StartCoroutine("MaskBrushAnimation", collisionObject.gameObject);
        }
        else if (collisionObject.name == "shower" && gameObject.name == "shampooCollider1")
        {
            // Rinse steps. The shower entering a shampoo or soap zone starts WashBubbles, which
            // disables that zone's collider after 0.01 s and reverses its bubbles. showerCount
            // rises once per zone. WashBubbles stops the shower when the count reaches 6, matching
            // the three shampoo and three soap colliders that MoveBacjObjects re-enables after the
            // third soap.
            StartCoroutine("WashBubbles", gameObject);
            StaticVariables.showerCount++;
            print("jori1");
        }
        else if (collisionObject.name == "shower" && gameObject.name == "shampooCollider2")
        {
            StartCoroutine("WashBubbles", gameObject);
            StaticVariables.showerCount++;
            print("jori2");
        }
        else if (collisionObject.name == "shower" && gameObject.name == "shampooCollider3")
        {
            StartCoroutine("WashBubbles", gameObject);
            StaticVariables.showerCount++;
            print("jori3");
        }
        else if (collisionObject.name == "shower" && gameObject.name == "soapCollider1")
        {
            StartCoroutine("WashBubbles", gameObject);
            StaticVariables.showerCount++;
        }
        else if (collisionObject.name == "shower" && gameObject.name == "soapCollider2")
        {
            StartCoroutine("WashBubbles", gameObject);
            StaticVariables.showerCount++;
        }
        else if (collisionObject.name == "shower" && gameObject.name == "soapCollider3")
        {
            StartCoroutine("WashBubbles", gameObject);
            StaticVariables.showerCount++;
        }
        else if (collisionObject.name == "shower" && gameObject.name == "soapCollider4")
        {
            StartCoroutine("WashBubbles", gameObject);
            StaticVariables.showerCount++;
        }
        else if (collisionObject.name == "shower" && gameObject.name == "maskCollider1")
        {
            // Mask rinse steps; only maskCollider1 also sends CharacterImageChange to the object
            // named GameObject. Each mask image fades to alpha 0 over 3 s, ignoring time scale,
            // and washMaskCount rises. Disabling the collider keeps a zone from counting twice
            // before CheckWashing tests for five.
            GameObject.Find("GameObject").SendMessage("CharacterImageChange");
            GameObject.Find("mask1").GetComponent<Image>().CrossFadeAlpha(0, 3, true);
            StaticVariables.washMaskCount++;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            // Every rinse starts its own CheckWashing, and the onlyOnce flag there lets just one
            // of them send the trays out.
            StartCoroutine("CheckWashing");
        }
        else if (collisionObject.name == "shower" && gameObject.name == "maskCollider2")
        {
            GameObject.Find("mask2").GetComponent<Image>().CrossFadeAlpha(0, 3, true);
            StaticVariables.washMaskCount++;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine("CheckWashing");
        }
        else if (collisionObject.name == "shower" && gameObject.name == "maskCollider3")
        {
            GameObject.Find("mask3").GetComponent<Image>().CrossFadeAlpha(0, 3, true);
            StaticVariables.washMaskCount++;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine("CheckWashing");
        }
        else if (collisionObject.name == "shower" && gameObject.name == "maskCollider4")
        {
            GameObject.Find("mask4").GetComponent<Image>().CrossFadeAlpha(0, 3, true);
            StaticVariables.washMaskCount++;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine("CheckWashing");
        }
        else if (collisionObject.name == "shower" && gameObject.name == "maskCollider5")
        {
            GameObject.Find("mask5").GetComponent<Image>().CrossFadeAlpha(0, 3, true);
            StaticVariables.washMaskCount++;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine("CheckWashing");
        }
        else if (collisionObject.name == "trayTowel" && gameObject.name == "towelCollider")
        {
            // Towel step, which closes the spa sequence. It hides the tray, swaps the character
            // sprite, shows the towel, sets isFinalScreen and adds the 20 coins at once rather
            // than after the popup delay used elsewhere. For characterSelect 3 the object looked
            // up is character3 and the sprite path is Spa/Ch-3/Ch-1.
            collisionObject.GetComponent<Image>().enabled = false;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("character"+StaticVariables.characterSelect).GetComponent<Image>().sprite = Resources.Load<Sprite>("Spa/Ch-" + StaticVariables.characterSelect + "/Ch-1");
            GameObject.Find("towel").GetComponent<Image>().enabled = true;
            StaticVariables.isFinalScreen = true;
            StartCoroutine("CoinsRewardAnimStart", GameObject.Find("trayTowelPoint").gameObject);
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 20);
            GameObject.Find("TotalCoinsShow").GetComponent<Text>().text = string.Format("{0:00}", PlayerPrefs.GetInt("TotalCoins"));
            // CallNextScene is started in the same call as the coin popup; it yields once and then
            // sends GotoStageSelectScene.
            StartCoroutine("CallNextScene");
        }
        else if (collisionObject.name == "movingTissue" && gameObject.name == "faceWaterCollider" && !StaticVariables.tissueBool)
        {
            // Wiping step. Each new entry of the tissue into faceWaterCollider lowers the shared
            // tissueAlpha by 0.1 and applies it at once with a duration of 0. Starting from 1,
            // about ten passes bring it to 0 or below, and float rounding may add one more. Then
            // the hint is hidden, tissueBool is set so this branch's condition fails from then on,
            // and the tissue goes back.
            StaticVariables.tissueAlpha -= 0.1f;
            GameObject.Find("faceWater").GetComponent<Image>().CrossFadeAlpha((StaticVariables.tissueAlpha), 0, true);
            MSState.audioClipSound(3);
            if (StaticVariables.tissueAlpha <= 0)
            {
                GameObject.Find("ArrowHint").GetComponent<Image>().enabled = false;
                GameObject.Find("ArrowHint").GetComponent<TweenPosition>().enabled = false;
                StaticVariables.tissueBool = true;
                GameObject.Find("trayTissue").tag = "NotMove";
                StartCoroutine("MoveBacjObjects", collisionObject.gameObject);
            }
        }
        else if (collisionObject.name == "movingTowelRest" && gameObject.name == "bodyWaterCollider" && !StaticVariables.towelRestBool)
        {
            // The body wipe uses the same scheme with towelAlphaRest. Finishing hides both
            // ArrowHint2 and ArrowHint3, which MoveBacjObjects had shown again after the tissue.
            StaticVariables.towelAlphaRest -= 0.1f;
            GameObject.Find("bodyWater").GetComponent<Image>().CrossFadeAlpha((StaticVariables.towelAlphaRest), 0, true);
            MSState.audioClipSound(3);
            if (StaticVariables.towelAlphaRest <= 0)
            {
                GameObject.Find("ArrowHint2").GetComponent<Image>().enabled = false;
                GameObject.Find("ArrowHint2").GetComponent<TweenPosition>().enabled = false;
                GameObject.Find("ArrowHint3").GetComponent<Image>().enabled = false;
                GameObject.Find("ArrowHint3").GetComponent<TweenPosition>().enabled = false;
                StaticVariables.towelRestBool = true;
                GameObject.Find("trayTowelRest").tag = "NotMove";
                StartCoroutine("MoveBacjObjects", collisionObject.gameObject);
            }
        }
        else if (collisionObject.name == "trayJuice" && gameObject.name == "juiceCollider")
        {
            // Juice step. The tray image is hidden and the character shows the sprite at Rest
            // Screen/char_N/charJuice. MoveBacjObjects later waits 2 s, restores charNormal and
            // slides the tray to (90, 29). This zone's collider stays enabled.
            MSState.audioClipSound(4);
            collisionObject.tag = "NotMove";
            collisionObject.GetComponent<Image>().enabled = false;
            GameObject.Find("character" + StaticVariables.characterSelect).GetComponent<Image>().sprite = Resources.Load<Sprite>("Rest Screen/char_" + StaticVariables.characterSelect + "/charJuice");
            GameObject.Find("juiceSipping").GetComponent<Image>().enabled = true;
            StartCoroutine("MoveBacjObjects", collisionObject.gameObject);
        }
        else if (collisionObject.name == "trayChoco" && gameObject.name == "chocoCollider")
        {
            // Chocolate step. It shrinks the tray to 0.4 and pins it at local (-26.4, 665.4) while
            // the EatingEffect audio plays. MouthAnimation then steps through four chocolate
            // sprites and stops the audio.
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("EatingEffect").GetComponent<AudioSource>().Play();
            collisionObject.tag = "NotMove";
            collisionObject.GetComponent<BoxCollider2D>().enabled = false;
            collisionObject.transform.localPosition = new Vector2(-26.4f, 665.4f);
            collisionObject.transform.localScale = new Vector2(0.4f, 0.4f);
            StartCoroutine("MouthAnimation", GameObject.Find("mouthOpen").gameObject);
        }
        else if (collisionObject.name == "trayUpper" && gameObject.name == "upperCollider")
        {
            // Dress-up steps: upper, then lower, then shoes. Each disables its zone, marks the
            // tray NotMove and hands it to a coroutine that tweens it onto the body, swaps the
            // matching body-part sprite and lights up the next tray.
            MSState.audioClipSound(1,0.2f);
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            collisionObject.tag = "NotMove";
            StartCoroutine("UpperWearAnimation", collisionObject.gameObject);
        }
        else if (collisionObject.name == "trayLower" && gameObject.name == "lowerCollider")
        {
            MSState.audioClipSound(1, 0.2f);
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            collisionObject.tag = "NotMove";
            StartCoroutine("LowerWearAnimation", collisionObject.gameObject);
        }
        else if (collisionObject.name == "trayShoes" && gameObject.name == "shoesCollider")
        {
            MSState.audioClipSound(1, 0.2f);
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            collisionObject.tag = "NotMove";
            StartCoroutine("ShoesAnimation", collisionObject.gameObject);
        }
    }

    /// <summary>
    /// Shows the "+20" coin popup rising 200 units from obj's local position. For example, a point
    /// at (10, 50) tweens to (10, 250) over 0.3 s after a 0.1 s delay.
    /// </summary>
    IEnumerator CoinsRewardAnimStart(GameObject obj)
    {
        // WaitForSeconds(0) still suspends until a later frame, so the popup setup below runs a
        // frame after the call.
        yield return new WaitForSeconds(0);
        // Starts fading in the shared 20Coins image. CoinsRewardAlpha runs every 0.05 s after a
        // 0.1 s delay and switches to the fade-out by itself.
        InvokeRepeating("CoinsRewardAlpha", 0.1f, 0.05f);
        MSState.audioClipSound(2);
        // A fresh TweenPosition is added for each award, and CoinsRewardAnim destroys it about
        // 0.41 s later (0.1 s plus 0.31 s).
        GameObject.Find("20Coins").AddComponent<TweenPosition>();
        GameObject.Find("20Coins").GetComponent<TweenPosition>().from = new Vector2(obj.transform.localPosition.x, obj.transform.localPosition.y);
        GameObject.Find("20Coins").GetComponent<TweenPosition>().to = new Vector2(obj.transform.localPosition.x, obj.transform.localPosition.y + 200);
        GameObject.Find("20Coins").GetComponent<TweenPosition>().duration = 0.3f;
        GameObject.Find("20Coins").GetComponent<TweenPosition>().enabled = true;
        GameObject.Find("20Coins").GetComponent<TweenPosition>().delay = 0.1f;
        StartCoroutine("CoinsRewardAnim", GameObject.Find("20Coins").gameObject);
    }

    /// <summary>
    /// Pops the popup: it scales from 0 to 3 over 0.3 s, then settles from 3 to 2.5 over 0.05 s.
    /// Each phase adds its own TweenScale and destroys it afterwards.
    /// </summary>
    IEnumerator CoinsRewardAnim(GameObject obj)
    {
        yield return new WaitForSeconds(0.1f);
        obj.AddComponent<TweenScale>();
        obj.GetComponent<TweenScale>().from = new Vector2(0f, 0f);
        obj.GetComponent<TweenScale>().to = new Vector2(3f, 3f);
        obj.GetComponent<TweenScale>().duration = 0.3f;
        obj.GetComponent<TweenScale>().enabled = true;
        yield return new WaitForSeconds(0.31f);
        // Also removes the TweenPosition added by CoinsRewardAnimStart, whose 0.1 s delay and 0.3
        // s rise have run by now.
        Destroy(obj.GetComponent<TweenScale>());
        Destroy(obj.GetComponent<TweenPosition>());
        // Destroy takes effect only at the end of the frame. This short wait lets the old
        // TweenScale disappear before a new one is added; otherwise GetComponent<TweenScale> below
        // could return the destroyed instance.
        yield return new WaitForSeconds(0.01f);
        obj.AddComponent<TweenScale>();
        obj.GetComponent<TweenScale>().from = new Vector2(3f, 3f);
        obj.GetComponent<TweenScale>().to = new Vector2(2.5f, 2.5f);
        obj.GetComponent<TweenScale>().duration = 0.05f;
        obj.GetComponent<TweenScale>().enabled = true;
        yield return new WaitForSeconds(0.055f);
        Destroy(obj.GetComponent<TweenScale>());
    }

    /// <summary>
    /// Fade-in tick repeated by InvokeRepeating. It adds 0.1 to the shared coinRewardAlpha and
    /// applies the value at once. When the value reaches 1 it cancels itself and starts
    /// CoinsRewardFadeOut every 0.2 s. Starting from 0, that is about ten ticks 0.05 s apart,
    /// roughly half a second. The starting value is whatever the previous fade-out left, near or
    /// just below 0.
    /// </summary>
    public void CoinsRewardAlpha()
    {
        StaticVariables.coinRewardAlpha += 0.1f;
        if (StaticVariables.coinRewardAlpha < 1)
        {
            GameObject.Find("20Coins").GetComponent<Image>().CrossFadeAlpha((StaticVariables.coinRewardAlpha), 0, true);
        }
        else
        {
            CancelInvoke("CoinsRewardAlpha");
            InvokeRepeating("CoinsRewardFadeOut", 0.1f, 0.2f);
        }
    }

    /// <summary>
    /// Fade-out tick. It lowers coinRewardAlpha by 0.1 every 0.2 s and cancels itself once the
    /// value is no longer above 0. From 1 this takes about ten ticks, roughly two seconds. The last
    /// tick does not apply its value, so the image keeps the last alpha set, about 0.1.
    /// </summary>
    public void CoinsRewardFadeOut()
    {
        StaticVariables.coinRewardAlpha -= 0.1f;
        if (StaticVariables.coinRewardAlpha > 0)
        {
            GameObject.Find("20Coins").GetComponent<Image>().CrossFadeAlpha((StaticVariables.coinRewardAlpha), 0, true);
        }
        else
        {
            CancelInvoke("CoinsRewardFadeOut");
        }
    }

    /// <summary>
    /// Upper-body dressing. After 0.1 s the tray tweens from (-149, 474) to (19, 658) in 0.5 s, is
    /// hidden, and the body sprite becomes Clothing/char_N/body_2, for example char_2/body_2 when
    /// characterSelect is 2. trayLower is then tinted full white and its TweenScale enabled. Coins
    /// are added 0.5 s later, and after another 0.6 s the pulse is removed and trayLower is
    /// untagged.
    /// </summary>
    IEnumerator UpperWearAnimation(GameObject image)
    {
        yield return new WaitForSeconds(0.1f);
        image.AddComponent<TweenPosition>();
        image.GetComponent<TweenPosition>().from = new Vector2(-149.0f, 474.0f);
        image.GetComponent<TweenPosition>().to = new Vector2(19.0f, 658.0f);
        image.GetComponent<TweenPosition>().duration = 0.5f;
        image.GetComponent<TweenPosition>().enabled = true;
        yield return new WaitForSeconds(0.5f);
        Destroy(image.GetComponent<TweenPosition>());
        image.GetComponent<Image>().enabled = false;
        GameObject.Find("body").GetComponent<Image>().sprite = Resources.Load<Sprite>("Clothing/char_"+StaticVariables.characterSelect+"/body_2");
        GameObject.Find("trayLower").GetComponent<Image>().color = new Color(1, 1, 1);
        GameObject.Find("trayLower").GetComponent<TweenScale>().enabled = true;
        StartCoroutine("CoinsRewardAnimStart", GameObject.Find("UpperDressPoint").gameObject);
        yield return new WaitForSeconds(0.5f);
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 20);
        GameObject.Find("TotalCoinsShow").GetComponent<Text>().text = string.Format("{0:00}", PlayerPrefs.GetInt("TotalCoins"));
        yield return new WaitForSeconds(0.6f);
        // Destroy is deferred to the end of the frame, so the next line still finds the same
        // TweenScale and disables it at once.
        Destroy(GameObject.Find("trayLower").GetComponent<TweenScale>());
        GameObject.Find("trayLower").GetComponent<TweenScale>().enabled = false;
        GameObject.Find("trayLower").tag = "Untagged";
    }
    /// <summary>
    /// Same pattern as UpperWearAnimation for the legs. The tray goes from (-125, 200) to (19,
    /// 447), the sprite becomes leg_2, and trayShoes is the tray that lights up and is untagged.
    /// </summary>
    IEnumerator LowerWearAnimation(GameObject image)
    {
        yield return new WaitForSeconds(0.1f);
        image.AddComponent<TweenPosition>();
        image.GetComponent<TweenPosition>().from = new Vector2(-125.0f, 200.0f);
        image.GetComponent<TweenPosition>().to = new Vector2(19.0f, 447.0f);
        image.GetComponent<TweenPosition>().duration = 0.5f;
        image.GetComponent<TweenPosition>().enabled = true;
        yield return new WaitForSeconds(0.5f);
        Destroy(image.GetComponent<TweenPosition>());
        image.GetComponent<Image>().enabled = false;
        GameObject.Find("legs").GetComponent<Image>().sprite = Resources.Load<Sprite>("Clothing/char_" + StaticVariables.characterSelect + "/leg_2");
        GameObject.Find("trayShoes").GetComponent<Image>().color = new Color(1, 1, 1);
        GameObject.Find("trayShoes").GetComponent<TweenScale>().enabled = true;
        StartCoroutine("CoinsRewardAnimStart", GameObject.Find("LowerDressPoint").gameObject);
        yield return new WaitForSeconds(0.5f);
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 20);
        GameObject.Find("TotalCoinsShow").GetComponent<Text>().text = string.Format("{0:00}", PlayerPrefs.GetInt("TotalCoins"));
        yield return new WaitForSeconds(0.6f);
        Destroy(GameObject.Find("trayShoes").GetComponent<TweenScale>());
        GameObject.Find("trayShoes").GetComponent<TweenScale>().enabled = false;
        GameObject.Find("trayShoes").tag = "Untagged";
    }

    /// <summary>
    /// Shoes move and shrink together, scaling from 2.4 to 2 over 0.5 s while travelling from (126,
    /// 105) to (15, 117). Coins are added 0.5 s after the popup starts. Only then are the tray
    /// hidden and the shoe sprite swapped, after which CallNextScene ends the dress-up.
    /// </summary>
    IEnumerator ShoesAnimation(GameObject image)
    {
        yield return new WaitForSeconds(0.1f);
        image.AddComponent<TweenPosition>();
        image.GetComponent<TweenPosition>().from = new Vector2(126.0f, 105.0f);
        image.GetComponent<TweenPosition>().to = new Vector2(15.0f, 117.0f);
        image.GetComponent<TweenPosition>().duration = 0.5f;
        image.GetComponent<TweenPosition>().enabled = true;
        image.AddComponent<TweenScale>();
        image.GetComponent<TweenScale>().from = new Vector2(2.4f, 2.4f);
        image.GetComponent<TweenScale>().to = new Vector2(2, 2);
        image.GetComponent<TweenScale>().duration = 0.5f;
        image.GetComponent<TweenScale>().enabled = true;
        yield return new WaitForSeconds(0.5f);
        Destroy(image.GetComponent<TweenPosition>());
        Destroy(image.GetComponent<TweenScale>());
        StartCoroutine("CoinsRewardAnimStart", GameObject.Find("ShoesPoint").gameObject);
        yield return new WaitForSeconds(0.5f);
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 20);
        GameObject.Find("TotalCoinsShow").GetComponent<Text>().text = string.Format("{0:00}", PlayerPrefs.GetInt("TotalCoins"));
        image.GetComponent<Image>().enabled = false;
        GameObject.Find("shoes").GetComponent<Image>().sprite = Resources.Load<Sprite>("Clothing/char_" + StaticVariables.characterSelect + "/shoe_2");
        StartCoroutine("CallNextScene");
    }

    /// <summary>
    /// Yields one frame, then sends GotoStageSelectScene to the active object named GameObject.
    /// With SendMessage's default options, a missing receiver method is reported as an error.
    /// </summary>
    IEnumerator CallNextScene()
    {
        yield return new WaitForSeconds(0);
        GameObject.Find("GameObject").SendMessage("GotoStageSelectScene");
    }

    /// <summary>
    /// Waits 1.5 s for the pour, swaps in the Spa/water-1 sprite and starts the spoon's return,
    /// finding the spoon by name.
    /// </summary>
    IEnumerator WaterImageChange(GameObject obj)
    {
        yield return new WaitForSeconds(1.5f);
        obj.GetComponent<Image>().sprite = Resources.Load<Sprite>("Spa/water-1");
        StartCoroutine("MoveBacjObjects", GameObject.Find("waterSpoon").gameObject);
    }

    /// <summary>
    /// Shows the Spa/shampoo-1 sprite for 0.3 s, then restores Spa/shampoo, counts one application
    /// in shampooCount and returns the tray. The bubbles start 0.1 s into that first sprite.
    /// </summary>
    IEnumerator ShampooAnimation(GameObject obj)
    {
        yield return new WaitForSeconds(0.3f);
        obj.GetComponent<Image>().sprite = Resources.Load<Sprite>("Spa/shampoo-1");
        // Passes gameObject, the zone, rather than obj, because the bubble group is chosen by zone
        // name.
        StartCoroutine("ShampoBubbleAnimation", gameObject);
        yield return new WaitForSeconds(0.3f);
        obj.GetComponent<Image>().sprite = Resources.Load<Sprite>("Spa/shampoo");
        StaticVariables.shampooCount++;
        StartCoroutine("MoveBacjObjects", obj.gameObject);
    }

    /// <summary>
    /// Grows the bubble group under the matching shampooN object by enabling each child's
    /// TweenScale. shampoo1 has four bubbles and shampoo2 and shampoo3 have three; GetChild throws
    /// if there are fewer children. The zone collider was already switched off on contact and is
    /// disabled again here.
    /// </summary>
    IEnumerator ShampoBubbleAnimation(GameObject gObj)
    {
        yield return new WaitForSeconds(0.1f);
        if (gObj.name == "shampooCollider1")
        {
            for (int i = 0; i < 4; i++)
                GameObject.Find("shampoo1").transform.GetChild(i).GetComponent<TweenScale>().enabled = true;
        }
        else if (gObj.name == "shampooCollider2")
        {
            for (int i = 0; i < 3; i++)
                GameObject.Find("shampoo2").transform.GetChild(i).GetComponent<TweenScale>().enabled = true;
        }
        else if (gObj.name == "shampooCollider3")
        {
            for (int i = 0; i < 3; i++)
                GameObject.Find("shampoo3").transform.GetChild(i).GetComponent<TweenScale>().enabled = true;
        }
        gObj.GetComponent<BoxCollider2D>().enabled = false;
    }

    /// <summary>
    /// Same sequence as ShampooAnimation, using the body-soap sprites and counting into soapCount.
    /// </summary>
    IEnumerator SoapAnimation(GameObject obj)
    {
        yield return new WaitForSeconds(0.3f);
        obj.GetComponent<Image>().sprite = Resources.Load<Sprite>("Spa/body-soap-1");
        StartCoroutine("SoapBubbleAnimation", gameObject);
        yield return new WaitForSeconds(0.3f);
        obj.GetComponent<Image>().sprite = Resources.Load<Sprite>("Spa/body-soap");
        StaticVariables.soapCount++;
        StartCoroutine("MoveBacjObjects", obj.gameObject);
    }


    /// <summary>
    /// Soap counterpart of ShampoBubbleAnimation; each of Soap1 to Soap3 grows three bubble
    /// children. These object names begin with a capital S.
    /// </summary>
    IEnumerator SoapBubbleAnimation(GameObject gObj)
    {
        yield return new WaitForSeconds(0.1f);
        print("obj : "+gObj.name);
        if (gObj.name == "soapCollider1")
        {
            for (int i = 0; i < 3; i++)
                GameObject.Find("Soap1").transform.GetChild(i).GetComponent<TweenScale>().enabled = true;
        }
        else if (gObj.name == "soapCollider2")
        {
            for (int i = 0; i < 3; i++)
                GameObject.Find("Soap2").transform.GetChild(i).GetComponent<TweenScale>().enabled = true;
        }
        else if (gObj.name == "soapCollider3")
        {
            for (int i = 0; i < 3; i++)
                GameObject.Find("Soap3").transform.GetChild(i).GetComponent<TweenScale>().enabled = true;
        }
        gObj.GetComponent<BoxCollider2D>().enabled = false;
    }

    /// <summary>
    /// Scrub animation. After 0.2 s the brush ping-pongs along a short horizontal path over the
    /// chosen mask; for zone 1, x runs from -262 to -213 at y 523, 0.2 s each way. Meanwhile that
    /// mask's fade method raises its alpha. At 0.2 s per leg, the 2 s wait gives about ten strokes.
    /// The tween is then stopped and removed, maskCount rises and the brush is sent back.
    /// </summary>
    IEnumerator MaskBrushAnimation(GameObject obj)
    {
        yield return new WaitForSeconds(0.2f);
        obj.AddComponent<TweenPosition>();
        if (gameObject.name == "maskCollider1")
        {
            obj.GetComponent<TweenPosition>().from = new Vector2(-262.0f, 523.0f);
            obj.GetComponent<TweenPosition>().to = new Vector2(-213.0f, 523.0f);
            InvokeRepeating("Maske1FadeAlpha", 0.1f, 0.05f);
        }
        else if (gameObject.name == "maskCollider2")
        {
            obj.GetComponent<TweenPosition>().from = new Vector2(-245.0f, 402.0f);
            obj.GetComponent<TweenPosition>().to = new Vector2(-220.0f, 402.0f);
            InvokeRepeating("Maske2FadeAlpha", 0.1f, 0.05f);
        }
        else if (gameObject.name == "maskCollider3")
        {
            obj.GetComponent<TweenPosition>().from = new Vector2(-312.0f, 376.0f);
            obj.GetComponent<TweenPosition>().to = new Vector2(-285.0f, 376.0f);
            InvokeRepeating("Maske3FadeAlpha", 0.1f, 0.05f);
        }
        else if (gameObject.name == "maskCollider4")
        {
            obj.GetComponent<TweenPosition>().from = new Vector2(-181.0f, 373.0f);
            obj.GetComponent<TweenPosition>().to = new Vector2(-143.0f, 373.0f);
            InvokeRepeating("Maske4FadeAlpha", 0.1f, 0.05f);
        }
        else if (gameObject.name == "maskCollider5")
        {
            obj.GetComponent<TweenPosition>().from = new Vector2(-249.0f, 289.0f);
            obj.GetComponent<TweenPosition>().to = new Vector2(-213.0f, 289.0f);
            InvokeRepeating("Maske5FadeAlpha", 0.1f, 0.05f);
        }
        obj.GetComponent<TweenPosition>().duration = 0.2f;
        obj.GetComponent<TweenPosition>().enabled = true;
        obj.GetComponent<TweenPosition>().style = UITweener.Style.PingPong;
        // The zone collider is switched off only now, so the mask cannot be scrubbed again.
        // MoveOutShower and MoveBacjObjects re-enable all five zones for later stages.
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        yield return new WaitForSeconds(2);
        // Disabling first stops the tween at once, since Destroy removes the component only at the
        // end of the frame.
        obj.GetComponent<TweenPosition>().enabled = false;
        Destroy(obj.GetComponent<TweenPosition>());
        StaticVariables.maskCount++;
        StartCoroutine("MoveBacjObjects", obj.gameObject);
    }

    /// <summary>
    /// Fade-in tick for mask1, repeated every 0.05 s. While maskFade1 is at most 1 it adds 0.05 and
    /// applies the value at once, and the first tick after the value passes 1 cancels the repeat.
    /// From 0 that is about 21 ticks, so the mask appears in roughly a second, within the 2 s
    /// scrub.
    /// </summary>
    public void Maske1FadeAlpha()
    {
        if (StaticVariables.maskFade1 <= 1)
        {
            StaticVariables.maskFade1 += 0.05f;
            GameObject.Find("mask1").GetComponent<Image>().CrossFadeAlpha(StaticVariables.maskFade1, 0, true);
        }
        else {
            CancelInvoke("Maske1FadeAlpha");
        }
    }

    /// <summary>
    /// Same as Maske1FadeAlpha for mask2 and maskFade2; the mask3 to mask5 versions below follow
    /// the same scheme.
    /// </summary>
    public void Maske2FadeAlpha()
    {
        if (StaticVariables.maskFade2 <= 1)
        {
            StaticVariables.maskFade2 += 0.05f;
            GameObject.Find("mask2").GetComponent<Image>().CrossFadeAlpha(StaticVariables.maskFade2, 0, true);
        }

        else {
            CancelInvoke("Maske2FadeAlpha");
        }
    }

    public void Maske3FadeAlpha()
    {
        if (StaticVariables.maskFade3 <= 1)
        {
            StaticVariables.maskFade3 += 0.05f;
            GameObject.Find("mask3").GetComponent<Image>().CrossFadeAlpha(StaticVariables.maskFade3, 0, true);
        }

        else {
            CancelInvoke("Maske3FadeAlpha");
        }
    }

    public void Maske4FadeAlpha()
    {
        if (StaticVariables.maskFade4 <= 1)
        {
            StaticVariables.maskFade4 += 0.05f;
            GameObject.Find("mask4").GetComponent<Image>().CrossFadeAlpha(StaticVariables.maskFade4, 0, true);
        }

        else {
            CancelInvoke("Maske4FadeAlpha");
        }
    }

    public void Maske5FadeAlpha()
    {
        if (StaticVariables.maskFade5 <= 1)
        {
            StaticVariables.maskFade5 += 0.05f;
            GameObject.Find("mask5").GetComponent<Image>().CrossFadeAlpha(StaticVariables.maskFade5, 0, true);
        }

        else {
            CancelInvoke("Maske5FadeAlpha");
        }
    }

    /// <summary>
    /// Rinses one shampoo or soap zone. After 0.01 s it disables the zone collider and plays each
    /// bubble TweenScale in reverse, shrinking the bubbles grown earlier. A zone name without a
    /// bubble group skips straight to the count check.
    /// </summary>
    IEnumerator WashBubbles(GameObject gObj)
    {
        yield return new WaitForSeconds(0.01f);
        gObj.GetComponent<BoxCollider2D>().enabled = false;
        if (gObj.name == "shampooCollider1")
        {
            for (int i = 0; i < 4; i++)
                GameObject.Find("shampoo1").transform.GetChild(i).GetComponent<TweenScale>().PlayReverse();
        }
        else if (gObj.name == "shampooCollider2")
        {
            for (int i = 0; i < 3; i++)
                GameObject.Find("shampoo2").transform.GetChild(i).GetComponent<TweenScale>().PlayReverse();
        }
        else if (gObj.name == "shampooCollider3")
        {
            for (int i = 0; i < 3; i++)
                GameObject.Find("shampoo3").transform.GetChild(i).GetComponent<TweenScale>().PlayReverse();
        }
        else if (gObj.name == "soapCollider1")
        {
            for (int i = 0; i < 3; i++)
                GameObject.Find("Soap1").transform.GetChild(i).GetComponent<TweenScale>().PlayReverse();
        }
        else if (gObj.name == "soapCollider2")
        {
            for (int i = 0; i < 3; i++)
                GameObject.Find("Soap2").transform.GetChild(i).GetComponent<TweenScale>().PlayReverse();
        }
        else if (gObj.name == "soapCollider3")
        {
            for (int i = 0; i < 3; i++)
                GameObject.Find("Soap3").transform.GetChild(i).GetComponent<TweenScale>().PlayReverse();
        }
        // Only exactly 6 rinses trigger this: the shower sound pauses, its particles stop, it is
        // tagged NotMove and MoveOutShower takes it off screen.
        if (StaticVariables.showerCount == 6)
        {
            GameObject.Find("ShowerSound").GetComponent<AudioSource>().Pause();
            GameObject.Find("shower").tag = "NotMove";
            GameObject.Find("shower").transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
            StartCoroutine("MoveOutShower", GameObject.Find("shower").gameObject);
        }
    }
    /// <summary>
    /// After 1 s, iTween moves the shower to local (693, 216) over 1 s, the same point its slide-in
    /// tweens start from, and trayMask pulses for 0.6 s. trayMask is untagged 1 s after the move
    /// begins. A further 1 s later the five mask zones and their rotating circle hints are switched
    /// on.
    /// </summary>
    IEnumerator MoveOutShower(GameObject obj)
    {
        yield return new WaitForSeconds(1f);
        iTween.MoveTo(obj, iTween.Hash("position", new Vector3(693, 216f, 0), "time", 1, "islocal", true));
        GameObject.Find("trayMask").GetComponent<Image>().color = new Color(1, 1, 1);
        GameObject.Find("trayMask").GetComponent<TweenScale>().enabled = true;
        yield return new WaitForSeconds(0.6f);
        Destroy(GameObject.Find("trayMask").GetComponent<TweenScale>());
        GameObject.Find("trayMask").GetComponent<TweenScale>().enabled = false;
        yield return new WaitForSeconds(0.4f);
        GameObject.Find("trayMask").tag = "Untagged";
        yield return new WaitForSeconds(1f);
        GameObject.Find("maskCollider1").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("maskCollider2").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("maskCollider3").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("maskCollider4").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("maskCollider5").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("CircleHint1").GetComponent<Image>().enabled = true;
        GameObject.Find("CircleHint1").GetComponent<TweenRotation>().enabled = true;
        GameObject.Find("CircleHint2").GetComponent<Image>().enabled = true;
        GameObject.Find("CircleHint2").GetComponent<TweenRotation>().enabled = true;
        GameObject.Find("CircleHint3").GetComponent<Image>().enabled = true;
        GameObject.Find("CircleHint3").GetComponent<TweenRotation>().enabled = true;
        GameObject.Find("CircleHint4").GetComponent<Image>().enabled = true;
        GameObject.Find("CircleHint4").GetComponent<TweenRotation>().enabled = true;
        GameObject.Find("CircleHint5").GetComponent<Image>().enabled = true;
        GameObject.Find("CircleHint5").GetComponent<TweenRotation>().enabled = true;
    }

    /// <summary>
    /// Runs 1 s after each mask rinse and acts only once all five masks are counted. It pauses the
    /// shower, stops its particles and moves it out. The onlyOnce flag then lets a single caller
    /// stop the character animation and start MoveOutTrayItems.
    /// </summary>
    IEnumerator CheckWashing()
    {
        yield return new WaitForSeconds(1f);
        if (StaticVariables.washMaskCount == 5)
        {
            GameObject.Find("ShowerSound").GetComponent<AudioSource>().Pause();
            GameObject.Find("shower").transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
            GameObject.Find("shower").tag = "NotMove";
            iTween.MoveTo(GameObject.Find("shower").gameObject, iTween.Hash("position", new Vector3(693, 216f, 0), "time", 1, "islocal", true));
            yield return new WaitForSeconds(1f);
            if (!StaticVariables.onlyOnce)
            {
                StaticVariables.onlyOnce = true;
                GameObject.Find("GameObject").SendMessage("StopAnimation");
                StartCoroutine("MoveOutTrayItems");
            }
        }
    }

    /// <summary>
    /// Clears the four spa trays. Each first hops up 33 units in 0.05 s (trayWater goes from y 4 to
    /// 37), then drops 434 units in 0.3 s (from 37 to -397), after which TowelMoveIn brings in the
    /// towel tray. The starting points match the home spots used elsewhere, such as trayShampoo
    /// (-107, 61) and traySoap (70, 63).
    /// </summary>
    IEnumerator MoveOutTrayItems()
    {
        yield return new WaitForSeconds(1f);
        GameObject.Find("trayWater").AddComponent<TweenPosition>();
        GameObject.Find("trayWater").GetComponent<TweenPosition>().from = new Vector2(-260f, 4f);
        GameObject.Find("trayWater").GetComponent<TweenPosition>().to = new Vector2(-260f, 37f);
        GameObject.Find("trayWater").GetComponent<TweenPosition>().duration = 0.05f;
        GameObject.Find("trayWater").GetComponent<TweenPosition>().enabled = true;
        GameObject.Find("trayShampoo").AddComponent<TweenPosition>();
        GameObject.Find("trayShampoo").GetComponent<TweenPosition>().from = new Vector2(-107f, 61f);
        GameObject.Find("trayShampoo").GetComponent<TweenPosition>().to = new Vector2(-107f, 94f);
        GameObject.Find("trayShampoo").GetComponent<TweenPosition>().duration = 0.05f;
        GameObject.Find("trayShampoo").GetComponent<TweenPosition>().enabled = true;
        GameObject.Find("traySoap").AddComponent<TweenPosition>();
        GameObject.Find("traySoap").GetComponent<TweenPosition>().from = new Vector2(70f, 63f);
        GameObject.Find("traySoap").GetComponent<TweenPosition>().to = new Vector2(70f, 96f);
        GameObject.Find("traySoap").GetComponent<TweenPosition>().duration = 0.05f;
        GameObject.Find("traySoap").GetComponent<TweenPosition>().enabled = true;
        GameObject.Find("trayMask").AddComponent<TweenPosition>();
        GameObject.Find("trayMask").GetComponent<TweenPosition>().from = new Vector2(231f, 6f);
        GameObject.Find("trayMask").GetComponent<TweenPosition>().to = new Vector2(231f, 39f);
        GameObject.Find("trayMask").GetComponent<TweenPosition>().duration = 0.05f;
        GameObject.Find("trayMask").GetComponent<TweenPosition>().enabled = true;
        yield return new WaitForSeconds(0.05f);
        Destroy(GameObject.Find("trayWater").GetComponent<TweenPosition>());
        Destroy(GameObject.Find("trayShampoo").GetComponent<TweenPosition>());
        Destroy(GameObject.Find("traySoap").GetComponent<TweenPosition>());
        Destroy(GameObject.Find("trayMask").GetComponent<TweenPosition>());
        // The 0.01 s wait lets the destroyed tweens go at the end of the frame before new
        // TweenPosition components are added to the same objects.
        yield return new WaitForSeconds(0.01f);
        GameObject.Find("trayWater").AddComponent<TweenPosition>();
        GameObject.Find("trayWater").GetComponent<TweenPosition>().from = new Vector2(-260f, 37f);
        GameObject.Find("trayWater").GetComponent<TweenPosition>().to = new Vector2(-260f, -397);
        GameObject.Find("trayWater").GetComponent<TweenPosition>().duration = 0.3f;
        GameObject.Find("trayWater").GetComponent<TweenPosition>().enabled = true;
        GameObject.Find("trayShampoo").AddComponent<TweenPosition>();
        GameObject.Find("trayShampoo").GetComponent<TweenPosition>().from = new Vector2(-107f, 94f);
        GameObject.Find("trayShampoo").GetComponent<TweenPosition>().to = new Vector2(-107, -340);
        GameObject.Find("trayShampoo").GetComponent<TweenPosition>().duration = 0.3f;
        GameObject.Find("trayShampoo").GetComponent<TweenPosition>().enabled = true;
        GameObject.Find("traySoap").AddComponent<TweenPosition>();
        GameObject.Find("traySoap").GetComponent<TweenPosition>().from = new Vector2(70f, 96f);
        GameObject.Find("traySoap").GetComponent<TweenPosition>().to = new Vector2(70, -338);
        GameObject.Find("traySoap").GetComponent<TweenPosition>().duration = 0.3f;
        GameObject.Find("traySoap").GetComponent<TweenPosition>().enabled = true;
        GameObject.Find("trayMask").AddComponent<TweenPosition>();
        GameObject.Find("trayMask").GetComponent<TweenPosition>().from = new Vector2(231f, 39f);
        GameObject.Find("trayMask").GetComponent<TweenPosition>().to = new Vector2(231f, -395);
        GameObject.Find("trayMask").GetComponent<TweenPosition>().duration = 0.3f;
        GameObject.Find("trayMask").GetComponent<TweenPosition>().enabled = true;
        yield return new WaitForSeconds(0.3f);
        Destroy(GameObject.Find("trayWater").GetComponent<TweenPosition>());
        Destroy(GameObject.Find("trayShampoo").GetComponent<TweenPosition>());
        Destroy(GameObject.Find("traySoap").GetComponent<TweenPosition>());
        Destroy(GameObject.Find("trayMask").GetComponent<TweenPosition>());
        StartCoroutine("TowelMoveIn");
    }
    /// <summary>
    /// Slides the towel tray up from y -386 to 22 in 0.3 s, past its resting spot, then settles it
    /// 33 units back to -11 in 0.05 s.
    /// </summary>
    IEnumerator TowelMoveIn()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("trayTowel").AddComponent<TweenPosition>();
        GameObject.Find("trayTowel").GetComponent<TweenPosition>().from = new Vector2(-11, -386);
        GameObject.Find("trayTowel").GetComponent<TweenPosition>().to = new Vector2(-11, 22);
        GameObject.Find("trayTowel").GetComponent<TweenPosition>().duration = 0.3f;
        GameObject.Find("trayTowel").GetComponent<TweenPosition>().enabled = true;
        yield return new WaitForSeconds(0.3f);
        Destroy(GameObject.Find("trayTowel").GetComponent<TweenPosition>());
        yield return new WaitForSeconds(0.01f);
        GameObject.Find("trayTowel").AddComponent<TweenPosition>();
        GameObject.Find("trayTowel").GetComponent<TweenPosition>().from = new Vector2(-11, 22);
        GameObject.Find("trayTowel").GetComponent<TweenPosition>().to = new Vector2(-11, -11);
        GameObject.Find("trayTowel").GetComponent<TweenPosition>().duration = 0.05f;
        GameObject.Find("trayTowel").GetComponent<TweenPosition>().enabled = true;
        yield return new WaitForSeconds(0.05f);
        Destroy(GameObject.Find("trayTowel").GetComponent<TweenPosition>());
    }

    /// <summary>
    /// Eating animation on mouthOpen. There are four rounds of 0.2 s open and 0.2 s closed, and
    /// each round shows the next sprite from tray_chocolate1 to tray_chocolate4 at a slightly
    /// shifted anchored position. The EatingEffect audio stops 1.6 s after the start, and the tray
    /// is returned 0.5 s later.
    /// </summary>
    IEnumerator MouthAnimation(GameObject obj)
    {
        yield return new WaitForSeconds(0.2f);
        print("Jorin");
        obj.GetComponent<Image>().enabled = true;
        GameObject.Find("trayChoco").GetComponent<Image>().sprite = Resources.Load<Sprite>("Rest Screen/tray_chocolate1");
        GameObject.Find("trayChoco").GetComponent<RectTransform>().anchoredPosition = new Vector2(-25.4f, 667.1f);
        yield return new WaitForSeconds(0.2f);
        obj.GetComponent<Image>().enabled = false;
        yield return new WaitForSeconds(0.2f);
        obj.GetComponent<Image>().enabled = true;
        GameObject.Find("trayChoco").GetComponent<Image>().sprite = Resources.Load<Sprite>("Rest Screen/tray_chocolate2");
        GameObject.Find("trayChoco").GetComponent<RectTransform>().anchoredPosition = new Vector2(-19.9f, 670.1f);
        yield return new WaitForSeconds(0.2f);
        obj.GetComponent<Image>().enabled = false;
        yield return new WaitForSeconds(0.2f);
        obj.GetComponent<Image>().enabled = true;
        GameObject.Find("trayChoco").GetComponent<Image>().sprite = Resources.Load<Sprite>("Rest Screen/tray_chocolate3");
        GameObject.Find("trayChoco").GetComponent<RectTransform>().anchoredPosition = new Vector2(-14.2f, 672.9f);
        yield return new WaitForSeconds(0.2f);
        obj.GetComponent<Image>().enabled = false;
        yield return new WaitForSeconds(0.2f);
        obj.GetComponent<Image>().enabled = true;
        GameObject.Find("trayChoco").GetComponent<Image>().sprite = Resources.Load<Sprite>("Rest Screen/tray_chocolate4");
        GameObject.Find("trayChoco").GetComponent<RectTransform>().anchoredPosition = new Vector2(-10.3f, 676.5f);
        yield return new WaitForSeconds(0.2f);
        obj.GetComponent<Image>().enabled = false;
        GameObject.Find("EatingEffect").GetComponent<AudioSource>().Stop();
        yield return new WaitForSeconds(0.5f);
        StartCoroutine("MoveBacjObjects", GameObject.Find("trayChoco").gameObject);
    }

    /// <summary>
    /// Returns an item and moves the sequence on, choosing by obj.name after 0.5 s. Most branches
    /// tween obj from its current local position to a home spot in 0.25 s. They then either make
    /// the item usable again or, when a counter reaches its target, light up the next tray or bring
    /// in the shower and grant 20 coins. Any other name only waits and prints.
    /// </summary>
    IEnumerator MoveBacjObjects(GameObject obj)
    {
        yield return new WaitForSeconds(0.5f);
        print(obj.name);
        if (obj.name == "waterSpoon")
        {
            // The spoon goes back to (11, 16). Then all three arrow hints appear, the spoon is
            // hidden, and trayShampoo is highlighted and later untagged to open the shampoo stage.
            obj.gameObject.AddComponent<TweenPosition>();
            obj.GetComponent<TweenPosition>().from = obj.transform.localPosition;
            obj.GetComponent<TweenPosition>().to = new Vector3(11, 16, 0);
            obj.GetComponent<TweenPosition>().duration = 0.25f;
            obj.GetComponent<TweenPosition>().enabled = true;
            yield return new WaitForSeconds(0.25f);
            GameObject.Find("ArrowHint1").GetComponent<Image>().enabled = true;
            GameObject.Find("ArrowHint1").GetComponent<TweenPosition>().enabled = true;
            GameObject.Find("ArrowHint2").GetComponent<Image>().enabled = true;
            GameObject.Find("ArrowHint2").GetComponent<TweenPosition>().enabled = true;
            GameObject.Find("ArrowHint3").GetComponent<Image>().enabled = true;
            GameObject.Find("ArrowHint3").GetComponent<TweenPosition>().enabled = true;
            Destroy(obj.GetComponent<TweenPosition>());
            obj.GetComponent<Image>().enabled = false;
            GameObject.Find("trayWater").tag = "NotMove";
            GameObject.Find("trayShampoo").GetComponent<Image>().color = new Color(1, 1, 1);
            GameObject.Find("trayShampoo").GetComponent<TweenScale>().enabled = true;
            StartCoroutine("CoinsRewardAnimStart", GameObject.Find("trayWaterPoint").gameObject);
            yield return new WaitForSeconds(0.5f);
            // PlayerPrefs.GetInt returns 0 when the key is missing, so the first award stores 20.
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 20);
            // The {0:00} format pads to at least two digits, so a total of 5 shows as 05 and 140
            // stays 140.
            GameObject.Find("TotalCoinsShow").GetComponent<Text>().text = string.Format("{0:00}", PlayerPrefs.GetInt("TotalCoins"));
            yield return new WaitForSeconds(0.5f);
            Destroy(GameObject.Find("trayShampoo").GetComponent<TweenScale>());
            GameObject.Find("trayShampoo").GetComponent<TweenScale>().enabled = false;
            GameObject.Find("trayShampoo").tag = "Untagged";
        }
        else if (obj.name == "trayShampoo")
        {
            // The shampoo tray goes back home to (-107, 61). After the third application the tray
            // stays NotMove, the three arrow hints are re-aimed and traySoap is lit. Otherwise the
            // tray is untagged and its collider, switched off on contact, is turned back on.
            obj.gameObject.AddComponent<TweenPosition>();
            obj.GetComponent<TweenPosition>().from = obj.transform.localPosition;
            obj.GetComponent<TweenPosition>().to = new Vector3(-107, 61, 0);
            obj.GetComponent<TweenPosition>().duration = 0.25f;
            obj.GetComponent<TweenPosition>().enabled = true;
            yield return new WaitForSeconds(0.25f);
            Destroy(obj.GetComponent<TweenPosition>());
            if (StaticVariables.shampooCount == 3)
            {
                obj.tag = "NotMove";
                GameObject.Find("ArrowHint1").GetComponent<Image>().enabled = false;
                GameObject.Find("ArrowHint1").GetComponent<TweenPosition>().enabled = false;
                // Each hint is hidden, rotated to 90, 36 or 333 degrees about z, given a new tween
                // path and shown again, so the same three hint objects serve the soap step.
                GameObject.Find("ArrowHint1").transform.localRotation = Quaternion.Euler(0,0,90);
                GameObject.Find("ArrowHint1").GetComponent<TweenPosition>().from = new Vector3(-248, -194);
                GameObject.Find("ArrowHint1").GetComponent<TweenPosition>().to = new Vector3(-188, -194);
                GameObject.Find("ArrowHint1").GetComponent<Image>().enabled = true;
                GameObject.Find("ArrowHint1").GetComponent<TweenPosition>().enabled = true;
                GameObject.Find("ArrowHint2").GetComponent<Image>().enabled = false;
                GameObject.Find("ArrowHint2").GetComponent<TweenPosition>().enabled = false;
                GameObject.Find("ArrowHint2").transform.localRotation = Quaternion.Euler(0,0,36);
                GameObject.Find("ArrowHint2").GetComponent<TweenPosition>().from = new Vector2(-62,-73);
                GameObject.Find("ArrowHint2").GetComponent<TweenPosition>().to = new Vector3(-32,-113);
                GameObject.Find("ArrowHint2").GetComponent<Image>().enabled = true;
                GameObject.Find("ArrowHint2").GetComponent<TweenPosition>().enabled = true;
                GameObject.Find("ArrowHint3").GetComponent<Image>().enabled = false;
                GameObject.Find("ArrowHint3").GetComponent<TweenPosition>().enabled = false;
                GameObject.Find("ArrowHint3").transform.localRotation = Quaternion.Euler(0,0,333);
                GameObject.Find("ArrowHint3").GetComponent<TweenPosition>().from = new Vector2(203, -77);
                GameObject.Find("ArrowHint3").GetComponent<TweenPosition>().to = new Vector3(181, -130);
                GameObject.Find("ArrowHint3").GetComponent<Image>().enabled = true;
                GameObject.Find("ArrowHint3").GetComponent<TweenPosition>().enabled = true;
                GameObject.Find("traySoap").GetComponent<Image>().color = new Color(1, 1, 1);
                GameObject.Find("traySoap").GetComponent<TweenScale>().enabled = true;
                StartCoroutine("CoinsRewardAnimStart", GameObject.Find("trayShampooPoint").gameObject);
                yield return new WaitForSeconds(0.5f);
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 20);
                GameObject.Find("TotalCoinsShow").GetComponent<Text>().text = string.Format("{0:00}", PlayerPrefs.GetInt("TotalCoins"));
                yield return new WaitForSeconds(1f);
                Destroy(GameObject.Find("traySoap").GetComponent<TweenScale>());
                GameObject.Find("traySoap").GetComponent<TweenScale>().enabled = false;
                GameObject.Find("traySoap").tag = "Untagged";
            }
            else if (StaticVariables.shampooCount < 3)
            {
                print("Untagged::"+obj.name);
                obj.tag = "Untagged";
                obj.GetComponent<BoxCollider2D>().enabled = true;
            }
        }
        else if (obj.name == "traySoap")
        {
            // The soap tray goes back home to (70, 63), and the 1 s wait outlasts the 0.25 s
            // tween. The third use brings the shower in from x 693 to 287. It also re-enables the
            // three shampoo and three soap zones, the six hits that WashBubbles counts.
            obj.gameObject.AddComponent<TweenPosition>();
            obj.GetComponent<TweenPosition>().from = obj.transform.localPosition;
            obj.GetComponent<TweenPosition>().to = new Vector3(70, 63, 0);
            obj.GetComponent<TweenPosition>().duration = 0.25f;
            obj.GetComponent<TweenPosition>().enabled = true;
            yield return new WaitForSeconds(1f);
            Destroy(obj.GetComponent<TweenPosition>());
            if (StaticVariables.soapCount == 3)
            {
                obj.tag = "NotMove";
                StartCoroutine("CoinsRewardAnimStart", GameObject.Find("traySoapPoint").gameObject);
                yield return new WaitForSeconds(0.5f);
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 20);
                GameObject.Find("TotalCoinsShow").GetComponent<Text>().text = string.Format("{0:00}", PlayerPrefs.GetInt("TotalCoins"));
                yield return new WaitForSeconds(0.5f);
                GameObject.Find("shower").tag = "Untagged";
                GameObject.Find("shower").AddComponent<TweenPosition>();
                GameObject.Find("shower").GetComponent<TweenPosition>().from = new Vector3(693, 216f, 0);
                GameObject.Find("shower").GetComponent<TweenPosition>().to = new Vector3(287f, 216f, 0);
                GameObject.Find("shower").GetComponent<TweenPosition>().duration = 0.25f;
                GameObject.Find("shower").GetComponent<TweenPosition>().enabled = true;
                yield return new WaitForSeconds(0.25f);
                Destroy(GameObject.Find("shower").GetComponent<TweenPosition>());
                GameObject.Find("shampooCollider1").GetComponent<BoxCollider2D>().enabled = true;
                GameObject.Find("shampooCollider2").GetComponent<BoxCollider2D>().enabled = true;
                GameObject.Find("shampooCollider3").GetComponent<BoxCollider2D>().enabled = true;
                GameObject.Find("soapCollider1").GetComponent<BoxCollider2D>().enabled = true;
                GameObject.Find("soapCollider2").GetComponent<BoxCollider2D>().enabled = true;
                GameObject.Find("soapCollider3").GetComponent<BoxCollider2D>().enabled = true;
            }
            else
            {
                obj.tag = "Untagged";
                obj.GetComponent<BoxCollider2D>().enabled = true;
            }
        }
        else if (obj.name == "maskBrush")
        {
            // The brush returns with iTween rather than TweenPosition, so iTween.Count keeps it
            // from triggering mask zones during this 1 s move. It is hidden after 0.6 s. At five
            // masks the shower slides in and the five mask zones are re-enabled for rinsing;
            // before that, trayMask is untagged again.
            iTween.MoveTo(obj, iTween.Hash("position", new Vector3(4f, -35f, 0f), "time", 1, "islocal", true));
            yield return new WaitForSeconds(0.6f);
            obj.GetComponent<Image>().enabled = false;
            yield return new WaitForSeconds(0.1f);
            if (StaticVariables.maskCount == 5)
            {
                GameObject.Find("trayMask").tag = "NotMove";
                GameObject.Find("shower").tag = "Untagged";
                StartCoroutine("CoinsRewardAnimStart", GameObject.Find("trayMaskPoint").gameObject);
                yield return new WaitForSeconds(0.5f);
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 20);
                GameObject.Find("TotalCoinsShow").GetComponent<Text>().text = string.Format("{0:00}", PlayerPrefs.GetInt("TotalCoins"));
                yield return new WaitForSeconds(0.5f);
                GameObject.Find("shower").AddComponent<TweenPosition>();
                GameObject.Find("shower").GetComponent<TweenPosition>().from = new Vector3(693, 216f, 0);
                GameObject.Find("shower").GetComponent<TweenPosition>().to = new Vector3(287f, 216f, 0);
                GameObject.Find("shower").GetComponent<TweenPosition>().duration = 0.25f;
                GameObject.Find("shower").GetComponent<TweenPosition>().enabled = true;
                yield return new WaitForSeconds(0.25f);
                Destroy(GameObject.Find("shower").GetComponent<TweenPosition>());
                GameObject.Find("maskCollider1").GetComponent<BoxCollider2D>().enabled = true;
                GameObject.Find("maskCollider2").GetComponent<BoxCollider2D>().enabled = true;
                GameObject.Find("maskCollider3").GetComponent<BoxCollider2D>().enabled = true;
                GameObject.Find("maskCollider4").GetComponent<BoxCollider2D>().enabled = true;
                GameObject.Find("maskCollider5").GetComponent<BoxCollider2D>().enabled = true;
                
            }
            else
            {
                GameObject.Find("trayMask").tag = "Untagged";
            }
        }
        else if (obj.name == "movingTissue")
        {
            // The tissue goes back to (-241, -468) and is hidden. trayTowelRest is lit, coins
            // follow 0.6 s later, and ArrowHint2 and ArrowHint3 return for the body wipe. The coin
            // popup rises from the tissue's own position.
            obj.gameObject.AddComponent<TweenPosition>();
            obj.GetComponent<TweenPosition>().from = obj.transform.localPosition;
            obj.GetComponent<TweenPosition>().to = new Vector3(-241, -468, 0);
            obj.GetComponent<TweenPosition>().duration = 0.25f;
            obj.GetComponent<TweenPosition>().enabled = true;
            yield return new WaitForSeconds(0.25f);
            Destroy(obj.GetComponent<TweenPosition>());
            obj.GetComponent<Image>().enabled = false;
            GameObject.Find("trayTowelRest").GetComponent<Image>().color = new Color(1, 1, 1);
            GameObject.Find("trayTowelRest").GetComponent<TweenScale>().enabled = true;
            StartCoroutine("CoinsRewardAnimStart", obj.gameObject);
            yield return new WaitForSeconds(0.6f);
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 20);
            GameObject.Find("TotalCoinsShow").GetComponent<Text>().text = string.Format("{0:00}", PlayerPrefs.GetInt("TotalCoins"));
            Destroy(GameObject.Find("trayTowelRest").GetComponent<TweenScale>());
            GameObject.Find("trayTowelRest").GetComponent<TweenScale>().enabled = false;
            GameObject.Find("trayTowelRest").tag = "Untagged";
            GameObject.Find("ArrowHint2").GetComponent<Image>().enabled = true;
            GameObject.Find("ArrowHint2").GetComponent<TweenPosition>().enabled = true;
            GameObject.Find("ArrowHint3").GetComponent<Image>().enabled = true;
            GameObject.Find("ArrowHint3").GetComponent<TweenPosition>().enabled = true;
        }
        else if (obj.name == "movingTowelRest")
        {
            // The towel goes back to (-43, -511), is hidden and tagged NotMove. trayJuice is lit
            // and 20 coins are added, with the popup again rising from the towel itself.
            obj.gameObject.AddComponent<TweenPosition>();
            obj.GetComponent<TweenPosition>().from = obj.transform.localPosition;
            obj.GetComponent<TweenPosition>().to = new Vector3(-43.0f, -511, 0);
            obj.GetComponent<TweenPosition>().duration = 0.25f;
            obj.GetComponent<TweenPosition>().enabled = true;
            yield return new WaitForSeconds(0.25f);
            Destroy(obj.GetComponent<TweenPosition>());
            obj.GetComponent<Image>().enabled = false;
            obj.tag = "NotMove";
            StartCoroutine("CoinsRewardAnimStart", obj.gameObject);
            GameObject.Find("trayJuice").GetComponent<Image>().color = new Color(1, 1, 1);
            GameObject.Find("trayJuice").GetComponent<TweenScale>().enabled = true;
            yield return new WaitForSeconds(0.6f);
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 20);
            GameObject.Find("TotalCoinsShow").GetComponent<Text>().text = string.Format("{0:00}", PlayerPrefs.GetInt("TotalCoins"));
            Destroy(GameObject.Find("trayJuice").GetComponent<TweenScale>());
            GameObject.Find("trayJuice").GetComponent<TweenScale>().enabled = false;
            GameObject.Find("trayJuice").tag = "Untagged";
        }
        else if (obj.name == "trayJuice")
        {
            // Juice: the sound plays again. After 2 s the tray reappears, the character goes back
            // to Rest Screen/char_N/charNormal and the tray slides to (90, 29). trayChoco is lit
            // next.
            MSState.audioClipSound(4);
            yield return new WaitForSeconds(2);
            obj.GetComponent<Image>().enabled = true;
            GameObject.Find("character"+StaticVariables.characterSelect).GetComponent<Image>().sprite = Resources.Load<Sprite>("Rest Screen/char_"+StaticVariables.characterSelect+"/charNormal");
            GameObject.Find("juiceSipping").GetComponent<Image>().enabled = false;
            obj.gameObject.AddComponent<TweenPosition>();
            obj.GetComponent<TweenPosition>().from = obj.transform.localPosition;
            obj.GetComponent<TweenPosition>().to = new Vector3(90, 29, 0);
            obj.GetComponent<TweenPosition>().duration = 0.25f;
            obj.GetComponent<TweenPosition>().enabled = true;
            yield return new WaitForSeconds(0.25f);
            Destroy(obj.GetComponent<TweenPosition>());
            GameObject.Find("trayChoco").GetComponent<Image>().color = new Color(1, 1, 1);
            GameObject.Find("trayChoco").GetComponent<TweenScale>().enabled = true;
            StartCoroutine("CoinsRewardAnimStart", GameObject.Find("JuicePoint"));
            yield return new WaitForSeconds(0.6f);
            Destroy(GameObject.Find("trayChoco").GetComponent<TweenScale>());
            GameObject.Find("trayChoco").GetComponent<TweenScale>().enabled = false;
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 20);
            GameObject.Find("TotalCoinsShow").GetComponent<Text>().text = string.Format("{0:00}", PlayerPrefs.GetInt("TotalCoins"));
            GameObject.Find("trayChoco").tag = "Untagged";
        }
        else if (obj.name == "trayChoco")
        {
            // The chocolate tray goes back to (239, 27), is restored from 0.4 to 0.8 scale and is
            // tagged NotMove. After its award, CallNextScene ends the rest sequence.
            obj.gameObject.AddComponent<TweenPosition>();
            obj.GetComponent<TweenPosition>().from = obj.transform.localPosition;
            obj.GetComponent<TweenPosition>().to = new Vector3(239, 27, 0);
            obj.GetComponent<TweenPosition>().duration = 0.25f;
            obj.GetComponent<TweenPosition>().enabled = true;
            yield return new WaitForSeconds(0.25f);
            obj.transform.localScale = new Vector2(0.8f, 0.8f);
            Destroy(obj.GetComponent<TweenPosition>());
            obj.tag = "NotMove";
            StartCoroutine("CoinsRewardAnimStart", GameObject.Find("ChoclatePoint"));
            yield return new WaitForSeconds(0.5f);
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 20);
            GameObject.Find("TotalCoinsShow").GetComponent<Text>().text = string.Format("{0:00}", PlayerPrefs.GetInt("TotalCoins"));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine("CallNextScene");
        }
    }
}
