/*
 * Runs a weight-lifting minigame in which dragging a UI slider curls the character's arms one at a
 * time, filling a green progress bar, and after enough strokes awards 20 coins and fades out.
 * Start skins the character and the HUD from saved settings. OnChange runs on slider moves and
 * acts as a state machine, driven by the RotateUp/RotateDown and RotateLeftHand/RotateRightHand
 * flags plus the accumulated addfactor. When the last stroke ends it locks the slider and starts
 * the reward coroutines. The settings buttons slide in and out through tween components that are
 * added on each click and destroyed when the slide ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Linq;
using System.Collections.Generic;

public class WeightLift1 : MonoBehaviour {

	public GameObject FadeObject;
	public GameObject Slider;
	public GameObject LowerLeftHand;
	public GameObject LowerRightHand;
	public GameObject Body;
	/// <summary>
	/// Slider value at the last accepted move; OnChange compares the current value against it to
	/// tell direction and to snap back moves that go against the current half stroke.
	/// </summary>
	private float SliderLastValue;
	/// <summary>
	/// Exactly one of RotateUp and RotateDown is true at a time: up means the slider must rise to
	/// 120, down means it must fall back to 0.
	/// </summary>
	private bool RotateDown;
	private bool RotateUp = true;
	/// <summary>
	/// Which arm the slider drives; the left arm goes first, and each full up-and-down stroke hands
	/// control to the other arm.
	/// </summary>
	private bool RotateLeftHand = true;
	private bool RotateRightHand;
	/// <summary>
	/// Grows by 0.2 per completed right-arm stroke, that is, once per left-plus-right cycle.
	/// </summary>
	private float CountValue;
	/// <summary>
	/// True while the settings buttons are hidden, so the next click slides them out.
	/// </summary>
	private bool settingClick = true;
	/// <summary>
	/// Bar fill already earned by completed half strokes; each half stroke adds 0.05.
	/// </summary>
	private float addfactor;
	private SoundEffectPlay MSState;
	public GameObject Particles;
	public GameObject GreenBar;

	// Use this for initialization
	void Start ()
	{
		FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation ();
		MSState = GameObject.Find("SoundEffects").GetComponent<SoundEffectPlay>();

		// Music 0 shows the sound-on sprite and 1 the sound-off sprite; any other value leaves the
		// sprite unchanged.
		if(PlayerPrefs.GetInt("Music") == 0)
		{
			GameObject.Find("SoundButton").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI buttons/sound_on_button");
			
		}else if(PlayerPrefs.GetInt("Music") == 1)
		{
			GameObject.Find("SoundButton").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI buttons/sound_off_button");
		}
		// The {0:00} format pads to two digits, so 5 coins shows as "05".
		GameObject.Find("TotalCoinsShow").GetComponent<Text>().text = string.Format( "{0:00}",PlayerPrefs.GetInt("TotalCoins"));
		// Sprites come from a per-character Resources folder, e.g. characterSelect 2 loads
		// "WeightLift/WeightLift1/Char_2/body".
		GameObject.Find("Body").GetComponent<Image>().sprite = Resources.Load<Sprite>("WeightLift/WeightLift1/Char_"+StaticVariables.characterSelect+"/body");
		GameObject.Find("UpperLeftArm").GetComponent<Image>().sprite = Resources.Load<Sprite>("WeightLift/WeightLift1/Char_"+StaticVariables.characterSelect+"/upper_armer");
		GameObject.Find("LowerLeftHand").GetComponent<Image>().sprite = Resources.Load<Sprite>("WeightLift/WeightLift1/Char_"+StaticVariables.characterSelect+"/upper_hand_doumple");
		GameObject.Find("LowerRightHand").GetComponent<Image>().sprite = Resources.Load<Sprite>("WeightLift/WeightLift1/Char_"+StaticVariables.characterSelect+"/back_hand_doumple");
		GameObject.Find("Legs").GetComponent<Image>().sprite = Resources.Load<Sprite>("WeightLift/WeightLift1/Char_"+StaticVariables.characterSelect+"/legs");
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	public void OnChange() 
	{
		// A move against the current half stroke is undone: during the up half the slider can't
		// drop below the last accepted value, and during the down half it can't rise above it. The
		// restored value equals SliderLastValue, so neither direction branch below acts on it.
		if(RotateUp)
		{
			if(SliderLastValue>Slider.GetComponent<Slider>().value)
				Slider.GetComponent<Slider>().value = SliderLastValue;
		}
		else if(RotateDown)
		{
			if(SliderLastValue<Slider.GetComponent<Slider>().value)
				Slider.GetComponent<Slider>().value = SliderLastValue;
				
		}

		if(RotateLeftHand)
		{
			if(SliderLastValue<Slider.GetComponent<Slider>().value)
			{
				if(RotateUp)
				{
					SliderLastValue = Slider.GetComponent<Slider>().value;
					// The arm's z rotation follows the slider in negative degrees (value 120 gives
					// -120), and the body tilts by a hundredth of that, at most 1.2 degrees.
					LowerLeftHand.transform.localEulerAngles = new Vector3 (0,0,SliderLastValue*-1);
					Body.transform.localEulerAngles = new Vector3 (0,0,SliderLastValue*0.01f);
					// With a maxValue of 120, a value of 60 puts the bar 60/2400 = 0.025 above
					// addfactor. addfactor holds what earlier strokes have already filled.
					GreenBar.GetComponent<Image>().fillAmount = Slider.GetComponent<Slider>().value/(Slider.GetComponent<Slider>().maxValue*20) + addfactor;
					// The top of the stroke is the exact value 120. Reaching it banks 0.05, one
					// full half stroke at 120/2400, switches to the down half and flips the arrow.
					if(Slider.GetComponent<Slider>().value == 120)	
					{
						addfactor+=0.05f;
						RotateDown = true;
						RotateUp = false;
						GameObject.Find("arrow").transform.localScale = new Vector2(-1,1);
					}
				}
			}
			else if(SliderLastValue>Slider.GetComponent<Slider>().value)
			{
				if(RotateDown)
				{
					SliderLastValue = Slider.GetComponent<Slider>().value;
					LowerLeftHand.transform.localEulerAngles = new Vector3 (0,0,SliderLastValue*-1);
					Body.transform.localEulerAngles = new Vector3 (0,0,SliderLastValue*0.01f);

					// On the way down the bar keeps rising: with addfactor 0.05 and value 30, the
					// fill is 0.05 + 90/2400 = 0.0875.
					GreenBar.GetComponent<Image>().fillAmount = addfactor + (Slider.GetComponent<Slider>().maxValue-Slider.GetComponent<Slider>().value)/(Slider.GetComponent<Slider>().maxValue*20);
					// The bottom of the left stroke banks another 0.05 and hands control to the
					// right arm, starting again with the up half.
					if(Slider.GetComponent<Slider>().value == 0)	
					{
						addfactor+=0.05f;
						RotateDown = false;
						RotateUp = true;
						RotateLeftHand = false;
						RotateRightHand = true;
						GameObject.Find("arrow").transform.localScale = new Vector2(1,1);
					}
				}
			}
		}
		else if(RotateRightHand)
		{
			// Mirrors the left-arm branch, but rotates the right arm.
			if(SliderLastValue<Slider.GetComponent<Slider>().value)
			{
				if(RotateUp)
				{
					SliderLastValue = Slider.GetComponent<Slider>().value;
					LowerRightHand.transform.localEulerAngles = new Vector3 (0,0,SliderLastValue*-1);
					Body.transform.localEulerAngles = new Vector3 (0,0,SliderLastValue*0.01f);
					GreenBar.GetComponent<Image>().fillAmount = Slider.GetComponent<Slider>().value/(Slider.GetComponent<Slider>().maxValue*20) + addfactor;
					if(Slider.GetComponent<Slider>().value == 120)	
					{
						addfactor+=0.05f;
						RotateDown = true;
						RotateUp = false;
						GameObject.Find("arrow").transform.localScale = new Vector2(-1,1);
					}
				}
			}
			else if(SliderLastValue>Slider.GetComponent<Slider>().value)
			{
				if(RotateDown)
				{
					SliderLastValue = Slider.GetComponent<Slider>().value;
					LowerRightHand.transform.localEulerAngles = new Vector3 (0,0,SliderLastValue*-1);
					Body.transform.localEulerAngles = new Vector3 (0,0,SliderLastValue*0.01f);
					GreenBar.GetComponent<Image>().fillAmount = addfactor + (Slider.GetComponent<Slider>().maxValue-Slider.GetComponent<Slider>().value)/(Slider.GetComponent<Slider>().maxValue*20);
					// Finishing the right stroke completes a cycle and returns control to the left
					// arm. After five cycles CountValue reaches 5 × 0.2 = 1 and addfactor reaches
					// 20 × 0.05 = 1.0, so the bar is full when the reward starts.
					if(Slider.GetComponent<Slider>().value == 0)	
					{
						RotateDown = false;
						RotateUp = true;
						RotateLeftHand = true;
						RotateRightHand = false;
						GameObject.Find("arrow").transform.localScale = new Vector2(1,1);
						addfactor+=0.05f;
						CountValue+=0.2f;
						if((int)CountValue == 1)
						{
							// Disabling the slider stops any further strokes while the reward
							// plays.
							Slider.GetComponent<Slider>().interactable = false;
							Particles.SetActive(true);
							StartCoroutine("CoinsRewardAnimStart",GameObject.Find("20Coins").gameObject);
							StartCoroutine("GotoNextScene");
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// After 0.5 s the 20 coins are saved and shown, after another 1 s the fade object is shown and
	/// animated, and 0.2 s later the particles are turned off.
	/// </summary>
	IEnumerator GotoNextScene()
	{
		yield return new WaitForSeconds (0.5f);
		PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+20);
		GameObject.Find("TotalCoinsShow").GetComponent<Text>().text = string.Format( "{0:00}",PlayerPrefs.GetInt("TotalCoins"));
		yield return new WaitForSeconds (1.0f);
		FadeObject.SetActive(true);
		FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation ();
		yield return new WaitForSeconds (0.2f);
		Particles.SetActive(false);
	}
	/// <summary>
	/// Loads the WeightLift2 scene.
	/// </summary>
	public void FadeAnimFinish()
	{
		Application.LoadLevel("WeightLift2");
	}
	/// <summary>
	/// Toggles the music: with Music 0 it pauses the background audio, shows the off sprite and
	/// stores 1; with any other value it resumes, shows the on sprite and stores 0.
	/// </summary>
	public void musicButton(RectTransform image) //OnCLickButton Function
	{
		MSState.audioClipSound(0,0);
		print("Music");
		if(PlayerPrefs.GetInt("Music") == 0)
		{
			GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Pause();
			GameObject.Find("SoundButton").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI buttons/sound_off_button");
			PlayerPrefs.SetInt("Music",1);
		}
		else
		{
			GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Play ();
			GameObject.Find("SoundButton").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI buttons/sound_on_button");
			PlayerPrefs.SetInt("Music",0);
		}
	}
	/// <summary>
	/// The setting button stays disabled until settigAnimFinish runs. Opening slides Home from y
	/// 400 to 300 and Sound from 400 to 200 after a 0.4 s delay; closing reverses both. The finish
	/// callback sits on the tween with the 0.4 s delay, so it fires once both buttons have arrived.
	/// </summary>
	public void settingBtnClick() // OnClickButton Function 
	{
		MSState.audioClipSound(0,0);
		GameObject.Find("SettingButton").GetComponent<Button>().interactable = false;
		if(settingClick)
		{
			settingClick = false;
			GameObject.Find("HomeButton").AddComponent<TweenPosition>();
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().from = new Vector2(260,400);
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().to = new Vector2(260,300);
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().duration = 0.2f;
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().enabled = true;
			
			GameObject.Find("SoundButton").AddComponent<TweenPosition>();
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().from = new Vector2(260,400);
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().to = new Vector2(260,200);
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().duration = 0.2f;
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().delay = 0.4f;
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().enabled = true;
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().AddOnFinished(settigAnimFinish);

		}
		else
		{
			settingClick = true;
			GameObject.Find("HomeButton").AddComponent<TweenPosition>();
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().from = new Vector2(260,300);
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().to = new Vector2(260,400);
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().AddOnFinished(settigAnimFinish);
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().duration = 0.2f;
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().delay = 0.4f;
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().enabled = true;
			
			GameObject.Find("SoundButton").AddComponent<TweenPosition>();
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().from = new Vector2(260,200);
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().to = new Vector2(260,400);
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().duration = 0.2f;
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().delay = 0.2f;
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().enabled = true;
		}
	}
	/// <summary>
	/// Removing the tweens means the next click's GetComponent finds the newly added tween rather
	/// than a leftover one.
	/// </summary>
	public void settigAnimFinish()
	{
		GameObject.Find("SettingButton").GetComponent<Button>().interactable = true;
		Destroy(GameObject.Find("HomeButton").GetComponent<TweenPosition>());
		Destroy(GameObject.Find("SoundButton").GetComponent<TweenPosition>());

	}
	public void HomeButton() // OnClickButton Function
	{
		MSState.audioClipSound(0,0);
		Application.LoadLevel("CharacterSelection");
	}
	/// <summary>
	/// The coin label fades in through the repeating CoinsRewardAlpha, rises 200 units over 0.3 s
	/// after a 0.1 s delay, and pops in scale through CoinsRewardAnim.
	/// </summary>
	public void CoinsRewardAnimStart(GameObject obj)
	{
		InvokeRepeating("CoinsRewardAlpha",0.1f,0.05f);
		MSState.audioClipSound(2,0);
		GameObject.Find("20Coins").AddComponent<TweenPosition>();
		GameObject.Find("20Coins").GetComponent<TweenPosition>().from = new Vector2(obj.transform.localPosition.x , obj.transform.localPosition.y);
		GameObject.Find("20Coins").GetComponent<TweenPosition>().to = new Vector2(obj.transform.localPosition.x , obj.transform.localPosition.y + 200);
		GameObject.Find("20Coins").GetComponent<TweenPosition>().duration = 0.3f;
		GameObject.Find("20Coins").GetComponent<TweenPosition>().enabled = true;
		GameObject.Find("20Coins").GetComponent<TweenPosition>().delay = 0.1f;
		StartCoroutine ("CoinsRewardAnim" , GameObject.Find("20Coins").gameObject);
	}
	/// <summary>
	/// Scales the label from 0 to 3 over 0.3 s, then settles it from 3 to 2.5 over 0.05 s. Each
	/// wait slightly exceeds the tween's duration before that tween is destroyed.
	/// </summary>
	IEnumerator CoinsRewardAnim(GameObject obj)
	{
		yield return new WaitForSeconds (0.1f);
		obj.AddComponent<TweenScale>();
		obj.GetComponent<TweenScale>().from = new Vector2(0,0);
		obj.GetComponent<TweenScale>().to = new Vector2(3,3);
		obj.GetComponent<TweenScale>().duration = 0.3f;
		obj.GetComponent<TweenScale>().enabled = true;
		yield return new WaitForSeconds (0.31f);
		Destroy(obj.GetComponent<TweenScale>());
		Destroy(obj.GetComponent<TweenPosition>());
		yield return new WaitForSeconds (0.01f);
		obj.AddComponent<TweenScale>();
		obj.GetComponent<TweenScale>().from = new Vector2(3,3);
		obj.GetComponent<TweenScale>().to = new Vector2(2.5f,2.5f);
		obj.GetComponent<TweenScale>().duration = 0.05f;
		obj.GetComponent<TweenScale>().enabled = true;
		yield return new WaitForSeconds (0.055f);
		Destroy(obj.GetComponent<TweenScale>());
	}
	/// <summary>
	/// Every 0.05 s this raises the shared static alpha by 0.1 and applies it instantly, with a
	/// cross-fade duration of 0 that ignores time scale. Once the alpha reaches 1 it switches to
	/// CoinsRewardFadeOut, which ticks every 0.2 s.
	/// </summary>
	public void CoinsRewardAlpha()
	{
		StaticVariables.coinRewardAlpha+=0.1f;
		if(StaticVariables.coinRewardAlpha <1)
		{
			GameObject.Find("20Coins").GetComponent<Image>().CrossFadeAlpha(StaticVariables.coinRewardAlpha,0,true);
		}
		else
		{
			CancelInvoke("CoinsRewardAlpha");
			InvokeRepeating("CoinsRewardFadeOut",0.1f,0.2f);
		}
	}
	/// <summary>
	/// Lowers the alpha by 0.1 each tick and cancels itself once it is at or below zero; that final
	/// value is not applied to the image.
	/// </summary>
	public void CoinsRewardFadeOut()
	{
		StaticVariables.coinRewardAlpha-=0.1f;
		if(StaticVariables.coinRewardAlpha >0)
		{
			GameObject.Find("20Coins").GetComponent<Image>().CrossFadeAlpha(StaticVariables.coinRewardAlpha,0,true);
		}
		else
		{
			CancelInvoke("CoinsRewardFadeOut");
		}
	}
}
