// The player's own levels, sharing a level as a code and loading one,
// driven through the start's code as a player runs them.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;
using static TestSupport;

[Collection("engine")]
public class EditorAndCodeTests
{
	const string UserLevelsKey = "ThisIsUserLevels1010100010101010";

	static void Run(GameHost h, params string[] lines)
	{
		foreach (string line in lines) {
			string answer = h.Execute(line);
			Assert.False(answer.StartsWith("error"), line + " -> " + answer);
		}
	}

	// The editor's inner cells are the active EditorTile clones, row by row from (1,1).
	static string Cell(int x, int y) { return "send EditorTile(Clone)[" + ((y - 1) * 18 + x - 1) + "] hitMeClick"; }
	static string Pick(int n) { return "send PickerButton(Clone)[" + n + "] hitMe"; }
	// Basic palette positions: wall 1, goal 2, sign 4, proton player 5, hydrogen player 6.
	const int Wall = 1, Goal = 2, Sign = 4, ProtonPlayer = 5, HydrogenPlayer = 6;

	static EditorControl Ec { get { return SceneBuilder.Menu.editorScreen; } }
	static LevelMaker Lm { get { return SceneBuilder.Gl.ld.lm; } }
	static int Board(int x, int y) { return SceneBuilder.Gl.ld.currentInfo[x + y * 20]; }

	/// <summary>Own-levels page, a new level, played, then opened in the editor.</summary>
	static GameHost NewLevelInEditor(string prefs, TextWriter log = null)
	{
		GameHost h = new GameHost(1, prefs, false, false, log ?? TextWriter.Null);
		Run(h, "send MenuControl showMinEditorFirst", "send FullListControl addBlankLevel",
			"send OrbFull_Square(Clone)[0] takeAction", "frames 10", "send MenuControl toEditScreen", "frames 1");
		Assert.True(Ec.gameObject.activeSelf);
		return h;
	}

	[Fact]
	public void MakeEditSaveAndReload()
	{
		string prefs = TempPrefs();
		try {
			GameHost h = NewLevelInEditor(prefs);
			// A floor cell shows its own 46-pixel tile of the floor texture.
			TileLabel floor = Engine.AllGameObjects().Select(g => g.GetComponent<TileLabel>()).First(t => t != null && t.gameObject.activeInHierarchy && t.whatAmINow == 0);
			Assert.Equal(new Rect(floor.myX * 46f / 1023f, floor.myY * 46f / 768f, 46f / 1023f, 46f / 768f), floor.myTexture.uvRect);
			Run(h, Pick(Goal), Cell(8, 2), Pick(ProtonPlayer), Cell(5, 3), Pick(Wall), Cell(7, 4),
				Pick(Sign), Cell(17, 4), "type HintInput go: left; now",
				Pick(Wall), "type HintInput level hint", "type TitleInput Up and over", "type AuthorInput Tester",
				"send MenuControl nextHitInEdit", "frames 10");
			// Saved, then stepped on to a new blank level opened in the editor.
			Assert.Equal(1, SceneBuilder.Gl.levelNow);
			Assert.True(Ec.gameObject.activeSelf);
			Assert.NotEqual("Up and over", Ec.getTitle());
			Assert.Single(PlayerPrefs.GetString(UserLevelsKey).Split(','));

			// A new run: the list shows the level; played, its board is the edited one.
			h = new GameHost(1, prefs, false, false, TextWriter.Null);
			Run(h, "send MenuControl showMinEditorFirst");
			Assert.Contains("OrbFull_Square(Clone)/myLabel: Up and over", h.Show());
			Run(h, "send OrbFull_Square(Clone)[0] takeAction", "frames 10");
			Assert.Equal(100, SceneBuilder.Gl.catNow);
			Assert.Equal(2, Board(8, 2));
			Assert.Equal(4, Board(5, 3));
			Assert.Equal(1, Board(7, 4));
			Assert.Equal(328, Board(17, 4));
			Assert.Contains("player: tile (5,3)", h.Show());
			Run(h, "send MenuControl toEditScreen");
			Assert.Equal("Up and over", Ec.getTitle());
			Assert.Equal("Tester", Ec.getAuthor());
			Assert.Equal("level hint;go, left, now", Ec.getHint());
		} finally { File.Delete(prefs); }
	}

