/*
 * Drives each workout script through its slider the way a player would. Build creates the shared
 * objects and named parts, places the script on an object named after its type, wires the slider's
 * change event to a named handler, and fills every public GameObject field by reflection. The
 * fields script and slider are set by Build and are then read by Part, Angle, Sweep and GreenBar.
 * The theory checks limb angles, progress, arrows, the coin reward and the scene load over five
 * repetitions; the facts cover cycling, walking and running.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorkoutTests : SceneTest {

	// The body parts the workouts' Start looks up by name, the arrows and the coin reward.
	static readonly string[] Parts = "Body Face Legs Legs1 Legs2 Shin1 Shin2 Shoes1 Shoes2 Thigh1 Thigh2 LeftThigh RightThigh UpperLeftArm UpperRightArm UpperArm1 UpperArm2 ForArm1 ForArm2 LowerLeftHand LowerRightHand LeftHand RightHand arrow arrow1 arrow2 arrow3 20Coins".Split (' ');

	MonoBehaviour script;
	Slider slider;

	Action Call (string method) {
		// Binds a parameterless method of the script by name; a missing method throws, so a wrong
		// handler name fails while the scene is being built.
		return (Action)Delegate.CreateDelegate (typeof(Action), script, method);
	}

	/// <summary>
	/// The scene: its parts, the slider wired to the script, each inspector field set to the
	/// object of its name and the fade's end event wired to FadeAnimFinish.
	/// </summary>
	MonoBehaviour Build (Type type, float max, string change = "OnChange") {
		SharedObjects ();
		foreach (string part in Parts)
			Make (part, typeof(Image));
		script = Make (type.Name, type).GetComponent<MonoBehaviour> ();
		slider = Make ("Slider", typeof(Slider)).GetComponent<Slider> ();
		slider.maxValue = max;
		Action onChange = Call (change);
		slider.onValueChanged.AddListener (value => onChange ());
		foreach (FieldInfo field in type.GetFields ())
			if (field.FieldType == typeof(GameObject))
				field.SetValue (script, field.Name == "FadeObject" ? Fade (Call ("FadeAnimFinish")) : GameObject.Find (field.Name) ?? Make (field.Name, typeof(Image)));
		return script;
	}

	GameObject Part (string field) {
		return (GameObject)script.GetType ().GetField (field).GetValue (script);
	}

	float Angle (string field) {
		return Part (field).transform.localEulerAngles.z;
	}

	static float Wrapped (float angle) {
		// Maps any angle into [0, 360): for example -60 % 360 is -60, adding 360 gives 300, and
		// 300 % 360 stays 300.
		return (angle % 360 + 360) % 360;
	}

	/// <summary>
	/// The player drags the slider to the value, one unit at a time.
	/// </summary>
	void Sweep (float to) {
		// Sets the slider once per step of at most one unit, so the change handler runs at every
		// unit. For example, going from 17.5 to 35 passes 18.5, 19.5 and so on up to 34.5, then
		// ends at 35.
		for (float value = slider.value; value != to; slider.value = value)
			value += Math.Clamp (to - value, -1, 1);
	}

	static void RunTo (float time) {
		// Runs the engine up to an absolute time rather than for a duration.
		Engine.Run (time - Time.time);
	}

	// Each limb's fields and angle factors, "|" between the limbs that take turns.
	[Theory]
	[InlineData (typeof(WeightLift1), 120, "WeightLift2", "LowerLeftHand -1 Body .01|LowerRightHand -1 Body .01")]
	[InlineData (typeof(WeightLift2), 80, "WeightLift3", "LowerLeftHand 1 UpperLeftHand -1.5 LowerRightHand 1 UpperRightHand -1.5 Body .01")]
	[InlineData (typeof(WeightLift3), 35, "StageSelection", "LowerLeftLeg 1 UpperLeftLeg -3 Body 3 Face -.8 LeftHand -1 LowerRightLeg 1 UpperRightLeg -3 Body2 3 RightHand -1.15")]
	[InlineData (typeof(Exercise1), 100, "Exercise2", "ThighLeg1 -1 ThighLeg2 -1 Shin1 1 Shin2 1 Body .3 UpperArm1 .5 UpperArm2 .5")]
	[InlineData (typeof(Exercise2), 80, "Exercise3", "LeftThigh 1 LeftLeg -.2 Body .01|RightThigh 1 RightLeg -.2 Body .01")]
	[InlineData (typeof(Exercise3), 85, "StageSelection", "LeftThigh -1 LeftLeg .2 Body .01|RightThigh -1 RightLeg .2 Body .01")]
	public void FiveRepetitionsPayTwentyCoinsAndLoadTheNextScene (Type type, float max, string next, string poses) {
		// The coin total starts at 30, so the reward of 20 shows as 50.
		PlayerPrefs.SetInt ("TotalCoins", 30);
		Build (type, max);
		Part ("Particles").SetActive (false);
		Engine.Run (1f);
		string[][] limbs = poses.Split ('|').Select (limb => limb.Split (' ')).ToArray ();
		// bank is the progress each stroke adds, and all strokes add up to a full bar: with two
		// limbs, bank is 0.05 and 5 × 2 × 2 = 20 strokes give 1.0.
		float mid = max / 2, bank = 0.1f / limbs.Length;
		slider.value = mid;
		float angle = Angle (limbs[0][0]);
		// A move back toward the start before an end is reached is undone: the slider returns to
		// mid and the limb keeps its angle.
		slider.value = max / 4;
		Assert.Equal (mid, slider.value);
		Assert.Equal (angle, Angle (limbs[0][0]));
		int strokes = 0;
		for (int round = 0; round < 5; round++)
			foreach (string[] limb in limbs)
				foreach (float end in new[] { max, 0 }) {
					Assert.True (slider.interactable);
					Assert.False (Part ("Particles").activeSelf);
					Sweep (mid);
					// At mid-stroke the bar holds half a stroke more than the completed strokes.
					Assert.Equal (bank * (strokes + 0.5f), GreenBar (), 0.001f);
					for (int i = 0; i < limb.Length; i += 2)
						Assert.Equal (Wrapped (float.Parse (limb[i + 1]) * mid), Angle (limb[i]), 0.01f);
					// Fields that belong only to the other limbs stay at 0; a field shared with
					// the moving limb, such as Body, is left out by Except.
					foreach (string idle in limbs.SelectMany (other => other.Where ((name, i) => i % 2 == 0)).Except (limb))
						Assert.Equal (0, Angle (idle));
					Sweep (end);
					strokes++;
					Assert.Equal (bank * strokes, GreenBar (), 0.001f);
					// The arrow's x scale flips to -1 at max and back to 1 at 0.
					Assert.Equal (end == max ? -1 : 1, GameObject.Find ("arrow").transform.localScale.x);
				}
		Assert.False (slider.interactable);
		Assert.True (Part ("Particles").activeSelf);
		// After the last stroke, the coins clip plays within 0.45 s, the coins are added at 0.5 s,
		// and the next scene loads between 1.9 and 2.0 s.
		Engine.Run (0.45f);
		Assert.Equal ("coins", LastSound ().name);
		Assert.InRange (GameObject.Find ("20Coins").GetComponent<Image> ().fadedAlpha, 0.1f, 0.9f);
		Assert.Equal (30, PlayerPrefs.GetInt ("TotalCoins"));
		Engine.Run (0.05f);
		Assert.Equal (50, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal ("50", TextOf ("TotalCoinsShow"));
		Engine.Run (1.4f);
		Assert.Null (Engine.LoadedScene);
		Engine.Run (0.1f);
		Assert.Equal (next, Engine.LoadedScene);
	}

	float GreenBar () {
		return Part ("GreenBar").GetComponent<Image> ().fillAmount;
	}

	[Fact]
	public void CyclingPosesTheLegEachQuarterAndMirrorsThePedalOnTheWayBack () {
		Build (typeof(CyclingScript), 360, "OnRotateChange");
		Engine.Frame ();
		// Each tuple gives a slider value and the upper and lower leg angles expected there.
		foreach ((float value, float upper, float lower) in new[] { (90f, 30f, 320f), (180f, 0f, 30f), (270f, 340f, 30f), (360f, 0f, 0f) }) {
			slider.value = value;
			Assert.Equal (value % 360, Angle ("Pedal"));
			Assert.Equal (upper, Angle ("upperLeftLeg"), 0.01f);
			Assert.Equal (lower, Angle ("LowerLeftLeg"), 0.01f);
			if (value == 270) {
				// A move backwards is refused, so the slider stays at 270.
				slider.value = 200;
				Assert.Equal (270, slider.value);
				Assert.Equal (270, Angle ("Pedal"));
			}
		}
		// After 360 the slider runs back and the pedal mirrors it: 300 gives 360 - 300 = 60. A
		// forward move to 330 is then refused.
		slider.value = 300;
		Assert.Equal (60, Angle ("Pedal"), 0.01f);
		slider.value = 330;
		Assert.Equal (300, slider.value);
		slider.value = 0;
		// Going back to 0 restarts the forward direction, so 45 gives a pedal angle of 45 and an
		// upper leg angle of 45 × 0.33 ≈ 14.85.
		slider.value = 45;
		Assert.Equal (45, Angle ("Pedal"));
		Assert.Equal (45 * 0.33f, Angle ("upperLeftLeg"), 0.01f);
	}

	[Fact]
	public void WalkingStepsWithTheLeftLegLeadingThenTheRight () {
		Build (typeof(WalkingScript), 10);
		Engine.Frame ();
		foreach (string lead in new[] { "Left", "Right" }) {
			string other = lead == "Left" ? "Right" : "Left";
			slider.value = 5;
			// At a value of 5, the leading thigh is at -2 × 5 = -10, which is 350; the leading leg
			// is at 4 × 5 = 20; and the other thigh is at 5.
			Assert.Equal (350, Angle (lead + "Thigh"));
			Assert.Equal (20, Angle (lead + "Leg"));
			Assert.Equal (5, Angle (other + "Thigh"));
			foreach (float end in new[] { 10f, 0f }) {
				Sweep (end);
				Assert.All (new[] { "arrow1", "arrow2", "arrow3" }, arrow => Assert.Equal (end == 10 ? -1 : 1, GameObject.Find (arrow).transform.localScale.y));
				if (end == 10) {
					// After max, a move back to 4 is accepted but 8 is refused, and the leg
					// follows at 4 × 4 = 16.
					slider.value = 4;
					slider.value = 8;
					Assert.Equal (4, slider.value);
					Assert.Equal (16, Angle (lead + "Leg"));
				}
			}
		}
	}

	[Fact]
	public void RunningLocksItsButtonAndTurnsTheLimbsEveryThreeSeconds () {
		WalkingScript walk = (WalkingScript)Build (typeof(WalkingScript), 10);
		Button run = Make ("RunButton", typeof(Button)).GetComponent<Button> ();
		// Builds the same button-to-script wiring that SharedButtonsTests.Scene makes with
		// SendMessage.
		run.onClick.AddListener (() => walk.RunningAnimButton ((RectTransform)run.transform));
		Engine.Frame ();
		run.onClick.Invoke ();
		Assert.False (run.interactable);
		float setTime = 0.3f;
		for (int cycle = 0; cycle < 3; cycle++) {
			// The cycles start at 0.3, 3.3 and 6.3 s; midway through each, the thighs swing in
			// opposite directions, and by 0.75 s both legs are at 60 and the right thigh at 20.
			float start = 0.3f + 3 * cycle;
			RunTo (start + 0.2f);
			Assert.Equal (setTime, Part ("LeftThigh").GetComponent<TweenRotation> ().duration);
			Assert.InRange (Angle ("LeftThigh"), 321, 359);
			Assert.InRange (Angle ("RightThigh"), 1, 39);
			RunTo (start + 0.75f);
			Assert.Equal (60, Angle ("LeftLeg"), 0.01f);
			Assert.Equal (60, Angle ("RightLeg"), 0.01f);
			Assert.Equal (20, Angle ("RightThigh"), 0.01f);
			RunTo (start + 2.9f);
			Assert.Equal (0, Angle ("LeftLeg"), 0.01f);
			walk.setTimeFunction ();
			// Each setTimeFunction call shortens the tween time by 5 %: 0.3, then 0.285, then
			// 0.27075.
			setTime *= 0.95f;
		}
	}
}
