/*
 * A reel that counts the slots holding a given symbol type, scanning from a settable start row (1
 * by default) through the visible row count inclusive.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.DoubleBlessings
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class DoubleBlessingsSlotReel : HydraSlotReel
    {
        private int iStartRowId;

        public DoubleBlessingsSlotReel(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn, bool bClipReel = true)
            : base(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn, bClipReel)
        {
            // Starting at 1 leaves row 0 out of the count unless the setter changes it.
            iStartRowId = 1;
        }

        public int IStartRowId
        {
            get
            {
                return iStartRowId;
            }
            set
            {
                iStartRowId = value;
            }
        }

        public override int GetSymbolCountOnReel(int symbolType, bool onePerReel)
        {
            int NumSym = 0;

            // The upper bound is inclusive: with start 1 and three visible rows, rows 1, 2 and 3
            // are checked.
            for (int i = IStartRowId; i <= iVisibleRowCount; i++)
            {
                if (slotSymbolTypes[i] == symbolType)
                {
                    NumSym += 1;
                    // With onePerReel the count stops at the first match, so it is at most 1.
                    if (onePerReel)
                    {
                        break;
                    }
                }
            }

            return NumSym;
        }
    }
}