	[Fact]
	public void ShareThenLoadInAnotherRun()
	{
		string prefsA = TempPrefs(), prefsB = TempPrefs();
		using (StandInServer server = new StandInServer(Program.FreePort(), Program.LevelsFile()))
		WithServerSetting(server.Address, () => {
			try {
				// Two own levels; the second is edited and shared.
				StringWriter log = new StringWriter();
				GameHost h = new GameHost(1, prefsA, false, false, log);
				Run(h, "send MenuControl showMinEditorFirst", "send FullListControl addBlankLevel", "send FullListControl addBlankLevel",
					"send OrbFull_Square(Clone)[1] takeAction", "frames 10", "send MenuControl toEditScreen", "frames 1",
					Pick(Goal), Cell(12, 6), Pick(HydrogenPlayer), Cell(3, 2), Pick(Sign), Cell(9, 9), "type HintInput read me",
					"type TitleInput Shared one", "type AuthorInput Sharer", "send EditorControl showCode");
				ShareScreen ss = SceneBuilder.Menu.shareScreen;
				Assert.True(ss.gameObject.activeSelf);
				string code = ss.initialText;
				Assert.Equal(":" + code + "]", ss.theCurrentLevel.text.Substring(ss.theCurrentLevel.text.IndexOf(':')).Replace(" ", ""));
				Assert.EndsWith("?lvl=" + code, ss.bitlyLabel.text);
				Assert.Equal(2, PlayerPrefs.GetString(UserLevelsKey).Split(',').Length);

				Run(h, "send ShareScreen createBitly");
				for (int i = 0; i < 300 && !ss.bitlyLabel.text.StartsWith(server.Address); i++) { h.Step(); System.Threading.Thread.Sleep(5); }
				string shortLink = ss.bitlyLabel.text;
				Assert.Matches("^" + server.Address + "/[0-9a-f]+$", shortLink);
				Run(h, "send ShareScreen copyLink");
				Assert.Equal(shortLink, TextEditor.Clipboard);
				Run(h, "send ShareScreen twitterHit", "send ShareScreen facebookHit", "send ShareScreen forumsPressed");
				string opened = log.ToString();
				Assert.Contains("[open] http://twitter.com/intent/tweet?text=" + WWW.EscapeURL("\"Shared one\""), opened);
				Assert.Contains(WWW.EscapeURL(shortLink), opened);
				Assert.Contains("[open] http://www.facebook.com/dialog/feed?", opened);
				Assert.Contains("[open] http://gamestudio.example/forums/", opened);
				Run(h, "send ShareScreen copyLong");
				Assert.Equal(ss.theCurrentLevel.text, TextEditor.Clipboard);

				// A new run: the level menu's Share in level 1 shares level 1, also after the editor
				// was opened on level 0; both titles stay and level 1 still plays.
				h = new GameHost(1, prefsA, false, false, TextWriter.Null);
				ss = SceneBuilder.Menu.shareScreen;
				string title0 = Lm.fetchTitle(100, 0);
				Run(h, "send MenuControl showMinEditorFirst", "send OrbFull_Square(Clone)[1] takeAction", "frames 10", "send EditorControl showCode");
				Assert.Equal(code, ss.initialText);
				Run(h, "send MenuControl showMinEditorFirst", "send OrbFull_Square(Clone)[0] takeAction", "frames 10", "send MenuControl toEditScreen",
					"send MenuControl showMinEditorFirst", "send OrbFull_Square(Clone)[1] takeAction", "frames 10", "send EditorControl showCode");
				Assert.Equal(code, ss.initialText);
				Assert.Equal(title0, Lm.fetchTitle(100, 0));
				Assert.Equal("Shared one", Lm.fetchTitle(100, 1));
				Run(h, "send MenuControl showMinEditorFirst", "send OrbFull_Square(Clone)[1] takeAction", "frames 10");
				Assert.Equal(2, Board(12, 6));
				Assert.True(SceneBuilder.Gl.playing);

				// Another run on a fresh profile: paste and load adds it as an own level and plays it.
				h = new GameHost(1, prefsB, false, false, TextWriter.Null);
				Run(h, "send MenuControl showMinEditorFirst", "send FullListControl loadHit", "send LoadScreen pasteHit",
					"send LoadScreen loadHit", "frames 10");
				Assert.Equal(1, Lm.howManyUserLevels());
				Assert.Equal(100, SceneBuilder.Gl.catNow);
				Assert.Equal(0, SceneBuilder.Gl.levelNow);
				Assert.Equal(2, Board(12, 6));
				Assert.Equal(5, Board(3, 2));
				Assert.Equal(328, Board(9, 9));
				Run(h, "send MenuControl toEditScreen");
				Assert.Equal("Shared one", Ec.getTitle());
				Assert.Equal("Sharer", Ec.getAuthor());
				Assert.Equal(";read me", Ec.getHint());
			} finally { File.Delete(prefsA); File.Delete(prefsB); }
		});
	}

