/*
 * Builds the Dressing, Rest and Spa scenes for CareTests out of named objects. Scene<T> makes the
 * shared objects, the camera, the "GameObject" holder with the scene script and TouchToolSpa, and
 * the drop targets, images, hidden images and points. Trays, Hints and Bubbles add each scene's
 * trays, tweened hints and bubble children. Each scene method calls Trays before Scene, so the
 * trays exist when the scripts are attached. Spa then finds colliders by name after Scene has made
 * them. The built TouchToolSpa is kept in tool for the drag helpers.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the three care scenes as their scene files hold them: the objects the scripts find by
/// name, "GameObject" with the scene script and TouchToolSpa, the fade wired to its end method, the
/// trays (all but the first locked, grey, with a disabled pulse), the drop targets and the hints.
/// </summary>
public partial class CareTests {

	/// <summary>
	/// Set by Scene and read by Drop and the tests; each new build replaces it.
	/// </summary>
	TouchToolSpa tool;

	static GameObject[] Objects (string names, params Type[] types) {
		// Names are split on spaces with empty entries dropped, so a blank list or a trailing
		// space makes no object: "eyeClose " plus an empty hidden list yields only eyeClose.
		return names.Split (' ', StringSplitOptions.RemoveEmptyEntries).Select (name => Make (name, types)).ToArray ();
	}

	static void Hints<T> (string names) where T : UITweener {
		foreach (GameObject hint in Objects (names, typeof(Image)))
			Tween<T> (hint);
	}

	/// <summary>
	/// Each group gets count children named bubble, each starting at scale zero with a TweenScale
	/// from zero. Bubble in CareTests reads the child at index 2, so count must be at least 3.
	/// </summary>
	static void Bubbles (string names, int count) {
		foreach (GameObject group in Objects (names))
			for (int i = 0; i < count; i++) {
				GameObject bubble = Child (group, "bubble", typeof(Image));
				bubble.transform.localScale = new Vector3 ();
				Tween<TweenScale> (bubble).from = new Vector3 ();
			}
	}

	static void Trays (string open, string locked) {
		Objects (open, typeof(Image), typeof(BoxCollider2D));
		foreach (GameObject tray in Objects (locked, typeof(Image), typeof(BoxCollider2D))) {
			// Locked trays are tagged NotMove, tinted half grey and given a TweenScale; open trays
			// get only the image and collider.
			tray.tag = "NotMove";
			tray.GetComponent<Image> ().color = new Color (0.5f, 0.5f, 0.5f);
			Tween<TweenScale> (tray);
		}
	}

	static GameObject[] Characters () {
		// Both characters start inactive; the tests expect only the selected one to be found after
		// the scene opens.
		GameObject[] characters = Objects ("character1 character2", typeof(Image));
		foreach (GameObject character in characters)
			character.SetActive (false);
		return characters;
	}

	T Scene<T> (string targets, string images, string hidden, string points) where T : MonoBehaviour {
		SharedObjects ();
		Make ("Main Camera", typeof(Camera)).tag = "MainCamera";
		GameObject main = Make ("GameObject");
		T script = main.AddComponent<T> ();
		tool = main.AddComponent<TouchToolSpa> ();
		// The script type is checked when the fade ends: the Spa script finishes through
		// FadeAnimFinishSpaFinal, the others through FadeAnimFinish.
		tool.FadeObj = Fade (() => { if (script is SpaScript) tool.FadeAnimFinishSpaFinal (); else tool.FadeAnimFinish (); });
		tool.Particles = Make ("Particles", typeof(ParticleSystem));
		Objects (targets, typeof(BoxCollider2D), typeof(CollisionDetectSpa));
		Objects ("20Coins " + images, typeof(Image));
		// eyeClose is always among the hidden images, so every care scene starts with its eyes
		// open.
		foreach (GameObject image in Objects ("eyeClose " + hidden, typeof(Image)))
			image.GetComponent<Image> ().enabled = false;
		Objects (points);
		return script;
	}

	void Dressing () {
		Trays ("trayUpper", "trayLower trayShoes");
		Scene<DressingScript> ("upperCollider lowerCollider shoesCollider", "body legs shoes", "", "forearm hand face UpperDressPoint LowerDressPoint ShoesPoint").Characters = Characters ();
	}

	void Rest () {
		Trays ("trayTissue movingTissue movingTowelRest", "trayTowelRest trayJuice trayChoco");
		Scene<RestSceneScript> ("faceWaterCollider bodyWaterCollider juiceCollider chocoCollider", "faceWater bodyWater", "juiceSipping mouthOpen", "JuicePoint ChoclatePoint").Characters = Characters ();
		Hints<TweenPosition> ("ArrowHint ArrowHint2 ArrowHint3");
		Make ("EatingEffect", typeof(AudioSource));
	}

	void Spa () {
		Trays ("trayWater waterSpoon trayTowel", "trayShampoo traySoap trayMask shower");
		Child (GameObject.Find ("trayMask"), "maskBrush", typeof(Image), typeof(BoxCollider2D));
		Child (GameObject.Find ("waterSpoon"), "pour", typeof(ParticleSystem));
		Child (GameObject.Find ("shower"), "spray", typeof(ParticleSystem));
		Scene<SpaScript> ("waterCollider shampooCollider1 shampooCollider2 shampooCollider3 soapCollider1 soapCollider2 soapCollider3 maskCollider1 maskCollider2 maskCollider3 maskCollider4 maskCollider5 towelCollider",
			"water", "smile towel", "trayWaterPoint trayShampooPoint traySoapPoint trayMaskPoint trayTowelPoint").Characters = Characters ();
		// The first pass makes the Mask parent and later passes reuse it through Find, so mask1 to
		// mask5 share one parent; all five mask colliders start disabled.
		for (int i = 1; i <= 5; i++) {
			GameObject.Find ("maskCollider" + i).GetComponent<BoxCollider2D> ().enabled = false;
			Child (GameObject.Find ("Mask") ?? Make ("Mask"), "mask" + i, typeof(Image));
		}
		GameObject.Find ("waterCollider").transform.localPosition = new Vector3 (100, 200);
		Hints<TweenPosition> ("HandHint ArrowHint1 ArrowHint2 ArrowHint3");
		Hints<TweenRotation> ("CircleHint1 CircleHint2 CircleHint3 CircleHint4 CircleHint5");
		// shampoo1 gets four bubbles and the other groups three, each at least the three that
		// Bubble needs.
		Bubbles ("shampoo1", 4);
		Bubbles ("shampoo2 shampoo3 Soap1 Soap2 Soap3", 3);
		Make ("ShowerSound", typeof(AudioSource));
	}
}
