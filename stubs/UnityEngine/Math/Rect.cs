// Stand-in for UnityEngine.Rect (Unity engine, not available here): a plain rectangle value.
namespace UnityEngine
{
	public struct Rect
	{
		public Rect(float x, float y, float width, float height) { }
	}
}
