// Unity's part at run time: builds the scenes, runs fixed 1/30 s frames and answers typed
// commands (send, type, pointer, key, wait, frames, show, prefs, quit). Tests drive the same class.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Each command that feeds input into the game ends by stepping frames through Step, so its answer
/// reflects the game after those frames. The commands show, prefs and quit step nothing.
/// </summary>
public class GameHost
{
	/// <summary>
	/// This receives Debug lines, frame exceptions and the constructor's printed screens. Run
	/// replaces it with its own writer, and the Debug lambda reads this field on every call, so
	/// Debug lines then go into the command stream as well.
	/// </summary>
	TextWriter output;
	/// <summary>
	/// Only the quit command sets this. Run tests it before reading each line, so no input after
	/// quit is consumed.
	/// </summary>
	public bool Quit { get; private set; }

	/// <summary>Builds the boot scene and steps frames until MainScene has started (title screen).</summary>
	/// With announce set, the loading screen (after its first frame, then each second) and the title screen are printed.
	public GameHost(int seed = 1, string prefsPath = null, bool god = false, bool wide = false, TextWriter log = null, bool announce = false)
	{
		output = log ?? Console.Out;
		Engine.Reset();
		// The lambda reads the output field at call time rather than the writer it had when built,
		// so a later change of writer also redirects Debug lines.
		Debug.Output = line => output.WriteLine(line);
		// Setting the path (again) makes PlayerPrefs read the file afresh.
		PlayerPrefs.FilePath = prefsPath ?? PlayerPrefs.FilePath;
		// Seeding with a fixed value (1 by default) makes runs that use the same seed and the same
		// commands draw the same random numbers.
		UnityEngine.Random.InitState(seed);
		// Wide gives 1280x720; otherwise the screen is 1024x768, windowed.
		Screen.SetResolution(wide ? 1280 : 1024, wide ? 720 : 768, false);
		LevelData.isChallenge = true;
		SceneBuilder.GodMode = god;
		// These clear static state that a previous host may have left: queued input actions, the
		// Menu reference and the GameLoop reference. The loop below waits for Menu to become
		// non-null, so a stale Menu would end the wait at once.
		HostInput.Clear();
		SceneBuilder.Menu = null;
		SceneBuilder.Gl = null;

		Engine.BuildingAssets = true;
		// The finally block clears BuildingAssets even if a build throws, so objects made after
		// this point are not treated as templates.
		try { Prefabs.BuildAll(); } finally { Engine.BuildingAssets = false; }
		SceneManager.Register("Boot", SceneBuilder.BuildBoot);
		SceneManager.Register("MainScene", SceneBuilder.BuildMain);
		SceneManager.LoadScene("Boot");
		// The first frame runs the Boot scene. With announce set, the loading screen is printed
		// after this frame.
		Step();
		if (announce) output.WriteLine(Show());
		// The loading screen is printed each second while it counts up.
		for (int i = 1; i < 600 && SceneBuilder.Menu == null; i++) {
			Step();
			if (announce && SceneBuilder.Menu == null && i % 30 == 0) output.WriteLine(Show());
		}
		// The constructor throws rather than leave a host whose title screen never appeared.
		if (SceneBuilder.Menu == null) throw new InvalidOperationException("MainScene did not load");
		if (announce) output.WriteLine(Show());
	}

	/// <summary>One frame; a game exception is printed, not thrown, so a session can go on.</summary>
	public void Step()
	{
		try { Engine.Step(); }
		catch (Exception e) { output.WriteLine("[exception] " + Describe(e)); }
	}

	/// <summary>
	/// An n of zero or less steps no frames.
	/// </summary>
	public void Frames(int n) { for (int i = 0; i < n; i++) Step(); }

	static string Describe(Exception e)
	{
		string where = "";
		if (e.StackTrace != null) {
			// The first stack line that contains " in ", a frame carrying a source location, is
			// preferred. Otherwise the first line of the trace is used.
			string first = e.StackTrace.Split('\n').FirstOrDefault(l => l.Contains(" in ")) ?? e.StackTrace.Split('\n')[0];
			where = " " + first.Trim();
		}
		return e.GetType().Name + ": " + e.Message + where;
	}

