/*
 * Runs this slot's win celebrations on top of HydraSlotCelebrations: a layered big-win animation
 * with particle effects and sounds, a long schedule of repeating main-area animations with
 * coin-and-gem sounds, and the count-up audio. The setup methods that hand in compositions,
 * particle systems and samples must run before HandleMainAreaParticles or
 * StopWinMeterCelebrations, which use the big-win sprites and samples without null checks.
 * GetCountupDuration sets iBangupSampleIndex from the win's multiple of the line bet. That shared
 * index then picks the count-up sample, stinger and duration used by PlayPayingOutSound and
 * StopCreditCounterLoop.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FuDaoLe
{
    using Unity.IL2CPP.CompilerServices;
    using UnityEngine;

    /// <summary>
    /// The IL2CPP options drop generated null, array-bounds and divide-by-zero checks for this
    /// class, so the fixed array sizes and the setup order below are what keep its indexing valid.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.DivideByZeroChecks, false)]
    internal class FuDaoLeCelebrations : HydraSlotCelebrations
    {
        protected PhantomSample[] pSamples_Bangup = new PhantomSample[9];
        protected PhantomSample pSample_BigWin;
        protected PhantomSample pSample_CoinsNGems;
        protected PhantomSprite pSprite_BigWinAwarded = new PhantomSprite();
        protected PhantomSprite pSprite_BigWinExplosionEFX = new PhantomSprite();
        /// <summary>
        /// Carries no graphics: PlayCoinGemSound queues sound plays on it, and
        /// UpdateMainAreaParticleSystems updates it so those plays can come due.
        /// </summary>
        protected PhantomSprite pSprite_SoundDummy = new PhantomSprite();
        /// <summary>
        /// Three sprites each; AddBigWinAssetsForFuDaoLe reads its input arrays by these lengths,
        /// so callers must pass at least three cords compositions and three firework systems.
        /// </summary>
        protected PhantomSprite[] pSprites_BigWinCords = new PhantomSprite[3];
        protected PhantomSprite[] pSprites_BWFireWorksParticlesEFX = new PhantomSprite[3];
        /// <summary>
        /// Milliseconds, added to PhantomGetTimeMS time, between queuing the big-win intro and the
        /// first queued main-area animation.
        /// </summary>
        protected float iBigWinAnimDelay;
        /// <summary>
        /// True only while base.HandleSlotEvent handles a FINISHED_PAYOUT event; HandleSlotEvent
        /// lowers it again right after.
        /// </summary>
        private bool bStopCreditWasCalledByFinishedPayout;
        protected bool bIsGonnaBigWin;

        public FuDaoLeCelebrations(bool showingCash) : base(showingCash)
        {
            this.iBigWinAnimDelay = 7065f;
        }

        /// <summary>
        /// Builds the big-win sprite stack in order: a sprite per firework system, placed into
        /// layer 0x13 of the matching cords composition; the explosion sprite; a sprite per cords
        /// composition, made after that replacement; then the cords sprites go into layers 0 to 2
        /// and the explosion into layer 4 of the awarded composition. That composition is wrapped
        /// last, so the awarded sprite is the single big-win sprite this class draws.
        /// </summary>
        public virtual void AddBigWinAssetsForFuDaoLe(AnimatingAEComposition[] pAEComps_BWCords, PhantomParticleSystem[] pPartSys_BWFireWorks, PhantomParticleSystem pPartSys_BWExplosion, AnimatingAEComposition pAEComp_BWAwarded)
        {
            for (int i = 0; i < this.pSprites_BWFireWorksParticlesEFX.Length; i++)
            {
                this.pSprites_BWFireWorksParticlesEFX[i] = new PhantomSprite();
                this.pSprites_BWFireWorksParticlesEFX[i].CreateFromParticleSystem(pPartSys_BWFireWorks[i]);
            }
            pAEComps_BWCords[0].ReplaceLayerWithPhantomSprite(0x13, this.pSprites_BWFireWorksParticlesEFX[0], false);
            pAEComps_BWCords[1].ReplaceLayerWithPhantomSprite(0x13, this.pSprites_BWFireWorksParticlesEFX[1], false);
            pAEComps_BWCords[2].ReplaceLayerWithPhantomSprite(0x13, this.pSprites_BWFireWorksParticlesEFX[2], false);
            this.pSprite_BigWinExplosionEFX = new PhantomSprite();
            this.pSprite_BigWinExplosionEFX.CreateFromParticleSystem(pPartSys_BWExplosion);
            for (int j = 0; j < this.pSprites_BigWinCords.Length; j++)
            {
                this.pSprites_BigWinCords[j] = new PhantomSprite();
                this.pSprites_BigWinCords[j].CreateFromAnimatingAEComposition(pAEComps_BWCords[j]);
            }
            pAEComp_BWAwarded.ReplaceLayerWithPhantomSprite(0, this.pSprites_BigWinCords[0], false);
            pAEComp_BWAwarded.ReplaceLayerWithPhantomSprite(1, this.pSprites_BigWinCords[1], false);
            pAEComp_BWAwarded.ReplaceLayerWithPhantomSprite(2, this.pSprites_BigWinCords[2], false);
            pAEComp_BWAwarded.ReplaceLayerWithPhantomSprite(4, this.pSprite_BigWinExplosionEFX, false);
            this.pSprite_BigWinAwarded.CreateFromAnimatingAEComposition(pAEComp_BWAwarded);
            this.pSprite_BigWinAwarded.SetMidPosition(0.5f, 0.5f);
        }

        /// <summary>
        /// Stores the caller's samples. HandleMainAreaParticles plays the big-win one and
        /// PlayCoinGemSound queues the coin-and-gem one. StopWinMeterCelebrations touches both, so
        /// both must be set before a celebration starts.
        /// </summary>
        public virtual void AddBigWinSamples(PhantomSample pSample_LRH_BigWin, PhantomSample pSample_BW_CoinsGems)
        {
            this.pSample_BigWin = new PhantomSample();
            this.pSample_CoinsNGems = new PhantomSample();
            this.pSample_BigWin = pSample_LRH_BigWin;
            this.pSample_CoinsNGems = pSample_BW_CoinsGems;
        }

        /// <summary>
        /// Wraps the composition as the award sprite for one level; HandleMainAreaParticles queues
        /// nothing while the entry for iCurrentCelebrationLevel is null.
        /// </summary>
        public virtual void AddMainParticleSystemWithAEComp(AnimatingAEComposition pAEComp, int celebrationLevel)
        {
            this.pMainAreaAward_Sprite[celebrationLevel] = new PhantomSprite(pAEComp);
            this.pMainAreaAward_Sprite[celebrationLevel].SetMidPosition(0.5f, 0.5f);
            this.pSprite_ParticleLoopController[this.iCurrentCelebrationLevel] = new PhantomSprite();
            this.bIsParticleSystemAnimating[this.iCurrentCelebrationLevel] = false;
            this.fParticleSystemDelayDuration[this.iCurrentCelebrationLevel] = 0f;
            this.pMainAreaAward_Sprite[celebrationLevel].SetMidPosition(0.5f, 0.485f);
        }

        /// <summary>
        /// Ignores the level and returns the count-up sample at iBangupSampleIndex, so
        /// GetCountupDuration must run first for the current win; returns null when the array or
        /// that entry is missing.
        /// </summary>
        protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
        {
            if ((this.pSamples_BaseCounters != null) && (this.pSamples_BaseCounters[this.iBangupSampleIndex] != null))
            {
                return this.pSamples_BaseCounters[this.iBangupSampleIndex];
            }
            return null;
        }

        /// <summary>
        /// Uses the same index, so the stinger always pairs with the chosen count-up sample.
        /// </summary>
        protected override PhantomSample GetCelebrationStinger(int iCelebrationLevel)
        {
            if ((this.pSamples_BaseStingers != null) && (this.pSamples_BaseStingers[this.iBangupSampleIndex] != null))
            {
                return this.pSamples_BaseStingers[this.iBangupSampleIndex];
            }
            return null;
        }

        /// <summary>
        /// Chooses the count-up tier. The win over the line bet uses integer division, so 1,230
        /// over 50 gives 24. That multiple is checked against iWinAmounts from the highest index
        /// down, and the first threshold it strictly exceeds wins. With thresholds {0, 5, 20, 50},
        /// 24 fails 50 and beats 20, giving index 2; exactly 20 gives index 1; 0 gives 0.
        /// fCountupDurations needs at least as many entries as iWinAmounts.
        /// </summary>
        protected override float GetCountupDuration(long betAmount, long totalWinAmount)
        {
            long winMultiple = totalWinAmount / this.GetBetPerLine();
            this.iBangupSampleIndex = 0;
            for (int i = this.iWinAmounts.Length - 1; i >= 0; i--)
            {
                if (winMultiple > this.iWinAmounts[i])
                {
                    this.iBangupSampleIndex = i;
                    break;
                }
            }
            if (this.iBangupSampleIndex <= 0)
            {
                this.iBangupSampleIndex = 0;
            }
            else if (this.iBangupSampleIndex > (this.iWinAmounts.Length - 1))
            {
                this.iBangupSampleIndex = this.iWinAmounts.Length - 1;
            }
            return this.fCountupDurations[this.iBangupSampleIndex];
        }

        /// <summary>
        /// Acts only when the current level has an award sprite. The firework, cords, explosion and
        /// awarded sprites each get a fade toward full level and an animation start at the current
        /// time, and the big-win sample plays at once. The repeating schedule begins
        /// iBigWinAnimDelay later.
        /// </summary>
        protected override void HandleMainAreaParticles()
        {
            float currentMS = PhantomUtil.PhantomGetTimeMS();
            if (this.pMainAreaAward_Sprite[this.iCurrentCelebrationLevel] != null)
            {
                int index = 0;
                while (index < this.pSprites_BWFireWorksParticlesEFX.Length)
                {
                    this.pSprites_BWFireWorksParticlesEFX[index].QueueFade(currentMS, this.pSprites_BWFireWorksParticlesEFX[index].GetFadeLevel(), 1f, 10f);
                    this.pSprites_BWFireWorksParticlesEFX[index].QueueStartAnimation(currentMS);
                    index++;
                }
                index = 0;
                while (index < this.pSprites_BigWinCords.Length)
                {
                    this.pSprites_BigWinCords[index].QueueFade(currentMS, this.pSprites_BigWinCords[index].GetFadeLevel(), 1f, 10f);
                    this.pSprites_BigWinCords[index].QueueStartAnimation(currentMS);
                    index++;
                }
                this.pSprite_BigWinExplosionEFX.QueueFade(currentMS, this.pSprite_BigWinExplosionEFX.GetFadeLevel(), 1f, 10f);
                this.pSprite_BigWinExplosionEFX.QueueStartAnimation(currentMS);
                this.pSprite_BigWinAwarded.QueueFade(currentMS, this.pSprite_BigWinAwarded.GetFadeLevel(), 1f, 10f);
                this.pSprite_BigWinAwarded.QueueStartAnimation(currentMS);
                this.pSample_BigWin.Play();
                currentMS += this.iBigWinAnimDelay;
                index = 0;
                // Queues 200 cycles of three starts, at 0, 2,000 and 4,000 ms into each 9,000 ms
                // cycle, each with a coin-and-gem sound outside free spins. With the 7,065 ms
                // delay, the last start lands 1,802,065 ms ahead (7,065 + 199 × 9,000 + 4,000).
                // StopWinMeterCelebrations clears these queues.
                while (index < 200)
                {
                    this.pMainAreaAward_Sprite[this.iCurrentCelebrationLevel].QueueStartAnimation(currentMS);
                    if (!this.m_bDoingFreeSpins)
                    {
                        this.PlayCoinGemSound(currentMS, this.iCurrentCelebrationLevel);
                    }
                    currentMS += 2000f;
                    this.pMainAreaAward_Sprite[this.iCurrentCelebrationLevel].QueueStartAnimation(currentMS);
                    if (!this.m_bDoingFreeSpins)
                    {
                        this.PlayCoinGemSound(currentMS, this.iCurrentCelebrationLevel);
                    }
                    currentMS += 2000f;
                    this.pMainAreaAward_Sprite[this.iCurrentCelebrationLevel].QueueStartAnimation(currentMS);
                    if (!this.m_bDoingFreeSpins)
                    {
                        this.PlayCoinGemSound(currentMS, this.iCurrentCelebrationLevel);
                    }
                    currentMS += 5000f;
                    index++;
                }
            }
        }

        public override void DrawMainAreaCelebrations()
        {
            base.DrawMainAreaCelebrations();
            this.pSprite_BigWinAwarded.Draw();
        }

        protected override void InitVariables()
        {
            base.InitVariables();
        }

        protected virtual void PlayCoinGemSound(float fTime, int iCelebrationLVL)
        {
            if (iCelebrationLVL <= 2)
            {
                this.pSprite_SoundDummy.QueuePlaySound(fTime, this.pSample_CoinsNGems);
            }
            else
            {
                this.pSprite_SoundDummy.QueuePlaySound(fTime, this.pSample_CoinsNGems);
            }
        }

        /// <summary>
        /// Starts count-up audio on one of three paths, tested through the parameter, which hides
        /// the field of the same name. In free spins it adjusts the counter and free-spin music,
        /// with the volume truncated to an int. Levels with a counter loop start m_pSlotCounterLoop
        /// only when both it and the loop sample exist. Otherwise the tier's count-up sample is
        /// queued now on pSprite_Timer.
        /// </summary>
        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            float currentMS = PhantomUtil.PhantomGetTimeMS();
            if (m_bDoingFreeSpins)
            {
                this.FadeInFreeSpinMusicCounter(50f);
                this.FadeOutFreeSpinMusic(500f, (int) this.GetFreeSpinMusicVolumeDuringCountup());
            }
            else if (this.IsCounterLoop(this.iCurrentCelebrationLevel))
            {
                PhantomSample counterLoop = this.GetCounterLoop(this.iCurrentCelebrationLevel);
                PhantomSample stinger = this.GetStinger(this.iCurrentCelebrationLevel);
                if ((this.m_pSlotCounterLoop != null) && (counterLoop != null))
                {
                    this.m_pSlotCounterLoop.Start(counterLoop, stinger, this.GetCounterLoopBeatTime(this.iCurrentCelebrationLevel));
                }
            }
            else
            {
                PhantomSample celebrationSample = this.GetCelebrationSample(this.iCurrentCelebrationLevel);
                if (celebrationSample != null)
                {
                    this.pSprite_Timer.QueuePlaySound(currentMS, celebrationSample);
                    // The counters controller, and any stinger controller, is emptied and then
                    // given a dummy action as long as the tier's count-up. StopCreditCounterLoop
                    // checks whether that controller's actions are complete when deciding on the
                    // stinger.
                    if (this.pSprite_BaseCountersController != null)
                    {
                        this.pSprite_BaseCountersController.ClearActionsQueue();
                        if (this.pSprite_BaseStingersController != null)
                        {
                            this.pSprite_BaseStingersController.ClearActionsQueue();
                        }
                        this.pSprite_BaseCountersController.QueueDummyAction(currentMS, this.fCountupDurations[this.iBangupSampleIndex]);
                    }
                }
            }
        }

        public void SetBangups(PhantomSample[] pBangUps)
        {
            this.pSamples_Bangup = pBangUps;
        }

        public virtual void SetBigWinBooleans(bool bGonnaBW)
        {
            this.bIsGonnaBigWin = bGonnaBW;
        }

        /// <summary>
        /// Acts in free spins, or outside them only when not reached during FINISHED_PAYOUT
        /// handling. Any counter loop is stopped first. In free spins the counter music fades, and
        /// the free-spin stinger is queued 250 ms later only if its controller is idle, which keeps
        /// repeat calls from stacking it.
        /// </summary>
        public override void StopCreditCounterLoop()
        {
            if (this.m_bDoingFreeSpins || !this.bStopCreditWasCalledByFinishedPayout)
            {
                float currentMS = PhantomUtil.PhantomGetTimeMS();
                if (this.m_pSlotCounterLoop != null)
                {
                    this.m_pSlotCounterLoop.Stop();
                }
                if (this.m_bDoingFreeSpins)
                {
                    if ((this.pSprite_FreeSpinMusicController != null) && (this.pSprite_FreeSpinCounterController != null))
                    {
                        this.FadeOutFreeSpinMusicCounter(500f);
                        if (((this.pSample_FreeSpinsStinger != null) && (this.pSprite_FreeSpinStingerController != null)) && this.pSprite_FreeSpinStingerController.ActionsComplete())
                        {
                            this.pSprite_FreeSpinStingerController.QueuePlaySound(currentMS + 250f, this.pSample_FreeSpinsStinger, false);
                        }
                    }
                }
                else if (this.pSprite_BaseCountersController != null)
                {
                    PhantomSample celebrationSample = this.GetCelebrationSample(this.iCurrentCelebrationLevel);
                    PhantomSample celebrationStinger = this.GetCelebrationStinger(this.iCurrentCelebrationLevel);
                    if (celebrationSample != null)
                    {
                        // The count-up sample is cut with a 150 ms fade unless trailing bang-up
                        // audio is on and the win accumulator has stopped adjusting; only that
                        // pair lets it play out.
                        if (!this.playTrailingAudioForBangups || this.m_Accumulator_winAmount.IsAdjusting())
                        {
                            this.pSprite_Timer.ClearActionsQueue();
                            this.pSprite_Timer.QueueFadeOutSound(currentMS, 150f, celebrationSample, false);
                        }
                    }
                    // The stinger plays only while the count-up dummy action is still pending and
                    // the stinger controller is idle. The dummy action queued for the stinger's
                    // length then keeps later calls from playing it again meanwhile.
                    if (((this.pSprite_BaseStingersController != null) && !this.pSprite_BaseCountersController.ActionsComplete()) && (this.pSprite_BaseStingersController.ActionsComplete() && (celebrationStinger != null)))
                    {
                        this.pSprite_Timer.QueuePlaySound(currentMS, celebrationStinger);
                        this.pSprite_BaseStingersController.QueueDummyAction(currentMS, celebrationStinger.GetSampleLength());
                    }
                }
            }
        }

        /// <summary>
        /// Tears down what HandleMainAreaParticles scheduled. Award sprite queues for levels 0 to 9
        /// are cleared, so pMainAreaAward_Sprite needs at least ten entries. Big-win sprites have
        /// their queues cleared, which drops pending starts, and fade out over 250 ms; firework
        /// particles are also stopped and killed. Clearing the sound dummy's queue drops pending
        /// coin-and-gem plays, and a playing one is stopped. The base teardown runs last.
        /// </summary>
        protected override void StopWinMeterCelebrations()
        {
            float currentMS = PhantomUtil.PhantomGetTimeMS();
            for (int i = 0; i < 10; i++)
            {
                if (this.pMainAreaAward_Sprite[i] != null)
                {
                    this.pMainAreaAward_Sprite[i].ClearActionsQueue();
                }
            }
            int index = 0;
            while (index < this.pSprites_BWFireWorksParticlesEFX.Length)
            {
                this.pSprites_BWFireWorksParticlesEFX[index].ClearActionsQueue();
                this.pSprites_BWFireWorksParticlesEFX[index].QueueFade(currentMS, this.pSprites_BWFireWorksParticlesEFX[index].GetFadeLevel(), 0f, 250f);
                this.pSprites_BWFireWorksParticlesEFX[index].QueueStopAnimation(currentMS);
                this.pSprites_BWFireWorksParticlesEFX[index].QueueKillParticles(currentMS);
                index++;
            }
            index = 0;
            while (index < this.pSprites_BigWinCords.Length)
            {
                this.pSprites_BigWinCords[index].ClearActionsQueue();
                this.pSprites_BigWinCords[index].QueueFade(currentMS, this.pSprites_BigWinCords[index].GetFadeLevel(), 0f, 250f);
                index++;
            }
            this.pSprite_BigWinExplosionEFX.ClearActionsQueue();
            this.pSprite_BigWinExplosionEFX.QueueFade(currentMS, this.pSprite_BigWinExplosionEFX.GetFadeLevel(), 0f, 250f);
            this.pSprite_BigWinAwarded.ClearActionsQueue();
            this.pSprite_BigWinAwarded.QueueFade(currentMS, this.pSprite_BigWinAwarded.GetFadeLevel(), 0f, 250f);
            this.pSample_BigWin.SetFadeOut(250f);
            this.pSprite_SoundDummy.ClearActionsQueue();
            if (this.pSample_CoinsNGems.IsPlaying())
            {
                this.pSample_CoinsNGems.Stop();
            }
            base.StopWinMeterCelebrations();
        }

        /// <summary>
        /// The flag is raised only around base handling of FINISHED_PAYOUT and lowered afterwards,
        /// so outside that call it stays false.
        /// </summary>
        protected override void HandleSlotEvent(SlotEvent e)
        {
            SlotEventTypes eventType = e.eventType;
            if (eventType == SlotEventTypes.FINISHED_PAYOUT)
            {
                this.bStopCreditWasCalledByFinishedPayout = true;
            }
            base.HandleSlotEvent(e);
            this.bStopCreditWasCalledByFinishedPayout = false;
        }

        /// <summary>
        /// Also updates the sound dummy, so its queued coin-and-gem plays can fire, and the awarded
        /// big-win sprite.
        /// </summary>
        protected override void UpdateMainAreaParticleSystems()
        {
            base.UpdateMainAreaParticleSystems();
            this.pSprite_SoundDummy.Update();
            this.pSprite_BigWinAwarded.Update();
        }
    }
}
