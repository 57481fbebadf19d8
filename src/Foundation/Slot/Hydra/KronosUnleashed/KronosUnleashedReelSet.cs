/*
 * Evaluates payline wins in both directions and cycles through the resulting winning lines.
 * DoPaylinePayouts walks each bet payline twice: forward through the base SetPaylinePayout, then
 * in reverse through SetReversePayout. After each pass it attaches symbol positions to the newest
 * winning line for that payline, and at the end it re-sorts the list. SetReversePayout follows
 * several streaks along the reversed symbols, keeps the best payout and records it as a backward
 * line. A reversed normal or wild-only win counts only for symbol index 1, and not when the
 * forward pass already paid that symbol across every reel. Winning lines go to the dummy list
 * while bCalculatingFreeSpinWinOffset is set and to the current list otherwise. The cycling
 * overrides show each line in turn and drop lines with zero credits.
 */
using System.Collections.Generic;
using System.Linq;
namespace RENNOTIA.Foundation.Slot.Hydra.KronosUnleashed
{
	public class KronosUnleashedReelSet : HydraReelSet
	{
		#region Vars
		 
		/// <summary>
		/// Set when a line is shown as pay text instead of a drawn payline; that line is shown for
		/// half the cycle delay.
		/// </summary>
		private bool bShowSingleLinePay;
		/// <summary>
		/// When true, lines with zero credits stay in the cycle instead of being removed after they
		/// are shown.
		/// </summary>
		private bool bCheatTotalPaylinesStay;
		#endregion Vars
	
		#region Accessors
		public KronosUnleashedReelSet(bool bShowAsCash):base(bShowAsCash)
		{
		}
		#endregion Accessors
		
		public void SetTotalPaylinesStay(bool stay)
		{
			bCheatTotalPaylinesStay = stay;
		}

