// Stand-ins for UnityEngine's runtime services (Unity engine, not available here): ScriptableObject,
// Time, Input, KeyCode, Screen, Resources, Application, Debug, TextEditor.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
		public static ScriptableObject CreateInstance(string className)
		{
			foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
				Type t = a.GetType(className);
				if (t != null && typeof(ScriptableObject).IsAssignableFrom(t)) return CreateInstance(t);
			}
			Debug.LogError("Instance of " + className + " couldn't be created because there is no script with that name.");
			return null;
		}
		public static ScriptableObject CreateInstance(Type t)
		{
			ScriptableObject so = (ScriptableObject)Activator.CreateInstance(t, true);
			Engine.SerializedDefaults(so);
			// Only Awake is sent here; Unity also sends OnEnable to a newly created
			// ScriptableObject.
			Engine.Call(so, "Awake", null);
			return so;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float fixedDeltaTime { get; set; }
		/// <summary>
		/// This returns game time, advanced only by the host's frames; Unity's value is wall-clock
		/// time since startup.
		/// </summary>
		public static float realtimeSinceStartup { get { return time; } }
		public static float timeSinceLevelLoad { get { return time - levelLoadedAt; } }
		public static int frameCount { get; private set; }
		static float levelLoadedAt;
		internal static void Reset() { deltaTime = 0f; time = 0f; frameCount = 0; levelLoadedAt = 0f; fixedDeltaTime = Engine.FrameTime; }
		/// <summary>
		/// The fixed step is overwritten with each frame's delta here, while in Unity it stays a
		/// set interval apart from frame length.
		/// </summary>
		internal static void Advance(float dt) { deltaTime = dt; fixedDeltaTime = dt; time += dt; frameCount++; }
		internal static void LevelLoaded() { levelLoadedAt = time; }
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, Delete,
		UpArrow, DownArrow, RightArrow, LeftArrow,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	// Input is set by the host (mouse in screen pixels, buttons, keys); edges are worked out per frame.
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>(), next = new HashSet<KeyCode>();
		static readonly bool[] button = new bool[3], buttonBefore = new bool[3], buttonNext = new bool[3];
		static Vector3 mouse;

		public static void SetMousePosition(Vector3 screen) { mouse = screen; }
		public static void SetMouseButton(int b, bool down) { buttonNext[b] = down; }
		public static void SetKey(KeyCode k, bool down) { if (down) next.Add(k); else next.Remove(k); }

		internal static void Reset() { held.Clear(); heldBefore.Clear(); next.Clear(); for (int i = 0; i < 3; i++) button[i] = buttonBefore[i] = buttonNext[i] = false; mouse = new Vector3(0, 0, 0); }
		internal static void BeginFrame()
		{
			heldBefore.Clear(); heldBefore.UnionWith(held); held.Clear(); held.UnionWith(next);
			for (int i = 0; i < 3; i++) { buttonBefore[i] = button[i]; button[i] = buttonNext[i]; }
		}

		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetMouseButton(int b) { return button[b]; }
		public static bool GetMouseButtonDown(int b) { return button[b] && !buttonBefore[b]; }
		public static bool GetMouseButtonUp(int b) { return !button[b] && buttonBefore[b]; }
		public static bool GetKey(KeyCode k) { return held.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return held.Contains(k) && !heldBefore.Contains(k); }
		public static bool GetKey(string name) { return GetKey(ToKey(name)); }
		static KeyCode ToKey(string name)
		{
			KeyCode k;
			// An unknown name gives KeyCode.None here, where Unity throws an ArgumentException. A
			// name must match an enum member, ignoring case, so "space" works but Unity names such
			// as "up" do not.
			return Enum.TryParse(name, true, out k) ? k : KeyCode.None;
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 768;
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static void Register(string path, Object asset) { assets[path] = asset; }
		public static Object Load(string path) { Object o; return assets.TryGetValue(path, out o) ? o : null; }
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
	}

	// Calls that stand in for a browser only print what would have been opened or run.
	public static class Application
	{
		public static bool runInBackground { get; set; }
		public static int targetFrameRate { get; set; }
		public static bool isMobilePlatform { get { return false; } }
		public static bool isWebPlayer { get { return false; } }
		public static string absoluteURL { get; set; } = "";
		public static void OpenURL(string url) { Debug.Log("[open] " + url); }
		public static void ExternalCall(string functionName, params object[] args) { Debug.Log("[external] " + functionName + "(" + string.Join(", ", args) + ")"); }
		public static void ExternalEval(string script) { Debug.Log("[eval] " + script); }
		public static void CaptureScreenshot(string filename, int superSize) { Debug.Log("[screenshot] " + filename); }
	}

	public static class Debug
	{
		public static Action<string> Output = Console.WriteLine;
		public static void Log(object message) { Output(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Log("[error] " + message); }
	}

	// One in-process clipboard.
	public class TextEditor
	{
		static string clipboard = "";
		public string text = "";
		/// <summary>
		/// SelectAll does nothing and Copy takes the whole text; Unity copies the current selection
		/// to the system clipboard.
		/// </summary>
		public void SelectAll() { }
		public void Copy() { clipboard = text; }
		public void Paste() { text = clipboard; }
		public static string Clipboard { get { return clipboard; } set { clipboard = value ?? ""; } }
	}
}

// Lesson4 and Lesson10 import UnityEngine.Events but use nothing from it.
namespace UnityEngine.Events { public class UnityEvent { } }
