/*
 * Models a beam between two heads. The beam can fire only while the heads are within 2.7 units of
 * each other along its main axis. setIt caches the beam and both heads, shows the white
 * zero-energy beam, optionally scales Head1's offset to shorten or lengthen the span, and decides
 * from the heads' local offsets whether the beam runs vertically or horizontally. tryFiring marks
 * the beam on for one second and picks a colour from the energy passed in; Update returns it to
 * the zero-energy look when that second runs out. setDistanceImage stretches the beam to the
 * current head distance, or hides it.
 */
using UnityEngine;

public class NanoSphere : MonoBehaviour
{
    public int spotX;
    public int spotY;

    public int timeShift;
    public float currentTime;
    public float totalTime = 1.0f;

    public int myEnergy;

    public bool isOn;
    public bool impotent;

    private GameObject head1;
    private GameObject head2;
    private GameObject nanoBeam;

    private float timeActive;

    private bool isVertical;

    // Use this for initialization
    void Start ()
    {
    }

    public void setIt(int atX, int atY, LevelDrawing theLD, int timeS, int extraInfo)
    {
        spotX = atX;
        spotY = atY;

        myEnergy = 0;

        timeShift = timeS;
        float ts = timeShift;
        // With totalTime 1, a timeShift of 0 gives currentTime 1, a timeShift of 1 gives 0.5, and
        // a timeShift of 2 gives 0.
        currentTime = totalTime * (2.0f - ts) / 2.0f;

        nanoBeam = transform.gameObject.transform.FindChild("nanoBeam").gameObject;
        head1 = transform.gameObject.transform.FindChild("Head1").gameObject;
        head2 = transform.gameObject.transform.FindChild("Head2").gameObject;

        setBeamImage();




        if (head1.GetComponent<SliderJoint2D>() != null)
        {
            // Anchors the slider joint at Head1's negated world position. For example, a head at
            // (4, -1) gets the anchor (-4, 1).
            head1.GetComponent<SliderJoint2D>().anchor = new Vector2(-head1.transform.position.x, -head1.transform.position.y);
        }

        // Code 1 halves Head1's local x and y offset and code 3 multiplies it by 1.5. For example,
        // (0, 2) becomes (0, 1) or (0, 3). Code 2 and any other value leave it unchanged.
        if (extraInfo == 1) // short extra nano
        {
            head1.transform.localPosition = new Vector3(head1.transform.localPosition.x * 1.0f / 2.0f, head1.transform.localPosition.y * 1.0f / 2.0f, head1.transform.localPosition.z);
        }
        if (extraInfo == 2) // no extra
        {
        }
        if (extraInfo == 3) // long extra nano
        {
            head1.transform.localPosition = new Vector3(head1.transform.localPosition.x * 3.0f / 2.0f, head1.transform.localPosition.y * 3.0f / 2.0f, head1.transform.localPosition.z);
        }

        // The beam counts as vertical when the heads' y gap exceeds their x gap. A tie counts as
        // horizontal.
        if (Mathf.Abs(head1.transform.localPosition.x - head2.transform.localPosition.x) < Mathf.Abs(head1.transform.localPosition.y - head2.transform.localPosition.y))
        {
            isVertical = true;
        }
        else
        {
            isVertical = false;
        }

    }

    /// <summary>
    /// Energy 0 shows white, 1 shows violet and 2 shows orange. Energy 3 leaves all three colour
    /// children inactive.
    /// </summary>
    void setBeamImage()
    {
        bool orangeOn = false;
        bool whiteOn = false;
        bool violetOn = false;

        if (myEnergy == 1)
            violetOn = true;
        if (myEnergy == 2)
            orangeOn = true;
        if (myEnergy == 0)
            whiteOn = true;

        nanoBeam.transform.FindChild("nanoBeamViolet").gameObject.SetActive(violetOn);
        nanoBeam.transform.FindChild("nanoBeamOrange").gameObject.SetActive(orangeOn);
        nanoBeam.transform.FindChild("nanoBeamWhite").gameObject.SetActive(whiteOn);
    }

    void toggleOn()
    {
        isOn = !isOn;
        nanoBeam.SetActive(isOn);
        impotent = false;
    }

    public void setDistanceImage()
    {
        float ownDist = checkDistance();
        if (ownDist<= 2.7f * 2.7f)
        {
            nanoBeam.SetActive(true);
            // checkDistance returns a squared gap, so dividing by 2.7² and taking the root gives
            // distance / 2.7. For example, a gap of 1.35 scales the beam to 0.5 along its axis.
            float myScalar = Mathf.Sqrt(ownDist / 2.7f / 2.7f);
            if (isVertical)
            {
                nanoBeam.transform.localScale = new Vector3(1.0f, myScalar, 1.0f);
            }
            else
            {
                nanoBeam.transform.localScale = new Vector3(myScalar, 1.0f, 1.0f);
            }
        }
        else
        {
            nanoBeam.SetActive(false);
        }
    }

    /// <summary>
    /// Measures the gap between the heads in world space on the beam's axis only, and returns it
    /// squared so callers can compare it with 2.7² = 7.29 without a square root.
    /// </summary>
    float checkDistance()
    {
        if (isVertical)
        {
            float dist = head1.transform.position.y - head2.transform.position.y;
            return dist * dist;
        }
        else
        {
            float dist = head1.transform.position.x - head2.transform.position.x;
            return dist * dist;
        }
    }

    /// <summary>
    /// The energy checks use exact float equality. Any value other than 10, 2 or 0.5 keeps the
    /// previous myEnergy, and a successful call renews the one-second timer.
    /// </summary>
    public bool tryFiring(float withEnergy)
    {
        float ownDist = checkDistance();
        if (ownDist <= 2.7f * 2.7f)
        {
            isOn = true;
            impotent = false;
            timeActive = 1.0f;
            if (withEnergy == 10.0f)
            {
                myEnergy = 1;
            }
            if (withEnergy == 2.0f)
            {
                myEnergy = 2;
            }
            if (withEnergy == 0.5f)
            {
                myEnergy = 3;
            }
            setBeamImage();
            return true;
        }
        return false;
    }

    // Update is called once per frame
    void Update ()
    {
        // When the timer expires, the colour returns to white, but nanoBeam's own active state is
        // left as it was.
        if (isOn)
        {
            timeActive -= Time.deltaTime;
            if (timeActive <= 0.0f)
            {
                isOn = false;
                myEnergy = 0;
                setBeamImage();
            }
        }
    }
}
