/*
 * Models a small bonded group of nuclei with per-level electron and muon occupancy, its bonds,
 * heat and orbit drawing. Each Init form counts and sorts the nuclei, chooses an orbit style,
 * builds Bond objects, sets charge limits, then calls recountElectrons and redrawMe. The list form
 * also destroys the nuclei's previous molecules, and the two-nucleus form merges two molecules
 * through it. Every occupancy change edits electronStates or muonStates and then calls
 * recountElectrons, which rebuilds counts, per-nucleus charge, displayed slots and bond order.
 * destroyIt splits the molecule at a bond by dealing its level states into two new molecules,
 * while UpdateYeah ages timers by Time.deltaTime, clears the one-change flags and applies the H2O
 * angle force.
 */
using UnityEngine;
using System.Collections.Generic;

public class Molecule : ScriptableObject {
	public GameLoop gl;
	public Nucleus[] nucList;
	public Bond[] bondList;

	public int atomCount;
	public int protonCount;
	public int hCount;
	public int oCount;
	public int heCount;
	public int greyElectronCount;
	public int valenceNuclearCharge;

	public int electronCount = 0; 
	public int muonCount = 0;

	/// <summary>
	/// Particle count per energy level, index 0 innermost, five levels. recountElectrons sums these
	/// into electronCount, and every add, remove, split and merge edits this array rather than the
	/// count.
	/// </summary>
	public int [] electronStates;
	/// <summary>
	/// Muon count per level; addMuon fills at most two per level, and recountElectrons sums the
	/// levels into muonCount.
	/// </summary>
	int [] muonStates;
	/// <summary>
	/// maxCharge is the ceiling on electronCount + muonCount checked before every addition;
	/// minCharge is the floor below which removeElectron and addEnergy split the molecule.
	/// </summary>
	int maxCharge;
	int minCharge;

	/// <summary>
	/// Capacity of one electron level, set in generalInitStuff as 2 per H, 4 per O and 2 per He;
	/// for H2O that is 2·2 + 4·1 = 8.
	/// </summary>
	int ePerLevel;

	/// <summary>
	/// One-change guards: each is set when a particle is added or removed and cleared in
	/// UpdateYeah, so at most one change of each kind lands between two UpdateYeah calls.
	/// </summary>
	public bool electronJustAdded;
	public bool electronJustRemoved;
	public bool muonJustAdded;

	/// <summary>
	/// Levels of electrons in the order addElectron placed them; destroyIt reads from the end to
	/// take back the most recent ones when an overcharged H2 splits.
	/// </summary>
	public List <int> lastOnLevel;
	/// <summary>
	/// Seconds left after neutralize, set to 0.3 and counted down in UpdateYeah.
	/// </summary>
	public float wasNeutralized; 

	/// <summary>
	/// 1-based indices of the lowest and highest populated electron level, written by redrawMe; 0
	/// means none.
	/// </summary>
	public int innermostLayer;
	public int outermostLayer;
	public int outermostMuonLayer;

	public bool [] flickering;

	/// <summary>
	/// Set by any change that needs redrawMe; betterRedraw uses it to decide whether a single atom
	/// redraws.
	/// </summary>
	bool settingRedraw;

	public bool nearSurface =false;

	/// <summary>
	/// Cleared at the end of each UpdateYeah; nearSurface is rewritten, with a redraw, only when
	/// the two differ.
	/// </summary>
	bool surfaceCheck;

	/// <summary>
	/// Accumulator for fillElectronCup; it is zero again when every call returns.
	/// </summary>
	private float stmCupAmt=0;

	/// <summary>
	/// Mean world position of the nuclei, recomputed at the end of UpdateYeah.
	/// </summary>
	public Vector2 centerSpot;

	public GameObject electronShells;
	public GameObject muonShells;

	/// <summary>
	/// Set when fillElectronCup gets a positive amount and cleared at the start of UpdateYeah;
	/// while set, addElectron(int) refuses to go past two electrons.
	/// </summary>
	public bool beamAdding;


	public bool containsPlayer;

	private float rotationTime;
	private float vibrationTime;

	/// <summary>
	/// Heat vibration factor: 1 when cold, and 1 + 0.2·sin(phase), so between 0.8 and 1.2, while
	/// heated.
	/// </summary>
	public float vibraMult = 1f;
	public float vibraPeak = 1f;

	/// <summary>
	/// heatCoolDown (0.6 s) blocks unforced addHeat calls; singleAtomCoolDown (sacdAmt, 5 s)
	/// removes the heat in UpdateYeah once it runs out; hitHeatSwapCoolDown (hhscdAmt, 0.5 s)
	/// spaces swapHeat transfers. All three count down in UpdateYeah.
	/// </summary>
	private float heatCoolDown;
	private float singleAtomCoolDown;
	private float sacdAmt=5;

	private float hitHeatSwapCoolDown;
	private float hhscdAmt=0.5f;
	/// <summary>
	/// 0 when cold; reaching 2 through addHeat splits the molecule.
	/// </summary>
	public int heatEnergy;

	/// <summary>
	/// Time.realtimeSinceStartup reference for the vibration phase; UpdateYeah advances it by whole
	/// periods.
	/// </summary>
	public float heatStartedTime;

	/// <summary>
	/// Set at the end of destroyIt; redrawMe stops once it is true.
	/// </summary>
	bool destroyed;

	public bool h2oFacingEast;

	public float bondOrder;

	public bool holesShown;

	/// <summary>
	/// Orbit shape, chosen in sortForDrawType from the atom count and makeup.
	/// </summary>
	private enum DrawStyle:int{
		SimpleCircle,
		SimpleOval,
		SingleCheeks,
		DoubleCheeks
	}

	/// <summary>
	/// View of the first nucleus after sorting; orbits and electrons for the whole molecule are
	/// drawn through it.
	/// </summary>
	Vectrosity_Atom va0;
	DrawStyle drawStyle;

	public MoleculeType moleculeType;


	/// <summary>
	/// Resets per-molecule state and takes the shell objects and gl from nucList[0], so nucList
	/// must already be sorted. In multi-atom molecules each nucleus's own view is hidden and
	/// wasBoundTo cleared, leaving nucList[0]'s view to draw the shared orbits.
	/// </summary>
	void generalInitStuff(){
		lastOnLevel= new List<int>();
		// Fresh empty levels; the list form of Init replaces these with the states handed in,
		// while the single-nucleus form keeps them empty.
		electronStates = new int[5];
		muonStates = new int[5];
		electronJustAdded = false;
		electronJustRemoved = false;
		muonJustAdded = false;
		outermostLayer = 0;
		// Sentinel values; redrawMe recomputes both.
		innermostLayer = 10;

		stmCupAmt = 0;
		singleAtomCoolDown=sacdAmt;

		flickering = new bool[5];

		electronShells = nucList[0].electronShells;
		muonShells = nucList[0].muonShells;

		if (nucList.Length > 1) { //if I'm a molecule
			for (int i = 0; i < nucList.Length; i++) {
				nucList [i].wasBoundTo = null;
				nucList [i].va.hideAll ();
			}
		}
		ePerLevel = 2*hCount + 4*oCount + 2*heCount;


		gl = nucList [0].gl;



	}

