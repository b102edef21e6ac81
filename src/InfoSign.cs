/*
 * Shows a hint label for this object while something keeps touching it, and swaps a dull indicator
 * for a bright one. setIt stores the text and starts a coroutine. One frame later the coroutine
 * builds the label under whichever menu container is active and maps this object's world position
 * into the UI camera's space. After another frame it clamps the label horizontally inside the
 * screen. touchItStay has to be called on every physics step to keep the hint visible, because
 * FixedUpdate hides it as soon as a step passes without such a call.
 */
using UnityEngine;
using System.Collections;

public class InfoSign : MonoBehaviour
{
    private GameObject mySign;
    private UILabel myLabel;

    public GameLoop gl;
    public GameObject brightSign;
    public GameObject dullSign;

    /// <summary>
    /// Set by touchItStay and cleared by FixedUpdate. The handshake between the two decides whether
    /// the hint survives the next physics step.
    /// </summary>
    private bool wasStayHit;
    private bool isShown;

    private string myText;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }


    public void setIt(string withText)
    {
        myText = withText;
        StartCoroutine(createIt());
    }

    IEnumerator createIt()
    {
        // Waits one frame before building the hint.
        yield return null;

        isShown = false;
        wasStayHit = false;

        // The hint object is created only once. Later setIt calls reuse it and only change the
        // text and hide it again.
        if (mySign == null)
        {
            mySign = Instantiate(Resources.Load("Tiles/InfoHintHolder")) as GameObject;
            if (gl.menuC.lmcW.gameObject.activeSelf)
            {
                mySign.transform.parent = gl.menuC.lmcW.transform;
            }
            else
            {
                mySign.transform.parent = gl.menuC.lmc.transform;
            }
            mySign.transform.localScale = Vector3.one;
            // The ratio of the UI camera's orthographic size to the main camera's converts the
            // offset from the main camera into UI units. For example, sizes 400 and 5 give a
            // factor of 80, so an offset of (2, 1) lands at (160, 80).
            float ratioIs = gl.menuC.nguiCam.orthographicSize * 1.0f / gl.menuC.mainCam.orthographicSize;
            mySign.transform.position = (transform.position - gl.menuC.mainCam.transform.position) * ratioIs;
            myLabel = mySign.transform.FindChild("Label").gameObject.GetComponent<UILabel>();

            // For objects in the upper half of the world, the label's local y is mirrored and its
            // pivot is set to Top, so the text hangs on the other side of its anchor.
            if (transform.position.y > 0)
            {
                float newY = -myLabel.transform.localPosition.y;
                myLabel.gameObject.GetComponent<UIWidget>().pivot = UIWidget.Pivot.Top;
                myLabel.transform.localPosition = new Vector3(0, newY, 0);
            }
        }
        myLabel.text = myText;
        mySign.SetActive(false);
        brightSign.SetActive(false);
        dullSign.SetActive(true);

        // A second frame passes so the label width read below can reflect the new text.
        yield return null;

        float spriteHalfWid = 0.5f * myLabel.width;
        float rootHalfWid = 0.5f * gl.menuC.theUIRoot.manualHeight * gl.menuC.mainCam.aspect;

        float myX = mySign.transform.localPosition.x;

        // Keeps the label's half-width plus a 40-unit margin inside the UI root's half-width,
        // which is manualHeight times the camera aspect. For example, height 720 and aspect 16/9
        // give 640, so a 200-wide label is held to |x| ≤ 500.
        float maxX = rootHalfWid - spriteHalfWid - 40.0f;

        if (myX > maxX)
        {
            myX = maxX;
        }
        if (myX < -maxX)
        {
            myX = -maxX;
        }
        mySign.transform.localPosition = new Vector3(myX, mySign.transform.localPosition.y, mySign.transform.localPosition.z);
    }

    /// <summary>
    /// Before the coroutine has built the sign, this only records the hit. The show animation,
    /// which scales the label from 0.4 up to 1 over 0.2 s, and the sound run only on the
    /// hidden-to-shown change.
    /// </summary>
    public void touchItStay()
    {
        wasStayHit = true;
        if (mySign == null)
        {
            return;
        }
        if (!isShown)
        {
            isShown = true;
            mySign.SetActive(true);
            brightSign.SetActive(true);
            dullSign.SetActive(false);
            myLabel.transform.localScale = Vector3.one * 0.4f;
            TweenScale.Begin(myLabel.gameObject, 0.2f, Vector3.one);
            gl.ac.playInfoSign();
        }
    }

    /// <summary>
    /// One step with no touch only consumes the flag. The sign is hidden on the first step that
    /// finds the flag already cleared.
    /// </summary>
    void FixedUpdate()
    {
        if (!isShown)
        {
            return;
        }
        else
        {
            if (wasStayHit)
            {
                wasStayHit = false;
                return;
            }
            else
            {
                isShown = false;
                mySign.SetActive(false);
                brightSign.SetActive(false);
                dullSign.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Rebuilds using the label's current text. myLabel exists only after createIt has run at least
    /// once.
    /// </summary>
    public void resetMe()
    {
        setIt(myLabel.text);
    }

    /// <summary>
    /// Destroys only the hint object. The bright and dull indicators are left as they are.
    /// </summary>
    public void destroyMe()
    {
        Destroy(mySign);
    }
}
