/*
 * Keeps three sets of levels and hands them out by a category code and level index: the built-in
 * ones from LevelData, the player's own editor levels saved on the device, and levels received
 * from a server. setLevels must run first, because it creates the working currentLevel, points
 * LevelParsing.lm back at this instance and loads both saved lists from PlayerPrefs. Each public
 * fetch method then branches the same way: category 100 reads the editor list, 200 the server list
 * (mostly through LevelParsing) and anything else the built-in table, where indices out of range
 * get a blank or empty result. Edits go to currentLevel or to list entries, and they are written
 * back to PlayerPrefs only when saveWhatsMade or saveWhatsBeaten is called.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

/*
 * USE:
 * -- call levelMaker.setLevels(gameLooperManager)
 * 
 * Then either
 * -- call levelMaker.getLevel(whichLevel) and other functions with the number or
 * -- call levelMaker.levelMadeX(), super easy for us
 * 
 * It handles pairings of whichLevel to level,
 * and splitting 'made' levels from regular levels
 */
public class LevelMaker:ScriptableObject
{

    /// <summary>
    /// Set by setLevels; writeLevel later reads the editor screen through it, so setLevels must
    /// have run before that.
    /// </summary>
    public GameLoop gl;

    /// <summary>
    /// Parsed from the comma-joined compressed strings under savedLevelsKey and written back in the
    /// same form by saveWhatsMade.
    /// </summary>
    public List<LevelSetup> userMadeLevels;//for editor

    /// <summary>
    /// Titles of server levels already beaten, kept unique by beatThisServerLevel and stored joined
    /// with '}'.
    /// </summary>
    private List<string> beatenServerLevels;//user side
    /// <summary>
    /// Paired by index with serverDifficulty; putLevelMadeText and putLevelDifficulty fill both
    /// lists.
    /// </summary>
    public List<LevelSetup> serverMadeLevels;//server side

    /// <summary>
    /// Filled through putLevelDifficulty; fetchListOfDifficulties falls back to 1 for any index
    /// past its end.
    /// </summary>
    private List<int> serverDifficulty;

    // ----- key for saving/loading

    private string savedLevelsKey = "ThisIsUserLevels1010100010101010";
    /// <summary>
    /// PlayerPrefs key for the '}'-joined beaten list; savedLevelsKey above holds the editor
    /// levels.
    /// </summary>
    private string beatenLevelsKey = "ThisIsWhoIveBeaten";

    // ----- levels

    public LevelSetup currentLevel;


    // ----- setting level stuff

    public void setLevels(GameLoop theGL)
    {
        // Stored first so that later code, including the prevEditorPlayed assignment below, can
        // reach the menu through gl.
        gl = theGL;

        // A fresh empty LevelSetup, so that the get/set "Made" methods have an object to work on.
        buildCurrentLevelSetup();

        // Set before decompressIt and LevelData.setLevels run, so LevelParsing can reach this
        // instance's lists from here on.
        LevelParsing.lm = this;

        // Without a saved key the string stays empty and no editor levels load.
        string mappingsSaved = string.Empty;
        if (PlayerPrefs.HasKey(savedLevelsKey))
        {
            mappingsSaved = PlayerPrefs.GetString(savedLevelsKey);
        }

        // Splits on ',', the separator saveWhatsMade writes between compressed levels.
        string[] possLevels = mappingsSaved.Split(","[0]);

        // Rebuilt on every call, so calling setLevels again throws away unsaved editor changes.
        userMadeLevels = new List<LevelSetup>();

        // An empty string still splits into one empty piece; the length check stops that piece
        // from being parsed as a level.
        if (mappingsSaved.Length > 10)
        {
            int howMany = possLevels.Length;

            for (int i = 0; i < howMany; i++)
            {
                LevelSetup newLS = ScriptableObject.CreateInstance<LevelSetup>();
                // Each saved piece is decompressed before LevelSetup parses it.
                newLS.addLevelFromString(LevelParsing.decompressIt(possLevels[i]));
                userMadeLevels.Add(newLS);
            }

            // Points the menu at the last loaded editor level, e.g. three saved levels give index
            // 2.
            gl.menuC.flc.prevEditorPlayed = howMany - 1;
        }

        // Server levels are never read from PlayerPrefs; they start empty and are filled through
        // putLevelMadeText.
        serverMadeLevels = new List<LevelSetup>();
        serverDifficulty = new List<int>();
        beatenServerLevels = new List<string>();

        if (PlayerPrefs.HasKey(beatenLevelsKey))
        {
            string beatenLevels = PlayerPrefs.GetString(beatenLevelsKey);

            // An empty stored value still gives one empty-string entry in the list.
            string[] splitBeat = beatenLevels.Split('}');

            for (int i = 0; i < splitBeat.Length; i++)
            {
                beatenServerLevels.Add(splitBeat[i]);
            }
        }

        // Called last, after this instance is fully set up.
        LevelData.setLevels();

    }

