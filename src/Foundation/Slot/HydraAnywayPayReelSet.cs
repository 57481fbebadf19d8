using System.Collections.Generic;
using System.Linq;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Ways-to-win payouts: a symbol pays when it appears on consecutive reels from the left, and
	/// the pay is multiplied by the product of its match counts per reel.
	/// </summary>
	public class HydraAnywayPayReelSet : HydraReelSet
	{
		protected int iNumberOfUniqueLines;
		protected bool bUseGetAnywayPayText;

		public HydraAnywayPayReelSet(bool bShowAsCash = true) : base (bShowAsCash)
		{
			iNumberOfUniqueLines = 0;
			bUseGetAnywayPayText = false;
		}

		public override void DoPaylinePayouts()
		{
			//loop through all of the symbols 
			//for any of them that actually won
			//do something
			int i;
			int j;

			// Only reel 0 is scanned to choose candidate symbols, since a way must start on the
			// leftmost reel.
			HydraSymbol[] reelForPaying = GetReel(0).slotSymbols;

			for(i = 0; i < pList_PayingHydraSymbols.Size(); i++)
			{
				HydraSymbol paySymbol = pList_PayingHydraSymbols.At(i);

				// Index 0 and the last index are skipped, so only rows 1..Length-2 count as
				// visible; this assumes one hidden row above and one below.
				for(j = 1; j < reelForPaying.Length - 1; j++)
				{
					if(paySymbol.GetIndex() == reelForPaying[j].GetIndex() || (reelForPaying[j].SymbolIsWild() && paySymbol.WildsCountAsThis()))
					{
						CreateAnypayWinningLine(paySymbol);
						// Break so each paying symbol creates at most one winning line, even when
						// it shows more than once on reel 0.
						break;
					}
				}
			}
		}

		/// <summary>
		/// Matches on each reel multiply the ways, e.g. 2, 1 and 3 matches on reels 0-2 give 2*1*3
		/// = 6 ways.
		/// </summary>
		public virtual void CreateAnypayWinningLine(HydraSymbol payingSymbol)
		{
			int i;

			int iNumWaysToWin = 1;
			int iNumMatchesInColumn = 0;
			int j;

			int k = 1;

			int symbolindex = payingSymbol.GetIndex();
			int symbolPay;
			long credits;



			HydraSlotReel slotReel;
			HydraSymbol slotSymbol;
			WinningLineInfo winningLine = new WinningLineInfo();
			PhantomArrayList<HydraSymbol> winningSymbols = new PhantomArrayList<HydraSymbol>();
			List<SlotSymbolPosition> List_SlotSymbolPositions = new List<SlotSymbolPosition>();

			//whenever a winning line has a scatter symbol in it the game soft-locks
			if(payingSymbol.IsScatterSymbol() && !bScattersAreLinesAlso)
			{
				return;
			}

			//loop through all the reels
			for(i = 0; i < GetNumberOfReels(); i++)
			{
				slotReel = GetReel(i);

				iNumMatchesInColumn = 0;

				//loop through the reel
				//starting from top and ending at bottom
				for(j = 1; j < slotReel.iVisibleRowCount + 1; j++)
				{
					slotSymbol = slotReel.slotSymbols[j];

					//if that reel symbol matches that symbol being checked
					//OR
					//the symbol being checked is a wild and the reel symbol is a DeucesWild
					//now every line is a winner line
					//the amount of ways to win is number of matches to the left * the number to the right
					if(symbolindex == slotSymbol.GetIndex() || (payingSymbol.WildsCountAsThis() && slotSymbol.SymbolIsWild()))
					{
						iNumMatchesInColumn++;

						//add this symbol to the payline
						winningSymbols.Add(slotSymbol);
						winningLine.AddSymbolOfInterest(i, j);
						List_SlotSymbolPositions.Add(new SlotSymbolPosition(i, j));
					}
				}

				//if there were matches, record it
				//multiple symbols in motion style gives you multiple ways to win
				if(iNumMatchesInColumn > 0)
				{
					iNumWaysToWin *= iNumMatchesInColumn;
				}
				//no matches, if it shoudl pay without matches, then let it pay (such as deuces wild payouts)
				//or end the payline line, no need to look at further reels
				else
				{
					// A reel with no match ends the run. If the symbol has no pay at this reel
					// count there is no win; otherwise the count is paid.
					if(payingSymbol.GetSymbolPay(i) <= 0)
					{
						return;
					}
					else
					{
						break;
					}
				}
			}

			//get the multiplier, if any, for the entire line
			k = GetMultiplierForPayline(winningSymbols, winningSymbols.Size());

			//store this value, so when we do the payline animation, it's correct
			winningLine.iNumberOfUniquePaylines = iNumWaysToWin;

			//let the game do any final modifications/apply bonus multipliers
			winningLine.iPaylineMultiplier = (GetMultiplierForPayout() * k * winningLine.iNumberOfUniquePaylines);

			//get the base pay...not including the bet and multipliers
			symbolPay = payingSymbol.GetSymbolPay(i);

			//calculate the total payout
			credits = (long)symbolPay * m_iBetPerLine * winningLine.iPaylineMultiplier;


			//stuff into this winning line and save off
			winningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			winningLine.paylineIndex = symbolindex;
			winningLine.winningSymbolCount = winningSymbols.Size();

			if(bUseGetAnywayPayText)
			{
				winningLine.text = GetAnywayPayWinningLineText(credits, winningLine.iNumberOfUniquePaylines, symbolPay, GetMultiplierForPayout(), k);
			}
			else
			{
				// -1 marks a line with no payline number.
				winningLine.text = GetLinePayTextForPayline(-1, credits, winningLine.iPaylineMultiplier);
			}
			

			winningLine.creditsWon = credits;
			winningLine.payboxColor = new PhantomColor(.98f, 0f, .482f, 1f);

			winningLine.SetSymbolsInPayline(winningSymbols);
			winningLine.SetWinningHydraSymbol(payingSymbol);
			winningLine.AddWinningSymbol(symbolindex);

			winningLine.SetSlotSymbolPositionsForWinningSymbols(List_SlotSymbolPositions);

			AddWinningLine(winningLine);

			if(!bCalculatingFreeSpinWinOffset)
			{
				// i is passed as the count of matched reels.
				SlotEventDispatcher.Broadcast(new SlotEventLinePay(payingSymbol.GetSymbolRank(), i, true));
			}
		}

		protected virtual string GetAnywayPayWinningLineText(long i64CreditsWon, int iNumUniquePaylines, int iBasePay, int iMultiplier, int iWildMultiplier)
		{
			string str = "Combination pays " + iBasePay + " x " + iNumUniquePaylines + " x ";

			if (iMultiplier > 1)
			{
				str += iMultiplier + " x ";
			}

			if (iWildMultiplier > 1)
			{
				str += iWildMultiplier + " x ";
			}

			// The flag m_iBetPerLine >= 100 is passed to both formatting calls, so the bet and the
			// win are formatted the same way.
			str += HydraUtil.GetFormattedNumberStringFromPennies(m_iBetPerLine, true, m_iBetPerLine >= 100, true, 1, ShowAsCash) + " = " + HydraUtil.GetFormattedNumberStringFromPennies(i64CreditsWon, true, m_iBetPerLine >= 100, true, 1, ShowAsCash);

			return str;
		}

		public void SetUseUniqueNumberOfLines(bool bUseAnyway, int numberOfLines)
		{
			bUseGetAnywayPayText = bUseAnyway;
			iNumberOfUniqueLines = numberOfLines;
		}

		public int GetNumberOfUniqueLines()
		{
			return iNumberOfUniqueLines;
		}
	}
}
