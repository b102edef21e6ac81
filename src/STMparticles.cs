/*
 * Keeps up to 200 hand-placed particles in a list and rewrites the ParticleSystem from that list
 * after each change.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class STMparticles : MonoBehaviour {
	List<ParticleSystem.Particle> pointsA;
	ParticleSystem.Particle[] points;
	bool wasSet;
	ParticleSystem myPS;
	int maxAmt = 200;
	public int gunNum;

	public void addParticle(Vector3 spotAt, Color theCol) {
		if (!wasSet) {
			setIt ();
		}
		ParticleSystem.Particle toAdd;
		// At the cap, the oldest particle is removed and its struct reused for the new one.
		if (pointsA.Count >= maxAmt) {
			toAdd = pointsA [0];
			pointsA.RemoveAt (0);
		} else {
			toAdd = new ParticleSystem.Particle ();
		}
		spotAt.z = 0;
		// Older particles within a squared distance of 0.03 (about 0.17 units) become transparent.
		// The newest gunNum × 5 entries are skipped, and when that number reaches the count, none
		// are checked.
		for (int i = 0; i < pointsA.Count-gunNum*5; i++) { //out with the old
			float dX = pointsA [i].position.x - spotAt.x;
			float dY = pointsA [i].position.y - spotAt.y;
			if (dX * dX + dY * dY < .03f) {
				ParticleSystem.Particle replaced = pointsA [i];
				replaced.startColor = Color.clear;
				pointsA [i] = replaced;
			}
		}


		toAdd.startColor = (Color32)theCol;
		toAdd.position = spotAt;
		toAdd.rotation = UnityEngine.Random.value * 360;
		toAdd.startSize = .8f;
		pointsA.Add (toAdd);

		createParticleList ();
	}

	void setIt () {
		wasSet = true;
		myPS = GetComponent<ParticleSystem> ();
		pointsA = new List<ParticleSystem.Particle>();
	}

	public void clearSystem() {
		pointsA = new List<ParticleSystem.Particle>();
		createParticleList ();
	}

	public void createParticleList() {
		if (!wasSet) {
			setIt ();
		}
		// SetParticles replaces the system's current particles with the list contents.
		points = pointsA.ToArray ();
		myPS.SetParticles (points, points.Length);
	}
}
