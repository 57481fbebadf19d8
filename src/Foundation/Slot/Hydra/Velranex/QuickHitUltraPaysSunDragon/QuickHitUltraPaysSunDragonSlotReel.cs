/*
 * A slot reel that marks which of its rows count as active, where rows at index FirstActiveRow and
 * above are flagged active. Symbol counting ignores inactive rows. The flags are rebuilt at
 * construction and after every spin or reposition. The flag array holds the row count plus two
 * buffer entries.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitUltraPaysSunDragon
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	class QuickHitUltraPaysSunDragonSlotReel : HydraSlotReel
	{
	    private bool[] _bIsActiveRow;
        private int _iTotalRows;

        public QuickHitUltraPaysSunDragonSlotReel(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int totalRowCount, PhantomRect clipRectIn)
            : base(id, pListSymbolsIn, reelProbs, totalRowCount, clipRectIn, true)
        {
            // Two extra entries hold buffer rows, so 3 rows give 5 flags, indices 0 to 4.
            _iTotalRows = totalRowCount + 2;
            _bIsActiveRow = new bool[_iTotalRows];
            LastRenderedRow = totalRowCount + 1; //1-Index, and include buffer
            FirstRenderedRow = 1; // always have at least 1 extra/buffer symbol in from
            // Both bounds must be set before UpdateActiveRows runs, since its loop reads
            // LastRenderedRow and FirstActiveRow.
            FirstActiveRow = 4;
	        UpdateActiveRows();
        }

        public int FirstActiveRow { get; set; }
        public int TotalRows { get { return _iTotalRows; } }

        private void UpdateActiveRows()
        {
            if (_bIsActiveRow != null)
            {
                // Indices from LastRenderedRow upward are not written and keep their earlier
                // value, which is false on the first build.
                for (int i=0; i<LastRenderedRow; i++)
                {
                    // With FirstActiveRow 4 and 3 rows (LastRenderedRow 4), indices 0 to 3 are all
                    // set false.
                    _bIsActiveRow[i] = (i >= FirstActiveRow);
                }
            }
        }

        public override int GetSymbolCountOnReel(int symbolType, bool onePerReel)
        {
            int iCount = 0;
            // Rows are read from index 1, past buffer index 0. With onePerReel, the first active
            // match returns 1.
            for (int i = 1; i <= iVisibleRowCount; i++)
            {
                if (_bIsActiveRow[i] && (slotSymbolTypes[i] == symbolType))
                {
                    iCount++;

                    if (onePerReel)
                        return 1;
                }
            }

            return iCount;
        }

        public override void SpinReel(float startTime, float spinDuration, int reelStopIdx, ReelSpinDirections direction)
        {
            base.SpinReel(startTime, spinDuration, reelStopIdx, direction);

            // A change to FirstActiveRow takes effect only here or in SetReelPosition.
            UpdateActiveRows();
        }

        public override void SetReelPosition(int idx)
        {
            base.SetReelPosition(idx);

            UpdateActiveRows();
        }

        public bool IsRowActive(int iRowID)
        {
            // Indices past the array report inactive instead of throwing.
            if (iRowID >= _iTotalRows)
                return false;

            return _bIsActiveRow[iRowID];
        }

        public override SymbolInfo[] GetVisableSymbolInfos()
        {
            // The count excludes LastRenderedRow itself, so with bounds 1 and 4 it returns the
            // symbols at indices 1 to 3.
            int iCount = LastRenderedRow - FirstRenderedRow;
            SymbolInfo[] pSymbolInfos = new SymbolInfo[iCount];

            for (int i = 0; i < iCount; i++)
            {
                pSymbolInfos[i] = slotSymbols[FirstRenderedRow + i].pSymbolInfo;
            }

            return pSymbolInfos;
        }
    }
}
