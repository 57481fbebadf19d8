namespace RENNOTIA.Foundation.Slot.Hydra.HotShotBlazingSevensProgressiveVideoCashWheel
{
    using UnityEngine;

    /// <summary>
    /// This is the simplest celebrations class. This one is meant for games with special
    /// big / mid / small win presentation.
    /// </summary>
    public class HotShotBlazingSevensProgressiveVideoCashWheelCelebrations : HydraSlotCelebrations
    {
        /// <summary>
        /// Passes the cash-display flag straight to the base celebrations.
        /// </summary>
        public HotShotBlazingSevensProgressiveVideoCashWheelCelebrations(bool bShowingCash) : base(bShowingCash)
        {
            
        }

        /// <summary>
        /// Exposes the protected count-up duration so other code can time a tally with the same
        /// rule the payout uses.
        /// </summary>
        public float GetCountupDurationForTally(long betAmount, long TotalWinAmount )
        {
            return this.GetCountupDuration(betAmount, TotalWinAmount);
        }

        /// <summary>
        /// Called in response to SlotPaidOut event
        /// </summary>
        /// <param name="gameType"></param>
        /// <param name="credits"></param>
        /// <param name="betAmount"></param>
        /// <param name="denom"></param>
        /// <param name="bDreamWorld"></param>
        protected override void HandleSlotPaidOut(int gameType, long credits, long betAmount, SlotMachineDenominations denom, bool bDreamWorld, bool bDoingFreeSpins, bool bPaidForSpin)
        {
            // The celebration level comes from the full credits, but the accumulator below only
            // gets the part beyond lPrePayOffset.
            iCurrentCelebrationLevel = GetPayoutThreshold(betAmount, credits);
            float fStartTime = PhantomUtil.PhantomGetTimeMS();
            // Both the amount and its count-up duration use the credits left after lPrePayOffset,
            // so an amount already shown is not counted twice.
            AddToAccumulator(credits - lPrePayOffset, GetCountupDuration(betAmount, credits - lPrePayOffset), fStartTime);

            // Celebration visuals are optional, but the paying-out sound below plays either way.
            if (GetShowCelebrations())
            {
                HandleMainAreaCelebrations();
                HandleWinMeterCelebrations();
            }

            PlayPayingOutSound(bDoingFreeSpins);
        }

        /// <summary>
        /// A zero duration makes the accumulator take the whole amount at once, with no count-up.
        /// </summary>
        public void AddCreditsInstantly( long credAmount )
        {
            AddToAccumulator( credAmount, 0, HydraTime.Time );
        }
    }
}
