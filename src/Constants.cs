/*
 * Static board, screen and camera values plus helpers that convert points between screen, world
 * and tile coordinates, size orbital rings, decode packed laser strengths and measure angles. The
 * tile conversions read the offset fields and camScale/camPos, which start at zero (camScale at
 * 1), so those must be assigned before tiles come out right. World conversions go through screen
 * space using Camera.main unless a camera is passed.
 */
using UnityEngine;

public static class Constants
{
	public const int kWidth = 20;
	public const int kHeight = 15;
	public static float kMinXBoard;
	public static float kMinYBoard;
	
	public static float kMinXScreen;
	public static float kMinYScreen;
	public static float sWidth;
	public static float sHeight;

   	public static int tileSize = 32;
	public static float camScale = 1f;
	public static Vector2 camPos = Vector2.zero;
	
	public static Vector2 screenToWorld (Vector2 theV, Camera fromCam) {		
		return fromCam.ScreenToWorldPoint(theV);
	}
	
 	public static Vector2 screenToWorld (Vector2 theV) {

		return Camera.main.ScreenToWorldPoint(theV);
	}
	
	public static Vector2 worldToTile (Vector2 theV) {	
		return Constants.screenToTile (Constants.worldToScreen(theV));
	}
	
	public static Vector2 screenToTile (Vector2 theV) {
		// Horizontal margin that centres a kWidth-tile board; with Screen.width 800 and tileSize
		// 32 it is (800-640)/2 = 80. The vertical axis has no margin.
		float width = (Screen.width - Constants.kWidth*Constants.tileSize)*0.5f; 
		// Undoes zoom and pan, then removes the margin and offsets before dividing by tileSize.
		// tileToScreen applies no zoom or pan, so the two round-trip exactly only while camScale
		// is 1 and camPos is zero.
		float newX = (theV.x/camScale + camPos.x -  width + Constants.kMinXScreen - Constants.kMinXBoard)/Constants.tileSize;
		float newY = (theV.y/camScale + camPos.y + Constants.kMinYScreen - Constants.kMinYBoard)/Constants.tileSize;
				
		return new Vector2(newX,newY);
	}
	
	public static Vector2 tileToWorld (Vector2 theV) {
		return Constants.screenToWorld (Constants.tileToScreen(theV));
	}
	
	public static Vector2 worldToScreen (Vector2 theV) { 
		return Camera.main.WorldToScreenPoint(theV);
	}
	
	public static Vector2 tileToScreen (Vector2 theV) {
		float width = (Screen.width - Constants.kWidth*Constants.tileSize)*0.5f; 
		float newX = theV.x*Constants.tileSize + width - kMinXScreen + kMinXBoard;
		float newY = theV.y*Constants.tileSize - kMinYScreen + kMinYBoard;
	
		return new Vector2(newX,newY);
	}

	/// <summary>
	/// Unlisted oL values keep 0.12, as does oL 0 with an oLM other than 0 or 1. Example: oL 0, oLM
	/// 0, protonCount 8 gives 0.66528, raised to 1, doubled to 2.
	/// </summary>
	public static float radiusBase (int oL, int oLM, int protonCount)
	{
		float radius = 0.12f;
		
		if (oL == 0) {
			if (oLM == 0) {
				radius = 0.66528f;
			} else if (oLM == 1) {
				radius = 0.66f;
			}
		}
		if (oL == 1) {
			radius = 1f;
		} if (oL == 2) {
			radius = 1.85f;
		} if (oL == 3) {
			radius = 2.8f;
		} if (oL == 4) {
			radius = 3.6f;
		}
        if (protonCount == 2) {
			radius *= 0.85f;
        } else if (protonCount == 8) {
			if (radius < 1f) {
				radius = 1f;
			}
			
			radius *= 2f;
        }
		
		return radius;
		
	}

	/// <summary>
	/// Adds 0.1 before scaling by 0.6/1.44, so the result exceeds whatRadius by about 0.042. For oL
	/// 1 and one proton: 1.1*0.4167-0.1 ≈ 0.358, against 0.317.
	/// </summary>
	public static float whatRadiusForE (int oL, int oLM, int protonCount)
	{
		float radius = Constants.radiusBase (oL, oLM, protonCount);

		radius += 0.1f;
		radius *= 0.6f / 1.44f;
		
		radius -= 0.1f;
		return radius;
		
	}

	public static float whatRadius (int oL, int oLM, int protonCount)
	{
		float radius = Constants.radiusBase (oL, oLM, protonCount);

		radius *= 0.6f / 1.44f;
		
		radius -= 0.1f;
		return radius;
		
	}
	
	/// <summary>
	/// Below 10000 the value is returned as is, 99999 means -1, and other values pack two two-digit
	/// parts after 10000. Example: 11205 becomes 1205, giving 12 on the left and 5 on the right.
	/// </summary>
	public static int convertToStrength (int laserStrength, bool isLeft)
	{
		if (laserStrength < 10000) {
			return laserStrength;
		}
			
		 if (laserStrength == 99999) {
			return -1;
		}
		 
		 laserStrength -= 10000;
		 
		 if (isLeft) {
			laserStrength /= 100;
			return laserStrength;
		} else {
			laserStrength %= 100;
			return laserStrength;
		}
	}

	/// <summary>
	/// Radians from p1 to p2, in the range -π/2 to 3π/2. The dx == 0 branches avoid dividing by
	/// zero; identical points give 3π/2.
	/// </summary>
	public static float findAngle (Vector2 p1, Vector2 p2) {

		float dx = p2.x - p1.x;
		float dy = p2.y - p1.y;
		if (dx > 0f) {
			return Mathf.Atan (dy/dx);	
		}
		if (dx < 0f) {
			return Mathf.Atan (dy/dx) + Mathf.PI;
		} 
		if (dy > 0) {
			return Mathf.PI * 0.5f;
		}
		
		return Mathf.PI * 1.5f;
	}

}