    /// <summary>
    /// Returns the index of the first editor level whose decompressed text matches the decompressed
    /// input, or -1 if none matches; this lets a caller spot an imported level it already has.
    /// </summary>
    public int doIContainLevel(string incoming)
    {
        int howMany = userMadeLevels.Count;

        string decompressedIncoming = LevelParsing.decompressIt(incoming);

        for (int i = 0; i < howMany; i++)
        {
            if (decompressedIncoming == userMadeLevels[i].myDecompressedText)
            {
                return i;
            }
        }

        return -1;
    }


    // ------------ now for the 'made' levels

    public string getTitleMade()
    {
        return (currentLevel.title);
    }

    public string getAuthorMade()
    {
        return (currentLevel.author);
    }

    public string getHintMade()
    {
        return (currentLevel.hint);
    }

    public int[] getLevelMade()
    {
        return (currentLevel.levelTiles);
    }

    public int[] getSTMMade()
    {
        return (currentLevel.levelTilesSTM);
    }

    public LevelSetup getLevelSetupMade()
    {
        return (currentLevel);
    }







    //several useful methods for fetching particular levels
    #region FetchMethods



    public int[] fetchInfoMade(int startingPt, int howManyIncluded, bool isServer)
    {
        // Builds status codes for a page of slots starting at startingPt: 2 is a beaten server
        // level, 1 an existing level or an open slot, and 0 an unused slot.
        int sizeList = userMadeLevels.Count;
        if(isServer)
        {
            sizeList = serverMadeLevels.Count;
        }
        int numLevels = howManyIncluded;
        int[] returnArr = new int[numLevels];
        bool firstBlank = true;
        for (int i = 0; i < returnArr.Length; i++)
        {
            if (i + startingPt < sizeList)
            {
                if (isServer)
                {
                    // Beaten status is matched by title, so two server levels with the same title
                    // share one status.
                    if (haveIBeatenThisServerLevel(LevelParsing.fetchTitleMade(startingPt + i, isServer)))
                    {
                        returnArr[i] = 2;
                    }
                    else
                    {
                        returnArr[i] = 1;
                    }
                }
                else
                {
                    returnArr[i] = 1;
                }
            }
            else
            {
                // In the editor list only the first slot past the end is marked 1, the place for a
                // new level. For example, 2 levels with startingPt 0 and 4 slots give [1,1,1,0].
                // On the server side every slot past the end is marked 1.
                if (firstBlank && !isServer)
                {
                    returnArr[i] = 1;
                    firstBlank = false;
                }
                else if (isServer)
                {
                    returnArr[i] = 1;
                }
                else
                {
                    returnArr[i] = 0;
                }
            }//previously made levels
        }

        return returnArr;
    }


    /// <summary>
    /// Titles for a page of slots, with string.Empty for positions past the end of the chosen list.
    /// </summary>
    public string[] fetchListOfTitlesMade(int startingPt, int howManyIncluded, bool isServer)
    {
        int sizeList = userMadeLevels.Count;
        if (isServer)
        {
            sizeList = serverMadeLevels.Count;
        }
        int numLevels = howManyIncluded;
        string[] returnArr = new string[numLevels];
        for (int i = 0; i < returnArr.Length; i++)
        {
            if (i + startingPt < sizeList)
            {
                returnArr[i] = LevelParsing.fetchTitleMade(startingPt + i, isServer);
            }
            else
            {
                returnArr[i] = string.Empty;
            }
        }

        return returnArr;
    }

