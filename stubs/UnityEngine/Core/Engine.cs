// The stand-in engine's frame driver (plays the part of Unity's player loop, not available here):
// Awake/Start/FixedUpdate/physics/pointer messages/Update/coroutines/deferred Destroy,
// one fixed frame of 1/30 s per Step so runs repeat exactly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 30f;
		// GameObjects made while this is set are assets (prefabs): they never run and survive scene loads.
		public static bool BuildingAssets;

		static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
		static GameObject pressed;

		public static void Reset()
		{
			foreach (GameObject g in roots.ToArray()) DestroyNow(g);
			roots.Clear(); behaviours.Clear(); coroutines.Clear(); toDestroy.Clear();
			pressed = null;
			Time.Reset();
			Input.Reset();
			Physics2DWorld.Reset();
			SceneManagement.SceneManager.Reset();
		}

		internal static List<GameObject> AllRoots() { return roots.FindAll(r => !r.isAsset); }

		public static IEnumerable<GameObject> AllGameObjects()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject r in roots) if (!r.isAsset) Walk(r.transform, all);
			return all;
		}
		static void Walk(Transform t, List<GameObject> all) { all.Add(t.gameObject); foreach (Transform c in t.children) Walk(c, all); }

		/// <summary>
		/// Step sends no LateUpdate, so LateUpdate methods never run in this stub, unlike Unity,
		/// which calls them every frame after Update.
		/// </summary>
		public static void Step()
		{
			Time.Advance(FrameTime);
			Input.BeginFrame();
			SceneManagement.SceneManager.Tick();
			RunStarts();
			// Unity may run FixedUpdate zero or several times in one frame, depending on its fixed
			// timestep; this stub runs it exactly once per Step.
			ForEach("FixedUpdate");
			Physics2DWorld.Step(FrameTime);
			Pointer();
			RunStarts();
			ForEach("Update");
			RunCoroutines();
			FlushDestroys();
		}

		static void Pointer()
		{
			Camera cam = Camera.main;
			if (cam == null) return;
			Vector3 w = cam.ScreenToWorldPoint(Input.mousePosition);
			if (Input.GetMouseButtonDown(0)) {
				pressed = Physics2DWorld.PickAt(new Vector2(w.x, w.y));
				if (pressed != null) pressed.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
			} else if (Input.GetMouseButton(0) && pressed != null) {
				pressed.SendMessage("OnMouseDrag", null, SendMessageOptions.DontRequireReceiver);
			}
			if (Input.GetMouseButtonUp(0) && pressed != null) {
				GameObject p = pressed; pressed = null;
				p.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
				if (p != null && Physics2DWorld.PickAt(new Vector2(w.x, w.y)) == p)
					p.SendMessage("OnMouseUpAsButton", null, SendMessageOptions.DontRequireReceiver);
			}
		}

		static void RunStarts()
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.started && b.awoken && b.isActiveAndEnabled) { b.started = true; Call(b, "Start", null); }
		}

		static void ForEach(string message)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && b.isActiveAndEnabled) Call(b, message, null);
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray()) {
				if (c.done || c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.Stop(); continue; }
				if (c.Ready()) c.MoveNext();
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void AddCoroutine(Coroutine c) { coroutines.Add(c); }
		internal static void AddRoot(GameObject g) { if (!roots.Contains(g)) roots.Add(g); }
		internal static void RemoveRoot(GameObject g) { roots.Remove(g); }

		internal static void Register(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && !c.gameObject.isAsset) behaviours.Add(b);
		}

		internal static void Awaken(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || b.awoken || c.gameObject.isAsset) return;
			b.awoken = true;
			Call(b, "Awake", null);
		}

		internal static void Activated(GameObject g)
		{
			if (g.isAsset || !g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray()) Awaken(c);
			foreach (Transform child in g.transform.children.ToArray()) Activated(child.gameObject);
		}

		internal static void Deactivated(GameObject g)
		{
			foreach (Component c in g.components) { MonoBehaviour b = c as MonoBehaviour; if (b != null) b.StopAllCoroutines(); }
			foreach (Transform child in g.transform.children) Deactivated(child.gameObject);
		}

		internal static void QueueDestroy(Object o, float delay) { toDestroy.Add(new KeyValuePair<Object, float>(o, Time.time + delay)); }

		static void FlushDestroys()
		{
			List<KeyValuePair<Object, float>> due = toDestroy.FindAll(p => p.Value <= Time.time + 0.0001f);
			toDestroy.RemoveAll(p => p.Value <= Time.time + 0.0001f);
			foreach (KeyValuePair<Object, float> p in due) DestroyNow(p.Key);
		}

		public static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			if (g != null) {
				foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in g.components) Forget(c);
				if (g.transform.parentField != null) g.transform.parentField.children.Remove(g.transform);
				else roots.Remove(g);
				g.destroyed = true;
				return;
			}
			Component comp = o as Component;
			if (comp != null) {
				if (comp is Transform) { DestroyNow(comp.gameObject); return; }
				Forget(comp);
				comp.gameObject.components.Remove(comp);
				return;
			}
			o.destroyed = true;
		}

		/// <summary>
		/// Destroyed scripts get no OnDestroy message in this stub, unlike Unity, which sends
		/// OnDestroy to a destroyed script whose Awake has run.
		/// </summary>
		static void Forget(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null) { b.StopAllCoroutines(); behaviours.Remove(b); }
			c.destroyed = true;
		}

		// As Unity's serialization does for a new script instance: null public strings, arrays and lists
		// start empty (nested collections are not serialized, so they stay null).
		internal static void SerializedDefaults(Object o)
		{
			// Unity leaves fields marked NonSerialized untouched. This stub skips only readonly
			// fields and fields that already hold a value, so it fills NonSerialized fields as
			// well.
			foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (f.IsInitOnly || f.GetValue(o) != null) continue;
				Type t = f.FieldType;
				if (t == typeof(string)) f.SetValue(o, "");
				else if (t.IsArray && t.GetArrayRank() == 1 && Serializable(t.GetElementType())) f.SetValue(o, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0])) f.SetValue(o, Activator.CreateInstance(t));
			}
		}

		static bool Serializable(Type element) { return !element.IsArray && !element.IsGenericType; }

		// Message dispatch by reflection, as Unity finds its messages: any visibility, 0 or 1 parameter.
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static MethodInfo Find(Type t, string name, bool withArg)
		{
			string key = t.FullName + "/" + name + "/" + withArg;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type k = t; k != null && m == null; k = k.BaseType)
				foreach (MethodInfo mi in k.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length <= 1 && !mi.IsGenericMethod && (m == null || (mi.GetParameters().Length == 1) == withArg)) m = mi;
			methods[key] = m;
			return m;
		}

		internal static object Call(Object target, string name, object arg)
		{
			MethodInfo m = Find(target.GetType(), name, arg != null);
			if (m == null) return null;
			return Run(target, m, arg);
		}

		internal static bool Invoke(Object target, string name, object arg)
		{
			MethodInfo m = Find(target.GetType(), name, arg != null);
			if (m == null) return false;
			Run(target, m, arg);
			return true;
		}

		static object Run(Object target, MethodInfo m, object arg)
		{
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new object[] { Convert(arg, ps[0].ParameterType) };
			object r;
			try { r = m.Invoke(m.IsStatic ? null : target, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			IEnumerator routine = r as IEnumerator;
			MonoBehaviour b = target as MonoBehaviour;
			if (routine != null && b != null && IsMessage(m.Name)) b.StartCoroutine(routine);
			return r;
		}
		static bool IsMessage(string n) { return n == "Start" || n.StartsWith("On"); }

		static object Convert(object arg, Type to)
		{
			if (arg == null || to.IsInstanceOfType(arg)) return arg;
			string s = arg as string;
			if (s != null) {
				if (to == typeof(int)) return int.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
				if (to == typeof(float)) return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
				if (to == typeof(bool)) return bool.Parse(s);
			}
			return System.Convert.ChangeType(arg, to, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
