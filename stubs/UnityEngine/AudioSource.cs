// Stand-in for UnityEngine.AudioSource: no sound is made; playing and stopping print the clip's
// name, and a null clip plays nothing.
using System;

namespace UnityEngine
{
	public class AudioSource : Component
	{
		public bool loop { get; set; }

		public AudioClip clip { get; set; }

		public float volume { get; set; } = 1f;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			if (clip != null)
			{
				isPlaying = true;
				Console.WriteLine("audio: play " + clip.name);
			}
		}

		public void Stop()
		{
			if (isPlaying)
			{
				isPlaying = false;
				Console.WriteLine("audio: stop " + clip.name);
			}
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			if (oneShot != null)
			{
				Console.WriteLine("audio: play " + oneShot.name);
			}
		}
	}
}
