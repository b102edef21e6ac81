/*
 * Cycles a spike tile through on, off and medium sprites over a 4.5-second period, but only while
 * the game is playing. setIt reads the sprites and the sound access from the level's GameLoop and
 * offsets where the cycle starts by timeShift thirds of the period. resetMe restores that offset
 * and forces the next Update to redraw. Update advances the time and selects the phase: spikes are
 * on for the first third of the period, off until two thirds, shown medium until the period ends,
 * and on again, with a sound, when the timer wraps.
 */
using UnityEngine;

public class SpikeT : MonoBehaviour
{
    public int spotX;
    public int spotY;
    public int timeShift;
    public float currentTime;
    public float totalTime;
    public float timeOn;
    public float timeOff;
    public bool isOn;

    private GameLoop gl;

    public GameObject mySRGO;
    private SpriteRenderer mySR;
    private Sprite spikeOn;
    private Sprite spikeMed;
    private Sprite spikeOff;

    private bool forceRedraw;

    // Use this for initialization
    void Start()
    {

    }
    
    public void resetMe()
    {
        Debug.Log("reset spike");
        float ts = timeShift;
        // A timeShift of 0 starts at 4.5 s, which is the wrap point. A timeShift of 1 starts at 3
        // s and a timeShift of 2 at 1.5 s.
        currentTime = totalTime * (3.0f - ts) / 3.0f;
        forceRedraw = true;
    }

    public void setIt(int atX, int atY, LevelDrawing theLD, int timeS)
    {
        spotX = atX;
        spotY = atY;
        gl = theLD.gl;
        totalTime = 4.5f;
        timeShift = timeS;
        float ts = timeShift;
        currentTime = totalTime * (3.0f - ts) / 3.0f;
        timeOn = totalTime / 3.0f;
        timeOff = totalTime * 2.0f / 3.0f;

        spikeOn = gl.spikeOn;
        spikeMed = gl.spikeMed;
        spikeOff= gl.spikeOff;
        mySR = mySRGO.GetComponent<SpriteRenderer>();

        if (timeShift == 0)
        {
            isOn = true;
        }
        else
        {
            isOn = false;
        }
    }

    void toggleOn(int which)
    {
        // Only sprite code 1 counts as on. Codes 2 and 3 both leave isOn false.
        isOn = (which == 1);
        if (which == 1)
        {
            mySR.sprite = spikeOn;
            gl.ac.playSpikes();
        }
        if (which == 2)
        {
            mySR.sprite = spikeMed;
        }
        if (which == 3)
        {
            mySR.sprite = spikeOff;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!gl.playing)
        {
            return;
        }
        currentTime += Time.deltaTime;
        // forceRedraw bypasses the isOn checks for one frame, so after a reset the sprite is
        // chosen from currentTime alone.
        if (((isOn) || (forceRedraw)) && (currentTime > timeOn))
        {
            toggleOn(3);
        }
        else if (((!isOn) || (forceRedraw)) && (currentTime > totalTime))
        {
            // Subtracting the period instead of zeroing keeps the leftover time. For example, 4.52
            // becomes 0.02.
            currentTime = currentTime - totalTime;
            toggleOn(1);
        }
        else if (((!isOn) || (forceRedraw)) && (currentTime > 2.0f * timeOn))
        {
            // Medium is applied on every frame from two thirds of the period until the wrap, not
            // just once.
            toggleOn(2);
        }
        forceRedraw = false;
    }
}
