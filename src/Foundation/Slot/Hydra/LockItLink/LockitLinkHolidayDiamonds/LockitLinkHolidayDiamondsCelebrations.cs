/*
 * Drives the win-meter celebration for this lock-it game on top of HydraSlotCelebrations. A
 * counting accumulator feeds the win amount text, and a big-win frame fades in with it. Queued
 * sounds play through an invisible sprite that only advances when UpdateMainAreaParticleSystems
 * runs. Three flags set from outside steer it: SetShouldCelebrateThisSpin can silence particles
 * and zero the awarded credits, SetDoingLockItLinkFeature skips the meter and frame fade-in, and
 * SetIsCelebratingLockit makes a lock-it win inside free spins take the base-game sound and
 * particle path. Callers can also run a bang-up by hand with PlayBangupManually,
 * HackAddToAccumulator and KillBangup.
 */
using System.Collections;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Middleware;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockitLinkHolidayDiamonds
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	internal class LockitLinkHolidayDiamondsCelebrations : HydraSlotCelebrations
	{
		//===========================================================================
		//  CONSTRUCTOR
		//===========================================================================
		public LockitLinkHolidayDiamondsCelebrations(bool showingCash) : base(showingCash) {
			// Starts outside a lock-it celebration, so free-spin wins take the free-spin path
			// until SetIsCelebratingLockit(true) is called.
			bIsCelebratingLockit = false;
		}

		//===========================================================================
		//  INIT SAMPLES AND SPRITES
		//===========================================================================
		protected PhantomSample pSample_BigWin, pSample_Coins;
		//Sprite Used To Queue BigWin Sounds
		protected PhantomSprite pSprite_SoundDummy = new PhantomSprite();

		//===========================================================================
		//  INIT GAME CELEBRATION VISUALS
		//===========================================================================

		//Sprite used as the CelebrationCountup font.
		public PhantomSprite sprite_WinAmount = new PhantomSprite();
		/// <summary>
		/// Starts as an empty sprite so Update, Draw and fades work before AddBigWinFrame replaces
		/// it with the animated frame; a position set before that call stays on the old sprite and
		/// is lost.
		/// </summary>
		public PhantomSprite sprite_BigWinFrame = new PhantomSprite();
		//===========================================================================
		//  INIT UI SPECIFIC VARIABLES
		//===========================================================================
		private bool bShouldCelebrateThisSpin = true;
		/// <summary>
		/// When true, the big-win particles and sound still play, but the win amount and frame are
		/// not faded in.
		/// </summary>
		private bool bDoingLockItFeature;
		/// <summary>
		/// Set while a lock-it win is celebrated; during free spins it switches the paying-out
		/// sound, the particle check and the counter-loop ending to their base-game behaviour.
		/// </summary>
		private bool bIsCelebratingLockit;

		//===========================================================================
		//  INIT INTERNAL FUNCTIONS
		//===========================================================================
		protected override void InitVariables(){
			base.InitVariables();
			// Built after base setup and bound to sprite_WinAmount; UpdateWinAmount,
			// DrawWinMeterFont and HackAddToAccumulator all read or feed this same instance.
			m_Accumulator_winAmount = new CreditAccumulator(sprite_WinAmount);
		}

		public void SetShouldCelebrateThisSpin(bool bShouldWe){
			bShouldCelebrateThisSpin = bShouldWe;
		}
		public override long AwardRemainingCredits(){
			// The base award still runs in full; only the reported amount becomes zero when
			// celebrating is switched off for this spin.
			long iAwarded = base.AwardRemainingCredits();
			if(!bShouldCelebrateThisSpin){
				iAwarded = 0;
			}
			return iAwarded;
		}
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins){
			// Example: in free spins with a lock-it celebration running this gives true && !true =
			// false, so the base chooses its non-free-spin sound.
			bool bDoingFreeSpinsArg = (m_bDoingFreeSpins && !bIsCelebratingLockit); //KLUDGE GST-1442
			base.PlayPayingOutSound(bDoingFreeSpinsArg);
		}
		protected override void HandleMainAreaParticles(){
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			if(bShouldCelebrateThisSpin){
				// Needs an award sprite for the current level; ShouldPlayCelebrationParticles is
				// true outside free spins or while a lock-it win is celebrated.
				if(ShouldPlayCelebrationParticles() && pMainAreaAward_Sprite[iCurrentCelebrationLevel] != null)
				{
					if(!bDoingLockItFeature){
						QueueFadeWinAmount(fCurrentTime, 0, 1, 500);
						sprite_BigWinFrame.QueueFade(fCurrentTime, 0, 1, 500);
					}
					// pSample_BigWin is queued only when a counter sample can be found for the
					// bang-up index.
					if(GetCelebrationSample(iCurrentCelebrationLevel) != null)
					{
						pSprite_SoundDummy.QueuePlaySound(fCurrentTime, pSample_BigWin, true);
					}
					
					//These need to make the whole main area a BigWin.
					for(int i = 0; i < 200; i++) {	
						pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(fCurrentTime);
						fCurrentTime += 2000;
						pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(fCurrentTime);
						fCurrentTime += 2000;
						pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(fCurrentTime);
						fCurrentTime += 2000;
					}
				}
			}
		}
		public void SetIsCelebratingLockit(bool bCelebrating){
			bIsCelebratingLockit = bCelebrating;
		}
		private bool ShouldPlayCelebrationParticles(){
			return ((!m_bDoingFreeSpins) || bIsCelebratingLockit); //KLUDGE GST-1442
		}
		public void PlayCoinSpray(float fTime){
			// Index 1 of the award sprites serves as the coin spray, whatever the current
			// celebration level is.
			pMainAreaAward_Sprite[1].QueueStartAnimation(fTime);
		}
		public void StopCoinSpray(float fTime){
			pMainAreaAward_Sprite[1].QueueStopAnimation(fTime);
		}
		public void DrawWinMeterFont(){
			// The fade comes from the control sprite so the text follows the win-meter fades; the
			// number is the accumulator's current value, which may still be counting.
			pSprite_WinAmount.SetFadeLevel(pSprite_WinAmountControl.GetFadeLevel());
			pSprite_WinAmount.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_Accumulator_winAmount.GetCurrentValue(), true, (m_iBetPerLine >= 100), true, 1, m_bShowWinAsCash));
			pSprite_WinAmount.Update();
			pSprite_WinAmount.Draw();
		}
		public void RenderWinMeterFontUnconditionally(){
			// Forces text and frame fully visible regardless of the control sprite, but only the
			// text is drawn here; DrawWinMeterCelebrations draws the frame.
			pSprite_WinAmount.SetFadeLevel(1);
			sprite_BigWinFrame.SetFadeLevel(1);
			pSprite_WinAmount.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_Accumulator_winAmount.GetCurrentValue(), true, (m_iBetPerLine >= 100), true, 1, m_bShowWinAsCash));
			pSprite_WinAmount.Update();
			pSprite_WinAmount.Draw();
		}
		public void HackAddToAccumulator(long credits, float fDuration, float fStartTime){
			// Spreads the credits over fDuration from fStartTime without queuing any sound;
			// PlayBangupManually supplies the matching audio.
			m_Accumulator_winAmount.Add(credits, fDuration, fStartTime);
		}
		protected override PhantomSample GetCelebrationSample(int iCelebrationLevel){
			if(pSamples_BaseCounters != null){
				// Scales iBangupSampleIndex from the range of win amounts onto the counter
				// samples; the level argument is not read. Example: index 3 of 6 win amounts with
				// 4 samples gives (3 / 6) * 4 = 2.
				int index = (int)((iBangupSampleIndex / (iWinAmounts.Length*1.0f)) * (pSamples_BaseCounters.Length));
				// An out-of-range or empty entry gives null, which every caller here treats as no
				// sound.
				if(index < pSamples_BaseCounters.Length && index > -1 && pSamples_BaseCounters[index] != null){
					return pSamples_BaseCounters[index];
				}
			}
			return null;
		}
		public float PlayBangupManually(long betAmount, long creditsWon, float fDelayBangupStart){
			// The stop is queued at delay plus duration so the sound ends with the count; the
			// returned duration lets the caller time the matching accumulator add.
			float countupDuration = GetCountupDuration(betAmount, creditsWon);
			PhantomSample sampleToUse = GetCelebrationSample(iBangupSampleIndex);
			if(sampleToUse != null){
				pSprite_SoundDummy.QueuePlaySound(HydraTime.Time + fDelayBangupStart, sampleToUse);
				pSprite_SoundDummy.QueueStopSound(HydraTime.Time + fDelayBangupStart + countupDuration, sampleToUse);
			}
			return countupDuration;
		}
		public void KillBangup(){
			// Clearing first drops any play or stop still queued from PlayBangupManually before
			// the immediate stop is queued.
			pSprite_SoundDummy.ClearActionsQueue();
			if(GetCelebrationSample(iBangupSampleIndex) != null){
				pSprite_SoundDummy.QueueStopSound(HydraTime.Time, GetCelebrationSample(iBangupSampleIndex));
			}
		}
		protected override void StopWinMeterCelebrations(){
			// Queued fades are cleared before zeroing so a pending fade-in cannot bring the meter
			// or frame back.
			pSprite_WinAmountControl.ClearActionsQueue();
			SetWinAmountFadeLevel(0);

			sprite_BigWinFrame.ClearActionsQueue();
			sprite_BigWinFrame.SetFadeLevel(0);

			// Walks the first 10 levels, skipping empty ones, so the queued restarts from
			// HandleMainAreaParticles and the live particles both end.
			for(int i = 0; i < 10; i++){
				if(pMainAreaAward_Sprite[i] != null){
					pMainAreaAward_Sprite[i].ClearActionsQueue();
					pMainAreaAward_Sprite[i].KillParticles();		
				}
			}
			// Fades pSample_BigWin over 250 ms, gated on the same bang-up sample lookup that gated
			// its start.
			if(GetCelebrationSample(iCurrentCelebrationLevel) != null) {
				pSample_BigWin.SetFadeOut( 250 );
			}
			if(pSample_Coins != null && pSample_Coins.IsPlaying()){
				pSample_Coins.Stop();
			}
			base.StopWinMeterCelebrations();
		}
		public virtual void PlayCoinGemSound(float fTime, int iCelebrationLVL){
               if(pSample_Coins != null){
				pSprite_SoundDummy.QueuePlaySound(fTime, pSample_Coins);
			}
		}
		public void AddBigWinSamples(PhantomSample pSample_BW, PhantomSample pSample_BW_Coins)
		{
			pSample_BigWin = pSample_BW;
			pSample_Coins  = pSample_BW_Coins;
		}

		public void AddBigWinFrame(AnimatingAEComposition aeComp_BigWinBackground, PhantomPoint pPoint_BigWinBG){
			sprite_BigWinFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_BigWinBackground, pPoint_BigWinBG, 0);
		}
		protected override void UpdateMainAreaParticleSystems(){
			base.UpdateMainAreaParticleSystems();
			// The sound dummy runs its queued plays and stops only here.
			pSprite_SoundDummy.Update();
		}
		protected override void UpdateWinAmount(){
			// Both texts come from the same accumulator value; the countup uses credit formatting
			// and the win amount uses pennies formatting.
			if(pSprite_CelebrationCountup != null){
				pSprite_CelebrationCountup.SetText(PhantomSlotUtil.GetCreditsString(m_Accumulator_winAmount.GetCurrentValue(), SlotMachineDenominations.PENNY, m_bShowWinAsCash, false, (m_iBetPerLine < 100), m_iBetPerLine));	
			}
			if(pSprite_WinAmount != null){
				pSprite_WinAmount.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_Accumulator_winAmount.GetCurrentValue(), true, (m_iBetPerLine >= 100), true, 1, m_bShowWinAsCash));
			}
			// The pulsing scale is applied only while bPulsing is set.
			if(pSinScaleMod != null && pSprite_WinAmount != null && bPulsing){
				pSinScaleMod.Update(pSprite_WinAmount);
			}
		}
		public float GetCountupDurationAccessor(long totalWinAmount){
			// Uses the current total bet, so callers need only the win to learn how long the count
			// will take.
			return GetCountupDuration(GetTotalBetAmount(), totalWinAmount);
		}
		public void SetDoingLockItLinkFeature(bool bDoingLockItLink){
			bDoingLockItFeature = bDoingLockItLink;
		}
		public void SetWinFontMidPositionDynamically(PhantomRect pRect_BigWin){
			// Text and frame share one centre; call this after AddBigWinFrame, which replaces the
			// frame sprite.
			pSprite_WinAmount.SetMidPosition(pRect_BigWin.Center());
			sprite_BigWinFrame.SetMidPosition(pRect_BigWin.Center());
		}
		public void SetPulseScaleOnWinFont(float fTime, float bottomScale, float topScale, float oscilationDuration, float delayBetweenPulses){
			pSprite_WinAmount.SetPulseScale(fTime,bottomScale,topScale,oscilationDuration,delayBetweenPulses,0);
		}
		public void EndPulseScaleOnWinFont(){
			pSprite_WinAmount.EndPulseScale(1);
		}
		public override void StopCreditCounterLoop(){
			float fTime = PhantomUtil.PhantomGetTimeMS();
			// True only for a free-spin win that is not a lock-it celebration; that case fades the
			// free-spin music and may play the free-spin stinger instead of the base counters.
			bool bFinalFreeSpinCelebration = ((m_bDoingFreeSpins) && (!bIsCelebratingLockit)); //KLUDGE GST-1442
            
			if(m_pSlotCounterLoop != null){
				m_pSlotCounterLoop.Stop();
			}
			//SPECIAL FREE SPIN PATH
			if(bFinalFreeSpinCelebration){
				if(pSprite_FreeSpinMusicController != null && pSprite_FreeSpinCounterController != null){
				
					FadeOutFreeSpinMusicCounter(500);
					//If we have stings, play them.
					if(pSample_FreeSpinsStinger != null && pSprite_FreeSpinStingerController != null && pSprite_FreeSpinStingerController.ActionsComplete())
					{
						// Queued 250 ms after now, and only when the stinger controller has no
						// pending actions, so stingers do not stack.
						pSprite_FreeSpinStingerController.QueuePlaySound(fTime+250, pSample_FreeSpinsStinger,false);
				}
			}
			} else {
				//SPECIAL BASE PATH
				if(pSprite_BaseCountersController != null){
					{
						PhantomSample sampleToStop = GetCelebrationSample(iCurrentCelebrationLevel);
						PhantomSample sampleToPlay =  GetCelebrationStinger(iCurrentCelebrationLevel);
						//SOUND
						if(sampleToStop != null){
							// The counter sample fades out when trailing audio is off or the
							// accumulator is still counting; otherwise it is left to play out.
							if(!playTrailingAudioForBangups || m_Accumulator_winAmount.IsAdjusting())	//GameServer told us to stop playing sounds
							{
								pSprite_Timer.QueueFadeOutSound(fTime, fBangupFadeOutDuration, sampleToStop,false);
							}
						}
						//If we have counters to play, play them.
						if(pSprite_BaseStingersController != null && !pSprite_BaseCountersController.ActionsComplete() && pSprite_BaseStingersController.ActionsComplete() && sampleToPlay != null)
						{
							// A stinger plays only while the counters controller is still busy and
							// the stingers controller is idle; the dummy action then keeps that
							// controller busy for the sample's length so it is not queued again
							// before it ends.
							pSprite_Timer.QueuePlaySound(fTime, sampleToPlay);
							pSprite_BaseStingersController.QueueDummyAction(fTime, sampleToPlay.GetSampleLength());
						}
					}
				}
			}
		}
		public override void DrawWinMeterCelebrations(){
			// The frame is drawn before the base celebrations so they render over it.
			sprite_BigWinFrame.Update();
			sprite_BigWinFrame.Draw();
			base.DrawWinMeterCelebrations();
		}
	}
}
