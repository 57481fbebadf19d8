using UnityEngine;
using Unity.IL2CPP.CompilerServices;
using System.Linq;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Devilicious
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class DeviliciousSlotCelebrations : HydraSlotCelebrations
    {
        public DeviliciousSlotCelebrations(bool showingCash) : base(showingCash) {}

        protected override float GetCountupDuration(long betAmount, long totalWinAmount)
        {
            //need to do win/bet to get the value.
            long win = (totalWinAmount / betAmount);

            iBangupSampleIndex = 0;
            //total win amount* should be the full win here.
            //eg. assume 13000 total_win_amount.. that the win is $1.20, or 120
            for (int i = iWinAmounts.Length - 1; i >= 0; --i)
            {
                //if the total win is greater or equal to the win amount for our cel; use that celebration.
                if (win >= iWinAmounts[i])
                {
                    iBangupSampleIndex = i;
                    break;
                }
            }

            fCurrentCountUpDuration = fCountupDurations[iBangupSampleIndex];
            return fCurrentCountUpDuration;
        }

        protected float GetBonusCountupDuration(long betAmount, long totalWinAmount, float fMiniumTime)
        {
            //need to do win/bet to get the value.
            long win = (totalWinAmount / betAmount);

            iBangupSampleIndex = 0;
            //total win amount* should be the full win here.
            //eg. assume 13000 total_win_amount.. that the win is $1.20, or 120
            for (int i = iWinAmounts.Length - 1; i >= 0; --i)
            {
                // When the minimum time is longer than a tier's duration, the tier one step up is
                // used, never beyond the top tier.
                if (fMiniumTime > fCountupDurations[i])
                {
                    iBangupSampleIndex = Mathf.Min(i + 1, fCountupDurations.Length - 1);
                    break;
                }
                //if the total win is greater or equal to the win amount for our cel; use that celebration.
                else if (win >= iWinAmounts[i])
                {
                    iBangupSampleIndex = i;
                    break;
                }
            }

            fCurrentCountUpDuration = fCountupDurations[iBangupSampleIndex];
            return fCurrentCountUpDuration;
        }

        protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
        {
            //guard
            if (pSamples_BaseCounters != null && iBangupSampleIndex < pSamples_BaseCounters.Length)
                return pSamples_BaseCounters[iBangupSampleIndex];
            
            return null;
        }

        //this is a uniquely named method to pull the metameric win display
        public string GetFormatedAccumulatorValue()
        {
            long dollarAmount = m_Accumulator_winAmount.GetCurrentValue();
            // Wins of 1000000 or more are always shown with a dollar sign and one zero cent digit.
            bool isReallyBigWin = (dollarAmount >= 1000000);

            // display with dollar sign
            bool includeDollarSign = isReallyBigWin || GetBetPerLine() < 100;
            //support more zeroes
            int numZeroCents = isReallyBigWin ? 1 : 2;
            return HydraUtil.GetFormattedNumberStringFromPennies(dollarAmount, true, !includeDollarSign, includeDollarSign, numZeroCents, true);
        }

        public bool IsBigWin(long betAmount, long credits)
        {
            // It is called only for its side effect of setting iBangupSampleIndex; the duration is
            // discarded.
            GetCountupDuration(betAmount, credits - lPrePayOffset);
            // Only the top tier counts as a big win, and never during free spins.
            return !m_bDoingFreeSpins && iBangupSampleIndex == (iWinAmounts.Length - 1);
        }

        // Called from tap to skip
        public void PlayBonusPayoutSound(long betAmount, long winnings, float fDefaultTime)
        {
            GetBonusCountupDuration(betAmount, winnings - lPrePayOffset, fDefaultTime);

            // Cap @ Tier 2 CC
            if (iBangupSampleIndex == (iWinAmounts.Length - 1))
                iBangupSampleIndex = iBangupSampleIndex - 1;

            PhantomSample pSample = GetCelebrationSample(iCurrentCelebrationLevel);

            // The actions queue is cleared first so that a sound still queued from before cannot
            // overlap.
            pSprite_BaseCountersController.ClearActionsQueue();

            pSprite_BaseCountersController.QueuePlaySound(HydraTime.Time, pSample);
        }
        // Called on tap to skip
        public void StopBonusPayoutSound()
        {
            pSprite_BaseCountersController.ClearActionsQueue();

            PhantomSample pSample = GetCelebrationSample(iCurrentCelebrationLevel);
            PhantomSample pStinger = GetCelebrationStinger(iCurrentCelebrationLevel);

            pSprite_BaseCountersController.QueueStopSound(HydraTime.Time, pSample);
            pSprite_BaseCountersController.QueuePlaySound(HydraTime.Time, pStinger);
        }

        // Game State Handlers
        public void StartFreeSpinMusicWithDelay(float fTime)
        {
            // Hook for Pro-Controller to Override
            if ( pSample_FreeSpinsMusic != null && pSprite_FreeSpinMusicController != null ) {
                // Music already playing is not started again, which keeps it from stacking on
                // repeated calls.
                if ( !pSample_FreeSpinsMusic.IsPlaying(0) ) {
                    pSprite_FreeSpinMusicController.QueuePlaySound(fTime, pSample_FreeSpinsMusic, true);
                }
            }

            if ( pSample_FreeSpinsCounter != null ) {
                pSample_FreeSpinsCounter.Loop(0);
                // The counter sample loops silently; its volume is raised somewhere other than
                // this method.
                pSample_FreeSpinsCounter.SetVolume(0);
            }
        }
        public override void StopFreeSpinMusic(float fDelay)
        {
            // Hook for Pro-Controller to Override
            if ( pSample_FreeSpinsMusic != null && pSprite_FreeSpinMusicController != null ) {
                pSprite_FreeSpinMusicController.QueueFadeOutSound(HydraTime.Time, fDelay, pSample_FreeSpinsMusic, false);
            }

            if ( pSample_FreeSpinsCounter != null && pSample_FreeSpinsCounter.IsPlaying() ) {
                pSample_FreeSpinsCounter.Stop();
            }
        }


        /// <summary>
        /// Called when the win is paid out. `bDreamWorld` will be false for v1/v2/vI games
        /// </summary>
        protected override void HandleSlotPaidOut(int gameType, long credits, long betAmount, SlotMachineDenominations denom, bool bDreamWorld, bool bDoingFreeSpins, bool bPaidForSpin)
        {
            // only for nonzero wins
            if (credits - lPrePayOffset != 0)
            {
                if (IsBigWin(betAmount, credits))
                {
                    iCurrentCelebrationLevel = GetPayoutThreshold(betAmount, credits);

                    float expectedStartTime = PhantomUtil.PhantomGetTimeMS();

                    // The countup uses the win minus the prepaid part, and the offset is cleared
                    // after that so it is not subtracted twice.
                    AddToAccumulator(credits - lPrePayOffset, GetCountupDuration(betAmount, credits - lPrePayOffset), expectedStartTime);

                    lPrePayOffset = 0;

                    if (GetShowCelebrations())
                    {
                        HandleMainAreaCelebrations();
                        HandleWinMeterCelebrations();
                    }
                }
                else//only do nonbig win operations; assume the bigwin path will catch it.
                {
                    // Only the non-big-win path goes to the base, which keeps big wins from being
                    // accumulated twice.
                    base.HandleSlotPaidOut(gameType, credits, betAmount, denom, bDreamWorld, bDoingFreeSpins, bPaidForSpin);
                }
            }

        }
	}
}
