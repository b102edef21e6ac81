// Stand-in for UnityEngine.TextMesh, Font, CharacterInfo, FontStyle, TextAnchor, TextAsset (Unity engine,
// not available here): data holders; Font gives a fixed-pitch advance so text widths can be measured.
namespace UnityEngine
{
	public enum FontStyle { Normal }

	public enum TextAnchor { UpperLeft, UpperCenter, MiddleCenter, LowerCenter }

	public struct CharacterInfo
	{
		public int advance { get; set; }
	}

	public class Font : Object
	{
		/// <summary>Size used when the caller asks for size 0 (the font's own size).</summary>
		public int fontSize = 16;

		/// <summary>Every character advances 0.6 of the font size, rounded.</summary>
		public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
		{
			info = new CharacterInfo();
			info.advance = Mathf.RoundToInt((size > 0 ? size : fontSize) * 0.6f);
			return true;
		}
	}

	public class TextMesh : Component
	{
		static Font defaultFont;

		public string text = "";
		public TextAnchor anchor = TextAnchor.UpperLeft;
		public float characterSize = 1f;
		public Color color = Color.white;
		public int fontSize;
		public FontStyle fontStyle = FontStyle.Normal;
		Font f;

		/// <summary>Falls back to one shared built-in font, as a TextMesh made in the editor has one.</summary>
		public Font font
		{
			get
			{
				if (f != null) return f;
				if (defaultFont == null) defaultFont = new Font { name = "Arial" };
				return defaultFont;
			}
			set { f = value; }
		}
	}

	public class TextAsset : Object
	{
	}
}
