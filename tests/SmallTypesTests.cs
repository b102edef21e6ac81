// The small own types the jobs rest on: a bond between two nuclei, and a star blocker's ring.
using UnityEngine;
using Xunit;

[Collection("engine")]
public class SmallTypesTests
{
	static Nucleus MakeNucleus(float x, float y)
	{
		GameObject g = new GameObject("nucleus");
		Nucleus n = g.AddComponent<Nucleus>();
		n.theRB = g.AddComponent<Rigidbody2D>();
		n.myPos = new Vector2(x, y);
		g.transform.position = new Vector3(x, y, 0);
		return n;
	}

	[Fact]
	public void BondMeasuresItsMembersAndBurstsThemApartAlongIt()
	{
		Engine.Reset();
		Nucleus h = MakeNucleus(1, 1), o = MakeNucleus(2, 2);
		Bond b = (Bond)ScriptableObject.CreateInstance("Bond");
		b.setMe(h, o);
		b.findSpot();
		Assert.Equal(Mathf.Sqrt(2f), b.lengthIs, 4);
		Assert.Equal(Mathf.PI / 4f, b.angleIs, 4);
		Assert.Equal(1.5f, b.centerSpot.x, 4);

		b.burst();
		Assert.True(h.theRB.velocity.x < 0 && h.theRB.velocity.y < 0);
		Assert.True(o.theRB.velocity.x > 0 && o.theRB.velocity.y > 0);
		Assert.True(h.bondHistoryQuery(o) && o.bondHistoryQuery(h));
	}

	[Fact]
	public void BlockerRingRunsOverTheHoldAndEmptiesWhenTheMatchBreaks()
	{
		Engine.Reset();
		GameObject g = new GameObject("ring");
		Renderer r = g.AddComponent<SpriteRenderer>();
		CircularProgress cp = g.AddComponent<CircularProgress>();
		Engine.Step();
		float first = -1f;
		for (int i = 0; i < 20; i++) {
			cp.runIt();	// StarBlocker calls it every step while matched
			Engine.Step();
			if (i == 0) first = r.material.GetFloat("_Progress");
		}
		float later = r.material.GetFloat("_Progress");
		Assert.NotEqual(first, later);
		Assert.InRange(later, 0.01f, 0.99f);	// not restarted each step, not yet done after 2/3 s

		cp.stopIt();
		Assert.Equal(0f, r.material.GetFloat("_Progress"));
	}
}
