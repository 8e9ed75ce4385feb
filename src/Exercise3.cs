/*
 * Runs an alternating leg-lift exercise driven by a UI slider: each slider change rotates one
 * thigh, its lower leg and the body, and advances a green progress bar. The slider may only move
 * in the current stroke direction. Reaching 85 reverses the stroke, and returning to 0 after a
 * down stroke hands over to the other leg. After five full left-right cycles the slider locks, a
 * coin reward animates, 20 coins are saved to PlayerPrefs and a fade plays before the scene
 * change. The class also drives the sound toggle, the sliding settings menu and the home button,
 * while Start skins the character from the selected set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Exercise3 : MonoBehaviour {

	public GameObject FadeObject;
	public GameObject Slider;
	public GameObject LeftThigh;
	public GameObject RightThigh;
	public GameObject LeftLeg;
	public GameObject RightLeg;
	public GameObject Body;
	/// <summary>
	/// Slider value accepted at the last change; writing it back undoes a move against the current
	/// stroke.
	/// </summary>
	float SliderLastValue;
	/// <summary>
	/// Exactly one of RotateDown and RotateUp is true: up strokes run from 0 to 85, down strokes
	/// from 85 back to 0.
	/// </summary>
	bool RotateDown=false;
	bool RotateUp=true;
	/// <summary>
	/// Chooses which thigh the strokes move; the two flags swap each time a down stroke ends at 0.
	/// </summary>
	bool RotateLeftThigh=true;
	bool RotateRightThigh=false;
	/// <summary>
	/// Grows by 0.2 per full cycle (left up, left down, right up, right down), so it reaches 1
	/// after five cycles.
	/// </summary>
	float CountValue=0;
	/// <summary>
	/// Bar progress banked from finished strokes: each stroke adds 0.05, four strokes add 0.2 per
	/// cycle, and five cycles bring it to 1.
	/// </summary>
	float addfactor=0;
	public GameObject GreenBar;
	public GameObject Particles;
	SoundEffectPlay MSState;
	/// <summary>
	/// True while the settings menu is closed, so the next click opens it.
	/// </summary>
	bool settingClick=true;

	// Use this for initialization
	void Start () {
		// Plays the fade object's tween as the scene opens; GotoNextScene plays it again on the
		// way out.
		FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();
		MSState =GameObject.Find("SoundEffects").GetComponent<SoundEffectPlay>();
		// The "{0:00}" format pads to at least two digits, so 5 coins shows as "05".
		GameObject.Find("TotalCoinsShow").GetComponent<Text>().text=string.Format("{0:00}",PlayerPrefs.GetInt("TotalCoins"));
		// Music 0 means playing and 1 means muted; any other stored value leaves the button sprite
		// unchanged.
		if (PlayerPrefs.GetInt("Music")==0) {
			GameObject.Find("SoundButton").gameObject.GetComponent<Image>().sprite=Resources.Load<Sprite>("UI buttons/sound_on_button");
		}else if(PlayerPrefs.GetInt("Music")==1){
			GameObject.Find("SoundButton").gameObject.GetComponent<Image>().sprite=Resources.Load<Sprite>("UI buttons/sound_off_button");
		}
		// Sprites load from Resources under a folder built from StaticVariables.characterSelect,
		// e.g. "Exercises/char_2/body" when it is 2; each paired limb uses one shared sprite.
		GameObject.Find("Body").GetComponent<Image>().sprite=Resources.Load<Sprite>("Exercises/char_"+StaticVariables.characterSelect+"/body");
		GameObject.Find("Face").GetComponent<Image>().sprite=Resources.Load<Sprite>("Exercises/char_"+StaticVariables.characterSelect+"/face");

		GameObject.Find("Shin1").GetComponent<Image>().sprite=Resources.Load<Sprite>("Exercises/char_"+StaticVariables.characterSelect+"/shin");
		GameObject.Find("Shin2").GetComponent<Image>().sprite=Resources.Load<Sprite>("Exercises/char_"+StaticVariables.characterSelect+"/shin");
		GameObject.Find("Shoes1").GetComponent<Image>().sprite=Resources.Load<Sprite>("Exercises/char_"+StaticVariables.characterSelect+"/shoes");
		GameObject.Find("Shoes2").GetComponent<Image>().sprite=Resources.Load<Sprite>("Exercises/char_"+StaticVariables.characterSelect+"/shoes");

		GameObject.Find("RightThigh").GetComponent<Image>().sprite=Resources.Load<Sprite>("Exercises/char_"+StaticVariables.characterSelect+"/Thigh");
		GameObject.Find("LeftThigh").GetComponent<Image>().sprite=Resources.Load<Sprite>("Exercises/char_"+StaticVariables.characterSelect+"/Thigh");
		GameObject.Find("UpperArm1").GetComponent<Image>().sprite=Resources.Load<Sprite>("Exercises/char_"+StaticVariables.characterSelect+"/upper_armer");
		GameObject.Find("UpperArm2").GetComponent<Image>().sprite=Resources.Load<Sprite>("Exercises/char_"+StaticVariables.characterSelect+"/upper_armer");
		GameObject.Find("ForArm1").GetComponent<Image>().sprite=Resources.Load<Sprite>("Exercises/char_"+StaticVariables.characterSelect+"/foramrs");
		GameObject.Find("ForArm2").GetComponent<Image>().sprite=Resources.Load<Sprite>("Exercises/char_"+StaticVariables.characterSelect+"/foramrs");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Filters and applies one slider change. A move against the stroke direction is undone first.
	/// Then, if the value advanced in the stroke direction, the active leg is posed and the bar
	/// refilled. The stroke ends are tested as the literal values 85 and 0, not as the slider's
	/// maxValue.
	/// </summary>
	public void OnChange(){
		if (RotateUp) {
			// If writing the value back raises the change event again, the nested call finds the
			// value equal to SliderLastValue, so neither branch below acts.
			if (SliderLastValue>Slider.GetComponent<Slider>().value) {
				Slider.GetComponent<Slider>().value=SliderLastValue;
			}
		}else if(RotateDown){
			if (SliderLastValue<Slider.GetComponent<Slider>().value) {
				Slider.GetComponent<Slider>().value=SliderLastValue;
			}
		}
		if (RotateLeftThigh) {
			if (SliderLastValue<Slider.GetComponent<Slider>().value &&RotateUp) {
				SliderLastValue=Slider.GetComponent<Slider>().value;
				// The thigh turns by minus the value, the lower leg by a fifth of it and the body
				// by a hundredth; at 85 that gives -85, 17 and 0.85 degrees.
				LeftThigh.transform.localEulerAngles = new Vector3 (0,0, SliderLastValue*-1);
				LeftLeg.transform.localEulerAngles = new Vector3 (0,0, SliderLastValue*0.2f);
				Body.transform.localEulerAngles=new Vector3 (0,0, SliderLastValue*0.01f);
				// Within one stroke the bar moves by at most a twentieth of the slider range on top
				// of addfactor, for example 85/85/20 = 0.05.
				GreenBar.GetComponent<Image>().fillAmount=Slider.GetComponent<Slider>().value/Slider.GetComponent<Slider>().maxValue/20+addfactor;
				// Top of the up stroke: switch to down, mirror the arrow hint and bank this
				// stroke's 0.05.
				if (Slider.GetComponent<Slider>().value==85) {
					RotateDown=true;
					RotateUp=false;
					GameObject.Find("arrow").transform.localScale=new Vector2(-1,1);
					addfactor+=0.05f;
				}
			}else if(SliderLastValue>Slider.GetComponent<Slider>().value &&RotateDown){
				SliderLastValue=Slider.GetComponent<Slider>().value;
				LeftThigh.transform.localEulerAngles = new Vector3 (0,0, SliderLastValue*-1);
				LeftLeg.transform.localEulerAngles = new Vector3 (0,0, SliderLastValue*0.2f);
				Body.transform.localEulerAngles=new Vector3 (0,0, SliderLastValue*0.01f);
				// Down strokes fill by the distance travelled from the top. At 85 the bar
				// continues from the banked value, and at 0 it shows addfactor + 0.05; in the
				// first down stroke that is 0.05 at 85 and 0.10 at 0.
				GreenBar.GetComponent<Image>().fillAmount=addfactor+(Slider.GetComponent<Slider>().maxValue-Slider.GetComponent<Slider>().value)/Slider.GetComponent<Slider>().maxValue/20;
				if (Slider.GetComponent<Slider>().value==0) {
					RotateDown=false;
					RotateUp=true;
					// Finishing a left down stroke passes the second half of the cycle to the
					// right leg.
					RotateLeftThigh=false;
					RotateRightThigh=true;
					GameObject.Find("arrow").transform.localScale=new Vector2(1,1);
					addfactor+=0.05f;
				}
			}
		}else if(RotateRightThigh){
			// Mirrors the left-leg branch, moving the right thigh and leg instead.
			if (SliderLastValue<Slider.GetComponent<Slider>().value &&RotateUp) {
				SliderLastValue=Slider.GetComponent<Slider>().value;
				RightThigh.transform.localEulerAngles = new Vector3 (0,0,SliderLastValue*-1);
				RightLeg.transform.localEulerAngles = new Vector3 (0,0, SliderLastValue*0.2f);
				Body.transform.localEulerAngles=new Vector3 (0,0, SliderLastValue*0.01f);
				GreenBar.GetComponent<Image>().fillAmount=Slider.GetComponent<Slider>().value/Slider.GetComponent<Slider>().maxValue/20+addfactor;
				if (Slider.GetComponent<Slider>().value==85) {
					RotateDown=true;
					RotateUp=false;
					GameObject.Find("arrow").transform.localScale=new Vector2(-1,1);
					addfactor+=0.05f;
				}
			}else if(SliderLastValue>Slider.GetComponent<Slider>().value &&RotateDown){
				SliderLastValue=Slider.GetComponent<Slider>().value;
				RightThigh.transform.localEulerAngles = new Vector3 (0,0,SliderLastValue*-1);
				RightLeg.transform.localEulerAngles = new Vector3 (0,0, SliderLastValue*0.2f);
				Body.transform.localEulerAngles=new Vector3 (0,0, SliderLastValue*0.01f);
				GreenBar.GetComponent<Image>().fillAmount=addfactor+(Slider.GetComponent<Slider>().maxValue-Slider.GetComponent<Slider>().value)/Slider.GetComponent<Slider>().maxValue/20;
				if (Slider.GetComponent<Slider>().value==0) {
					RotateDown=false;
					RotateUp=true;
					// The right down stroke closes a cycle: control returns to the left leg and
					// the cycle count grows.
					RotateLeftThigh=true;
					RotateRightThigh=false;
					GameObject.Find("arrow").transform.localScale=new Vector2(1,1);
					addfactor+=0.05f;
					CountValue+=0.2f;
					// After five cycles the bar stands at 1.0 (20 strokes of 0.05). Locking the
					// slider stops further changes while the reward plays and the scene fades.
					if ((int)CountValue==1) {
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
	/// Waits so the coin reward shows first, then saves and displays the 20 extra coins. It waits
	/// again, reactivates the fade object and replays its tween as the exit transition, and turns
	/// the particles off shortly after.
	/// </summary>
	IEnumerator GotoNextScene(){
		yield return new WaitForSeconds(0.5f);
		PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+20);
		GameObject.Find("TotalCoinsShow").GetComponent<Text>().text=string.Format("{0:00}",PlayerPrefs.GetInt("TotalCoins"));
		yield return new WaitForSeconds(1);
		FadeObject.SetActive(true);
		FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();
		yield return new WaitForSeconds(0.2f);
		Particles.SetActive(false);
	}
	/// <summary>
	/// Leaves the exercise for the StageSelection scene.
	/// </summary>
	public void FadeAnimFinish(){
		Application.LoadLevel("StageSelection");
	}
	/// <summary>
	/// Toggles the background music and the stored Music flag together and swaps the button sprite,
	/// so Start shows the same state on the next load.
	/// </summary>
	public void musicButton(RectTransform image){
		MSState.audioClipSound(0,0);
		print("Music");
		if (PlayerPrefs.GetInt("Music")==0) {
			GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Pause();
			GameObject.Find("SoundButton").gameObject.GetComponent<Image>().sprite=Resources.Load<Sprite>("UI buttons/sound_off_button");
			PlayerPrefs.SetInt("Music",1);
		}else{
			GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Play();
			GameObject.Find("SoundButton").gameObject.GetComponent<Image>().sprite=Resources.Load<Sprite>("UI buttons/sound_on_button");
			PlayerPrefs.SetInt("Music",0);
		}
	}
	/// <summary>
	/// The settings button stays disabled until the tween carrying settigAnimFinish ends. That
	/// tween is the later of the two in both branches (Sound at 0.4–0.6 s when opening, Home at
	/// 0.4–0.6 s when closing), so both buttons have stopped by then.
	/// </summary>
	public void settingBtnClick(){
		MSState.audioClipSound(0,0);
		GameObject.Find("SettingButton").GetComponent<Button>().interactable=false;
		if (settingClick) {
			settingClick=false;
			// Opening slides Home from y 400 to 300 at once and Sound from 400 to 200 after a 0.4
			// s delay.
			GameObject.Find("HomeButton").AddComponent<TweenPosition>();
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().from = new Vector2 (260, 400);
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().to = new Vector2 (260, 300);
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().duration = 0.2f;
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().enabled = true;
			
			GameObject.Find("SoundButton").AddComponent<TweenPosition>();
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().from = new Vector2 (260, 400);
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().to = new Vector2 (260, 200);
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().duration = 0.2f;
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().delay = 0.4f;
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().enabled = true;
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().AddOnFinished(settigAnimFinish); 
			
		}else{
			// Closing reverses the order: Sound leaves first after 0.2 s, then Home after 0.4 s.
			settingClick=true;
			GameObject.Find("HomeButton").AddComponent<TweenPosition>();
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().from = new Vector2 (260, 300);
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().to = new Vector2 (260, 400);
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().AddOnFinished(settigAnimFinish); 
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().duration =0.2f;
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().delay = 0.4f;
			GameObject.Find ("HomeButton").GetComponent<TweenPosition> ().enabled = true;
			
			GameObject.Find("SoundButton").AddComponent<TweenPosition>();
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().from = new Vector2 (260, 200);
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().to = new Vector2 (260, 400);
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().duration = 0.2f;
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().delay = 0.2f;
			GameObject.Find ("SoundButton").GetComponent<TweenPosition> ().enabled = true;
		}
	}
	/// <summary>
	/// Removing the added tweens means the next click's AddComponent and GetComponent pair finds
	/// only the fresh tween on each button.
	/// </summary>
	public void settigAnimFinish(){
		GameObject.Find("SettingButton").GetComponent<Button>().interactable=true;
		Destroy(GameObject.Find("HomeButton").GetComponent<TweenPosition>());
		Destroy(GameObject.Find("SoundButton").GetComponent<TweenPosition>());
	}
	public void HomeButton(){
		MSState.audioClipSound(0,0);
		Application.LoadLevel("CharacterSelection");
	}
	/// <summary>
	/// Starts the coin pop in four parts: an alpha ramp every 0.05 s, the reward sound, a 0.3 s
	/// rise of 200 units after 0.1 s, and the scale coroutine.
	/// </summary>
	public void CoinsRewardAnimStart(GameObject obj){
		InvokeRepeating("CoinsRewardAlpha",0.1f,0.05f);
		MSState.audioClipSound(2,0);
		GameObject.Find("20Coins").AddComponent<TweenPosition>();
		GameObject.Find("20Coins").GetComponent<TweenPosition>().from = new Vector2 (obj.transform.localPosition.x, obj.transform.localPosition.y); 
		GameObject.Find("20Coins").GetComponent<TweenPosition>().to = new Vector2 (obj.transform.localPosition.x, obj.transform.localPosition.y+200);
		GameObject.Find("20Coins").GetComponent<TweenPosition>().duration =0.3f;
		GameObject.Find("20Coins").GetComponent<TweenPosition>().enabled =true;
		GameObject.Find("20Coins").GetComponent<TweenPosition>().delay=0.1f;
		StartCoroutine ("CoinsRewardAnim",GameObject.Find ("20Coins").gameObject);		
	}
	/// <summary>
	/// Scales the coin label from 0 to 3 in 0.3 s and waits slightly longer so the tween has
	/// finished. It then removes both tweens, settles the label back to 2.5 in 0.05 s and removes
	/// that tween too.
	/// </summary>
	IEnumerator CoinsRewardAnim(GameObject obj){
		yield return new WaitForSeconds(0.1f);
		obj.AddComponent<TweenScale>();
		obj.GetComponent<TweenScale>().from = new Vector2 (0, 0); 
		obj.GetComponent<TweenScale>().to = new Vector2 (3, 3);
		obj.GetComponent<TweenScale>().duration =0.3f;
		obj.GetComponent<TweenScale>().enabled =true;
		yield return new WaitForSeconds(0.31f);
		Destroy(obj.GetComponent<TweenScale>());
		Destroy(obj.GetComponent<TweenPosition>());
		yield return new WaitForSeconds(0.01f);
		obj.AddComponent<TweenScale>();
		obj.GetComponent<TweenScale>().from = new Vector2 (3, 3); 
		obj.GetComponent<TweenScale>().to = new Vector2 (2.5f, 2.5f);
		obj.GetComponent<TweenScale>().duration =0.05f;
		obj.GetComponent<TweenScale>().enabled =true;
		yield return new WaitForSeconds(0.055f);
		Destroy(obj.GetComponent<TweenScale>());
	}
	/// <summary>
	/// Raises the shared StaticVariables.coinRewardAlpha by 0.1 per tick. Once it reaches 1, the
	/// fade-in stops and a slower fade-out, every 0.2 s, takes over. CrossFadeAlpha with zero
	/// duration sets the alpha at once.
	/// </summary>
	public void CoinsRewardAlpha(){
		StaticVariables.coinRewardAlpha+=0.1f;
		if (StaticVariables.coinRewardAlpha<1) {
			GameObject.Find("20Coins").GetComponent<Image>().CrossFadeAlpha(StaticVariables.coinRewardAlpha,0.0f,true);
		}else{
			CancelInvoke("CoinsRewardAlpha");
			InvokeRepeating("CoinsRewardFadeOut",0.1f,0.2f);
		}
	}	
	/// <summary>
	/// Lowers the alpha by 0.1 every 0.2 s and stops once it reaches 0 or below, which leaves the
	/// shared value near zero.
	/// </summary>
	public void CoinsRewardFadeOut(){
		StaticVariables.coinRewardAlpha-=0.1f;
		if (StaticVariables.coinRewardAlpha>0) {
			GameObject.Find("20Coins").GetComponent<Image>().CrossFadeAlpha(StaticVariables.coinRewardAlpha,0.0f,true);
		}else{
			CancelInvoke("CoinsRewardFadeOut");
		}
	}
}
