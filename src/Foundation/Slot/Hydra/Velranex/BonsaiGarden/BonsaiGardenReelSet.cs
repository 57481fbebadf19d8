/*
 * Builds the winning-line records for this game's paylines and adjusts the payout multiplier. The
 * base reel set calls CreateNewPayline with a paying symbol, count and credits. This override
 * applies any game multiplier and the bet per line, formats the line text and registers the line
 * through AddWinningLine.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BonsaiGarden
{
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class BonsaiGardenReelSet : HydraReelSet
    {
        public BonsaiGardenReelSet(bool bShowAsCash)
            : base(bShowAsCash)
        {
        }

        /// <summary>
        /// The winning line starts with the line's symbols, the paying symbol, the count, the
        /// payline type and the index, and its payout is added to them later.
        /// </summary>
        protected override void CreateNewPayline(  HydraSymbol pPayingSymbol, 
                                                    int iSymbolCount, 
                                                    int iMultiplier, 
                                                    long lCreditsWon,
                                                    PhantomArrayList<HydraSymbol> pList_PaylineSymbols, 
                                                    int iPaylineIndex )
        {
            WinningLineInfo pWinningLine = new WinningLineInfo();

            pWinningLine.SetSymbolsInPayline( pList_PaylineSymbols );
            pWinningLine.AddWinningSymbol(pPayingSymbol.GetIndex());
            pWinningLine.SetWinningHydraSymbol(pPayingSymbol);
            pWinningLine.winningSymbolCount = iSymbolCount;
            pWinningLine.winningLineType = WinningLineTypes.NORMAL_PAYLINE;
            pWinningLine.paylineIndex = iPaylineIndex;

            int Multi = 1;

            //make wild symbol pay the full amount
            bool bShouldPayoutFull = false;            
            {
                // The flag stays true only if every symbol on the line is wild: the first non-wild
                // clears it and ends the loop, and an empty list leaves it false.
                for (int _iSymIndex = 0; _iSymIndex < pList_PaylineSymbols.Count; _iSymIndex++)
                {
                    if (pList_PaylineSymbols[_iSymIndex].GetIndex() == BonsaiGardenSlotEnums.SYMBOL_WILD)
                    {
                        bShouldPayoutFull = true;
                    }
                    else
                    {
                        bShouldPayoutFull = false;
                        break;
                    }
                }
            }

            // A line made only of wilds keeps Multi at 1 even when the payline would use the
            // multiplier.
            if (PaylineUsesMultiplierForPayout(pList_PaylineSymbols, iPaylineIndex))
            {
                Multi = GetMultiplierForPayout();

                //make wild symbol pay the full amount
                if (bShouldPayoutFull)
                {
                    Multi = 1;
                }
            }

            // Example: lCreditsWon 10, Multi 2 and m_iBetPerLine 5 give 10 * 2 * 5 = 100 credits,
            // and with iMultiplier 3 the line multiplier is 6.
            pWinningLine.creditsWon = lCreditsWon * Multi * m_iBetPerLine;
            pWinningLine.iPaylineMultiplier = iMultiplier * Multi;

            pWinningLine.text = getLinePayForPayline(iPaylineIndex + 1, pWinningLine.creditsWon, pWinningLine.iPaylineMultiplier);

            // A colour is only looked up when a payline renderer exists, so without one
            // payboxColor keeps its default.
            if (paylineRenderer != null)
            {
                pWinningLine.payboxColor = GetPaylineColor(pWinningLine);
            }            

            AddWinningLine(pWinningLine);
        }
    }
}