	/// <summary>
	/// Tallies H, He and O nuclei by proton count 1, 2 and 8, sums valence nuclear charge, clears
	/// each nucleus's electron visuals, puts all nuclei at one depth and then picks moleculeType.
	/// gl is read through nucList[0] because the gl field is only filled later, in
	/// generalInitStuff.
	/// </summary>
	void countAtoms(){
		hCount = 0;
		oCount = 0;
		heCount = 0;
		valenceNuclearCharge = 0;
		greyElectronCount = 0;
		int index = nucList [0].gl.nArray.IndexOf (nucList [0]);
		// Depth from the first nucleus's place in gl.nArray: index 3 of 10 gives z_molecules +
		// 0.9·3/10 = z_molecules + 0.27, always less than z_molecules + 0.9.
		float moreZ= eTileTypes.z_molecules;
		int max = nucList[0].gl.nArray.Count;
		if (max > 0) { // should always be true
			moreZ+= 0.9f * (float)index / (float)max;
		}

		float z = moreZ;
		for (int i=0; i<atomCount; i++){
			int pCount=nucList[i].protonCount;
			if (pCount==1){
				hCount++;
			}else if(pCount==2){
				heCount++;
			}else if(pCount==8){
				oCount++;
				// Each oxygen adds four grey electrons.
				greyElectronCount+=4;
			}
			valenceNuclearCharge += nucList[i].valenceNucCharge;
			nucList[i].va.deactivateElectrons();
			nucList[i].va.burstClearHistory();
			nucList[i].transform.localPosition = new Vector3(nucList[i].transform.localPosition.x,nucList[i].transform.localPosition.y,z);


		} 
		va0 = nucList [0].va;

		// Combinations not listed here leave moleculeType as it was.
		if (hCount == 1 && oCount == 0) {
			moleculeType = MoleculeType.H;
		} else if (hCount == 2 && oCount == 0) {
			moleculeType = MoleculeType.H2;
		} else if (hCount == 0 && oCount == 1) {
			moleculeType = MoleculeType.O;
		} else if (hCount == 0 && oCount == 2) {
			moleculeType = MoleculeType.O2;
		} else if (hCount == 1 && oCount == 1) {
			moleculeType = MoleculeType.HO;
		} else if (hCount == 2 && oCount == 1) {
			moleculeType = MoleculeType.H2O;
		} else if (heCount == 1) {
			moleculeType = MoleculeType.He;
		}

		nucList [0].gl.shouldCheckStarBlockers = true;   // I added a molecule, so gotta check anew

	}


	/// <summary>
	/// Wraps one nucleus as a single-atom molecule with no bonds and empty levels. Unlike the list
	/// form, any He fixes the charge range to 0..2.
	/// </summary>
	public void Init(Nucleus myCore){



		nucList= new Nucleus[1]{myCore};
		bondList = new Bond[0];
		atomCount = 1;

		countAtoms ();
		sortForDrawType ();
		generalInitStuff ();


		heatEnergy = 0;

		myCore.myMolecule = this;
		protonCount = myCore.protonCount;
		maxCharge = PhysicsCalc.findMaxCharge(hCount,oCount);
		minCharge = PhysicsCalc.findMinCharge(hCount,oCount);
		if (heCount > 0) {
			maxCharge = 2;
			minCharge = 0;
		}

		recountElectrons(true);

		checkIfContainsPlayer ();

		redrawMe ();

		for (int i = 0; i < atomCount; i++) { 
			nucList [i].setSize ();
		}

	}

	/// <summary>
	/// Bubble sort by ascending proton count, so H comes before He and He before O, and in HO and
	/// H2O the oxygen is last. figureOutBonds and the three-atom placement in redrawMe depend on
	/// this order.
	/// </summary>
	void sortForDrawType(){
		bool didOne = true;
		while (didOne) {
			didOne = false;
			for (int i = 0; i < nucList.Length-1; i++) {
				if (nucList [i].protonCount > nucList [i + 1].protonCount) {
					didOne = true;
					Nucleus t = nucList [i];
					nucList [i] = nucList [i + 1];
					nucList [i + 1] = t;
				}
			}
		}
		// One atom gives a circle, three give double cheeks, equal H and O counts (HO) give single
		// cheeks, and anything else, such as H2 or O2, gives an oval.
		if (atomCount == 1) {
			drawStyle = DrawStyle.SimpleCircle;
		} else if (atomCount == 3) {
			drawStyle = DrawStyle.DoubleCheeks;
		} else if (oCount == hCount) {
			drawStyle = DrawStyle.SingleCheeks;
		} else {
			drawStyle = DrawStyle.SimpleOval;
		}
	}

	/// <summary>
	/// Creates Bond instances from the sorted nucList: none for one atom, one for a pair, and for
	/// three atoms only the pairs that include an oxygen. For sorted H2O that is (0,2) then (1,2),
	/// two bonds sharing the oxygen.
	/// </summary>
	public void figureOutBonds(){
		if (atomCount <= 1) {
			bondList = new Bond[0];
		} else if (atomCount == 2) {
			bondList = new Bond[1];
			Bond b = (Bond)ScriptableObject.CreateInstance ("Bond");
			b.setMe (nucList [0], nucList [1]);
			bondList [0] = b;
		} else if (atomCount == 3) {
			bondList = new Bond[2];
			int whereTo = 0;
			for (int i = 0; i < 3; i++) {
				for (int j = i + 1; j < 3; j++) {
					if (nucList [i].protonCount == 8 || nucList [j].protonCount == 8) {
						Bond b = (Bond)ScriptableObject.CreateInstance ("Bond");
						b.setMe (nucList [i], nucList [j]);
						bondList [whereTo] = b;
						whereTo++;
					}
				}
			}
		}
	}

	/// <summary>
	/// Builds a molecule from a set of nuclei and given level states. Any molecule a nucleus
	/// belonged to is destroyed along with its bonds, and heat from those molecules carries over as
	/// a single unit.
	/// </summary>
	public void Init(List <Nucleus> nList, int[] eStates, int[] mStates){






		nucList = new Nucleus[nList.Count];
		nList.CopyTo(nucList);
		atomCount = nucList.Length;


		countAtoms ();
		sortForDrawType ();

		generalInitStuff ();

		heatEnergy = 0;
		for (int i = 0; i < atomCount; i++) {
			if (nucList [i].myMolecule != null) {
				// The heatEnergy == 0 test keeps several hot sources from adding more than one
				// unit; a second unit would make addHeat split the new molecule.
				if (nucList [i].myMolecule.heatEnergy > 0 && heatEnergy == 0) {
					addHeat (true, true);
				}
				for (int j = 0; j < nucList [i].myMolecule.bondList.Length; j++) {
					Destroy (nucList [i].myMolecule.bondList [j]);
				}
				Destroy (nucList[i].myMolecule);
			}
			nucList [i].myMolecule = this;
		}

		figureOutBonds ();

		protonCount = 0;
		for (int i = 0; i < atomCount; i++) {
			Nucleus n = nucList [i];
			n.unlockDown ();
			n.waitToStatic = 60;
			n.boundStateJustChanged=8;
			protonCount += n.protonCount;
		}

		// Bonded molecules allow one more particle than PhysicsCalc gives for the same atoms.
		if(atomCount==1){
			maxCharge = PhysicsCalc.findMaxCharge(hCount,oCount);
			minCharge = PhysicsCalc.findMinCharge(hCount,oCount);
		}else{
			maxCharge = PhysicsCalc.findMaxCharge(hCount,oCount)+1;
			minCharge = PhysicsCalc.findMinCharge(hCount,oCount);
		}

		// The arrays are stored as given, so later edits here also change the caller's arrays.
		electronStates = eStates;
		muonStates = mStates;
		recountElectrons(true);

		checkIfContainsPlayer ();

		redrawMe ();

		for (int i = 0; i < atomCount; i++) { 
			nucList [i].setSize ();
		}
	}

