namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.LuckyTreeHD {
    public class LuckyTreeHDHydraReelSet : HydraReelSet {

        public LuckyTreeHDHydraReelSet() : base(true) {
            
        }

        /// <summary>
        /// Credits are line pay times the payout multiplier times the bet per line. Example: pay
        /// 50, multiplier 2, bet 3 gives 300 credits.
        /// </summary>
        protected override void CreateNewPayline(HydraSymbol pPayingSymbol, int iSymbolCount,
                                                 int iMultiplier, long lCreditsWon,
                                                 PhantomArrayList<HydraSymbol> pList_PaylineSymbols,
                                                 int iPaylineIndex) {

            // we only have to do this in this one case
            if (pPayingSymbol.GetIndex() == 0 && iSymbolCount == 5) {
                pPayingSymbol = this.ValidatePayingWildSymbol(pPayingSymbol, pList_PaylineSymbols);
                lCreditsWon = pPayingSymbol.GetSymbolPay(iSymbolCount);
            }

            WinningLineInfo newWinningLine = new WinningLineInfo();
            newWinningLine.SetSymbolsInPayline(pList_PaylineSymbols);
            newWinningLine.AddWinningSymbol(pPayingSymbol.GetIndex());
            newWinningLine.SetWinningHydraSymbol(pPayingSymbol);
            newWinningLine.winningSymbolCount = iSymbolCount;
            newWinningLine.winningLineType = WinningLineTypes.NORMAL_PAYLINE;
            newWinningLine.paylineIndex = iPaylineIndex;

            int multiplierForPayout = 1;

            if (PaylineUsesMultiplierForPayout(pList_PaylineSymbols, iPaylineIndex)) {
                multiplierForPayout = this.GetMultiplierForPayout();
            }

            newWinningLine.creditsWon = lCreditsWon * multiplierForPayout * m_iBetPerLine;
            newWinningLine.iPaylineMultiplier = iMultiplier * multiplierForPayout;
            // The payline index is shown counting from 1.
            newWinningLine.text = this.GetLinePayTextForPayline(iPaylineIndex + 1, newWinningLine.creditsWon, newWinningLine.iPaylineMultiplier);

            if (paylineRenderer != null) {
                newWinningLine.payboxColor = this.GetPaylineColor(newWinningLine);
            }

            this.AddWinningLine(newWinningLine);
        }

        /// <summary>
        /// Since the wild is on the payline we must make sure we actually show the correct symbol for the sake
        /// of the presentation of the payline. This will retrieve the first non-wild symbol in the list.
        /// </summary>
        /// <param name="pPayingSymbol">Paying symbol.</param>
        /// <param name="pList_PaylineSymbols">Payline symbols.</param>
        private HydraSymbol ValidatePayingWildSymbol(HydraSymbol pPayingSymbol, PhantomArrayList<HydraSymbol> pList_PaylineSymbols) {

            // If every symbol is wild, the wild itself is returned, so the line keeps the wild's
            // pay.
            foreach(HydraSymbol pSymbol in pList_PaylineSymbols) {
                if (pSymbol.GetIndex() != 0) {
                    return pSymbol;
                }
            }

            return pPayingSymbol;
        }
    }
}
