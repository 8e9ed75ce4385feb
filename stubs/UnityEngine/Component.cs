// Stand-in for UnityEngine's Component, Behaviour and MonoBehaviour: coroutines and Invokes found by name.
using System;

namespace UnityEngine {

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {

		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (this is MonoBehaviour script && gameObject.activeInHierarchy)
					Engine.Call (script, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {

		internal bool awoken, started;

		/// <summary>
		/// The method is found by name, public or not; an IEnumerator result runs as a coroutine
		/// and a void method is just called.
		/// </summary>
		public void StartCoroutine (string methodName, object value = null) {
			if (!gameObject.activeInHierarchy) {
				print ("Coroutine '" + methodName + "' couldn't be started because " + name + " is inactive");
				return;
			}
			Engine.Call (this, methodName, value == null ? new object[0] : new object[] { value });
		}

		public void StopCoroutine (string methodName) {
			Engine.StopCoroutines (this, methodName);
		}

		public void Invoke (string methodName, float time) {
			Engine.Schedule (this, methodName, time, -1);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.Schedule (this, methodName, time, repeatRate);
		}

		public void CancelInvoke (string methodName) {
			Engine.CancelInvoke (this, methodName);
		}

		public static void print (object message) {
			Console.WriteLine (message);
		}
	}
}
