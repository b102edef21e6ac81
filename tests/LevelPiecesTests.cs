// The level pieces a player meets, by use through the start's code (GameHost commands): keys and
// relative drag, laser tokens and buttons, electron coins and guns, fire, filters, sliding blocks.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static TestSupport;

[Collection("engine")]
public class LevelPiecesTests
{
	/// <summary>Holds the pointer on each tile in turn for 1.5 s.</summary>
	static void Steer(GameHost h, params string[] tiles)
	{
		foreach (string t in tiles) {
			string[] xy = t.Split(',');
			h.Execute("pointer down " + At(float.Parse(xy[0]), float.Parse(xy[1])));
			h.Execute("wait 1.5");
		}
		h.Execute("pointer up");
	}

	static T Find<T>() where T : Component
	{
		return Engine.AllGameObjects().Select(g => g.GetComponent<T>()).First(c => c != null);
	}

	static Molecule PlayerMol { get { return SceneBuilder.Gl.thePlayer.myMolecule; } }

	[Fact]
	public void KeysMoveThePlayerAndControlStyleOneDragsRelatively()
	{
		string p = TempPrefs();
		try {
			// "Teamwork": room to move around the player at (9,10).
			GameHost h = Open(p, false, 0, 2);
			GameLoop gl = SceneBuilder.Gl;
			// Relative drag (no setting reaches controlStyle by use): pressing far away does not
			// pull; moving the pointer 2 left moves the player 2 left.
			gl.controlStyle = 1;
			Vector3 start = gl.thePlayer.transform.position;
			h.Execute("pointer down 5 -3");
			h.Execute("wait 1");
			Assert.True((gl.thePlayer.transform.position - start).magnitude < 0.1f);
			h.Execute("pointer move 3 -3");
			h.Execute("wait 2");
			h.Execute("pointer up");
			Assert.Equal(start.x - 2f, gl.thePlayer.transform.position.x, 1);
			Assert.Equal(start.y, gl.thePlayer.transform.position.y, 1);
			foreach (var k in new[] { ("D", 1, 0), ("A", -1, 0), ("S", 0, -1), ("W", 0, 1), ("RightArrow", 1, 0), ("LeftArrow", -1, 0), ("DownArrow", 0, -1), ("UpArrow", 0, 1) }) {
				Vector3 before = gl.thePlayer.transform.position;
				h.Execute("key down " + k.Item1);
				h.Execute("wait 0.3");
				h.Execute("key up " + k.Item1);
				h.Execute("wait 0.5");
				Vector3 moved = gl.thePlayer.transform.position - before;
				Assert.True(moved.x * k.Item2 + moved.y * k.Item3 > 0.3f, k.Item1 + " moved " + moved);
			}
		} finally { File.Delete(p); }
	}

	[Fact]
	public void VioletLiftsTheElectronThenIonizesAndOrangeLiftsItFromTheSecondLevel()
	{
		string p = TempPrefs();
		try {
			// "Ionization": violet tokens at (6,5) and (9,6).
			GameHost h = Open(p, false, 2, 2);
			Assert.Equal(new[] { 1, 0, 0 }, PlayerMol.electronStates.Take(3));
			Steer(h, "6,5");
			Assert.Equal(new[] { 0, 1, 0 }, PlayerMol.electronStates.Take(3));
			Steer(h, "9,6");
			Assert.Equal(0, PlayerMol.electronCount);

			// "That's an order": the player starts beside spikes and the orange token and lives
			// through the board's appearing pop; violet (5,5), then orange (9,7) inside the spikes.
			h = new GameHost(1, p, false, false, TextWriter.Null);
			LevelData.isChallenge = false;
			h.InFrame(() => SceneBuilder.Menu.levelHit(2, 5));
			for (int i = 0; i < 45; i++) { h.Execute("frames 1"); Assert.True(SceneBuilder.Gl.playing); }
			Steer(h, "10,3", "5,3", "5,5");
			Assert.Equal(new[] { 0, 1, 0 }, PlayerMol.electronStates.Take(3));
			Steer(h, "5,3", "9,3", "9,5");
			h.Execute("pointer down " + At(9, 7));
			for (int i = 0; i < 45 && PlayerMol.electronStates[2] == 0; i++) h.Execute("frames 1");
			Assert.Equal(new[] { 0, 0, 1 }, PlayerMol.electronStates.Take(3));
		} finally { File.Delete(p); }
	}

