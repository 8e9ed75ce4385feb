/*
 * Checks small standalone components: the numbered, delayed clips of SoundEffectPlay, Pool's fixed
 * set of reusable copies, EyesBlinking's timing, ActivateOnEnable's first-frame tween and
 * DontDestroy across a scene load.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SmallComponentsTests : SceneTest {

	[Theory]
	[InlineData (0, "button")]
	[InlineData (1, "dress fit")]
	[InlineData (2, "coins")]
	[InlineData (3, "tissue rub")]
	[InlineData (4, "juice drink")]
	[InlineData (5, "powder pour")]
	[InlineData (6, "shampoo")]
	[InlineData (7, "mask")]
	[InlineData (8, "level click")]
	[InlineData (9, null)]
	public void SoundEffectPlaysTheNumberedClipOnceAfterTheDelay (int number, string clip) {
		SoundEffectPlay sounds = MainMenuScene.SoundEffects ();
		AudioSource source = sounds.GetComponent<AudioSource> ();
		// The clip waits 0.5 s, so nothing has played at 0.45 s, and by 1.45 s exactly one clip
		// has played; number 9 plays nothing.
		sounds.audioClipSound (number, 0.5f);
		Engine.Run (0.45f);
		Assert.Empty (source.clipsPlayed);
		Engine.Run (1f);
		Assert.Equal (clip == null ? 0 : 1, source.clipsPlayed.Count);
		Assert.Equal (clip, LastSound () == null ? null : LastSound ().name);
	}

	[Fact]
	public void PoolHandsOutItsInactiveCopiesAndRefillsADestroyedOne () {
		GameObject prefab = Make ("Bubble", typeof(Image));
		prefab.GetComponent<Image> ().fillAmount = 0.5f;
		Pool pool = Make ("Pool").AddComponent<Pool> ();
		// After CreatePool, only the prefab can be found by name; the three copies cannot be found
		// until they are handed out.
		pool.CreatePool (prefab, 3);
		Assert.Same (prefab, GameObject.Find ("Bubble"));
		Assert.Null (GameObject.Find ("Bubble(Clone)"));
		GameObject first = pool.GetObject (), second = pool.GetObject (), third = pool.GetObject ();
		Assert.True (first.activeSelf && second.activeSelf && third.activeSelf);
		Assert.Distinct (new[] { first, second, third });
		// Copies keep the prefab's settings, such as its fill amount of 0.5.
		Assert.Equal (0.5f, second.GetComponent<Image> ().fillAmount);
		// With all three copies out, a fourth request returns null.
		Assert.Null (pool.GetObject ());
		Object.Destroy (second);
		Engine.Frame ();
		// After a copy is destroyed, the next request still returns null, and the request after
		// that returns a new active copy that is not the destroyed one.
		Assert.Null (pool.GetObject ());
		GameObject refill = pool.GetObject ();
		Assert.True (refill && refill.activeSelf && refill != second);
	}

	[Fact]
	public void EyesBlinkFromOneAndAHalfSecondsThenEveryOnePointTwo () {
		GameObject eye = Make ("eye", typeof(Image));
		eye.GetComponent<Image> ().enabled = false;
		eye.AddComponent<EyesBlinking> ();
		Image image = eye.GetComponent<Image> ();
		// The image turns on between 1.45 and 1.55 s, is off again by 1.85 s, and is on again by
		// 2.75 s, that is 1.2 s after the first blink.
		Engine.Run (1.45f);
		Assert.False (image.enabled);
		Engine.Run (0.1f);
		Assert.True (image.enabled);
		Engine.Run (0.3f);
		Assert.False (image.enabled);
		Engine.Run (0.9f);
		Assert.True (image.enabled);
	}

	[Fact]
	public void ActivateOnEnablePlaysItsTweenAtTheEndOfTheFirstFrame () {
		GameObject panel = Make ("Panel", typeof(EasyTween));
		Make ("Opener").AddComponent<ActivateOnEnable> ().EasyTweenStart = panel.GetComponent<EasyTween> ();
		// The panel is active after the first frame and inactive 0.5 s later.
		Engine.Frame ();
		Assert.True (panel.activeSelf);
		Engine.Run (0.5f);
		Assert.False (panel.activeSelf);
	}

	[Fact]
	public void DontDestroyKeepsItsObjectThroughASceneLoad () {
		Make ("BackgroundMusic", typeof(AudioSource), typeof(DontDestroy));
		Make ("Menu", typeof(Image));
		Engine.Frame ();
		// LoadLevel takes effect on the next frame.
		Application.LoadLevel ("CharacterSelection");
		Engine.Frame ();
		Assert.Equal ("CharacterSelection", Engine.LoadedScene);
		Assert.NotNull (GameObject.Find ("BackgroundMusic"));
		Assert.Null (GameObject.Find ("Menu"));
	}
}
