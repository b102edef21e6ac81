using UnityEngine;

/// <summary>
/// Only holds levelTo; setTo does not change it.
/// </summary>
public class LevelButton : MonoBehaviour {
    public int levelTo;
	// Use this for initialization
	void Start () {
	
	}

    public void setTo(int lev) {
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