    /// <summary>
    /// Difficulties for a page of server slots; positions without a stored value get 1.
    /// </summary>
    public int[] fetchListOfDifficulties(int startingPt, int howManyIncluded)
    {
        int numLevels = howManyIncluded;
        int[] returnArr = new int[numLevels];
        for (int i = 0; i < returnArr.Length; i++)
        {
            if (i + startingPt < serverDifficulty.Count)
            {
                returnArr[i] = serverDifficulty[startingPt + i];
            }
            else
            {
                returnArr[i] = 1;
            }
        }

        return returnArr;
    }



    /// <summary>
    /// Category 100 means the player's editor levels.
    /// </summary>
    private static bool isEditor(int whichCat)
    {
        return (whichCat == 100);
    }

    /// <summary>
    /// Category 200 means server levels.
    /// </summary>
    private static bool isServer(int whichCat)
    {
        return (whichCat == 200);
    }

    /// <summary>
    /// True when whichLev lies outside [0, round length). An unknown category has round length 0,
    /// so any level index is out of range for it.
    /// </summary>
    private static bool pastExtremes(int whichCat, int whichLev)
    {
        int levLength = fetchRoundLength(whichCat);
        if (whichLev >= levLength || whichLev < 0)
        {
            return true;
        }
        return false;
    }


    //conversion stuff
    public static int levAndCatToNum(int whichCat, int whichLev, bool isChall)
    {
        // Sets the shared LevelData.isChallenge flag only for this call and then puts back its old
        // value, so the caller's mode does not change.
        bool wasThere = LevelData.isChallenge;
        LevelData.isChallenge = isChall;
        int returnInt = levAndCatToNum(whichCat, whichLev);
        LevelData.isChallenge = wasThere;
        return returnInt;
    }


    /// <summary>
    /// Turns a category and level into a 1-based overall number. Editor and server levels just give
    /// whichLev + 1. Built-in levels add up the lengths of the categories before them; with
    /// category lengths [3,4], category 1 level 1 gives 3 + 1 + 1 = 5.
    /// </summary>
    public static int levAndCatToNum(int whichCat, int whichLev)
    {
        if (whichCat >= 100)
        {
            return whichLev + 1;
        }
        else
        {
            int base10 = 0;
            for (int i = 0; i < whichCat; i++)
            {
                base10 += fetchRoundLength(i);
            }
            return base10 + whichLev + 1;
        }
    }

    /// <summary>
    /// Reverses levAndCatToNum for built-in levels. 0, or a number past the last category, gives
    /// {-1,-1}. With lengths [3,4], 5 becomes 4; subtracting 3 and then 4 leaves -3 with nextCat 2,
    /// then nextCat goes back to 1 and 4 is added back to give 1, so the result is {1,1}.
    /// </summary>
    public static int[] numToLevAndCat(int whichNum)
    {
        if (whichNum == 0)
        {
            return new int[2] { -1, -1 };
        }
        else
        {
            whichNum--;

            int nextCat = 0;

            while (whichNum >= 0)
            {
                if (nextCat >= (LevelData.LevelSetupList().Count))
                {
                    return new int[2] { -1, -1 };//aka bad
                }

                whichNum -= fetchRoundLength(nextCat);
                nextCat++;
            }
            // The loop has already gone one step past the category that holds the number, so this
            // step and the addition below go back one category.
            nextCat--;

            whichNum += fetchRoundLength(nextCat);

            return new int[2] { nextCat, whichNum };
        }
    }

    /// <summary>
    /// Same save-and-restore of LevelData.isChallenge as the levAndCatToNum overload.
    /// </summary>
    public static int fetchRoundLength(int whichCat, bool isChall)
    {
        bool wasChall = LevelData.isChallenge;
        LevelData.isChallenge = isChall;
        int returnInt = fetchRoundLength(whichCat);
        LevelData.isChallenge = wasChall;
        return returnInt;
    }

