// The server levels page through the start's code, against the stand-in level server.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;
using static TestSupport;

[Collection("engine")]
public class ServerTests
{
	[Fact]
	public void ServerLevelListPlayAndBeaten()
	{
		string prefs = TempPrefs();
		using (StandInServer server = new StandInServer(Program.FreePort(), Program.LevelsFile()))
		WithServerSetting(server.Address, () => {
			try {
				GameHost h = new GameHost(1, prefs, false, false, TextWriter.Null);
				Assert.Equal("ok", h.Execute("send MenuControl clickServerButton"));
				Assert.Contains("LoadingScreen/LoadingText", h.Show());
				h.Execute("wait 1");
				// Three valid levels kept; the invalid one flashed the invalid bar.
				Assert.Equal(3, SceneBuilder.Gl.ld.lm.howManyServerLevels());
				Assert.Contains("InvalidBar/Label", h.Show());
				h.Execute("wait 2");
				string list = h.Show();
				Assert.Contains("myLabel: Straight ahead", list);
				Assert.DoesNotContain("Half a level", list);
				Assert.DoesNotContain("checkmarked", list);

				Assert.Equal("ok", h.Execute("send OrbFull_Square(Clone)[0] takeAction"));
				h.Execute("wait 1");
				Assert.Equal(200, SceneBuilder.Gl.catNow);
				h.Execute("key down D");
				h.Execute("wait 3");
				h.Execute("key up D");
				Assert.True(SceneBuilder.Menu.wonMenu.activeSelf);
				Assert.Equal("Straight ahead", PlayerPrefs.GetString("ThisIsWhoIveBeaten"));

				// A new run on the same prefs shows it won.
				h = new GameHost(1, prefs, false, false, TextWriter.Null);
				h.Execute("send MenuControl clickServerButton");
				h.Execute("wait 3");
				Assert.Contains("checkmarked: Straight ahead\n", h.Show().Replace("\r", "") + "\n");
			} finally { File.Delete(prefs); }
		});
	}

	[Fact]
	public void NoServerShowsErrorRetryAndCancel()
	{
		string prefs = TempPrefs();
		WithServerSetting("http://127.0.0.1:" + Program.FreePort(), () => {
			try {
				GameHost h = new GameHost(1, prefs, false, false, TextWriter.Null);
				ServerControl sc = SceneBuilder.Menu.sc;
				h.Execute("send MenuControl clickServerButton");
				h.Execute("frames 1");
				Assert.True(sc.errorScreen.activeSelf);
				Assert.False(sc.loadingScreen.activeSelf);
				Assert.Equal(0, SceneBuilder.Gl.ld.lm.howManyServerLevels());

				// Retry asks again: loading first, then the error once the request fails.
				h.Execute("send ServerControl retryIt");
				Assert.True(sc.loadingScreen.activeSelf);
				Assert.False(sc.errorScreen.activeSelf);
				h.Execute("frames 1");
				Assert.True(sc.errorScreen.activeSelf);

				h.Execute("send ServerControl cancelIt");
				Assert.True(SceneBuilder.Menu.titleMenu.activeSelf);
				Assert.False(SceneBuilder.Menu.flc.gameObject.activeSelf);
			} finally { File.Delete(prefs); }
		});
	}
}
