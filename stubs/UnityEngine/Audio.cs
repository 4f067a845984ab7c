// Stand-in for the engine (UnityEngine): sound as plain state — AudioSource, AudioClip, AudioListener,
// AudioSettings. No sound is made.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		bool playing;

		// Playing from Play until Stop, while enabled on an active object.
		public bool isPlaying { get { return playing && enabled && gameObject.activeInHierarchy; } }

		public void Play()
		{
			if (enabled && gameObject.activeInHierarchy) playing = true;
		}

		public void Stop() { playing = false; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}

	public static class AudioSettings
	{
		public static int outputSampleRate { get { return 48000; } }
	}
}
