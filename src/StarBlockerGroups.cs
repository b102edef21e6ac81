/*
 * Groups the level's StarBlockers into StarBlockerGroup assets. redoItAll clears the old groups,
 * adds each incoming blocker to the first group it touches or to a new one, then sorts and numbers
 * every group. Each group keeps a reference back here so it can reach the LevelDrawing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StarBlockerGroups : ScriptableObject
{
	public List<StarBlocker> sbList;

	public List<StarBlockerGroup> sbgList;

	public LevelDrawing ld;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void checkAgainst(int hCount, int h2Count, int oCount, int o2Count, int hoCount, int h2oCount, int heCount)
	{
		for (int i = 0; i < this.sbgList.Count; i++)
		{
			this.sbgList[i].checkAgainst(hCount, h2Count, oCount, o2Count, hoCount, h2oCount, heCount);
		}
	}

	public void redoItAll(List<StarBlocker> sbListIncoming)
	{
		this.clearIt();
		for (int i = 0; i < sbListIncoming.Count; i++)
		{
			this.addInSB(sbListIncoming[i]);
		}
		for (int j = 0; j < this.sbgList.Count; j++)
		{
			this.sbgList[j].reSortList();
		}
	}

	/// <summary>
	/// The first touching group wins, and groups are never merged. Two blockers joined only by one
	/// that arrives later stay in separate groups, so the incoming order matters.
	/// </summary>
	public void addInSB(StarBlocker theS)
	{
		this.sbList.Add(theS);
		for (int i = 0; i < this.sbgList.Count; i++)
		{
			if (this.sbgList[i].adjoiningMe(theS))
			{
				this.sbgList[i].addIt(theS);
				return;
			}
		}
		StarBlockerGroup starBlockerGroup = ScriptableObject.CreateInstance<StarBlockerGroup>();
		starBlockerGroup.sbGroups = this;
		starBlockerGroup.createIt(theS);
		this.sbgList.Add(starBlockerGroup);
	}

	public void clearIt()
	{
		// sbList is always replaced, while sbgList is created on the first call and emptied on
		// later ones.
		this.sbList = new List<StarBlocker>();
		if (this.sbgList != null)
		{
			while (this.sbgList.Count > 0)
			{
				// The groups are ScriptableObject instances made by CreateInstance, so they are
				// destroyed directly.
				UnityEngine.Object.Destroy(this.sbgList[0]);
				this.sbgList.RemoveAt(0);
			}
		}
		else
		{
			this.sbgList = new List<StarBlockerGroup>();
		}
	}
}
