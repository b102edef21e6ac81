// Stand-in for UnityEngine.Material (Unity engine, not available here): keeps its colour and float properties.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		Dictionary<string, float> floats = new Dictionary<string, float>();

		internal Material() { }
		public Material(Material source)
		{
			color = source.color;
			floats = new Dictionary<string, float>(source.floats);
		}

		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0f; }

		protected override Object CloneAsset() { return new Material(this); }
	}
}
