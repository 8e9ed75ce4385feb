/*
 * Runs a scene where the player drags a slider up to 35 and back down to 0. Each move poses the
 * character's limbs and fills a progress bar, and after enough full cycles the scene awards 20
 * coins and fades out. Start skins the character parts from Resources for the selected character
 * and shows the saved coin total and music state from PlayerPrefs. OnChange is the only path that
 * advances play: it allows only one slider direction per phase and, at the end, starts the
 * coroutines that animate the coin reward and then bank it. The settings, music and home handlers
 * work apart from that state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WeightLift3 : MonoBehaviour {

	public GameObject FadeObject, Slider, LowerLeftLeg, UpperLeftLeg, Body, Face, LeftHand, LowerRightLeg, UpperRightLeg, Body2, RightHand;
	/// <summary>
	/// The furthest slider value reached in the current phase. It is a high mark while rising and a
	/// low mark while falling, and it also drives the limb angles.
	/// </summary>
	private float SliderLastValue;
	/// <summary>
	/// RotateUp and RotateDown are always opposite after each turn point. The game starts in the
	/// rising phase.
	/// </summary>
	private bool RotateDown;
	private bool RotateUp = true;
	/// <summary>
	/// Grows by 0.2 per completed up-and-down cycle and triggers the reward once its truncated
	/// value is 1.
	/// </summary>
	private float CountValue;
	/// <summary>
	/// Bar offset that grows by 0.1 at each turn point, so the fill carries on from where the
	/// previous half-cycle left it.
	/// </summary>
	private float addfactor;
	public GameObject Particles, GreenBar;
	private SoundEffectPlay MSState;
	/// <summary>
	/// True while the settings buttons are tucked away; each settings click flips it.
	/// </summary>
	private bool settingClick = true;

	// Use this for initialization
	void Start () {

		FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();
		MSState = GameObject.Find ("SoundEffects").GetComponent<SoundEffectPlay> ();

		GameObject.Find ("TotalCoinsShow").GetComponent<Text> ().text = string.Format ("{0:00}", PlayerPrefs.GetInt ("TotalCoins"));

		// A Music value of 0 means music is on and 1 means off; any other value leaves the button
		// sprite as it is.
		if (PlayerPrefs.GetInt ("Music") == 0) {
			GameObject.Find ("SoundButton").gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("UI buttons/sound_on_button");
		}
		else if(PlayerPrefs.GetInt ("Music") == 1){
			GameObject.Find ("SoundButton").gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("UI buttons/sound_off_button");
		}

		// Each body part's sprite comes from a folder chosen by StaticVariables.characterSelect.
		// Paired parts such as both shins share one image.
		GameObject.Find ("Shin1").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("WeightLift/WeightLift3/Char_" + StaticVariables.characterSelect + "/shin");
		GameObject.Find ("Shin2").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("WeightLift/WeightLift3/Char_" + StaticVariables.characterSelect + "/shin");
		GameObject.Find ("Legs1").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("WeightLift/WeightLift3/Char_" + StaticVariables.characterSelect + "/Legs");
		GameObject.Find ("Legs2").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("WeightLift/WeightLift3/Char_" + StaticVariables.characterSelect + "/Legs");	
		GameObject.Find ("Body").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("WeightLift/WeightLift3/Char_" + StaticVariables.characterSelect + "/body");
		GameObject.Find ("Face").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("WeightLift/WeightLift3/Char_" + StaticVariables.characterSelect + "/face");
		GameObject.Find ("LeftHand").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("WeightLift/WeightLift3/Char_" + StaticVariables.characterSelect + "/arm");
		GameObject.Find ("RightHand").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("WeightLift/WeightLift3/Char_" + StaticVariables.characterSelect + "/arm");
		GameObject.Find ("Shoes1").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("WeightLift/WeightLift3/Char_" + StaticVariables.characterSelect + "/shoes");
		GameObject.Find ("Shoes2").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("WeightLift/WeightLift3/Char_" + StaticVariables.characterSelect + "/shoes");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnChange()
	{
		// Pushes the slider back if it was dragged against the current phase's direction. Setting
		// the value may re-raise the slider's change event, but the re-entered call sees a value
		// equal to SliderLastValue and matches neither branch below.
		if (RotateUp) {
			if (SliderLastValue > Slider.GetComponent<Slider> ().value) {
				Slider.GetComponent<Slider> ().value = SliderLastValue;
			}
		}
		else if(RotateDown){
			if (SliderLastValue < Slider.GetComponent<Slider> ().value) {
				Slider.GetComponent<Slider> ().value = SliderLastValue;
			}
		}
			
		// Only strictly further movement in the allowed direction updates the pose. Every limb
		// angle is the slider value times a fixed factor, so at 35 the upper legs sit at -105
		// degrees and the body at 105.
		if (SliderLastValue < Slider.GetComponent<Slider> ().value && RotateUp) {
			SliderLastValue = Slider.GetComponent<Slider> ().value;
			LowerLeftLeg.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue * 1));
			UpperLeftLeg.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue * -3));
			Body.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue * 3));
			Face.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue * -0.8f));
			LeftHand.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue * -1));
			LowerRightLeg.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue * 1));
			UpperRightLeg.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue * -3));
			Body2.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue * 3));
			RightHand.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue * -1.15f));
			
			// The fill covers a tenth of the bar per half-cycle on top of addfactor. With a
			// maxValue of 35, it goes from 0 at the bottom to 0.1 at the top of the first climb.
			GreenBar.GetComponent<Image> ().fillAmount = ((Slider.GetComponent<Slider> ().value / (Slider.GetComponent<Slider> ().maxValue * 10)) + addfactor);
			// Exact equality means the slider must land on 35 itself to turn the phase. The arrow
			// is mirrored so it points downward.
			if (Slider.GetComponent<Slider> ().value == 35) {
				RotateDown = true;
				RotateUp = false;
				GameObject.Find ("arrow").transform.localScale = new Vector2 (-1 , 1);
				addfactor = addfactor + 0.1f;
			}
		}
		else if(SliderLastValue > Slider.GetComponent<Slider> ().value && RotateDown){
			SliderLastValue = Slider.GetComponent<Slider> ().value;
			LowerLeftLeg.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue * 1));
			UpperLeftLeg.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue * -3));
			Body.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue * 3));
			Face.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue * -0.8f));
			LeftHand.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue * -1));
			LowerRightLeg.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue * 1));
			UpperRightLeg.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue * -3));
			Body2.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue * 3));
			RightHand.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue * -1.15f));

			// Counts distance from the top, so the bar keeps rising while the slider falls. With
			// maxValue 35 and addfactor 0.1, reaching 0 gives 0.2; ten half-cycles fill the bar to
			// 1.
			GreenBar.GetComponent<Image> ().fillAmount = (addfactor + ((Slider.GetComponent<Slider> ().maxValue - Slider.GetComponent<Slider> ().value) / (Slider.GetComponent<Slider> ().maxValue * 10)));
			if (Slider.GetComponent<Slider> ().value == 0) {
				RotateDown = false;
				RotateUp = true;
				GameObject.Find ("arrow").transform.localScale = new Vector2 (1 , 1);

				addfactor = addfactor + 0.1f;
				// Five additions of 0.2 bring the count to 1. The int cast truncates, so the
				// reward fires for any count from 1 up to 2.
				CountValue = CountValue + 0.2f;

				if ((int)CountValue == 1) {
					// Locking the slider stops further cycles, so the reward branch is not entered
					// again by further drags.
					Slider.GetComponent<Slider> ().interactable = false;
					Particles.SetActive (true);
					StartCoroutine ("CoinsRewardAnimStart", GameObject.Find ("20Coins").gameObject);
					StartCoroutine ("GotoNextScene");
				}
			}
		}
	}

	IEnumerator GotoNextScene()
	{
		// The coins are banked after the reward animation has had half a second to play, and the
		// total display is refreshed from the saved value.
		yield return new WaitForSeconds (0.5f);
		PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + 20);
		GameObject.Find ("TotalCoinsShow").GetComponent<Text> ().text = string.Format ("{0:00}", PlayerPrefs.GetInt ("TotalCoins"));
		yield return new WaitForSeconds (1f);
		// The fader is reactivated and its animation is run again to cover the scene. The
		// particles are hidden just after it starts.
		FadeObject.SetActive (true);
		FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();
		yield return new WaitForSeconds (0.2f);
		Particles.SetActive (false);
	}

	public void FadeAnimFinish()
	{
		Application.LoadLevel ("StageSelection");
	}

	public void musicButton(RectTransform image)
	{
		MSState.audioClipSound ( 0 , 0 );
		print ("Music");
		// Pausing rather than stopping lets the background music resume where it left off when
		// toggled back on.
		if (PlayerPrefs.GetInt ("Music") == 0) {
			GameObject.Find ("BackgroundMusic").GetComponent<AudioSource> ().Pause();
			GameObject.Find ("SoundButton").gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("UI buttons/sound_off_button");
			PlayerPrefs.SetInt ("Music", 1);
		} else {
			GameObject.Find ("BackgroundMusic").GetComponent<AudioSource> ().Play();
			GameObject.Find ("SoundButton").gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("UI buttons/sound_on_button");
			PlayerPrefs.SetInt ("Music", 0);
		}
	}

	public void settingBtnClick()
	{
		MSState.audioClipSound ( 0 , 0 );
		// The settings button stays disabled until settigAnimFinish re-enables it, so a second
		// click can't stack tweens mid-animation.
		GameObject.Find ("SettingButton").GetComponent<Button> ().interactable = false;
		if (settingClick) {
			settingClick = false;
			// Opening slides Home from 400 to 300 at once and Sound from 400 to 200 after a 0.4 s
			// delay. The finish callback goes on Sound because it ends last, at 0.6 s.
			GameObject.Find ("HomeButton").AddComponent<TweenPosition> ();
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().from = new Vector2 (260, 400);
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().to = new Vector2 (260, 300);
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().duration = 0.2f;
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().enabled = true;

			GameObject.Find ("SoundButton").AddComponent<TweenPosition> ();
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().from = new Vector2 (260, 400);
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().to = new Vector2 (260, 200);
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().duration = 0.2f;
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().delay = 0.4f;
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().enabled = true;
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().AddOnFinished (settigAnimFinish);
		} else {
			settingClick = true;
			// Closing reverses the slide with Sound leaving first at a 0.2 s delay. Home ends last
			// at 0.6 s, so it carries the finish callback here.
			GameObject.Find ("HomeButton").AddComponent<TweenPosition> ();
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().from = new Vector2 (260, 300);
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().to = new Vector2 (260, 400);
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().AddOnFinished (settigAnimFinish);
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().duration = 0.2f;
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().delay = 0.4f;
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().enabled = true;

			GameObject.Find ("SoundButton").AddComponent<TweenPosition> ();
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().from = new Vector2 (260, 200);
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().to = new Vector2 (260, 400);
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().duration = 0.2f;
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().delay = 0.2f;
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().enabled = true;
		}
	}   
	/// <summary>
	/// Removes both TweenPosition components so that the next click's AddComponent and GetComponent
	/// pair work on the one fresh tween rather than a leftover.
	/// </summary>
	public void settigAnimFinish()
	{
		GameObject.Find ("SettingButton").GetComponent<Button> ().interactable = true;
		Destroy (GameObject.Find ("HomeButton").GetComponent<TweenPosition> ());
		Destroy (GameObject.Find ("SoundButton").GetComponent<TweenPosition> ());
	}

	public void HomeButton()
	{
		MSState.audioClipSound ( 0 , 0 );
		Application.LoadLevel ("CharacterSelection");
	}


	public void CoinsRewardAnimStart(GameObject obj)
	{
		// The alpha ramp starts 0.1 s in and steps every 0.05 s, running alongside the tweens
		// below.
		InvokeRepeating ("CoinsRewardAlpha", 0.1f, 0.05f);
		MSState.audioClipSound ( 2 , 0 );
		GameObject.Find ("20Coins").AddComponent<TweenPosition> ();
		// The coin object rises 200 units from its current local position over 0.3 s, after a 0.1
		// s delay.
		GameObject.Find ("20Coins").GetComponent<TweenPosition> ().from = new Vector2 (obj.transform.localPosition.x, obj.transform.localPosition.y);
		GameObject.Find ("20Coins").GetComponent<TweenPosition> ().to = new Vector2 (obj.transform.localPosition.x, obj.transform.localPosition.y + 200);
		GameObject.Find ("20Coins").GetComponent<TweenPosition> ().duration = 0.3f;
		GameObject.Find ("20Coins").GetComponent<TweenPosition> ().enabled = true;
		GameObject.Find ("20Coins").GetComponent<TweenPosition> ().delay = 0.1f;
		StartCoroutine ("CoinsRewardAnim", GameObject.Find ("20Coins").gameObject);
	}

	/// <summary>
	/// Pops the coin image from scale 0 to 3, then settles it to 2.5. The 0.01 s pause after the
	/// Destroy calls lets them take effect before a new TweenScale is added, since GetComponent
	/// would otherwise return the old one.
	/// </summary>
	IEnumerator CoinsRewardAnim(GameObject obj)
	{
		yield return new WaitForSeconds (0.1f);
		obj.AddComponent<TweenScale> ();
		obj.GetComponent<TweenScale> ().from = new Vector2 (0, 0);
		obj.GetComponent<TweenScale> ().to = new Vector2 (3, 3);
		obj.GetComponent<TweenScale> ().duration = 0.3f;
		obj.GetComponent<TweenScale> ().enabled = true;
		yield return new WaitForSeconds (0.31f);
		Destroy (obj.GetComponent<TweenScale> ());
		Destroy (obj.GetComponent<TweenPosition> ());
		yield return new WaitForSeconds (0.01f);
		obj.AddComponent<TweenScale> ();
		obj.GetComponent<TweenScale> ().from = new Vector2 (3, 3);
		obj.GetComponent<TweenScale> ().to = new Vector2 (2.5f, 2.5f);
		obj.GetComponent<TweenScale> ().duration = 0.05f;
		obj.GetComponent<TweenScale> ().enabled = true;
		yield return new WaitForSeconds (0.055f);
		Destroy (obj.GetComponent<TweenScale> ());
	}

	public void CoinsRewardAlpha()
	{
		// StaticVariables.coinRewardAlpha is shared state that this class never resets. From 0 it
		// takes about ten 0.1 steps to reach 1, and the step that reaches the bound is not
		// applied.
		StaticVariables.coinRewardAlpha = StaticVariables.coinRewardAlpha + 0.1f;
		if (StaticVariables.coinRewardAlpha < 1f) {
			// A cross-fade with zero duration sets the alpha at once, so each invoke is one
			// visible step.
			GameObject.Find ("20Coins").GetComponent<Image> ().CrossFadeAlpha (StaticVariables.coinRewardAlpha, 0, true);
		} else {
			CancelInvoke ("CoinsRewardAlpha");
			// The fade-out steps down 0.1 every 0.2 s, four times slower than the fade-in.
			InvokeRepeating ("CoinsRewardFadeOut", 0.1f, 0.2f);
		}
	}

	public void CoinsRewardFadeOut()
	{
		// Stops repeating once the shared alpha is no longer above zero, leaving it at or just
		// below 0.
		StaticVariables.coinRewardAlpha = StaticVariables.coinRewardAlpha - 0.1f;
		if (StaticVariables.coinRewardAlpha > 0f) {
			GameObject.Find ("20Coins").GetComponent<Image> ().CrossFadeAlpha (StaticVariables.coinRewardAlpha, 0, true);
		} else {
			CancelInvoke ("CoinsRewardFadeOut");
		}
	}
}
