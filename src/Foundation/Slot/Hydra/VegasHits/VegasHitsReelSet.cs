/*
 * Adjusts reel stopping and win calculation for VegasHits reels. Payouts follow the base payline
 * rules unless the super-scatter flag is set. In that case, each symbol in reel 0's list is paid
 * by how many matching symbols are visible anywhere on the reels. When dummy paylines are
 * requested, every visible chip symbol is also added as its own scatter win. The total bet used
 * for super-scatter pay is stored by GetDummyPaylines or SetTotalBetAmount and must be set before
 * DoPaylinePayouts runs. StopReel passes over locked reels to the next one.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.VegasHits
{
    using UnityEngine;
    using RENNOTIA.Lib;
    using RENNOTIA.Foundation.Desktop.Slot.Hydra.VegasHits;
    using RENNOTIA.Foundation.Slot;
    using RENNOTIA.Foundation.Slot.Hydra;

    using Wager;
    using Unity.IL2CPP.CompilerServices;

    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class VegasHitsReelSet : HydraReelSet
    {
        /// <summary>
        /// Set by SetIsSuperScatterSet; switches DoPaylinePayouts between line pay and
        /// super-scatter pay.
        /// </summary>
        bool bIsSuperScatterSet = false;

        /// <summary>
        /// Bet used for super-scatter pay. It starts at 0 and keeps its last value until
        /// GetDummyPaylines or SetTotalBetAmount replaces it.
        /// </summary>
        long lTotalBetAmount = 0;

        public VegasHitsReelSet()
            : base(true)
        { }

        public void SetIsSuperScatterSet(bool bIsSuperScatterSet)
        {
            this.bIsSuperScatterSet = bIsSuperScatterSet;
        }

        /// <summary>
        /// Chip wins are added through AddWinningLine while bCalculatingFreeSpinWinOffset is true.
        /// The flag is set back to false right after, so it covers only those chip lines. The
        /// returned list is the one from the base call.
        /// </summary>
        public override PhantomArrayList<WinningLineInfo> GetDummyPaylines(long totalBet, long betPerLine, bool doingFreeSpins)
        {
            lTotalBetAmount = totalBet;
            PhantomArrayList<WinningLineInfo> list = base.GetDummyPaylines(totalBet, betPerLine, doingFreeSpins);
            bCalculatingFreeSpinWinOffset = true;
            SetupChipWinningLines(totalBet);
            bCalculatingFreeSpinWinOffset = false;
            return list;
        }

        public override void DoPaylinePayouts()
        {
            if (!bIsSuperScatterSet)
            {
                base.DoPaylinePayouts();
            
            }
            else
            {
                DoSuperScatterPayouts(lTotalBetAmount);
            }
        }

        public void SetTotalBetAmount(long totalBet)
        {
            lTotalBetAmount = totalBet;
        }

        /// <summary>
        /// For each candidate symbol, every visible position on every reel that holds the same
        /// symbol index is collected, plus any wild when the candidate accepts wilds. The win is
        /// the candidate's pay for that count times totalBet. For example, 4 matches with a pay of
        /// 2 and a bet of 50 give 400 credits on one scatter line.
        /// </summary>
        public void DoSuperScatterPayouts(long totalBet)
        {
            int i = 0;
            int j = 0;
            int k = 0;

            VegasHitsSymbol chipSymbol = null;
            HydraSymbol symbolScatter;
            HydraSymbol scatter = null;

            HydraSymbol[] reelSymbols;
            PhantomArrayList<HydraSymbol> scatterArray = new PhantomArrayList<HydraSymbol>();

            HydraSlotReel reel = null;
            WinningLineInfo info = null;
            long nScatterWin = 0;

            // Candidates come from reel 0's whole symbol list, not only its visible rows.
            reelSymbols = GetReel(0).pListSymbols;

            for (i = 0; i < reelSymbols.Length; i++)
            {
                nScatterWin = 0;
                scatterArray = new PhantomArrayList<HydraSymbol>();

                for (j = 0; j < GetNumberOfReels(); j++)
                {
                    reel = GetReel(j);
                    chipSymbol = (reelSymbols[i] as VegasHitsSymbol);

                    // A chip candidate leaves the reel loop before any reel is scanned, so its
                    // match list stays empty and it pays nothing here; chips are paid by
                    // SetupChipWinningLines.
                    if(chipSymbol.IsChip())
                        break;
                    
                    // Visible rows are read at positions 1 through the row count, so position 0 is
                    // skipped.
                    for (k = 1; k < GetNumberOfVisibleRowsForReel(j) + 1; k++)
                    {
                        symbolScatter = reel.GetReelSymbol(k);

                        if (symbolScatter.GetIndex() == chipSymbol.GetIndex() ||
                            (symbolScatter.SymbolIsWild() && (chipSymbol.WildsCountAsThis())))
                        {
                            scatterArray.Add(symbolScatter);

                        }
                    }
                }

                if (scatterArray.Size() > 0)
                {
                    scatter = reelSymbols[i];
                    // Pay is taken from the candidate symbol, even when wilds count for it.
                    nScatterWin = scatter.GetSymbolPay(scatterArray.Size()) * totalBet;    
                }


                // Only positive wins become lines. paylineIndex -1 marks the win as not tied to a
                // payline, and the first active payline colour is used.
                if (nScatterWin > 0)
                {
                    info = new WinningLineInfo();
                    info.winningLineType = WinningLineTypes.SCATTER;
                    info.SetSymbolsInPayline(scatterArray);
                    info.SetWinningHydraSymbol(scatter);
                    info.paylineIndex = -1;
                    info.creditsWon = nScatterWin;
                    info.winningSymbolCount = scatterArray.Size();
                    info.text = GetLinePayTextForPayline(info.paylineIndex, nScatterWin, GetMultiplierForPayout());
                    info.payboxColor = pActivePaylineColors[0];

                    AddWinningLine(info);
                }

            }
        }

        /// <summary>
        /// A locked reel is not stopped; the call moves on to the next reel with the same delay.
        /// With reels 1 and 2 locked, StopReel(1) ends up stopping reel 3 only. If the last reel is
        /// locked, nothing is stopped.
        /// </summary>
        public override void StopReel(int iReelID, float delay)
        {
            if (!GetReel(iReelID).GetIsReelLocked())
            {
                base.StopReel(iReelID, delay);
            }
            else
            {
                if (pListReels.Size() > iReelID + 1)
                {
                    StopReel(iReelID + 1, delay);
                }
            }
        }

        /// <summary>
        /// Each visible chip becomes its own one-symbol scatter line paying the chip's pay times
        /// totalBet, so a chip pay of 5 on a bet of 100 adds 500. Unlike super-scatter pay, lines
        /// are added without checking for a positive amount. The cast expects every visible symbol
        /// to be a VegasHitsSymbol.
        /// </summary>
        public void SetupChipWinningLines         (long totalBet)
        {
            PhantomArrayList<HydraSymbol> scatterArray = new PhantomArrayList<HydraSymbol>();
            VegasHitsSymbol symbol = null;
            WinningLineInfo info = null;
            int iReel = 0;
            int k = 0;
            
            for (iReel = 0; iReel < GetNumberOfReels(); iReel++)
            {
                for (k = 1; k < GetNumberOfVisibleRowsForReel(iReel) + 1; k++)
                {
                    symbol = GetHydraSlotReel(iReel).GetReelSymbol(k) as VegasHitsSymbol;

                    if (symbol.IsChip())
                    {
                        info = new WinningLineInfo();
                        info.winningLineType = WinningLineTypes.SCATTER;
                        info.creditsWon = symbol.GetChipPay() * totalBet;
                        info.winningSymbolCount = 1;
                        info.paylineIndex = -1;
                        info.payboxColor = pActivePaylineColors[0];

                        info.text = GetLinePayTextForPayline(info.paylineIndex, symbol.GetChipPay() * totalBet, GetMultiplierForPayout());


                        scatterArray = new PhantomArrayList<HydraSymbol>();
                        scatterArray.Add(symbol);

                        info.SetSymbolsInPayline(scatterArray);

                        AddWinningLine(info);
                        
                    }
                }
            }
        }


    }
}
