/*
 * Runs a weighing screen. On load it plays the fade tween, picks the sound button sprite from the
 * stored Music value and shows the coin total. Pressing the scale starts a counter that climbs to
 * 110, then plays a coin reward animation, adds 20 coins and plays the fade tween again. A
 * settings toggle slides the home and sound buttons in or out and locks the settings button until
 * that slide ends. The coin fade keeps its alpha in a static value.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WeightScreen : MonoBehaviour {
	public GameObject FadeObj;
	/// <summary>
	/// Set in Start; every button handler plays clips through it.
	/// </summary>
	private SoundEffectPlay MSState;
	private int WeightValue=0;
	/// <summary>
	/// True means the home and sound buttons are hidden, so the next settings click slides them in.
	/// </summary>
	private bool settingClick=true;
	void Start () {
		FadeObj.GetComponent<EasyTween>().OpenCloseObjectAnimation();
		MSState=GameObject.Find("SoundEffects").GetComponent<SoundEffectPlay>();
		// 0 means sound on and 1 means off. A missing key reads as 0, and any other value leaves
		// the sprite unchanged.
		if(PlayerPrefs.GetInt("Music")==0){
			GameObject.Find("SoundButton").gameObject.GetComponent<Image>().sprite=Resources.Load<Sprite>("UI buttons/sound_on_button");
		}else if(PlayerPrefs.GetInt("Music")==1){
			GameObject.Find("SoundButton").gameObject.GetComponent<Image>().sprite=Resources.Load<Sprite>("UI buttons/sound_off_button");
		}
		// "{0:00}" pads to at least two digits, so 5 shows as "05".
		GameObject.Find("TotalCoinsShow").GetComponent<Text>().text=string.Format("{0:00}",PlayerPrefs.GetInt("TotalCoins"));
	}
	
	void Update () {
	
	}
	public void  WeightMachineButton(RectTransform image){
		// Disabling the button means the weighing runs once per scene load.
		image.GetComponent<Button>().interactable=false;
		GameObject.Find("Arrow").GetComponent<TweenPosition>().enabled=false;
		GameObject.Find("Arrow").GetComponent<Image>().enabled=false;
		GameObject.Find("RightLeg").GetComponent<TweenPosition>().PlayForward();
		GameObject.Find("LeftLeg").GetComponent<TweenPosition>().PlayForward();
		// First tick after 1 s, then every 0.1 s. At 2 per tick, 55 ticks reach 110, the last at
		// about 6.4 s.
		InvokeRepeating("WeightTextAnim",1f,0.1f);
	}
	public void WeightTextAnim(){
		WeightValue=WeightValue+2;
		GameObject.Find("WeightText").GetComponent<Text>().text=WeightValue.ToString();
		// Steps of 2 from 0 land exactly on 110, where the repeat stops.
		if(WeightValue>=110){
			WeightValue=110;
			CancelInvoke("WeightTextAnim");
			GameObject.Find("WeightText").GetComponent<Text>().text=WeightValue.ToString();
			StartCoroutine("CoinsRewardAnimStart",GameObject.Find("20Coins").gameObject);
			StartCoroutine("NextSceneCall");
		}
	}
	IEnumerator NextSceneCall(){
		// The 20 coins are saved 0.5 s after the counter stops, and the fade tween plays 1 s after
		// that.
		yield return new WaitForSeconds(0.5f);
		PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+20);
		GameObject.Find("TotalCoinsShow").GetComponent<Text>().text=string.Format("{0:00}",PlayerPrefs.GetInt("TotalCoins"));
		yield return new WaitForSeconds(1.0f);
		FadeObj.SetActive(true);
		FadeObj.GetComponent<EasyTween>().OpenCloseObjectAnimation();
	}
	public void FadeAnimFinish(){
		Application.LoadLevel("StageSelection");
	}
	public void musicButton(RectTransform image){
		MSState.audioClipSound(0);
		print("Music");
		// Flips the stored value: 0 pauses the music, shows the off sprite and stores 1; anything
		// else plays it, shows the on sprite and stores 0.
		if(PlayerPrefs.GetInt("Music")==0){
			GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Pause();			
			GameObject.Find("SoundButton").gameObject.GetComponent<Image>().sprite=Resources.Load<Sprite>("UI buttons/sound_off_button");
			PlayerPrefs.SetInt("Music",1);
		}else{			
			GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().Play();			
			GameObject.Find("SoundButton").gameObject.GetComponent<Image>().sprite=Resources.Load<Sprite>("UI buttons/sound_on_button");
			PlayerPrefs.SetInt("Music",0);
		}
	}
	public void settingBtnClick(){
		MSState.audioClipSound(0);
		// Stays locked until settigAnimFinish runs from a tween's finish callback.
		GameObject.Find("SettingButton").GetComponent<Button>().interactable=false;
		if(settingClick){
			settingClick=false;
			// Each click adds new TweenPosition components. Opening moves home from y 400 to 300
			// in 0.2 s and sound from 400 to 200 after a 0.4 s delay; the finish callback sits on
			// the later sound tween.
			GameObject.Find("HomeButton").AddComponent<TweenPosition>();
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().from=new Vector2(260,400);
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().to=new Vector2(260,300);
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().duration=0.2f;
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().enabled=true;
			GameObject.Find("SoundButton").AddComponent<TweenPosition>();
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().from=new Vector2(260,400);
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().to=new Vector2(260,200);
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().duration=0.2f;
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().delay=0.4f;
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().enabled=true;
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().AddOnFinished(settigAnimFinish);
		}else{
			settingClick=true;
			// Closing reverses the moves. Home now carries the 0.4 s delay and the finish
			// callback, because it ends after sound's 0.2 s delay.
			GameObject.Find("HomeButton").AddComponent<TweenPosition>();
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().from=new Vector2(260,300);
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().to=new Vector2(260,400);
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().AddOnFinished(settigAnimFinish);
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().duration=0.2f;
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().delay=0.4f;
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().enabled=true;
			GameObject.Find("SoundButton").AddComponent<TweenPosition>();
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().from=new Vector2(260,200);
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().to=new Vector2(260,400);
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().duration=0.2f;
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().delay=0.2f;
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().enabled=true;
		}

	}
	public void settigAnimFinish(){
		GameObject.Find("SettingButton").GetComponent<Button>().interactable=true;
		// Removing both tweens lets the next click add fresh ones that start from their own from
		// values.
		Destroy(GameObject.Find("HomeButton").GetComponent<TweenPosition>());
		Destroy(GameObject.Find("SoundButton").GetComponent<TweenPosition>());
	}
	public void HomeButton(){
		MSState.audioClipSound(0);
		Application.LoadLevel("CharacterSelection");
	}
	public void CoinsRewardAnimStart(GameObject obj){
		// Fade-in runs beside the rise: the coin moves 200 units up over 0.3 s after a 0.1 s
		// delay.
		InvokeRepeating("CoinsRewardAlpha",0.1f,0.05f);
		// Plays clip index 2 as the reward sound.
		MSState.audioClipSound(2);
		GameObject.Find("20Coins").AddComponent<TweenPosition>();
		GameObject.Find("20Coins").GetComponent<TweenPosition>().from=new Vector2(obj.transform.localPosition.x,obj.transform.localPosition.y);
		GameObject.Find("20Coins").GetComponent<TweenPosition>().to=new Vector2(obj.transform.localPosition.x,obj.transform.localPosition.y+200f);
		GameObject.Find("20Coins").GetComponent<TweenPosition>().duration=0.3f;
		GameObject.Find("20Coins").GetComponent<TweenPosition>().enabled=true;
		GameObject.Find("20Coins").GetComponent<TweenPosition>().delay=0.1f;
		StartCoroutine("CoinsRewardAnim",GameObject.Find("20Coins").gameObject);		
	}
	IEnumerator CoinsRewardAnim(GameObject obj){
		// The scale pops from 0 to 3 over 0.3 s, then settles from 3 to 2.5 over 0.05 s.
		yield return new WaitForSeconds(0.1f);		
		obj.AddComponent<TweenScale>();
		obj.GetComponent<TweenScale>().from=new Vector2(0,0);
		obj.GetComponent<TweenScale>().to=new Vector2(3,3);
		obj.GetComponent<TweenScale>().duration=0.3f;
		obj.GetComponent<TweenScale>().enabled=true;
		// Waiting 0.31 s, just past the 0.3 s duration, lets the pop finish before its tweens are
		// destroyed.
		yield return new WaitForSeconds(0.31f);
		Destroy(obj.GetComponent<TweenScale>());
		Destroy(obj.GetComponent<TweenPosition>());
		yield return new WaitForSeconds(0.01f);
		obj.AddComponent<TweenScale>();
		obj.GetComponent<TweenScale>().from=new Vector2(3,3);
		obj.GetComponent<TweenScale>().to=new Vector2(2.5f,2.5f);
		obj.GetComponent<TweenScale>().duration=0.05f;
		obj.GetComponent<TweenScale>().enabled=true;
		yield return new WaitForSeconds(0.055f);
		Destroy(obj.GetComponent<TweenScale>());
	}
	public void CoinsRewardAlpha(){
		// The static alpha is shared and not reset here. The fade-in steps it by 0.1 every 0.05 s
		// and switches to fade-out once it reaches 1.
		StaticVariables.coinRewardAlpha+=0.1f;
		if(StaticVariables.coinRewardAlpha<1){
			// A zero duration applies the alpha at once, and true ignores the time scale.
			GameObject.Find("20Coins").GetComponent<Image>().CrossFadeAlpha(StaticVariables.coinRewardAlpha,0,true);
		}else{
			CancelInvoke("CoinsRewardAlpha");
			// Fade-out starts 0.1 s later and lowers the alpha by 0.1 every 0.2 s.
			InvokeRepeating("CoinsRewardFadeOut",0.1f,0.2f);
		}		
	}
	public void CoinsRewardFadeOut(){
		StaticVariables.coinRewardAlpha-=0.1f;
		// The repeat ends once the value drops to 0 or below, which leaves the static near 0 for
		// the next reward.
		if(StaticVariables.coinRewardAlpha > 0){
			GameObject.Find("20Coins").GetComponent<Image>().CrossFadeAlpha(StaticVariables.coinRewardAlpha,0,true);
		}else{
			CancelInvoke("CoinsRewardFadeOut");
		}
		
	}
}
