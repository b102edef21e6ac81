/*
 * Renders a level's tile array into a circular 136 by 136 thumbnail texture. Tiles are read 20 per
 * row, and only columns 4 to 14 and rows 3 to 13 are drawn, at 16 pixels per tile, clipped to a
 * circle that canDrawHere looks up in a mask built once and shared by every instance. cacheIt
 * produces the pixels as a Color array that drawIt(Color[]) applies later, while drawIt(int[])
 * writes the same pixels straight into the texture. Both give wall tiles a 4-pixel light border on
 * each side or corner that meets a non-wall tile.
 */
using UnityEngine;

public class DrawThumb : MonoBehaviour {

	public UITexture theUIT;
	private Texture2D theT;	
	public Texture starTexture;
	
		/// <summary>
		/// Alpha 0, so empty tiles and unmatched tile types come out transparent.
		/// </summary>
		public static Color floorColor = new Color(0f, 0f, 0f, 0);

public static Color wallColor = new Color(0f, 35f/255f,		 85f/255f);        

public static Color whiteWallColor = new Color(0, 145f/255f, 205f/255f);
public static Color spikeColor = new Color(1f, 80f/255f, 80f/255f);

public static Color playerColor = new Color(245f/255f, 245f/255f, 245f/255f);
public static Color protonColor = new Color(112f/255f, 211f/255f, 253f/255f);
public static Color goalColor = new Color(1, 1, 0);
public static Color violetLaser = new Color(228f/255f, 85f/255f, 203f/255f);
public static Color orangeLaser = new Color(246f/255f, 203f/255f, 14f/255f);

public static Color singleBeam = new Color(80f/255f, 1f, 105f/255f);
public static Color multipleBeam = new Color(1f, 95f/255f, 100/255f);
public static Color buttonColor = new Color(1f, 112f/255f, 112f/255f);

public static Color gunColor = new Color(137f/255f, 137f/255f, 137f/255f);
	
	
	/// <summary>
	/// Null until first needed; entries are 1 for pixels inside the circle, indexed x + 136*y.
	/// </summary>
	static int [] whichAllowedToDraw;
	
	/// <summary>
	/// Builds the mask on first call; indices outside the 136 by 136 area, such as rows past 135,
	/// return false, which also keeps writes inside the pixel array.
	/// </summary>
	private static bool canDrawHere(int i)
	{
		if (whichAllowedToDraw == null)
		{
			createWhichAllowed();
		}
		
		if (i<0 || i>=whichAllowedToDraw.Length)
		{
			return false;
		}
		
		return (whichAllowedToDraw[i] == 1);
		
	}
	
	private static void createWhichAllowed()
	{
		// 4624 is 68 squared, the radius of a circle centred at (68, 68) that touches all four
		// edges of the 136 by 136 (18496-pixel) image.
		float rPixelsSq = 4624;
		whichAllowedToDraw = new int[18496];
		
		for (int i=0; i<136; i++)
		{
			int nowX = i-68;
			for (int j=0; j<136; j++)
			{
				
				int nowY = j-68;
				if (nowX*nowX + nowY*nowY <= rPixelsSq)
				{
					whichAllowedToDraw[j*136 + i] = 1;
				}
			}
		}
	}
	
	/// <summary>
	/// Nulling the field makes the next drawIt instantiate a fresh copy.
	/// </summary>
	public void destroyTexture()
	{
		Destroy(theT);
		theT = null;
	}
	
