using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A reel set with more than one scatter symbol: each scatter symbol of the set pays on its own
	/// count, as its own winning line, instead of only the first scatter symbol found (as the base
	/// <see cref="HydraReelSet"/> does). Pays from the payout evaluator are used as given.
	/// </summary>
	public class MultiScatterPayReelSet : HydraReelSet
	{
		protected bool bPayEachScatterSymbol;

		public MultiScatterPayReelSet(bool bPayEachScatterSymbol, bool bShowAsCash = true) : base(bShowAsCash)
		{
			this.bPayEachScatterSymbol = bPayEachScatterSymbol;
		}

		public override void SetScatterPayout(long totalBet, long betPerLine, bool doingFreeSpins)
		{
			if (UsesPayoutEvaluator || !bPayEachScatterSymbol)
			{
				base.SetScatterPayout(totalBet, betPerLine, doingFreeSpins);
				return;
			}

			// Each scatter symbol index of reel 0's symbol set is counted once.
			HydraSymbol[] slotSymbolsOnReelZero = pListReels[0].pListSymbols;
			List<int> countedIndices = new List<int>();
			for (int i = 0; i < slotSymbolsOnReelZero.Length; i++)
			{
				HydraSymbol aScatterSymbol = slotSymbolsOnReelZero[i];
				if (aScatterSymbol == null || !aScatterSymbol.IsScatterSymbol() || countedIndices.Contains(aScatterSymbol.GetIndex()))
				{
					continue;
				}
				countedIndices.Add(aScatterSymbol.GetIndex());
				SetScatterPayoutForSymbol(aScatterSymbol, totalBet, doingFreeSpins);
			}
		}

		/// <summary>
		/// Counts the visible symbols of this scatter's index (rows 1 to the visible row count) and
		/// adds a winning line when its pay for that count is above 0.
		/// </summary>
		protected virtual void SetScatterPayoutForSymbol(HydraSymbol aScatterSymbol, long totalBet, bool doingFreeSpins)
		{
			bool bScatterMustBeAdjacent = aScatterSymbol.ScatterPayMustBeAdjacent();
			PhantomArrayList<HydraSymbol> pList_LineSymbols = new PhantomArrayList<HydraSymbol>();
			List<SlotSymbolPosition> sspForWinningSymbols = new List<SlotSymbolPosition>();
			int iTotalScattersPresent = 0;

			for (int reelIndex = 0; reelIndex < GetNumberOfReels(); reelIndex++)
			{
				bool thisReelHasScatter = false;
				for (int rowIndex = 1; rowIndex < (pListReels[reelIndex].iVisibleRowCount + 1); rowIndex++)
				{
					HydraSymbol scatterSymbol = GetHydraSymbolImage(reelIndex, rowIndex);
					if (scatterSymbol.GetIndex() == aScatterSymbol.GetIndex())
					{
						thisReelHasScatter = true;
						pList_LineSymbols.Add(scatterSymbol);
						sspForWinningSymbols.Add(new SlotSymbolPosition(reelIndex, rowIndex));
						iTotalScattersPresent++;
						if (scatterSymbol.CountOneScatterPerReel())
						{
							break;
						}
					}
				}
				if (bScatterMustBeAdjacent && !thisReelHasScatter)
				{
					break;
				}
			}

			int iMultiplier = 1;
			if (PaylineUsesMultiplierForPayout(pList_LineSymbols, -1))
			{
				iMultiplier = GetMultiplierForPayout();
			}

			long totalScatterWin = aScatterSymbol.GetSymbolPay(iTotalScattersPresent) * totalBet * iMultiplier;
			if (totalScatterWin <= 0)
			{
				return;
			}

			WinningLineInfo winningLine = new WinningLineInfo();
			winningLine.SetWinningHydraSymbol(aScatterSymbol);
			winningLine.SetSymbolsInPayline(pList_LineSymbols);
			winningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			winningLine.paylineIndex = -1;
			winningLine.payboxColor = new PhantomColor(0.980f, 0.000f, 0.482f, 1.0f);
			winningLine.creditsWon = totalScatterWin;
			winningLine.winningSymbolCount = iTotalScattersPresent;
			winningLine.ClearWinningSymbols();
			winningLine.AddWinningSymbol(aScatterSymbol.GetIndex());
			winningLine.iPaylineMultiplier = iMultiplier;
			winningLine.SetSlotSymbolPositionsForWinningSymbols(sspForWinningSymbols);
			for (int i = 0; i < sspForWinningSymbols.Count; i++)
			{
				winningLine.AddSymbolOfInterest(sspForWinningSymbols[i].reel, sspForWinningSymbols[i].row);
			}
			winningLine.text = getLinePayForPayline(winningLine.paylineIndex, totalScatterWin, iMultiplier);

			AddWinningLine(winningLine);

			if (!bCalculatingFreeSpinWinOffset)
			{
				SlotEventDispatcher.Broadcast(new SlotEventScatterPay(iTotalScattersPresent, doingFreeSpins, winningLine.creditsWon));
			}
		}
	}
}
