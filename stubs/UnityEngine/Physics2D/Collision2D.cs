// Stand-in for UnityEngine.Collision2D and ContactPoint2D (Unity engine, not available here): what
// OnCollisionEnter2D/Stay2D receive (the other collider, its object, the contact points).
namespace UnityEngine
{
	public class Collision2D
	{
		internal Collider2D other;
		internal ContactPoint2D[] points;
		public Collider2D collider { get { return other; } }
		public GameObject gameObject { get { return other.gameObject; } }
		public ContactPoint2D[] contacts { get { return points; } }
	}

	public struct ContactPoint2D
	{
		internal Vector2 at;
		public Vector2 point { get { return at; } }
	}
}
