namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Numbers the Hydra games share.
    /// </summary>
    public static class HydraConstants
    {
        /// <summary>
        /// Reels of a standard Hydra reel set.
        /// </summary>
        public const int HYDRA_NUM_SLOT_REELS = 5;

        /// <summary>
        /// From this bet per line (in pennies, one dollar) amounts show whole dollars.
        /// </summary>
        public const long HAS_DOLLAR_BET = 100;

        public const int WHOLE_DOLLARS_DEC_PLCS = 0;
        public const int CENTS_DEC_PLCS = 2;

        /// <summary>
        /// How long (ms) the first reel is taken to spin when a game needs it before the reels start.
        /// </summary>
        public const float ASSUMED_FIRST_REEL_SPIN_TIME_MS = 1000f;
    }
}