    public static int fetchRoundLength(int whichCat)
    {
        // Invalid categories count as empty, not an error; pastExtremes relies on this.
        if (whichCat >= LevelData.LevelSetupList().Count || whichCat < 0)
        {
            return 0;
        }
        return LevelData.LevelSetupList()[whichCat].Count;
    }

    /// <summary>
    /// Number of built-in categories under the requested mode; the shared flag is restored
    /// afterwards.
    /// </summary>
    public static int fetchNumberOfRounds(bool isChall)
    {
        bool wasChall = LevelData.isChallenge;
        LevelData.isChallenge = isChall;
        int returnInt = LevelData.LevelSetupList().Count;
        LevelData.isChallenge = wasChall;
        return returnInt;
    }






    //used for fetching your number of created maps (no getters here)
    public int howManyUserLevels()
    {
        return userMadeLevels.Count;
    }

    public int howManyServerLevels()
    {
        return serverMadeLevels.Count;
    }





    //the stuff you call - writes for levels and categories specified

    public LevelSetup fetchLevelSetup(int whichCat, int whichLev)
    {

        // Editor and server indices go straight into the lists with no bounds check, so a bad
        // index throws. Out-of-range built-in requests return null instead.
        if (isEditor(whichCat))
        {
            return userMadeLevels[whichLev];
        }
        else if (isServer(whichCat))
        {
            return serverMadeLevels[whichLev];
        }
        else
        {
            if (pastExtremes(whichCat, whichLev))
            {
                return null;
            }
            else
            {
                return LevelData.LevelSetupList()[whichCat][whichLev];
            }
        }
    }


    /// <summary>
    /// Out-of-range built-in requests get LevelParsing's blank tile array, not null.
    /// </summary>
    public int[] fetchLevel(int whichCat, int whichLev)
    {

        if (isEditor(whichCat))
        {
            return LevelParsing.fetchLevelMade(whichLev, false);
        }
        else if (isServer(whichCat))
        {
            return LevelParsing.fetchLevelMade(whichLev, true);
        }
        else
        {
            if (pastExtremes(whichCat, whichLev))
            {
                return LevelParsing.makeBlank();
            }
            else
            {
                return LevelData.LevelSetupList()[whichCat][whichLev].levelTiles;
            }
        }
    }

    /// <summary>
    /// Same routing as fetchLevel, but for the STM tile array.
    /// </summary>
    public int[] fetchSTM(int whichCat, int whichLev)
    {
        if (isEditor(whichCat))
        {
            return LevelParsing.fetchSTMMade(whichLev, false);
        }
        else if (isServer(whichCat))
        {
            return LevelParsing.fetchSTMMade(whichLev, true);
        }
        else
        {
            if (pastExtremes(whichCat, whichLev))
            {
                return LevelParsing.makeBlankSTM();
            }
            else
            {
                return LevelData.LevelSetupList()[whichCat][whichLev].levelTilesSTM;
            }
        }
    }

    /// <summary>
    /// Out-of-range built-in requests get string.Empty.
    /// </summary>
    public string fetchTitle(int whichCat, int whichLev)
    {

        if (isEditor(whichCat))
        {
            return LevelParsing.fetchTitleMade(whichLev, false);
        }
        else if (isServer(whichCat))
        {
            return LevelParsing.fetchTitleMade(whichLev, true);
        }
        else
        {
            if (pastExtremes(whichCat, whichLev))
            {
                return string.Empty;
            }
            else
            {
                return LevelData.LevelSetupList()[whichCat][whichLev].title;
            }
        }
    }

    /// <summary>
    /// Editor, server and out-of-range levels, and built-in levels whose text is "Blank.", all get
    /// a random filler line.
    /// </summary>
    public string fetchLearnedText(int whichCat, int whichLev)
    {
        if (isEditor(whichCat))
        {
            return randomFillerSOW();
        }
        else if (isServer(whichCat))
        {
            return randomFillerSOW();
        }
        else
        {
            if (pastExtremes(whichCat, whichLev))
            {
                return randomFillerSOW();
            }
            else
            {
                string learnedText = LevelData.LevelSetupList()[whichCat][whichLev].learnedText;
                if (learnedText == "Blank.")
                {
                    return randomFillerSOW();
                }
                return learnedText;
            }
        }
    }

