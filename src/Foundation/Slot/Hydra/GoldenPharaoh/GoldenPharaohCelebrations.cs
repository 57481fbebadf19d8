/*
 * Runs this game's win celebrations on top of HydraSlotCelebrations, adding a GIG mini-reel bangup
 * path and keeping the free-game and GIG music in step with bangups. It plays samples from
 * GoldenPharaohAssetMap and reads GIG state and a sound timer from GoldenPharaohGIGBonus.
 * PlayBangupsForGIG starts a GIG bangup and sets IsSoundGIGBangUpPlay. StopCreditCounterLoop reads
 * that flag to decide whether to fade the GIG music back in, and StopBangupsForGIG clears it.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;


namespace RENNOTIA.Foundation.Slot.Hydra.GoldenPharaoh
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class GoldenPharaohCelebrations : HydraSlotCelebrations
    {
        private GoldenPharaohAssetMap       assetMapGP;
        private GoldenPharaohGIGBonus       gigBonus_gp;
        /// <summary>
        /// Set when a GIG bangup faded the GIG music out or started celebrations;
        /// StopCreditCounterLoop fades that music back in only while this is true.
        /// </summary>
        public bool IsSoundGIGBangUpPlay = false;


        public GoldenPharaohCelebrations(bool showingCash, GoldenPharaohAssetMap assetMap_GP, GoldenPharaohGIGBonus gigBonus_GP)
            : base(showingCash)
        {
            assetMapGP              = assetMap_GP; 
            gigBonus_gp             = gigBonus_GP;
            // Applies the same cash-display choice that goes to the base constructor to the win
            // accumulator.
            m_Accumulator_winAmount.ShowAsCash  = showingCash;
        }

        /// <summary>
        /// Public wrapper that exposes the protected countup-duration calculation to other classes.
        /// </summary>
        public float GetCountupDurationPublic(long betAmount, long totalWinAmount)
        {
            return GetCountupDuration(betAmount, totalWinAmount);
        }

        protected override void UpdateWinAmount()
        {
            // The win sprite may not exist yet, in which case the accumulator value is not drawn.
            if (pSprite_WinAmount != null)
            {
                pSprite_WinAmount.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_Accumulator_winAmount.GetCurrentValue(),
                    true, m_iBetPerLine >= 100, true, 1, m_bShowWinAsCash));
            }
        }

        // Adds pick'em credits to the meter
        public void AddPickemCreditsToDashboard(long credits, float duration, float startTime)
        {
            AddToAccumulator(credits, duration, startTime);
        }

        /// <summary>
        /// Hides the win amount and zeroes the accumulator.
        /// </summary>
        public override void ResetWinAmount()
        {
            SetWinAmountFadeLevel(0.0f);
            m_Accumulator_winAmount.Reset();
        }

        public override void StartFreeSpinMusic()
        {
            // Starts the loop only if it is not already playing, so repeated calls do not restart
            // it.
            if(pSample_FreeSpinsCounter != null && !pSample_FreeSpinsCounter.IsPlaying())
            {
                pSample_FreeSpinsCounter.Loop();
                pSample_FreeSpinsCounter.SetVolume(1.0f);
            }
        }
        /// <summary>
        /// The parameter hides the field of the same name. PlayBangupsForGIG passes false, so the
        /// free-game music fade-out below is skipped on that path.
        /// </summary>
        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            float currTimeMS = PhantomUtil.PhantomGetTimeMS();

            if(m_bDoingFreeSpins && gigBonus_gp.IsGigActiveinClebration)
            {
                assetMapGP.pSample_FGGameIntro.SetFadeOut();
            }
            
            if (IsCounterLoop(iCurrentCelebrationLevel))
            {
                PhantomSample pSampleCounterLoop = GetCounterLoop(iCurrentCelebrationLevel);
                PhantomSample pStinger = GetStinger(iCurrentCelebrationLevel);

                if (this.m_pSlotCounterLoop != null && pSampleCounterLoop != null)
                    m_pSlotCounterLoop.Start(pSampleCounterLoop, pStinger, GetCounterLoopBeatTime(iCurrentCelebrationLevel));
            }
            else
            {
                PhantomSample pSample = GetCelebrationSample(iCurrentCelebrationLevel);
                if (pSample != null)
                {
                    if (!bDoesBangupLoop)
                    {
                        // Levels above 0 also queue the coins loop at the current time;
                        // StopBangupsForGIG and StopCreditCounterLoop stop it.
                        if (iCurrentCelebrationLevel > 0)
                        {
                            pSprite_Timer.QueuePlaySound(currTimeMS, assetMapGP.pSample_BigWin, true);
                        }

                        pSample.Play();
                    }
                    else
                        pSample.Loop();

                    if(pSprite_BaseCountersController != null)
                    {
                        pSprite_BaseCountersController.ClearActionsQueue();
                        if (pSprite_BaseStingersController != null)
                        {
                            pSprite_BaseStingersController.ClearActionsQueue();
                        }
                        // The dummy action lasts as long as the countup, so the counters
                        // controller reports incomplete while counting. StopCreditCounterLoop uses
                        // this to tell that a countup was cut short.
                        pSprite_BaseCountersController.QueueDummyAction(currTimeMS, fCountupDurations[iBangupSampleIndex]);


                    }
                }
            }
        }


        // For GIG: 
        /** <summary>
        * Triggers bangup celebrations for GIG. Depends on number of credits won.
        * </summary>
        * <param name='betAmount'>
        * Bet per line.
        * </param>
        * <param name='credits'>
        * Number of credits won.
        * </param>
        */
        public void PlayBangupsForGIG(long betAmount, long credits)
        {
            IsSoundGIGBangUpPlay = false;
            // During free spins, a GIG win with credits fades the GIG music out over 100 units on
            // the bonus's sound timer.
            if (this.m_bDoingFreeSpins && credits > 0)
            {
                IsSoundGIGBangUpPlay = true;
                gigBonus_gp.pSprite_SoundTimer.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), 100, assetMapGP.pSample_GiGIntroMusic, true);
            }

            // The bet and credits choose the celebration level, which the later sample lookups in
            // this class use.
            iCurrentCelebrationLevel    = GetPayoutThreshold(betAmount, credits);
            lPrePayOffset               = 0;

            {
                if(GetShowCelebrations())
                {
                    IsSoundGIGBangUpPlay = true;
                    HandleMainAreaCelebrations();
                    HandleWinMeterCelebrations();
                }

                PlayPayingOutSound(false);
            }
        }


        public void StopBangupsForGIG()
        {
            IsSoundGIGBangUpPlay = false;
            PhantomSample pSampleCelebration    = GetCelebrationSample(iCurrentCelebrationLevel);
            // A level may have no celebration sample, such as a counter-loop level.
            if (pSampleCelebration != null)
                pSampleCelebration.Stop();
            assetMapGP.pSample_BigWin.Stop();
        }

        public override void StopCreditCounterLoop()
        {
            float currTimeMS = PhantomUtil.PhantomGetTimeMS();
            // Outside the GIG, the free-game music comes back once the credit loop stops.
            if (m_bDoingFreeSpins && !gigBonus_gp.IsGigActiveinClebration)
            {
                assetMapGP.pSample_FGGameIntro.SetFadeIn();
            }

            // Inside the GIG, the music is faded back in only if a GIG bangup set the flag.
            if (m_bDoingFreeSpins && gigBonus_gp.IsGigActiveinClebration && IsSoundGIGBangUpPlay)
            {
                gigBonus_gp.pSprite_SoundTimer.QueueFadeInSound(currTimeMS, 100, assetMapGP.pSample_GiGIntroMusic, true, 100);
            }
            {
                if (this.m_pSlotCounterLoop != null)
                    m_pSlotCounterLoop.Stop();
                assetMapGP.pSample_BigWin.Stop();
                if (this.pSprite_BaseCountersController != null)
                {
                    PhantomSample pSampleCelebration    = GetCelebrationSample(iCurrentCelebrationLevel);
                    PhantomSample pSampleCelebrationStinger = GetCelebrationStinger(iCurrentCelebrationLevel);
                    if (pSampleCelebration != null)
                    {
                        // The celebration sample is faded out unless trailing audio is allowed and
                        // the win accumulator has finished adjusting.
                        if (!playTrailingAudioForBangups || this.m_Accumulator_winAmount.IsAdjusting())
                        {
                            pSprite_Timer.QueueFadeOutSound(currTimeMS, fBangupFadeOutDuration, pSampleCelebration, false);
                        }
                    }
                    // The stinger plays only when the countup was cut short (the counters
                    // controller is still busy) and no stinger is already running.
                    if (pSprite_BaseStingersController != null && !pSprite_BaseCountersController.ActionsComplete() && pSprite_BaseStingersController.ActionsComplete()
                     && pSampleCelebrationStinger != null)
                    {
                        pSprite_Timer.QueuePlaySound(currTimeMS, pSampleCelebrationStinger);
                        // Keeps the stingers controller busy for the stinger's length, so a
                        // repeated call cannot start it twice.
                        pSprite_BaseStingersController.QueueDummyAction(currTimeMS, pSampleCelebrationStinger.GetSampleLength());
                    }
                }
            }
        }


    }
}
