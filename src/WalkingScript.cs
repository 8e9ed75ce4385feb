/*
 * Animates a jointed figure in two ways: a button starts a walk cycle that repeats on a timer, and
 * a UI slider poses the limbs directly from its value. The timed path runs RunningAnimButton, then
 * repeateRunAnim through InvokeRepeating, then the RunAnim coroutine, which adds, configures and
 * destroys TweenRotation components on the thighs and legs in fixed steps. The slider path is
 * OnChange, which lets the value move in one direction at a time, turns at 10 and 0, and
 * alternates the leading leg through flags kept between calls. setTime is shared by every tween
 * and shrinks with each setTimeFunction call.
 */
using UnityEngine;
using System.Collections;

public class WalkingScript : MonoBehaviour
{
	/// <summary>
	/// Must carry a UnityEngine.UI.Slider; OnChange both reads and writes its value.
	/// </summary>
	public GameObject Slider;
	public GameObject LeftThigh;
	public GameObject RightThigh;
	public GameObject LeftLeg;
	public GameObject RightLeg;

	/// <summary>
	/// The shoes, hands and Body are posed only by OnChange; RunAnim moves only the thighs and
	/// legs.
	/// </summary>
	public GameObject shoes1;
	public GameObject shoes2;
	public GameObject LeftHand;
	public GameObject RightHand;
	public GameObject Body;



	/// <summary>
	/// Last accepted slider value, starting at 0; OnChange uses it both to reject moves in the
	/// wrong direction and to compute every angle.
	/// </summary>
	float SliderLastValue;
	/// <summary>
	/// RotateUp and RotateDown give the direction the slider may move; OnChange always sets them as
	/// opposites, and up comes first.
	/// </summary>
	bool RotateDown;
	/// <summary>
	/// RotateLeftThigh and RotateRightThigh pick which leg leads the slider pose; OnChange swaps
	/// them each time the value returns to 0, starting with the left.
	/// </summary>
	bool RotateRightThigh;
	bool RotateUp =true;
	bool RotateLeftThigh =true;
	/// <summary>
	/// Duration in seconds of every tween RunAnim creates; it is read as each tween is set up, so a
	/// change reaches later steps, not tweens already configured.
	/// </summary>
	float setTime=0.3f;


	void Start ()
		{

		}

		void Update ()
		{
		}

	public void setTimeFunction(){
		// Each call shortens tweens by 5%: 0.3, 0.285, 0.27075 and so on. The waits in RunAnim
		// stay fixed at 0.3 and 0.1 seconds, so only tween speed changes, not step timing.
		setTime = setTime * 0.95f;
	}

	public void RunningAnimButton(RectTransform image){

		// Disables the Button on the passed object so that button can't start a second repeating
		// schedule while it stays disabled.
		image.GetComponent<UnityEngine.UI.Button> ().interactable = false;
			// First cycle after 0.3 s, then every 3 s. One RunAnim cycle waits 0.3 s seven times
			// and 0.1 s five times, 2.6 s in all, so each cycle finishes before the next begins.
			InvokeRepeating ("repeateRunAnim",0.3f,3f);
	}

	void repeateRunAnim(){
		// Starts the coroutine by name; the string has to match RunAnim exactly.
		StartCoroutine ("RunAnim");
	}

