/*
 * Animates a background of particles laid out on a grid that covers the screen and drifts up and
 * to the left. setIt sizes the grid, builds one FloatingMolecule_Struct per cell and allocates the
 * arrays that Update reads, so it must run first. Each frame Update turns the frame time into a
 * shared drift step, and createParticleList moves, wraps and spins every struct before pushing the
 * whole array into the ParticleSystem.
 */
using UnityEngine;


/// <summary>
/// Per-particle state; as a class, updateSingleStruct changes the instance stored in structs in
/// place.
/// </summary>
public class FloatingMolecule_Struct
{
	public float axisC;
	public float axisS;
	
	public float amplitudeX;
	public float amplitudeY;
	public float timeAround;
	
	public int directionIs;
	
	public float rotationSpeed;
	public float currentRotation;
	
	public Vector3 centerPos;
	public float aroundIs;
	
	public float delX;
	public float delY;
}


public class BackParticleSystem : MonoBehaviour {

	ParticleSystem.Particle[] points;
	
 	FloatingMolecule_Struct[] structs;

	

	float xMin;
	float zMin;
	
	ParticleSystem myPS;
	FloatingMolecule_Struct fms;
	Vector3 p = new Vector3(0, 0, 0) ;
	float velX = -0.3f;
	float velY = 0.3f;
	
	float velMult = 1.0f;
	
	float velXBase = -0.3f;
	float velYBase = 0.3f;
	
	public BackFactory theBFactory;
	
	float maxX;
	float maxY;
	
	float currentTime;
	
	float timeStepWas;
	
	
	float myZ;
	public float myAlpha;
	public float mySize;

	float sizeIsX;
	float sizeIsY;

	int xAcross;
	int yAcross;
	
	
	float scaleIs;
	
	Color myColor;
	
	int i;
	int totalPCount;
	
	
	/// <summary>
	/// Example with a 16:9 screen and scaleMe 1: totalX is 17.78, so xAcross is ceil(7.41)=8 and
	/// sizeIsX becomes 2.22, while yAcross is ceil(4.17)=5 with sizeIsY 2.0. Adding 2 gives 10 by 7
	/// cells, and maxX 11.11 and maxY 7.0 put the wrap edges one cell beyond each side of the 17.78
	/// by 10 area.
	/// </summary>
	void createBackground(float scaleMe)
	{
		sizeIsX = 2.4f*scaleMe;
		sizeIsY = 2.4f*scaleMe;
		
		float totalX = (Screen.width*1.0f/Screen.height)*10;
		float totalY = 10;
		
		xAcross = Mathf.CeilToInt(totalX/sizeIsX);
		yAcross = Mathf.CeilToInt(totalY/sizeIsY);
		
		
		sizeIsX = totalX/xAcross;
		sizeIsY = totalY/yAcross;
		
		xAcross +=2;
		yAcross +=2;
		
		
		maxX = 0.5f*xAcross*sizeIsX;
		maxY = 0.5f*yAcross*sizeIsY;
		
	}
	public void setIt(float scaleIs)
	{
		createBackground(scaleIs);
		
      	myPS = GetComponent<ParticleSystem>();
		
		myColor= new Color(1,1,1,myAlpha);

		
		totalPCount = xAcross*yAcross;
		
		
		
       	points = new ParticleSystem.Particle[totalPCount];
		
		structs = new FloatingMolecule_Struct[totalPCount];
		
		i=0;
		while(i<totalPCount)
		{
			FloatingMolecule_Struct fms1 = new FloatingMolecule_Struct();
			
			fms1 = setUpFMS(fms1, i);
			
			structs[i]=fms1;
			points[i].startSize = mySize;
			points[i].startColor = myColor;
			
			i++;
		}
		
		
     	
	}
	
	public void setColor(bool isWhite)
	{
		if (isWhite)
		{
			myColor= new Color(1,1,1,myAlpha);
		}
		else
		{
			myColor= new Color(0.5f,0.5f,0.5f,myAlpha);
		}
		
		
		
		i=0;
		while(i<totalPCount)
		{
			points[i].startColor = myColor;
			i++;
						
		}
		myPS.SetParticles(points, totalPCount);
	}
	
	public void createParticleList()
	{
		
		
		for(i=0; i<totalPCount; i++)
		{
			FloatingMolecule_Struct thisFMS = structs[i];
			updateSingleStruct(thisFMS);
			
			points[i].position = thisFMS.centerPos;
			points[i].rotation = thisFMS.currentRotation;
			
		}
		
		myPS.SetParticles(points, totalPCount);
	}
	
	
	
	// Update is called once per frame
	void Update () {
		
		
			if (!theBFactory.playing)
			{
				velMult = 0.5f;
			}
			else
			{
				velMult = 1;	
			}
			
		
		// Drift and spin run at half speed while theBFactory is not playing; at 50 frames per
		// second while playing, timeStepWas is 0.02 and each particle moves -0.006 in x and +0.006
		// in y per frame.
		timeStepWas = velMult*Time.deltaTime;
		
		
		velX = velXBase*timeStepWas;
		velY = velYBase*timeStepWas;		
		
		createParticleList();
		
	}
	
	
	FloatingMolecule_Struct setUpFMS(FloatingMolecule_Struct fms, int iIs)
	{

		float rotationIs = Random.value*Mathf.PI;
		
		fms.axisC = Mathf.Cos(rotationIs);
		fms.axisS = Mathf.Sin(rotationIs);
		
		fms.amplitudeX = (Random.value*5+5)*0.02f;
		fms.amplitudeY = (Random.value*5+5)*0.02f;
		fms.timeAround = Random.value*8+8;
		
		fms.directionIs = 1;
		if (Random.value<0.5f)
		{
			fms.directionIs = -1;
		}
		
		fms.rotationSpeed = (Random.value*2-1)*10.0f;
		
		// Column is iIs % xAcross and row is iIs / xAcross, centred on zero and jittered by up to
		// 0.2 cell; xAcross 10 and iIs 23 give column 3, row 2, so x is (3 - 5 ± 0.2)*sizeIsX. myZ
		// is never assigned, so z stays 0.
		float startPosX = ((iIs%xAcross) - 0.5f*xAcross + (Random.value - 0.5f)*0.4f)*sizeIsX;
		float startPosY = ((iIs/xAcross) - 0.5f*yAcross + (Random.value - 0.5f)*0.4f)*sizeIsY;
		
		fms.centerPos = new Vector3(startPosX, startPosY, myZ);
		fms.currentRotation = Random.value*360;
		
		return fms;
	}
	
	
	void updateSingleStruct(FloatingMolecule_Struct fms)
	{
		
		fms.currentRotation += timeStepWas*fms.rotationSpeed;
		
		

		fms.centerPos.x += velX;
		fms.centerPos.y += velY;
		
		
		// One shift by the full span is enough while a particle moves less than 2*maxX per frame,
		// which the small drift keeps.
		if (fms.centerPos.x < -maxX)
		{
			fms.centerPos.x+= 2*maxX;
		}
		else if (fms.centerPos.x > maxX)
		{
			fms.centerPos.x-= 2*maxX;
		}
		if (fms.centerPos.y < -maxY)
		{
			fms.centerPos.y+= 2*maxY;
		}
		else if (fms.centerPos.y > maxY)
		{
			fms.centerPos.y-= 2*maxY;
		}
		
	}
}