	[Fact]
	public void CoinsAndGunsGiveElectronsAndWallsEndTheirFlight()
	{
		string p = TempPrefs();
		int[] tiles = null, saved = null;
		try {
			// "Possibilities": the bare proton picks up the coin at (16,6); a second coin at (16,9)
			// is left alone, since a hydrogen takes no second electron.
			GameHost h = Open(p, false, 4, 3);
			Assert.Equal(0, PlayerMol.electronCount);
			Steer(h, "4,3", "15,3", "16,6");
			h.Execute("wait 1");
			Assert.Equal(1, PlayerMol.electronCount);
			Steer(h, "16,8", "16,9");
			Assert.Equal(1, PlayerMol.electronCount);

			// "Chaos": five guns at column 1 fire right; the wall at column 19 removes what flies past.
			h = Open(p, false, 1, 3);
			float furthest = 0f;
			for (int i = 0; i < 450; i++) {
				h.Execute("frames 1");
				foreach (GameObject g in Engine.AllGameObjects())
					if (g.activeInHierarchy && g.GetComponent<ElectronMoving>() != null) furthest = Math.Max(furthest, g.GetComponent<ElectronMoving>().myPos.x);
			}
			Assert.InRange(furthest, 18f, 18.5f);
			Assert.True(Engine.AllGameObjects().Count(g => g.GetComponent<ElectronMoving>() != null) < 20);
			Assert.Contains(SceneBuilder.Gl.nArray, n => !n.isPlayer && n.myMolecule.electronCount > 0);

			// "Chaos" with a gun at (x,1) firing down through a gap in the bottom wall: the electron
			// leaves the board and is removed.
			h = Open(p, false, 1, 3, () => {
				tiles = LevelData.LevelSetupList()[1][3].levelTiles;
				saved = (int[])tiles.Clone();
				int gunX = Enumerable.Range(2, 16).First(x => tiles[x + 20] == 0);
				tiles[gunX + 20] = 33;
				tiles[gunX] = 0;
			});
			float lowest = 0f;
			for (int i = 0; i < 90; i++) {
				h.Execute("frames 1");
				foreach (GameObject g in Engine.AllGameObjects())
					if (g.GetComponent<ElectronMoving>() != null) lowest = Math.Min(lowest, g.GetComponent<ElectronMoving>().myPos.y);
			}
			Assert.InRange(lowest, -1f, -0.3f);
		} finally { if (saved != null) saved.CopyTo(tiles, 0); File.Delete(p); }
	}

	[Fact]
	public void FireHeatsAndCoolsAndAFilterBouncesTheWrongSize()
	{
		string p = TempPrefs();
		try {
			// "Fireside": hot tiles along row 2; the heat wears off some 5 s after leaving them.
			GameHost h = Open(p, false, 3, 0);
			Steer(h, "5,4", "5,3");
			Assert.Equal(1, PlayerMol.heatEnergy);
			Steer(h, "8,6");
			h.Execute("wait 3");
			Assert.Equal(0, PlayerMol.heatEnergy);

			// "Gates": the filter across row 8 bounces a lone atom and lets the H2 through.
			h = Open(p, false, 1, 2);
			Steer(h, "6,9", "6,6");
			Assert.True(SceneBuilder.Gl.thePlayer.transform.position.y > 1f);
			Steer(h, "3,10", "4,11", "6,9", "6,6");
			Assert.Equal(MoleculeType.H2, PlayerMol.moleculeType);
			Assert.True(SceneBuilder.Gl.thePlayer.transform.position.y < -0.3f);
		} finally { File.Delete(p); }
	}

