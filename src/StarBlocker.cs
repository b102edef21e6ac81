/*
 * A blocking tile that clears after at least its required number of one molecule kind has been
 * present continuously for more than 1.5 seconds. setType maps tile codes 300 to 327 onto one kind
 * and a required count of 1 to 4, sets the label sprite, and restores the blocking look. Callers
 * pass the current count of every kind to checkAgainst. A match starts the circular progress
 * display, and FixedUpdate then accumulates the matched time. Once that time passes 1.5 s,
 * isStillHere turns false and FixedUpdate calls the group's oneCleared on each following step
 * while blockingPart stays active. checkSides hides the edges that face neighbours in the same
 * group.
 */
using UnityEngine;

public class StarBlocker : MonoBehaviour
{
    private int myTileTypeInt;

    /// <summary>
    /// For the codes setType handles, exactly one of these seven is nonzero and holds the required
    /// count for the tile's kind. Every other code leaves all seven at zero.
    /// </summary>
    private int needs_h;
    private int needs_h2;
    private int needs_o;
    private int needs_o2;
    private int needs_ho;
    private int needs_h2o;
    private int needs_he;

    public GameObject blockingPart;
    public GameObject goalPart;
    public SpriteRenderer textSprite;
    public Sprite sprite_h;
    public Sprite sprite_h2;
    public Sprite sprite_o;
    public Sprite sprite_o2;
    public Sprite sprite_ho;
    public Sprite sprite_h2o;
    public Sprite sprite_he;

    public CircularProgress myCP;
    /// <summary>
    /// Seconds of continuous matching, added up in FixedUpdate while matchedMoment is true.
    /// </summary>
    private float timeMatched;
    /// <summary>
    /// True while the most recent checkAgainst call matched. Only checkAgainst, setType and resetMe
    /// change it.
    /// </summary>
    private bool matchedMoment;
    public int atX;
    public int atY;
    /// <summary>
    /// Goes false once the matched time exceeds 1.5 s. A later mismatch or resetMe sets it back to
    /// true.
    /// </summary>
    public bool isStillHere = true;

    public MoleculeType myType;

    public StarBlockerGroup myGroup;

    //sides:
    public GameObject rightBlocker;
    public GameObject leftBlocker;
    public GameObject topBlocker;
    public GameObject bottomBlocker;

