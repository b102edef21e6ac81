/*
 * Simulates one nucleus of a 2D molecule game. CreateIt must run first: it fills the speed caps,
 * charge, molecule, starting electrons, sprites and image, and it sets started so that the
 * per-frame methods stop returning early. Each frame, UpdateYeah counts down timers, ages bond
 * history, and rebuilds the Rigidbody2D velocity from the forces, walking force and smoothed
 * sloshing velocity gathered since the last frame, then damps and caps it. Molecule-wide update,
 * redraw, type and energy calls pass through only from the molecule's first nucleus. Sprite choice
 * reflects player, static-and-alone, cold or heated state.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

/// <summary>
/// Bond-history entry holding a nucleus once bound to and a countdown that UpdateYeah lowers by one
/// per call, dropping the entry when it reaches zero.
/// </summary>
public struct HistoryTime {
  public Nucleus wasBoundTo;
  public float timeAgo;
  
  public void setIt (Nucleus iHad) {
    wasBoundTo = iHad;
    // The countdown is in UpdateYeah calls, so the entry survives 60 calls whatever the frame
    // rate.
    timeAgo = 60f; //1 second
  }
}

public class Nucleus : MonoBehaviour {
  
  public GameLoop gl;
  
  public Molecule myMolecule;
  
  public Sprite whiteProton;
  public Sprite blueProton;
  public Sprite greyProton;
  public Sprite redProton;
  public Sprite pinkProton;
  public Sprite whiteCircle;
  public Sprite blueCircle;
  public Sprite greyCircle;
  public Sprite redCircle;
  public Sprite pinkCircle;
  
  public GameObject hydrogenN; //single protons
  public GameObject heliumN; //double protons
  public GameObject oxygenN; //oxygen
  
  public GameObject colorHolder;
  public GameObject hydrogenColor;
  public GameObject oxygenColor;
  public GameObject heliumColor;
  
  public Vectrosity_Atom va;
  public SpinningCode spinningEHolder1;
  public SpinningCode spinningEHolder2;
  
  public GameObject electronShells;
  public GameObject muonShells;
  
  
  //bond history
  public List<HistoryTime> bondHistory;
  
  public int protonCount;
  /// <summary>
  /// Equals protonCount, except that 8 protons give 2; set in CreateIt.
  /// </summary>
  public int valenceNucCharge;
  
  public bool isStatic = false;
  
  public Rigidbody2D theRB;
  private CircleCollider2D theColl;
  
  public PlayerNucleus pn;
  public NPCNucleus npcn;
  private WalkingAround myWA;
  
  public GameObject spinningPart;
  public GameObject staticPart;
  
  public Vector2 forceIs;
  public Vector2 rotationForce;
  
  public Vector2 myPos;
  public Vector2 myVel;
  
  public Nucleus wasBoundTo;
  /// <summary>
  /// Frame countdown. While it is nonzero, a lone static nucleus still takes forces and stays
  /// solid, and lockDown runs on the frame it reaches zero.
  /// </summary>
  public int waitToStatic = 0;
  
  bool started = false;
  
  /// <summary>
  /// Cap in the scaled velocity units of UpdateYeah (Rigidbody velocity times 15); CreateIt stores
  /// its square in maxSpeed2.
  /// </summary>
  private float maxSpeed = 41.25f;
  private float maxSpeed2;
  
  /// <summary>
  /// Damping per 1/30 second: UpdateYeah raises it to 30·deltaTime, so the loss depends on elapsed
  /// time and not on frame count.
  /// </summary>
  private float slowDownFactor = 0.98f;
  
  /// <summary>
  /// Heated molecules get double the cap and lighter damping than cold ones.
  /// </summary>
  private float maxSpeed_Hot = 82.5f;
  private float maxSpeed_Hot2;
  
  private float slowDownFactor_Hot = 0.99f;
  
  /// <summary>
  /// Added raw to the velocity in the next UpdateYeah, then zeroed, so each value applies once.
  /// </summary>
  public Vector2 savedWalkingForce = new Vector2(0,0);
  
  public bool isPlayer = false;
  
  /// <summary>
  /// Frame countdown that UpdateYeah lowers toward zero and never below it.
  /// </summary>
  public int boundStateJustChanged;
  
  public FilterIssue theFI;
  
  public GameObject nucSR1; //hydrogen
  public GameObject nucSR2; //helium
  
  /// <summary>
  /// sloshingVel1 receives input from setSloshingVel1; savedSloshingVel1 is the smoothed amount
  /// added last frame, which UpdateYeah subtracts before adding the new one.
  /// </summary>
  public Vector2 sloshingVel1 = new Vector2(0f, 0f);
  public Vector2 savedSloshingVel1 = new Vector2(0f, 0f);
  
  public int waitToBond = 0;
  
  /// <summary>
  /// While true, UpdateYeah calls setSize every frame until the collider reaches its target radius.
  /// </summary>
  public bool settingSize = false;
  
  public float eCount;
  public float mCount;
  
  public float myRad;
  
  private TrailRenderer myTR;
  public CircularProgress_Heat cp_h;
  
  public void CreateIt (int pCount, int eCount, bool isS, bool isP) {
    // Squared caps let UpdateYeah compare squared speed and take a square root only when the cap
    // is exceeded.
    this.maxSpeed2 = maxSpeed * maxSpeed;
    this.maxSpeed_Hot2 = maxSpeed_Hot * maxSpeed_Hot;
    this.protonCount = pCount;
    this.valenceNucCharge = this.protonCount;
    if (this.valenceNucCharge == 8) {
      this.valenceNucCharge = 2;
    }
    
    va.myNuc = this;
    this.isStatic = isS;
    
    this.waitToBond = 0;
    
    this.waitToStatic = 0;
    
    this.bondHistory = new List<HistoryTime>();
    
    myVel = new Vector2(0f, 0f);
    savedWalkingForce = new Vector2(0f, 0f);
    
    forceIs = new Vector2(0f, 0f);
    
    rotationForce = new Vector2(0f, 0f);
    
    // A missing CircleCollider2D leaves theColl null; setSize and the trigger toggle then do
    // nothing.
    theColl = this.gameObject.GetComponent<CircleCollider2D>();
    
    if (theRB == null) {
      theRB = this.gameObject.GetComponent<Rigidbody2D>();
    }
    
    // Image children are looked up by name only when the field is unassigned.
    if (nucSR1 == null) {
      nucSR1 = this.gameObject.transform.FindChild("NucleusImage").FindChild("Hydrogen").gameObject;
    }
    
    if (nucSR2 == null) {
      nucSR2 = this.gameObject.transform.FindChild("NucleusImage").FindChild("Helium").gameObject;
    }
    
    isPlayer = isP;
    // Only the player gets a WalkingAround component and a trail; myTR stays null otherwise, which
    // setTrailerColor checks for.
    if (isPlayer) {
      myWA = this.gameObject.AddComponent<WalkingAround>();
      myWA.myN = this;
      myWA.theRB = this.gameObject.GetComponent<Rigidbody2D>();
      
      // Loads prefab into the scene
      GameObject prefab = Instantiate (Resources.Load ("Tiles/Trailer")) as GameObject;
      
      // Parents the prefab object to this nucleus
      prefab.transform.parent = this.transform;
      
      // Sets new objects localScale 1,1,1 so parented object is same size as
      // objects children
      prefab.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
      
      // Resets localPosition to 0,0,0 so parented object is same position as
      // objects children
      prefab.transform.localPosition = new Vector3 (0f, 0f, .01f);
      
      myTR = prefab.GetComponent<TrailRenderer>();
    }
    
    // The molecule must exist before the electron loop, because addElectron forwards to
    // myMolecule.
    this.myMolecule = ScriptableObject.CreateInstance ("Molecule") as Molecule;
    myMolecule.gl = gl;
    myMolecule.Init(this);
    
    // fakeMuted stays raised for the whole starting-electron loop, and electronJustAdded is reset
    // after each addition.
    gl.ac.fakeMuted = true;
    // eCount here is the int parameter, which hides the float field of the same name.
    for (int eCount_i = 0; eCount_i < eCount; eCount_i++) {
      this.addElectron();
      myMolecule.electronJustAdded = false;
    }
    gl.ac.fakeMuted = false;
    
    this.setColor();
    
    lockDown();
    
    // Set after setup, so the guarded per-frame methods do nothing on a half-built nucleus.
    started = true;
    
    drawNucleusImage();
  }
  
  /// <summary>
  /// Picks one sprite by priority: player (white, or pink when heat is nonzero), static and alone
  /// (grey), cold (blue), else heated (red). One or two protons use proton sprites and other counts
  /// use circles; the sprite then goes to every child with a SpriteRenderer in the three image
  /// groups.
  /// </summary>
  public void setColor () {
    
    Sprite whiteProt = whiteProton;
    
    if (protonCount == 1 || protonCount == 2) {
      if (isPlayer) {
        setTrailerColor();
        if (myMolecule.heatEnergy == 0) {
          whiteProt = whiteProton;
        } else {
          whiteProt = pinkProton;
        }
      } else if (isStatic   &&   myMolecule.atomCount == 1) {
        whiteProt = greyProton; //gray
      } else if (myMolecule.heatEnergy == 0) {
        whiteProt = blueProton; //blue
      } else {
        whiteProt = redProton; //red
      }
    } else {
      whiteProt = whiteCircle;
      
      if (isPlayer) {
        setTrailerColor();
        if (myMolecule.heatEnergy == 0) {
          whiteProt = whiteCircle;
        } else {
          whiteProt = pinkCircle;
        }
      } else if (isStatic   &&   myMolecule.atomCount == 1) {
        whiteProt = greyCircle; //gray
      } else if (myMolecule.heatEnergy == 0) {
        whiteProt = blueCircle; //blue
      } else {
        whiteProt = redCircle; //red
      }
    }
    
    //change nucleus color
    if (this.hydrogenN != null) {
      for (int iter = 0; iter < this.hydrogenN.transform.childCount; iter++) {
        SpriteRenderer theSR = this.hydrogenN.transform.GetChild(iter).GetComponent<SpriteRenderer>();
        if (theSR != null) { //don't SPAM!
          theSR.sprite = whiteProt;
        }
      }
    }
    if (this.heliumN != null) {
      for (int iter = 0; iter < this.heliumN.transform.childCount; iter++) {
        SpriteRenderer theSR = this.heliumN.transform.GetChild(iter).GetComponent<SpriteRenderer>();
        if (theSR != null) { //don't SPAM!
          theSR.sprite = whiteProt;
        }
      }
    }
    if (this.oxygenN != null) {
      for (int iter = 0; iter < this.oxygenN.transform.childCount; iter++) {
        SpriteRenderer theSR = this.oxygenN.transform.GetChild(iter).GetComponent<SpriteRenderer>();
        if (theSR != null) { //don't SPAM!
          theSR.sprite = whiteProt;
        }
      }
    }
  }
  
  /// <summary>
  /// Red trail while heat energy is positive and white otherwise; does nothing for non-players or
  /// without a trail.
  /// </summary>
  public void setTrailerColor () {
    if (!isPlayer) {
      return;
    }
    if (myTR == null) {
      return;
    }
    
    if (myMolecule.heatEnergy > 0) {
      myTR.material.color = Color.red;
    } else {
      myTR.material.color = Color.white;
    }
  }
  
  /// <summary>
  /// Repaints only a static nucleus that is alone in its molecule; the static-and-alone case in
  /// setColor gives it the grey sprite.
  /// </summary>
  public void lockDown () {
    if (isStatic == false) return;
    
    if (myMolecule.atomCount > 1) {
      return;
    }
    
    //LOCK IT UP RIGHT
    setColor ();
  }
  
  /// <summary>
  /// Repaints any static nucleus whatever its molecule size.
  /// </summary>
  public void unlockDown () {
    if (isStatic == false) return;
    
    setColor ();
  }
  
  public void addBondHistory (Nucleus withNuc) {
    HistoryTime theHis = new HistoryTime ();
    theHis.setIt (withNuc);
    bondHistory.Add (theHis);
  }
  
  /// <summary>
  /// True if any unexpired entry names withNuc. Duplicates are possible because addBondHistory
  /// never checks for them.
  /// </summary>
  public bool bondHistoryQuery (Nucleus withNuc) {
    bool toReturn = false;
    
    for (int iter = 0; iter < bondHistory.Count; iter++) {
      if (bondHistory[iter].wasBoundTo == withNuc) {
        toReturn = true;
      }
    }
    
    return toReturn;
  }
  
  /// <summary>
  /// Only 1, 2 or 8 protons show a group; any other count hides all six objects.
  /// </summary>
  public void drawNucleusImage () {
    hydrogenN.SetActive(protonCount == 1);
    heliumN.SetActive(protonCount == 2);
    oxygenN.SetActive(protonCount == 8);
    
    hydrogenColor.SetActive(protonCount == 1);
    heliumColor.SetActive(protonCount == 2);
    oxygenColor.SetActive(protonCount == 8);
  }
  
  /// <summary>
  /// myWA exists only for the player, so the isPlayer check also keeps this from touching null.
  /// </summary>
  public void preUpdate () {
    if (this.isPlayer) {
      myWA.UpdateYeah();
    }
  }
  
  /// <summary>
  /// Called by every nucleus, but only the molecule's first nucleus forwards, so the molecule
  /// updates once per round of calls.
  /// </summary>
  public void UpdateMyMolecule () {
    if (started == false)
      return;
    
    if (myMolecule.nucList[0] == this) {
      //do this once per molecule
      myMolecule.UpdateYeah();
    }
  }
  
  public void betterRedrawIt () {
    if (started == false)
      return;
    
    if (myMolecule.nucList[0] == this) {
      //do this once per molecule
      myMolecule.betterRedraw();
    }
  }
  
  /// <summary>
  /// One physics step for this nucleus; it consumes forceIs, savedWalkingForce and sloshingVel1 and
  /// clears each, so callers must add them again before the next call.
  /// </summary>
  public void UpdateYeah () {
    if (started == false) {
      return;
    }
    
    // Countdowns stop at zero.
    if (boundStateJustChanged > 0) {
      boundStateJustChanged--;
    }
    if (waitToBond > 0) {
      waitToBond--;
    }
    if (waitToStatic > 0) {
      waitToStatic--;
      if (waitToStatic == 0) {
        lockDown();
      }
    }
    
    // Walks backwards so RemoveAt does not shift entries not yet visited; HistoryTime is a struct,
    // so the lowered copy must be written back.
    for (int iter = bondHistory.Count - 1; iter >= 0; iter--) {
      HistoryTime theHis = bondHistory[iter];
      theHis.timeAgo--;
      if (theHis.timeAgo <= 0) {
        bondHistory.RemoveAt(iter);
      } else {
        bondHistory[iter] = theHis;
      }
    }
    
    float constToGoBy = 15f;
    
    float deltaTimeIs = Time.deltaTime;
    
    myVel = theRB.velocity * constToGoBy;
    // Removes last frame's sloshing so it does not pile up in the Rigidbody velocity.
    myVel = myVel - savedSloshingVel1;
    
    // Force is scaled by 10·deltaTime, while walking force is added unscaled.
    myVel = new Vector2(myVel.x + 10 * this.forceIs.x * deltaTimeIs + this.savedWalkingForce.x,
                        myVel.y + 10 * this.forceIs.y * deltaTimeIs + this.savedWalkingForce.y);
    savedWalkingForce.x = 0;
    savedWalkingForce.y = 0;
    
    // Damping and capping are skipped only for a non-player, single-atom nucleus whose
    // waitToStatic is still counting down.
    if (waitToStatic == 0 ||
        isPlayer ||
        myMolecule.atomCount > 1) {
      if (myMolecule.heatEnergy == 0) {
        // At deltaTime 1/60 the exponent is 0.5, so 0.98^0.5 ≈ 0.99 keeps about 99% of the speed
        // per frame (hot: 0.99^0.5 ≈ 0.995).
        myVel = myVel * Mathf.Pow(slowDownFactor, 30.0f * deltaTimeIs);
        
        float myVelMag2 = myVel.x * myVel.x + myVel.y * myVel.y;
        
        if (myVelMag2 > maxSpeed2) {
          // Rescales to the cap and keeps the direction: speed 82.5 divided by 82.5/41.25 = 2
          // gives 41.25.
          myVel = myVel / (Mathf.Sqrt(myVelMag2) / maxSpeed);
        }
      } else {
        myVel = myVel * Mathf.Pow(slowDownFactor_Hot, 30.0f * deltaTimeIs);
        
        float myVelMag2 = myVel.x * myVel.x + myVel.y * myVel.y;
        
        if (myVelMag2 > maxSpeed_Hot2) {
          myVel = myVel / (Mathf.Sqrt(myVelMag2) / maxSpeed_Hot);
        }
      }
    }
    
    
    //fix jitter!
    if (isStatic == true &&
        myMolecule.atomCount == 1 &&
        waitToStatic == 0 &&
        (myVel.x*myVel.x + myVel.y*myVel.y) < 1f) {
      //make trigger
      if (theColl != null) {
        // A static lone nucleus that has settled below scaled speed 1 becomes a trigger; any other
        // state makes the collider solid again.
        theColl.isTrigger = true;
      }
    } else {
      //make bound
      if (theColl != null) {
        theColl.isTrigger = false;
      }
    }
    
    forceIs.x = 0;
    forceIs.y = 0;
    
    //NANNNNNs
    if (myVel.x == float.PositiveInfinity ||
        myVel.x == float.NegativeInfinity ||
        float.IsNaN (myVel.x) ||
        myVel.y == float.PositiveInfinity ||
        myVel.y == float.NegativeInfinity ||
        float.IsNaN (myVel.y)) {
      // Infinite or NaN velocity is zeroed before it can reach the Rigidbody.
      myVel.x = 0;
      myVel.y = 0;
    }
    
    // Blends 30% of new input with 70% of last frame's value: input (10,0) after (0,0) gives
    // (3,0), and with no new input the next frame gives (2.1,0).
    sloshingVel1 = (0.3f)*sloshingVel1 + (0.7f)*savedSloshingVel1;
    
    myVel = new Vector2(myVel.x + sloshingVel1.x,
                        myVel.y + sloshingVel1.y);
    savedSloshingVel1 = sloshingVel1;
    sloshingVel1 = Vector2.zero;
    
    theRB.velocity = new Vector2(myVel.x/constToGoBy, myVel.y/constToGoBy);
    
    
    if (settingSize) {
      setSize();
    }
    
    // Display strength is 1 while the player's molecule has one atom and 2 otherwise.
    if (isPlayer) {
      if (myMolecule.atomCount == 1) {
        gl.ld.st.setDisplayStrength (1);
      } else {
        gl.ld.st.setDisplayStrength (2);
      }
    }
  }
  
  
  /// <summary>
  /// Forces add up until the next UpdateYeah uses them; they are ignored for a settled static lone
  /// nucleus.
  /// </summary>
  public void addForceE (float xIs, float yIs) {
    if (isStatic == true &&
        myMolecule.atomCount == 1 &&
        waitToStatic == 0) {
      return;
    }
    forceIs.x += xIs;
    forceIs.y += yIs;
  }
  
  
  /// <summary>
  /// Replaces rather than adds, so the last call before UpdateYeah wins.
  /// </summary>
  public void setSloshingVel1 (Vector2 sVel) {
    if (isStatic == true &&
        myMolecule.atomCount == 1 &&
        waitToStatic == 0) {
      return;
    }
    
    sloshingVel1 = sVel;
  }
  
  /// <summary>
  /// Grows the collider radius by 0.03 per call toward the radius from Constants.whatRadius, but
  /// shrinks it in one step; from 0.50 toward 0.56 it goes 0.53, then about 0.56, and settingSize
  /// clears once the target is reached.
  /// </summary>
  public void setSize () {
    if (theColl == null) {
      return;
    }
    
    myRad = Constants.whatRadius(myMolecule.outermostLayer, myMolecule.outermostMuonLayer, this.protonCount);
    
    float currentRad = theColl.radius;
    
    if (currentRad == this.myRad) {
      settingSize = false;
      return;
    }
    if (currentRad > this.myRad) {
        theColl.radius = this.myRad;
        settingSize = false;
    }
    
    currentRad += .03f;
    if (currentRad > this.myRad) {
      currentRad = this.myRad;
      settingSize = false;
    }
    
    theColl.radius = currentRad;
  }
  
  /// <summary>
  /// Clears force and converts local position to board units: subtract the board minimum and divide
  /// by 1.5/1.125/2 ≈ 0.667, so 2 units above kMinXBoard gives myPos.x 3. spinningPart's position
  /// is used when it exists.
  /// </summary>
  public void clearForceAndFindPosition () {    
    forceIs.x = 0f;
    forceIs.y = 0f;
    
    float factorIs = 1.5f / 1.125f / 2f;
    
    float adjustXInT = Constants.kMinXBoard;
    float adjustYInT = Constants.kMinYBoard;
    
    if (spinningPart != null) {
      myPos.x = (spinningPart.transform.localPosition.x - adjustXInT) / factorIs;
      myPos.y = (spinningPart.transform.localPosition.y - adjustYInT) / factorIs;
    } else {
      myPos.x = (this.gameObject.transform.localPosition.x - adjustXInT) / factorIs;
      myPos.y = (this.gameObject.transform.localPosition.y - adjustYInT) / factorIs;
    }
  }
  
  /// <summary>
  /// Only the first nucleus reports the molecule's type; the others return NONE.
  /// </summary>
  public MoleculeType myMoleculeType () {
    if (myMolecule.nucList[0] != this) {
      return MoleculeType.NONE;
    }
    
    return myMolecule.moleculeType;
  }
  
  /// <summary>
  /// Forwards only from the first nucleus, unless focusedBeam lets any nucleus forward.
  /// </summary>
  public void addEnergy (float eToAdd, bool focusedBeam) {
    if (myMolecule.nucList[0] == this || focusedBeam) {
      myMolecule.addEnergy(eToAdd);
    }
  }
  
  
  /// <summary>
  /// 1 adds heat and -1 removes it; 0 or any other value does nothing.
  /// </summary>
  public void addHeatFromFire (int withVal) {
    if (withVal == 0) {
      return;
    }
    if (withVal == 1) {
      myMolecule.addHeat(false, true);
    }
    if (withVal == -1) {
      myMolecule.removeHeat(false);
    }
  }
  
  public void addMuon () {
    myMolecule.addMuon();
  }
  
  public void addElectron () {
    myMolecule.addElectron();
  }
  
  public float getElectronCount () {
    return myMolecule.electronPer();
  }
  
  public float getMuonCount () {
    return myMolecule.muonPer();
  }
  
  /// <summary>
  /// Children are gathered first and destroyed afterwards; the nucleus's own GameObject is left in
  /// place.
  /// </summary>
  public void destroyMe () {
    this.va.destroyMe();
    
    List<GameObject> children = new List<GameObject>();
    foreach (Transform child in this.gameObject.transform) {
      children.Add(child.gameObject);
    }
    children.ForEach(child => UnityEngine.Object.Destroy(child));
  }
}
