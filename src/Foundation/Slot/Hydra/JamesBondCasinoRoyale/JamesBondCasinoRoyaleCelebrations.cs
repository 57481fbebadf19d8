/*
 * Runs one game's win celebrations. The win-to-bet ratio decides the big-win countup length and
 * sounds. For the current celebration level, it scales in a tally frame and starts the particle
 * and award animations, and it tears them down when the win meter stops. The Add methods store
 * sprites and samples that the overrides later use without null checks. GetCountupDuration sets
 * two flags that the sample, stinger and stop methods read later, so those results depend on that
 * call having run for the current win. SetMinorMajorCelebration records two flags and passes them
 * on to the asset map.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.JamesBondCasinoRoyale
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false), Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false), Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class JamesBondCasinoRoyaleCelebrations : HydraSlotCelebrations
    {
        private JamesBondCasinoRoyaleAssetMap _assetMap_Game;

        private PhantomSprite _sprite_BigWinMovie;
        private PhantomSprite _sprite_BigWinBox;
        private PhantomSprite _sprite_BigWinAmbiantParticles;
        private PhantomSprite _sprite_MinorMajorParticles;

        private PhantomSprite _sprite_TallyFrame;
        private PhantomSprite _sprite_TallyBG_Particles;

        private PhantomSprite _sprite_BG_Ambient;
        private PhantomSprite _sprite_InfotextParticle;

        private PhantomSprite _sprite_BigWinGoldText;
        private PhantomSprite _sprite_BigWinGoldParticles;

        private PhantomSample _sample_BIGWIN;
        private PhantomSample _sample_BIGWIN2;
        private PhantomSample _sample_BIGWIN_STINGER;

        /// <summary>
        /// GetCountupDuration clears both flags on every call and then sets at most one of them.
        /// Both are false until the first call.
        /// </summary>
        private bool _bUseBigWinTwoSample = false;
        private bool _bUseBigWinOneSample = false;

        /// <summary>
        /// Written by SetMinorMajorCelebration and exposed publicly. Nothing in this class reads
        /// them.
        /// </summary>
        public bool bDoingMinorCelebration = false;
        public bool bDoingMajorCelebration = false;

        public JamesBondCasinoRoyaleCelebrations(bool showingCash, JamesBondCasinoRoyaleAssetMap assetMap) : base(showingCash)
        {
            this._assetMap_Game = assetMap;
        }

        protected override void HandleMainAreaParticles()
        {
            // Queued actions take an absolute start time in milliseconds, so the current time is
            // the base and later steps add offsets to it.
            float delayTime = PhantomUtil.PhantomGetTimeMS();

            // Runs only when the current level has an award sprite. iCurrentCelebrationLevel
            // indexes the base class's award array.
            if (this.pMainAreaAward_Sprite[iCurrentCelebrationLevel] != null)
            {
                // Base-game ambient particles stop while a celebration shows.
                // StopWinMeterCelebrations restarts their animations.
                this._sprite_InfotextParticle.KillParticles();
                this._sprite_BG_Ambient.KillParticles();

                this.pSprite_CelebrationCountup.SetScale(1);

                // The frame grows from 0 to 1.33 over 400 ms. Everything after it is queued to
                // start once that growth finishes, at now + 400.
                this._sprite_TallyFrame.SetScale(0);
                this._sprite_TallyFrame.QueueScale(delayTime, this._sprite_TallyFrame.GetScale(), 1.33f, 400);
                delayTime = delayTime + 400;

                // Only level 2 adds the gold text (a 250 ms fade-in) and the gold particles.
                if (iCurrentCelebrationLevel == 2)
                {
                    this._sprite_BigWinGoldText.QueueFade(delayTime, 0, 1, 250);
                    this._sprite_BigWinGoldText.QueueStartAnimation(delayTime);

                    this._sprite_BigWinGoldParticles.QueueStartAnimation(delayTime);
                }

                this._sprite_MinorMajorParticles.QueueStartAnimation(delayTime);
                this.pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(delayTime);


                // The countup text was set to scale 1 above, and it fades in over 250 ms at the
                // same moment the award animation starts.
                this.pSprite_CelebrationCountup.QueueFade(delayTime, 0, 1, 250);

                this._sprite_TallyBG_Particles.QueueStartAnimation(delayTime);
            }
        }

        protected override void StopWinMeterCelebrations()
        {
            float delayTime = PhantomUtil.PhantomGetTimeMS();
            // Length in milliseconds of the box and movie fade-outs. The tally frame's shrink is
            // delayed until this fade ends.
            float delayTimeToUse = 250;

            // Walks the first ten award slots, skipping empty ones, and clears their queued
            // actions so nothing restarts after the stop.
            for (int i = 0; i < 10; ++i)
            {
                if (this.pMainAreaAward_Sprite[i] != null)
                {
                    this.pMainAreaAward_Sprite[i].ClearActionsQueue();
                    this.pMainAreaAward_Sprite[i].StopAnimation();
                }
            }

            this._sprite_MinorMajorParticles.ClearActionsQueue();
            this._sprite_MinorMajorParticles.KillParticles();

            this._sprite_BigWinAmbiantParticles.ClearActionsQueue();
            this._sprite_BigWinAmbiantParticles.KillParticles();

            this._sprite_BigWinBox.ClearActionsQueue();
            this._sprite_BigWinBox.QueueFade(delayTime, this._sprite_BigWinBox.GetFadeLevel(), 0, delayTimeToUse);

            this._sprite_BigWinMovie.ClearActionsQueue();
            this._sprite_BigWinMovie.QueueFade(delayTime, this._sprite_BigWinMovie.GetFadeLevel(), 0, delayTimeToUse);

            // Only for a big win (ratio of at least 15). The frame is snapped to full fade and
            // 1.33 scale, then shrinks to 0 over 400 ms after the 250 ms box fade. The countup
            // text fades out in 10 ms at that same point. Example: a stop at t = 1000 fades the
            // box by 1250 and shrinks the frame from 1250 to 1650.
            if (this._bUseBigWinTwoSample == true || this._bUseBigWinOneSample == true)
            {
                this._sprite_TallyFrame.ClearActionsQueue();
                this._sprite_TallyFrame.SetFadeLevel(1);

                this._sprite_TallyFrame.SetScale(1.33f);
                this._sprite_TallyFrame.QueueScale(delayTime + delayTimeToUse, this._sprite_TallyFrame.GetScale(), 0, 400);

                this.pSprite_CelebrationCountup.ClearActionsQueue();
                this.pSprite_CelebrationCountup.SetFadeLevel(1);
                this.pSprite_CelebrationCountup.QueueFade(delayTime + delayTimeToUse, 1, 0, 10);
            }

            this._sprite_TallyBG_Particles.ClearActionsQueue();
            this._sprite_TallyBG_Particles.KillParticles();

            this._sprite_BigWinGoldText.ClearActionsQueue();
            this._sprite_BigWinGoldText.SetFadeLevel(0);

            this._sprite_BigWinGoldParticles.ClearActionsQueue();
            this._sprite_BigWinGoldParticles.KillParticles();

            // Restarts the ambient animations that HandleMainAreaParticles stopped when the
            // celebration began.
            this._sprite_InfotextParticle.StartAnimation();
            this._sprite_BG_Ambient.StartAnimation();
        }

        public override void ResetWinAmount()
        {
            base.ResetWinAmount();

            float delayTime = PhantomUtil.PhantomGetTimeMS();

            // Fades the stinger out over 500 ms through the timer sprite's queue, and only if it
            // is still playing. A finished stinger is left alone.
            if (this._sample_BIGWIN_STINGER.IsPlaying() == true)
            {
                this.pSprite_Timer.QueueFadeOutSound(delayTime, 500, this._sample_BIGWIN_STINGER, false);
            }
        }

        /// <summary>
        /// This and the next three setters only store references. The overrides call these fields
        /// unguarded, so each setter must run before its assets are used.
        /// </summary>
        public void AddBigWinAssets(PhantomSprite sprite_BigWinMovie, PhantomSprite sprite_BigWin_Box, PhantomSprite sprite_BigWin_AmbiantParticles, PhantomSprite sprite_MinorMajorParticles)
        {
            this._sprite_BigWinMovie = sprite_BigWinMovie;
            this._sprite_BigWinBox = sprite_BigWin_Box;
            this._sprite_BigWinAmbiantParticles = sprite_BigWin_AmbiantParticles;
            this._sprite_MinorMajorParticles = sprite_MinorMajorParticles;
        }

        public void AddBigWinTallyAssets(PhantomSprite sprite_TallyFrame, PhantomSprite sprite_TallyBG_Particles, PhantomSprite sprite_BigWinGoldText, PhantomSprite sprite_BigWinGoldParticles)
        {
            this._sprite_TallyFrame  = sprite_TallyFrame;
            this._sprite_TallyBG_Particles = sprite_TallyBG_Particles;

            this._sprite_BigWinGoldText = sprite_BigWinGoldText;
            this._sprite_BigWinGoldParticles = sprite_BigWinGoldParticles;
        }

        public void AddBaseGameAmbiantParticles(PhantomSprite sprite_BG_Ambient, PhantomSprite sprite_InfotextParticle)
        {
            this._sprite_BG_Ambient = sprite_BG_Ambient;
            this._sprite_InfotextParticle = sprite_InfotextParticle;
        }

        public void AddBigWinBangupsAndStingers(PhantomSample sample_BIGWIN, PhantomSample sample_BIGWIN2, PhantomSample sample_BIGWIN_STINGER)
        {
            this._sample_BIGWIN = sample_BIGWIN;
            this._sample_BIGWIN2 = sample_BIGWIN2;
            this._sample_BIGWIN_STINGER = sample_BIGWIN_STINGER;
        }

        /// <summary>
        /// The second big-win sample takes priority over the first. With neither flag set, the base
        /// class chooses by level.
        /// </summary>
        protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
        {
            if (this._bUseBigWinTwoSample == true)
            {
                return this._sample_BIGWIN2;
            }

            if (this._bUseBigWinOneSample == true)
            {
                return this._sample_BIGWIN;
            }

            return base.GetCelebrationSample(iCelebrationLevel);
        }

        /// <summary>
        /// Both big-win tiers share the same stinger.
        /// </summary>
        protected override PhantomSample GetCelebrationStinger(int iCelebrationLevel)
        {
            if (this._bUseBigWinTwoSample == true || this._bUseBigWinOneSample == true)
            {
                return this._sample_BIGWIN_STINGER;
            }

            return base.GetCelebrationStinger(iCelebrationLevel);
        }

        protected override float GetCountupDuration(long betAmount, long totalWinAmount)
        {
            // Integer division truncates the ratio. With a bet of 100, a win of 1490 gives 14 and
            // falls to the base duration, while 1500 gives 15.
            long BigWinLevel =  totalWinAmount / (long)GetTotalBetAmount(); 

            // Cleared first so a previous big win does not carry its sounds or stop behaviour into
            // this one.
            this._bUseBigWinOneSample = false;
            this._bUseBigWinTwoSample = false;

            // Thresholds are checked from the highest down. At 30 times the bet or more, the
            // countup lasts 26960 ms with the second sample; from 15 up to 29 it lasts 13121 ms
            // with the first.
            if (BigWinLevel>= 30)
            {
                this._bUseBigWinTwoSample = true;
                return 26960;
            }

            if (BigWinLevel >= 15)
            {
                this._bUseBigWinOneSample = true;
                return 13121;
            }

            return base.GetCountupDuration(betAmount, totalWinAmount);
        }

           protected override void UpdateWinAmount()
        {
            if (this.pSprite_CelebrationCountup != null)
            {
                // Both text sprites show the same string, formatted from the accumulator's current
                // value. One formatting flag depends on whether the bet per line is at least 100.
                this.pSprite_CelebrationCountup.SetText(HydraUtil.GetFormattedNumberStringFromPennies(this.m_Accumulator_winAmount.GetCurrentValue(), true, (this.m_iBetPerLine >= 100L), true, 1, this.m_bShowWinAsCash));
            }
            if (this.pSprite_WinAmount != null)
            {
                this.pSprite_WinAmount.SetText(HydraUtil.GetFormattedNumberStringFromPennies(this.m_Accumulator_winAmount.GetCurrentValue(), true, (this.m_iBetPerLine >= 100L), true, 1, this.m_bShowWinAsCash));
            }
            // The sine scale is applied to the win amount only while bPulsing is set.
            if (this.pSinScaleMod != null && this.pSprite_WinAmount != null && this.bPulsing)
            {
                this.pSinScaleMod.Update(this.pSprite_WinAmount);
            }
        }

        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        protected override void UpdateMainAreaParticleSystems()
        {
            base.UpdateMainAreaParticleSystems();
        }

        /// <summary>
        /// Draws the texture and the exclamation sprite for each of the first ten levels, then the
        /// particle systems. The countup text is not drawn here; DrawCustomWinMeterFontLayer draws
        /// it, so the caller decides its layer.
        /// </summary>
        public override void DrawMainAreaCelebrations()
        {
            for (int i = 0; i < 10; ++i)
            {
                if (this.pSprite_MainAreaTexture[i] != null)
                {
                    this.pSprite_MainAreaTexture[i].Draw();
                }

                if (this.pWinTypeExclamation_Sprite[i] != null)
                {
                    this.pWinTypeExclamation_Sprite[i].Draw();
                }
            }

            this.DrawMainAreaParticleSystems();
        }

        public void DrawCustomWinMeterFontLayer()
        {
            if (this.pSprite_CelebrationCountup != null)
            {
                this.pSprite_CelebrationCountup.Draw();
            }
        }

        /// <summary>
        /// Stores both flags and has the asset map set up the matching big-win layers.
        /// </summary>
        public void SetMinorMajorCelebration(bool bDoingMinor, bool bDoingMajor)
        {
            this.bDoingMinorCelebration = bDoingMinor;
            this.bDoingMajorCelebration = bDoingMajor;

            this._assetMap_Game.SetupCelBigWinLayers(bDoingMinor, bDoingMajor);
        }
    }
}
