/*
 * Drives the main menu: it plays or pauses background music according to PlayerPrefs "Music",
 * slides the character and buttons in one after another, and blinks the character's eyes every
 * three seconds. It also polls each second for a Chartboost interstitial until one is shown.
 * PlayButtonPress starts the fade and LoadScene switches to character selection, while the rate
 * and more-apps buttons open store links. As a network delegate it passes fetched data, or null on
 * failure, to the ads library's init.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ChartboostSDK;
using GssAdSdk;
public class MainMenuScript : GSSNetworkHandlerDelegate {

	public GameObject character , FadeObject;
	private SoundEffectPlay MSState ;

	void Awake(){
	}

	// Use this for initialization
	void Start ()
	{
		initializeSDK();
		callAds();
		MSState = GameObject.Find ("SoundEffects").GetComponent<SoundEffectPlay> ();

		FadeObject.GetComponent<EasyTween> ().OpenCloseObjectAnimation ();

		if(PlayerPrefs.GetInt("Music") == 0)
		{
	GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Play();
		}else if( PlayerPrefs.GetInt("Music") == 1)
		{
GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Pause();
		}
		InvokeRepeating ("eyeCloseAnimation", 1f, 3f);

		StartCoroutine("buttonsAnimation");


	}

	/// <summary>
	/// Elements start at 0.5, 0.7, 0.9 and 1.3 s after Start.
	/// </summary>
	IEnumerator buttonsAnimation()
	{
		yield return new WaitForSeconds(.5f);
		character.GetComponent<TweenPosition> ().enabled = true;
		yield return new WaitForSeconds(.2f);
		GameObject.Find("RateAppButton").GetComponent<TweenPosition>().enabled =true;
		yield return new WaitForSeconds(.2f);
		GameObject.Find("MoreAppButton").GetComponent<TweenPosition>().enabled =true;
		yield return new WaitForSeconds(.4f);
		GameObject.Find("Play").GetComponent<TweenPosition>().enabled =true;
	}

	public void eyeCloseAnimation()
	{
		StartCoroutine("EyesAnim");
	}

	public void PrivacyClicked()
	{
		Application.OpenURL("http://studio-site.example/privacy.html");
	}

	

	/// <summary>
	/// With the 3 s repeat from 1 s, the eyes close at 1.5 s and every 3 s after, each time for 0.3
	/// s.
	/// </summary>
	IEnumerator EyesAnim()
	{
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("eyeClose").GetComponent<Image>().enabled= true;
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("eyeClose").GetComponent<Image>().enabled =false;

	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	public void DestoryTween(GameObject GameObj)
	{
		// Removes the TweenPosition from whichever object is passed in.
		Destroy (GameObj.GetComponent<TweenPosition> ());
	}

	public void PlayButtonPress()
	{
		MSState.audioClipSound(0,0f);
		GameObject.Find ("Sparkle Rising").SetActive (false);
		FadeObject.SetActive (true);
		FadeObject.GetComponent<EasyTween> ().OpenCloseObjectAnimation ();

	}

	public void LoadScene()
	{
		Application.LoadLevel("CharacterSelection");
	}


	public void MoreApps()
	{
		MSState.audioClipSound(0,0f);
		Application.OpenURL(AdNetworkID_Android.MORE_APPS_URL);

	}

	public void RateApp()
	{
		MSState.audioClipSound(0,0f);

		Application.OpenURL(AdNetworkID_Android.RateApp_URL);

	}

		//GSS 

	public override void NetworkCallFailure(string errorMsg) {
		// On failure the ads library is still initialized, with null instead of data.
		TenlogixAds.init (null);
	}

	public override void NetworkCallSuccess(string data) {
		TenlogixAds.init (data);
	}

	void OnApplicationQuit(){
		// The quit hook runs only in iOS and Android players.
		if (Application.platform == RuntimePlatform.IPhonePlayer ||
			Application.platform == RuntimePlatform.Android) {
			TenlogixAds.onApplicationQuit ();
		}
	}

	void onApplicationPause(bool isPaused) {
	}

	void onApplicationResume(bool isPaused) {
	}

	void initializeSDK() {

		if(!TenlogixAds.tenlogixAdsSdk_initialized) {
			
		}
	}

	void callAds() {

		// Polls from 0.1 s and then once a second until callChartAds cancels it.
		InvokeRepeating ("callChartAds", 0.1f, 1f);
	
	}

	void callChartAds() {

		// A cached interstitial is shown once and polling stops; otherwise a cache request is made
		// and the next poll checks again.
		if(Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
			print ("Chart");
			CancelInvoke ("callChartAds");
		}
		else
		{
			Chartboost.cacheInterstitial(CBLocation.Default);
		}

	}

}
