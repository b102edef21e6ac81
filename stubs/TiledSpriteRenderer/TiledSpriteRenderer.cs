// Stand-in for the TiledSpriteRenderer component (a third-party tiled-sprite plug-in, not available here): keeps its colour, sprite and tiling.
using UnityEngine;

public class TiledSpriteRenderer : MonoBehaviour
{
	public Color color = Color.white;
	public Sprite sprite;
	public SpriteAlignment tileAnchor = SpriteAlignment.Center;

	public void SetTiling(Vector2 size, Sprite sprite, SpriteAlignment anchor, Vector2 offset)
	{
		this.sprite = sprite;
		tileAnchor = anchor;
	}
}
