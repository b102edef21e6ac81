// Stand-ins for UnityEngine.PlayerPrefs (kept in a file so progress survives a restart), WWW (a real
// HTTP GET; the setting GAME_SERVER points the hosts the code names at this machine) and
// SceneManagement (scenes the host registers by name) — Unity engine, not available here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static string path;
		static Dictionary<string, string> values;

		public static string FilePath
		{
			get { return path ?? (Environment.GetEnvironmentVariable("GAME_PREFS") ?? "game.prefs"); }
			set { path = value; values = null; }
		}
		static Dictionary<string, string> All
		{
			get {
				if (values == null) {
					// A missing, empty or blank file is a new profile, as in Unity.
					string text = File.Exists(FilePath) ? File.ReadAllText(FilePath) : "";
					values = text.Trim().Length > 0 ? JsonSerializer.Deserialize<Dictionary<string, string>>(text) : new Dictionary<string, string>();
				}
				return values;
			}
		}
		static void Put(string key, string v) { All[key] = v; Save(); }
		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(All, new JsonSerializerOptions { WriteIndented = true })); }
		public static IDictionary<string, string> Snapshot() { return new SortedDictionary<string, string>(All); }

		public static bool HasKey(string key) { return All.ContainsKey(key); }
		public static string GetString(string key) { string v; return All.TryGetValue(key, out v) ? v : ""; }
		public static int GetInt(string key) { int n; return int.TryParse(GetString(key), out n) ? n : 0; }
		public static void SetString(string key, string value) { Put(key, value ?? ""); }
		public static void SetInt(string key, int value) { Put(key, value.ToString()); }
	}

	public sealed class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
		public string text { get; private set; } = "";
		public string error { get; private set; }

		// The request is answered before the constructor returns, so a run repeats frame for frame.
		public WWW(string url)
		{
			try {
				HttpResponseMessage r = client.GetAsync(Redirect(url)).GetAwaiter().GetResult();
				text = r.Content.ReadAsStringAsync().GetAwaiter().GetResult();
				if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
			} catch (Exception e) { error = e.Message; }
		}

		static string Redirect(string url)
		{
			string server = Environment.GetEnvironmentVariable("GAME_SERVER");
			if (string.IsNullOrEmpty(server)) return url;
			Uri u = new Uri(url);
			return server.TrimEnd('/') + u.PathAndQuery;
		}

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? ""); }
	}

	public class AsyncOperation : YieldInstruction
	{
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
		internal string scene;
	}

	namespace SceneManagement
	{
		public static class SceneManager
		{
			static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
			static readonly List<AsyncOperation> loading = new List<AsyncOperation>();

			public static void Register(string name, Action build) { scenes[name] = build; }
			internal static void Reset() { loading.Clear(); }

			public static AsyncOperation LoadSceneAsync(string sceneName)
			{
				AsyncOperation op = new AsyncOperation { scene = sceneName };
				loading.Add(op);
				return op;
			}
			public static void LoadScene(string sceneName)
			{
				foreach (GameObject g in new List<GameObject>(Engine.AllRoots())) Engine.DestroyNow(g);
				scenes[sceneName]();
				Time.LevelLoaded();
			}

			// Everything is at hand, so a load reaches 0.9 at once and waits for activation, as Unity's does.
			internal static void Tick()
			{
				foreach (AsyncOperation op in loading.ToArray()) {
					op.progress = 0.9f;
					if (!op.allowSceneActivation) continue;
					loading.Remove(op);
					LoadScene(op.scene);
					op.progress = 1f;
					op.isDone = true;
				}
			}
		}
	}
}
