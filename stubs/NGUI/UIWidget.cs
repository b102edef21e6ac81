// Stand-in for NGUI's UIRect, UIWidget, UILabel, UISprite, UITexture, UIPanel and UIRoot (NGUI plug-in, not available here): data holders that keep their values.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	float rectAlpha = 1f;
	public virtual float alpha { get { return rectAlpha; } set { rectAlpha = value; } }
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	Color widgetColor = Color.white;
	public Color color { get { return widgetColor; } set { widgetColor = value; } }
	public override float alpha { get { return widgetColor.a; } set { Color c = widgetColor; c.a = value; widgetColor = c; } }
	public int width = 100;
	public int height = 100;
	public int depth;
	public Pivot pivot = Pivot.Center;

	// NGUI sizes the widget to its image's pixel size; plain widgets have no image.
	public virtual void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	public string text = "";
	public int fontSize = 16;
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;

	public override void MakePixelPerfect()
	{
		UISpriteData sd = atlas != null ? atlas.GetSprite(spriteName) : null;
		if (sd != null && sd.width > 0 && sd.height > 0) { width = sd.width; height = sd.height; }
	}
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
	public Rect uvRect = new Rect(0f, 0f, 1f, 1f);

	public override void MakePixelPerfect()
	{
		if (mainTexture != null && mainTexture.width > 0 && mainTexture.height > 0) { width = mainTexture.width; height = mainTexture.height; }
	}
}

public class UIPanel : UIRect
{
	public Vector2 clipOffset;
}

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
}