	/// <summary>
	/// Merges the molecules of two nuclei: lists both nucList arrays, sums electron and muon states
	/// level by level, and passes them to the list form of Init, which destroys both old molecules.
	/// If the nuclei already share a molecule, it returns without initializing this one.
	/// </summary>
	public void Init(Nucleus bonder1, Nucleus bonder2){
		Molecule m1 = bonder1.myMolecule;
		Molecule m2 = bonder2.myMolecule;
		if (m1 == m2) {
			return;
		}
		List<Nucleus> nList = new List<Nucleus> ();
		for (int i = 0; i < m1.nucList.Length; i++) {
			nList.Add (m1.nucList [i]);
		}
		for (int i = 0; i < m2.nucList.Length; i++) {
			nList.Add (m2.nucList [i]);
		}
		int [] eStates = new int[5];
		for (int i = 0; i < eStates.Length; i++) {
			eStates[i]=m1.electronStates[i] + m2.electronStates[i];
		}
		int [] mStates = new int[5];
		for (int i = 0; i < mStates.Length; i++) {
			mStates[i]=m1.muonStates[i] + m2.muonStates[i];
		}
		Init (nList, eStates, mStates);
	}

	/// <summary>
	/// Adds to nList each nucleus that shares a bond in bList with n1 and is not yet listed, and
	/// records that bond in minorBList.
	/// </summary>
	void findConnectedNucleii(Nucleus n1, List <Nucleus> nList, List<Bond> bList, List<Bond> minorBList){
		for (int i = 0; i < bList.Count; i++) {
			if (bList [i].member1 == n1 && !nList.Contains (bList [i].member2)) {
				nList.Add (bList [i].member2);
				minorBList.Add (bList[i]);
			}
			if (bList [i].member2 == n1 && !nList.Contains (bList [i].member1)) {
				nList.Add (bList [i].member1);
				minorBList.Add (bList[i]);
			}
		}
	}

	/// <summary>
	/// Splits along the first bond; a single atom has no bonds and is left as it is.
	/// </summary>
	public void destroyIt(){
		if (bondList.Length == 0) {
			return;
		}
		destroyIt (bondList [0]);
	}

	/// <summary>
	/// Splits the molecule at theB into two new molecules, one per side, dealing the level states
	/// between them, then destroys theB. The bond is removed from a copy of bondList before each
	/// side is collected, so the two sides stay apart.
	/// </summary>
	public void destroyIt(Bond theB){

		// At or above the charge limit the bonds burst; for H2 the most recently added electrons
		// are taken back. With electronCount 3 and maxCharge 2, the loop reads lastOnLevel at
		// Count−2 and Count−1 and removes two electrons.
		if (electronCount >= maxCharge) {
			burst ();

			if (moleculeType == MoleculeType.H2) {
				for (int i = maxCharge; i <= electronCount; i++) {
					int whichTo = Mathf.RoundToInt (electronCount) - i;
					int index = lastOnLevel.Count - 1 - whichTo;

					if (index < lastOnLevel.Count && index>=0) {
						int whichLevel = lastOnLevel [index];
						if (whichLevel < electronStates.Length && electronStates [whichLevel] > 0) {
							electronStates [lastOnLevel [index]]--;
						}
					}
				}
			}
			recountElectrons (false);
		}else if(heatEnergy>0){
			weakBurst ();
		}

		Molecule m1 = (Molecule)ScriptableObject.CreateInstance ("Molecule");
		Molecule m2 = (Molecule)ScriptableObject.CreateInstance ("Molecule");
		List <Bond> mList = new List<Bond> ();
		for (int i = 0; i < bondList.Length; i++) {
			mList.Add (bondList[i]);
		}
		mList.Remove (theB);
		List<Nucleus> nList1 = new List<Nucleus>();
		List <Nucleus> nList2 = new List<Nucleus> ();
		List<Bond> minorBList1 = new List<Bond>();
		List <Bond> minorBList2 = new List<Bond> ();

		nList1.Add (theB.member1);
		nList2.Add (theB.member2);

		for (int i = 0; i < nList1.Count; i++) {
			findConnectedNucleii (nList1[0], nList1, mList, minorBList1);
		}
		for (int i = 0; i < nList2.Count; i++) {
			findConnectedNucleii (nList2[0], nList2, mList, minorBList2);
		}

		int[] eStates1 = new int[5];
		int[] eStates2 = new int[5];
		int[] mStates1 = new int[5];
		int[] mStates2 = new int[5];

		// useState1 selects side 2. Dealing starts on side 1 unless the player is on side 2, which
		// then gets the first particle.
		bool useState1 = false;
		bool containsPlayer = false;

		for (int i = 0; i < nList2.Count; i++) {
			if (nList2 [i].isPlayer) {
				containsPlayer = true;
			}
		}
		if (containsPlayer) {
			useState1 = true;
		}
		// hCount1 and hCountB count H nuclei on sides 1 and 2; hCount2 and hCount2B count O
		// nuclei.
		int hCount1 = 0;
		int hCount2 = 0;
		for (int i = 0; i < nList1.Count; i++) {
			if (nList1 [i].protonCount == 1) {
				hCount1++;
			}
			if (nList1 [i].protonCount == 8) {
				hCount2++;
			}
		}
		int hCountB = 0;
		int hCount2B = 0;
		for (int i = 0; i < nList2.Count; i++) {
			if (nList2 [i].protonCount == 1) {
				hCountB++;
			}
			if (nList2 [i].protonCount == 8) {
				hCount2B++;
			}
		}
		int eCount1 = 0;
		int eCount2 = 0;

		// Per-side quotas: PhysicsCalc's max charge plus one for a bonded group, or the nucleus's
		// valence charge for a lone atom. The molecule types below replace these values.
		int toEmptyFirst = PhysicsCalc.findMaxCharge (hCount1, hCount2);
		int toEmptyLater = PhysicsCalc.findMaxCharge (hCountB, hCount2B);
		if (nList1.Count > 1) {
			toEmptyFirst++;
		} else {
			toEmptyFirst = nList1 [0].valenceNucCharge;
		}
		if (nList2.Count > 1) {
			toEmptyLater++;
		} else {
			toEmptyLater = nList2 [0].valenceNucCharge;
		}

		int chargeToGive = muonCount + electronCount;

		if (moleculeType == MoleculeType.H2) {
			toEmptyFirst = 1;
			toEmptyLater = 1;
		} else if (moleculeType == MoleculeType.O2) {
			toEmptyFirst = 4;
			toEmptyLater = 4;
		} else if (moleculeType == MoleculeType.HO) {
			// HO with 3 charges: the H side gets 1 and the O side gets 2. The values are swapped
			// when side 1 holds no H, so the oxygen gets the larger share.
			if (chargeToGive <= 2) {
				toEmptyFirst = 0;
				toEmptyLater = 2;
			} else if (chargeToGive == 3) {
				toEmptyFirst = 1;
				toEmptyLater = 2;
			} else if (chargeToGive == 4) {
				toEmptyFirst = 1;
				toEmptyLater = 3;
			} else if (chargeToGive >= 5) {
				toEmptyFirst = 1;
				toEmptyLater = 4;
			}
			if (hCount1 == 0) {
				int temp = toEmptyLater;
				toEmptyLater = toEmptyFirst;
				toEmptyFirst = temp;
			}
		} else if (moleculeType == MoleculeType.H2O) {
			if (chargeToGive <= 2) {
				toEmptyFirst = 0;
				toEmptyLater = 2;
			} else if (chargeToGive == 3) {
				toEmptyFirst = 0;
				toEmptyLater = 3;
			} else if (chargeToGive == 4) {
				toEmptyFirst = 0;
				toEmptyLater = 4;
			} else if (chargeToGive >= 5) {
				toEmptyFirst = 1;
				toEmptyLater = 4;
			}
			if (hCount2 != 0) { // dont assign oxygen first, cuz its the middle guy
				int temp = toEmptyLater;
				toEmptyLater = toEmptyFirst;
				toEmptyFirst = temp;
			}
		}

		// Deals particles from level 0 upward, alternating sides and emptying this molecule's
		// levels. A side that has reached its quota is skipped, and once both have, the remaining
		// particles are dropped. For H2 with two level-0 electrons, quotas 1 and 1 and no player
		// on side 2, the first electron goes to side 1 and the second to side 2.
		for (int i = 0; i < electronStates.Length; i++) {
			while (electronStates [i] > 0) {
				if (useState1 && eCount2 >= toEmptyLater) {
					useState1 = false;
				}
				if (!useState1 && eCount1 >= toEmptyFirst) {
					useState1 = true;
				}
				if( useState1 && eCount2 >= toEmptyLater) {
					break;
				}

				if (useState1) {
					eStates2 [i]++;
					eCount2++;
				} else {
					eStates1 [i]++;

					eCount1++;
				}
				electronStates [i]--;
				useState1 = !useState1;
			}
		}
		// Muons continue the same alternation and share the per-side counts left by the electrons.
		for (int i = 0; i < muonStates.Length; i++) {
			while (muonStates [i] > 0) {
				if (useState1 && eCount2 >= toEmptyLater) {
					useState1 = false;
				}
				if (!useState1 && eCount1 >= toEmptyFirst) {
					useState1 = true;
				}
				if (useState1 && eCount2 >= toEmptyLater) {
					break;
				}

				if (useState1) {
					mStates2 [i]++;
					eCount2++;
				} else {
					mStates1 [i]++;

					eCount1++;
				}
				muonStates [i]--;
				useState1 = !useState1;
			}
		}

		// A split with more particles than protons makes every nucleus wait 20 before bonding
		// again.
		if (electronCount + muonCount > protonCount) {
			for (int i = 0; i < nucList.Length; i++) {
				nucList [i].waitToBond = 20;
			}
		}


		// m1.Init destroys this molecule, since the nuclei on side 1 still point to it.
		m1.Init (nList1, eStates1, mStates1);
		m2.Init (nList2, eStates2, mStates2);



		Destroy (theB);
		gl.ac.playMoleculeDestroyed();
		destroyed = true;
	}

