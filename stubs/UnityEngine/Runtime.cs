// Stand-in for UnityEngine's runtime services: time, prefs, resources, application, input, camera, audio, particles, colliders and yields.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {

		public static float deltaTime {
			get { return Engine.FrameTime; }
		}

		public static float time {
			get { return (float)Engine.now; }
		}
	}

	/// <summary>
	/// Kept in memory for the run; a missing key reads 0.
	/// </summary>
	public static class PlayerPrefs {

		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			return values.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static void DeleteAll () {
			values.Clear ();
		}
	}

	/// <summary>
	/// This source has no art: every load gives a blank asset named by the path asked for.
	/// </summary>
	public static class Resources {

		public static Object Load (string path, Type systemTypeInstance) {
			Object asset = (Object)Activator.CreateInstance (systemTypeInstance, true);
			asset.name = path;
			return asset;
		}

		public static T Load<T> (string path) where T : Object {
			return (T)Load (path, typeof(T));
		}
	}

	public enum RuntimePlatform {
		LinuxPlayer,
		IPhonePlayer,
		Android
	}

	public static class Application {

		/// <summary>
		/// A desktop player unless the host sets it.
		/// </summary>
		public static RuntimePlatform platform { get; set; }

		/// <summary>
		/// No browser here: the last address OpenURL was given.
		/// </summary>
		public static string lastOpenedURL { get; internal set; }

		/// <summary>
		/// At the end of the frame every object not kept by DontDestroyOnLoad is destroyed and the
		/// scene the host registered under that name is built.
		/// </summary>
		public static void LoadLevel (string name) {
			Engine.RequestScene (name);
		}

		public static void OpenURL (string url) {
			lastOpenedURL = url;
			Console.WriteLine ("Open URL: " + url);
		}
	}

	public static class Input {

		/// <summary>
		/// Set by the host.
		/// </summary>
		public static Vector3 mousePosition { get; set; }
	}

	public class Camera : Behaviour {

		/// <summary>
		/// The camera on the object tagged "MainCamera".
		/// </summary>
		public static Camera main {
			get {
				foreach (GameObject go in Engine.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera> ())
						return go.GetComponent<Camera> ();
				return null;
			}
		}

		/// <summary>
		/// One screen pixel is one world unit; z is kept.
		/// </summary>
		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return position;
		}
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {

		public AudioClip (string name) : base (name) {
		}
	}

	public class AudioSource : Behaviour {

		public bool isPlaying { get; private set; }

		/// <summary>
		/// Every clip PlayOneShot played, in order.
		/// </summary>
		public readonly List<AudioClip> clipsPlayed = new List<AudioClip> ();

		public void Play () {
			isPlaying = true;
		}

		public void Pause () {
			isPlaying = false;
		}

		public void Stop () {
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip) {
			clipsPlayed.Add (clip);
			Console.WriteLine ("Sound: " + (clip == null ? "none" : clip.name));
		}
	}

	public class ParticleSystem : Component {

		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	/// <summary>
	/// No physics: Engine.Touch says which two colliders meet.
	/// </summary>
	public class Collider2D : Behaviour {
	}

	public class BoxCollider2D : Collider2D {
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	public class WaitForSeconds {

		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame {
	}
}

namespace UnityEngine.SceneManagement {

	/// <summary>
	/// Only the namespace is imported by the scripts; scenes load through Application.LoadLevel.
	/// </summary>
	public static class SceneManager {
	}
}
