// GameLoop's lesson table (spec/scene.md §6.1). Lessons come later (issue 10): the table starts empty.
using UnityEngine;

public static class Lessons
{
	public static void Wire(GameLoop gl)
	{
		gl.lessons.Clear();
	}
}