	public void weakBurst(){
		for (int i = 0; i < bondList.Length; i++) {
			bondList[i].weakBurst ();
		}
	}

	public void burst(){
		for (int i = 0; i < bondList.Length; i++) {
			bondList[i].burst ();
		}
	}

	/// <summary>
	/// Runs the same checks as addElectron without changing anything. Example: maxCharge 2 with one
	/// electron and one muon gives 1 + 1 + 1 = 3 &gt; 2, so false.
	/// </summary>
	public bool canAddElectron(){
		if (atomCount > 1 && !PhysicsCalc.safeBindCheck (hCount, oCount, electronCount)) {
			return false;
		}
		if (electronCount + 1 + muonCount > maxCharge) { // charge ON the molecule
			return false;
		}
		return true;
	}

	/// <summary>
	/// Targets the lowest level with room; if every level is at ePerLevel, the call for level 0 is
	/// refused by its capacity check.
	/// </summary>
	public void addElectron(){
		if (electronJustAdded) {
			return;
		}
		if (atomCount > 1 && !PhysicsCalc.safeBindCheck (hCount, oCount, electronCount)) {
			return;
		}
		if (electronCount + 1 + muonCount > maxCharge) {// charge ON the molecule
			return;
		}
		for (int i = 0; i < electronStates.Length; i++) {
			if (electronStates [i] < ePerLevel) {
				addElectron (i);
				return;
			}
		}
		addElectron (0);
	}

	/// <summary>
	/// Adds one electron to the given level once all guards pass, records the level in lastOnLevel
	/// and recounts. A negative level, which fillElectronCup produces for energy 0, is ignored.
	/// </summary>
	public void addElectron(int toLevel){
		if (electronJustAdded) {
			return;
		}
		if (toLevel < 0) {
			return;
		}

		if (atomCount > 1 && !PhysicsCalc.safeBindCheck (hCount, oCount, electronCount)) {
			return;
		}

		if (electronStates [toLevel] >= ePerLevel) {
			return;
		}
		if (electronCount + 1 + muonCount > maxCharge) {// charge ON the molecule
			return;
		}
		if (electronCount == 2 && beamAdding) {
			return;
		}

		electronJustAdded = true;
		gl.ac.playElectronGot (containsPlayer);

		electronStates[toLevel]++;
	
		lastOnLevel.Add (toLevel);

		settingRedraw=true;
		recountElectrons(true);
	}

	public void checkIfContainsPlayer(){
		for (int i = 0; i < atomCount; i++) { 
			if (nucList [i].isPlayer) {
				containsPlayer = true;
				return;
			}
		}
		containsPlayer = false;
	}

