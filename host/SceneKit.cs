// Helpers the scene and prefab builders share: making objects, blank art, and filling the public
// fields Unity's serialization would have filled (empty collections, "" strings, blank children).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Kit
{
	/// <summary>A GameObject under parent (local position zero, scale one).</summary>
	public static GameObject Obj(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		return go;
	}

	public static GameObject Obj(string name, GameObject parent, float x, float y, float z = 0f)
	{
		GameObject go = Obj(name, parent);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component
	{
		T have = go.GetComponent<T>();
		if (have != null) return have;
		return go.AddComponent<T>();
	}

	/// <summary>A child object carrying one component of type T.</summary>
	public static T Child<T>(GameObject parent, string name) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	public static UILabel Label(GameObject parent, string name, string text)
	{
		UILabel l = Child<UILabel>(parent, name);
		l.text = text;
		return l;
	}

	/// <summary>A button as NGUI builds one: sprite, box collider and a caption label.</summary>
	public static GameObject Button(GameObject parent, string name, string caption)
	{
		GameObject b = Obj(name, parent);
		b.AddComponent<UISprite>();
		b.AddComponent<BoxCollider>();
		if (caption != null) Label(b, "Label", caption);
		return b;
	}

	public static BoxCollider2D Box(GameObject go, float w, float h, bool trigger)
	{
		BoxCollider2D b = go.AddComponent<BoxCollider2D>();
		b.size = new Vector2(w, h);
		b.isTrigger = trigger;
		return b;
	}

	public static CircleCollider2D Circle(GameObject go, float r, bool trigger)
	{
		CircleCollider2D c = go.AddComponent<CircleCollider2D>();
		c.radius = r;
		c.isTrigger = trigger;
		return c;
	}

	// ---- blank art ----
	static Texture2D blankTex;
	public static Texture2D BlankTexture()
	{
		if (blankTex == null) blankTex = new Texture2D(4, 4);
		return blankTex;
	}

	public static Sprite BlankSprite(string name)
	{
		Sprite s = new Sprite();
		s.name = name;
		return s;
	}

	public static object BlankAsset(Type t, string name)
	{
		Object o = null;
		if (t == typeof(Sprite)) o = BlankSprite(name);
		else if (t == typeof(Texture2D) || t == typeof(Texture)) o = new Texture2D(4, 4);
		else if (t == typeof(AudioClip)) o = (Object)Activator.CreateInstance(t, true);
		else if (t == typeof(Material)) o = (Object)Activator.CreateInstance(t, true);
		else if (t == typeof(Font)) o = (Object)Activator.CreateInstance(t, true);
		if (o != null) o.name = name;
		return o;
	}

	static readonly Assembly stubsAssembly = typeof(GameObject).Assembly;

	/// <summary>
	/// Blank placeholders for a scene or prefab component (AddComponent has already given its
	/// strings and collections their serialized defaults): null fields of engine or plug-in
	/// types (GameObject, Transform, renderers, widgets, colliders, sprites, textures, clips) get a
	/// blank child or asset named after the field. Fields of the game's own types are left for
	/// the builder to wire; names in skip stay as they are.
	/// </summary>
	public static void Fill(Component c, params string[] skip)
	{
		GameObject go = c.gameObject;
		for (Type k = c.GetType(); k != null && k != typeof(MonoBehaviour) && k != typeof(Behaviour) && k != typeof(Component); k = k.BaseType) {
			foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
				if (f.IsInitOnly || f.IsLiteral) continue;
				if (Array.IndexOf(skip, f.Name) >= 0) continue;
				if (f.GetValue(c) != null) continue;
				Type t = f.FieldType;
				object v = null;
				if (t == typeof(GameObject)) v = Obj(f.Name, go);
				else if (t == typeof(Transform)) v = Obj(f.Name, go).transform;
				else if (typeof(Component).IsAssignableFrom(t)) {
					if (t.Assembly == stubsAssembly || IsPlugin(t)) {
						if (!t.IsAbstract && t != typeof(Camera)) v = Obj(f.Name, go).AddComponent(t);
					}
				}
				else if (typeof(Object).IsAssignableFrom(t)) v = BlankAsset(t, f.Name);
				if (v != null) f.SetValue(c, v);
			}
		}
	}

	static bool IsPlugin(Type t) { return t.Assembly != typeof(MenuControl).Assembly; }

	/// <summary>Adds T to go and fills its fields (see Fill).</summary>
	public static T AddFilled<T>(GameObject go, params string[] skip) where T : Component
	{
		T c = Add<T>(go);
		Fill(c, skip);
		return c;
	}
}
