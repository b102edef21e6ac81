// What the tests share: temporary PlayerPrefs files, the server setting, board
// coordinates, and opening a level as the list page does.
using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

static class TestSupport
{
	// No test reaches the hosts the code names: unless a test sets its own, the setting points them
	// at a closed port on this machine.
	[ModuleInitializer]
	internal static void NoOutsideHosts() { Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + Program.FreePort()); }

	public static string TempPrefs() { string p = Path.GetTempFileName(); File.Delete(p); return p; }

	public static void WithServerSetting(string value, Action run)
	{
		string was = Environment.GetEnvironmentVariable("GAME_SERVER");
		Environment.SetEnvironmentVariable("GAME_SERVER", value);
		try { run(); } finally { Environment.SetEnvironmentVariable("GAME_SERVER", was); }
	}

	/// <summary>World centre of board tile (x, y): 2/3-unit tiles from the corner (-20/3, -5).</summary>
	public static Vector3 World(float x, float y) { return new Vector3(-20f / 3f + (x + 0.5f) * 2f / 3f, -5f + (y + 0.5f) * 2f / 3f, 0f); }
	public static string At(float x, float y) { Vector3 w = World(x, y); return Num(w.x) + " " + Num(w.y); }
	public static string Num(float f) { return f.ToString("0.00", CultureInfo.InvariantCulture); }

	/// <summary>Opens a level as the list page does, then taps through a lesson if one shows.</summary>
	public static GameHost Open(string prefs, bool challenge, int cat, int lev, Action before = null)
	{
		GameHost h = new GameHost(1, prefs, false, false, TextWriter.Null);
		LevelData.isChallenge = challenge;
		if (before != null) before();
		h.InFrame(() => SceneBuilder.Menu.levelHit(cat, lev));
		h.Execute("wait 0.5");
		for (int i = 0; i < 6 && !SceneBuilder.Gl.playing; i++) {
			Vector3 p = SceneBuilder.Gl.thePlayer.transform.position;
			h.Execute("pointer down " + Num(p.x) + " " + Num(p.y));
			h.Execute("pointer up");
			h.Execute("wait 0.5");
		}
		Assert.True(SceneBuilder.Gl.playing);
		return h;
	}
}
