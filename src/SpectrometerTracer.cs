/*
 * Builds and drives filter objects. makeSpectroList pairs posts that face each other, and
 * createSpectro instantiates a single or multiple wall prefab between each pair and records its
 * Spectrometer. setDisplayStrength forwards the current molecule size to every recorded filter,
 * and clearIt destroys them all. allTheSpectrometers must be assigned before filters are created,
 * since createSpectro adds to it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SpectrometerTracer : MonoBehaviour
{
	public List<Spectrometer> allTheSpectrometers;

	public void setDisplayStrength(int howBig)
	{
		if (this.allTheSpectrometers == null)
		{
			return;
		}
		for (int i = 0; i < this.allTheSpectrometers.Count; i++)
		{
			this.allTheSpectrometers[i].displayAsItIs(howBig);
		}
	}

	public void clearIt()
	{
		if (this.allTheSpectrometers != null)
		{
			// Entries are removed from the front until the list is empty; null entries are dropped
			// without calling Destroy.
			while (this.allTheSpectrometers.Count > 0)
			{
				if (this.allTheSpectrometers[0] != null)
				{
					UnityEngine.Object.Destroy(this.allTheSpectrometers[0].gameObject);
				}
				this.allTheSpectrometers.RemoveAt(0);
			}
		}
	}

	public Vector2 convertGridToScreen(Vector2 inputIs)
	{
		float num = 0.6666667f;
		float kMinXBoard = Constants.kMinXBoard;
		float kMinYBoard = Constants.kMinYBoard;
		// Maps a cell to its centre. Cells are 2/3 unit wide, so cell (0,0) becomes (kMinXBoard +
		// 0.333, kMinYBoard + 0.333).
		return new Vector2((inputIs.x + 0.5f) * num + kMinXBoard, (inputIs.y + 0.5f) * num + kMinYBoard);
	}

	/// <summary>
	/// Each entry is x, y, type in z and facing in w, with facings 0 to 3 meaning right, down, left
	/// and up. Each post is paired with the nearest post of the same type within 20 cells whose
	/// facing differs by 2, lying straight ahead on the same row or column. A matched pair builds
	/// one filter and both entries are removed from the list.
	/// </summary>
	public void makeSpectroList(List<Vector4> theList)
	{
		Vector2 lookingDirection = new Vector2(0f, 0f);
		for (int i = 0; i < theList.Count; i++)
		{
			Vector4 vector = theList[i];
			int num = Mathf.RoundToInt(vector.w);
			int num2 = Mathf.RoundToInt(vector.z);
			// The vector is compared against this post minus the candidate, so it points away from
			// the partner. Facing 0 (-1,0) therefore needs a partner with a larger x, and facing 1
			// (0,1) needs one with a smaller y.
			if (num == 0)
			{
				lookingDirection = new Vector2(-1f, 0f);
			}
			if (num == 1)
			{
				lookingDirection = new Vector2(0f, 1f);
			}
			if (num == 2)
			{
				lookingDirection = new Vector2(1f, 0f);
			}
			if (num == 3)
			{
				lookingDirection = new Vector2(0f, -1f);
			}
			// Only partners strictly closer than 20 cells qualify. The strict < keeps the first of
			// equally distant candidates.
			float num3 = 20f;
			int num4 = -1;
			for (int j = 0; j < theList.Count; j++)
			{
				Vector4 vector2 = theList[j];
				if (Mathf.RoundToInt(vector2.z) == num2)
				{
					int num5 = Mathf.RoundToInt(vector2.w);
					// Facings must differ by exactly 2, so 0 pairs with 2 and 1 pairs with 3.
					if (num + 2 == num5 || num5 + 2 == num)
					{
						float num6 = vector.x - vector2.x;
						float num7 = vector.y - vector2.y;
						if (lookingDirection.x == 0f)
						{
							if (num6 == 0f && num7 * lookingDirection.y > 0f)
							{
								float num8 = num7;
								if (num7 < 0f)
								{
									num8 = -num7;
								}
								if (num8 < num3)
								{
									num3 = num8;
									num4 = j;
								}
							}
						}
						else if (lookingDirection.y == 0f && num7 == 0f && num6 * lookingDirection.x > 0f)
						{
							float num9 = num6;
							if (num6 < 0f)
							{
								num9 = -num6;
							}
							if (num9 < num3)
							{
								num3 = num9;
								num4 = j;
							}
						}
					}
				}
			}
			if (num4 != -1)
			{
				this.createSpectro(new Vector2(vector.x, vector.y), new Vector2(theList[num4].x, theList[num4].y), num2);
				// Removing entry i shifts later entries down by one, hence num4 - 1. For example,
				// i=1 and num4=4 removes index 1 then index 3, and i becomes 0 so the loop's ++
				// revisits index 1. If num4 < i, two earlier slots vanish, so i drops by 2.
				theList.RemoveAt(i);
				if (num4 < i)
				{
					theList.RemoveAt(num4);
					i -= 2;
				}
				else
				{
					theList.RemoveAt(num4 - 1);
					i--;
				}
			}
		}
	}

	private void createSpectro(Vector2 spot1, Vector2 spot2, int whichType)
	{
		// The span excludes the two posts: posts at x 2 and 7 give 4 cells, and a zero difference
		// is later treated as a thickness of 1.
		float num = spot1.x - spot2.x;
		float num2 = spot1.y - spot2.y;
		if (Mathf.Abs(num) != 0f)
		{
			num = Mathf.Abs(num) - 1f;
		}
		if (Mathf.Abs(num2) != 0f)
		{
			num2 = Mathf.Abs(num2) - 1f;
		}
		float num3 = 0f;
		// A taller-than-wide span is rotated 90°, and its scale is swapped below. For example, dx
		// 0 and dy 5 give scale (4,1) rotated.
		if (num < num2)
		{
			num3 = 90f;
		}
		if (num == 0f)
		{
			num = 1f;
		}
		if (num2 == 0f)
		{
			num2 = 1f;
		}
		// The filter is centred at the midpoint of the two posts.
		Vector2 spot3 = new Vector2(0.5f * (spot2.x + spot1.x), 0.5f * (spot2.y + spot1.y));
		Vector2 vector = this.convertGridToScreen(spot3);
		// Type 2 builds the multiple-wall prefab and type 1 the single one. Any other type creates
		// nothing, though makeSpectroList still removes the pair.
		if (whichType == 2)
		{
			GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Filters/MultipleWallCollider_New"));
			gameObject.transform.parent = base.transform;
			if (num3 == 0f)
			{
				gameObject.transform.localScale = new Vector3(num, num2, 1f);
			}
			else
			{
				gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 90f));
				gameObject.transform.localScale = new Vector3(num2, num, 1f);
			}
			gameObject.transform.localPosition = new Vector3(vector.x, vector.y, eTileTypes.z_filter_beam);
			this.allTheSpectrometers.Add(gameObject.GetComponent<Spectrometer>());
		}
		else if (whichType == 1)
		{
			GameObject gameObject2 = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Filters/SingleWallCollider_New"));
			gameObject2.transform.parent = base.transform;
			if (num3 == 0f)
			{
				gameObject2.transform.localScale = new Vector3(num, num2, 1f);
			}
			else
			{
				gameObject2.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 90f));
				gameObject2.transform.localScale = new Vector3(num2, num, 1f);
			}
			gameObject2.transform.localPosition = new Vector3(vector.x, vector.y, eTileTypes.z_filter_beam);
			this.allTheSpectrometers.Add(gameObject2.GetComponent<Spectrometer>());
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
