using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the MainMenu scene as its scene file holds it: the objects MainMenuScript finds by name,
/// its inspector fields and the wiring of the fade and the buttons.
/// </summary>
public static class MainMenuScene {

	public static MainMenuScript Build () {
		SoundEffects ();
		GameObject music = new GameObject ("BackgroundMusic", typeof(AudioSource), typeof(DontDestroy));
		MainMenuScript menu = new GameObject ("MainMenu").AddComponent<MainMenuScript> ();
		menu.character = Entrance ("character");
		menu.FadeObject = new GameObject ("Fade", typeof(Image), typeof(EasyTween));
		menu.FadeObject.GetComponent<EasyTween> ().animationEnd.AddListener (menu.LoadScene);
		Entrance ("RateAppButton").GetComponent<Button> ().onClick.AddListener (menu.RateApp);
		Entrance ("MoreAppButton").GetComponent<Button> ().onClick.AddListener (menu.MoreApps);
		Entrance ("Play").GetComponent<Button> ().onClick.AddListener (menu.PlayButtonPress);
		new GameObject ("PrivacyButton", typeof(Button)).GetComponent<Button> ().onClick.AddListener (menu.PrivacyClicked);
		new GameObject ("eyeClose", typeof(Image)).GetComponent<Image> ().enabled = false;
		new GameObject ("Sparkle Rising", typeof(ParticleSystem));
		return menu;
	}

	/// <summary>
	/// The object every scene's scripts play their sounds through, with the nine clips in
	/// SoundEffectPlay's order.
	/// </summary>
	public static SoundEffectPlay SoundEffects () {
		SoundEffectPlay sounds = new GameObject ("SoundEffects", typeof(AudioSource)).AddComponent<SoundEffectPlay> ();
		sounds.buttonSound = new AudioClip ("button");
		sounds.dress_Fit = new AudioClip ("dress fit");
		sounds.Coins_effect = new AudioClip ("coins");
		sounds.tissue_rub = new AudioClip ("tissue rub");
		sounds.Juice_drink = new AudioClip ("juice drink");
		sounds.powder_pour = new AudioClip ("powder pour");
		sounds.shampoo_soup = new AudioClip ("shampoo");
		sounds.mask = new AudioClip ("mask");
		sounds.LevelClick = new AudioClip ("level click");
		return sounds;
	}

	/// <summary>
	/// A button that slides in when its tween, disabled in the scene, is enabled.
	/// </summary>
	static GameObject Entrance (string name) {
		GameObject button = new GameObject (name, typeof(Button), typeof(Image));
		TweenPosition slide = button.AddComponent<TweenPosition> ();
		slide.enabled = false;
		slide.from = new Vector3 (0, -600, 0);
		slide.duration = 0.4f;
		return button;
	}
}