	/// <summary>
	/// Returns a full 136 by 136 array; pixels it never writes keep the default transparent black.
	/// </summary>
	static public Color[] cacheIt(int[] allInfo)
	{
		int sizeIs = 16;
		
		
		int arraySize = allInfo.Length;
		int whereY = 0;
		
		int xPixels = 20;
		
		Color[] theActualToBe = new Color[18496];
		
			for (whereY=0; whereY<arraySize; whereY++)
			{
				// Example: whereY 85 is column 5, row 4, which lies inside the drawn window and
				// becomes tile (1, 1) with pixels starting at (16, 16).
				int totalX = whereY%xPixels;
				int totalY = whereY/xPixels;
				
				bool canDrawTile=false;
				if (totalX > 3 && totalX<15 && totalY>2 && totalY<14)
				{
					totalX-=4;
					totalY-=3;
					canDrawTile = true;	
				}
				
				
				if (canDrawTile)
				{
					
				
				
					int startI = totalX*sizeIs;
					int startJ = totalY*sizeIs;
									
					bool canDrawRight= false;
					bool canDrawLeft= false;
					bool canDrawTop= false;
					bool canDrawBottom= false;
					bool canDrawTR= false;
					bool canDrawTL= false;
					bool canDrawBR= false;
					bool canDrawBL= false;
					
					
					int readThing = allInfo[whereY];
					
					bool isWalls = false;
					if (readThing == 1)
					{
						// Each flag is set when that neighbour is not a wall; safeFetch treats
						// indices outside the array as 0, a non-wall. Drawn tiles sit in columns 4
						// to 14, so the ±1 column offsets never cross a row end.
						canDrawBR = safeFetch(allInfo,whereY+1+xPixels) != 1;
						canDrawTR = safeFetch(allInfo,whereY-1+xPixels) != 1;
						canDrawBL = safeFetch(allInfo,whereY+1-xPixels) != 1;
						canDrawTL = safeFetch(allInfo,whereY-1-xPixels) != 1;
						canDrawRight = safeFetch(allInfo,whereY+1) != 1;
						canDrawLeft = safeFetch(allInfo,whereY-1) != 1;
						canDrawBottom = safeFetch(allInfo,whereY+xPixels) != 1;
						canDrawTop = safeFetch(allInfo,whereY-xPixels) != 1;
						
						// A wall with walls on all eight sides gets no border and is filled with
						// its plain tile colour.
						isWalls = canDrawBR || canDrawTR || 
								  canDrawBL || canDrawTL || 
								  canDrawRight || canDrawLeft || 
								  canDrawBottom || canDrawTop;
					}
					else
					{
						// Non-wall tiles in the window's first column or its first or last row get
						// a border on that edge, framing the drawn area.
						if (totalX==0)
						{
							canDrawLeft = true;
							isWalls = true;
						}
						if (totalX==15)
						{
							canDrawRight = true;
							isWalls = true;
						}
						if (totalY==0)
						{
							canDrawTop = true;
							isWalls = true;
						}
						if (totalY==10)
						{
							canDrawBottom = true;
							isWalls = true;
						}
						
						
					}
					
					
					bool isHideBlock = readThing >= 4 && readThing <= 9;
					isHideBlock = false;
					
					for (int j=0;j<sizeIs;j++)
					{
						int absI = startI + j;
						// Eleven tiles of 16 pixels span 176 columns, so columns from 135 on are
						// skipped, which also keeps x inside the 136-pixel row.
						if (absI >= 135)
							continue;
						
						bool rightOn = false;
						bool leftOn = false;
						
						// Side strips are 4 pixels wide, j 12 to 15 on the right and 0 to 3 on the
						// left; each diagonal flag fills only the 4 by 4 corner facing that
						// neighbour.
						if ((canDrawRight) && j>=sizeIs-4)
						{
							rightOn = true;
						}
						if ((canDrawLeft) && j<=3)
						{
							leftOn = true; 
						}
						
						
						for (int k = 0; k < sizeIs; k++)
						{
							int absJ = startJ + k;
							
							if (!canDrawHere(absI +136*absJ))
								continue;
							
							if (isWalls)
							{
								if (rightOn || leftOn || (canDrawBottom) && k >= sizeIs-4 ||
									(canDrawTop) && k<= 3 ||
									(canDrawBR) && j >= sizeIs-4 && k >= sizeIs-4 ||
									(canDrawTR) && j <= 3 && k >= sizeIs-4 ||
									(canDrawBL) && j >= sizeIs-4 && k <= 3 ||
									(canDrawTL) && j <= 3 && k <= 3)
								{
									// Border pixels take priority and skip the tile colour below.
									theActualToBe[absI + 136*absJ] = whiteWallColor;
									continue;
								}
							}
							
							//hide not inside
							if (isHideBlock )
							{
								if ((j>=sizeIs-3 && k >= sizeIs-3) ||
								(j<=2 && k >= sizeIs-3) ||
								(j>=sizeIs-3 && k <=2) ||
								(j<=2 && k <=2	))
								{
									theActualToBe[absI + 136*absJ]= floorColor;
									continue;
								}
							}
							
							theActualToBe[absI + 136*absJ] = convertToCol(allInfo[whereY]);
						}
					}
				}
			
			}
		
		return theActualToBe;
	}
	
