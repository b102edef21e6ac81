/*
 * Moves a shrinking electron or muon sprite across a 20-by-15 tile board and hands it back to the
 * GameLoop through snatchElectron once it shrinks too small, touches a Wall-tagged collider, or
 * reaches a blocking tile or the board edge. setIt must run first, since Update reads the
 * GameLoop, velocity and size that it stores.
 */
using UnityEngine;

public class ElectronMovingShrinking : MonoBehaviour
{
    public Vector2 myVel;
    public Vector2 myPos;
    GameLoop gl;
    public bool isMuon;
    float timeAt = 0;
    float currSize = 0;

    // Use this for initialization
    void Start ()
    {
        
    }
	
    /// <summary>
    /// Tile spot (3, 2) maps to local x = 3.5 * 2/3 + kMinXBoard, the tile's centre, since each
    /// tile spans two-thirds of a unit.
    /// </summary>
    public void setIt(int spotX, int spotY, float dirX, float dirY, GameLoop theGL, bool isM, float startingSize)
    {
        gl = theGL;
        isMuon = isM;
        myPos = new Vector2(spotX, spotY);
        float boardScale = 0.6666667f;
        float offX = Constants.kMinXBoard;
        float offY = Constants.kMinYBoard;
        transform.localPosition = new Vector3((myPos.x + .5f) * boardScale + offX, (myPos.y + .5f) * boardScale + offY, eTileTypes.z_electrons_moving);

        // Direction is scaled by 0.05 here and by 30 per second in Update, so a unit direction
        // moves 1.5 tiles per second.
        float vSize = 0.05f;
        dirX = dirX * vSize;
        dirY = dirY * vSize;
        myVel = new Vector2(dirX, dirY);
        gameObject.transform.FindChild("electronMoving").gameObject.SetActive(!isMuon);
        gameObject.transform.FindChild("muonMoving").gameObject.SetActive(isMuon);

        currSize = startingSize;
        setSize();
    }

    void setSize ()
    {
        gameObject.transform.localScale = new Vector3(currSize, currSize, currSize);
    }

    void OnCollisionEnter2D(Collision2D Bam)
    {
        if (Bam.gameObject.tag == "Wall")
        {
            gl.snatchElectron(gameObject);
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Shrinks 0.3 per second, so a starting size of 1 lasts about 2.7 seconds before falling
        // to 0.2.
        currSize -= Time.deltaTime * 0.3f;
        if (currSize <= .2f)
        {
            gl.snatchElectron(gameObject);
            // Returning skips movement and tile checks for this frame once the object is handed
            // back.
            return;
        }
        setSize();
        myPos.x += myVel.x * Time.deltaTime * 30.0f;
        myPos.y += myVel.y * Time.deltaTime * 30.0f;
        float boardScale = 0.6666667f;
        float offX = Constants.kMinXBoard;
        float offY = Constants.kMinYBoard;
        transform.localPosition = new Vector3((myPos.x + .5f) * boardScale + offX, (myPos.y + .5f) * boardScale + offY, -0.29f);

        bool hitStuff = false;
        // Rounding picks the nearest tile, because whole-number positions sit at tile centres.
        int intX = Mathf.RoundToInt(myPos.x);
        int intY = Mathf.RoundToInt(myPos.y);
        // The board is read as 20 columns in rows; a position off the board reads as 0 and is
        // caught by the edge test below.
        int testVal = 0;
        if (intX >= 0 && intY >= 0 && intX < 20 && intY < 15)
        {
            testVal = (int)gl.ld.currentInfo[intX + intY * 20];
        }
        // going off the charts?
        if (testVal == 1)
        {
            hitStuff = true;
        }
        else if (testVal == 53 && gl.SwitchAOnLayer.activeSelf)
        {
            // Tiles 53 and 52 block only while their matching switch layer is active.
            hitStuff = true;
        }
        else if (testVal == 52 && gl.SwitchAOffLayer.activeSelf)
        {
            hitStuff = true;
        }
        else if (intX < 0 || intY < 0 || intX >= 20 || intY >= 15)
        {
            hitStuff = true;
        }
        if (hitStuff)
        {
            gl.snatchElectron(gameObject);
        }
    }
}