	/// <summary>Reads commands until quit or end of input, printing each answer.</summary>
	public void Run(TextReader input, TextWriter w)
	{
		// From here on, Debug lines and frame exceptions go to w, mixed in order with the answers.
		output = w;
		string line;
		// Quit is tested before ReadLine, so after quit the reader is left at the next unread
		// line.
		while (!Quit && (line = input.ReadLine()) != null) {
			line = line.Trim();
			// Blank lines and lines starting with # are skipped without any answer.
			if (line.Length == 0 || line.StartsWith("#")) continue;
			string answer = Execute(line);
			// Empty answers print nothing. Each answer is flushed at once, so a process reading
			// through a pipe sees it before the next command is sent.
			if (!string.IsNullOrEmpty(answer)) w.WriteLine(answer);
			w.Flush();
		}
	}

	public string Execute(string line)
	{
		// A null separator splits on any whitespace, and empty entries are dropped. For example,
		// "send  Btn   OnClick hi" gives the four tokens send, Btn, OnClick and hi.
		string[] p = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0) return "";
		// Any exception from a handler, such as a parse failure, a missing argument or an unknown
		// object, becomes a one-line "error:" answer, so the session carries on.
		try {
			switch (p[0].ToLowerInvariant()) {
			case "send": return Send(line, p);
			case "type": return Type(line, p);
			case "pointer": return Pointer(p);
			case "key": return Key(p);
			case "wait": {
				float s = float.Parse(Arg(p, 1), CultureInfo.InvariantCulture);
				// Seconds become whole frames by rounding. With 1/30 s frames, "wait 0.5" steps 15
				// frames, and "wait 0.01" rounds 0.3 down to 0 frames.
				int n = Mathf.RoundToInt(s / Engine.FrameTime);
				Frames(n);
				return "ok (" + n + " frames)";
			}
			// Unlike wait, the count is parsed with the current culture and is not rounded.
			case "frames": Frames(int.Parse(Arg(p, 1))); return "ok";
			case "show": return Show();
			case "prefs": return Prefs();
			case "quit": Quit = true; return "bye";
			default: return "error: unknown command '" + p[0] + "' (send, type, pointer, key, wait, frames, show, prefs, quit)";
			}
		}
		catch (Exception e) { return "error: " + Describe(e); }
	}

	/// <summary>
	/// The ArgumentException thrown here reaches Execute's catch, which turns it into an "error:"
	/// answer.
	/// </summary>
	static string Arg(string[] p, int i)
	{
		if (i >= p.Length) throw new ArgumentException("missing argument");
		return p[i];
	}

	// ---------------- send / type ----------------
	string Send(string line, string[] p)
	{
		GameObject go = FindObject(Arg(p, 1));
		// NGUI sends no click to a button whose collider is off (a locked level) or that is hidden.
		Collider button = go.GetComponent<Collider>();
		// The collider's enabled flag is tested first, so a disabled collider is reported as
		// locked even when its object is also hidden.
		if (button != null && (!button.enabled || !go.activeInHierarchy)) return "error: " + go.name + " takes no click (" + (button.enabled ? "hidden" : "locked") + ")";
		string method = Arg(p, 2);
		// The argument is the rest of the line, so it may hold spaces.
		string arg = p.Length > 3 ? RestOf(line, 3) : null;
		// The message is sent inside the next frame's Update phase through InFrame, not straight
		// away.
		return InFrame(() => go.SendMessage(method, arg, SendMessageOptions.RequireReceiver));
	}

	string Type(string line, string[] p)
	{
		GameObject go = FindObject(Arg(p, 1));
		UIInput input = go.GetComponent<UIInput>();
		if (input == null) return "error: " + go.name + " has no UIInput";
		// A bare "type Name" sets the field to an empty string.
		string text = p.Length > 2 ? RestOf(line, 2) : "";
		return InFrame(() => {
			input.value = text;
			Action<string> cb;
			// After the value is set, any callback that SceneBuilder registered for this UIInput
			// is given the same text.
			if (SceneBuilder.InputCallbacks.TryGetValue(input, out cb)) cb(text);
		});
	}

	/// <summary>Runs the action in the next frame's Update phase (HostInput), then the rest of that frame.</summary>
	public string InFrame(Action a)
	{
		Exception failed = null;
		bool ran = false;
		// The action runs inside HostInput.Update. The ran flag records whether that Update
		// happened during the single Step below.
		HostInput.Post(() => {
			ran = true;
			// The action's exception is caught inside Update, so any other queued actions still
			// run and the error is reported for this command.
			try { a(); } catch (Exception e) { failed = e; }
		});
		Step();
		// If no Update delivered the action, it is removed from the queue so that it cannot fire
		// unexpectedly during a later frame.
		if (!ran) { HostInput.Clear(); return "error: the frame did not deliver the input"; }
		return failed == null ? "ok" : "error: " + Describe(failed);
	}

	/// <summary>
	/// This drops fromToken tokens split at spaces or tabs and keeps the rest with its inner
	/// spacing. Tracing "send  Btn  Say hello world" with fromToken 3 gives "Btn  Say hello world",
	/// then "Say hello world", then "hello world".
	/// </summary>
	static string RestOf(string line, int fromToken)
	{
		string s = line.Trim();
		for (int i = 0; i < fromToken; i++) {
			int sp = s.IndexOfAny(new[] { ' ', '\t' });
			s = sp < 0 ? "" : s.Substring(sp).TrimStart();
		}
		return s;
	}

	/// <summary>
	/// "name" or "name[n]": the n-th active object of that name, in hierarchy order. If no object
	/// has that name, objects carrying a component of that type name are taken; if none is
	/// active, the inactive ones.
	/// </summary>
	public static GameObject FindObject(string spec)
	{
		string name = spec;
		int index = 0;
		int b = spec.IndexOf('[');
		// The check b > 0 needs text before '[', so "[2]" is taken as a plain name. "Button[2]"
		// becomes name "Button" with index 2. A non-numeric index makes int.Parse throw, which
		// Execute reports.
		if (b > 0 && spec.EndsWith("]")) {
			name = spec.Substring(0, b);
			index = int.Parse(spec.Substring(b + 1, spec.Length - b - 2));
		}
		Func<IEnumerable<GameObject>, List<GameObject>> match = all => {
			List<GameObject> h = all.Where(g => g.name == name).ToList();
			// Only when no object has that exact name are objects matched by the short type name
			// of any component, without its namespace.
			if (h.Count == 0) h = all.Where(g => g.GetComponents<Component>().Any(c => c != null && c.GetType().Name == name)).ToList();
			return h;
		};
		// Active objects are searched first, in the order AllGameObjects gives them, and the index
		// counts within that list.
		List<GameObject> hits = match(Engine.AllGameObjects().Where(g => g.activeInHierarchy).ToList());
		// A wired button reaches its target even on a hidden screen (NGUI calls it directly), e.g.
		// the in-level share button's EditorControl.showCode: then inactive objects are taken.
		if (hits.Count == 0) hits = match(Engine.AllGameObjects().ToList());
		if (hits.Count == 0) throw new ArgumentException("no object named " + name);
		if (index < 0 || index >= hits.Count) throw new ArgumentException(name + "[" + index + "]: only " + hits.Count + " active");
		return hits[index];
	}

	// ---------------- pointer / keys ----------------
	string Pointer(string[] p)
	{
		string what = Arg(p, 1).ToLowerInvariant();
		// "up" releases the mouse button where the pointer already is; it moves nothing and takes
		// no coordinates.
		if (what == "up") {
			UnityEngine.Input.SetMouseButton(0, false);
			Step();
			return "ok";
		}
		float x = float.Parse(Arg(p, 2), CultureInfo.InvariantCulture);
		float y = float.Parse(Arg(p, 3), CultureInfo.InvariantCulture);
		Camera cam = SceneBuilder.GameCam;
		// x and y are board world coordinates on the z = 0 plane. GameCam converts them to screen
		// pixels, which is where the mouse is then placed.
		Vector3 screen = cam.WorldToScreenPoint(new Vector3(x, y, 0f));
		UnityEngine.Input.SetMousePosition(new Vector3(screen.x, screen.y, 0f));
		// "down" presses button 0 at the new position, and "move" only moves the pointer, keeping
		// the button state. So down, move, up performs a drag, one frame per step.
		if (what == "down") UnityEngine.Input.SetMouseButton(0, true);
		else if (what != "move") return "error: pointer down|move <x> <y> or pointer up";
		Step();
		return "ok";
	}

	string Key(string[] p)
	{
		string what = Arg(p, 1).ToLowerInvariant();
		// The key name is parsed ignoring case, so "space" and "Space" give the same KeyCode. An
		// unknown name throws, and Execute reports it.
		KeyCode k = (KeyCode)Enum.Parse(typeof(KeyCode), Arg(p, 2), true);
		if (what != "down" && what != "up") return "error: key down|up <KeyCode>";
		// The key stays down across frames until a matching "key up".
		UnityEngine.Input.SetKey(k, what == "down");
		Step();
		return "ok";
	}

	// ---------------- show / prefs ----------------
	public string Show()
	{
		StringBuilder sb = new StringBuilder();
		MenuControl mc = SceneBuilder.Menu;
		List<string> screens = new List<string>();
		// Screens are listed in the order Screens yields them. Null fields and inactive screens
		// are skipped.
		foreach (GameObject s in Screens(mc)) if (s != null && s.activeInHierarchy) screens.Add(s.name);
		// A null Menu means MainScene has not started yet.
		if (mc == null) sb.AppendLine("screens: (loading)");
		else sb.AppendLine("screens: " + (screens.Count == 0 ? "(none)" : string.Join(", ", screens)));
		AudioController ac = SceneBuilder.Gl != null ? SceneBuilder.Gl.ac : null;
		// The sound line is printed only when both the menu and the GameLoop's AudioController
		// exist.
		if (mc != null && ac != null) sb.AppendLine("sound: " + (ac.mutedMusic ? "off" : "on") + " (music " + (ac.theMusic != null && ac.theMusic.isPlaying ? "playing" : "stopped") + ")");
		// The level menu's buttons: on (tappable), dimmed (half alpha) or off (waiting out justAppeared).
		foreach (LevelMenuC l in new[] { mc?.lmc, mc?.lmcW }) if (l != null && l.gameObject.activeInHierarchy)
			sb.AppendLine("level menu: Next " + Btn(l.bNext) + ", Prev " + Btn(l.bPrev) + ", Edit " + Btn(l.bEdit) + ", Share " + Btn(l.bShare));

		// A lesson or choice screen over the board, with the frame it shows.
		foreach (GameObject g in Engine.AllGameObjects()) {
			if (g.transform.parent != null || !g.activeInHierarchy) continue;
			if (g.GetComponent<Instruction>() == null && g.GetComponent<LessonTime>() == null && g.GetComponent<Lesson_Generic>() == null) continue;
			List<string> frames = new List<string>();
			// A frame is an active child whose name contains "frame" in any letter case, other
			// than notAFrame, and that either has no children or has at least one active child. A
			// frame whose items are all hidden is therefore left out.
			foreach (Transform c in g.transform) if (c.gameObject.activeSelf && c.name.ToLowerInvariant().Contains("frame") && c.name != "notAFrame"
				&& (c.childCount == 0 || c.Cast<Transform>().Any(k => k.gameObject.activeSelf))) frames.Add(c.name);
			sb.AppendLine("lesson: " + g.name + (frames.Count > 0 ? " showing " + string.Join(", ", frames) : ""));
		}
		sb.AppendLine("labels:");
		// Each active object with an enabled, non-empty UILabel is printed, and separately any
		// non-empty UI.Text. PathOf gives only the parent and the object's own name.
		foreach (GameObject g in Engine.AllGameObjects()) {
			if (!g.activeInHierarchy) continue;
			UILabel l = g.GetComponent<UILabel>();
			if (l != null && l.enabled && !string.IsNullOrEmpty(l.text)) sb.AppendLine("  " + PathOf(g) + ": " + OneLine(l.text));
			UnityEngine.UI.Text t = g.GetComponent<UnityEngine.UI.Text>();
			if (t != null && !string.IsNullOrEmpty(t.text)) sb.AppendLine("  " + PathOf(g) + ": " + OneLine(t.text));
		}

		// Level buttons showing their won checkmark, by label.
		List<string> won = Engine.AllGameObjects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<LevelButtonControl>())
			.Where(b => b != null && b.checkmark != null && b.checkmark.gameObject.activeSelf).Select(b => b.myLabel.text).ToList();
		// The line appears only when at least one active level button shows its checkmark.
		if (won.Count > 0) sb.AppendLine("checkmarked: " + string.Join(", ", won));
		// The level list: its page and every button's state (locked, open, won) and thumbnail.
		if (mc != null && mc.flc != null && mc.flc.gameObject.activeInHierarchy && mc.flc.buttonList != null) {
			// A centerInt below 0 prints only the number, with no title label.
			sb.AppendLine("list page: " + mc.flc.tpc.centerInt + (mc.flc.tpc.centerInt >= 0 ? " " + mc.flc.tpc.titleList[mc.flc.tpc.centerInt].GetComponent<UILabel>().text : ""));
			List<LevelButtonControl> bs = mc.flc.buttonList.Where(b => b != null && b.gameObject.activeInHierarchy).ToList();
			sb.AppendLine("list buttons: " + string.Join(", ", bs.Select(b => b.myLabel.text + " "
				+ (b.lockGO.activeSelf ? "locked" : b.checkmark.gameObject.activeSelf ? "won" : "open"))));
			// Pooled buttons are reused out of order; then the send name of each label is printed.
			List<GameObject> named = bs.Count == 0 ? null : Engine.AllGameObjects().Where(g => g.activeInHierarchy && g.name == bs[0].gameObject.name).ToList();
			List<int> at = bs.Select(b => named.IndexOf(b.gameObject)).ToList();
			// named holds the active objects sharing the first button's object name, and at[i] is
			// each button's position among them, which is the n to use in "send name[n]". For
			// example, buttons labelled A and B with positions 1 and 0 print "A=1, B=0". The line
			// is printed only when some position differs from its place in the list.
			if (at.Where((n, i) => n != i).Any()) sb.AppendLine("list button objects (label=" + bs[0].gameObject.name + "[n]): " + string.Join(", ", bs.Select((b, i) => b.myLabel.text + "=" + at[i])));
			// A button counts as thumbnailed when its DrawThumb's UITexture has a mainTexture.
			sb.AppendLine("thumbnails: " + bs.Count(b => b.dThumb.theUIT.mainTexture != null) + " of " + bs.Count);
			if (mc.flc.decorList != null) sb.AppendLine("list headers: " + string.Join(", ", mc.flc.decorList.Where(d => d != null && d.gameObject.activeInHierarchy)
				.Select(d => d.myLabel.text + (d.mySprite.alpha < 1f ? " (dim)" : ""))));
		}

		GameLoop gl = SceneBuilder.Gl;
		// The board is drawn only while a level is loaded whose data fills the 300 cells of the 20
		// by 15 grid.
		if (gl != null && gl.gameObject.activeInHierarchy && gl.ld != null && gl.ld.currentInfo != null && gl.ld.currentInfo.Length >= 300) ShowBoard(sb, gl);
		// The editor's grid as it stands, player and nuclei by their codes, STM track where the cell is floor.
		EditorControl ec = mc?.editorScreen;
		if (ec != null && ec.gameObject.activeInHierarchy && ec.getMap() != null) {
			// Nuclei codes are shown here, because in the editor the map codes are the only record
			// of where nuclei stand.
			char[,] g = Grid(ec.getMap(), true);
			int[] stm = ec.getSTM();
			// STM cell i maps to column i % 20 and row i / 20; for example, i = 45 is (5,2). A
			// track mark replaces only floor, so walls and pieces stay visible.
			for (int i = 0; stm != null && i < stm.Length && i < 300; i++) if (stm[i] != 0 && g[i % 20, i / 20] == '.') g[i % 20, i / 20] = 't';
			sb.AppendLine("editor grid (row 14 at top, column 0 at left):");
			PrintGrid(sb, g);
		}
		// TrimEnd removes the final line break, so Run's WriteLine adds no blank line.
		return sb.ToString().TrimEnd();
	}

	/// <summary>
	/// The fixed menu fields are yielded even when null, and the sub-screens only when set. The
	/// caller drops the null and inactive ones.
	/// </summary>
	static IEnumerable<GameObject> Screens(MenuControl mc)
	{
		if (mc == null) yield break;
		yield return mc.titleMenu; yield return mc.aboutMenu; yield return mc.winCompleteMenu; yield return mc.maxMenu;
		yield return mc.minMenu; yield return mc.wonMenu; yield return mc.innerMenu; yield return mc.menuBar; yield return mc.popUpScreen;
		if (mc.flc != null) yield return mc.flc.gameObject;
		if (mc.lmc != null) yield return mc.lmc.gameObject;
		if (mc.lmcW != null) yield return mc.lmcW.gameObject;
		if (mc.editorScreen != null) yield return mc.editorScreen.gameObject;
		if (mc.shareScreen != null) yield return mc.shareScreen.gameObject;
		if (mc.loadScreen != null) yield return mc.loadScreen.gameObject;
		if (mc.sc != null) yield return mc.sc.gameObject;
		if (mc.qs != null) yield return mc.qs.gameObject;
		if (mc.unlockedScreen != null) yield return mc.unlockedScreen.gameObject;
	}

	static string PathOf(GameObject g)
	{
		Transform parent = g.transform.parent;
		return parent == null ? g.name : parent.gameObject.name + "/" + g.name;
	}

	/// <summary>
	/// Carriage returns are dropped and line feeds become a literal \n, keeping one label per
	/// output line.
	/// </summary>
	static string OneLine(string s) { return s.Replace("\r", "").Replace("\n", "\\n"); }

	static string Btn(BoxCollider c) { return c.enabled ? "on" : c.GetComponent<UISprite>().color.a < 1f ? "dimmed" : "off"; }

	/// <summary>The number of the shown mark, counting from first, or "none".</summary>
	static string Mark(int first, params GameObject[] marks) { int i = Array.FindIndex(marks, m => m.activeSelf); return i < 0 ? "none" : (first + i).ToString(); }

	static int On(params GameObject[] gs) { return gs.Count(g => g.activeSelf); }

	/// <summary>Symbols of a tile grid; with nuclei set, the player's and other nuclei's codes show as @ and o.</summary>
	static char[,] Grid(int[] info, bool nuclei)
	{
		// The grid is indexed [x, y] with 20 columns and 15 rows, and code i lands at x = i % 20,
		// y = i / 20. Codes past 300 are ignored.
		char[,] grid = new char[20, 15];
		for (int i = 0; i < info.Length && i < 300; i++) {
			int c = info[i];
			// The player codes are 4, 5, 204 and 205, and other nuclei are 6–9 and 206–209. With
			// nuclei false they go through Symbol, which draws them as floor, so ShowBoard can
			// place nuclei at their live positions instead.
			bool player = c == 4 || c == 5 || c == 204 || c == 205, other = (c >= 6 && c <= 9) || (c >= 206 && c <= 209);
			grid[i % 20, i / 20] = nuclei && player ? '@' : nuclei && other ? 'o' : Symbol(c);
		}
		return grid;
	}

	static void PrintGrid(StringBuilder sb, char[,] grid)
	{
		// Rows print from 14 down to 0, each prefixed with its number padded to three characters.
		// The footer gives each column's last digit, so column 13 shows as '3'.
		for (int y = 14; y >= 0; y--) {
			StringBuilder row = new StringBuilder();
			row.Append(y.ToString().PadLeft(3)).Append(' ');
			for (int x = 0; x < 20; x++) row.Append(grid[x, y]);
			sb.AppendLine(row.ToString());
		}
		sb.AppendLine("    " + string.Concat(Enumerable.Range(0, 20).Select(x => (char)('0' + x % 10))));
		sb.AppendLine(Legend);
	}

	static char Symbol(int code)
	{
		// The first matching test wins, and any code not listed becomes '?'.
		if (code == 0) return '.';
		if (code == 1) return '#';
		if (code == 2) return 'G';
		if (code == 3) return '^';
		// Nucleus codes count as floor, because nuclei are drawn separately from their positions
		// or their codes.
		if ((code >= 4 && code <= 9) || (code >= 204 && code <= 209)) return '.';
		if (code >= 10 && code <= 15) return 'n';
		if (code == 22 || code == 23 || (code >= 120 && code <= 128)) return 'L';
		if ((code >= 30 && code <= 41)) return 'g';
		if ((code >= 130 && code <= 141)) return 'm';
		if (code == 51) return 's';
		if (code == 52) return 'w';
		if (code >= 70 && code <= 72) return 'x';
		if (code >= 80 && code <= 87) return 'f';
		if (code == 90) return 'b';
		if (code == 100) return '=';
		if (code == 101) return 't';
		if (code == 102) return 'e';
		if (code >= 190 && code <= 193) return 'B';
		if (code >= 200 && code <= 203) return 'k';
		if (code >= 300 && code <= 327) return 'S';
		if (code == 328) return 'i';
		if (code == 329) return 'h';
		if (code == 330) return 'c';
		return '?';
	}

	const string Legend = "legend: # wall  . floor  G goal  ^ spikes  x timed spikes  i sign  s switch  w switch wall  L laser token  e electron coin  b laser button  g/m electron gun  n nanosphere  k sliding block  S blocker  f filter  t/B STM track/button  = surface  h/c hot/cold  @ player  o other nucleus  ? other";

	static void ShowBoard(StringBuilder sb, GameLoop gl)
	{
		LevelDrawing ld = gl.ld;
		char[,] grid = Grid(ld.currentInfo, false);
		// put converts a world position to a tile and ignores positions off the 20 by 15 grid. An
		// 'o' never overwrites '@', so the player stays visible when another nucleus shares its
		// tile.
		Action<Vector3, char> put = (w, c) => {
			int tx, ty;
			TileOf(ld, w, out tx, out ty);
			if (tx >= 0 && tx < 20 && ty >= 0 && ty < 15) grid[tx, ty] = c == 'o' && grid[tx, ty] == '@' ? '@' : c;
		};
		// The pieces as they are now: taken tokens and coins and opened gates are gone, a blocker
		// shows its goal or is gone once its group clears.
		foreach (Transform t in ld.transform) if (t.GetComponent<Laser>() != null && !t.gameObject.activeSelf) put(t.position, '.');
		// Children of the switch-A layer that are not active in the hierarchy, the opened gates,
		// are cleared to floor.
		foreach (Transform t in gl.SwitchAOffLayer.transform) if (!t.gameObject.activeInHierarchy) put(t.position, '.');
		// The STM track drawn over the floor.
		foreach (Transform t in ld.transform) if (t.name == "STMTrack(Clone)") { int tx, ty; TileOf(ld, t.position, out tx, out ty); if (grid[tx, ty] == '.') grid[tx, ty] = 't'; }
		// An active goal part shows 'G', an active blocking part 'S', and with neither active the
		// cell is floor.
		if (ld.starBlockerList != null) foreach (StarBlocker b in ld.starBlockerList) grid[b.atX, b.atY] = b.goalPart.activeSelf ? 'G' : b.blockingPart.activeSelf ? 'S' : '.';

		List<Nucleus> nuclei = new List<Nucleus>();
		// Active nuclei are collected once and reused for the board, the molecule lines and
		// grouping.
		if (gl.nArray != null) foreach (Nucleus n in gl.nArray) if (n != null && n.gameObject.activeInHierarchy) nuclei.Add(n);
		foreach (Nucleus n in nuclei) put(n.transform.position, n.isPlayer ? '@' : 'o');

		sb.AppendLine("level: cat " + gl.catNow + " lev " + gl.levelNow + "  playing: " + gl.playing);
		MeterControl meter = gl.theMeter;
		// The meter shows H, H2 or -, then for each of the three rings how many of its two
		// electron marks (0–2) are on. Each optional mark is added only while its group is active.
		if (meter != null && meter.gameObject.activeInHierarchy) sb.AppendLine("meter: " + (meter.hydrogenGO.activeSelf ? "H" : meter.dihydrogenGO.activeSelf ? "H2" : "-")
			+ " electrons by ring " + On(meter.electronR1a, meter.electronR1b) + " " + On(meter.electronR2a, meter.electronR2b) + " " + On(meter.electronR3a, meter.electronR3b)
			+ (meter.uvStuff.activeSelf ? ", UV mark at ring " + Mark(1, meter.uvR1, meter.uvR2, meter.uvR3) : "") + (meter.orangeStuff.activeSelf ? ", orange mark at ring " + Mark(1, meter.orangeR1, meter.orangeR2, meter.orangeR3) : "")
			+ (meter.stmStuff.activeSelf ? ", STM mark at level " + Mark(0, meter.stmR0.gameObject, meter.stmR1.gameObject, meter.stmR2.gameObject, meter.stmR3.gameObject) : ""));
		sb.AppendLine("board (row 14 at top, column 0 at left):");
		PrintGrid(sb, grid);

		List<Molecule> mols = new List<Molecule>();
		// Each molecule is listed once, in the order its first nucleus appears in nArray.
		foreach (Nucleus n in nuclei) if (n.myMolecule != null && !mols.Contains(n.myMolecule)) mols.Add(n.myMolecule);
		int k = 0;
		foreach (Molecule m in mols) {
			StringBuilder ms = new StringBuilder();
			ms.Append("molecule " + (k++) + ": " + m.moleculeType + (m.containsPlayer ? " (player)" : "") + " electrons " + m.electronCount + " (levels " + string.Join(",", m.electronStates) + ") muons " + m.muonCount + " heat " + m.heatEnergy + " nuclei");
			foreach (Nucleus n in nuclei) {
				if (n.myMolecule != m) continue;
				int tx, ty;
				TileOf(ld, n.transform.position, out tx, out ty);
				Vector3 w = n.transform.position;
				ms.Append(" [" + (n.isPlayer ? "player " : "") + "p" + n.protonCount + " tile (" + tx + "," + ty + ") at (" + F(w.x) + "," + F(w.y) + ")]");
			}
			sb.AppendLine(ms.ToString());
		}
		if (gl.sphereArray != null) foreach (NanoSphere s in gl.sphereArray) {
			Vector3 d = s.transform.Find("Head1").position - s.transform.Find("Head2").position;
			// The gap is the larger of the x and y distances, so heads offset by (0.1, 2.6) read
			// as 2.60 apart.
			float apart = Mathf.Max(Mathf.Abs(d.x), Mathf.Abs(d.y));
			// NanoSphere shows the beam only while its heads are close.
			sb.AppendLine("nanosphere tile (" + s.spotX + "," + s.spotY + "): heads " + F(apart) + " apart (" + (s.transform.Find("nanoBeam").gameObject.activeSelf ? "close" : "far") + ")" + (s.isOn ? ", fired" : ""));
		}
		Nucleus pl = gl.thePlayer;
		if (pl != null && pl.gameObject.activeInHierarchy) {
			int tx, ty;
			TileOf(ld, pl.transform.position, out tx, out ty);
			sb.AppendLine("player: tile (" + tx + "," + ty + ") at (" + F(pl.transform.position.x) + "," + F(pl.transform.position.y) + ")");
		} else sb.AppendLine("player: none");
	}

	static void TileOf(LevelDrawing ld, Vector3 world, out int tx, out int ty)
	{
		// The world position is taken into LevelDrawing's local space, then converted to
		// fractional cell indices and floored. A position just left of or below the grid floors to
		// -1, which put's range check drops.
		Vector3 local = ld.transform.InverseTransformPoint(world);
		Vector2 ij = LevelDrawing.localPositionToIJ(new Vector2(local.x, local.y));
		tx = Mathf.FloorToInt(ij.x);
		ty = Mathf.FloorToInt(ij.y);
	}

	/// <summary>
	/// Values get two decimals with a dot, whatever the culture; for example, 2.6 becomes "2.60".
	/// </summary>
	static string F(float v) { return v.ToString("0.00", CultureInfo.InvariantCulture); }

	public string Prefs()
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendLine("prefs (" + PlayerPrefs.FilePath + "):");
		// The file path is printed first, then each stored key and value from Snapshot, with each
		// value kept on one line.
		foreach (KeyValuePair<string, string> kv in PlayerPrefs.Snapshot()) sb.AppendLine("  " + kv.Key + " = " + OneLine(kv.Value));
		return sb.ToString().TrimEnd();
	}
}
