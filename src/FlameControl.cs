/*
 * Scrolls a tiled flame sprite sideways, and useUp swaps the flame to its spent look and zeroes
 * myVal.
 */
using UnityEngine;

public class FlameControl : MonoBehaviour
{
    public GameObject hotPart;
    public GameObject notHotPart;
    public int myVal;
    public TiledSpriteRenderer newTest;
    float offsetAmount = 0;
    Vector2 sizeIssues;

    public void useUp ()
    {
        hotPart.SetActive(false);
        notHotPart.SetActive(true);
        myVal = 0;
    }

	void Start ()
    {
        if (newTest == null)
        {
            return;
        }
        sizeIssues = new Vector2(0.66667f * transform.localScale.x, 0.66667f * transform.localScale.y);
        sizeIssues = new Vector2(0.66667f * transform.localScale.x, 0.66667f * transform.localScale.y);
        // The inverse scale cancels this object's scale on the child, and sizeIssues gives the
        // tiled area two-thirds of the parent scale.
        newTest.gameObject.transform.localScale = new Vector3(1f / transform.localScale.x, 1f / transform.localScale.y, 1f);
        setPos();
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Adds 0.01 per frame, not per second, and wraps at 1, so the texture scrolls one full
        // tile every 100 frames.
        offsetAmount += .01f;
        offsetAmount = offsetAmount % (1);
        setPos();
	}

    void setPos ()
    {
        if (newTest != null)
        {
            newTest.SetTiling(sizeIssues, newTest.sprite, newTest.tileAnchor, new Vector2(offsetAmount, 0));
        }
    }
}