		public override void DoPaylinePayouts ()
		{
			int temp;
			// Tracks the size of the winning-line list rather than a symbol count, so positions
			// are assigned only when a pass has made the list larger; with a size of 2 and a
			// maximum of 1, the newest matching line gets positions and the maximum becomes 2.
			int maxWinningSymbolCount = 0;
			int i;
			PhantomArrayList<HydraSymbol> paylineSymbols;
			List<SlotSymbolPosition> paylineSSP = new List<SlotSymbolPosition>();
			PhantomArrayList<WinningLineInfo> winningLines = GetWinningLineList();
			
			if (bIsAnyWayPay)
			{
				DoAnywayPayPayouts();
			}
			else
			{
				// Check payline by payline to see if we won for it or not
				for (temp = 0; temp < pActivePaylinesShapes.Length; temp++)
				{
					// Paylines at or beyond the bet count are never evaluated.
					if (temp < m_iPaylinesBetCount)
					{
						paylineSSP = new List<SlotSymbolPosition>();
						paylineSymbols = new PhantomArrayList<HydraSymbol>();
						
						for (i = 0; i < pActivePaylinesShapes[temp].Length; i++)
						{
							paylineSymbols.Add(GetHydraSymbolImage(i, pActivePaylinesShapes[temp][i]));
							paylineSSP.Add(new SlotSymbolPosition(i, pActivePaylinesShapes[temp][i]));
						}
						
						SetPaylinePayout(paylineSymbols, temp);
						
						// Get the slots to highlight for the payline
						if (winningLines.Size() > 0 && maxWinningSymbolCount < winningLines.Size())
						{
							maxWinningSymbolCount = winningLines.Size();
							
							// Searches from the end so that the line this pass just added for this
							// payline gets the positions.
							for (int k = winningLines.Size() - 1; k > -1; k--)
							{
								if (winningLines.At(k).paylineIndex == temp)
								{
									winningLines.At(k).SetSlotSymbolPositionsForWinningSymbols(paylineSSP);
									break;
								}
							}
						}
			
						// The positions are built in reversed order as well, so they line up index
						// by index with the reversed symbols.
						paylineSSP = new List<SlotSymbolPosition>();
						paylineSymbols = new PhantomArrayList<HydraSymbol>();
						
						for (i = pActivePaylinesShapes[temp].Length - 1; i >= 0; i--)
						{
							paylineSymbols.Add(GetHydraSymbolImage(i, pActivePaylinesShapes[temp][i]));
							paylineSSP.Add(new SlotSymbolPosition(i, pActivePaylinesShapes[temp][i]));
						}
						
						SetReversePayout(paylineSymbols, temp);
						
						// Get the slots to highlight for the payline
						if (winningLines.Size() > 0 && maxWinningSymbolCount < winningLines.Size())
						{
							maxWinningSymbolCount = winningLines.Size();
							
							for (int k = winningLines.Size() - 1; k > -1; k--)
							{
								if (winningLines.At(k).paylineIndex == temp)
								{
									winningLines.At(k).SetSlotSymbolPositionsForWinningSymbols(paylineSSP);
									break;
								}
							}
						}
					}
				}
				
				// The list is re-sorted after both passes, then stored in whichever list is
				// currently active.
				SetWinningLineList(ReSortWinningLines(winningLines));
			}
		}

		
		/// <summary>
		/// pl arrives reversed, so index 0 is the last reel and a streak counts from the right-hand
		/// side of the payline.
		/// </summary>
		private void SetReversePayout (PhantomArrayList<HydraSymbol> paylineSymbols, int payline)
		{
			PhantomArrayList<HydraSymbol> pl = paylineSymbols;
			int itr;
			HydraSymbol normalSymToPayFor = new HydraSymbol(-1, null, 0.0f, 0.0f);
			HydraSymbol wildOnlyToPayFor = new HydraSymbol(-1, null, 0.0f, 0.0f);
			HydraSymbol anyPaySymToPayFor = new HydraSymbol(-1, null, 0.0f, 0.0f);
			HydraSymbol currSymbol;
			bool normalStillGoing = true;
			bool wildOnlyStillGoing = true;
			bool anyPayStillGoing = false;
			int normalSymCount = 0;
			int wildOnlySymCount = 0;
			int anyPaySymCount = 0;
			
			for (itr = 0; itr < pl.Size(); itr++)
			{
				currSymbol = pl.At(itr);
				
				if (normalStillGoing)
				{
					// Once a normal symbol is chosen, the streak continues on the same symbol, its
					// tall form, or a wild that this symbol accepts.
					if (normalSymToPayFor.GetIndex() != -1)
					{
						if (currSymbol.GetIndex() == normalSymToPayFor.GetIndex() || normalSymToPayFor.SymbolIsTallSymbol(currSymbol.GetIndex()))
						{
							normalSymCount++;
						}
						else if (currSymbol.SymbolIsWild() && normalSymToPayFor.WildsCountAsThis())
						{
							normalSymCount++;
						}
						else
						{
							normalStillGoing = false;
						}
					}
					else
					{
						// Leading wilds neither end nor start the normal streak; the first
						// non-wild symbol is counted together with them through itr + 1, so W W A
						// gives A a count of 3, provided no wilds came first or A accepts wilds.
						if (!currSymbol.SymbolIsWild())
						{
							if (!currSymbol.IsScatterSymbol() && currSymbol.HasNormalPay() && (wildOnlySymCount == 0 || currSymbol.WildsCountAsThis()))
							{
								normalSymCount = itr + 1;
								normalSymToPayFor = pl.At(itr);
							}
							else
							{
								normalStillGoing = false;
							}
						}
					}
				}
				
				// Follows the run of wilds at the start of the line; any non-wild symbol ends it.
				if (wildOnlyStillGoing)
				{
					if (wildOnlyToPayFor.GetIndex() != -1)
					{
						if (currSymbol.SymbolIsWild())
						{
							if (currSymbol.GetIndex() == wildOnlyToPayFor.GetIndex() || wildOnlyToPayFor.WildsCountAsThis() || wildOnlyToPayFor.SymbolIsTallSymbol(currSymbol.GetIndex()))
							{
								wildOnlySymCount++;
							}
							else
							{
								wildOnlyStillGoing = false;
							}
						}
						else
						{
							wildOnlyStillGoing = false;
						}
					}
					else
					{
						if (currSymbol.SymbolIsWild())
						{
							// The first symbol starts the wild run, so a wild at index 0 gives a
							// count of 1.
							wildOnlySymCount = itr + 1;
							wildOnlyToPayFor = pl.At(itr);
						}
						else
						{
							wildOnlyStillGoing = false;
						}
					}
				}
				
				if (anyPayStillGoing)
				{
					if (anyPaySymToPayFor.GetIndex() != -1)
					{
						if (anyPaySymToPayFor.SymbolCountsAsSymbol(currSymbol.GetIndex()))
						{
							anyPaySymCount++;
						}
						else if (currSymbol.SymbolIsWild() && anyPaySymToPayFor.WildsCountAsThis())
						{
							anyPaySymCount++;
						}
						else
						{
							anyPayStillGoing = false;
						}
					}
					else
					{
						if (!currSymbol.SymbolIsWild() || currSymbol.IsAnyPaySymbol())
						{
							if (!currSymbol.IsScatterSymbol() && currSymbol.HasAnyPay())
							{
								if (wildOnlySymCount == 0 || currSymbol.WildsCountAsThis() || wildOnlyToPayFor.SymbolCountsAsSymbol(currSymbol.GetIndex()))
								{
									anyPaySymCount = itr + 1;
									anyPaySymToPayFor = pl.At(itr);
									continue;
								}
							}
							
							anyPayStillGoing = false;
						}
					}
				}
				
				// Stops scanning once every streak has ended.
				if (!normalStillGoing && !wildOnlyStillGoing && !anyPayStillGoing)
				{
					break;
				}
			}
			
			long normalPayout = 0;
			long wildPayout = 0;
			long anyPayout = 0;
			int normalMulti = 1;
			int wildMulti = 1;
			int anyMulti = 1;
			
			if (normalSymToPayFor.GetSymbolPay(normalSymCount) > 0)
			{
				// The payline multiplier applies unless the streak covers the whole line and the
				// symbol skips its multiplier at maximum pay.
				if (normalSymCount != pl.Size() || normalSymToPayFor.GetUsesMultiplierWithMaxPay())
				{
					normalMulti = GetMultiplierForPayline(pl, normalSymCount);
				}
				normalPayout = normalSymToPayFor.GetSymbolPay(normalSymCount) * normalMulti;
			}
			
			if (wildOnlyToPayFor.GetWildOnlySymbolPay(wildOnlySymCount) > 0)
			{
				if (wildOnlySymCount != pl.Size() || wildOnlyToPayFor.GetUsesMultiplierWithMaxPay())
				{
					wildMulti = GetWildOnlyMultiplier(pl, wildOnlySymCount);
				}
				wildPayout = wildOnlyToPayFor.GetWildOnlySymbolPay(wildOnlySymCount) * wildMulti;
			}
			
			if (anyPaySymToPayFor.GetAnySymbolPay(anyPaySymCount) > 0)
			{
				if (anyPaySymCount != pl.Size() || anyPaySymToPayFor.GetUsesMultiplierWithMaxPay())
				{
					anyMulti = GetMultiplierForPayline(pl, anyPaySymCount);
				}
				anyPayout = anyPaySymToPayFor.GetAnySymbolPay(anyPaySymCount) * anyMulti;
			}
			
			// The largest payout wins; on a tie the any-pay win comes first, then the normal win,
			// then the wild-only win.
			if (anyPayout > 0 && anyPayout >= normalPayout && anyPayout >= wildPayout)
			{
				CreateNewReversedPayline(anyPaySymToPayFor, anyPaySymCount, anyMulti, anyPayout, pl, payline);
				
				if (!bCalculatingFreeSpinWinOffset)
				{
					SlotEventDispatcher.Broadcast(new SlotEventLinePay(anyPaySymToPayFor.GetAnyPaySymbolRank(), anyPaySymCount, true));
					
					// A wild-only streak that pays the same amount gets its own line-pay event as
					// well.
					if (wildPayout == anyPayout && wildOnlySymCount > 0)
					{
						SlotEventDispatcher.Broadcast(new SlotEventLinePay(wildOnlyToPayFor.GetSymbolRank(), wildOnlySymCount, true));
					}
				}
			}
			else if (normalPayout > 0 && normalPayout >= anyPayout && normalPayout >= wildPayout &&
				DoesSymbolHaveReversePayout(normalSymToPayFor.GetIndex()) && DoesPreviousPaylineAllowAReversePayOfThisSymbol(normalSymToPayFor.GetIndex(), payline))
			{
				CreateNewReversedPayline(normalSymToPayFor, normalSymCount, normalMulti, normalPayout, pl, payline);
				
				// Line-pay events are not broadcast while the free-spin offset is being
				// calculated.
				if (!bCalculatingFreeSpinWinOffset)
				{
					SlotEventDispatcher.Broadcast(new SlotEventLinePay(normalSymToPayFor.GetSymbolRank(), normalSymCount, true));
					
					if (wildPayout == normalPayout && wildOnlySymCount > 0)
					{
						SlotEventDispatcher.Broadcast(new SlotEventLinePay(wildOnlyToPayFor.GetSymbolRank(), wildOnlySymCount, true));
					}
				}
			}
			else if (wildPayout > 0 && wildPayout >= normalPayout && wildPayout >= anyPayout &&
				DoesSymbolHaveReversePayout(wildOnlyToPayFor.GetIndex()) && DoesPreviousPaylineAllowAReversePayOfThisSymbol(wildOnlyToPayFor.GetIndex(), payline))
			{
				CreateNewReversedPayline(wildOnlyToPayFor, wildOnlySymCount, wildMulti, wildPayout, pl, payline);
				
				if (!bCalculatingFreeSpinWinOffset)
				{
					SlotEventDispatcher.Broadcast(new SlotEventLinePay(wildOnlyToPayFor.GetSymbolRank(), wildOnlySymCount, true));
				}
			}
		}
		
