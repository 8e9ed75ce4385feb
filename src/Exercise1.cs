/*
 * Runs an exercise scene moved by a one-way slider, with a coin reward and a settings menu. Start
 * plays the fade, shows the saved coin total and music state, and dresses the body parts in the
 * selected character's sprites. OnChange, fed by the slider, poses the figure, fills a progress
 * bar and counts repetitions. After five it locks the slider and starts the coin animation and
 * GotoNextScene, which saves 20 coins and fades out. The settings handlers add tween components
 * for each animation and destroy them when it ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Exercise1 : MonoBehaviour {
	public GameObject FadeObject;
	private SoundEffectPlay MSState;
	public GameObject Slider;
	public GameObject ThighLeg1;
	public GameObject ThighLeg2;
	public GameObject Shin1;
	public GameObject Shin2;
	public GameObject Body;
	public GameObject UpperArm1;
	public GameObject UpperArm2;
	private float SliderLastValue;
	private bool RotateDown;
	/// <summary>
	/// CountValue gains 0.2 per full repetition. addfactor gains 0.1 at each end of the slider, so
	/// it holds the bar fill earned by finished half-repetitions.
	/// </summary>
	private float CountValue;
	private float addfactor;
	public GameObject Particles;
	/// <summary>
	/// Exactly one of RotateUp and RotateDown is true, and the scene begins moving up.
	/// </summary>
	private bool RotateUp = true;
	/// <summary>
	/// True while the settings buttons are hidden, so the next click opens them.
	/// </summary>
	private bool settingClick = true;
	public GameObject GreenBar;

	// Use this for initialization
	void Start () {
		FadeObject.GetComponent<EasyTween> ().OpenCloseObjectAnimation ();
		MSState = GameObject.Find("SoundEffects").GetComponent<SoundEffectPlay>();
		// The 00 format pads to two digits, so 7 coins shows as 07.
		GameObject.Find ("TotalCoinsShow").GetComponent<Text> ().text = string.Format ("{0:00}", PlayerPrefs.GetInt ("TotalCoins"));
		// Music 0 means music on and 1 means off; musicButton writes the same values.
		if (PlayerPrefs.GetInt ("Music") == 0)
		{
			GameObject.Find("SoundButton").gameObject.GetComponent<Image>().sprite = 
				Resources.Load("UI buttons/sound_on_button", typeof(Sprite)) as Sprite;
		}
		else if (PlayerPrefs.GetInt ("Music") == 1)
		{
			GameObject.Find("SoundButton").gameObject.GetComponent<Image>().sprite = 
				Resources.Load("UI buttons/sound_off_button", typeof(Sprite)) as Sprite;
		}
		// Sprites come from Exercises/char_N, where N is StaticVariables.characterSelect; paired
		// legs and arms reuse one sprite.
		GameObject.Find ("Body").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Exercises/char_" + StaticVariables.characterSelect + "/body");
		GameObject.Find ("Face").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Exercises/char_" + StaticVariables.characterSelect + "/face");
		GameObject.Find ("ForArm1").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Exercises/char_" + StaticVariables.characterSelect + "/foramrs");
		GameObject.Find ("Shin1").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Exercises/char_" + StaticVariables.characterSelect + "/shin");
		GameObject.Find ("Shin2").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Exercises/char_" + StaticVariables.characterSelect + "/shin");
		GameObject.Find ("Shoes1").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Exercises/char_" + StaticVariables.characterSelect + "/shoes");
		GameObject.Find ("Shoes2").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Exercises/char_" + StaticVariables.characterSelect + "/shoes");
		GameObject.Find ("Thigh1").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Exercises/char_" + StaticVariables.characterSelect + "/Thigh");
		GameObject.Find ("Thigh2").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Exercises/char_" + StaticVariables.characterSelect + "/Thigh");
		GameObject.Find ("UpperArm1").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Exercises/char_" + StaticVariables.characterSelect + "/upper_armer");
		GameObject.Find ("UpperArm2").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Exercises/char_" + StaticVariables.characterSelect + "/upper_armer");
		GameObject.Find ("ForArm2").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Exercises/char_" + StaticVariables.characterSelect + "/foramrs");
	}
	
	// Update is called once per frame
	void Update () {

	}
	public void OnChange()
	{
		// Restoring SliderLastValue undoes a move against the current direction, so each
		// half-repetition only advances.
		if (RotateUp) {
			if (SliderLastValue > Slider.GetComponent<Slider> ().value) {
				Slider.GetComponent<Slider> ().value = SliderLastValue;
			}
		} else if (RotateDown) {
			if (SliderLastValue < Slider.GetComponent<Slider> ().value) {
				Slider.GetComponent<Slider> ().value = SliderLastValue;
			}
		}
		// Thighs turn by minus the value, shins by plus it, the body by 0.3 times it and the upper
		// arms by 0.5 times it. Fill example with maxValue 100: value 50 in the first rep gives
		// 50/1000 = 0.05, and in the second rep 0.05 + 0.2 = 0.25, so each rep adds 0.2.
		if (SliderLastValue < Slider.GetComponent<Slider> ().value && RotateUp) {
			SliderLastValue = Slider.GetComponent<Slider> ().value;
			ThighLeg1.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue ) * 1f * -1f);
			ThighLeg2.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue) * 1f * -1f);
			Shin1.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue )* 1);
			Shin2.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue )* 1);
			Body.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue) * 0.3f);
			UpperArm1.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue)  * 0.5f);
			UpperArm2.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue) * 0.5f);
			GreenBar.GetComponent<Image>().fillAmount = Slider.GetComponent<Slider> ().value / (Slider.GetComponent<Slider> ().maxValue * 10) + addfactor;

			// Reaching exactly 100 turns the motion downward, flips the arrow and banks the 0.1 of
			// bar earned on the way up.
			if (Slider.GetComponent<Slider> ().value == 100) {
				
				RotateDown = true;
				RotateUp = false;
				GameObject.Find ("arrow").transform.localScale = new Vector2 (-1, 1);
				addfactor+=0.1f;
			}
		} else if (SliderLastValue > Slider.GetComponent<Slider> ().value && RotateDown) {
			SliderLastValue = Slider.GetComponent<Slider> ().value;
			ThighLeg1.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue ) * 1f * -1f);
			ThighLeg2.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue)  * 1f * -1f);
			Shin1.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue) * 1);
			Shin2.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue )* 1);
			Body.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue )* 0.3f);
			UpperArm1.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue ) * 0.5f);
			UpperArm2.transform.localEulerAngles = new Vector3 (0, 0, (SliderLastValue ) * 0.5f);
			// The fill keeps rising on the way down: with maxValue 100 it equals addfactor at
			// value 100 and addfactor + 0.1 at 0.
			GreenBar.GetComponent<Image>().fillAmount = addfactor+(Slider.GetComponent<Slider> ().maxValue - Slider.GetComponent<Slider> ().value) / (Slider.GetComponent<Slider> ().maxValue * 10);
			if (Slider.GetComponent<Slider> ().value == 0) {
				RotateDown = false;
				RotateUp = true;
				GameObject.Find ("arrow").transform.localScale = new Vector2 (1, 1);
				addfactor+=0.1f;
				CountValue+=0.2f;

				// Five additions of 0.2f sum to exactly 1 in float, so the reward fires at the end
				// of the fifth repetition; turning interactable off stops further input.
				if ((int)CountValue == 1) {
					Slider.GetComponent<Slider> ().interactable = false;
					Particles.SetActive (true);
					StartCoroutine ("CoinsRewardAnimStart", GameObject.Find ("20Coins").gameObject);
					StartCoroutine ("GotoNextScene");
				}
			}
		}
	}

	/// <summary>
	/// Saves the coins 0.5 seconds in, starts the fade 1.5 seconds in and hides the particles 0.2
	/// seconds after that.
	/// </summary>
	IEnumerator GotoNextScene()
	{
		yield return new WaitForSeconds (0.5f);
		PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + 20);
		GameObject.Find ("TotalCoinsShow").GetComponent<Text> ().text = string.Format ("{0:00}", PlayerPrefs.GetInt ("TotalCoins"));
		yield return new WaitForSeconds (1f);
		FadeObject.SetActive (true);
		FadeObject.GetComponent<EasyTween> ().OpenCloseObjectAnimation ();
		yield return new WaitForSeconds (0.2f);
		Particles.SetActive (false);
	}
	public void FadeAnimFinish()
	{
		
		Application.LoadLevel ("Exercise2");
	}


	//-------------settings button and animation code----
	public void musicButton(RectTransform image)
	{
		MSState.audioClipSound(0,0);
		print ("Music");
		if (PlayerPrefs.GetInt ("Music") == 0)
		{
			
			GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Pause();
			GameObject.Find("SoundButton").gameObject.GetComponent<Image>().sprite = 
				Resources.Load("UI buttons/sound_off_button", typeof(Sprite)) as Sprite;
			PlayerPrefs.SetInt ("Music", 1);

		}
		else
		{
			
			GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Play();
			GameObject.Find("SoundButton").gameObject.GetComponent<Image>().sprite = 
				Resources.Load("UI buttons/sound_on_button", typeof(Sprite)) as Sprite;
			PlayerPrefs.SetInt ("Music", 0);
		}
	}
	/// <summary>
	/// The setting button stays disabled until settigAnimFinish runs, which blocks a second click
	/// while the tweens play.
	/// </summary>
	public void settingBtnClick()
	{
		MSState.audioClipSound(0,0);
		GameObject.Find ("SettingButton").GetComponent<Button>().interactable = false;
		if (settingClick)
		{
			// On opening, Home slides from y 400 to 300 at once and Sound slides to 200 after 0.4
			// seconds. The callback sits on the Sound tween, which ends last at 0.6 seconds.
			settingClick = false;
			//assign component
			
			GameObject.Find ("HomeButton").AddComponent<TweenPosition>();
			GameObject.Find ("HomeButton").GetComponent<TweenPosition>().from = new Vector2 (260, 400);
			GameObject.Find ("HomeButton").GetComponent<TweenPosition>().to = new Vector2 (260, 300);
			GameObject.Find ("HomeButton").GetComponent<TweenPosition>().duration = 0.2f;
			GameObject.Find ("HomeButton").GetComponent<TweenPosition>().enabled = true;
			
			GameObject.Find ("SoundButton").AddComponent<TweenPosition>();
			GameObject.Find ("SoundButton").GetComponent<TweenPosition>().from = new Vector2 (260, 400);
			GameObject.Find ("SoundButton").GetComponent<TweenPosition>().to = new Vector2 (260, 200);
			GameObject.Find ("SoundButton").GetComponent<TweenPosition>().duration = 0.2f;
			GameObject.Find ("SoundButton").GetComponent<TweenPosition>().delay = 0.4f;
			GameObject.Find ("SoundButton").GetComponent<TweenPosition>().enabled = true;
			GameObject.Find ("SoundButton").GetComponent<TweenPosition>().AddOnFinished(settigAnimFinish);
			
		}
		else
		{
			// On closing, Sound ends at 0.4 seconds and Home, now delayed 0.4, ends at 0.6, so the
			// callback moves to Home.
			settingClick = true;
			GameObject.Find ("HomeButton").AddComponent<TweenPosition>();
			GameObject.Find ("HomeButton").GetComponent<TweenPosition>().from = new Vector2 (260, 300);
			GameObject.Find ("HomeButton").GetComponent<TweenPosition>().to = new Vector2 (260, 400);
			GameObject.Find ("HomeButton").GetComponent<TweenPosition>().AddOnFinished(settigAnimFinish);
			GameObject.Find ("HomeButton").GetComponent<TweenPosition>().duration = 0.2f;
			GameObject.Find ("HomeButton").GetComponent<TweenPosition>().delay = 0.4f;
			GameObject.Find ("HomeButton").GetComponent<TweenPosition>().enabled = true;
			
			GameObject.Find ("SoundButton").AddComponent<TweenPosition>();
			GameObject.Find ("SoundButton").GetComponent<TweenPosition>().from = new Vector2 (260, 200);
			GameObject.Find ("SoundButton").GetComponent<TweenPosition>().to = new Vector2 (260, 400);
			GameObject.Find ("SoundButton").GetComponent<TweenPosition>().duration = 0.2f;
			GameObject.Find ("SoundButton").GetComponent<TweenPosition>().delay = 0.2f;
			GameObject.Find ("SoundButton").GetComponent<TweenPosition>().enabled = true;
		}
	}
	/// <summary>
	/// Destroying both tweens lets the next click add fresh TweenPosition components that
	/// GetComponent will find.
	/// </summary>
	public void settigAnimFinish()
	{
		
		GameObject.Find ("SettingButton").GetComponent<Button>().interactable = true;
		Destroy (GameObject.Find ("HomeButton").GetComponent<TweenPosition>());
		Destroy (GameObject.Find ("SoundButton").GetComponent<TweenPosition>());
	}
	public void HomeButton()
	{
		MSState.audioClipSound(0,0);
		
		Application.LoadLevel("CharacterSelection");
		
	}
	/// <summary>
	/// Starts the alpha fade-in and the coin sound, and moves 20Coins up 200 units, beginning after
	/// 0.1 seconds and lasting 0.3. CoinsRewardAnim scales the coin in parallel.
	/// </summary>
	public void CoinsRewardAnimStart(GameObject obj)
	{
		InvokeRepeating("CoinsRewardAlpha",0.1f,0.05f);
		MSState.audioClipSound(2,0);
		
		GameObject.Find ("20Coins").AddComponent<TweenPosition>();
		GameObject.Find ("20Coins").GetComponent<TweenPosition>().from = new Vector2 (obj.transform.localPosition.x, obj.transform.localPosition.y);
		GameObject.Find ("20Coins").GetComponent<TweenPosition>().to = new Vector2 (obj.transform.localPosition.x, obj.transform.localPosition.y +200);
		GameObject.Find ("20Coins").GetComponent<TweenPosition>().duration = 0.30f;
		GameObject.Find ("20Coins").GetComponent<TweenPosition>().enabled = true;
		GameObject.Find ("20Coins").GetComponent<TweenPosition>().delay = 0.1f;
		StartCoroutine("CoinsRewardAnim",GameObject.Find("20Coins").gameObject);
	}
	/// <summary>
	/// Pops the coin from scale 0 to 3 over 0.3 seconds, then settles it to 2.5 over 0.05. The 0.1
	/// + 0.31 second wait ends just after the 0.4 second move, so both tweens are removed once
	/// done.
	/// </summary>
	IEnumerator CoinsRewardAnim(GameObject obj)
	{
		yield return new WaitForSeconds(0.1f);
		obj.AddComponent<TweenScale> ();
		obj.GetComponent<TweenScale>().from = new Vector2 (0, 0);
		obj.GetComponent<TweenScale>().to = new Vector2 (3, 3);
		obj.GetComponent<TweenScale>().duration = 0.3f;
		obj.GetComponent<TweenScale>().enabled = true;
		yield return new WaitForSeconds(0.31f);
		Destroy (obj.GetComponent<TweenScale> ());
		Destroy (obj.GetComponent<TweenPosition> ());
		yield return new WaitForSeconds(0.01f);
		obj.AddComponent<TweenScale> ();
		obj.GetComponent<TweenScale>().from = new Vector2 (3, 3);
		obj.GetComponent<TweenScale>().to = new Vector2 (2.5f, 2.5f);
		obj.GetComponent<TweenScale>().duration = 0.05f;
		obj.GetComponent<TweenScale>().enabled = true;
		yield return new WaitForSeconds(0.055f);
		Destroy (obj.GetComponent<TweenScale> ());
	}
	/// <summary>
	/// Each tick, every 0.05 seconds, raises the shared StaticVariables.coinRewardAlpha by 0.1.
	/// Once it reaches 1, the fade-in stops and CoinsRewardFadeOut takes over, ticking every 0.2
	/// seconds.
	/// </summary>
	public void CoinsRewardAlpha()
	{
		StaticVariables.coinRewardAlpha +=0.1f;
		if(StaticVariables.coinRewardAlpha < 1)
		{
			GameObject.Find("20Coins").GetComponent<Image>().CrossFadeAlpha(StaticVariables.coinRewardAlpha, 0f, true);
		}
		else
		{
			CancelInvoke("CoinsRewardAlpha");
			InvokeRepeating("CoinsRewardFadeOut",0.1f,0.2f);
		}
	}
	/// <summary>
	/// Lowers the same value by 0.1 per tick and stops at 0 or below; a zero-duration
	/// CrossFadeAlpha applies each step at once.
	/// </summary>
	public void CoinsRewardFadeOut()
	{
		StaticVariables.coinRewardAlpha -=0.1f;
		if(StaticVariables.coinRewardAlpha >0)
		{
			GameObject.Find("20Coins").GetComponent<Image>().CrossFadeAlpha(StaticVariables.coinRewardAlpha, 0f, true);
		}
		else
		{
			CancelInvoke("CoinsRewardFadeOut");
		}
	}
}
