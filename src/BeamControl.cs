/*
 * Spawns beam objects from prefabs loaded by name, keeps them in firing order and updates them
 * each frame. The addV, addO, addB and addM calls only set flags, so their beam is created on the
 * next Update, while addW and the Color overload of fireOne spawn at once. Each new beam makes the
 * previous newest one shrink to the screen, and killOldest removes beams from the front of the
 * list.
 */
using UnityEngine;
using System.Collections.Generic;

public class BeamControl : MonoBehaviour {
	private List<SingleBeam> beamList;
	private bool addingV = false;
	private bool addingO = false;
	private bool addingB = false;
	private bool addingM = false;

	/// <summary>
	/// Each holds the full-screen choice for its pending flag until Update uses it.
	/// </summary>
	private bool vfS = false;
	private bool ofS = false;
	private bool bfS = false;
	private bool mfS = false;

	public void addV(bool fullS){
		addingV = true;
		vfS = fullS;
	}

	public void addO(bool fullS){
		addingO = true;
		ofS = fullS;
	}

	public void addB(bool fullS){
		addingB = true;
		bfS = fullS;
	}

	public void addM(bool fullS){
		addingM = true;
		mfS = fullS;
	}

	public void addW(bool fullS, Color theCol){
		fireOne(theCol, fullS);
	}

	public void fireOne(Color whichColor, bool fullS){
		GameObject thisGO = Instantiate(Resources.Load("BeamTextureW")) as GameObject;
		SingleBeam newScript = thisGO.GetComponent<SingleBeam>();
		thisGO.GetComponent<UITexture>().color = whichColor;
		newScript.setIt(this, fullS);
		// Only the newest existing beam is shrunk, because each earlier one was shrunk when the
		// next one was added.
		if(beamList.Count > 0){
			beamList[beamList.Count - 1].shrinkToScreen();
		}
		beamList.Add(newScript);
	}

	/// <summary>
	/// Codes 1, 15 and 10 pick the O, B and W prefabs; any other code, including 0, falls back to
	/// V.
	/// </summary>
	public void fireOne(int whichColor, bool fullS){
		string patName = "BeamTextureV";
		if(whichColor == 1){patName = "BeamTextureO";}
		if(whichColor == 15){patName = "BeamTextureB";}
		if(whichColor == 10){patName = "BeamTextureW";}
		GameObject thisGO = Instantiate(Resources.Load(patName)) as GameObject;
		SingleBeam newScript = thisGO.GetComponent<SingleBeam>();
		newScript.setIt(this, fullS);
		if(beamList.Count > 0){
			beamList[beamList.Count - 1].shrinkToScreen();
		}
		beamList.Add(newScript);
	}

	/// <summary>
	/// Needs at least one beam in the list; on an empty list RemoveAt throws.
	/// </summary>
	public void killOldest(){
		Destroy(beamList[0].gameObject);
		beamList.RemoveAt(0);
	}

	// Use this for initialization
	void Start () {
		// Beams can be fired or killed only after Start has created this list.
		beamList = new List<SingleBeam>();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Existing beams update before pending ones spawn, so a new beam gets its first
		// ForceUpdate on the next frame.
		for(int i = 0; i < beamList.Count; i+= 1){
			beamList[i].ForceUpdate();
		}

		// Several flags can be handled in one frame, spawning O, V, B and then M in that order.
		if(addingO){
			fireOne(1, ofS);
			addingO = false;
		}
		if(addingV){
			fireOne(0, vfS);
			addingV = false;
		}
		if(addingB){
			fireOne(15, bfS);
			addingB = false;
		}
		if(addingM){
			fireOne(10, mfS);
			addingM = false;
		}
	}
}
