/*
 * Computes the scatter win for the reels that are showing and records it as a WinningLineInfo with
 * payline index -1. It first looks up a scatter symbol in reel 0's symbol list. It then counts
 * visible scatters reel by reel and may stop early under the adjacency rule. The pay is doubled in
 * free spins when a counted position holds a wild. A positive win is added as a winning line, and
 * a SlotEventScatterPay is broadcast only when the free-spin win offset is not being calculated.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.EmeraldFortunes
{
    public class EmeraldFortunesReelSet : HydraReelSet
    {
        //used by the baseclass to determine if the set should load math prob reeld also
        public EmeraldFortunesReelSet () : base (true) {}
        
        public override void SetScatterPayout (long totalBet, long betPerLine, bool doingFreeSpins)
        {
            int numScatters = 0;
            int reelIndex = 0;
            int visibleSymbolCount = 0;
            List<SlotSymbolPosition> scatterPositions = new List<SlotSymbolPosition>();
            
            //assuming Always one type of scatter symbol
            HydraSymbol[] scatterSymbolsPossible = pListReels[0].pListSymbols;
            HydraSymbol scatterSymbol = null;
            //it could say that scatters are here but we may not have the graphics to
            //back it up. search to find one we do have
            for(reelIndex=0; reelIndex<scatterSymbolsPossible.Length; reelIndex++)
            {
                if(scatterSymbolsPossible[reelIndex] != null && scatterSymbolsPossible[reelIndex].IsScatterSymbol())
                {
                    scatterSymbol = scatterSymbolsPossible[reelIndex];
                    break;
                }
            }
            
            if(scatterSymbol == null)
            {
                //no scattersymbol found
                return;
            }
            
            bool bPayOnlyAdjacentSymbols = scatterSymbol.ScatterPayMustBeAdjacent();
            
            PhantomArrayList<HydraSymbol> symbolsInPayline = new PhantomArrayList<HydraSymbol>();

            HydraSymbol symbol;
            for (int reelIdx = 0; reelIdx < GetNumberOfReels(); reelIdx++)
            {
                bool adjacentSymbolFound = false;
                int visibleSymbolIndex = 1;
                // Visible rows run from 1 to iVisibleRowCount, so row 0 is never counted.
                for (visibleSymbolIndex = 1; visibleSymbolIndex < (pListReels[reelIdx].iVisibleRowCount+1); visibleSymbolIndex++)
                {
                    symbol = GetHydraSymbolImage(reelIdx, visibleSymbolIndex);
                    if (symbol.IsScatterSymbol())
                    {
                        adjacentSymbolFound = true;
                        symbolsInPayline.Add(symbol);
                        scatterPositions.Add(new SlotSymbolPosition(reelIdx, visibleSymbolIndex));
                        visibleSymbolCount++;
                        
                        // For symbols that count one scatter per reel, the scan moves to the next
                        // reel after the first scatter, so each reel adds at most one.
                        if(symbol.CountOneScatterPerReel())
                        	break;
                    }
                }
                
                // With adjacent-only pay, counting stops at the first reel that has no scatter.
                // For example, scatters on reels 1, 2 and 4 give a count of 2.
                if(bPayOnlyAdjacentSymbols && !adjacentSymbolFound)
                {
                    //end loop if 
                    // only pay for adjacent symbols is in effect 
                    // and this reel does not have a scatter symbol displayed
                    break;
                }
            }

            WinningLineInfo info = new WinningLineInfo();
            
            int multiplier = 1;
            // A counted scatter position whose image index is SYMBOL_WILD doubles the pay, but
            // only in free spins and only when PaylineUsesMultiplierForPayout accepts the symbols.
            if(this.PaylineUsesMultiplierForPayout(symbolsInPayline) && doingFreeSpins)
            { 
                for(int scatterPositionIndex = 0; scatterPositionIndex < scatterPositions.Count; scatterPositionIndex++)
                {
                    if(this.GetSymbolImageIndex(scatterPositions[scatterPositionIndex].reel, scatterPositions[scatterPositionIndex].row) == EmeraldFortunesSlotEnums.SYMBOL_WILD)
                    {
                        multiplier = 2;
                        break;
                    }
                }
            }
            // Scatters that are not visible (nHiddenScatterSymbols) are added to the count before
            // the pay lookup. For example, 3 visible, 0 hidden, a pay of 5, totalBet 100 and
            // multiplier 2 give 1000.
            long winAmount = scatterSymbol.GetSymbolPay(visibleSymbolCount + nHiddenScatterSymbols) * totalBet * multiplier;
            if (winAmount > 0L)
            {
                info.SetWinningHydraSymbol(scatterSymbol);
                info.SetSymbolsInPayline(symbolsInPayline);
                info.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
                info.paylineIndex = -1;
                info.payboxColor = new PhantomColor(0.98f, 0f, 0.482f, 1f);
                info.creditsWon = winAmount;
                info.winningSymbolCount = visibleSymbolCount;
                info.ClearWinningSymbols();
                info.AddWinningSymbol(scatterSymbol.GetIndex());
                info.iPaylineMultiplier = multiplier;
                
                info.SetSlotSymbolPositionsForWinningSymbols(scatterPositions);
                // This scans every reel and visible row without the adjacency stop, so symbols of
                // interest can include scatters that were not counted in the pay.
                for(reelIndex=0; reelIndex < pListReels.Size(); reelIndex++)
                {
                    for(int visibleSymbolIndex=1; visibleSymbolIndex <= pListReels[reelIndex].iVisibleRowCount; visibleSymbolIndex++)
                    {
                        if(this.GetSymbolImageIndex(reelIndex, visibleSymbolIndex) == scatterSymbol.GetIndex())
                        {
                            info.AddSymbolOfInterest(reelIndex, visibleSymbolIndex);
                        }
                    }
                }
                
                //infoText
                info.text = getLinePayForPayline(-1, winAmount, multiplier);
                
                //if it is not being done to calculate the offet
                AddWinningLine(info);
                // The winning line is added either way. Only the broadcast is skipped while the
                // free-spin win offset is being calculated.
                if(!bCalculatingFreeSpinWinOffset)
                {
                    SlotEventDispatcher.Broadcast(new SlotEventScatterPay(visibleSymbolCount, doingFreeSpins, info.creditsWon));
                }
            }
        }
	}
}
