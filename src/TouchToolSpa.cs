/*
 * Runs a drag-and-drop spa screen in Unity. UI event hooks pass the touched RectTransform to
 * BeginDrag, Drag and EndDrag, and the three share imageToMove. BeginDrag picks that object by the
 * item's name, Drag moves it to the pointer, and EndDrag tweens it to a fixed local spot and then
 * clears it. Every drag branch skips items tagged "NotMove". The class also toggles music through
 * the PlayerPrefs key "Music" (0 on, 1 off), slides the Home and Sound buttons with TweenPosition
 * components it adds and destroys, and changes scenes after a fade.
 */
using UnityEngine;
using System.Collections;
using System;

public class TouchToolSpa : MonoBehaviour {
	public GameObject FadeObj;
	/// <summary>
	/// Cached in Start, so musicButton, settingBtnClick and HomeButton need Start to have run
	/// first.
	/// </summary>
	private SoundEffectPlay MSState;
	/// <summary>
	/// The object being dragged. It may be the touched tray, its first child, or a separate object
	/// found by name, and null means no drag is held.
	/// </summary>
	private GameObject imageToMove;
	public GameObject Particles;
	/// <summary>
	/// True while the settings menu is closed; each settingBtnClick flips it and picks the slide
	/// direction from it.
	/// </summary>
	bool settingClick = true;
	
	
	
	
	void  Start (){
		// FadeScreen makes this same EasyTween call again later, when the screen fades out.
		FadeObj.GetComponent <EasyTween>().OpenCloseObjectAnimation();
		MSState = GameObject.Find("SoundEffects").GetComponent<SoundEffectPlay>();
		
		// 0 shows the "on" icon and 1 the "off" icon. A missing key reads as 0, and any other
		// value leaves the sprite unchanged.
		if (PlayerPrefs.GetInt("Music") == 0){
			GameObject.Find("SoundButton").gameObject.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load ("UI buttons/sound_on_button", typeof(Sprite))as Sprite;
		}
		else if (PlayerPrefs.GetInt("Music") == 1){
			GameObject.Find("SoundButton").gameObject.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load ("UI buttons/sound_off_button", typeof(Sprite))as Sprite;
		}
		
		// "{0:00}" pads to at least two digits: 7 shows as "07", while 123 stays "123".
		GameObject.Find ("TotalCoinsShow").GetComponent<UnityEngine.UI.Text>().text = String.Format("{0:00}", PlayerPrefs.GetInt("TotalCoins"));

	}
	
	
	void  Update (){
		
	}
	
	
	
	//----------------------------------------------------------
	// all the kewl functions for moving stuffs
	//----------------------------------------------------------
	
