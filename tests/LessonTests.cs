// Lessons before their levels and the easy/hard choice at the end of a basic category, by use
// through the start's code (GameHost commands).
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static TestSupport;

/// <summary>
/// Drives a GameHost through commands and in-frame calls to check that a lesson holds play back
/// until it is tapped past. It also checks that finishing a basic category's last level shows a
/// choice screen whose two buttons lead to the next category or to the same one as a challenge.
/// Each test uses a temporary prefs file that is deleted at the end.
/// </summary>
[Collection("engine")]
public class LessonTests
{
	/// <summary>
	/// One lesson tap: half a second of game time passes, then a press and release at (0,0); the
	/// tests count lesson frames by these taps.
	/// </summary>
	static void Tap(GameHost h)
	{
		h.Execute("wait 0.5");
		h.Execute("pointer down 0 0");
		h.Execute("pointer up");
	}

	[Fact]
	public void FirstPlayShowsTheIntroLessonAndPlaysAfterItsLastFrame()
	{
		string path = TempPrefs();
		try {
			GameHost h = new GameHost(1, path, false, false, new StringWriter());
			h.Execute("send MenuControl playHit");
			h.Execute("frames 2");
			GameLoop gl = SceneBuilder.Gl;
			Assert.Contains("lesson: Lesson1(Clone) showing frame1", h.Show());
			Assert.False(gl.playing);
			// Four taps step Lesson1 from frame1 to frame5 while play stays off; the fifth tap,
			// below, leaves the lesson, and play is on two frames later.
			for (int i = 0; i < 4; i++) Tap(h);
			Assert.Contains("lesson: Lesson1(Clone) showing frame5", h.Show());
			Assert.False(gl.playing);
			Tap(h);
			h.Execute("frames 2");
			Assert.True(gl.playing);
			Assert.DoesNotContain("lesson:", h.Show());
			Assert.Equal(0, gl.catNow);
			Assert.Equal(0, gl.levelNow);

			// "Nanospheres" opens on Lesson10: a tap within its first 3 s moves on to frame 2,
			// whose beam state stays 3.
			LevelData.isChallenge = true;
			h.InFrame(() => SceneBuilder.Menu.levelHit(6, 0));
			h.Execute("frames 2");
			Lesson10 l10 = Engine.AllGameObjects().Select(g => g.GetComponent<Lesson10>()).First(c => c != null);
			Assert.Equal(1, l10.typeOfState);
			Tap(h);
			Assert.Equal(3, l10.typeOfState);
			h.Execute("wait 4");
			Assert.Contains("lesson: Lesson10(Clone) showing frame2", h.Show());
			Assert.Equal(3, l10.typeOfState);
		} finally { LevelData.isChallenge = false; File.Delete(path); }
	}

	[Fact]
	public void EndOfBasicCategoryOffersNextTopicOrItsChallenge()
	{
		string path = TempPrefs();
		try {
			GameHost h = new GameHost(1, path, false, false, new StringWriter());
			GameLoop gl = SceneBuilder.Gl;
			h.Execute("send MenuControl unlockAll");
			// Both passes run on one host after unlockAll: the first picks Easy, the second Hard,
			// each starting again from playHit.
			foreach (bool easy in new[] { true, false }) {
				// The last basic Atoms level from the list, its lesson tapped away, then Next.
				h.Execute("send MenuControl playHit");
				h.Execute("frames 3");
				h.Execute("send LevelButtonControl[4] takeAction");
				h.Execute("frames 2");
				Assert.Contains("lesson: Lesson4(Clone)", h.Show());
				Tap(h);
				Assert.True(gl.playing);
				h.Execute("send GameLoop nextHit");
				h.Execute("frames 2");
				string shown = h.Show();
				Assert.Contains("lesson: ChoiceScreen(Clone)", shown);
				Assert.Contains("EasyButton/topic: molecules", shown);
				Assert.Contains("HardButton/topic: atoms", shown);
				Assert.False(gl.playing);
				// A tap leaves the choice screen up; only a button's onClicked moves on.
				Tap(h);
				Assert.Contains("lesson: ChoiceScreen(Clone)", h.Show());

				Assert.Equal("ok", h.Execute("send " + (easy ? "EasyButton" : "HardButton") + " onClicked"));
				h.Execute("frames 2");
				shown = h.Show();
				Assert.DoesNotContain("ChoiceScreen", shown);
				// Easy goes on to category 1 with Lesson6; Hard stays in category 0 with
				// isChallenge set and opens with NormalCode.
				Assert.Equal(easy ? 1 : 0, gl.catNow);
				Assert.Equal(0, gl.levelNow);
				Assert.Equal(!easy, LevelData.isChallenge);
				Assert.Contains(easy ? "lesson: Lesson6(Clone)" : "lesson: NormalCode(Clone)", shown);
			}
		} finally { File.Delete(path); }
	}
}
