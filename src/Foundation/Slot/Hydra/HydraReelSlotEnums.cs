namespace RENNOTIA.Foundation.Slot.Hydra
{
    /// <summary>
    /// Settings of the Hydra reel games named by kind.
    /// </summary>
    public static class HydraReelSlotEnums
    {
        /// <summary>
        /// Graphics modes, as values of HydraReelSlotGame.CONFIG_GraphicsMode: the Phantom 3D
        /// rendering is the HD mode that the other Hydra game controllers set (2).
        /// </summary>
        public static class HydraReelSlotGraphics
        {
            public const int HydraReelSlotGraphics_Phantom3D = HydraReelSlotGame.GraphicsMode.HD;
        }
    }
}
