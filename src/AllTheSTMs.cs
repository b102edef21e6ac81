/*
 * Keeps a 20 by 15 grid of marked tiles, links neighbouring tiles into walking chains and hands
 * each chain to the level drawing as a chaser, and pushes one shared energy level to every chaser,
 * button and the meter. setExistence must run before the energy and button methods, since they use
 * ld and buttonList, and setIt must run before addTile or figureItOut to create the grid.
 * figureItOut uses up the grid: each tile placed in a chain is reset to empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllTheSTMs : ScriptableObject {
	/// <summary>
	/// Row-major with index = x + y*20; -1 is empty, 0 is an unclaimed tile, and during figureItOut
	/// a positive value is the chain length when the tile was last stepped on.
	/// </summary>
	private int[] gridArray;
	public List<STMButton> buttonList;
	public LevelDrawing ld;
	public int currentEnergy; //1 = low, 2 = med, 3 = high.  

	public AllTheSTMs()
	{
		currentEnergy = 1;
	}
	void makeGrid()
	{
		gridArray = new int[20*15];
		for (int i = 0; i < gridArray.Length; i++)
		{
			gridArray[i] = -1;
		}
	}
	public void setIt()
	{
		makeGrid();
	}
	
	public void figureItOut()
	{
		while (hasTileStill())
		{
			int starStarter;
			starStarter = -1;
			
			//find someone for us to start.  
			for (starStarter = 0; starStarter < gridArray.Length; starStarter++)
			{
				if (gridArray[starStarter] != -1)
				{
					break;
				}
			}
			if (starStarter == -1) return;
			
			//figured out where to start.  
			List<int> chain;
			chain = new List<int>();
			chain.Add(starStarter);
			// The start becomes 1, so unvisited neighbours, which are still 0, are preferred over
			// it; the walk returns to the start only when nothing lower is nearby.
			gridArray[starStarter]++;
			
			int currentIndex;
			currentIndex = starStarter;
			
			bool still_going;
			still_going = true;
			while (still_going)
			{
				int nextIndex;
				
				// Example with three tiles in a row at 0, 1, 2: the chain grows 0, 1, 2 and steps
				// back onto 1, since that is 2's only tile neighbour. At 1 it then picks 0 (value
				// 1) over 2 (value 2), reaches the start and ends as [0,1,2,1].
				nextIndex = huntForNearby(currentIndex);
				
				gridArray[nextIndex] = chain.Count;
				
				// A lone tile gets its own index back and yields a one-tile chain.
				if (nextIndex == currentIndex || nextIndex == starStarter)
				{
					still_going = false;
				}
				else
				{
					currentIndex = nextIndex;
					chain.Add(currentIndex);
				}
			}
			ld.createSTMChaser(chain);
			// Clearing the chain's tiles is what lets hasTileStill end the outer loop.
			for (int i = 0; i < chain.Count; i++) //assume chain.count > 0
			{
				gridArray[chain[i]] = -1;
			}
		}
		
		ld.gl.stmTrail.gunNum = ld.theSTMChasers.Count;

	}
	
	
	bool hasTileStill()
	{
		for (int i = 0; i < gridArray.Length; i++)
		{
			if (gridArray[i] != -1) return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Looks right, down, left and up in that order and returns the neighbour with the lowest
	/// non-negative value. The strict &lt; means the earlier direction wins ties, and atI itself
	/// comes back when no neighbour is a tile.
	/// </summary>
	int huntForNearby(int atI)
	{
		int theIndex;
		theIndex = atI;
		int theLow;
		theLow = -1;
		
		
		int nextIndex;
		nextIndex = atI + 1;
		int val;
		// The column checks stop x=19 and x=0 from wrapping onto the next or previous row;
		// vertical overruns are caught by safeArrayGet.
		val = (atI % 20 < 19) ? safeArrayGet(gridArray, nextIndex) : -1;
		if (val >= 0)
		{
			if (theLow == -1 || val < theLow)
			{
				theIndex = nextIndex;
				theLow = val;
			}
		}
		
		nextIndex = atI + 20;
		val = safeArrayGet(gridArray, nextIndex);
		if (val >= 0)
		{
			if (theLow == -1 || val < theLow)
			{
				theIndex = nextIndex;
				theLow = val;
			}
		}
		nextIndex = atI - 1;
		val = (atI % 20 > 0) ? safeArrayGet(gridArray, nextIndex) : -1;
		if (val >= 0)
		{
			if (theLow == -1 || val < theLow)
			{
				theIndex = nextIndex;
				theLow = val;
			}
		}
		nextIndex = atI - 20;
		val = safeArrayGet(gridArray, nextIndex);
		if (val >= 0)
		{
			if (theLow == -1 || val < theLow)
			{
				theIndex = nextIndex;
				theLow = val;
			}
		}
		return theIndex;
	}
	
	int safeArrayGet(int[] arrayIs, int indexIs)
	{
		if (indexIs < 0 || indexIs >= arrayIs.Length) return -1;
		return arrayIs[indexIs];
	
	}
	public void addTile(int atI)
	{
		gridArray[atI] = 0;
	}
	
	public void setExistence(LevelDrawing myld)
	{
		ld = myld;
		buttonList = new List<STMButton>();
	}
	public void addAButton(STMButton theB)
	{
		buttonList.Add(theB);
	}
	/// <summary>
	/// Takes energy 1 to 3; the meter is repositioned after the chasers and buttons have the new
	/// value.
	/// </summary>
	public void setEnergies(int toWhat)
	{
		currentEnergy = toWhat;
		for (int i = 0; i < ld.theSTMChasers.Count; i++)
		{
			ld.theSTMChasers[i].setEnergyVal(toWhat);
		}
		for (int i = 0; i < buttonList.Count; i++)
		{
			buttonList[i].setState(toWhat);
		}
		ld.gl.theMeter.reposSTMPart();
	}
	public void clearAll()
	{
		setEnergies(1);
		setIt();
	}
	public void clearButtons()
	{
		for (int i = 0; i < buttonList.Count; i++)
		{
			if (buttonList[i] != null && buttonList[i].gameObject != null)Destroy(buttonList[i].gameObject);
		}
		// The list is replaced before setEnergies, so only the chasers and the meter see this
		// reset to 1.
		buttonList = new List<STMButton>();
		setEnergies(1);
	}
	public void resetButtons()
	{
		for (int i = 0; i < buttonList.Count; i++)
		{
			buttonList[i].resetMe();
		}
	}
	
	
}