	public void  BeginDrag ( RectTransform image  ){
		// Water drags a separate "waterSpoon" object, made visible here and hidden by DisableImage
		// after the drop. There is no null check, so this replaces any drag already held.
		if (image .name == "trayWater" && image .tag != "NotMove"){			
			imageToMove = GameObject.Find("waterSpoon").gameObject;
			imageToMove.GetComponent<UnityEngine.UI.Image>().enabled = true;
			imageToMove.transform.SetAsLastSibling();
			
		} else if (image .name == "trayShampoo" && image .tag != "NotMove"){
			// Shampoo, soap and the later tray items start a drag only when none is held, so a
			// second touch cannot take over the held item.
			if (imageToMove == null) {
				
				imageToMove = image.gameObject;
				imageToMove.transform.SetAsLastSibling();
			}
		} else if (image .name == "traySoap" && image .tag != "NotMove"){
			if (imageToMove == null) {
				
				imageToMove = image.gameObject;
				imageToMove.transform.SetAsLastSibling();
			}
		} else if (image .name == "trayMask" && image .tag != "NotMove"){
			// Mask drags the tray's first child, not the tray. DisableImage hides it again only if
			// that child's name is "maskBrush".
			imageToMove = image.transform.GetChild(0).gameObject;
			imageToMove.GetComponent<UnityEngine.UI.Image>().enabled = true;
			imageToMove.transform.SetAsLastSibling();
			
		} else if (image .name == "shower" && image .tag != "NotMove"){
			// The spray particles on the first child and the shower sound start here; EndDrag
			// stops and pauses them.
			imageToMove = image.gameObject;
			imageToMove.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
			imageToMove.transform.SetAsLastSibling();
			GameObject.Find ("ShowerSound").GetComponent<AudioSource>().Play();
			
		} else if (image .name == "trayTowel" && image .tag != "NotMove"){
			imageToMove = image.gameObject;
			imageToMove.GetComponent<UnityEngine.UI.Image>().enabled = true;
			imageToMove.transform.SetAsLastSibling();
			
		} else if (image .name == "trayTissue" && image .tag != "NotMove"){
			if (imageToMove == null) {
				// Tissue and towel rest drag separate scene objects found by name, which
				// DisableImage hides after the drop.
				imageToMove = GameObject.Find("movingTissue");
				imageToMove.GetComponent<UnityEngine.UI.Image>().enabled = true;
				imageToMove.transform.SetAsLastSibling();
			}
		}
		
		else if (image .name == "trayTowelRest" && image .tag != "NotMove"){
			if (imageToMove == null) {
				imageToMove = GameObject.Find("movingTowelRest");
				imageToMove.GetComponent<UnityEngine.UI.Image>().enabled = true;
				imageToMove.transform.SetAsLastSibling();
			}
		}
		
		else if (image .name == "trayJuice" && image .tag != "NotMove"){
			if (imageToMove == null) {
				imageToMove = image.gameObject;
				imageToMove.GetComponent<UnityEngine.UI.Image>().enabled = true;
				imageToMove.transform.SetAsLastSibling();
			}
		}
		
		else if (image .name == "trayChoco" && image .tag != "NotMove"){
			if (imageToMove == null) {
				imageToMove = image.gameObject;
				imageToMove.GetComponent<UnityEngine.UI.Image>().enabled = true;
				imageToMove.transform.SetAsLastSibling();
			}
		}
		
		else if (image .name == "trayUpper" && image .tag != "NotMove"){
			if (imageToMove == null) {
				imageToMove = image.gameObject;
				imageToMove.GetComponent<UnityEngine.UI.Image>().enabled = true;
				imageToMove.transform.SetAsLastSibling();
			}
		}
		
		else if (image .name == "trayLower" && image .tag != "NotMove"){
			if (imageToMove == null) {
				imageToMove = image.gameObject;
				imageToMove.GetComponent<UnityEngine.UI.Image>().enabled = true;
				imageToMove.transform.SetAsLastSibling();
			}
		}
		
		else if (image .name == "trayShoes" && image .tag != "NotMove"){
			if (imageToMove == null) {
				imageToMove = image.gameObject;
				imageToMove.GetComponent<UnityEngine.UI.Image>().enabled = true;
				imageToMove.transform.SetAsLastSibling();
			}
		}
		
		
		
		
	}
	
	public void Drag ( RectTransform image  ){
		// Drag function moving the Game object according to mouse input position
		
		
		if (imageToMove && image .tag != "NotMove") {
			// The z of 10 is the depth ScreenToWorldPoint uses, so the item is placed 10 units in
			// front of the main camera under the pointer.
			Vector3 mousePos =  new Vector3( Input.mousePosition.x, Input.mousePosition.y, 10 );
			
			Vector3 fingerMovePos = UnityEngine.Camera.main .ScreenToWorldPoint( mousePos );
			imageToMove.transform.position = fingerMovePos;
			// Sets the draw order among siblings again on every drag frame, because later UI
			// siblings render over earlier ones.
			imageToMove.transform.SetSiblingIndex(40);
		}
	}
	
