/*
 * Runs the character-selection screen. Start fades the screen in, shows the saved coin total,
 * unlocks the second character button if it was bought, picks the sound button sprite from the
 * saved music flag, slides the character buttons in and requests an interstitial ad. Buying the
 * second character spends 300 coins. Choosing a character stores its number, pulses its button and
 * replays the fade, and FadeAnimFinish shows the ad and loads StageSelection. State is shared
 * through the PlayerPrefs keys TotalCoins, Char2UnLock and Music, and through the static
 * interstitial.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CharacterSelection : MonoBehaviour {

	public GameObject FadeObj;
	/// <summary>
	/// Looked up in Start, and every button handler calls it first, so no handler may run before
	/// Start.
	/// </summary>
	SoundEffectPlay MSState;

	/// <summary>
	/// Static, so one ad object is shared by every instance of this screen; each
	/// RequestInterstitial call replaces it.
	/// </summary>
	private static GoogleMobileAds.Api.InterstitialAd interstitial;
	
	void Start () {

		MSState = GameObject.Find("SoundEffects").GetComponent<SoundEffectPlay> ();
		FadeObj.GetComponent<EasyTween> ().OpenCloseObjectAnimation ();
		// "{0:00}" pads to at least two digits, so 7 shows as "07" and 300 as "300"; an unset key
		// reads as 0 and shows "00".
		GameObject.Find ("TotalCoinsShow").GetComponent<Text> ().text = string.Format ("{0:00}", PlayerPrefs.GetInt ("TotalCoins"));
		// GetInt returns 0 for an unset key, so on a fresh install the lock stays in place.
		if (PlayerPrefs.GetInt ("Char2UnLock") == 1) {
			GameObject.Find("LockButton").SetActive(false);
			GameObject.Find("CharButton2").GetComponent<Button>().interactable = true;
		}
		
		// Music 0 means sound on and 1 means off; any other value leaves the sprite set in the
		// scene.
		if (PlayerPrefs.GetInt ("Music") == 0) {
			
			GameObject.Find ("SoundButton").gameObject.GetComponent<Image> ().sprite = Resources.Load ("UI buttons/sound_on_button", typeof(Sprite)) as Sprite;
		} else if (PlayerPrefs.GetInt ("Music") == 1) {
			
			GameObject.Find ("SoundButton").gameObject.GetComponent<Image> ().sprite = Resources.Load ("UI buttons/sound_off_button", typeof(Sprite)) as Sprite;
		}
		// Started by name, so the string must match the method name exactly.
		StartCoroutine ("buttonsAnimation");
		RequestInterstitial ();


	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator buttonsAnimation () {
		
		yield return new WaitForSeconds (.2f);
		GameObject.Find("CharButton1").GetComponent<TweenPosition>().enabled = true;
		GameObject.Find("CharButton2").GetComponent<TweenPosition>().enabled = true;
	}
	
	
	public void Character2LockButton()
	{
		MSState.audioClipSound (0, 0);
		print ("Coins" + PlayerPrefs.GetInt("TotalCoins"));
		// With 450 coins the purchase goes through and leaves 150; with 299 nothing happens.
		if(PlayerPrefs.GetInt("TotalCoins") >= 300) {
			GameObject.Find("LockButton").SetActive(false);
			GameObject.Find("CharButton2").GetComponent<Button>().interactable = true;
			PlayerPrefs.SetInt("Char2UnLock", 1);
			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 300);
			GameObject.Find ("TotalCoinsShow").GetComponent<Text> ().text = string.Format ("{0:00}", PlayerPrefs.GetInt ("TotalCoins"));
		}
	}
	
	
	
	/// <summary>
	/// No picks the button by name, so 1 gives "CharButton1"; the choice is kept in a static field,
	/// which outlives the scene load.
	/// </summary>
	public void SelectedCharacter (int No) {
		MSState.audioClipSound (0, 0);
		StaticVariables.characterSelect = No;
		StartCoroutine ("AnimDelay", GameObject.Find ("CharButton" + No));
	}
	
	IEnumerator AnimDelay (GameObject button) {
	
		yield return new WaitForSeconds (0);	
		// Grow from 1 to 1.1 over 0.15s, then shrink back over 0.03s; the fade starts about 0.49s
		// after the click.
		button.AddComponent<TweenScale>();
		button.GetComponent<TweenScale>().from = new Vector2(1,1);
		button.GetComponent<TweenScale>().to = new Vector2(1.1f,1.1f);
		button.GetComponent<TweenScale>().duration = .15f;
		button.GetComponent<TweenScale>().enabled = true;
		yield return new WaitForSeconds (.15f);
		Destroy(button.GetComponent<TweenScale>());
		// Destroy takes effect at the end of the frame, so this wait lets the old tween go before
		// the next AddComponent, keeping GetComponent from finding it.
		yield return new WaitForSeconds (.01f);
		
		button.AddComponent<TweenScale>();
		button.GetComponent<TweenScale>().from = new Vector2(1.1f,1.1f);
		button.GetComponent<TweenScale>().to = new Vector2(1f,1f);
		button.GetComponent<TweenScale>().duration = .03f;
		button.GetComponent<TweenScale>().enabled = true;
		yield return new WaitForSeconds (.03f);
		Destroy(button.GetComponent<TweenScale>());
		yield return new WaitForSeconds (.3f);
		FadeObj.SetActive (true);
		FadeObj.GetComponent<EasyTween> ().OpenCloseObjectAnimation ();
		
		yield return new WaitForSeconds (.1f);

		// Find only sees active objects, so this needs "Sparkle Rising" to still be active.
		GameObject.Find ("Sparkle Rising").SetActive(false);
		
	}
	
	public void FadeAnimFinish () {
		ShowInterstitial ();
		Application.LoadLevel ("StageSelection");
	}
	
	
	
	public void musicButton (RectTransform image) {
		MSState.audioClipSound (0, 0);
		print ("Music");
		// A stored 0 pauses the music and stores 1; any other value plays it and stores 0.
		if ( PlayerPrefs.GetInt ("Music") == 0) {
			
			
			GameObject.Find ("BackgroundMusic").GetComponent<AudioSource>().Pause();
			GameObject.Find ("SoundButton").gameObject.GetComponent<Image> ().sprite = Resources.Load ("UI buttons/sound_off_button", typeof(Sprite)) as Sprite;
			PlayerPrefs.SetInt("Music" , 1);
		} else  {
			
			GameObject.Find ("BackgroundMusic").GetComponent<AudioSource>().Play();
			GameObject.Find ("SoundButton").gameObject.GetComponent<Image> ().sprite = Resources.Load ("UI buttons/sound_on_button", typeof(Sprite)) as Sprite;
			PlayerPrefs.SetInt("Music" , 0);
		}
	}
	
	/// <summary>
	/// True while the home and sound buttons are hidden, so the next click slides them out.
	/// </summary>
	bool settingClick = true;
	
	public void settingBtnClick () {
		MSState.audioClipSound (0, 0);
		// Kept off until settigAnimFinish, so a click during the slide can't add a second tween.
		GameObject.Find ("SettingButton").GetComponent<Button> ().interactable = false;
		if (settingClick) {
			settingClick = false;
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
			// When opening, Home ends at 0.2s and Sound at 0.6s; the callback sits on Sound, the
			// later one.
			GameObject.Find ("SoundButton").GetComponent<TweenPosition>().AddOnFinished(settigAnimFinish);
		}
		else {
			settingClick = true;
			GameObject.Find ("HomeButton").AddComponent<TweenPosition>();
			GameObject.Find ("HomeButton").GetComponent<TweenPosition>().from = new Vector2(260,300);
			GameObject.Find ("HomeButton").GetComponent<TweenPosition>().to = new Vector2(260,400);
			// When closing, Sound ends at 0.4s and Home at 0.6s, so here the callback goes on
			// Home.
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
	
	public void settigAnimFinish() {
		GameObject.Find ("SettingButton").GetComponent<Button> ().interactable = true;
		// Removing the tweens lets the next click add one fresh TweenPosition per button for the
		// GetComponent calls to reach.
		Destroy (GameObject.Find ("HomeButton").GetComponent<TweenPosition> ());
		Destroy (GameObject.Find ("SoundButton").GetComponent<TweenPosition> ());
	}
	
	
	public void BackButton() {
		MSState.audioClipSound (0, 0);
		// These three named objects are destroyed before MainMenu loads.
		Destroy (GameObject.Find ("BackgroundMusic"));
		Destroy (GameObject.Find ("AppTrackerAndroid"));
		Destroy (GameObject.Find ("Chartboost"));
		Application.LoadLevel ("MainMenu");
	}
	public void RequestInterstitial()
	{
		print ("ReqAdmob");
		string adUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
		// Loading runs in the background, so IsLoaded can still be false when ShowInterstitial
		// runs.
		interstitial = new GoogleMobileAds.Api.InterstitialAd(adUnitId);
		// Create an empty ad request.
		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
		
	}
	
	public void ShowInterstitial()
	{
		if (interstitial.IsLoaded())
		{
			print ("evtavio123");
			interstitial.Show();
			// After an ad is shown, the next one is requested at once.
			RequestInterstitial ();
		}
		else {
			print ("evtavio");
			// If no ad is ready, AlternateAdCall is asked instead with "AdFail".
			AlternateAdCall.CallInterstitialAd ("AdFail");
		}
	}
}