    /// <summary>
    /// Starts with all four edges shown, then hides each edge that has a group member exactly one
    /// cell away in that direction, with atY + 1 taken as top. The list includes this blocker
    /// itself, which never matches an offset of one, and myGroup must already be set.
    /// </summary>
    public void checkSides()
    {
        rightBlocker.SetActive(true);
        leftBlocker.SetActive(true);
        topBlocker.SetActive(true);
        bottomBlocker.SetActive(true);
        for (int i = 0; i < myGroup.sbList.Count; i++)
        {
            int newX = myGroup.sbList[i].atX;
            int newY = myGroup.sbList[i].atY;
            if (newY == atY)
            {
                if (newX == atX + 1)
                {
                    rightBlocker.SetActive(false);
                }
                if (newX == atX - 1)
                {
                    leftBlocker.SetActive(false);
                }
            }
            if (newX == atX)
            {
                if (newY == atY + 1)
                {
                    topBlocker.SetActive(false);
                }
                if (newY == atY - 1)
                {
                    bottomBlocker.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Replaces the required count while keeping the molecule kind. Passing 0 or less removes the
    /// requirement for good: later calls then find no positive count to change, and doesItMatch
    /// matches any counts.
    /// </summary>
    public void setVal(int toWhat)
    {
        if (needs_h > 0)
        {
            needs_h = toWhat;
        }
        if (needs_h2 > 0)
        {
            needs_h2 = toWhat;
        }
        if (needs_o > 0)
        {
            needs_o = toWhat;
        }
        if (needs_o2 > 0)
        {
            needs_o2 = toWhat;
        }
        if (needs_ho > 0)
        {
            needs_ho = toWhat;
        }
        if (needs_h2o > 0)
        {
            needs_h2o = toWhat;
        }
        if (needs_he > 0)
        {
            needs_he = toWhat;
        }
        checkSides();
    }

    /// <summary>
    /// Does nothing once blockingPart is inactive. A failed match resets the timer to zero and sets
    /// isStillHere back to true, so the 1.5 seconds must be continuous.
    /// </summary>
    public void checkAgainst(int hCount, int h2Count, int oCount, int o2Count, int hoCount, int h2oCount, int heCount)
    {
        if (!blockingPart.activeSelf)
        {
            return;
        }
        bool isCorrect = doesItMatch(hCount, h2Count, oCount, o2Count, hoCount, h2oCount, heCount);
        if (isCorrect)
        {
            matchedMoment = true;
            myCP.runIt();
        }
        else
        {
            matchedMoment = false;
            timeMatched = 0;
            isStillHere = true;
            myCP.stopIt();
        }
    }

    void FixedUpdate()
    {
        // Time keeps accumulating between checkAgainst calls for as long as the last call matched.
        // With a 0.02 s step, crossing 1.5 s takes about 76 steps.
        if ((matchedMoment) && (isStillHere))
        {
            timeMatched += Time.deltaTime;
            if (timeMatched > 1.5f)
            {
                isStillHere = false;
                // Returning on the step that crosses 1.5 s puts off the first oneCleared call
                // until the next step.
                return;
            }
        }
        if (blockingPart.activeSelf && !isStillHere)
        {
            myGroup.oneCleared();
        }
        



    }


    /// <summary>
    /// Checks only the first nonzero need, in the order h, h2, o, o2, ho, h2o, he. It passes when
    /// the matching count is at least that need, whatever the other counts are. For example,
    /// needs_o = 3 passes with oCount 3 or more. A tile with no need always passes.
    /// </summary>
    bool doesItMatch(int hCount, int h2Count, int oCount, int o2Count, int hoCount, int h2oCount, int heCount)
    {
        if (needs_h != 0)
        {
            if (needs_h > hCount)
            {
                return false;
            }
            return true;
        }
        if (needs_h2 != 0)
        {
            if (needs_h2 > h2Count)
            {
                return false;
            }
            return true;
        }
        if (needs_o != 0)
        {
            if (needs_o > oCount)
            {
                return false;
            }
            return true;
        }
        if (needs_o2 != 0)
        {
            if (needs_o2 > o2Count)
            {
                return false;
            }
            return true;
        }
        if (needs_ho != 0)
        {
            if (needs_ho > hoCount)
            {
                return false;
            }
            return true;
        }
        if (needs_h2o != 0)
        {
            if (needs_h2o > h2oCount)
            {
                return false;
            }
            return true;
        }
        if (needs_he != 0)
        {
            if (needs_he > heCount)
            {
                return false;
            }
            return true;
        }
        return true;
    }

    public void resetValues()
    {
        needs_h = 0;
        needs_h2 = 0;
        needs_o = 0;
        needs_o2 = 0;
        needs_ho = 0;
        needs_h2o = 0;
        needs_he = 0;
    }

    /// <summary>
    /// Codes come in blocks of four per kind, and the need is the code's position in its block plus
    /// one. For example, 310 is the third o code, so needs_o = 3. A code outside 300 to 327 leaves
    /// every need at zero, leaves myType unchanged, and sets no text sprite.
    /// </summary>
    public void setType(int tileType, LevelDrawing theLD, int aX, int aY)
    {

        atX = aX;
        atY = aY;

        // Shows the blocking look and clears matchedMoment. The accumulated timeMatched and
        // isStillHere are left as they were.
        goalPart.SetActive(false);
        blockingPart.SetActive(true);
        matchedMoment = false;


        resetValues();

        myTileTypeInt = tileType;
        if (myTileTypeInt == 300)
        {
            needs_h = 1;
            myType = MoleculeType.H;
        }
        if (myTileTypeInt == 301)
        {
            needs_h = 2;
            myType = MoleculeType.H;
        }
        if (myTileTypeInt == 302)
        {
            needs_h = 3;
            myType = MoleculeType.H;
        }
        if (myTileTypeInt == 303)
        {
            needs_h = 4;
            myType = MoleculeType.H;
        }

        if (myTileTypeInt == 304)
        {
            needs_h2 = 1;
            myType = MoleculeType.H2;
        }
        if (myTileTypeInt == 305)
        {
            needs_h2 = 2;
            myType = MoleculeType.H2;
        }
        if (myTileTypeInt == 306)
        {
            needs_h2 = 3;
            myType = MoleculeType.H2;
        }
        if (myTileTypeInt == 307)
        {
            needs_h2 = 4;
            myType = MoleculeType.H2;
        }

        if (myTileTypeInt == 308)
        {
            needs_o = 1;
            myType = MoleculeType.O;
        }
        if (myTileTypeInt == 309)
        {
            needs_o = 2;
            myType = MoleculeType.O;
        }
        if (myTileTypeInt == 310)
        {
            needs_o = 3;
            myType = MoleculeType.O;
        }
        if (myTileTypeInt == 311)
        {
            needs_o = 4;
            myType = MoleculeType.O;
        }

        if (myTileTypeInt == 312)
        {
            needs_o2 = 1;
            myType = MoleculeType.O2;
        }
        if (myTileTypeInt == 313)
        {
            needs_o2 = 2;
            myType = MoleculeType.O2;
        }
        if (myTileTypeInt == 314)
        {
            needs_o2 = 3;
            myType = MoleculeType.O2;
        }
        if (myTileTypeInt == 315)
        {
            needs_o2 = 4;
            myType = MoleculeType.O2;
        }

        if (myTileTypeInt == 316)
        {
            needs_ho = 1;
            myType = MoleculeType.HO;
        }
        if (myTileTypeInt == 317)
        {
            needs_ho = 2;
            myType = MoleculeType.HO;
        }
        if (myTileTypeInt == 318)
        {
            needs_ho = 3;
            myType = MoleculeType.HO;
        }
        if (myTileTypeInt == 319)
        {
            needs_ho = 4;
            myType = MoleculeType.HO;
        }

        if (myTileTypeInt == 320)
        {
            needs_h2o = 1;
            myType = MoleculeType.H2O;
        }
        if (myTileTypeInt == 321)
        {
            needs_h2o = 2;
            myType = MoleculeType.H2O;
        }
        if (myTileTypeInt == 322)
        {
            needs_h2o = 3;
            myType = MoleculeType.H2O;
        }
        if (myTileTypeInt == 323)
        {
            needs_h2o = 4;
            myType = MoleculeType.H2O;
        }

        if (myTileTypeInt == 324)
        {
            needs_he = 1;
            myType = MoleculeType.He;
        }
        if (myTileTypeInt == 325)
        {
            needs_he = 2;
            myType = MoleculeType.He;
        }
        if (myTileTypeInt == 326)
        {
            needs_he = 3;
            myType = MoleculeType.He;
        }
        if (myTileTypeInt == 327)
        {
            needs_he = 4;
            myType = MoleculeType.He;
        }

        setTextTo();
    }

    /// <summary>
    /// Gives a tile code's text form: the molecule part followed by the need, so 317 gives "oh_2".
    /// The ho block is written as "oh". Codes outside 300 to 327 return an empty string.
    /// </summary>
    public static string writeType(int myInt)
    {
        if (myInt == 300)
        {
            return "h_1";
        }
        if (myInt == 301)
        {
            return "h_2";
        }
        if (myInt == 302)
        {
            return "h_3";
        }
        if (myInt == 303)
        {
            return "h_4";
        }

        if (myInt == 304)
        {
            return "h2_1";
        }
        if (myInt == 305)
        {
            return "h2_2";
        }
        if (myInt == 306)
        {
            return "h2_3";
        }
        if (myInt == 307)
        {
            return "h2_4";
        }

        if (myInt == 308)
        {
            return "o_1";
        }
        if (myInt == 309)
        {
            return "o_2";
        }
        if (myInt == 310)
        {
            return "o_3";
        }
        if (myInt == 311)
        {
            return "o_4";
        }

        if (myInt == 312)
        {
            return "o2_1";
        }
        if (myInt == 313)
        {
            return "o2_2";
        }
        if (myInt == 314)
        {
            return "o2_3";
        }
        if (myInt == 315)
        {
            return "o2_4";
        }

        if (myInt == 316)
        {
            return "oh_1";
        }
        if (myInt == 317)
        {
            return "oh_2";
        }
        if (myInt == 318)
        {
            return "oh_3";
        }
        if (myInt == 319)
        {
            return "oh_4";
        }

        if (myInt == 320)
        {
            return "h2o_1";
        }
        if (myInt == 321)
        {
            return "h2o_2";
        }
        if (myInt == 322)
        {
            return "h2o_3";
        }
        if (myInt == 323)
        {
            return "h2o_4";
        }

        if (myInt == 324)
        {
            return "he_1";
        }
        if (myInt == 325)
        {
            return "he_2";
        }
        if (myInt == 326)
        {
            return "he_3";
        }
        if (myInt == 327)
        {
            return "he_4";
        }

        return string.Empty;
    }

    /// <summary>
    /// Sets the sprite for the required kind. Because at most one need is nonzero, at most one of
    /// these assignments takes effect, and with no need the sprite is left unchanged.
    /// </summary>
    void setTextTo()
    {
        if (needs_h != 0)
        {
            textSprite.sprite = sprite_h;
        }
        if (needs_h2 != 0)
        {
            textSprite.sprite = sprite_h2;
        }
        if (needs_o != 0)
        {
            textSprite.sprite = sprite_o;
        }
        if (needs_o2 != 0)
        {
            textSprite.sprite = sprite_o2;
        }
        if (needs_ho != 0)
        {
            textSprite.sprite = sprite_ho;
        }
        if (needs_h2o != 0)
        {
            textSprite.sprite = sprite_h2o;
        }
        if (needs_he != 0)
        {
            textSprite.sprite = sprite_he;
        }
    }


    /// <summary>
    /// Restores the timer, the progress display and the blocking look. The needs and myType are not
    /// touched, so the same requirement applies after a reset.
    /// </summary>
    public void resetMe()
    {
        timeMatched = 0;
        matchedMoment = false;
        myCP.stopIt();
        goalPart.SetActive(false);
        blockingPart.SetActive(true);
        isStillHere = true;
    }
}
