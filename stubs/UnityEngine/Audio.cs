// Stand-in of the Unity engine: AudioSource, AudioClip and AudioListener. They keep what is set on them; playing only marks the source as playing, and no sound is made.
using System;

namespace UnityEngine
{
	public enum AudioDataLoadState
	{
		Unloaded = 0,
		Loading = 1,
		Loaded = 2,
		Failed = 3
	}

	public sealed class AudioClip : Object
	{
		public float length { get; set; }
		public int samples { get; set; }
		public int channels { get; set; } = 2;
		public int frequency { get; set; } = 44100;
		/// <summary>
		/// Loading is not modelled in this stub: loadState is always Loaded, and LoadAudioData and
		/// UnloadAudioData return true without touching any sample data, unlike Unity, which loads
		/// or frees the clip's audio data.
		/// </summary>
		public AudioDataLoadState loadState { get { return AudioDataLoadState.Loaded; } }
		public bool preloadAudioData { get; set; } = true;

		public bool LoadAudioData() { return true; }
		public bool UnloadAudioData() { return true; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip c = new AudioClip();
			c.name = name;
			c.samples = lengthSamples;
			c.channels = channels;
			c.frequency = frequency;
			c.length = frequency > 0 ? (float)lengthSamples / frequency : 0f;
			return c;
		}
	}

	public class AudioSource : Behaviour
	{
		private bool m_Playing;
		private bool m_Paused;
		private float m_Volume = 1f;

		public AudioClip clip { get; set; }
		public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public int priority { get; set; } = 128;
		public float panStereo { get; set; }
		public float spatialBlend { get; set; }
		public bool ignoreListenerVolume { get; set; }
		public bool ignoreListenerPause { get; set; }
		public float time { get; set; }
		public int timeSamples { get; set; }

		// Nothing is played: a source whose clip has no length (a placeholder) ends at once unless it loops.
		public bool isPlaying { get { return m_Playing && !m_Paused && (loop || clip == null || clip.length > 0f); } }

		public void Play()
		{
			m_Playing = true;
			m_Paused = false;
			time = 0f;
		}

		/// <summary>
		/// The delay and the scheduled time are ignored, and the source starts at once; Unity waits
		/// the delay or the scheduled time first.
		/// </summary>
		public void Play(ulong delay) { Play(); }
		public void PlayDelayed(float delay) { Play(); }
		public void PlayScheduled(double time) { Play(); }
		/// <summary>
		/// One-shot and at-point playback do nothing in this stub and leave isPlaying unchanged;
		/// Unity plays the clip, in PlayClipAtPoint from a temporary object it creates at that
		/// position.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }

		public void Stop()
		{
			m_Playing = false;
			m_Paused = false;
			time = 0f;
		}

		public void Pause() { m_Paused = true; }
		public void UnPause() { m_Paused = false; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}

	public sealed class AudioListener : Behaviour
	{
		private static float s_Volume = 1f;

		public static float volume { get { return s_Volume; } set { s_Volume = Mathf.Clamp01(value); } }
		public static bool pause { get; set; }
	}
}
