// Stand-in for UnityEngine.Collider2D, CircleCollider2D and BoxCollider2D (Unity engine, not available
// here): shapes in world space that Physics2DWorld overlap-tests.
using System;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
		public Vector2 offset { get; set; }

		internal int serial;

		protected internal override void OnAddedToGameObject() { Physics2DWorld.Add(this); }

		// Takes part in physics: alive, enabled, active, not a prefab asset.
		internal bool Live { get { return !destroyed && enabled && !gameObject.isAsset && gameObject.activeInHierarchy; } }

		// Unity's attached rigidbody: the first Rigidbody2D on this object or up its parents.
		internal Rigidbody2D Body()
		{
			for (Transform t = transform; t != null; t = t.parent) {
				Rigidbody2D b = t.gameObject.GetComponent<Rigidbody2D>();
				if (!ReferenceEquals(b, null)) return b;
			}
			return null;
		}

		internal virtual Physics2DWorld.Shape WorldShape() { return new Physics2DWorld.Shape(); }
	}

	public sealed class CircleCollider2D : Collider2D
	{
		public float radius { get; set; } = 0.5f;

		internal override Physics2DWorld.Shape WorldShape()
		{
			Vector3 c = transform.TransformPoint(new Vector3(offset.x, offset.y, 0f));
			Vector3 s = transform.lossyScale;
			float r = Math.Abs(radius) * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
			return Physics2DWorld.Shape.Circle(c.x, c.y, c.z, r);
		}
	}

	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(1f, 1f);

		// The world box is the bounding box of the four transformed corners (exact for turns of 90 degrees).
		internal override Physics2DWorld.Shape WorldShape()
		{
			float hx = size.x * 0.5f, hy = size.y * 0.5f;
			float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue, z = 0f;
			for (int i = 0; i < 4; i++) {
				Vector3 p = transform.TransformPoint(new Vector3(offset.x + (i % 2 == 0 ? -hx : hx), offset.y + (i < 2 ? -hy : hy), 0f));
				minX = Math.Min(minX, p.x); maxX = Math.Max(maxX, p.x);
				minY = Math.Min(minY, p.y); maxY = Math.Max(maxY, p.y);
				z = p.z;
			}
			return Physics2DWorld.Shape.Box((minX + maxX) * 0.5f, (minY + maxY) * 0.5f, z, (maxX - minX) * 0.5f, (maxY - minY) * 0.5f);
		}
	}
}
