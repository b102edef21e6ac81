using UnityEngine;
using System.Text;

/// <summary>
/// Reads and writes level codes. A code is StringByte pairs of an LZF stream (CLZF2) of the UTF-8
/// text "title:hint:author:DATA". DATA is the run-length coded tile chars of the 252 stored cells
/// (x = 1..18, y = 1..14, bottom row first), optionally followed by "D" and 300 STM chars.
/// </summary>
public static class LevelParsing {

	/// <summary>
	/// Set by LevelMaker.setLevels; the source of the user and server "Made" lists.
	/// </summary>
	public static LevelMaker lm;

	// Tile chars other than the digits (0-9) and the literal values below. 133, 121, 122 and
	// 190-193 appear in no built-in level, so they were given fixed chars of their own.
	const string tileChars = "abcghijkluvwxyz^&*).{}[]|=-;?BCSEFGH";
	static readonly int[] tileValues = {10, 11, 12, 22, 23, 30, 31, 32, 33, 130, 131, 132, 133, 121, 122,
		51, 52, 70, 71, 72, 80, 81, 82, 83, 84, 85, 86, 87, 90, 101, 102, 127, 190, 191, 192, 193};
	// These values are written as the char of the same number.
	static readonly int[] literalValues = {204, 205, 206, 207, 208, 209, 300, 304, 308, 312, 316, 320, 324, 328, 329};

	const int storedCells = 252;
	const int boardSize = 300;

	// ----- codes

	public static string compressIt(string text){
		return StringByte.fullConversion(CLZF2.Compress(Encoding.UTF8.GetBytes(text ?? string.Empty)));
	}

	public static string decompressIt(string code){
		return Encoding.UTF8.GetString(CLZF2.Decompress(StringByte.fullConversionToByte(code)));
	}

	/// <summary>
	/// True exactly when decompressIt can unpack the code. Walks the LZF stream without building
	/// it, so garbage never throws or loops.
	/// </summary>
	public static bool checkValidityOfCompressedString(string code){
		if (code == null || code.Length == 0 || code.Length % 2 != 0){return false;}
		for (int i = 0; i < code.Length; i += 2){
			string first = code.Substring(i, 1);
			string second = code.Substring(i + 1, 1);
			int high = StringByte.stringToInt(first);
			int low = StringByte.stringToInt(second);
			if (StringByte.intToString(high) != first || StringByte.intToString(low) != second){return false;}
			if (high*32 + low > 255){return false;}
		}
		byte[] stream = StringByte.fullConversionToByte(code);
		int at = 0;
		int produced = 0;
		while (at < stream.Length){
			int control = stream[at++];
			if (control < 32){
				if (at + control + 1 > stream.Length){return false;}
				at += control + 1;
				produced += control + 1;
				continue;
			}
			int length = control >> 5;
			if (length == 7){
				if (at >= stream.Length){return false;}
				length += stream[at++];
			}
			if (at >= stream.Length){return false;}
			int offset = ((control & 31) << 8 | stream[at++]) + 1;
			if (offset > produced){return false;}
			produced += length + 2;
		}
		return produced > 0;
	}

	/// <summary>
	/// True when the text has the four ':' fields and its DATA holds exactly 252 known tile chars,
	/// plus, after an optional "D", exactly 300 STM chars of 0 and 1. A level without a player passes.
	/// </summary>
	public static bool checkValidityOfDecompressedString(string text){
		if (text == null || text.Split(':').Length < 4){return false;}
		return readData(dataOf(text), new int[boardSize], new int[boardSize]);
	}

	// ----- reading a decompressed text

	public static string fetchTitleFromFullString(string text){
		return headerField(text, 0);
	}

	/// <summary>
	/// The whole ';' list: entry 0 is the level hint, entry k the text of the k-th sign tile.
	/// </summary>
	public static string fetchHintFromFullString(string text){
		return headerField(text, 1);
	}

	public static string fetchAuthorFromFullString(string text){
		return headerField(text, 2);
	}

	/// <summary>
	/// Never null. Unstored border cells are wall; a malformed DATA fills only what it reads.
	/// </summary>
	public static int[] fetchArrayFromFullString(string text){
		int[] tiles = new int[boardSize];
		readData(dataOf(text), tiles, new int[boardSize]);
		return tiles;
	}

	/// <summary>
	/// Never null; all zeros when there is no "D" part.
	/// </summary>
	public static int[] fetchArrayFromFullStringSTM(string text){
		int[] stm = new int[boardSize];
		readData(dataOf(text), new int[boardSize], stm);
		return stm;
	}

	// ----- the user's and the server's levels

	public static string fetchTitleMade(int whichLev, bool isServer){
		LevelSetup level = made(whichLev, isServer);
		return level == null ? string.Empty : level.title;
	}

	/// <summary>
	/// The level's own array, not a copy. Null for an index out of range.
	/// </summary>
	public static int[] fetchLevelMade(int whichLev, bool isServer){
		LevelSetup level = made(whichLev, isServer);
		return level == null ? null : level.levelTiles;
	}

	public static int[] fetchSTMMade(int whichLev, bool isServer){
		LevelSetup level = made(whichLev, isServer);
		return level == null ? null : level.levelTilesSTM;
	}

	/// <summary>
	/// Always the whole ';' list, whatever whichHint is: LevelMaker.fetchHint picks the entry.
	/// </summary>
	public static string fetchHintMade(int whichLev, bool isServer, int whichHint){
		LevelSetup level = made(whichLev, isServer);
		return level == null ? string.Empty : level.hint;
	}

