/*
 * A filter's visuals. displayAsItIs lights the bar sprites when the molecule size differs from
 * myStyle and dims them when it matches. When a tiled sprite is assigned, Update scrolls its
 * tiling offset every frame.
 */
using UnityEngine;

public class Spectrometer : MonoBehaviour
{
	public TiledSpriteRenderer newTest;

	public GameObject wallPosts;

	public SpriteRenderer b0;

	public SpriteRenderer b1;

	public SpriteRenderer b2;

	public SpriteRenderer b3;

	public SpriteRenderer b4;

	public SpriteRenderer b5;

	public SpriteRenderer b6;

	public int myStyle;

	public Color onWhite;

	public Color offWhite;

	public Color onBack;

	public Color offBack;

	private float offsetAmount;

	private Vector2 sizeIssues;

	private int shownAs = -1;

	public void displayAsItIs(int howBigMolecule)
	{
		// shownAs caches the last size so repeated calls skip recolouring; its initial -1 makes
		// the first real call apply.
		if (this.shownAs == howBigMolecule)
		{
			return;
		}
		this.shownAs = howBigMolecule;
		// A mismatched size uses the "on" colours and shows the wall posts. A matching size uses
		// the "off" colours and hides them.
		if (howBigMolecule != this.myStyle)
		{
			this.b0.color = this.onBack;
			this.b1.color = this.onWhite;
			this.b2.color = this.onWhite;
			this.b3.color = this.onWhite;
			this.b4.color = this.onWhite;
			this.b5.color = this.onWhite;
			this.b6.color = this.onWhite;
			if (this.newTest != null)
			{
				this.wallPosts.SetActive(true);
				this.newTest.color = Color.white;
			}
		}
		else
		{
			this.b0.color = this.offBack;
			this.b1.color = this.offWhite;
			this.b2.color = this.offWhite;
			this.b3.color = this.offWhite;
			this.b4.color = this.offWhite;
			this.b5.color = this.offWhite;
			this.b6.color = this.offWhite;
			if (this.newTest != null)
			{
				this.wallPosts.SetActive(false);
				this.newTest.color = this.onWhite;
			}
		}
	}

	private void Start()
	{
		// Without a tiled sprite, Start returns early and sizeIssues stays zero; setPos still
		// checks for null every frame.
		if (this.newTest == null)
		{
			return;
		}
		// Two thirds of the scale matches the 0.6666667 grid cell size used in
		// SpectrometerTracer.convertGridToScreen.
		this.sizeIssues = new Vector2(0.66667f * base.transform.localScale.x, 0.66667f * base.transform.localScale.y);
		this.sizeIssues = new Vector2(0.66667f * base.transform.localScale.x, 0.66667f * base.transform.localScale.y);
		// The inverse scale on the child cancels this object's scale so the tiles are not
		// stretched.
		this.newTest.gameObject.transform.localScale = new Vector3(1f / base.transform.localScale.x, 1f / base.transform.localScale.y, 1f);
		this.setPos();
	}

	private void Update()
	{
		// The offset wraps within 0..1 at 0.01 per frame, one cycle per 100 frames, so the scroll
		// speed follows the frame rate.
		this.offsetAmount += 0.01f;
		this.offsetAmount %= 1f;
		this.setPos();
	}

	private void setPos()
	{
		if (this.newTest != null)
		{
			this.newTest.SetTiling(this.sizeIssues, this.newTest.sprite, this.newTest.tileAnchor, new Vector2(this.offsetAmount, 0f));
		}
	}
}
