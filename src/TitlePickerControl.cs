/*
 * Drives a four-page title carousel built on UICenterOnChild: centering a title highlights it,
 * greys the others and tells the FullListControl which level list to show. Pages 0 and 1 show the
 * basic and challenge played lists, page 2 calls makeAllLevelsMade, and page 3 loads server
 * levels. Leaving a page saves its list position, which is restored on return unless the centering
 * came through centerItOn(int). enforceStart must run before any centering, because it sets uicoc
 * and the callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TitlePickerControl : MonoBehaviour
{
	public GameObject[] titleList;
	public UILabel underLabel;
	private GameObject shownGO;
	public FullListControl flc;
	private UICenterOnChild uicoc;

	/// <summary>
	/// Pi marks a page whose position was never saved, so the first visit does not move the list.
	/// </summary>
	private float lastAt1 = 3.1415927f;
	private float lastAt2 = 3.1415927f;
	private float lastAt3 = 3.1415927f;
	private float lastAt4 = 3.1415927f;

	/// <summary>
	/// While true, pickedMe does not restore saved positions; centerItOn(int) sets it only for the
	/// length of its own call.
	/// </summary>
	private bool levelNotPos = true;

	/// <summary>
	/// Index of the shown page, or -1 before any is picked; nextHit and prevHit step it between 0
	/// and 3.
	/// </summary>
	public int centerInt = -1;


	
	// Use this for initialization
	void Start () {
	}

	public void enforceStart(){
		uicoc = gameObject.GetComponent<UICenterOnChild>();
		uicoc.onCenter = pickedMe;
	}
	
	void greyOutAll(){
		titleList[0].GetComponent<UILabel>().color = new Color(1.0f, 1.0f, 1.0f, 0.5f);
		titleList[1].GetComponent<UILabel>().color = new Color(1.0f, 1.0f, 1.0f, 0.5f);
		titleList[2].GetComponent<UILabel>().color = new Color(1.0f, 1.0f, 1.0f, 0.5f);
		titleList[3].GetComponent<UILabel>().color = new Color(1.0f, 1.0f, 1.0f, 0.5f);
	}

	void centerItOn(GameObject theGO){
		theGO.GetComponent<UILabel>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		uicoc.CenterOn(theGO.transform);
	}

	/// <summary>
	/// For pages 1 and 2 the panel's position and clip offset are set to fixed values before
	/// centering, so the panel already stands at that page.
	/// </summary>
	public void instantCenterGO(int which){
		if(which == 0){centerItOn(titleList[0]);}
		if(which == 1){
			transform.localPosition = new Vector3(-350, transform.localPosition.y, transform.localPosition.z);
			Vector3 clipO = (Vector3)GetComponent<UIPanel>().clipOffset;
			GetComponent<UIPanel>().clipOffset = new Vector3(339.0f, clipO.y, clipO.z);
			centerItOn(titleList[1]);
		}
		if(which == 2){
			transform.localPosition = new Vector3(-643, transform.localPosition.y, transform.localPosition.z);
			Vector3 clipO = (Vector3)GetComponent<UIPanel>().clipOffset;
			GetComponent<UIPanel>().clipOffset = new Vector3(632, clipO.y, clipO.z);
			centerItOn(titleList[2]);
		}
		if(which == 3){centerItOn(titleList[3]);}

	}

	/// <summary>
	/// Sets pickedMe as the centering callback again after a 0.3 second wait.
	/// </summary>
	IEnumerator reallowUICOC(){
		yield return new WaitForSeconds(0.3f);
		uicoc.onCenter = pickedMe;
	}
	
	public void centerItOn(int which){
		levelNotPos = true;
		greyOutAll();
		if(which == 0){centerItOn(titleList[0]);}
		if(which == 1){centerItOn(titleList[1]);}
		if(which == 2){centerItOn(titleList[2]);}
		if(which == 3){centerItOn(titleList[3]);}

		levelNotPos = false;
	}

	/// <summary>
	/// Saves the list position of the page being left by matching shownGO against each title; it
	/// does nothing before the first pick.
	/// </summary>
	public void unpickedMe(){
		if(shownGO == null){return;}
		if(shownGO == titleList[0]){
			lastAt1 = flc.whatPosition();
		}
		if(shownGO == titleList[1]){
			lastAt2 = flc.whatPosition();
		}
		if(shownGO == titleList[2]){
			lastAt3 = flc.whatPosition();
		}
		if(shownGO == titleList[3]){
			lastAt4 = flc.whatPosition();
		}
	}
	
	/// <summary>
	/// Saves the old page first, so its lastAt value records where the user was before the list is
	/// rebuilt.
	/// </summary>
	void pickedMe(GameObject theGO){
		unpickedMe();
		greyOutAll();
		theGO.GetComponent<UILabel>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		if(theGO == titleList[0]){
			flc.tc.turnOff();
			centerInt = 0;
			LevelData.isChallenge = false;
			flc.makeAllLevels(flc.mc.playedList_basic);
			if(!levelNotPos && lastAt1 != 3.1415927f){
				flc.moveToPosition(lastAt1);
			}
			flc.mc.sc.gameObject.SetActive(false);
			flc.mc.gl.ld.setChallengeImages(false);
		}
		else if(theGO == titleList[1]){
			flc.tc.turnOff();
			centerInt = 1;
			LevelData.isChallenge = true;
			flc.makeAllLevels(flc.mc.playedList_challenge);
			if(!levelNotPos && lastAt2 != 3.1415927f){
				flc.moveToPosition(lastAt2);
			}
			flc.mc.sc.gameObject.SetActive(false);
			flc.mc.gl.ld.setChallengeImages(true);
		}
		else if(theGO == titleList[2]){
			centerInt = 2;
			flc.makeAllLevelsMade(false);
			if(!levelNotPos && lastAt3 != 3.1415927f){
				flc.moveToPosition(lastAt3);
			}
			flc.mc.sc.gameObject.SetActive(false);
			flc.mc.gl.ld.setChallengeImages(false);
		}
		else if(theGO == titleList[3]){
			// The server page is rebuilt only when coming from another page, so centering on it
			// again keeps the current list.
			if(centerInt != 3){
				flc.tc.turnOff();
				centerInt = 3;
				flc.clearIt();
				flc.mc.serverLevelsHit();
				flc.serverButtonSettings();
				flc.mc.gl.ld.setChallengeImages(false);
			}
		}
		// Runs for every page once its list is set up.
		flc.recenterOnLevel();

		shownGO = theGO;
	}

	public void nextHit(){
		// Stops at the last page; prevHit stops in the same way at page 0.
		if(centerInt == 3){return;}
		centerItOn(centerInt + 1);
	}
	
	public void prevHit(){
		if(centerInt == 0){return;}
		centerItOn(centerInt - 1);
	}

	// Update is called once per frame
	void Update () {
	}
}