		private bool DoesPreviousPaylineAllowAReversePayOfThisSymbol (int _iSymbolIndex, int _iPaylineIndex)
		{
			WinningLineInfo wli = GetLastWinningLine();
			
			if (wli == null)
			{
				return true;
			}
			
			if (wli.paylineIndex != _iPaylineIndex)
			{
				return true;
			}
			
			// For example, with 5 reels and a forward win of symbol 1 counting 5 on this payline,
			// the reverse win is refused because both would cover the same symbols.
			return !(wli.GetWinningHydraSymbol().GetIndex() == _iSymbolIndex && wli.winningSymbolCount == GetNumberOfReels());
		}

		private WinningLineInfo GetLastWinningLine ()
		{
			// Reads the list that is currently being filled, matching the choice made in
			// SetWinningLineList.
			PhantomArrayList<WinningLineInfo> winningLines = bCalculatingFreeSpinWinOffset ? pListDummyPaylines : pCurrentWinningLines;

			if (winningLines == null)
			{
				return null;
			}
			
			if (winningLines.Size() == 0)
			{
				return null;
			}
			
			if (winningLines.Last() == null)
			{
				return null;
			}

			return winningLines.Last();
		}
		
		private void CreateNewReversedPayline (HydraSymbol pPayingSymbol, int iSymbolCount, int iMultiplier, long lCreditsWon, PhantomArrayList<HydraSymbol> pList_PaylineSymbols, int iPaylineIndex)
		{
			WinningLineInfo thisWin = new WinningLineInfo();
			thisWin.SetSymbolsInPayline(pList_PaylineSymbols);
			thisWin.AddWinningSymbol(pPayingSymbol.GetIndex());
			thisWin.SetWinningHydraSymbol(pPayingSymbol);
			thisWin.winningSymbolCount = iSymbolCount;
			thisWin.winningLineType = WinningLineTypes.NORMAL_PAYLINE;
			thisWin.paylineIndex = iPaylineIndex;
			thisWin.isBackwardPayline = true;
			
			// Multiplier 'Wins' inherit multiplier 
			int iWinMultiplier = 1;
			// A payline that carries the payout multiplier scales both the credits and the shown
			// multiplier.
			if (PaylineUsesMultiplierForPayout(pList_PaylineSymbols, iPaylineIndex))
			{
				iWinMultiplier = GetMultiplierForPayout();
			}
			
			// For example, a pay of 10 with a win multiplier of 2 and 5 per line gives 100
			// credits.
			thisWin.creditsWon = lCreditsWon * iWinMultiplier * m_iBetPerLine;
			thisWin.iPaylineMultiplier = iMultiplier * iWinMultiplier;
			
			// Payline numbers in the text start at 1.
			thisWin.text = GetLinePayTextForPayline(iPaylineIndex + 1, thisWin.creditsWon, thisWin.iPaylineMultiplier);
			
			if (paylineRenderer != null)
			{
				thisWin.payboxColor = GetPaylineColor(thisWin);
			}
			
			AddWinningLine(thisWin);
		}
		
