/*
 * Runs the big-win celebration overlay for this slot on top of the shared celebration base class.
 * The constructor builds an intro composition with the win tally text and a particle attached as
 * layers, a second composition holding red and blue particles, and a looping shine. When a level
 * of one or more starts, HandleMainAreaTextures queues these on timed offsets and arms
 * dummyTimerSprite. Each time that timer's action completes, the particle and draw passes restart
 * the level's award sprite. StopMainAreaCelebrations tears it all down, and bIsCelebration and
 * bHasStopCelebrations gate the tally refresh and the restarts.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.PreciousJade
{
	/// <summary>
	/// Slot game celebrations for the game Precious Jade.
	/// </summary>
	public class PreciousJadeCelebrations : HydraSlotCelebrations
	{
		#region Phantom Overrides
		
		public PreciousJadeCelebrations(bool bShowAsCash, PreciousJadeAssetMap assetMapPreciousJade) : base(bShowAsCash)
		{
			// Every field gets a placeholder first. pSpriteSample, dummyTimerSprite,
			// coinGemSoundSprite and tallyFont keep theirs, while the rest are overwritten below
			// by the factory or the asset map.
			pSprite_aeBigWin = new PhantomSprite();
			pSprite_aeBigWinParticles = new PhantomSprite();

			pSprite_particleBigWinRed = new PhantomSprite();
			pSprite_particleBigWinBlue = new PhantomSprite();
			pSprite_bigWinParticle = new PhantomSprite();

			pSample_BigWin_Start = new PhantomSample();
			pSample_BigWin_Bangup = new PhantomSample();
			pSample_BigWin_Snap = new PhantomSample();

			pSpriteSample = new PhantomSprite();
			dummyTimerSprite = new PhantomSprite();
			coinGemSoundSprite = new PhantomSprite();
			pSprite_aeCompBigWinShine = new PhantomSprite();

			tallyFont = new PhantomSprite();
			pMidPoint = new PhantomPoint(0.5f, 0.5f);
			_iStartFreeSpinMusicTimerID = -1;
			// The timer is set up once with no callback; both StartTimer calls reuse this ID and
			// pass StartFSMusic.
			_iStartFreeSpinMusicTimerID = HydraTime.InitializeTimer(_iStartFreeSpinMusicTimerID, null);
			pSample_BigWin_Start = assetMapPreciousJade.pSample_BigWin_Start;
			pSample_BigWin_Bangup = assetMapPreciousJade.pSample_BigWin_Bangup;
			pSample_BigWin_Snap = assetMapPreciousJade.pSample_BigWin_Snap;
			
			// tallyFont starts with empty text and is attached as a layer of the intro
			// composition, so the number GetTotalBigWinAmount writes shows inside that animation.
			tallyFont.CreateFromText("", assetMapPreciousJade.pCreditsFont);

			pSprite_aeCompBigWinShine = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapPreciousJade.ae_BigWinShine, pMidPoint, 1.0f);
			pSprite_aeCompBigWinShine.GetAEComp().SetLoopFlag(true, -1);

			pSprite_aeBigWin = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapPreciousJade.ae_BigWinIntro, pMidPoint, 1.0f);
			pSprite_aeBigWin.GetAEComp().ReplaceLayerWithPhantomSprite(assetMapPreciousJade.attachLayerBigWinIntroFont, tallyFont);
			pSprite_bigWinParticle = PhantomSpriteFactory.CreateParticleSprite(assetMapPreciousJade.particle_BigWin, pMidPoint, 1.0f, true, true);
			pSprite_aeBigWin.GetAEComp().ReplaceLayerWithPhantomSprite(assetMapPreciousJade.attachLayerBigWinIntroParticle, pSprite_bigWinParticle);
			pSprite_aeBigWin.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

			pSprite_particleBigWinRed = PhantomSpriteFactory.CreateParticleSprite(assetMapPreciousJade.particle_BigWinRedParticle, pMidPoint, 1.0f, true, true);
			pSprite_particleBigWinBlue = PhantomSpriteFactory.CreateParticleSprite(assetMapPreciousJade.particle_BigWinBlueParticle, pMidPoint, 1.0f, true, true);
			
			pSprite_aeBigWinParticles = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapPreciousJade.ae_BigWinParticles, pMidPoint, 1.0f);
			pSprite_aeBigWinParticles.GetAEComp().ReplaceLayerWithPhantomSprite(assetMapPreciousJade.attachLayerBigWinRedParticle, pSprite_particleBigWinRed);
			pSprite_aeBigWinParticles.GetAEComp().ReplaceLayerWithPhantomSprite(assetMapPreciousJade.attachLayerBigWinBlueParticle, pSprite_particleBigWinBlue);
			pSprite_aeBigWinParticles.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
		}
		
		public override void Update()
		{
			base.Update();
			
			pSpriteSample.Update();
			dummyTimerSprite.Update();
			coinGemSoundSprite.Update();
			pSprite_aeBigWinParticles.Update();
			pSprite_aeCompBigWinShine.Update();
			pSprite_aeBigWin.Update();
			tallyFont.Update();
		}
		
		protected override void HandleMainAreaTextures()
		{
			base.HandleMainAreaTextures();
			
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			// Nothing here runs at level zero. Measured from now, the start sample plays at once,
			// the intro and particle compositions start at +1500 ms, the shine at +2700 ms, and
			// the bangup at half the intro's duration, so a 4000 ms intro queues it at +2000 ms.
			if(iCurrentCelebrationLevel >= 1)
			{
				bIsCelebration = true;
				float fStartSampleLength = pSample_BigWin_Start.GetSampleLength();
				tallyFont.SetFadeLevel(1.0f);
							
				pSprite_aeBigWin.SetFadeLevel(1.0f);
				pSprite_aeBigWin.QueueStartAnimation(fCurrentTime + 1500f);
				pSprite_aeBigWinParticles.SetFadeLevel(1.0f);
				pSprite_aeBigWinParticles.QueueStartAnimation(fCurrentTime + 1500f);
				pSprite_aeCompBigWinShine.QueueStartAnimation(fCurrentTime + 2700);
				pSpriteSample.QueuePlaySound(fCurrentTime, pSample_BigWin_Start);
				pSpriteSample.QueuePlaySound(fCurrentTime + (pSprite_aeBigWin.GetAEComp().GetAnimationDuration()/ 2f), pSample_BigWin_Bangup, true);
				// Queues stops for the base class's bangup sample and stinger so they don't sound
				// under this game's bangup.
				KillBangup();
				// Until the intro's length has passed, ActionsComplete stays false, which holds
				// back the award-sprite restarts in HandleMainAreaParticles and
				// DrawMainAreaCelebrations.
				dummyTimerSprite.QueueDummyAction(fCurrentTime, pSprite_aeBigWin.GetAnimatingComposition().GetAnimationDuration());
				// Free-spin music and counter are muted at once, and the timer brings the music
				// back after the start sample's length.
				if(m_bDoingFreeSpins)
				{
					StopFSMusic(0f);
					HydraTime.StartTimer(fStartSampleLength, false, _iStartFreeSpinMusicTimerID, StartFSMusic);
                }				
			}				
		}

        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            // Big wins get no payout sound here and rely on the samples queued in
            // HandleMainAreaTextures.
            if (GetCurrentCelebrationLevel() == 0) // Play payout sound for main game payout only.
            {
                base.PlayPayingOutSound(m_bDoingFreeSpins);
            }
        }

        protected override void HandleMainAreaParticles()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
            bHasStopCelebrations = false;
			// Once the timer runs out, the current level's award sprite restarts and the timer is
			// re-armed for 3200 ms, so the spray repeats every 3.2 seconds. Levels of zero or
			// below do nothing, and the level indexes pMainAreaAward_Sprite directly, so it must
			// lie within that array.
			if(!bHasStopCelebrations && dummyTimerSprite.ActionsComplete())
			{
				if(iCurrentCelebrationLevel == 1)
				{
					pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(fCurrentTime);
					dummyTimerSprite.QueueDummyAction(fCurrentTime, particleSprayAnimationDuration);
				}
				else if(iCurrentCelebrationLevel > 1)
				{
					pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(fCurrentTime);
					dummyTimerSprite.QueueDummyAction(fCurrentTime, particleSprayAnimationDuration);
				}
			}
		}
		
		public override void DrawMainAreaCelebrations()
		{
			base.DrawMainAreaCelebrations();

			pSprite_aeBigWin.Draw();
			pSprite_aeBigWinParticles.Draw();
			pSprite_aeCompBigWinShine.Draw();

			// This is the same restart check as in HandleMainAreaParticles. Once
			// StopMainAreaCelebrations sets bHasStopCelebrations it stays closed here until
			// HandleMainAreaParticles resets the flag.
			if(!bHasStopCelebrations && dummyTimerSprite.ActionsComplete())
			{
				float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
				if(iCurrentCelebrationLevel == 1)
				{
					pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(fCurrentTime);
					dummyTimerSprite.QueueDummyAction(fCurrentTime, particleSprayAnimationDuration);
				}
				else if(iCurrentCelebrationLevel > 1)
				{
					pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(fCurrentTime);
					dummyTimerSprite.QueueDummyAction(fCurrentTime, particleSprayAnimationDuration);
				}
			}
		}
		
		protected override void StopMainAreaCelebrations()
		{
			base.StopMainAreaCelebrations();
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			// Clearing the queues first drops pending starts, so an intro or shine queued for
			// +1500 or +2700 ms cannot begin after the stop.
			dummyTimerSprite.ClearActionsQueue();
			pSprite_aeBigWin.StopAnimation();
			pSprite_aeBigWin.ClearActionsQueue();
			pSprite_aeBigWinParticles.StopAnimation();
			pSprite_aeBigWinParticles.ClearActionsQueue();
			pSprite_aeCompBigWinShine.ClearActionsQueue();
			pSprite_aeCompBigWinShine.StopAnimation();
			pSprite_aeBigWin.QueueFade(fCurrentTime, 0.0f, 500f);
			// Writes the final value into the tally once more before it fades over 500 ms.
			GetTotalBigWinAmount();
			tallyFont.QueueFade(fCurrentTime, 0.0f, 500f);
			// Clearing the queue drops a bangup still waiting for its half-duration start, before
			// both samples get explicit stops.
			pSpriteSample.ClearActionsQueue ();
			pSpriteSample.QueueStopSound (fCurrentTime, pSample_BigWin_Start);
			pSpriteSample.QueueStopSound (fCurrentTime, pSample_BigWin_Bangup);
			if(m_bDoingFreeSpins)
			{
		        // Undoes StopFSMusic's mute of the counter.
		        if(pSample_FreeSpinsCounter != null)
		        {
			        pSample_FreeSpinsCounter.Loop(0);
		            pSample_FreeSpinsCounter.SetVolume(1);
		        }
			}
			// In free spins the shared timer ID is started again with zero delay to bring the
			// music back.
			if(iCurrentCelebrationLevel >= 1)
			{
				pSpriteSample.QueuePlaySound(fCurrentTime, pSample_BigWin_Snap);
				if(m_bDoingFreeSpins)
				{			
					HydraTime.StartTimer(0f, false, _iStartFreeSpinMusicTimerID, StartFSMusic);
				}
			}
			// These flags block the restart in DrawMainAreaCelebrations and stop UpdateWinAmount
			// from rewriting the tally.
			bHasStopCelebrations = true;
			bIsCelebration = false;
		}

		protected override void UpdateWinAmount()
		{
			base.UpdateWinAmount();

			if (pSprite_aeBigWin != null && bIsCelebration)
			{
				GetTotalBigWinAmount();
			}
		}

		private void GetTotalBigWinAmount()
		{
			// GetCurrentValue is in pennies; the third flag turns on once bet per line reaches
			// 100.
			string totalWinText = HydraUtil.GetFormattedNumberStringFromPennies(GetCurrentValue(), true, m_iBetPerLine >= 100, true, 1, true);
			tallyFont.SetText(totalWinText);
		}

		public void KillBangup()
		{
			if (GetCelebrationSample(iBangupSampleIndex) != null)
			{
				pSpriteSample.QueueStopSound(HydraTime.Time, GetCelebrationSample(iBangupSampleIndex));
				pSpriteSample.QueueStopSound(HydraTime.Time, GetCelebrationStinger(iBangupSampleIndex));
			}
		}

		private void StartFSMusic()
		{
			if(pSample_FreeSpinsMusic != null)
			{
				pSample_FreeSpinsMusic.SetFade(1500, 0, 100);
			}
		}

		private void StopFSMusic(float fadeOutDuration)
		{
			if(pSample_FreeSpinsMusic != null)
			{
				// StopMainAreaCelebrations restores the counter's volume, and StartFSMusic
				// restores the music.
				pSample_FreeSpinsMusic.SetVolume(0);
			}
		    if(pSample_FreeSpinsCounter != null)
		    {
		        pSample_FreeSpinsCounter.SetVolume(0);
		    }
		}

		#endregion
		private PhantomSprite pSprite_aeBigWin;
		private PhantomSprite pSprite_aeBigWinParticles;
		private PhantomSprite pSprite_particleBigWinRed;
		private PhantomSprite pSprite_particleBigWinBlue;
		private PhantomSprite pSprite_bigWinParticle;
		private PhantomSample pSample_BigWin_Start;
		private PhantomSample pSample_BigWin_Bangup;
		private PhantomSample pSample_BigWin_Snap;
		private PhantomSprite pSpriteSample;
		private PhantomSprite dummyTimerSprite;
		private PhantomSprite coinGemSoundSprite;
		private PhantomSprite pSprite_aeCompBigWinShine;
		private PhantomSprite tallyFont;
		private PhantomPoint pMidPoint;
		/// <summary>
		/// Milliseconds between award-sprite restarts.
		/// </summary>
		private const float particleSprayAnimationDuration = 3200f;
		private bool bHasStopCelebrations;
		private bool bIsCelebration;
		private int _iStartFreeSpinMusicTimerID;
	}
}
