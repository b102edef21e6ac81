/*
 * Component that holds only a public GameLoop reference and defines no behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class NPCNucleus : MonoBehaviour {
  
  public GameLoop gl;
}
