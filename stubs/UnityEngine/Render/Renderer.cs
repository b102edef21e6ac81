// Stand-in for UnityEngine.Renderer, SpriteRenderer, TrailRenderer, Sprite, SpriteAlignment (Unity engine,
// not available here): data holders, nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		Material mat;

		/// <summary>The renderer's own material (made on first use, as Unity instantiates one).</summary>
		public Material material
		{
			get { if (mat == null) mat = new Material(); return mat; }
			set { mat = value; }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class TrailRenderer : Renderer
	{
		public float time = 5f;
	}

	public class Sprite : Object
	{
	}

	public enum SpriteAlignment
	{
		Center, TopLeft
	}
}
