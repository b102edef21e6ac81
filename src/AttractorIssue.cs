/*
 * Draws a particle stream between a start point and a goal point. Each frame Update reads the live
 * particles, places each one on the line from startPos to endPos according to its life fraction,
 * and bows it sideways on a sine arc scaled by its random seed. setStart and setGoal move the two
 * ends, and setForce fades the colour alpha and the zap volume with the force's size. turnOn and
 * turnOff are guarded by isGoing, so repeated calls don't restart or pause things twice. Start
 * leaves the object inactive, so nothing shows until turnOn is called.
 */
using System;
using UnityEngine;

public class AttractorIssue : MonoBehaviour
{
	public ParticleSystem p;

	public ParticleSystem.Particle[] particles;

	public int pLength;

	private Vector3 endPos;

	private Vector3 startPos;

	private bool isGoing;

	private Color repelColor;

	private Color attractColor;

	private bool isRepel;

	public float forceIs;

	public AudioSource zapSounds;

	private void Start()
	{
		this.endPos = new Vector3(1f, 1f, 0f);
		this.p = base.gameObject.GetComponent<ParticleSystem>();
		this.p.simulationSpace = ParticleSystemSimulationSpace.World;
		this.attractColor = new Color(0.454901963f, 0.858823538f, 0.349019617f);
		this.repelColor = new Color(1f, 0.3f, 0.3f);
		this.isRepel = false;
		this.p.startColor = this.attractColor;
		// GetParticles fills at most the array's length, so any particles beyond 1000 are never
		// repositioned by Update.
		this.particles = new ParticleSystem.Particle[1000];
		this.pLength = this.p.GetParticles(this.particles);
		this.p.Stop();
		this.isGoing = false;
		base.gameObject.SetActive(false);
	}

	public void setToAttract()
	{
		if (!this.isRepel)
		{
			return;
		}
		this.isRepel = false;
		this.p.startColor = this.attractColor;
		// startColor only affects newly emitted particles, so clearing removes those already drawn
		// in the old colour.
		this.p.Clear();
	}

	public void setToRepel()
	{
		if (this.isRepel)
		{
			return;
		}
		this.isRepel = true;
		this.p.startColor = this.repelColor;
		this.p.Clear();
	}

	public void setForce(float forceIs)
	{
		// The sign picks the colour: negative uses the attract colour and positive the repel
		// colour. A magnitude of 0.1 or more gives full strength. For example, -0.05 gives num
		// 0.5, a volume of 0.0975 and an alpha of 0.5. This does not change isRepel.
		if (forceIs < 0f)
		{
			float num = -forceIs / 0.1f;
			if (num > 1f)
			{
				num = 1f;
			}
			this.zapSounds.volume = num * 0.195f;
			this.p.startColor = new Color(this.attractColor.r, this.attractColor.g, this.attractColor.b, num);
		}
		else
		{
			float num2 = forceIs / 0.1f;
			if (num2 > 1f)
			{
				num2 = 1f;
			}
			this.zapSounds.volume = num2 * 0.195f;
			this.p.startColor = new Color(this.repelColor.r, this.repelColor.g, this.repelColor.b, num2);
		}
	}

	public void turnOn()
	{
		if (this.isGoing)
		{
			return;
		}
		this.isGoing = true;
		this.p.Play();
		base.gameObject.SetActive(true);
		this.zapSounds.Play();
	}

	public void turnOff()
	{
		if (!this.isGoing)
		{
			return;
		}
		this.isGoing = false;
		this.p.Stop();
		base.gameObject.SetActive(false);
		this.zapSounds.Pause();
	}

	public void setGoal(Vector3 newGoal)
	{
		this.endPos = newGoal;
	}

	public void setStart(Vector3 newStart)
	{
		this.startPos = newStart;
		base.gameObject.transform.position = new Vector3(newStart.x, newStart.y, 2f);
	}

	private void Update()
	{
		this.pLength = this.p.GetParticles(this.particles);
		float num = this.endPos.x - this.startPos.x;
		float num2 = this.endPos.y - this.startPos.y;
		float value = Mathf.Atan2(num2, num);
		float num3 = Mathf.Sqrt(num * num + num2 * num2);
		// The sideways spread is capped at 0.5, or at the beam length if that is shorter, so short
		// beams don't bulge wider than they are long.
		float num4 = 0.5f;
		if (num3 < num4)
		{
			num4 = num3;
		}
		float num5 = Mathf.Sin(value);
		float num6 = Mathf.Cos(value);
		for (int i = 0; i < this.pLength; i++)
		{
			// Seeds are kept in 0..100 so that the next line yields a factor from -1 to 1. For
			// example, seed 75 gives an offset of 0.5 * num4.
			if (this.particles[i].randomSeed > 100u)
			{
				this.particles[i].randomSeed = (uint)Mathf.RoundToInt(UnityEngine.Random.value * 100f);
			}
			float num7 = ((float)this.particles[i].randomSeed / 50f - 1f) * num4;
			// Particle.lifetime is the remaining life, so this ratio is 1 at birth and falls to 0.
			// It is then mapped to 0.8..0.2, which keeps particles off the exact endpoints.
			float num8 = this.particles[i].lifetime / this.particles[i].startLifetime;
			num8 = num8 * 0.6f + 0.2f;
			// The arc peaks mid-beam; at either mapped end sin(0.2π) ≈ 0.59 of the full offset
			// remains.
			float num9 = num7 * Mathf.Sin(num8 * 3.1415927f);
			// (sin, -cos) is perpendicular to the beam direction (cos, sin), so num9 displaces the
			// particle sideways rather than along the line.
			float x = this.startPos.x * (1f - num8) + this.endPos.x * num8 + num5 * num9;
			float y = this.startPos.y * (1f - num8) + this.endPos.y * num8 - num6 * num9;
			this.particles[i].position = new Vector3(x, y, -2f);
		}
		this.p.SetParticles(this.particles, this.pLength);
	}
}
