/*
 * Scores and displays wins for a reel set whose reels can switch individual rows on and off: only
 * active rows count toward ways pays, scatter pays and symbol queries. DoAnywayPayPayouts and
 * SetScatterPayout each build WinningLineInfo records and register them with AddWinningLine.
 * SetPaylinesToCycle then shows the first record, and UpdatePaylineCycle steps through the rest
 * each time the cycle timer sprite runs out. The label text for each win comes from the two
 * formatting methods attached in the constructor. Render draws reels and winning-symbol animations
 * in two passes, so winning symbols sit above each pass of reel symbols, and puts the message text
 * on top.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitUltraPaysSunDragon
{
  using Unity.IL2CPP.CompilerServices;
  using System.Collections.Generic;

  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  [Il2CppSetOption(Option.DivideByZeroChecks, false)]
  internal class QuickHitUltraPaysSunDragonReelSet : HydraReelSet
  {
    /// <summary>
    /// Registers this class's two formatters as the line-pay text and multiplier callbacks, so win
    /// labels use the wording defined below rather than the base wording.
    /// </summary>
    public QuickHitUltraPaysSunDragonReelSet(bool bShowAsCash)
      : base(bShowAsCash)
    {
      this.AttachGetLinePayForPayline(this.GetSunDragonLinePayTextForPayline);
      this.AttachGetLinePayMultiplier(this.GetSunDragonLinePayMultiplierText);
    }

    public override string GetLinePayScatterPayText()
    {
      // The label is fixed and does not depend on any payline.
      return "Scatter Pays: ";
    }

    public override string GetLinePayLinePaysText(int iPaylineIndex)
    {
      // The payline index is ignored, so every line pay gets the same label.
      return "Pays: ";
    }

    /// <summary>
    /// Index 0 is treated as the scatter line and gets no multiplier suffix. Any other index,
    /// including negative ones, gets the normal label followed by the multiplier text, so a ways
    /// win passed -1 ends in something like " (x 12 Ways)".
    /// </summary>
    public string GetSunDragonLinePayTextForPayline(int paylineIndex, long creditsWon, int paylineMultiplier)
    {
      string paylineText = string.Empty;
      string paylineIdentifier = (paylineIndex == 0) ? getLinePayScatterTextForPayline() : getLinePayNormalTextForPayline(paylineIndex);
      paylineText = paylineIdentifier + getLinePayCreditsWonText(creditsWon);
      if (paylineIndex != 0)
      {
        paylineText += getLinePayMulitplierText(paylineMultiplier);
      }
      return paylineText;
    }

    /// <summary>
    /// Returns the ways multiplier text, pluralised when there is more than one way.
    /// </summary>
    public string GetSunDragonLinePayMultiplierText(int paylineMultiplier)
    {
      string result = " (x " + paylineMultiplier.ToString() + " Way";
      // Only values above one are plural: 1 gives " (x 1 Way)", 3 gives " (x 3 Ways)", and 0 or a
      // negative value also stays singular.
      if (paylineMultiplier > 1)
      {
        result += "s";
      }
      result += ")";
      return result;
    }

    /// <summary>
    /// Ways payout evaluation over the active rows, where wild multipliers add to a reel's way count.
    /// </summary>
    public override void DoAnywayPayPayouts()
    {
      for (int i = 0; i < this.pList_PayingHydraSymbols.Size(); i++)
      {
        HydraSymbol pSymbol = this.pList_PayingHydraSymbols[i];

        // Scatters are only lines when instructed
        if (pSymbol.IsScatterSymbol() && !bScattersAreLinesAlso)
        {
          // Only this scatter is skipped; later paying symbols are still evaluated.
          continue;
        }

        // Don't allow duplicate pays of tall stacks.  Check to see if 
        // a previous payline contained the symbol of intreset and was
        // tall and contained this symbol of interest.  The way this
        // is setup, a tall stack symbol will have consecutive indices
        // regardless of the number of pseudo rows it occupies.
        int previousPaylineNumber = i - 1;
        // Set when this symbol is a tall form of any earlier paying symbol, so the same stack is
        // not paid a second time under another index.
        bool dontPayThisPayline = false;
        if (i > 0)
        {
          previousPaylineNumber = i - 1;
          while (previousPaylineNumber >= 0)
          {
            // Asks whether the current symbol is the tall version of the earlier symbol's index,
            // not the reverse.
            if (pSymbol.SymbolIsTallSymbol(this.pList_PayingHydraSymbols.At(previousPaylineNumber).GetIndex()))
            {
              dontPayThisPayline = true;
            }
            // Scan all previous paylines as we can have two or more tall symbols of the same type
            previousPaylineNumber--;
          }
        }

        // Do the payline check
        if (dontPayThisPayline)
        {
          continue;
        }

        // The arrays below are indexed by reel and sized to the full reel count, although only the
        // first iMatches entries are filled.
        int reel = 0;
        int row = 0;
        int iMatches = 0;
        int[] symbolsPerReel = new int[this.GetNumberOfReels()]; //any active symbol match counts towards num uniue paylines, only pays on symbol match
        int[] multipliersPerReel = new int[this.GetNumberOfReels()];
        for (int j = 0; j < multipliersPerReel.Length; j++)
        {
          multipliersPerReel[j] = 0;
        }
        PhantomArrayList<HydraSymbol> pWinningHydraSymbols = new PhantomArrayList<HydraSymbol>();
        List<SlotSymbolPosition> lSSPWinning = new List<SlotSymbolPosition>();
        // iMatches is used twice: as the pay-table key for GetSymbolPay, and as the number of
        // reels, counted from reel 0, that the loop below scans.
        iMatches = this.GetNumberOfReelsWithPayingSymbols(pSymbol);
        if (iMatches > 0)
        {
          int cash = pSymbol.GetSymbolPay(iMatches);

          // As a performance improvement, we will not continue checking
          // lines if the cash is zero.
          if (cash != 0)
          {
            // Each reel contributes its count of matching active rows, and may also contribute an
            // extra amount from a multiplier wild.
            for (reel = 0; reel < iMatches; reel++)
            {
              symbolsPerReel[reel] = this.GetNumberOfPayingSymbolsOnReel(reel, pSymbol);
              QuickHitUltraPaysSunDragonSlotReel thisReel = (QuickHitUltraPaysSunDragonSlotReel)this.pListReels[reel];
              // When a scanned reel has no paying symbol, its count stays 0 and the loop stops.
              // That 0 enters the product below, so the win comes to 0 and no line is added.
              if (symbolsPerReel[reel] == 0)
              {
                break;
              }

              // Rows are scanned from 1 through TotalRows inclusive, and only rows the reel
              // reports as active take part.
              for (row = 1; row <= thisReel.TotalRows; row++)
              {
                if (thisReel.IsRowActive(row))
                {
                  HydraSymbol pPayingSymbol = this.GetHydraSymbolImage(reel, row);
                  // This is the same three-way match used by GetNumberOfPayingSymbolsOnReel: the
                  // exact symbol, a tall form of it, or a wild when the symbol accepts wilds.
                  if (pSymbol.GetIndex() == pPayingSymbol.GetIndex()
                      || pPayingSymbol.SymbolIsTallSymbol(pSymbol.GetIndex()) // Handle tall symbols as required
                      || (pPayingSymbol.SymbolIsWild() && pSymbol.WildsCountAsThis()))
                  {
                    int symbolMultiplier = pPayingSymbol.GetWildOnlyMultiplier();
                    // A wild with multiplier m adds m-1 ways to its reel. For example, one x3 wild
                    // on a reel holding two matches counts as 2+2=4. The value is assigned, not
                    // added, so with several such wilds on one reel the last row scanned decides
                    // it.
                    if (symbolMultiplier >= 2)
                    {
                      multipliersPerReel[reel] = symbolMultiplier - 1;
                    }
                    pWinningHydraSymbols.Add(pPayingSymbol);
                    lSSPWinning.Add(new SlotSymbolPosition(reel, row));
                  }
                }
              }
            }
            // Reel 0 contributes only its raw count; any multiplier found on reel 0 is not part of
            // the product.
            int iUniqueLines = symbolsPerReel[0];
            for (reel = 1; reel < iMatches; reel++)
            {
              // Worked example: counts {2,1,3} with extras {0,1,0} give 2*(1+1)*(3+0)=12 ways.
              iUniqueLines *= symbolsPerReel[reel] + multipliersPerReel[reel];
            }

            long winnings = (long)cash * iUniqueLines * this.m_iBetPerLine;
            if (winnings > 0)
            {
              winnings *= this.GetMultiplierForPayout();
              WinningLineInfo pInfo = new WinningLineInfo();
              pInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
              // For ways wins, paylineIndex holds the symbol index instead of a payline number.
              pInfo.paylineIndex = pSymbol.GetIndex(); //we pay on symbol index, not payline

              // This counts winning positions, including wilds, not the number of reels.
              pInfo.winningSymbolCount = pWinningHydraSymbols.Size();
              pInfo.iNumberOfUniquePaylines = iUniqueLines;
              if (this.bUseCombinationPaysText)
              {
                pInfo.text = this.GetCombinationPaysText(winnings, pInfo.iNumberOfUniquePaylines, cash, this.GetMultiplierForPayout(), this.GetMultiplierForPayline(pWinningHydraSymbols, pWinningHydraSymbols.Size()));
              }
              else
              {
                // Passing -1 selects the non-scatter text, and the multiplier shown is the payout
                // multiplier times the number of ways.
                pInfo.text = this.getLinePayForPayline(-1, cash * this.m_iBetPerLine, GetMultiplierForPayout() * iUniqueLines);
              }
              pInfo.creditsWon = winnings;
              pInfo.payboxColor = new PhantomColor(0.98f, 0.0f, 0.482f, 1.0f);

              // The symbol list and the position list were filled together in the row scan, so
              // entries at the same index describe the same cell.
              pInfo.SetSymbolsInPayline(pWinningHydraSymbols);
              pInfo.SetSlotSymbolPositionsForWinningSymbols(lSSPWinning);
              if (pWinningHydraSymbols != null && pWinningHydraSymbols.Size() > 0)
              {
                pInfo.SetWinningHydraSymbol(pWinningHydraSymbols[0]);
              }

              pInfo.AddWinningSymbol(pSymbol.GetIndex());
              for (int j = 0; j < lSSPWinning.Count; j++)
              {
                // Every matched cell is marked as a symbol of interest so the renderer can
                // highlight it.
                pInfo.AddSymbolOfInterest(lSSPWinning[j].reel, lSSPWinning[j].row);
              }
              this.AddWinningLine(pInfo);
            }
          }
        }
      }
    }

    public override void SetScatterPayout(long totalBet, long betPerLine, bool doingFreeSpins)
    {
      int i = 0;
      int j = 0;
      int iScatterCount = 0;
      List<SlotSymbolPosition> lSSPWinning = new List<SlotSymbolPosition>();

      // When an evaluator has supplied ScatterPays, those results are turned into lines directly.
      // Otherwise the scatters are counted here from the visible reels.
      if (this.UsesPayoutEvaluator)
      {
        if (this.ScatterPays == null)
        {
          return;
        }
        for (i = 0; i < this.ScatterPays.Count; i++)
        {
          WinningLineInfo pInfo = new WinningLineInfo();
          PhantomArrayList<HydraSymbol> pHydraSymbolsInPayline = new PhantomArrayList<HydraSymbol>();
          HydraPhantomPay pScatterPay = this.ScatterPays[i];
          // Collects the symbol image at each pay position. The line relies on each pay having at
          // least one position, because element 0 is read right after.
          for (int k = 0; k < pScatterPay.lsppPayPositions.Count; k++)
          {
            SymbolPayPosition pSPP = pScatterPay.lsppPayPositions[k];
            pHydraSymbolsInPayline.Add(this.GetHydraSymbolImage(pSPP.iReel, pSPP.iRow));
          }

          // Reconfigure the winning line info.
          pInfo.SetWinningHydraSymbol(pHydraSymbolsInPayline[0]);
          pInfo.SetSymbolsInPayline(pHydraSymbolsInPayline);
          pInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
          pInfo.paylineIndex = pScatterPay.payline;
          pInfo.payboxColor = new PhantomColor(0.98f, 0.0f, 0.482f, 1.0f);
          pInfo.creditsWon = pScatterPay.pay;
          pInfo.winningSymbolCount = pScatterPay.lsppPayPositions.Count;
          pInfo.ClearWinningSymbols();
          // The winning symbol id comes from the first pay position.
          pInfo.AddWinningSymbol(pScatterPay.lsppPayPositions[0].iSymbol);
          pInfo.iPaylineMultiplier = pScatterPay.multiplier;
          // Evaluator pays are per unit of total bet, so the credits are scaled by totalBet before
          // the text is built, and the text shows the scaled amount.
          pInfo.creditsWon *= totalBet;
          pInfo.text = this.getLinePayForPayline(pScatterPay.payline, pInfo.creditsWon, pScatterPay.multiplier);
          this.AddWinningLine(pInfo);
        }
      }
      else
      {
        // Determine the scatter symbol.
        HydraSymbol[] pFirstReelSymbols = this.pListReels[0].pListSymbols;
        // The scatter is the first scatter symbol found in reel 0's symbol list; if none exists
        // there, no scatter pay is computed.
        HydraSymbol pScatterSymbol = null;
        for (i = 0; i < pFirstReelSymbols.Length; i++)
        {
          if (pFirstReelSymbols[i] != null && pFirstReelSymbols[i].IsScatterSymbol())
          {
            pScatterSymbol = pFirstReelSymbols[i];
            break;
          }
        }

        // Make sure we have a valid scatter symbol.
        if (pScatterSymbol == null)
        {
          return;
        }

        // The scatter payout may need to be adjacent.
        bool bAdjacent = pScatterSymbol.ScatterPayMustBeAdjacent();

        // Add the payline.
        PhantomArrayList<HydraSymbol> pPayline = new PhantomArrayList<HydraSymbol>();
        for (i = 0, iScatterCount = 0; i < this.GetNumberOfReels(); i++)
        {
          bool bScatterFound = false;
          // Rows run 1 through iVisibleRowCount. A scatter counts only if its row is active on
          // this reel.
          for (j = 1; j < this.pListReels[i].iVisibleRowCount + 1; j++)
          {
            HydraSymbol pPayingSymbol = this.GetHydraSymbolImage(i, j);
            if (pPayingSymbol.IsScatterSymbol())
            {
              if ((this.pListReels[i] as QuickHitUltraPaysSunDragonSlotReel).IsRowActive(j))
              {
                bScatterFound = true;
                pPayline.Add(pPayingSymbol);
                lSSPWinning.Add(new SlotSymbolPosition(i, j));
                ++iScatterCount;
                // For symbols that count one scatter per reel, the first active one found ends the
                // scan of that reel.
                if (pPayingSymbol.CountOneScatterPerReel())
                {
                  break;
                }
              }
            }
          }

          // If we don't have any scatters on this reel and we need the
          // scatters to be adjacent, bail out.
          if (bAdjacent && bScatterFound == false)
          {
            break;
          }
        }

        // Construct the winning line, determine the multiplier
        // and the winnings.
        WinningLineInfo pInfo = new WinningLineInfo();
        int iMultiplier = 1;
        // Whether the payout multiplier applies is decided for the whole collected line; without
        // it the multiplier stays 1.
        if (this.PaylineUsesMultiplierForPayout(pPayline, -1))
        {
          iMultiplier = this.GetMultiplierForPayout();
        }

        // nHiddenScatterSymbols is added to the visible count before the pay-table lookup.
        // Example: 3 visible scatters, 0 hidden, a pay of 2, totalBet 50 and multiplier 1 give 100
        // credits.
        long winnings = pScatterSymbol.GetSymbolPay(iScatterCount + this.nHiddenScatterSymbols) * totalBet * iMultiplier;
        if (winnings > 0)
        {
          pInfo.SetWinningHydraSymbol(pScatterSymbol);
          pInfo.SetSymbolsInPayline(pPayline);
          pInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
          // -1 marks this line as a scatter pay rather than a payline.
          pInfo.paylineIndex = -1;
          pInfo.payboxColor = new PhantomColor(0.98f, 0.0f, 0.482f, 1.0f);
          pInfo.creditsWon = winnings;
          pInfo.winningSymbolCount = iScatterCount;
          pInfo.ClearWinningSymbols();
          pInfo.AddWinningSymbol(pScatterSymbol.GetIndex());
          pInfo.iPaylineMultiplier = iMultiplier;
          pInfo.SetSlotSymbolPositionsForWinningSymbols(lSSPWinning);

          // Determine what positions are of interest.
          for (i = 0; i < this.pListReels.Size(); i++)
          {
            for (j = 1; j <= this.pListReels[i].iVisibleRowCount; j++)
            {
              // Highlights every visible cell showing the scatter index, including cells in
              // inactive rows, unlike the counting loop above.
              if (this.GetSymbolImageIndex(i, j) == pScatterSymbol.GetIndex())
              {
                pInfo.AddSymbolOfInterest(i, j);
              }
            }
          }

          // Index 0 makes the attached formatter use the scatter label and leave off the
          // multiplier suffix.
          pInfo.text = this.getLinePayForPayline(0, winnings, iMultiplier);
          this.AddWinningLine(pInfo);
          // The event is skipped during the free-spin win offset calculation, so listeners only
          // hear about pays that are actually shown.
          if (!this.bCalculatingFreeSpinWinOffset)
          {
            SlotEventDispatcher.Broadcast(new SlotEventScatterPay(iScatterCount, doingFreeSpins, pInfo.creditsWon));
          }
        }
      }
    }

    /// <summary>
    /// Counts exact index matches in active rows 0 through TotalRows inclusive; wilds and tall
    /// forms are not counted.
    /// </summary>
    public virtual int GetNumberOfActiveSymbolsOnReel(int iReelID, int iSymbolID)
    {
      int iActiveSymbols = 0;
      QuickHitUltraPaysSunDragonSlotReel quickHitUltraPaysSunDragonSlotReel = (QuickHitUltraPaysSunDragonSlotReel)this.pListReels[iReelID];
      for (int i = 0; i <= quickHitUltraPaysSunDragonSlotReel.TotalRows; i++)
      {
        if (quickHitUltraPaysSunDragonSlotReel.IsRowActive(i) && quickHitUltraPaysSunDragonSlotReel.slotSymbols[i].GetIndex() == iSymbolID)
        {
          iActiveSymbols++;
        }
      }
      return iActiveSymbols;
    }

    /// <summary>
    /// Unlike GetNumberOfActiveSymbolsOnReel, this also counts tall forms and, when the symbol
    /// accepts them, wilds.
    /// </summary>
    protected override int GetNumberOfPayingSymbolsOnReel(int iReelID, HydraSymbol pSymbol)
    {
      int iPayingSymbols = 0;
      QuickHitUltraPaysSunDragonSlotReel quickHitUltraPaysSunDragonSlotReel = (QuickHitUltraPaysSunDragonSlotReel)this.pListReels[iReelID];
      for (int i = 0; i <= quickHitUltraPaysSunDragonSlotReel.TotalRows; i++)
      {
        if (quickHitUltraPaysSunDragonSlotReel.IsRowActive(i))
        {
          HydraSymbol hydraSymbol = this.GetHydraSymbolImage(iReelID, i);
          if (pSymbol.GetIndex() == hydraSymbol.GetIndex() || hydraSymbol.SymbolIsTallSymbol(pSymbol.GetIndex()) || (hydraSymbol.SymbolIsWild() && pSymbol.WildsCountAsThis()))
          {
            iPayingSymbols++;
          }
        }
      }
      return iPayingSymbols;
    }

    /// <summary>
    /// Wild status comes from IsSymbolWild on the reel set, checked only on active rows.
    /// </summary>
    protected override int GetNumberOfWildsOnReel(int iReelID)
    {
      int iWilds = 0;
      QuickHitUltraPaysSunDragonSlotReel quickHitUltraPaysSunDragonSlotReel = (QuickHitUltraPaysSunDragonSlotReel)this.pListReels[iReelID];
      for (int i = 0; i <= quickHitUltraPaysSunDragonSlotReel.TotalRows; i++)
      {
        if (quickHitUltraPaysSunDragonSlotReel.IsRowActive(i) && this.IsSymbolWild(iReelID, i))
        {
          iWilds++;
        }
      }
      return iWilds;
    }

    /// <summary>
    /// Returns the centres of matching cells in row order, using the same exact-match and
    /// active-row rules as GetNumberOfActiveSymbolsOnReel.
    /// </summary>
    public PhantomArrayList<PhantomPoint> GetSymbolMidPositions(int iReelID, int iSymbolID)
    {
      PhantomArrayList<PhantomPoint> phantomArrayList = new PhantomArrayList<PhantomPoint>();
      QuickHitUltraPaysSunDragonSlotReel quickHitUltraPaysSunDragonSlotReel = (QuickHitUltraPaysSunDragonSlotReel)this.pListReels[iReelID];
      for (int i = 0; i <= quickHitUltraPaysSunDragonSlotReel.TotalRows; i++)
      {
        if (quickHitUltraPaysSunDragonSlotReel.IsRowActive(i) && quickHitUltraPaysSunDragonSlotReel.slotSymbols[i].GetIndex() == iSymbolID)
        {
          phantomArrayList.Add(quickHitUltraPaysSunDragonSlotReel.GetSymbolMidPosition(i));
        }
      }
      return phantomArrayList;
    }

    /// <summary>
    /// Returns the reel's symbol objects for the matching cells, in row order, by the same rules as
    /// GetSymbolMidPositions.
    /// </summary>
    public PhantomArrayList<HydraSymbol> GetSymbolsOfType(int iReelID, int iSymbolID)
    {
      PhantomArrayList<HydraSymbol> phantomArrayList = new PhantomArrayList<HydraSymbol>();
      QuickHitUltraPaysSunDragonSlotReel quickHitUltraPaysSunDragonSlotReel = (QuickHitUltraPaysSunDragonSlotReel)this.pListReels[iReelID];
      for (int i = 0; i <= quickHitUltraPaysSunDragonSlotReel.TotalRows; i++)
      {
        if (quickHitUltraPaysSunDragonSlotReel.IsRowActive(i) && quickHitUltraPaysSunDragonSlotReel.slotSymbols[i].GetIndex() == iSymbolID)
        {
          phantomArrayList.Add(quickHitUltraPaysSunDragonSlotReel.GetReelSymbol(i));
        }
      }
      return phantomArrayList;
    }

    /// <summary>
    /// Returns true as soon as the count reaches one or more. Here wild status is read from the
    /// symbol image, not from IsSymbolWild.
    /// </summary>
    protected override bool AreTherePaylineContributingWildsOnReel(int iReelID)
    {
      int iWilds = 0;
      QuickHitUltraPaysSunDragonSlotReel quickHitUltraPaysSunDragonSlotReel = (QuickHitUltraPaysSunDragonSlotReel)this.pListReels[iReelID];
      for (int i = 0; i <= quickHitUltraPaysSunDragonSlotReel.TotalRows; i++)
      {
        if (quickHitUltraPaysSunDragonSlotReel.IsRowActive(i) && this.GetHydraSymbolImage(iReelID, i).SymbolIsWild())
        {
          iWilds++;
        }
      }
      return iWilds > 0;
    }

    /// <summary>
    /// The delay argument is stored, but when there are winning lines the timer is armed with the
    /// payline renderer's own cycle interval instead.
    /// </summary>
    public override void SetPaylinesToCycle(float delay)
    {
      float timeMs = PhantomUtil.PhantomGetTimeMS();
      this.bCyclePaylines = true;
      this.fPaylineCycleDelay = delay;
      this.iCurrentWinningLineIndex = 0;
      this.bShownAllWinningPaylines = false;

      // Unless invisible symbols are meant to render during cycling, every reel is switched to
      // constrained rendering.
      if (!this.bRenderInvisibleSymbolsWhenPaylineCycling)
      {
        for (int i = 0; i < this.pListReels.Size(); i++)
        {
          if (!this.pListReels.At(i).ConstrainRendering)
          {
            this.pListReels.At(i).ConstrainRendering = true;
          }
        }
      }

      float paylineCycleDelay = this.fPaylineCycleDelay;
      if (this.pCurrentWinningLines.Size() > 0)
      {
        if (this.bShouldAnimateAllWinningSymbolsAtOnce)
        {
          this.StartAllWinningSymbolAnimations(timeMs);
        }

        WinningLineInfo winningLineInfo = this.pCurrentWinningLines[this.iCurrentWinningLineIndex];
        winningLineInfo.SetAllWinningSymbolsToAnimate();
        if (this.paylineRenderer != null)
        {
          (this.paylineRenderer as QuickHitUltraPaysSunDragonPaylineRenderer).Reset();
          (this.paylineRenderer as QuickHitUltraPaysSunDragonPaylineRenderer).CreatePayline(winningLineInfo);
        }
        
        this.SetMessageText(winningLineInfo.text, winningLineInfo.payboxColor);
        paylineCycleDelay = (this.paylineRenderer as QuickHitUltraPaysSunDragonPaylineRenderer).GetPaylineCycleInterval();
        // Clearing the queue first means only this one wait is pending. UpdatePaylineCycle
        // advances when that wait completes.
        this.pSprite_PaylineCycleTimer.ClearActionsQueue();
        this.pSprite_PaylineCycleTimer.QueueDummyAction(timeMs, paylineCycleDelay);
      }

      // Notify a client that the winning line has changed.
      if (this.bBroadcastLineInfo && this.iCurrentWinningLineIndex < this.pCurrentWinningLines.Size())
      {
        // Broadcast only when the index is within range, so nothing is sent when there are no
        // winning lines.
        SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(this.pCurrentWinningLines, this.iCurrentWinningLineIndex, false));
      }
    }

    /// <summary>
    /// Advances to the next winning line once the payline cycle timer has finished,
    /// using the payline renderer's cycle interval for the next wait.
    /// </summary>
    public override void UpdatePaylineCycle()
    {
      float timeMs = PhantomUtil.PhantomGetTimeMS();
      // Nothing happens until the wait queued by SetPaylinesToCycle or the previous step has
      // finished.
      if (this.bCyclePaylines && this.pSprite_PaylineCycleTimer.ActionsComplete())
      {
        // Stop any of the winning symbol animations.
        WinningLineInfo pWinningLine;
        if (this.pCurrentWinningLines.Size() > 0
            && this.iCurrentWinningLineIndex != -1
            && this.iCurrentWinningLineIndex < this.pCurrentWinningLines.Size())
        {
          pWinningLine = this.pCurrentWinningLines[this.iCurrentWinningLineIndex];
          if (this.bStopSymbolAnimationsWhenCyclingPaylines)
          {
            pWinningLine.StopSymbolAnimations();
          }
        }

        this.iCurrentWinningLineIndex++;

        // Notify a client that the winning line has changed.
        if (this.bBroadcastLineInfo && this.iCurrentWinningLineIndex < this.pCurrentWinningLines.Size())
        {
          SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(this.pCurrentWinningLines, this.iCurrentWinningLineIndex, false));
        }

        // Mark when every winning line has been shown.
        if (this.iCurrentWinningLineIndex > (this.pCurrentWinningLines.Size() - 1))
        {
          // Once every line has been shown, no new wait is queued and no further line is drawn.
          this.bShownAllWinningPaylines = true;
        }

        if (!this.bShownAllWinningPaylines)
        {
          // Show any winning symbol animations if they should be shown.
          if (this.bShouldAnimateAllWinningSymbolsAtOnce)
          {
            this.StartAllWinningSymbolAnimations(timeMs);
          }

          pWinningLine = this.pCurrentWinningLines[this.iCurrentWinningLineIndex];
          pWinningLine.SetAllWinningSymbolsToAnimate();
          if (this.paylineRenderer != null)
          {
            (this.paylineRenderer as QuickHitUltraPaysSunDragonPaylineRenderer).Reset();
            (this.paylineRenderer as QuickHitUltraPaysSunDragonPaylineRenderer).CreatePayline(pWinningLine);
          }
          
          this.SetMessageText(pWinningLine.text, pWinningLine.payboxColor);

          float paylineCycleDelay = this.fPaylineCycleDelay;
          // The stored delay is replaced by the renderer's interval, the same as in
          // SetPaylinesToCycle.
          paylineCycleDelay = (this.paylineRenderer as QuickHitUltraPaysSunDragonPaylineRenderer).GetPaylineCycleInterval();
          this.pSprite_PaylineCycleTimer.QueueDummyAction(timeMs, paylineCycleDelay);
        }
      }
    }

    public override void RenderPaylineLayer()
    {
      // We render the paylines with this.paylineRenderer, which is the renderer
      // for the winning symbol layer. So we dont render the paylines seperately.
    }

    public override void Render()
    {
      if (!this.bIsVisible)
      {
        return;
      }
      // Everything drawn below is clipped to the reel set's rectangle until the matching
      // RemoveLastClipRectAdded at the end.
      DrawUtils.AddClipRect(this.GetClipRect());

      // The renderer is updated before anything is drawn, so both winning-symbol passes use this
      // frame's state.
      this.paylineRenderer.Update();
      this.RenderAttachedSprite(this.pSprite_Underlay);

      // First reel pass (false), then winning symbols, then the hook. The second pass (true)
      // repeats the pattern, so each layer draws over the one before it.
      for (int reel = 0; reel < this.pListReels.Size(); reel++)
      {
        this.pListReels[reel].RenderSymbols(false);
      }

      // Setting to false will render any initial Winning Symbol animations.
      (this.paylineRenderer as QuickHitUltraPaysSunDragonPaylineRenderer).DrawWinningSymbols(false);
      if (this.renderAfterFirstSymbolsLayer != null)
      {
        this.renderAfterFirstSymbolsLayer.Invoke();
      }
      
      for (int reel = 0; reel < this.pListReels.Size(); reel++)
      {
        this.pListReels[reel].RenderSymbols(true);
      }

      // Setting to true will render any subsequent Winning Symbol animations.
      (this.paylineRenderer as QuickHitUltraPaysSunDragonPaylineRenderer).DrawWinningSymbols(true);
      if (this.renderAfterSecondSymbolsLayer != null)
      {
        this.renderAfterSecondSymbolsLayer.Invoke();
      }

      // The overlay and message text are drawn last, so they sit above the reels and win
      // animations.
      this.RenderAttachedSprite(this.pSprite_Overlay);
      if (this.messageStrokeTextSprite != null)
      {
        // Both message sprites are re-centred every frame on the first reel-set coordinate
        // rectangle.
        this.messageStrokeTextSprite.SetMidPosition(this.pList_HydraReelSetCoords[0].Center());
        this.messageStrokeTextSprite.Update();
        this.messageStrokeTextSprite.Draw();
      }
      if (this.messageCenterTextSprite != null)
      {
        this.messageCenterTextSprite.SetMidPosition(this.pList_HydraReelSetCoords[0].Center());
        this.messageCenterTextSprite.Update();
        this.messageCenterTextSprite.Draw();
      }
      DrawUtils.RemoveLastClipRectAdded();
    }
  }
}
