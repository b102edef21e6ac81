/*
 * Empty walking component: its constructor, Start and UpdateYeah all do nothing.
 */
using UnityEngine;

public class NPCWalking : MonoBehaviour {
  
  public NPCWalking () {
    
  }
  
  void Start () {
  }
  
  public void UpdateYeah () {
    return;
  }
}