		private bool DoesSymbolHaveReversePayout (int symID)
		{
			return symID == 1;
		}
		
		private void SetWinningLineList (PhantomArrayList<WinningLineInfo> lines)
		{
			if (bCalculatingFreeSpinWinOffset)
			{
				pListDummyPaylines = lines;
			}
			else
			{
				pCurrentWinningLines = lines;
			}
		}

		
		#region Payline Cycling
		
		/// <summary>
		/// Starts the cycle at index 0 and shows the first line at once; later lines come from
		/// UpdatePaylineCycle.
		/// </summary>
		public override void SetPaylinesToCycle (float delay)
		{
			float phantomTime = PhantomUtil.PhantomGetTimeMS();
			
			bCyclePaylines = true;
			fPaylineCycleDelay = delay;
			iCurrentWinningLineIndex = 0;
			bShownAllWinningPaylines = false;
			bShowSingleLinePay = false;
			
			// Constrains reel rendering during cycling unless invisible symbols are meant to be
			// drawn.
			if (!bRenderInvisibleSymbolsWhenPaylineCycling)
			{
				for (int temp = 0; temp < pListReels.Size(); temp++)
				{
					if(!pListReels.At(temp).ConstrainRendering)
					{
						pListReels.At(temp).ConstrainRendering = true;
					}
				}
			}
			
			float fPaylineShowAllTime = fPaylineCycleDelay;
			
			if (pCurrentWinningLines.Size() > 0)
			{
				WinningLineInfo theLine = pCurrentWinningLines.At(iCurrentWinningLineIndex);
				
				// Lines with zero credits are drawn by the payline renderer; every other line is
				// shown as a single line pay for half the delay, so a delay of 2000 ms gives 1000
				// ms.
				if (paylineRenderer != null && theLine.creditsWon == 0)
				{
					paylineRenderer.Reset();
					paylineRenderer.CreatePayline(theLine);
				}
				else
				{
					bShowSingleLinePay = true;
				}
				
				SetMessageText(theLine.text, theLine.payboxColor);
				
				pSprite_PaylineCycleTimer.ClearActionsQueue();
				pSprite_PaylineCycleTimer.QueueDummyAction(phantomTime, bShowSingleLinePay ? fPaylineShowAllTime / 2 : fPaylineShowAllTime);
			}
			
			if (bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
			{
				SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex, false));
			}
		}
		
