/*
 * Plays a fixed pair of ambient sounds, listed once in Awake, when lobby background sound is
 * enabled, and calls StopAll when it is disabled.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88
{
	public class F88ArmySoundController : F88BaseSoundController
	{
		private List<string> _sounds;

		protected virtual void Awake()
		{
			setSoundsPerPhase();
		}

		public override void ToggleBackgroundSounds(bool enable)
		{
			if (enable)
			{
				foreach(var sound in _sounds)
				{
					AudioController.Play(sound);
				}
			}
			else
			{
				// StopAll is called rather than stopping only the two listed sounds.
				AudioController.StopAll();
			}
		}

		private void setSoundsPerPhase()
		{
			_sounds = new List<string> 
			{
				F88SoundManager.SoundType.Ambient_phase_4.ToString(),
				F88SoundManager.SoundType.Lobby7_OpenSpace.ToString()
			};
		}
	}	
}
