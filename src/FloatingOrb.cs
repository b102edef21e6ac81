/*
 * Drives one orb button of a menu: it drifts on a small, randomly tilted ellipse around the spot
 * where it was placed, and its sprites, colliders, checkmark, highlight and difficulty markers are
 * set from integer codes. setMeUp places and configures it, and setOrbSprite turns a state code
 * into visuals and stores it in myLockedState, which FloatingBeam reads. setMaxStuff then
 * overrides the lock and highlight display. A tap goes to takeAction, which either deletes the
 * level through mm when trash mode is on or passes myVal to mm and oc; whether deletion is allowed
 * is set only by the codes given to setOrbSprite.
 */
using UnityEngine;

public class FloatingOrb : MonoBehaviour { 
    public MinMaker mm;
    public OrbController oc;
    public StarControl sc;
    public int myVal;
    /// <summary>
    /// State code last given to setOrbSprite; FloatingBeam lights its beams only when this is 2.
    /// </summary>
    public int myLockedState;
    public UISprite orbSprite;
    public UISprite textSprite;
    public UISprite frontSprite;
    public UILabel textText;
    public GameObject textGO;
    public GameObject highlightGO;
    public GameObject greyGO;
    public BoxCollider myColl;
    public BoxCollider textColl;

    public GameObject chall1;
    public GameObject chall2;
    public GameObject chall3;
    public GameObject chall4;
    public GameObject chall5;
    public GameObject checkMark;

    /// <summary>
    /// Tilt of the drift ellipse in radians, picked in [0, pi) on the first Update; axisC and axisS
    /// cache its cosine and sine.
    /// </summary>
    public float movingAxis;
    private float axisC;
    private float axisS;
    private float aroundIs;
    public float amplitudeX;
    public float amplitudeY;
    public float timeAround;
    /// <summary>
    /// Seconds into the current lap, wrapped back by timeAround in Update.
    /// </summary>
    public float currentTime;
    /// <summary>
    /// Centre of the drift, captured from localPosition on the first Update; after that, Update
    /// overwrites the position each frame with this centre plus the drift offset.
    /// </summary>
    public Vector2 centerPos;
    public int directionIs;
    /// <summary>
    /// False until the first Update picks the random drift values; setting it false again makes the
    /// next Update re-pick them and recapture centerPos.
    /// </summary>
    public bool isSetUp = false;
    public GameObject trashButton;
    /// <summary>
    /// Changed only by setOrbSprite codes 4, 5, 6, 14 and 16; decides whether trash mode may show
    /// the button or delete this level.
    /// </summary>
    private bool trashAble = false;

    /// <summary>
    /// Removes the level numbered myVal through mm.mc.gl.ld.lm, calls mm.resetHit, then saves, so
    /// the save runs after the deletion.
    /// </summary>
    public void trashMe() {
        mm.mc.gl.ld.lm.deleteMadeLevel (myVal);
        mm.resetHit ();
        mm.mc.gl.ld.lm.saveWhatsMade ();
    }

    /// <summary>
    /// The trash button shows only when trash mode is asked for and the current state code allowed
    /// trashing.
    /// </summary>
    public void setTrash(bool toWhat) {
        trashButton.SetActive (toWhat && trashAble);
    }
    public void Start() {
        currentTime = 0.0f;
    }

    public void Update()
    {
        // First frame: amplitudes fall in 5 to 10, one lap takes 8 to 16 seconds, and directionIs
        // picks the turning sense with even odds.
        if(!isSetUp) {
            movingAxis = Random.value * Mathf.PI;
            axisC = Mathf.Cos (movingAxis);
            axisS = Mathf.Sin (movingAxis);
            amplitudeX = 5.0f * Random.value + 5;
            amplitudeY = 5.0f * Random.value + 5;
            timeAround = 8.0f * Random.value + 8;     // seconds it takes to go 360
            directionIs = 1;
            if (Random.value < 0.5f) {
                directionIs = -1;
            }
            centerPos = new Vector2 (gameObject.transform.localPosition.x, gameObject.transform.localPosition.y);
            isSetUp = true;
        }

        currentTime += Time.deltaTime;
        // Subtracting rather than resetting keeps the leftover time so the motion stays smooth;
        // one subtraction suffices while a frame is shorter than timeAround.
        if(currentTime > timeAround) {
            currentTime -= timeAround;
        }
        // Lap fraction times 2 pi: with timeAround 10 and currentTime 2.5, aroundIs is pi/2, so
        // xRel is 0 and yRel is directionIs times amplitudeY.
        aroundIs = ((float)currentTime) / timeAround * 2.0f * Mathf.PI;
        float xRel = amplitudeX * Mathf.Cos(aroundIs);
        float yRel = directionIs * amplitudeY * Mathf.Sin (aroundIs);
        // Rotates the ellipse offset by movingAxis; with movingAxis 0 the offset is used as is,
        // and with pi/2 it becomes (yRel, -xRel).
        float xPos = xRel * axisC + yRel * axisS;
        float yPos = yRel * axisC - xRel * axisS;
        gameObject.transform.localPosition = new Vector3 (centerPos.x + xPos, centerPos.y + yPos, 0); 
    }

