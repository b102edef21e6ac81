// Playing a level and winning it, by use through the start's code (GameHost commands): steering,
// the rules the pieces rest on (death and retry, switches and gates, star blockers) and the
// win-to-next chain.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static TestSupport;

[Collection("engine")]
public class PlayTests
{
	/// <summary>Play, then tap through the intro lesson: the first basic level is playing.</summary>
	static GameHost PlayFirstLevel(string prefs, TextWriter log = null)
	{
		GameHost h = new GameHost(1, prefs, false, false, log ?? new StringWriter());
		h.Execute("send MenuControl playHit");
		for (int i = 0; i < 5; i++) { h.Execute("wait 0.5"); h.Execute("pointer down 0 0"); h.Execute("pointer up"); }
		h.Execute("wait 0.5");
		return h;
	}

	/// <summary>"on the move": the player starts at (6,7), the goal is at (14,7), a wall fills columns
	/// 9-10 of rows 6-8, so the pointer leads it over the wall through row 10, then down to the goal.</summary>
	static void SteerToGoal(GameHost h)
	{
		h.Execute("pointer down " + At(6, 10));
		h.Execute("wait 1.5");
		h.Execute("pointer move " + At(14, 10));
		h.Execute("wait 2");
		h.Execute("pointer move " + At(14, 7));
		h.Execute("wait 2");
		h.Execute("pointer up");
	}

	[Fact]
	public void HeldPointerLeadsThePlayerOverTheWallToTheGoal()
	{
		string p = TempPrefs();
		try {
			GameHost h = PlayFirstLevel(p);
			GameLoop gl = SceneBuilder.Gl;
			Assert.True(gl.playing);
			Assert.Contains("player: tile (6,7)", h.Show());
			// Straight at the goal, the wall (columns 9-10) stops it on its left face.
			h.Execute("pointer down " + At(14, 7));
			h.Execute("wait 2");
			Assert.Contains("player: tile (8,7)", h.Show());
			Assert.False(gl.winInProgress);
			h.Execute("pointer move " + At(8, 10));
			h.Execute("wait 1.5");
			h.Execute("pointer move " + At(14, 10));
			h.Execute("wait 2");
			h.Execute("pointer move " + At(14, 7));
			h.Execute("wait 2");
			Assert.True(gl.winInProgress);
			Assert.True(SceneBuilder.Menu.wonMenu.activeSelf);
			Assert.Contains("player: none", h.Show());
		} finally { File.Delete(p); }
	}

	static void Put(Nucleus n, float x, float y)
	{
		Vector3 w = World(x, y);
		n.transform.position = new Vector3(w.x, w.y, n.transform.position.z);
		n.theRB.velocity = Vector2.zero;
	}

	[Fact]
	public void SpikesKillThePlayerAndTheSameBoardComesBackWithThePlayerAtItsStart()
	{
		string p = TempPrefs();
		try {
			// "Up a Creek": the player starts at (4,11), a plain spike sits at (3,8).
			GameHost h = Open(p, false, 2, 1);
			GameLoop gl = SceneBuilder.Gl;
			Assert.Contains("player: tile (4,11)", h.Show());
			h.Execute("pointer down " + At(3, 8));
			h.Execute("wait 1");
			h.Execute("pointer up");
			Assert.False(gl.playing);
			Assert.False(SceneBuilder.Menu.wonMenu.activeSelf);
			h.Execute("wait 1");
			Assert.True(gl.playing);
			Assert.Equal(2, gl.catNow);
			Assert.Equal(1, gl.levelNow);
			Assert.Contains("player: tile (4,11) at (-3.67,2.67)", h.Show());
			// A timed spike (15,5) kills only in the first third of its 4.5 s cycle.
			SpikeT t = gl.ld.allTheSpikes.First(k => k.spotX == 15 && k.spotY == 5);
			float waited = 0f;
			while (t.isOn && waited < 5f) { h.Execute("frames 1"); waited += 1f / 30f; }
			Put(gl.thePlayer, 15, 5);
			h.Execute("frames 3");
			Assert.True(gl.playing);
		} finally { File.Delete(p); }
	}

