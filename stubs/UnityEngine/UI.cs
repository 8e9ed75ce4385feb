// Stand-in for UnityEngine.UI and UnityEngine.Events: the UI components the scenes hold and the events they wire.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events {

	public delegate void UnityAction ();

	public delegate void UnityAction<T0> (T0 arg0);

	public class UnityEvent {

		readonly List<UnityAction> listeners = new List<UnityAction> ();

		public void AddListener (UnityAction call) {
			listeners.Add (call);
		}

		public void Invoke () {
			foreach (UnityAction call in listeners.ToArray ())
				call ();
		}
	}

	public class UnityEvent<T0> {

		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>> ();

		public void AddListener (UnityAction<T0> call) {
			listeners.Add (call);
		}

		public void Invoke (T0 arg0) {
			foreach (UnityAction<T0> call in listeners.ToArray ())
				call (arg0);
		}
	}
}

namespace UnityEngine.UI {

	public class Image : Behaviour {

		public Sprite sprite;
		public Color color = new Color (1, 1, 1);
		public float fillAmount = 1;

		/// <summary>
		/// The alpha the last CrossFadeAlpha fades to.
		/// </summary>
		public float fadedAlpha { get; private set; } = 1;

		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale) {
			fadedAlpha = alpha;
		}
	}

	public class Text : Behaviour {

		public string text = "";
	}

	public class Selectable : Behaviour {

		public bool interactable = true;
	}

	public class Button : Selectable {

		public readonly UnityEvent onClick = new UnityEvent ();
	}

	/// <summary>
	/// The value is kept between 0 and maxValue; a new value fires onValueChanged.
	/// </summary>
	public class Slider : Selectable {

		float current;

		public float maxValue = 1;
		public readonly UnityEvent<float> onValueChanged = new UnityEvent<float> ();

		public float value {
			get { return current; }
			set {
				float clamped = Math.Clamp (value, 0, maxValue);
				if (clamped == current)
					return;
				current = clamped;
				onValueChanged.Invoke (clamped);
			}
		}
	}
}