    /// <summary>
    /// With mm set and mm.tc.isOn() true, a tap only deletes (if trashAble) and returns before oc
    /// is reached; otherwise mm and then oc, whichever are set, both receive myVal.
    /// </summary>
    public void takeAction() {
        if(mm != null) {
            if (mm.tc.isOn ()) {
                if (trashAble) {
                    trashMe ();
                }
                return;
            } else {
                mm.buttonWasHit(myVal);
            }
        }
        if(oc != null) {
            oc.buttonWasHit(myVal);
        }
    }

    /// <summary>
    /// A null titleText makes a numbered orb with image whichImage and colour code whichColor; a
    /// title makes a text orb with the front image hidden and colour code whichColor + 4, so 0, 1
    /// and 2 become 4, 5 and 6.
    /// </summary>
    public void setMeUp(int whichColor, int whichImage, int whichText, int whichLevel, MinMaker mmIs, Vector3 mySpot, string titleText) {       
        if (titleText == null) {    
            setTextSprite(whichText);
            setTextText (string.Empty);
            setImageSprite(whichImage);
            setOrbSprite(whichColor);
            myVal = whichLevel;
            mm = mmIs;
            gameObject.transform.localPosition = mySpot;
            // Called after placing so that a first-time setup takes mySpot as centerPos; if
            // isSetUp is already true, the old centre is kept.
            Update ();
        } else {
            setTextSprite(0);
            setTextText (titleText);
            frontSprite.gameObject.SetActive(false);
            setOrbSprite(whichColor + 4);
            myVal = whichLevel;
            mm = mmIs;
            gameObject.transform.localPosition = mySpot;
            Update ();
        }
        // Every setup starts with all five difficulty markers hidden.
        difficultyTo(0);
    }

    /// <summary>
    /// Shows the first what markers for what from 1 to 5, e.g. 3 shows chall1 to chall3; 0 or any
    /// other value hides all five.
    /// </summary>
    public void difficultyTo(int what) {
        bool[] bList = new bool[]{ false, false, false, false, false };
        if (what == 1) {
            bList = new bool[]{ true, false, false, false, false};
        }
        if (what == 2) {
            bList = new bool[]{ true, true, false, false, false};
        }
        if (what == 3) {
            bList = new bool[]{ true, true, true, false, false};
        }
        if (what == 4) {
            bList = new bool[]{ true, true, true, true, false};
        }
        if (what == 5) {
            bList = new bool[]{ true, true, true, true, true};
        }
        chall1.SetActive (bList [0]);
        chall2.SetActive (bList [1]);
        chall3.SetActive (bList [2]);
        chall4.SetActive (bList [3]);
        chall5.SetActive (bList [4]);
    }

    public void setTextSprite(int toWhat) {
        if (toWhat == 0) {
            textGO.SetActive(false);
        } else {
            textGO.SetActive(true);
        }
    }

    public void setTextText(string toWhat) {
        // An empty string hides the label and leaves its old text in place.
        if(toWhat == string.Empty) {
            textText.gameObject.SetActive(false);
        } else {
            textText.text = toWhat;
            textText.gameObject.SetActive(true);
        }
    }

    public void setTextStrength(string toWhat) {
        if (textText == null) {
            return;
        }
        // Strings other than blue, white and black leave the colour as it was.
        if (toWhat == "blue") {
            textText.color = new Color (0.4f, 0.4509804f, 0.95686275f);
        }
        if (toWhat == "white") {
            textText.color = new Color (1,1,1);
        }
        if (toWhat == "black") {
            textText.color = new Color (0,0,0);
        }
    }

    /// <summary>
    /// Values outside 1 to 6 keep the previous sprite name, but the sprite is still resized to its
    /// pixel size.
    /// </summary>
    public void setImageSprite(int toWhat) {
        if (toWhat == 1) {
            frontSprite.spriteName = "number1";
        } else if (toWhat == 2) {
            frontSprite.spriteName = "number2";
        } else if (toWhat == 3) {
            frontSprite.spriteName = "number3";
        } else if (toWhat == 4) {
            frontSprite.spriteName = "number4";
        } else if (toWhat == 5) {
            frontSprite.spriteName = "number5";
        } else if (toWhat == 6) {
            frontSprite.spriteName = "number6";
        }
        frontSprite.MakePixelPerfect();
    }

