// Stand-in for UnityEngine.AudioClip and AudioSource (Unity engine, not available here): data holders,
// nothing is played.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public float volume = 1f;
		public float time;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; time = 0f; }
		public void Pause() { isPlaying = false; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}
}