	public void  EndDrag ( RectTransform image  ){
		
		// Each branch tweens the held object over 0.25 s to a fixed local resting spot for that
		// item. Branches that start DisableImage hide their helper object after the same 0.25 s,
		// once the tween has ended.
		if (image .name == "trayWater" && image .tag != "NotMove"){
			iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(11,16,0), "time", 0.25, "islocal", true));
			StartCoroutine("DisableImage", imageToMove.gameObject);
		}
		
		else if (image .name == "trayShampoo" && image .tag != "NotMove" && imageToMove != null){
			iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(-107,61,0), "time", 0.25, "islocal", true));
		}
		
		else if (image .name == "traySoap" && image .tag != "NotMove" && imageToMove != null){
			iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(70,63,0), "time", 0.25, "islocal", true));
		}
		
		else if (image .name == "trayMask" && image .tag != "NotMove" && imageToMove != null){
			iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(4,-35,0), "time", 0.25, "islocal", true));
			StartCoroutine("DisableImage", imageToMove.gameObject);
		}
		
		else if (image .name == "shower" && image .tag != "NotMove" && imageToMove != null){
			// Returns the shower to its hook and stops the spray and sound begun in BeginDrag;
			// Pause lets the next Play resume the clip.
			iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(287,216,0), "time", 0.25, "islocal", true));
			imageToMove.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
			GameObject.Find ("ShowerSound").GetComponent<AudioSource>().Pause();
		}
		
		else if (image .name == "trayTowel" && image .tag != "NotMove" && imageToMove != null){
			iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(-11,-11,0), "time", 0.25, "islocal", true));
		}
		
		else if (image .name == "trayTissue" && image .tag != "NotMove" && imageToMove != null){
			iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(-241,-468,0), "time", 0.25, "islocal", true));
			StartCoroutine("DisableImage", imageToMove.gameObject);
		}
		
		
		else if (image .name == "trayTowelRest" && image .tag != "NotMove" && imageToMove != null){
			iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(-43,-511,0), "time", 0.25, "islocal", true));
			StartCoroutine("DisableImage", imageToMove.gameObject);
		}
		
		else if (image .name == "trayJuice" && image .tag != "NotMove" && imageToMove != null){
			iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(90,29,0), "time", 0.25, "islocal", true));
		}
		
		else if (image .name == "trayChoco" && image .tag != "NotMove" && imageToMove != null){
			iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(239,27,0), "time", 0.25, "islocal", true));
		}
		
		else if (image .name == "trayUpper" && image .tag != "NotMove" && imageToMove != null){
			iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(-199,44,0), "time", 0.25, "islocal", true));
		}
		
		else if (image .name == "trayLower" && image .tag != "NotMove" && imageToMove != null){
			iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(17,22,0), "time", 0.25, "islocal", true));
		}
		
		else if (image .name == "trayShoes" && image .tag != "NotMove" && imageToMove != null){
			iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(227,0,0), "time", 0.25, "islocal", true));
		}
		
		else if (image .tag == "NotMove"){
			imageToMove = null;
		}
		// Each drop lets go of the item, so the next drag can take another tray.
		imageToMove = null;
	}
	
	/// <summary>
	/// Waits for the 0.25 s drop tween, then hides the Image only for the four helper names, so the
	/// trays themselves stay visible. It is started by its string name, so renaming it breaks those
	/// StartCoroutine calls without a compile error.
	/// </summary>
	IEnumerator DisableImage ( GameObject obj  ){
		yield return new WaitForSeconds( 0.25f );
		
		if (obj.name == "waterSpoon"){
			obj.GetComponent<UnityEngine.UI.Image>().enabled = false;
		}
		
		else if (obj.name == "maskBrush"){
			obj.GetComponent<UnityEngine.UI.Image>().enabled = false;
		}
		
		else if (obj.name == "movingTissue"){
			obj.GetComponent<UnityEngine.UI.Image>().enabled = false;
		}
		
		else if (obj.name == "movingTowelRest"){
			obj.GetComponent<UnityEngine.UI.Image>().enabled = false;
		}
	}
	
	/// <summary>
	/// Shows the particles and starts the fade timeline. The scene is loaded later by
	/// FadeAnimFinish or FadeAnimFinishSpaFinal, not by this coroutine.
	/// </summary>
	public void GotoStageSelectScene(){
		Particles.SetActive(true);
		
		StartCoroutine("FadeScreen");
	}
	
	/// <summary>
	/// Timeline: the particles play for 2.5 s, then the fade starts, and 0.2 s later the particles
	/// are hidden, 2.7 s after the click.
	/// </summary>
	IEnumerator FadeScreen(){
		yield return new WaitForSeconds( 2.5f );
		
		FadeObj.SetActive(true);
		FadeObj.GetComponent <EasyTween>().OpenCloseObjectAnimation();
		
		yield return new WaitForSeconds( 0.2f );
		
		Particles.SetActive(false);
	}
	
	public void FadeAnimFinish(){
		// Loads the scene by name with the older Application.LoadLevel API.
		Application.LoadLevel("StageSelection");
	}
	
	public void FadeAnimFinishSpaFinal(){
		Application.LoadLevel("FinalScreen");
	}
	
	/// <summary>
	/// 0 (playing) pauses the music and stores 1. Any other value resumes it and stores 0, so an
	/// unexpected stored value counts as off.
	/// </summary>
	public void musicButton ( RectTransform image  ){
		MSState.audioClipSound(0, 0);
		
		print ("Music");
		if (PlayerPrefs.GetInt("Music") == 0){
			GameObject.Find ("BackgroundMusic").GetComponent<AudioSource>().Pause();
			GameObject.Find("SoundButton").gameObject.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load ("UI buttons/sound_off_button", typeof(Sprite))as Sprite;
			PlayerPrefs.SetInt("Music", 1);
		}else{
			GameObject.Find ("BackgroundMusic").GetComponent<AudioSource>().Play();
			GameObject.Find("SoundButton").gameObject.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load ("UI buttons/sound_on_button", typeof(Sprite))as Sprite;
			PlayerPrefs.SetInt("Music", 0);
		}
		
	}
	
	public void settingBtnClick(){
		MSState.audioClipSound(0, 0);
		// The setting button stays disabled until settigAnimFinish runs from a tween's finished
		// callback, so no second click can add more tweens mid-slide.
		GameObject.Find("SettingButton").GetComponent<UnityEngine.UI.Button>().interactable = false;
		
		if (settingClick == true){
			settingClick = false;
			
			// Opening: Home slides in y from 400 to 300 over 0.2 s. Sound slides from 400 to 200
			// after a 0.4 s delay, so it ends about 0.6 s after the click.
			GameObject.Find("HomeButton").AddComponent<TweenPosition>();
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().from = new Vector2(260f, 400f);
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().to = new Vector2(260f, 300f);
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().duration = 0.2f;
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().enabled = true;
			
			GameObject.Find("SoundButton").AddComponent<TweenPosition>();
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().from = new Vector2(260f, 400f);
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().to = new Vector2(260f, 200f);
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().duration = 0.2f;
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().delay = 0.4f;
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().enabled = true;
			
			// The callback sits on Sound, the tween that ends last, so the button is re-enabled
			// only after both have moved.
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().AddOnFinished (settigAnimFinish);
			
		}
		else{
			// Closing runs in reverse: Sound leaves after 0.2 s and Home after 0.4 s, and Home,
			// the later one, now carries the finished callback.
			settingClick = true;
			
			GameObject.Find("HomeButton").AddComponent<TweenPosition>();
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().from = new Vector2(260f, 300f);
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().to = new Vector2(260f, 400f);
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().AddOnFinished (settigAnimFinish);//Do moving animation then call this function
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().duration = 0.2f;
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().delay = 0.4f;
			GameObject.Find("HomeButton").GetComponent<TweenPosition>().enabled = true;
			
			GameObject.Find("SoundButton").AddComponent<TweenPosition>();
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().from = new Vector2(260f, 200f);
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().to = new Vector2(260f, 400f);
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().duration = 0.2f;
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().delay = 0.2f;
			GameObject.Find("SoundButton").GetComponent<TweenPosition>().enabled = true;
			
		}
		
	}
	
	/// <summary>
	/// Destroys both added TweenPosition components, so the next click's AddComponent and
	/// GetComponent set up a fresh tween rather than one left over.
	/// </summary>
	public void settigAnimFinish(){
		GameObject.Find("SettingButton").GetComponent<UnityEngine.UI.Button>().interactable = true;
		
		Destroy(GameObject.Find("HomeButton").GetComponent<TweenPosition>());
		Destroy(GameObject.Find("SoundButton").GetComponent<TweenPosition>());
	}
	
	
	
	public void HomeButton(){
		MSState.audioClipSound(0, 0);
		
		// Clears the shared static state before returning to character selection, so the new round
		// starts from defaults.
		StaticVariables.resetAllVariables();
		Application.LoadLevel("CharacterSelection");
	}
	
	
	
}
