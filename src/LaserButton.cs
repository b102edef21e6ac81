/*
 * A button that activates its "on" child when struck and then refuses further strikes for two
 * seconds. strikeIt returns whether the strike counted. Update only clears the lockout flag; it
 * does not switch the children back.
 */
using UnityEngine;

public class LaserButton : MonoBehaviour
{
    public int strength;

    private float timeSinceStruck;
    private bool impotent;

    // Use this for initialization
    void Start()
    {
        transform.gameObject.transform.FindChild("on").gameObject.SetActive(false);
        transform.gameObject.transform.FindChild("off").gameObject.SetActive(true);
    }

    public bool strikeIt()
    {
        if (!impotent)
        {
            impotent = true;
            // Starts the two-second lockout. Update counts it down each frame and clears impotent
            // once it reaches zero or below.
            timeSinceStruck = 2.0f;
            transform.gameObject.transform.FindChild("on").gameObject.SetActive(true);
            transform.gameObject.transform.FindChild("off").gameObject.SetActive(false);
            return true;
        }
        return false;
    }


    // Update is called once per frame
    void Update()
    {
        timeSinceStruck -= Time.deltaTime;
        if (timeSinceStruck <= 0.0f)
        {
            impotent = false;
        }
    }

}
