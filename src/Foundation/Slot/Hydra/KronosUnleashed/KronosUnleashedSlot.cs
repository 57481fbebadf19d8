/*
 * Runs the Kronos Unleashed reels: spinning them for respins, paying winning lines in both
 * directions, and cycling through the winning lines on screen. KronosUnleashedTallKronosSymbol
 * holds a tall symbol's row span and works out its height from the asset map's coordinates.
 * KronosUnleashedStackedReelsReelSet picks each reel's stop from the payout evaluator, from the
 * math model's respin sequence, or from the math model's next stop. It then scores every active
 * payline from left to right using the base logic, and from right to left using its own logic.
 * Built lines go to a dummy list while bCalculatingFreeSpinWinOffset is set, and to
 * pCurrentWinningLines otherwise.
 */
using DarkTonic.MasterAudio;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.KronosUnleashed {
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class KronosUnleashedTallKronosSymbol {
		/// <summary>
		/// Asset map whose coordinate rect 11 gives the per-symbol height used by GetHeight.
		/// </summary>
		private KronosUnleashedAssetMap _assetMap_KU;

		private bool _bCanRender;

		public int iFirstRow;

		public int iNumSymbols;

		public PhantomSprite pSprite;

		public PhantomPoint pMidpoint;

		/// <summary>
		/// Inclusive last row. For example, first row 2 with 3 symbols covers rows 2, 3 and 4.
		/// </summary>
		public int iLastRow => iFirstRow + iNumSymbols - 1;

		public bool CanRender {
			get {
				return _bCanRender;
			}
			set {
				_bCanRender = value;
			}
		}

		public KronosUnleashedTallKronosSymbol(int firstRow, int numSymbols, PhantomSprite sprite, PhantomPoint midpoint, KronosUnleashedAssetMap assetMap) {
			iFirstRow = firstRow;
			iNumSymbols = numSymbols;
			pSprite = sprite;
			pMidpoint = midpoint;
			_assetMap_KU = assetMap;
		}

		/// <summary>
		/// Height of one rect-11 cell times the number of stacked symbols. For example, h 120 and 3
		/// symbols give 360.
		/// </summary>
		public float GetHeight() {
			return _assetMap_KU.Coords.GetRect(11).h * iNumSymbols;
		}

		/// <summary>
		/// Half of the height scaled by 1.09. For example, a height of 360 gives 1.09 * 360 / 2 =
		/// 196.2.
		/// </summary>
		public float GetHalfScaledUpHeight() {
			return 1.09f * GetHeight() / 2f;
		}
	}

	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class KronosUnleashedStackedReelsReelSet : HydraStackedReelsReelSet {
		/// <summary>
		/// Paylines at or beyond this index are skipped in DoPaylinePayouts, even when
		/// pActivePaylinesShapes has more.
		/// </summary>
		private int m_iNumberOfPaylines;

		private bool bCheatTotalPaylinesStay;

		private bool bShowSingleLinePay;

		private bool _bUseCorrectReelIndex = true;

		/// <summary>
		/// Symbol index that replaces a respin-sequence entry of 1 when a landing stop is chosen.
		/// </summary>
		public int iCurrentKronosSymbolIndex = 1;

		public KronosUnleashedStackedReelsReelSet(int iNumberOfPaylines, bool bShowAsCash = true)
			: base(bShowAsCash) {
			m_iNumberOfPaylines = iNumberOfPaylines;
		}

		/// <summary>
		/// Does nothing while the reel set is inactive. With insta-spins, each unlocked reel or sub
		/// reel is set straight to its stop. Otherwise every reel animates toward its stop. After
		/// the loop, the forced-stop state is cleared, and a positive firstReelSpinDuration
		/// schedules the first reel's stop.
		/// </summary>
		public void SpinAllRespinReels(float firstReelSpinDuration, PhantomMathModel mathModel, int iCurrentRespin) {
			if (!GetIsActive()) {
				return;
			}
			// One timestamp is taken so that every reel starts its spin at the same moment.
			float presentTime = PhantomUtil.PhantomGetTimeMS();
			bOKToStopSpinning = false;
			for (int i = 0; i < pListReels.Size(); i++) {
				if (m_bInstaSpinsEnabled) {
					int reelStop = 0;
					int slotSymbol = 0;
					if (IsReelStacked(i)) {
						for (int j = 0; j < (pListReels[i] as HydraStackedSlotReel).GetNumberOfStackedReels(); j++) {
							HydraSlotReel hydraSlotReel = (pListReels[i] as HydraStackedSlotReel).GetSubReel(j);
							if (!hydraSlotReel.GetIsReelLocked()) {
								if (UsesPayoutEvaluator) {
									hydraSlotReel.SetReelPosition(ReelStops[hydraSlotReel.GetSlotReelID()]);
								} else if (_bUseCorrectReelIndex) {
									// The respin sequence is used only while it has an entry for
									// iCurrentRespin. Past its end, the sub reel gets a random
									// stop with no desired symbol.
									if ((mathModel as KronosUnleashedMathModel).iRespinSequence.Count > iCurrentRespin) {
										// Sequence values of 0 and 1 are kept and larger values
										// become 4, then 1 becomes iCurrentKronosSymbolIndex. For
										// example, an entry of 3 lands symbol 4, and an entry of 1
										// with index 2 lands symbol 2.
										slotSymbol = (((mathModel as KronosUnleashedMathModel).iRespinSequence[iCurrentRespin][i][j] <= 1) ? (mathModel as KronosUnleashedMathModel).iRespinSequence[iCurrentRespin][i][j] : 4);
										if (slotSymbol == 1) {
											slotSymbol = iCurrentKronosSymbolIndex;
										}
										reelStop = (pListReels[i] as HydraStackedSlotReel).GetSubReel(j).GetRandomReelStopForDesiredLandingSymbol(slotSymbol);
									} else {
										reelStop = (pListReels[i] as HydraStackedSlotReel).GetSubReel(j).GetRandomReelStopForDesiredLandingSymbol();
									}
									hydraSlotReel.SetReelPosition(reelStop);
								} else {
									// The math model is asked for a stop using the column index i,
									// once for each unlocked sub reel.
									hydraSlotReel.SetReelPosition(mathModel.GetNextReelStop(iReelSetID, i));
								}
							}
						}
					} else if (!pListReels[i].GetIsReelLocked()) {
						// A locked non-stacked reel keeps its current position.
						pListReels[i].SetReelPosition(mathModel.GetNextReelStop(iReelSetID, i));
					}
					continue;
				}
				int reelStopValue = 0;
				int landingSymbol = 0;
				// A forced stop for a non-stacked reel comes from column entry [i][0].
				if (bCheatNextSpin) {
					reelStopValue = iCheatReelStops[i][0];
				}
				if (!IsReelStacked(i)) {
					if (!bCheatNextSpin) {
						reelStopValue = mathModel.GetNextReelStop(iReelSetID, i);
					}
					pListReels[i].SpinReel(presentTime, GetReelSpinDuration(i), reelStopValue, iSpinDirection);
					continue;
				}
				for (int k = 0; k < (pListReels[i] as HydraStackedSlotReel).GetNumberOfStackedReels(); k++) {
					HydraSlotReel subReel = (pListReels[i] as HydraStackedSlotReel).GetSubReel(k);
					if (UsesPayoutEvaluator) {
						reelStopValue = ReelStops[subReel.GetSlotReelID()];
					} else if (_bUseCorrectReelIndex) {
						if ((mathModel as KronosUnleashedMathModel).iRespinSequence.Count > iCurrentRespin) {
							landingSymbol = (((mathModel as KronosUnleashedMathModel).iRespinSequence[iCurrentRespin][i][k] <= 1) ? (mathModel as KronosUnleashedMathModel).iRespinSequence[iCurrentRespin][i][k] : 4);
							if (landingSymbol == 1) {
								landingSymbol = iCurrentKronosSymbolIndex;
							}
							reelStopValue = (pListReels[i] as HydraStackedSlotReel).GetSubReel(k).GetRandomReelStopForDesiredLandingSymbol(landingSymbol);
						} else {
							reelStopValue = (pListReels[i] as HydraStackedSlotReel).GetSubReel(k).GetRandomReelStopForDesiredLandingSymbol();
						}
					} else {
						reelStopValue = mathModel.GetNextReelStop(iReelSetID, i);
					}
					// A forced stop for each sub reel [i][k] overrides whichever source was used
					// above.
					if (bCheatNextSpin) {
						reelStopValue = iCheatReelStops[i][k];
					}
					subReel.SpinReel(presentTime, GetReelSpinDuration(i), reelStopValue, iSpinDirection);
				}
				(pListReels[i] as HydraStackedSlotReel).SetToSpin();
			}
			// The forced-stop state is cleared once it has been consumed, so it applies to this
			// spin only.
			ResetCheatVariables();
			if (firstReelSpinDuration > 0f) {
				StopFirstReel(firstReelSpinDuration);
			}
		}

		/// <summary>
		/// Any-way-pay games hand off entirely to DoAnywayPayPayouts. Otherwise, each payline below
		/// m_iNumberOfPaylines is scored forward through SetPaylinePayout and then backward through
		/// SetReversePayout. Whenever the winning list grows, the newest line for that payline
		/// receives the symbol positions. The combined list is re-sorted and stored.
		/// </summary>
		public override void DoPaylinePayouts() {
			// Size of the winning list after the last check. Positions are attached only when a
			// scoring call has appended a line.
			int lastLineCount = 0;
			List<SlotSymbolPosition> symbolPositions = new List<SlotSymbolPosition>();
			PhantomArrayList<WinningLineInfo> winningLineList = GetWinningLineList();
			if (bIsAnyWayPay) {
				DoAnywayPayPayouts();
				return;
			}
			int payline = 0;
			while (payline < pActivePaylinesShapes.Length) {
				if (payline < m_iNumberOfPaylines) {
					symbolPositions = new List<SlotSymbolPosition>();
					PhantomArrayList<HydraSymbol> paylineSymbols = new PhantomArrayList<HydraSymbol>();
					int reel = 0;
					while (reel < pActivePaylinesShapes[payline].Length) {
						paylineSymbols.Add(GetHydraSymbolImage(reel, pActivePaylinesShapes[payline][reel]));
						symbolPositions.Add(new SlotSymbolPosition(reel, pActivePaylinesShapes[payline][reel]));
						reel++;
					}
					SetPaylinePayout(paylineSymbols, payline);
					if (winningLineList.Size() > 0 && lastLineCount < winningLineList.Size()) {
						lastLineCount = winningLineList.Size();
						// Searches from the end so the line just appended for this payline gets
						// the positions, not an earlier one.
						for (int lineIndex = winningLineList.Size() - 1; lineIndex > -1; lineIndex--) {
							if (winningLineList.At(lineIndex).paylineIndex == payline) {
								winningLineList.At(lineIndex).SetSlotSymbolPositionsForWinningSymbols(symbolPositions);
								break;
							}
						}
					}
					symbolPositions = new List<SlotSymbolPosition>();
					paylineSymbols = new PhantomArrayList<HydraSymbol>();
					// The symbols are built from the last reel to the first, so list index 0 is
					// the rightmost reel. The positions follow the same order.
					for (int reverseReel = pActivePaylinesShapes[payline].Length - 1; reverseReel >= 0; reverseReel--) {
						paylineSymbols.Add(GetHydraSymbolImage(reverseReel, pActivePaylinesShapes[payline][reverseReel]));
						symbolPositions.Add(new SlotSymbolPosition(reverseReel, pActivePaylinesShapes[payline][reverseReel]));
					}
					SetReversePayout(paylineSymbols, payline);
					if (winningLineList.Size() > 0 && lastLineCount < winningLineList.Size()) {
						lastLineCount = winningLineList.Size();
						for (int lineIndex = winningLineList.Size() - 1; lineIndex > -1; lineIndex--) {
							if (winningLineList.At(lineIndex).paylineIndex == payline) {
								winningLineList.At(lineIndex).SetSlotSymbolPositionsForWinningSymbols(symbolPositions);
								break;
							}
						}
					}
				}
				payline++;
			}
			// The re-sorted list goes to the dummy or the current list, depending on
			// bCalculatingFreeSpinWinOffset.
			SetWinningLineList(ReSortWinningLines(winningLineList));
		}

		/// <summary>
		/// Reads the reversed symbol list from its start, that is, from the rightmost reel. It
		/// tracks a normal-symbol run and a wild-only run, and the scan stops once both have ended.
		/// Each run's pay is worked out, and the larger one that passes the reverse-pay checks is
		/// recorded.
		/// </summary>
		private void SetReversePayout(PhantomArrayList<HydraSymbol> paylineSymbols, int payline) {
			PhantomArrayList<HydraSymbol> symbols = paylineSymbols;
			// An index of -1 marks that no symbol has been chosen yet for that run.
			HydraSymbol normalSymbol = new HydraSymbol(-1, null, 0f, 0f);
			HydraSymbol wildSymbol = new HydraSymbol(-1, null, 0f, 0f);
			HydraSymbol anySymbol = new HydraSymbol(-1, null, 0f, 0f);
			HydraSymbol currentSymbol;
			bool checkNormal = true;
			bool checkWild = true;
			bool checkAny = false;
			int normalCount = 0;
			int wildCount = 0;
			int anyCount = 0;
			for (int i = 0; i < symbols.Size(); i++) {
				currentSymbol = symbols.At(i);
				if (checkNormal) {
					if (normalSymbol.GetIndex() != -1) {
						// The normal run grows on the same index, on that symbol's tall variant,
						// or on a wild that counts as it. Any other symbol ends the run.
						if (currentSymbol.GetIndex() == normalSymbol.GetIndex() || normalSymbol.SymbolIsTallSymbol(currentSymbol.GetIndex())) {
							normalCount++;
						} else if (currentSymbol.SymbolIsWild() && normalSymbol.WildsCountAsThis()) {
							normalCount++;
						} else {
							checkNormal = false;
						}
					} else if (!currentSymbol.SymbolIsWild()) {
						if (!currentSymbol.IsScatterSymbol() && currentSymbol.HasNormalPay() && (wildCount == 0 || currentSymbol.WildsCountAsThis())) {
							// The count is i + 1, so leading wilds are included. For example,
							// wild, wild, then a paying symbol gives normalCount 3. A leading wild
							// is accepted only if the symbol WildsCountAsThis.
							normalCount = i + 1;
							normalSymbol = symbols.At(i);
						} else {
							checkNormal = false;
						}
					}
				}
				if (checkWild) {
					if (wildSymbol.GetIndex() != -1) {
						if (currentSymbol.SymbolIsWild() && (currentSymbol.GetIndex() == wildSymbol.GetIndex() || wildSymbol.WildsCountAsThis() || wildSymbol.SymbolIsTallSymbol(currentSymbol.GetIndex()))) {
							wildCount++;
						} else {
							checkWild = false;
						}
					} else if (currentSymbol.SymbolIsWild()) {
						// The wild run exists only when the first symbol is a wild. A non-wild
						// first symbol ends it at once.
						wildCount = i + 1;
						wildSymbol = symbols.At(i);
					} else {
						checkWild = false;
					}
				}
				if (checkAny) {
					if (anySymbol.GetIndex() != -1) {
						if (anySymbol.SymbolCountsAsSymbol(currentSymbol.GetIndex())) {
							anyCount++;
						} else if (currentSymbol.SymbolIsWild() && anySymbol.WildsCountAsThis()) {
							anyCount++;
						} else {
							checkAny = false;
						}
					} else if (!currentSymbol.SymbolIsWild() || currentSymbol.IsAnyPaySymbol()) {
						if (!currentSymbol.IsScatterSymbol() && currentSymbol.HasAnyPay() && (wildCount == 0 || currentSymbol.WildsCountAsThis() || wildSymbol.SymbolCountsAsSymbol(currentSymbol.GetIndex()))) {
							anyCount = i + 1;
							anySymbol = symbols.At(i);
						} else {
							checkAny = false;
						}
					}
				}
				if (!checkNormal && !checkWild && !checkAny) {
					break;
				}
			}
			long normalPay = 0L;
			long wildPay = 0L;
			long anyPay = 0L;
			int normalMultiplier = 1;
			int wildMultiplier = 1;
			int anyMultiplier = 1;
			// A symbol's pay for its run length is multiplied only when the run is shorter than
			// the line, or when the symbol uses a multiplier with max pay. For example, a full
			// 5-of-5 run without that flag keeps a multiplier of 1.
			if (normalSymbol.GetSymbolPay(normalCount) > 0) {
				if (normalCount != symbols.Size() || normalSymbol.GetUsesMultiplierWithMaxPay()) {
					normalMultiplier = GetMultiplierForPayline(symbols, normalCount);
				}
				normalPay = normalSymbol.GetSymbolPay(normalCount) * normalMultiplier;
			}
			if (wildSymbol.GetWildOnlySymbolPay(wildCount) > 0) {
				if (wildCount != symbols.Size() || wildSymbol.GetUsesMultiplierWithMaxPay()) {
					wildMultiplier = GetWildOnlyMultiplier(symbols, wildCount);
				}
				wildPay = wildSymbol.GetWildOnlySymbolPay(wildCount) * wildMultiplier;
			}
			if (anySymbol.GetAnySymbolPay(anyCount) > 0) {
				if (anyCount != symbols.Size() || anySymbol.GetUsesMultiplierWithMaxPay()) {
					anyMultiplier = GetMultiplierForPayline(symbols, anyCount);
				}
				anyPay = anySymbol.GetAnySymbolPay(anyCount) * anyMultiplier;
			}
			if (anyPay > 0 && anyPay >= normalPay && anyPay >= wildPay) {
				CreateNewReversedPayline(anySymbol, anyCount, anyMultiplier, anyPay, symbols, payline);
				if (!bCalculatingFreeSpinWinOffset) {
					SlotEventDispatcher.Broadcast(new SlotEventLinePay(anySymbol.GetAnyPaySymbolRank(), anyCount, true));
					if (wildPay == anyPay && wildCount > 0) {
						SlotEventDispatcher.Broadcast(new SlotEventLinePay(wildSymbol.GetSymbolRank(), wildCount, true));
					}
				}
			} else if (normalPay > 0 && normalPay >= anyPay && normalPay >= wildPay && DoesSymbolHaveReversePayout(normalSymbol.GetIndex()) && DoesPreviousPaylineAllowAReversePayOfThisSymbol(normalSymbol.GetIndex(), payline)) {
				CreateNewReversedPayline(normalSymbol, normalCount, normalMultiplier, normalPay, symbols, payline);
				if (!bCalculatingFreeSpinWinOffset) {
					SlotEventDispatcher.Broadcast(new SlotEventLinePay(normalSymbol.GetSymbolRank(), normalCount, true));
					if (wildPay == normalPay && wildCount > 0) {
						SlotEventDispatcher.Broadcast(new SlotEventLinePay(wildSymbol.GetSymbolRank(), wildCount, true));
					}
				}
			} else if (wildPay > 0 && wildPay >= normalPay && wildPay >= anyPay && DoesSymbolHaveReversePayout(wildSymbol.GetIndex()) && DoesPreviousPaylineAllowAReversePayOfThisSymbol(wildSymbol.GetIndex(), payline)) {
				CreateNewReversedPayline(wildSymbol, wildCount, wildMultiplier, wildPay, symbols, payline);
				if (!bCalculatingFreeSpinWinOffset) {
					SlotEventDispatcher.Broadcast(new SlotEventLinePay(wildSymbol.GetSymbolRank(), wildCount, true));
				}
			}
		}

		private void SetWinningLineList(PhantomArrayList<WinningLineInfo> lines) {
			if (bCalculatingFreeSpinWinOffset) {
				pListDummyPaylines = lines;
			} else {
				pCurrentWinningLines = lines;
			}
		}

		/// <summary>
		/// Credits equal pay times the payout multiplier times the bet per line. For example, a pay
		/// of 20 with a multiplier of 1 and a bet of 5 gives 100. The line is flagged as backward,
		/// and its text uses the 1-based payline number.
		/// </summary>
		private void CreateNewReversedPayline(HydraSymbol pPayingSymbol, int iSymbolCount, int iMultiplier, long lCreditsWon, PhantomArrayList<HydraSymbol> pList_PaylineSymbols, int iPaylineIndex) {
			WinningLineInfo winningLineInfo = new WinningLineInfo();
			winningLineInfo.SetSymbolsInPayline(pList_PaylineSymbols);
			winningLineInfo.AddWinningSymbol(pPayingSymbol.GetIndex());
			winningLineInfo.SetWinningHydraSymbol(pPayingSymbol);
			winningLineInfo.winningSymbolCount = iSymbolCount;
			winningLineInfo.winningLineType = WinningLineTypes.NORMAL_PAYLINE;
			winningLineInfo.paylineIndex = iPaylineIndex;
			winningLineInfo.isBackwardPayline = true;
			int payoutMultiplier = 1;
			if (PaylineUsesMultiplierForPayout(pList_PaylineSymbols, iPaylineIndex)) {
				payoutMultiplier = GetMultiplierForPayout();
			}
			winningLineInfo.creditsWon = lCreditsWon * payoutMultiplier * m_iBetPerLine;
			winningLineInfo.iPaylineMultiplier = iMultiplier * payoutMultiplier;
			winningLineInfo.text = GetLinePayTextForPayline(iPaylineIndex + 1, winningLineInfo.creditsWon, winningLineInfo.iPaylineMultiplier);
			if (paylineRenderer != null) {
				winningLineInfo.payboxColor = GetPaylineColor(winningLineInfo);
			}
			AddWinningLine(winningLineInfo);
		}

		/// <summary>
		/// Only symbol indices 1, 2 and 3 can pay right to left.
		/// </summary>
		private bool DoesSymbolHaveReversePayout(int symID) {
			if (symID != 1 && symID != 2) {
				return symID == 3;
			}
			return true;
		}

		/// <summary>
		/// A reverse pay is refused only when the most recent winning line is on this same payline,
		/// with this same symbol, across every reel. A win that spans every reel already covers
		/// both directions.
		/// </summary>
		private bool DoesPreviousPaylineAllowAReversePayOfThisSymbol(int _iSymbolIndex, int _iPaylineIndex) {
			WinningLineInfo lastWinningLine = GetLastWinningLine();
			if (lastWinningLine == null) {
				return true;
			}
			if (lastWinningLine.paylineIndex != _iPaylineIndex) {
				return true;
			}
			if (lastWinningLine.GetWinningHydraSymbol().GetIndex() == _iSymbolIndex && lastWinningLine.winningSymbolCount == GetNumberOfReels()) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads whichever list SetWinningLineList is filling. Returns null when that list is
		/// missing, is empty, or ends in a null entry.
		/// </summary>
		private WinningLineInfo GetLastWinningLine() {
			PhantomArrayList<WinningLineInfo> winningLines = (bCalculatingFreeSpinWinOffset ? pListDummyPaylines : pCurrentWinningLines);
			if (winningLines == null) {
				return null;
			}
			if (winningLines.Size() == 0) {
				return null;
			}
			if (winningLines.Last() == null) {
				return null;
			}
			return winningLines.Last();
		}

		/// <summary>
		/// Restarts the cycle at the first winning line and constrains reel rendering unless
		/// invisible symbols should be drawn. It then shows the first line's text. The timer waits
		/// the full delay, or half of it when a single line pay is shown; for example, 2000 ms
		/// becomes 1000 ms.
		/// </summary>
		public override void SetPaylinesToCycle(float delay) {
			float presentTime = PhantomUtil.PhantomGetTimeMS();
			bCyclePaylines = true;
			fPaylineCycleDelay = delay;
			iCurrentWinningLineIndex = 0;
			bShownAllWinningPaylines = false;
			bShowSingleLinePay = false;
			if (!bRenderInvisibleSymbolsWhenPaylineCycling) {
				for (int i = 0; i < pListReels.Size(); i++) {
					if (!pListReels.At(i).ConstrainRendering) {
						pListReels.At(i).ConstrainRendering = true;
					}
				}
			}
			float cycleDelay = fPaylineCycleDelay;
			if (pCurrentWinningLines.Size() > 0) {
				WinningLineInfo winningLineInfo = pCurrentWinningLines.At(iCurrentWinningLineIndex);
				if (paylineRenderer != null && winningLineInfo.creditsWon == 0L) {
					paylineRenderer.Reset();
					paylineRenderer.CreatePayline(winningLineInfo);
				} else {
					bShowSingleLinePay = true;
				}
				SetMessageText(winningLineInfo.text, winningLineInfo.payboxColor);
				pSprite_PaylineCycleTimer.ClearActionsQueue();
				pSprite_PaylineCycleTimer.QueueDummyAction(presentTime, (!bShowSingleLinePay) ? cycleDelay : (cycleDelay / 2f));
			}
			if (bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size()) {
				SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex));
			}
		}

		/// <summary>
		/// Acts only after the cycle timer finishes. A zero-credit line is removed unless
		/// bCheatTotalPaylinesStay is set, and the index then moves on. Once it passes the last
		/// line, cycling is marked complete; otherwise the next line's text and timer are queued.
		/// </summary>
		public override void UpdatePaylineCycle() {
			float presentTime = PhantomUtil.PhantomGetTimeMS();
			if (bCyclePaylines && pSprite_PaylineCycleTimer.ActionsComplete()) {
				WinningLineInfo winningLineInfo;
				if (pCurrentWinningLines.Size() > 0 && iCurrentWinningLineIndex != -1 && iCurrentWinningLineIndex < pCurrentWinningLines.Size()) {
					winningLineInfo = pCurrentWinningLines.At(iCurrentWinningLineIndex);
					if (bStopSymbolAnimationsWhenCyclingPaylines) {
						winningLineInfo.StopSymbolAnimations();
					}
					if (winningLineInfo.creditsWon == 0L && !bCheatTotalPaylinesStay) {
						pCurrentWinningLines.RemoveAt(iCurrentWinningLineIndex);
						// Steps back so that the increment below lands on the entry that slid into
						// the removed slot. For example, removing index 2 leaves the index at 2,
						// which is the former index 3.
						iCurrentWinningLineIndex--;
					}
				}
				iCurrentWinningLineIndex++;
				if (bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size()) {
					SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex));
				}
				if (iCurrentWinningLineIndex > pCurrentWinningLines.Size() - 1) {
					bShownAllWinningPaylines = true;
				}
				if (!bShownAllWinningPaylines) {
					if (bShouldAnimateAllWinningSymbolsAtOnce) {
						StartAllWinningSymbolAnimations(presentTime);
					}
					winningLineInfo = pCurrentWinningLines.At(iCurrentWinningLineIndex);
					if (paylineRenderer != null && winningLineInfo.creditsWon == 0L) {
						winningLineInfo.SetAllWinningSymbolsToAnimate();
						paylineRenderer.Reset();
						paylineRenderer.CreatePayline(winningLineInfo);
					} else {
						bShowSingleLinePay = true;
					}
					SetMessageText(winningLineInfo.text, winningLineInfo.payboxColor);
					float time = fPaylineCycleDelay;
					pSprite_PaylineCycleTimer.QueueDummyAction(presentTime, (!bShowSingleLinePay) ? time : (time / 2f));
				}
			}
		}
	}
}
