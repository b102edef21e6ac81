using UnityEngine;

public class Laser : MonoBehaviour
{
    /// <summary>
    /// Public, so Unity serializes it for the Inspector; unset means 0.
    /// </summary>
    public int strength;

    // Start is called before the first frame update
    void Start()
    {
        
    }
}
