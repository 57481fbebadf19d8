/*
 * Scores "any way pays" wins and scatter wins, giving special treatment to symbol index 12, which
 * the code compares against as its wild. When no reel shows symbol 12, scoring goes to the base
 * class. Otherwise each paying symbol is scored twice by CalculateWinningLineForPayingSymbol: once
 * counting only the 12s on reels that have them, and once counting everything except the 12s.
 * After either path, RemoveAlterWithDiamondPayline drops one line that pays symbol 13 while
 * holding a 12. SetScatterPayout builds a single scatter line from scatters and index-0 symbols.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondEternity
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class DiamondEternityHydraReelSet : HydraReelSet
	{
		/* C ORS */
		public DiamondEternityHydraReelSet() : base(true)
		{
		}

		/* Override Methods *****************/
		public override void DoAnywayPayPayouts()
		{
			int i;
			bool hasInterestingWildOnReel12 = false;
			
			// The loop stops at the first reel holding a 12. Only whether any reel has one matters
			// here.
			for (i = 0; i < this.GetNumberOfReels(); i++)
			{
				hasInterestingWildOnReel12 = HasSymbolOfInterest(i, 12);
				if (hasInterestingWildOnReel12) break;
			}
			
			if (!hasInterestingWildOnReel12)
			{
				base.DoAnywayPayPayouts();
			}
			else
			{
				for(i = 0; i < this.pList_PayingHydraSymbols.Size(); i++)
				{
					HydraSymbol pPayingSymbol = this.pList_PayingHydraSymbols[i];
					
					// Scatters are scored separately by SetScatterPayout unless scatters are also
					// set to pay as lines.
					if (pPayingSymbol.IsScatterSymbol () && !this.bScattersAreLinesAlso)
					{
						// Scatters are not scored here; move on to the next paying symbol.
						continue;
					}
					
					// See if there are any blockers.
					// We should not check for blockers before because there may be a symbol that
					// ignores blockers and always payouts
					int j = i - 1;
					
					// Set when any earlier entry in the paying list is a tall form of this symbol,
					// which SymbolIsTallSymbol checks by index. That earlier entry has already
					// scored these positions, so this symbol is skipped to avoid paying twice.
					bool fValidPaying = false;
					
					if(i > 0)
					{
						j = i - 1;
						while (j >= 0)
						{
							if(pPayingSymbol.SymbolIsTallSymbol(this.pList_PayingHydraSymbols.At(j).GetIndex()) == true)
							{
								fValidPaying = true;
							}

							j--;
						}
					}
					
					// equivalent of 'continue'
					if (fValidPaying) continue;
		
					// The two passes make separate winning lines. The wild pass uses the 12s on
					// reels that have them, and the plain pass removes 12s from every count.
					// Either pass adds no line if its product of counts is zero.
					this.CalculateWinningLineForPayingSymbol(pPayingSymbol, true);
					this.CalculateWinningLineForPayingSymbol(pPayingSymbol, false);
				}
			}
			
			// Runs on both paths, so it also trims lines that the base scoring produced.
			this.RemoveAlterWithDiamondPayline();
		}
		
		private bool HasSymbolOfInterest(int iReelId, int symbolIndex)
		{
			// True when the reel shows at least one symbol with the given index.
			return (GetNumberOfSymbolsOnReel(iReelId, symbolIndex)>0)?true:false;
		}
		
		private void CalculateWinningLineForPayingSymbol(HydraSymbol pPayingSymbol, bool wildPayline)
		{
			int i, j;
			int FirstPayingReel = 0;
			// One slot per reel. Only the first FirstPayingReel entries are filled, and only those
			// are read.
			int[] aPayingSymbolCount = new int [this.GetNumberOfReels()];
			int[] aFactorerExtraPayMultipliers = new int [this.GetNumberOfReels()];
			
			for (int t = 0; t < aFactorerExtraPayMultipliers.Length; t++) {
				aFactorerExtraPayMultipliers[t] = 0;
			}
			
			PhantomArrayList<HydraSymbol> pListSymbolsInPayline = new PhantomArrayList<HydraSymbol>();
			List<SlotSymbolPosition> pListWinningPositions = new List<SlotSymbolPosition>();
			
			// Despite the variable's name, this is a count of reels. It is used both as the number
			// of reels to walk and as the symbol count passed to GetSymbolPay.
			FirstPayingReel = this.GetNumberOfReelsWithPayingSymbols(pPayingSymbol);

			if (FirstPayingReel > 0)
			{
				
				// get pay
				int iPayingAmount = pPayingSymbol.GetSymbolPay(FirstPayingReel);

				// if there is pay...
				if(iPayingAmount != 0)
				{
					for(i = 0; i < FirstPayingReel; i++)
					{
						// In the wild pass, a reel that holds 12s counts only its 12s. Every other
						// reel, and every reel in the plain pass, counts its paying symbols minus
						// its 12s, so a reel whose only matches are 12s counts 0 in the plain
						// pass.
						if(wildPayline && HasSymbolOfInterest(i, 12))
						{
							aPayingSymbolCount[i] = GetNumberOfSymbolsOnReel(i, 12);
						}
						else
						{
							aPayingSymbolCount[i] = GetNumberOfPayingSymbolsOnReel(i, pPayingSymbol) - GetNumberOfSymbolsOnReel(i, 12);
						}

						// Rows are 1-based, from 1 up to and including the visible row count.
						for(j = 1; j <= this.GetNumberOfVisibleRowsForReel(i); j++)
						{
							HydraSymbol pHydraSymbol = this.GetHydraSymbolImage(i, j);
						
							if(wildPayline && HasSymbolOfInterest(i, 12))
							{
								if(pHydraSymbol.GetIndex() == 12)
								{
									int symbolMultiplier = pHydraSymbol.GetWildOnlyMultiplier();
									
									// A 12 with a wild-only multiplier m of 2 or more adds m-1
									// extra ways on its reel. With several such 12s on one reel,
									// the last one read sets the value.
									if (symbolMultiplier >= 2)
									{
										aFactorerExtraPayMultipliers[i] = symbolMultiplier - 1;
									}
									
									pListSymbolsInPayline.Add(pHydraSymbol);
									pListWinningPositions.Add(new SlotSymbolPosition(i, j));
								}
							}
							else
							{
								// In the plain pass, a position belongs to the line if it is the
								// paying symbol, a tall form of it, or a wild other than 12 when
								// the paying symbol accepts wilds.
								if(	pPayingSymbol.GetIndex() == pHydraSymbol.GetIndex() ||
									pHydraSymbol.SymbolIsTallSymbol(pPayingSymbol.GetIndex()) == true ||
									(	pHydraSymbol.GetIndex () != 12 &&
										pHydraSymbol.SymbolIsWild() == true &&
										pPayingSymbol.WildsCountAsThis() == true ) )
								{
									pListSymbolsInPayline.Add(pHydraSymbol);
									pListWinningPositions.Add(new SlotSymbolPosition(i, j));
								}
							}
						}
					}

					// Reel 0 adds only its raw count. Extra multipliers are added from reel 1 on.
					// For example, counts of 2, 1 and 3, with a 2x wild on reel 1, give 2 * (1 +
					// 1) * 3 = 12 ways.
					int iNumOfUniqueLines = aPayingSymbolCount[0];

					for(i = 1; i < FirstPayingReel; i++)
					{
						iNumOfUniqueLines = iNumOfUniqueLines * (aPayingSymbolCount[i] + aFactorerExtraPayMultipliers[i]);
					}

					// The math is done in long so it does not overflow int. For example, a pay of
					// 5, 12 ways and a bet per line of 10 give 600, which the payout multiplier
					// then scales.
					long lWinningPayline = (long)iPayingAmount * (long)iNumOfUniqueLines * this.m_iBetPerLine;

					// create the winning line
					if(lWinningPayline > 0)
					{
						lWinningPayline = lWinningPayline * this.GetMultiplierForPayout();
						// setup the winning line info
						WinningLineInfo pWinningLine = new WinningLineInfo();
						pWinningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
						pWinningLine.paylineIndex = pPayingSymbol.GetIndex();
						pWinningLine.winningSymbolCount = pListSymbolsInPayline.Size();
						pWinningLine.iNumberOfUniquePaylines = iNumOfUniqueLines;
						if(this.bUseCombinationPaysText)
						{
							pWinningLine.text = this.GetCombinationPaysText(lWinningPayline, pWinningLine.iNumberOfUniquePaylines, iPayingAmount, this.GetMultiplierForPayout(), this.GetMultiplierForPayline(pListSymbolsInPayline, pListSymbolsInPayline.Size()));
						}
						else
						{
							pWinningLine.text = this.getLinePayForPayline(-1, lWinningPayline, this.GetMultiplierForPayout() * iNumOfUniqueLines);
						}
						pWinningLine.creditsWon = lWinningPayline;
						pWinningLine.payboxColor = new PhantomColor(0.980f, 0.000f, 0.482f, 1.0f);
						pWinningLine.SetSymbolsInPayline(pListSymbolsInPayline);
						pWinningLine.SetSlotSymbolPositionsForWinningSymbols(pListWinningPositions);

						if (pListSymbolsInPayline != null && pListSymbolsInPayline.Size() > 0)
						{
							// The first collected symbol is used as the line's representative
							// symbol.
							pWinningLine.SetWinningHydraSymbol(pListSymbolsInPayline[0]);
						}
						
						pWinningLine.AddWinningSymbol(pPayingSymbol.GetIndex());
						
						for (j = 0; j < pListWinningPositions.Count; j++)
						{
							pWinningLine.AddSymbolOfInterest(pListWinningPositions[j].reel, pListWinningPositions[j].row);
						}
						
						// Add our one winning line.
						this.AddWinningLine(pWinningLine);

					}
				}
			}
		}
		
		private void RemoveAlterWithDiamondPayline()
		{
			int i, j;
			// The list that comes back is changed directly, so the removal below affects the
			// current winning lines.
			PhantomArrayList<WinningLineInfo> wlList = GetCurrentWinningLines();
			WinningLineInfo wl;
			int wildWithDiamondPaylineIndex = -1;
			
			if (wlList.Size() > 0)
			{
				for (i = 0; i < wlList.Count; i++)
				{
					wl = wlList.At(i);
					
					// diamond symbol
					if (wl.IsWinningSymbolType(13))
					{
						for (j = 0; j < wl.GetSymbolsInPayline().Count; j++)
						{
							// wild symbol
							if (wl.GetSymbolsInPayline().At(j).GetIndex() == 12)
							{
								wildWithDiamondPaylineIndex = i;
								break;
							}
						}
						
						if (wildWithDiamondPaylineIndex != -1)
						{
							break;
						}
					}
				}
				
				if (wildWithDiamondPaylineIndex != -1)
				{
					wlList.RemoveAt(wildWithDiamondPaylineIndex);
				}
			}
		}
		
		public override void SetScatterPayout(long totalBet, long betPerLine, Boolean doingFreeSpins)
		{
			int reelIndex = 0;
			int row = 0;
			
			List<SlotSymbolPosition> pSymbolsForWinningLine = new List<SlotSymbolPosition>();
			
			// A scatter is looked for only among the symbols held by the first reel. The loop
			// variable steps through that array, not through the reels.
			HydraSymbol[] pgroup = this.pListReels[0].pListSymbols;
			HydraSymbol scatterSymbol = null;
			
			for (reelIndex = 0; reelIndex < pgroup.Length; reelIndex++)
			{
				if (pgroup[reelIndex] != null && pgroup[reelIndex].IsScatterSymbol() == true)
				{
					scatterSymbol = pgroup[reelIndex];
					break;
				}
			}
			
			// we didnt find any scatter symbols on the group.
			if (scatterSymbol == null)
			{
				return;
			}
			
			// The first scatter found decides the adjacency rule, the pay table and the index that
			// is highlighted.
			bool pScattersMustBeAdjacent = scatterSymbol.ScatterPayMustBeAdjacent();
			
			PhantomArrayList<HydraSymbol> symbolsInLine = new PhantomArrayList<HydraSymbol>();
			HydraSymbol pSymbol;
			
			int iAddedSymbolCount = 0;
			
			// intelligently calculates what scatter symbols are eligible to payout by running through each reel and finding the first possible eligible symbol on each reel
			for (reelIndex = 0; reelIndex < this.GetNumberOfReels(); reelIndex++)
			{
				bool fFoundSymbolInReel = false;
				
				// adjust for flash 0-3 to 1-4, NUM_FACING_ROWS_PER_REEL
				for (row = 1; row < this.pListReels[reelIndex].iVisibleRowCount + 1; row++)
				{
					// now do the actual check to find scatter symbols, blank symbols, or transparent symbols.
					pSymbol = this.GetHydraSymbolImage(reelIndex, row);
					
					// Index-0 symbols are collected with the scatters and add to the count that
					// sets the pay.
					if(pSymbol.IsScatterSymbol () == true ||
					   pSymbol.GetIndex () == 0)
					{
						fFoundSymbolInReel = true;
						symbolsInLine.Add(pSymbol);
						
						pSymbolsForWinningLine.Add(new SlotSymbolPosition(reelIndex, row));
						iAddedSymbolCount++;
						
						// When the symbol allows only one scatter per reel, the row loop stops at
						// the first hit, so each reel adds at most one symbol.
						if (pSymbol.CountOneScatterPerReel () == true)
						{
							break; // go to the next reel
						}
					}
				}
				
				// scatters must be adjacent if nothing found on it.
				if (pScattersMustBeAdjacent == true && fFoundSymbolInReel == false)
				{
					// When adjacency is required, counting stops at the first reel with no hit.
					// For example, hits on reels 0, 1 and 3 count as 2.
					break;
				}
			}
			
			WinningLineInfo pWinningLine = new WinningLineInfo();
			int iMultiplier = 1;
			
			// The payout multiplier is used only when the collected symbols allow it. Otherwise
			// the multiplier stays at 1.
			if (PaylineUsesMultiplierForPayout(symbolsInLine))
			{
				iMultiplier = GetMultiplierForPayout();
			}
			
			// The pay depends on the visible count plus the hidden scatters, times the total bet
			// rather than the bet per line. For example, 3 found, 0 hidden, a pay of 2 and a total
			// bet of 50 give 100.
			long scatterPayout = scatterSymbol.GetSymbolPay(iAddedSymbolCount + this.nHiddenScatterSymbols) * totalBet * iMultiplier;
			
			if (scatterPayout > 0)
			{
				pWinningLine.SetWinningHydraSymbol(scatterSymbol);
				pWinningLine.SetSymbolsInPayline(symbolsInLine);
				pWinningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
				pWinningLine.paylineIndex = -1;
				pWinningLine.payboxColor = new PhantomColor(0.980f, 0.000f, 0.482f, 1.0f);
				pWinningLine.creditsWon = scatterPayout;
				pWinningLine.winningSymbolCount = iAddedSymbolCount;
				pWinningLine.ClearWinningSymbols();
				pWinningLine.AddWinningSymbol(scatterSymbol.GetIndex());
				pWinningLine.iPaylineMultiplier = iMultiplier;
				pWinningLine.SetSlotSymbolPositionsForWinningSymbols(pSymbolsForWinningLine);
				
				// add all symbols of interest for each added symbol
				for (int i = 0; i < pListReels.Size(); i++)
				{
					// Every visible position showing the scatter's index is highlighted, even past
					// an adjacency cut-off. Index-0 positions are highlighted only if their index
					// matches the scatter's.
					for (int j = 1; j <= pListReels[i].iVisibleRowCount; j++)
					{
						if (this.GetSymbolImageIndex(i, j) == scatterSymbol.GetIndex())
						{
							pWinningLine.AddSymbolOfInterest(i, j);
						}
					}
				}
				
				
				pWinningLine.text = this.getLinePayForPayline(-1, scatterPayout, iMultiplier);
				this.AddWinningLine(pWinningLine);
				
				// The scatter-pay event is broadcast only when this is not a free-spin win-offset
				// calculation.
				if(bCalculatingFreeSpinWinOffset == false)
				{
					SlotEventDispatcher.Broadcast(new SlotEventScatterPay(iAddedSymbolCount, doingFreeSpins, pWinningLine.creditsWon));
				}
			}
		}
	}
}
