// Stand-in for UnityEngine.AudioClip and AudioSource (Unity engine, not available here): data holders,
// nothing is played; PlayClipAtPoint only records the call.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		/// <summary>Every PlayClipAtPoint call, in order (the host/tests may read or clear it).</summary>
		public static readonly List<KeyValuePair<AudioClip, Vector3>> PlayedAtPoint = new List<KeyValuePair<AudioClip, Vector3>>();

		public AudioClip clip;
		public bool mute;
		public float volume = 1f;
		public float time;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; time = 0f; }
		public void Pause() { isPlaying = false; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			PlayedAtPoint.Add(new KeyValuePair<AudioClip, Vector3>(clip, position));
		}
	}
}