		public override void UpdatePaylineCycle ()
		{
			float phantomTime = PhantomUtil.PhantomGetTimeMS();
			
			if (bCyclePaylines && pSprite_PaylineCycleTimer.ActionsComplete())
			{
				
				// The guard covers an index of -1 and an index past the end after lines have been
				// removed.
				if (pCurrentWinningLines.Size() > 0 && iCurrentWinningLineIndex != -1 && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
				{
					WinningLineInfo theLine = pCurrentWinningLines.At(iCurrentWinningLineIndex);
					
					if (bStopSymbolAnimationsWhenCyclingPaylines)
					{
						theLine.StopSymbolAnimations();
					}
					
					if (theLine.creditsWon == 0 && !bCheatTotalPaylinesStay)
					{
						// Decrementing the index after the removal makes the following increment
						// land on the line that moved into this slot.
						pCurrentWinningLines.RemoveAt(iCurrentWinningLineIndex);
						iCurrentWinningLineIndex--;
					}
				}
				
				iCurrentWinningLineIndex++;
				
				if (bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
				{
					SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex, false));
				}
				
				// Reaching past the last line ends the cycle; no new timer is queued, so the cycle
				// stops advancing.
				if (iCurrentWinningLineIndex > pCurrentWinningLines.Size() - 1)
				{
					bShownAllWinningPaylines = true;
				}
				
				if (!bShownAllWinningPaylines)
				{
					if (bShouldAnimateAllWinningSymbolsAtOnce)
					{
						StartAllWinningSymbolAnimations(phantomTime);
					}
					
					WinningLineInfo theLine = pCurrentWinningLines.At(iCurrentWinningLineIndex);
					
					if (paylineRenderer != null && theLine.creditsWon == 0)
					{
						theLine.SetAllWinningSymbolsToAnimate();
						paylineRenderer.Reset();
						paylineRenderer.CreatePayline(theLine);
					}
					else
					{
						bShowSingleLinePay = true;
					}
					
					SetMessageText(theLine.text, theLine.payboxColor);
					
					float fPaylineShowAllTime = fPaylineCycleDelay;
					// bShowSingleLinePay is not reset between lines, so once a line sets it, every
					// later line in this cycle also gets half the delay.
					pSprite_PaylineCycleTimer.QueueDummyAction(phantomTime, bShowSingleLinePay ? fPaylineShowAllTime / 2 : fPaylineShowAllTime);
				}
			}
		}
		#endregion Payline Cycling
	}
}
