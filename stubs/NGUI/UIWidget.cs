// Stand-in for NGUI's UIRect, UIWidget, UILabel, UISprite, UITexture, UIPanel and UIRoot (NGUI plug-in, not available here): data holders that keep their values.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
}

public class UIWidget : UIRect
{
	public enum Pivot { Top, Center }

	Color widgetColor = Color.white;
	public Color color { get { return widgetColor; } set { widgetColor = value; } }
	public float alpha { get { return widgetColor.a; } set { Color c = widgetColor; c.a = value; widgetColor = c; } }
	public int width = 100;
	public int height = 100;
	public int depth;
	public Pivot pivot = Pivot.Center;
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

	// NGUI sizes the widget to its image's pixel size.
	public void MakePixelPerfect()
	{
		UISpriteData sd = atlas != null ? atlas.GetSprite(spriteName) : null;
		if (sd != null && sd.width > 0 && sd.height > 0) { width = sd.width; height = sd.height; }
	}
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
	public Rect uvRect = new Rect(0f, 0f, 1f, 1f);

	public void MakePixelPerfect()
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
