/*
 * Sets up a five-reel anyway-pay slot game with a main reel set and a free-spin reel set, and
 * computes its payouts. InitReelSet builds each GARRETRAReelSet with its reels, paying symbols and
 * GARRETRAPaylineRenderer. SetSlotToPayout computes anyway-pay wins for whichever of the first two
 * reel sets are active, then the scatter payout, then submits the total and hands off to win or
 * loss handling. HandleReelLandedEvent chains the reel stops so that each landed reel stops the
 * next. Subclasses supply the symbol index range, wild index, tile map, font and reel rectangles
 * through virtual methods.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA
{
	public abstract class HydraGARRETRASlotGame : HydraReelSlotGame
	{
		/// <summary>
		/// Sets how many reels InitReelSet builds and where the stop chain in HandleReelLandedEvent
		/// ends.
		/// </summary>
		protected int iNumberOfReels = 5;

		protected int iNumberOfRows = 4;

		protected int[][] paylines;
		
		protected PhantomColor[] paylineColors;

		protected HydraSymbol[] pSymbols_Main;

		protected HydraSymbol[] pSymbols_Free;
		
		/// <summary>
		/// Stop time passed to StopReel for each reel stopped by the landing chain.
		/// </summary>
		protected float fBaseReelStopTime;

		protected HydraGARRETRASlotGame ()
		{
		}

		protected override void Init ()
		{
			base.Init ();
		}

		public override void InitPostAssetVariables ()
		{
			base.InitPostAssetVariables ();
		}
		
		public override void InitPreAssetVariables ()
		{
			base.InitPreAssetVariables ();
		}

		public override void InitAssetBundles (Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles (pLoadedBundles, stageWidth, stageHeight);
		}

		protected override void InitCheatWindow ()
		{
			base.InitCheatWindow ();
		}
		
		/// <summary>
		/// The default returns null; a subclass supplies the tile map the payline renderer cuts its
		/// overlay sprites from.
		/// </summary>
		protected virtual PhantomTileMap GetBlankSymbolPaysTileMap ()
		{
			return null;
		}
		
		protected virtual PhantomFont GetGARRETRAMessageFont ()
		{
			return null;
		}
		
		protected virtual PhantomRect GetGARRETRAMessageFontRect ()
		{
			return new PhantomRect (0, 0, 0, 0);
		}

		/// <summary>
		/// Paying symbols are clones of pSymbols_Main from GetFirstSymbolIndex to
		/// GetHighestAnywayPayingSymbolIndex inclusive, so pSymbols_Main must cover that range.
		/// Reel set 1, and every set while bTestFreeSpins is on, starts inactive, hidden and
		/// without line broadcasts.
		/// </summary>
		protected override void InitReelSet (int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			HydraReelSet.DelegateHandleReelLandedEvent callback = new HydraReelSet.DelegateHandleReelLandedEvent (HandleReelLandedEvent);

			GARRETRAReelSet reelSet = new GARRETRAReelSet ();
			reelSet.AttachHandleReelLandedEventDelegate (callback);
			reelSet.AttachGetMultiplierForPayoutDelegate (new HydraReelSet.DelegateGetMultiplierForPayout (GetMultiplierForPayout));
			reelSet.SetReelSetID (reelSetID);
			reelSet.AttachPaylineShapes (paylines);
			reelSet.AttachPaylineColors (paylineColors);
			reelSet.SetBetPerLine (betPerLine);
			reelSet.SetPaylinesBetCount (m_iPaylinesBetCount);
			
			reelSet.SetMessageFont (GetGARRETRAMessageFont ());
			reelSet.SetDashboardMessageRect (GetGARRETRAMessageFontRect ());
			
			reelSet.SetUsePaylineColorOnMessageText (false);
			
			int j;
			
			PhantomArrayList<HydraSymbol> pListPayingSymbols = new PhantomArrayList<HydraSymbol> ();
			
			for (j = GetFirstSymbolIndex(); j <= GetHighestAnywayPayingSymbolIndex(); j++) {
				pListPayingSymbols.Add (pSymbols_Main[j].Clone (false));
			}
			
			reelSet.SetPayingSymbols (pListPayingSymbols);
			
			for (j = 0; j < iNumberOfReels; j++) {
				HydraSlotReel reel = new HydraSlotReel (j, symbols, reelProbs[j], 3, GetRectForReel (reelSetID, j));
				
				reel.SetReelStopSound(GetReelStopSound());
				reel.SetBounceHeight(0.041666668f, 0.027777778f, 0.013888889f);
				
				reelSet.Add (reel);
			}
			
			GARRETRAPaylineRenderer pRenderer = new GARRETRAPaylineRenderer (GetBlankSymbolPaysTileMap ());
			pRenderer.SetPaylineCycleRate (150);
			reelSet.AttachPaylineRenderer (pRenderer);
			
			 if (reelSetID == 1 || bTestFreeSpins) {
                reelSet.SetIsActive (false);
                reelSet.SetIsVisible (false);
                reelSet.SetDoBroadcastLineInfo (false);
                reelSet.SetEncouragementMessage ("Bonus Reels in Play!");
            } else {
                reelSet.SetIsActive (true);
                reelSet.SetIsVisible (true);
                reelSet.SetDoBroadcastLineInfo (true);
                reelSet.SetEncouragementMessage (string.Empty);
            }

			reelSet.Init ();
			pListReelSets.Add (reelSet);
		}
		
		/// <summary>
		/// With the defaults of -1 and -10, the index loops in InitReelSet and
		/// DoAnywayPayForReelset run zero times until a subclass overrides both.
		/// </summary>
		protected virtual int GetFirstSymbolIndex ()
		{
			return -1;
		}
		
		protected virtual int GetHighestAnywayPayingSymbolIndex()
		{
			return -10;
		}
		
		/// <summary>
		/// Used both to add wild counts into symbolsVisible and to decide whether a reel extends a
		/// win.
		/// </summary>
		protected virtual int GetWildSymbol()
		{
			return -10;
		}

		/// <summary>
		/// Returns 1 during real or test free spins and 0 otherwise. DoAnywayPayPayouts uses this
		/// index to pick the set whose GetDummyPaylines runs.
		/// </summary>
		protected virtual int GetAppropriateReelSet ()
		{
			if (IsDoingFreeSpins || bTestFreeSpins) {
				return 1;
			}
			return 0;
		}
		
		protected virtual PhantomRect GetRectForReel (int iSetID, int iReelID)
		{
			return new PhantomRect (0f, 0f, 1f, 1f);
		}
		
		protected virtual PhantomSample GetReelStopSound ()
		{
			return this.assetMap_HydraBase.pSample_reelstop;
		}

		public override void HandleShowPaycharts (SlotEvent e)
		{
			base.HandleShowPaycharts (e);
			assetMap_HydraBase.pSample_Click.Play ();
		}
		
		public override void HandleReturnToGamePaychart (SlotEvent e)
		{
			base.HandleReturnToGamePaychart (e);
			assetMap_HydraBase.pSample_Click.Play ();
		}
		
		public override void HandleNextPaychart (SlotEvent e)
		{
			base.HandleNextPaychart (e);		
			assetMap_HydraBase.pSample_Click.Play ();	
		}
		
		public override void HandlePreviousPaychart (SlotEvent e)
		{
			base.HandlePreviousPaychart (e);
			assetMap_HydraBase.pSample_Click.Play ();
		}
		
		/// <summary>
		/// Stores the new delegate in the public handler field before returning it. Any id other
		/// than 0 or 1 leaves handler unchanged and returns its current value, which is null until
		/// one of those two ids has been requested.
		/// </summary>
		public HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet (int reelSetID)
		{
			switch (reelSetID) {
			case 0:
				handler = new HydraReelSet.DelegateHandleReelLandedEvent (HandleReelLandedEventForMainSet);
				break;
			case 1:
				handler	= new HydraReelSet.DelegateHandleReelLandedEvent (HandleReelLandedEventForFreeSet);
				break;
			}
			return handler;
		}
		
		public HydraReelSet.DelegateHandleReelLandedEvent handler;
		
		protected virtual void HandleReelLandedEventForMainSet (int iSetID, int iReelID)
		{
			HandleReelLandedEvent (iSetID, iReelID);
		}

		protected virtual void HandleReelLandedEventForFreeSet (int iSetID, int iReelID)
		{
			HandleReelLandedEvent (iSetID, iReelID);
		}
		
		/// <summary>
		/// After the base handling, each landed reel stops the next one using fBaseReelStopTime.
		/// With five reels, reel 4 landing stops nothing further.
		/// </summary>
		public override void HandleReelLandedEvent (int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent (iSetID, iReelID);
			
			if (iReelID < iNumberOfReels - 1) {
				pListReelSets.At (iSetID).StopReel (iReelID + 1, fBaseReelStopTime);
			}
		}
		
		/// <summary>
		/// Lines and scatter pays are added before GetTotalWinAmount reads the total. The payout is
		/// submitted here only when SubmitSpinEarly is false, and session stats are updated only
		/// outside free spins. m_fStateUpdateTimer restarts at the end.
		/// </summary>
		public override void SetSlotToPayout (bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
		{				
			if (bDoPaylinePayouts) {
				DoAnywayPayPayouts ();
			}
			if (bDoScatterPayouts) {
				SetScatterPayout ();
			}

			m_bPaidOutThisSpin = true;
			m_bDoingSkillStop = false;
			
			if (SlotGame.CONFIG_AntiCheatEnabled) {
				valueTracker_BetPerLine.DoComparisonOnValue (betPerLineTrackerHandle, m_iBetPerLine);
				slotAnalytics.RecordIsSpinClean (betPerLineTrackerHandle.GetIsSecure ());
			}
			
			long totalWinAmount = this.GetTotalWinAmount ();
			if (!this.SubmitSpinEarly) {
				this.SubmitPayout (totalWinAmount, this.SetupPostSpinResults (totalWinAmount));
			}
			
			if (!IsDoingFreeSpins) {
				UpdateSessionStats (PaidForSpin ());
			}
			
			if (totalWinAmount > 0) {
				this.HandleWinningSpin(totalWinAmount);
			} else {
				this.HandleLosingSpin();
			}
			
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS ();
		}
		
		/// <summary>
		/// Reads reel sets 0 and 1 directly, so pListReelSets must hold at least two sets; inactive
		/// sets are skipped.
		/// </summary>
		protected virtual void DoAnywayPayPayouts ()
		{
			for (int i = 0; i < 2; i++) {
				if (pListReelSets.At(i).GetIsActive()) {
					DoAnywayPayForReelset(pListReelSets.At(i));
				}
			}
			
			pListReelSets.At(GetAppropriateReelSet()).GetDummyPaylines(GetTotalBetAmount(false), this.m_iBetPerLine, IsDoingFreeSpins);
		}
		
		protected virtual void DoAnywayPayForReelset (HydraReelSet pSet)
		{
			for (int i = GetFirstSymbolIndex(); i <= GetHighestAnywayPayingSymbolIndex(); i++) {
				DoAnywayPayForSymbolOnReelset (i, pSet);
			}
		}
		
		protected virtual void DoAnywayPayForSymbolOnReelset (int iSymbolIndex, HydraReelSet pSet)
		{
			int j, k;
			int length = 0;
			long i64CreditsWon;
			int earlySpinStopMultiplier = 0;
			int[] symbolsVisible = new int[pSet.GetNumberOfReels ()];
			int[] wildMultipliers = new int[pSet.GetNumberOfReels ()];
			
			PhantomArrayList<HydraSymbol> pList_SymbolsInPayline = new PhantomArrayList<HydraSymbol> ();
			PhantomArrayList<SlotSymbolPosition>  pList_SymbolsOfInterest = new PhantomArrayList<SlotSymbolPosition> ();
			HydraSymbol pSymbol_HydraSymbolImage;
			HydraSymbol pSymbol_SymbolThatInitiatedSubstitution = null;
			
			int l = 0;
			bool bIncludeLine = false;
			for (l = 0; l < wildMultipliers.Length; l++) {
				wildMultipliers[l] = 0;
			}
			
			
			for (j = 0; j < pSet.GetNumberOfReels (); j++) {
				if (pSet.GetNumberOfSymbolsOnReel (j, iSymbolIndex) > 0 || AreTherePaylineContributingWildsOnReel (length, pSet, j)) {
					length++;
				} else {
					break;
				}
			}
			
			if (length > 0 && iSymbolPay[iSymbolIndex][length - 1] > 0) {
				for (j = 0; j < length; j++) {
					symbolsVisible[j] = pSet.GetNumberOfSymbolsOnReel (j, iSymbolIndex);
					symbolsVisible [j] += pSet.GetNumberOfSymbolsOnReel (j, GetWildSymbol());
					
					for (k = 1; k <= pSet.GetNumberOfVisibleRowsForReel(j); k++) {
						pSymbol_HydraSymbolImage = pSet.GetHydraSymbolImage (j, k);
						
						// The first match must be the symbol itself, since substitution needs a
						// non-null initiator; after that, wilds match when that symbol accepts
						// them. Wild extras are summed per reel, so two wilds with multiplier 2 on
						// one reel add 2 to its count. Matching a non-wild scatter suppresses the
						// whole line.
						if (pSymbol_HydraSymbolImage.GetIndex () == iSymbolIndex || CanSymbolSubstituteForParticularSymbol (pSymbol_HydraSymbolImage, pSymbol_SymbolThatInitiatedSubstitution)) {
							
							if (pList_SymbolsInPayline.Size () == 0) {
								pSymbol_SymbolThatInitiatedSubstitution = pSymbol_HydraSymbolImage;
							}
							
							if (pSymbol_HydraSymbolImage.GetWildOnlyMultiplier () >= 2) {
								wildMultipliers [j] += pSymbol_HydraSymbolImage.GetWildOnlyMultiplier () - 1;
							}
							
							if (!pSymbol_HydraSymbolImage.IsScatterSymbol () || pSymbol_HydraSymbolImage.SymbolIsWild()) {
								pList_SymbolsInPayline.Add (pSymbol_HydraSymbolImage);
								pList_SymbolsOfInterest.Add (new SlotSymbolPosition(j, k));
							} else {
								bIncludeLine = true;
							}
						}
					}					
				}
				
				int pay_multiplier = symbolsVisible[0];
				j = 1;
				
				for (; j < length; j++) {
					pay_multiplier *= symbolsVisible[j] + wildMultipliers[j];
				}
				
				int iBasePay = iSymbolPay[iSymbolIndex][length - 1];
				
				
				i64CreditsWon = (long) iBasePay * pay_multiplier * this.m_iBetPerLine;
				
				if (i64CreditsWon > 0 && !bIncludeLine) {
					long i64SomeWeirdMultiplier = i64CreditsWon * pSet.GetMultiplierForPayout ();
					
					WinningLineInfo tempLine = new WinningLineInfo ();
					tempLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
					tempLine.paylineIndex = iSymbolIndex;
					tempLine.winningSymbolCount = pList_SymbolsInPayline.Size ();
					tempLine.AddWinningSymbol (iSymbolIndex);
					tempLine.text = GetAnywayPayWinningLineText (i64SomeWeirdMultiplier, pay_multiplier, iBasePay, earlySpinStopMultiplier, length);
					tempLine.creditsWon = i64SomeWeirdMultiplier;
					tempLine.payboxColor = GetColorForBonusPaybox ();
					tempLine.SetSymbolsInPayline (pList_SymbolsInPayline);
					tempLine.SetWinningHydraSymbol (pList_SymbolsInPayline.At(0));
					
					for (l = 0; l < pList_SymbolsOfInterest.Size(); l++) {
						tempLine.AddSymbolOfInterest (pList_SymbolsOfInterest.At(l).reel, pList_SymbolsOfInterest.At(l).row);
					}
				
					pSet.GetPaylineRenderer ();
					SlotEventDispatcher.Broadcast (new SlotEventLinePay (tempLine.GetWinningHydraSymbol().GetSymbolRank(), length, true));
					pSet.AddWinningLine (tempLine);
				}
			}
		}
		
		/// <summary>
		/// Returns false until an initiating symbol exists, so no wild counts before the paying
		/// symbol itself has matched.
		/// </summary>
		protected bool CanSymbolSubstituteForParticularSymbol (HydraSymbol pSymbolThatCanBeSubstitute, HydraSymbol pSymbolToSubstituteFor)
		{
			if (pSymbolToSubstituteFor == null) {
				return false;
			}
			return (pSymbolToSubstituteFor.WildsCountAsThis () && pSymbolThatCanBeSubstitute.SymbolIsWild());
		}
		
		protected virtual string GetAnywayPayWinningLineText (long i64CreditsWon, int iNumUniquePaylines, int iBasePay, int iMultiplier, int iPaylineLength)
		{
			string linePay = string.Empty;
			
			linePay = linePay 
				+ iPaylineLength
				+ " pay at " 
				+ HydraUtil.GetFormattedNumberStringFromPennies (iBasePay * m_iBetPerLine, true, m_iBetPerLine >= 100, false, 1, true)
				+ " (x" 
				+ iNumUniquePaylines 
				+ ") = " 
				+ HydraUtil.GetFormattedNumberStringFromPennies (i64CreditsWon, true, m_iBetPerLine >= 100, false, 1, true);
			return linePay;
		}

		protected virtual PhantomColor GetColorForBonusPaybox ()
		{
			return new PhantomColor (0.980f, 0.000f, 0.482f, 1.000f);
		}

		/// <summary>
		/// Wilds only extend a win that has already started; for the first reel this always returns
		/// false, so wilds alone cannot start a win.
		/// </summary>
		protected bool AreTherePaylineContributingWildsOnReel (int iPaylineLengthSoFar, HydraReelSet pSet, int iReelID)
		{	
			int numWildsOnReel = 0;
			if (iPaylineLengthSoFar > 0) {
				numWildsOnReel += pSet.GetNumberOfSymbolsOnReel (iReelID, GetWildSymbol()); 
				
				return numWildsOnReel > 0;
			}
			return false;
		}
		
		public override float GetPaylineCycleInterval ()
		{
			return (this.bInstaSpinsEnabled ? 5.0F : (float) 1700);
		}

		public override void HandleBonusInput ()
		{
			base.HandleBonusInput ();
			HandleCheatInput ();
		}

		protected virtual bool HaveFreeSpinsConditionsBeenMet()
		{
			return m_nBonusTriggerSoundsPlayed >= 3;
		}
	}
}
