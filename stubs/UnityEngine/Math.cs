// Stand-in for UnityEngine's Vector2, Vector3, Quaternion and Color: plain values.
namespace UnityEngine {

	public struct Vector2 {

		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y) : this (x, y, 0) {
		}

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		/// <summary>
		/// Only vector times float is defined in this stub; Unity also has float times vector,
		/// division and negation.
		/// </summary>
		public static Vector3 operator * (Vector3 v, float f) {
			return new Vector3 (v.x * f, v.y * f, v.z * f);
		}
	}

	/// <summary>
	/// Holds the Euler angles it was made from; no rotation maths is needed here.
	/// </summary>
	public struct Quaternion {

		internal Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3 (x, y, z) };
		}
	}

	public struct Color {

		public float r, g, b, a;

		public Color (float r, float g, float b) {
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}
	}
}
