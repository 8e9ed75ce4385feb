// Stand-in for the UITweener tween scripts (TweenPosition, TweenScale, TweenRotation): a small working replacement.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The kind of callback a tween calls when it finishes.
/// </summary>
public class EventDelegate {

	public delegate void Callback ();
}

/// <summary>
/// Runs while enabled: after delay it samples from→to over duration each frame. A Once run ends on
/// its end value, disables itself and calls its finished callbacks; PingPong goes back and forth
/// until disabled. Values set in the frame the tween is enabled are the ones it plays.
/// </summary>
public abstract class UITweener : MonoBehaviour {

	public enum Method {
		Linear,
		BounceIn
	}

	public enum Style {
		Once,
		PingPong
	}

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float duration = 1f;
	public float delay = 0f;

	readonly List<EventDelegate.Callback> onFinished = new List<EventDelegate.Callback> ();
	float factor, startFactor;
	int direction = 1;
	double enabledAt, startAt;
	bool running;

	public void AddOnFinished (EventDelegate.Callback callback) {
		onFinished.Add (callback);
	}

	public void PlayForward () {
		Play (1);
	}

	public void PlayReverse () {
		Play (-1);
	}

	void Play (int toward) {
		direction = toward;
		if (enabled)
			OnEnable ();
		else
			enabled = true;
	}

	void OnEnable () {
		enabledAt = Time.time;
		running = false;
	}

	void Update () {
		if (!running) {
			running = true;
			startAt = enabledAt + delay;
			startFactor = factor;
		}
		double elapsed = Time.time - startAt;
		if (elapsed < -Engine.Epsilon)
			return;
		float step = duration > 0 ? (float)Math.Max (0, elapsed) / duration : 1f;
		if (style == Style.PingPong) {
			float phase = (startFactor + step) % 2f;
			factor = phase > 1f ? 2f - phase : phase;
			Sample ();
			return;
		}
		factor = Math.Clamp (startFactor + direction * step, 0f, 1f);
		Sample ();
		if (factor == (direction > 0 ? 1f : 0f)) {
			enabled = false;
			foreach (EventDelegate.Callback callback in onFinished.ToArray ())
				callback ();
		}
	}

	void Sample () {
		OnSample (method == Method.BounceIn ? 1f - BounceOut (1f - factor) : factor);
	}

	static float BounceOut (float t) {
		if (t < 1f / 2.75f)
			return 7.5625f * t * t;
		if (t < 2f / 2.75f)
			return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
		if (t < 2.5f / 2.75f)
			return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
		return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
	}

	protected static Vector3 Lerp (Vector3 from, Vector3 to, float t) {
		return from + (to - from) * t;
	}

	protected abstract void OnSample (float t);
}

public class TweenPosition : UITweener {

	public Vector3 from, to;

	protected override void OnSample (float t) {
		transform.localPosition = Lerp (from, to, t);
	}
}

public class TweenScale : UITweener {

	public Vector3 from = new Vector3 (1, 1, 1), to = new Vector3 (1, 1, 1);

	protected override void OnSample (float t) {
		transform.localScale = Lerp (from, to, t);
	}
}

/// <summary>
/// Each angle is lerped as given, so 340→385 turns forward 45°.
/// </summary>
public class TweenRotation : UITweener {

	public Vector3 from, to;

	protected override void OnSample (float t) {
		transform.localEulerAngles = Lerp (from, to, t);
	}
}
