/*
 * While the game is playing, fires from a fixed grid spot every totalTime seconds: a muon with
 * chance percentMuon, otherwise an electron. timeShift sets the start phase so guns can be
 * staggered. setIt must run before Update, since gl is only assigned there.
 */
using UnityEngine;

public class ElectronGun : MonoBehaviour {
	public int spotX;
	public int spotY;
	public int dirX;
	public int dirY;
	GameLoop gl;
	public float totalTime = 2.0f;
	public int timeShift;
	public float currentTime;
	public float percentMuon = 0.5f;
	// Use this for initialization
	void Start () {
	}
	public void resetMe()
	{
		float radianAngle;
		// Phase example: timeShift 0 starts at totalTime and fires on the next frame; 1 gives 2/3
		// of totalTime (1.33 s of the default 2.0); 2 gives 1/3.
		radianAngle = (3 - timeShift);
		currentTime = totalTime * radianAngle / 3; 

	}
	public void setIt(int atX, int atY, LevelDrawing theLD, int timeS, int extraInfo, float pMuon)
	{
		spotX = atX;
		spotY = atY;
		percentMuon = pMuon;
		gl = theLD.gl;

		dirX = 0;
		dirY = 0;
		// Values 0 to 3 aim right, up, left and down; any other value leaves the direction at zero
		// and the rotation unchanged.
		if (extraInfo == 0)
		{
			dirX = 1;

			gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,0,90));
		}
		else if (extraInfo == 1)
		{

			dirY = 1;
			
			gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,0,180));
		}
		else if (extraInfo == 2)
		{
			dirX = -1;

			gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,0,270));
		
		}

		else if (extraInfo == 3)
		{
			dirY = -1;

			gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,0,0));
		
		}

		timeShift = timeS;
		
		float radianAngle;
		radianAngle = (3 - timeShift);
		currentTime = totalTime * radianAngle / 3; 
	}
	
	// Update is called once per frame
	void Update () {
		if (gl.playing == false) return;

		currentTime += Time.deltaTime;
		if (currentTime > totalTime)
		{
			// Subtracting instead of zeroing keeps the overshoot, so the firing rhythm doesn't
			// drift with frame time.
			currentTime -= totalTime;
			if (Random.value < percentMuon)
			{
				gl.fireElectron(spotX,spotY,dirX,dirY, true);
			}
			else
			{
				gl.fireElectron(spotX,spotY,dirX,dirY, false);
			}
		}
	}
}