	/// <summary>
	/// Expects the 136 by 136 layout cacheIt produces, since SetPixels needs an array matching the
	/// texture's size; Apply uploads the change.
	/// </summary>
	public void drawIt(Color[] colorInfo)
	{
		if (theT == null)
		{
			// Instantiating a copy of the loaded texture keeps the SetPixel writes off the shared
			// asset; the copy is reused until destroyTexture.
			theT = Instantiate(Resources.Load("MenuItems/ToBeThumb")) as Texture2D;
		}
		theT.SetPixels(colorInfo);
		theT.Apply();
		
		theUIT.mainTexture = theT;
	}
	
	
	/// <summary>
	/// Same tile walk as cacheIt, but pixels it skips keep whatever the reused texture held before.
	/// </summary>
	public void drawIt(int[] allInfo)
	{
		
		int sizeIs = 16;
		
		
		if (theT == null)
		{
			theT = Instantiate(Resources.Load("MenuItems/ToBeThumb")) as Texture2D;
		}
		
		
		int arraySize = allInfo.Length;
		int whereY = 0;
		
		int xPixels = 20;
		
		
			for (whereY=0; whereY<arraySize; whereY++)
			{
				int totalX = whereY%xPixels;
				int totalY = whereY/xPixels;
				
				bool canDrawTile=false;
				if (totalX > 3 && totalX<15 && totalY>2 && totalY<14)
				{
					totalX-=4;
					totalY-=3;
					canDrawTile = true;	
				}
				
				
				if (canDrawTile)
				{
					
				
				
					int startI = totalX*sizeIs;
					int startJ = totalY*sizeIs;
									
					bool canDrawRight= false;
					bool canDrawLeft= false;
					bool canDrawTop= false;
					bool canDrawBottom= false;
					bool canDrawTR= false;
					bool canDrawTL= false;
					bool canDrawBR= false;
					bool canDrawBL= false;
					
					
					int readThing = allInfo[whereY];
					
					bool isWalls = false;
					if (readThing == 1)
					{
						canDrawBR = safeFetch(allInfo,whereY+1+xPixels) != 1;
						canDrawTR = safeFetch(allInfo,whereY-1+xPixels) != 1;
						canDrawBL = safeFetch(allInfo,whereY+1-xPixels) != 1;
						canDrawTL = safeFetch(allInfo,whereY-1-xPixels) != 1;
						canDrawRight = safeFetch(allInfo,whereY+1) != 1;
						canDrawLeft = safeFetch(allInfo,whereY-1) != 1;
						canDrawBottom = safeFetch(allInfo,whereY+xPixels) != 1;
						canDrawTop = safeFetch(allInfo,whereY-xPixels) != 1;
						
						isWalls = canDrawBR || canDrawTR || 
								  canDrawBL || canDrawTL || 
								  canDrawRight || canDrawLeft || 
								  canDrawBottom || canDrawTop;
					}
					else
					{
						if (totalX==0)
						{
							canDrawLeft = true;
							isWalls = true;
						}
						if (totalX==15)
						{
							canDrawRight = true;
							isWalls = true;
						}
						if (totalY==0)
						{
							canDrawTop = true;
							isWalls = true;
						}
						if (totalY==10)
						{
							canDrawBottom = true;
							isWalls = true;
						}
						
						
					}
					
					
					bool isHideBlock = readThing >= 4 && readThing <= 9;
					isHideBlock = false;
					
					for (int j=0;j<sizeIs;j++)
					{
						int absI = startI + j;
						if (absI >= 135)
							continue;
						
						bool rightOn = false;
						bool leftOn = false;
						
						if ((canDrawRight) && j>=sizeIs-4)
						{
							rightOn = true;
						}
						if ((canDrawLeft) && j<=3)
						{
							leftOn = true; 
						}
						
						
						for (int k = 0; k < sizeIs; k++)
						{
							int absJ = startJ + k;
							
							if (!canDrawHere(absI +136*absJ))
								continue;
							
							if (isWalls)
							{
								if (rightOn || leftOn || (canDrawBottom) && k >= sizeIs-4 ||
									(canDrawTop) && k<= 3 ||
									(canDrawBR) && j >= sizeIs-4 && k >= sizeIs-4 ||
									(canDrawTR) && j <= 3 && k >= sizeIs-4 ||
									(canDrawBL) && j >= sizeIs-4 && k <= 3 ||
									(canDrawTL) && j <= 3 && k <= 3)
								{
									theT.SetPixel(absI, absJ, whiteWallColor);
									
									continue;
								}
							}
							
							//hide not inside
							if (isHideBlock )
							{
								if ((j>=sizeIs-3 && k >= sizeIs-3) ||
								(j<=2 && k >= sizeIs-3) ||
								(j>=sizeIs-3 && k <=2) ||
								(j<=2 && k <=2	))
								{
									theT.SetPixel(absI, absJ, floorColor);
									continue;
								}
							}
							
							theT.SetPixel(absI, absJ, convertToCol(allInfo[whereY]));
						}
					}
				}
			
			}
		
		
		// One Apply after all SetPixel calls uploads the whole image at once.
		theT.Apply();
		
		theUIT.mainTexture = theT;
	}
	
