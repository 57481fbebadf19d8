/*
 * Adapts the shared Hydra win celebrations for this game. Free-spin events decide when a countup
 * is shortened or skipped. Bangup sounds are chosen by scaling the current bangup index onto the
 * counter and stinger sample arrays. Public hooks let outside code drive the win meter, coin spray
 * and bangup sound by hand. The bonus id from FREE_SPINS_TRIGGERED is kept and checked while free
 * spins run, and the end of bonus 3 arms a one-shot instant flag that the next GetCountupDuration
 * call consumes. Manually played bangup sounds are queued on a hidden sprite, which plays them
 * only because UpdateMainAreaParticleSystems updates it each frame.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkNightLife
{
	using UnityEngine;
	using Unity.IL2CPP.CompilerServices;
	
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	internal class LockItLinkNightLifeCelebrations : HydraSlotCelebrations 
	{
		//-----------------------------------------
		private bool bShouldNextCountupBeInstant = false;
		//-----------------------------------------
		
		//-----------------------------------------
		// Protected Members
		//-----------------------------------------
		protected PhantomSample pSample_BigWin = null;
		/// <summary>
		/// Set by AddBigWinSamples; StopWinMeterCelebrations stops it only if it is non-null and
		/// still playing.
		/// </summary>
		protected PhantomSample pSample_Coins = null;
		/// <summary>
		/// Never drawn; it only carries the queued play and stop actions of manually driven bangup
		/// sounds, so it must be updated each frame for them to fire.
		/// </summary>
		protected PhantomSprite pSprite_SoundDummy = null;
		//-----------------------------------------
		
		//-----------------------------------------
		// Public Members
		//-----------------------------------------
		public PhantomSprite sprite_BigWinFrame = null;
		//-----------------------------------------
		
		//-----------------------------------------
		// Private Members
		//-----------------------------------------
		private int iFreeSpinID = -1;
		//-----------------------------------------
		
		//-----------------------------------------
		public LockItLinkNightLifeCelebrations(bool bShowingCash) : base(bShowingCash)
		{
			fFreeSpinsMusicFadeOutDuration = 1000.0f; //1 second
		}//LockItLinkNightLifeCelebrations()
		
		//-----------------------------------------
		protected override void InitVariables()
		{
			base.InitVariables();
			// Gives the frame an object for Update, Draw and SetMidPosition calls until
			// AddBigWinFrame replaces it with the animated background.
			sprite_BigWinFrame = new PhantomSprite();
			pSprite_SoundDummy = new PhantomSprite();
		}//InitVariables()
		
		//-----------------------------------------
		public override void StopCelebrations()
		{
			// The base StopCelebrations sees free spins as active only for bonus id 1, and runs as
			// if in the base game for any other bonus; the real flag is restored right after.
			// Example: in bonus 2 it runs with false, then the flag goes back to true.
			bool bDoingFreeSpins = m_bDoingFreeSpins;
			base.SetDoingFreeSpins(bDoingFreeSpins && iFreeSpinID == 1);
			base.StopCelebrations();
			base.SetDoingFreeSpins(bDoingFreeSpins);
		}//StopCelebrations()
		
		//-----------------------------------------
		protected override int GetPayoutThreshold(long betAmount, long winAmount)
		{
			// A zero threshold applies while the one-shot instant flag from the end of bonus 3 is
			// pending, and throughout free spins of bonus id 1; otherwise the base rule applies.
			if(bShouldNextCountupBeInstant || (m_bDoingFreeSpins && iFreeSpinID == 1))
			{
				return 0;
			}
			
			return base.GetPayoutThreshold(betAmount, winAmount);
		}//GetPayoutThreshold()
		
		//-----------------------------------------
		protected override float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			// Consumes the one-shot flag: the countup takes no time, and setting
			// iBangupSampleIndex to -1 makes GetCelebrationSample and GetCelebrationStinger return
			// null, so no bangup sound plays for it.
			if(bShouldNextCountupBeInstant)
			{
				iBangupSampleIndex = -1;
				bShouldNextCountupBeInstant = false;
				
				return 0.0f;
			}

			return base.GetCountupDuration(betAmount, totalWinAmount);
		}//GetCountupDuration()
		
		//-----------------------------------------
		public float GetCountupDurationAccessor(long totalWinAmount)
		{
			// Public entry that uses the current total bet; like the protected method, it consumes
			// a pending instant flag.
			return GetCountupDuration(GetTotalBetAmount(), totalWinAmount);
		}//GetCountupDurationAccessor()
		
		//-----------------------------------------
		public PhantomSample GetCelebrationSampleAccessor()
		{
			// The level argument is ignored by the override below; the sample depends only on
			// iBangupSampleIndex.
			return GetCelebrationSample(0);
		}//GetCelebrationSampleAccessor()
		
		//-----------------------------------------
		protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
		{
			// iCelebrationLevel is ignored; -1 in iBangupSampleIndex means no bangup sound.
			if(pSamples_BaseCounters != null && iBangupSampleIndex != -1)
			{
				// Scales the bangup index from the win-amount table onto the sample array.
				// Example: index 3 of 6 win amounts with 4 samples gives (3 / 6) * 4 = 2, and
				// index 5 gives 3.33, truncated to 3. The result stays below the sample count only
				// while the index is below iWinAmounts.Length.
				int iMatchingIndex = (int)(((float)iBangupSampleIndex / (float)iWinAmounts.Length) * pSamples_BaseCounters.Length);
	
				if(pSamples_BaseCounters[iMatchingIndex] != null)
				{
					return pSamples_BaseCounters[iMatchingIndex];
				}
			}

			return null;
		}//GetCelebrationSample()
		
		//-----------------------------------------
		protected override PhantomSample GetCelebrationStinger(int iCelebrationLevel)
		{
			if(pSamples_BaseStingers != null && iBangupSampleIndex != -1)
			{
				// The same proportional mapping as for the counter samples, applied to the stinger
				// array.
				int iMatchingIndex = (int)(((float)iBangupSampleIndex / (float)iWinAmounts.Length) * pSamples_BaseStingers.Length);

				if(pSamples_BaseStingers[iMatchingIndex] != null)
				{
					return pSamples_BaseStingers[iMatchingIndex];
				}
			}

			return null;
		}//GetCelebrationStinger

		//-----------------------------------------
		public override void AddSlotEventListeners()
		{
			base.AddSlotEventListeners();
			// Lets iFreeSpinID learn which bonus triggered before free spins start; the matching
			// method below removes the listener.
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_TRIGGERED, HandleFreeSpinsTriggered);
		}//AddSlotEventListeners()

		//-----------------------------------------
		public override void RemoveSlotEventListeners()
		{
			base.RemoveSlotEventListeners();
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_TRIGGERED, HandleFreeSpinsTriggered);
		}//RemoveSlotEventListeners()
		
		//-----------------------------------------
		protected void HandleFreeSpinsTriggered(SlotEvent e)
		{
			// Drives the bonus-1 checks in StopCelebrations and GetPayoutThreshold; the value
			// stays after free spins end until the next trigger.
			iFreeSpinID = (e as SlotEventFreeSpinsTriggered).uniqueBonusID;
		}//HandleFreeSpinsTriggered()
		
		//-----------------------------------------
		protected override void HandleFreeSpinsEnded(SlotEvent e)
		{
			base.HandleFreeSpinsEnded(e);
			
			int iBonusID = (e as SlotEventFreeSpinsEnded).bonusID;
			
			// Only the end of bonus 3 arms the instant countup, and this happens after the base
			// handler has already run.
			if(iBonusID == 3)
			{
				bShouldNextCountupBeInstant = true;
			}
		}//HandleFreeSpinsEnded()
			
		//-----------------------------------------
		protected override void HandleFreeSpinsStarted(SlotEvent e)
		{
			// Does not call the base handler; it only resets the win offset and marks free spins
			// as running.
			ResetWinOffset();
			SetDoingFreeSpins(true);
		}//HandleFreeSpinsStarted()
		
		//-----------------------------------------
		public void AddBigWinSamples(
			PhantomSample pSample_BW,
			PhantomSample pSample_BW_Coins)
		{
			// StopWinMeterCelebrations fades pSample_BigWin out whenever a counter sample exists
			// for the current bangup index.
			pSample_BigWin = pSample_BW;
			pSample_Coins = pSample_BW_Coins;
		}//AddBigWinSamples()
		
		//-----------------------------------------
		public void AddBigWinFrame(
			AnimatingAEComposition aeComp_BigWinBackground, 
			PhantomPoint pPoint_BigWinBG)
		{
			// Replaces the sprite created in InitVariables; DrawWinMeterCelebrations updates and
			// draws this one beneath the base meter.
			sprite_BigWinFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				aeComp_BigWinBackground, pPoint_BigWinBG, 0.0f);	
		}//AddBigWinFrame()
		
		//-----------------------------------------
		public override void DrawWinMeterCelebrations()
		{
			// The frame is drawn before the base meter, so the meter renders on top of it.
			sprite_BigWinFrame.Update();
			sprite_BigWinFrame.Draw();

			base.DrawWinMeterCelebrations();
		}//DrawWinMeterCelebrations()        
		
		//-----------------------------------------
		public void SetWinFontMidPositionDynamically(PhantomRect pRect_BigWin)
		{
			// The text and the frame share the rectangle's centre, which keeps the frame around
			// the amount.
			pSprite_WinAmount.SetMidPosition(pRect_BigWin.Center());
			sprite_BigWinFrame.SetMidPosition(pRect_BigWin.Center());
		}//SetWinFontMidPositionDynamically()

		//-----------------------------------------
		public void SetPulseScaleOnWinFont(float fTime, float bottomScale, float topScale, float oscilationDuration, float delayBetweenPulses) 
		{
			pSprite_WinAmount.SetPulseScale(fTime, bottomScale, topScale, oscilationDuration, delayBetweenPulses, 0f);
		}//SetPulseScaleOnWinFont()
		
		//-----------------------------------------
		public void PlayCoinSpray(float fTime)
		{
			// The coin spray is the award sprite at index 1; StopWinMeterCelebrations clears it
			// along with the others.
			pMainAreaAward_Sprite[1].QueueStartAnimation(fTime);
		}//PlayCoinSpray()
		
		//-----------------------------------------
		public void StopCoinSpray(float fTime)
		{
			pMainAreaAward_Sprite[1].QueueStopAnimation(fTime);
		}//StopCoinSpray()
		
		//-----------------------------------------
		public void HackAddToAccumulator(long credits, float fDuration, float fStartTime) 
		{
			// Feeds the accumulator whose current value DrawWinMeterFont and
			// RenderWinMeterFontUnconditionally display.
			m_Accumulator_winAmount.Add(credits, fDuration, fStartTime);
		}//HackAddToAccumulator()
		
		//-----------------------------------------
		public void EndPulseScaleOnWinFont() 
		{
			pSprite_WinAmount.EndPulseScale(1f);
		}//EndPulseScaleOnWinFont()
		
		//-----------------------------------------
		public float PlayBangupManually(
			long betAmount, long creditsWon, 
			float fDelayBangupStart)
		{
			// Duration is taken first on purpose. If the instant flag is pending,
			// GetCountupDuration sets iBangupSampleIndex to -1, so the sample below is null and no
			// sound is queued, and the returned 0 tells the caller the bangup is instant.
			float fDuration = GetCountupDuration(betAmount, creditsWon);
			PhantomSample pCelebrationSample = GetCelebrationSample(iBangupSampleIndex);
			
			if(pCelebrationSample != null)
			{
				// The sound starts after the delay and stops when the countup would end. Example:
				// delay 0.5 and duration 2 play it from now + 0.5 to now + 2.5 on HydraTime.
				pSprite_SoundDummy.QueuePlaySound(HydraTime.Time + fDelayBangupStart, pCelebrationSample);
				pSprite_SoundDummy.QueueStopSound(HydraTime.Time + fDelayBangupStart + fDuration, pCelebrationSample);
			}

			return fDuration;
		}//PlayBangupManually()
		
		//-----------------------------------------
		protected override void UpdateMainAreaParticleSystems()
		{
			base.UpdateMainAreaParticleSystems();
			
			// Advances the hidden sound sprite, so sounds queued by PlayBangupManually and
			// KillBangup actually fire.
			pSprite_SoundDummy.Update();
		}//UpdateMainAreaParticleSystems()
		
		//-----------------------------------------
		public void KillBangup()
		{
			// Dropping the queue cancels any pending scheduled start or stop; a stop is then
			// queued for now in case the sound is already playing.
			pSprite_SoundDummy.ClearActionsQueue();

			if(GetCelebrationSample(iBangupSampleIndex) != null)
			{
				pSprite_SoundDummy.QueueStopSound(HydraTime.Time, GetCelebrationSample(iBangupSampleIndex));
			}
		}//KillBangup()
		
		//-----------------------------------------
		public void DrawWinMeterFont()
		{
			// Follows the control sprite's fade, so this text fades with the normal meter. The
			// accumulator value is truncated to whole pennies before formatting.
			pSprite_WinAmount.SetFadeLevel(pSprite_WinAmountControl.GetFadeLevel());
			pSprite_WinAmount.SetText( 
				HydraUtil.GetFormattedNumberStringFromPennies(
					(long)m_Accumulator_winAmount.GetCurrentValue(), 
					true, 
					m_iBetPerLine >= 100, 
					true, 
					1, 
					true
				)
			);
			
			pSprite_WinAmount.Update();
			pSprite_WinAmount.Draw();
		}//DrawWinMeterFont()
		
		//-----------------------------------------
		public void RenderWinMeterFontUnconditionally()
		{
			// Forces full opacity on both the text and the frame, though only the text is updated
			// and drawn here.
			pSprite_WinAmount.SetFadeLevel(1f);
			sprite_BigWinFrame.SetFadeLevel(1f);
			pSprite_WinAmount.SetText( 
				HydraUtil.GetFormattedNumberStringFromPennies(
					(long)m_Accumulator_winAmount.GetCurrentValue(), 
					true,
					m_iBetPerLine >= 100,
					true, 
					1, 
					true
				)
			);
			
			pSprite_WinAmount.Update();
			pSprite_WinAmount.Draw();
		}//RenderWinMeterFontUnconditionally()
		
		//-----------------------------------------
		protected override void StopWinMeterCelebrations()
		{
			// Queued actions are cleared before the fades are zeroed, so no pending fade can bring
			// the meter or frame back.
			pSprite_WinAmountControl.ClearActionsQueue();
			SetWinAmountFadeLevel(0f);
			
			sprite_BigWinFrame.ClearActionsQueue();
			sprite_BigWinFrame.SetFadeLevel(0f);
			
			// Checks the first ten award sprites, skipping empty slots, and kills their particles;
			// this includes the coin spray at index 1.
			for (int i = 0; i < 10; i++)
			{
				if (pMainAreaAward_Sprite[i] != null)
				{
					pMainAreaAward_Sprite[i].ClearActionsQueue();
					pMainAreaAward_Sprite[i].KillParticles();
				}
			}
			
			// The check uses the counter sample for the current bangup index, not pSample_BigWin
			// itself.
			if (GetCelebrationSample(iCurrentCelebrationLevel) != null)
			{
				pSample_BigWin.SetFadeOut(250);
			}
			
			if (pSample_Coins != null && pSample_Coins.IsPlaying())
			{
				pSample_Coins.Stop();
			}

			base.StopWinMeterCelebrations();
		}//StopWinMeterCelebrations()
		
		//-----------------------------------------
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			// In free spins the base call is made with false, so the base-game paying-out sound
			// plays, followed by the free-spins one. The parameter shadows the field of the same
			// name.
			if (m_bDoingFreeSpins)
            {
				base.PlayPayingOutSound(!m_bDoingFreeSpins);
				PlayFreeSpinsPayingOutSound();
            }
			else
            {
				base.PlayPayingOutSound(m_bDoingFreeSpins);
            }
			
		}//PlayPayingOutSound()

		//-----------------------------------------
		public override float GetFreeSpinMusicVolumeDuringCountup()
		{
			// Free-spins music is silent during countups.
			float fMusicScale = 0.0f;
			return fMusicScale;

		}//GetFreeSpinMusicVolumeDuringCountup()
	}//LockItLinkNightLifeCelebrations

}//RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkNightLife
