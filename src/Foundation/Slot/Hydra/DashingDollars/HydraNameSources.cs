namespace RENNOTIA.Foundation.Slot.Hydra.DashingDollars
{
    /// <summary>
    /// Sizes the slot games share: BANGUP_SIZE bangup samples, the A and B wins and wins 1 to 16
    /// (the asset map fills slots 0 to 17).
    /// </summary>
    public interface IPhantomSlotGameSRC
    {
        public static class Names
        {
            public const int BANGUP_SIZE = 18;
        }
    }

    /// <summary>
    /// Jackpot phase ids of the pick'em: the jackpot prize types of the dollar pick'em, -13 Mini
    /// to -10 Grand, which the media controller looks the jackpot music up with.
    /// </summary>
    public interface IPhantomPickemGameSRC
    {
        public static class Names
        {
            public static class Jackpot
            {
                public const int PHASE_ID_MINI = -13;
                public const int PHASE_ID_MINOR = -12;
                public const int PHASE_ID_MAJOR = -11;
                public const int PHASE_ID_GRAND = -10;
            }
        }
    }

    /// <summary>
    /// Names of the shared win sounds: "WIN_A", "WIN_B", and "WIN_" followed by 1 to 16.
    /// </summary>
    public static class HydraSlotGameHydra
    {
        public static class Names
        {
            public static class Samples
            {
                public const string _WIN_A = "WIN_A";
                public const string _WIN_B = "WIN_B";
                public const string _WIN_ = "WIN_";
            }
        }
    }
}
