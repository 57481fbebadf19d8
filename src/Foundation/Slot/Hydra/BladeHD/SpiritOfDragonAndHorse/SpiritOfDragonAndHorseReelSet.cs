namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.SpiritOfDragonAndHorse
{
    using UnityEngine;

    using RENNOTIA;
    using RENNOTIA.Foundation;
    using RENNOTIA.Foundation.FeatureManager;
    using RENNOTIA.Foundation.HydraAPI;
    using RENNOTIA.Foundation.Slot;
    using RENNOTIA.Foundation.StateManger;
    using RENNOTIA.Streamliner.HydraVoyager.Internal;
    using RENNOTIA.Streamliner.Phantom;

    public class SpiritOfDragonAndHorseReelSet : HydraReelSet
    {
        public SpiritOfDragonAndHorseReelSet(bool bShowAsCash) : base(bShowAsCash)
        {
        }

        /// <summary>
        /// Pays scatters anywhere on the reels, as a multiple of the total bet, and records the win
        /// as a payline with index -1.
        /// </summary>
        public override void SetScatterPayout(long totalBet, long betPerLine, bool doingFreeSpins)
        {
            int i = 0;

            // Get the scatter.
            HydraSymbol[] scatterTypes = this.pListReels[0].pListSymbols;
            HydraSymbol scatterSymbol = null;

            for (i = 0; i < scatterTypes.Length; i++)
            {
                // Check for scatter symbols.
                if (scatterTypes[i] != null && scatterTypes[i].IsScatterSymbol())
                {
                    scatterSymbol = scatterTypes[i];
                    break;
                }
            }

            // Without a scatter symbol type there is nothing to pay, and the method adds no
            // winning line.
            if (scatterSymbol == null) // Null checking
            {
                return;
            }

            // Whether the scatter symbols must be on adjacent reels.
            bool req_adjacent = scatterSymbol.ScatterPayMustBeAdjacent();      

            //This value holds the current reel index.
            int reelHeight = 0;

            //This value holds the current row index.
            int scatter_count = 0;

            //Marks whether a scatter symbol was found on the current reel.
            bool foundScatterOnReel = false;

            //This array list will be packaged with the symbols in play.
            PhantomArrayList<HydraSymbol> symbolsInPlay = new PhantomArrayList<HydraSymbol>();

            // Top to bottom, left to right.
            HydraSymbol pSymbol;
            int partial_hits = 0;

            // Despite its name, reelHeight is the reel index here.
            for (reelHeight = 0; reelHeight < this.GetNumberOfReels(); reelHeight++)
            {
                foundScatterOnReel = false;

                // Number of visible rows.
                HydraSymbol prevSymbol = null;
                // Rows are 1-based, running from 1 to iVisibleRowCount inclusive, matching
                // GetHydraSymbolImage.
                for (scatter_count = 1; scatter_count < this.pListReels[reelHeight].iVisibleRowCount + 1; scatter_count++)
                {

                    pSymbol = GetHydraSymbolImage(reelHeight, scatter_count);
                    // If Symbol is a Scatter
                    if (pSymbol.IsScatterSymbol())
                    {
                        // A scatter directly below a part it counts as tall with is not counted
                        // again, so a tall scatter spanning rows adds only one hit.
                        if (prevSymbol == null || !pSymbol.SymbolIsTallSymbol(prevSymbol.GetIndex()))
                        {
                            // Increment the amount of scatter symbols found.
                            partial_hits = partial_hits + 1;
                        }

                        foundScatterOnReel = true;

                        // We add the symbol
                        symbolsInPlay.Add(pSymbol);

                        // If we need only one scatter ever per row we break
                        if (pSymbol.CountOneScatterPerReel())
                        {
                            break;
                        }
                    }
                    prevSymbol = pSymbol;
                }

                // If requires adjacent and we didn't find any Scatter on this reel.
                if (req_adjacent && !foundScatterOnReel)
                {
                    // For adjacent-only pays, counting stops at the first reel that has no
                    // scatter.
                    break;
                }
            }

            // Scatter pay is used as winning line.
            WinningLineInfo wLineInfo = new WinningLineInfo();

            // Multiplier handling.
            int multiplier = 1;

            if (this.PaylineUsesMultiplierForPayout(symbolsInPlay, -1))
            {
                multiplier = this.GetMultiplierForPayout();
            }

            // Calculate the scatter pay.
            long scatterPay = scatterSymbol.GetSymbolPay(partial_hits + nHiddenScatterSymbols) * totalBet * multiplier;

            // Check for more then zero pay (if scatter hit was a miss,etc.)
            if (scatterPay > 0)
            {
                wLineInfo.SetWinningHydraSymbol(scatterSymbol);
                wLineInfo.SetSymbolsInPayline(symbolsInPlay);
                wLineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
                wLineInfo.paylineIndex = -1;
                wLineInfo.payboxColor = new PhantomColor(0.980f, 0.000f, 0.482f, 1.000f);
                wLineInfo.creditsWon = scatterPay;
                // winningSymbolCount holds only the visible hits, without the hidden scatters.
                wLineInfo.winningSymbolCount = partial_hits;
                wLineInfo.ClearWinningSymbols();
                wLineInfo.AddWinningSymbol(scatterSymbol.GetIndex());
                wLineInfo.iPaylineMultiplier = multiplier;

                // Highlight the symbols
                for (int i2 = 0; i2 < this.pListReels.Size(); i2++)
                {
                    for (int j = 1; j <= this.pListReels[i2].iVisibleRowCount; j++)
                    {
                        if (this.GetSymbolImageIndex(i2, j) == scatterSymbol.GetIndex() || scatterSymbol.SymbolIsTallSymbol(this.GetSymbolImageIndex(i2, j)))
                        {
                            wLineInfo.AddSymbolOfInterest(i2, j);
                        }
                    }
                }

                wLineInfo.text = GetLinePayTextForPayline(-1, scatterPay, GetMultiplierForPayout());

                this.AddWinningLine(wLineInfo);

                // Send the event if this was no countup and it won something.
                if (!this.bCalculatingFreeSpinWinOffset)
                {
                    SlotEventDispatcher.Broadcast(new SlotEventScatterPay(partial_hits, doingFreeSpins, wLineInfo.creditsWon));
                }
            }
        }

        /// <summary>
        /// Every reel in the set must be a SpiritOfDragonAndHorseReel; any other type makes the
        /// cast null and throws.
        /// </summary>
        public virtual void SetIsDoingTransinAnimation(bool isDoingTransinAnimation)
        {
            for (int i = 0; i < this.pListReels.Size(); i++)
            {
                (this.pListReels[i] as SpiritOfDragonAndHorseReel).SetIsDoingTransinAnimation(isDoingTransinAnimation);
            }
        }
    }
}
