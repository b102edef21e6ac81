// Level codes through the game's own code: the built-in levels, LevelMaker's save and reload, and
// the validity checks.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static TestSupport;

[Collection("engine")]
public class LevelCodeTests
{
	// A LevelMaker loaded through setLevels from the prefs file at path, as the game does it.
	static LevelMaker Load(string path, out GameLoop gl)
	{
		PlayerPrefs.FilePath = path;
		gl = new GameObject("gl").AddComponent<GameLoop>();
		gl.menuC = new GameObject("menu").AddComponent<MenuControl>();
		gl.menuC.flc = new GameObject("flc").AddComponent<FullListControl>();
		LevelMaker lm = ScriptableObject.CreateInstance<LevelMaker>();
		lm.setLevels(gl);
		return lm;
	}

	[Fact]
	public void AllBuiltInLevelsLoad()
	{
		Engine.Reset();
		string path = TempPrefs();
		GameLoop gl;
		Load(path, out gl);
		bool was = LevelData.isChallenge;
		try {
			int total = 0;
			foreach (bool chall in new[] { false, true }) {
				LevelData.isChallenge = chall;
				foreach (LevelSetup ls in LevelData.LevelSetupList().SelectMany(c => c)) {
					total++;
					Assert.False(string.IsNullOrEmpty(ls.title));
					Assert.Equal(300, ls.levelTiles.Length);
					Assert.Equal(300, ls.levelTilesSTM.Length);
					Assert.True(LevelParsing.checkValidityOfDecompressedString(ls.myDecompressedText), ls.title);
					Assert.Single(ls.levelTiles, t => t == 4 || t == 5 || t == 204 || t == 205);
					Assert.Equal(ls.levelTiles.Count(t => t == 328) + 1, ls.hint.Split(';').Length);
				}
			}
			Assert.Equal(108, total);
			LevelData.isChallenge = false;
			LevelSetup first = LevelData.LevelSetupList()[0][0];
			Assert.Equal("on the move", first.title);
			Assert.Equal(4, first.levelTiles[146]);
			Assert.Equal(2, first.levelTiles[154]);
		} finally { LevelData.isChallenge = was; File.Delete(path); }
	}

	[Fact]
	public void MadeLevelsSurviveSaveAndReload()
	{
		Engine.Reset();
		string path = TempPrefs();
		GameLoop gl;
		LevelMaker lm = Load(path, out gl);
		Assert.Empty(lm.userMadeLevels);
		lm.addBlank();
		lm.addBlank();
		// The second level holds every tile value the editor can place, and an STM track.
		int[] values = Enumerable.Range(0, 13).Concat(new[] { 22, 23, 30, 31, 32, 33, 51, 52, 70, 71, 72 })
			.Concat(Enumerable.Range(80, 8)).Concat(new[] { 90, 101, 102, 121, 122, 127, 130, 131, 132, 133 })
			.Concat(Enumerable.Range(190, 4)).Concat(Enumerable.Range(204, 6))
			.Concat(new[] { 300, 304, 308, 312, 316, 320, 324, 328, 329 }).ToArray();
		int[] tiles = LevelParsing.makeBlank(), stm = LevelParsing.makeBlankSTM();
		for (int k = 0; k < values.Length; k++) tiles[(k / 18 + 1) * 20 + k % 18 + 1] = values[k];
		stm[250] = 1;
		lm.userMadeLevels[1].addLevelFromString(LevelParsing.writeLev("Mine", "hint;sign", tiles, "me", stm));
		lm.saveWhatsMade();

		LevelMaker again = Load(path, out gl);
		Assert.Equal(2, again.userMadeLevels.Count);
		Assert.Equal(1, gl.menuC.flc.prevEditorPlayed);
		for (int i = 0; i < 2; i++) {
			Assert.Equal(lm.userMadeLevels[i].title, again.userMadeLevels[i].title);
			Assert.Equal(lm.userMadeLevels[i].levelTiles, again.userMadeLevels[i].levelTiles);
		}
		Assert.Equal(tiles, again.userMadeLevels[1].levelTiles);
		Assert.Equal(stm, again.userMadeLevels[1].levelTilesSTM);
		Assert.Equal("hint;sign", again.userMadeLevels[1].hint);
		File.Delete(path);
	}

	static bool Accepted(string code)
	{
		return LevelParsing.checkValidityOfCompressedString(code)
			&& LevelParsing.checkValidityOfDecompressedString(LevelParsing.decompressIt(code));
	}

	[Fact]
	public void BadCodesAreRejectedAndWrittenOnesAccepted()
	{
		string good = LevelParsing.compressIt(LevelParsing.writeLev("t", "h", LevelParsing.makeBlank(), "a", LevelParsing.makeBlankSTM()));
		Assert.True(Accepted(good));
		string[] badCodes = {
			null, "", good + "0",                       // odd length (the reader would skip the last char)
			"!" + good.Substring(1),                    // a char outside 0-9a-w (that would read as the 0 it replaces)
			good.Substring(0, good.Length - 2),         // truncated stream
			"1w00",                                     // back-reference before the start
		};
		string[] badTexts = {
			"t:h:0(233(1(17(",                          // three fields
			"t:h::0(2a3(1(17(",                         // malformed run
			"t:h::0(232(Q1(17(",                        // unknown tile char
			"t:h::0(233(1(16(",                         // 251 cells
			"t:h::0(233(1(17(D0101",                    // short STM layer
		};
		foreach (string bad in badCodes.Concat(badTexts.Select(LevelParsing.compressIt)))
			Assert.False(Accepted(bad), bad);
		// Every built-in code, as written in src/LevelData.cs, passes both checks.
		string dir = System.AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "src", "LevelData.cs"))) dir = Path.GetDirectoryName(dir);
		string source = File.ReadAllText(Path.Combine(dir, "src", "LevelData.cs"));
		List<string> codes = Regex.Matches(source, "addLevelFromString ?\\(\\d+, (?:true|false), \"([0-9a-w]+)\"")
			.Select(m => m.Groups[1].Value).ToList();
		Assert.Equal(108, codes.Count);
		Assert.All(codes, c => Assert.True(Accepted(c)));
	}
}
