/*
 * Drives a block at a constant speed along one of four axis directions on a slider joint. setIt
 * must be called first: it caches the inner object's rigidbody and joint, sets the joint angle and
 * anchor and the arrow's rotation from the direction, and parks the block as kinematic at its
 * start. setGoing releases the block, and from then on FixedUpdate overwrites its velocity on
 * every physics step. setStopped freezes the block and sets usedUp, which makes every later
 * setGoing call do nothing. The arrow sprite shows the waiting, running or spent state.
 */
using UnityEngine;

public class MovingBlock : MonoBehaviour
{
    public GameObject innerGO;
    public BlockPart blockPart;
    public GameObject arrowGO;
    public Sprite arrowWait;
    public Sprite arrowOn;
    public Sprite arrowOff;
    public SpriteRenderer theArrowSR;

    private Rigidbody2D myRB;
    private SliderJoint2D mySJ;
    private bool running;

    private float goalSpeed = 1.0f;

    public LevelDrawing ld;
    /// <summary>
    /// Direction code: 0, 1, 2 and 3 give +x, +y, -x and -y respectively.
    /// </summary>
    private int dir;
    private Vector2 velVector;

    private bool usedUp;

    // Use this for initialization
    public void setIt(int whichWay, float myX, float myY, float myZ, LevelDrawing theLD)
    {
        myRB = innerGO.GetComponent<Rigidbody2D>();
        mySJ = innerGO.GetComponent<SliderJoint2D>();
        dir = whichWay;
        ld = theLD;
        setDir();
        resetPlace();
    }

    void resetPlace()
    {
        myRB.velocity = new Vector2(0, 0);
        // Puts the inner block back at its container's origin, at z = -0.7, and stops it. Being
        // kinematic keeps it from moving until setGoing.
        innerGO.transform.localPosition = new Vector3(0, 0, -0.7f);
        running = false;
        myRB.isKinematic = true;
        theArrowSR.sprite = arrowWait;
    }

    public void setGoing()
    {
        // Once setStopped has run, the block cannot be started again.
        if (!usedUp)
        {
            running = true;
            myRB.isKinematic = false;
            theArrowSR.sprite = arrowOn;
        }
    }

    public void setStopped()
    {
        running = false;
        myRB.isKinematic = true;
        usedUp = true;
        theArrowSR.sprite = arrowOff;
    }



    /// <summary>
    /// Each direction code is a 90° counterclockwise step, used alike for the velocity, the joint
    /// angle and the arrow rotation. A code outside 0 to 3 leaves velVector unchanged but still
    /// rotates by 90 * dir.
    /// </summary>
    void setDir()
    {
        if (dir == 0)
        {
            velVector = new Vector2(goalSpeed, 0);
        }
        if (dir == 1)
        {
            velVector = new Vector2(0, goalSpeed);
        }
        if (dir == 2)
        {
            velVector = new Vector2(-goalSpeed, 0);
        }
        if (dir == 3)
        {
            velVector = new Vector2(0, -goalSpeed);
        }
        mySJ.angle = 90 * dir;
        // The anchor is the negated world position of blockPart. For example, a part at (3, 2)
        // gets the anchor (-3, -2).
        mySJ.anchor = new Vector2(-blockPart.transform.position.x, -blockPart.transform.position.y);
        arrowGO.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 90 * dir));
    }

    // Update is called once per frame
    void Update()
    {
    }

    bool isTooSlow()
    {
        if (dir == 0)
        {
            return (myRB.velocity.x < goalSpeed);
        }
        if (dir == 1)
        {
            return (myRB.velocity.y < goalSpeed);
        }
        if (dir == 2)
        {
            return (-myRB.velocity.x > goalSpeed);
        }
        if (dir == 3)
        {
            return (-myRB.velocity.y > goalSpeed);
        }
        // Any direction outside 0 to 3 yields false here and in isTooFast.
        return false;
    }
    bool isTooFast()
    {
        if (dir == 0)
        {
            return (myRB.velocity.x > goalSpeed);
        }
        if (dir == 1)
        {
            return (myRB.velocity.y > goalSpeed);
        }
        if (dir == 2)
        {
            return (-myRB.velocity.x < goalSpeed);
        }
        if (dir == 3)
        {
            return (-myRB.velocity.y < goalSpeed);
        }
        return false;
    }

    void FixedUpdate()
    {
        if (running)
        {
            // The velocity is set outright on every step rather than adjusted, so the speed stays
            // at goalSpeed along the travel direction for as long as running is true.
            myRB.velocity = velVector;
        }
    }


}
