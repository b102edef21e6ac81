using UnityEngine;

/// <summary>
/// One bond of a Molecule. member1 and member2 keep the order given to setMe, which follows the
/// molecule's proton-count sort, so in an H–O bond member1 is the H and member2 the O.
/// </summary>
public class Bond : ScriptableObject {
	public Nucleus member1;
	public Nucleus member2;

	// Distance between the members in board units (Nucleus.myPos), the units PhysicsCalc uses.
	public float lengthIs;
	// Direction from member1 to member2, in radians.
	public float angleIs;
	// World midpoint of the members; a two-atom molecule centres its shells here.
	public Vector2 centerSpot;

	// Speed each member is pushed away from the other with, in rigidbody units. 2.75 is a cold
	// nucleus's top speed (41.25 / 15 in Nucleus.UpdateYeah); the weak burst of a hot split is half.
	private float burstSpeed = 2.75f;
	private float weakBurstSpeed = 1.375f;

	public void setMe(Nucleus n1, Nucleus n2){
		member1 = n1;
		member2 = n2;
	}

	/// <summary>
	/// Works out lengthIs, angleIs and centerSpot. A bond stretched past the length inside which
	/// PhysicsCalc lets the pair bond breaks, so this can end in the molecule's destroyIt.
	/// </summary>
	public void findSpot(){
		Vector2 diff = member2.myPos - member1.myPos;
		lengthIs = diff.magnitude;
		angleIs = Mathf.Atan2 (diff.y, diff.x);

		Vector3 p1 = spotOf (member1);
		Vector3 p2 = spotOf (member2);
		centerSpot = new Vector2 (0.5f * (p1.x + p2.x), 0.5f * (p1.y + p2.y));

		Molecule m = member1.myMolecule;
		if (m != null && lengthIs > PhysicsCalc.findRoughLength (m.hCount, m.oCount)) {
			m.destroyIt (this);
		}
	}

	// The spinning part, when there is one, holds the nucleus's position (LevelDrawing.makeLevel).
	Vector3 spotOf(Nucleus n){
		if (n.spinningPart != null) {
			return n.spinningPart.transform.position;
		}
		return n.gameObject.transform.position;
	}

	/// <summary>
	/// An overcharged split: the members fly apart along the bond.
	/// </summary>
	public void burst(){
		pushApart (burstSpeed);
	}

	/// <summary>
	/// A split from heat: the members part more gently.
	/// </summary>
	public void weakBurst(){
		pushApart (weakBurstSpeed);
	}

	/// <summary>
	/// The bond history keeps the pair from bonding again at once (PhysicsCalc.tryBinding) while
	/// they are still within bonding distance.
	/// </summary>
	void pushApart(float speed){
		Vector2 dir = new Vector2 (Mathf.Cos (angleIs), Mathf.Sin (angleIs));
		member1.theRB.velocity = member1.theRB.velocity - dir * speed;
		member2.theRB.velocity = member2.theRB.velocity + dir * speed;

		member1.addBondHistory (member2);
		member2.addBondHistory (member1);
		member1.wasBoundTo = member2;
		member2.wasBoundTo = member1;
	}
}
