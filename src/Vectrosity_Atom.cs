/*
 * Draws a nucleus's shells and electrons through four regular shell drawers in vsList and one muon
 * drawer at vsList_muons[0]. Most methods take 1-based levels and ignore levels above 4.
 * setElectronLevels reads per-spot codes plus extra entries, compares them with the arrays from
 * its previous call to animate electrons leaving, then gives each drawer a per-spot mark array.
 * Those arrays are kept until burstClearHistory drops them. setMarker shows a charge sprite only
 * for molecules containing oxygen.
 */
using UnityEngine;
using System.Collections.Generic;

public class Vectrosity_Atom : MonoBehaviour {
  
  public Nucleus myNuc;
  public Vectrosity_Shell[] vsList;
  public Vectrosity_Shell[] vsList_muons;
  public List<ElectronAngler> electronList;
  public List<GameObject> greyElectronList;
  public int[] prevESpotList;
  public List<int> prevExtraElectronList;
  /// <summary>
  /// Copied from the molecule's valence nuclear charge on each setElectronLevels; counted spots up
  /// to it are marked 1 and later ones 2.
  /// </summary>
  private int electronNeutralBar;
  
  public Sprite electronSprite;
  public Sprite holeSprite;
  public SpriteRenderer markerSpot;
  public Sprite markerNeg;
  public Sprite markerPos;
  public Sprite markerNeg_2;
  
  // Use this for initialization
  void Start () {
  }
  
  /// <summary>
  /// With no history, the next setElectronLevels animates no departures.
  /// </summary>
  public void burstClearHistory () {
    prevESpotList = null;
    prevExtraElectronList = null;
  }
  
  /// <summary>
  /// markerPos when protons exceed electrons, markerNeg for exactly one extra electron, markerNeg_2
  /// for two or more; hidden when no oxygen or when balanced.
  /// </summary>
  public void setMarker (bool containsOxygen, int protonCount, int electronCount) {
    if (containsOxygen == false) {
      markerSpot.gameObject.SetActive (false);
      return;
    }
    
    if (protonCount == electronCount) {
      markerSpot.gameObject.SetActive (false);
      return;
    }
    
    markerSpot.gameObject.SetActive (true);
    if (protonCount > electronCount) {
      markerSpot.sprite = markerPos;
    } else if (protonCount == electronCount - 1) {
      markerSpot.sprite = markerNeg;
    }
    else {
      markerSpot.sprite = markerNeg_2;
    }
  }
  
