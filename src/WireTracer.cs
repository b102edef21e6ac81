/*
 * Draws the wiring from a set of buttons to their rounded average grid spot and recolours one
 * button's wires by its state. setTheButtons builds an L-shaped pair of Wire segments for each
 * button and tags them with that button's index, and turnButtonOnOff finds wires by that tag.
 * clearIt destroys the wires and empties the lists, and it also works if setup never ran.
 */
using UnityEngine;
using System.Collections.Generic;

public class WireTracer : MonoBehaviour {
	public List<Vector2> spotsOfButtons;
	public Vector2 spotOfCenter;
	
	public List<Wire> allTheWires;

	// Use this for initialization
	void Start () {
	
	}

	public void clearIt()
	{
		if (allTheWires != null)
		{

			while (allTheWires.Count > 0)
			{
				if (allTheWires[0] != null)
				{
					Destroy(allTheWires[0].gameObject);
				}
				allTheWires.RemoveAt(0);
			}
		}

		if (spotsOfButtons != null)
		{
			while (spotsOfButtons.Count > 0)
			{
				spotsOfButtons.RemoveAt(0);
			}
		}



	}

	public Vector2 convertGridToScreen(Vector2 inputIs)
	{
		float tileWidth;
		// A tile is 80/60 units wide, and the +0.5 centres the point in its tile: grid (0,0) maps
		// to (minX+0.667, minY+0.667).
		tileWidth = 40*2 / 60.0f;
		float minX;
		minX = Constants.kMinXBoard;
		float minY;
		minY = Constants.kMinYBoard;

		return new Vector2((inputIs.x + 0.5f) * tileWidth + minX, (inputIs.y + 0.5f) * tileWidth + minY);

	}

	
	public void setTheButtons(List<Vector2> theList)
	{
		allTheWires = new List<Wire>();
		spotsOfButtons = new List<Vector2>();

		float avgX;
		avgX = 0;
		float avgY;
		avgY = 0;
		float counter;
		counter = 0;

		for (int i = 0; i < theList.Count; i++)
		{
			spotsOfButtons.Add(theList[i]);
			avgX += theList[i].x;
			avgY += theList[i].y;
			counter++;
		}
		// With no buttons it returns before spotOfCenter is recomputed, so the old value stays.
		if (counter == 0)
		{
			return;
		}

		// Example: buttons at (2,3), (6,3) and (4,9) average to a center of (4,5).
		spotOfCenter = new Vector2(Mathf.RoundToInt(avgX/counter), Mathf.RoundToInt(avgY/counter));

		for (int i = 0; i < spotsOfButtons.Count; i++)
		{
			traceStretchBetween(spotOfCenter, spotsOfButtons[i], i);
		}


	}

	/// <summary>
	/// A state of 2 lights the button's wires fully, 1 sets them to medium, and anything else turns
	/// them off.
	/// </summary>
	public void turnButtonOnOff(int isToOn, int whichButton)
	{
		for (int i = 0; i < allTheWires.Count; i++)
		{
			if (allTheWires[i].parentButton == whichButton)
			{
				if (isToOn == 2)
				{
				allTheWires[i].turnOn();
				}
				else if (isToOn == 1)
				{
					allTheWires[i].turnMed();
				}
				else
				{
				allTheWires[i].turnOff();
				}
			}
		}

	}


	/// <summary>
	/// The horizontal piece runs along the button's row and the vertical piece along the center's
	/// column, meeting at (spot1.x, spot2.y). If the two spots share a row or column only one piece
	/// is made, and none when they coincide. For button (2,3) and center (4,5), the horizontal
	/// piece sits at (3,3) spanning 2 and the vertical at (4,4) spanning 2.
	/// </summary>
	void traceStretchBetween(Vector2 spot1, Vector2 spot2, int parentIs)
	{
		//wire starts at spot 1, ends at spot, parent is heart button.  
		//order the button press in parentButton.  
		float diffX;
		diffX = spot1.x - spot2.x;

		float diffY;
		diffY = spot1.y- spot2.y;

		if (diffX != 0)
		{

			Vector2 newSpot;
			newSpot = new Vector2(0.5f*(spot2.x + spot1.x), spot2.y);
			GameObject fakeWire;

			fakeWire = Instantiate(Resources.Load("WireBase")) as GameObject;
			fakeWire.transform.parent = gameObject.transform;
			Wire theWire;
			theWire = fakeWire.GetComponent<Wire>();
			theWire.setInPlace(convertGridToScreen(newSpot), 0, diffX);//angle should be 0 and the scale should be the diff of X.
			theWire.parentButton = parentIs;
			allTheWires.Add(theWire);
		}

		if (diffY != 0)
		{
			Vector2 newSpot;
			newSpot = new Vector2(spot1.x, 0.5f*(spot2.y + spot1.y));
			GameObject fakeWire;
			
			fakeWire = Instantiate(Resources.Load("WireBase")) as GameObject;
			fakeWire.transform.parent = gameObject.transform;
			Wire theWire;
			theWire = fakeWire.GetComponent<Wire>();
			theWire.setInPlace(convertGridToScreen(newSpot), 90, diffY);
			theWire.parentButton = parentIs;
			allTheWires.Add(theWire);

		}


	}

	// Update is called once per frame
	void Update () {
	
	}
}
