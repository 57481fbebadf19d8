/*
 * Evaluates each bet payline in both directions: the base SetPaylinePayout reads it left to right,
 * then SetReversePayout reads the same symbols right to left, paying symbol or wild-only runs only
 * for a short list of symbols and not when the last win already paid that symbol across the whole
 * line. Winning lines get their symbol positions, are re-sorted once every payline is done, and
 * are stored in the live or dummy list as bCalculatingFreeSpinWinOffset selects. Payline cycling
 * is overridden so zero-credit lines are drawn by the payline renderer and then dropped after
 * display, unless the cheat flag keeps them, while other lines use half the cycle delay.
 */
using System.Collections.Generic;
using UnityEngine;
using Debug = SGDebug.SGDebug;
using App.Common.Slots;
using App.Common.Slots.HydraReels;
using System.Linq;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.KronosFatherOfZeusHD
{
	public class KronosFatherOfZeusHDReelSet : HydraReelSet
	{
		/// <summary>
		/// Set when a cycled line is shown as a single line pay; it halves the cycle timer and only
		/// SetPaylinesToCycle clears it.
		/// </summary>
		private bool bShowSingleLinePay = false;
		/// <summary>
		/// When true, zero-credit winning lines stay in the list during cycling instead of being
		/// removed after display.
		/// </summary>
		private bool bCheatTotalPaylinesStay = false;

		public KronosFatherOfZeusHDReelSet(bool bShowAsCash) : base(bShowAsCash)
		{
		}
		
		public void SetTotalPaylinesStay(bool stay)
		{
			bCheatTotalPaylinesStay = stay;
		}

		/// <summary> Awards Normal Payout and Reverse Payout
		/// </summary>
		public override void DoPaylinePayouts()
		{
			// Size of the winning-line list when positions were last attached; a larger size later
			// means a new win to tag.
			int iMS_PAY_INCREMENT = 0;

			List < SlotSymbolPosition > pSymbolPositions = new List<SlotSymbolPosition>();
			PhantomArrayList<HydraSymbol> pPaylineSymbols;
			PhantomArrayList<WinningLineInfo> pWinningLines = GetWinningLineList();

			if(bIsAnyWayPay)
			{
				DoAnywayPayPayouts();

			} else
			{
				for(int payline = 0; payline < pActivePaylinesShapes.Length; payline++)
				{
					
					// Only paylines within the bet count are evaluated.
					if(payline < m_iPaylinesBetCount)
					{
						// Normal Payout
						pSymbolPositions = new List<SlotSymbolPosition>();
						pPaylineSymbols = new PhantomArrayList<HydraSymbol>();
					
						// Collects the symbol on each reel at the row this payline shape gives for
						// that reel, with matching positions, reading left to right.
						for(int reel = 0; reel < pActivePaylinesShapes[payline].Length; reel++)
						{
							pPaylineSymbols.Add(GetHydraSymbolImage(reel, pActivePaylinesShapes[payline][reel]));
							pSymbolPositions.Add(new SlotSymbolPosition(reel, pActivePaylinesShapes[payline][reel]));
						}

						SetPaylinePayout(pPaylineSymbols, payline);

						// Searching from the end finds the newest entry for this payline, which
						// receives the positions in the same order as the symbols.
						if(pWinningLines.Size() > 0 && iMS_PAY_INCREMENT < pWinningLines.Size())
						{
							iMS_PAY_INCREMENT = pWinningLines.Size();
							for(int i = pWinningLines.Size()-1; i > -1; i--)
							{
								if(pWinningLines.At(i).paylineIndex == payline)
								{
									pWinningLines.At(i).SetSlotSymbolPositionsForWinningSymbols(pSymbolPositions);
									break;
								}
							}
						}



							// Reverse Payout
						pSymbolPositions = new List<SlotSymbolPosition>();
						pPaylineSymbols = new PhantomArrayList<HydraSymbol>();
					
						// Same payline read from the last reel back, so symbols and positions run
						// right to left and the reverse evaluation counts from the rightmost reel.
						for(int reel = pActivePaylinesShapes[payline].Length - 1; reel >= 0; reel--)
						{
							pPaylineSymbols.Add(GetHydraSymbolImage(reel, pActivePaylinesShapes[payline][reel]));
							pSymbolPositions.Add(new SlotSymbolPosition(reel, pActivePaylinesShapes[payline][reel]));
						}
							
						SetReversePayout(pPaylineSymbols, payline);
						
						if(pWinningLines.Size() > 0 && iMS_PAY_INCREMENT < pWinningLines.Size())
						{
							iMS_PAY_INCREMENT = pWinningLines.Size();
							for(int i = pWinningLines.Size()-1; i > -1; i--)
							{
								if(pWinningLines.At(i).paylineIndex == payline)
								{
									pWinningLines.At(i).SetSlotSymbolPositionsForWinningSymbols(pSymbolPositions);
									break;
								}
							}
						}

					}
				}
				// Both directions are evaluated before re-sorting, and the sorted list is stored
				// in the live or dummy list as bCalculatingFreeSpinWinOffset selects.
				SetWinningLineList(ReSortWinningLines(pWinningLines));
			}
		}
		
		// normal payouts are for left-to-right
		// reverse payouts are for right-to-left
		private void SetReversePayout( PhantomArrayList <HydraSymbol> paylineSymbols, int payline)
		{
			// Runs counts side by side over the right-to-left symbols: a run of the first paying
			// non-wild symbol, with any wilds before it included, and a run of leading wilds
			// alone; the loop ends once every count has stopped.
			PhantomArrayList<HydraSymbol> pList_PaylineSymbols = paylineSymbols;
			int i;
			HydraSymbol pSymbol_MostValuable = new HydraSymbol(-1, null, 0f, 0f);
			HydraSymbol pSymbol_MostValuableWithWild = new HydraSymbol(-1, null, 0f, 0f);
			HydraSymbol pSymbol_MostValuableAnywayPay = new HydraSymbol(-1, null, 0f, 0f);
			HydraSymbol pTemp_Symbol;
			bool bCountingMostValueable = true;
			bool bCountingMostValueableWithWild = true;
			bool bCountingMostValueableAnywayPay = false;
			int iCount_Wilds = 0;
			int iCount_MostValueable = 0;
			int iCount_MostValueableWithWild = 0;
			int iCount_MostValueableAnywayPay = 0;

			for(i = 0; i < pList_PaylineSymbols.Size(); i++)
			{
				pTemp_Symbol = pList_PaylineSymbols.At(i);
				
				// Count Normal Symbols
				if(bCountingMostValueable)
				{
					if(pSymbol_MostValuable.GetIndex() != -1)
					{
						// The same symbol, a tall-symbol match or, if the paying symbol accepts
						// wilds, a wild extends the run; anything else ends it.
						if(pTemp_Symbol.GetIndex() == pSymbol_MostValuable.GetIndex() || pSymbol_MostValuable.SymbolIsTallSymbol( pTemp_Symbol.GetIndex() ))
						{
							++iCount_MostValueable;
						}
						else if(pTemp_Symbol.SymbolIsWild() && pSymbol_MostValuable.WildsCountAsThis())
						{
							++iCount_MostValueable;
						}
						else
						{
							bCountingMostValueable = false;
						}
					}
					else if( !pTemp_Symbol.SymbolIsWild())
					{
						// If we get here, we noticed the most valuable symbol is NOT wild
						if( !pTemp_Symbol.IsScatterSymbol() && pTemp_Symbol.HasNormalPay() && ((iCount_Wilds == 0) || pTemp_Symbol.WildsCountAsThis()))
						{
							// Count is i + 1 so wilds ahead of the symbol join the run: reading W
							// W K K Q picks K at index 2 with count 3, reaches 4 at the next K and
							// stops at Q.
							iCount_MostValueable = i + 1;
							pSymbol_MostValuable = pList_PaylineSymbols.At(i);
						}
						else
						{
							bCountingMostValueable = false;
						}
					}
				}
				
				// Count Wilds Only Wins
				if(bCountingMostValueableWithWild)
				{
					if(pSymbol_MostValuableWithWild.GetIndex() != -1)
					{
						if(pTemp_Symbol.SymbolIsWild())
						{
							if( pTemp_Symbol.GetIndex() == pSymbol_MostValuableWithWild.GetIndex() || pSymbol_MostValuableWithWild.WildsCountAsThis() || pSymbol_MostValuableWithWild.SymbolIsTallSymbol(pTemp_Symbol.GetIndex()))
							{
								iCount_Wilds++;
							}
							else
							{
								bCountingMostValueableWithWild = false;
							}
						}
						else
						{
							bCountingMostValueableWithWild = false;
						}
					}
					else
					{
						if(pTemp_Symbol.SymbolIsWild())
						{
							// A wild run can start only at the first symbol; if that symbol is not
							// wild, wild counting stops at once, so W W K K Q gives 2 wilds.
							iCount_Wilds = i + 1;
							pSymbol_MostValuableWithWild = pList_PaylineSymbols.At(i);
						}
						else
						{
							bCountingMostValueableWithWild = false;
						}
					}
				}
				
				// Count Anyway Symbols
				if(bCountingMostValueableAnywayPay)
				{
					if(pSymbol_MostValuableAnywayPay.GetIndex() != -1)
					{
						if(pSymbol_MostValuableAnywayPay.SymbolCountsAsSymbol(pTemp_Symbol.GetIndex()))
						{
							// Increment the count of the anyWay Symbol
							iCount_MostValueableAnywayPay++;
						}
						else if(pTemp_Symbol.SymbolIsWild() && pSymbol_MostValuableAnywayPay.WildsCountAsThis())
						{
							// Increment the count of the anyWay Symbol
							iCount_MostValueableAnywayPay++;
						}
						else
						{
							// The wilds no longer count towards anyWay win
							bCountingMostValueableAnywayPay = false;
						}
					}
					else
					{
						// We have no anyWay symbol, but there are wilds, so try to pay using wilds
						if(pTemp_Symbol.SymbolIsWild() && !pTemp_Symbol.IsAnyPaySymbol())
						{   
							// NOT do a wild check because we are only counting totals, so the algorithm is a little bit different from other that will follow
						}
						else
						{   
							// currentSymbol is not wild, so let's see if the anyway win symbol can count on its own, or with the help of wilds
							if( !pTemp_Symbol.IsScatterSymbol() && pTemp_Symbol.HasAnyPay() && ((iCount_Wilds == 0) || pTemp_Symbol.WildsCountAsThis() ||  pSymbol_MostValuableWithWild.SymbolCountsAsSymbol(pTemp_Symbol.GetIndex())))
							{
								//It can pay, this symbol will be used to count the anyway count
								iCount_MostValueableAnywayPay = i + 1;
								pSymbol_MostValuableAnywayPay = pList_PaylineSymbols.At(i);
							}
							else
							{   
								// No progress for AnyPay Symbols was made, so stop trying to count for it
								bCountingMostValueableAnywayPay = false;
							}
						}
					}
				}
				
				if(!bCountingMostValueable && !bCountingMostValueableWithWild && !bCountingMostValueableAnywayPay)
				{
					// We are not counting anymore, so it's time to get out of here.
					break;
				}
			}
			
			long lPayout_MostValuable = 0;
			long lPayout_MostValuableWithWild = 0;
			long lPayout_MostValuableAnywayPay = 0;
			int iMultiplier_Symbol = 1;
			int iMultiplier_Wild = 1;
			int iMultiplier_AnywayPay = 1;

			// Pay for the counted run, times the payline multiplier unless the run spans every
			// symbol and the symbol does not apply multipliers to its maximum pay.
			if(pSymbol_MostValuable.GetSymbolPay(iCount_MostValueable) > 0)
			{
				
				if( iCount_MostValueable != pList_PaylineSymbols.Size() || pSymbol_MostValuable.GetUsesMultiplierWithMaxPay())
				{
					iMultiplier_Symbol = GetMultiplierForPayline(pList_PaylineSymbols, iCount_MostValueable);
				}
				
				lPayout_MostValuable = pSymbol_MostValuable.GetSymbolPay(iCount_MostValueable) * iMultiplier_Symbol;
			}
			
			// The wild-only run is priced the same way from its wild-only pay table.
			if(pSymbol_MostValuableWithWild.GetWildOnlySymbolPay(iCount_Wilds) > 0)
			{
				if( iCount_Wilds != pList_PaylineSymbols.Size() || pSymbol_MostValuableWithWild.GetUsesMultiplierWithMaxPay())
				{
					iMultiplier_Wild = GetWildOnlyMultiplier(pList_PaylineSymbols, iCount_Wilds);
				}
				
				lPayout_MostValuableWithWild = pSymbol_MostValuableWithWild.GetWildOnlySymbolPay(iCount_Wilds) * iMultiplier_Wild;
			}
			
			if(pSymbol_MostValuableAnywayPay.GetAnySymbolPay(iCount_MostValueableAnywayPay) > 0)
			{
				
				if( iCount_MostValueableAnywayPay != pList_PaylineSymbols.Size() || pSymbol_MostValuableAnywayPay.GetUsesMultiplierWithMaxPay())
				{
					iMultiplier_AnywayPay = GetMultiplierForPayline(pList_PaylineSymbols, iCount_MostValueableAnywayPay);
				}
				
				lPayout_MostValuableAnywayPay = pSymbol_MostValuableAnywayPay.GetAnySymbolPay(iCount_MostValueableAnywayPay) * iMultiplier_AnywayPay;
			}
			
			// On equal payouts the earlier branch wins, so the order of these branches sets the
			// tie-break between the counts.
			if(lPayout_MostValuableAnywayPay > 0 && lPayout_MostValuableAnywayPay >= lPayout_MostValuable && lPayout_MostValuableAnywayPay >= lPayout_MostValuableWithWild)
			{
				CreateNewReversedPayline(pSymbol_MostValuableAnywayPay, iCount_MostValueableAnywayPay, iMultiplier_AnywayPay, lPayout_MostValuableAnywayPay, pList_PaylineSymbols, payline);
				
				if(!bCalculatingFreeSpinWinOffset)
				{
					// Broadcast Line Pay Event
					SlotEventDispatcher.Broadcast( new SlotEventLinePay(pSymbol_MostValuableAnywayPay.GetAnyPaySymbolRank(), iCount_MostValueableAnywayPay, true));
					
					// Check the case where our symbols with wilds is equal to our anywayPay winnings
					if(lPayout_MostValuableWithWild == lPayout_MostValuableAnywayPay && iCount_Wilds > 0)
					{
						// Broadcast Line Pay Event for wilds, but skip it if we have one or zero wilds because there's only one type of SFX for wilds
						SlotEventDispatcher.Broadcast( new SlotEventLinePay(pSymbol_MostValuableWithWild.GetSymbolRank(), iCount_Wilds, true));
					}
				}
				
			} else if(lPayout_MostValuable > 0 && lPayout_MostValuable >= lPayout_MostValuableAnywayPay && lPayout_MostValuable >= lPayout_MostValuableWithWild && DoesSymbolHaveReversePayout(pSymbol_MostValuable.GetIndex()) && DoesPreviousPaylineAllowAReversePayOfThisSymbol(pSymbol_MostValuable.GetIndex(), payline))
			{
				// Symbol runs pay right to left only for the symbols DoesSymbolHaveReversePayout
				// lists, and not when the last winning line already paid the same symbol on this
				// payline across every reel.
				CreateNewReversedPayline(pSymbol_MostValuable, iCount_MostValueable, iMultiplier_Symbol, lPayout_MostValuable, pList_PaylineSymbols, payline);

				// Events are broadcast only on the real evaluation, not while computing the
				// free-spin win offset; when the wild-only payout ties this one and wilds were
				// counted, a second event names the wild too, so a 50-credit symbol run and a
				// 50-credit wild run send two events.
				if(!bCalculatingFreeSpinWinOffset)
				{
					// Broadcast Line Pay Event
					SlotEventDispatcher.Broadcast( new SlotEventLinePay(pSymbol_MostValuable.GetSymbolRank(), iCount_MostValueable, true));
					
					// Check the case where our symbols with wilds is equal to our anywayPay winnings
					if(lPayout_MostValuableWithWild == lPayout_MostValuable && iCount_Wilds > 0)
					{
						// Broadcast Line Pay Event for wilds, but skip it if we have one or zero wilds because there's only one type of SFX for wilds
						SlotEventDispatcher.Broadcast( new SlotEventLinePay(pSymbol_MostValuableWithWild.GetSymbolRank(), iCount_Wilds, true));
					}
				}
				
			}
			else if(lPayout_MostValuableWithWild > 0 && lPayout_MostValuableWithWild >= lPayout_MostValuable && lPayout_MostValuableWithWild >= lPayout_MostValuableAnywayPay && DoesSymbolHaveReversePayout(pSymbol_MostValuableWithWild.GetIndex()) && DoesPreviousPaylineAllowAReversePayOfThisSymbol(pSymbol_MostValuableWithWild.GetIndex(), payline))
			{
				// A wild-only win is used when it is at least as large as the others and the
				// symbol branch did not pay, which includes a tie where the symbol branch was
				// refused by the reverse checks.
				CreateNewReversedPayline(pSymbol_MostValuableWithWild, iCount_Wilds, iMultiplier_Wild, lPayout_MostValuableWithWild, pList_PaylineSymbols, payline);

				if(!bCalculatingFreeSpinWinOffset)
				{
					// Broadcast Line Pay Event
					SlotEventDispatcher.Broadcast( new SlotEventLinePay(pSymbol_MostValuableWithWild.GetSymbolRank(), iCount_Wilds, true));
				}

			}
		}

		private bool DoesPreviousPaylineAllowAReversePayOfThisSymbol(int _iSymbolIndex, int _iPaylineIndex)
		{
		    // Refuses only when the last recorded winning line is on this payline, for the same
		    // symbol, and covers every reel; five LEG_9 on a five-reel line already paid, so
		    // reading it from the other end would count the same win twice.
		    WinningLineInfo _Info = GetLastWinningLine();

		    if (_Info == null)
		        return true;

            if (_Info.paylineIndex != _iPaylineIndex)
                return true;

		    if(_Info.GetWinningHydraSymbol().GetIndex() == _iSymbolIndex && _Info.winningSymbolCount == GetNumberOfReels())
		        return false;

		    return true;
		}
		
		private WinningLineInfo GetLastWinningLine()
		{
		    // Reads from the same list SetWinningLineList writes to; a missing list, an empty list
		    // or a null last entry all give null.
		    PhantomArrayList<WinningLineInfo> list = bCalculatingFreeSpinWinOffset ? pListDummyPaylines : pCurrentWinningLines;
		    
		    if(list == null)
		        return null;
		    
		    if(list.Size() == 0)
		        return null;
		    
		    if(list.Last() == null)
		        return null;
		    
		    return list.Last();
		}

		private void CreateNewReversedPayline(HydraSymbol pPayingSymbol, int iSymbolCount, int iMultiplier, long lCreditsWon, PhantomArrayList<HydraSymbol> pList_PaylineSymbols, int iPaylineIndex)
		{
			WinningLineInfo pNewWinningLine = new WinningLineInfo();
			pNewWinningLine.SetSymbolsInPayline(pList_PaylineSymbols);					
			pNewWinningLine.AddWinningSymbol(pPayingSymbol.GetIndex());
			pNewWinningLine.SetWinningHydraSymbol(pPayingSymbol);
			pNewWinningLine.winningSymbolCount =  iSymbolCount;
			pNewWinningLine.winningLineType = WinningLineTypes.NORMAL_PAYLINE;
			pNewWinningLine.paylineIndex = iPaylineIndex;
			pNewWinningLine.isBackwardPayline = true;
			
			int iPayBonus = 1;
			if(PaylineUsesMultiplierForPayout(pList_PaylineSymbols, iPaylineIndex))
			{
				iPayBonus = GetMultiplierForPayout();			
			}
			// lCreditsWon already includes the payline multiplier: pay 10 with multiplier 2
			// arrives as 20, and a payout multiplier of 3 at 5 per line gives 300 credits with a
			// shown multiplier of 6.
			pNewWinningLine.creditsWon = lCreditsWon * iPayBonus * m_iBetPerLine;
			pNewWinningLine.iPaylineMultiplier = iMultiplier * iPayBonus;
			pNewWinningLine.text = GetLinePayTextForPayline(iPaylineIndex+1, pNewWinningLine.creditsWon, pNewWinningLine.iPaylineMultiplier);
			
			if(paylineRenderer != null)
			{
				pNewWinningLine.payboxColor = GetPaylineColor(pNewWinningLine);
			}
			
			AddWinningLine(pNewWinningLine);
		}

		private bool DoesSymbolHaveReversePayout(int symID)
		{
			// Only these five symbols can pay right to left as a symbol or wild-only run; every
			// other symbol pays left to right only.
			return symID == (int)HydraSymbolFactory.HYDRASYMBOL_enum.LEG_9 ||
				symID == (int)HydraSymbolFactory.HYDRASYMBOL_enum.LEG_14 ||
				symID == (int)HydraSymbolFactory.HYDRASYMBOL_enum.LEG_15 ||
				symID == (int)HydraSymbolFactory.HYDRASYMBOL_enum.LEG_16 ||
				symID == (int)HydraSymbolFactory.HYDRASYMBOL_enum.LEG_17;
		}
		
		private void SetWinningLineList(PhantomArrayList<WinningLineInfo> lines)
		{
			// Mirrors the list choice in GetLastWinningLine, so dummy evaluation leaves the live
			// winning lines alone.
			if (bCalculatingFreeSpinWinOffset)
			{
				this.pListDummyPaylines = lines;
			}
			else
			{
				this.pCurrentWinningLines = lines;
			}
		}

		public override void SetPaylinesToCycle(float delay)
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			this.bCyclePaylines = true;
			this.fPaylineCycleDelay = delay;
			this.iCurrentWinningLineIndex = 0;
			this.bShownAllWinningPaylines = false;
			bShowSingleLinePay = false;
			
			// Unless invisible symbols should render during cycling, every reel is switched to
			// constrained rendering.
			if(!bRenderInvisibleSymbolsWhenPaylineCycling )
			{
				for(int i = 0; i < pListReels.Size(); i++)
				{
					if( !pListReels.At(i).ConstrainRendering )
					{
						pListReels.At(i).ConstrainRendering = true;
					}
				}
			}
			
			float time = fPaylineCycleDelay;
			
			if(pCurrentWinningLines.Size() > 0)
			{
				WinningLineInfo pWinningLine = pCurrentWinningLines.At(iCurrentWinningLineIndex);
				//override, payline will now bounce back to its original payline, it's because the lines on the paybox switches too fast
				if(paylineRenderer != null && pWinningLine.creditsWon == 0)
				{
					paylineRenderer.Reset();
					paylineRenderer.CreatePayline(pWinningLine);
				} else
				{
					bShowSingleLinePay = true;	
				}
				SetMessageText(pWinningLine.text, pWinningLine.payboxColor);
				
				// The cycle timer is a dummy action; UpdatePaylineCycle moves to the next line
				// once it completes, so clearing first drops any timer left from an earlier cycle.
				pSprite_PaylineCycleTimer.ClearActionsQueue();
				pSprite_PaylineCycleTimer.QueueDummyAction(fCurrentTime, bShowSingleLinePay? time/2.0f : time);
			}
			
			if(bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
			{
				SlotEventDispatcher.Broadcast( new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex, false));
			}
		}

		public override void UpdatePaylineCycle()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

			// Advances only when cycling is on and the previous timer has run out.
			if(bCyclePaylines && pSprite_PaylineCycleTimer.ActionsComplete())
			{
				WinningLineInfo pWinningLine;
			
				if(pCurrentWinningLines.Size() > 0 && iCurrentWinningLineIndex != -1 && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
				{
					pWinningLine = pCurrentWinningLines.At(iCurrentWinningLineIndex);
				
					if(bStopSymbolAnimationsWhenCyclingPaylines)
					{
						pWinningLine.StopSymbolAnimations();
					}
					
					// pop out the payline of creditsWon = 0, because we've already visual it on the main winbox 
					if (pWinningLine.creditsWon == 0 && !bCheatTotalPaylinesStay)
					{
						// Removing shifts the next line into this index, so stepping back lets the
						// increment below land on it: with [A at 0 credits, B] and index 0, A is
						// removed, the index goes to -1 and then 0, and B is shown next.
						pCurrentWinningLines.RemoveAt(iCurrentWinningLineIndex);
						--iCurrentWinningLineIndex;
					}
				}

				iCurrentWinningLineIndex++;
				
				if(bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
				{
					SlotEventDispatcher.Broadcast( new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex, false));
				}
				
				// Past the last line the cycle is marked complete and no new timer is queued.
				if(iCurrentWinningLineIndex > pCurrentWinningLines.Size() - 1)
				{
					this.bShownAllWinningPaylines = true;
				}
			
			
				if(!this.bShownAllWinningPaylines)
				{
					if(bShouldAnimateAllWinningSymbolsAtOnce)
					{
						StartAllWinningSymbolAnimations(fCurrentTime);
					}
					
					pWinningLine = pCurrentWinningLines.At(iCurrentWinningLineIndex);
				
					//override, payline will now bounce back to its original payline, it's because the lines on the paybox switches too fast
					if(paylineRenderer != null && pWinningLine.creditsWon == 0)
					{
						// Zero-credit lines have all their winning symbols set to animate before
						// the renderer redraws the payline.
						pWinningLine.SetAllWinningSymbolsToAnimate();
						paylineRenderer.Reset();
						paylineRenderer.CreatePayline(pWinningLine);
					} else
					{
						// bShowSingleLinePay is never cleared here, so once one line is shown this
						// way, every later line in the same cycle also gets half the delay.
						bShowSingleLinePay = true;
					}
					SetMessageText(pWinningLine.text, pWinningLine.payboxColor);
					
					float time = fPaylineCycleDelay;
					pSprite_PaylineCycleTimer.QueueDummyAction(fCurrentTime, bShowSingleLinePay? time/2.0f : time);
				}
			}
		}
	}
}
