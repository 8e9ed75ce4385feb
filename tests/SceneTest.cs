using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine and the game's static state as a fresh run has it, and
/// builds its scene from these pieces.
/// </summary>
public abstract class SceneTest {

	protected SceneTest () {
		Engine.Reset ();
		StaticVariables.resetAllVariables ();
		StaticVariables.characterSelect = 1;
		StaticVariables.isFinalScreen = false;
		StaticVariables.coinRewardAlpha = 0;
	}

	protected static GameObject Make (string name, params Type[] components) {
		return new GameObject (name, components);
	}

	protected static GameObject Child (GameObject parent, string name, params Type[] components) {
		GameObject child = new GameObject (name, components);
		child.transform.SetParent (parent.transform);
		return child;
	}

	/// <summary>
	/// A tween as a scene holds it: disabled until a script plays it.
	/// </summary>
	protected static T Tween<T> (GameObject go) where T : UITweener {
		T tween = go.AddComponent<T> ();
		tween.enabled = false;
		return tween;
	}

	/// <summary>
	/// The objects every menu and game scene shares: the sounds, the music, the coin counter and
	/// the settings buttons.
	/// </summary>
	protected static SoundEffectPlay SharedObjects () {
		Make ("BackgroundMusic", typeof(AudioSource));
		Make ("TotalCoinsShow", typeof(Text));
		Make ("SoundButton", typeof(Image), typeof(Button));
		Make ("SettingButton", typeof(Button));
		Make ("HomeButton", typeof(Button));
		return MainMenuScene.SoundEffects ();
	}

	/// <summary>
	/// The screen fade, its end event wired to the given method.
	/// </summary>
	protected static GameObject Fade (Action onEnd) {
		GameObject fade = Make ("Fade", typeof(Image), typeof(EasyTween));
		fade.GetComponent<EasyTween> ().animationEnd.AddListener (() => onEnd ());
		return fade;
	}

	protected static string SpriteOf (string name) {
		Sprite sprite = GameObject.Find (name).GetComponent<Image> ().sprite;
		return sprite == null ? null : sprite.name;
	}

	protected static string TextOf (string name) {
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	protected static AudioClip LastSound () {
		AudioSource source = GameObject.Find ("SoundEffects").GetComponent<AudioSource> ();
		return source.clipsPlayed.Count == 0 ? null : source.clipsPlayed[source.clipsPlayed.Count - 1];
	}
}
