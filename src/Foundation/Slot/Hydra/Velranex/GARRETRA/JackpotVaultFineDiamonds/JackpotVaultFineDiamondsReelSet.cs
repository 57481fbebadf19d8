/*
 * Draws the reels in two symbol passes and computes scatter wins. Render walks the reels from last
 * to first twice, first with false and then with true, calling each optional hook after its pass.
 * SetScatterPayout takes its reference scatter and bonus symbols from the first reel's symbol
 * list, copies the bonus symbol's pays onto a wild scatter, counts scatters and wilds across every
 * visible row, and adds one winning line and a broadcast when the pay is above zero.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.JackpotVaultFineDiamonds
{
using UnityEngine;

using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.Common;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA;

using JVFDslotState = JackpotVaultFineDiamondsSlotState;
using JVFDenums = JackpotVaultFineDiamondsSlotEnums;

public class JackpotVaultFineDiamondsReelSet : GARRETRAReelSet
{
  public JackpotVaultFineDiamondsReelSet(bool bShowAsCash)
  : base(bShowAsCash)
  {
  }
          
  public override void Render()
  {
    if(false == bIsVisible)
    {
      return;
    }
        
    for(int from = pListReels.Size() - 1; from >= 0; from--)
    {
      pListReels[from].RenderSymbols(false);
    }
        
    if(null != renderAfterFirstSymbolsLayer)
    {
      renderAfterFirstSymbolsLayer();
    }
        
    for(int from = pListReels.Size() - 1; from >= 0; from--)
    {
      pListReels[from].RenderSymbols(true);
    }
        
    if(null != renderAfterSecondSymbolsLayer)
    {
      renderAfterSecondSymbolsLayer();
    }
  }

  public override void SetScatterPayout(long totalBet, long betPerLine, bool doingFreeSpins)
  {
    int i = 0;
    // Only the first reel's symbol list is searched for the reference scatter and bonus symbols.
    HydraSymbol[] aSymbolArray = pListReels[0].pListSymbols;
    HydraSymbol winningScatterSymbol = null;
    HydraSymbol fsSymbol = null;

    
    for(i = 0; i < aSymbolArray.Length; i++)
    {
      if((aSymbolArray[i] != null) && aSymbolArray[i].IsScatterSymbol())
      {
        winningScatterSymbol = aSymbolArray[i];
        break;
      }
    }

    // In free spins the first bonus symbol that is also wild is taken; otherwise the first bonus
    // symbol that is not wild.
    for(i = 0; i < aSymbolArray.Length; i++)
    {
      if(doingFreeSpins)
      {
        if((aSymbolArray[i] != null) && aSymbolArray[i].IsBonusSymbol() && aSymbolArray[i].SymbolIsWild())
        {
          fsSymbol = aSymbolArray[i];
          break;
        }
      }
      else if(false == doingFreeSpins)
      {
        if((aSymbolArray[i] != null) && aSymbolArray[i].IsBonusSymbol() && !aSymbolArray[i].SymbolIsWild())
        {
          fsSymbol = aSymbolArray[i];
          break;
        }
      }
    }

    // Scatter symbols should always pay the same as the wild.
    if(null != winningScatterSymbol && winningScatterSymbol.SymbolIsWild())
    {
      // Pays for counts 1 through 5 are copied, so a wild scatter pays exactly as the chosen bonus
      // symbol does.
      int[] pays = new int[5];

      for(i = 0; i < 5; i++)
        pays[i] = fsSymbol.GetSymbolPay(i + 1);

      winningScatterSymbol.SetSymbolPay(pays);
    }

    // No scatter in the first reel's list means no scatter pay is computed at all.
    if(null == winningScatterSymbol)
    {
      return;
    }

    bool bMustBeAdjacent = winningScatterSymbol.ScatterPayMustBeAdjacent();
    int regularScatterCount = 0;
    int nReelCount = 0;
        
    PhantomArrayList<HydraSymbol> pSymbolArray = new PhantomArrayList<HydraSymbol>();
        
    // Count up the scatters to see if we get pay for them.
    for(nReelCount = 0; nReelCount < GetNumberOfReels(); nReelCount++)
    {
      bool bFoundScatterOnReel = false;
      
      // Visible rows are 1-based, running from 1 to iVisibleRowCount inclusive.
      for(int nVisibleRow = 1; nVisibleRow < pListReels[nReelCount].iVisibleRowCount + 1; nVisibleRow++)
      {
        HydraSymbol pSymbol = GetHydraSymbolImage(nReelCount, nVisibleRow);
        
        // Wilds count toward the scatter total, so two scatters and one wild count as 3.
        if(pSymbol.IsScatterSymbol() || pSymbol.SymbolIsWild())
        {
          bFoundScatterOnReel = true;
          pSymbolArray.Add(pSymbol);
          
          regularScatterCount++;

          // For such symbols at most one hit is counted per reel.
          if(pSymbol.CountOneScatterPerReel())
          {
            break;
          }
        }
      }
      
      // With adjacency required, counting stops at the first reel without a hit: hits on reels 1
      // and 2 but none on reel 3 count reels 1 and 2 only.
      if(bMustBeAdjacent)
      {
        if(false == bFoundScatterOnReel)
          break;
      }
    }

    WinningLineInfo newWin = new WinningLineInfo();
    
    int multiplier = 1;
    if(PaylineUsesMultiplierForPayout(pSymbolArray, -1))
      multiplier = GetMultiplierForPayout();

    // Example: 3 counted, 0 hidden, a pay of 2 for that count, total bet 50 and multiplier 1 give
    // 2 × 50 × 1 = 100 credits.
    long scatterPayEarned = winningScatterSymbol.GetSymbolPay(regularScatterCount + nHiddenScatterSymbols) * totalBet * multiplier;
    
    if(scatterPayEarned > 0)
    {
      newWin.SetWinningHydraSymbol(winningScatterSymbol);
      newWin.SetSymbolsInPayline(pSymbolArray);
      newWin.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
      // The pay box color is fixed for every scatter win.
      newWin.paylineIndex = -1; // indicates scatter win
      newWin.payboxColor = new PhantomColor(.98f, .000f, .482f, 1.000f);
      newWin.creditsWon = scatterPayEarned;
      newWin.winningSymbolCount = regularScatterCount;
      newWin.ClearWinningSymbols();
      newWin.AddWinningSymbol(winningScatterSymbol.GetIndex());
      newWin.iPaylineMultiplier = multiplier;
      
      // find matching symbols to highlight
      for(int j = 0; j < pListReels.Size(); j++)
      {
        for(int k = 1; k <= pListReels[j].iVisibleRowCount; k++)
        {
          // Every visible cell whose image index equals the scatter's index is highlighted,
          // wherever it lies.
          if(GetSymbolImageIndex(j, k) == winningScatterSymbol.GetIndex())
          {
            newWin.AddSymbolOfInterest(j, k);
          }
        }
      }

      newWin.text = GetLinePayTextForPayline(-1, scatterPayEarned, GetMultiplierForPayout());

      AddWinningLine(newWin);
      
      // While the free-spin win offset is being calculated, the win is still added but no scatter
      // event is broadcast.
      if(false == bCalculatingFreeSpinWinOffset)
      {
        // display the scatter payout.
        SlotEventDispatcher.Broadcast(new SlotEventScatterPay(regularScatterCount, doingFreeSpins, newWin.creditsWon));
      }
    }
  }
}

}
