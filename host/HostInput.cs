// Delivers the host's button presses and typing inside a frame's Update, as NGUI's UICamera does,
// so what they destroy is gone at the end of that frame, before the next physics step.
using System;
using System.Collections.Generic;
using UnityEngine;

public class HostInput : MonoBehaviour
{
	static readonly List<Action> pending = new List<Action>();

	public static void Post(Action a) { pending.Add(a); }
	public static void Clear() { pending.Clear(); }

	void Update()
	{
		Action[] now = pending.ToArray();
		pending.Clear();
		foreach (Action a in now) a();
	}
}
