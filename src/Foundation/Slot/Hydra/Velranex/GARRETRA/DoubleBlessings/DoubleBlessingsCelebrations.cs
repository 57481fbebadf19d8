/*
 * Extends HydraSlotCelebrations for this game: GetCountupDuration turns the win-to-total-bet
 * multiple into a bangup index and countup length, and that index then picks the sample played
 * while paying out and faded when the credit counter stops. At celebration level 2 and above a
 * coin spray, trails and blast start after a short intro, and a repeating HydraTime timer replays
 * the trails and blast until StopCelebrations stops it. SetBigWinAssets must run before
 * DrawMainAreaCelebrations, because the three big-win sprites are only created there. During free
 * spins the free game music is faded to volume 0 when a celebration starts and back to 100 when
 * celebrations stop.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.DoubleBlessings
{
    public class DoubleBlessingsCelebrations : HydraSlotCelebrations
    {
        #region Member Variables
        DoubleBlessingsAssetMap _assetMap_Game;

        PhantomPoint point_CenterScreen;

        /// <summary>
        /// 1-based bangup index chosen by GetCountupDuration; 0 means none has been chosen yet, and
        /// entry index-1 of samples_Bangups is its sample.
        /// </summary>
        protected int					iBangupIndex;
        
        /// <summary>
        /// Starts at 100, is passed to HydraTime.StartTimer and replaced by the ID it returns, so
        /// StopCelebrations stops the timer that was actually started.
        /// </summary>
        int iBigwinTimerBlastID;
        protected PhantomSample sample_BigWin;
        /// <summary>
        /// Allocated with 18 slots to match the 18 bangup indices, but SetBangups replaces the
        /// whole array.
        /// </summary>
        protected PhantomSample[]		samples_Bangups;

        PhantomSprite sprite_BigWin_Trails;
        PhantomSprite sprite_BigWin_Blast;
        PhantomSprite sprite_BigWin_CoinSpray;

        PhantomSprite sprite_FreeGameMusic;
        PhantomSample sample_FreeGameMusic;

        /// <summary>
        /// Period of the repeating trail/blast timer, set from PlayBigWinGemsCelebrations.
        /// </summary>
        float fRepeatDuration;
        /// <summary>
        /// Delay before the big-win effects start; SetBigWinAssets sets it to 500.
        /// </summary>
        float fIntroDuration;
        #endregion

        /// <summary>
        /// The big-win sprites are not created here; SetBigWinAssets has to be called before they
        /// are drawn or used.
        /// </summary>
        public DoubleBlessingsCelebrations(bool showingCash) : base(showingCash)
        {
            InitDeclareVariable();
            SetPlayTrailingAudioForBangups(true);
        }

        private void InitDeclareVariable()
        {
            point_CenterScreen = new PhantomPoint(0.5f, 0.5f);

            sample_BigWin = new PhantomSample();
            samples_Bangups = new PhantomSample[18];

            sprite_FreeGameMusic = new PhantomSprite();
            sample_FreeGameMusic = new PhantomSample();

            iBangupIndex = 0;
            iBigwinTimerBlastID = 100;
        }

        /// <summary>
        /// Only entries 1 and 2 of fThresholds are set here, to 25 and 40; the others are left as
        /// they are.
        /// </summary>
        protected override void InitThresholdLevels()
        {
            fThresholds[1] = 25;
            fThresholds[2] = 40;
        }

        protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
        {
            // iBangupIndex is only set by GetCountupDuration; until it has run there is no sample.
            if (iBangupIndex > 0 && samples_Bangups[iBangupIndex - 1] != null)
            {
                // Example: index 5 returns samples_Bangups[4].
                return samples_Bangups[iBangupIndex - 1];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The multiple uses integer division, so it truncates: a total win of 1250 on a total bet
        /// of 100 gives 12, index 12 and 9730. The betAmount argument is not used;
        /// GetTotalBetAmount supplies the divisor.
        /// </summary>
        protected override float GetCountupDuration(long betAmount, long totalWinAmount)
        {
            float fDuration = 0;

            long WinMultiple = totalWinAmount / (long)GetTotalBetAmount();

            // Cleared first so no index from an earlier win survives into this calculation.
            iBangupIndex = 0;

            // Steps go by one up to 16, then jump to 18 and 20, so a multiple of 17 gets index 16
            // and 19 gets 17; any multiple below 2, including 0, gets index 1.
            if (WinMultiple >= 20)
                iBangupIndex = 18;
            else if (WinMultiple >= 18)
                iBangupIndex = 17;
            else if (WinMultiple >= 16)
                iBangupIndex = 16;
            else if (WinMultiple >= 15)
                iBangupIndex = 15;
            else if (WinMultiple >= 14)
                iBangupIndex = 14;
            else if (WinMultiple >= 13)
                iBangupIndex = 13;
            else if (WinMultiple >= 12)
                iBangupIndex = 12;
            else if (WinMultiple >= 11)
                iBangupIndex = 11;
            else if (WinMultiple >= 10)
                iBangupIndex = 10;
            else if (WinMultiple >= 9)
                iBangupIndex = 9;
            else if (WinMultiple >= 8)
                iBangupIndex = 8;
            else if (WinMultiple >= 7)
                iBangupIndex = 7;
            else if (WinMultiple >= 6)
                iBangupIndex = 6;
            else if (WinMultiple >= 5)
                iBangupIndex = 5;
            else if (WinMultiple >= 4)
                iBangupIndex = 4;
            else if (WinMultiple >= 3)
                iBangupIndex = 3;
            else if (WinMultiple >= 2)
                iBangupIndex = 2;
            else
                iBangupIndex = 1;

            // The ladder only yields indices 1 to 18 and each has a case, so fDuration is never
            // left at 0.
            switch (iBangupIndex)
            {
                case 1:
                    fDuration = 310f;
                    break;
                case 2:
                    fDuration = 770f;
                    break;
                case 3:
                    fDuration = 1030f;
                    break;
                case 4:
                    fDuration = 1880f;
                    break;
                case 5:
                    fDuration = 2300f;
                    break;
                case 6:
                    fDuration = 3340f;
                    break;
                case 7:
                    fDuration = 4290f;
                    break;
                case 8:
                    fDuration = 6280f;
                    break;
                case 9:
                    fDuration = 6625f;
                    break;
                case 10:
                    fDuration = 7130f;
                    break;
                case 11:
                    fDuration = 8350f;
                    break;
                case 12:
                    fDuration = 9730f;
                    break;
                case 13:
                    fDuration = 12920f;
                    break;
                case 14:
                    fDuration = 14800f;
                    break;
                case 15:
                    fDuration = 18248f;
                    break;
                case 16:
                    fDuration = 19800f;
                    break;
                case 17:
                    fDuration = 29800f;
                    break;
                case 18:
                    fDuration = 44800f;
                    break;
            }

            return fDuration;
        }

        /// <summary>
        /// Below celebration level 1 the bangup sample chosen by GetCountupDuration is played, if
        /// there is one; from level 1 up the single big-win sample plays instead.
        /// </summary>
        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            // trigger sfx to match the new award
            if (iCurrentCelebrationLevel < 1)
            {
                PhantomSample pSample = GetCelebrationSample(iCurrentCelebrationLevel);
                // Do not start trailing audio, only start sample when applicable
                if (pSample != null)
                {
                    pSample.Play();
                }
            }
            else
            {
                sample_BigWin.Play();
            }
        }

        /// <summary>
        /// sprite_FreeGameMusic is updated but not drawn: it only carries the queued sound actions
        /// for the free game music.
        /// </summary>
        public override void DrawMainAreaCelebrations()
        {
            base.DrawMainAreaCelebrations();

            sprite_BigWin_Trails.Update();
            sprite_BigWin_Trails.Draw();

            sprite_BigWin_Blast.Update();
            sprite_BigWin_Blast.Draw();

            sprite_BigWin_CoinSpray.Update();
            sprite_BigWin_CoinSpray.Draw();

            sprite_FreeGameMusic.Update();
        }

        /// <summary>
        /// Starts the exclamation sample for the current level only when those samples are enabled
        /// and one exists for that level.
        /// </summary>
        protected override void HandleMainAreaSamples()
        {
            if (WinTypeExclamationSamplesEnabled && (samples_WinTypeExclamation[iCurrentCelebrationLevel] != null))
            {
                samples_WinTypeExclamation[iCurrentCelebrationLevel].StartAnimating();
            }
        }

        /// <summary>
        /// Level 1 gets nothing beyond the base behaviour here; only level 2 and above start the
        /// gem effects and the timer.
        /// </summary>
        protected override void HandleMainAreaCelebrations()
        {
            base.HandleMainAreaCelebrations();

            if(m_bDoingFreeSpins)
            {
                // Ducks the free game music so the celebration can be heard; StopCelebrations
                // brings it back to 100.
                SetToVolumeFreeGameMusic(0);
            }

            // Big Win, play Gems CelebrationGUI
            if (iCurrentCelebrationLevel >= 1)
            {
                if (iCurrentCelebrationLevel >= 2)
                {
                    fRepeatDuration = PlayBigWinGemsCelebrations(fIntroDuration);
                    // The timer repeats every fRepeatDuration and calls StartTrailAnimation, which
                    // restarts the trails and blast while the coin spray keeps looping.
                    iBigwinTimerBlastID = HydraTime.StartTimer(fRepeatDuration, true, iBigwinTimerBlastID, StartTrailAnimation);
                }
            }
        }

        /// <summary>
        /// The bangup sample is faded only during free spins and once an index has been chosen.
        /// With trailing audio turned on in the constructor, the fade then happens only while the
        /// win accumulator is still adjusting, unless the flag is changed later.
        /// </summary>
        public override void StopCreditCounterLoop()
        {
            base.StopCreditCounterLoop();
            // stop bangups build and rolloff
            PhantomSample pSample = GetCelebrationSample(iCurrentCelebrationLevel);

            // Stop Accumulator Sounds
            if (m_bDoingFreeSpins && (iBangupIndex > 0))
            {
                if (!playTrailingAudioForBangups || m_Accumulator_winAmount.IsAdjusting())
                {
                    pSprite_Timer.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), fBangupFadeOutDuration, pSample, false);
                }
            }
        }

        protected override void StopWinMeterCelebrations()
        {
            base.StopWinMeterCelebrations();

            //If Particle Loop is on and then the win meter is shutting off, then stop the particle loop and fade the sound out
            if (pSprite_ParticleLoopController[iCurrentCelebrationLevel] != null && pSample_ParticleLoopSamples[iCurrentCelebrationLevel] != null)
            {
                // Fades the particle loop sound over 250 when both the loop controller and its
                // sample exist for the current level.
                pSample_ParticleLoopSamples[iCurrentCelebrationLevel].SetFadeOut(250);
            }
        }

        // stops all celebration effects
        public override void StopCelebrations()
        {
            // Win meter, main area, credit counter and samples are stopped first; the music
            // restore and the big-win teardown follow.
            StopWinMeterCelebrations();
            StopMainAreaCelebrations();
            StopCreditCounterLoop();
            StopMainAreaSamples();

            if(m_bDoingFreeSpins)
            {
                SetToVolumeFreeGameMusic(100);
            }

            if (iCurrentCelebrationLevel >= 2)
            {
                // Stopping the timer first keeps StartTrailAnimation from requeueing the trails
                // and blast after they are cleared below.
                HydraTime.StopTimer(iBigwinTimerBlastID, false);
                // stop blasts
                sprite_BigWin_Trails.ClearActionsQueue();
                sprite_BigWin_Trails.StopAnimation();
                sprite_BigWin_Trails.SetFadeLevel(0);

                sprite_BigWin_Blast.ClearActionsQueue();
                sprite_BigWin_Blast.StopAnimation();
                sprite_BigWin_Blast.SetFadeLevel(0);

                // this node is a loop
                _assetMap_Game.sample_CoinsLoop.SetFadeOut(500);

                // stop coin spray
                sprite_BigWin_CoinSpray.ClearActionsQueue();
                sprite_BigWin_CoinSpray.StopAnimation();
                sprite_BigWin_CoinSpray.SetFadeLevel(0);
            }
        }
        //--------------------------------
        // Execution
        //--------------------------------
        // adding events to the queue for sprites with celebrations
        private float PlayBigWinGemsCelebrations(float fDelay)
        {
            // adjust the time offset
            float fResult = (
                _assetMap_Game.particle_Blast.GetAssetDuration()) + fDelay;
            // Returns the blast particle's duration plus fDelay: with a blast of 2000 and the
            // intro of 500, all three effects start at now+500 and the timer repeats every 2500.
            float fNewTime = PhantomUtil.PhantomGetTimeMS();
            // adjust offset for coin sprays
            fNewTime += fDelay;
            // need to update coin spray sprite every Big win celebration
            sprite_BigWin_CoinSpray.ClearActionsQueue();
            // A zero-length fade from 0 to 1 makes the spray visible at once at its start time,
            // together with the looping coin sound.
            sprite_BigWin_CoinSpray.QueueFade(fNewTime, 0.0f, 1.0f, 0.0f);
            sprite_BigWin_CoinSpray.QueueStartAnimation(fNewTime);
            sprite_BigWin_CoinSpray.QueuePlaySound(fNewTime, _assetMap_Game.sample_CoinsLoop, true);

            // stop trail and blast before starting them
            sprite_BigWin_Trails.SetFadeLevel(0);
            // Stopped and faded to 0 first, so a new big win replays the trails and blast from a
            // hidden state instead of carrying on the previous run.
            sprite_BigWin_Trails.StopAnimation();
            sprite_BigWin_Blast.StopAnimation();
            sprite_BigWin_Blast.SetFadeLevel(0);

            //--------
            // trails
            sprite_BigWin_Trails.ClearActionsQueue();
            sprite_BigWin_Trails.QueueFade(fNewTime, 0, 1, 0);
            sprite_BigWin_Trails.QueueStartAnimation(fNewTime);
            //--------
            // blast
            sprite_BigWin_Blast.ClearActionsQueue();
            sprite_BigWin_Blast.QueueFade(fNewTime, 0, 1, 0);
            sprite_BigWin_Blast.QueueStartAnimation(fNewTime);

            return fResult;
        }

        private void StartTrailAnimation()
        {
            // Timer callback: restarts the trails and blast at the current time; the coin spray
            // and its loop sound are left running.
            float fNewTime = PhantomUtil.PhantomGetTimeMS();

            sprite_BigWin_Trails.SetFadeLevel(0);
            sprite_BigWin_Trails.StopAnimation();
            sprite_BigWin_Blast.StopAnimation();
            sprite_BigWin_Blast.SetFadeLevel(0);
            //--------
            // trails
            sprite_BigWin_Trails.ClearActionsQueue();
            sprite_BigWin_Trails.QueueFade(fNewTime, 0, 1, 0);
            sprite_BigWin_Trails.QueueStartAnimation(fNewTime);
            //--------
            // blast
            sprite_BigWin_Blast.ClearActionsQueue();
            sprite_BigWin_Blast.QueueFade(fNewTime, 0, 1, 0);
            sprite_BigWin_Blast.QueueStartAnimation(fNewTime);
        }

        private void StopMainAreaSamples()
        {
            if (WinTypeExclamationSamplesEnabled && (samples_WinTypeExclamation[iCurrentCelebrationLevel] != null))
            {
                // Fades the current level's exclamation sample over 500 under the same conditions
                // that HandleMainAreaSamples used to start it.
                samples_WinTypeExclamation[iCurrentCelebrationLevel].SetFadeOut(500);
            }
        }

        #region Public Functions
        public void SetBigWinAssets(DoubleBlessingsAssetMap assetMap_Game)
        {
            _assetMap_Game = assetMap_Game;

            // Resets the timing each time the assets are set: a 500 intro, and a repeat period
            // that stays 0 until the first level-2 celebration.
            fIntroDuration = 500;
            fRepeatDuration = 0;

            sprite_BigWin_Blast = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_Blast, point_CenterScreen, 0, true, true);
            sprite_BigWin_CoinSpray = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_CoinSpray, point_CenterScreen, 0, true, true);
            sprite_BigWin_Trails = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_BigWinTrails, point_CenterScreen, 0);
        }

        public void InitFreeGameMusic(PhantomSample sample_FGMusic)
        {
            sample_FreeGameMusic = sample_FGMusic;
        }

        public void SetToVolumeFreeGameMusic(int iVolume)
        {
            // Fades the looping music to iVolume over 500 from now; nothing is queued when no
            // music sample has been set.
            float fNewTime = PhantomUtil.PhantomGetTimeMS();

            // InitDeclareVariable creates a sample, so this check only skips when
            // InitFreeGameMusic was given null.
            if (sample_FreeGameMusic != null)
            {
                sprite_FreeGameMusic.QueueFadeInSound(fNewTime, 500, sample_FreeGameMusic, true, iVolume);
            }
        }

        public void StartFreeGameMusic(float fDelay)
        {
            float fNewTime = PhantomUtil.PhantomGetTimeMS();

            if (sample_FreeGameMusic != null)
            {
                // Starts the music looping fDelay after the current time.
                sprite_FreeGameMusic.QueuePlaySound(fNewTime + fDelay, sample_FreeGameMusic, true);
            }
        }

        public void StopFreeGameMusic(float fadeOutDuration)
        {
            float fNewTime = PhantomUtil.PhantomGetTimeMS();

            if (sample_FreeGameMusic != null)
            {
                // Fades the music out over fadeOutDuration starting now.
                sprite_FreeGameMusic.QueueFadeOutSound(fNewTime, fadeOutDuration, sample_FreeGameMusic, false);
            }
        }

        public void SetBigWinSample(PhantomSample _sample_BigWin)
        {
            sample_BigWin = _sample_BigWin;
        }

        public void SetBangups(PhantomSample[] _samples_BangUps)
        {
            // GetCountupDuration can choose any index from 1 to 18, and each is read as entry
            // index-1 of this array.
            samples_Bangups = _samples_BangUps;
        }
        #endregion
    }
}
