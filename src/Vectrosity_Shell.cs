/*
 * Draws one electron shell as a set of Vectrosity line pieces and moves electron sprites along it.
 * A draw method (drawCircle, drawEllipse, drawSingleCheek or drawDoubleCheek) builds up to eight
 * pieces, stores each piece's world length in realLengths, sizes the per-piece segment-count
 * arrays and sets whichStyle. Each frame, Update turns every electron's fraction from
 * makePercentageList into a distance along the joined path, and setElectronSpot interpolates
 * between neighbouring line points to place it. setElectronsFromList picks electron objects by
 * slot from va.electronList, and setGreyElectronAmt moves grey electrons between
 * va.greyElectronList and this shell's own list. The static angle helpers work in degrees, and
 * their Rad versions convert in and out.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Vectrosity;

public class Vectrosity_Shell : MonoBehaviour {

	public Vectrosity_Atom va;

	/// <summary>
	/// These hold the brightness last applied to the line textures, and the draw methods compare
	/// against them to decide whether setBrightness must run again. makeNewLine also overwrites
	/// isExcited from the molecule's heatEnergy.
	/// </summary>
	bool fullBrightness = false;
	bool isExcited = false;

	public int myLevel;
	/// <summary>
	/// Current shape: -1 hidden, 0 from drawCircle, 1 from drawEllipse, 2 from drawSingleCheek, 3
	/// from drawDoubleCheek. Update and setElectronSpot branch on it, and drawCircle and
	/// drawEllipse return early when it already matches.
	/// </summary>
	int whichStyle = -1;

	/// <summary>
	/// Pieces are reused across shapes. Surplus pieces are deactivated rather than removed, so this
	/// list only grows.
	/// </summary>
	List<VectorLine> theLines = new List<VectorLine> ();

	/// <summary>
	/// World length of each piece in index order, eight entries once any draw has run.
	/// setElectronSpot walks these to find which piece a distance falls on, and totalLength is
	/// their sum.
	/// </summary>
	float[] realLengths;
	float totalLength;
	/// <summary>
	/// Fraction of totalLength for each electron, indexed by its position in electronList.
	/// </summary>
	float[] percentagePlaces;

	/// <summary>
	/// lengthList[i] is the number of point-to-point segments in piece i (points minus one, or 0
	/// when inactive), lengthListModded[i] is the running total before piece i, and totalAmount is
	/// the sum, giving one segment index across all pieces. Example: three active 40-point pieces
	/// give 39, 39, 39, offsets 0, 39, 78 and totalAmount 117.
	/// </summary>
	int[] lengthList;
	int[] lengthListModded;
	int totalAmount;

	/// <summary>
	/// Z given to the endpoints of straight pieces. setElectronsFromList overwrites it with the
	/// nucleus z, and straights drawn after that call use the new value.
	/// </summary>
	float posShift = -0.5f;

	//keep track of the stacking order of the theta electron sprites
	public List<ElectronAngler> electronList;
	/// <summary>
	/// Grey electron objects held by this shell; setGreyElectronAmt moves them in and out of
	/// va.greyElectronList.
	/// </summary>
	public List<GameObject> greyElectronList;
	public bool isMuon;

	/// <summary>
	/// Moves grey electrons one at a time until this shell holds goingTo of them. Each loop stops
	/// early when its helper reports an empty source, so the count can end short: holding 1 with
	/// goingTo 3 and one left in the pool ends at 2.
	/// </summary>
	public void setGreyElectronAmt(int goingTo)
	{
		bool keepGoing = true;

		//destroy grey electrons as needed
		while(keepGoing && greyElectronList.Count > goingTo)
		{
			keepGoing = getRidOfAGreyElectron();
		}

		//grab more grey electrons as needed
		keepGoing = true;
		while(keepGoing && greyElectronList.Count < goingTo)
		{
			keepGoing = grabAnotherGreyElectron();
		}

	}

	bool grabAnotherGreyElectron()
	{
		// Takes from the front of the pool and activates it; false tells the caller the pool is
		// empty.
		if(va.greyElectronList.Count == 0)
			return false;
		
		GameObject go = va.greyElectronList [0];
		va.greyElectronList.RemoveAt (0);
		greyElectronList.Add (go);
		go.SetActive (true);
		return true;
	}

	/// <summary>
	/// Returns the oldest held electron to va.greyElectronList and deactivates it; false when none
	/// are held.
	/// </summary>
	bool getRidOfAGreyElectron()
	{
		if (greyElectronList.Count == 0)
			return false;

		GameObject go = greyElectronList [0];
		greyElectronList.RemoveAt (0);
		va.greyElectronList.Add (go);
		go.SetActive (false);
		return true;
	}

	/// <summary>
	/// Drops only this shell's references. The ElectronAngler objects stay in va.electronList and
	/// keep their active state and position.
	/// </summary>
	public void clearElectronList()
	{
		while(electronList.Count > 0)
		{
			electronList.RemoveAt(0);
		}
	}

	public void setElectronsFromList(int[] hereList, List<int> extrasList)
	{
		// Straight pieces drawn after this call take their z from the nucleus.
		posShift = va.myNuc.transform.position.z;

		clearElectronList ();

		// Entries whose style is 0 are skipped, so later electrons move down in electronList, and
		// percentagePlaces is indexed by electronList position, not hereList position.
		for(int i=0;i<hereList.Length;i++)
		{
			ElectronAngler eAder = snagElectron(hereList[i], i);
			
			if(eAder != null)
			{
				electronList.Add(eAder);
			} 

		}

		// Extras use style 100 and take the va.electronList slots right after those of hereList; a
		// hereList of 4 with 2 extras uses slots 4 and 5.
		for (int i = 0; i < extrasList.Count; i++)
		{
			ElectronAngler eAder = snagElectron(100, hereList.Length + i);
			
			if(eAder != null)
			{
				electronList.Add(eAder);
			} 

		}

				
		// Percentages are sized from the finished electronList, so this runs after both loops.
		makePercentageList ();
	}

	/// <summary>
	/// Activates va.electronList[fromArraySpot] and styles its sprite without removing it from that
	/// list, so the caller's slot numbers decide which object each entry uses. Returns null for
	/// style 0 or an empty pool.
	/// </summary>
	ElectronAngler snagElectron(int withStyle, int fromArraySpot)
	{
		//if withStyle is 0, this electron shouldn't show. return null.

		if (withStyle == 0)
			return null;

		if(va.electronList.Count == 0)
			return null;


		ElectronAngler eAder = va.electronList[fromArraySpot];

		GameObject electronHere = eAder.gameObject;
		electronHere.SetActive (true);

		// Stops any iTween animation on the object so it cannot keep moving it once this shell
		// positions it.
		iTween.Stop (electronHere);

		// setIt is cleared here and set back to true only for the hole styles -1 and -11.
		eAder.setIt (false);

		if (!isMuon) 
		{
			// -2 matches this first test, so it gets the white full-size electron sprite.
			if (withStyle == 1 || withStyle == -2)
			{
				electronHere.transform.localScale = Vector3.one;
				electronHere.GetComponent<SpriteRenderer> ().color = Color.white;
				electronHere.GetComponent<SpriteRenderer> ().sprite = va.electronSprite;
			} 
			else if (withStyle == 2) {
				electronHere.transform.localScale = 1f * Vector3.one;
				electronHere.GetComponent<SpriteRenderer> ().color = Color.white;
				electronHere.GetComponent<SpriteRenderer> ().sprite = va.electronSprite;
			} 
			else if (withStyle == -1) 
			{
				electronHere.transform.localScale = Vector3.one;
				electronHere.GetComponent<SpriteRenderer> ().color = Color.white;
				electronHere.GetComponent<SpriteRenderer> ().sprite = va.holeSprite;
				eAder.setIt (true);
			} 
			else if (withStyle == -11) {
				electronHere.transform.localScale = 1f * Vector3.one;
				electronHere.GetComponent<SpriteRenderer> ().color = Color.white;
				electronHere.GetComponent<SpriteRenderer> ().sprite = va.holeSprite;
				eAder.setIt (true);
			} 
			else if (withStyle == -2) 
			{
				electronHere.transform.localScale = new Vector3(.5f, .5f, 1f);
				electronHere.GetComponent<SpriteRenderer> ().color = Color.grey;
				electronHere.GetComponent<SpriteRenderer> ().sprite = va.electronSprite;
			}
			else if(withStyle == 100)
			{
				electronHere.transform.localScale = 1f * Vector3.one;
				electronHere.GetComponent<SpriteRenderer> ().color = Color.white;
				electronHere.GetComponent<SpriteRenderer> ().sprite = va.electronSprite;
			}
		} 
		else 
		{
			// Muon shells style only 1 and 100, both yellow. Any other style keeps the sprite,
			// colour and scale the object already had.
			if (withStyle == 1)
			{
				electronHere.transform.localScale = Vector3.one;
				electronHere.GetComponent<SpriteRenderer> ().color = Color.yellow;
				electronHere.GetComponent<SpriteRenderer> ().sprite = va.electronSprite;
			} 
			else if(withStyle == 100)
			{
				electronHere.transform.localScale = Vector3.one;
				electronHere.GetComponent<SpriteRenderer> ().color = Color.yellow;
				electronHere.GetComponent<SpriteRenderer> ().sprite = va.electronSprite;
			}
		}

		// Rotation is reset for every style; setElectronSpot may set it again for styles 1 and 2.
		electronHere.transform.localRotation = Quaternion.Euler (Vector3.zero);

		electronHere.SetActive(true);		

		return eAder;
	}

	/// <summary>
	/// Returns at once if already hidden. Otherwise it drops electron references and deactivates
	/// every piece, leaving the pieces and length arrays for the next draw.
	/// </summary>
	public void hideIt()
	{
		if (whichStyle == -1)
			return;

		whichStyle = -1;

		clearElectronList();

		for (int i = 0; i < theLines.Count; i++)
		{
			theLines[i].active = false;
		}
 
	}

	/// <summary>
	/// Picks one texture for all pieces: dim by default, the muon texture for muons, but full
	/// brightness overrides both with the excited or bright texture. Example: a muon shell with
	/// fullAlpha true and iExcited false gets lineMaterialBright.
	/// </summary>
	public void setBrightness(bool fullAlpha, bool iExcited)
	{
		fullBrightness = fullAlpha;
		isExcited = iExcited;

		Texture theMat = va.myNuc.gl.lineMaterialDim;
		if (isMuon)
		{
			theMat = va.myNuc.gl.lineMaterialMuon;
		}
		if (fullAlpha && isExcited)
		{
			theMat = va.myNuc.gl.lineMaterialExcited;
		}
		if (fullAlpha && !isExcited)
		{
			theMat = va.myNuc.gl.lineMaterialBright;
		}

		for (int i = 0; i < theLines.Count; i++)
		{
			theLines[i].texture = theMat;
		}


	}

	public void drawCircle(bool fullAlpha, bool iExcited)
	{

		// Brightness is refreshed before the style check, so it still applies when the shape is
		// unchanged.
		if (fullBrightness != fullAlpha || iExcited != isExcited)
		{
			//alpha status is different than it currently is, so update it
			setBrightness(fullAlpha, iExcited);
		}
		


		// Once the circle is drawn, later calls stop here, so a changed level or proton count is
		// not redrawn until whichStyle moves to another value.
		if (whichStyle == 0)
			return;

		whichStyle = 0;
		// Only piece 0 is used; starting at 1 hides pieces left over from a cheek shape.
		for (int i = 1; i < theLines.Count; i++)
		{
			theLines[i].active = false;
		}

		if (theLines.Count == 0)
		{
			theLines.Add(makeNewLine());
		}

		// Muon shells pass the level as the second argument instead of the first.
		float circRadius = Constants.whatRadiusForE(myLevel,0,va.myNuc.protonCount);

		if (isMuon)
		{
			circRadius = Constants.whatRadiusForE(0, myLevel, va.myNuc.protonCount);
		}

		theLines[0].MakeCircle(new Vector3(0f, 0f, 0f), circRadius);
		theLines[0].active = true;

		transform.localScale = Vector3.one;

		float circ = 3.1415926535f * 2f * circRadius;

		// Only the first entry has length and it equals totalLength, so setElectronSpot always
		// lands on piece 0.
		realLengths = new float[] {circ, 0, 0, 0, 0, 0, 0, 0};
		totalLength = circ;

		// Circle and ellipse fill the length lists once here; Update refills them only for styles
		// 2 and 3.
		makeLengthLists ();
		fillLengthLists ();
	}

	/// <summary>
	/// Same flow as drawCircle with style 1. MakeEllipse gets equal radii, and this method leaves
	/// transform.localScale as it is, which setElectronSpot multiplies into electron x for this
	/// style.
	/// </summary>
	public void drawEllipse(bool fullAlpha, bool iExcited, float gapBetweenIt)
	{
		if (fullBrightness != fullAlpha || iExcited != isExcited)
		{
			//alpha status is different than it currently is, so update it
			setBrightness(fullAlpha, iExcited);
		}
		

		if (whichStyle == 1)
			return;

		whichStyle = 1;

		for (int i = 1; i < theLines.Count; i++)
		{
			theLines[i].active = false;
		}

		if (theLines.Count == 0)
		{
			theLines.Add(makeNewLine());
		}

		float circRadius = Constants.whatRadiusForE(myLevel,0,va.myNuc.protonCount);

		if (isMuon)
		{
			circRadius = Constants.whatRadiusForE(0, myLevel, va.myNuc.protonCount);
		}


		float shiftBy = myLevel * 200;
		float moveRatio = 2 * shiftBy + (gapBetweenIt) * 320;
		moveRatio /= 2 * shiftBy;

		theLines[0].MakeEllipse(new Vector3(0f, 0, 0f), circRadius, circRadius);

		theLines[0].active = true;

		float circ = 3.1415926535f * 2 * circRadius;

		realLengths = new float[] {circ, 0, 0, 0, 0, 0, 0, 0};
		totalLength = circ;

		makeLengthLists ();
		fillLengthLists ();
	}

	/// <summary>
	/// Builds an outline from a small circle of radius r0 centred at -gap0/2 and a large one of
	/// radius r1 at +gap0/2, where gap0 is 0.7 of gapBetweenIt. It has no early return, so it
	/// rebuilds on every call. It only allocates the length lists; Update fills them each frame.
	/// </summary>
	public void drawSingleCheek(bool fullAlpha, bool iExcited, float gapBetweenIt)
	{
		if (fullBrightness != fullAlpha || iExcited != isExcited)
		{
			//alpha status is different than it currently is, so update it
			setBrightness(fullAlpha, iExcited);
		}

		whichStyle = 2;
		transform.localScale = Vector3.one;

		// The third argument is fixed at 1 and 8 here instead of the proton count, giving the two
		// lobe radii.
		float r0Radius = Constants.whatRadiusForE(myLevel,0,1);
		float r1Radius = Constants.whatRadiusForE(myLevel,0,8);

		if (isMuon)
		{
			r0Radius = Constants.whatRadiusForE(0, myLevel, 1);
			r1Radius = Constants.whatRadiusForE(0, myLevel, 8);
		}

		float gap0 = gapBetweenIt * .7f;

		// If the small circle fits inside the large one, only the large circle is drawn. Example:
		// r0 1, r1 3 and gap0 1.5 give 2.5 ≤ 3, so one circle.
		if (gap0 + r0Radius <= r1Radius)
		{
			for (int i = 1; i < theLines.Count; i++)
			{
				theLines[i].active = false;
			}

			// Makes sure piece 0 exists when the list is empty.
			while (theLines.Count < 1)
			{
				theLines.Add(makeNewLine());
			}
			theLines[0].MakeCircle((Vector2)new Vector2(.5f * (gapBetweenIt * .7f), 0), r1Radius);
			theLines[0].active = true;

			float circ = 3.1415926535f * 2f * r1Radius;

			realLengths = new float[] {circ, 0, 0, 0, 0, 0, 0, 0};
			totalLength = circ;
		} 
		else
		{
			// Otherwise four pieces go around the outline in index order: small-circle arc, lower
			// straight, large-circle arc, upper straight.
			for (int i = 4; i < theLines.Count; i++)
			{
				theLines[i].active = false;
			}

			while (theLines.Count < 4)
			{
				theLines.Add(makeNewLine());
			}

				
			// The straights are outer common tangents, with cos theta0 = (r1 - r0) / gap0.
			// Reaching this branch means gap0 > r1 - r0, so the argument is below 1. Example: r0
			// 1, r1 2 and gap0 2 give acos(0.5) = 60°, so theta1 is 120°.
			float theta0 = Mathf.Acos ((r1Radius - r0Radius) / gap0);

			float theta1 = (Mathf.PI - theta0);

			float degAmt1 = (theta1 * 180f) / Mathf.PI;
			float degAmt0 = (theta0 * 180f) / Mathf.PI;

			// Each arc leaves out the part facing the other circle. The spans are 360 - 2*degAmt1
			// and 360 - 2*degAmt0 degrees, the same spans used for arc0 and arc1 below.
			theLines[0].MakeArc(new Vector2(-.5f * (gapBetweenIt*.7f), 0), r0Radius, r0Radius, -270f + degAmt1, 90 - degAmt1);
			theLines[2].MakeArc(new Vector2(.5f * (gapBetweenIt*.7f), 0), r1Radius, r1Radius, -90 + degAmt0, 270 - degAmt0);

			// Both tangent points lie in the same direction from their own centres, 180° minus
			// theta0 above the axis, with the mirror points below. Outer tangents need parallel
			// radii of this kind.
			float r1Y0 = Mathf.Sin(theta0) * r1Radius;
			float r1X0 = Mathf.Cos(theta0) * r1Radius;

			float r0Y0 = Mathf.Sin(theta1) * r0Radius;
			float r0X0 = Mathf.Cos(theta1) * r0Radius;

			theLines[3].Resize(2);
			theLines[3].points3[1] = new Vector3(-.5f * (gapBetweenIt*.7f) + r0X0, r0Y0, posShift);
			theLines[3].points3[0] = new Vector3(.5f * (gapBetweenIt*.7f) - r1X0, r1Y0, posShift);

			theLines[1].Resize(2);
			theLines[1].points3[1] = new Vector3(.5f * (gapBetweenIt*.7f) - r1X0, -r1Y0, posShift);
			theLines[1].points3[0] = new Vector3(-.5f * (gapBetweenIt*.7f) + r0X0, -r0Y0, posShift);

			theLines[0].active = true;
			theLines[1].active = true;
			theLines[2].active = true;
			theLines[3].active = true;

			// Arc lengths use the same spans as the MakeArc calls; straights are measured from
			// their actual endpoints.
			float arc0 = r0Radius * 2 * Mathf.PI * (360 - (2 * degAmt1)) / 360;
			float arc1 = r1Radius * 2 * Mathf.PI * (360 - (2 * degAmt0)) / 360;
			float straight0 = (theLines[1].points3[0] - theLines[1].points3[1]).magnitude;
			float straight1 = (theLines[3].points3[0] - theLines[3].points3[1]).magnitude;

			totalLength = arc0 + straight0 + arc1 + straight1;
			realLengths = new float[] { arc0, straight0, arc1, straight1, 0, 0, 0, 0};

		}

		makeLengthLists ();

	}

	/// <summary>
	/// Converts inputs to degrees (57.2957795 is 180/π) and returns an arc length, so nothing is
	/// converted back.
	/// </summary>
	public static float distanceBetweenAnglesRad(float angle1, float angleMid, float angle2, float radiusIs)
	{
		angle1 *= 57.2957795f;
		angleMid *= 57.2957795f;
		angle2 *= 57.2957795f;

		return distanceBetweenAngles (angle1, angleMid, angle2, radiusIs);

	}

	public static float distanceBetweenAngles(float angle1, float angleMid, float angle2, float radiusIs)
	{
		//given three angles between 0 and 359., return the arc distance between
		//angle1 and angle2, going THROUGH angleMid.

		while (angle1 < 0)
		{
			// These loops wrap each angle into [0, 360), taking one pass per full turn.
			angle1 += 360f;
		}

		while (angle1 >= 360f)
		{
			angle1 -= 360f;
		}

		while (angleMid < 0)
		{
			angleMid += 360f;
		}

		while (angleMid >= 360f)
		{
			angleMid -= 360f;
		}

		while (angle2 < 0)
		{
			angle2 += 360f;
		}

		while (angle2 >= 360f)
		{
			angle2 -= 360f;
		}

		float retIt = 0f;

		// Each branch is one ordering of the three wrapped angles, and the last four take the path
		// across 0°. Example: 350, 10, 30 matches angleMid ≤ angle2 ≤ angle1, giving 30 - (350 -
		// 360) = 40°, then 2πr·40/360.
		if (angle1 <= angleMid && angleMid <= angle2) 
		{
			retIt = angle2 - angle1;
		} 
		else if (angle2 <= angleMid && angleMid <= angle1) 
		{
			retIt = angle1 - angle2;
		} 
		else if (angleMid <= angle1 && angle1 <= angle2) 
		{
			retIt = angle1 - (angle2 - 360f);
		} 
		else if (angleMid <= angle2 && angle2 <= angle1) 
		{
			retIt = angle2 - (angle1 - 360f);
		} 
		else if (angle1 <= angle2 && angle2 <= angleMid) 
		{
			retIt = angle1 + (360f) - angle2;
		} 
		else if (angle2 <= angle1 && angle1 <= angleMid) 
		{
			retIt = angle2 + (360f) - angle1;
		} 

		return (2f * Mathf.PI * radiusIs) * retIt / 360f;
	}

	/// <summary>
	/// Degrees in, average, then back to radians with π/180.
	/// </summary>
	public static float findInnerAvgAngleRad(float angle1, float angle2)
	{
		angle1 *= 57.2957795f;
		angle2 *= 57.2957795f;

		return .0174532925f * findInnerAvgAngle (angle1, angle2);
	}

	public static float findInnerAvgAngle(float angle1, float angle2)
	{
		//converges on the average angle inside the two angles.
		//don't give it angles in radians or you'll get unexpected results.

		float retIt = findAvgAngle (angle1, 0f, angle2);

		// With radius 1 the distance comes out in radians, so comparing it to π asks whether the
		// arc through 0° is more than half a turn; if so, the opposite midpoint is used. Example:
		// 10 and 80 average to -135 through 0° over 290°, so 180 is added, giving 45.
		float adistance = distanceBetweenAngles (angle1, 0f, angle2, 1f);

		if (adistance > Mathf.PI) 
		{
			retIt += 180f;
		}

		return retIt;
	}

	/// <summary>
	/// Radian wrapper: degrees in, result back to radians.
	/// </summary>
	public static float findAngleDistanceStupidRad(float angle1, float angle2)
	{
		angle1 *= 57.2957795f;
		angle2 *= 57.2957795f;

		return .0174532925f * findAngleDistanceStupid (angle1, angle2);
	}

	public static float findAngleDistanceStupid(float angle1, float angle2)
	{
		//simpler solution than the previous: return the distance counter-clockwise from angle1 to angle2

		while (angle1 < 0)
		{
			angle1 += 360f;
		}

		while (angle1 >= 360f)
		{
			angle1 -= 360f;
		}

		// angle2 is moved into [angle1, angle1 + 360), so the result lies in [0, 360). Example:
		// 350 to 10 gives 370 - 350 = 20.
		while (angle2 < angle1)
		{
			angle2 += 360f;
		}

		while (angle2 >= 360 + angle1)
		{
			angle2 -= 360f;
		}

		return angle2 - angle1;
	}



	public static float findAvgAngleStupidRad(float angle1, float angle2)
	{
		angle1 *= 57.2957795f;
		angle2 *= 57.2957795f;

		return .0174532925f * findAvgAngleStupid (angle1, angle2);
	}


	public static float findAvgAngleStupid(float angle1, float angle2)
	{
		//finds average angle going counter-clockwise, so don't give it angles
		//in radians

		while (angle1 < 0)
		{
			angle1 += 360f;
		}

		while (angle1 >= 360f)
		{
			angle1 -= 360f;
		}

		while (angle2 < angle1)
		{
			angle2 += 360f;
		}

		while (angle2 >= 360 + angle1)
		{
			angle2 -= 360f;
		}

		// After the same normalisation as findAngleDistanceStupid, the midpoint can exceed 360.
		// Example: 350 and 10 give (350 + 370) / 2 = 360.
		return .5f * (angle2 + angle1);


	}

	/// <summary>
	/// Radian wrapper around findAvgAngle.
	/// </summary>
	public static float findAvgAngleRad(float angle1, float angleMid, float angle2)
	{
		angle1 *= 57.2957795f;
		angleMid *= 57.2957795f;
		angle2 *= 57.2957795f;

		return .0174532925f * findAvgAngle (angle1, angleMid, angle2);
	}

	public static float findAvgAngle(float angle1, float angleMid, float angle2)
	{
		//given three angles between 0 and 359., return the average midpoint of them.
		//midpoint only happens in between angle1 and angle 2

		while (angle1 < 0)
		{
			angle1 += 360f;
		}

		while (angle1 >= 360f)
		{
			angle1 -= 360f;
		}

		while (angleMid < 0)
		{
			angleMid += 360f;
		}

		while (angleMid >= 360f)
		{
			angleMid -= 360f;
		}

		while (angle2 < 0)
		{
			angle2 += 360f;
		}

		while (angle2 >= 360f)
		{
			angle2 -= 360f;
		}

		float retIt = 0f;

		// Same ordering cases as distanceBetweenAngles, and the result can fall below 0 or above
		// 360. Example: 350, 10, 30 gives 0.5 * (30 + (350 - 360)) = 10.
		if (angle1 <= angleMid && angleMid <= angle2) 
		{
			retIt = 0.5f * (angle2 + angle1);
		} 
		else if (angle2 <= angleMid && angleMid <= angle1) 
		{
			retIt = 0.5f * (angle2 + angle1);
		} 
		else if (angleMid <= angle1 && angle1 <= angle2) 
		{
			retIt = 0.5f * (angle1 + (angle2 - 360f));
		} 
		else if (angleMid <= angle2 && angle2 <= angle1) 
		{
			retIt = 0.5f * (angle2 + (angle1 - 360f));
		} 
		else if (angle1 <= angle2 && angle2 <= angleMid) 
		{
			retIt = 0.5f * ((angle1) + 360f + angle2);
		} 
		else if (angle2 <= angle1 && angle1 <= angleMid) 
		{
			retIt = 0.5f * ((angle2) + 360f + angle1);
		} 

		return retIt;
	}

	public static bool fourAnglesInEitherOrder(float angle1, float angle2, float angle3, float angle4)
	{
		//returns true if four angles are in order counter-clockwise OR clockwise

		bool fourInOrder = fourAnglesInOrder(angle1, angle2, angle3, angle4);
		// The reversed sequence covers the clockwise case.
		bool fourInOppositeOrder = fourAnglesInOrder(angle4, angle3, angle2, angle1);

		return fourInOrder || fourInOppositeOrder;
	}

	public static bool fourAnglesInOrder(float angle1, float angle2, float angle3, float angle4)
	{
		//returns true if four angles are in order counter-clockwise (from smallest to greatest)
		//and angle1 through angle4 are included.

		angle2 -= angle1;
		angle3 -= angle1;
		angle4 -= angle1;
		// Everything is measured counter-clockwise from angle1, which becomes 0. Example: 350, 10,
		// 40, 100 become 0, 20, 50, 110 and return true.
		angle1 = 0;

		while (angle2 < 0)
		{
			angle2 += 360;
		}
		while (angle2 >= 360)
		{
			angle2 -= 360;
		}

		while (angle3 < 0)
		{
			angle3 += 360;
		}
		while (angle3 >= 360)
		{
			angle3 -= 360;
		}

		while (angle4 < 0)
		{
			angle4 += 360;
		}
		while (angle4 >= 360)
		{
			angle4 -= 360;
		}

		if (angle2 <= angle3 && angle3 <= angle4)
		{
			return true;
		}

		return false;

	}

	/// <summary>
	/// Draws a large circle of radius r1 at the origin and two small circles of radius r0 placed
	/// gap*0.7 away, opposite the directions angleTo0 and angleTo1 (radians), joined by tangent
	/// straights. The eight pieces alternate: 0 large arc, 1 straight, 2 small arc at dot1, 3
	/// straight, 4 large arc, 5 straight, 6 small arc at dot0, 7 straight. There is no early
	/// return, and Update fills the length lists.
	/// </summary>
	public void drawDoubleCheek(bool fullAlpha, bool iExcited, float gapBetweenIt0, float gapBetweenIt1, float angleTo0, float angleTo1)
	{
		if (fullBrightness != fullAlpha || iExcited != isExcited)
		{
			//alpha status is different than it currently is, so update it
			setBrightness(fullAlpha, iExcited);
		}

		whichStyle = 3;
		transform.localScale = Vector3.one;


		float r0Radius = Constants.whatRadiusForE(myLevel,0,1);
		float r1Radius = Constants.whatRadiusForE(myLevel,0,8);

		if (isMuon)
		{
			r0Radius = Constants.whatRadiusForE(0, myLevel, 1);
			r1Radius = Constants.whatRadiusForE(0, myLevel, 8);
		}

		float gap0 = gapBetweenIt0 * .7f;
		float gap1 = gapBetweenIt1 * .7f;

		// A conflict zone means that small circle lies inside the large one. Its tangent angle is
		// then set to 0, and its arc and both straights are hidden further down.
		bool conflictZone0 = gap0 + r0Radius <= r1Radius;
		bool conflictZone1 = gap1 + r0Radius <= r1Radius;


		for (int i = 8; i < theLines.Count; i++)
		{
			theLines[i].active = false;
		}
		while (theLines.Count < 8)
		{
			theLines.Add(makeNewLine());
		}

		float degAmtA = (angleTo0 * 180f) / Mathf.PI;
		float degAmtB = (angleTo1 * 180f) / Mathf.PI;

		// Clamped because Acos is taken even in the conflict case, where the ratio is at least 1.
		float maxAngle0 = (r1Radius - r0Radius) / gap0;

		if (maxAngle0 > 1f)
			maxAngle0 = 1f;

		if (maxAngle0 < -1f)
			maxAngle0 = -1f;


		float maxAngle1 = (r1Radius - r0Radius) / gap1;

		if (maxAngle1 > 1f)
			maxAngle1 = 1f;

		if (maxAngle1 < -1f)
			maxAngle1 = -1f;

		float theta0 = Mathf.Acos (maxAngle0);

		if (conflictZone0)
		{
			theta0 = 0f;		
		}

		float degAmtD = (theta0 * 180f) / Mathf.PI;

		float theta1 = Mathf.Acos (maxAngle1);

		if (conflictZone1)
		{
			theta1 = 0;
		}

		float degAmtC = (theta1 * 180f) / Mathf.PI;

		Vector2 dot0 = new Vector2(-gap0 * Mathf.Cos(angleTo0), -gap0 * Mathf.Sin(angleTo0));
		Vector2 dot1 = new Vector2(-gap1 * Mathf.Cos(angleTo1), -gap1 * Mathf.Sin(angleTo1));

		Vector2 dot10 = new Vector2(0, 0);

		theLines[0].active = true;
		theLines[2].active = true;
		theLines[4].active = true;
		theLines[6].active = true;

		// d1 and d2 are the tangent directions of the dot0 lobe and d3 and d4 those of the dot1
		// lobe: the lobe direction plus or minus its tangent angle, less 90°. Example: angleTo0 of
		// π/2 and degAmtD of 30 give d1 = 30 and d2 = -30.
		float d1 = degAmtA + degAmtD - 90f;
		float d2 = degAmtA - degAmtD - 90f;

		float d3 = degAmtB + degAmtC - 90f;
		float d4 = degAmtB - degAmtC - 90f;

		// A piece reused from a straight may hold only two points, so each arc piece is set back
		// to 40 before MakeArc.
		theLines[0].Resize(40);
		theLines[0].MakeArc(dot10, r1Radius, r1Radius, d1, d4);

		theLines[2].Resize(40);
		theLines[2].MakeArc(dot1, r0Radius, r0Radius, d4, d3);

		theLines[4].Resize(40);
		theLines[4].MakeArc(dot10, r1Radius, r1Radius, d3, d2);

		theLines[6].Resize(40);
		theLines[6].MakeArc(dot0, r0Radius, r0Radius, d2, d1);

		// Large-arc spans are wrapped into [0, 360) so an arc crossing 0° still gets a positive
		// length. Small arcs use d3 - d4 = 2*degAmtC and d1 - d2 = 2*degAmtD directly.
		float checkR0 = d4 - d1;
		while (checkR0 < 0)
		{
			checkR0 += 360f;
		}
		while (checkR0 >= 360f)
		{
			checkR0 -= 360f;
		}

		float checkR1 = d2 - d3;
		while (checkR1 < 0)
		{
			checkR1 += 360f;
		}
		while (checkR1 >= 360f)
		{
			checkR1 -= 360f;
		}

		float arc0 = r1Radius * 2 * Mathf.PI * (checkR0) / 360f;
		float arc1 = r0Radius * 2 * Mathf.PI * (d3 - d4) / 360f;
		float arc2 = r1Radius * 2 * Mathf.PI * (checkR1) / 360f;
		float arc3 = r0Radius * 2 * Mathf.PI * (d1 - d2) / 360f;

		// Adding 270° to a d that already had 90° taken off points opposite angleTo ± theta, on
		// the side of the small circles. The same angle gives the tangent point on both radii:
		// lower-case names for r0, upper-case for r1.
		float wrapIt = 270f * Mathf.Deg2Rad;

		d1 *= Mathf.Deg2Rad;
		d1 += wrapIt;

		d2 *= Mathf.Deg2Rad;
		d2 += wrapIt;

		d3 *= Mathf.Deg2Rad;
		d3 += wrapIt;

		d4 *= Mathf.Deg2Rad;
		d4 += wrapIt;

		float y0 = Mathf.Sin(d1) * r0Radius;
		float x0 = Mathf.Cos(d1) * r0Radius;

		float Y0 = Mathf.Sin(d1) * r1Radius;
		float X0 = Mathf.Cos(d1) * r1Radius;

		float y1 = Mathf.Sin(d2) * r0Radius;
		float x1 = Mathf.Cos(d2) * r0Radius;

		float Y1 = Mathf.Sin(d2) * r1Radius;
		float X1 = Mathf.Cos(d2) * r1Radius;

		float y2 = Mathf.Sin(d3) * r0Radius;
		float x2 = Mathf.Cos(d3) * r0Radius;

		float Y2 = Mathf.Sin(d3) * r1Radius;
		float X2 = Mathf.Cos(d3) * r1Radius;

		float y3 = Mathf.Sin(d4) * r0Radius;
		float x3 = Mathf.Cos(d4) * r0Radius;

		float Y3 = Mathf.Sin(d4) * r1Radius;
		float X3 = Mathf.Cos(d4) * r1Radius;

		// When these edges are not in order between the two lobe directions in either winding, the
		// large-circle ends X2/Y2 and X3/Y3 move to one point on the large circle opposite the
		// inner average of the directions. Piece 4 is then hidden and arc2 zeroed.
		if (!fourAnglesInEitherOrder(degAmtA, degAmtA - degAmtD, degAmtB + degAmtC, degAmtB))
		{

			float dLast = findInnerAvgAngle (degAmtA, degAmtB);
			X3 = -r1Radius * Mathf.Cos((dLast * Mathf.PI) / 180f);
			X2 = X3;
			Y3 = -r1Radius * Mathf.Sin((dLast * Mathf.PI) / 180f);
			Y2 = Y3;

			theLines[4].active = false;
			arc2 = 0;
		}

		// The same test for the other pair of edges moves X0/Y0 and X1/Y1 and drops piece 0.
		if(!fourAnglesInEitherOrder(degAmtA, degAmtA + degAmtD, degAmtB - degAmtC, degAmtB))
		{
			float dLast= findInnerAvgAngle (degAmtA, degAmtB);
			X1 = -r1Radius * Mathf.Cos((dLast * Mathf.PI) / 180f);
			X0 = X1;
			Y1 = -r1Radius * Mathf.Sin((dLast * Mathf.PI) / 180f);
			Y0 = Y1;
			theLines[0].active = false;

			arc0 = 0;
		}

		// Each straight joins a small-circle tangent point to its large-circle point, all at z
		// posShift.
		theLines[7].Resize(2);
		theLines[7].points3[0] = new Vector3(dot0.x + x0, dot0.y + y0, posShift);
		theLines[7].points3[1] = new Vector3(dot10.x + X0, dot10.y + Y0, posShift);

		theLines[5].Resize(2);
		theLines[5].points3[1] = new Vector3(dot0.x + x1, dot0.y + y1, posShift);
		theLines[5].points3[0] = new Vector3(dot10.x + X1, dot10.y + Y1, posShift);

		theLines[3].Resize(2);
		theLines[3].points3[0] = new Vector3(dot1.x + x2, dot1.y + y2, posShift);
		theLines[3].points3[1] = new Vector3(dot10.x + X2, dot10.y + Y2, posShift);

		theLines[1].Resize(2);
		theLines[1].points3[1] = new Vector3(dot1.x + x3, dot1.y + y3, posShift);
		theLines[1].points3[0] = new Vector3(dot10.x + X3, dot10.y + Y3, posShift);



		theLines[1].active = true;
		theLines[3].active = true;
		theLines[5].active = true;
		theLines[7].active = true;

		// Hides the three pieces of any lobe that sits inside the large circle.
		if (conflictZone0)
		{
			theLines[5].active = false;
			theLines[6].active = false;
			theLines[7].active = false;
		}

		if (conflictZone1)
		{
			theLines[1].active = false;
			theLines[2].active = false;
			theLines[3].active = false;
		}

		float straight0 = (theLines[1].points3[0] - theLines[1].points3[1]).magnitude;
		float straight1 = (theLines[3].points3[0] - theLines[3].points3[1]).magnitude;
		float straight2 = (theLines[5].points3[0] - theLines[5].points3[1]).magnitude;
		float straight3 = (theLines[7].points3[0] - theLines[7].points3[1]).magnitude;

		// Eight lengths in piece order, the order setElectronSpot walks.
		totalLength = arc0 + straight0 + arc1 + straight1 + arc2 + straight2 + arc3 + straight3;
		realLengths = new float[] { arc0, straight0, arc1, straight1, arc2, straight2, arc3, straight3};

		makeLengthLists ();
	}

	/// <summary>
	/// Creates a 40-point continuous line drawn in this object's local space and redrawn each frame
	/// by Draw3DAuto. Thickness is 7 pixels per 600 of screen height, so 1080 gives 12.6, rounded
	/// to 13. It also resets isExcited from heatEnergy before choosing the same texture
	/// setBrightness would.
	/// </summary>
	VectorLine makeNewLine()
	{

		int lineThickness = Mathf.RoundToInt (5 * Screen.height / 600f);
		lineThickness = Mathf.RoundToInt (7 * Screen.height / 600f);

		isExcited = false;
		if (va.myNuc.myMolecule.heatEnergy > 0)
			isExcited = true;
		
		VectorLine newLine;

		Texture theMat = va.myNuc.gl.lineMaterialDim;
		if (isMuon)
		{
			theMat = va.myNuc.gl.lineMaterialMuon;
		}
		if (fullBrightness && isExcited)
		{
			theMat = va.myNuc.gl.lineMaterialExcited;
		}
		if (fullBrightness && !isExcited)
		{
			theMat = va.myNuc.gl.lineMaterialBright;
		}

		List<Vector3> thisList = new List<Vector3> ();
		for (int i = 0; i < 40; i++)
		{
			thisList.Add (Vector3.zero);
		}

		newLine = new VectorLine ("mu_orbit_" + myLevel, thisList, theMat, lineThickness, LineType.Continuous, Joins.None);
		newLine.drawTransform = transform;
		newLine.Draw3DAuto ();

		return newLine;


	}

	/// <summary>
	/// Destroys every piece through Vectrosity; the entries in theLines are not removed.
	/// </summary>
	public void destroyMe()
	{
		for (int i = 0; i < theLines.Count; i++)
		{
			VectorLine theVL = theLines [i];
			VectorLine.Destroy (ref theVL);

		}
	}

	// Update is called once per frame
	void Update () 
	{
		// Both lists are created here if they were never assigned.
		if (electronList == null)
		{
			electronList = new List<ElectronAngler>();
		}

		if (greyElectronList == null)
		{
			greyElectronList = new List<GameObject>();
		}

		// Cheek shapes change which pieces are active on each draw without filling the length
		// lists, so the lists are refilled every frame.
		if (whichStyle == 2 || whichStyle == 3)
		{
			fillLengthLists();
		}

		

		// Fewer than two segments leaves no path to place electrons on.
		if (totalAmount < 2)
			return;

		float electronSplit = 0f;
		if (electronList.Count == 0)
			return;

		// An east-facing H2O shifts every electron by 0.6 of the path. Example: a fraction of 0.05
		// becomes 0.65 * totalLength.
		if (va.myNuc.myMolecule.moleculeType == MoleculeType.H2O)
		{
			if (va.myNuc.myMolecule.h2oFacingEast)
			{
				electronSplit = 0.6f;
			}
		}


		int e_count = electronList.Count;

			for (var i=0;i<e_count;i++)
			{
			if (electronList[i] != null)
			{
				//could be us setting it to null in the Vectrosity_Atom to clear, and we would have to reshuffle the list to make them work
				//when transferring them from one nucleus to another.
				setElectronSpot(totalLength * (percentagePlaces[i] + electronSplit), electronList [i]);
			}
			}

	}

	/// <summary>
	/// Only allocates one slot per piece; fillLengthLists must run before setElectronSpot reads
	/// them.
	/// </summary>
	void makeLengthLists()
	{
		lengthList = new int[theLines.Count];
		lengthListModded = new int[theLines.Count];
	}

	void fillLengthLists()
	{
		totalAmount = 0;

		for (int i = 0, j = theLines.Count; i < j; i++)
		{
			int lengthIs = 0;

			// Inactive pieces count 0 segments, so the running offsets pass over them.
			if (theLines[i].active)
			{
				lengthIs = theLines[i].points3.Count - 1;
			}

			lengthList[i] = lengthIs;
			lengthListModded[i] = totalAmount;
			totalAmount += lengthIs;
		}
	}

	/// <summary>
	/// Chooses fixed path fractions from the molecule type, and for O2 also from its electron plus
	/// muon count. Each index is an electron's position in electronList. Most branches replace the
	/// count-sized array with one of fixed length.
	/// </summary>
	void makePercentageList()
	{
		percentagePlaces = new float[electronList.Count];//this could be zero, i.e. e_count

		if (electronList.Count == 0)
			return;
		
		// A small step in path fraction that separates the two electrons of a pair.
		float slightShift = .04f;

		//percentage of totalLength to place each electron starting at local 0 of transform

		if (va.myNuc.myMolecule.moleculeType == MoleculeType.O2) 
		{
			// The O2 layouts depend on the whole molecule's electrons plus muons, not on this
			// shell's count.
			int electronSum = va.myNuc.myMolecule.electronCount + va.myNuc.myMolecule.muonCount;

			if (electronSum == 3) 
			{
				//3 electrons:

				percentagePlaces = new float[12];

				//percentages of cheek 0 and 1 where they should be (middle of cheek)
				float[] cheekPer = new float[]{.25f, .75f};

				//four electrons:
				percentagePlaces[0] = 1f - slightShift;
				percentagePlaces[1] = slightShift;

				//five electrons: two in cheek 0
				percentagePlaces[6] = .5f - slightShift;
				percentagePlaces[7] = .5f + slightShift;

				//six electrons: two in cheek 1
				percentagePlaces[8] = 0;
				percentagePlaces[9] = .5f;

				// With these values, slot 2 is .25 + .08 = .33, slot 3 is .36, slot 4 is .17 and
				// slot 5 is .14.
				float yeOldSlightShift = 0.03f;
				float farSlight = 0.08f;

				//firsts around .25:
				percentagePlaces[2] = cheekPer[0] + farSlight;
				percentagePlaces[3] = cheekPer[0] + farSlight + yeOldSlightShift;

				percentagePlaces[4] = cheekPer[0] - farSlight;
				percentagePlaces[5] = cheekPer[0] - farSlight - yeOldSlightShift;

				//lasts around .75
				percentagePlaces[10] = cheekPer[1] - 0.5f * yeOldSlightShift;
				percentagePlaces[11] = cheekPer[1] + 0.5f * yeOldSlightShift;

			} 
			else if(electronSum == 4)
			{
				//4 electrons:

				percentagePlaces = new float[12];

				//percentages of cheek 0 and 1 where they should be (middle of cheek)
				float[] cheekPer = new float[]{.25f, .75f};

				//four electrons:
				percentagePlaces[0] = 1f - .5f * slightShift;
				percentagePlaces[1] = .5f * slightShift;

				//five electrons: two in cheek 0
				percentagePlaces[6] = .5f - .5f*slightShift;
				percentagePlaces[7] = .5f + .5f*slightShift;

				float yeOldSlightShift = 0.03f;
				float farSlight = 0.08f;

				//after medium electrons:
				percentagePlaces[2] = cheekPer[0] + farSlight;
				percentagePlaces[3] = cheekPer[0] + farSlight + yeOldSlightShift;

				percentagePlaces[4] = cheekPer[0] - farSlight;
				percentagePlaces[5] = cheekPer[0] - farSlight - yeOldSlightShift;

				//after medium electrons:
				percentagePlaces[8] = cheekPer[1] + farSlight;
				percentagePlaces[9] = cheekPer[1] + farSlight + yeOldSlightShift;

				percentagePlaces[10] = cheekPer[1] - farSlight;
				percentagePlaces[11] = cheekPer[1] - farSlight - yeOldSlightShift;

			}


			else if (electronSum == 5)
			{
				percentagePlaces = new float[15];

				//percentages of cheek 0 and 1 where they should be (middle of cheek)
				float[] cheekPer = new float[]{.25f, .75f};

				//firstly, grab the far electrons:
				percentagePlaces[4] = 1f - .5f * slightShift;
				percentagePlaces[11] = .5f - .5f * slightShift;

				//next, grab two middle electrons:
				percentagePlaces[12] =  .5f * slightShift;
				percentagePlaces[13] = .5f + .5f * slightShift;

				//lastly, grab four electrons. two go close to 0, two to .5:

				float yeOldSlightShift = 0.06f;
				float farSlight = 0.12f;

				//after medium electrons:

				percentagePlaces[0] = cheekPer[0] - .5f*farSlight + .5f * yeOldSlightShift;
				percentagePlaces[1] = cheekPer[0] - .5f*farSlight - .5f * yeOldSlightShift;

				percentagePlaces[2] = cheekPer[0] + .5f*farSlight;
				percentagePlaces[3] = cheekPer[0] + .5f*farSlight + .5f * yeOldSlightShift;

				percentagePlaces[5] = cheekPer[1] - farSlight;
				percentagePlaces[6] = cheekPer[1] - farSlight - .5f * yeOldSlightShift;

				percentagePlaces[7] = cheekPer[1] + .5f * yeOldSlightShift;
				percentagePlaces[8] = cheekPer[1] - .5f * yeOldSlightShift;

				percentagePlaces[9] = cheekPer[1] + farSlight;
				percentagePlaces[10] = cheekPer[1] + farSlight + .5f * yeOldSlightShift;

				if (percentagePlaces.Length > 14)
					percentagePlaces[14] = cheekPer[0] + .5f * farSlight;
				


			} 
			else 
			{
				percentagePlaces = new float[15];

				//percentages of cheek 0 and 1 where they should be (middle of cheek)
				float[] cheekPer = new float[]{.25f, .75f};

				//firstly, grab the far electrons:
				percentagePlaces[4] = 1f;
				percentagePlaces[11] = .5f;


				//lastly, grab four electrons. two go close to 0, two to .5:

				float yeOldSlightShift = 0.06f;
				float farSlight = 0.12f;

				percentagePlaces[12] = cheekPer[0] - farSlight;
				percentagePlaces[13] = cheekPer[0] - farSlight - .5f * yeOldSlightShift;

				percentagePlaces[0] = cheekPer[0] + .5f * yeOldSlightShift;
				percentagePlaces[1] = cheekPer[0] - .5f * yeOldSlightShift;

				percentagePlaces[2] = cheekPer[0] + farSlight;
				percentagePlaces[3] = cheekPer[0] + farSlight + .5f * yeOldSlightShift;
				
				percentagePlaces[5] = cheekPer[1] - farSlight;
				percentagePlaces[6] = cheekPer[1] - farSlight - .5f * yeOldSlightShift;

				percentagePlaces[7] = cheekPer[1] + .5f * yeOldSlightShift;
				percentagePlaces[8] = cheekPer[1] - .5f * yeOldSlightShift;

				percentagePlaces[9] = cheekPer[1] + farSlight;
				percentagePlaces[10] = cheekPer[1] + farSlight + .5f * yeOldSlightShift;

				if (percentagePlaces.Length > 14)
					percentagePlaces[14] = cheekPer[0] + .5f * farSlight;



			}


		} 
		else if (va.myNuc.myMolecule.moleculeType == MoleculeType.HO) 
		{

			percentagePlaces = new float[9];

			float[] cheekPer = new float[]{.63f};

			percentagePlaces[0] = .22f;
			percentagePlaces[1] = .93f;

			float farSlight = 0.04f;
			float bigCheekPer = 0.2f;
			// Three pairs .2 apart centred on .63: allFirst = .63 - .2 - .06 = .37, giving pairs
			// at .37/.41, .57/.61 and .77/.81, and slot 8 at .67.
			float allFirst = cheekPer[0] - bigCheekPer - 1.5f*farSlight;

			percentagePlaces[2] =  allFirst;
			percentagePlaces[3] = allFirst + farSlight;
			allFirst += bigCheekPer;

			percentagePlaces[4] = allFirst;
			percentagePlaces[5] = allFirst + farSlight;
			allFirst += bigCheekPer;

			percentagePlaces[6] = allFirst;
			percentagePlaces[7] = allFirst + farSlight;

			if (percentagePlaces.Length > 8)
				percentagePlaces[8] = allFirst - .5f * bigCheekPer;

		} 
		else if (va.myNuc.myMolecule.moleculeType == MoleculeType.H2O) 
		{
			
			// At least four slots are kept for the fixed places, and electrons from index 4 on are
			// packed around .5, spaced by slightShift and centred as a group. Example: six
			// electrons give eCount 2, so .48 and .52.
			percentagePlaces = new float[Mathf.Max(4, electronList.Count)];

			int poO = 4;

			float[] cheekPer = new float[]{.5f};

			percentagePlaces[0] = 0.05f;
			percentagePlaces[1] = 0.3f;
			percentagePlaces[2] = 0.95f;
			percentagePlaces[3] = 0.7f;

			int eCount = electronList.Count - poO;

			float da_Spot = cheekPer[0] - (eCount - 1) * 0.5f * slightShift;

			for (int i = 4; i < electronList.Count; i++)
			{
				percentagePlaces[i] = da_Spot;
				da_Spot += slightShift;
			}
				
			
		} 
		else if (va.myNuc.myMolecule.moleculeType == MoleculeType.O) 
		{
			
			// Four pairs at the quarter points, each partner .06 further along.
			percentagePlaces = new float[8];

			float farSlight = 0.06f;

			percentagePlaces[2] = 0f;
			percentagePlaces[1] = 0f + farSlight;


			percentagePlaces[0] = .25f;
			percentagePlaces[3] = .25f + farSlight;

			percentagePlaces[4] = .5f;
			percentagePlaces[5] = .5f + farSlight;

			percentagePlaces[6] = .75f;
			percentagePlaces[7] = .75f + farSlight;


		}
		else if (va.myNuc.myMolecule.moleculeType == MoleculeType.NONE) 
		{
			
			// Two electrons at the start of the path, 0.1 apart.
			percentagePlaces = new float[2];
			float pairShift = 0.1f;

			if (percentagePlaces.Length > 0)
				percentagePlaces[0] = 0f;

			if (percentagePlaces.Length > 1)
				percentagePlaces[1] = 0f + pairShift;


		} 
		else 
		{
			//should not happen
			for (int i = 0; i < electronList.Count; i++)
			{
				// Even spread: four electrons get 0, .25, .5 and .75.
				percentagePlaces[i] = i * 1f / electronList.Count;
			}

		}
	}

	/// <summary>
	/// Turns a distance along the shell into a local position: it finds the piece and the point
	/// segment the distance falls in, then interpolates between that point and the next.
	/// </summary>
	void setElectronSpot(float percentageShift, ElectronAngler theGOea)
	{
		float i0 = Time.realtimeSinceStartup;

		// Only the circle style adds wandererPos times totalLength, so circle electrons move as
		// that value changes, while other styles use the given distance alone. Example:
		// wandererPos .3 with a shift of .9 * totalLength gives 1.2, which wraps to .2 of the
		// path.
		float whereAt = totalLength * va.myNuc.gl.wandererPos + percentageShift;

		if (whichStyle != 0) 
		{
			whereAt = percentageShift;
		}

		while (whereAt >= totalLength)
		{
			whereAt -= totalLength;
		}

		while (whereAt < 0)
		{
			whereAt += totalLength;
		}

		int useShellIndex = 0;
		float whereAtShell;
		float saveAt = whereAt;
		float lengthAll = 0;
		bool lookingForShellNow = true;
		int whereAtStraighter;
		int ri_length = realLengths.Length;
		// Walks the pieces in order, subtracting their world lengths. The piece that holds the
		// distance is still added and subtracted in full, so saveAt ends negative and shellPer
		// removes the excess. Example: a 40-point circle at a quarter of its length gives
		// lengthAll 39, saveAt -0.75 circ, shellPer -29.25 and a final 9.75.
		for (whereAtStraighter = 0; whereAtStraighter < ri_length; whereAtStraighter++) 
		{
			if (lookingForShellNow) 
			{
				if (saveAt < realLengths [whereAtStraighter]) 
				{
					useShellIndex = whereAtStraighter;
					lookingForShellNow = false;
				}

				lengthAll += lengthList [whereAtStraighter];
				saveAt -= realLengths [whereAtStraighter];
			}
		}

		float shellPer = saveAt / realLengths [useShellIndex] * lengthList [useShellIndex];
		lengthAll += shellPer;

		// The integer part picks the segment's start point and the fraction the blend; the example
		// above gives point 9 to 10 at 0.75. The last segment wraps its end to point 0 to close
		// the loop.
		int localUseIndex0 = Mathf.FloorToInt(lengthAll);
		whereAtShell = lengthAll - localUseIndex0;

		int localUseIndex1 = localUseIndex0 + 1;

		if (localUseIndex0 == totalAmount - 1)
			localUseIndex1 = 0;

		int firstUse = lengthListModded.Length - 1;
		int secondUse = firstUse;

		float i1 = Time.realtimeSinceStartup;
		i0 = i1 - i0;

		whereAtStraighter = firstUse;
		// Scans down from the last piece, so the smallest piece whose start offset exceeds the
		// index decides. firstUse and secondUse end on the pieces holding each point and can
		// differ at a boundary.
		while (whereAtStraighter >= 1) 
		{
			if (localUseIndex0 < lengthListModded [whereAtStraighter])
				firstUse = whereAtStraighter - 1;
	
			if (localUseIndex1 < lengthListModded [whereAtStraighter])
				secondUse = whereAtStraighter - 1;
	
			whereAtStraighter--;
		}

		float i2 = Time.realtimeSinceStartup;
		i1 = i2 - i1;

		// An index outside its piece only logs and leaves the electron where it was.
		if (localUseIndex0 - lengthListModded[firstUse] < 0 || localUseIndex0 - lengthListModded[firstUse] >= theLines[firstUse].points3.Count || localUseIndex1 - lengthListModded[secondUse] < 0 ||localUseIndex1 - lengthListModded[secondUse] >= theLines[secondUse].points3.Count)
		{
			Debug.Log("whoops");
		}
		else
		{
			Transform tran = theGOea.gameObject.transform;
			// Interpolation is done in Vector2, so the resulting local z is 0.
			tran.localPosition = Vector2.Lerp(theLines[firstUse].points3[localUseIndex0 - lengthListModded[firstUse]],  theLines[secondUse].points3[localUseIndex1 - lengthListModded[secondUse]], whereAtShell);

			// Ellipse and single-cheek electrons have their x multiplied by this shell's x scale
			// and are turned against the z rotation of va's transform.
			if (whichStyle == 1 || whichStyle == 2)
			{
				tran.localPosition = new Vector3(transform.localScale.x * tran.localPosition.x, tran.localPosition.y, tran.localPosition.z);
				tran.localRotation = Quaternion.Euler(new Vector3(0, 0, -va.transform.localRotation.eulerAngles.z));
			}

			// The angle from the electron toward the molecule's centerSpot, plus 90°, goes to
			// repositionIt together with holesShown.
			float dx = va.myNuc.myMolecule.centerSpot.x - tran.position.x;
			float dy = va.myNuc.myMolecule.centerSpot.y - tran.position.y;

			theGOea.repositionIt(Mathf.Atan2(dy, dx) * Mathf.Rad2Deg + 90, va.myNuc.myMolecule.holesShown);

		}

		float i3 = Time.realtimeSinceStartup;
		i2 = i3 - i2;

	}



}
