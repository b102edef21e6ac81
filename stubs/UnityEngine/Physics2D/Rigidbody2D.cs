// Stand-in for UnityEngine.Rigidbody2D (Unity engine, not available here): a plain body that
// Physics2DWorld moves by its velocity each step (no gravity, no forces; kinematic bodies stay put).
namespace UnityEngine
{
	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
		public bool isKinematic { get; set; }

		protected internal override void OnAddedToGameObject() { Physics2DWorld.Add(this); }

		internal bool Live { get { return !destroyed && !gameObject.isAsset && gameObject.activeInHierarchy; } }
		internal bool Dynamic { get { return !isKinematic; } }
	}
}
