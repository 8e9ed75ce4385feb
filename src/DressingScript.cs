/*
 * Sets up a character dressing screen and keeps the figure idly animated. Start shows the chosen
 * character and, unless StaticVariables.isFinalScreen is set, loads that character's clothing tray
 * sprites. It then starts a repeating blink and two looping coroutine pairs for the arm and the
 * head. Each coroutine in a pair starts its partner when it ends, so the arm and head keep
 * swinging back and forth while this object runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DressingScript : MonoBehaviour {
	public GameObject [] Characters;
	// Use this for initialization
	void Start () {
		// characterSelect counts from 1: a value of 2 activates Characters[1].
		Characters [StaticVariables.characterSelect-1].SetActive (true);
		if (StaticVariables.isFinalScreen) {
			
		}
		else {
			GameObject.Find ("trayUpper").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Clothing/bottom_tray/charUpper_"+StaticVariables.characterSelect);
			GameObject.Find ("trayLower").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Clothing/bottom_tray/charBottom_"+StaticVariables.characterSelect);
			GameObject.Find ("trayShoes").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Clothing/bottom_tray/charShoe_"+StaticVariables.characterSelect);
		}
		// The first blink comes after 1 second, then one every 3 seconds, and each blink runs its
		// own EyesAnim coroutine.
		InvokeRepeating ("eyeCloseAnimation", 1, 3);
		StartCoroutine ("ForeArmRot", GameObject.Find ("forearm").gameObject);
		StartCoroutine ("HeadRot", GameObject.Find ("face").gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void eyeCloseAnimation()
	{
		StartCoroutine ("EyesAnim");
	}
	/// <summary>
	/// Waits half a second, then shows the closed-eye image for 0.3 seconds.
	/// </summary>
	IEnumerator EyesAnim()
	{
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("eyeClose").GetComponent<Image> ().enabled = true;
		yield return new WaitForSeconds (0.3f);
		GameObject.Find ("eyeClose").GetComponent<Image> ().enabled = false;
	}
	/// <summary>
	/// One full arm cycle lasts 4 + 0.7 + 1 + 0.7 = 6.4 seconds. The forearm and hand turn together
	/// to -11 and -14 degrees over 0.7 seconds. Both tweens are then destroyed before
	/// ForeArmRotReverse adds new ones, so each object holds one TweenRotation and GetComponent
	/// finds the one just added.
	/// </summary>
	IEnumerator ForeArmRot(GameObject image)
	{
		yield return new WaitForSeconds (4);
		image.AddComponent<TweenRotation> ();
		image.GetComponent<TweenRotation> ().from = new Vector3 (0, 0, 0);
		image.GetComponent<TweenRotation> ().to = new Vector3 (0, 0, -11);
		image.GetComponent<TweenRotation> ().duration = 0.7f;
		image.GetComponent<TweenRotation> ().enabled = true;
		GameObject.Find ("hand").AddComponent<TweenRotation> ();
		GameObject.Find ("hand").GetComponent<TweenRotation> ().from = new Vector3 (0, 0, 0);
		GameObject.Find ("hand").GetComponent<TweenRotation> ().to = new Vector3 (0, 0, -14);
		GameObject.Find ("hand").GetComponent<TweenRotation> ().duration = 0.7f;
		GameObject.Find ("hand").GetComponent<TweenRotation> ().enabled = true;
		yield return new WaitForSeconds (0.7f);
		Destroy (image.GetComponent<TweenRotation> ());
		Destroy (GameObject.Find ("hand").GetComponent<TweenRotation> ());
		StartCoroutine ("ForeArmRotReverse", image.gameObject);

	}
	/// <summary>
	/// Holds the turned pose for 1 second, then tweens both parts back to 0 and restarts
	/// ForeArmRot.
	/// </summary>
	IEnumerator ForeArmRotReverse(GameObject image)
	{
		yield return new WaitForSeconds (1);
		image.AddComponent<TweenRotation> ();
		image.GetComponent<TweenRotation> ().from = new Vector3 (0, 0, -11);
		image.GetComponent<TweenRotation> ().to = new Vector3 (0, 0, 0);
		image.GetComponent<TweenRotation> ().duration = 0.7f;
		image.GetComponent<TweenRotation> ().enabled = true;
		GameObject.Find ("hand").AddComponent<TweenRotation> ();
		GameObject.Find ("hand").GetComponent<TweenRotation> ().from = new Vector3 (0, 0, -14);
		GameObject.Find ("hand").GetComponent<TweenRotation> ().to = new Vector3 (0, 0, 0);
		GameObject.Find ("hand").GetComponent<TweenRotation> ().duration = 0.7f;
		GameObject.Find ("hand").GetComponent<TweenRotation> ().enabled = true;
		yield return new WaitForSeconds (0.7f);
		Destroy (image.GetComponent<TweenRotation> ());
		Destroy (GameObject.Find ("hand").GetComponent<TweenRotation> ());
		StartCoroutine ("ForeArmRot", image.gameObject);
	}
	/// <summary>
	/// Follows the same pattern for the face, between 2 and 8.84 degrees; waits of 4 and 2 seconds
	/// give a 7.4 second cycle.
	/// </summary>
	IEnumerator HeadRot(GameObject image)
	{
		yield return new WaitForSeconds (4);
		image.AddComponent<TweenRotation> ();
		image.GetComponent<TweenRotation> ().from = new Vector3 (0, 0, 2f);
		image.GetComponent<TweenRotation> ().to = new Vector3 (0, 0, 8.84f);
		image.GetComponent<TweenRotation> ().duration = 0.7f;
		image.GetComponent<TweenRotation> ().enabled = true;
		yield return new WaitForSeconds (0.7f);
		Destroy (image.GetComponent<TweenRotation> ());
		StartCoroutine ("HeadRotReverse", image.gameObject);

	}
	IEnumerator HeadRotReverse(GameObject image)
	{
		yield return new WaitForSeconds (2);
		image.AddComponent<TweenRotation> ();
		image.GetComponent<TweenRotation> ().from = new Vector3 (0, 0, 8.84f);
		image.GetComponent<TweenRotation> ().to = new Vector3 (0, 0, 2);
		image.GetComponent<TweenRotation> ().duration = 0.7f;
		image.GetComponent<TweenRotation> ().enabled = true;
		yield return new WaitForSeconds (0.7f);
		Destroy (image.GetComponent<TweenRotation> ());
		StartCoroutine ("HeadRot", image.gameObject);
	}

}
