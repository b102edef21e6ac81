/*
 * Passes mouse drag, down and up events on this object to a FakeScroll found on one of its first
 * four ancestors. scrollJustMoved reports that scroll's justDragged flag. If none of those
 * ancestors has a FakeScroll, every handler does nothing and scrollJustMoved returns false.
 */
using UnityEngine;

public class VelnefenScroll : MonoBehaviour
{

    public FakeScroll myFakeScroll;

    // Use this for initialization
    void Start()
    {
        // Looks at the parent, then the grandparent, and so on up to four levels, stopping at the
        // first FakeScroll found. Each level it reaches must exist, because it is read without a
        // null check.
        myFakeScroll = transform.parent.gameObject.GetComponent<FakeScroll>();
        if (myFakeScroll != null)
        {
            return;
        }
        myFakeScroll = transform.parent.parent.gameObject.GetComponent<FakeScroll>();
        if (myFakeScroll != null)
        {
            return;
        }
        myFakeScroll = transform.parent.parent.parent.gameObject.GetComponent<FakeScroll>();
        if (myFakeScroll != null)
        {
            return;
        }
        myFakeScroll = transform.parent.parent.parent.parent.gameObject.GetComponent<FakeScroll>();
        if (myFakeScroll != null)
        {
            return;
        }
    }

    void OnMouseDrag()
    {
        if (myFakeScroll == null)
        {
            return;
        }
        myFakeScroll.mDrag();
    }

    void OnMouseDown()
    {
        if (myFakeScroll == null)
        {
            return;
        }
        myFakeScroll.mDown();
    }

    void OnMouseUp()
    {
        if (myFakeScroll == null)
        {
            return;
        }
        myFakeScroll.mUp();
    }

    public bool scrollJustMoved()
    {
        if (myFakeScroll == null)
        {
            return false;
        }
        return myFakeScroll.justDragged;
    }
}
