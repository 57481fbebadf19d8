using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Tracks which spots of a reel set the current winning lines cross: a payline win crosses the
    /// row its payline shape gives on each of its winning reels (from the right for a backward
    /// payline); other wins cross the positions listed for their winning symbols.
    /// </summary>
    public class HydraReelWinLineTracker : IDisposable
    {
        private readonly HydraReelSet pReelSet;
        private int[][] iPaylineShapes;
        private readonly HashSet<long> pSet_CrossedPositions = new HashSet<long>();
        private bool bUseColossalPaylineLogic;

        /// <summary>
        /// A name for logs.
        /// </summary>
        public string name;

        public HydraReelWinLineTracker(HydraReelSet reelSet, int[][] paylineShapes)
        {
            pReelSet = reelSet;
            iPaylineShapes = paylineShapes;
        }

        public void AttachPaylines(int[][] paylineShapes)
        {
            iPaylineShapes = paylineShapes;
        }

        /// <summary>
        /// With colossal symbols a win on a row also crosses the rows the colossal symbol covers;
        /// the positions of the winning symbols are used instead of the payline shape when given.
        /// </summary>
        public void SetUseColossalPaylineLogic(bool bUse)
        {
            bUseColossalPaylineLogic = bUse;
        }

        public void AddWinningLine(WinningLineInfo winningLine)
        {
            List<SlotSymbolPosition> positions = winningLine.GetSlotSymbolPositionsForWinningSymbols();
            bool bHasPositions = positions != null && positions.Count > 0;
            if (winningLine.winningLineType == WinningLineTypes.NORMAL_PAYLINE && iPaylineShapes != null
                && winningLine.paylineIndex >= 0 && winningLine.paylineIndex < iPaylineShapes.Length
                && !(bUseColossalPaylineLogic && bHasPositions))
            {
                int[] shape = iPaylineShapes[winningLine.paylineIndex];
                for (int i = 0; i < winningLine.winningSymbolCount && i < shape.Length; i++)
                {
                    int iReel = winningLine.isBackwardPayline ? shape.Length - 1 - i : i;
                    pSet_CrossedPositions.Add(Key(iReel, shape[iReel]));
                }
            }
            else if (bHasPositions)
            {
                foreach (SlotSymbolPosition position in positions)
                {
                    pSet_CrossedPositions.Add(Key(position.reel, position.row));
                }
            }
        }

        public bool DoesPaylineCrossPosition(int iReel, int iRow)
        {
            return pSet_CrossedPositions.Contains(Key(iReel, iRow));
        }

        public void Reset()
        {
            pSet_CrossedPositions.Clear();
        }

        public void Dispose()
        {
            pSet_CrossedPositions.Clear();
            iPaylineShapes = null;
        }

        private static long Key(int iReel, int iRow)
        {
            return ((long)iReel << 32) | (uint)iRow;
        }
    }
}
