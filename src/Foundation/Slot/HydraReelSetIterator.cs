namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Walks the visible symbols of a reel set, reel by reel, top row first:
    /// <c>while (it.GetNext()) { ... it.pSymbol ... }</c>. After each GetNext, iReelID, iRowID and
    /// pSymbol describe the current position.
    /// </summary>
    public class HydraReelSetIterator
    {
        public HydraReelSet pSet;
        public int iReelID;
        public int iRowID;
        public HydraSymbol pSymbol;

        private readonly bool bUseSymbolImages;

        /// <param name="reelSet">The reel set to walk.</param>
        /// <param name="bUseSymbolImages">True: the symbols the reel set reports for each spot (its final
        /// stops while the reels still move); false: the symbols the reels hold now.</param>
        public HydraReelSetIterator(HydraReelSet reelSet, bool bUseSymbolImages = true)
        {
            pSet = reelSet;
            this.bUseSymbolImages = bUseSymbolImages;
            Reset();
        }

        /// <summary>
        /// Starts again before the first symbol.
        /// </summary>
        public void Reset()
        {
            iReelID = 0;
            iRowID = -1;
            pSymbol = null;
        }

        /// <summary>
        /// Moves to the next symbol; false once every visible symbol has been visited.
        /// </summary>
        public bool GetNext()
        {
            iRowID++;
            while (iReelID < pSet.GetNumberOfReels() && iRowID >= pSet.GetNumberOfVisibleRowsForReel(iReelID))
            {
                iReelID++;
                iRowID = 0;
            }
            if (iReelID >= pSet.GetNumberOfReels())
            {
                pSymbol = null;
                return false;
            }
            pSymbol = bUseSymbolImages ? pSet.GetHydraSymbolImage(iReelID, iRowID) : pSet.GetReel(iReelID).GetReelSymbol(iRowID);
            return true;
        }

        /// <summary>
        /// Skips the rest of the current reel: the next GetNext returns the next reel's top symbol.
        /// </summary>
        public void ShiftToNextReel()
        {
            iReelID++;
            iRowID = -1;
        }
    }
}
