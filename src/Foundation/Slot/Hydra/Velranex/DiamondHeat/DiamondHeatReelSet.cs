/*
 * Builds the record for each winning payline. The base credits are scaled by an optional payout
 * multiplier and by the bet per line. The displayed multiplier is the line's own multiplier times
 * the payout multiplier. The text uses a one-based line number. A paybox colour is set only when a
 * payline renderer exists. When the paying symbol is the jackpot symbol, the line text is replaced
 * with a "Bonus Pays:" amount after the line has been added.
 */
using System;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondHeat
{
    public class DiamondHeatReelSet : HydraReelSet
    {
        public DiamondHeatReelSet(bool bShowAsCash = true)
            : base(bShowAsCash)
        {
        }

        protected override void CreateNewPayline(HydraSymbol pPayingSymbol, int iSymbolCount, int iMultiplier, long lCreditsWon, PhantomArrayList<HydraSymbol> pList_PaylineSymbols, int iPaylineIndex)
        {
            WinningLineInfo pLine = new WinningLineInfo();
            pLine.SetSymbolsInPayline(pList_PaylineSymbols);
            pLine.AddWinningSymbol(pPayingSymbol.GetIndex());
            pLine.SetWinningHydraSymbol(pPayingSymbol);
            pLine.winningSymbolCount = iSymbolCount;
            pLine.winningLineType = WinningLineTypes.NORMAL_PAYLINE;
            pLine.paylineIndex = iPaylineIndex;

            // Stays 1 unless the payline qualifies for the multiplier, so lines that do not
            // qualify pay their plain amount.
            int iWinMultiplier = 1;
            if (PaylineUsesMultiplierForPayout(pList_PaylineSymbols, iPaylineIndex))
            {
                iWinMultiplier = GetMultiplierForPayout();
            }

            // For example, 50 credits with a payout multiplier of 2 and 5 per line gives 500.
            pLine.creditsWon = lCreditsWon * iWinMultiplier * m_iBetPerLine;
            // A line multiplier of 3 with a payout multiplier of 2 is shown as 6.
            pLine.iPaylineMultiplier = iMultiplier * iWinMultiplier;

            // iPaylineIndex is zero-based, so 1 is added for the displayed line number.
            pLine.text = getLinePayForPayline(iPaylineIndex + 1, pLine.creditsWon, pLine.iPaylineMultiplier);

            // The colour is looked up only when a payline renderer is present; otherwise
            // payboxColor is left unset.
            if (paylineRenderer != null)
            {
                pLine.payboxColor = GetPaylineColor(pLine);
            }

            AddWinningLine(pLine);

            // This check runs after AddWinningLine, so only the text is changed for the jackpot
            // symbol. The amount is formatted with a flag set when the bet per line is 100 or
            // more.
            if (pPayingSymbol.GetIndex() == (int) GAME_SYMBOL.SPECIAL_10_JACKPOT)
            {
                String strCreditsWon = HydraUtil.GetFormattedNumberStringFromPennies(pLine.creditsWon, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
                pLine.text = "Bonus Pays: " + strCreditsWon;
            }
        }
    }
}