  public void setElectronLevels (int[] eSpotList, List<int> extraElectrons) {
    electronNeutralBar = myNuc.myMolecule.valenceNuclearCharge;
    
    
    // A spot that held an electron last time (code 0 or more, or -4) and now reads -1 or -3 gets a
    // flying copy; electronList is indexed by spot, with extras after eSpotList.Length.
    if (prevESpotList != null) {
      for (int iter = 0; iter < eSpotList.Length; iter++) {
        if (iter < prevESpotList.Length &&
            (prevESpotList[iter] >= 0 || prevESpotList[iter] == -4)
            ) {
          if (eSpotList[iter] == -1 || eSpotList[iter] == -3) {
            this.sendAwayE(electronList[iter].gameObject);
          }
        }
      }
      
      // Extras past the new count fly off too: with 2 extras before and 1 now,
      // electronList[eSpotList.Length + 1] is sent away.
      for (int iter = 0; iter < prevExtraElectronList.Count; iter++) {
        if (iter >= extraElectrons.Count) {
          this.sendAwayE(electronList[eSpotList.Length + iter].gameObject);
        }
      }
    }
    
    // The arrays are kept by reference, so later changes by the caller alter this history.
    prevESpotList = eSpotList;
    prevExtraElectronList = extraElectrons;
    
    
    // Shared by the muon pass and all shell passes. Muon spots (-4) count first, then shells from
    // 3 down to 0; with electronNeutralBar 2, one muon and two shell-3 spots, the shell spots get
    // marks 1 and 2.
    int spotsTaken = 0; //start with 0 and iterate up...
    
    //muon!
    for (int whichDir = 0; whichDir < 1; whichDir++) {
      //reg sets first
      int[] whatToSet = new int[eSpotList.Length];
      // Muon pass: runs once, for drawer 0 only.
      for (int eSpotIter = 0; eSpotIter < eSpotList.Length; eSpotIter++) {
        if (eSpotList[eSpotIter] == -4) {
          whatToSet[eSpotIter] = 1;
          spotsTaken++;
        }
      }
      
      List<int> extrasToSet = new List<int>();
      for (int mEIter = 0; mEIter < extraElectrons.Count; mEIter++) {
        if (extraElectrons[mEIter] == -4) {
          extrasToSet.Add(100); //i am muon!
        }
      }
      
      vsList_muons[whichDir].setElectronsFromList(whatToSet, extrasToSet);
    }
    
    for (int whichDir = 3; whichDir >= 0; whichDir--) {
      //reg sets first
      int[] whatToSet = new int[eSpotList.Length];
      for (int eSpotIter = 0; eSpotIter < eSpotList.Length; eSpotIter++) {
        if (eSpotList[eSpotIter] == whichDir) {
          if (spotsTaken < this.electronNeutralBar) {
            whatToSet[eSpotIter] = 1;
          } else {
            whatToSet[eSpotIter] = 2;
          }
          spotsTaken++;
        }
        // Codes -2 and -1 are handled only in the innermost pass; -1 becomes -1 once the neutral
        // count is reached, else -11, and it also uses up a spot.
        if (whichDir == 0 && eSpotList[eSpotIter] == -2) {
          whatToSet[eSpotIter] = -2;
        }
        if (whichDir == 0 && eSpotList[eSpotIter] == -1) {
          if (spotsTaken >= this.electronNeutralBar) {
            whatToSet[eSpotIter] = -1;
          } else {
            whatToSet[eSpotIter] = -11;
          }
          spotsTaken++;
        }
      }
      
      List<int> extrasToSet = new List<int>();
      for (int extraIter = 0; extraIter < extraElectrons.Count; extraIter++) {
        if (extraElectrons[extraIter] == whichDir) {
          extrasToSet.Add(100); //i am MUON!
        }
      }
      
      vsList[whichDir].setElectronsFromList(whatToSet, extrasToSet);
    }
  }
  
  /// <summary>
  /// Hides the electron and tweens a RunAwayE copy over 0.55 s to four times its offset from the
  /// molecule's average nucleus position, shrinking it. An electron 0.5 right of the average lands
  /// 2 right of it, and the copy is reparented to the nucleus's parent.
  /// </summary>
  public void sendAwayE (GameObject theE) {
    theE.SetActive(false);
    
    //Create a little cartoon one and send it flyin'!
    GameObject egg = Instantiate(Resources.Load("RunAwayE")) as GameObject;
    egg.transform.parent = myNuc.transform;
    egg.transform.position = theE.transform.position;
    egg.transform.localScale = theE.transform.localScale;
    egg.transform.parent = myNuc.transform.parent;
    egg.GetComponent<SpriteRenderer>().color = theE.GetComponent<SpriteRenderer>().color;
    
    float destinationX = 4 * theE.transform.localPosition.x + theE.transform.position.x;
    float destinationY = 4 * theE.transform.localPosition.y + theE.transform.position.y;
    Vector3 posIs = theE.transform.position;
    
    float avgX = 0;
    float avgY = 0;
    for (int iter = 0; iter < myNuc.myMolecule.atomCount; iter++) {
      avgX += myNuc.myMolecule.nucList[iter].transform.position.x;
      avgY += myNuc.myMolecule.nucList[iter].transform.position.y;
    }
    avgX = avgX/myNuc.myMolecule.atomCount;
    avgY = avgY/myNuc.myMolecule.atomCount;
    
    destinationX = 4 * (posIs.x - avgX) + avgX;
    destinationY = 4 * (posIs.y - avgY) + avgY;
    
    iTween.MoveTo(egg, iTween.Hash("x", destinationX, "y", destinationY, "easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time", 0.55f, "oncompletetarget", egg, "oncomplete", "disableMe", "islocal", false));
    iTween.ScaleTo(egg, iTween.Hash("scale", new Vector3(.01f, .01f, 1.0f), "amount", 0, "easetype", iTween.EaseType.easeInOutSine, "delay", 0f, "time", 0.55f));
  }
  
