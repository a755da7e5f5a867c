// Plain stand-in for the Unity engine: audio. A clip that starts playing prints one line.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void PlayOneShot(AudioClip clip)
		{
			if (clip != null)
			{
				Console.WriteLine("[audio] " + name + ": " + clip.name);
			}
		}

		public void Play()
		{
			isPlaying = clip != null;
			PlayOneShot(clip);
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}
}
