/*
 * Tests whether the straight segment between two points crosses a tile whose value is 100. The
 * tile array is read as rows of 20, and the segment is walked one column at a time in the manner
 * of Xiaolin Wu's line algorithm.
 */
using UnityEngine;

public class MathClass : MonoBehaviour {

	public static bool checkForConductorVec(bool swapAxes, float x, float y, int[] tileArray) {
		if (swapAxes)
		{
			float thisStorage = x;
			x = y;
			y = thisStorage;
		}
		
		// The steep flag undoes the walk's axis swap before lookup; a point (x, y) reads entry
		// round(x) + round(y) * 20.
		int curTile = tileArray[(Mathf.RoundToInt(x) + Mathf.RoundToInt(y) * 20)];
		if (curTile == 100) {
			return true;
		}
		return false;
	}
	
	public static float ipart(float x) {
		return Mathf.Floor(x);
	}
	
	public static float fpart(float x) {
		return x - Mathf.Floor(x);
	}
	
	public static float rfpart(float x) {
		return 1 - fpart(x);
	}
	
	public static bool xiaolinWuLineIteratorVec(float x1, float y1,
		float x2, float y2, int[] tileArray) {
		float dx = x2 - x1, dy = y2 - y1;
		bool steep = false;
		float bigDx = dx > 0 ? dx : -dx;
		float bigDy = dy > 0 ? dy : -dy;
		// Steep segments swap their axes so the walk steps along the longer one.
		if (bigDx < bigDy)
		{
			steep = true;
			float thisStorage = x1;
			x1 = y1;
			y1 = thisStorage;
			
			thisStorage = x2;
			x2 = y2;
			y2 = thisStorage;
			
			thisStorage = dx;
			dx = dy;
			dy = thisStorage;
		}
		if (x2 < x1)
		{
			float thisStorage = x1;
			x1 = x2;
			x2 = thisStorage;
			
			thisStorage = y1;
			y1 = y2;
			y2 = thisStorage;
		}
		float gradient = dy/dx;
		
		if (dx == 0)
		{
			return false;
		}
		
		float xend = Mathf.Round(x1);
		float yend = y1 + gradient * (xend - x1);
		float xgap = yend + gradient;
		float xpxl1 = xend;
		
		xend = Mathf.Round(x2);
		
		// Endpoint columns are skipped, and each column tests the row its line height rounds to.
		// For (0,0) to (5,1) the gradient is .2, so columns 1 and 2 test row 0 and columns 3 and 4
		// test row 1.
		for (float x = xpxl1+1; x <= xend-1; x++) {
			if (rfpart(xgap) > 0.5f && checkForConductorVec(steep, x, ipart(xgap), tileArray)) {
				return true;
			}
			if (fpart(xgap) > 0.5f && checkForConductorVec(steep, x, ipart(xgap) + 1, tileArray)) {
				return true;
			}
			xgap += gradient;
		}
		return false;
	}
}
