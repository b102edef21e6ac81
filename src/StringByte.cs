/*
 * Converts byte arrays to and from text in which each byte is two characters from a 33-symbol
 * alphabet, 0-9 then a-w, with value = first*32 + second. fullConversion encodes each byte through
 * givenTheByte and intToString. fullConversionToByte splits the text into character pairs and
 * decodes each one through givenTheString and stringToInt.
 */
using System;
using UnityEngine;

public static class StringByte {

	public static byte[] fullConversionToByte(string theS){
		// An odd trailing character is dropped, so 5 characters yield 2 bytes, and an empty string
		// yields an empty array.
		int totalSize = Mathf.FloorToInt(theS.Length/2f);
		int totalSize2 = totalSize*2;
		byte[] theArray = new byte[totalSize];
		// i takes the values 0, 2, 4 and so on, and i/2 indexes the output; for 6 characters the
		// pairs start at 0, 2 and 4.
		for (int i = 0; i < totalSize2-1; i+=2){
			string theStr = theS.Substring(i,2);
			theArray[i/2] = givenTheString(theStr);
		} 
		return theArray;
	}

	public static string fullConversion(byte[] theBA){

		string theString = string.Empty;
		// The output is always two characters per byte.
		for (int i = 0; i < theBA.Length; i++){
			theString += givenTheByte(theBA[i]);
		}
		return theString;
	}

	public static byte givenTheString(string theS){
		string firstVal = string.Empty + theS[0];
		string secondVal = string.Empty + theS[1];
		int first = stringToInt(firstVal);
		int second = stringToInt(secondVal);
		// The pair "7v" gives 7*32+31 = 255; anything higher, such as "ww" (1056), is clamped to
		// 255.
		int combined = first*32 + second;
		if (combined > 255){combined = 255;}
		byte[] theByte = BitConverter.GetBytes(combined);

		return theByte[0];
	}

	public static string givenTheByte(byte theB){
		int combined = int.Parse(theB.ToString());
		int first = 0;
		int second = combined;

		// Because the test is > rather than >=, the second digit runs from 1 to 32 for nonzero
		// bytes: 64 becomes "1w" and 255 becomes "7v", and both decode back exactly.
		while (second > 32){
			second = second - 32;
			first++;
		}

		return intToString(first) + intToString (second);
	}


	/// <summary>
	/// Uses digits 0-9, then the letters a-w for 10 to 32; any other value falls back to "0".
	/// </summary>
	public static string intToString(int whatIn){
		if (whatIn == 0) {return "0";}
		if (whatIn == 1) {return "1";}
		if (whatIn == 2) {return "2";}
		if (whatIn == 3) {return "3";}
		if (whatIn == 4) {return "4";}
		if (whatIn == 5) {return "5";}
		if (whatIn == 6) {return "6";}
		if (whatIn == 7) {return "7";}
		if (whatIn == 8) {return "8";}
		if (whatIn == 9) {return "9";}
		if (whatIn == 10) {return "a";}
		if (whatIn == 11) {return "b";}
		if (whatIn == 12) {return "c";}
		if (whatIn == 13) {return "d";}
		if (whatIn == 14) {return "e";}
		if (whatIn == 15) {return "f";}
		if (whatIn == 16) {return "g";}
		if (whatIn == 17) {return "h";}
		if (whatIn == 18) {return "i";}
		if (whatIn == 19) {return "j";}
		if (whatIn == 20) {return "k";}
		if (whatIn == 21) {return "l";}
		if (whatIn == 22) {return "m";}
		if (whatIn == 23) {return "n";}
		if (whatIn == 24) {return "o";}
		if (whatIn == 25) {return "p";}
		if (whatIn == 26) {return "q";}
		if (whatIn == 27) {return "r";}
		if (whatIn == 28) {return "s";}
		if (whatIn == 29) {return "t";}
		if (whatIn == 30) {return "u";}
		if (whatIn == 31) {return "v";}
		if (whatIn == 32) {return "w";}
		return "0";
	}

	/// <summary>
	/// This is the inverse of intToString; unrecognised input, including uppercase letters, decodes
	/// as 0.
	/// </summary>
	public static int stringToInt(string whatIn){
		if (whatIn == "0") {return 0;}
		if (whatIn == "1") {return 1;}
		if (whatIn == "2") {return 2;}
		if (whatIn == "3") {return 3;}
		if (whatIn == "4") {return 4;}
		if (whatIn == "5") {return 5;}
		if (whatIn == "6") {return 6;}
		if (whatIn == "7") {return 7;}
		if (whatIn == "8") {return 8;}
		if (whatIn == "9") {return 9;}
		if (whatIn == "a") {return 10;}
		if (whatIn == "b") {return 11;}
		if (whatIn == "c") {return 12;}
		if (whatIn == "d") {return 13;}
		if (whatIn == "e") {return 14;}
		if (whatIn == "f") {return 15;}
		if (whatIn == "g") {return 16;}
		if (whatIn == "h") {return 17;}
		if (whatIn == "i") {return 18;}
		if (whatIn == "j") {return 19;}
		if (whatIn == "k") {return 20;}
		if (whatIn == "l") {return 21;}
		if (whatIn == "m") {return 22;}
		if (whatIn == "n") {return 23;}
		if (whatIn == "o") {return 24;}
		if (whatIn == "p") {return 25;}
		if (whatIn == "q") {return 26;}
		if (whatIn == "r") {return 27;}
		if (whatIn == "s") {return 28;}
		if (whatIn == "t") {return 29;}
		if (whatIn == "u") {return 30;}
		if (whatIn == "v") {return 31;}
		if (whatIn == "w") {return 32;}
		return 0;
	}
}