	/// <summary>
	/// Plays one walk cycle as a chain of steps: add a TweenRotation to each moving joint, set its
	/// z from/to and setTime, wait 0.3 s, destroy it, then usually pause 0.1 s. Every joint ends at
	/// its starting angle mod 360 (LeftThigh 360, 320, 340, 385, 360; RightLeg 0, 30, 60, 30, 0,
	/// 30, 0), so the next repeat starts without a jump.
	/// </summary>
	IEnumerator RunAnim(){

		yield return new WaitForSeconds (0);
		// A joint must hold no TweenRotation when a new one is added, because GetComponent returns
		// the first one found and the settings would land on the old tween.
		LeftThigh.AddComponent<TweenRotation> ();
		LeftThigh.GetComponent<TweenRotation> ().from = new Vector3 (0, 0, 360f);
		LeftThigh.GetComponent<TweenRotation> ().to = new Vector3 (0, 0, 320f);
		LeftThigh.GetComponent<TweenRotation> ().duration = setTime;

		RightThigh.AddComponent<TweenRotation> ();
		RightThigh.GetComponent<TweenRotation> ().from = new Vector3 (0, 0, 0);
		RightThigh.GetComponent<TweenRotation> ().to = new Vector3 (0, 0, 40);
		RightThigh.GetComponent<TweenRotation> ().duration = setTime;

		RightLeg.AddComponent<TweenRotation> ();
		RightLeg.GetComponent<TweenRotation> ().from = new Vector3 (0, 0, 0);
		RightLeg.GetComponent<TweenRotation> ().to = new Vector3 (0, 0, 30);
		RightLeg.GetComponent<TweenRotation> ().duration = setTime;

		yield return new WaitForSeconds (0.3f);
		// Destroy takes effect at the end of the frame; the 0.1 s wait that follows lets these
		// components go before the same joints get new ones.
		Destroy (LeftThigh.GetComponent<TweenRotation> ());
		Destroy (RightThigh.GetComponent<TweenRotation> ());
		Destroy (RightLeg.GetComponent<TweenRotation> ());

		yield return new WaitForSeconds (0.1f);
		LeftLeg.AddComponent<TweenRotation> ();
		LeftLeg.GetComponent<TweenRotation> ().from = new Vector3 (0, 0, 0);
		LeftLeg.GetComponent<TweenRotation> ().to = new Vector3 (0, 0, 60);
		LeftLeg.GetComponent<TweenRotation> ().duration = setTime;

		RightThigh.AddComponent<TweenRotation> ();
		RightThigh.GetComponent<TweenRotation> ().from = new Vector3 (0, 0, 40);
		RightThigh.GetComponent<TweenRotation> ().to = new Vector3 (0, 0, 20);
		RightThigh.GetComponent<TweenRotation> ().duration = setTime;

		RightLeg.AddComponent<TweenRotation> ();
		RightLeg.GetComponent<TweenRotation> ().from = new Vector3 (0, 0, 30);
		RightLeg.GetComponent<TweenRotation> ().to = new Vector3 (0, 0, 60);
		RightLeg.GetComponent<TweenRotation> ().duration = setTime;

		yield return new WaitForSeconds (0.3f);
		Destroy (LeftLeg.GetComponent<TweenRotation> ());
		Destroy (RightThigh.GetComponent<TweenRotation> ());
		Destroy (RightLeg.GetComponent<TweenRotation> ());

		yield return new WaitForSeconds (0.1f);
		LeftThigh.AddComponent<TweenRotation> ();
		LeftThigh.GetComponent<TweenRotation> ().from = new Vector3 (0, 0, 320);
		LeftThigh.GetComponent<TweenRotation> ().to = new Vector3 (0, 0, 340f);
		LeftThigh.GetComponent<TweenRotation> ().duration = setTime;

		RightThigh.AddComponent<TweenRotation> ();
		RightThigh.GetComponent<TweenRotation> ().from = new Vector3 (0, 0, 20);
		RightThigh.GetComponent<TweenRotation> ().to = new Vector3 (0, 0, 0);
		RightThigh.GetComponent<TweenRotation> ().duration = setTime;

		yield return new WaitForSeconds (0.3f);
		Destroy (LeftThigh.GetComponent<TweenRotation> ());
		Destroy (RightThigh.GetComponent<TweenRotation> ());

		// No pause here: LeftLeg and RightLeg lost their tweens in earlier steps, so adding right
		// away finds no leftover component.
		LeftLeg.AddComponent<TweenRotation> ();
		LeftLeg.GetComponent<TweenRotation> ().from = new Vector3 (0, 0, 60);
		LeftLeg.GetComponent<TweenRotation> ().to = new Vector3 (0, 0, 30);
		LeftLeg.GetComponent<TweenRotation> ().duration = setTime;


		RightLeg.AddComponent<TweenRotation> ();
		RightLeg.GetComponent<TweenRotation> ().from = new Vector3 (0, 0, 60);
		RightLeg.GetComponent<TweenRotation> ().to = new Vector3 (0, 0, 30);
		RightLeg.GetComponent<TweenRotation> ().duration = setTime;

		yield return new WaitForSeconds (0.3f);
		Destroy (LeftLeg.GetComponent<TweenRotation> ());
		Destroy (RightLeg.GetComponent<TweenRotation> ());

		yield return new WaitForSeconds (0.1f);
		LeftThigh.AddComponent<TweenRotation> ();
		LeftThigh.GetComponent<TweenRotation> ().from = new Vector3 (0, 0, 340);
		// 385 is 25 degrees past a full turn; keeping it above 360 makes the value grow steadily
		// from 340 instead of dropping to 25.
		LeftThigh.GetComponent<TweenRotation> ().to = new Vector3 (0, 0, 385f);
		LeftThigh.GetComponent<TweenRotation> ().duration = setTime;

		RightLeg.AddComponent<TweenRotation> ();
		RightLeg.GetComponent<TweenRotation> ().from = new Vector3 (0, 0, 30);
		RightLeg.GetComponent<TweenRotation> ().to = new Vector3 (0, 0, 0);
		RightLeg.GetComponent<TweenRotation> ().duration = setTime;

		RightThigh.AddComponent<TweenRotation> ();
		// RightThigh restarts at 360, the same pose as the 0 it just reached, so its swing to 335
		// is written as a decrease.
		RightThigh.GetComponent<TweenRotation> ().from = new Vector3 (0, 0, 360f);
		RightThigh.GetComponent<TweenRotation> ().to = new Vector3 (0, 0, 335);
		RightThigh.GetComponent<TweenRotation> ().duration = setTime;


		yield return new WaitForSeconds (0.3f);
		Destroy (RightLeg.GetComponent<TweenRotation> ());
		Destroy (LeftThigh.GetComponent<TweenRotation> ());
		Destroy (RightThigh.GetComponent<TweenRotation> ());

		yield return new WaitForSeconds (0.1f);
		RightLeg.AddComponent<TweenRotation> ();
		RightLeg.GetComponent<TweenRotation> ().from = new Vector3 (0, 0, 0);
		RightLeg.GetComponent<TweenRotation> ().to = new Vector3 (0, 0, 30);
		RightLeg.GetComponent<TweenRotation> ().duration = setTime;

		yield return new WaitForSeconds (0.3f);
		Destroy (RightLeg.GetComponent<TweenRotation> ());

		yield return new WaitForSeconds (0.1f);
		RightLeg.AddComponent<TweenRotation> ();
		RightLeg.GetComponent<TweenRotation> ().from = new Vector3 (0, 0, 30);
		RightLeg.GetComponent<TweenRotation> ().to = new Vector3 (0, 0, 0);
		RightLeg.GetComponent<TweenRotation> ().duration = setTime;

		RightThigh.AddComponent<TweenRotation> ();
		RightThigh.GetComponent<TweenRotation> ().from = new Vector3 (0, 0, 335);
		RightThigh.GetComponent<TweenRotation> ().to = new Vector3 (0, 0, 360);
		RightThigh.GetComponent<TweenRotation> ().duration = setTime;


		// The last step brings all four joints back to their start pose together.
		LeftThigh.AddComponent<TweenRotation> ();
		LeftThigh.GetComponent<TweenRotation> ().from = new Vector3 (0, 0, 385);
		LeftThigh.GetComponent<TweenRotation> ().to = new Vector3 (0, 0, 360f);
		LeftThigh.GetComponent<TweenRotation> ().duration = setTime;

		LeftLeg.AddComponent<TweenRotation> ();
		LeftLeg.GetComponent<TweenRotation> ().from = new Vector3 (0, 0, 30);
		LeftLeg.GetComponent<TweenRotation> ().to = new Vector3 (0, 0, 0);
		LeftLeg.GetComponent<TweenRotation> ().duration = setTime;



		yield return new WaitForSeconds (0.3f);
		Destroy (RightLeg.GetComponent<TweenRotation> ());
		Destroy (LeftThigh.GetComponent<TweenRotation> ());
		Destroy (RightThigh.GetComponent<TweenRotation> ());
		Destroy (LeftLeg.GetComponent<TweenRotation> ());
	}