	[Fact]
	public void EditorPlacingRules()
	{
		string prefs = TempPrefs();
		try {
			GameHost h = NewLevelInEditor(prefs);
			int[] blank = (int[])Ec.getMap().Clone();
			// No tile picked: a click changes nothing.
			Run(h, Cell(4, 4));
			Assert.Equal(blank, Ec.getMap());

			// A second goal moves the goal; a player of another kind replaces the first player.
			Run(h, Pick(Goal), Cell(2, 2), Cell(6, 6), Pick(ProtonPlayer), Cell(3, 3), Pick(HydrogenPlayer), Cell(9, 3));
			int[] map = Ec.getMap();
			Assert.Equal(new[] { 6 + 6 * 20 }, Enumerable.Range(0, 300).Where(i => map[i] == 2).ToArray());
			Assert.Equal(new[] { 9 + 3 * 20 }, Enumerable.Range(0, 300).Where(i => map[i] == 4 || map[i] == 5 || map[i] == 204 || map[i] == 205).ToArray());

			// Signs insert their hint at their rank in grid order; erasing one removes its hint.
			Run(h, Pick(Sign), Cell(10, 5), "type HintInput late", Cell(3, 2), "type HintInput early: x");
			Assert.Equal(";early, x;late", Ec.getHint());
			Assert.Equal("Sign\n1:", Ec.preHint.text);
			Run(h, "key down Backspace", Cell(10, 5), "key up Backspace");
			Assert.Equal(0, Ec.getMap()[10 + 5 * 20]);
			Assert.Equal(";early, x", Ec.getHint());
			Run(h, "key down Delete", Cell(6, 6), "key up Delete");
			Assert.Equal(0, Ec.getMap()[6 + 6 * 20]);

			// Categories cycle with wrap-around; changing category drops the pick; the STM track
			// toggles its own layer only.
			Run(h, "send EditorControl nextHit", "frames 1");
			Assert.Equal("STMs", Ec.catLabel.text);
			map = (int[])Ec.getMap().Clone();
			Run(h, Cell(12, 7));
			Assert.Equal(map, Ec.getMap());
			Run(h, Pick(9), Cell(12, 7));
			Assert.Equal(1, Ec.getSTM()[12 + 7 * 20]);
			Assert.Equal(map, Ec.getMap());
			Run(h, "key down Backspace", Cell(12, 7), "key up Backspace");
			Assert.Equal(0, Ec.getSTM()[12 + 7 * 20]);
			Run(h, "send EditorControl prevHit", "send EditorControl prevHit");
			Assert.Equal("Blocker", Ec.catLabel.text);
		} finally { File.Delete(prefs); }
	}

