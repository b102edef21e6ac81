using UnityEngine;

public class CheckBoxThing : MonoBehaviour {

	public QuestionScreen qs;
	public string myEnum;
	public GameObject checkmark;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Passes myEnum to qs; checkmark is not changed here.
	/// </summary>
	public void hitMe(){
		qs.hitMe(myEnum);
	}
}
