using UnityEngine;

public class ElectronMoving : MonoBehaviour {
	public Vector2 myVel;
	public Vector2 myPos;
	public bool isMuon;
	private GameLoop gl;
	private float timeAt;
	// Use this for initialization
	void Start () {
	
	}
	public void setIt(int spotX, int spotY, float dirX, float dirY, GameLoop theGL, bool isM)
	{
		gl = theGL;
		isMuon = isM;
		myPos = new Vector2(spotX, spotY);
		float tileWidth;
		tileWidth = 40*2 / 60.0f;
		float minX;
		minX = Constants.kMinXBoard;
		float minY;
		minY = Constants.kMinYBoard;
		gameObject.transform.localPosition = new Vector3((myPos.x + 0.5f) * tileWidth + minX, (myPos.y + 0.5f) * tileWidth + minY, eTileTypes.z_electrons_moving);
		float speed;
		speed = 0.05f;
		// 0.05 tiles per step is scaled by Time.deltaTime*30 in Update, which gives 1.5 tiles per
		// second.
		dirX *= speed;
		dirY *= speed;
		
		myVel = new Vector2(dirX, dirY);
		
		// Only one of the two visuals is shown.
		gameObject.transform.FindChild("electronMoving").gameObject.SetActive(!isMuon);
		gameObject.transform.FindChild("muonMoving").gameObject.SetActive(isMuon);
	}
	void OnTriggerStay2D(Collider2D Bam)
	{
		if (Bam.gameObject.tag == "Wall") //hit a wall, but not how far in.  
		{
			float diffX;
			diffX = Bam.gameObject.transform.position.x - transform.position.x;
			float diffY;
			diffY = Bam.gameObject.transform.position.y - transform.position.y;
			
			diffX = diffX * diffX + diffY * diffY;
			
			// Squared distance under 0.1 means within about 0.316 units of the wall's centre.
			if (diffX < 0.1f) // uh, just make sure.  Also may give a sense of "almost but not quite"
			{
				gl.snatchElectron(gameObject);
			}
		}
	}
	public void explodeMe()
	{
		GameObject toExplodeIs;
		toExplodeIs = Instantiate(Resources.Load("Tiles/ExplodingElectron")) as GameObject;
		toExplodeIs.transform.position = transform.position;
		toExplodeIs.transform.localScale = Vector3.one;
		
		Destroy(gameObject);

	}
	
	// Update is called once per frame
	void Update () {

		// Destroy takes effect at the end of the frame, so the rest of this Update still runs.
		if (gl.winInProgress)
		{
			explodeMe();
		}
		if (gl.playing == false) return;
		myPos.x += (myVel.x * Time.deltaTime * 30);
		myPos.y += (myVel.y * Time.deltaTime * 30);
		float tileWidth;
		tileWidth = 40*2 / 60.0f;
		float minX;
		minX = Constants.kMinXBoard;
		float minY;
		minY = Constants.kMinYBoard;
		// Same mapping as WireTracer.convertGridToScreen: tile centre, 80/60 units per tile.
		gameObject.transform.localPosition = new Vector3((myPos.x + 0.5f) * tileWidth + minX, (myPos.y + 0.5f) * tileWidth + minY, eTileTypes.z_electrons_moving);
		
		bool blowIt;
		blowIt = false;
		int newX;
		// The electron sits in the tile it is rounded to. Codes 1 and 100 always stop it, while 52
		// and 53 stop it only when their switch layer is active.
		newX = Mathf.RoundToInt(myPos.x);
		int newY;
		newY = Mathf.RoundToInt(myPos.y);

		int theTile;
		theTile = 0;
		if (newX >= 0 && newY >= 0 && newX < 20 && newY < 15)
		{
			theTile = gl.ld.currentInfo[newX + newY*20];
		}
		
		if (theTile == 1 || theTile == 100)
		{
			blowIt = true;
		}
		else if (theTile== 53 && gl.SwitchAOnLayer.activeSelf == true) //these two is for switches A on and off
		{
			blowIt = true;
		}
		else if (theTile == 52 && gl.SwitchAOffLayer.activeSelf == true)
		{
			blowIt = true;
		}
		else if (newX < 0 || newY < 0)
		{
			blowIt = true; //snatchElectron will send it to nothing because it's a transition electron.  
			//is a tranition electron
		}
		else if (newX >= 20 || newY >= 15)
		{
			blowIt = true;//same as above
			//is a transition electron.  
		}
		
		if (blowIt == true)
		{
			gl.snatchElectron(gameObject);
		}
		
	}
}