	/// <summary>
	/// The author set on the level, else the author field of its text (addLevelFromString does not
	/// set author, so reloaded levels keep theirs this way).
	/// </summary>
	public static string fetchAuthorMade(int whichLev, bool isServer){
		LevelSetup level = made(whichLev, isServer);
		if (level == null){return string.Empty;}
		return level.author;
	}

	// ----- blanks

	/// <summary>
	/// Wall on the ring (x = 0, x = 19, y = 0, y = 14), blank inside.
	/// </summary>
	public static int[] makeBlank(){
		int[] tiles = new int[boardSize];
		for (int i = 0; i < boardSize; i++){
			int x = i % 20;
			int y = i / 20;
			if (x == 0 || x == 19 || y == 0 || y == 14){tiles[i] = 1;}
		}
		return tiles;
	}

	/// <summary>
	/// The DATA field of makeBlank(): "0(233(1(17(".
	/// </summary>
	public static string makeBlankS(){
		return tilesToData(makeBlank());
	}

	public static int[] makeBlankSTM(){
		return new int[boardSize];
	}

	// ----- writing

	public static string writeLev(string title, string hint, int[] lev, string author, int[] stm){
		StringBuilder text = new StringBuilder();
		text.Append(title ?? string.Empty).Append(':');
		text.Append(hint ?? string.Empty).Append(':');
		text.Append(author ?? string.Empty).Append(':');
		text.Append(tilesToData(lev));
		bool anySTM = false;
		if (stm != null){
			for (int i = 0; i < stm.Length; i++){
				if (stm[i] != 0){anySTM = true;}
			}
		}
		if (anySTM){
			text.Append('D');
			for (int i = 0; i < boardSize; i++){
				text.Append(i < stm.Length && stm[i] != 0 ? '1' : '0');
			}
		}
		return text.ToString();
	}

	// ----- helpers

	static LevelSetup made(int whichLev, bool isServer){
		if (lm == null){return null;}
		var list = isServer ? lm.serverMadeLevels : lm.userMadeLevels;
		if (list == null || whichLev < 0 || whichLev >= list.Count){return null;}
		return list[whichLev];
	}

	// Title, hint and author are fields 0, 1 and 2; the last field is always DATA, never a header.
	static string headerField(string text, int which){
		if (text == null){return string.Empty;}
		string[] fields = text.Split(':');
		return which < fields.Length - 1 ? fields[which] : string.Empty;
	}

	static string dataOf(string text){
		if (text == null){return string.Empty;}
		return text.Substring(text.LastIndexOf(':') + 1);
	}

	static int storedToBoard(int cell){
		return (cell / 18 + 1) * 20 + cell % 18 + 1;
	}

	/// <summary>
	/// Fills tiles (border walls, then cells as read) and stm; stops at the first fault and
	/// returns whether DATA was well formed.
	/// </summary>
	static bool readData(string data, int[] tiles, int[] stm){
		for (int i = 0; i < boardSize; i++){
			int x = i % 20;
			if (x == 0 || x == 19 || i < 20){tiles[i] = 1;}
		}
		int split = data.IndexOf('D');
		string runs = split < 0 ? data : data.Substring(0, split);
		int cells = 0;
		int at = 0;
		while (at < runs.Length){
			int value = tileValue(runs[at++]);
			if (value < 0){return false;}
			int count = 1;
			if (at < runs.Length && runs[at] == '('){
				int close = runs.IndexOf('(', at + 1);
				// At most 3 digits: no run is longer than 252 cells.
				if (close < 0 || close == at + 1 || close - at - 1 > 3){return false;}
				int extra = 0;
				for (int k = at + 1; k < close; k++){
					if (runs[k] < '0' || runs[k] > '9'){return false;}
					extra = extra*10 + (runs[k] - '0');
				}
				count = extra + 1;
				at = close + 1;
			}
			if (cells + count > storedCells){return false;}
			for (int k = 0; k < count; k++){
				tiles[storedToBoard(cells++)] = value;
			}
		}
		if (cells != storedCells){return false;}
		if (split < 0){return true;}
		string track = data.Substring(split + 1);
		if (track.Length != boardSize){return false;}
		for (int i = 0; i < boardSize; i++){
			if (track[i] == '1'){stm[i] = 1;}
			else if (track[i] != '0'){return false;}
		}
		return true;
	}

	// Runs of 5 or more are written "X(n(" with n the extra copies; shorter runs are written out.
	static string tilesToData(int[] lev){
		StringBuilder data = new StringBuilder();
		int cell = 0;
		while (cell < storedCells){
			int value = lev[storedToBoard(cell)];
			int run = 1;
			while (cell + run < storedCells && lev[storedToBoard(cell + run)] == value){run++;}
			char c = tileChar(value);
			if (run >= 5){
				data.Append(c).Append('(').Append(run - 1).Append('(');
			} else {
				data.Append(c, run);
			}
			cell += run;
		}
		return data.ToString();
	}

	// -1 for a char that is no tile.
	static int tileValue(char c){
		if (c >= '0' && c <= '9'){return c - '0';}
		int index = tileChars.IndexOf(c);
		if (index >= 0){return tileValues[index];}
		return System.Array.IndexOf(literalValues, (int)c) >= 0 ? c : -1;
	}

	// Values without a char are written as blank.
	static char tileChar(int value){
		if (value >= 0 && value <= 9){return (char)('0' + value);}
		int index = System.Array.IndexOf(tileValues, value);
		if (index >= 0){return tileChars[index];}
		return System.Array.IndexOf(literalValues, value) >= 0 ? (char)value : '0';
	}
}
