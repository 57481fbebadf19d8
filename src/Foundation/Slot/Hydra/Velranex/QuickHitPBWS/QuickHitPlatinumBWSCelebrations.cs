using System.Collections.Generic;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
using uei = UnityEngine.Internal;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitPBWS {
	/// <summary>
	/// Class for Celebration-specific funcitonality for Platinum Bucks, Win Some
	/// 
	/// Separate in case changes are made to celebrations for a non-PBWS game in the future.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class QuickHitPlatinumBWSCelebrations : HydraSlotCelebrations {

		// PlatinumBWS Specific Samples and Controllers
		private PhantomSprite _pSprite_ProgSoundController;
		/// <summary>
		/// Two controllers so the alarm and the jackpot sound keep separate queues; a skip clears
		/// and fades each one on its own.
		/// </summary>
		private PhantomSprite _pSprite_JackpotSoundController;
		private PhantomSample _pSample_ProgAlarm;
		private PhantomSample _pSample_JackpotSound;
		/// <summary>
		/// While false, every override below falls back to base behaviour. Reset to false once the
		/// sequence is skipped or finishes.
		/// </summary>
		private bool _bPlatinumSoundShouldPlay;
		/// <summary>
		/// Checked only while PlatinumSoundsShouldPlay is true; cleared together with it on a skip.
		/// </summary>
		private bool _bCancelledPlatinumEarly;

		/// <summary>
		/// Contruct a new PlatinumBWSCelebrations and setup initial values.
		/// 
		/// Pass through to Hydra's Celebrations.
		/// </summary>
		/// <param name="bShowingCash"></param>
		public QuickHitPlatinumBWSCelebrations( bool bShowingCash )
			: base(bShowingCash)
		{
		}

		// Accessors/Mutators for PBWS-specific samples
		public PhantomSample PlatinumWinProgAlarm { get {return _pSample_ProgAlarm; } set { _pSample_ProgAlarm = value; } }
		public PhantomSample PlatinumJackpotSound { get { return _pSample_JackpotSound; } set { _pSample_JackpotSound = value; } }
		public bool PlatinumSoundsShouldPlay { get { return _bPlatinumSoundShouldPlay; } set { _bPlatinumSoundShouldPlay = value; } }
		public bool PlatinumCelebrationEndedEarly { get { return _bCancelledPlatinumEarly; } set { _bCancelledPlatinumEarly = value; } }
		
		/// <summary>
		/// Initialize sound controllers, call base, and extend countup durations range to match new Platinum Count Duration
		/// </summary>
		/// <param name="pSamples_Bangups"></param>
		/// <param name="pSamples_Stingers"></param>
		public override void InitBaseSamples( PhantomSample[] pSamples_Bangups, PhantomSample[] pSamples_Stingers)
		{
			// Base runs first so fCountupDurations exists before its last entry is overwritten.
			base.InitBaseSamples(pSamples_Bangups, pSamples_Stingers);
			// Controllers are created here, not in the constructor, so PlayPayingOutSound,
			// StopCreditCounterLoop and Update all need InitBaseSamples to have run first.
			_pSprite_ProgSoundController = new PhantomSprite();
			_pSprite_JackpotSoundController = new PhantomSprite();
			// Only the top count-up tier is stretched, to the length of the alarm plus jackpot
			// sequence; lower tiers keep their base values.
			fCountupDurations[fCountupDurations.Length - 1] = 40057f; // HARDCODED to length of progressive and whdi
		}

		/// <summary>
		/// Override PlayPayingOut to play PBWS Sounds.
		/// 
		/// Queue to both _pSprite_ProgSoundController and _pSprite_JackpotSoundController.
		/// 
		/// JackpotSound plays after the ProgAlarmSample.
		/// </summary>
		/// <param name="m_bDoingFreeSpins"></param>
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			float fNow = PhantomUtil.PhantomGetTimeMS();

			if(!_bPlatinumSoundShouldPlay)
			{
				base.PlayPayingOutSound(m_bDoingFreeSpins);
				return;
			}

			// Both sounds are queued in one call from a single time stamp, so the jackpot starts
			// exactly when the alarm ends. With a 3000 ms alarm and now = 1000, the jackpot starts
			// at 4000.
			_pSprite_ProgSoundController.QueuePlaySound(fNow, _pSample_ProgAlarm);
			_pSprite_JackpotSoundController.QueuePlaySound(fNow + _pSample_ProgAlarm.GetSampleLength(), _pSample_JackpotSound);
		}

		/// <summary>
		/// Override StopCNL to stop PlatinumBWS Sounds.
		/// 
		/// Handle Platinum Win Skip Alls and Platinum Win Completion (played its counting sound).
		/// </summary>
		public override void StopCreditCounterLoop()
		{
			float fNow = PhantomUtil.PhantomGetTimeMS();

			if(!_bPlatinumSoundShouldPlay)
			{
				base.StopCreditCounterLoop();
				return;
			}

			// Skip path: drop anything still queued, such as a jackpot sound that has not started
			// yet, then fade both sounds out over 250 ms.
			if(_bCancelledPlatinumEarly) // Platinum Win Skip All
			{
				_pSprite_ProgSoundController.ClearActionsQueue();
				_pSprite_ProgSoundController.QueueFadeOutSound(fNow, 250.0f, _pSample_ProgAlarm, false);
				_pSprite_JackpotSoundController.ClearActionsQueue();
				_pSprite_JackpotSoundController.QueueFadeOutSound(fNow, 250.0f, _pSample_JackpotSound, false);

				_bCancelledPlatinumEarly = false;
				_bPlatinumSoundShouldPlay = false;
			}

			else if(_pSprite_ProgSoundController.ActionsComplete() && _pSprite_JackpotSoundController.ActionsComplete())  // Platinum Win Completion
			{
				_pSprite_JackpotSoundController.QueueFadeOutSound(fNow, 250.0f, _pSample_JackpotSound, false);
				_bPlatinumSoundShouldPlay = false;
			}
		}

		/// <summary>
		/// Override Update to update PBWS Units.
		/// 
		/// Call base
		/// </summary>
		public override void Update()
		{
			base.Update();

			// Queued sound actions only advance when these are updated each frame.
			_pSprite_ProgSoundController.Update();
			_pSprite_JackpotSoundController.Update();
		}

		/// <summary>
		/// Override GetCountupDuration for Platinum Win Length.
		/// 
		/// Define Duration to length of Platinum Sounds.
		/// </summary>
		/// <param name="betAmount"></param>
		/// <param name="totalWinAmount"></param>
		/// <returns></returns>
		protected override float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			if(!_bPlatinumSoundShouldPlay)
				return base.GetCountupDuration(betAmount, totalWinAmount);
		
			// Count-up lasts exactly as long as the alarm plus jackpot sequence, e.g. 3000 ms +
			// 5000 ms = 8000 ms, so the meter and the sounds end together.
			return _pSample_JackpotSound.GetSampleLength() + _pSample_ProgAlarm.GetSampleLength();
		}

		/// <summary>
		/// Override GetCelebrationSample to return \"None\" for SND Sync.
		/// 
		/// Return pSamples_BaseCounters[0], which should be serialized to \"None\".
		/// </summary>
		/// <param name="iCelebrationLevel"></param>
		/// <returns></returns>
		protected override PhantomSample GetCelebrationSample( int iCelebrationLevel)
		{
			if(!_bPlatinumSoundShouldPlay)
				return base.GetCelebrationSample(iCelebrationLevel);

			// Same sample for every level, so the celebration plays no counting sound of its own
			// over the Platinum sounds.
			return pSamples_BaseCounters[0];
		}

		/// <summary>
		/// Orverride StopWinMeterCelebrations (for Skip Alls) and Particles for something with StopUntilEarlyEnd particles to fade out.
		/// </summary>
		protected override void StopWinMeterCelebrations()
		{
			base.StopWinMeterCelebrations();

			// Failsafe for Platinum Win particles not respecting fade outs on their own.
			if(pSprite_ParticleLoopController[iCurrentCelebrationLevel] != null && 
				pSample_ParticleLoopSamples[iCurrentCelebrationLevel] != null)
			{
				// Runs after the base stop so the current level's particle loop sample gets a 250
				// ms fade-out.
				pSample_ParticleLoopSamples[iCurrentCelebrationLevel].SetFadeOut(250.0f);
			}
		}
	}
}
