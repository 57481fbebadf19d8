/*
 * Builds the reel strips and stops for this game and sets up the hold-and-play board. Reel sets 0
 * and 1 fill their placeholder stops from weight tables. Reel set 2 is not read directly:
 * SetReelProbs copies its strips from set 3, and GetRandomStopForReel draws its stops from set 3,
 * both choosing the source strip through _ReelsMapping. TriggerHoldAndPlayFeature rewrites that
 * mapping through SetReelsDictionary, so the most recent trigger decides which set 3 strips set 2
 * uses.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.UltimateFireLinkOlveraStreet
{
    public partial class UltimateFireLinkOlveraStreetMathModel : HydraPhantomMathModel
    {
        /// <summary>
        /// Gives each reel a table that pairs each stop index with the weight at that index; for
        /// example the row {5,0,3} gives the pairs (0,5), (1,0) and (2,3). The offset is stored
        /// with the tables and added to each drawn stop.
        /// </summary>
        private WeightedReelInfo CreateWeightTable(int[][] iWeights, int iOffset)
        {
            int                  iReelNum      = iWeights.Length;
            PhantomWeightTable[] iReelWeights  = new PhantomWeightTable[iReelNum];
            {
                PhantomWeightTable iCurrentTable;
                for (int iReel = 0; iReel < iReelNum; iReel++)
                {
                    iCurrentTable = new PhantomWeightTable(null);
                    for (int iStop = 0, iNumWeights = iWeights[iReel].Length; iStop < iNumWeights; iStop++)
                    {
                        int iCurrentStopIndex = iStop;
                        int iCurrentStopWeight = iWeights[iReel][iStop];
                        iCurrentTable.AddWeightPair(iCurrentStopIndex, iCurrentStopWeight);
                    }
                    iReelWeights[iReel] = iCurrentTable;
                }
            }
            return new WeightedReelInfo(iOffset, iReelWeights);
        }

        /// <summary>
        /// Mystery replacements are set first. Only sets 0 and 1 go through GetClumpSymbol; the
        /// second loop runs for set 2 alone.
        /// </summary>
        protected override void SetReelProbs(bool bDoingFreeSpins)
        {
            SetMysteryReplacementSymbols(bDoingFreeSpins);

            for (int i = 0; i < 2; i++)
            {

                for (int j = 0; j < SavedReelProbs[i].Length; j++)
                {
                    for (int k = 0; k < SavedReelProbs[i][j].Length; k++)
                    {
                        ReelProbs[i][j][k] = GetClumpSymbol(SavedReelProbs[i][j][k], i, j, k);
                    }
                }
            }

            for (int i = 2; i < 3; i++)
            {
                for (int j = 0; j < SavedReelProbs[i].Length; j++)
                {
                    for (int k = 0; k < SavedReelProbs[i][j].Length; k++)
                    {
                        // Set 2 reads set 3 (i+1). For example, if _ReelsMapping[4] is 9, reel 4
                        // of set 2 takes strip 9 of set 3.
                        ReelProbs[i][j][k] = SavedReelProbs[i+1][_ReelsMapping[j]][k];
                    }
                }
            }
        }
        /// <summary>
        /// Set 2 is redirected to set 3 through the same mapping, so the weights and strip length
        /// come from the strip that SetReelProbs copied. Adding the length before the modulo keeps
        /// the result non-negative when the offset is as low as minus the length. For example, with
        /// length 10, draw 8 and offset 3, (8+3+10)%10 gives 1.
        /// </summary>
        protected override int GetRandomStopForReel(int iReelSetId, int iReel)
        {
           
            if (iReelSetId == 2)
            {
                iReelSetId = 3;
                iReel = _ReelsMapping[iReel];
            }

            string sWeightKey = ReelProbKeys[iReelSetId];

            WeightedReelInfo iInfo;
            // A null entry falls back to the base stop.
            if ((iInfo = ReelWeights[sWeightKey]) != null)
            {
                int iReelLength = ReelProbs[iReelSetId][iReel].Length;
                int iStopOffset = iInfo.RowOffset;
                return (iInfo.Weights[iReel].GetWeightedRandomID() + iStopOffset + iReelLength) % iReelLength;
            }

            return base.GetNextReelStop(iReelSetId, iReel);
        }
        public bool TriggerHoldAndPlayFeature(List<SlotSymbolPosition> InitialHoldAndPlaySymbolsPositions)
        {
            
            // At least four hold-and-play positions are needed. With fewer, _ReelsMapping is left
            // as it was.
            if (InitialHoldAndPlaySymbolsPositions.Count >= 4)
            {
                SetReelsDictionary(InitialHoldAndPlaySymbolsPositions);
                return true;
            }
            return false;
        }

        public int GetHoldAndPlaySymbolPrize(int iSymbolId)
        {
            return GetArrayListValueAt(HOLD_AND_PLAY_PRIZES, iSymbolId);
        }

        /// <summary>
        /// A value of -1 marks a stop to be filled, and any other value is returned as it is. A
        /// cheat value for the reel is used when it is not -1. Otherwise a weighted draw is made
        /// from a table keyed by the 1-based reel and the stop, so reel 0, stop 3 gives "R1" +
        /// suffix + "3".
        /// </summary>
        private int GetClumpSymbol(int iClumpIndex, int iReelSetId, int iReel, int iStop)
        {
            if (iClumpIndex == -1)
            {
                if (IsCheatingEnabled && iCheatReels[iReel] != -1)
                {
                    return iCheatReels[iReel];
                }
                else
                {
                    return GetWeightTable("R" + (iReel + 1) + _STR_WEIGHT_REEL_STOP_SUFFIX + iStop).GetWeightedRandomID();
                }
            }
            else
            {
                return iClumpIndex;
            }
        }

        private void SetReelsDictionary(List<SlotSymbolPosition> initialHoldAndPlaySymbolsPositions)
        {
            int index = 0;
            int j = 0;
            int NoOfHoldSymbols = initialHoldAndPlaySymbolsPositions.Count;
            int[] weightsToUse;

            // Each list holds 20 minus the hold count it is chosen for (16 for 4, down to 10 for
            // 10), so each non-held cell takes one entry. Shuffling decides which cells get 0 and
            // which get 1.
            int[] sym1           = new int[] { 0,  0,  0,  0,  1,  1,  1,  1,  1,  1,  1,  1,  1,  1,  1,  1 };
            int[] sym2           = new int[] { 0,  0,  0,  1,  1,  1,  1,  1,  1,  1,  1,  1,  1,  1,  1 };
            int[] sym3           = new int[] { 0,  0,  1,  1,  1,  1,  1,  1,  1,  1,  1,  1,  1,  1 };
            int[] sym4           = new int[] { 0,  0,  1,  1,  1,  1,  1,  1,  1,  1,  1,  1,  1 };
            int[] sym5           = new int[] { 0,  0,  1,  1,  1,  1,  1,  1,  1,  1,  1,  1 };
            int[] sym6           = new int[] { 0,  0,  1,  1,  1,  1,  1,  1,  1,  1,  1 };
            int[] sym7           = new int[] { 0,  0,  1,  1,  1,  1,  1,  1,  1,  1 };

            // These values become set 3 strip indices through _ReelsMapping.
            int[] Normalgame5    = new int[] { 2,  2,  2,  3,  3 };
            int[] Normalgame4    = new int[] { 4,  4,  5,  5,  5 };
            int[] Normalgame3    = new int[] { 6,  7,  7,  7,  7 };
            int[] Normalgame2    = new int[] { 8,  8,  9,  9,  9 };

            List<int> holdPosList = new List<int>();
            // these are the stopped symbols which are not to be changed by shuffling.
            

            HydraUtil.Shuffle<int>(Normalgame2, true);
            // Each shuffled group fills five consecutive entries: Normalgame2 fills 0-4, then 5-9,
            // 10-14 and 15-19.
            for (j = 0; j < 5; j++)
            {
                _ReelsMapping[index++] = Normalgame2[j];
            }

            HydraUtil.Shuffle<int>(Normalgame3, true);
            for (j = 0; j < 5; j++)
            {
                _ReelsMapping[index++] = Normalgame3[j];
            }

            HydraUtil.Shuffle<int>(Normalgame4, true);
            for (j = 0; j < 5; j++)
            {
                _ReelsMapping[index++] = Normalgame4[j];
            }

            HydraUtil.Shuffle<int>(Normalgame5, true);
            for (j = 0; j < 5; j++)
            {
                _ReelsMapping[index++] = Normalgame5[j];
            }


            // Counts outside 5-10 keep sym1.
            weightsToUse = sym1;

            switch (NoOfHoldSymbols)
            {
                case 5:
                    weightsToUse = sym2;
                    break;
                case 6:
                    weightsToUse = sym3;
                    break;
                case 7:
                    weightsToUse = sym4;
                    break;
                case 8:
                    weightsToUse = sym5;
                    break;
                case 9:
                    weightsToUse = sym6;
                    break;
                case 10:
                    weightsToUse = sym7;
                    break;
            }
            HydraUtil.Shuffle<int>(weightsToUse, true);

            for (j = 0; j < NoOfHoldSymbols; j++)
            {
                // Maps a 1-based row and a reel to entries 20-39; for example, row 2, reel 3 gives
                // 20+5+3=28.
                holdPosList.Add(20 + ((initialHoldAndPlaySymbolsPositions[j].row - 1) * 5) +
                                initialHoldAndPlaySymbolsPositions[j].reel);
            }

            j = 0;
            // Fills entries 20-39. A held cell is set to 0 and does not use up a weight.
            while (index < 40)
            {
                if (holdPosList.Contains(index))
                {
                    _ReelsMapping[index++] = 0;
                }
                else
                {
                    _ReelsMapping[index++] = weightsToUse[j++];
                }
            }
        }
    }
}