	[Fact]
	public void GatesOpenOnlyWhenEverySwitchIsHeldAtOnceAndThenStayOpen()
	{
		string p = TempPrefs();
		try {
			// "Teamwork": switches at (10,8), (3,3) and (16,3); gates at (8..11,5) hide the goal.
			GameHost h = Open(p, false, 0, 2);
			GameLoop gl = SceneBuilder.Gl;
			Nucleus[] others = gl.nArray.Where(n => !n.isPlayer).ToArray();
			Assert.Equal(2, others.Length);
			Assert.True(gl.SwitchAOffLayer.activeSelf);
			Put(gl.thePlayer, 10, 8);
			Put(others[0], 3, 3);
			h.Execute("frames 3");
			Assert.True(gl.SwitchAOffLayer.activeSelf);
			Put(others[1], 16, 3);
			h.Execute("frames 3");
			Assert.False(gl.SwitchAOffLayer.activeSelf);
			Assert.True(gl.SwitchAOnLayer.activeSelf);
			Put(gl.thePlayer, 6, 10);
			Put(others[0], 6, 7);
			Put(others[1], 12, 7);
			h.Execute("frames 10");
			Assert.False(gl.SwitchAOffLayer.activeSelf);
			Assert.True(gl.sArray.All(s => s.isOn));
		} finally { File.Delete(p); }
	}

	[Fact]
	public void StarBlockerClearsAfterItsMoleculeIsHeldForASecondAndAHalfAndShowsTheGoal()
	{
		string p = TempPrefs();
		try {
			// "Hidden Star": one H2 blocker at (3,7) hides the goal; the player (H) and one H atom.
			GameHost h = Open(p, false, 3, 6);
			GameLoop gl = SceneBuilder.Gl;
			StarBlocker sb = gl.ld.starBlockerList.Single();
			h.Execute("wait 2");
			Assert.True(sb.blockingPart.activeSelf);
			Assert.False(sb.goalPart.activeSelf);
			Nucleus other = gl.nArray.Single(n => !n.isPlayer);
			Vector3 at = other.transform.position;
			gl.thePlayer.transform.position = new Vector3(at.x + 0.3f, at.y, gl.thePlayer.transform.position.z);
			h.Execute("frames 5");
			Assert.Contains("H2 (player)", h.Show());
			h.Execute("wait 1");
			Assert.True(sb.blockingPart.activeSelf);
			h.Execute("wait 1");
			Assert.False(sb.blockingPart.activeSelf);
			Assert.True(sb.goalPart.activeSelf);
			Assert.Equal('G', h.Show().Split('\n').First(l => l.StartsWith("  7 "))[4 + 3]);
		} finally { File.Delete(p); }
	}

	[Fact]
	public void WinningShowsTheWonScreenAndSpaceOpensTheNextLevel()
	{
		string p = TempPrefs();
		try {
			StringWriter log = new StringWriter();
			GameHost h = PlayFirstLevel(p, log);
			MenuControl mc = SceneBuilder.Menu;
			GameLoop gl = SceneBuilder.Gl;
			SteerToGoal(h);
			h.Execute("wait 4");
			string won = h.Show();
			Assert.Contains("screens: WonMenu", won);
			Assert.Contains("WonScreen/bylawText: Star-of-Wisdom Says:", won);
			Assert.Contains("WonScreen/knowledgeText: ", won);
			Assert.Equal(2, mc.playedList_basic[0][0]);
			Assert.Contains("ProgressIs_withNewLevels = 21", h.Prefs());
			h.Execute("send MenuControl learnMoreSpecific");
			Assert.EndsWith("_lessons#0n0", log.ToString().Split('\n').Last(l => l.StartsWith("[open]")).Trim());
			h.Execute("key down Space");
			h.Execute("key up Space");
			h.Execute("wait 0.5");
			Assert.Equal(0, gl.catNow);
			Assert.Equal(1, gl.levelNow);
			Assert.False(mc.wonMenu.activeSelf);
			Assert.Contains("level: cat 0 lev 1", h.Show());
			Assert.True(gl.prevOn);
			h.InFrame(() => gl.prevHit());
			Assert.Equal(0, gl.levelNow);
			Assert.True(gl.nextOn);

			// Prev from the first STM level to "Stay Cool", which has no STM track: no track stays.
			h.InFrame(() => mc.levelHit(6, 0));
			h.Execute("wait 0.5");
			Assert.True(Engine.AllGameObjects().Count(g => g.name == "STMTrack(Clone)") > 0);
			h.InFrame(() => gl.prevHit());
			h.Execute("wait 0.5");
			Assert.Equal(8, gl.levelNow);
			Assert.Equal(0, Engine.AllGameObjects().Count(g => g.name == "STMTrack(Clone)"));
		} finally { File.Delete(p); }
	}
}
