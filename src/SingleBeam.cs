/*
 * A beam segment placed under a BeamControl. It starts at the right screen edge, measured in units
 * where the screen height is 720, and each ForceUpdate moves it 100 units left. Once it is well
 * past the left edge it asks the controller to killOldest. shrinkToScreen trims its 900-wide
 * texture so it ends at the right edge.
 */
using UnityEngine;

public class SingleBeam : MonoBehaviour
{
	public BeamControl bc;

	public UITexture myTexture;

	private float myX;

	private int widHalf;

	private int myTextureWid;

	public void setIt(BeamControl bcIs, bool fullS)
	{
		// The screen width in 720-high units; for example 1920x1080 gives 1280, so widHalf is 640.
		int x = Mathf.RoundToInt((float)Screen.width * 720f / (float)Screen.height);
		this.bc = bcIs;
		this.widHalf = Mathf.CeilToInt((float)0.5f * (float)x);
		this.myX = (float)this.widHalf;
		base.gameObject.transform.parent = this.bc.gameObject.transform;
		base.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		base.gameObject.transform.localPosition = new Vector3(this.myX, 0f, base.gameObject.transform.localPosition.z);
		if (fullS)
		{
			this.myTexture.alpha = 0.6784314f;
		}
		else
		{
			this.myTexture.alpha = 0.39215687f;
		}
		this.myTexture.width = 900;
		this.myTextureWid = 900;
	}

	public void ForceUpdate()
	{
		this.myX -= 100f;
		base.gameObject.transform.localPosition = new Vector3(this.myX, base.gameObject.transform.localPosition.y, base.gameObject.transform.localPosition.z);
		// The segment is retired once its right end is 200 past the left edge. With widHalf 640
		// and width 900, that means myX < -1740.
		if (this.myX + (float)this.myTextureWid + 200f < (float)(-(float)this.widHalf))
		{
			this.bc.killOldest();
		}
	}

	public void shrinkToScreen()
	{
		if (this.myX + 900f > (float)this.widHalf)
		{
			// The width runs from myX to the right edge plus 2. For example, myX 0 with widHalf
			// 640 gives 642.
			this.myTexture.width = Mathf.CeilToInt((float)this.widHalf - this.myX) + 2;
			this.myTextureWid = this.myTexture.width;
		}
	}
}
