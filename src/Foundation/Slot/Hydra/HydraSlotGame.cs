namespace RENNOTIA.Foundation.Slot.Hydra
{
    /// <summary>
    /// Constants shared by the Hydra slot games: the celebration levels of the big-win tiers,
    /// as <see cref="HydraSlotCelebrations"/> numbers them.
    /// </summary>
    public static class HydraSlotGame
    {
        public const int BIG_WIN_LEVEL = HydraSlotCelebrations.CELEBRATION_LEVEL_BIG_WIN;
        public const int SUPER_BIG_WIN_LEVEL = HydraSlotCelebrations.CELEBRATION_LEVEL_SUPER_BIG_WIN;
        public const int MEGA_BIG_WIN_LEVEL = HydraSlotCelebrations.CELEBRATION_LEVEL_MEGA_BIG_WIN;
    }
}
