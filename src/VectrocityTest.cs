using UnityEngine;
using Vectrosity;

public class VectrocityTest : MonoBehaviour {
	VectorLine theLine;
	VectorLine theLine2;
	VectorLine theLine3;
	public Material glowBigTexture;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
