/*
 * Plays short sound effects through this object's AudioSource: audioClipSound stores an index and
 * schedules audioplaysound after the given delay, which picks the matching clip.
 */
using UnityEngine;

public class SoundEffectPlay : MonoBehaviour {

	public AudioClip buttonSound , dress_Fit , Coins_effect ,tissue_rub,Juice_drink,powder_pour,shampoo_soup,mask ,LevelClick;
	/// <summary>
	/// Written by audioClipSound and read later by audioplaysound; a second call before the first
	/// delay ends overwrites it, so both plays use the later index.
	/// </summary>
	int number ; 
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void audioClipSound(int no,float delay = 0)
	{
		number = no;

		Invoke ("audioplaysound", delay);
	}

	public void audioplaysound()
	{
		// 0 plays the button sound and 1 to 8 the other clips in field order; any other index
		// plays nothing.
		if (number == 0) {
			GetComponent<AudioSource> ().PlayOneShot (buttonSound);
		} else if (number == 1) {
			GetComponent<AudioSource> ().PlayOneShot (dress_Fit);
		} else if (number == 2) {
			GetComponent<AudioSource> ().PlayOneShot (Coins_effect);
		} else if (number == 3) {
			GetComponent<AudioSource> ().PlayOneShot (tissue_rub);
		} else if (number == 4) {
			GetComponent<AudioSource> ().PlayOneShot (Juice_drink);
		} else if (number == 5) {
			GetComponent<AudioSource> ().PlayOneShot (powder_pour);
		} else if (number == 6) {
			GetComponent<AudioSource> ().PlayOneShot (shampoo_soup);
		}else if (number == 7) {
			GetComponent<AudioSource> ().PlayOneShot (mask);
		}else if (number == 8) {
			GetComponent<AudioSource> ().PlayOneShot (LevelClick);
		}

	
	}
}