	[Fact]
	public void LaserButtonRefiresEveryTwoSecondsWhileHeldAndChargesTheNanosphere()
	{
		string p = TempPrefs();
		try {
			// "NanoPrime": a violet button at (16,6) and a large (far) nanosphere pair at (9,7).
			// Pushed down from above, its Head1 slides to Head2: the pair is close.
			GameHost h = Open(p, true, 6, 1);
			GameLoop gl = SceneBuilder.Gl;
			Steer(h, "9,11", "9,8");
			Vector3 b = Find<LaserButton>().transform.position;
			h.Execute("pointer down " + Num(b.x) + " " + Num(b.y));
			var firedAt = new System.Collections.Generic.List<int>();
			bool was = false;
			for (int i = 0; i < 240; i++) {
				h.Execute("frames 1");
				bool on = gl.sphereArray[0].isOn;
				if (on && !was) { firedAt.Add(i); Assert.Equal(1, gl.sphereArray[0].myEnergy); }
				was = on;
			}
			Assert.Equal(4, firedAt.Count);
			Assert.All(firedAt.Skip(1).Zip(firedAt, (a, c) => a - c), gap => Assert.InRange(gap, 60, 62));
			// The close pair took the shots: no atom between its heads, so both H keep their electron.
			Assert.All(gl.nArray, n => Assert.Equal(1, n.myMolecule.electronStates[0]));
		} finally { File.Delete(p); }
	}

	[Fact]
	public void AClosePairTakesTheLaserForTheAtomsBetweenItsHeadsOnlyAFarOneLetsItHitAll()
	{
		string p = TempPrefs();
		int[] tiles = null;
		try {
			// "NanoPrime" with its pair at (9,7) medium (close) or large (far) and a violet token
			// between the heads (9,6) or next to the player (3,8); the other H waits behind the gates.
			foreach (var c in new[] { (11, "9,6", 1, 0), (11, "3,8", 0, 0), (12, "3,8", 1, 1) }) {
				string[] xy = c.Item2.Split(',');
				int at = int.Parse(xy[0]) + int.Parse(xy[1]) * 20;
				GameHost h = Open(p, true, 6, 1, () => {
					tiles = LevelData.LevelSetupList()[6][1].levelTiles;
					tiles[9 + 6 * 20] = tiles[3 + 8 * 20] = 0;
					tiles[9 + 7 * 20] = c.Item1;
					tiles[at] = 22;
				});
				Steer(h, c.Item2, c.Item2);
				Assert.Equal(c.Item3, PlayerMol.electronStates[1]);
				Assert.Equal(c.Item4, SceneBuilder.Gl.nArray.First(n => !n.isPlayer).myMolecule.electronStates[1]);
			}
		} finally { if (tiles != null) { tiles[9 + 7 * 20] = 12; tiles[9 + 6 * 20] = tiles[3 + 8 * 20] = 0; } File.Delete(p); }
	}

	[Fact]
	public void SlidingBlockStartsWhenBumpedAndStopsForGoodWhenItsFrontHits()
	{
		string p = TempPrefs();
		int[] tiles = null;
		int was = 0;
		try {
			// No built-in level (and no level code) holds sliding blocks: "Possibilities" with a
			// left-sliding block at (8,3), bumped from its back (right) side.
			GameHost h = Open(p, false, 4, 3, () => {
				tiles = LevelData.LevelSetupList()[4][3].levelTiles;
				was = tiles[8 + 3 * 20];
				tiles[8 + 3 * 20] = 202;
			});
			MovingBlock mb = Find<MovingBlock>();
			Rigidbody2D rb = mb.innerGO.GetComponent<Rigidbody2D>();
			Assert.True(rb.isKinematic);
			Steer(h, "4,4.4", "11,4.4", "11,3");
			h.Execute("pointer down " + At(6, 3));
			h.Execute("wait 1");
			h.Execute("pointer move " + At(11, 5));
			h.Execute("wait 4");
			h.Execute("pointer up");
			// Against the wall at column 1, stopped for good: another bump does not move it.
			Assert.True(rb.isKinematic);
			Assert.Equal(-5.0f, mb.innerGO.transform.position.x, 1);
			mb.setGoing();
			Assert.True(rb.isKinematic);
		} finally { if (tiles != null) tiles[8 + 3 * 20] = was; File.Delete(p); }
	}
}