    /// <summary>
    /// Lock wins over highlight: a locked orb has no collider and no highlight. When greyGO exists,
    /// it alone shows the greying; otherwise both sprites are tinted grey or white. The label is
    /// white only for an unfinished, unlocked orb, and blue otherwise.
    /// </summary>
    public void setMaxStuff(bool highlightOn, bool isLocked, bool isUnfinished) {
        myColl.enabled = !isLocked;
        highlightGO.SetActive (highlightOn && !isLocked);
        if (greyGO != null) {
            greyGO.SetActive (isLocked);
        } else {
            if (isLocked) {
                orbSprite.color = Color.grey;
                frontSprite.color = Color.grey;
            } else {
                orbSprite.color = Color.white;
                frontSprite.color = Color.white;
            }
        }
        if (isUnfinished && !isLocked) {
            setTextStrength ("white");
        } else {
            setTextStrength ("blue");
        }
    }

    public void setOrbSprite(int toWhat) {
        // Stored before any branch, so codes without a branch (7 to 13, 17 and up, negatives)
        // change only myLockedState and the text colour.
        myLockedState = toWhat;
        setTextStrength ("black");
        // Code 1: blue, clickable, highlighted, no checkmark; trashAble is left as it was.
        if (toWhat == 1) {
            orbSprite.spriteName = "blueCircle";
            myColl.enabled = true;
            if (textColl != null) {
                textColl.enabled = true;
            }
            frontSprite.color = new Color (1f, 1f, 1f, 1f);
            checkMark.SetActive (false);
            highlightGO.SetActive (true);
        }
        // Code 2 is the completed look, green with a checkmark, and the one state FloatingBeam
        // treats as lit.
        if (toWhat == 2) {
            orbSprite.spriteName = "greenCircle";
            myColl.enabled = true;
            if(textColl != null) {
                textColl.enabled = true;
            }
            frontSprite.color = new Color (1f, 1f, 1f, 1f);
            checkMark.SetActive (true);
            highlightGO.SetActive (false);
        }
        // Code 3 leaves checkMark and trashAble untouched.
        if (toWhat == 3) {
            orbSprite.spriteName = "blueCircle";
            myColl.enabled = true;
            if(textColl != null) {
                textColl.enabled = true;
            }
            frontSprite.color = new Color (1f, 1f, 1f, 1f);
            highlightGO.SetActive (false);
        }
        // Code 0: grey, not clickable, with the front image at half alpha.
        if (toWhat == 0) {
            orbSprite.spriteName = "greyCircle";
            myColl.enabled = false;
            if(textColl != null) {
                textColl.enabled = false;
            }
            frontSprite.color = new Color (1f, 1f, 1f, 0.5f);
            checkMark.SetActive(false);
            highlightGO.SetActive (false);
        } 
        // Code 6, a titled orb given colour 2: green and trashable.
        if (toWhat == 6) {
            orbSprite.spriteName = "greenCircle";
            myColl.enabled = true;
            if (textColl != null) {
                textColl.enabled = true;
            }
            frontSprite.color = new Color (1f, 1f, 1f, 1f);
            highlightGO.SetActive (false);
            checkMark.SetActive(false);
            trashAble = true;
        }
        // Code 5, a titled orb given colour 1: the new green sprite, and it resets the orb
        // sprite's colour rather than the front sprite's.
        if (toWhat == 5) {
            orbSprite.spriteName = "greenCircleNew";
            myColl.enabled = true;
            if(textColl != null) {
                textColl.enabled = true;
            }
            orbSprite.color = new Color (1f, 1f, 1f, 1f);
            highlightGO.SetActive (false);
            checkMark.SetActive(false);
            trashAble = false;
        } 
        // Code 4, a titled orb given colour 0: faded to alpha 0.2 and not clickable.
        if (toWhat == 4) {
            orbSprite.spriteName = "greenCircle";
            myColl.enabled = false;
            if(textColl != null) {
                textColl.enabled = false;
            }
            orbSprite.color = new Color (1f, 1f, 1f, 0.2f);
            highlightGO.SetActive (false);
            checkMark.SetActive(false);
            trashAble = false;
        }
        // Code 14 also deactivates the whole orb, which stops its Update.
        if (toWhat == 14) {
            orbSprite.spriteName = "greenCircle";
            gameObject.SetActive(false);
            myColl.enabled = false;
            if(textColl != null) {
                textColl.enabled = false;
            }
            orbSprite.color = new Color (1f, 1f, 1f, 0.2f);
            highlightGO.SetActive (false);
            checkMark.SetActive(false);
            trashAble = false;
        }
        // Code 15 is code 1 without the highlight.
        if (toWhat == 15) {
            orbSprite.spriteName = "blueCircle";
            myColl.enabled = true;
            if(textColl != null) {
                textColl.enabled = true;
            }
            frontSprite.color = new Color (1f, 1f, 1f, 1f);
            checkMark.SetActive (false);
            highlightGO.SetActive (false);
        }
        // Code 16: green with a checkmark, and trashable.
        if (toWhat == 16) {
            orbSprite.spriteName = "greenCircle";
            myColl.enabled = true;
            if(textColl != null) {
                textColl.enabled = true;
            }
            frontSprite.color = new Color (1f, 1f, 1f, 1f);
            highlightGO.SetActive (false);
            checkMark.SetActive(true);
            trashAble = true;
        }
    }
}
