#region Using Declarations

using System.Linq;
using Unity.IL2CPP.CompilerServices;

#endregion

#pragma warning disable 168

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonSpin
{
    /// <summary>
    /// Handles the win celebrations, including the bangups when coming out of free spins.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class DragonSpinsCelebrations : HydraSlotCelebrations
    {
        #region Member Vars
        /// <summary>
        /// The samples used for the trans out from free spins bangups 
        /// </summary>
        private PhantomSample[] _samples_TransOutFS_Bangups = null;

        /// <summary>
        /// The free spin transition stinger played when exiting the bonus.
        /// </summary>
        private PhantomSample _sample_TransOutFS_Stinger = null;

        /// <summary>
        /// So we know which sample length to query and to dictate what stinger/sfx is played after it's complete
        /// </summary>
        private int _iCurrentTallySFXPlayed = 0;

        /// <summary>
        /// Stores if the current count up is going from Free Games to Base Game
        /// </summary>
        private bool _bComingOutOfFreeSpins = false;

        /// <summary>
        /// Constructor 
        /// </summary>
        public DragonSpinsCelebrations(bool bShowingCash)
            : base(bShowingCash)
        {
        }

        /// <summary>
        /// Returns the countup duration based off if the count up was from free games or not
        /// </summary>
        protected override float GetCountupDuration(long betAmount, long totalWinAmount)
        {
            if (!_bComingOutOfFreeSpins)
                return base.GetCountupDuration(betAmount, totalWinAmount);

            // These durations index with the same tally value as the bangup samples, so each
            // duration matches its sample. Valid indices are 0 to 2.
            float[] faCountUpDurationIIC =
            {
                9384f,
                31879f,
                28124f
            };

            return faCountUpDurationIIC[_iCurrentTallySFXPlayed];

        }

        /// <summary>
        /// Returns the bangup sample based off if it was from free games or not
        /// </summary>
        protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
        {
            if (!_bComingOutOfFreeSpins)
                return base.GetCelebrationSample(iCelebrationLevel);

            return _samples_TransOutFS_Bangups[_iCurrentTallySFXPlayed];
        }

        /// <summary>
        /// Returns what stinger should be played out of free games 
        /// </summary>
        protected override PhantomSample GetCelebrationStinger(int iCelebrationLevel)
        {
            if (!_bComingOutOfFreeSpins)
                return base.GetCelebrationStinger(iCelebrationLevel);

            // Returning the stinger also ends the free spins mode, so later celebrations use the
            // base samples again. The stinger is fetched once per exit.
            _bComingOutOfFreeSpins = false;
            return _sample_TransOutFS_Stinger;
        }

        public override void StopCreditCounterLoop()
        {
            // The bangup is set to loop again before the flag can be cleared by
            // GetCelebrationStinger below.
            if (_bComingOutOfFreeSpins)
                SetDoesBangupLoop(true);

            float fTime = PhantomUtil.PhantomGetTimeMS();

            if (m_pSlotCounterLoop != null)
            {
                m_pSlotCounterLoop.Stop();
            }

            if (m_bDoingFreeSpins)
            {
                if (pSprite_FreeSpinMusicController != null && pSprite_FreeSpinCounterController != null)
                {
                    FadeOutFreeSpinMusicCounter(500);
                    FadeInFreeSpinMusic(500);

                    //play free spin stinger if it's there
                    if (pSample_FreeSpinsStinger != null && pSprite_FreeSpinStingerController != null &&
                        pSprite_FreeSpinStingerController.ActionsComplete())
                    {
                        pSprite_FreeSpinStingerController.QueuePlaySound(fTime + 250, pSample_FreeSpinsStinger, false);
                    }
                }
            }
            else if (pSprite_BaseCountersController != null)
            {
                PhantomSample sample_Current = GetCelebrationSample(iCurrentCelebrationLevel);
                // GetCelebrationStinger clears the free spins flag as a side effect, so it must be
                // called after GetCelebrationSample has picked the free spins bangup.
                PhantomSample sample_CurrentStinger = GetCelebrationStinger(iCurrentCelebrationLevel);

                if (sample_Current != null && !playTrailingAudioForBangups)
                {
                    if (m_Accumulator_winAmount.IsAdjusting() && fCurrentCountUpDuration > 0)
                        pSprite_Timer.QueueFadeOutSound(fTime, fBangupFadeOutDuration, sample_Current, false);
                }

                if (ShouldPlayStinger && !HasStingerPlayed && pSprite_BaseStingersController != null &&
                    sample_CurrentStinger != null &&
                    pSprite_BaseStingersController.ActionsComplete() && !sample_CurrentStinger.IsPlaying())
                {
                    // The bangup is cut off so the stinger does not overlap it. The stinger
                    // controller then stays busy for the stinger's length to stop it replaying.
                    pSprite_Timer.QueueStopSound(fTime, sample_Current);
                    pSprite_Timer.QueuePlaySound(fTime, sample_CurrentStinger);
                    pSprite_BaseStingersController.QueueDummyAction(fTime, sample_CurrentStinger.GetSampleLength());

                    HasStingerPlayed = true;
                }
            }
        }
        protected override void HandleMainAreaParticles()
        {
            //Triggers the particles for the main area lines
            float fCurrentTime = HydraTime.Time;

            if (pMainAreaAward_Sprite[iCurrentCelebrationLevel] != null)
            {
                // Stop, kill and restart reset the particle effect, so a repeat at the same level
                // starts fresh.
                pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStopAnimation(fCurrentTime);
                pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueKillParticles(fCurrentTime);
                pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(fCurrentTime);

                if (pSprite_ParticleLoopController[iCurrentCelebrationLevel] != null)
                {
                    pSprite_ParticleLoopController[iCurrentCelebrationLevel].QueueDummyAction(fCurrentTime,
                        fParticleSystemDelayDuration[iCurrentCelebrationLevel]);

                    if (pSample_ParticleLoopSamples[iCurrentCelebrationLevel] != null)
                        pSample_ParticleLoopSamples[iCurrentCelebrationLevel].Play();
                }

                bIsParticleSystemAnimating[iCurrentCelebrationLevel] = true;
            }

            if (pWinTypeExclamation_Sprite[iCurrentCelebrationLevel] != null)
            {
                pWinTypeExclamation_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(fCurrentTime);
            }

        }


        /// <summary>
        /// Sets the variables for transitioning out of the bonus game bangups
        /// </summary>
        public void SetTransOutBangupVariables(int iCurrentTallySFXPlayed, bool bComingOutOfFreeSpins)
        {
            // Looping is turned off for the tally. The index chooses both the sample and the
            // duration and must be within the bangup array and the three duration entries.
            SetDoesBangupLoop(false);
            _iCurrentTallySFXPlayed = iCurrentTallySFXPlayed;
            _bComingOutOfFreeSpins = bComingOutOfFreeSpins;
        }

        /// <summary>
        /// Sets the bangup samples for coming out of Free Spins
        /// </summary>
        public void SetTransOutOfFreeSpinsBangUps(PhantomSample[] sample_TransOutFS_Bangups, PhantomSample sample_TransOutFS_Stinger)
        {
            _samples_TransOutFS_Bangups = sample_TransOutFS_Bangups;
            _sample_TransOutFS_Stinger = sample_TransOutFS_Stinger;
        }

        #endregion
    }
}
