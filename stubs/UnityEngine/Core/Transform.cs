// Stand-in for UnityEngine.Transform (Unity engine, not available here): parent and children, local and
// world position, rotation and scale, child lookup by name.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component, IEnumerable
	{
		internal Vector3 localPositionField = new Vector3(0, 0, 0);
		internal Quaternion localRotationField = Quaternion.identity;
		internal Vector3 localScaleField = new Vector3(1, 1, 1);
		internal Transform parentField;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return localPositionField; } set { localPositionField = value; } }
		public Quaternion localRotation { get { return localRotationField; } set { localRotationField = value; } }
		public Vector3 localScale { get { return localScaleField; } set { localScaleField = value; } }
		public Vector3 localEulerAngles { get { return localRotationField.eulerAngles; } set { localRotationField = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }

		public Vector3 position
		{
			get { return parentField == null ? localPositionField : parentField.TransformPoint(localPositionField); }
			set { localPositionField = parentField == null ? value : parentField.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentField == null ? localRotationField : parentField.rotation * localRotationField; }
			set { localRotationField = parentField == null ? value : Inverse(parentField.rotation) * value; }
		}
		public Vector3 lossyScale
		{
			get { return parentField == null ? localScaleField : Mul(parentField.lossyScale, localScaleField); }
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 inParent = localPositionField + localRotationField * Mul(localScaleField, p);
			return parentField == null ? inParent : parentField.TransformPoint(inParent);
		}
		public Vector3 InverseTransformPoint(Vector3 world)
		{
			Vector3 inParent = parentField == null ? world : parentField.InverseTransformPoint(world);
			Vector3 r = Inverse(localRotationField) * (inParent - localPositionField);
			return new Vector3(Div(r.x, localScaleField.x), Div(r.y, localScaleField.y), Div(r.z, localScaleField.z));
		}

		public Transform parent { get { return parentField; } set { SetParent(value, true); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			// A parent that is this transform's own descendant is not refused here, so a cycle can
			// form; Unity rejects such a parent.
			if (p == parentField) return;
			Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
			bool was = gameObject.activeInHierarchy;
			if (parentField != null) parentField.children.Remove(this); else Engine.RemoveRoot(gameObject);
			parentField = p;
			if (p != null) p.children.Add(this); else Engine.AddRoot(gameObject);
			if (worldPositionStays) {
				position = pos; rotation = rot;
				Vector3 ps = p == null ? new Vector3(1, 1, 1) : p.lossyScale;
				localScaleField = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			bool now = gameObject.activeInHierarchy;
			if (!was && now) Engine.Activated(gameObject);
			else if (was && !now) Engine.Deactivated(gameObject);
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform FindChild(string n) { return Find(n); }
		public Transform Find(string n)
		{
			Transform at = this;
			foreach (string part in n.Split('/')) {
				Transform next = null;
				foreach (Transform c in at.children) if (c.gameObject.name == part) { next = c; break; }
				if (next == null) return null;
				at = next;
			}
			return at;
		}
		/// <summary>
		/// This enumerates a copy of the child list, so children moved away during a foreach are
		/// still visited; Unity walks the live list by index.
		/// </summary>
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		static Vector3 Mul(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }
		static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
	}
}
