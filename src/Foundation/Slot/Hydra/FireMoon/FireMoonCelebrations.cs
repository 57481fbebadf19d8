/*
 * Runs the Fire Moon big win and super win celebrations on top of HydraSlotCelebrations, choosing
 * sprites, music, stingers and countup times by celebration level and by whether free spins are
 * active. The constructor builds every sprite once from the FireMoonAssetMap.
 * HandleMainAreaCelebrations starts the sprites, StopMainAreaCelebrations resets them, and
 * DrawMainAreaCelebrations updates and draws all of them each time it runs. Free-spin countup
 * durations live in a private copy that GetPayoutThreshold edits. AddToAccumulator stores the last
 * level 2 or higher rollup so that the win meter can replay it when _bShouldPlayWinmeter is set.
 */
using Helpers;
namespace RENNOTIA.Foundation.Slot.Hydra.FireMoon
{
    /// <summary>
    /// Fire Moon Celebrations.
    /// </summary>
    class FireMoonCelebrations : HydraSlotCelebrations
    {
        private FireMoonAssetMap _assetMap_FireMoon;

        /// <summary>
        /// Not drawn here; it only carries the queued fade-out of the free-spin rollup loop sound.
        /// </summary>
        private PhantomSprite _sprite_Sound = new PhantomSprite();

        /// <summary>
        /// The last rollup passed to AddToAccumulator at celebration level 2 or higher, replayed on
        /// the win meter. Both values stay zero until such a call.
        /// </summary>
        private long rollupCreditAmt;
        private float rollupDuration;

        /// <summary>
        /// A private copy of the asset map durations, so the free-spin edits in GetPayoutThreshold
        /// leave the base-game values unchanged.
        /// </summary>
        private float[] _fCountupDurations_FreeSpins;

        /// <summary>
        /// Set from outside this class. At level 2 outside free spins it selects TotalBonus_3 over
        /// Base_3. At level 2 in either mode it starts the win meter once, and it is then cleared.
        /// </summary>
        public bool _bShouldPlayWinmeter;

        private PhantomPoint _point_WorldMid;

        private PhantomSprite[] _sprites_WinAnimation;

        private PhantomSprite _sprite_BigWinIntro;
        private PhantomSprite _sprite_BigWinLoop;
        private PhantomSprite _sprite_SuperBigWin;
        private PhantomSprite _sprite_BigWin;
        private PhantomSprite _sprite_SuperWin;
        private PhantomSprite _sprite_BigWinCoinspray;
        private PhantomSprite _sprite_SuperBigWinCoinspray;
        private PhantomSprite _sprite_Winmeter;
        private PhantomSprite _sprite_SperWin_Font;

        private CreditAccumulator _CreditAccumulator_SuperWin;

        public FireMoonCelebrations(bool showingCash, FireMoonAssetMap assetMap_FireMoon) : base(showingCash)
        {
            _assetMap_FireMoon = assetMap_FireMoon;
            // Clone gives a separate array, so writes made in GetPayoutThreshold do not change the
            // asset map. InitPhantomSprites reads _assetMap_FireMoon, so the field has to be
            // assigned first.
            _fCountupDurations_FreeSpins = (float[])_assetMap_FireMoon.fCountupDurations.Clone();
            InitPhantomSprites();
        }

        #region INIT

