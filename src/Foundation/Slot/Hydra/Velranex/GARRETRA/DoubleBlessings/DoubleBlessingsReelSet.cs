/*
 * Extends the GARRETRA reel set with three additions: a start row stored on each
 * DoubleBlessingsSlotReel, a delay between payline steps, and a credit offset added to some
 * displayed lines. UpdatePaylineCycle advances through the current winning lines each time the
 * cycle timer's queued actions finish, handing each line to the payline renderer and the message
 * box. SetScatterPayout scans the visible rows for scatters, prices them against the total bet and
 * adds at most one scatter winning line. The scatter scan and both wild counters begin at start
 * rows read from DoubleBlessingsSlotReel, which SetVisibleRowInReel and ResetVisibleRow write, so
 * those setters must run before counting on a changed layout.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.DoubleBlessings
{
    /// <summary>
    /// These IL2CPP options remove the generated null, array-bounds and divide-by-zero checks from
    /// this class, so its code must keep every reel index in range and every cast reel and symbol
    /// non-null itself.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class DoubleBlessingsReelSet : GARRETRAReelSet
    {
        /// <summary>
        /// Added to creditsWon of a cloned line just before drawing, and only for lines that carry
        /// no symbols-in-payline list; written through Seti64FSOffsetSpoof and zero until then.
        /// </summary>
        long i64FSOffsetSpoof;
        /// <summary>
        /// Delay queued on the cycle timer between lines and passed to the renderer. It is zero
        /// until SetPaylineCycleRate is called.
        /// </summary>
        float fPaylineCycleRate;

        public DoubleBlessingsReelSet(bool bShowAsCash = true)
            : base(bShowAsCash)
        {
        }

        public override void UpdatePaylineCycle()
        {
            // The timestamp is taken once so the queued dummy action starts from the same moment
            // the step began.
            float timeMS = PhantomUtil.PhantomGetTimeMS();

            // The index only moves when cycling is on and the timer sprite has no pending actions.
            // The dummy action queued below is what holds the next step back for
            // fPaylineCycleDelay.
            if (bCyclePaylines && pSprite_PaylineCycleTimer.ActionsComplete())
            {
                iCurrentWinningLineIndex++;

                if (bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
                {
                    SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex));
                }

                // With three lines, the index runs 0, 1, 2. Reaching 3 sets the flag and queues no
                // new delay, so cycling stops at that point.
                if (iCurrentWinningLineIndex > pCurrentWinningLines.Size() - 1)
                {
                    bShownAllWinningPaylines = true;
                }

                else
                {
                    fPaylineCycleDelay = fPaylineCycleRate;
                    pSprite_PaylineCycleTimer.QueueDummyAction(timeMS, fPaylineCycleDelay);
                }
                // Guards the indexer below: once the index has passed the last line, no lookup
                // beyond the list is made.
                if(!bShownAllWinningPaylines)
                {
                    WinningLineInfo winningLineInfo = pCurrentWinningLines[iCurrentWinningLineIndex];

                    // Reset clears the previous payline first. The cast requires the renderer to
                    // be a GARRETRAPaylineRenderer, and it receives the same delay as the timer.
                    paylineRenderer.Reset();
                    ((GARRETRAPaylineRenderer)paylineRenderer).SetPaylineCycleRate(fPaylineCycleDelay);

                    // A line without a symbol list is drawn from a clone carrying the added
                    // offset, so the stored line keeps its own creditsWon. Scatter lines built
                    // below always get a list, so they take the plain branch.
                    if (winningLineInfo.GetSymbolsInPayline() == null)
                    {
                        WinningLineInfo adjustWinningLineInfoForSpoof = winningLineInfo.Clone();    //FOR SPOOFING ONLY
                        adjustWinningLineInfoForSpoof.creditsWon +=i64FSOffsetSpoof; //FOR SPOOFING ONLY
                        paylineRenderer.CreatePayline(adjustWinningLineInfoForSpoof); //FOR SPOOFING ONLY
                    }
   
                    else
                    {
                        paylineRenderer.CreatePayline(winningLineInfo);
                    }

                    // The message uses the uncloned line's text and colour, so it never shows the
                    // offset.
                    SetMessageText(winningLineInfo.text, winningLineInfo.payboxColor);
                }

            }
        }


        /// <summary>
        /// Reel 0's symbol list supplies two templates: the first scatter, and the first bonus
        /// symbol that is not wild. The method adds nothing when no scatter is found there or when
        /// the computed payout is zero.
        /// </summary>
        public override void SetScatterPayout(long totalBet, long betPerLine, bool doingFreeSpins)
        {
            var reelSymbols = pListReels[0].pListSymbols;
            HydraSymbol scatterSymbol = null;
            HydraSymbol jackpotSymbol = null;
            for (int sym = 0; sym < reelSymbols.Length; sym++)
            {
                if (reelSymbols[sym] != null && reelSymbols[sym].IsScatterSymbol())
                {
                    scatterSymbol = reelSymbols[sym];
                    break;
                }
            }

            for (int sym = 0; sym < reelSymbols.Length; sym++)
            {
                if (reelSymbols[sym] != null && reelSymbols[sym].IsBonusSymbol() && !reelSymbols[sym].SymbolIsWild())
                {
                    jackpotSymbol = reelSymbols[sym];
                    break;
                }
            }

            if (scatterSymbol != null && scatterSymbol.SymbolIsWild()) //10X pay symbol is assigned a wild frame so pay for all, since we don't reset the symbol
            {
                // Pay array index i holds the pay for i+1 symbols, so counts 1 to 5 are copied
                // from the bonus symbol. This branch needs a non-wild bonus symbol to have been
                // found.
                int[] jackpotpays = new int[5];

                for (int i = 0; i < 5; i++)
                {
                    jackpotpays[i] = jackpotSymbol.GetSymbolPay(i + 1);
                }
                scatterSymbol.SetSymbolPay(jackpotpays);
            }
            if (scatterSymbol == null)
            {
                return;
            }

            // When adjacency is required, the reel loop stops at the first reel without a scatter.
            // For example, with scatters on reels 0, 1 and 3, the count is 2 instead of 3.
            bool scatterMustBeAdjacent = scatterSymbol.ScatterPayMustBeAdjacent();

            int currentReel = 0;
            int currentRow = 0;
            PhantomArrayList<HydraSymbol> symbolsInLine = new PhantomArrayList<HydraSymbol>();
            HydraSymbol symbolInReelToBeChecked;

            int numScattersOnscreen = 0;
            for (currentReel = 0; currentReel < GetNumberOfReels(); ++currentReel)
            {
                bool scatterPresentOnReel = false;

                // Every reel starts at reel 0's start row and runs through iVisibleRowCount
                // inclusive. For example, a start of 1 and a count of 3 checks rows 1, 2 and 3.
                for (currentRow = GetVisibleRowInReel(0); currentRow < pListReels[currentReel].iVisibleRowCount + 1; ++currentRow)
                {
                    symbolInReelToBeChecked = GetHydraSymbolImage(currentReel, currentRow);

                    if (symbolInReelToBeChecked.IsScatterSymbol())
                    {
                        scatterPresentOnReel = true;
                        symbolsInLine.Add(symbolInReelToBeChecked);

                        numScattersOnscreen++;
                        // A symbol flagged this way ends the reel's scan after its first hit, so
                        // that reel adds at most one scatter.
                        if (symbolInReelToBeChecked.CountOneScatterPerReel())
                        {
                            break;
                        }
                    }
                }

                if (scatterMustBeAdjacent && !scatterPresentOnReel)
                {
                    break;
                }
            }

            WinningLineInfo scatterWinningLineInfo = new WinningLineInfo();
            int multiplier = 1;

            // If this check rejects the collected symbols for payline -1, the multiplier stays 1.
            if (PaylineUsesMultiplierForPayout(symbolsInLine, -1))
            {
                /* Symbols in line must be present in order to get the multiplier */
                multiplier = GetMultiplierForPayout();
            }
            // Hidden scatters raise the pay index, but only visible ones are counted in
            // numScattersOnscreen. For example, 3 visible, 0 hidden, a pay of 5, totalBet 50 and
            // multiplier 2 gives 500.
            long scatterPayout = scatterSymbol.GetSymbolPay(numScattersOnscreen + nHiddenScatterSymbols) * totalBet * multiplier;


            // A zero payout adds no line and broadcasts no event.
            if (scatterPayout > 0)
            {
                scatterWinningLineInfo.SetWinningHydraSymbol(scatterSymbol);
                scatterWinningLineInfo.SetSymbolsInPayline(symbolsInLine);
                scatterWinningLineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
                // A paylineIndex of -1 ties the line to no payline, matching the -1 given to the
                // multiplier check and the pay text.
                scatterWinningLineInfo.paylineIndex = -1;
                scatterWinningLineInfo.payboxColor = new PhantomColor(.98f, 0f, .482f, 1f);
                scatterWinningLineInfo.creditsWon = scatterPayout;
                scatterWinningLineInfo.winningSymbolCount = numScattersOnscreen;
                scatterWinningLineInfo.ClearWinningSymbols();
                scatterWinningLineInfo.AddWinningSymbol(scatterSymbol.GetIndex());

                scatterWinningLineInfo.iPaylineMultiplier = multiplier;

                // Every visible cell holding the scatter's index is marked on all reels, including
                // reels past an adjacency cut-off.
                for (int i = 0; i < pListReels.Size(); i++)
                {
                    for (int j = GetVisibleRowInReel(0); j <= pListReels[i].iVisibleRowCount; j++)
                    {
                        if (GetSymbolImageIndex(i, j) == scatterSymbol.GetIndex())
                        {
                            scatterWinningLineInfo.AddSymbolOfInterest(i, j);
                        }
                    }
                }

                scatterWinningLineInfo.text = GetLinePayTextForPayline(-1, scatterPayout, GetMultiplierForPayout());

                AddWinningLine(scatterWinningLineInfo);

                // While the free-spin offset is being calculated, the line is still added but the
                // scatter event is not sent.
                if (!bCalculatingFreeSpinWinOffset)
                    SlotEventDispatcher.Broadcast(new SlotEventScatterPay(numScattersOnscreen, doingFreeSpins, scatterWinningLineInfo.creditsWon));
            }
        }

        /// <summary>
        /// Counts rows from the reel's start row through GetNumberOfVisibleRowsForReel inclusive.
        /// For example, a start of 2 and a value of 5 checks rows 2 to 5, four cells.
        /// </summary>
        protected override int GetNumberOfWildsOnReel(int iReelID)
        {
            int numWilds = 0;
            for (int row = GetVisibleRowInReel(iReelID); row <= GetNumberOfVisibleRowsForReel(iReelID); row++)
            {
                if (IsSymbolWild(iReelID, row))
                {
                    numWilds++;
                }
            }
            return numWilds;
        }

        /// <summary>
        /// Uses the same row range as GetNumberOfWildsOnReel but tests each symbol image's
        /// SymbolIsWild, and returns true when at least one is found.
        /// </summary>
        protected override bool AreTherePaylineContributingWildsOnReel(int iReelID)
        {
            int numWilds = 0;
            for (int row = GetVisibleRowInReel(iReelID); row <= GetNumberOfVisibleRowsForReel(iReelID); row++)
            {
                if (GetHydraSymbolImage(iReelID, row).SymbolIsWild())
                {
                    numWilds++;
                }
            }
            return numWilds > 0;
        }

        /// <summary>
        /// Requires the reel at iReelId to be a DoubleBlessingsSlotReel; its IStartRowId is the
        /// first row the scans above read.
        /// </summary>
        private int GetVisibleRowInReel(int iReelId)
        {
            return (pListReels[iReelId] as DoubleBlessingsSlotReel).IStartRowId;
        }

        #region Setter Getter
        public void Seti64FSOffsetSpoof(long i64Spoof)
        {
            i64FSOffsetSpoof = i64Spoof;
        }

        public void SetPaylineCycleRate(float _fPaylineCycleRate)
        {
            fPaylineCycleRate = _fPaylineCycleRate;
        }

        /// <summary>
        /// Changes only the first row later scans read on this reel; the symbols themselves are
        /// untouched.
        /// </summary>
        public void SetVisibleRowInReel(int iReelId, int iStartRowId)
        {
            (pListReels[iReelId] as DoubleBlessingsSlotReel).IStartRowId = iStartRowId;
        }

        /// <summary>
        /// Entry i becomes reel i's start row. Only as many reels as the array has entries are
        /// updated, and the array must not be longer than the reel list.
        /// </summary>
        public void ResetVisibleRow(int[] _iNumOfRowsInReel)
        {
            for (int i = 0; i < _iNumOfRowsInReel.Length; i++)
            {
                (pListReels[i] as DoubleBlessingsSlotReel).IStartRowId = _iNumOfRowsInReel[i];
            }
        }
        #endregion
    }
}
