/*
 * Subclasses the shared celebrations class only to expose its protected countup duration, payout
 * threshold and pre-pay offset to outside callers, and to let them make the next countup instant.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.ReelRichesFortuneAge
{
    public class ReelRichesFortuneAgeCelebrations : HydraBladeSlotCelebrationsHD
    {
        public ReelRichesFortuneAgeCelebrations(bool bShowingCash, bool countupFreeSpinsInstantly)
            : base(bShowingCash, countupFreeSpinsInstantly)
        { }

        public float GetBaseClassCountupDuration(long betAmount, long totalWinAmount)
        {
            return GetCountupDuration(betAmount, totalWinAmount);
        }

        public int GetBaseClassPayoutThreshold(long betAmount, long winAmount)
        {
            return GetPayoutThreshold(betAmount, winAmount);
        }

        public long GetPrePayOffset()
        {
            return lPrePayOffset;
        }

        /// <summary>
        /// Takes effect on the next countup only; the base class reads the flag.
        /// </summary>
        public void SkipNextCountup()
        {
            bShouldNextCountupBeInstant = true;
            iBangupIndex = 0; // force re-checking of bangup vector after skip
        }
    }
}
