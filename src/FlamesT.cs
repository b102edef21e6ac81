/*
 * Runs a spike on a 1.5-second cycle: on for the first third, then off, with a medium warning
 * piece shown after the second third until the cycle restarts at zero.
 */
using UnityEngine;

public class FlamesT : MonoBehaviour
{
    public int spotX;
    public int spotY;
    public int timeShift;
    public float currentTime;
    public float totalTime;
    public float timeOn;
    public float timeOff;
    public bool isOn;
    public bool isImpotent;

    GameObject activeGO;
    GameObject mediumGO;
    // Use this for initialization
	void Start ()
    {
        isImpotent = false;
        
    }

    public void setIt(int atX, int atY, LevelDrawing theLD, int timeS)
    {
        spotX = atX;
        spotY = atY;

        totalTime = 1.5f;
        timeShift = timeS;
        float t = timeShift;
        // timeShift offsets the phase: with 1, currentTime starts at 1.0, so the spike is off,
        // shows the warning at once and turns on after half a second.
        currentTime = totalTime * (3.0f - t) / 3.0f;
        
        timeOn = totalTime / 3.0f;
        timeOff = totalTime * 2.0f / 3.0f;
        activeGO = gameObject.transform.FindChild("spikeOn").gameObject;
        mediumGO = gameObject.transform.FindChild("spikeMed").gameObject;
        if (timeShift == 0)
        {
            isOn = true;
        }
        else
        {
            isOn = false;
        }
        activeGO.SetActive(isOn);
    }

    void toggleOn ()
    {
        isImpotent = false;
        isOn = !isOn;
        activeGO.SetActive(isOn);
        // Hiding the medium piece on every toggle clears the warning when the spike turns on.
        mediumGO.SetActive(false);
    }

    // Update is called once per frame
    void Update ()
    {
        currentTime += Time.deltaTime;

        if (isOn && currentTime > timeOn)
        {
            toggleOn();
        }
        else if (!isOn && currentTime > totalTime)
        {
            currentTime = 0;
            toggleOn();
        }
        else if (!isOn && currentTime > (timeOn * 2.0f))
        {
            mediumGO.SetActive(true);
        }
    }
}
