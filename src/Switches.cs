/*
 * A switch that is either momentary (isTemp) or latched. It reports its look to the level's wire
 * tracer: turnOff passes 0 and shows offImage, turnOn passes 1 and shows medImage, and nowPermOn
 * passes 2 and shows onImage. A momentary switch stays on only while touchItStay keeps being
 * called, because FixedUpdate turns it off on any step where justHit was not set. nowPermOn,
 * touchItStay and turnOn are all ignored for the first 0.5 s after Start or resetMe.
 */
using UnityEngine;

public class Switches : MonoBehaviour
{
    public int which;
    public GameObject onImage;
    public GameObject medImage;
    public GameObject offImage;

    public bool isTemp;
    public bool isOn;
    public bool justHit;
    public bool permHit;
    public GameLoop gl;
    private float timeUntilHittable;

    public int wireTracerNumber;

    // Use this for initialization
    void Start ()
    {
        timeUntilHittable = 0.5f;
    }

    public void resetMe()
    {
        // turnOff also reports 0 to the wire tracer, so a reset updates the wiring display too.
        turnOff();
        isOn = false;
        justHit = false;
        permHit = false;
        timeUntilHittable = 0.5f;
    }


    void FixedUpdate()
    {
        // Latched switches and non-temporary switches are never turned off here. The flag is
        // cleared afterwards, so each touch keeps the switch on through one check only.
        if ((!permHit) && isTemp && isOn && (!justHit))
        {
            turnOff();
        }
        justHit = false;
        // The countdown uses the fixed timestep and stops once it drops below zero.
        if (timeUntilHittable >= 0.0f)
            timeUntilHittable -= Time.fixedDeltaTime;
    }
    // Update is called once per frame
    void Update () {
	
	}

    /// <summary>
    /// Does not check isTemp, so any switch can be latched once the 0.5 s delay has passed.
    /// </summary>
    public void nowPermOn()
    {
        if (timeUntilHittable > 0.0f)
        {
            return;
        }
        permHit = true;
        onImage.SetActive(true);
        medImage.SetActive(false);
        offImage.SetActive(false);
        gl.ld.wt.turnButtonOnOff(2, wireTracerNumber);
    }

    public void touchItStay()
    {
        if (timeUntilHittable > 0.0f)
        {
            return;
        }
        if (permHit)
        {
            return;
        }
        if (!isTemp)
        {
            return;
        }
        justHit = true;
        if (!isOn)
        {
            turnOn();
            // The game loop is told only about the off-to-on change, not about every touch.
            gl.checkOnSwitch(which);
        }
    }

    public void turnOn()
    {
        if (timeUntilHittable > 0.0f)
        {
            return;
        }
        onImage.SetActive(false);
        medImage.SetActive(true);
        offImage.SetActive(false);
        isOn = true;
        gl.ac.playSwitchFlipped();
        gl.ld.wt.turnButtonOnOff(1, wireTracerNumber);
    }
    public void turnOff()
    {
        onImage.SetActive(false);
        medImage.SetActive(false);
        offImage.SetActive(true);
        isOn = false;
        gl.ld.wt.turnButtonOnOff(0, wireTracerNumber);
    }
}
