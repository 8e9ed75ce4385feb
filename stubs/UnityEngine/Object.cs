// Stand-in for UnityEngine.Object: names, the deferred Destroy, Instantiate, DontDestroyOnLoad and the rule that a destroyed object is null.
namespace UnityEngine {

	public class Object {

		string objectName;
		internal bool destroyed;

		public Object () {
		}

		public Object (string name) {
			objectName = name;
		}

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		// A destroyed object tests as false and as equal to null, as in the engine.
		public static implicit operator bool (Object obj) {
			return !ReferenceEquals (obj, null) && !obj.destroyed;
		}

		public static bool operator == (Object a, Object b) {
			if (!a || !b)
				return !a && !b;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return other is Object obj ? this == obj : other == null && !this;
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		/// <summary>
		/// Takes effect at the end of the frame; until then GetComponent still finds a destroyed
		/// component.
		/// </summary>
		public static void Destroy (Object obj) {
			Engine.Destroy (obj);
		}

		/// <summary>
		/// Copies a GameObject, its components' field values and its children.
		/// </summary>
		public static Object Instantiate (Object original) {
			return ((GameObject)original).Clone (null);
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.persistent = true;
		}

		internal Object ShallowCopy () {
			return (Object)MemberwiseClone ();
		}
	}
}
