/*
 * Computes and presents wins for this reel set. DoAnywayPayPayout scores paying symbols by
 * counting matches on consecutive reels from reel 0, and SetScatterPayout scores scatters anywhere
 * in view. Both hand their results to AddWinningLine, and GetDummyPaylines runs the two together
 * with the scatter event muted. SetPaylinesToCycle must run before UpdatePaylineCycle, which is
 * then polled each frame. They share the winning-line list, iCurrentWinningLineIndex and
 * pSprite_PaylineCycleTimer, whose queued dummy action decides when the next line is shown.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.TreeOfWealthJadeEternity
{
	public class TreeOfWealthJadeEternityReelset : GARRETRAReelSet
	{
		/// <summary>
		/// Added to creditsWon on a clone of any cycled line whose GetSymbolsInPayline is null, and
		/// that clone is what goes to the payline renderer.
		/// </summary>
		private long i64FSOffsetSpoof;

		public TreeOfWealthJadeEternityReelset()
			: base(true)
		{
		}

		public override void Init()
		{
			base.Init();			
	    }

		private WinningLineInfo GetLine (int iCurrentWinningLineIndex)
		{
			return pCurrentWinningLines[iCurrentWinningLineIndex];
		}

		private float GetAnimationDurationFromPayline (WinningLineInfo tempLine)
		{
			return tempLine.GetLongestAnimationInPayline ();
		}

		public override void SetPaylinesToCycle (float delay)
		{
            // The time is read once, so the timer action queued below starts at the moment this
            // method began.
            float phantomCurrentTime = PhantomUtil.PhantomGetTimeMS();

			// These flags and the index are set even when there are no lines, so
			// UpdatePaylineCycle still runs. Its first tick then marks every line as shown,
			// because index 1 is past the end of an empty list.
			bCyclePaylines = true;
			fPaylineCycleDelay = delay;
			iCurrentWinningLineIndex = 0;			
			bShownAllWinningPaylines = false;

			if (pCurrentWinningLines.Size () > 0) {
				WinningLineInfo tempLine = pCurrentWinningLines [iCurrentWinningLineIndex];
				// Unless a constant rate is in force, the delay becomes at least the line's
				// longest animation. For example, a delay of 1000 with an 1800 animation gives
				// 1800.
				if (!bUseConstantPaylineCycleRate)
					fPaylineCycleDelay = Mathf.Max (fPaylineCycleDelay, GetAnimationDurationFromPayline (tempLine));

				paylineRenderer.Reset ();

				if(tempLine.GetSymbolsInPayline() == null)
				{
					WinningLineInfo lpInfo = tempLine.Clone();
					lpInfo.creditsWon += i64FSOffsetSpoof;
					paylineRenderer.CreatePayline (lpInfo);
				}
				else
				paylineRenderer.CreatePayline (tempLine);
				SetMessageText (tempLine.text, tempLine.payboxColor);
				// Earlier queued actions are cleared, so ActionsComplete in UpdatePaylineCycle
				// only waits on this line's delay.
				pSprite_PaylineCycleTimer.ClearActionsQueue ();
				pSprite_PaylineCycleTimer.QueueDummyAction (phantomCurrentTime, fPaylineCycleDelay);
			}

			// Checking index 0 against the size means the first line is broadcast only when the
			// list is not empty.
			if (bBroadcastLineInfo)
				if (iCurrentWinningLineIndex < pCurrentWinningLines.Size ())
					SlotEventDispatcher.Broadcast (new SlotEventShowWinningLine (pCurrentWinningLines, iCurrentWinningLineIndex, false));
		}

		/// <summary>
		/// Advances to the next winning line once the timer's dummy action completes. It then
		/// queues a new delay and redraws that line, and it sets bShownAllWinningPaylines once the
		/// index runs past the last line.
		/// </summary>
		public override void UpdatePaylineCycle ()
		{
            float phantomCurrentTime = PhantomUtil.PhantomGetTimeMS();

			if (bCyclePaylines) {
				if (pSprite_PaylineCycleTimer.ActionsComplete ()) {
					// The index moves first, so the broadcast and the bounds check below both
					// refer to the line about to be shown.
					iCurrentWinningLineIndex++;
					if (bBroadcastLineInfo)
						if (iCurrentWinningLineIndex < pCurrentWinningLines.Size ())
							SlotEventDispatcher.Broadcast (new SlotEventShowWinningLine (pCurrentWinningLines, iCurrentWinningLineIndex, false));

					if (iCurrentWinningLineIndex > pCurrentWinningLines.Size () - 1) {
						bShownAllWinningPaylines = true;
					} else {
						// For the second and later lines, the floor is a fixed 2400 rather than
						// the delay passed to SetPaylinesToCycle. The longest animation can still
						// raise it.
						fPaylineCycleDelay = 2400f;
						WinningLineInfo tempLine = pCurrentWinningLines [iCurrentWinningLineIndex];
						if (!bUseConstantPaylineCycleRate)
							fPaylineCycleDelay = Mathf.Max (fPaylineCycleDelay, GetAnimationDurationFromPayline (tempLine));
						pSprite_PaylineCycleTimer.QueueDummyAction (phantomCurrentTime, fPaylineCycleDelay);
					}

					if (!bShownAllWinningPaylines) {
						WinningLineInfo tempLine = pCurrentWinningLines [iCurrentWinningLineIndex];
						paylineRenderer.Reset ();
						((GARRETRAPaylineRenderer)paylineRenderer).SetPaylineCycleRate (fPaylineCycleDelay);
						if(tempLine.GetSymbolsInPayline() == null)
						{
							WinningLineInfo lpInfo = tempLine.Clone();
							lpInfo.creditsWon += i64FSOffsetSpoof;
							paylineRenderer.CreatePayline (lpInfo);
						}
						else
						paylineRenderer.CreatePayline (tempLine);
						SetMessageText (tempLine.text, tempLine.payboxColor);
					}
				}
			}
		}

		/// <summary>
		/// Starts win animations for one line and does nothing when either its symbols of interest
		/// or its payline symbols are null.
		/// </summary>
		public void AnimateSymbolsInPaylines (WinningLineInfo tempLine)
		{
			if (tempLine.symbolsOfInterest == null)
				return;

			if (tempLine.GetSymbolsInPayline() == null)
				return;
		

			// Counts distinct reels, not symbols. Positions on reels 0, 0 and 1 count as 2, so
			// only wild symbols in the line animate, with the NORMAL_PAYLINE type.
			if (GetBasePaylineLength (tempLine.symbolsOfInterest) > 2) {
				tempLine.SetAllWinningSymbolsToAnimate ();
			} else {
				for (int i = 0; i < tempLine.GetSymbolsInPayline().Size(); i++) {
					if (tempLine.GetSymbolsInPayline() [i].SymbolIsWild ()) {
						tempLine.GetSymbolsInPayline()[i].StartAnimation (WinningLineTypes.NORMAL_PAYLINE, false);
					}
				}
			}
		}

		/// <summary>
		/// Returns how many different reels appear among the positions, adding each reel number
		/// once. For example, (0,1), (0,2) and (3,1) give 2.
		/// </summary>
		private int GetBasePaylineLength(PhantomArrayList<SlotSymbolPosition> symbolsOfInterest)
		{
			int i;
			PhantomArrayList<int> tempListOfReels = new PhantomArrayList<int>();
			for (i=0 ; i< symbolsOfInterest.Size () ; i++)
			{
				if(!tempListOfReels.Contains(symbolsOfInterest[i].reel))
				{
					tempListOfReels.Add(symbolsOfInterest[i].reel);
				}
			}

			return tempListOfReels.Size ();
		}	

		/// <summary>
		/// Rebuilds pListDummyPaylines from the anyway-pay and scatter calculations and returns it
		/// re-sorted.
		/// </summary>
		public override PhantomArrayList<WinningLineInfo> GetDummyPaylines(long totalBet, long betPerLine, bool doingFreeSpins)
		{
			pListDummyPaylines.Clear ();
			// The flag is raised before both calls, so SetScatterPayout skips its
			// SlotEventScatterPay broadcast. It is lowered again before the result is sorted.
			bCalculatingFreeSpinWinOffset = true;			
			DoAnywayPayPayout (betPerLine) ;
			SetScatterPayout (totalBet, betPerLine, doingFreeSpins);
			bCalculatingFreeSpinWinOffset = false;
			pListDummyPaylines = ReSortWinningLines(pListDummyPaylines);
			return pListDummyPaylines;
		}

		private bool HasSymbolOfInterest (int iReelId, int symbolIndex)
		{
			return (GetNumberOfSymbolsOnReel (iReelId, symbolIndex) > 0) ? true : false;
		}

		private void CalculateWinningLineForPayingSymbol (HydraSymbol pPayingSymbol, bool wildPayline)
		{
			int i, j;			
			int iNumberOfReelsWithSymbol = 0;

			iNumberOfReelsWithSymbol = GetNumberOfReelsWithPayingSymbols (pPayingSymbol);
			
			if (iNumberOfReelsWithSymbol > 0) {
				int iBasePayValueOfPayingSymbol = pPayingSymbol.GetSymbolPay (iNumberOfReelsWithSymbol);

				if (iBasePayValueOfPayingSymbol != 0) {					
					int [] iNumberOfSymbolsOnReel = new int [GetNumberOfReels ()];
					int [] winPreMultiplierPerReel = new int [GetNumberOfReels ()];
					for (int resetIndex = 0; resetIndex < winPreMultiplierPerReel.Length; resetIndex++) {
						winPreMultiplierPerReel [resetIndex] = 0;
					}


					PhantomArrayList<HydraSymbol> pPayingSymbols = new PhantomArrayList<HydraSymbol> ();
					List<SlotSymbolPosition> pSymbolOfInterestPositions = new List<SlotSymbolPosition> ();
					
					for (i = 0; i < iNumberOfReelsWithSymbol; i++) {

						if (wildPayline && HasSymbolOfInterest (i, (int)SYMBOL.SYM_HR_WILD)) {
							iNumberOfSymbolsOnReel [i] = GetNumberOfSymbolsOnReel (i, (int)SYMBOL.SYM_HR_WILD);
						} else {
							iNumberOfSymbolsOnReel [i] = GetNumberOfPayingSymbolsOnReel (i, pPayingSymbol) - GetNumberOfSymbolsOnReel (i, (int)SYMBOL.SYM_HR_WILD);
						}
						

						for (j = 1; j <= GetNumberOfVisibleRowsForReel (i); j++) {
							HydraSymbol pSymbolImage = GetHydraSymbolImage (i, j);														

							if (wildPayline && HasSymbolOfInterest (i, (int)SYMBOL.SYM_HR_WILD)) {
								if (pSymbolImage.GetIndex () == (int)SYMBOL.SYM_HR_WILD) {
									int spanMult = pSymbolImage.GetWildOnlyMultiplier ();
									if (spanMult >= 2) { // if we have a span multiplier..
										winPreMultiplierPerReel [i] = spanMult-1;
									}
									pPayingSymbols.Add (pSymbolImage);
									pSymbolOfInterestPositions.Add (new SlotSymbolPosition (i, j));
								}
							} else {
								if (pPayingSymbol.GetIndex () == pSymbolImage.GetIndex () ||
									(pSymbolImage.SymbolIsTallSymbol (pPayingSymbol.GetIndex())) ||
									(pSymbolImage.GetIndex () != (int)SYMBOL.SYM_HR_WILD && pSymbolImage.SymbolIsWild () && pPayingSymbol.WildsCountAsThis ())) {
									pPayingSymbols.Add (pSymbolImage);
									pSymbolOfInterestPositions.Add (new SlotSymbolPosition (i, j));
								}
							}
						}
					}

					int multipliedSymbolsMax = iNumberOfSymbolsOnReel [0];
					for (i = 1; i < iNumberOfReelsWithSymbol; i++) {
						multipliedSymbolsMax = multipliedSymbolsMax * (iNumberOfSymbolsOnReel [i] + winPreMultiplierPerReel [i]);
					}

					long dWinnings = (long)iBasePayValueOfPayingSymbol * multipliedSymbolsMax * m_iBetPerLine;									
	
					if (dWinnings > 0) {		
						dWinnings *= GetMultiplierForPayout ();

						WinningLineInfo pWinningLineInfo = new WinningLineInfo ();
						pWinningLineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
						pWinningLineInfo.paylineIndex = pPayingSymbol.GetIndex ();						
						pWinningLineInfo.winningSymbolCount = pPayingSymbols.Size ();

						pWinningLineInfo.iNumberOfUniquePaylines = multipliedSymbolsMax;
						if (bUseCombinationPaysText) {
							pWinningLineInfo.text = GetCombinationPaysText (dWinnings, pWinningLineInfo.iNumberOfUniquePaylines, iBasePayValueOfPayingSymbol, GetMultiplierForPayout (), GetMultiplierForPayline (pPayingSymbols, pPayingSymbols.Size ()));
						} else {
							pWinningLineInfo.text = getLinePayForPayline(-1, dWinnings, GetMultiplierForPayout() * multipliedSymbolsMax);
						}
						pWinningLineInfo.creditsWon = dWinnings;						
						pWinningLineInfo.payboxColor = new PhantomColor (250f / 255f, 0f / 255f, 123/255f, 255f / 255f);
						
						pWinningLineInfo.SetSymbolsInPayline (pPayingSymbols); 
						pWinningLineInfo.SetSlotSymbolPositionsForWinningSymbols (pSymbolOfInterestPositions);
						if (pPayingSymbols != null && pPayingSymbols.Size () > 0) {
							pWinningLineInfo.SetWinningHydraSymbol (pPayingSymbols [0]);
						}						
						pWinningLineInfo.AddWinningSymbol (pPayingSymbol.GetIndex ());
						for(int sp = 0; sp < pSymbolOfInterestPositions.Count; sp++)
						{
							pWinningLineInfo.AddSymbolOfInterest(pSymbolOfInterestPositions[sp].reel, pSymbolOfInterestPositions[sp].row);
						}

						AddWinningLine (pWinningLineInfo);
					}
				}
				
			}
		}
		private void RemoveAlterWithDiamondPayline ()
		{

			int i, j;
			PhantomArrayList<WinningLineInfo> pWins = GetCurrentWinningLines ();
			WinningLineInfo pWinInfo;
			int winningWinInfo = -1;
			if (pWins.Size () > 0) {
				for (i=0; i<pWins.Count; i++)
				{
					pWinInfo = pWins.At (i);
					if (pWinInfo.IsWinningSymbolType (11)) {
						for (j = 0; j < pWinInfo.GetSymbolsInPayline().Count; j++) {
							if (pWinInfo.GetSymbolsInPayline().At (j).GetIndex () == (int)SYMBOL.SYM_HR_WILD) {
								winningWinInfo = i;
								break;
							}
						}
						if (winningWinInfo != -1) {
							break;
						}
					}
				}
				if (winningWinInfo != -1) {
					pWins.RemoveAt (winningWinInfo);
				}
			}
		}

		/// <summary>
		/// Returns true only when the payline already has at least one reel. It also requires the
		/// given reel to show any of the three symbol IDs that start at the set's expanding-symbol
		/// ID.
		/// </summary>
		public bool AreTherePaylineContributingExPandingSymbol(int iPaylineLengthSoFar, HydraReelSet pSet, int iReelID)
		{
			int iWilds = 0;
			int iExpandingID = -1;
			if (iPaylineLengthSoFar > 0) {
				iExpandingID = GetExpandingSymbolID ((int)pSet.GetReelSetID ());
				// A set with no mapping gives -1, so the count stays zero and the result is false.
				if (iExpandingID > 0) {
					iWilds += pSet.GetNumberOfSymbolsOnReel (iReelID, iExpandingID);
					iWilds += pSet.GetNumberOfSymbolsOnReel (iReelID, iExpandingID + 1);
					iWilds += pSet.GetNumberOfSymbolsOnReel (iReelID, iExpandingID + 2);
				}
				return iWilds > 0;
			}
			return false;
		}

		/// <summary>
		/// Maps a reel-set ID to the first of its expanding-symbol IDs. The method returns -1 for
		/// any set type that has no case below.
		/// </summary>
		private int GetExpandingSymbolID(int pSet)
		{
			int expanderID = -1;
			switch ((SET_TYPES)pSet) {
			case (SET_TYPES.SET_5):
				expanderID = (int)SYMBOL.SYM_HR_S5_EXPANDING_0;
				break;
			case (SET_TYPES.SET_1):
				expanderID = (int)SYMBOL.SYM_HR_S1_EXPANDING_0;
				break;
			case (SET_TYPES.SET_4):
				expanderID = (int)SYMBOL.SYM_HR_S4_EXPANDING_0;
				break;
			case (SET_TYPES.SET_3):
				expanderID = (int)SYMBOL.SYM_HR_S3_EXPANDING_0;
				break;
			case (SET_TYPES.SET_2):
				expanderID = (int)SYMBOL.SYM_HR_S2_EXPANDING_0;
				break;
			}
			return expanderID;
		}
		
		/// <summary>
		/// Scores each paying symbol as a ways win. The count covers reels from reel 0 until the
		/// first reel that lacks the symbol or, for symbols that accept wilds, lacks a contributing
		/// wild. The number of such reels picks the base pay.
		/// </summary>
		public void DoAnywayPayPayout (long betPerLine)
		{
			for (int paying = 0; paying < pList_PayingHydraSymbols.Size (); paying++) {
				int i, j;
				int numberOfReelsWithSymbol = 0;
				int [] numberOfSymbolsOnReel = new int [GetNumberOfReels ()];
				int [] winPreMultiplierPerReel = new int [GetNumberOfReels ()];
				for (int resetIndex = 0; resetIndex < winPreMultiplierPerReel.Length; resetIndex++) {
					winPreMultiplierPerReel [resetIndex] = 0;
				}

				PhantomArrayList<HydraSymbol> pPayingSymbols = new PhantomArrayList<HydraSymbol> ();
				PhantomArrayList<SlotSymbolPosition> pSymbolOfInterestPositions = new PhantomArrayList<SlotSymbolPosition> ();

				HydraSymbol payingSymbol = pList_PayingHydraSymbols [paying];

				for (i = 0; i < GetNumberOfReels (); i++) {
					// The break ends counting at the first gap. A symbol on reels 0, 1 and 3 but
					// not 2 therefore counts 2 reels.
					if (GetNumberOfSymbolsOnReel (i, payingSymbol.GetIndex ()) > 0 || (payingSymbol.WildsCountAsThis () && AreTherePaylineContributingWildsOnReel (i))) {
						numberOfReelsWithSymbol++;
					} else {
						break;
					}
				}

				if (numberOfReelsWithSymbol > 0) {
					int iBasePayValueOfPayingSymbol = payingSymbol.GetSymbolPay (numberOfReelsWithSymbol);

					// A zero base pay for that reel count skips the symbol entirely, and no line
					// is added.
					if (iBasePayValueOfPayingSymbol != 0) {											
						
						for (i = 0; i < numberOfReelsWithSymbol; i++) {
							numberOfSymbolsOnReel [i] = GetNumberOfSymbolsOnReel (i, payingSymbol.GetIndex ());
							// Wilds are added to the symbol count here when they substitute for a
							// non-wild symbol, unlike the non-wild branch of
							// CalculateWinningLineForPayingSymbol, which subtracts them.
							if (payingSymbol.WildsCountAsThis () && !payingSymbol.SymbolIsWild ())
								numberOfSymbolsOnReel [i] += GetNumberOfWildsOnReel (i);

							for (j = 1; j <= GetNumberOfVisibleRowsForReel (i); j++) {
								HydraSymbol pSymbolImage = GetHydraSymbolImage (i, j);								

								if (CanSymbolSubstituteThisSymbol (payingSymbol, pSymbolImage)) {

									// A substituting symbol with a wild-only multiplier of 2 or
									// more adds multiplier minus one to that reel's count. For
									// example, a multiplier of 3 adds 2.
									int spanCheck = pSymbolImage.GetWildOnlyMultiplier ();
									if (spanCheck >= 2) { // if we have a span multiplier..
										winPreMultiplierPerReel [i] = spanCheck-1;
									}
									
									pPayingSymbols.Add (pSymbolImage);
									pSymbolOfInterestPositions.Add (new SlotSymbolPosition (i, j));
								}
							}
						}

						// Ways are the product of the per-reel counts. Counts 2, 1 and 3 give 6
						// ways, and base pay 10 at betPerLine 5 gives 300 before the payout
						// multiplier. Reel 0's span bonus is not included in its starting count.
						int multipliedSymbolsMax = numberOfSymbolsOnReel [0];
						for (i = 1; i < numberOfReelsWithSymbol; i++) {
							multipliedSymbolsMax = multipliedSymbolsMax * (numberOfSymbolsOnReel [i] + winPreMultiplierPerReel[i]);
						}

						long dWinnings = 0;
						// Scatter symbols are forced to zero here because SetScatterPayout scores
						// them, so no ways line is created for them.
						if (!payingSymbol.IsScatterSymbol ()) {
							dWinnings = (long)iBasePayValueOfPayingSymbol * multipliedSymbolsMax * betPerLine;
						} else {
							dWinnings = 0;
						}

						if (dWinnings > 0) {
							dWinnings *= GetMultiplierForPayout ();

							WinningLineInfo pWinningLineInfo = new WinningLineInfo ();
							pWinningLineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
							pWinningLineInfo.paylineIndex = payingSymbol.GetIndex ();
							pWinningLineInfo.winningSymbolCount = pPayingSymbols.Size ();

							pWinningLineInfo.text = "derp!";
							pWinningLineInfo.creditsWon = dWinnings;							
							pWinningLineInfo.payboxColor = new PhantomColor (250f / 255f, 0f / 255f, 123/255f, 255f / 255f);
							
							pWinningLineInfo.SetSymbolsInPayline (pPayingSymbols);
							// Index 0 is read only when at least one symbol passed
							// CanSymbolSubstituteThisSymbol and was added.
							if (pPayingSymbols.Size () > 0) {
								pWinningLineInfo.SetWinningHydraSymbol (pPayingSymbols [0]);
							}
							pWinningLineInfo.AddWinningSymbol (payingSymbol.GetIndex ());

							for(int p = 0; p < pSymbolOfInterestPositions.Size(); p++)
							{
								pWinningLineInfo.AddSymbolOfInterest(pSymbolOfInterestPositions[p].reel, pSymbolOfInterestPositions[p].row);
							}
							AddWinningLine (pWinningLineInfo);
						}
					}
				}
			}
		}
		/// <summary>
		/// True when both symbols share an index, or when the target accepts wilds and the
		/// candidate is wild. A wild therefore always matches itself.
		/// </summary>
		protected bool CanSymbolSubstituteThisSymbol (HydraSymbol thisSymbol, HydraSymbol possibleSubstituteSymbol)
		{
			return (thisSymbol.GetIndex () == possibleSubstituteSymbol.GetIndex () || 
				(thisSymbol.WildsCountAsThis() && possibleSubstituteSymbol.SymbolIsWild()));
		}

		public void SetAttachedPaylineRendererTheCycleRate(float fCycleRate)
		{
			((GARRETRAPaylineRenderer)paylineRenderer).SetPaylineCycleRate (fCycleRate);
		}

		public HydraSymbol GetClonedSymbolFromReelStrips(int iReel, int iRow)
		{
			return GetClonedSymbolFromReelStrip (iReel, iRow);
		}

		/// <summary>
		/// Finds the first scatter and the first non-wild bonus symbol in reel 0's symbol list. It
		/// counts visible scatters, pays them on totalBet, and records the result as a line with
		/// paylineIndex -1.
		/// </summary>
		public override void SetScatterPayout(long totalBet, long betPerLine, bool doingFreeSpins)
		{
			int i;
			HydraSymbol[] SymbolsOnReel1 = pListReels[0].pListSymbols;
			HydraSymbol pScatterSymbol = null;
			HydraSymbol bonusSymbol = null;
			for (i = 0; i < SymbolsOnReel1.Length; i++) {
				if (SymbolsOnReel1 [i] != null) {
					if (SymbolsOnReel1 [i].IsScatterSymbol ()) {
						pScatterSymbol = SymbolsOnReel1 [i];
						break;
					}
				}
			}
			for (i = 0; i < SymbolsOnReel1.Length; i++) {
				if (SymbolsOnReel1 [i] != null) {
					if (SymbolsOnReel1 [i].IsBonusSymbol () && !SymbolsOnReel1 [i].SymbolIsWild()) {
						bonusSymbol = SymbolsOnReel1 [i];
						break;
					}
				}
			}

			// A scatter that is also wild takes the bonus symbol's pays for counts 1 to 5 as its
			// own pay table.
			if (pScatterSymbol != null && pScatterSymbol.SymbolIsWild ()) {
				int[] wPays = new int[5];
				for (i = 0; i < 5; i++) {
					wPays [i] = bonusSymbol.GetSymbolPay (i+1);
				}
				pScatterSymbol.SetSymbolPay (wPays);
			}

			if (pScatterSymbol == null)
			{
				return;
			}

			// When adjacency is required, counting stops at the first reel with no scatter.
			// Scatters on reels 0, 1 and 3 then count 2.
			bool pMustBeAdjacent = pScatterSymbol.ScatterPayMustBeAdjacent();
			int j = 0;
			int k = 0;
			bool hasSpanWild = false;
			PhantomArrayList<HydraSymbol> containedScatters = new PhantomArrayList<HydraSymbol>();
			HydraSymbol nextSymbol;
			int iScattersFound = 0;
			for (j = 0; j < GetNumberOfReels (); j++) {
				bool foundScatterOnReel = false;
				for (k = 1; k < pListReels [j].iVisibleRowCount + 1; k++) {
					nextSymbol = GetHydraSymbolImage (j, k);
					if (nextSymbol.IsScatterSymbol ()) {
						if (nextSymbol.GetIndex () == (int)SYMBOL.SYM_HR_WILD) {
							hasSpanWild = true;
						}
						foundScatterOnReel = true;
						containedScatters.Add (nextSymbol);
						iScattersFound++;
						// Symbols that count once per reel stop the row scan after the first
						// scatter found on that reel.
						if (nextSymbol.CountOneScatterPerReel ()) {
							break;
						}
					}
				}

				if (pMustBeAdjacent && !foundScatterOnReel) {
					break;
				}
			}

			WinningLineInfo pWinningLineInfo = new WinningLineInfo ();
			int multi = 1;
			// The payout multiplier applies only when PaylineUsesMultiplierForPayout accepts these
			// scatters. Any visible SYM_HR_WILD scatter then triples it.
			if (PaylineUsesMultiplierForPayout (containedScatters, -1)) {
				multi = GetMultiplierForPayout ();
				if (hasSpanWild) {
					multi *= 3;
				}
			}

			// Hidden scatters add to the visible count before the pay lookup. For example, 3
			// visible, 0 hidden, pay 5, totalBet 100 and multiplier 2 give 1000.
			long dWinnings = pScatterSymbol.GetSymbolPay (iScattersFound+nHiddenScatterSymbols) * totalBet * multi;

			if (dWinnings > 0) {
				pWinningLineInfo.SetWinningHydraSymbol (pScatterSymbol);
				pWinningLineInfo.SetSymbolsInPayline (containedScatters);
				pWinningLineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
				pWinningLineInfo.paylineIndex = -1;
				pWinningLineInfo.payboxColor = new PhantomColor (250f / 255f, 0f / 255f, 123/255f, 255f / 255f);
				pWinningLineInfo.creditsWon = dWinnings;
				pWinningLineInfo.winningSymbolCount = iScattersFound;
				pWinningLineInfo.ClearWinningSymbols ();					
				pWinningLineInfo.AddWinningSymbol (pScatterSymbol.GetIndex ());
				pWinningLineInfo.iPaylineMultiplier = multi;
				// Every visible position showing the scatter's index is marked, including reels
				// past an adjacency break.
				for (int w = 0; w < pListReels.Size(); w++) {
					for (int v = 1; v <= pListReels[w].iVisibleRowCount; v++) {
						if (GetSymbolImageIndex (w, v) == pScatterSymbol.GetIndex ()) {
							pWinningLineInfo.AddSymbolOfInterest (w, v);
						}
					}
				}


				pWinningLineInfo.text = GetLinePayTextForPayline(-1, dWinnings, GetMultiplierForPayout());
				AddWinningLine (pWinningLineInfo);

				// The event fires only for real payouts, not while GetDummyPaylines is computing
				// offsets.
				if(!bCalculatingFreeSpinWinOffset)
				{
					SlotEventDispatcher.Broadcast (new SlotEventScatterPay (iScattersFound, doingFreeSpins, pWinningLineInfo.creditsWon));
				}
			}
		}


		public override void RenderPaylineLayer ()
		{
			base.RenderPaylineLayer ();
		}

		/// <summary>
		/// Draws nothing unless visible. Otherwise it draws the underlay, two symbol passes with an
		/// optional hook after each, then the overlay.
		/// </summary>
		public override void Render ()
		{
			if (bIsVisible) {
				
					RenderAttachedSprite (pSprite_Underlay);

					// Both passes walk from the last reel down to reel 0, so lower-numbered reels
					// are drawn after higher ones within each pass.
					for (int d = pListReels.Size () - 1; d >= 0; d--)
						pListReels [d].RenderSymbols (false);

					if (renderAfterFirstSymbolsLayer != null) {
						renderAfterFirstSymbolsLayer ();
					}

					
					for (int f = pListReels.Size () - 1; f >= 0; f--)
						pListReels [f].RenderSymbols (true);

					

					if (renderAfterSecondSymbolsLayer != null) {
						renderAfterSecondSymbolsLayer ();
					}

					RenderAttachedSprite (pSprite_Overlay);
			}
		}

		/// <summary>
		/// Moves a reel by numStops, forwards when resetting and backwards otherwise. With insta
		/// spins it jumps straight to the final stop offset instead of queuing an animated shift.
		/// </summary>
		public void ExpandReel(int reelID, float fTime, int numStops, bool isResetting)
		{
			if (isResetting)
			{
				if (!m_bInstaSpinsEnabled)
				{
					pListReels[reelID].QueueShift(fTime, numStops, ReelSpinDirections.FORWARDS, 1.0f);
				}
				else
				{
					// Resetting sets the position to iFinalReelStop minus numStops, while
					// expanding uses plus numStops. For example, stop 20 with 3 stops gives 17 or
					// 23.
					pListReels[reelID].SetReelPosition(pListReels[reelID].iFinalReelStop - numStops);
				}
			}
			else
			{
				if (!m_bInstaSpinsEnabled)
				{
					pListReels[reelID].QueueShift(fTime, numStops, ReelSpinDirections.BACKWARDS, 0.0005f);
				}
				else
				{
					pListReels[reelID].SetReelPosition(pListReels[reelID].iFinalReelStop + numStops);
				}
			}
		}
	}
}
