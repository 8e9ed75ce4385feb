using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EyesBlinking : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Starts after 1 s and repeats every 1.2 s.
		InvokeRepeating("eyeCloseAnimation",1,1.2f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void eyeCloseAnimation(){
		StartCoroutine("EyesAnim");
	}
	IEnumerator EyesAnim(){
		yield return new WaitForSeconds(0.5f);
		// The image is shown for 0.3 s of each 1.2 s cycle.
		gameObject.GetComponent<Image>().enabled=true;
		yield return new WaitForSeconds(0.3f);
		gameObject.GetComponent<Image>().enabled=false;
	}
}
