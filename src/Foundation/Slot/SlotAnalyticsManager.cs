namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Numbering of the ids reported to slot analytics.
    /// </summary>
    public static class SlotAnalyticsManager
    {
        /// <summary>
        /// A jackpot won in free spins is reported as a bonus id of this offset plus the jackpot
        /// id, clear of the games' own bonus ids (all below 100).
        /// </summary>
        public const int FREE_SPIN_JACKPOT_OFFSET = 100;
    }
}
