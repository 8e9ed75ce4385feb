using UnityEngine;

public class DontDestroy : MonoBehaviour {


	// Use this for initialization
	void Start () {
		// Keeps this object and its children alive across every later scene load.
		DontDestroyOnLoad (gameObject);	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
