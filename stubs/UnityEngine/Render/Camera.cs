// Stand-in for UnityEngine.Camera (Unity engine, not available here): real orthographic projection
// from transform.position/rotation and Screen size; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		static readonly List<Camera> all = new List<Camera>();

		public bool orthographic = true;
		public float orthographicSize = 5f;
		public Color backgroundColor = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);

		public float aspect { get { return Screen.height > 0 ? (float)Screen.width / Screen.height : 1f; } }

		protected internal override void OnAddedToGameObject()
		{
			base.OnAddedToGameObject();
			all.RemoveAll(c => c == null);
			if (!all.Contains(this)) all.Add(this);
		}

		/// <summary>First enabled, active camera tagged "MainCamera"; else the first live camera.</summary>
		public static Camera main
		{
			get
			{
				all.RemoveAll(c => c == null);
				foreach (Camera c in all)
					if (c.isActiveAndEnabled && c.gameObject.tag == "MainCamera") return c;
				foreach (Camera c in all)
					if (c.isActiveAndEnabled) return c;
				return all.Count > 0 ? all[0] : null;
			}
		}

		/// <summary>Screen pixels (x, y) plus z = distance in front of the camera -> world point.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float h = orthographicSize, w = h * aspect;
			Vector3 local = new Vector3((position.x / Screen.width * 2f - 1f) * w, (position.y / Screen.height * 2f - 1f) * h, position.z);
			return transform.position + transform.rotation * local;
		}

		/// <summary>World point -> screen pixels (x, y) and z = distance in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float h = orthographicSize, w = h * aspect;
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((local.x / w + 1f) * 0.5f * Screen.width, (local.y / h + 1f) * 0.5f * Screen.height, local.z);
		}
	}
}
