/*
 * Runs the closing screen. After a short delay a speech popup scales in, its text appears a few
 * characters at a time and the character's mouth cycles through talking sprites. Then the popup is
 * swapped for a final popup with particles, and an ad is attempted. Start launches
 * CharacterAnimations, which sets textAnimBool so Update begins driving the reveal through
 * GetWords. When the text is complete, GetWords stops the mouth loop and starts FinalPopupShow,
 * and nextBool makes this happen only once. A settings button toggles a two-button menu whose
 * tweens re-enable it when they end, and PlayerPrefs "Music" holds 0 for sound on and 1 for off.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Linq;

public class FinalScript : MonoBehaviour {

	/// <summary>
	/// Grows by five times the frame time each frame once the reveal is on; multiplied by
	/// wordsPerSecond it becomes the count handed to GetWords.
	/// </summary>
	private float timeElapsed ;
	/// <summary>
	/// textAnimBool lets Update drive the text reveal; nextBool makes the end-of-text handling in
	/// GetWords run only once.
	/// </summary>
	private bool textAnimBool, nextBool;
	private SoundEffectPlay MSState ;
	public GameObject FadeObj;
	public GameObject particles;

	[SerializeField]
	private string gameID="YOUR_UNITY_ADS_GAME_ID"; 

	void Start ()
	{
		// The scene must contain an object named SoundEffects, since every button handler below
		// plays its click through MSState.
		MSState = GameObject.Find ("SoundEffects").GetComponent<SoundEffectPlay> (); 

		StartCoroutine ("CharacterAnimations");		

		FadeObj.GetComponent<EasyTween> ().OpenCloseObjectAnimation ();
	
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run shows the on sprite; any
		// value other than 0 or 1 leaves the sprite as authored.
		if (PlayerPrefs.GetInt ("Music") == 0) {
			GameObject.Find ("SoundButton").gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("UI buttons/sound_on_button");
			
		} else if (PlayerPrefs.GetInt ("Music") == 1) {
			GameObject.Find ("SoundButton").gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("UI buttons/sound_off_button");
		}

	}

	/// <summary>
	/// Acts as characters per unit of timeElapsed: with timeElapsed rising 5 per second, about 10
	/// characters appear each second.
	/// </summary>
	private float wordsPerSecond=2;

	void Awake() {
		// Done in Awake so initialization begins before Start and well before FinalPopupShow calls
		// ShowAd.
		Advertisement.Initialize (gameID, false);
	}

	/// <summary>
	/// zone is not used; a ready ad is shown with the default placement, otherwise the interstitial
	/// fallback is requested with "AdFail".
	/// </summary>
	public void ShowAd(string zone = "") {
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		} else {
			AlternateAdCall.CallInterstitialAd("AdFail");
		}
	}

	private string
	fullText1 = "Ooh I’m tired but feeling so strong now after a good workout. If I keep on working out like this," +
		" my body always will be in a good shape..";

	void Update(){

		if (textAnimBool) {

			// At 60 fps each frame adds about 0.083, so after one second timeElapsed is 5 and
			// GetWords is asked for 10 characters.
			timeElapsed += Time.deltaTime * 5f;

			// The text object is looked up by name every frame and its whole text replaced by the
			// current prefix.
			GameObject.Find ("popupText").GetComponent<Text> ().text = GetWords (fullText1, timeElapsed * wordsPerSecond);

		}
			
	}
		
	/// <summary>
	/// Counts characters, not words: charNum drops by one per index, and the prefix before the
	/// index where it reaches zero is returned. For wordCount 2.5, charNum is 1.5 at index 0, 0.5
	/// at index 1 and -0.5 at index 2, so Substring(0, 2) is returned; a count of 0 or less returns
	/// an empty string.
	/// </summary>
	private String GetWords(String text, float wordCount)
	{
		float charNum = wordCount;
		for ( int index = 0; index < text.Length; index++)
		{
			charNum--;
			if (charNum <= 0){
				return text.Substring(0, index);
			} else if (index == text.Length -1 && nextBool == false) {
				nextBool = true;
				// Stops scheduling new mouth cycles; a MouthAnimation already running still plays
				// its remaining frames.
				CancelInvoke ("MouthAnimationStart");
				StartCoroutine ("FinalPopupShow");

			}
		}
		return text; 
	}

	/// <summary>
	/// True while the settings menu is closed; each settingBtnClick press flips it.
	/// </summary>
	bool settingClick =true;

	IEnumerator FinalPopupShow()
	{
		// The delay leaves the finished text on screen before the popup closes.
		yield return new WaitForSeconds(1.5f);
		particles.SetActive (true);
		// Plays the tween added in CharacterAnimations backwards, shrinking the speech popup back
		// to zero.
		GameObject.Find("popup").GetComponent<TweenScale>().PlayReverse();
		GameObject.Find ("FinalPopup").GetComponent<TweenScale> ().enabled =true;
		ShowAd ();
	}

	IEnumerator CharacterAnimations()
	{
		yield return new WaitForSeconds(1f);

		// GetComponent below returns the first TweenScale on the object, so these settings reach
		// the new tween only if the popup carries no other.
		GameObject.Find ("popup").AddComponent<TweenScale> ();

		GameObject.Find ("popup").GetComponent<TweenScale> ().from = new  Vector2 (0f,0f);
		GameObject.Find ("popup").GetComponent<TweenScale> ().to = new  Vector2 (0.89f,0.89f);
		GameObject.Find ("popup").GetComponent<TweenScale> ().duration =0.4f;
		GameObject.Find ("popup").GetComponent<TweenScale> ().method = UITweener.Method.BounceIn;
		GameObject.Find ("popup").GetComponent<TweenScale> ().enabled =true;


		// Waits out the 0.4 s bounce plus a little before the text starts.
		yield return new WaitForSeconds(.5f);

		textAnimBool = true;
		// First mouth cycle at 0.5 s, then every 0.6 s; each cycle spans 0.45 s, so cycles do not
		// overlap.
		InvokeRepeating ("MouthAnimationStart", 0.5f, 0.6f);
	}

	public void MouthAnimationStart(){
		StartCoroutine ("MouthAnimation");
	}

	IEnumerator MouthAnimation()
	{
		yield return new WaitForSeconds(0.15f);
		// The folder depends on StaticVariables.characterSelect; for 2 this loads "final
		// screen/talking_2/talking_1".
		GameObject.Find("mouth").GetComponent<Image>().sprite = Resources.Load<Sprite>("final screen/talking_"+StaticVariables.characterSelect + "/talking_1");
		yield return new WaitForSeconds(0.15f);
		GameObject.Find("mouth").GetComponent<Image>().sprite = Resources.Load<Sprite>("final screen/talking_"+StaticVariables.characterSelect +"/talking_2");
		yield return new WaitForSeconds(0.15f);
		GameObject.Find("mouth").GetComponent<Image>().sprite = Resources.Load<Sprite>("final screen/talking_"+StaticVariables.characterSelect +"/talking_3");
	}

	public void musicButton(RectTransform image)
	{
		MSState.audioClipSound(0,0f);

		print ("Music");

		// When the stored value is 0 (on), music is paused, the off sprite is shown and 1 is
		// stored; any other value resumes music and stores 0.
		if (PlayerPrefs.GetInt ("Music") == 0) {
			GameObject.Find ("BackgroundMusic").GetComponent<AudioSource> ().Pause();
			GameObject.Find ("SoundButton").gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("UI buttons/sound_off_button");
			PlayerPrefs.SetInt ("Music", 1);
		
		} else {
			GameObject.Find ("BackgroundMusic").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("SoundButton").gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("UI buttons/sound_on_button");
			PlayerPrefs.SetInt ("Music", 0);
		}
	}

	public void settingBtnClick()
	{
		MSState.audioClipSound(0,0f);

		// Stays disabled until settigAnimFinish runs from a tween's finish callback, so presses
		// during the animation are ignored.
		GameObject.Find ("SettingButton").GetComponent<Button> ().interactable =false;

		if (settingClick == true) {
			
			settingClick = false;

			// Opening: home slides from y 400 to 300 and sound from 400 to 200 starting 0.4 s
			// later; the sound tween, ending last, carries the finish callback.
			GameObject.Find ("HomeButton").AddComponent<TweenPosition> ();

			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().from = new  Vector2 (260, 400);
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().to = new  Vector2 (260, 300);
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().duration =0.2f;
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().enabled =true;

			GameObject.Find ("SoundButton").AddComponent<TweenPosition> ();

			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().from = new  Vector2 (260, 400);
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().to = new  Vector2 (260, 200);
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().duration =0.2f;
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().delay =0.4f;
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().enabled =true;
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().AddOnFinished(settigAnimFinish);

		
		} else {
			
			settingClick = true;
			// Closing: home waits 0.4 s and sound 0.2 s, so sound leaves first and the home tween,
			// ending last, carries the finish callback.
			GameObject.Find ("HomeButton").AddComponent<TweenPosition> ();

			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().from = new  Vector2 (260, 300);
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().to = new  Vector2 (260, 400);
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().AddOnFinished(settigAnimFinish);
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().duration =0.2f;
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().delay =0.4f;
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().enabled =true;

			GameObject.Find ("SoundButton").AddComponent<TweenPosition> ();

			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().from = new  Vector2 (260, 200);
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().to = new  Vector2 (260, 400);
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().duration =0.2f;
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().delay =0.2f;
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().enabled =true;

		}

	}

	/// <summary>
	/// Removes the tweens added by settingBtnClick so the next press adds fresh ones that its
	/// GetComponent calls will find.
	/// </summary>
	public void settigAnimFinish(){

		GameObject.Find ("SettingButton").GetComponent<Button> ().interactable =true;

		Destroy (GameObject.Find ("HomeButton").GetComponent<TweenPosition> ());

		Destroy (GameObject.Find ("SoundButton").GetComponent<TweenPosition> ());
	}

	public void HomeClicked()
	{
		MSState.audioClipSound(0,0f);
		// Cleared before resetAllVariables and the switch back to character selection.
		StaticVariables.isFinalScreen = false;
		StaticVariables.resetAllVariables();
		Application.LoadLevel("CharacterSelection");
	}

}
