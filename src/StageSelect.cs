/*
 * Runs a stage menu. Start restores button 5's per-character unlock and the sound icon from
 * PlayerPrefs. Picking a stage records its number, plays particles at the button and starts
 * AnimDelay, which pulses the button and then either opens the workout picker (stage 2) or starts
 * the fade. FadeAnimFinish loads a scene from StageSelected and ExerciseDay, so both must be set
 * before it runs. The lock buttons show LockScreen and set Level5 so UnlockButton knows which item
 * to unlock and save, while the settings toggle slides the home and sound buttons with
 * TweenPosition.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StageSelect : MonoBehaviour {
		
		public GameObject FadeObj;
		/// <summary>
		/// Set by SelectedStage; FadeAnimFinish maps values 1 to 5 to scenes, and it stays 0 until
		/// a stage is picked.
		/// </summary>
		private int StageSelected;
		private SoundEffectPlay MSState;
		public GameObject WorkOutSelectScreen;
		/// <summary>
		/// Set only by WorkOutButtonPress and read only when StageSelected is 2, where 1 and 2 each
		/// load a scene.
		/// </summary>
		private int ExerciseDay;
		/// <summary>
		/// True when LockLevel5Button opened the lock screen, false when Day2LockButton did;
		/// UnlockButton branches on it.
		/// </summary>
		private	bool Level5;
		public GameObject LockScreen;
		/// <summary>
		/// True means the home and sound buttons are tucked away, so the next setting click slides
		/// them out.
		/// </summary>
		private	bool settingClick = true;
		// Use this for initialization
		void Start () {
				FadeObj.GetComponent<EasyTween>().OpenCloseObjectAnimation();
				MSState = GameObject.Find("SoundEffects").GetComponent<SoundEffectPlay>();
				// Only characterSelect 1 and 2 read an unlock key; any other value leaves button 5
				// as the scene built it.
				if(StaticVariables.characterSelect == 1){
						if(PlayerPrefs.GetInt("UnlockLevel5Char1") == 1){
								GameObject.Find("Lock").GetComponent<Image>().enabled = false;
								GameObject.Find("Button5").GetComponent<Button>().interactable = true;
						}
				}else if(StaticVariables.characterSelect == 2){
						if(PlayerPrefs.GetInt("UnlockLevel5Char2") == 1){
								GameObject.Find("Lock").GetComponent<Image>().enabled = false;
								GameObject.Find("Button5").GetComponent<Button>().interactable = true;
						}

				}
				// Music 0 means playing and shows the on icon, 1 shows the off icon; a missing key
				// reads as 0.
				if(PlayerPrefs.GetInt("Music") == 0){
						GameObject.Find("SoundButton").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI buttons/sound_on_button");		
				}else if(PlayerPrefs.GetInt("Music") == 1){
						GameObject.Find("SoundButton").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI buttons/sound_off_button");		
				}
		}
		
		// Update is called once per frame
		void Update () {
				
		}
		
		public void SelectedStage(int No){
				MSState.audioClipSound(8,0);
				StageSelected = No;
				
				// The button is found by name, so No 3 must have an object named "Button3"; the
				// particles move to its local position.
				GameObject.Find("Particles").GetComponent<RectTransform>().anchoredPosition = GameObject.Find("Button"+No).transform.localPosition;
				
				GameObject.Find("Particles").GetComponent<ParticleSystem>().Play();
				// Started by name so the button object can be passed as the coroutine's argument.
				StartCoroutine("AnimDelay", GameObject.Find("Button"+StageSelected));
				
		}
		
		/// <summary>
		/// Timeline: 0.5 s wait, grow to 1.1 over 0.15 s, 0.01 s gap, shrink back over 0.03 s, 0.3
		/// s until particles stop, then 0.2 s before routing, about 1.19 s in total.
		/// </summary>
		IEnumerator AnimDelay(GameObject button){
				
				yield return new WaitForSeconds(0.5f);
				button.AddComponent<TweenScale>();
				button.GetComponent<TweenScale>().from = new Vector2(1,1);
				button.GetComponent<TweenScale>().to = new Vector2(1.1f,1.1f);
				button.GetComponent<TweenScale>().duration = 0.15f;
				button.GetComponent<TweenScale>().enabled = true;
				yield return new WaitForSeconds(0.15f);
				Destroy(button.GetComponent<TweenScale>());

				// Destroy takes effect at the end of the frame, so this short wait lets the first
				// TweenScale go before the next is added and looked up.
				yield return new WaitForSeconds(0.01f);
				
				button.AddComponent<TweenScale>();
				button.GetComponent<TweenScale>().from = new Vector2(1.1f,1.1f);
				button.GetComponent<TweenScale>().to = new Vector2(1,1);
				button.GetComponent<TweenScale>().duration = 0.03f;
				button.GetComponent<TweenScale>().enabled = true;
				yield return new WaitForSeconds(0.03f);
			Destroy(button.GetComponent<TweenScale>());
				yield return new WaitForSeconds(0.3f);
		GameObject.Find("Particles").GetComponent<ParticleSystem>().Stop();
				yield return new WaitForSeconds(0.2f);
				// Stage 2 opens the workout picker instead of fading; the fade starts later from
				// WorkOutButtonPress. Day 2 is unlocked here from the saved key for characters 1
				// and 2.
				if(StageSelected == 2){
					WorkOutSelectScreen.SetActive(true);
						if(StaticVariables.characterSelect == 1){
								if(PlayerPrefs.GetInt("Day2Char1") == 1){
										GameObject.Find("Day2LockButton").GetComponent<Image>().enabled = false;
										GameObject.Find("Day2").GetComponent<Button>().interactable = true;
								}
						}else if(StaticVariables.characterSelect == 2){
								if(PlayerPrefs.GetInt("Day2Char2") == 1){
										GameObject.Find("Day2LockButton").GetComponent<Image>().enabled = false;
										GameObject.Find("Day2").GetComponent<Button>().interactable = true;
								}
						}
						
				}else{
						// Every stage other than 2 fades straight away.
						FadeObj.SetActive(true);
						FadeObj.GetComponent<EasyTween>().OpenCloseObjectAnimation();
				}
				
				
				
				
				
		}
		
		public void WorkOutButtonPress(int Day){
				ExerciseDay = Day;
				FadeObj.SetActive(true);
				FadeObj.GetComponent<EasyTween>().OpenCloseObjectAnimation();
		}
		
		/// <summary>
		/// Stage 2 also needs ExerciseDay 1 or 2; any other combination, including StageSelected 0,
		/// loads nothing.
		/// </summary>
		public void FadeAnimFinish(){
				if(StageSelected == 1){
						Application.LoadLevel("DessingScene");
				}else if(StageSelected == 2){
						if(ExerciseDay == 1)
								Application.LoadLevel("WeightLift1");
						else if(ExerciseDay == 2)
								Application.LoadLevel("Exercise1");
				}else if(StageSelected == 3){
						Application.LoadLevel("WeightScreen");
				}else if(StageSelected == 4){
						Application.LoadLevel("RestScreen");
				}else if(StageSelected == 5){
						Application.LoadLevel("SpaScene");
				}
			
		}
	
		public void LockLevel5Button(){
				LockScreen.SetActive(true);
				Level5 = true;
		}
		
		public void Day2LockButton(){
				LockScreen.SetActive(true);
				Level5 = false;
		}
		
		/// <summary>
		/// Unlocks the item that Level5 names, both in the UI and in a per-character PlayerPrefs
		/// key, so Start and AnimDelay restore it on later visits; for characters other than 1 or 2
		/// only the UI changes.
		/// </summary>
		public void UnlockButton(){
			AlternateAdCall.CallInterstitialAd("Gameplay");
				LockScreen.SetActive(false);
				if(Level5){
						GameObject.Find("Lock").GetComponent<Image>().enabled = false;
						GameObject.Find("Button5").GetComponent<Button>().interactable = true;
						if(StaticVariables.characterSelect == 1){
								PlayerPrefs.SetInt("UnlockLevel5Char1",1);
						}else if(StaticVariables.characterSelect == 2){
								PlayerPrefs.SetInt("UnlockLevel5Char2",1);
						}
				}else{
						GameObject.Find("Day2LockButton").GetComponent<Image>().enabled = false;
						GameObject.Find("Day2").GetComponent<Button>().interactable = true;
						if(StaticVariables.characterSelect == 1){
								PlayerPrefs.SetInt("Day2Char1",1);
						}else if(StaticVariables.characterSelect == 2){
								PlayerPrefs.SetInt("Day2Char2",1);
						}
				}
		}
		
		/// <summary>
		/// Toggles Music between 0 and 1, pausing or playing BackgroundMusic and swapping the icon
		/// to match.
		/// </summary>
		public void musicButton(RectTransform image){
				MSState.audioClipSound(0,0);
				print("Music");
				if(PlayerPrefs.GetInt("Music") == 0){
						GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Pause();
						GameObject.Find("SoundButton").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI buttons/sound_off_button");
						
						PlayerPrefs.SetInt("Music",1);
				}else{
						GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Play();
						GameObject.Find("SoundButton").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("UI buttons/sound_on_button");
						
						PlayerPrefs.SetInt("Music",0);
				}
		}
		
		public void settingBtnClick(){
				MSState.audioClipSound(0,0);
				// Stays disabled until settigAnimFinish, so only one pair of TweenPosition
				// components exists at a time.
				GameObject.Find("SettingButton").GetComponent<Button>().interactable = false;
				
				// Opening: home goes from y 400 to 300 in 0.2 s, and sound goes from 400 to 200
				// after a 0.4 s delay. Closing reverses this with home delayed 0.4 s and sound 0.2
				// s. Each time, the finish callback sits on whichever tween ends last, at 0.6 s.
				if(settingClick){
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
				}else{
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
		/// Removing both tweens lets the next toggle's AddComponent and GetComponent calls reach
		/// fresh components.
		/// </summary>
		public void settigAnimFinish(){
				GameObject.Find("SettingButton").GetComponent<Button>().interactable = true;
				Destroy(GameObject.Find("HomeButton").GetComponent<TweenPosition>());
				Destroy(GameObject.Find("SoundButton").GetComponent<TweenPosition>());
		}
		
		public void BackButton(){
				MSState.audioClipSound(0,0);
				Application.LoadLevel("CharacterSelection");
				
		}
}
