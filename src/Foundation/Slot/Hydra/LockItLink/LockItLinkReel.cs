/*
 * Slot reel that, whenever a lock-it symbol is cloned into one of its rows, asks a delegate for
 * that symbol's credit value keyed by reel set id and reel id and stores it on the symbol. The
 * reel set id defaults to byte.MaxValue when none is given, and the starting position is
 * randomized once setup is done.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink
{
    public class LockItLinkReel : HydraSlotReel
    {
        public delegate long GetValueForLockItSymbol(int reelsetID, int reelID);
        public GetValueForLockItSymbol getValueForLockItSymbol;
    
        /// <summary>
        /// Symbol index that marks a lock-it symbol on this reel.
        /// </summary>
        private int iLockitSymbolIndex;

        public LockItLinkReel
        (
            int id,
            HydraSymbol[] pListSymbolsIn,
            int[] reelProbs,
            int visibleRowCount,
            PhantomRect clipRectIn,
            int lockitSymbolIndex,
            GetValueForLockItSymbol delegateMethod,
            bool bClipReel = true,
            int iReelSetIDIn = byte.MaxValue)
    
            : base(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn, bClipReel)
        {
            iLockitSymbolIndex = lockitSymbolIndex;
            getValueForLockItSymbol = delegateMethod;

            // Assigned before RandomizePosition runs, together with the delegate and symbol index,
            // since CloneSymbolAtPoint reads them.
            iReelSetID = iReelSetIDIn;

            RandomizePosition();
        }

        public override void CloneSymbolAtPoint(int row, int stripIndex)
        {
            base.CloneSymbolAtPoint(row, stripIndex);

            // A null delegate skips the lookup; symbols with the lock-it index are expected to be
            // LockItLinkDecoratedSymbol for the cast to work.
            if(slotSymbols[row].GetIndex() == iLockitSymbolIndex && getValueForLockItSymbol != null)
            {
                (slotSymbols[row] as LockItLinkDecoratedSymbol).BaseCreditValue = getValueForLockItSymbol(iReelSetID, iSlotReelID);
            }
        }

        protected int GetLockItSymbolIndex()
        {
            return iLockitSymbolIndex;
        }
    }
}
