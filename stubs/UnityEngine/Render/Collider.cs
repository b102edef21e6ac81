// Stand-in for UnityEngine.Collider and BoxCollider (Unity engine, not available here): 3D colliders
// are only data holders (the game enables/disables them; nothing collides).
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}
}
