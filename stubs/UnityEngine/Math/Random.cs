// Stand-in for UnityEngine.Random (Unity engine, not available here): a seedable generator
// (xorshift128 filled by splitmix64), fixed default seed so runs repeat.
namespace UnityEngine
{
	public static class Random
	{
		public const int DefaultSeed = 12345;
		static uint s0, s1, s2, s3;

		static Random() { InitState(DefaultSeed); }

		public static void InitState(int seed)
		{
			ulong z = (ulong)(uint)seed;
			s0 = Mix(ref z); s1 = Mix(ref z); s2 = Mix(ref z); s3 = Mix(ref z);
			if ((s0 | s1 | s2 | s3) == 0) s0 = 1;
		}

		static uint Mix(ref ulong z)
		{
			z += 0x9E3779B97F4A7C15UL;
			ulong r = z;
			r = (r ^ (r >> 30)) * 0xBF58476D1CE4E5B9UL;
			r = (r ^ (r >> 27)) * 0x94D049BB133111EBUL;
			return (uint)((r ^ (r >> 31)) >> 16);
		}

		static uint Next()
		{
			uint t = s0 ^ (s0 << 11);
			s0 = s1; s1 = s2; s2 = s3;
			s3 = s3 ^ (s3 >> 19) ^ t ^ (t >> 8);
			return s3;
		}

		/// <summary>Uniform in [0, 1], both ends included (as Unity).</summary>
		public static float value { get { return (Next() & 0xFFFFFFu) / (float)0xFFFFFF; } }

		/// <summary>Uniform in [min, max], both ends included (as Unity).</summary>
		public static float Range(float min, float max) { return min + (max - min) * value; }

		/// <summary>Uniform in [min, max), max left out (as Unity).</summary>
		public static int Range(int min, int max) { return max <= min ? min : min + (int)(Next() % (uint)(max - min)); }
	}
}
