/*
 * Drives the EvraRex slot's celebration sounds and main-area coin, Exc and Fan sprites on top of
 * the shared Hydra celebration flow. The constructor builds a storyboard and ambient sound manager
 * from the asset map, sets its fade times and calls Loop on three background samples. Each frame,
 * Update advances the manager and the three sprites, which DrawMainAreaParticleSystems then draws.
 * The credit counter loop is switched by volume rather than started and stopped, and it stays
 * silent during free spins.
 */
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.EvraRex {
	[Il2CppSetOption( Option.DivideByZeroChecks, false )]
	[Il2CppSetOption( Option.NullChecks, false )]
	[Il2CppSetOption( Option.ArrayBoundsChecks, false )]
	public class EvraRexCelebrations : HydraSlotCelebrations {
		public StoryboardAndAmbientSoundManager soundManager {
			get {
				return _soundManager;
			}
		}

		public EvraRexCelebrations( bool showingCash, EvraRexAssetMap assetMap ) 
			: base( showingCash ) {
			_soundManager = new StoryboardAndAmbientSoundManager( assetMap.sample_AL_BG_Loop, assetMap.sample_AL_BG_LoopAmbient, assetMap.sample_CDSA_Intro, bInstaSpinsEnabled );

			// Ambient audio fades out slowly (4000) when a payout starts and back in quickly (500)
			// when it finishes.
			_soundManager.fSpinStartedStoryboardFadeInTime				= 500f;
			_soundManager.fSpinStartedStoryboardFadeInTimeIfIntroIsPlaying = 500f;

			_soundManager.fStartPayoutStoryboardAmbientFadeOutTime		= 4000f;
			_soundManager.fFinishPayoutStoryboardAmbientFadeInTime		= 500f;

			_soundManager.fSpinEndedStoryboardFadeOutTime				= 4000f;

			_soundManager.fSpinStartedIntroFadeOutTime					= 500f;

			assetMap.sample_AL_BG_CreditSync.Loop( 0f );
			assetMap.sample_AL_BG_LoopAmbient.Loop( 0f );
			assetMap.sample_AL_BG_Loop.Loop( 0f );

			_assetMap = assetMap;
		}

		public override void Update() {
			base.Update();
			_soundManager.Update();
			_assetMap.sprite_Coins.Update();
			_assetMap.sprite_Exc.Update();
			_assetMap.sprite_Fan.Update();
		}

		protected override void DrawMainAreaParticleSystems() {
			_assetMap.sprite_Coins.Draw();
			_assetMap.sprite_Exc.Draw();
			_assetMap.sprite_Fan.Draw();
		}

		/// <summary>
		/// Every celebration level counts credits with the loop, so level 0 wins also take this
		/// path.
		/// </summary>
		protected override bool IsCounterLoop(int celebrationLevel) {
			return true;
		}

		/// <summary>
		/// Raising the volume to 100 makes the looping counter sample audible; it is not restarted
		/// here.
		/// </summary>
		protected override void PlayCounterLoopAndSetStinger() {
			if (!m_bDoingFreeSpins) {
				pSample_CounterLoop.SetVolume( 100f );
			}
		}

		public override void StopCreditCounterLoop() {
			// Coin actions are cleared first so no queued coin animation starts after counting
			// ends.
			_assetMap.sprite_Coins.ClearActionsQueue();
			if (!m_bDoingFreeSpins && pSample_CounterLoop.GetVolume() >= 0) {
				pSample_CounterLoop.SetVolume( 0f );
				pSample_CounterLoopStinger.Play();
			}
			base.StopCreditCounterLoop();
		}

		public override void StopCelebrations() {
			base.StopCelebrations();
			_assetMap.sprite_Coins.ClearActionsQueue();
			_assetMap.sprite_Coins.StopAnimation();
		}

		protected override void HandleMainAreaParticles() {
			float fTimeNow = PhantomUtil.PhantomGetTimeMS();
			// Only levels 1 and above get coins, at full fade, starting at the current time.
			if (iCurrentCelebrationLevel >= 1) {
				_assetMap.sprite_Coins.SetFadeLevel( 1f );
				_assetMap.sprite_Coins.QueueStartAnimation( fTimeNow );
			}
		}

		public int GetCelebrationLevel( long betAmount, long winAmount ) {
			return GetPayoutThreshold( betAmount, winAmount );
		}

		StoryboardAndAmbientSoundManager _soundManager;
		EvraRexAssetMap _assetMap;
	}
}
