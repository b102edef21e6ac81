/*
 * Routes 2D physics events from this collider to its Nucleus, to that nucleus's molecule, and to
 * the shared game object reached through myNucleus.gl. Trigger entry handles one-time pickups:
 * electrons or muons, the goal, laser tokens and surfaces. Trigger stay handles ongoing contact
 * with switches, signs, walls, fire, nano spheres and buttons. Collisions play a wall sound and,
 * for the player's molecule, move markers to the contact points. myNucleus must be assigned before
 * any event fires.
 */
using UnityEngine;

public class CatchingThings : MonoBehaviour
{
    public Nucleus myNucleus;
    /// <summary>
    /// Scratch fields that every event handler overwrites; they hold no state between events.
    /// </summary>
    private string tagName;
    private int i;

    private void OnTriggerEnter2D(Collider2D Bam)
    {
        tagName = Bam.gameObject.tag;

        // Untagged objects are ignored before any tag comparison.
        if (tagName == "Untagged")
        {
            return;
        }

        if (tagName == "ElectronSpot")
        {
            // ElectronMovingShrinking is checked before ElectronMoving. If neither is present,
            // nothing is added, but the object is still passed to snatchElectron below.
            if (Bam.gameObject.GetComponent<ElectronMovingShrinking>() != null)
            {

                if (Bam.gameObject.GetComponent<ElectronMovingShrinking>().isMuon == false)
                {
                    myNucleus.addElectron();
                }
                else
                {
                    myNucleus.addMuon();
                }
            }
            else if (Bam.gameObject.GetComponent<ElectronMoving>() != null)
            {
                if (Bam.gameObject.GetComponent<ElectronMoving>().isMuon == false)
                {
                    myNucleus.addElectron();
                }
                else
                {
                    myNucleus.addMuon();
                }
            }

            myNucleus.gl.snatchElectron(Bam.gameObject);
        }
        else if (myNucleus.isPlayer == true && tagName == "Goal")
        {
            myNucleus.gl.wonIt(this.gameObject.transform.position, Bam.gameObject);
            myNucleus.gl.deathAnimation(this.gameObject.transform.position);
            // This nucleus is hidden first, then every nucleus in its molecule is deactivated,
            // unregistered from gl and destroyed, in that order.
            myNucleus.gameObject.SetActive(false);

            for (i = 0; i < myNucleus.myMolecule.nucList.Length; i++)
            {
                myNucleus.myMolecule.nucList[i].gameObject.SetActive(false);
                myNucleus.gl.removeNucleus(myNucleus.myMolecule.nucList[i]);
                myNucleus.myMolecule.nucList[i].destroyMe();
            }
            
        }
        else if (tagName == "Token")
        {
            if (Bam.gameObject.GetComponent<Laser>() != null)
            {
                Laser theLaser = Bam.gameObject.GetComponent<Laser>();

                // A strength of -1 marks an electron token. If the molecule cannot take another
                // electron, the token stays active and can be touched again.
                if (theLaser.strength == -1)
                {
                    if (myNucleus.myMolecule.canAddElectron())
                    {
                        myNucleus.myMolecule.electronJustAdded = false;
                        myNucleus.myMolecule.addElectron();
                        theLaser.gameObject.SetActive(false);
                    }
                }
                else
                {
                    // True when the nucleus is left of the token, e.g. nucleus x 2 and token x 5
                    // give -3, which is below 0.
                    bool aBool = myNucleus.gameObject.transform.position.x - Bam.gameObject.transform.position.x < 0;
                    myNucleus.gl.fireLaser(Constants.convertToStrength(theLaser.strength, aBool));
                    theLaser.gameObject.SetActive(false);
                }
            }
        }
        else if (tagName == "Surface")
        {
            myNucleus.myMolecule.neutralize();
        }
    }

    void OnCollisionStay2D(Collision2D Bam)
    {
        // Contact markers are shown only for the molecule that contains the player.
        if (myNucleus.myMolecule.containsPlayer == true)
        {
            
            for(i = 0; i < Bam.contacts.Length; i++)
            {
                // Contacts past the number of markers in thePs are skipped; theQs is read at the
                // same index. Each marker keeps its own z.
                if (i < myNucleus.gl.tw.thePs.Length)
                {
                    myNucleus.gl.tw.thePs[i].transform.position = new Vector3(Bam.contacts[i].point.x, Bam.contacts[i].point.y, myNucleus.gl.tw.thePs[i].transform.position.z);
                    myNucleus.gl.tw.thePs[i].SetActive(true);
                    myNucleus.gl.tw.theQs[i].activateMe();
                }
            }
        }
    }

