/*
 * Tests the character selection, stage selection, weigh-in and final screens, each built in code
 * from SharedObjects, Make, Child, Tween and Fade with its button listeners wired by hand. Press
 * fails when a button is not interactable, so a test can't press a locked button by accident.
 * Results are read from PlayerPrefs keys, StaticVariables, AdLog lines, the last sound and
 * Engine.LoadedScene, while Engine.Run and Engine.Frame move time forward.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest {

	static Button ButtonOf (string name) {
		return GameObject.Find (name).GetComponent<Button> ();
	}

	/// <summary>
	/// A player can press only an interactable button.
	/// </summary>
	static void Press (string name) {
		// Fails with the button's name when it is locked, then clicks it and runs one frame so the
		// press takes effect.
		Assert.True (ButtonOf (name).interactable, name + " is locked");
		ButtonOf (name).onClick.Invoke ();
		Engine.Frame ();
	}

	/// <summary>
	/// SoundButton is looked up, not made, so it has to exist once SharedObjects has run. One frame
	/// runs before the helper returns the scene.
	/// </summary>
	static CharacterSelection CharacterSelectionScene () {
		SharedObjects ();
		CharacterSelection menu = Make ("CharacterSelection").AddComponent<CharacterSelection> ();
		menu.FadeObj = Fade (menu.FadeAnimFinish);
		Tween<TweenPosition> (Make ("CharButton1", typeof(Button))).GetComponent<Button> ().onClick.AddListener (() => menu.SelectedCharacter (1));
		Tween<TweenPosition> (Make ("CharButton2", typeof(Button))).GetComponent<Button> ().interactable = false;
		Make ("LockButton", typeof(Button)).GetComponent<Button> ().onClick.AddListener (menu.Character2LockButton);
		Make ("BackButton", typeof(Button)).GetComponent<Button> ().onClick.AddListener (menu.BackButton);
		Make ("Sparkle Rising", typeof(ParticleSystem));
		RectTransform sound = (RectTransform)GameObject.Find ("SoundButton").transform;
		sound.GetComponent<Button> ().onClick.AddListener (() => menu.musicButton (sound));
		Engine.Frame ();
		return menu;
	}

	/// <summary>
	/// The largest scale the button reaches in the next frames.
	/// </summary>
	static float Pulse (Transform button, int frames) {
		// Starts at 0 and samples the scale before each frame, so it assumes a positive scale; 15
		// frames are enough to catch the 1.1 peak after a character press.
		float largest = 0;
		for (int i = 0; i < frames; i++, Engine.Frame ())
			largest = System.Math.Max (largest, button.localScale.x);
		return largest;
	}

	[Fact]
	public void AnyMusicValueOtherThan0CountsAsOff () {
		// A Music value of 2 counts as off: the button starts with no sprite, and a press turns
		// the music on, shows the on sprite and stores 0.
		PlayerPrefs.SetInt ("Music", 2);
		CharacterSelectionScene ();
		Assert.Null (SpriteOf ("SoundButton"));
		Press ("SoundButton");
		Assert.True (GameObject.Find ("BackgroundMusic").GetComponent<AudioSource> ().isPlaying);
		Assert.Equal ("UI buttons/sound_on_button", SpriteOf ("SoundButton"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Music"));
	}

	[Fact]
	public void CharacterSelectionOpensWithCoinsUnlockTweensAndAnAdRequest () {
		PlayerPrefs.SetInt ("TotalCoins", 5);
		PlayerPrefs.SetInt ("Char2UnLock", 1);
		CharacterSelectionScene ();
		Assert.Equal ("05", TextOf ("TotalCoinsShow"));
		Assert.Null (GameObject.Find ("LockButton"));
		Assert.True (ButtonOf ("CharButton2").interactable);
		// Opening requests one interstitial, and both button tweens start between the first frame
		// and 0.2 s.
		Assert.Equal (new[] { "AdMob interstitial requested for YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID" }, AdLog.lines);
		Assert.False (GameObject.Find ("CharButton1").GetComponent<TweenPosition> ().enabled);
		Engine.Run (0.2f);
		Assert.True (GameObject.Find ("CharButton1").GetComponent<TweenPosition> ().enabled);
		Assert.True (GameObject.Find ("CharButton2").GetComponent<TweenPosition> ().enabled);
	}

	[Theory]
	[InlineData (450, true, 150, "150")]
	[InlineData (300, true, 0, "00")]
	[InlineData (299, false, 299, "299")]
	public void UnlockingCharacter2Costs300Coins (int coins, bool unlocked, int left, string shown) {
		// Unlocking costs 300 coins: 450 leaves 150, exactly 300 leaves 0, shown padded as 00, and
		// 299 is too few, so nothing changes and the lock stays.
		PlayerPrefs.SetInt ("TotalCoins", coins);
		CharacterSelectionScene ();
		Press ("LockButton");
		Assert.Equal ("button", LastSound ().name);
		Assert.Equal (unlocked, GameObject.Find ("LockButton") == null);
		Assert.Equal (unlocked, ButtonOf ("CharButton2").interactable);
		Assert.Equal (unlocked ? 1 : 0, PlayerPrefs.GetInt ("Char2UnLock"));
		Assert.Equal (left, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (shown, TextOf ("TotalCoinsShow"));
	}

	[Fact]
	public void SelectingACharacterPulsesFadesShowsTheAdAndLoadsStageSelection () {
		StaticVariables.characterSelect = 2;
		CharacterSelection menu = CharacterSelectionScene ();
		Engine.Run (1f);
		Transform button = GameObject.Find ("CharButton1").transform;
		Press ("CharButton1");
		// Selecting character 1 replaces the preset 2 at once. The button then swells to 1.1 and
		// is back at 1 after 0.2 s, and the fade shows between 0.2 s and 0.3 s.
		Assert.Equal (1, StaticVariables.characterSelect);
		Assert.Equal (1.1f, Pulse (button, 15), 3);
		Engine.Run (0.2f);
		Assert.Equal (1f, button.localScale.x, 3);
		Assert.False (menu.FadeObj.activeSelf);
		Engine.Run (0.1f);
		Assert.True (menu.FadeObj.activeSelf);
		Engine.Run (0.5f);
		Assert.Equal ("StageSelection", Engine.LoadedScene);
		// The third word of each ad line reads requested, shown, requested: the ad is shown on the
		// way out and a new request follows.
		Assert.Equal (new[] { "requested", "shown", "requested" }, AdLog.lines.Select (line => line.Split (' ')[2]));
	}

	[Fact]
	public void BackButtonDropsTheKeptObjectsAndLoadsMainMenu () {
		CharacterSelectionScene ();
		foreach (string kept in new[] { "BackgroundMusic", "AppTrackerAndroid", "Chartboost" })
			Object.DontDestroyOnLoad (GameObject.Find (kept) ?? Make (kept));
		Press ("BackButton");
		Assert.Equal ("MainMenu", Engine.LoadedScene);
		Assert.Null (GameObject.Find ("BackgroundMusic"));
		Assert.Null (GameObject.Find ("AppTrackerAndroid"));
		Assert.Null (GameObject.Find ("Chartboost"));
	}

	static StageSelect StageScene () {
		SharedObjects ();
		StageSelect stages = Make ("StageSelect").AddComponent<StageSelect> ();
		stages.FadeObj = Fade (stages.FadeAnimFinish);
		Make ("Particles", typeof(ParticleSystem));
		for (int n = 1; n <= 5; n++) {
			// Copying n into stage gives each listener its own number. Capturing n directly would
			// hand every listener the value left after the loop, 6.
			int stage = n;
			GameObject button = Make ("Button" + n, typeof(Button));
			// Positions 100 apart per stage let the test check that the particles move to the
			// pressed button.
			button.transform.localPosition = new Vector3 (100 * n, -50, 0);
			button.GetComponent<Button> ().onClick.AddListener (() => stages.SelectedStage (stage));
		}
		// Stage 5 and day 2 start locked; the tests expect the scene script to unlock them from
		// PlayerPrefs.
		ButtonOf ("Button5").interactable = false;
		Child (GameObject.Find ("Button5"), "Lock", typeof(Image));
		Make ("LockLevel5Button", typeof(Button)).GetComponent<Button> ().onClick.AddListener (stages.LockLevel5Button);
		stages.WorkOutSelectScreen = Make ("WorkOutSelectScreen");
		Child (stages.WorkOutSelectScreen, "Day1", typeof(Button)).GetComponent<Button> ().onClick.AddListener (() => stages.WorkOutButtonPress (1));
		Child (stages.WorkOutSelectScreen, "Day2", typeof(Button)).GetComponent<Button> ().onClick.AddListener (() => stages.WorkOutButtonPress (2));
		Child (stages.WorkOutSelectScreen, "Day2LockButton", typeof(Image), typeof(Button)).GetComponent<Button> ().onClick.AddListener (stages.Day2LockButton);
		ButtonOf ("Day2").interactable = false;
		// Both overlay screens start inactive; stage 2 and the lock buttons open them.
		stages.WorkOutSelectScreen.SetActive (false);
		stages.LockScreen = Make ("LockScreen");
		Child (stages.LockScreen, "UnlockButton", typeof(Button)).GetComponent<Button> ().onClick.AddListener (stages.UnlockButton);
		stages.LockScreen.SetActive (false);
		return stages;
	}

	static bool Unlocked (string lockImage, string button) {
		// Asserts that the lock image shows exactly when the button is locked, then returns
		// whether the button can be pressed.
		Assert.Equal (GameObject.Find (lockImage).GetComponent<Image> ().enabled, !ButtonOf (button).interactable);
		return ButtonOf (button).interactable;
	}

	[Theory]
	[InlineData (1, "UnlockLevel5Char1", true)]
	[InlineData (1, "UnlockLevel5Char2", false)]
	[InlineData (2, "UnlockLevel5Char2", true)]
	[InlineData (2, "UnlockLevel5Char1", false)]
	[InlineData (3, "UnlockLevel5Char1", false)]
	public void Stage5OpensUnlockedOnlyForTheCharacterThatUnlockedIt (int character, string key, bool unlocked) {
		// Each character has its own key. A key set for another character, such as the character 1
		// key with character 3 selected, leaves stage 5 locked.
		StaticVariables.characterSelect = character;
		PlayerPrefs.SetInt (key, 1);
		StageScene ();
		Engine.Frame ();
		Assert.Equal (unlocked, Unlocked ("Lock", "Button5"));
	}

	[Theory]
	[InlineData (1, 0, "DessingScene")]
	[InlineData (2, 1, "WeightLift1")]
	[InlineData (2, 2, "Exercise1")]
	[InlineData (3, 0, "WeightScreen")]
	[InlineData (4, 0, "RestScreen")]
	[InlineData (5, 0, "SpaScene")]
	public void SelectingAStageLoadsItsScene (int stage, int day, string scene) {
		// Both character 1 keys are set so that stage 5 and day 2 can be pressed.
		PlayerPrefs.SetInt ("UnlockLevel5Char1", 1);
		PlayerPrefs.SetInt ("Day2Char1", 1);
		StageSelect stages = StageScene ();
		Engine.Run (1f);
		Press ("Button" + stage);
		// After the press the particles jump to the button's position and play, and the button
		// swells to 1.1 within 45 frames. The particles stop within a further 0.45 s.
		ParticleSystem particles = GameObject.Find ("Particles").GetComponent<ParticleSystem> ();
		Assert.Equal ("level click", LastSound ().name);
		Assert.Equal (GameObject.Find ("Button" + stage).transform.localPosition, particles.transform.localPosition);
		Assert.True (particles.isPlaying);
		Assert.Equal (1.1f, Pulse (GameObject.Find ("Button" + stage).transform, 45), 3);
		Engine.Run (0.45f);
		Assert.False (particles.isPlaying);
		// Stage 2 opens the day screen instead of loading, and the chosen day picks WeightLift1 or
		// Exercise1. The load comes 0.5 s after the last press.
		Assert.Equal (stage == 2, stages.WorkOutSelectScreen.activeSelf);
		if (stage == 2)
			Press ("Day" + day);
		Assert.Null (Engine.LoadedScene);
		Engine.Run (0.5f);
		Assert.Equal (scene, Engine.LoadedScene);
	}

	[Theory]
	[InlineData (true, "Lock", "Button5", "UnlockLevel5Char")]
	[InlineData (false, "Day2LockButton", "Day2", "Day2Char")]
	public void UnlockButtonUnlocksForTheCurrentCharacterOnly (bool stage5, string lockImage, string button, string key) {
		StaticVariables.characterSelect = 2;
		// Registering the scene lets LoadLevel rebuild it, so the second visit checks that the
		// unlock was stored and not merely kept in the old scene.
		Engine.RegisterScene ("StageSelection", () => StageScene ());
		StageScene ();
		// Visit 0 sees the lock, unlocks through the lock button and the unlock screen, then
		// reloads; visit 1 sees the button unlocked and stops. In the day 2 case the stage 2
		// button is pressed first to open the day screen.
		for (int visit = 0; visit < 2; visit++) {
			Engine.Run (1f);
			if (!stage5) {
				Press ("Button2");
				Engine.Run (1.2f);
			}
			Assert.Equal (visit == 1, Unlocked (lockImage, button));
			if (visit == 1)
				break;
			Press (stage5 ? "LockLevel5Button" : "Day2LockButton");
			Press ("UnlockButton");
			Assert.Equal ("Fallback interstitial requested for Gameplay", AdLog.lines.Last ());
			Assert.Null (GameObject.Find ("LockScreen"));
			Assert.True (Unlocked (lockImage, button));
			// With character 2 selected only the key ending in 2 is set, so character 1 stays
			// locked.
			Assert.Equal ((0, 1), (PlayerPrefs.GetInt (key + 1), PlayerPrefs.GetInt (key + 2)));
			Application.LoadLevel ("StageSelection");
		}
	}

	[Fact]
	public void WeighInCountsTo110ThenRewards20CoinsAndLoadsStageSelection () {
		PlayerPrefs.SetInt ("TotalCoins", 5);
		SharedObjects ();
		WeightScreen weight = Make ("WeightScreen").AddComponent<WeightScreen> ();
		weight.FadeObj = Fade (weight.FadeAnimFinish);
		RectTransform machine = (RectTransform)Make ("WeightMachine", typeof(Button)).transform;
		machine.GetComponent<Button> ().onClick.AddListener (() => weight.WeightMachineButton (machine));
		Make ("Arrow", typeof(Image), typeof(TweenPosition));
		TweenPosition right = Tween<TweenPosition> (Make ("RightLeg")), left = Tween<TweenPosition> (Make ("LeftLeg"));
		Make ("WeightText", typeof(Text));
		Make ("20Coins", typeof(Image));
		Engine.Run (1f);
		Assert.Equal ("05", TextOf ("TotalCoinsShow"));
		// The press disables the machine, hides the arrow and starts both leg tweens; the count
		// begins a second later.
		Press ("WeightMachine");
		Assert.False (machine.GetComponent<Button> ().interactable);
		Assert.False (GameObject.Find ("Arrow").GetComponent<Image> ().enabled);
		Assert.True (right.enabled && left.enabled);
		// The reading rises by 2 every 0.1 s from 1 s after the press: 2 at 1.0 s, 4 at 1.1 s, and
		// 110 after 54 more steps at 6.4 s, with the coins sound.
		Engine.Run (0.97f);
		Assert.Equal ("", TextOf ("WeightText"));
		Engine.Run (0.03f);
		Assert.Equal ("2", TextOf ("WeightText"));
		Engine.Run (0.1f);
		Assert.Equal ("4", TextOf ("WeightText"));
		Engine.Run (5.3f);
		Assert.Equal ("110", TextOf ("WeightText"));
		Assert.Equal ("coins", LastSound ().name);
		// The 20-coin reward brings 5 to 25, both stored and shown. The fade follows by 1.5 s
		// after 110 and the load 0.5 s later, with the reading held at 110.
		Engine.Run (0.5f);
		Assert.Equal ("25", TextOf ("TotalCoinsShow"));
		Assert.Equal (25, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.True (GameObject.Find ("20Coins").GetComponent<Image> ().fadedAlpha > 0.5f);
		Assert.False (weight.FadeObj.activeSelf);
		Engine.Run (1f);
		Assert.True (weight.FadeObj.activeSelf);
		Assert.Equal ("110", TextOf ("WeightText"));
		Engine.Run (0.5f);
		Assert.Equal ("StageSelection", Engine.LoadedScene);
	}

	[Theory]
	[InlineData (true, "Unity Ads shown")]
	[InlineData (false, "Fallback interstitial requested for AdFail")]
	public void FinalScreenTypesTheSpeechThenShowsTheFinalPopupAndAnAd (bool adReady, string ad) {
		StaticVariables.characterSelect = 2;
		StaticVariables.isFinalScreen = true;
		StaticVariables.maskCount = 5;
		SharedObjects ();
		FinalScript final = Make ("FinalScript").AddComponent<FinalScript> ();
		final.FadeObj = Fade (() => { });
		final.particles = Make ("Particles");
		final.particles.SetActive (false);
		Make ("popup", typeof(Image));
		Make ("popupText", typeof(Text));
		Make ("mouth", typeof(Image));
		TweenScale finalPopup = Tween<TweenScale> (Make ("FinalPopup"));
		ButtonOf ("HomeButton").onClick.AddListener (final.HomeClicked);
		// When adReady is false, Advertisement.Show is called once before the scene runs, and the
		// last ad line is then the fallback request instead of the shown line.
		if (!adReady)
			Advertisement.Show ();
		// The popup gets its TweenScale between 0.99 s and 1.41 s, and it is a BounceIn already at
		// scale 0.89. The mouth starts talking between 2.13 s and 2.18 s.
		Engine.Run (0.99f);
		Assert.Null (GameObject.Find ("popup").GetComponent<TweenScale> ());
		Engine.Run (0.42f);
		Assert.Equal (UITweener.Method.BounceIn, GameObject.Find ("popup").GetComponent<TweenScale> ().method);
		Assert.Equal (0.89f, GameObject.Find ("popup").transform.localScale.x, 3);
		Engine.Run (0.72f);
		Assert.Null (SpriteOf ("mouth"));
		Engine.Run (0.05f);
		Assert.Equal ("final screen/talking_2/talking_1", SpriteOf ("mouth"));
		Engine.Run (0.3f);
		Assert.Equal ("final screen/talking_2/talking_3", SpriteOf ("mouth"));
		Assert.InRange (TextOf ("popupText").Length, 9, 10);
		// Frames run until the speech ends with "good shape..", capped at 900 frames so a speech
		// that never ends can't stall the test.
		for (int i = 0; i < 900 && !TextOf ("popupText").EndsWith ("good shape.."); i++)
			Engine.Frame ();
		// The particles switch on between 1.45 s and 1.5 s after the speech, together with the
		// final popup tween and the ad; 0.5 s later the popup has shrunk to 0.
		Engine.Run (1.45f);
		Assert.False (final.particles.activeSelf);
		Engine.Run (0.05f);
		Assert.True (final.particles.activeSelf);
		Assert.True (finalPopup.enabled);
		Assert.Equal (ad, AdLog.lines.Last ());
		Engine.Run (0.5f);
		Assert.Equal (0f, GameObject.Find ("popup").transform.localScale.x, 3);
		// Home resets isFinalScreen and maskCount and loads CharacterSelection.
		Press ("HomeButton");
		Assert.False (StaticVariables.isFinalScreen);
		Assert.Equal (0, StaticVariables.maskCount);
		Assert.Equal ("CharacterSelection", Engine.LoadedScene);
	}
}
