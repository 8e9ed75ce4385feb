// Stand-in for the Unity player loop: the host's part, which the engine does and no script calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// Steps the game by frames of 1/60 s: Start for new scripts, Update, due Invokes and
	/// coroutines, end-of-frame coroutines, then pending destroys and scene loads.
	/// </summary>
	public static class Engine {

		internal const float FrameTime = 1f / 60f;
		internal const double Epsilon = 1e-5;

		class Routine {
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public double wakeAt;
			public long notBefore;
			public bool endOfFrame, done;
		}

		class Invocation {
			public MonoBehaviour owner;
			public string name;
			public double due;
			public float rate;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<Invocation> invocations = new List<Invocation> ();
		static readonly List<Object> doomed = new List<Object> ();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo> ();
		static string sceneToLoad;
		static long frameCount;

		internal static double now;

		/// <summary>
		/// The last scene that LoadScene loaded.
		/// </summary>
		public static string LoadedScene { get; private set; }

		/// <summary>
		/// For tests: no objects, no prefs, no scenes, time 0.
		/// </summary>
		public static void Reset () {
			objects.Clear ();
			routines.Clear ();
			invocations.Clear ();
			doomed.Clear ();
			scenes.Clear ();
			sceneToLoad = LoadedScene = null;
			frameCount = 0;
			now = 0;
			PlayerPrefs.DeleteAll ();
			Input.mousePosition = new Vector3 (0, 0, 0);
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.lastOpenedURL = null;
			AdLog.Reset ();
		}

		/// <summary>
		/// LoadScene(name) calls build after the old scene's objects are gone.
		/// </summary>
		public static void RegisterScene (string name, Action build) {
			scenes[name] = build;
		}

		/// <summary>
		/// Runs every frame whose time falls within the next given seconds.
		/// </summary>
		public static void Run (float seconds) {
			double end = now + seconds;
			while (frameCount * (double)FrameTime <= end + Epsilon)
				Frame ();
		}

		public static void Frame () {
			now = frameCount * (double)FrameTime;
			frameCount++;
			foreach (MonoBehaviour script in Scripts ())
				if (!script.started && script.enabled && script.gameObject.activeInHierarchy && !script.destroyed) {
					script.started = true;
					Call (script, "Start");
				}
			foreach (MonoBehaviour script in Scripts ())
				if (script.started && script.enabled && script.gameObject.activeInHierarchy && !script.destroyed)
					Call (script, "Update");
			RunInvokes ();
			foreach (Routine routine in routines.ToArray ())
				if (!routine.done && !routine.endOfFrame && frameCount >= routine.notBefore && now >= routine.wakeAt - Epsilon)
					Step (routine);
			foreach (Routine routine in routines.ToArray ())
				if (!routine.done && routine.endOfFrame)
					Step (routine);
			foreach (Object obj in doomed.ToArray ())
				Remove (obj);
			doomed.Clear ();
			if (sceneToLoad != null)
				LoadScene ();
		}

		/// <summary>
		/// The host says that two objects' colliders meet; both objects' scripts get
		/// OnTriggerEnter2D only while both colliders are enabled and both objects active.
		/// </summary>
		public static void Touch (GameObject a, GameObject b) {
			Collider2D colliderA = a.GetComponent<Collider2D> (), colliderB = b.GetComponent<Collider2D> ();
			if (!colliderA || !colliderB || !colliderA.enabled || !colliderB.enabled || !a.activeInHierarchy || !b.activeInHierarchy)
				return;
			a.SendMessage ("OnTriggerEnter2D", colliderB);
			b.SendMessage ("OnTriggerEnter2D", colliderA);
		}

		/// <summary>
		/// The player quits: every script gets OnApplicationQuit.
		/// </summary>
		public static void Quit () {
			foreach (MonoBehaviour script in Scripts ())
				if (FindMethod (script.GetType (), "OnApplicationQuit", 0) != null)
					Call (script, "OnApplicationQuit");
		}

		static List<MonoBehaviour> Scripts () {
			List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
			foreach (GameObject go in objects.ToArray ())
				foreach (Component component in go.components.ToArray ())
					if (component is MonoBehaviour script)
						scripts.Add (script);
			return scripts;
		}

		internal static MethodInfo FindMethod (Type type, string name, int argCount) {
			if (methods.TryGetValue ((type, name, argCount), out MethodInfo found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo method in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (method.Name == name && method.GetParameters ().Length == argCount) {
						found = method;
						break;
					}
			return methods[(type, name, argCount)] = found;
		}

		/// <summary>
		/// Calls a method of a script by name, if it has one; an IEnumerator result starts as a
		/// coroutine and runs to its first yield at once.
		/// </summary>
		internal static void Call (MonoBehaviour script, string name, params object[] args) {
			MethodInfo method = FindMethod (script.GetType (), name, args.Length);
			if (method == null) {
				if (name != "Awake" && name != "Start" && name != "Update" && name != "OnEnable" && name != "OnDisable")
					Console.WriteLine (script.GetType ().Name + " has no method " + name);
				return;
			}
			object result = method.Invoke (script, BindingFlags.DoNotWrapExceptions, null, args, null);
			if (result is IEnumerator body) {
				Routine routine = new Routine { owner = script, name = name, body = body };
				routines.Add (routine);
				Step (routine);
			}
		}

		static void Step (Routine routine) {
			if (!routine.owner || !routine.owner.gameObject.activeInHierarchy) {
				Finish (routine);
				return;
			}
			if (!routine.body.MoveNext ()) {
				Finish (routine);
				return;
			}
			object wait = routine.body.Current;
			routine.endOfFrame = wait is WaitForEndOfFrame;
			routine.wakeAt = now + (wait is WaitForSeconds seconds ? seconds.seconds : 0);
			routine.notBefore = frameCount + 1;
		}

		static void Finish (Routine routine) {
			routine.done = true;
			routines.Remove (routine);
		}

		internal static void StopCoroutines (MonoBehaviour script, string name) {
			foreach (Routine routine in routines.ToArray ())
				if (routine.owner == (object)script && (name == null || routine.name == name))
					Finish (routine);
		}

		internal static void Schedule (MonoBehaviour script, string name, float time, float rate) {
			invocations.Add (new Invocation { owner = script, name = name, due = now + time, rate = rate });
		}

		internal static void CancelInvoke (MonoBehaviour script, string name) {
			invocations.RemoveAll (invocation => invocation.owner == (object)script && (name == null || invocation.name == name));
		}

		static void RunInvokes () {
			bool ran = true;
			while (ran) {
				ran = false;
				foreach (Invocation invocation in invocations.ToArray ()) {
					if (!invocations.Contains (invocation) || now < invocation.due - Epsilon)
						continue;
					if (invocation.rate > 0)
						invocation.due += invocation.rate;
					else
						invocations.Remove (invocation);
					if (invocation.owner)
						Call (invocation.owner, invocation.name);
					ran = true;
				}
			}
		}

		/// <summary>
		/// Awake once, then OnEnable if the script is enabled: when added to an active object or
		/// when its object becomes active.
		/// </summary>
		internal static void Wake (MonoBehaviour script) {
			if (!script.awoken) {
				script.awoken = true;
				Call (script, "Awake");
			}
			if (script.enabled && !script.destroyed)
				Call (script, "OnEnable");
		}

		/// <summary>
		/// Deactivating an object disables its scripts and stops their coroutines, and its
		/// children's.
		/// </summary>
		internal static void ActivationChanged (GameObject go, bool active) {
			foreach (Component component in go.components.ToArray ()) {
				if (!(component is MonoBehaviour script))
					continue;
				if (active)
					Wake (script);
				else {
					if (script.enabled)
						Call (script, "OnDisable");
					StopCoroutines (script, null);
				}
			}
			for (int i = 0; i < go.transform.childCount; i++) {
				GameObject child = go.transform.GetChild (i).gameObject;
				if (child.activeSelf)
					ActivationChanged (child, active);
			}
		}

		internal static void Destroy (Object obj) {
			if (obj && !doomed.Contains (obj))
				doomed.Add (obj);
		}

		static void Remove (Object obj) {
			if (!obj)
				return;
			if (obj is GameObject go) {
				while (go.transform.childCount > 0)
					Remove (go.transform.GetChild (0).gameObject);
				foreach (Component component in go.components.ToArray ())
					Remove (component);
				go.transform.SetParent (null);
				objects.Remove (go);
			} else {
				Component component = (Component)obj;
				component.gameObject.components.Remove (component);
				if (component is MonoBehaviour script) {
					StopCoroutines (script, null);
					CancelInvoke (script, null);
				}
			}
			obj.destroyed = true;
		}

		internal static void RequestScene (string name) {
			sceneToLoad = name;
		}

		static void LoadScene () {
			string name = sceneToLoad;
			sceneToLoad = null;
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parent == null && !go.persistent)
					Remove (go);
			if (scenes.TryGetValue (name, out Action build))
				build ();
			LoadedScene = name;
			Console.WriteLine ("Scene loaded: " + name);
		}
	}
}