        void InitPhantomSprites()
        {
            // Every celebration sprite is centred on coordinate mid point 0, the same point the
            // win meter uses.
            _point_WorldMid = _assetMap_FireMoon.Coords.GetMidPoint(0);

            _sprite_BigWinIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FireMoon.aeComp_Cel_BigWin_Intro_AECompData, _point_WorldMid);
            _sprite_BigWinLoop = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FireMoon.aeComp_Cel_BigWin_Loop_AECompData, _point_WorldMid);
            _sprite_SuperBigWin = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FireMoon.aeComp_Cel_Super_AECompData, _point_WorldMid);
            _sprite_BigWin = PhantomSpriteFactory.CreateParticleSprite(_assetMap_FireMoon.particle_BigWin, _point_WorldMid, 1.0f, true);
            _sprite_SuperWin = PhantomSpriteFactory.CreateParticleSprite(_assetMap_FireMoon.particle_Super, _point_WorldMid, 1.0f, true);
            _sprite_BigWinCoinspray = PhantomSpriteFactory.CreateParticleSprite(_assetMap_FireMoon.particle_BigWin_Coinspray, _point_WorldMid, 1.0f, true);
            _sprite_SuperBigWinCoinspray = PhantomSpriteFactory.CreateParticleSprite(_assetMap_FireMoon.particle_SuperBigWin_Coinspray, _point_WorldMid, 1.0f, true);

            PhantomRect rect = _assetMap_FireMoon.Coords.GetRect(FireMoonSlotEnums.COORDS_WinMeterFontRect);

            // The win meter text starts empty and fully faded, limited to the width of the
            // COORDS_WinMeterFontRect rect. The CreditAccumulator created below is bound to this
            // sprite.
            _sprite_SperWin_Font = new PhantomSprite();
            _sprite_SperWin_Font.CreateFromText(string.Empty, _assetMap_FireMoon._font_WinMeterFont);
            _sprite_SperWin_Font.SetMidPosition(rect.Center());
            _sprite_SperWin_Font.SetDrawWithinWidth(rect.w);
            _sprite_SperWin_Font.SetFadeLevel(0.0f);

            _CreditAccumulator_SuperWin = new CreditAccumulator(_sprite_SperWin_Font);
            _CreditAccumulator_SuperWin.SetUsesAbbreviatedMoneyString(true);

            _sprite_Winmeter = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FireMoon.aeComp_Cel_WinMeter_AECompData, _assetMap_FireMoon.Coords.GetMidPoint(0));
        }

        #endregion

        #region DRAW & UPDATE

        protected override void HandleMainAreaCelebrations()
        {
            base.HandleMainAreaCelebrations();

            // A single time base for every queued action below, so fades and starts scheduled in
            // one call line up.
            float currentTime = PhantomUtil.PhantomGetTimeMS();

            if (iCurrentCelebrationLevel == 1)
            {
                _sprite_BigWinIntro.SetFadeLevel(1.0f);
                _sprite_BigWinIntro.StartAnimation();

                if (!m_bDoingFreeSpins)
                {
                    _assetMap_FireMoon.sample_Base_2.Play();
                }
                else if (m_bDoingFreeSpins)
                {
                    // In free spins fs_loop fades out over 250 while Bonus_2 and the rollup loop
                    // play. The rollup loop is queued on the sound sprite to fade out 7241 after
                    // now, and StopMainAreaCelebrations fades fs_loop back in.
                    _assetMap_FireMoon.sample_fs_loop.SetFadeOut(250f);
                    _assetMap_FireMoon.sample_Bonus_2.Play();
                    _assetMap_FireMoon.sample_fs_rollup_loop.Play();
                    _sprite_Sound.QueueFadeOutSound(currentTime + 7241f, 250f, _assetMap_FireMoon.sample_fs_rollup_loop, false);
                }

                // The BigWin particle fade and the loop composition's fade and start are queued at
                // now plus the intro composition's animation duration, so the loop takes over as
                // the intro ends. The particle and the coin spray start animating at once.
                _sprite_BigWin.QueueFade(currentTime + _sprite_BigWinIntro.GetAnimatingComposition().GetAnimationDuration(), 0.0f, 1.0f, 0.0f);
                _sprite_BigWin.StartAnimation();
                _sprite_BigWinCoinspray.StartAnimation();

                _sprite_BigWinLoop.QueueFade(currentTime + _sprite_BigWinIntro.GetAnimatingComposition().GetAnimationDuration(), 0.0f, 1.0f, 0.0f);
                _sprite_BigWinLoop.QueueStartAnimation(currentTime + _sprite_BigWinIntro.GetAnimatingComposition().GetAnimationDuration());
            }
            else if (iCurrentCelebrationLevel == 2)
            {
                if (!m_bDoingFreeSpins)
                {
                    if (_bShouldPlayWinmeter)
                        _assetMap_FireMoon.sample_TotalBonus_3.Play();
                    else
                        _assetMap_FireMoon.sample_Base_3.Play();
                }
                else if (m_bDoingFreeSpins)
                {
                    _assetMap_FireMoon.sample_fs_loop.SetFadeOut(250f);
                    _assetMap_FireMoon.sample_Bonus_3.Play();
                    _assetMap_FireMoon.sample_fs_rollup_loop.Play();
                    // Level 2 in free spins follows the level 1 pattern, but with Bonus_3 and a
                    // delay of 6000 before the rollup loop fades out.
                    _sprite_Sound.QueueFadeOutSound(currentTime + 6000f, 250f, _assetMap_FireMoon.sample_fs_rollup_loop, false);
                }
                _sprite_SuperBigWin.SetFadeLevel(1.0f);
                _sprite_SuperBigWin.StartAnimation();
                _sprite_SuperWin.StartAnimation();
                _sprite_SuperBigWinCoinspray.StartAnimation();

                // The win meter fade, its text fade and a rerun of the stored rollup all start
                // now. Clearing the flag limits this to one level 2 celebration per time the flag
                // is set.
                if (_bShouldPlayWinmeter)
                {
                    _sprite_Winmeter.QueueFade(currentTime, 0.0f, 1.0f, 0.0f);
                    _sprite_Winmeter.QueueStartAnimation(currentTime);

                    _sprite_SperWin_Font.QueueFade(currentTime, 0.0f, 1.0f, 0.0f);

                    _CreditAccumulator_SuperWin.Add(rollupCreditAmt, rollupDuration, currentTime);

                    _bShouldPlayWinmeter = false;
                }
            }

        }

        protected override void StopMainAreaCelebrations()
        {
            base.StopMainAreaCelebrations();

            // Undoes the fs_loop fade-out started by a free-spin celebration.
            if (m_bDoingFreeSpins)
                _assetMap_FireMoon.sample_fs_loop.SetFadeIn(250f);

            _assetMap_FireMoon.sample_Base_2.Stop();
            _assetMap_FireMoon.sample_Base_3.Stop();
            _assetMap_FireMoon.sample_Bonus_2.Stop();
            _assetMap_FireMoon.sample_Bonus_3.Stop();
            _assetMap_FireMoon.sample_TotalBonus_3.Stop();

            _sprite_BigWinIntro.SetFadeLevel(0.0f);
            _sprite_BigWinIntro.StopAnimation();
            _sprite_BigWin.StopAnimation();
            _sprite_BigWinCoinspray.StopAnimation();

            // Clearing the queue keeps the fade and start queued by HandleMainAreaCelebrations
            // from firing after a celebration that ended before its intro finished.
            _sprite_BigWinLoop.ClearActionsQueue();
            _sprite_BigWinLoop.SetFadeLevel(0.0f);
            _sprite_BigWinLoop.StopAnimation();

            _sprite_SuperBigWin.SetFadeLevel(0.0f);
            _sprite_SuperBigWin.StopAnimation();
            _sprite_SuperWin.StopAnimation();
            _sprite_SuperBigWinCoinspray.StopAnimation();

            _sprite_Winmeter.SetFadeLevel(0.0f);
            _CreditAccumulator_SuperWin.Reset();
            _sprite_SperWin_Font.SetFadeLevel(0.0f);
        }

        public override void DrawMainAreaCelebrations()
        {
            base.DrawMainAreaCelebrations();

            //--UPDATE--//
            _sprite_BigWinCoinspray.Update();
            _sprite_BigWinIntro.Update();
            _sprite_BigWinLoop.Update();
            _sprite_SuperBigWinCoinspray.Update();
            _sprite_SuperBigWin.Update();
            _sprite_BigWin.Update();
            _sprite_Winmeter.Update();
            // The accumulator updates before the text sprite it writes into. The update order
            // matches the draw order below, and the draw order sets which sprite appears over
            // which.
            _CreditAccumulator_SuperWin.Update(SlotMachineDenominations.PENNY, true, 1);
            _sprite_SperWin_Font.Update();


            //--DRAW--//
            _sprite_BigWinCoinspray.Draw();
            _sprite_BigWinIntro.Draw();
            _sprite_BigWinLoop.Draw();
            _sprite_SuperBigWinCoinspray.Draw();
            _sprite_SuperBigWin.Draw();
            _sprite_BigWin.Draw();
            _sprite_Winmeter.Draw();
            _sprite_SperWin_Font.Draw();
        }

        #endregion

        #region SAMPLES

        protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
        {
            // Uses the current celebration level. In the base game any level above 0 loops b3_Loop
            // with trailing bangup audio off. Otherwise bangup looping is off, trailing audio is
            // on, and the base class picks the sample. Both settings are written on every call.
            if (iCurrentCelebrationLevel > 0 && !m_bDoingFreeSpins)
            {
                bDoesBangupLoop = true;
                SetPlayTrailingAudioForBangups(false);
                return _assetMap_FireMoon.sample_b3_Loop;
            }
            else
            {
                bDoesBangupLoop = false;
                SetPlayTrailingAudioForBangups(true);
                return base.GetCelebrationSample(iCelebrationLevel);
            }
        }

        protected override PhantomSample GetCelebrationStinger(int iCelebrationLevel)
        {
            // Outside free spins every level of 0 or above gets snap, so the next two branches
            // apply only in free spins: level 2 gets fs_rollup_snap and level 1 gets
            // Bonus_2_Stinger. Free-spin level 0 and negative levels fall through to the base
            // class.
            if (iCurrentCelebrationLevel >= 0 && !m_bDoingFreeSpins)
            {
                return _assetMap_FireMoon.sample_snap;
            }
            else if (iCurrentCelebrationLevel == 2 && m_bDoingFreeSpins)
            {
                return _assetMap_FireMoon.sample_fs_rollup_snap;
            }
            else if (iCurrentCelebrationLevel == 1 && m_bDoingFreeSpins)
            {
                return _assetMap_FireMoon.sample_Bonus_2_Stinger;
            }

            return base.GetCelebrationStinger(iCelebrationLevel);
        }

        #endregion

        #region COUNT UP

        /// <summary>
        /// Gets the countup duration.
        /// </summary>
        /// <param name="betAmount">Bet amount.</param>
        /// <param name="totalWinAmount">Total win amount.</param>
        /// <returns>Duration.</returns>
        protected override float GetCountupDuration(long betAmount, long totalWinAmount)
        {
            // Must run before the index is used. In free spins, GetPayoutThreshold also rewrites
            // the free-spin durations.
            int payoutThreshold = GetPayoutThreshold(betAmount, totalWinAmount);
            iBangupSampleIndex = GetBangupSampleIndex(betAmount, totalWinAmount);

            // Example: with 6 win amounts and a bangup index of 5, 5 / 6 * 3 = 2.5, which
            // truncates to 2; an index of 3 gives 1.5, so 1. The result stays within the array
            // only while iBangupSampleIndex is below iWinAmounts.Length.
            if (payoutThreshold >= 0 && !m_bDoingFreeSpins)
            {
                // Scale the bangup sample index, relative to all win amounts, onto the durations array.
                int fCountupArrIndex = (int)(((float)iBangupSampleIndex / iWinAmounts.Length) * (_assetMap_FireMoon.fCountupDurations.Length));
                return _assetMap_FireMoon.fCountupDurations[fCountupArrIndex];
            }
            else
            {
                // In free spins the payout threshold indexes the private copy directly;
                // GetPayoutThreshold has just updated that copy for thresholds 1 and 2.
                return _fCountupDurations_FreeSpins[payoutThreshold];
            }
        }

        protected override int GetPayoutThreshold(long betAmount, long winAmount)
        {
            int payoutThreshold = base.GetPayoutThreshold(betAmount, winAmount);

            if (m_bDoingFreeSpins)
            {
                // These writes go to the free-spin copy only; the base-game path keeps the
                // asset map durations.
                if (payoutThreshold == 2)
                {
                    _fCountupDurations_FreeSpins[2] = 15700f;
                }
                if (payoutThreshold == 1)
                {
                    _fCountupDurations_FreeSpins[1] = 10623f;
                }
            }

            return payoutThreshold;
        }

        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            base.PlayPayingOutSound(m_bDoingFreeSpins);



            // Uses the parameter, which hides the field of the same name. In free spins level 0
            // plays the rollup loop, and levels 1 and 2 both play fs_rollup_snap. The base game
            // plays snap at every level, after whatever the base class plays.
            if (m_bDoingFreeSpins)
            {
                if (iCurrentCelebrationLevel == 0)
                {
                    _assetMap_FireMoon.sample_fs_rollup_loop.Play();
                }
                if (iCurrentCelebrationLevel == 1)
                {
                    _assetMap_FireMoon.sample_fs_rollup_snap.Play();
                }
                if (iCurrentCelebrationLevel == 2)
                {
                    _assetMap_FireMoon.sample_fs_rollup_snap.Play();
                }
            }
            else
            {
                _assetMap_FireMoon.sample_snap.Play();
            }
        }

        #endregion

        public override void SetMainAreaParticleSystemToLoopWithDelay(int iCelebLevel, bool bDoesLoop, float fDelayDuration, PhantomSample sample = null)
        {
            base.SetMainAreaParticleSystemToLoopWithDelay(iCelebLevel, bDoesLoop, fDelayDuration, sample);
        }

        protected override void AddToAccumulator(long credits, float fDuration, float fStartTime)
        {
            base.AddToAccumulator(credits, fDuration, fStartTime);

            // Only rollups at level 2 or above are stored, for the win meter rerun in
            // HandleMainAreaCelebrations; lower levels leave the stored values unchanged.
            if (iCurrentCelebrationLevel >= 2)
            {
                rollupDuration = fDuration;
                rollupCreditAmt = credits;
            }
        }
    }
}
