/*
 * Adds a particle-system big-win effect to the base celebration sequence. SetBigWinGraphics builds
 * and positions it, and it must run before the other methods queue actions on the sprite.
 * HandleMainAreaTextures runs the particles for 3000 ms, then stops them, kills the remaining
 * particles and starts the main texture's tile animation. StopMainAreaCelebrations halts the
 * effect at the current time, and DrawMainAreaCelebrations updates and draws it before the base
 * drawing.
 */
using RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.HotHotSuperRespin
{
	public class HydraHHSRSlotCelebrationsHD : HydraGPlusFiveByThreeSlotCelebrations
	{
		protected PhantomSprite pSprite_BigWin = new PhantomSprite() ;

		public HydraHHSRSlotCelebrationsHD (bool showingCash)
			: base(showingCash)
		{
		}

		protected override void HandleMainAreaTextures ()
		{
			float refTime = PhantomUtil.PhantomGetTimeMS();

			if (pSprite_MainAreaTexture[iCurrentCelebrationLevel] != null)
			{
				pSprite_BigWin.QueueStartAnimation(refTime);

				// The particles run for 3 s. The main texture's fade-in and animation are queued
				// at the moment the particles stop.
				refTime += 3000.0f;

				pSprite_BigWin.QueueStopAnimation(refTime);

				pSprite_BigWin.QueueKillParticles(refTime);

				pSprite_MainAreaTexture[iCurrentCelebrationLevel].ClearActionsQueue();
				pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueFadeFromCurrent(refTime, 1.0f, 0.0f);

				pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueTileMapAnimation(refTime, 0, pSprite_MainAreaTexture[iCurrentCelebrationLevel].GetNumberOfTiles() - 1, 12.0f);

				// For example, 25 tiles give 24 steps of 1000/12 ms, which is 2000 ms, after which
				// the texture is hidden.
				refTime += (pSprite_MainAreaTexture[iCurrentCelebrationLevel].GetNumberOfTiles() - 1) * (1.0f / 12) * 1000;

				pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueFadeFromCurrent(refTime, 0.0f, 0.0f) ;
			}
		}

		protected override void StopMainAreaCelebrations ()
		{
			float refTime = PhantomUtil.PhantomGetTimeMS();

			if (pSprite_MainAreaTexture[iCurrentCelebrationLevel] != null)
				pSprite_Timer.ClearActionsQueue();

			if (pSample_BigWin.IsPlaying())
				pSample_BigWin.Stop();

			if (pSprite_MainAreaTexture[iCurrentCelebrationLevel] != null)
			{
				pSprite_MainAreaTexture[iCurrentCelebrationLevel].ClearActionsQueue();
				pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueFade(refTime, pSprite_MainAreaTexture[iCurrentCelebrationLevel].GetFadeLevel(), 0.0f, 0.0f) ;
			}

			// The queue is cleared, then stop and kill are queued.
			pSprite_BigWin.ClearActionsQueue();
			// Clearing the queue first drops the pending stop at +3000 ms from
			// HandleMainAreaTextures. The stop and kill at the current time are then the ones that
			// take effect.
			pSprite_BigWin.QueueStopAnimation(refTime);
			pSprite_BigWin.QueueKillParticles(refTime);
		}

		protected override void PlayPayingOutSound (bool m_bDoingFreeSpins)
		{
			float refTime = PhantomUtil.PhantomGetTimeMS();

			if (pSprite_MainAreaTexture[iCurrentCelebrationLevel] != null)
			{
				if ((m_bDoingFreeSpins) && (pSample_FreeSpinsMusic != null))
					pSample_FreeSpinsMusic.SetVolume (1.0f);

				pSprite_Timer.QueueFadeOutSound (refTime, 0, GetCelebrationSample(iCurrentCelebrationLevel), false);
				pSprite_Timer.QueuePlaySound(refTime, GetBigWinSampleForCelebrationLevel(), false);

				// The top level, 3, gets no fade-in. Lower levels restore the celebration sample 7
				// s later, over 1000 ms.
				if (iCurrentCelebrationLevel != 3)
					pSprite_Timer.QueueFadeInSound(refTime + 7000, 1000, GetCelebrationSample(iCurrentCelebrationLevel), false, 100) ;

				refTime += 500;
			}

			else
				base.PlayPayingOutSound(m_bDoingFreeSpins);
		}

		public void SetBigWinGraphics (PhantomParticleSystem pParticleSystem, PhantomPoint pPoint_BigWin)
		{
			pSprite_BigWin.CreateFromParticleSystem(pParticleSystem);
			pSprite_BigWin.SetMidPosition(pPoint_BigWin);
		}

		public override void DrawMainAreaCelebrations ()
		{
			pSprite_BigWin.Update();
			pSprite_BigWin.Draw();

			base.DrawMainAreaCelebrations ();
		}

		public override float GetFreeSpinMusicVolumeDuringCountup ()
		{
			// Returning 0 keeps the free-spin music silent during the win count-up.
			return 0.0f ;
		}
	}
}
