// Stand-in for UnityEngine's Transform and RectTransform: local values, a flat world position and the child list.
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component {

		readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		Vector3 angles;

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		internal Transform parent {
			get { return parentTransform; }
		}

		/// <summary>
		/// The parent's position plus localPosition; rotation and scale are not applied.
		/// </summary>
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// Read back wrapped into [0, 360), as the engine does: -60 reads 300.
		/// </summary>
		public Vector3 localEulerAngles {
			get { return new Vector3 (Wrap (angles.x), Wrap (angles.y), Wrap (angles.z)); }
			set { angles = value; }
		}

		public Quaternion localRotation {
			set { angles = value.eulerAngles; }
		}

		internal int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index) {
			return children[index];
		}

		/// <summary>
		/// Keeps the local values, as a scene file places a child.
		/// </summary>
		public void SetParent (Transform newParent) {
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add (this);
		}

		public void SetAsLastSibling () {
			SetSiblingIndex (int.MaxValue);
		}

		public void SetSiblingIndex (int index) {
			if (parentTransform == null)
				return;
			List<Transform> siblings = parentTransform.children;
			siblings.Remove (this);
			siblings.Insert (System.Math.Clamp (index, 0, siblings.Count), this);
		}

		internal void CopyFrom (Transform other) {
			localPosition = other.localPosition;
			localScale = other.localScale;
			angles = other.angles;
		}

		static float Wrap (float angle) {
			float wrapped = angle % 360f;
			if (wrapped < 0)
				wrapped += 360f;
			return wrapped >= 360f ? 0 : wrapped;
		}
	}

	public class RectTransform : Transform {

		public Vector2 anchoredPosition {
			get { return localPosition; }
			set { localPosition = new Vector3 (value.x, value.y, localPosition.z); }
		}
	}
}
