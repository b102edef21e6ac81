/*
 * Swings the object 400 units each way along a sine of accumulated time, pausing while its x scale
 * is 0; while isHot, the speed factor grows 3% per frame, tinting it toward red and emitting
 * particles.
 */
using UnityEngine;

public class HydrogenSine : MonoBehaviour {
	
	float widthAmplitude = 400;
	
	
	public UITexture theTexture;
	
	float period = 3;
	
	float timeIs;
	
	public bool isHot;
	
	public ParticleSystem thePS;	
	
	float velMult = 1;
	
	float myY;
	
	// Use this for initialization
	void Start () {
		theTexture = GetComponent<UITexture>();
		myY = transform.localPosition.y;
		
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.localScale.x == 0)
		{
			return;
		}
		
		
		timeIs += Time.deltaTime*velMult;
		if (isHot)
		{
			if (velMult < 40)
			{
				// From 1, about 125 frames reach 40; emission starts once velMult reaches 10,
				// after about 78 frames.
				velMult *= 1.03f;
			}
			
			float nowTime = velMult/10;
		
			
			if (nowTime >= 1)
			{
				thePS.Emit(1);	
			}
			
			theTexture.color = Color.Lerp(Color.white, Color.red, 
			(velMult-1.0f)/39.0f );
			
		}
		setPos();
	}
	
	void setPos()
	{
		transform.localPosition = new Vector3(widthAmplitude*(Mathf.Sin(timeIs/period)),  myY, 0);
	}
}
