// Stand-in for UnityEngine.Texture and Texture2D (Unity engine, not available here): Texture2D keeps a real
// pixel array (row 0 is the bottom row, as Unity); nothing is uploaded or drawn.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		int w, h;

		public Texture2D(int width, int height)
		{
			w = width; h = height;
			this.width = width; this.height = height;
			pixels = new Color[width * height];
		}

		/// <summary>Out-of-range coordinates are ignored.</summary>
		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && x < w && y >= 0 && y < h) pixels[y * w + x] = color;
		}

		public void SetPixels(Color[] colors)
		{
			if (colors.Length < pixels.Length) throw new ArgumentException("SetPixels: array size must be at least width*height");
			Array.Copy(colors, pixels, pixels.Length);
		}

		/// <summary>Nothing to upload here.</summary>
		public void Apply() { }

		protected override Object CloneAsset()
		{
			Texture2D t = (Texture2D)base.CloneAsset();
			t.pixels = (Color[])pixels.Clone();
			return t;
		}
	}
}
