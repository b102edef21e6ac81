/*
 * Holds the Morse parameter lists for one atom combination, each list holding three floats that
 * all start at zero. They sit in a 7 by 3 grid, with rows indexed by electron count and columns by
 * excited layer.
 */
using UnityEngine;
using System.Collections.Generic;

public struct MorseStruct {
	public List<float> [,] morseRules;
	
	public MorseStruct(int hC, int oC) {
		morseRules = new List <float>[7,3];
		for (int i = 0; i < morseRules.GetLength(0); ++i) {
			for (int j = 0; j < morseRules.GetLength(1); ++j) {
				morseRules[i,j] = new List<float>();
				morseRules[i,j].Add(0f);
				morseRules[i,j].Add(0f);
				morseRules[i,j].Add(0f);
			}
		}
	}
	public void addValue(int cCount, int enCount, float A, float B, float C) {
		morseRules[cCount,enCount][0] = A;
		morseRules[cCount,enCount][1] = B;
		morseRules[cCount,enCount][2] = C;
	}
	
	/// <summary>
	/// Only the upper bounds are clamped, so fetchList(9, 5) returns the list at [6, 2], while
	/// negative indices still fail.
	/// </summary>
	public List<float> fetchList(int cCount, int enCount) {
		if (cCount >= morseRules.GetLength(0)) {
			cCount = morseRules.GetLength(0) - 1;
		}
		if (enCount >= morseRules.GetLength(1)) {
			enCount = morseRules.GetLength(1) - 1;
		}
		return morseRules[cCount, enCount];
	}
}
