/*
 * Drives a pedal and the left leg from a UI slider in two alternating phases. OnRotateChange
 * handles each slider change. In the first phase the slider may only rise, and it sets the pedal
 * angle and a piecewise leg pose. Reaching 360 starts the second phase, where the slider may only
 * fall and only the pedal turns, until 0 starts the first phase again.
 */
using UnityEngine;
using UnityEngine.UI;

public class CyclingScript : MonoBehaviour {
	public GameObject Slider;
	public GameObject Pedal;
	/// <summary>
	/// Last accepted slider value, which is kept between calls.
	/// </summary>
	private float SliderLastValue;
	private bool RotateCycle1 =true;
	private bool RotateCycle2;
	public GameObject upperLeftLeg;
	public GameObject LowerLeftLeg;
	public GameObject upperRightLeg;
	public GameObject LowerRightLeg;
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {

	}
	public void OnRotateChange()
	{
		// Restoring SliderLastValue undoes a move against the current phase, so phase one only
		// rises and phase two only falls.
		if(RotateCycle1)
		{
			if(SliderLastValue > Slider.GetComponent<Slider>().value)
			{
				Slider.GetComponent<Slider>().value = SliderLastValue;
			}
		}
		else if(RotateCycle2)
		{
			if(SliderLastValue < Slider.GetComponent<Slider>().value)
			{
				Slider.GetComponent<Slider>().value = SliderLastValue;
			}

		}

		if(RotateCycle1)
		{
			SliderLastValue = Slider.GetComponent<Slider>().value;
			Pedal.transform.localEulerAngles = new Vector3(0,0,(SliderLastValue));

			if(Slider.GetComponent<Slider>().value <= 180)
			{
				// For 0 to 90 the thigh turns by a third of the value and the shin backwards; at
				// 60 this gives 19.8 and -27 degrees.
				if(SliderLastValue <= 90)
				{
					upperLeftLeg.transform.localEulerAngles = new Vector3(0,0,(SliderLastValue * 0.33f));
					LowerLeftLeg.transform.localEulerAngles = new Vector3(0,0,(SliderLastValue * -0.45f));
					// Exact quarter ends get fixed poses: at 90 the formula gives 29.7 and -40.5,
					// replaced by 30 and 320 (that is, -40).
					if(SliderLastValue == 90)
					{
						upperLeftLeg.transform.localEulerAngles = new Vector3(0,0,30f);
						LowerLeftLeg.transform.localEulerAngles = new Vector3(0,0,320f);

					}
				}
				else
				{
					// This continues from the 90 pose: at 150 the thigh is 60 * -0.33 + 30 = 10.2
					// and the shin is 60 * 0.75 + 320 = 365, shown as 5.
					upperLeftLeg.transform.localEulerAngles = new Vector3(0,0,((SliderLastValue - 90) * -0.33f + 30));
					LowerLeftLeg.transform.localEulerAngles = new Vector3(0,0,((SliderLastValue - 90) * 0.75f + 320));
					if(SliderLastValue == 180)
					{
						upperLeftLeg.transform.localEulerAngles = new Vector3(0,0,0);
						LowerLeftLeg.transform.localEulerAngles = new Vector3(0,0,30);
					}
				}
			}
			else if(Slider.GetComponent<Slider>().value <= 360)
			{
				if(SliderLastValue <= 270)
				{
					upperLeftLeg.transform.localEulerAngles = new Vector3(0,0,((SliderLastValue - 180f) * -0.33f));
					LowerLeftLeg.transform.localEulerAngles = new Vector3(0,0,((SliderLastValue - 180f) * 0.15f + 30f));
					if(SliderLastValue ==270)
					{
						upperLeftLeg.transform.localEulerAngles = new Vector3(0,0,340f);
						LowerLeftLeg.transform.localEulerAngles = new Vector3(0,0,30f);
					}
				}
				else
				{
					upperLeftLeg.transform.localEulerAngles = new Vector3(0,0,((SliderLastValue - 270f) * 0.33f + 340f));
					LowerLeftLeg.transform.localEulerAngles = new Vector3(0,0,((SliderLastValue - 270f) * -0.75f + 30f));
				}
			}

			if( Slider.GetComponent<Slider>().value == 360f)
			{
				upperLeftLeg.transform.localEulerAngles = new Vector3(0,0,0f);
				LowerLeftLeg.transform.localEulerAngles = new Vector3(0,0,0f);
			
				RotateCycle1 = false;
				RotateCycle2 = true;
			}
		}

		else if(RotateCycle2)
		{
			SliderLastValue = Slider.GetComponent<Slider>().value;
			// As the value falls from 360 to 0, the angle rises from 0 to 360, so the pedal keeps
			// turning the same way as in phase one.
			Pedal.transform.localEulerAngles = new Vector3(0,0,(360-SliderLastValue));
			if(Slider.GetComponent<Slider>().value == 0)
			{
				upperLeftLeg.transform.localEulerAngles = new Vector3(0,0,0);
				LowerLeftLeg.transform.localEulerAngles = new Vector3(0,0,0);
				RotateCycle1 = true;
				RotateCycle2 = false;
			}
		}

	}
}
