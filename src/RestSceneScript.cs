/*
 * Shows the selected character, starts an eye blink repeating every three seconds and turns on the
 * arrow hint and its tween.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;

public class RestSceneScript : MonoBehaviour {

	public	GameObject[]	Characters;

	// Use this for initialization
	void Start () {
		
		// characterSelect is 1-based, so 1 activates Characters[0]; 0 or a value above the array
		// length throws.
		Characters [StaticVariables.characterSelect - 1].SetActive (true);
		InvokeRepeating ("eyeCloseAnimation", 1f, 3f);

		GameObject.Find ("ArrowHint").GetComponent<Image> ().enabled =true;
		GameObject.Find ("ArrowHint").GetComponent<TweenPosition>().enabled =true;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void eyeCloseAnimation()
	{
		StartCoroutine("EyesAnim");
	}

	/// <summary>
	/// Half a second after each call the closed-eye image shows for 0.3 s.
	/// </summary>
	IEnumerator EyesAnim()
	{
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("eyeClose").GetComponent<Image>().enabled= true;
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("eyeClose").GetComponent<Image>().enabled =false;

	}
}
