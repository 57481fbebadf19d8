/*
 * Computes anyway-pay and scatter wins for one reel set and steps through the resulting winning
 * lines, handing each one to a GARRETRAPaylineRenderer. DoAnywayPayPayouts and SetScatterPayout
 * build WinningLineInfo objects and pass them to AddWinningLine. GetDummyPaylines runs both with
 * bCalculatingFreeSpinWinOffset set and returns the re-sorted pListDummyPaylines.
 * SetPaylinesToCycle shows the first line and starts a timer; UpdatePaylineCycle, polled
 * repeatedly, moves to the next line each time that timer completes. Lines without symbols are
 * shown through a clone whose creditsWon includes the offset set by SetFSOffsetSpoof.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA
{
	public class GARRETRAReelSet : HydraReelSet
	{
		/// <summary>
		/// Added to creditsWon of a cloned line whenever a cycled line has no symbols.
		/// </summary>
		private long i64FSOffsetSpoof;

		public GARRETRAReelSet (bool bShowAsCash = true) : base (bShowAsCash)
		{
		}

		public void SetFSOffsetSpoof (long i64Spoof)
		{
			this.i64FSOffsetSpoof = i64Spoof;
		}

		/// <summary>
		/// Restarts the cycle at index 0. The timer queue is cleared and one wait of the given
		/// delay is queued, so UpdatePaylineCycle first advances after that delay. Only this first
		/// line goes through AnimateSymbolsInPayline. The renderer cast throws if a renderer of
		/// another type is attached.
		/// </summary>
		public override void SetPaylinesToCycle (float delay)
		{
			float CURRENTTIME = PhantomUtil.PhantomGetTimeMS ();
			
			bCyclePaylines = true;
			fPaylineCycleDelay = delay;
			
			iCurrentWinningLineIndex = 0;
			
			bShownAllWinningPaylines = false;
			
			pSprite_PaylineCycleTimer.ClearActionsQueue ();
			pSprite_PaylineCycleTimer.QueueDummyAction (CURRENTTIME, fPaylineCycleDelay);
			
			if (pCurrentWinningLines.Size () > 0) {
				WinningLineInfo p = pCurrentWinningLines [iCurrentWinningLineIndex];
				
				paylineRenderer.Reset ();
				((GARRETRAPaylineRenderer) paylineRenderer).SetPaylineCycleRate (fPaylineCycleDelay);
				AnimateSymbolsInPayline (p);
				
				if (p.GetSymbolsInPayline () == null) { 
					WinningLineInfo derp = p.Clone ();
					derp.creditsWon += i64FSOffsetSpoof;
					paylineRenderer.CreatePayline (derp);
				} else {
					paylineRenderer.CreatePayline (p);
				}
				SetMessageText (p.text, p.payboxColor);
			}

			if (bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size ()) {
				SlotEventDispatcher.Broadcast (new SlotEventShowWinningLine (pCurrentWinningLines, iCurrentWinningLineIndex));
			}
		}

		/// <summary>
		/// Each time the timer completes, the index moves on by one. With three lines, index 0 is
		/// shown by SetPaylinesToCycle, then 1 and 2 follow after each 2000 ms wait. Reaching 3
		/// sets bShownAllWinningPaylines and queues no further wait.
		/// </summary>
		public override void UpdatePaylineCycle ()
		{
			float CURRENTTIME = PhantomUtil.PhantomGetTimeMS ();
			
			if (bCyclePaylines && pSprite_PaylineCycleTimer.ActionsComplete ()) {
				
				iCurrentWinningLineIndex++;

				if (bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size ()) {
					SlotEventDispatcher.Broadcast (new SlotEventShowWinningLine (pCurrentWinningLines, iCurrentWinningLineIndex));
				}

				if (iCurrentWinningLineIndex > pCurrentWinningLines.Size () - 1) {
					bShownAllWinningPaylines = true;
				} else {
					fPaylineCycleDelay = (float) 2000;		// pause the payline cycling between paylines on an explicit interval
					pSprite_PaylineCycleTimer.QueueDummyAction (CURRENTTIME, fPaylineCycleDelay);
				}
				
				if (!bShownAllWinningPaylines) {
					
					WinningLineInfo p = pCurrentWinningLines [iCurrentWinningLineIndex];
					
					paylineRenderer.Reset ();
					((GARRETRAPaylineRenderer) paylineRenderer).SetPaylineCycleRate (fPaylineCycleDelay);
					
					if (p.GetSymbolsInPayline () == null) {
						WinningLineInfo derp = p.Clone ();
						derp.creditsWon += i64FSOffsetSpoof;
						paylineRenderer.CreatePayline (derp);
					} else {
						paylineRenderer.CreatePayline (p);
					}
					
					SetMessageText (p.text, p.payboxColor);
				}
			}
		}

		/// <summary>
		/// Positions spread over three or more distinct reels animate every winning symbol;
		/// otherwise only the wilds in the line animate. For example, positions on reels 0, 0 and 1
		/// give a length of 2, so only wilds animate. Lines missing either list are ignored.
		/// </summary>
		public void AnimateSymbolsInPayline (WinningLineInfo tempLine)
		{
			if (tempLine.symbolsOfInterest == null || tempLine.GetSymbolsInPayline () == null)
				return;
			
			if (GetBasePaylineLength (tempLine.symbolsOfInterest) > 2) {
				tempLine.SetAllWinningSymbolsToAnimate ();
			} else {
				for (int i = 0; i < tempLine.GetSymbolsInPayline ().Size (); i++) {
					if (tempLine.GetSymbolsInPayline () [i].SymbolIsWild ()) {
						tempLine.GetSymbolsInPayline () [i].StartAnimation (WinningLineTypes.NORMAL_PAYLINE);
					}
				}
			}
		}

		/// <summary>
		/// Counts distinct reel numbers among the positions, so several rows on one reel count
		/// once.
		/// </summary>
		private int GetBasePaylineLength (PhantomArrayList<SlotSymbolPosition> symbolsOfInterest)
		{
			int i;
			
			PhantomArrayList<int> pList = new PhantomArrayList<int> ();
			
			for (i = 0; i < symbolsOfInterest.Size (); i++) {
				int x_location = symbolsOfInterest [i].reel;
				
				if (!pList.Contains (x_location)) {
					pList.Add (x_location);
				}
			}
			
			return pList.Size ();
		}

		/// <summary>
		/// The flag stays set around both computations, so SetScatterPayout raises no scatter pay
		/// event for these lines.
		/// </summary>
		public override PhantomArrayList<WinningLineInfo> GetDummyPaylines (long totalBet, long betPerLine, bool doingFreeSpins)
		{
			pListDummyPaylines.Clear ();
			bCalculatingFreeSpinWinOffset = true;
			DoAnywayPayPayouts (betPerLine);
			
			SetScatterPayout (totalBet, betPerLine, doingFreeSpins);
			bCalculatingFreeSpinWinOffset = false;
			
			pListDummyPaylines = ReSortWinningLines (pListDummyPaylines);
			return pListDummyPaylines;
		}

		public void DoAnywayPayPayouts (long betPerLine)
		{
			for (int i = 0; i < pList_PayingHydraSymbols.Size(); i++) {				
				int k;
				int length = 0;
				int[] symbolsVisible = new int[GetNumberOfReels()];
				int[] wildMultipliers = new int[GetNumberOfReels()];
				
				for (int l = 0; l < wildMultipliers.Length; l++) {
					wildMultipliers[l] = 0;
				}
				
				PhantomArrayList<HydraSymbol> pList_SymbolsInPayline = new PhantomArrayList<HydraSymbol>();
				PhantomArrayList<SlotSymbolPosition> pList_SymbolsOfInterest = new PhantomArrayList<SlotSymbolPosition>();
				HydraSymbol pSymbol_PayingSymbol = pList_PayingHydraSymbols[i];
				
				for (k = 0; k < GetNumberOfReels(); k++) {					
					if (GetNumberOfSymbolsOnReel(k, pSymbol_PayingSymbol.GetIndex()) > 0 || AreTherePaylineContributingWildsOnReel(k)) {
						length++;
					} else {
						break;
					}
				}
				
				if (length > 0) {
					int nBasePay = (int) pSymbol_PayingSymbol.GetSymbolPay (length);		
					
					if (nBasePay != 0) {
						
						for (k = 0; k < length; k++) {
							symbolsVisible[k] = GetNumberOfSymbolsOnReel (k, pSymbol_PayingSymbol.GetIndex());
							symbolsVisible [k] += GetNumberOfWildsOnReel(k);
							
							// Rows are numbered from 1. A wild with multiplier 3 sets that reel's
							// extra to 2. The value is assigned, not summed, so the last such wild
							// on the reel decides it. Reel 0's extra never enters the product.
							for (int l = 1; l <= GetNumberOfVisibleRowsForReel(k); l++) {					
								
								HydraSymbol pSymbol_HydraSymbolImage = GetHydraSymbolImage(k, l);
								
								if (CanSymbolSubstituteForThisSymbol(pSymbol_PayingSymbol, pSymbol_HydraSymbolImage)) {
									
									int nWildMultiplier = pSymbol_HydraSymbolImage.GetWildOnlyMultiplier();
									if (nWildMultiplier >= 2) {
										wildMultipliers[k] = nWildMultiplier - 1;
									}
									
									pList_SymbolsInPayline.Add (pSymbol_HydraSymbolImage);
									pList_SymbolsOfInterest.Add (new SlotSymbolPosition(k, l));
								}
							}					
						}
						
						int pay_multiplier = symbolsVisible[0];
						k = 1;
						for (; k < length; k++) {
							pay_multiplier *= symbolsVisible[k] + wildMultipliers[k];
						}
						
						long creditsForThisPayline = 0;
						// Scatter symbols earn nothing here; their wins come from
						// SetScatterPayout.
						if (!pSymbol_PayingSymbol.IsScatterSymbol ()) {
							creditsForThisPayline = (long) nBasePay * pay_multiplier * betPerLine;
						} else
							creditsForThisPayline = 0;
						
						if (creditsForThisPayline > 0) {
							creditsForThisPayline *= (int)GetMultiplierForPayout ();
							
							WinningLineInfo tempLine = new WinningLineInfo ();
							tempLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
							tempLine.paylineIndex = pSymbol_PayingSymbol.GetIndex ();
							tempLine.winningSymbolCount = pList_SymbolsInPayline.Size ();
							tempLine.text = "derp!";
							tempLine.creditsWon = creditsForThisPayline;
							tempLine.payboxColor = new PhantomColor (0.980f, 0.000f, 0.482f, 1.000f);
							tempLine.SetSymbolsInPayline (pList_SymbolsInPayline);
							tempLine.SetWinningHydraSymbol (pList_SymbolsInPayline [0]);
							tempLine.AddWinningSymbol (pSymbol_PayingSymbol.GetIndex ());
							
							for (int l = 0; l < pList_SymbolsOfInterest.Size(); l++) {
								tempLine.AddSymbolOfInterest (pList_SymbolsOfInterest[l].reel, pList_SymbolsOfInterest[l].row);
							}
							
							AddWinningLine (tempLine);
						}
					}
				}
			}
		}

		/// <summary>
		/// True when both images share an index, or when the paying symbol accepts wilds and the
		/// candidate is wild.
		/// </summary>
		protected bool CanSymbolSubstituteForThisSymbol (HydraSymbol thisSymbol, HydraSymbol possibleSubstituteSymbol)
		{
			return ((thisSymbol.GetIndex () == possibleSubstituteSymbol.GetIndex ()) || (thisSymbol.WildsCountAsThis () && possibleSubstituteSymbol.SymbolIsWild ()));
		}

		public void SetAttachedPaylineRendererCycleRate (float fCycleRate)
		{
			((GARRETRAPaylineRenderer) paylineRenderer).SetPaylineCycleRate (fCycleRate);
		}

		/// <summary>
		/// Takes the first scatter and the first non-wild bonus symbol from reel 0's symbol list,
		/// and returns early if there is no scatter. A wild scatter is given the bonus symbol's
		/// pays for one to five symbols on every call. The pay is GetSymbolPay of the scatter count
		/// plus nHiddenScatterSymbols, times the total bet rather than the bet per line. It is also
		/// multiplied by GetMultiplierForPayout, but only when PaylineUsesMultiplierForPayout
		/// returns true.
		/// </summary>
		public override void SetScatterPayout (long totalBet, long betPerLine, bool doingFreeSpins)
		{
			int i = 0;
			HydraSymbol[] pSymbol_Symbols = pListReels[0].pListSymbols;
			
			HydraSymbol pSymbol_ScatterSymbol = null;
			HydraSymbol pSymbol_BonusSymbol = null;
			
			// Get the Bonus and Scatter Symbols
			for (i = 0; i < pSymbol_Symbols.Length; i++) {
				
				if ((pSymbol_Symbols[i] != null) && (pSymbol_Symbols [i].IsScatterSymbol ())) {
					pSymbol_ScatterSymbol = pSymbol_Symbols [i];
					break;
				}
			}

			for (i = 0; i < pSymbol_Symbols.Length; i++) { 
				if ((pSymbol_Symbols[i] != null) && (pSymbol_Symbols [i].IsBonusSymbol () && !pSymbol_Symbols [i].SymbolIsWild ())) {
					pSymbol_BonusSymbol = pSymbol_Symbols [i];
					break;
				}
			}

			if (pSymbol_ScatterSymbol == null) {
				return;
			}

			// Modify the symbol pays
			if (pSymbol_ScatterSymbol.SymbolIsWild ()) {
				int[] scatter_pays = new int[5];
				
				for (i = 0; i < 5; i++) {
					scatter_pays [i] = (int)pSymbol_BonusSymbol.GetSymbolPay (i + 1);
				}
				pSymbol_ScatterSymbol.SetSymbolPay (scatter_pays);
			}
			
			bool does_adjacency_matter = pSymbol_ScatterSymbol.ScatterPayMustBeAdjacent ();
			int iReelCounter = 0;
			int iRowCounter = 0;
			
			PhantomArrayList<HydraSymbol> pList_ScatterSymbolImageList = new PhantomArrayList<HydraSymbol> ();

			int nNumScatters = 0;
			
			HydraSymbol p;

			for (iReelCounter = 0; iReelCounter < GetNumberOfReels(); iReelCounter++) {
				
				bool scatterOnReel = false;
				for (iRowCounter = 1; iRowCounter < pListReels [iReelCounter].iVisibleRowCount + 1; iRowCounter++) {
					
					p = GetHydraSymbolImage (iReelCounter, iRowCounter);
					
					if (p.IsScatterSymbol ()) {
						scatterOnReel = true;
						pList_ScatterSymbolImageList.Add (p);
						nNumScatters++;
						// A symbol flagged to count once per reel ends the row scan on that reel
						// after its first scatter.
						if (p.CountOneScatterPerReel ()) {
							break;
						}
					}
				}
				
				// When adjacency matters, counting stops at the first reel with no scatter, so
				// scatters on reels 0, 1 and 3 count as 2.
				if (does_adjacency_matter && !scatterOnReel) {
					break;
				}
			}
			
			WinningLineInfo winning_line = new WinningLineInfo ();
			
			int nPaylineMultiplier = 1;
			if (PaylineUsesMultiplierForPayout (pList_ScatterSymbolImageList, -1)) {
				nPaylineMultiplier = (int) GetMultiplierForPayout ();
			}
			
			long lCreditsWon = pSymbol_ScatterSymbol.GetSymbolPay (nNumScatters + nHiddenScatterSymbols) * totalBet * nPaylineMultiplier;
			
			if (lCreditsWon > 0) {
				winning_line.SetWinningHydraSymbol (pSymbol_ScatterSymbol);
				winning_line.SetSymbolsInPayline (pList_ScatterSymbolImageList);
				winning_line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
				winning_line.paylineIndex = -1;
				
				winning_line.payboxColor = new PhantomColor (0.980f, 0.000f, 0.482f, 1.000f);
				winning_line.creditsWon = lCreditsWon;
				winning_line.winningSymbolCount = nNumScatters;
				winning_line.ClearWinningSymbols ();
				winning_line.AddWinningSymbol (pSymbol_ScatterSymbol.GetIndex ());
				
				winning_line.iPaylineMultiplier = nPaylineMultiplier;
				
				// Symbols of interest cover every visible scatter on all reels, including any past
				// an adjacency cutoff that were not counted.
				for (i = 0; i < pListReels.Size (); i++) {
					for (int j = 1; j <= pListReels [i].iVisibleRowCount; j++) {
						if (GetSymbolImageIndex (i, j) == pSymbol_ScatterSymbol.GetIndex ()) { 
							winning_line.AddSymbolOfInterest (i, j);
						}
					}
				}

				winning_line.text = GetLinePayTextForPayline (-1, lCreditsWon, GetMultiplierForPayout ());
				
				AddWinningLine (winning_line);
				
				if (!bCalculatingFreeSpinWinOffset) {
					SlotEventDispatcher.Broadcast (new SlotEventScatterPay (nNumScatters, doingFreeSpins, winning_line.creditsWon));
				}
			}
		}
	}
}