	public bool containsNucleus(Nucleus theN){
		for (int i = 0; i < atomCount; i++) { 
			if (nucList [i] == theN) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Bonds are undirected here, so either member order matches.
	/// </summary>
	public bool areTheseBound(Nucleus n1, Nucleus n2){
		for (int i = 0; i < bondList.Length; i++) {
			if (bondList [i].member1 == n1 && bondList [i].member2 == n2) {
				return true;
			}
			if (bondList [i].member1 == n2 && bondList [i].member2 == n1) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Sums unit vectors at each bond angle touching n1, adding when n1 is member1 and subtracting
	/// when it is member2; a nucleus in no bond gets zero.
	/// </summary>
	public Vector2 bondAngleForNuc(Nucleus n1){
		Vector2 result = Vector2.zero;
		for (int i = 0; i < bondList.Length; i++) {
			if (bondList [i].member1 == n1) {
				result += new Vector2 (Mathf.Cos(bondList [i].angleIs), Mathf.Sin (bondList [i].angleIs));
			}
			if (bondList [i].member2 == n1) {
				result -= new Vector2 (Mathf.Cos(bondList [i].angleIs), Mathf.Sin (bondList [i].angleIs));
			}
		}
		return result;
	}

	/// <summary>
	/// Takes an electron from the highest populated level. Falling below minCharge bursts the bonds
	/// and splits the molecule at its first bond.
	/// </summary>
	public void removeElectron(){
		if (electronJustRemoved) {
			return;
		}
		if (electronCount <= 0) {
			return;
		}

		electronJustRemoved = true;
		gl.ac.playElectronGot (containsPlayer);

		for (int i = electronStates.Length-1; i >=0; i--) {
			if (electronStates [i] > 0) {
				electronStates [i]--;
				break;
			}
		}


		recountElectrons(true);

		settingRedraw=true;


		if (electronCount < minCharge) {
			burst ();
			destroyIt ();
			return;
		}
	}

	/// <summary>
	/// Muons fill the lowest level with fewer than two; the count is then rebuilt from muonStates
	/// by recountElectrons.
	/// </summary>
	public void addMuon(){
		if (muonJustAdded) {
			return;
		}

		if (electronCount + 1 + muonCount > maxCharge) {// charge ON the molecule
			return;
		}

		muonCount++;

		muonJustAdded = true;
		gl.ac.playElectronGot (containsPlayer);

		for (int i = 0; i < muonStates.Length; i++) {
			if (muonStates [i] < 2) {
				muonStates [i]++;
				break;
			}
		}


		recountElectrons(true);

		settingRedraw=true;
	}

	/// <summary>
	/// Moves one heat unit from the hot molecule to a cold one when their average speeds add up to
	/// at least 20, then blocks both for 0.5 s. The receiver's heat is forced, so its own heat
	/// cooldown does not stop the transfer.
	/// </summary>
	public void swapHeat(Molecule otherM){
		if (otherM == this) { // shouldn't happen, just in case
			return;
		}

		if (heatEnergy + otherM.heatEnergy == 0) { // neither has heat, dont do anything
			return;
		}
		if (hitHeatSwapCoolDown > 0 || otherM.hitHeatSwapCoolDown > 0) { // coolDown
			return;
		}

		float v1 = avgVel ();
		float v2 = otherM.avgVel ();

		if (v1 + v2 < 20) {
			return;
		}

		if (heatEnergy > 0 && otherM.heatEnergy < 1) {
			removeHeat (true);
			otherM.addHeat (true, false);
			hitHeatSwapCoolDown = hhscdAmt;
			otherM.hitHeatSwapCoolDown=hhscdAmt;
		} else if (otherM.heatEnergy > 0 && heatEnergy<1) {
			otherM.removeHeat (true);
			addHeat (true, false);
			hitHeatSwapCoolDown = hhscdAmt;
			otherM.hitHeatSwapCoolDown = hhscdAmt;
		}
	}

	/// <summary>
	/// Speed of the mean velocity, not the mean of the speeds: nuclei moving at (10,0) and (−10,0)
	/// give 0.
	/// </summary>
	public float avgVel(){
		Vector2 avgVel = new Vector2 (0, 0);
		for (int i = 0; i < atomCount; i++) {
			avgVel.x += nucList [i].myVel.x;
			avgVel.y += nucList [i].myVel.y;
		}
		avgVel.x /= atomCount;
		avgVel.y /= atomCount;
		return avgVel.magnitude;
	}

	/// <summary>
	/// Holes show for every type except a lone H, which shows them only near oxygen.
	/// </summary>
	public void setHolesShown(bool nearOxygen){
		holesShown = nearOxygen || moleculeType != MoleculeType.H;
	}


	public void UpdateYeah(){
		beamAdding=false;

		if (heatEnergy > 0) {
				// Phase is the elapsed time modulo periodMicro, mapped to 0..2π; a quarter period
				// gives sin = 1 and vibraMult 1.2. Moving heatStartedTime forward by whole periods
				// keeps the elapsed value small.
				float tsam = Time.realtimeSinceStartup - heatStartedTime;
				while (tsam > PhysicsCalc.periodMicro) {
					tsam -= PhysicsCalc.periodMicro;
					heatStartedTime += PhysicsCalc.periodMicro;
				}
				tsam /= PhysicsCalc.periodMicro;
				tsam *= 2 * Mathf.PI;
				vibraMult = 0.2f * Mathf.Sin (tsam) + 1f;

		} else {
			vibraMult = 1f;

		}

		for (int i = 0; i < flickering.Length; i++) {
			dealWithFlickering (i, flickering [i]);
			flickering [i] = false;
		}

		if (nearSurface != surfaceCheck) {
			nearSurface = surfaceCheck;
			redrawMe ();
		}
		surfaceCheck=false;



		vibrationTime += Time.deltaTime;
		rotationTime += Time.deltaTime;

		electronJustAdded = false;
		electronJustRemoved = false;
		muonJustAdded = false;



		if (wasNeutralized > 0) {
			wasNeutralized -= Time.deltaTime;
		}
		if (heatCoolDown > 0) {
			heatCoolDown -= Time.deltaTime;
		}

		if (singleAtomCoolDown > 0) {
			singleAtomCoolDown -= Time.deltaTime;
		} 
		if (hitHeatSwapCoolDown > 0) {
			hitHeatSwapCoolDown -= Time.deltaTime;
		}
		// Heat lapses once singleAtomCoolDown runs out; each addHeat resets it to 5 s.
		if (singleAtomCoolDown < 0 && heatEnergy > 0) {
			removeHeat (true);
		}

		// Pulls the two hydrogen bonds toward angles 0.3π on either side of their mean, 0.6π
		// (108°) apart. The code treats member1 of each bond as a hydrogen and member2 of
		// bondList[0] as the oxygen.
		if (moleculeType == MoleculeType.H2O) {
			float an1 = bondList [0].angleIs;
			float an2 = bondList [1].angleIs;


			Vector2 v1 = new Vector2 (bondList [0].lengthIs * Mathf.Cos (an1), bondList [0].lengthIs * Mathf.Sin (an1));
			Vector2 v2 = new Vector2 (bondList [1].lengthIs * Mathf.Cos (an2), bondList [1].lengthIs * Mathf.Sin (an2));


			// Unwraps the angles so they differ by at most π before averaging: 0.1 and 6.2 rad
			// become 6.38 and 6.2, whose mean is near 6.29 rather than 3.15.
			while (Mathf.Abs (an1 - an2) > Mathf.PI) {
				if (an1 < an2) {
					an1 += 2 * Mathf.PI;
				} else {
					an2 += 2 * Mathf.PI;
				}
			}




			float add = 0.3f * Mathf.PI;
			float avgAn = 0.5f * (an1 + an2);
			float op1 = avgAn + add;
			float op2 = avgAn - add;
			// Each H takes the target nearer its current angle; h2oFacingEast records which way
			// round that is.
			if (Mathf.Abs (op1 - an1) < Mathf.Abs (op2 - an1)) {
				an1 = op1;
				an2 = op2;
				h2oFacingEast = true;
			}else{

				an2 = op1;
				an1 = op2;
				h2oFacingEast = false;
			}

			Vector2 v1n = new Vector2 (bondList [0].lengthIs * Mathf.Cos (an1), bondList [0].lengthIs * Mathf.Sin (an1));
			Vector2 v2n = new Vector2 (bondList [1].lengthIs * Mathf.Cos (an2), bondList [1].lengthIs * Mathf.Sin (an2));

			// applying force:
			Nucleus H1 = bondList [0].member1;
			Nucleus H2 = bondList [1].member1;

			float xo = v1n.x - v1.x;
			float yo = v1n.y - v1.y;
			// The force on each H is −20 times the gap between its target and current bond
			// vectors. The oxygen gets the negative sum, so the three forces add up to zero.
			float mag = -20;
			float forceX = xo * mag;
			float forceY = yo * mag;
			H1.addForceE (forceX, forceY);

			xo = v2n.x - v2.x;
			yo = v2n.y - v2.y;
			float fx2 = xo * mag;
			float fy2 = yo * mag;
			H2.addForceE (fx2, fy2);

			// O is opposite of the H given force
			Nucleus O = bondList [0].member2;
			O.addForceE (-forceX - fx2, -forceY - fy2);
		}

		centerSpot.x=0;
		centerSpot.y=0;

		for (int i = 0; i < atomCount; i++) {
			centerSpot.x+= nucList[i].gameObject.transform.position.x/atomCount;
			centerSpot.y+=nucList[i].gameObject.transform.position.y/atomCount;
		}

	}

	public void betterRedraw(){
		// Multi-atom molecules redraw on every call since bond geometry moves; single atoms redraw
		// only after a change.
		if (settingRedraw || atomCount > 1) {
			redrawMe ();
		}
	}

	/// <summary>
	/// An amount of exactly 0.01f counts as microwave heating. Otherwise molecules containing O or
	/// He are skipped, and the rest have their levels changed by EnergyLevelConversion, then split
	/// if electrons fall below minCharge.
	/// </summary>
	public void addEnergy(float amount){
		if (amount == 0.01f) {
			addMicrowave ();
		} else if (oCount != 0) { // no energy AUTO-ADDED for these fellas. 
				return;
		} else if (heCount != 0) { // no energy AUTO-ADDED for these fellas. 
			return;
		} else {

			EnergyLevelConversion.addEnergyConcrete (electronStates, amount, nearSurface, oCount!=0);
			recountElectrons (true);

			settingRedraw = true;
			if (electronCount < minCharge) {
				burst ();
				destroyIt ();
				return;
			}
		}
	}

	/// <summary>
	/// Sends the first three levels to the meter, only for the player's molecule.
	/// </summary>
	public void setMeter(){
		if (containsPlayer) {
			int[] levels = new int[]{ Mathf.RoundToInt (electronStates [0]), Mathf.RoundToInt (electronStates [1]), Mathf.RoundToInt (electronStates [2])};
			gl.theMeter.setMeter (levels,moleculeType);
		}
	}

	/// <summary>
	/// Updates bond positions and the meter, draws the orbit lines from level 5 down to level 1,
	/// then places the shared view.
	/// </summary>
	public void redrawMe(){
			int i;
		settingRedraw = false;
		for (i = 0; i < bondList.Length; i++) {
			bondList[i].findSpot ();
			if (destroyed) {
				return;
			}
		}

		setMeter ();

		bool hasStartPlanet = false;


		innermostLayer = 10;
		outermostLayer = -1;

		va0 = nucList [0].va;
		if (va0 == null) {
			return;
		}

		// Walking inward from the outermost level, the first populated level sets hasStartPlanet,
		// and every level inside it is drawn, empty ones as empty. The player keeps levels 1–2
		// visible, and O or He keep level 1. For states {2,0,1,0,0}, levels 5 and 4 are hidden and
		// 3, 2 and 1 are drawn, giving outermostLayer 3 and innermostLayer 1.
		for (i = electronStates.Length - 1; i >= 0; i--) {
			bool somethingHere = electronStates [i] > 0; 
			if (somethingHere) {
				innermostLayer = i + 1;
				if (outermostLayer == -1) {
					outermostLayer = i+1;
				}
			}

			if (hasStartPlanet || somethingHere || (containsPlayer && i < 2) || ((oCount > 0 || heCount>0) && i < 1)) {
				hasStartPlanet = true;
			
				if (drawStyle == DrawStyle.SimpleCircle) {
					va0.createCircleOrbit (i + 1, somethingHere, heatEnergy>0,false);
				} else if (drawStyle == DrawStyle.SimpleOval) {
					va0.createEllipticalOrbit (i + 1, somethingHere, heatEnergy>0, bondList [0].lengthIs,false);
				} else if (drawStyle == DrawStyle.SingleCheeks) {
					va0.createSingleCheeksOrbit (i + 1, somethingHere, heatEnergy>0, bondList [0].lengthIs,false);
				} else {
					va0.createDoubleCheeksOrbit (i + 1, somethingHere, heatEnergy>0, bondList [0].lengthIs, bondList [1].lengthIs, bondList [0].angleIs, bondList [1].angleIs,false);
				}
			} else {
				va0.hideLine(i+1,false);
			}
		}


		outermostMuonLayer = -1;
		// Only muon level 0 is examined; its line is drawn when it holds muons and hidden
		// otherwise.
		for (i = 0; i >= 0; i--) {
			bool somethingHere = muonStates [i] > 0;
			if (somethingHere && outermostMuonLayer==-1) {
				outermostMuonLayer = i+1;
			}
			if (somethingHere) {
				hasStartPlanet = true;

				if (drawStyle == DrawStyle.SimpleCircle) {
					va0.createCircleOrbit (i + 1, somethingHere,false,true);
				} else if (drawStyle == DrawStyle.SimpleOval) {
					va0.createEllipticalOrbit (i + 1, somethingHere, false, bondList [0].lengthIs,true);
				} else if (drawStyle == DrawStyle.SingleCheeks) {
					va0.createSingleCheeksOrbit (i + 1, somethingHere, false, bondList [0].lengthIs,true);
				} else {
					va0.createDoubleCheeksOrbit (i + 1, somethingHere, false, bondList [0].lengthIs, bondList [1].lengthIs, bondList [0].angleIs, bondList [1].angleIs,true);
				}
			} else {
				va0.hideLine (i + 1,true);
			}
		}


		// With no particles, the sentinels become 0.
		if(innermostLayer==10){
			innermostLayer = 0;
		}
		if(outermostLayer==-1){
			outermostLayer=0;
		}
		if(outermostMuonLayer==-1){
			outermostMuonLayer=0;
		}

		// A single atom keeps the view on its nucleus, a pair centers and rotates it on the bond,
		// and three atoms center it on nucList[2], the heaviest nucleus after sorting.
		if (atomCount == 1) {
			va0.transform.localPosition = Vector3.zero;
			va0.transform.localRotation = Quaternion.Euler (Vector3.zero);
			va0.transform.localScale = new Vector3 (1, 1, 1);
		} else if (atomCount == 2) {
			float xSpot = bondList [0].centerSpot.x;
			float ySpot = bondList [0].centerSpot.y;
			va0.transform.position = new Vector3 (xSpot, ySpot, va0.transform.parent.position.z);
			va0.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, bondList [0].angleIs*Mathf.Rad2Deg));
		} else {
			float xSpot = nucList [2].transform.position.x;
			float ySpot = nucList [2].transform.position.y;
			float zSpot = va0.transform.parent.position.z;

			va0.transform.position = new Vector3 (xSpot, ySpot, zSpot);
			va0.transform.localRotation = Quaternion.Euler (Vector3.zero);
		}


		for (i = 0; i < atomCount; i++) { 
			nucList [i].settingSize = true;
		}
	}

	private void dealWithSomeStretching(int i){
	}

	/// <summary>
	/// Only HO and H2O take microwave heat, and it is always forced.
	/// </summary>
	public void addMicrowave(){
		if (moleculeType == MoleculeType.HO || moleculeType == MoleculeType.H2O) {
			addHeat (true, false);
		}
	}

	/// <summary>
	/// Adds one heat unit unless the 0.6 s cooldown is running and forceIt is false; heat from fire
	/// is added only to a cold molecule. Reaching 2 splits the molecule. The heat indicator and the
	/// 5 s singleAtomCoolDown restart even when no unit was added.
	/// </summary>
	public void addHeat(bool forceIt, bool fromFire){
		if (heatCoolDown <= 0 || forceIt) {
			
			if (!fromFire || heatEnergy == 0) {
				heatEnergy++;
				heatStartedTime = Time.realtimeSinceStartup;

				vibraMult = 1f;
				vibraPeak = 1f;

				settingRedraw = true;
				for (int i = 0; i < atomCount; i++) {
					nucList [i].setColor ();
				}
				if (heatEnergy >= 2) {
					destroyIt ();
				}
			}
		}

		for (int i = 0; i < atomCount; i++) {
			nucList [i].cp_h.stopIt ();
			nucList [i].cp_h.runIt (sacdAmt);
		}

		singleAtomCoolDown = sacdAmt;

		heatCoolDown = 0.6f;
	}

	/// <summary>
	/// Clears all heat at once, whatever forceIt is.
	/// </summary>
	public void removeHeat(bool forceIt){

		heatEnergy = 0;


		settingRedraw = true;
		for (int i = 0; i < atomCount; i++) {
			nucList [i].setColor ();
			nucList [i].cp_h.stopIt ();
		}

	}


	public void slowAll(){
		for (int i = 0; i < atomCount; i++) {
			nucList [i].theRB.velocity *= 0;
		}
	}

	public void speedAll(){
		for (int i = 0; i < atomCount; i++) {
			nucList [i].theRB.velocity *= 20;
		}
	}

	/// <summary>
	/// Moves one electron toward valenceNuclearCharge per call.
	/// </summary>
	public void neutralize(){
		if (electronCount > valenceNuclearCharge) {
			removeElectron ();
		} else if (electronCount < valenceNuclearCharge) {
			addElectron ();
		}
		wasNeutralized=0.3f;
	}

	/// <summary>
	/// Any positive accumulated amount adds an electron at level whatEnergy−1 right away.
	/// </summary>
	public void fillElectronCup(float amt, int whatEnergy){
		stmCupAmt += amt;

		if (amt > 0) {
			beamAdding = true;
		}
		if (stmCupAmt > 0) {
			stmCupAmt = 0;
			addElectron (whatEnergy-1);
		}
		if (stmCupAmt < 0) {
			stmCupAmt = 0;
		}
	}


	/// <summary>
	/// Returns how strongly the molecule affects a probe at (xSpot, ySpot) for level energyVal 1–3.
	/// It returns 0 when the nearest nucleus is beyond mr1 or beyond that level's reach.
	/// </summary>
	public float checkSTMHit(float xSpot, float ySpot, int energyVal){
		if (energyVal == 0) { // If nothing in the cup, return 0
			return 0;
		}
		float mr1 = Constants.whatRadiusForE (3,0,1);
		float mr2 = Constants.whatRadiusForE (2, 0, 1);
		float mr3 = Constants.whatRadiusForE (1, 0, 1);
		float toReturn = 0;

		float mrToUse = mr3;

		if (energyVal == 1) {
			mrToUse = mr3;
		}
		if (energyVal == 2) {
			mrToUse = mr2;
		}
		mrToUse *= 2;

		// Starts just past mr1², so bestDist stays above mr1² unless some nucleus lies within mr1.
		float bestDist = mr1 * mr1+1;

		for(int i=0; i<atomCount; i++){
			float distx = xSpot - nucList [i].transform.position.x;
			float disty = ySpot - nucList [i].transform.position.y;
			float dist = distx * distx + disty * disty;

			if (dist < bestDist) {
				bestDist = dist;
			}
		}

		if (bestDist > mr1 * mr1) {
			// do nothing
		}else if (bestDist <= mrToUse* 4 * (mrToUse * 4)) {// squared
			float blockValue = 0;
			if (energyVal == 1) {
				blockValue = blockOrAssist_New (electronStates [0]);
				setToFlickering (0);
			}
			if (energyVal == 2) {
				blockValue = blockOrAssist_New (electronStates [1]);
				setToFlickering (1);
			}
			if (energyVal == 3) {
				blockValue = blockOrAssist_New (electronStates [2]);
				setToFlickering (2);
			}
			// Gaussian falloff: 1 on a nucleus and e^−1 at a squared distance of 2·mr3².
			blockValue *= Mathf.Exp (-bestDist / (2 * mr3 * mr3));
			toReturn += blockValue;
		}

		return toReturn;
                                                 
	}

	/// <summary>
	/// An empty level gives 2, one particle 1 and two −1. From three on, each free slot counts 1.3
	/// and each filled one −0.5, averaged over the atoms; H2O with 3 in a level gives (5·1.3 −
	/// 3·0.5)/3 = 5/3.
	/// </summary>
	private float blockOrAssist_New(int numInLevel){
		if (numInLevel == 0) {
			return 2;
		} else if (numInLevel == 1) {
			return 1;
		} else if (numInLevel == 2) {
			return -1;
		}
		float valueForAssist = -0.5f;
		float valForBlock = 1.3f;
		int  countForAssist = numInLevel;
		int countForBlock = ePerLevel - numInLevel;
		float pre= countForBlock * valForBlock + countForAssist*valueForAssist;
		return pre/atomCount;
	}

	private float blockOrAssist(int numInLevel){
		float valueForAssist = -0.5f;
		float valForBlock = 1.3f;
		int  countForAssist = numInLevel;
		int countForBlock = ePerLevel - numInLevel;
		float pre= countForBlock * valForBlock + countForAssist*valueForAssist;
		return pre/atomCount;
	}

	private void setToFlickering(int whichLevel){
	}
	private void dealWithFlickering(int whichLevel, bool isFlickering){
	}

	/// <summary>
	/// Spreads the net charge equally over the nuclei, then shifts some toward oxygen in O–H
	/// molecules. vncC is total valence charge minus electrons, and each nucleus gets its valence
	/// minus an equal share. In H2O each H loses 0.5·0.17 = 0.085 while O gains 0.17; in HO the H
	/// loses 0.17; totals are unchanged.
	/// </summary>
	void distributeCharge(){

		int theCount = atomCount;
		int vncC = 0;
		for (int i = 0; i < atomCount; i++) {
			nucList [i].eCount = 0;
			nucList [i].mCount = 0;
			vncC += nucList [i].valenceNucCharge;
		}
		vncC -= electronCount;
		float darLiEffect = 0.17f;
		float darLiAdds = 0;
		if (oCount != 0 && hCount != 0) {
			if (hCount == 2) {
				darLiAdds = 0.5f;
			} else {
				darLiAdds = 1f;
			}
		}
		for (int i = 0; i < atomCount; i++) {
			
			nucList [i].eCount = nucList [i].valenceNucCharge - 1f / theCount * vncC;
			nucList [i].mCount = 1f / theCount * muonCount;
			if (darLiAdds != 0) {
				if (nucList [i].protonCount == 1) {
					nucList [i].eCount -= darLiAdds * darLiEffect;
				} else {
					nucList [i].eCount += darLiEffect;
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds electronCount and muonCount from the level arrays, then the per-nucleus counts, the
	/// oxygen marker, the slot layout shown by nucList[0]'s view and the bond order. With
	/// allowExtras false, particles that find no free slot are left out of the display.
	/// </summary>
	public void recountElectrons(bool allowExtras){
		electronCount=0;
		muonCount = 0;

		for (int i = 0; i < electronStates.Length; i++) {
			electronCount += electronStates [i];
		}
		for (int i = 0; i < muonStates.Length; i++) {
			muonCount += muonStates [i];
		}
		if (bondList.Length > 0) {
			distributeCharge ();
		} else {
			nucList [0].eCount = electronCount;
			nucList [0].mCount = muonCount;
		}

		// Draw a shell around the Oxygens!
		bool doneOxy = false;
		// Only the first oxygen draws the molecule's marker.
		for (int i = 0; i < nucList.Length; i++) {
			if (nucList [i].protonCount == 8 && !doneOxy) {
				nucList [i].va.setMarker (oCount > 0 && !doneOxy, valenceNuclearCharge, electronCount+muonCount);
				doneOxy = true;
			} else {
				nucList [i].va.setMarker (false, valenceNuclearCharge, electronCount+muonCount);
			}
		}

		// Slot template per type; only entries equal to −1 accept a particle. H has no −1 slot, so
		// its electrons go to leftOver when extras are allowed.
		int [] toPut=new int[0];
		if (moleculeType == MoleculeType.H) {
			toPut = new int[]{ -3 };

		} else if (moleculeType == MoleculeType.H2) {
			toPut = new int[]{ -1,-1 };

		} else if (moleculeType == MoleculeType.O) {
			toPut = new int[]{ -1,-1,-1,-1,-2,-2,-2,-2 };

		} else if (electronCount+muonCount <= 4 && moleculeType == MoleculeType.O2) {
			toPut = new int[]{ -1,-1,-2,-2,-2,-2,-1,-1,-2,-2,-2,-2 };

		} else if (moleculeType == MoleculeType.O2) {
			toPut = new int[]{ -1,-1,-2,-2,-1,-2,-2,-1,-1,-2,-2,-1,-2,-2 };

		} else if (moleculeType == MoleculeType.HO) {
			toPut = new int[]{ -1,-1,-1,-1,-2,-2,-2,-2 };
		} else if (moleculeType == MoleculeType.H2O) {
			toPut = new int[]{ -1,-1,-1,-1,-2,-2,-2,-2 };
		} else if (moleculeType == MoleculeType.He) {
			toPut = new int[]{ -1,-1};
		}


		// Muons take free slots first and are written as −4; electrons then write their level
		// index. whatStartLookingAt carries over, so each search resumes at the last filled slot.
		List<int> leftOver=new List<int>();
		int whatStartLookingAt = 0;
		for (int i = 0; i < muonStates.Length; i++) {
			int muonsLeft = muonStates [i];
			while (muonsLeft > 0) {
				bool putMe=false;
				for (int j = whatStartLookingAt; j < toPut.Length; j++) {
					if (!putMe && toPut [j] == -1) {
						putMe = true;
						toPut [j] = -4;
						muonsLeft--;
						whatStartLookingAt = j;
					}
				}
				if (!putMe) {
					if (allowExtras) {
						leftOver.Add (-4);
					}
					muonsLeft--;
				}
			}
		}
		for (int i = 0; i < electronStates.Length; i++) {
			int eLeft = electronStates [i];
			while (eLeft > 0) {
				bool putMe=false;
				for (int j = whatStartLookingAt; j < toPut.Length; j++) {
					if (!putMe && toPut [j] == -1) {
						putMe = true;
						toPut [j] = i;
						eLeft--;
						whatStartLookingAt = j;
					}
				}
				if (!putMe) {
					if (allowExtras) {
						leftOver.Add (i);
					}
					eLeft--;
				}
			}
		}

		nucList [0].va.setElectronLevels (toPut, leftOver);

		for (int i = 0; i < atomCount; i++) {
			// Colors show when there are electrons, muons on He, or any oxygen.
			nucList [i].colorHolder.SetActive (electronCount > 0 || (heCount > 0 && muonCount > 0) || oCount > 0);
			if (i > 0) {
				nucList [i].va.hideAllElectrons ();
			}
		}

		calculateBondOrder ();
	}

	/// <summary>
	/// Bond order by total particle count. Counts past the end of a table, and types without a
	/// table, give 0. H2 with 2 gives 1 and with 3 gives 0.5; O2 with 3 gives 2.5.
	/// </summary>
	void calculateBondOrder(){
		float[] ordersH2 = new float[]{ 0, 0.5f, 1f, 0.5f};
		float[] ordersO2 = new float[]{ 0, 0f, 0f, 2.5f, 2f, 1.5f, 1f};
		float[] ordersHO = new float[]{ 0, 0f, 0f, 0.5f, 1f};
		float[] ordersH2O = new float[]{ 0, 0f, 0.5f, 0.75f, 1f};

		float [] orders=new float[]{0};



		if (moleculeType == MoleculeType.H2) {
			orders = ordersH2;
		} else if (moleculeType == MoleculeType.O2) {
			orders = ordersO2;
		} else if (moleculeType == MoleculeType.HO) {
			orders = ordersHO;
		} else if (moleculeType == MoleculeType.H2O) {
			orders = ordersH2O;
		}

		float bo = 0;
		if (electronCount + muonCount < orders.Length) {
			bo = orders [electronCount+muonCount];
		}
		bondOrder = bo;
	}

	/// <summary>
	/// Enables every ring under each nucleus's electron and muon shells and disables each ring's
	/// children.
	/// </summary>
	public void clearAllOrbits(){
		
		// Clear all electrons
		for (int i = 0; i < nucList.Length; i++) {
			for (int j = 0; j < nucList[i].electronShells.transform.childCount; j++) {
				Transform ring = nucList [i].electronShells.transform.GetChild (j);
				ring.gameObject.SetActive (true);
				for (int k = 0; k < ring.childCount; k++) {
					ring.GetChild (k).gameObject.SetActive (false);
				}
			}
			for (int j = 0; j < nucList[i].muonShells.transform.childCount; j++) {
				Transform ring = nucList [i].muonShells.transform.GetChild (j);
				ring.gameObject.SetActive (true);
				for (int k = 0; k < ring.childCount; k++) {
					ring.GetChild (k).gameObject.SetActive (false);
				}
			}
		}
	}

	/// <summary>
	/// Returns the child named "ring" + (which+1), so which 0 gives "ring1"; null for which above
	/// 3.
	/// </summary>
	private GameObject findOuterRing(int which, bool isElectron){
		if (which > 3) {
			return null;
		}
		int asActive = which + 1;
		string s = "ring" + asActive;
		GameObject toReturn = null;
		if (isElectron) {
			toReturn = electronShells.transform.FindChild (s).gameObject;
		} else {
			toReturn = muonShells.transform.FindChild (s).gameObject;
		}
		 
		return toReturn;
	}

	/// <summary>
	/// Looks up a child of "ring" + (which+1) whose name adds "e", "f" or "ff" for howMany 0, 1 or
	/// 2; any other count searches for the bare ring name.
	/// </summary>
	private GameObject findInnerRing(int which, int howMany, bool isElectron){
		if (which > 3) {
			return null;
		}
		string toLookFor = "";
		int asActive = which+1;
		toLookFor = "ring" + asActive;
		string s = "ring" + asActive;
		if (howMany == 0) {
			toLookFor += "e";
		}else if (howMany == 1) {
			toLookFor+="f";
		}else if (howMany == 2) {
			toLookFor+="ff";
		}
		GameObject toReturn = null;
		if (isElectron) {
			toReturn = electronShells.transform.FindChild (s).FindChild (toLookFor).gameObject;
		} else {
			toReturn = muonShells.transform.FindChild (s).FindChild (toLookFor).gameObject;
		}
		return toReturn;
	}


	/// <summary>
	/// Near a surface the first orbit grows to 1.25 and the outer ones shrink; away from it every
	/// orbit scales by 1.
	/// </summary>
	private float orbScaleEffect(int whichOrb){ // 1 is first orbit
		if (!nearSurface) {
			return 1f;
		}
		if (whichOrb == 1) {
			return 1.25f; 
		}
		if (whichOrb == 2) {
			return 0.85f;
		}
		if (whichOrb == 3) {
			return 0.8f;
		}
		if (whichOrb == 4) {
			return 0.8f;
		}
		return 1.0f;
	}

	/// <summary>
	/// Electrons per nucleus: 3 electrons over H2O's 3 nuclei gives 1.
	/// </summary>
	public float electronPer(){
		return electronCount * 1f / nucList.Length;
	}

	public float muonPer(){
		return muonCount * 1f / nucList.Length;
	}
		

}