	/// <summary>
	/// Returns 0 for out-of-range indices, so neighbours past the array's ends count as non-walls.
	/// </summary>
	static int safeFetch(int[] theArray, int whichOne)
	{
		if (whichOne<0 || whichOne>=theArray.Length)
		{
			return 0;
		}
		return theArray[whichOne];
	}
	
	
	
	/// <summary>
	/// Checks run in order and the first match wins; unlisted values map to transparent floorColor.
	/// </summary>
	static Color convertToCol(int incoming)
	{
		if (incoming == eTileTypes.blankTile)
		{
			return floorColor;
		}
		else if (incoming == eTileTypes.wallTile || incoming == eTileTypes.gateTile)
		{
			return wallColor;
		}
		else if (incoming == eTileTypes.goalTile)
		{
			return goalColor;
		}
		else if (eTileTypes.isItSpike(incoming))
		{
			return spikeColor;
		}
		else if (eTileTypes.isItPlayer(incoming))
		{
			return playerColor;
		}
		else if (incoming == eTileTypes.proton || incoming == eTileTypes.hydrogen)
		{
			return protonColor;
		}
		else if (incoming == eTileTypes.oxygen || incoming == eTileTypes.oxygen_pos)
		{
			return protonColor;
		}
		else if (eTileTypes.isItStaticParticle(incoming))
		{
			return protonColor;
		}
		else if (incoming == eTileTypes.violetToken || incoming == eTileTypes.violetButton || incoming == eTileTypes.voToken)
		{
			return violetLaser;
		}
		else if (incoming == eTileTypes.orangeToken || incoming == eTileTypes.ovToken)
		{
			return orangeLaser;
		}
		else if (incoming == eTileTypes.microwaveToken)
		{
			return Color.white;
		}
		else if (incoming == eTileTypes.buttonTile)
		{
			return buttonColor;
		}
		else if (eTileTypes.isItSTM(incoming))
		{
			return gunColor;
		}
		else if (eTileTypes.isItSTM_muon(incoming))
		{
			return gunColor;	
		}
		else if (eTileTypes.isItSingleFilter(incoming))
		{
			return singleBeam;
		}
		else if (eTileTypes.isItMultipleFilter(incoming))
		{
			return multipleBeam;
		}
		else if (incoming == eTileTypes.electronCoin)
		{
			return Color.white;
		}
		else if (eTileTypes.isItStarBlocker(incoming))
		{
			return goalColor;
		}
		else if (incoming == eTileTypes.hotTile)
		{
			return buttonColor;
		}
		else
		{
			return floorColor;
		}
	}
	/// <summary>
	/// Writes a sizeIs by sizeIs block from (baseI, baseJ); with sizeIs set to 1 it writes a single
	/// pixel.
	/// </summary>
	private void setSquare(int baseI, int baseJ, Color theCol)
	{
		
		int sizeIs = 4;
		sizeIs = 1;
		
		for (int i=0; i<sizeIs; i++)
		{
			int nowI = baseI + i;
			for (int j=0; j<sizeIs; j++)
			{
				int nowJ = baseJ + j;
				theT.SetPixel(nowI,nowJ,theCol);
				
			}
		}
	}
}
