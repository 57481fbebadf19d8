/*
 * Turns a win into a countup duration and a matching bangup sound. GetCountupDuration picks a tier
 * from 1 to 16 by how many bets-per-line the win is worth. It shifts that tier one step up or down
 * by the total bet against the max bet, clamps it to the available bangup samples and maps it to a
 * duration. GetCelebrationSample then reads the same tier. Ending free spins makes the next
 * countup instant and gives it no bangup sample.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlusDeluxe.FireIsland
{
    public class FireIslandCelebrations : HydraGPlusDeluxeFinalCelebrations
    {
        // Flag to make the next countup instant
        protected bool bShouldNextCountupBeInstant;

        //Constructor
        public FireIslandCelebrations(bool bShowingCash) : base(bShowingCash)
        { 
        }

        protected override void HandleFreeSpinsEnded(SlotEvent e)
        {
            base.HandleFreeSpinsEnded(e);

            bShouldNextCountupBeInstant = true;
        }

        // Do Countup
        protected override float GetCountupDuration(long betAmount, long totalWinAmount)
        {
            if (bShouldNextCountupBeInstant)
            {
                // A tier of -1 makes GetCelebrationSample return null for this countup.
                iBangupIndex = -1;
                bShouldNextCountupBeInstant = false;
                return 0.0f;
            }

            float fSpeedMultiplier = 0f;
            // Integer division gives the win in whole multiples of the bet per line; a win of 5000
            // at 50 per line gives 100. The bet per line must be non-zero, because long division
            // by zero throws.
            long linesBet = totalWinAmount / GetBetPerLine();

            //Set your bangups here
            iBangupIndex = 0;
            // Thresholds are strict, so 100 fails the 129 test, passes the 97 test and gets tier
            // 8; any value of 9 or less gets tier 1.
            if (linesBet > 10000000)
            {
                iBangupIndex = 16;
            }
            else if (linesBet > 800)
            {
                iBangupIndex = 15;
            }
            else if (linesBet > 520)
            {
                iBangupIndex = 14;
            }
            else if (linesBet > 281)
            {
                iBangupIndex = 13;
            }
            else if (linesBet > 241)
            {
                iBangupIndex = 12;
            }
            else if (linesBet > 201)
            {
                iBangupIndex = 11;
            }
            else if (linesBet > 161)
            {
                iBangupIndex = 10;
            }
            else if (linesBet > 129)
            {
                iBangupIndex = 9;
            }
            else if (linesBet > 97)
            {
                iBangupIndex = 8;
            }
            else if (linesBet > 65)
            {
                iBangupIndex = 7;
            }
            else if (linesBet > 41)
            {
                iBangupIndex = 6;
            }
            else if (linesBet > 33)
            {
                iBangupIndex = 5;
            }
            else if (linesBet > 25)
            {
                iBangupIndex = 4;
            }
            else if (linesBet > 17)
            {
                iBangupIndex = 3;
            }
            else if (linesBet > 9)
            {
                iBangupIndex = 2;
            }
            else
            {
                iBangupIndex = 1;
            }

            // A total bet above two thirds of the max bet raises the tier by one, and one below a
            // third lowers it. In the example above, a high bet turns tier 8 into 9.
            if (betAmount > GetTotalMaxBet() * (2.0f / 3.0f))
            {
                iBangupIndex += 1;
            }
            else if (betAmount < GetTotalMaxBet() * (1.0f / 3.0f))
            {
                iBangupIndex -= 1;
            }

            // The clamp keeps the tier a valid 1-based index into pSamples_Bangups. A tier-1 win
            // at a low bet drops to 0 and goes back to 1. A tier-16 win at a high bet (17) is cut
            // to the sample count.
            if (iBangupIndex <= 0)
            {
                iBangupIndex = 1;
            }
            else if (iBangupIndex > pSamples_Bangups.Length)
            {
                iBangupIndex = pSamples_Bangups.Length;
            }

            // Set the duration time based on the bangup
            switch (iBangupIndex)
            {
                // Tier 9 from the example returns 4074; the default case also catches any tier
                // outside 2 to 16.
                case 1:
                default:
                    fSpeedMultiplier = 100f;
                    break;
                case 2:
                    fSpeedMultiplier = 567f;
                    break;
                case 3:
                    fSpeedMultiplier = 754f;
                    break;
                case 4:
                    fSpeedMultiplier = 1126f;
                    break;
                case 5:
                    fSpeedMultiplier = 1500f;
                    break;
                case 6:
                    fSpeedMultiplier = 2123f;
                    break;
                case 7:
                    fSpeedMultiplier = 2492f;
                    break;
                case 8:
                    fSpeedMultiplier = 3244f;
                    break;
                case 9:
                    fSpeedMultiplier = 4074f;
                    break;
                case 10:
                    fSpeedMultiplier = 6037f;
                    break;
                case 11:
                    fSpeedMultiplier = 7441f;
                    break;
                case 12:
                    fSpeedMultiplier = 10838f;
                    break;
                case 13:
                    fSpeedMultiplier = 15483f;
                    break;
                case 14:
                    fSpeedMultiplier = 19741f;
                    break;
                case 15:
                    fSpeedMultiplier = 31562f;
                    break;
                case 16:
                    fSpeedMultiplier = 46562f;
                    break;
            }

            // With a celebration level above zero and fireworks off, the big-win duration replaces
            // the tier value, but iBangupIndex keeps the tier.
            if (iCurrentCelebrationLevel > 0 && !bFireworksEnabled)
            {
                fSpeedMultiplier = GetBigWinCountupDuration();
            }

            return fSpeedMultiplier;
        }

        //Get Celebration Sample
        protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
        {
            // Handle SoundBangups
            if ((iBangupIndex > 0) && (pSamples_Bangups[iBangupIndex - 1] != null))
            {
                // Tiers are 1-based, so tier n uses sample n-1. The result depends only on the
                // tier left by the latest GetCountupDuration call, not on iCelebrationLevel.
                return pSamples_Bangups[iBangupIndex - 1];
            }

            // Reached after an instant countup (tier -1) and when the tier's sample slot is null.
            return null;
        }

        public override void StopFreeSpinMusic(float fadeOutDuration)
        {
            // Each sample is stopped outright with Stop(), and only if it exists and is playing.
            if (pSample_FreeSpinsMusic != null && pSample_FreeSpinsMusic.IsPlaying(0))
            {
                pSample_FreeSpinsMusic.Stop();
            }

            // Stop the free spins counter
            if (pSample_FreeSpinsCounter != null && pSample_FreeSpinsCounter.IsPlaying())
            {
                pSample_FreeSpinsCounter.Stop();
            }
        }
    }
}
