/*
 * A Lock-It Link reel that labels each Lock-It symbol it clones with its prize. After the base
 * clones a symbol into a row, the label is set only if that symbol is the Lock-It symbol and a
 * value delegate was supplied. The text is the symbol's base credit value times the total bet,
 * shown as cash or credits according to the flag given at construction.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.GoldGears
{
    public class LockItLinkGoldGearsLockItLinkReel : LockItLinkReel
    {
        bool _bShowAsCash;

        public LockItLinkGoldGearsLockItLinkReel(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn, int lockitSymbolIndex,
            LockItLinkReel.GetValueForLockItSymbol delegateMethod, bool bShowAsCash, bool bClipReel = true, Int32 iReelSetIDIn = byte.MaxValue) :
            base(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn, lockitSymbolIndex, delegateMethod, bClipReel, iReelSetIDIn)
        {
            _bShowAsCash = bShowAsCash;
            // Randomizes the starting position once the cash flag has been stored.
            RandomizePosition();
        }

        public override void CloneSymbolAtPoint(int row, int stripIndex)
        {
            base.CloneSymbolAtPoint(row, stripIndex);

            // For example, a base value of 5 with a total bet of 100 gives 500 pennies, formatted
            // with the reel's cash flag.
            if (slotSymbols[row].GetIndex() == GetLockItSymbolIndex() && getValueForLockItSymbol != null)
            {
                (slotSymbols[row] as LockItLinkDecoratedSymbol).SetText(HydraUtil.GetFormattedNumberStringFromPennies
                ((slotSymbols[row] as LockItLinkDecoratedSymbol).BaseCreditValue * (slotSymbols[row] as LockItLinkDecoratedSymbol).getTotalBet(true),
                        true, (slotSymbols[row] as LockItLinkDecoratedSymbol).getBetPerLine() >= 100, false, 1, _bShowAsCash));
            }
        }
    }
}