    /// <summary>
    /// Walls rotated less than 45 degrees about z reverse the vertical speed to 4 away from the
    /// wall's centre; other walls set horizontal speed instead. eulerAngles.z runs from 0 to 360,
    /// so a wall at 350 degrees takes the horizontal branch.
    /// </summary>
    private void bounceFromWall(GameObject theGO)
    {
        myNucleus.gl.ac.playFilter();
        if (theGO.transform.localRotation.eulerAngles.z < 45)
        {
            float myF = myNucleus.gameObject.transform.position.y - theGO.transform.position.y;
            // For example, nucleus y 3 and wall y 1 give 2, so the velocity becomes +4 (upward);
            // an offset of exactly 0 gives -4.
            if (myF > 0)
            {
                myNucleus.theRB.velocity = new Vector2(myNucleus.theRB.velocity.x, 4);
            }
            else
            {
                myNucleus.theRB.velocity = new Vector2(myNucleus.theRB.velocity.x, -4);
            }
        }
        else
        {
            float myF = myNucleus.gameObject.transform.position.x - theGO.transform.position.x;
            if (myF > 0)
            {
                myNucleus.theRB.velocity = new Vector2(4, myNucleus.theRB.velocity.y);
            }
            else
            {
                myNucleus.theRB.velocity = new Vector2(-4, myNucleus.theRB.velocity.y);
            }
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        // Plays for every collision, whatever the other object is.
        myNucleus.gl.ac.playWall();
    }

    private void OnTriggerStay2D(Collider2D Bam)
    {
        tagName = Bam.gameObject.tag;

        if (tagName == "Untagged")
        {
            return;
        }

        if (tagName == "Switch")
        {
            Bam.gameObject.GetComponent<Switches>().touchItStay();
        }

        if (tagName == "Info")
        {
            if (myNucleus.isPlayer == true)
            {
                Bam.gameObject.GetComponent<InfoSign>().touchItStay();
            }
        }

        if (tagName == "MultipleWall")
        {
            // Multiple walls bounce molecules with at most one atom. No wall bounces while
            // boundStateJustChanged is above 0.
            if (myNucleus.myMolecule.atomCount <= 1 && myNucleus.boundStateJustChanged <= 0)
            {
                bounceFromWall(Bam.gameObject);
                if(myNucleus.theFI != null)
                {
                    myNucleus.theFI.setParticlesGoing(2);
                }
            }
        }

        if (tagName == "SingleWall")
        {
            // Single walls bounce everything except a molecule of exactly one atom, which passes
            // through.
            if (myNucleus.myMolecule.atomCount != 1 && myNucleus.boundStateJustChanged <= 0)
            {
                bounceFromWall(Bam.gameObject);
                if (myNucleus.theFI != null)
                {
                    myNucleus.theFI.setParticlesGoing(1);
                }
            }
        }

        if (tagName == "Fire")
        {
            if (Bam.gameObject.GetComponent<FlameControl>() != null)
            {
                FlameControl theFC = Bam.gameObject.GetComponent<FlameControl>();
                myNucleus.addHeatFromFire(theFC.myVal);
            }
        }

        if (tagName == "NanoSphere")
        {
            NanoSphere theNS = Bam.gameObject.GetComponent<NanoSphere>();
            // impotent is set after the first grant, so each sphere gives energy once: level 1
            // gives 10, level 2 gives 2, level 3 gives 0.5. Any other level gives nothing but
            // still marks the sphere used.
            if (theNS.isOn == true && theNS.impotent == false)
            {
                if (theNS.myEnergy == 1)
                {
                    myNucleus.addEnergy(10, true);
                }
                if (theNS.myEnergy == 2)
                {
                    myNucleus.addEnergy(2, true);
                }
                if (theNS.myEnergy == 3)
                {
                    myNucleus.addEnergy(.5f, true);
                }
                theNS.impotent = true;
            }
        }

        if (tagName == "TokenButton")
        {
            if (Bam.gameObject.GetComponent<LaserButton>() != null)
            {
                LaserButton theLB = Bam.gameObject.GetComponent<LaserButton>();
                // The repeating laser fires only when strikeIt returns true.
                if (theLB.strikeIt())
                {
                    myNucleus.gl.fireLaserRepeat(theLB.strength);
                }
            }
            if (Bam.gameObject.GetComponent<STMButton>() != null)
            {
                STMButton theSTM = Bam.gameObject.GetComponent<STMButton>();
                theSTM.strikeIt();
            }
        }

        
        if(tagName == "Surface")
        {
            // Also runs on trigger entry, so a surface neutralizes the molecule on entry and again
            // every frame of contact.
            myNucleus.myMolecule.neutralize();
        }
    }
}
