/*
 * Runs this game's win celebrations on top of HydraSlotCelebrations by adding two banner sprites
 * and a custom free-spin sound flow. A win is sorted into level 0 or 1 by how many times the bet
 * it pays, and level 1 fades in and pulses the "Big" and "Winner" banners until
 * StopMainAreaCelebrations fades them out. The two sprites only move and appear when the owner
 * calls Update and DrawMainAreaCelebrations each frame. StopCreditCounterLoop replaces the base
 * version with its own stop, crossfade and stinger logic. StopCountUpSounds and
 * AwardRemainingCredits call the base version directly instead of this override.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FiftiesSeriesDriveIn
{
    public class FiftiesSeriesDriveInCelebrations : HydraSlotCelebrations
    {
        private FiftiesSeriesDriveInAssetMap _assetMap_FiftiesSeriesDriveIn;
        private PhantomSprite _sprite_BigBanner;
        private PhantomSprite _sprite_WinnerBanner;
        private PhantomRect _rect_BigBanner;
        private PhantomRect _rect_WinnerBanner;

        /// <summary>
        /// The asset map must already have run InitializeAssets, because this reads its Coords and
        /// two banner textures; each banner is centred on its rect, COORDS_BW_Big (21) or
        /// COORDS_BW_Winner (22).
        /// </summary>
        public FiftiesSeriesDriveInCelebrations(bool bShowingCash, FiftiesSeriesDriveInAssetMap assetMap_FiftiesSeriesDriveIn)
            : base(bShowingCash)
        {
            // Sets the base free-spin music fade-out duration to 100 for this game.
            fFreeSpinsMusicFadeOutDuration = 100f;   //custom crossfade time

            _assetMap_FiftiesSeriesDriveIn = assetMap_FiftiesSeriesDriveIn;
            _rect_BigBanner = _assetMap_FiftiesSeriesDriveIn.Coords.GetRect(FiftiesSeriesDriveInSlotEnums.COORDS_BW_Big);
            _rect_WinnerBanner = _assetMap_FiftiesSeriesDriveIn.Coords.GetRect(FiftiesSeriesDriveInSlotEnums.COORDS_BW_Winner);
            _sprite_BigBanner = PhantomSpriteFactory.CreateTextureSprite(_assetMap_FiftiesSeriesDriveIn.texture_BigBanner, _rect_BigBanner.Center(), FiftiesSeriesDriveInSlotEnums.FLOAT0);
            _sprite_WinnerBanner = PhantomSpriteFactory.CreateTextureSprite(_assetMap_FiftiesSeriesDriveIn.texture_WinnerBanner, _rect_WinnerBanner.Center(), FiftiesSeriesDriveInSlotEnums.FLOAT0);
        }

        //custom override so background music stays at full volume during count up
        public override float GetFreeSpinMusicVolumeDuringCountup()
        {
            return 1f;
        }

        protected override void InitThresholdLevels()
        {
            base.InitThresholdLevels();
            // Only two levels are used: index 1 holds the 25-times-bet boundary that
            // GetPayoutThreshold compares against.
            fThresholds[0] = 0f;
            fThresholds[1] = 25f;
        }

        /// <summary>
        /// Level is 0 below 25 times the bet and 1 at or above it. With a bet of 100, a win of 2400
        /// gives 24, so level 0, and a win of 2500 gives 25, so level 1.
        /// </summary>
        protected override int GetPayoutThreshold(long betAmount, long winAmount)
        {
            int iLevel = 0;
            // The division is done in float, so a zero bet gives infinity or NaN rather than an
            // exception, and both fail the less-than test and give level 1.
            float fMultOfBet = ((float)winAmount) / ((float)betAmount);
            if (fMultOfBet < fThresholds[1])
            {
				iLevel = 0;
            }
            else
            {
				iLevel = 1;
            }
			
            return iLevel;
        }

        protected override void HandleMainAreaTextures()
        {
            base.HandleMainAreaTextures();

            // Only level 1 shows the banners: both fade to full from their current level and then
            // pulse between FLOAT0 and FLOAT1 from the same start time.
            if (iCurrentCelebrationLevel == 1)
            {
                float t = PhantomUtil.PhantomGetTimeMS();
                _sprite_BigBanner.QueueFadeFromCurrent(t, FiftiesSeriesDriveInSlotEnums.FLOAT1, FiftiesSeriesDriveInSlotEnums.FLOAT0);
                _sprite_BigBanner.SetPulseFade(t, FiftiesSeriesDriveInSlotEnums.FLOAT0, FiftiesSeriesDriveInSlotEnums.FLOAT1, 1000f, 500f, 500f);

                _sprite_WinnerBanner.QueueFadeFromCurrent(t, FiftiesSeriesDriveInSlotEnums.FLOAT1, FiftiesSeriesDriveInSlotEnums.FLOAT0);
                _sprite_WinnerBanner.SetPulseFade(t, FiftiesSeriesDriveInSlotEnums.FLOAT0, FiftiesSeriesDriveInSlotEnums.FLOAT1, 1000f, 500f, 500f);
            }
        }

        protected override void StopMainAreaCelebrations()
        {
            base.StopMainAreaCelebrations();

            // Both banners fade to zero and stop pulsing whatever the level was, so this is
            // harmless after a level 0 win.
            float t = PhantomUtil.PhantomGetTimeMS();
            _sprite_BigBanner.QueueFadeFromCurrent(t, FiftiesSeriesDriveInSlotEnums.FLOAT0, FiftiesSeriesDriveInSlotEnums.FLOAT0);
            _sprite_BigBanner.EndPulseFade(FiftiesSeriesDriveInSlotEnums.FLOAT0);

            _sprite_WinnerBanner.QueueFadeFromCurrent(t, FiftiesSeriesDriveInSlotEnums.FLOAT0, FiftiesSeriesDriveInSlotEnums.FLOAT0);
            _sprite_WinnerBanner.EndPulseFade(FiftiesSeriesDriveInSlotEnums.FLOAT0);
        }

        public override void Update()
        {
            base.Update();
            // The banner sprites hold queued fades, which only advance while this runs each frame.
            _sprite_BigBanner.Update();
            _sprite_WinnerBanner.Update();
        }

        public override void DrawMainAreaCelebrations()
        {
            base.DrawMainAreaCelebrations();
            _sprite_BigBanner.Draw();
            _sprite_WinnerBanner.Draw();
        }
        /// <summary>
        /// During free spins the free-spin paying-out sound is played in addition to, not instead
        /// of, the counter loop or celebration sample chosen below.
        /// </summary>
        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            if (m_bDoingFreeSpins)
            {
                PlayFreeSpinsPayingOutSound();
            }

            if (IsCounterLoop(iCurrentCelebrationLevel))
            {
                PlayCounterLoopAndSetStinger();
            }
            else
            {
                PlayCelebrationSample();
            }
        }

        /// <summary>
        /// Does not call the base version. It stops the counter loop, crossfades from the free-spin
        /// counter back to the free-spin music, and handles the exit sound and the one-time stinger
        /// for the current level.
        /// </summary>
        public override void StopCreditCounterLoop()
        {
            float t = PhantomUtil.PhantomGetTimeMS();

            if (m_pSlotCounterLoop != null)
            {
                m_pSlotCounterLoop.Stop();
            }

            if (m_bDoingFreeSpins)
            {
                if (pSprite_FreeSpinMusicController != null && pSprite_FreeSpinCounterController != null)
                {
                    // Both fades take 500 and start together; the free-spin stinger is queued 250
                    // after now, and only when its controller has finished every queued action.
                    FadeOutFreeSpinMusicCounter(500);
                    FadeInFreeSpinMusic(500);
                    if (pSample_FreeSpinsStinger != null && pSprite_FreeSpinStingerController != null && pSprite_FreeSpinStingerController.ActionsComplete())
                    {
                        pSprite_FreeSpinStingerController.QueuePlaySound(t + 250, pSample_FreeSpinsStinger, false);
                    }
                }
            }

            if (pSprite_BaseCountersController != null)
            {
                PhantomSample payExit = GetCelebrationSample(iCurrentCelebrationLevel);
                PhantomSample stinger = GetCelebrationStinger(iCurrentCelebrationLevel);

                // The exit sound fades out only when the count-up had a positive duration, and
                // either trailing audio is off or the win accumulator is still adjusting.
                if (payExit != null && (!playTrailingAudioForBangups || m_Accumulator_winAmount.IsAdjusting()))
                {
                    if (fCurrentCountUpDuration > 0)
                    {
                        pSprite_Timer.QueueFadeOutSound(t, fBangupFadeOutDuration, payExit, false);
                    }
                }

                // HasStingerPlayed limits the stinger to once. The dummy action lasting the sample
                // length goes on the same controller whose ActionsComplete check guards this
                // branch.
                if (ShouldPlayStinger && !HasStingerPlayed && pSprite_BaseStingersController != null && stinger != null && pSprite_BaseStingersController.ActionsComplete() && !stinger.IsPlaying())
                {
                    pSprite_Timer.QueuePlaySound(t, stinger);
                    pSprite_BaseStingersController.QueueDummyAction(t, stinger.GetSampleLength());
                    HasStingerPlayed = true;
                }
            }
        }

        public float GetTotalCountupDuration(long betAmount, long totalWinAmount)
        {
            // Exposes the base count-up duration for a bet and total win to callers outside the
            // class hierarchy.
            return base.GetCountupDuration(betAmount, totalWinAmount);
        }

        public void TriggerPlayPayingOutSound()
        {
            // Passes false, so the free-spin paying-out sound is never added on this path.
            PlayPayingOutSound(false);
        }

        public void StopCountUpSounds()
        {
            // Calls the base stop directly, so the crossfade and stinger logic of this class's
            // override is skipped.
            base.StopCreditCounterLoop();
        }

        public override long AwardRemainingCredits()
        {
            // The base stop runs before the remaining credits are awarded, again skipping this
            // class's override.
            base.StopCreditCounterLoop();
            return base.AwardRemainingCredits();
        }
    }
}
