// Stand-in for UnityEngine.GameObject: components, activation, Find of active objects and SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public sealed class GameObject : Object {

		internal readonly List<Component> components = new List<Component> ();
		internal bool persistent;
		bool active = true;
		readonly Transform rect;

		public string tag = "Untagged";

		/// <summary>
		/// Every object here is a UI object, so each one gets a RectTransform.
		/// </summary>
		public GameObject (string name, params Type[] components) : base (name) {
			rect = (Transform)AddComponent (typeof(RectTransform));
			Engine.objects.Add (this);
			foreach (Type type in components)
				AddComponent (type);
		}

		public Transform transform {
			get { return rect; }
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return active; }
		}

		internal bool activeInHierarchy {
			get { return active && (rect.parent == null || rect.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			if (active == value)
				return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				Engine.ActivationChanged (this, !was);
		}

		public T GetComponent<T> () {
			foreach (Component component in components)
				if (component is T found)
					return found;
			return default(T);
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof(T));
		}

		internal Component AddComponent (Type type) {
			if (rect != null && typeof(Transform).IsAssignableFrom (type))
				return rect;
			Component component = (Component)Activator.CreateInstance (type, true);
			Attach (component);
			return component;
		}

		void Attach (Component component) {
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour script && activeInHierarchy)
				Engine.Wake (script);
		}

		/// <summary>
		/// Calls the method on every script of this object that has it, public or not; an
		/// IEnumerator result runs as a coroutine.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			object[] args = value == null ? new object[0] : new object[] { value };
			// Unity's default SendMessage logs an error when no script has the method; this stub
			// silently does nothing.
			foreach (Component component in components.ToArray ())
				if (component is MonoBehaviour script && Engine.FindMethod (script.GetType (), methodName, args.Length) != null)
					Engine.Call (script, methodName, args);
		}

		/// <summary>
		/// Finds an active object by name, at any depth.
		/// </summary>
		public static GameObject Find (string name) {
			// Matches the plain name only; Unity's Find also accepts a slash-separated path.
			foreach (GameObject go in Engine.objects)
				if (go.name == name && !go.destroyed && go.activeInHierarchy)
					return go;
			return null;
		}

		internal GameObject Clone (Transform parent) {
			GameObject copy = new GameObject (name + "(Clone)");
			copy.active = active;
			copy.tag = tag;
			copy.rect.CopyFrom (rect);
			if (parent != null)
				copy.rect.SetParent (parent);
			foreach (Component component in components) {
				if (component == rect)
					continue;
				// Field values are copied shallowly in this stub, so references to the original's
				// own objects stay unmapped, unlike Unity, which points them at the copy's.
				Component twin = (Component)component.ShallowCopy ();
				if (twin is MonoBehaviour script)
					script.awoken = script.started = false;
				copy.Attach (twin);
			}
			for (int i = 0; i < rect.childCount; i++)
				rect.GetChild (i).gameObject.Clone (copy.rect);
			return copy;
		}
	}
}
