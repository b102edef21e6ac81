// Stand-in for UnityEngine.ParticleSystem, ParticleSystem.Particle, ParticleSystemSimulationSpace (Unity engine,
// not available here): keeps a list of particles; nothing moves or is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ParticleSystemSimulationSpace { Local, World }

	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public Vector3 position { get; set; }
			public float rotation { get; set; }
			public float startSize { get; set; }
			public Color32 startColor { get; set; }
			public float startLifetime { get; set; }
			public float lifetime { get; set; }
			public uint randomSeed { get; set; }
		}

		readonly List<Particle> particles = new List<Particle>();
		uint nextSeed = 1;

		public ParticleSystemSimulationSpace simulationSpace = ParticleSystemSimulationSpace.Local;
		public Color startColor = Color.white;
		public float startLifetime = 5f;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Clear() { particles.Clear(); }

		/// <summary>Adds count particles at the emitter (world position in World space, origin in Local).</summary>
		public void Emit(int count)
		{
			Vector3 at = simulationSpace == ParticleSystemSimulationSpace.World ? transform.position : Vector3.zero;
			for (int i = 0; i < count; i++)
			{
				Particle p = new Particle();
				p.position = at; p.startSize = 1f; p.startColor = startColor;
				p.startLifetime = startLifetime; p.lifetime = startLifetime; p.randomSeed = nextSeed++;
				particles.Add(p);
			}
		}

		/// <summary>Copies as many live particles as fit into the array; returns how many were copied.</summary>
		public int GetParticles(Particle[] array)
		{
			int n = System.Math.Min(array.Length, particles.Count);
			particles.CopyTo(0, array, 0, n);
			return n;
		}

		/// <summary>Replaces the live particles with the first size entries of the array.</summary>
		public void SetParticles(Particle[] array, int size)
		{
			particles.Clear();
			for (int i = 0; i < size && i < array.Length; i++) particles.Add(array[i]);
		}
	}
}
