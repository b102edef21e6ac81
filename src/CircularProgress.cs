using UnityEngine;
using System.Collections;

/// <summary>
/// The ring on a star blocker: the heat ring's progress, run over the blocker's 1.5 s hold.
/// StarBlocker calls runIt every step while its need is met, so only the first call starts the
/// ring, and stopIt when the match breaks, which empties it.
/// </summary>
public class CircularProgress : CircularProgress_Heat {
	
	private bool running;
	
	public void runIt()
	{
		if (running)
		{
			return;
		}
		running = true;
		runIt(1.5f);
	}
	
	public new void stopIt()
	{
		running = false;
		base.stopIt();
	}
}