	[Fact]
	public void TrashDeletesAndBuiltInEditsAreNotSaved()
	{
		string prefs = TempPrefs();
		try {
			GameHost h = new GameHost(1, prefs, false, false, TextWriter.Null);
			Run(h, "send MenuControl showMinEditorFirst", "send FullListControl addBlankLevel", "send FullListControl addBlankLevel");
			string second = Lm.fetchTitle(100, 1);
			Run(h, "send TrashControl trashToggle", "send OrbFull_Square(Clone)[0] takeAction");
			Assert.Equal(1, Lm.howManyUserLevels());
			Assert.True(SceneBuilder.Menu.flc.gameObject.activeSelf);
			h = new GameHost(1, prefs, false, false, TextWriter.Null);
			Run(h, "send MenuControl showMinEditorFirst");
			Assert.Equal(1, Lm.howManyUserLevels());
			Assert.Equal(second, Lm.fetchTitle(100, 0));

			// The first basic level opened in the editor, changed and stepped: nothing is saved.
			string saved = PlayerPrefs.GetString(UserLevelsKey);
			Run(h, "send MenuControl showTitle", "send MenuControl playHit", "frames 10", "send MenuControl toEditScreenOfficial", "frames 1");
			Assert.Equal("on the move", Ec.getTitle());
			int before = Ec.getMap()[1 + 1 * 20];
			Run(h, Pick(Goal), Cell(1, 1), "type TitleInput Mine now", "send MenuControl nextHitInEdit", "frames 1");
			// On to the next built-in level in the editor, with no lesson left over the screen.
			Assert.Equal(1, SceneBuilder.Gl.levelNow);
			Assert.True(Ec.gameObject.activeSelf);
			Assert.DoesNotContain("lesson:", h.Show());
			Assert.Equal("on the move", Lm.fetchTitle(0, 0));
			Assert.Equal(before, Lm.fetchLevel(0, 0)[1 + 1 * 20]);
			Assert.Equal(saved, PlayerPrefs.GetString(UserLevelsKey));
			Assert.Equal(1, Lm.howManyUserLevels());
		} finally { File.Delete(prefs); }
	}

	[Fact]
	public void BadCodesAddNothingAndNoShortenerShowsError()
	{
		string prefs = TempPrefs();
		WithServerSetting("http://127.0.0.1:" + Program.FreePort(), () => {
			try {
				string good = LevelParsing.compressIt(LevelParsing.writeLev("Fine", "", LevelParsing.makeBlank(), "", LevelParsing.makeBlankSTM()));
				string typo = good.Substring(0, good.Length / 2) + good.Substring(good.Length / 2 + 1);
				GameHost h = new GameHost(1, prefs, false, false, TextWriter.Null);
				UnlockedScreen bar = Ec.invalidBar;
				Run(h, "send MenuControl showMinEditorFirst", "send FullListControl loadHit");
				foreach (string bad in new[] { "[x: " + typo + "]", "hello there friend" }) {
					bar.gameObject.SetActive(false);
					Run(h, "type LoadInput " + bad, "send LoadScreen loadHit");
					Assert.True(bar.gameObject.activeSelf, bad);
					Assert.Equal(0, Lm.howManyUserLevels());
					Assert.True(SceneBuilder.Menu.loadScreen.gameObject.activeSelf);
				}
				Assert.False(PlayerPrefs.HasKey(UserLevelsKey));
				Run(h, "type LoadInput [x: " + good + "]", "send LoadScreen loadHit", "frames 5");
				Assert.Equal(1, Lm.howManyUserLevels());
				Assert.Equal(100, SceneBuilder.Gl.catNow);

				// Share with no shortener answering: the link box reads "error".
				Run(h, "send MenuControl toEditScreen", "send EditorControl showCode", "send ShareScreen createBitly");
				ShareScreen ss = SceneBuilder.Menu.shareScreen;
				for (int i = 0; i < 300 && ss.bitlyLabel.text != "error"; i++) { h.Step(); System.Threading.Thread.Sleep(5); }
				Assert.Equal("error", ss.bitlyLabel.text);
			} finally { File.Delete(prefs); }
		});
	}
}
