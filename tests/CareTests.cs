/*
 * Drives the three care scenes through the TouchToolSpa built in CareScenes and checks their
 * timings, tags, sprites and coin totals. Each test builds a scene, runs a frame or a span of
 * time, and then uses Drop to act out a drag. A drag is BeginDrag, a pointer at (40, 50), Drag,
 * collider touches one frame apart, and EndDrag. Progress shows as the next tray losing its
 * NotMove tag and TotalCoins rising by 20 for each finished step.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public partial class CareTests : SceneTest {

	static int Coins {
		get { return PlayerPrefs.GetInt ("TotalCoins"); }
	}

	static string Tag (string name) {
		return GameObject.Find (name).tag;
	}

	static Image ImageOf (string name) {
		return GameObject.Find (name).GetComponent<Image> ();
	}

	static float Bubble (string group) {
		// Reads the bubble group's third child, so the group needs at least three bubbles.
		return GameObject.Find (group).transform.GetChild (2).localScale.x;
	}

	static string Held (string tray) {
		// Maps each tray to the object that actually moves with the pointer: trayWater carries
		// waterSpoon, trayMask maskBrush, trayTissue movingTissue and trayTowelRest
		// movingTowelRest. Any other name, such as shower, moves itself.
		return tray == "trayWater" ? "waterSpoon" : tray == "trayMask" ? "maskBrush" : tray == "trayTissue" ? "movingTissue" : tray == "trayTowelRest" ? "movingTowelRest" : tray;
	}

	/// <summary>
	/// The player drags the tray to the pointer, its held object meets each target in turn (the
	/// list times over, a frame apart) and the player lets go.
	/// </summary>
	void Drop (string tray, string targets, int times = 1) {
		RectTransform rect = (RectTransform)GameObject.Find (tray).transform;
		tool.BeginDrag (rect);
		// Placing the pointer between BeginDrag and Drag is what puts an open tray's held object
		// at x 40.
		Input.mousePosition = new Vector3 (40, 50);
		tool.Drag (rect);
		for (int i = 0; i < times; i++)
			foreach (string target in targets.Split (' ', StringSplitOptions.RemoveEmptyEntries)) {
				// Touch and Frame alternate, so ten repeats of one target give ten separate
				// contacts. An empty target list gives none, and the call becomes a plain pick-up
				// and drop.
				Engine.Touch (GameObject.Find (Held (tray)), GameObject.Find (target));
				Engine.Frame ();
			}
		tool.EndDrag (rect);
	}

	void Build (string scene) {
		// Calls Dressing, Rest or Spa by name through reflection. The name must match a private
		// instance method exactly; otherwise GetMethod returns null and the Invoke call throws.
		GetType ().GetMethod (scene, BindingFlags.NonPublic | BindingFlags.Instance).Invoke (this, null);
	}

	[Theory]
	[InlineData ("Dressing")]
	[InlineData ("Rest")]
	[InlineData ("Spa")]
	public void OpensWithTheSelectedCharacterAndCoinsAndBlinks (string scene) {
		// Character 2 is chosen and 5 coins are stored before the build, so the scene opens with
		// only character2 found and the coins padded as 05. The eyes close between 1.45 s and 1.55
		// s, open by 1.85 s and close again by 4.55 s.
		StaticVariables.characterSelect = 2;
		PlayerPrefs.SetInt ("TotalCoins", 5);
		Build (scene);
		Engine.Run (1.45f);
		Assert.Equal ((false, true), (GameObject.Find ("character1") != null, GameObject.Find ("character2") != null));
		Assert.Equal ("05", TextOf ("TotalCoinsShow"));
		Assert.False (ImageOf ("eyeClose").enabled);
		Engine.Run (0.1f);
		Assert.True (ImageOf ("eyeClose").enabled);
		Engine.Run (0.3f);
		Assert.False (ImageOf ("eyeClose").enabled);
		Engine.Run (2.7f);
		Assert.True (ImageOf ("eyeClose").enabled);
	}

	[Theory]
	[InlineData (false, "Clothing/bottom_tray/charUpper_2")]
	[InlineData (true, null)]
	public void DressingOpensWithTraySpritesUnlessFinalAndSwingsArmAndHead (bool final, string upper) {
		StaticVariables.characterSelect = 2;
		StaticVariables.isFinalScreen = final;
		Dressing ();
		// At 4.7 s the arm and head are mid-swing, with forearm near 349 degrees as read through
		// the wrapping getter and face near 8.84. Forearm is back at 0 at 6.4 s and face reaches 2
		// at 7.4 s.
		Engine.Run (4.7f);
		// On the final screen the tray sprite is never set, so SpriteOf gives null.
		Assert.Equal (upper, SpriteOf ("trayUpper"));
		Assert.Equal (349, GameObject.Find ("forearm").transform.localEulerAngles.z, 1);
		Assert.Equal (8.84, GameObject.Find ("face").transform.localEulerAngles.z, 1);
		Assert.InRange (GameObject.Find ("hand").transform.localEulerAngles.z, 346, 354);
		Engine.Run (1.7f);
		Assert.Equal (0, GameObject.Find ("forearm").transform.localEulerAngles.z, 1);
		Engine.Run (1f);
		Assert.Equal (2, GameObject.Find ("face").transform.localEulerAngles.z, 1);
	}

	[Fact]
	public void SpaOpensWithMasksClearedSmilingAndTheHandHintAtTheWater () {
		Spa ();
		Engine.Frame ();
		Assert.Equal (0, ImageOf ("mask5").fadedAlpha);
		TweenPosition hint = GameObject.Find ("HandHint").GetComponent<TweenPosition> ();
		Assert.True (hint.enabled && ImageOf ("HandHint").enabled);
		Assert.Equal ((193f, 214f), (hint.to.x, hint.to.y));
		// The smile is on at 1 s, off at 6 s and on again at 10 s.
		Engine.Run (1f);
		Assert.True (ImageOf ("smile").enabled);
		Engine.Run (5f);
		Assert.False (ImageOf ("smile").enabled);
		Engine.Run (4f);
		Assert.True (ImageOf ("smile").enabled);
	}

	[Theory]
	[InlineData ("trayWater", "waterSpoon", 40)]
	[InlineData ("trayTowel", "trayTowel", 40)]
	[InlineData ("trayMask", "maskBrush", 0)]
	public void DragMovesTheHeldObjectToThePointerUnlessTheTrayIsLocked (string tray, string held, float x) {
		Spa ();
		Engine.Frame ();
		// Only the pick-up matters here, since the empty target list makes no touch. trayMask is
		// locked at the start, so maskBrush stays at x 0 instead of following the pointer to 40.
		Drop (tray, "");
		Assert.Equal (x, GameObject.Find (held).transform.position.x);
	}

	[Theory]
	[InlineData ("Dressing", "trayUpper", -199, true)]
	[InlineData ("Rest", "trayTissue", -241, false)]
	[InlineData ("Rest", "trayTowelRest", -43, false)]
	public void ADroppedTrayFliesBackToItsSlotIn025sAndShowsAgainOnTheNextDrag (string scene, string tray, float x, bool shown) {
		Build (scene);
		Engine.Frame ();
		// trayTowelRest starts locked. Ten tissue wipes on the face and 1.4 s of waiting finish
		// that step and unlock it first.
		if (tray == "trayTowelRest") {
			Drop ("trayTissue", "faceWaterCollider", 10);
			Engine.Run (1.4f);
		}
		Drop (tray, "");
		Transform held = GameObject.Find (Held (tray)).transform;
		// The held object is still moving at 0.2 s and sits at its slot x by 0.27 s, so the return
		// takes about 0.25 s.
		Engine.Run (0.2f);
		Assert.NotEqual (x, held.localPosition.x, 0);
		Engine.Run (0.07f);
		Assert.Equal (x, held.localPosition.x, 2);
		// Dressing leaves the held image shown after the return. The Rest held objects stay hidden
		// until BeginDrag on their tray shows them again.
		Assert.Equal (shown, ImageOf (Held (tray)).enabled);
		tool.BeginDrag ((RectTransform)GameObject.Find (tray).transform);
		Assert.True (ImageOf (Held (tray)).enabled);
	}

	[Fact]
	public void ADroppedTrayIsLetGoSoTheNextTrayCanBeTaken () {
		Spa ();
		Engine.Frame ();
		// After the water step the towel is picked up and dropped. trayShampoo then follows the
		// pointer to x 40 and the towel sits back at local x -11, which shows the towel was let
		// go.
		Drop ("trayWater", "waterCollider");
		Engine.Run (3.3f);
		Drop ("trayTowel", "");
		Engine.Run (0.3f);
		Drop ("trayShampoo", "");
		Assert.Equal ((40f, -11f), (GameObject.Find ("trayShampoo").transform.position.x, GameObject.Find ("trayTowel").transform.localPosition.x));
	}

	[Fact]
	public void AToolStillFlyingBackTriggersNothing () {
		Spa ();
		Engine.Frame ();
		Drop ("trayWater", "");
		// At 0.2 s the spoon is still flying back, and its touch on the water collider leaves
		// trayWater untagged. At 0.3 s it has landed, and the same touch marks trayWater NotMove.
		Engine.Run (0.2f);
		Engine.Touch (GameObject.Find ("waterSpoon"), GameObject.Find ("waterCollider"));
		Assert.Equal ("Untagged", Tag ("trayWater"));
		Engine.Run (0.1f);
		Engine.Touch (GameObject.Find ("waterSpoon"), GameObject.Find ("waterCollider"));
		Assert.Equal ("NotMove", Tag ("trayWater"));
	}

	[Fact]
	public void DressingPutsOnUpperLowerAndShoesInTurnThenLoadsStageSelection () {
		Dressing ();
		Engine.Frame ();
		Drop ("trayUpper", "upperCollider");
		// trayLower is still NotMove 0.7 s after the upper step; by 1.8 s it is free and 20 coins
		// are stored.
		Engine.Run (0.7f);
		Assert.Equal ("Clothing/char_1/body_2", SpriteOf ("body"));
		Assert.Equal ("NotMove", Tag ("trayLower"));
		Engine.Run (1.1f);
		Assert.Equal (("Untagged", 20), (Tag ("trayLower"), Coins));
		Drop ("trayLower", "lowerCollider");
		Engine.Run (1.8f);
		Assert.Equal ("Clothing/char_1/leg_2", SpriteOf ("legs"));
		Assert.Equal (("Untagged", 40), (Tag ("trayShoes"), Coins));
		Drop ("trayShoes", "shoesCollider");
		Engine.Run (1.2f);
		Assert.Equal ("Clothing/char_1/shoe_2", SpriteOf ("shoes"));
		Assert.Equal ("60", TextOf ("TotalCoinsShow"));
		Assert.True (tool.Particles.activeSelf);
		// The load is checked on both sides of 3.0 s after the last step: none at 2.8 s, and
		// StageSelection by 3.0 s.
		Engine.Run (2.8f);
		Assert.Null (Engine.LoadedScene);
		Engine.Run (0.2f);
		Assert.Equal ("StageSelection", Engine.LoadedScene);
	}

	[Fact]
	public void RestWipesFaceAndBodyThenFeedsJuiceAndChocolateThenLoadsStageSelection () {
		Rest ();
		Engine.Frame ();
		Assert.True (GameObject.Find ("ArrowHint").GetComponent<TweenPosition> ().enabled && ImageOf ("ArrowHint").enabled);
		// Nine wipes leave faceWater at alpha 0.1, and the tenth wipe finishes the face step.
		Drop ("trayTissue", "faceWaterCollider", 9);
		Assert.Equal (0.1f, ImageOf ("faceWater").fadedAlpha, 3);
		Drop ("trayTissue", "faceWaterCollider");
		Engine.Run (1.4f);
		Assert.Equal (("Untagged", 20), (Tag ("trayTowelRest"), Coins));
		Drop ("trayTowelRest", "bodyWaterCollider", 10);
		Engine.Run (1.4f);
		Assert.Equal (("Untagged", 40), (Tag ("trayJuice"), Coins));
		Drop ("trayJuice", "juiceCollider");
		Assert.Equal ("juice drink", LastSound ().name);
		Assert.Equal ("Rest Screen/char_1/charJuice", SpriteOf ("character1"));
		Engine.Run (2.6f);
		Assert.Equal ("Rest Screen/char_1/charNormal", SpriteOf ("character1"));
		Engine.Run (0.8f);
		Assert.Equal (("Untagged", 60), (Tag ("trayChoco"), Coins));
		Drop ("trayChoco", "chocoCollider");
		AudioSource eating = GameObject.Find ("EatingEffect").GetComponent<AudioSource> ();
		// The eating sound is playing 1.5 s after the chocolate drop and has stopped by 1.7 s.
		Engine.Run (1.5f);
		Assert.Equal (("Rest Screen/tray_chocolate4", true), (SpriteOf ("trayChoco"), eating.isPlaying));
		Engine.Run (0.2f);
		Assert.False (eating.isPlaying);
		Engine.Run (1.8f);
		Assert.Equal ("80", TextOf ("TotalCoinsShow"));
		Engine.Run (3.5f);
		Assert.Equal ("StageSelection", Engine.LoadedScene);
	}

	[Fact]
	public void SpaRunsWaterShampooSoapShowerMaskWashAndTowelThenLoadsFinalScreen () {
		Spa ();
		Engine.Frame ();
		Drop ("trayWater", "waterCollider");
		Engine.Run (3.3f);
		Assert.Equal ("Spa/water-1", SpriteOf ("water"));
		Assert.Equal (("Untagged", 20), (Tag ("trayShampoo"), Coins));
		for (int i = 1; i <= 3; i++) {
			Drop ("trayShampoo", "shampooCollider" + i);
			Engine.Run (2.9f);
		}
		// After three shampoo passes the third bubble of shampoo3 has reached full scale 1.
		Assert.Equal (("Untagged", 40, 1f), (Tag ("traySoap"), Coins, Bubble ("shampoo3")));
		for (int i = 1; i <= 3; i++) {
			Drop ("traySoap", "soapCollider" + i);
			Engine.Run (3.4f);
		}
		Assert.Equal (("Untagged", 60, 1f, 287f), (Tag ("shower"), Coins, Bubble ("Soap3"), GameObject.Find ("shower").transform.localPosition.x));
		// One shower pass touches every shampoo and soap collider. Afterwards the shampoo3 bubbles
		// are back at scale 0 and the shower has moved from local x 287 to 693.
		Drop ("shower", "shampooCollider1 shampooCollider2 shampooCollider3 soapCollider1 soapCollider2 soapCollider3");
		Engine.Run (3.1f);
		Assert.Equal (("Untagged", 0f, 693f), (Tag ("trayMask"), Bubble ("shampoo3"), GameObject.Find ("shower").transform.localPosition.x));
		for (int i = 1; i <= 5; i++) {
			Drop ("trayMask", "maskCollider" + i);
			Engine.Run (3.8f);
			// Each mask pass fades its own mask to an alpha above 1.
			Assert.True (ImageOf ("mask" + i).fadedAlpha > 1);
		}
		Engine.Run (1f);
		Assert.Equal (("Untagged", 80), (Tag ("shower"), Coins));
		Drop ("shower", "maskCollider1 maskCollider2 maskCollider3 maskCollider4 maskCollider5");
		Engine.Run (1.2f);
		// For nine seconds after the wash neither the smile nor the closed eyes show.
		for (int i = 0; i < 9; i++) {
			Engine.Run (1f);
			Assert.False (ImageOf ("smile").enabled || ImageOf ("eyeClose").enabled);
		}
		Assert.Equal (0, ImageOf ("mask5").fadedAlpha);
		Assert.Equal (-397, GameObject.Find ("trayWater").transform.localPosition.y);
		Assert.Equal (-11, GameObject.Find ("trayTowel").transform.localPosition.y, 2);
		// The towel step ends the scene at once: the character sprite, isFinalScreen and the shown
		// total of 100 are set before any time passes, and FinalScreen loads within 3.1 s.
		Drop ("trayTowel", "towelCollider");
		Assert.Equal ("Spa/Ch-1/Ch-1", SpriteOf ("character1"));
		Assert.True (StaticVariables.isFinalScreen);
		Assert.Equal ("100", TextOf ("TotalCoinsShow"));
		Engine.Run (3.1f);
		Assert.Equal ("FinalScreen", Engine.LoadedScene);
	}
}