	/// <summary>
	/// Slider change handler. The value drives the pose within a stroke: up from 0 to 10, then down
	/// to 0, with the leading leg swapping after each up-and-down pair, so four strokes make a full
	/// stride.
	/// </summary>
	public void OnChange ()
		{
		// Pushes the slider back to SliderLastValue when it moves the wrong way for the current
		// direction. Writing value can raise the change event again; on that pass the value equals
		// SliderLastValue, so the pose branches below do nothing.
		if (RotateUp == true) {
			if (SliderLastValue > Slider.GetComponent<UnityEngine.UI.Slider> ().value) {
				Slider.GetComponent<UnityEngine.UI.Slider> ().value = SliderLastValue;
			}
		} else if (RotateDown == true && SliderLastValue < Slider.GetComponent<UnityEngine.UI.Slider> ().value) {
			Slider.GetComponent<UnityEngine.UI.Slider> ().value = SliderLastValue;
		}


		// Left-leading pose. Angles are fixed multiples of SliderLastValue; at 5 they are
		// LeftThigh -10, LeftLeg 20, RightThigh 5, RightLeg 10, LeftHand 10, RightHand -10, Body
		// 0.5. A value equal to the last one matches neither branch.
		if (RotateLeftThigh == true) {
			if (SliderLastValue < Slider.GetComponent<UnityEngine.UI.Slider> ().value && RotateUp == true) {
				SliderLastValue = Slider.GetComponent<UnityEngine.UI.Slider> ().value;
				LeftThigh.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * -2);
				LeftLeg.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * 4);
				shoes1.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * -2);
				RightThigh.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue *1);
				RightLeg.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * 2);
				shoes2.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * -2);
				LeftHand.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * 2);
				RightHand.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * -2);
				Body.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * 0.1f);
				// Exact equality: the turn only happens if the value lands on 10. Then only
				// downward moves are accepted and the three arrow objects are flipped vertically;
				// GameObject.Find looks them up by name each time and finds only active objects.
				if (Slider.GetComponent<UnityEngine.UI.Slider> ().value == 10) {
					RotateDown = true;
					RotateUp = false;
					GameObject.Find ("arrow1").transform.localScale = new Vector2 (1f, -1f);
					GameObject.Find ("arrow2").transform.localScale = new Vector2 (1f, -1f);
					GameObject.Find ("arrow3").transform.localScale = new Vector2 (1f, -1f);
				}
			} else if (SliderLastValue > Slider.GetComponent<UnityEngine.UI.Slider> ().value && RotateDown == true) {
				SliderLastValue = Slider.GetComponent<UnityEngine.UI.Slider> ().value;
				LeftThigh.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * -2);
				LeftLeg.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * 4);
				shoes1.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * -2);
				RightThigh.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue *1);
				RightLeg.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * 2);
				shoes2.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * -2);
				LeftHand.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * 2);
				RightHand.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * -2);
				Body.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue *0.1f);
				// Back at 0, direction resets to up and the right leg takes the lead for the next
				// stroke, with the arrows restored.
				if (Slider.GetComponent<UnityEngine.UI.Slider> ().value == 0) {
					RotateDown = false;
					RotateUp = true;
					RotateLeftThigh = false;
					RotateRightThigh = true;
					GameObject.Find ("arrow1").transform.localScale = new Vector2 (1f, 1f);
					GameObject.Find ("arrow2").transform.localScale = new Vector2 (1f, 1f);
					GameObject.Find ("arrow3").transform.localScale = new Vector2 (1f, 1f);
				}
			}



		} else if (RotateRightThigh == true) {
			// Mirror of the left-leading pose: thigh and leg multipliers and hand signs swap sides
			// while the shoes and Body keep theirs; at 5, RightThigh is -10 and LeftHand -10.
			if (SliderLastValue < Slider.GetComponent<UnityEngine.UI.Slider> ().value && RotateUp == true) {
				SliderLastValue = Slider.GetComponent<UnityEngine.UI.Slider> ().value;
				RightThigh.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * -2);
				RightLeg.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * 4);
				shoes2.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * -2);
				LeftThigh.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * 1);
				LeftLeg.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * 2);
				shoes1.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * -2);
				LeftHand.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * -2);
				RightHand.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * 2);
				Body.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * 0.1f);

				if (Slider.GetComponent<UnityEngine.UI.Slider> ().value == 10) {
					RotateDown = true;
					RotateUp = false;
					GameObject.Find ("arrow1").transform.localScale = new Vector2 (1f, -1f);
					GameObject.Find ("arrow2").transform.localScale = new Vector2 (1f, -1f);
					GameObject.Find ("arrow3").transform.localScale = new Vector2 (1f, -1f);
				}
			} else if (SliderLastValue > Slider.GetComponent<UnityEngine.UI.Slider> ().value && RotateDown == true) {
				SliderLastValue = Slider.GetComponent<UnityEngine.UI.Slider> ().value;
				RightThigh.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * -2);
				RightLeg.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * 4);
				shoes2.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * -2);
				LeftThigh.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * 1);
				LeftLeg.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * 2);
				shoes1.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * -2);
				LeftHand.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * -2);
				RightHand.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * 2);
				Body.transform.localEulerAngles = new Vector3 (0, 0, SliderLastValue * 0.1f);
				// Back at 0 the lead returns to the left leg, closing the four-stroke cycle.
				if (Slider.GetComponent<UnityEngine.UI.Slider> ().value == 0) {
					RotateDown = false;
					RotateUp = true;
					RotateLeftThigh = true;
					RotateRightThigh = false;
					GameObject.Find ("arrow1").transform.localScale = new Vector2 (1f, 1f);
					GameObject.Find ("arrow2").transform.localScale = new Vector2 (1f, 1f);
					GameObject.Find ("arrow3").transform.localScale = new Vector2 (1f, 1f);
				}
			}



		}
	}


	}
