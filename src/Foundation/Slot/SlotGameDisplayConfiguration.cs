namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// How a slot game's reels are laid out and move: symbol height, the rows a reel holds (the
    /// visible ones plus the adjust rows above them), spin and bounce speeds (per second) and the
    /// height of each bounce.
    /// </summary>
    public class SlotGameDisplayConfiguration
    {
        private readonly float fSymbolHeight;
        private readonly int iSlotRowCount;
        private readonly int[] iVisibleRowCounts;
        private readonly int iSlotAdjustCount;
        private readonly float fReelSpinSpeed;
        private readonly float fReelBounceSpeed;
        private readonly float[] fReelBounceHeights;

        public SlotGameDisplayConfiguration(float fSymbolHeight, int iSlotRowCount, int[] iVisibleRowCounts, int iSlotAdjustCount,
            float fReelSpinSpeed, float fReelBounceSpeed, float[] fReelBounceHeights)
        {
            this.fSymbolHeight = fSymbolHeight;
            this.iSlotRowCount = iSlotRowCount;
            this.iVisibleRowCounts = iVisibleRowCounts;
            this.iSlotAdjustCount = iSlotAdjustCount;
            this.fReelSpinSpeed = fReelSpinSpeed;
            this.fReelBounceSpeed = fReelBounceSpeed;
            this.fReelBounceHeights = fReelBounceHeights;
        }

        public float GetSymbolHeight()
        {
            return fSymbolHeight;
        }

        public int GetSlotRowCount()
        {
            return iSlotRowCount;
        }

        public int GetSlotAdjustCount()
        {
            return iSlotAdjustCount;
        }

        public int GetVisibleRowCount(int iReel)
        {
            return iVisibleRowCounts[iReel];
        }

        /// <summary>
        /// The row index (counting the adjust rows) of the reel's last visible row.
        /// </summary>
        public int GetLastVisibleRow(int iReel)
        {
            return iSlotAdjustCount + iVisibleRowCounts[iReel] - 1;
        }

        public float GetReelSpinSpeed()
        {
            return fReelSpinSpeed;
        }

        public float GetReelBounceSpeed()
        {
            return fReelBounceSpeed;
        }

        /// <summary>
        /// How far the reel overshoots on the given bounce (0: the first).
        /// </summary>
        public float GetReelBounceHeight(int iBounce)
        {
            return fReelBounceHeights[iBounce];
        }
    }
}
