/*
 * Stops the linked MovingBlock when this collider hits anything except ignoreBC.
 */
using UnityEngine;

public class FrontStopper : MonoBehaviour
{
    public MovingBlock mb;
    public BoxCollider2D ignoreBC;

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.collider != ignoreBC)
        {
            mb.setStopped();
        }
    }
}
