/*
 * A set of StarBlockers of one MoleculeType that touch edge to edge. adjoiningMe decides whether a
 * blocker belongs, checkAgainst forwards molecule counts to each member, and oneCleared opens the
 * group once no member remains. reSortList orders the members and numbers them from 1.
 */
using System.Collections.Generic;
using UnityEngine;

public class StarBlockerGroup : ScriptableObject
{
	public List<StarBlocker> sbList;

	public MoleculeType checkingType;

	public StarBlockerGroups sbGroups;

	public void checkAgainst(int hCount, int h2Count, int oCount, int o2Count, int hoCount, int h2oCount, int heCount)
	{
		for (int i = 0; i < this.sbList.Count; i++)
		{
			this.sbList[i].checkAgainst(hCount, h2Count, oCount, o2Count, hoCount, h2oCount, heCount);
		}
	}

	public void oneCleared()
	{
		for (int i = 0; i < this.sbList.Count; i++)
		{
			// Any member still present keeps the whole group closed.
			if (this.sbList[i].isStillHere)
			{
				return;
			}
		}
		for (int j = 0; j < this.sbList.Count; j++)
		{
			this.sbList[j].blockingPart.SetActive(false);
			// Only the last member's goalPart is switched, and it is shown only when the
			// LevelDrawing reports that no blockers are left.
			if (j == this.sbList.Count - 1)
			{
				this.sbList[j].goalPart.SetActive(!this.sbGroups.ld.anyBlockersLeft());
			}
		}
	}

	public bool adjoiningMe(StarBlocker theS)
	{
		if (theS.myType != this.checkingType)
		{
			return false;
		}
		for (int i = 0; i < this.sbList.Count; i++)
		{
			int num = theS.atX - this.sbList[i].atX;
			int num2 = theS.atY - this.sbList[i].atY;
			// A squared distance of exactly 1 means orthogonal neighbours; diagonal neighbours
			// give 2.
			if (num * num + num2 * num2 == 1)
			{
				return true;
			}
		}
		return false;
	}

	public void createIt(StarBlocker theS)
	{
		// createIt replaces any existing list, so it should only start a new group.
		this.sbList = new List<StarBlocker>();
		this.sbList.Add(theS);
		theS.myGroup = this;
		this.checkingType = theS.myType;
	}

	public void addIt(StarBlocker theS)
	{
		if (this.sbList == null)
		{
			this.createIt(theS);
		}
		else
		{
			theS.myGroup = this;
			this.sbList.Add(theS);
		}
	}

	public void reSortList()
	{
		for (int i = 0; i < this.sbList.Count; i++)
		{
			for (int j = i + 1; j < this.sbList.Count; j++)
			{
				// Higher atY comes first, then lower atX. After every swap the sort restarts from
				// the top by recursion, and numbering happens only once no pair is out of order.
				if (this.sbList[i].atY < this.sbList[j].atY || (this.sbList[i].atY == this.sbList[j].atY && this.sbList[i].atX > this.sbList[j].atX))
				{
					StarBlocker starBlocker = this.sbList[i];
					this.sbList[i] = this.sbList[j];
					this.sbList[j] = starBlocker;
					this.reSortList();
					return;
				}
			}
		}
		for (int k = 0; k < this.sbList.Count; k++)
		{
			// Numbers are 1-based positions in the sorted order.
			this.sbList[k].setVal(k + 1);
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