    /// <summary>
    /// Built-in levels have no stored author. Only challenge mode category 8, levels 0 to 5,
    /// returns fixed credits; every other built-in request returns string.Empty.
    /// </summary>
    public string fetchAuthor(int whichCat, int whichLev)
    {
        if (isEditor(whichCat))
        {
            return LevelParsing.fetchAuthorMade(whichLev, false);
        }
        else if (isServer(whichCat))
        {
            return LevelParsing.fetchAuthorMade(whichLev, true);
        }
        else
        {
            if (whichCat == 8 && LevelData.isChallenge)
            {
                switch (whichLev)
                {
                    case 0:
                        return "_Q_";
                    case 1:
                        return "GizmoFox";
                    case 2:
                        return "Bram";
                    case 3:
                        return "A Random Player";
                    case 4:
                        return "Cornelius";
                    case 5:
                        return "A Random Player";
                    default:
                        break;
                }
            }

            if (pastExtremes(whichCat, whichLev))
            {
                return string.Empty;
            }
            else
            {
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Hints are one ';'-separated string. whichHint -1 returns all of it, and any other index
    /// picks one piece. For example "a;b" gives "b" for 1 and string.Empty for 2.
    /// </summary>
    public string fetchHint(int whichCat, int whichLev, int whichHint)
    {
        string useHintList = string.Empty;

        if (isEditor(whichCat))
        {
            useHintList = LevelParsing.fetchHintMade(whichLev, false, whichHint);
        }
        else if (isServer(whichCat))
        {
            useHintList = LevelParsing.fetchHintMade(whichLev, true, whichHint);
        }
        else
        {
            // useHintList stays empty, so the split below gives one empty piece, and the method
            // returns string.Empty for hint 0 or any other index.
            if (pastExtremes(whichCat, whichLev))
            {
                //do nothing
            }
            else
            {
                useHintList = LevelData.LevelSetupList()[whichCat][whichLev].hint;
            }
        }

        if (whichHint == -1)
        {
            return useHintList;
        }
        else
        {
            string[] splitHints = useHintList.Split(';');

            if (whichHint >= splitHints.Length)
            {
                return string.Empty;
            }

            return splitHints[whichHint];
        }

    }




    #endregion FetchMethods

    // ----- actually editing levels

    #region editMethods
    public void setTitleMade(string newTitle)
    {
        // These setters change currentLevel in place and save nothing; rewriteMadeLevel or a save
        // call is needed to keep the change.
        currentLevel.title = newTitle;
    }

    public void setAuthorMade(string newAuthor)
    {
        currentLevel.author = newAuthor;
    }

    public void setHintMade(string newHint)
    {
        currentLevel.hint = newHint;
    }

    /// <summary>
    /// Replaces the working object itself rather than copying fields, so later setters change the
    /// LevelSetup that was passed in.
    /// </summary>
    public void setLevelSetupMade(LevelSetup theLS)
    {
        currentLevel = theLS;
    }

    private void buildCurrentLevelSetup()
    {
        // Creates the empty working level used by the get/set "Made" methods.
        currentLevel = ScriptableObject.CreateInstance<LevelSetup>();
    }

    public void setLevelMade(int[] newLevel)
    {
        Debug.Log("2");
        currentLevel.levelTiles = newLevel;
    }

    public void setSTMMade(int[] newSTM)
    {
        Debug.Log("1");
        currentLevel.levelTilesSTM = newSTM;
    }


    //saving to phone stuff

    public void saveWhatsMade()
    {
        // Writes the reverse of what setLevels reads: each level's decompressed text is compressed
        // again and the results are joined with ','. An empty list stores an empty string.
        string mappingsSaved = string.Empty;

        int howMany = userMadeLevels.Count;

        //compress
        for (int i = 0; i < howMany; i++)
        {
            mappingsSaved += LevelParsing.compressIt(userMadeLevels[i].myDecompressedText);

            if (i != (userMadeLevels.Count - 1))
            {
                mappingsSaved += ",";
            }
        }

        PlayerPrefs.SetString(savedLevelsKey, mappingsSaved);
    }


    public void saveWhatsBeaten()
    {
        // Joins the beaten titles with '}' to match the split in setLevels.
        string beat = string.Empty;

        int howMany = beatenServerLevels.Count;

        for (int i = 0; i < howMany; i++)
        {
            beat += beatenServerLevels[i];

            if(i != (beatenServerLevels.Count - 1))
            {
                beat += "}";
            }
        }

        PlayerPrefs.SetString(beatenLevelsKey, beat);
    }


    /// <summary>
    /// New levels get a random title and LevelParsing's blank layout joined by ":::". They are
    /// appended in memory only and kept on the device once saveWhatsMade runs.
    /// </summary>
    public void addBlank()
    {
        LevelSetup newLS = ScriptableObject.CreateInstance<LevelSetup>();
        newLS.addLevelFromString(randomTitle() + ":::" + LevelParsing.makeBlankS());
        userMadeLevels.Add(newLS);
    }

    /// <summary>
    /// Records currentLevel.title, not an index, so currentLevel must hold the server level that
    /// was just played. Titles already in the list are ignored; new ones are saved at once.
    /// </summary>
    public void beatThisServerLevel()
    {
        int howMany = beatenServerLevels.Count;

        for (int i = 0; i < howMany; i++)
        {
            if(beatenServerLevels[i] == currentLevel.title)
            {
                return;
            }
        }

        beatenServerLevels.Add(currentLevel.title);
        saveWhatsBeaten();
    }

    /// <summary>
    /// Linear search by exact title; an empty list gives false.
    /// </summary>
    public bool haveIBeatenThisServerLevel(string theS)
    {
        int howMany = beatenServerLevels.Count;

        for (int i = 0; i < howMany; i++)
        {
            if (beatenServerLevels[i] == theS)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Drops received server levels and their difficulties but keeps the beaten-title list, so
    /// beaten status carries over when the levels are loaded again.
    /// </summary>
    public void clearServerLevels()
    {
        serverMadeLevels = new List<LevelSetup>();
        serverDifficulty = new List<int>();
    }


    #endregion editMethods

    #region levelExporting

    /// <summary>
    /// Builds the tile array as comma-separated text, compresses it with CLZF2, converts the bytes
    /// with StringByte and logs the result.
    /// </summary>
    public void writeLevelOld(int whichCat, int whichLev)
    {

        int[] fetchLev = null;
        if (isEditor(whichCat))
        {
            fetchLev = LevelParsing.fetchLevelMade(whichLev, false);
        }
        else if (isServer(whichCat))
        {
            fetchLev = LevelParsing.fetchLevelMade(whichLev, true);
        }
        else
        {
            if (pastExtremes(whichCat, whichLev))
            {
                return;
            }
            else
            {
                fetchLev = LevelData.LevelSetupList()[whichCat][whichLev].levelTiles;
            }
        }

        if (fetchLev == null)
        {
            return;
        }

        string toConvert = string.Empty;
        string forCode = "new int[]{";
        for (int i = 0; i < (fetchLev.Length - 1); i++)
        {
            toConvert += fetchLev[i] + ",";
        }

        toConvert += fetchLev[299];

        forCode += toConvert + "}";


        byte[] byteConvert = Encoding.UTF8.GetBytes(toConvert);
        byte[] clzfIt = CLZF2.Compress(byteConvert);

        string toPrint = StringByte.fullConversion(clzfIt);

        Debug.Log(toPrint);
    }

    /// <summary>
    /// Exports a whole level (title, hint, tiles, author, STM) through LevelParsing.writeLev,
    /// compresses it with CLZF2, converts it with StringByte and logs the string.
    /// </summary>
    public void writeLevel(int whichCat, int whichLev)
    {
        int[] fetchLev = null;
        int[] fetchSTM = null;

        if (isEditor(whichCat))
        {
            fetchLev = LevelParsing.fetchLevelMade(whichLev, false);
            fetchSTM = LevelParsing.fetchSTMMade(whichLev, false);
        }
        else if (isServer(whichCat))
        {
            fetchLev = LevelParsing.fetchLevelMade(whichLev, true);
            fetchSTM = LevelParsing.fetchSTMMade(whichLev, true);
        }
        else
        {
            if (pastExtremes(whichCat, whichLev))
            {
                return;
            }
            else
            {
                fetchLev = LevelData.LevelSetupList()[whichCat][whichLev].levelTiles;
                fetchSTM = LevelData.LevelSetupList()[whichCat][whichLev].levelTilesSTM;
            }
        }

        if (fetchLev == null)
        {
            return;
        }


        string encodeMe;
        // While the editor screen is open, its unsaved title, hint, map and author are used
        // instead of the stored ones. The STM array always comes from the stored level.
        if (!gl.menuC.editorScreen.gameObject.activeSelf)
            encodeMe = LevelParsing.writeLev(fetchTitle(whichCat, whichLev), fetchHint(whichCat, whichLev, -1), fetchLev, fetchAuthor(whichCat, whichLev), fetchSTM);
        else
            encodeMe = LevelParsing.writeLev(gl.menuC.editorScreen.getTitle(), gl.menuC.editorScreen.getHint(), gl.menuC.editorScreen.getMap(), gl.menuC.editorScreen.getAuthor(), fetchSTM);

        byte[] byteConvert = Encoding.UTF8.GetBytes(encodeMe);

        byte[] clzfIt = CLZF2.Compress(byteConvert);




        string toPrint = StringByte.fullConversion(clzfIt);

        Debug.Log(toPrint);
    }


    /// <summary>
    /// Removes the level in memory only; the saved copy changes once saveWhatsMade runs.
    /// </summary>
    public void deleteMadeLevel(int whichOne)
    {
        userMadeLevels.RemoveAt(whichOne);
    }

    /// <summary>
    /// Serializes currentLevel with writeLev and parses the text back into the chosen editor slot,
    /// so the slot gets its own parsed data.
    /// </summary>
    public void rewriteMadeLevel(int whichLev)
    {
        userMadeLevels[whichLev].addLevelFromString(LevelParsing.writeLev(currentLevel.title, currentLevel.hint, currentLevel.levelTiles, currentLevel.author, currentLevel.levelTilesSTM));
    }


    /// <summary>
    /// Returns the stored decompressed text; a bad index throws.
    /// </summary>
    public string writeLevelMade(int whichLev, bool isServer)
    {

        if (isServer)
        {
            return serverMadeLevels[whichLev].myDecompressedText;
        }
        else
        {
            return userMadeLevels[whichLev].myDecompressedText;
        }
    }



    /// <summary>
    /// Updates the slot when whichLev exists and otherwise appends at the end, whatever whichLev
    /// is. Only server levels take an author override, and only when withAuthor is non-empty.
    /// </summary>
    public void putLevelMadeText(int whichLev, string toWhat, bool serverSide, string withAuthor)
    {
        if (serverSide)
        {
            if (whichLev < serverMadeLevels.Count)
            {
                serverMadeLevels[whichLev].addLevelFromString(toWhat);

                if (withAuthor != null && withAuthor != string.Empty)
                {
                    serverMadeLevels[whichLev].author = withAuthor;
                }
            }
            else
            {
                LevelSetup newLS = ScriptableObject.CreateInstance<LevelSetup>();
                newLS.addLevelFromString(toWhat);

                if (withAuthor != null && withAuthor != string.Empty)
                {
                    newLS.author = withAuthor;
                }

                serverMadeLevels.Add(newLS);
            }
        }
        else
        {
            if (whichLev < userMadeLevels.Count)
            {
                userMadeLevels[whichLev].addLevelFromString(toWhat);
            }
            else
            {
                LevelSetup newLS = ScriptableObject.CreateInstance<LevelSetup>();
                newLS.addLevelFromString(toWhat);
                userMadeLevels.Add(newLS);
            }
        }

    }

    /// <summary>
    /// Uses the same update-or-append rule, so with two difficulties stored, whichLev 5 lands at
    /// index 2. Calls must come in index order to stay paired with serverMadeLevels.
    /// </summary>
    public void putLevelDifficulty(int whichLev, int toWhat)
    {
        if(whichLev < serverDifficulty.Count)
        {
            serverDifficulty[whichLev] = toWhat;
        }
        else
        {
            serverDifficulty.Add(toWhat);
        }
    }

    #endregion levelExporting


    #region sillynessandnames

    public string randomFillerSOW()
    {

        string[] stuffToSay = new string[5];
        stuffToSay[0] = "Like this level?  Make your own - and challenge your friends!";
        stuffToSay[1] = "It's easy to make your own level. Beating it is another story entirely...";
        stuffToSay[2] = "Found or made a particularly cool level?  Share it in the EvnoRex Forums";
        stuffToSay[3] = "Well, that was easy, wasn't it?";
        stuffToSay[4] = "You can make and share as many levels as you want";

        // The integer Random.Range excludes its upper bound, so this picks one of indices 0 to 4.
        return stuffToSay[Random.Range(0, stuffToSay.Length)];
    }

    /// <summary>
    /// Joins one of 36 adjectives and one of 26 nouns with a space, giving a title for new blank
    /// editor levels.
    /// </summary>
    private string randomTitle()
    {
        string[] possAdj = new string[36];
        possAdj[0] = "Bold";
        possAdj[1] = "Charged";
        possAdj[2] = "Tiny";
        possAdj[3] = "Blue";
        possAdj[4] = "Hip";
        possAdj[5] = "Square";
        possAdj[6] = "Mad";
        possAdj[7] = "Fresh";
        possAdj[8] = "Rad";
        possAdj[9] = "Nano";
        possAdj[10] = "Laser";
        possAdj[11] = "Pew-Pew";
        possAdj[12] = "Hands-On";
        possAdj[13] = "Micro";
        possAdj[14] = "Tunneling";
        possAdj[15] = "Chemical";
        possAdj[16] = "Green";
        possAdj[17] = "Simple";
        possAdj[18] = "Bram's";
        possAdj[19] = "Positive";
        possAdj[20] = "Negative";
        possAdj[21] = "Muonic";
        possAdj[22] = "Yara's";
        possAdj[23] = "Otto's";
        possAdj[24] = "Felix's";
        possAdj[25] = "Hugo's";
        possAdj[26] = "Scientific";
        possAdj[27] = "Sci";
        possAdj[28] = "Ivo's";
        possAdj[29] = "Milo's";
        possAdj[30] = "Nora's";
        possAdj[31] = "Zany";
        possAdj[32] = "Entangled";
        possAdj[33] = "Scanning";
        possAdj[34] = "Brownian";
        possAdj[35] = "The";

        string[] possNoun = new string[26];
        possNoun[0] = "Room";
        possNoun[1] = "Atom";
        possNoun[2] = "Lab";
        possNoun[3] = "Electron";
        possNoun[4] = "Proton";
        possNoun[5] = "Chemist";
        possNoun[6] = "Skills";
        possNoun[7] = "Journey";
        possNoun[8] = "Level";
        possNoun[9] = "Creation";
        possNoun[10] = "Style";
        possNoun[11] = "Force";
        possNoun[12] = "Scope";
        possNoun[13] = "Castle";
        possNoun[14] = "Path";
        possNoun[15] = "Base";
        possNoun[16] = "Particle";
        possNoun[17] = "Voltage";
        possNoun[18] = "Laser";
        possNoun[19] = "Game";
        possNoun[20] = "Quiz";
        possNoun[21] = "Dot Diagram";
        possNoun[22] = "Anger";
        possNoun[23] = "Tears";
        possNoun[24] = "Blues";
        // With this empty noun the title is just the adjective followed by a trailing space.
        possNoun[25] = string.Empty;
        return possAdj[Random.Range(0, possAdj.Length)] + " " + possNoun[Random.Range(0, possNoun.Length)];

    }

    #endregion sillynessandnames
}
