/*
 * Sets up the spa scene. It activates the selected character, instantly fades five mask images to
 * zero alpha, and loops a smile and an eye blink. A hand hint is aimed from a fixed point to a
 * spot beside the water collider, and StopAnimation ends both loops and hides the smile and closed
 * eyes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public class SpaScript : MonoBehaviour {

public	GameObject[]	Characters;

	// Use this for initialization
	void Start () {
	
		Characters [StaticVariables.characterSelect - 1].SetActive (true);
	
		for (int i = 0; i < 5; i++) {
			// Mask needs at least five children; a zero duration hides each image at once while
			// leaving it active.
			GameObject.Find ("Mask").transform.GetChild(i).GetComponent<Image>().CrossFadeAlpha(0f,0f,true);
		}
		StartCoroutine ("SmileAnimation");
		InvokeRepeating ("eyeCloseAnimation", 1f, 3f);

	
		GameObject.Find ("HandHint").GetComponent<Image> ().enabled = false;
		GameObject.Find ("HandHint").GetComponent<TweenPosition>().enabled = false;
		GameObject.Find ("HandHint").GetComponent<TweenPosition>().from =new Vector2(-198,-406);
		// The target is the water collider's local position moved 93 right and 14 up.
		GameObject.Find ("HandHint").GetComponent<TweenPosition>().to =GameObject.Find("waterCollider").transform.localPosition + new Vector3 (93f, 14f, 0f);
		// The image and tween were disabled above and are re-enabled only after from and to are
		// set, so the tween runs with the new endpoints.
		GameObject.Find ("HandHint").GetComponent<Image> ().enabled =true;
		GameObject.Find ("HandHint").GetComponent<TweenPosition>().enabled =true;


	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator CharacterImageChange()
	{
		yield return new WaitForSeconds(1f);
		// The folder depends on characterSelect; for 2 this loads "Spa/Ch-2/Ch-3", and half a
		// second later "Spa/Ch-2/Ch-2".
		Characters [StaticVariables.characterSelect - 1].GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Spa/Ch-" + StaticVariables.characterSelect +"/Ch-3");
		yield return new WaitForSeconds(.5f);
		Characters [StaticVariables.characterSelect - 1].GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Spa/Ch-" + StaticVariables.characterSelect +"/Ch-2");
	}

	public void eyeCloseAnimation()
	{
		StartCoroutine("EyesAnim");
	}

	IEnumerator EyesAnim()
	{
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("eyeClose").GetComponent<Image>().enabled= true;
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("eyeClose").GetComponent<Image>().enabled =false;

	}

	/// <summary>
	/// One cycle lasts 9 s: the smile shows at 1 s, hides 5 s later, then after 3 s more the
	/// coroutine starts itself again.
	/// </summary>
	IEnumerator SmileAnimation()
	{
		yield return new WaitForSeconds(1f);
		GameObject.Find("smile").GetComponent<Image>().enabled =true;
		yield return new WaitForSeconds(5);
		GameObject.Find("smile").GetComponent<Image>().enabled =false;
		yield return new WaitForSeconds(3);
		// Restarting by name keeps the loop stoppable through StopCoroutine("SmileAnimation"),
		// which stops only coroutines started by that string.
		StartCoroutine("SmileAnimation");


	}

	public void StopAnimation()
	{
		// Stops further blinks; a blink already running may still finish.
		CancelInvoke ("eyeCloseAnimation");
		StopCoroutine ("SmileAnimation");

		GameObject.Find("eyeClose").GetComponent<Image>().enabled =false;
		GameObject.Find("smile").GetComponent<Image>().enabled =false;
	}

}
