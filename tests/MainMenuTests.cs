/*
 * Checks the main menu scene built by MainMenuScene.Build. The tests cover the staggered entry
 * tweens of the character and buttons, the blink timing, the background music and its Music
 * preference, and the fade before CharacterSelection loads. They also cover the link buttons and
 * the ad calls. AdLog.lines, Application.lastOpenedURL and Engine.LoadedScene serve as the visible
 * results of the ad, link and scene calls.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : SceneTest {

	static bool Entered (string name) {
		// A button counts as entered once its position tween is enabled.
		return GameObject.Find (name).GetComponent<TweenPosition> ().enabled;
	}

	static bool EyesClosed () {
		return GameObject.Find ("eyeClose").GetComponent<Image> ().enabled;
	}

	[Fact]
	public void OpeningStaggersTheButtonsBlinksAndShowsOneInterstitial () {
		MainMenuScript menu = MainMenuScene.Build ();
		// The entries come in order: the character at 0.52 s, RateAppButton by 0.72 s,
		// MoreAppButton by 0.92 s and Play by 1.32 s. The eyes close at 1.52 s, open by 1.82 s and
		// close again by 4.62 s. Over the whole run only one ad line says shown, and two lines are
		// logged in all.
		Engine.Run (0.12f);
		Assert.Equal (new[] { "Chartboost interstitial requested at Default" }, AdLog.lines);
		Assert.True (GameObject.Find ("BackgroundMusic").GetComponent<AudioSource> ().isPlaying);
		Engine.Run (0.36f);
		Assert.False (menu.character.GetComponent<TweenPosition> ().enabled);
		Engine.Run (0.04f);
		Assert.True (menu.character.GetComponent<TweenPosition> ().enabled);
		Engine.Run (0.2f);
		Assert.True (Entered ("RateAppButton"));
		Assert.False (Entered ("MoreAppButton"));
		Engine.Run (0.2f);
		Assert.True (Entered ("MoreAppButton"));
		Assert.False (Entered ("Play"));
		Engine.Run (0.4f);
		Assert.True (Entered ("Play"));
		Assert.Equal (1, AdLog.lines.Count (line => line.Contains ("shown")));
		Assert.False (EyesClosed ());
		Engine.Run (0.2f);
		Assert.True (EyesClosed ());
		Engine.Run (0.3f);
		Assert.False (EyesClosed ());
		Engine.Run (2.8f);
		Assert.True (EyesClosed ());
		Assert.Equal (1, AdLog.lines.Count (line => line.Contains ("shown")));
		Assert.Equal (2, AdLog.lines.Count);
	}

	[Fact]
	public void MusicOffKeepsTheBackgroundMusicPaused () {
		// A Music value of 1 means off: even after Play is called directly, the music is paused
		// again one frame later.
		PlayerPrefs.SetInt ("Music", 1);
		MainMenuScene.Build ();
		GameObject.Find ("BackgroundMusic").GetComponent<AudioSource> ().Play ();
		Engine.Frame ();
		Assert.False (GameObject.Find ("BackgroundMusic").GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void PlayFadesOutAndLoadsCharacterSelection () {
		MainMenuScript menu = MainMenuScene.Build ();
		Engine.Run (2f);
		Assert.False (menu.FadeObject.activeSelf);
		GameObject.Find ("Play").GetComponent<Button> ().onClick.Invoke ();
		Engine.Frame ();
		Assert.Equal ("button", LastSound ().name);
		// The Play press removes the Sparkle Rising object and shows the fade; the scene load
		// follows 0.5 s later.
		Assert.Null (GameObject.Find ("Sparkle Rising"));
		Assert.True (menu.FadeObject.activeSelf);
		Assert.Null (Engine.LoadedScene);
		Engine.Run (0.5f);
		Assert.Equal ("CharacterSelection", Engine.LoadedScene);
	}

	[Theory]
	[InlineData ("RateAppButton", GssAdSdk.AdNetworkID_Android.RateApp_URL, true)]
	[InlineData ("MoreAppButton", GssAdSdk.AdNetworkID_Android.MORE_APPS_URL, true)]
	[InlineData ("PrivacyButton", "http://studio-site.example/privacy.html", false)]
	public void LinkButtonsOpenTheirAddress (string button, string url, bool sound) {
		MainMenuScene.Build ();
		Engine.Frame ();
		GameObject.Find (button).GetComponent<Button> ().onClick.Invoke ();
		Engine.Frame ();
		Assert.Equal (url, Application.lastOpenedURL);
		// The privacy button opens its address without a button sound, unlike the rate and
		// more-apps buttons.
		Assert.Equal (sound, LastSound () != null);
	}

	[Theory]
	[InlineData (RuntimePlatform.Android, true)]
	[InlineData (RuntimePlatform.IPhonePlayer, true)]
	[InlineData (RuntimePlatform.LinuxPlayer, false)]
	public void AdSdkCallbacksInitialiseAndQuitOnlyOnPhones (RuntimePlatform platform, bool quitHook) {
		MainMenuScript menu = MainMenuScene.Build ();
		// Both the success and the failure callback initialise the ad SDK; the failure passes null
		// as the data.
		menu.NetworkCallSuccess ("{\"ads\":1}");
		Assert.True (GssAdSdk.TenlogixAds.tenlogixAdsSdk_initialized);
		menu.NetworkCallFailure ("timeout");
		Assert.Equal (new[] { "TenlogixAds initialised with {\"ads\":1}", "TenlogixAds initialised with null" }, AdLog.lines);
		Application.platform = platform;
		// The quit hook is logged only on Android and iPhone.
		Engine.Quit ();
		Assert.Equal (quitHook, AdLog.lines.Contains ("TenlogixAds quit"));
	}
}
