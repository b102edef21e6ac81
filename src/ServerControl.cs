/*
 * Downloads a level list as JSON, showing a loading screen and switching to an error screen with
 * retry or cancel on failure. EnforceStart clears previously loaded server levels, starts the
 * request and hands it to the WaitForRequest coroutine, which parses the reply and walks it with
 * accessData. Each level object found inside an array becomes five strings passed to addLevel,
 * which loads it through the editor screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ServerControl : MonoBehaviour {

	public TextAsset fakeJSON;
	
	public GameLoop gl;
	
	public GameObject loadingScreen;
	public GameObject errorScreen;
	
	public void EnforceStart(){
		gl.ld.lm.clearServerLevels();
		loadingScreen.SetActive(true);
		errorScreen.SetActive (false);
		string url = "http://www.levelserver.example/json/bondbreaker_levels.json";
		WWW www = new WWW (url);
		
		StartCoroutine (WaitForRequest (www));
		
	}
	
	//Wait for the level list to download
	private IEnumerator WaitForRequest (WWW www) {
		
		// Resumes only once the request has finished, successfully or not.
		yield return www;
		// check for errors
		if (www.error == null) {
		        string thePage = www.text;
			
			JSONObject j = new JSONObject(thePage, -2, false, false);
			accessData(j);
				
			// The levels are already loaded; this 2-second pause only delays the switch to the
			// server menu.
			yield return new WaitForSeconds(2f);

			gl.menuC.showMinServerFirst();			
		}
		else {
				//there was a problem! Please retry or cancel
			showErrorPage();
		}
	}
	private void showErrorPage(){
		loadingScreen.SetActive(false);
		errorScreen.SetActive(true);

	
	}
	public void cancelIt(){
		gl.menuC.showTitle();

	}
	
	public void retryIt(){
		EnforceStart ();
	}
	
	/// <summary>
	/// Objects are walked recursively through their values, each element of an array is read as a
	/// level, and scalar values are ignored. Levels can therefore sit in an array nested at any
	/// depth of objects.
	/// </summary>
	private void accessData(JSONObject obj){
		switch(obj.type){
			case JSONObject.Type.OBJECT:
				for(int i = 0; i < obj.list.Count; i++){
					JSONObject j =(JSONObject)obj.list[i];
					
					accessData(j);
				}
				break;
			case JSONObject.Type.ARRAY:
				//each one in this array
				foreach(JSONObject j in obj.list){
					accessDataLevel(j);
				}
				break;
			case JSONObject.Type.STRING:
				break;
			case JSONObject.Type.NUMBER:
				break;
			case JSONObject.Type.BOOL:
				break;
			case JSONObject.Type.NULL:
				break;
			
		}
		
	}
	private void accessDataLevel(JSONObject obj) {
		int index = 0;
		string [] theTerms = new string[5];
	
		switch(obj.type) {
			case JSONObject.Type.OBJECT:
				// Values are taken by position, not by key, so the field order must be title,
				// content, hint, difficulty, author, and absent values stay null. A non-object
				// element still reaches addLevel with all five null.
				for(int i = 0; i < obj.list.Count && index < theTerms.Length; i++){
					JSONObject j =(JSONObject)obj.list[i];
					string aReturn = accessDataTerm(j);
					theTerms[index] = aReturn;
					index++;
				}
				break;
			default:
				break;
			
		}

		addLevel(theTerms[0], theTerms[1], theTerms[2], theTerms[3], theTerms[4]);
		
	}
	
	private string accessDataTerm(JSONObject obj){
		switch(obj.type){
			
			case JSONObject.Type.STRING:
				return obj.str;
			case JSONObject.Type.NUMBER:
				// Numbers are turned into text so the difficulty can be parsed later.
				return ""+obj.n;
			default:
				return "";
			
		}

	}

		
	//title, content, hint, difficulty, author	
	private void addLevel(string theTitle, string theContent, string theHint, string theDifficulty, string theAuthor) {
		int theInt = 1;
		// TryParse sets theInt to 0 on failure, replacing the initial 1: "3" gives 3, but "2.5" or
		// null gives 0.
		System.Int32.TryParse(theDifficulty, out theInt);
		
		// Only content, difficulty and author reach the editor; title and hint are not passed on.
		gl.menuC.editorScreen.loadHit(theContent, 2, theInt, theAuthor);
	}
}
