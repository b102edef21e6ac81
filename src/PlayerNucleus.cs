/*
 * Kills the player when its trigger stays on a Spikes-tagged collider whose SpikeT is missing or
 * on, unless the win menu is showing.
 */
using UnityEngine;

public class PlayerNucleus : MonoBehaviour {
  
  public Nucleus myN;
  
  void OnTriggerStay2D (Collider2D Bam) {
    if (myN.isPlayer == true && Bam.gameObject.tag == "Spikes") {
      if (myN.gl.menuC.wonMenu.activeSelf) { //Hack to prevent deaths when winning.
        return;
      }
      
      SpikeT st = Bam.gameObject.GetComponent<SpikeT>();
      if (st == null   ||   st.isOn) {
        myN.gl.deathIt(this.gameObject.transform.position);
      }
    }
  }
}
