/*
 * Ties Dragon Rising into the Hydra slot framework. It holds a controller that sets two static
 * paychart options at startup, and a celebration class for big-win animations, coin and gem
 * sounds, and win-meter bang-up audio. GetCountupDuration stores a bang-up tier in
 * iBangupSampleIndex. GetCelebrationSample, GetCelebrationStinger and PlayPayingOutSound then read
 * that tier, so GetCountupDuration must run first for each win. Coin sounds wait on a dummy sprite
 * that fires them only as UpdateMainAreaParticleSystems updates it. HandleSlotEvent flags
 * FINISHED_PAYOUT so that StopCreditCounterLoop can skip its work during that event outside free
 * spins.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonRising {

    /// <summary>
    /// RequireComponent makes Unity add a DragonRisingSlotGame to the same GameObject when this
    /// controller is added, which matches the controller's generic argument. The IL2CPP options on
    /// both classes turn off null, array-bounds and divide-by-zero checks in IL2CPP builds, so
    /// indexes and divisors used here must already be valid.
    /// </summary>
    [UnityEngine.RequireComponent(typeof(DragonRisingSlotGame))]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class DragonRisingGameController : SGSlotGameController<DragonRisingSlotGame>
    {
        public DragonRisingGameController() { }

        #region unity message methods (update, awake, etc)

        protected override void Awake()
        {
            base.Awake();

            // Both CONFIG_ flags are static members of HydraReelSlotGame, so these values apply to
            // all its instances, not only to this controller's game.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }

        #endregion
    }
    
    // Dragon Rising Celebration
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    internal class DragonRisingCelebrations : HydraSlotCelebrations
    {
        /// <summary>
        /// Played for celebration levels above 2 and set by AddBigWinSamples. PlayCoinGemSound
        /// plays nothing unless both this and pSample_Coins are non-null.
        /// </summary>
        protected PhantomSample pSample_CoinsNGems;
        protected PhantomSample pSample_Coins;
        /// <summary>
        /// Never drawn. It serves as a timeline for queued coin and gem sounds, is advanced in
        /// UpdateMainAreaParticleSystems and is emptied in StopWinMeterCelebrations.
        /// </summary>
        protected PhantomSprite pSprite_SoundDummy = new PhantomSprite();

        protected PhantomSample[] pSamples_Bangup = new PhantomSample[9];

        protected float iBigWinAnimDelay;

        public DragonRisingCelebrations(bool showingCash) : base(showingCash)
        {
            iBigWinAnimDelay = 0.0f;
        }

        protected override void InitVariables()
        {
            base.InitVariables();
        }

        protected override void HandleMainAreaParticles()
        {
            float fCurTime = PhantomUtil.PhantomGetTimeMS();

            // Only celebration levels 2 and up that have an award sprite get the repeating
            // animation; lower levels queue nothing here.
            if (pMainAreaAward_Sprite[iCurrentCelebrationLevel] != null && iCurrentCelebrationLevel >= 2)
            {
                // Each of the 200 passes queues three starts spaced 2000 apart and then waits 5000
                // more. One pass therefore spans 9000 and the whole queue 1,800,000 from now;
                // StopWinMeterCelebrations clears whatever is left. In free spins the animations
                // are queued without sounds.
                for (int i = 0; i < 200; i++)
                {
                    pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(fCurTime);
                    if (!m_bDoingFreeSpins)
                    {
                        PlayCoinGemSound(fCurTime, iCurrentCelebrationLevel);
                    }
                    fCurTime += 2000; 

                    pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(fCurTime);
                    if (!m_bDoingFreeSpins)
                    {
                        PlayCoinGemSound(fCurTime, iCurrentCelebrationLevel);
                    }
                    fCurTime += 2000;

                    pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(fCurTime);
                    if (!m_bDoingFreeSpins)
                    {
                        PlayCoinGemSound(fCurTime, iCurrentCelebrationLevel);
                    }
                    fCurTime += 5000;
                }
            }
        }

        /// <summary>
        /// Chooses by level: level 2 or lower gets the coin sample, higher levels the coin-and-gem
        /// sample. HandleMainAreaParticles only calls this with level 2 or more, so level 2 hears
        /// coins and levels 3 and up hear the other sample. Both samples must be set even though
        /// only one plays.
        /// </summary>
        protected virtual void PlayCoinGemSound(float fTime, int iCelebrationLVL)
        {
            if(pSample_CoinsNGems != null && pSample_Coins != null)
            {
                if(iCelebrationLVL <= 2)
                {
                    //coins
                    pSprite_SoundDummy.QueuePlaySound(fTime, pSample_Coins);
                } else
                {
                    //gem
                    pSprite_SoundDummy.QueuePlaySound(fTime, pSample_CoinsNGems);
                }
            }
        }

        /// <summary>
        /// Ignores its level argument and returns the base counter sample at the tier chosen by
        /// GetCountupDuration, or null when the array or that entry is missing.
        /// </summary>
        protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
        {
            if (pSamples_BaseCounters != null && pSamples_BaseCounters[iBangupSampleIndex] != null)
            {
                return pSamples_BaseCounters[iBangupSampleIndex];
            }

            return null;
        }

        protected override float GetCountupDuration(long betAmount, long totalWinAmount)
        {
            // Some bangup samples play based on how many coins were won - this function decides that
            long amountOfCoinsInThisTally = totalWinAmount / GetBetPerLine();
            
            iBangupSampleIndex = 0;
            // Scans thresholds from the top, so the tier is the highest index whose value the win
            // strictly exceeds; with no match it stays 0. Example: with thresholds {0, 10, 50}, a
            // win of 4000 at 100 per line is 40 units. That exceeds 10 but not 50, so the tier is
            // 1.
            for (int i = iWinAmounts.Length - 1; i >= 0; i--)
            {


                if (amountOfCoinsInThisTally > iWinAmounts[i])
                {
                    iBangupSampleIndex = i;
                    break;
                }
            }

            // A triggered red envelope forces tier 8 whatever the win. The clamp below lowers it
            // to the last threshold index when iWinAmounts has fewer than nine entries.
            if (bTriggeredRedEnvelope)
            {
                iBangupSampleIndex = 8;
            }

            // Keeps the index inside iWinAmounts. fCountupDurations is read at the same index, so
            // it needs at least as many entries.
            if (iBangupSampleIndex <= 0)
            {
                iBangupSampleIndex = 0;
            }
            else if (iBangupSampleIndex > iWinAmounts.Length - 1)
            {
                iBangupSampleIndex = iWinAmounts.Length - 1;
            }

            return fCountupDurations[iBangupSampleIndex];
        }

        /// <summary>
        /// Like GetCelebrationSample, this reads the stinger for the stored tier rather than for
        /// the level passed in.
        /// </summary>
        protected override PhantomSample GetCelebrationStinger(int iCelebrationLevel)
        {
            if (pSamples_BaseStingers != null && pSamples_BaseStingers[iBangupSampleIndex] != null)
            {
                return pSamples_BaseStingers[iBangupSampleIndex];
            }

            return null;
        }

        /// <summary>
        /// In free spins, fades the counter sound in over 50 and the free-spin music down over 500
        /// to the countup volume. Otherwise it starts a beat-timed counter loop if the level uses
        /// one, or else the one-shot tier sample.
        /// </summary>
        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            float fCurTime = PhantomUtil.PhantomGetTimeMS();

            if (m_bDoingFreeSpins)
            {
                FadeInFreeSpinMusicCounter(50.0f);
                FadeOutFreeSpinMusic(500.0f, (int)GetFreeSpinMusicVolumeDuringCountup());


            }
            else
            {
                if (IsCounterLoop(iCurrentCelebrationLevel))
                {
                    PhantomSample pStinger = GetCounterLoop(iCurrentCelebrationLevel);
                    PhantomSample pStartStinger = GetStinger(iCurrentCelebrationLevel);

                    // Start Sound for counter loop
                    if (m_pSlotCounterLoop != null && pStinger != null)
                    {
                        m_pSlotCounterLoop.Start(pStinger, pStartStinger, GetCounterLoopBeatTime(iCurrentCelebrationLevel));
                    }
                }
                else
                {
                    PhantomSample pSample = GetCelebrationSample(iCurrentCelebrationLevel);
                    if (pSample != null)
                    {
                        pSprite_Timer.QueuePlaySound(fCurTime, pSample);

                        if (pSprite_BaseCountersController != null)
                        {
                            pSprite_BaseCountersController.ClearActionsQueue();
                            if (pSprite_BaseStingersController != null)
                            {
                                pSprite_BaseStingersController.ClearActionsQueue();
                            }
                            // The dummy action keeps the counters controller busy for the tier's
                            // countup duration. StopCreditCounterLoop checks ActionsComplete on it
                            // to tell an interrupted countup from a finished one. Clearing both
                            // controllers first drops timing left over from a previous win.
                            pSprite_BaseCountersController.QueueDummyAction(fCurTime, fCountupDurations[iBangupSampleIndex]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears queued award animations for levels 0 to 9, so pMainAreaAward_Sprite needs at
        /// least ten slots. Clearing the sound dummy drops coin sounds not yet played, and the Stop
        /// calls cut off sounds already playing.
        /// </summary>
        protected override void StopWinMeterCelebrations()
        {
            for(int i = 0; i < 10; i++)
            {
                if (pMainAreaAward_Sprite[i] != null)
                {
                    pMainAreaAward_Sprite[i].ClearActionsQueue();
                }
            }

            pSprite_SoundDummy.ClearActionsQueue();

            if (pSample_CoinsNGems != null && pSample_CoinsNGems.IsPlaying())
            {
                pSample_CoinsNGems.Stop();
            }
            if(pSample_Coins != null && pSample_Coins.IsPlaying())
            {
                pSample_Coins.Stop();
            }
            
            base.StopWinMeterCelebrations();
        }

        /// <summary>
        /// True only while base.HandleSlotEvent handles a FINISHED_PAYOUT event and reset right
        /// after, so only a StopCreditCounterLoop call made during that handling sees it set.
        /// </summary>
        bool bStopCreditWasCalledByFinishedPayout = false;
        protected override void HandleSlotEvent( SlotEvent e )
        {
            switch ( e.eventType )
            {
            case SlotEventTypes.FINISHED_PAYOUT:
                bStopCreditWasCalledByFinishedPayout = true;
                break;
            }
            base.HandleSlotEvent( e );
            bStopCreditWasCalledByFinishedPayout = false;
        }

        public override void StopCreditCounterLoop()
        {
            // During FINISHED_PAYOUT in the base game this does nothing, which leaves the bang-up
            // audio to run on. In free spins the flag is ignored.
            if ( m_bDoingFreeSpins || !bStopCreditWasCalledByFinishedPayout )
            {
                float fCurTime = PhantomUtil.PhantomGetTimeMS();

                if( m_pSlotCounterLoop != null )
                {
                    m_pSlotCounterLoop.Stop();
                }

                if (m_bDoingFreeSpins )
                {
                    if (pSprite_FreeSpinMusicController != null && pSprite_FreeSpinCounterController != null)
                    {
                        FadeOutFreeSpinMusicCounter(500.0f);

                        // The free-spin stinger starts 250 after now, and only when the stinger
                        // controller has no actions pending, so repeated stops do not stack it.
                        if (pSample_FreeSpinsStinger != null && pSprite_FreeSpinStingerController != null && pSprite_FreeSpinStingerController.ActionsComplete())
                        {
                            pSprite_FreeSpinStingerController.QueuePlaySound(fCurTime + 250.0f, pSample_FreeSpinsStinger, false);
                        }
                    }
                }
                else
                {
                    if (pSprite_BaseCountersController != null)
                    {
                        PhantomSample pSample = GetCelebrationSample(iCurrentCelebrationLevel);
                        PhantomSample pStinger = GetCelebrationStinger(iCurrentCelebrationLevel);
                        if (pSample != null)
                        {
                            // The bang-up sample is faded out over 150 unless trailing audio is
                            // allowed and the win meter has stopped adjusting; in that case it
                            // plays out.
                            if (!playTrailingAudioForBangups || m_Accumulator_winAmount.IsAdjusting())
                            {
                                pSprite_Timer.ClearActionsQueue();
                                pSprite_Timer.QueueFadeOutSound(fCurTime, 150.0f, pSample, false);
                            }
                        }

                        // The stinger plays only when the countup was cut short, meaning the
                        // counters controller is still busy from PlayPayingOutSound, and no
                        // earlier stinger is still running. Its dummy action then holds the
                        // stingers controller for the stinger's length.
                        if (pSprite_BaseStingersController != null && !pSprite_BaseCountersController.ActionsComplete() && pSprite_BaseStingersController.ActionsComplete() && pStinger != null)
                        {
                            pSprite_Timer.QueuePlaySound(fCurTime, pStinger);
                            pSprite_BaseStingersController.QueueDummyAction(fCurTime, pStinger.GetSampleLength());
                        }
                    }
                }
            }
        }

        protected bool bIsGonnaBigWin = false;
        
        /// <summary>
        /// Builds the award sprite for celebrationLevel from the composition and resets the
        /// particle-loop controller, animating flag and delay for iCurrentCelebrationLevel. The
        /// later SetMidPosition call sets the final placement.
        /// </summary>
        public virtual void AddMainParticleSystemWithAEComp(AnimatingAEComposition pAEComp, int celebrationLevel)
        {
            pMainAreaAward_Sprite[celebrationLevel] = new PhantomSprite();

            pMainAreaAward_Sprite[celebrationLevel].CreateFromAnimatingAEComposition(pAEComp);


            pMainAreaAward_Sprite[celebrationLevel].SetMidPosition(0.5f, 0.5f);

            pSprite_ParticleLoopController[iCurrentCelebrationLevel] = new PhantomSprite();

            bIsParticleSystemAnimating[iCurrentCelebrationLevel] = false;
            fParticleSystemDelayDuration[iCurrentCelebrationLevel] = 0f;

            pMainAreaAward_Sprite[celebrationLevel].SetMidPosition(0.5f, 0.485f);
        }

        /// <summary>
        /// pSample_CoinsNGems is always replaced, by a new empty sample when the coin-and-gem
        /// argument is null. pSample_Coins keeps its old value when its argument is null.
        /// </summary>
        public virtual void AddBigWinSamples(PhantomSample pSample_LRH_BigWin, PhantomSample pSample_BW_CoinsGems, PhantomSample pSample_BW_Coins)
        {
            pSample_CoinsNGems = new PhantomSample();
            if(pSample_BW_CoinsGems != null)
            {
                pSample_CoinsNGems = pSample_BW_CoinsGems;
            }

            if(pSample_BW_Coins != null)
            {
                pSample_Coins = pSample_BW_Coins;
            }
        }

        public override void DrawMainAreaCelebrations()
        {
            base.DrawMainAreaCelebrations();
        }

        public virtual void SetBigWinBooleans(bool bGonnaBW)
        {
            bIsGonnaBigWin = bGonnaBW;
        }

        /// <summary>
        /// Set through SetRedEnvelopeBooleans and read by GetCountupDuration, where true forces
        /// bang-up tier 8.
        /// </summary>
        bool bTriggeredRedEnvelope;
        public virtual void SetRedEnvelopeBooleans(bool bGonnaDoEnvelope)
        {
            bTriggeredRedEnvelope = bGonnaDoEnvelope;
        }

        public void SetBangups(PhantomSample[] pBangUps)
        {
            pSamples_Bangup = pBangUps;
        }

        /// <summary>
        /// Updating the sound dummy here is what fires the sounds queued by PlayCoinGemSound.
        /// </summary>
        protected override void UpdateMainAreaParticleSystems()
        {
            base.UpdateMainAreaParticleSystems();
            pSprite_SoundDummy.Update();
        }
    }
}