  public void deactivateElectrons () {
    for (int iter = 0; iter < electronList.Count; iter++) {
      electronList[iter].gameObject.SetActive(false);
    }
    for (int iter = 0; iter < greyElectronList.Count; iter++) {
      greyElectronList[iter].SetActive(false);
    }
  }
  
  /// <summary>
  /// Passes empty arrays to the four shell drawers and the muon drawer.
  /// </summary>
  public void hideAllElectrons () {
    int[] zeroedList = new int[0];
    List<int> muonList = new List<int>();
    for (int whichLev = 0; whichLev < 4; whichLev++) {
      vsList[whichLev].setElectronsFromList(zeroedList, muonList);
    }
    
    vsList_muons[0].setElectronsFromList(zeroedList, muonList);
  }
  
  /// <summary>
  /// whichLevel is 1-based here; the muon flag uses the single muon drawer whatever the level.
  /// </summary>
  public void hideLine (int whichLevel, bool isMuon) {
    if (whichLevel > 4) {
      return;
    }
    
    if (isMuon == false) {
      vsList[whichLevel-1].hideIt();
    } else {
      vsList_muons[0].hideIt();
    }
  }
  
  public void createCircleOrbit (int whichLevel, bool fullAlpha, bool isExcited, bool isMuon) {
    if (whichLevel > 4) {
      return;
    }
    
    if (isMuon == false) {
      vsList[whichLevel-1].drawCircle(fullAlpha, isExcited);
    } else {
      vsList_muons[0].drawCircle (fullAlpha, isExcited);
    }
  }
  
  public void createEllipticalOrbit (int whichLevel, bool fullAlpha, bool isExcited, float gapBetweenIt, bool isMuon) {
    if (whichLevel > 4) {
      return;
    }
    
    float myRadius = Constants.whatRadiusForE (whichLevel, 0, myNuc.protonCount);
    
    // Stretches the shell horizontally by 1 + 0.35·gap/radius: gap 2 and radius 1.4 give a scale
    // of 1.5.
    float eLength = 1.0f + (0.5f)*gapBetweenIt*0.7f/myRadius;
    
    if (isMuon == false) {
      vsList[whichLevel-1].transform.localScale = new Vector3(eLength, 1, 1);
      vsList[whichLevel-1].drawEllipse(fullAlpha, isExcited, gapBetweenIt);
    } else {
      vsList_muons[0].transform.localScale = new Vector3(eLength, 1, 1);
      vsList_muons[0].drawEllipse (fullAlpha, isExcited, gapBetweenIt);
    }
  }
  
  public void createSingleCheeksOrbit (int whichLevel, bool fullAlpha, bool isExcited, float gapBetweenIt, bool isMuon) {
    if (whichLevel > 4) {
      return;
    }
    
    if (isMuon == false) {
      vsList[whichLevel-1].drawSingleCheek(fullAlpha, isExcited, gapBetweenIt);
    } else {
      vsList_muons[0].drawSingleCheek (fullAlpha, isExcited, gapBetweenIt);
    }
  }
  
  public void createDoubleCheeksOrbit (int whichLevel, bool fullAlpha, bool isExcited, float gapBetweenIt0, float gapBetweenIt1, float angleTo0, float angleTo1, bool isMuon) {
    if (whichLevel > 4) {
      return;
    }
    
    //draw based on numbers!
    if (isMuon == false) {
      vsList[whichLevel-1].drawDoubleCheek(fullAlpha, isExcited, gapBetweenIt0, gapBetweenIt1, angleTo0, angleTo1);
    } else {
      vsList_muons[0].drawDoubleCheek (fullAlpha, isExcited, gapBetweenIt0, gapBetweenIt1, angleTo0, angleTo1);
    }
  }
  
  public void hideAll () {
    for (int iter = 0; iter < vsList.Length; iter++) {
      vsList[iter].hideIt();
    }
    vsList_muons[0].hideIt();
  }
  
  /// <summary>
  /// Destroys each regular shell drawer and the muon drawer.
  /// </summary>
  public void destroyMe () {
    for (int iter = 0; iter < vsList.Length; iter++) {
      vsList[iter].destroyMe();
    }
    vsList_muons[0].destroyMe();
  }
  
  // Update is called once per frame
  void Update () {
  }
}
