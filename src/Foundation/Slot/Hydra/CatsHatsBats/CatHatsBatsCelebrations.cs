using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.CatsHatsBats
{
    /// <summary>
    /// Class to hold HydraSlot Celebrations
    /// A celebration is defined as a basic count up of credits resulting in something "tangible" like cash
    /// 
    /// For this game we'll show on a level by level basis similar to DaqElvis and also have input from Bagman to augment where
    /// needed
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class CatHatsBatsCelebrations : HydraSlotCelebrations
    {
        // Local variables
        protected int iBangupIndex = 0;                                             // Used to keep track of which BangUp sample we should loop
        /// <summary>
        /// Replaced by SetBigWinSample; GetCelebrationSample returns this when iBangupIndex is 16.
        /// </summary>
        protected PhantomSample pSample_BigWin = new PhantomSample();
        /// <summary>
        /// SetBangups replaces this array with the caller's array. Slot n-1 holds the sample for
        /// bangup index n.
        /// </summary>
        protected PhantomSample[] pSample_Bangups = new PhantomSample[15];          // Array holding all of the bangup samples

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="bShowingCash">Are we dealing with Cash or Credits</param>
        public CatHatsBatsCelebrations(bool bShowingCash) : base(bShowingCash)
        {
        }

        /// <summary>
        /// Utility function to determine if we're doing the credit counter loop or not
        /// </summary>
        /// <returns>boolean representing whether or not we should do the loop</returns>
        protected override bool IsCounterLoop(int celebrationLevel)
        {
            //False for CatsHatsBats unless we want a default for non-bangups
            return false;
        }

        /// <summary>
        /// Local function to initialize variables used by the celebration class
        /// </summary>
        protected override void InitVariables()
        {
            // Base setup runs first; this game adds no variables of its own.
            base.InitVariables();

            // Not initializing any of the variables here since we don't really need
            // to do any of our own init for this game
        }

        /// <summary>
        /// Local function to initialize threshold levels
        /// </summary>
        protected override void InitThresholdLevels()
        {
            // This game doesn't show to the the first threshold so max needs to be set to 20.

            // Set the major threshold
            fThresholds[1] = 20;

            // Setting the max level to an arbitrarily high number to insure we never hit the second level
            // in case something goes wrong with the scaling
            fThresholds[2] = 3e22f;
        }

        /// <summary>
        /// Function to return the payout level given bet and win amounts
        /// </summary>
        /// <returns>Return an int representing the game's defined payout level that corresponds to the win amount passed in</returns>
        public int GetPayoutLevel(long betAmount, long winAmount)
        {
            // Exposes the base threshold lookup publicly, using the thresholds set in
            // InitThresholdLevels.
            return base.GetPayoutThreshold(betAmount, winAmount);
        }

        /// <summary>
        /// Local function to return duration of the win countup
        /// Catsy has specific counter rollup logic and duration that's not presently building from
        /// the generic Celebrations Base class. This function overrides that logic so that
        /// we can command the custom celebration rollup duration.
        /// </summary>
        /// <param name="totalWinAmount">the total win amount in cents as returned by the server</param>
        protected override float GetCountupDuration(long betAmount, long totalWinAmount)
        {
            // Every branch of the switch below sets this, so the zero start value is never
            // returned.
            float newDuration = 0;
            // The ratio uses GetTotalBetAmount(), not the betAmount parameter. Float division does
            // not throw on a zero bet: a positive win over zero gives +Infinity, which lands in
            // index 16. Zero over zero gives NaN, which fails every comparison and falls to index
            // 1. Example: 500 won on a 100 bet gives 5.0, index 6, duration 6500.
            float multiplier = (float)totalWinAmount / GetTotalBetAmount();

            // Reset on every call. The chosen index also drives GetCelebrationSample and
            // PlayPayingOutSound, so this method must run before the sound is picked.
            iBangupIndex = 0;
            // Checked from the highest band down, so each win takes the first lower bound it meets
            // or passes. The bands are uneven: 6x falls in index 6, 8x in 7, 11x in 9, 13x in 10
            // and 15x in 11.
            if (multiplier >= 20.0f)
            {
                iBangupIndex = 16;
            }
            else if (multiplier >= 19f)
            {
                iBangupIndex = 15;
            }
            else if (multiplier >= 18f)
            {
                iBangupIndex = 14;
            }
            else if (multiplier >= 17f)
            {
                iBangupIndex = 13;
            }
            else if (multiplier >= 16f)
            {
                iBangupIndex = 12;
            }
            else if (multiplier >= 14f)
            {
                iBangupIndex = 11;
            }
            else if (multiplier >= 12f)
            {
                iBangupIndex = 10;
            }
            else if (multiplier >= 10f)
            {
                iBangupIndex = 9;
            } 
            else if (multiplier >= 9f)
            {
                iBangupIndex = 8;
            }
            else if (multiplier >= 7f)
            {
                iBangupIndex = 7;
            }
            else if (multiplier >= 5f)
            {
                iBangupIndex = 6;
            }
            else if (multiplier >= 4f)
            {
                iBangupIndex = 5;
            }
            else if (multiplier >= 3f)
            {
                iBangupIndex = 4;
            }
            else if (multiplier >= 2f)
            {
                iBangupIndex = 3;
            }
            else if (multiplier >= 1f)
            {
                iBangupIndex = 2;
            }
            else
            {
                // Anything under 1x, including a zero win, lands here.
                iBangupIndex = 1;
            }
            
            //Pick the bangup countup time based on the multiplier
            switch(iBangupIndex)
            {
                // Index 1 and any unlisted value share the shortest duration.
                case 1:
                default:
                    newDuration = 1275;
                    break;
                case 2:
                    newDuration = 2005;
                    break;
                case 3:
                    newDuration = 2495;
                    break;
                case 4:
                    newDuration = 3495;
                    break;
                case 5:
                    newDuration = 4504;
                    break;
                case 6:
                    newDuration = 6500;
                    break;
                case 7:
                    newDuration = 7114;
                    break;
                case 8:
                    newDuration = 7410;
                    break;
                case 9:
                    newDuration = 8501;
                    break;
                case 10:
                    newDuration = 10020;
                    break;
                case 11:
                    newDuration = 13036;
                    break;
                case 12:
                    newDuration = 15017;
                    break;
                case 13:
                    newDuration = 18733;
                    break;
                case 14:
                    newDuration = 20056;
                    break;
                case 15:
                    newDuration = 30007;
                    break;
                case 16:
                    // Index 16 (20x or more) has the longest count-up and is also the big-win case
                    // in the sound methods.
                    newDuration = 45343;
                    break;
            }

            return newDuration;
        }

        /// <summary>
        /// Local function to return the correct celebration sample based on the celebration level
        /// </summary>
        /// <returns>
        /// PhantomSample of the sample to play
        /// </returns>
        protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
        {
            // Index 16 is the big win and uses its own sample instead of the bangup array.
            if(iBangupIndex == 16)
            {
                return pSample_BigWin;
            }
            else
            {
                // The bangup index is 1-based and the array is 0-based, so index n reads slot n-1.
                // The celebration level parameter is not used; only iBangupIndex decides the
                // sample.
                if(iBangupIndex > 0 && pSample_Bangups[iBangupIndex - 1] != null)
                {
                    return pSample_Bangups[iBangupIndex - 1];
                }
                else
                {
                    // Callers get null when no sample was stored for this slot.
                    return null;
                }
            }
        }

        /// <summary>
        /// Public function to set and store the Bangup celebration samples from the asset map
        /// </summary>
        /// <param name="pBangUps">CatsHatsBats</param>
        public void SetBangups(PhantomSample[] pBangUps)
        {
            // Stores the caller's array itself, so later changes to that array show up here.
            pSample_Bangups = pBangUps;
        }

        /// <summary>
        /// Public function to set and store the Bigwin celebration sample from the asset map
        /// </summary>
        /// <param name="pBigWinSample">CatsHatsBats</param>
        public void SetBigWinSample(PhantomSample pBigWinSample)
        {
            // Replaces the default empty sample created at field initialisation.
            pSample_BigWin = pBigWinSample;
        }

        /// <summary>
        /// Local function to handle playing of the proper celebration sound
        /// </summary>
        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            //Play a counter count up sample for bangups < Big win, big win doesn't have a sample
            PhantomSample pSampleToPlay = GetCelebrationSample(iCurrentCelebrationLevel);

            // Play our samples here -- the level we're at will determine which one we play
            if (iCurrentCelebrationLevel < 1)
            {
                //If the bangup isn't big win, play the sample
                if (iBangupIndex != 16)
                {
                    // Below the first threshold, only non-big-win bangups play the count-up
                    // sample.
                    pSampleToPlay.Play();
                }
            }
            else
            {
                // At level 1 or higher the big-win sample plays, whatever the bangup index is.
                pSample_BigWin.Play();
            }
        }

        /// <summary>
        /// Override function to be able to stop the proper counter sample for bangups vs big win/normal
        /// </summary>
        public override void StopCreditCounterLoop()
        {
            //Stop the last count up sample if it's playing, iBangupIndex will be 0 when complete, so we want to check
            //for -1 vs 0
            base.StopCreditCounterLoop();

            // If the last level played the "count up" sample, we need to stop that sample 
            if (iBangupIndex > 0)
            {
                // Get the current sample
                PhantomSample pCurSample = GetCelebrationSample(iBangupIndex);

                // Stop the sample if it's playing, else do nothing
                if (pCurSample.IsPlaying())
                    pCurSample.Stop();
            }
        }
    }
}
