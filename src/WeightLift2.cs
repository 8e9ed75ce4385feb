/*
 * Runs a weightlifting step driven by a UI slider. The slider must be dragged up to 80 and then
 * back down to 0, and it only moves in the current direction. Each change rotates the arm and body
 * pieces and fills GreenBar. When CountValue truncates to 1, the slider locks, a 20-coin reward
 * animates and is saved to PlayerPrefs, and the fade object plays. FadeAnimFinish then loads the
 * next scene. Separate button handlers toggle music, slide the settings buttons in and out with
 * tweens, and return home.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WeightLift2 : MonoBehaviour {
	public GameObject FadeObject;

	public GameObject Slider;
	
	public GameObject LowerLeftHand;
	public GameObject UpperLeftHand;
	
	public GameObject LowerRightHand;
	public GameObject UpperRightHand;
	
	public GameObject Body;

	/// <summary>
	/// RotateUp and RotateDown name the allowed slider direction; OnChange keeps exactly one of
	/// them true, starting with up.
	/// </summary>
	private bool RotateUp = true;
	private bool settingClick = true;

	private SoundEffectPlay MSState;
	
	/// <summary>
	/// Highest value reached while going up, or lowest while going down; OnChange pushes the slider
	/// back to it if it moves the wrong way.
	/// </summary>
	private float SliderLastValue;
	
	private bool RotateDown;

	/// <summary>
	/// Grows by 0.2 for each full up-and-down cycle; the reward fires when it truncates to 1.
	/// </summary>
	private float CountValue;
	/// <summary>
	/// Offset added to the bar fill, raised by 0.1 at every turn so the bar keeps rising across
	/// strokes.
	/// </summary>
	private float addfactor;
	public GameObject Particles;
	public GameObject GreenBar;

	// Use this for initialization
	void Start () {
		FadeObject.GetComponent<EasyTween> ().OpenCloseObjectAnimation ();
		MSState = GameObject.Find ("SoundEffects").GetComponent<SoundEffectPlay>();
		
		// A Music value of 0 shows the "on" sprite and 1 the "off" sprite; any other value leaves
		// the sprite unchanged.
		if (PlayerPrefs.GetInt("Music") == 0)
		{
			GameObject.Find ("SoundButton").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI buttons/sound_on_button");
		}
		else if (PlayerPrefs.GetInt("Music") == 1 )
		{
			GameObject.Find ("SoundButton").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI buttons/sound_off_button");
		}
		
		GameObject.Find ("TotalCoinsShow").GetComponent<Text> ().text = string.Format ("{0:00}", PlayerPrefs.GetInt("TotalCoins"));
		
		// All character sprites load from a Resources folder chosen by
		// StaticVariables.characterSelect; the upper arms get "forarm" and the lower hands get
		// "arm".
		GameObject.Find ("Body").GetComponent<Image>().sprite = Resources.Load<Sprite>("WeightLift/WeightLift2/Char_" + StaticVariables.characterSelect +"/body");
		
		GameObject.Find ("UpperRightArm").GetComponent<Image>().sprite = Resources.Load<Sprite>("WeightLift/WeightLift2/Char_" + StaticVariables.characterSelect +"/forarm");
		
		GameObject.Find ("UpperLeftArm").GetComponent<Image>().sprite = Resources.Load<Sprite>("WeightLift/WeightLift2/Char_" + StaticVariables.characterSelect +"/forarm");
		
		GameObject.Find ("LowerLeftHand").GetComponent<Image>().sprite = Resources.Load<Sprite>("WeightLift/WeightLift2/Char_" + StaticVariables.characterSelect +"/arm");
		
		GameObject.Find ("LowerRightHand").GetComponent<Image>().sprite = Resources.Load<Sprite>("WeightLift/WeightLift2/Char_" + StaticVariables.characterSelect +"/arm");
		
		GameObject.Find ("Legs").GetComponent<Image>().sprite = Resources.Load<Sprite>("WeightLift/WeightLift2/Char_" + StaticVariables.characterSelect +"/legs");
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Slider value-changed handler: it first undoes movement against the current direction, then
	/// only a real step forward updates the pose.
	/// </summary>
	public void OnChange () {

		if (RotateUp) {
			if (SliderLastValue > Slider.GetComponent<Slider>().value) {
				Slider.GetComponent<Slider>().value = SliderLastValue;
			}
			
		} else if (RotateDown) {
			if (SliderLastValue < Slider.GetComponent<Slider>().value) {
				Slider.GetComponent<Slider>().value = SliderLastValue;
			}
			
		}
		
		if(SliderLastValue < Slider.GetComponent<Slider>().value && RotateUp){
			
			SliderLastValue = Slider.GetComponent<Slider>().value;
			
			// Rotations scale with the slider value; at 80, the lower hands turn 80°, the upper
			// hands -120° and the body 0.8°.
			LowerLeftHand.transform.localEulerAngles = new Vector3 (0f, 0f, SliderLastValue * 1f);
			UpperLeftHand.transform.localEulerAngles = new Vector3 (0f, 0f, SliderLastValue * -1.5f);
			
			LowerRightHand.transform.localEulerAngles = new Vector3 (0f, 0f, SliderLastValue * 1f);
			UpperRightHand.transform.localEulerAngles = new Vector3 (0f, 0f, SliderLastValue * -1.5f);
			
			
			Body.transform.localEulerAngles = new Vector3 (0f, 0f, SliderLastValue*0.01f);
			// If maxValue is 80, value 40 with addfactor 0 gives 40/800 = 0.05, and the top gives
			// 0.1, so each half-stroke adds 0.1 of fill.
			GreenBar.GetComponent<Image>().fillAmount = Slider.GetComponent<Slider>().value/(Slider.GetComponent<Slider>().maxValue*10) + addfactor;
			
			// The turn needs the value to equal exactly 80; the arrow is mirrored to point down,
			// and addfactor takes the 0.1 this stroke earned.
			if(Slider.GetComponent<Slider>().value == 80)
			{
				RotateDown = true;
				RotateUp = false;
				
				GameObject.Find ("arrow").transform.localScale = new Vector2(-1,1);
				addfactor += 0.1f;
				
			}
			
		}
		else if(SliderLastValue > Slider.GetComponent<Slider>().value && RotateDown)
			
		{
			
			SliderLastValue = Slider.GetComponent<Slider>().value;
			LowerLeftHand.transform.localEulerAngles = new Vector3 (0f, 0f, SliderLastValue * 1f);
			UpperLeftHand.transform.localEulerAngles = new Vector3 (0f, 0f, SliderLastValue * -1.5f);
			LowerRightHand.transform.localEulerAngles = new Vector3 (0f, 0f, SliderLastValue * 1f);
			UpperRightHand.transform.localEulerAngles = new Vector3 (0f, 0f, SliderLastValue * -1.5f);
			
			Body.transform.localEulerAngles = new Vector3 (0f, 0f, SliderLastValue*0.01f);
			// The fill continues from the up stroke: at value 80 it is addfactor + 0, and at 0 it
			// is addfactor + 0.1, again assuming maxValue 80.
			GreenBar.GetComponent<Image>().fillAmount = addfactor + (Slider.GetComponent<Slider>().maxValue - Slider.GetComponent<Slider>().value)/(Slider.GetComponent<Slider>().maxValue*10);
			
			if(Slider.GetComponent<Slider>().value == 0)
			{
				RotateDown = false;
				RotateUp = true;
				
				GameObject.Find ("arrow").transform.localScale = new Vector2(1,1);
				addfactor += 0.1f;
				
				// CountValue only changes on reaching the bottom, so it counts full cycles rather
				// than single strokes.
				CountValue += 0.2f;
				if((int)CountValue == 1)
				{ 
					// Locking the slider stops further OnChange steps once the reward sequence has
					// begun.
					Slider.GetComponent<Slider>().interactable = false;
					Particles.SetActive(true);
					
					StartCoroutine("CoinsRewardAnimStart", GameObject.Find("20Coins").gameObject);
					
					StartCoroutine("GotoNextScene");
					
				}
				
			}
			
		}
	}
	/// <summary>
	/// Saves the 20 coins half a second in and refreshes the counter. A second later it reactivates
	/// and replays the fade, then hides the particles after 0.2 seconds.
	/// </summary>
	IEnumerator GotoNextScene()
	{
		yield return new WaitForSeconds(0.5f);
		
		PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins")+20);
		GameObject.Find ("TotalCoinsShow").GetComponent<Text> ().text = string.Format ("{0:00}", PlayerPrefs.GetInt("TotalCoins"));
		
		yield return new WaitForSeconds(1f);
		
		FadeObject.SetActive (true);
		FadeObject.GetComponent<EasyTween> ().OpenCloseObjectAnimation ();
		yield return new WaitForSeconds (0.2f);
		Particles.SetActive(false);
	}

	public void FadeAnimFinish () {
		
		// Loads the next scene, WeightLift3.
		Application.LoadLevel ("WeightLift3");
	}

	/// <summary>
	/// Flips the stored Music flag between 0 and 1, pausing or resuming BackgroundMusic and
	/// swapping the button sprite to match.
	/// </summary>
	public void musicButton(RectTransform image)
	{
		
		MSState.audioClipSound(0, 0);
		print ("Music");
		
		if (PlayerPrefs.GetInt("Music") == 0)
		{
			GameObject.Find ("BackgroundMusic").GetComponent<AudioSource>().Pause();
			
			GameObject.Find ("SoundButton").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI buttons/sound_off_button");
			PlayerPrefs.SetInt("Music",1);
		}
		else
		{
			GameObject.Find ("BackgroundMusic").GetComponent<AudioSource>().Play();
			
			GameObject.Find ("SoundButton").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI buttons/sound_on_button");
			PlayerPrefs.SetInt("Music",0);
		}
	}

	/// <summary>
	/// Opens or closes the settings menu by adding fresh TweenPosition components to HomeButton and
	/// SoundButton. SettingButton stays disabled until settigAnimFinish runs, so tweens cannot
	/// stack.
	/// </summary>
	public void settingBtnClick()
	{
		
		MSState.audioClipSound (0, 0);
		
		GameObject.Find ("SettingButton").GetComponent<Button>().interactable = false;
		
		if(settingClick)
		{
			settingClick = false;
			
			// Opening moves HomeButton from y 400 to 300 and SoundButton from 400 to 200, starting
			// 0.4 seconds later.
			GameObject.Find ("HomeButton").AddComponent<TweenPosition>();
			GameObject.Find ("HomeButton").GetComponent<TweenPosition>().from = new Vector2(260,400);
			GameObject.Find ("HomeButton").GetComponent<TweenPosition>().to = new Vector2(260,300);
			GameObject.Find ("HomeButton").GetComponent<TweenPosition>().duration = 0.2f;
			
			GameObject.Find ("HomeButton").GetComponent<TweenPosition>().enabled = true;
			
			GameObject.Find ("SoundButton").AddComponent<TweenPosition>();
			GameObject.Find ("SoundButton").GetComponent<TweenPosition>().from = new Vector2(260,400);
			GameObject.Find ("SoundButton").GetComponent<TweenPosition>().to = new Vector2(260,200);
			GameObject.Find ("SoundButton").GetComponent<TweenPosition>().duration = 0.2f;
			GameObject.Find ("SoundButton").GetComponent<TweenPosition>().delay = 0.4f;
			GameObject.Find ("SoundButton").GetComponent<TweenPosition>().enabled = true;
			
			// The finish callback goes on the later tween, at 0.4 + 0.2 = 0.6 seconds, so the menu
			// is fully open before cleanup.
			GameObject.Find ("SoundButton").GetComponent<TweenPosition>().AddOnFinished(settigAnimFinish);
			
		}
		else
		{
			settingClick = true;
			
			
			GameObject.Find ("HomeButton").AddComponent<TweenPosition>();
			GameObject.Find ("HomeButton").GetComponent<TweenPosition>().from = new Vector2(260,300);
			GameObject.Find ("HomeButton").GetComponent<TweenPosition>().to = new Vector2(260,400);
			// Closing reverses the moves; the callback now sits on HomeButton, whose 0.4 delay
			// makes it end after SoundButton's 0.2.
			GameObject.Find ("HomeButton").GetComponent<TweenPosition>().AddOnFinished(settigAnimFinish);
			GameObject.Find ("HomeButton").GetComponent<TweenPosition>().duration = 0.2f;
			GameObject.Find ("HomeButton").GetComponent<TweenPosition>().delay = 0.4f;
			GameObject.Find ("HomeButton").GetComponent<TweenPosition>().enabled = true;
			
			GameObject.Find ("SoundButton").AddComponent<TweenPosition>();
			GameObject.Find ("SoundButton").GetComponent<TweenPosition>().from = new Vector2(260,200);
			GameObject.Find ("SoundButton").GetComponent<TweenPosition>().to = new Vector2(260,400);
			GameObject.Find ("SoundButton").GetComponent<TweenPosition>().duration = 0.2f;
			GameObject.Find ("SoundButton").GetComponent<TweenPosition>().delay = 0.2f;
			GameObject.Find ("SoundButton").GetComponent<TweenPosition>().enabled = true;
			
			
		}
		
	}
	
	/// <summary>
	/// Re-enables SettingButton and removes both tweens so the next click can add new ones.
	/// </summary>
	public void settigAnimFinish()
	{
		GameObject.Find ("SettingButton").GetComponent<Button>().interactable = true;
		
		Destroy (GameObject.Find ("HomeButton").GetComponent<TweenPosition>());
		Destroy (GameObject.Find ("SoundButton").GetComponent<TweenPosition>());
		
	}
	
	public void HomeButton(){
		MSState.audioClipSound (0, 0);
		
		Application.LoadLevel ("CharacterSelection");
	}

	/// <summary>
	/// Starts the alpha fade-in ticks and plays sound clip 2. It also moves the 20Coins object 200
	/// units up over 0.3 seconds, then hands scaling to CoinsRewardAnim.
	/// </summary>
	public void CoinsRewardAnimStart(GameObject obj){

		InvokeRepeating ("CoinsRewardAlpha", 0.1f, 0.05f);
		
		MSState.audioClipSound(2,0.0f);
		
		GameObject.Find ("20Coins").AddComponent<TweenPosition>();
		GameObject.Find ("20Coins").GetComponent<TweenPosition>().from = new Vector2(obj.transform.localPosition.x, obj.transform.localPosition.y);
		GameObject.Find ("20Coins").GetComponent<TweenPosition>().to = new Vector2(obj.transform.localPosition.x, obj.transform.localPosition.y+200);
		GameObject.Find ("20Coins").GetComponent<TweenPosition>().duration = 0.3f;
		GameObject.Find ("20Coins").GetComponent<TweenPosition>().enabled = true;
		
		GameObject.Find ("20Coins").GetComponent<TweenPosition>().delay = 0.1f;
		
		
		StartCoroutine ("CoinsRewardAnim", GameObject.Find ("20Coins").gameObject);
	}
	
	
	/// <summary>
	/// Scales the object from 0 to 3 and waits just past the 0.3-second duration. It then removes
	/// that tween and the position tween, and eases from 3 back to 2.5 for a short bounce.
	/// </summary>
	IEnumerator CoinsRewardAnim(GameObject obj){
		yield return new WaitForSeconds(0.1f);
		
		obj.AddComponent<TweenScale>();
		obj.GetComponent<TweenScale>().from = new Vector2(0,0);
		obj.GetComponent<TweenScale>().to = new Vector2(3,3);
		obj.GetComponent<TweenScale>().duration = 0.3f;
		obj.GetComponent<TweenScale>().enabled = true;
		
		yield return new WaitForSeconds(0.31f);
		
		Destroy (obj.GetComponent<TweenScale>());
		Destroy (obj.GetComponent<TweenPosition>());
		
		yield return new WaitForSeconds(0.01f);
		
		obj.AddComponent<TweenScale>();
		obj.GetComponent<TweenScale>().from = new Vector2(3,3);
		obj.GetComponent<TweenScale>().to = new Vector2(2.5f,2.5f);
		obj.GetComponent<TweenScale>().duration = 0.05f;
		obj.GetComponent<TweenScale>().enabled = true;
		
		yield return new WaitForSeconds(0.055f);
		
		Destroy (obj.GetComponent<TweenScale>());
	}
	
	
	/// <summary>
	/// Runs every 0.05 seconds, raising the shared alpha by 0.1. CrossFadeAlpha with duration 0
	/// applies each step at once, so from 0 it reaches 1 in about ten ticks.
	/// </summary>
	public void CoinsRewardAlpha(){
		StaticVariables.coinRewardAlpha += 0.1f;
		if (StaticVariables.coinRewardAlpha < 1) {
			GameObject.Find ("20Coins").GetComponent<Image>().CrossFadeAlpha(StaticVariables.coinRewardAlpha, 0, true);
		} else {
			CancelInvoke("CoinsRewardAlpha");
			// Once alpha reaches 1, the fade-in stops and the slower fade-out takes over at one
			// step per 0.2 seconds.
			InvokeRepeating ("CoinsRewardFadeOut", 0.1f, 0.2f);
		}
	}
	
	
	/// <summary>
	/// Lowers the shared alpha by 0.1 per tick and stops once it is no longer above 0, which takes
	/// about two seconds from 1.
	/// </summary>
	public void CoinsRewardFadeOut(){
		StaticVariables.coinRewardAlpha -= 0.1f;
		
		if (StaticVariables.coinRewardAlpha > 0) {
			GameObject.Find ("20Coins").GetComponent<Image>().CrossFadeAlpha(StaticVariables.coinRewardAlpha, 0, true);
		} else {
			CancelInvoke("CoinsRewardFadeOut");
		}
	}
}
