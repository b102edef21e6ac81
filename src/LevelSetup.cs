using UnityEngine;

public class LevelSetup : ScriptableObject {

	public int[] levelTiles;
	public int[] levelTilesSTM;
	public string title;
	public string hint;

	public string learnedText = "BLANK.";

	public string author = string.Empty;

	//A string that the server sends that (next) will be made into a string.
	public string myDecompressedText;

	public Color[] thumbnail;//Useful so you can save a copy of what this thing looks like.

	/// <summary>
	/// All fields come from the one incoming string, and the thumbnail is built from the parsed
	/// tiles. That means levelTiles must be set before DrawThumb.cacheIt runs.
	/// </summary>
	public void addLevelFromString(string incoming){
		myDecompressedText = incoming;
		title = LevelParsing.fetchTitleFromFullString(incoming);
		hint = LevelParsing.fetchHintFromFullString(incoming);
		author = LevelParsing.fetchAuthorFromFullString(incoming);
		levelTiles = LevelParsing.fetchArrayFromFullString(incoming);
		levelTilesSTM = LevelParsing.fetchArrayFromFullStringSTM(incoming);		thumbnail = DrawThumb.cacheIt(levelTiles);
	}

	public void setLearnedText(string learnedT){
		learnedText = learnedT;
	}
}
