/*
 * Builds thin BoxCollider2D strips along the boundaries between wall and non-wall tiles of a
 * row-major tile array 20 entries wide, parenting them to the given LevelDrawing on layer 8. The
 * first pass walks each vertical boundary between neighboring columns along increasing j and
 * merges consecutive differing pairs into one vertical strip. The second pass does the same for
 * horizontal boundaries between rows. An open run is closed at the end of each column or row, so
 * strips never wrap.
 */
using UnityEngine;

public class EdgeFinder : ScriptableObject {

	private GameLoop gl;

	public void findEdges(int[] theList, LevelDrawing ld){
		int i,j;

		// Tiles are 0.6666667 units wide and the grid's corner sits at (-6.6666665, -5), so 20
		// tiles span about 13.33 units.
		float square = 0.6666667f;
		float topX = -6.6666665f;
		float topY = -5.0f;

		bool drawing = false;
		Vector2 startP = new Vector2(0.0f ,0.0f);

		// The margin cancels out of each strip's center but shortens its length: a run from j=2 to
		// j=5 is centered at 3.5 tiles and is 3 × 0.6667 − 0.02 ≈ 1.98 units long.
		float halfBuffer = 0.02f;

		for(i = 0; i< 19; i+= 1){
			for(j = 0; j< 15; j+= 1){
				// refr + 1 is the tile to the right; i stops at 18, so column 19 is read only as a
				// neighbor.
				int refr = i + j*20;

				if((LevelDrawing.isWallDrawn(theList[refr]) && !LevelDrawing.isWallDrawn(theList[refr + 1])) ||
				   (!LevelDrawing.isWallDrawn(theList[refr]) && LevelDrawing.isWallDrawn(theList[refr + 1]))){
					if(!drawing){
						drawing = true;
						startP = new Vector2((i+1)*square + topX, j*square + topY + halfBuffer);
					}
				}else{
					if(drawing){
						drawing = false;
						GameObject newGO = new GameObject();
						 newGO.transform.parent = ld.transform;
						newGO.layer = 8;
						 newGO.AddComponent<BoxCollider2D>();
						// The run ended at row j, so the strip spans from its start row to j on
						// the boundary at x = (i+1) tiles.
						newGO.GetComponent<BoxCollider2D>().offset = new Vector2(0.5f*(startP.x + (i+1)*square + topX), 0.5f*(startP.y + j*square + topY - halfBuffer));
						 newGO.GetComponent<BoxCollider2D>().size = new Vector2(0.1f, -(startP.y) + j*square + topY);
					}
				}
			}
			// A run still open after row 14 is closed at the grid's far edge, 15 tiles along.
			if(drawing){
				drawing = false;
				GameObject newGO = new GameObject();
				 newGO.transform.parent = ld.transform;
				newGO.layer = 8;
				 newGO.AddComponent<BoxCollider2D>();
				newGO.GetComponent<BoxCollider2D>().offset =new Vector2(0.5f*(startP.x + (i+1)*square + topX), 0.5f*(startP.y + 15*square + topY));
				newGO.GetComponent<BoxCollider2D>().size = new Vector2(0.1f, -(startP.y) + 15*square + topY);
			}
		}

		// This pass compares each tile with the entry 20 further on, the tile in the next row; j
		// stops at 13, so row 14 is read only as a neighbor.
		for(j = 0; j< 14; j+= 1){
			for(i = 0; i< 20; i+= 1){
				int refr = i + j*20;
				if((LevelDrawing.isWallDrawn(theList[refr]) && !LevelDrawing.isWallDrawn(theList[refr + 20])) ||
				   (!LevelDrawing.isWallDrawn(theList[refr]) && LevelDrawing.isWallDrawn(theList[refr + 20]))){
					 if(!drawing){
						drawing = true;
						startP = new Vector2(i*square + topX + halfBuffer, (j+1)*square + topY);
					}
				}else{
					if(drawing){
						drawing = false;
						GameObject newGO = new GameObject();
						 newGO.transform.parent = ld.transform;
						newGO.layer = 8;
						 newGO.AddComponent<BoxCollider2D>();
						newGO.GetComponent<BoxCollider2D>().offset = new Vector2(0.5f*(startP.x + i*square + topX - halfBuffer), 0.5f*(startP.y + (j+1)*square + topY));
						 // Horizontal strips are 0.1 units thick and mirror the vertical pass with
						 // x and y swapped.
						 newGO.GetComponent<BoxCollider2D>().size = new Vector2(-(startP.x) + i*square + topX, 0.1f);
					}
				}
			}
			if(drawing){
				drawing = false;
				GameObject newGO = new GameObject();
				 newGO.transform.parent = ld.transform;
				newGO.layer = 8;
				 newGO.AddComponent<BoxCollider2D>();
				newGO.GetComponent<BoxCollider2D>().offset =new Vector2(0.5f*(startP.x + 20*square + topX), 0.5f*(startP.y + (j+1)*square + topY));
				newGO.GetComponent<BoxCollider2D>().size = new Vector2(-(startP.x) + 20*square + topX, 0.1f);
			}
		}
	}
}
