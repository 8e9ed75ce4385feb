/*
 * Checks the music toggle, the settings slide-out and the Home or Back button on every scene
 * script listed in Scripts. Scene builds a minimal scene around one script type, wires the three
 * shared buttons to the script through SendMessage, and runs one frame so the script's Start runs
 * before any click. Click invokes a button and advances one frame. The tests then check the sound
 * button's sprite, the stored Music preference, the button positions over time and the scene that
 * gets loaded.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The music toggle, the settings slide-out and Home / Back, which ten scene scripts each carry
/// their own copy of.
/// </summary>
public class SharedButtonsTests : SceneTest {

	/// <summary>
	/// What each script's Start finds: the shared objects, the fade and the body parts, character
	/// buttons and popup its scene holds. The script sits on the object named "GameObject".
	/// </summary>
	static void Scene (Type type, string home) {
		SharedObjects ();
		// Every name gets an Image, a Text, a Button and a disabled TweenPosition, so the lookups
		// each script's Start makes by name find these objects with these components.
		foreach (string part in ("Body Face Legs Legs1 Legs2 UpperLeftArm UpperRightArm LowerLeftHand LowerRightHand LeftHand RightHand " +
			"Shin1 Shin2 Shoes1 Shoes2 Thigh1 Thigh2 LeftThigh RightThigh UpperArm1 UpperArm2 ForArm1 ForArm2 CharButton1 CharButton2 popup").Split (' '))
			Tween<TweenPosition> (Make (part, typeof(Image), typeof(Text), typeof(Button)));
		GameObject go = Make ("GameObject", type);
		(type.GetField ("FadeObj") ?? type.GetField ("FadeObject")).SetValue (go.GetComponent<MonoBehaviour> (), Fade (() => { }));
		Transform sound = GameObject.Find ("SoundButton").transform;
		// Both buttons start at (260, 400), and the settings test measures its slide from that y.
		sound.localPosition = GameObject.Find ("HomeButton").transform.localPosition = new Vector3 (260, 400, 0);
		sound.GetComponent<Button> ().onClick.AddListener (() => go.SendMessage ("musicButton", sound));
		GameObject.Find ("SettingButton").GetComponent<Button> ().onClick.AddListener (() => go.SendMessage ("settingBtnClick"));
		// The Home button calls the method named in the row's second column, for example
		// HomeClicked for FinalScript and BackButton for CharacterSelection.
		GameObject.Find ("HomeButton").GetComponent<Button> ().onClick.AddListener (() => go.SendMessage (home));
		Engine.Frame ();
	}

	static void Click (string button) {
		GameObject.Find (button).GetComponent<Button> ().onClick.Invoke ();
		Engine.Frame ();
	}

	static float Y (string name) {
		return GameObject.Find (name).transform.localPosition.y;
	}

	/// <summary>
	/// Each row holds the script type, the method the Home button sends, and the scene that method
	/// is expected to load.
	/// </summary>
	public static readonly TheoryData<Type, string, string> Scripts = new TheoryData<Type, string, string> {
		{ typeof(CharacterSelection), "BackButton", "MainMenu" },
		{ typeof(StageSelect), "BackButton", "CharacterSelection" },
		{ typeof(WeightScreen), "HomeButton", "CharacterSelection" },
		{ typeof(FinalScript), "HomeClicked", "CharacterSelection" },
		{ typeof(WeightLift1), "HomeButton", "CharacterSelection" },
		{ typeof(WeightLift2), "HomeButton", "CharacterSelection" },
		{ typeof(WeightLift3), "HomeButton", "CharacterSelection" },
		{ typeof(Exercise1), "HomeButton", "CharacterSelection" },
		{ typeof(Exercise2), "HomeButton", "CharacterSelection" },
		{ typeof(Exercise3), "HomeButton", "CharacterSelection" },
		{ typeof(TouchToolSpa), "HomeButton", "CharacterSelection" },
	};

	/// <summary>
	/// Drops the scene column, because the music test takes only the type and the method name.
	/// </summary>
	public static System.Collections.Generic.IEnumerable<object[]> Types () {
		foreach (object[] row in Scripts)
			yield return new[] { row[0], row[1] };
	}

	[Theory]
	[MemberData (nameof(Types))]
	public void MusicButtonTogglesTheMusicAndItsSprite (Type type, string home) {
		// With Music stored as 1, Start shows the off sprite; each click then flips the
		// preference, the playback and the sprite together, and plays the "button" clip.
		PlayerPrefs.SetInt ("Music", 1);
		Scene (type, home);
		Assert.Equal ("UI buttons/sound_off_button", SpriteOf ("SoundButton"));
		AudioSource music = GameObject.Find ("BackgroundMusic").GetComponent<AudioSource> ();
		Click ("SoundButton");
		Assert.Equal ("button", LastSound ().name);
		Assert.True (music.isPlaying);
		Assert.Equal ("UI buttons/sound_on_button", SpriteOf ("SoundButton"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Music"));
		Click ("SoundButton");
		Assert.False (music.isPlaying);
		Assert.Equal ("UI buttons/sound_off_button", SpriteOf ("SoundButton"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Music"));
	}

	[Theory]
	[MemberData (nameof(Scripts))]
	public void SettingsSlideOutAndBackThenHome (Type type, string home, string scene) {
		Scene (type, home);
		// Without a stored Music preference, the sprite starts as the on sprite.
		Assert.Equal ("UI buttons/sound_on_button", SpriteOf ("SoundButton"));
		Button setting = GameObject.Find ("SettingButton").GetComponent<Button> ();
		Click ("SettingButton");
		// The settings button stays locked while the buttons slide and unlocks when the slide
		// ends.
		Assert.False (setting.interactable);
		Engine.Run (0.2f);
		// After 0.2 s Home has reached y 300 while Sound is still at 400; by 0.6 s Sound is at
		// 200, and the TweenPosition has been removed.
		Assert.Equal ((300f, 400f), (Y ("HomeButton"), Y ("SoundButton")));
		Engine.Run (0.4f);
		Assert.Equal ((300f, 200f), (Y ("HomeButton"), Y ("SoundButton")));
		Assert.True (setting.interactable);
		Assert.Null (GameObject.Find ("SoundButton").GetComponent<TweenPosition> ());
		// A second click slides both buttons back to y 400.
		Click ("SettingButton");
		Engine.Run (0.6f);
		Assert.Equal ((400f, 400f), (Y ("HomeButton"), Y ("SoundButton")));
		Assert.True (setting.interactable);
		Assert.Null (GameObject.Find ("HomeButton").GetComponent<TweenPosition> ());
		Click ("HomeButton");
		Assert.Equal (scene, Engine.LoadedScene);
	}
}
