/*
 * Runs a slider-driven leg exercise screen. Start dresses the chosen character and restores the
 * coin count and sound button. Each slider change in OnChange swings one thigh up and then down,
 * allows movement in one direction only, and fills a green progress bar. Strokes alternate between
 * the left and right thigh. After five full cycles the slider is locked and a coin popup plays,
 * then GotoNextScene banks 20 coins and runs the fade, and FadeAnimFinish loads the next exercise.
 * The settings and sound buttons animate through tween components that are added and destroyed on
 * demand.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class Exercise2 : MonoBehaviour {
	public GameObject FadeObject;
	public GameObject Slider;
	public GameObject LeftThigh;
	public GameObject RightThigh;
	public GameObject LeftLeg;
	public GameObject RightLeg;
	public GameObject Body;
	/// <summary>
	/// Last slider value accepted in the current stroke; OnChange snaps the slider back to it when
	/// the user drags the wrong way.
	/// </summary>
	private float SliderLastValue;
	/// <summary>
	/// Direction of the current stroke; every switch sets RotateUp and RotateDown to opposite
	/// values, starting with up.
	/// </summary>
	private bool RotateUp=true;
	private bool RotateDown;
	/// <summary>
	/// Selects which thigh moves; starts with the left and hands over to the right when the left's
	/// down stroke reaches 0.
	/// </summary>
	private bool RotateLeftThigh=true;
	private bool RotateRightThigh;
	/// <summary>
	/// Grows by 0.2 for each completed left-plus-right cycle; the exercise ends when its integer
	/// part reaches 1.
	/// </summary>
	private float CountValue;
	/// <summary>
	/// Bar progress banked from finished half strokes, 0.05 each.
	/// </summary>
	private float addfactor;
	/// <summary>
	/// True while the settings menu is closed; settingBtnClick flips it on each click.
	/// </summary>
	private bool settingClick=true;
	public GameObject GreenBar;
	public GameObject Particles;
	private SoundEffectPlay MSState;


	// Use this for initialization
	void Start () {
		FadeObject.GetComponent<EasyTween> ().OpenCloseObjectAnimation ();
		MSState = GameObject.Find ("SoundEffects").GetComponent<SoundEffectPlay> ();
		// {0:00} pads the count to at least two digits, so 5 shows as 05.
		GameObject.Find ("TotalCoinsShow").GetComponent<Text> ().text = string.Format ("{0:00}", PlayerPrefs.GetInt ("TotalCoins"));
		// A Music value of 0 means sound on and 1 means muted; any other value leaves the sprite
		// as set in the scene.
		if (PlayerPrefs.GetInt ("Music") == 0) {
			GameObject.Find ("SoundButton").gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("UI buttons/sound_on_button");
		} else if (PlayerPrefs.GetInt ("Music") == 1) {
			GameObject.Find ("SoundButton").gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("UI buttons/sound_off_button");
		}
		// Each sprite is loaded from Exercises/char_N, where N is StaticVariables.characterSelect;
		// paired limbs share one sprite.
		GameObject.Find ("Body").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Exercises/char_" + StaticVariables.characterSelect + "/body");
		GameObject.Find ("Face").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Exercises/char_" + StaticVariables.characterSelect + "/face");
		GameObject.Find ("Shin1").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Exercises/char_" + StaticVariables.characterSelect + "/shin");
		GameObject.Find ("Shin2").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Exercises/char_" + StaticVariables.characterSelect + "/shin");
		GameObject.Find ("Shoes1").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Exercises/char_" + StaticVariables.characterSelect + "/shoes");
		GameObject.Find ("Shoes2").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Exercises/char_" + StaticVariables.characterSelect + "/shoes");
		GameObject.Find ("RightThigh").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Exercises/char_" + StaticVariables.characterSelect + "/Thigh");
		GameObject.Find ("LeftThigh").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Exercises/char_" + StaticVariables.characterSelect + "/Thigh");
		GameObject.Find ("UpperArm1").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Exercises/char_" + StaticVariables.characterSelect + "/upper_armer");
		GameObject.Find ("UpperArm2").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Exercises/char_" + StaticVariables.characterSelect + "/upper_armer");
		GameObject.Find ("ForArm1").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Exercises/char_" + StaticVariables.characterSelect + "/foramrs");
		GameObject.Find ("ForArm2").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Exercises/char_" + StaticVariables.characterSelect + "/foramrs");
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Slider change handler. It first enforces the stroke direction. Only when the value moved
	/// that way does it pose the active leg and body and update the bar. At exactly 80 or 0 it
	/// reverses direction or swaps legs. With maxValue 80, each half stroke fills 0.05 of the bar
	/// and banks 0.05, so one left-plus-right cycle adds 0.2.
	/// </summary>
	public void OnChange(){
		// Backward drags are refused: the value may not drop below SliderLastValue while rising,
		// nor rise above it while falling.
		if (RotateUp == true) {
			if (SliderLastValue > Slider.GetComponent<Slider> ().value) {
				Slider.GetComponent<Slider> ().value = SliderLastValue;
			}
		} else if (RotateDown == true) {
			if (SliderLastValue < Slider.GetComponent<Slider> ().value) {
				Slider.GetComponent<Slider> ().value = SliderLastValue;
			}
		}
		if (RotateLeftThigh) {
			if (SliderLastValue < Slider.GetComponent<Slider> ().value && RotateUp == true) {
				SliderLastValue=Slider.GetComponent<Slider>().value;
				// The thigh turns 1 degree per slider unit, the lower leg -0.2 and the body 0.01,
				// so a value of 80 gives 80, -16 and 0.8 degrees.
				LeftThigh.transform.localEulerAngles = new Vector3 (0,0,SliderLastValue * 1f);
				LeftLeg.transform.localEulerAngles = new Vector3 (0,0,SliderLastValue * -0.2f);
				Body.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * .01f);
				// Bar fill is value / (maxValue*20) plus the banked progress. With maxValue 80,
				// value 40 and addfactor 0.2, fill is 40/1600 + 0.2 = 0.225.
				GreenBar.GetComponent<Image>().fillAmount = Slider.GetComponent<Slider>().value/(Slider.GetComponent<Slider>().maxValue*20)+addfactor;
				// The turn needs an exact 80, not maxValue; the arrow is mirrored to prompt the
				// downward drag.
				if (Slider.GetComponent<Slider> ().value == 80) {
					RotateDown = true;
					RotateUp = false;
					GameObject.Find ("arrow").transform.localScale = new Vector2 (-1, 1);
					addfactor=addfactor+0.05f;
				}
			} else if (SliderLastValue > Slider.GetComponent<Slider> ().value && RotateDown == true) {
				SliderLastValue=Slider.GetComponent<Slider>().value;
				LeftThigh.transform.localEulerAngles = new Vector3 (0,0,SliderLastValue * 1f);
				LeftLeg.transform.localEulerAngles = new Vector3 (0,0,SliderLastValue * -0.2f);
				Body.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * .01f);
				// Going down, the fill counts travel back from the top. With maxValue 80, value 20
				// and addfactor 0.05, it is 0.05 + 60/1600 = 0.0875.
				GreenBar.GetComponent<Image>().fillAmount = addfactor+(Slider.GetComponent<Slider>().maxValue - Slider.GetComponent<Slider>().value)/(Slider.GetComponent<Slider>().maxValue*20);
				// Reaching 0 ends the left thigh's turn and hands control to the right thigh,
				// moving upward again.
				if (Slider.GetComponent<Slider> ().value == 0) {
					RotateDown = false;
					RotateUp = true;
					RotateLeftThigh = false;
					RotateRightThigh = true;
					GameObject.Find ("arrow").transform.localScale = new Vector2 (1, 1);
				    addfactor=addfactor+0.05f;
				}
			}
		} else if (RotateRightThigh) {

			// The right thigh uses the same motion; only the end of its down stroke differs,
			// because it also counts a completed cycle.
			if (SliderLastValue < Slider.GetComponent<Slider> ().value && RotateUp == true) {
				SliderLastValue=Slider.GetComponent<Slider>().value;
				RightThigh.transform.localEulerAngles = new Vector3 (0,0,SliderLastValue * 1f);
				RightLeg.transform.localEulerAngles = new Vector3 (0,0,SliderLastValue * -0.2f);
				Body.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * .01f);
				GreenBar.GetComponent<Image>().fillAmount = Slider.GetComponent<Slider>().value/(Slider.GetComponent<Slider>().maxValue*20)+addfactor;
				if (Slider.GetComponent<Slider> ().value == 80) {
					RotateDown = true;
					RotateUp = false;
					GameObject.Find ("arrow").transform.localScale = new Vector2 (-1, 1);
					addfactor=addfactor+0.05f;
				}
			} else if (SliderLastValue > Slider.GetComponent<Slider> ().value && RotateDown == true) {
				SliderLastValue=Slider.GetComponent<Slider>().value;
				RightThigh.transform.localEulerAngles = new Vector3 (0,0,SliderLastValue * 1f);
				RightLeg.transform.localEulerAngles = new Vector3 (0,0,SliderLastValue * -0.2f);
				Body.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * .01f);
				GreenBar.GetComponent<Image>().fillAmount = addfactor+(Slider.GetComponent<Slider>().maxValue - Slider.GetComponent<Slider>().value)/(Slider.GetComponent<Slider>().maxValue*20);
				if (Slider.GetComponent<Slider> ().value == 0) {
					RotateDown = false;
					RotateUp = true;
					RotateLeftThigh = true;
					RotateRightThigh = false;
					GameObject.Find ("arrow").transform.localScale = new Vector2 (1, 1);
					addfactor=addfactor+0.05f;
					// The fifth cycle brings CountValue to 1; by then addfactor has banked 20 half
					// strokes, about a full bar.
					CountValue=CountValue+0.2f;
					if((int)CountValue==1){
						// Locking the slider stops further input while the reward and scene change
						// run.
						Slider.GetComponent<Slider>().interactable=false;
						Particles.SetActive(true);
						StartCoroutine("CoinsRewardAnimStart",GameObject.Find("20Coins").gameObject);
						StartCoroutine("GotoNextScene");
					}
				}
			}
		}
	}
		
	/// <summary>
	/// Waits half a second, adds 20 to the saved TotalCoins and refreshes the display. One second
	/// later it shows and runs the fade object, and 0.2 seconds after that it hides the particles.
	/// </summary>
	IEnumerator GotoNextScene(){
		yield return new WaitForSeconds(0.5f);	
		PlayerPrefs.SetInt ("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+20);
		GameObject.Find ("TotalCoinsShow").GetComponent<Text> ().text = string.Format ("{0:00}", PlayerPrefs.GetInt ("TotalCoins"));
		yield return new WaitForSeconds(1);
		FadeObject.SetActive(true);
		FadeObject.GetComponent<EasyTween> ().OpenCloseObjectAnimation ();
		yield return new WaitForSeconds(0.2f);
		Particles.SetActive(false);
	}

/// <summary>
/// Loads the scene named Exercise3 through the legacy Application.LoadLevel call.
/// </summary>
public void FadeAnimFinish(){
		Application.LoadLevel ("Exercise3");
	}


	/// <summary>
	/// Plays the click sound, then toggles: from 0 it pauses BackgroundMusic, shows the off sprite
	/// and saves 1; from any other value it resumes the music, shows the on sprite and saves 0.
	/// </summary>
	public void musicButton(RectTransform image){
		MSState.audioClipSound (0, 0);
		print ("Music");
		if (PlayerPrefs.GetInt ("Music") == 0) {
			GameObject.Find ("BackgroundMusic").GetComponent<AudioSource> ().Pause ();
			GameObject.Find ("SoundButton").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI buttons/sound_off_button");
			PlayerPrefs.SetInt ("Music", 1);
		} else{
			GameObject.Find ("BackgroundMusic").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("SoundButton").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI buttons/sound_on_button");
			PlayerPrefs.SetInt ("Music", 0);
		}
	}
	/// <summary>
	/// Slides HomeButton and SoundButton down from y 400 or back up to it, adding a fresh
	/// TweenPosition to each. SettingButton stays disabled until the later-finishing tween calls
	/// settigAnimFinish.
	/// </summary>
	public void settingBtnClick(){
		MSState.audioClipSound (0, 0);
		GameObject.Find ("SettingButton").GetComponent<Button> ().interactable = false;
		if (settingClick==true) {
			settingClick=false;
			GameObject.Find("HomeButton").AddComponent<TweenPosition>();
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().from = new Vector2(260,400);
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().to = new Vector2(260,300);
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().duration = .2f;
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().enabled=true;

			GameObject.Find("SoundButton").AddComponent<TweenPosition>();
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().from = new Vector2(260,400);
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().to = new Vector2(260,200);
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().duration = .2f;
			// SoundButton starts at 0.4 seconds and ends at 0.6, after HomeButton ends at 0.2, so
			// its tween carries the finish callback.
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().delay=.4f;
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().enabled=true;
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().AddOnFinished(new EventDelegate.Callback(settigAnimFinish));

		}else{
			settingClick=true;
			// Closing reverses the timing: SoundButton leaves at 0.2 seconds and HomeButton at
			// 0.4, so HomeButton's tween ends last and holds the callback.
			GameObject.Find("HomeButton").AddComponent<TweenPosition>();
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().from = new Vector2(260,300);
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().to = new Vector2(260,400);
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().AddOnFinished(new EventDelegate.Callback(settigAnimFinish));
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().duration = .2f;
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().delay = .4f;
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().enabled=true;
			GameObject.Find("SoundButton").AddComponent<TweenPosition>();
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().from = new Vector2(260,200);
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().to = new Vector2(260,400);
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().duration = .2f;
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().delay=.2f;
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().enabled=true;
		}
	}
	/// <summary>
	/// Re-enables the settings button and removes both tweens, so the next click's AddComponent and
	/// GetComponent work on one fresh TweenPosition per button.
	/// </summary>
	public void settigAnimFinish(){
		GameObject.Find("SettingButton").GetComponent<Button>().interactable=true;
		Destroy (GameObject.Find ("HomeButton").GetComponent<TweenPosition> ());
		Destroy (GameObject.Find ("SoundButton").GetComponent<TweenPosition> ());

	}

	/// <summary>
	/// Plays the click sound and returns to the CharacterSelection scene.
	/// </summary>
	public void HomeButton(){
		MSState.audioClipSound (0, 0);
		Application.LoadLevel("CharacterSelection");
	}
	/// <summary>
	/// Starts the coin popup: an alpha fade-in repeating every 0.05 seconds, the reward sound, a
	/// 200-unit upward move over 0.3 seconds after a 0.1-second delay, and the scale pop. The
	/// move's endpoints come from obj, but the tween is put on the object found as 20Coins.
	/// </summary>
	public void CoinsRewardAnimStart(GameObject obj){
		InvokeRepeating ("CoinsRewardAlpha", 0.1f, 0.05f);
		MSState.audioClipSound (2, 0);
		GameObject.Find ("20Coins").AddComponent<TweenPosition> ();
		GameObject.Find("20Coins").GetComponent<TweenPosition>().from = new Vector2(obj.transform.localPosition.x,obj.transform.localPosition.y);
		GameObject.Find("20Coins").GetComponent<TweenPosition>().to = new Vector2(obj.transform.localPosition.x,obj.transform.localPosition.y+200);
		GameObject.Find("20Coins").GetComponent<TweenPosition>().duration=.3f;
		GameObject.Find("20Coins").GetComponent<TweenPosition>().enabled=true;
		GameObject.Find("20Coins").GetComponent<TweenPosition>().delay=.1f;
		StartCoroutine("CoinsRewardAnim",GameObject.Find("20Coins").gameObject);
	}
	/// <summary>
	/// Scales obj from 0 to 3 over 0.3 seconds, then settles it at 2.5. Each wait runs slightly
	/// past its tween, so the tween has ended before Destroy removes it.
	/// </summary>
	IEnumerator CoinsRewardAnim(GameObject obj){
			yield return new WaitForSeconds (0.1f);

			obj.AddComponent<TweenScale> ();
			obj.GetComponent<TweenScale> ().from = new Vector2 (0, 0);
			obj.GetComponent<TweenScale> ().to = new Vector2 (3, 3);
			obj.GetComponent<TweenScale> ().duration = .3f;
			obj.GetComponent<TweenScale> ().enabled = true;
			yield return new WaitForSeconds (0.31f);
			Destroy (obj.GetComponent<TweenScale> ());
			Destroy (obj.GetComponent<TweenPosition> ());
			// Destroy takes effect at the end of the frame, so this wait lets the old TweenScale
			// go before a new one is added and looked up.
			yield return new WaitForSeconds (0.01f);

			obj.AddComponent<TweenScale> ();
			obj.GetComponent<TweenScale> ().from = new Vector2 (3, 3);
			obj.GetComponent<TweenScale> ().to = new Vector2 (2.5f, 2.5f);
			obj.GetComponent<TweenScale> ().duration = .05f;
			obj.GetComponent<TweenScale> ().enabled = true;
			yield return new WaitForSeconds (0.055f);
			Destroy (obj.GetComponent<TweenScale> ());
	}

	/// <summary>
	/// Raises the shared StaticVariables.coinRewardAlpha by 0.1 per tick and applies it instantly
	/// with a CrossFadeAlpha duration of 0. Once the value reaches 1, it cancels itself and starts
	/// CoinsRewardFadeOut every 0.2 seconds; starting from 0, this takes about ten ticks.
	/// </summary>
	public void CoinsRewardAlpha(){
		StaticVariables.coinRewardAlpha=StaticVariables.coinRewardAlpha+0.1f;
		if(StaticVariables.coinRewardAlpha<1){
			GameObject.Find("20Coins").GetComponent<Image>().CrossFadeAlpha(StaticVariables.coinRewardAlpha,0,true);
		}else{
			CancelInvoke("CoinsRewardAlpha");
			InvokeRepeating ("CoinsRewardFadeOut", 0.1f, 0.2f);
		}
	}
	/// <summary>
	/// Lowers the shared alpha by 0.1 per tick and cancels its own repeat once the value reaches 0
	/// or below, which leaves the value near 0 for the next reward.
	/// </summary>
	public void CoinsRewardFadeOut(){
		StaticVariables.coinRewardAlpha=StaticVariables.coinRewardAlpha-0.1f;
		if(StaticVariables.coinRewardAlpha>0){
			GameObject.Find("20Coins").GetComponent<Image>().CrossFadeAlpha(StaticVariables.coinRewardAlpha,0,true);
		}else{
			CancelInvoke("CoinsRewardFadeOut");
		}
	}
}
