// Stand-in for UnityEngine.Object (Unity engine, not available here): identity, name, deferred Destroy,
// Instantiate as a deep copy of a hierarchy with the references inside it remapped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		readonly int id = ++nextId;
		internal bool destroyed;
		string objName;

		public string name { get { return objName ?? ""; } set { objName = value; } }
		/// <summary>
		/// The short type name is used, so an object prints as "Cube (GameObject)"; Unity prints
		/// the full name, "Cube (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && destroyed); }
		public override int GetHashCode() { return id; }
		public static implicit operator bool(Object o) { return o != null; }

		public static void Destroy(Object obj) { if (!ReferenceEquals(obj, null)) Engine.QueueDestroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (!ReferenceEquals(obj, null)) Engine.QueueDestroy(obj, t); }

		// Assets that hold arrays which a copy must not share override this (e.g. Texture2D).
		protected virtual Object CloneAsset() { Object copy = (Object)MemberwiseClone(); copy.destroyed = false; return copy; }
		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

		public static Object Instantiate(Object original)
		{
			if (ReferenceEquals(original, null) || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			if (go == null) {
				Component c = original as Component;
				// An asset copy keeps the original's name here, whereas Unity appends "(Clone)" to
				// the name of any object it instantiates.
				if (c == null) return original.CloneAsset();
				GameObject copyOfOwner = CloneHierarchy(c.gameObject);
				return copyOfOwner.GetComponent(c.GetType());
			}
			return CloneHierarchy(go);
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		static GameObject CloneHierarchy(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component> made = new List<Component>();
			GameObject root = CopyTree(original, null, map, made);
			root.name = original.name + "(Clone)";
			foreach (Component c in made) Remap(c, map);
			foreach (Component c in made) c.OnAddedToGameObject();
			foreach (Component c in made) Engine.Register(c);
			Engine.AddRoot(root);
			Engine.Activated(root);
			return root;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> made)
		{
			GameObject dst = new GameObject(src.name, true);
			dst.tag = src.tag; dst.layer = src.layer; dst.activeSelfField = src.activeSelfField;
			map[src] = dst;
			foreach (Component c in src.components) {
				Component copy;
				if (c is Transform) copy = dst.transform;
				else { copy = (Component)c.ShallowCopy(); copy.ResetForCopy(dst); dst.components.Add(copy); made.Add(copy); }
				map[c] = copy;
			}
			Transform t = dst.transform;
			t.localPositionField = src.transform.localPositionField;
			t.localRotationField = src.transform.localRotationField;
			t.localScaleField = src.transform.localScaleField;
			if (parent != null) { t.parentField = parent; parent.children.Add(t); }
			foreach (Transform child in src.transform.children) CopyTree(child.gameObject, t, map, made);
			return dst;
		}

		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
		static FieldInfo[] FieldsOf(Type t)
		{
			FieldInfo[] fs;
			if (fieldCache.TryGetValue(t, out fs)) return fs;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type k = t; k != null && k != typeof(Component); k = k.BaseType)
				list.AddRange(k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
			fs = list.ToArray();
			fieldCache[t] = fs;
			return fs;
		}

		// Serialized references inside the copied hierarchy point at the copies; lists and arrays are copied.
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			// Every instance field declared below Component is remapped here, private and
			// non-serialized ones included, and lists and arrays in them are copied. Unity's copy
			// carries only serialized fields and leaves the rest at their initial values.
			foreach (FieldInfo f in FieldsOf(c.GetType())) {
				object v = f.GetValue(c);
				if (v == null || f.IsInitOnly) continue;
				Object o = v as Object;
				if (o != null) { Object to; if (map.TryGetValue(o, out to)) f.SetValue(c, to); continue; }
				Array arr = v as Array;
				if (arr != null) {
					Array copy = (Array)arr.Clone();
					for (int i = 0; i < copy.Length; i++) { Object e = copy.GetValue(i) as Object; Object to; if (e != null && map.TryGetValue(e, out to)) copy.SetValue(to, i); }
					f.SetValue(c, copy);
					continue;
				}
				Type vt = v.GetType();
				if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>)) {
					IList src = (IList)v;
					IList copy = (IList)Activator.CreateInstance(vt);
					foreach (object e in src) { Object eo = e as Object; Object to; copy.Add(eo != null && map.TryGetValue(eo, out to) ? to : e); }
					f.SetValue(c, copy);
				}
			}
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
