/*
 * Holds sprite renderers and alpha values; it defines no behaviour of its own.
 */
using UnityEngine;

public class BeamFlicker : MonoBehaviour {
	
	public SpriteRenderer[] spriteList;
	
	public float[] alphaList;

	
}
