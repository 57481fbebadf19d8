/*
 * Extends the slot celebrations with sequenced free-spin music, a big-win animation that has its
 * own exit animation and a live win counter, and an option to make the next countup instant.
 * InitFreeSpinIntroSample and SetBigWinAEComp must be called before Update or StartFreeSpinMusic,
 * because those use the intro sample and big-win sprites without null checks.
 * SetNextCountupBeInstant sets a one-shot flag. While it is set, the payout level is forced to 0.
 * The next countup then lasts zero time, and its sample and stinger are silenced through
 * iBangupSampleIndex being -1.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.PeekaBooPixieHD
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class PeekaBooPixieHDCelebrations : HydraSlotCelebrations
	{
		#region Fields
		/// <summary>
		/// This stays true until GetCountupDuration consumes it and resets it to false.
		/// </summary>
		private bool bShouldNextCountupBeInstant = false;
		
		private PhantomSample pSample_FreeSpinIntro;

		/// <summary>
		/// Created in the constructor and used only as a timeline that queues sound actions. Update
		/// advances it each frame.
		/// </summary>
		private PhantomSprite pSprite_SoundPlayer;
		private PhantomSprite pSprite_BigWinLoop;
		private PhantomSprite pSprite_BigWinExit;
		private PhantomSprite pSprite_BigWinText;
		#endregion
		
		public PeekaBooPixieHDCelebrations(bool bShowingCash)
		: base(bShowingCash)
		{
			pSprite_SoundPlayer = new PhantomSprite();
		}
		
		public void InitFreeSpinIntroSample(PhantomSample pSample_FSIntro)
		{
			pSample_FreeSpinIntro = pSample_FSIntro;
		}
		
		/// <summary>
		/// Each part starts only if it is not already playing. If the intro plays, the music is
		/// queued after it. For example, at 1000 ms with a 4000 ms intro, the music starts at 5000
		/// ms. If the intro is already playing, the time is not advanced and the music is queued
		/// immediately.
		/// </summary>
		override public void StartFreeSpinMusic()
		{
			float fCurrTimeMS = PhantomUtil.PhantomGetTimeMS();
			
			if (!pSample_FreeSpinIntro.IsPlaying())
			{
				pSprite_SoundPlayer.QueueFadeInSound(fCurrTimeMS, FreeSpinMusicFadeInDuration, pSample_FreeSpinIntro, false, 100);
				pSprite_FreeSpinMusicController.QueueFade(fCurrTimeMS, 0.0f, 1.0f, FreeSpinMusicFadeInDuration);
				
				fCurrTimeMS += pSample_FreeSpinIntro.GetSampleLength();
			}
			
			if (!pSample_FreeSpinsMusic.IsPlaying())
			{
				pSprite_SoundPlayer.QueuePlaySound(fCurrTimeMS, pSample_FreeSpinsMusic, true);
			}

			if (!pSample_FreeSpinsCounter.IsPlaying())
			{
				// Setting the counter controller to zero keeps the counter sample silent through
				// UpdateVolumes until its fade level is raised.
				pSprite_FreeSpinCounterController.SetFadeLevel(0.0f);
				pSprite_SoundPlayer.QueueFadeInSound(fCurrTimeMS, 0.0f, pSample_FreeSpinsCounter, true, 0);
			}
		}
		
		override public void StopFreeSpinMusic(float fadeOutDuration)
		{
			base.StopFreeSpinMusic(fadeOutDuration);
			
			// Clearing the queue stops music or counter starts that are still pending from firing
			// after the stop.
			pSprite_SoundPlayer.ClearActionsQueue();
			
			if (pSample_FreeSpinIntro != null)
			{
				if (pSample_FreeSpinIntro.IsPlaying(0))
				{
					pSample_FreeSpinIntro.SetFadeOut(fadeOutDuration, 100f, 8);
				}
			}
			
			// Only the controllers are faded here. UpdateVolumes turns their fade levels into
			// sample volumes on each frame.
			pSprite_FreeSpinCounterController.QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS(), 0.0f, fadeOutDuration);
			pSprite_FreeSpinMusicController.QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS(), 0.0f, fadeOutDuration);
		}
		
		/// <summary>
		/// Calling this again replaces all three sprites. Each sprite starts at fade 0, so nothing
		/// shows until a celebration fades it in. The text starts empty until Update fills it in.
		/// </summary>
		public void SetBigWinAEComp(AnimatingAEComposition bigWin, AnimatingAEComposition bigWinExit, PhantomFont bigWinFont, PhantomPoint bigWinFontMidPoint)
		{
			pSprite_BigWinLoop = new PhantomSprite();
			pSprite_BigWinLoop.CreateFromAnimatingAEComposition(bigWin);
			pSprite_BigWinLoop.SetFadeLevel(0);
			pSprite_BigWinLoop.SetMidPositionXY(0.5f, 0.5f);
			
			pSprite_BigWinExit = new PhantomSprite();
			pSprite_BigWinExit.CreateFromAnimatingAEComposition(bigWinExit);	
			pSprite_BigWinExit.SetFadeLevel(0);
			pSprite_BigWinExit.SetMidPositionXY(0.5f, 0.5f);
			
			pSprite_BigWinText = new PhantomSprite();
			pSprite_BigWinText.CreateFromText("", bigWinFont);
			pSprite_BigWinText.SetFadeLevel(0);
			pSprite_BigWinText.SetMidPosition(bigWinFontMidPoint);
		}

		override public void Update()
		{
			base.Update();

			pSprite_SoundPlayer.Update();
			pSprite_BigWinLoop.Update();
			pSprite_BigWinExit.Update();
			
			// Make sure to update the Big Win Font
			pSprite_BigWinText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_Accumulator_winAmount.GetCurrentValue(), true, m_iBetPerLine >= 100, true, 1, true));
			pSprite_BigWinText.Update();

			UpdateVolumes();
		}
		
		/// <summary>
		/// A fade level from 0 to 1 maps to a volume from 0 to 100, and negative results are
		/// clamped to 0. For example, a fade of 0.5 gives a volume of 50. The music controller
		/// drives both the intro and the main music.
		/// </summary>
		private void UpdateVolumes()
		{
			float fVolume = 0;
			
			fVolume = (pSprite_FreeSpinCounterController.GetFadeLevel() * 100.0f);
			if (fVolume <= 0)
			{
				fVolume = 0;
			}
			pSample_FreeSpinsCounter.SetVolume(fVolume);
			
			fVolume = (pSprite_FreeSpinMusicController.GetFadeLevel() * 100.0f);
			if (fVolume <= 0)
			{
				fVolume = 0;
			}
			
			pSample_FreeSpinIntro.SetVolume(fVolume);
			pSample_FreeSpinsMusic.SetVolume(fVolume);
		}
		
		override public void DrawMainAreaCelebrations()
		{
			base.DrawMainAreaCelebrations();
			
			pSprite_BigWinLoop.Draw();
			pSprite_BigWinExit.Draw();
			pSprite_BigWinText.Draw();
		}
		
		override protected void HandleMainAreaTextures()
		{
			base.HandleMainAreaTextures();
			
			// A zero duration makes the loop and the text appear at once, and the loop animation
			// starts in the same step.
			if (iCurrentCelebrationLevel == 1)
			{
				float fCurrTimeMS = PhantomUtil.PhantomGetTimeMS();

				pSprite_BigWinLoop.QueueFadeFromCurrent(fCurrTimeMS, 1.0f, 0.0f);
				pSprite_BigWinLoop.QueueStartAnimation(fCurrTimeMS);
				
				pSprite_BigWinText.QueueFadeFromCurrent(fCurrTimeMS, 1.0f, 0.0f);
			}
		}
		
		override protected void StopMainAreaCelebrations()
		{
			base.StopMainAreaCelebrations();
			
			if (iCurrentCelebrationLevel == 1)
			{
				float fCurrTimeMS = PhantomUtil.PhantomGetTimeMS();
				
				// Actions are scheduled 500 ms ahead. At time t+500 the loop and text are hidden
				// and the exit appears and starts. The exit is then hidden once its animation
				// duration has passed after t+500.
				fCurrTimeMS += 500;
				
				pSprite_BigWinLoop.QueueFadeFromCurrent(fCurrTimeMS, 0.0f, 0.0f);
				pSprite_BigWinLoop.QueueStopAnimation(fCurrTimeMS);

				pSprite_BigWinText.QueueFadeFromCurrent(fCurrTimeMS, 0.0f, 0.0f);
				pSprite_BigWinExit.QueueFadeFromCurrent(fCurrTimeMS, 1.0f, 0.0f);
				pSprite_BigWinExit.QueueStartAnimation(fCurrTimeMS);

				pSprite_BigWinExit.QueueFadeFromCurrent(fCurrTimeMS + pSprite_BigWinExit.GetAEComp().GetAnimationDuration(-1, -1, -1f) , 0.0f, 0.0f);
			}
		}
		
		override protected void InitThresholdLevels()
		{
			base.InitThresholdLevels();
			
			fThresholds[0] = 0.0f;
			// Level 1 needs a win of at least 15 times the bet. For example, with a bet of 100, a
			// win of 1500 reaches level 1 and a win of 1499 does not.
			fThresholds[1] = 15.0f;
		}
		
		override protected int GetPayoutThreshold(long betAmount, long winAmount)
		{
			int payoutLevel = 0;
			
			float ratio = (float)winAmount / (float)betAmount;
			 
			// Free spins and a pending instant countup both force level 0, whatever the ratio.
			if (ratio < fThresholds[1] || m_bDoingFreeSpins || bShouldNextCountupBeInstant)
			{
				// Below levels defined in game, do the default
				payoutLevel = 0;
			}
			else
			{
				payoutLevel = 1;
			}
			
			return payoutLevel;
		}
		
		public bool ShouldDoBigWinCelebration(long betAmount, long winAmount)
		{
			if (GetPayoutThreshold(betAmount, winAmount) == 1)
			{
				return true;
			}
			
			return false;
		}
		
		override protected float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			if (bShouldNextCountupBeInstant)
			{
				iBangupSampleIndex = -1;
				bShouldNextCountupBeInstant = false;
				return 0.0f;
			}
			
			// Integer division truncates, so 250 divided by 100 gives 2. The scan runs from the
			// top and picks the highest index whose threshold is at or below the quotient, falling
			// back to 0. For example, with thresholds {0, 50, 200} and a quotient of 120, index 1
			// is chosen.
			long winAmount = totalWinAmount / GetBetPerLine();
			
			iBangupSampleIndex = 0;
			
			for (int i=iWinAmounts.Length-1; i >= 0; i--)
			{
				if (winAmount >= iWinAmounts[i])
				{
					iBangupSampleIndex = i;
					
					break;
				}
			}
			
			return fCountupDurations[iBangupSampleIndex];
		}
		
		override protected PhantomSample GetCelebrationSample(int iCelebrationLevel)
		{
			// An index of -1 means the countup was made instant, so no sample plays.
			if (iBangupSampleIndex == -1)
			{
				return null;
			}
			
			return base.GetCelebrationSample(iCelebrationLevel);
		}
		
		override protected PhantomSample GetCelebrationStinger(int iCelebrationLevel)
		{
			// For the same reason, an instant countup gets no stinger.
			if (iBangupSampleIndex == -1)
			{
				return null;
			}
			
			return base.GetCelebrationStinger(iCelebrationLevel);
		}
		
		public void SetNextCountupBeInstant(bool bNextCountupIsInstant)
		{
			bShouldNextCountupBeInstant = bNextCountupIsInstant;
		}
	}
}
