/*
 * Plays and stops one sound, named by its enum value, through AudioController, optionally when
 * enabled. While enabled it also responds to F88SoundSourceEvent broadcasts whose key matches its
 * Key.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
	public class SoundSource : F88MonoBehaviour
	{
		[SerializeField]
		private F88SoundManager.SoundType m_Sound;
		[SerializeField]
		private string Key;
		[SerializeField]
		private bool m_PlayOnEnable;

		protected void Start()
		{

		}

		public void Play()
		{
			AudioController.Play(m_Sound.ToString(), transform);
		}
		
		public void Stop()
		{
			// OnDisable calls Stop on every disable, and Stop does nothing when no AudioController
			// instance exists.
			if(SingletonMonoBehaviour<AudioController>.DoesInstanceExist())
			{
				AudioController.Stop(m_Sound.ToString());
			}
		}

		public void OnEnable()
		{
			if (m_PlayOnEnable)
			{
				Play();
			}
			Client.Add<F88SoundSourceEvent>(HandleSoundSourceEvent, 0u);
		}

		public void OnDisable()
		{
			Stop();
			Client.Remove<F88SoundSourceEvent>(HandleSoundSourceEvent);
		}

		private void HandleSoundSourceEvent(F88SoundSourceEvent data)
		{
			// Events for any other key are ignored; Play true plays the sound, false stops it.
			if (data.Key != Key)
			{
				return;
			}

			if (data.Play)
			{
				Play();
			}
			else
			{
				Stop();
			}
		}
	}

	public class F88SoundSourceEvent
	{
		public bool Play;
		public string Key;

		/// <summary>
		/// playInMixer: the sound is played through the mixer; a source plays it the same way.
		/// </summary>
		public F88SoundSourceEvent(string key, bool play = true, bool playInMixer = false)
		{
			Key = key;
			Play = play;
		}
	}
}
