using UnityEngine;

public class CharacterApproach : MonoBehaviour {

	public GameObject theCharacter;
	public GameObject theText;

	void Start () {
		// Both tweens last 4 s, so the character and text arrive together.
		iTween.ScaleTo(theCharacter, new Vector3(1,1,1), 4f);
		iTween.MoveTo(theText, new Vector3(-0.44f,-0.3f,-7f), 4f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
