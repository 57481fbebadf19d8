/*
 * Runs a cascading slot game on top of the reel-slot base. It builds a cascading reel set for the
 * main area and one for the free-spin area. After each landing it decides whether winning symbols
 * vanish and the reels refill, rather than ending the spin. FirePostSpinEvent counts a cascade,
 * vanishes the winners, arms pSprite_CascadeTimer and sets bWaitToCascade;
 * UpdateSpinningReelsState waits for that timer, refills the reels and clears the per-spin payout
 * flags so the next landing is checked again. When the chain ends, the bonus-queue steps queue
 * free spins, retriggers, tally, transitions and a final payout, told apart by the numeric IDs 91
 * to 96.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Cascading
{
	public abstract class HydraCascadingSlotGame : HydraReelSlotGame
	{
	
		/// <summary>
		/// Cascade count for the current normal spin. PreSpinCleanUp zeroes it outside free spins
		/// and FirePostSpinEvent increments it. It is compared with iMaxNumberOfCascades and with
		/// the free-spin trigger thresholds.
		/// </summary>
		protected int iNormalSpinCascadeTracker = 0;
		/// <summary>
		/// Cascade count for free spins. PreSpinCleanUp zeroes it at the start of each free spin,
		/// so it never carries over from one free spin to the next.
		/// </summary>
		protected int iFreeSpinCascadeTracker = 0;
		

		/// <summary>
		/// Its queued dummy action marks when the vanish animation ends, and
		/// UpdateSpinningReelsState refills only after its actions complete. It is created in
		/// InitPhantomSprites and stays null before that call.
		/// </summary>
		protected PhantomSprite pSprite_CascadeTimer;

		/// <summary>
		/// True from FirePostSpinEvent until UpdateSpinningReelsState refills the reels. While it
		/// is set, the base spinning-state update is skipped and NeedToDoPostSpinEvent keeps
		/// returning true.
		/// </summary>
		protected bool bWaitToCascade = false;
		/// <summary>
		/// Set at spin start and again whenever NeedToDoPostSpinEvent picks another cascade;
		/// cleared when the chain ends.
		/// </summary>
		protected bool bCascading = false;
		protected AnimatingTileMap[] pAnimSymbolDisappear;

		/// <summary>
		/// When true, SpinActiveReels marks every symbol to spin and runs the base spin; when
		/// false, it refills through CascadeAllReels. PreSpinCleanUp passes the inverted value to
		/// ResetCascadablePositions.
		/// </summary>
		protected bool bSpinNormally = false;

		/// <summary>
		/// Picks the trigger rule for free spins and retriggers. The cascade rule is checked first,
		/// so it wins if both flags are set. With neither set, ShouldFireFreeSpinBonus and
		/// ShouldFireRetriggerBonus both return false.
		/// </summary>
		protected bool bTriggersFreeSpinsThroughCascades = false;
		protected bool bTriggersFreeSpinsThroughBonusSymbols = false;
		/// <summary>
		/// Incremented once per reel that shows a bonus symbol in
		/// HandlePossibilityOfBonusSymbolLanding.
		/// </summary>
		protected int iNumberOfBonusSymbolsLanded = 0;
		/// <summary>
		/// Set when a retrigger is queued during free spins, so the tally and transition-out
		/// bonuses are not queued in that same spin. ResetSpinBasedVariables clears it.
		/// </summary>
		protected bool bHasRetriggered = false;
		/// <summary>
		/// Stops the free-spin trigger from being queued twice within one normal spin's cascade
		/// chain. PreSpinCleanUp clears it for normal spins.
		/// </summary>
		protected bool bHaveDoneFreeSpins = false;
		/// <summary>
		/// Cascade cap. At the default of -1, a tracker starting at 0 is never below it, so
		/// NeedToDoPostSpinEvent continues only while bWaitToCascade is set. The equality test in
		/// AddPrePayBonusRoundsToQueue never matches either.
		/// </summary>
		protected int iMaxNumberOfCascades = -1;
		/// <summary>
		/// Lets AddPostPayBonusRoundsToQueue queue bonus 91 only once per normal spin;
		/// PreSpinCleanUp resets it.
		/// </summary>
		protected bool bAddedFinalPayout = false;

		/// <summary>
		/// Passed to StopReel for the next reel whenever a reel lands, so the reels stop one after
		/// another.
		/// </summary>
		protected float fReelStopTime = 250f;
		protected int iCurrentReelSpinTrack = 0;
		/// <summary>
		/// Both must be set before InitReelSet runs. At -1 its reel loop runs zero times, and the
		/// bonus-symbol counters also read nothing.
		/// </summary>
		protected int iNumberOfReels = -1;
		protected int iNumberOfRows = -1;

		/// <summary>
		/// Polled by UpdateBonus for bonuses 93, 95 and 96, and advanced every frame in
		/// RenderGameOverlay.
		/// </summary>
		protected PhantomSprite pSprite_DummyTimer = new PhantomSprite();
		protected RenderTransform rt_ControlSprite = new RenderTransform();
		protected RandomWithoutRepeat RWOR_StoryboardRandomizer;

		/// <summary>
		/// Sum of every StartCountup amount since the last BroadcastWinnings. It is added to
		/// iFreeSpinWinOffset when bonus 93 starts and is the base of the free-spin total in
		/// UpdateTransitionOutOfFreeSpinMode.
		/// </summary>
		protected long lSpinWinAmount = 0;

		protected HydraCascadingSlotGame () : base() {}

		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();

			// Clears cascade state so a re-initialised game starts with no pending refill.
			bWaitToCascade = false;
			bCascading = false;

			// GetPaylineCycleInterval later sets this rate to 375 each time it is called.
			SetBasePaylineCycleRate(500);
		}
		
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight) { base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight); }

		public override void InitPhantomSprites() 
		{ 
			base.InitPhantomSprites();
			// Created after the base sprites. RenderGameOverlay and UpdateSpinningReelsState
			// dereference it without a null check.
			pSprite_CascadeTimer = new PhantomSprite();
		}

		protected override void InitBaseGameCoords()
		{
			base.InitBaseGameCoords();		
			
			// Overwrites the first two base-game rectangles after the base call has filled the
			// list.
			pList_HydraBaseCoords[0] = new PhantomRect(	0.125f, 	0.016666668f, 		0.75f, 	0.8333333f);
			pList_HydraBaseCoords[1] = new PhantomRect(	0.365625f, 	0.7236111f, 		0.24765626f, 	0.036111113f);
		}

		protected override void InitPaychartCoords()
		{
			base.InitPaychartCoords();

			// Slots 0 to 2 become the previous, return and next navigation buttons in
			// InitPaycharts, and slot 3 becomes the element texture area.
			pList_HydraPaychartCoords[0] = new PhantomRect(		0.28125f,	0.78194445f,	0.09765625f,	0.104166664f);
			pList_HydraPaychartCoords[1] = new PhantomRect(		0.4375f,	0.78055555f,	0.15625f,	0.06944445f);
			pList_HydraPaychartCoords[2] = new PhantomRect(		0.65625f,	0.78194445f,	0.05859375f,	0.104166664f);
			pList_HydraPaychartCoords[3] = new PhantomRect(		0.33671874f,	0.7722222f,	0.32734376f,	0.06111111f);
		}

		public override void InitPaycharts()
		{
			// Does not call the base method. It builds a new paychart sized to the reel plate, so
			// InitPaychartCoords must run first to fill the rectangles used below.
			m_pPaychartObject = new HydraPaychart();
			m_pPaychartObject.SetPayglassDrawRect(GetReelPlateDrawRect());
						
			PhantomTexture[]      button_on = new PhantomTexture [4];
			for(int i = 0; i < 4; i++)
			{
				button_on[i] = null;
			}

			m_pPaychartObject.AddElementTexture(null, 					pList_HydraPaychartCoords[3], 		0, true, 1);
			// Each button is placed at its rectangle's centre and gets its own sound; the same
			// null on-state array is shared by all three buttons.
			m_pPaychartObject.ActivateNavigationButton(0, button_on, 	pList_HydraPaychartCoords[0], 		pList_HydraPaychartCoords[0].Center(), 		assetMap_HydraBase.pSample_helpPrevious);
			m_pPaychartObject.ActivateNavigationButton(1, button_on, 	pList_HydraPaychartCoords[1], 		pList_HydraPaychartCoords[1].Center(),		assetMap_HydraBase.pSample_helpReturnToGame);
			m_pPaychartObject.ActivateNavigationButton(2, button_on, 	pList_HydraPaychartCoords[2], 		pList_HydraPaychartCoords[2].Center(),		assetMap_HydraBase.pSample_helpNext);

			m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_help);
		}

		protected override void InitReelSets() {base.InitReelSets();}

		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			// The base call runs first. This method then builds a separate HydraCascadingReelSet
			// for the same ID and appends it to pListReelSets.
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

			HydraCascadingReelSet pReelSet;
			int iReel = 0;
			float thickness = 9f;
			
			pReelSet = new HydraCascadingReelSet();
			// Landed events go to the main-set or free-set handler chosen by the set ID.
			pReelSet.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForReelSet(iSetID));
			pReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			pReelSet.SetReelSetID(iSetID);

			pReelSet.AttachPaylineShapes(paylines);
			pReelSet.AttachPaylineColors(paylineColors);
			
			pReelSet.SetBetPerLine(betPerLine);
			pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			pReelSet.SetNumberOfReels(iNumberOfReels);

			pReelSet.SetUsePaylineColorOnMessageText(false);

			// Builds one cascading reel per column, each with its own row of reelProbs, so
			// reelProbs needs at least iNumberOfReels entries. The math-model attach cast requires
			// mathModel to be a HydraCascadingMathClass; otherwise the call on the null result
			// throws.
			for (iReel = 0; iReel < iNumberOfReels; iReel++)
			{
				HydraCascadingSlotReel pReel = new HydraCascadingSlotReel(iReel, symbols, reelProbs[iReel], iNumberOfRows, GetRectForReel(iSetID, iReel));
				pReel.SetMinimumScalePosition(GetRectForAllReels().Center());
				pReel.AttachReelDropSample(GetReelDropSample());
				pReel.AttachReelDropSamples(GetReelDropSamples());
				pReel.SetSpacerBetweenReelDrops(GetSpacerForReelDropSamples());
				(mathModel as HydraCascadingMathClass).AttachMathToReel(iSetID, iReel, pReel);

				pReelSet.Add(pReel);
			}

			// Payline and highlighter lines share one thickness of 9.
			HydraPaylineRenderer pPaylineRenderer = GetPaylineRenderer();

			pPaylineRenderer.SetPaylineThickness(thickness);
			pPaylineRenderer.SetHighlighterThickness(thickness);
		
			pReelSet.AttachPaylineRenderer(pPaylineRenderer);
			
			// Only the free-spin area starts hidden, inactive and silent; every other set ID
			// starts active and visible. CalibrateFreeSpins and CalibrateNormalSpins swap these
			// states later.
			if (iSetID == ((int)EReelAreaEnum.FREE_SPIN_REEL_AREA))
			{
				pReelSet.SetIsActive(false);
				pReelSet.SetIsVisible(false);
				pReelSet.SetDoBroadcastLineInfo(false);
			}
			else
			{
				pReelSet.SetIsActive(true);
				pReelSet.SetIsVisible(true);
				pReelSet.SetDoBroadcastLineInfo(true);
			}

			// Init runs after every reel and the renderer are attached.
			pReelSet.Init();
			pListReelSets.Add(pReelSet);
		}

		/// <summary>
		/// Null by default; subclasses override it to give reels a drop sound.
		/// </summary>
		protected virtual PhantomSample GetReelDropSample()
		{
			return null;
		}

		protected virtual PhantomSample[] GetReelDropSamples()
		{
			return null;
		}

		/// <summary>
		/// By default each reel set gets a new renderer, so the thickness settings in InitReelSet
		/// touch only that set.
		/// </summary>
		protected virtual HydraPaylineRenderer GetPaylineRenderer()
		{
			return new HydraPaylineRenderer(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
		}

		public override void InitCelebrations() {	base.InitCelebrations();	}

		/// <summary>
		/// Stores the chosen delegate in the public handler field and returns it. For any other ID
		/// the field is not changed, so the previous value is returned, or null if none was set.
		/// </summary>
		public HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet(int reelSetID)
		{
			switch(reelSetID)
			{
				case ((int) EReelAreaEnum.MAIN_REEL_AREA) :
					handler = HandleReelLandedEventForMainSet;
				break;

				case ((int) EReelAreaEnum.FREE_SPIN_REEL_AREA) :
					handler = HandleReelLandedEventForFreeSet;
				break;
			}
			return handler;
		}

		public HydraReelSet.DelegateHandleReelLandedEvent handler;

		/// <summary>
		/// Chains the reel stops: each landed reel except the last asks its set to stop the next
		/// one after fReelStopTime. With 5 reels, reel 0 landing stops reel 1, and reel 4 landing
		/// stops nothing.
		/// </summary>
		public override void HandleReelLandedEvent(int iSetID, int iReelID) 
		{
			base.HandleReelLandedEvent(iSetID, iReelID);
			if(iReelID < iNumberOfReels - 1)
			{
				((HydraReelSet)pListReelSets[iSetID]).StopReel(iReelID + 1, fReelStopTime);	
			}
		}
		
		public override void SpinActiveReels()
		{
			int iReelSet;
			// Only the first active set gets fFirstReelSpinDuration; later active sets pass -1.
			bool bFirstShouldSpin = true;
			
			if (bSpinNormally) {
				SetAllSymbolsToSpin(bSpinNormally);
				
				base.SpinActiveReels();
			} else
			{
				for (iReelSet = 0; iReelSet < pListReelSets.Size(); iReelSet++) 
				{					
					((HydraReelSet)pListReelSets[iReelSet]).m_bInstaSpinsEnabled = bInstaSpinsEnabled;

					if (((HydraReelSet)pListReelSets[iReelSet]).GetIsActive()) 
					{
						if (bFirstShouldSpin) 
						{
							bFirstShouldSpin = false;
							
							(((HydraReelSet)pListReelSets[iReelSet]) as HydraCascadingReelSet).CascadeAllReels(fFirstReelSpinDuration, mathModel, true);
						} 
						else 
						{
							(((HydraReelSet)pListReelSets[iReelSet]) as HydraCascadingReelSet).CascadeAllReels(-1, mathModel, true);
						}
					}
				}

				// Analytics for the cascade path are recorded here, after all active sets have
				// been told to cascade.
				RecordSlotAnalyticsThisSpin();
			}
		}
		
		/// <summary>
		/// When overridden to true, bonus counting through the reels stops at the first reel where
		/// the running total differs from the number of reels counted.
		/// </summary>
		protected virtual bool GameDoesAdjacentBonusTriggers() { return false; }
		
		/// <summary>
		/// Adds one per reel that shows any bonus symbol, however many it shows, and plays the
		/// landing once for that reel.
		/// </summary>
		protected virtual void HandlePossibilityOfBonusSymbolLanding(int iSetID, int iReelID)
		{
			if (GetNumberOfBonusSymbolsOnReel(iSetID, iReelID) > 0) 
			{
				PlayBonusLanding(iSetID, iReelID);
				iNumberOfBonusSymbolsLanded++;
			}	
		}

		/// <summary>
		/// Both handlers go straight to HandleReelLandedEvent, so they chain reel stops the same
		/// way.
		/// </summary>
		protected virtual void HandleReelLandedEventForMainSet(int iSetID, int iReelID) { HandleReelLandedEvent(iSetID, iReelID); }

		protected virtual void HandleReelLandedEventForFreeSet(int iSetID, int iReelID) { HandleReelLandedEvent(iSetID, iReelID); }

		protected virtual void PlayBonusLanding(int iSetID, int iReelID) { }

		/// <summary>
		/// Reads visible rows 1 to iNumberOfRows inclusive, matching the 1-based row loop in
		/// SetWinningLinesForBonus.
		/// </summary>
		protected virtual int GetNumberOfBonusSymbolsOnReel(int iSetID, int iReelID)
		{
			int iNumberOfBonusSymbols = 0, iRow = 0;
			
			for (iRow = 1; iRow <= iNumberOfRows; iRow++) {
				HydraSymbol symbol = ((HydraReelSet)pListReelSets[iSetID]).GetHydraSymbolImage(iReelID, iRow);
				if (symbol.IsBonusSymbol()) {
					iNumberOfBonusSymbols++;
				}
			}
			
			return iNumberOfBonusSymbols;
		}

		/// <summary>
		/// Plain total across all reels, with no adjacency rule; InitBonusTriggered uses it for the
		/// bonus-symbol retrigger award.
		/// </summary>
		protected virtual int GetTotalNumberOfBonusSymbolsOnReels(int iSetID)
		{
			int iNumberOfBonusSymbols = 0, iReel = 0;
			
			for (iReel = 0; iReel < iNumberOfReels; iReel++) {
				iNumberOfBonusSymbols += GetNumberOfBonusSymbolsOnReel(iSetID, iReel);
			}
			
			return iNumberOfBonusSymbols;
		}

		protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(int iSetID)
		{
			int iNumberOfBonusSymbols = 0;
			
			// Passing iNumberOfReels makes every reel eligible.
			iNumberOfBonusSymbols = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iSetID, iNumberOfReels);
			
			return iNumberOfBonusSymbols;
		}
		
		/// <summary>
		/// Sums bonus symbols on reels 0 to iCurReelID-1, and returns 0 when iCurReelID is 0. With
		/// adjacency on, per-reel counts of 1, 1, 0 give running totals 1, 2, 2, and the loop stops
		/// after reel 2 and returns 2. A first reel with 2 stops at once and returns 2.
		/// </summary>
		protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(int iSetID, int iCurReelID)
		{
			int iNumberOfBonusSymbols = 0, iReel = 0;
			
			for (iReel = 0; iReel < iCurReelID; iReel++) {
				iNumberOfBonusSymbols += GetNumberOfBonusSymbolsOnReel(iSetID, iReel);
			
				if (GameDoesAdjacentBonusTriggers() && (iReel+1) != iNumberOfBonusSymbols) {
					break;
				}
			}
			
			return iNumberOfBonusSymbols;
		}

		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			
			// Reset every spin so a retrigger in one free spin does not block the tally in a later
			// one.
			bHasRetriggered = false;
		}

		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();
			
			if (m_bDoingAnticipation) {
				m_bDoingAnticipation = false;
			}
		}

		protected virtual int GetAppropriateReelSet()
		{
			// Test mode forces the free-spin area even outside free spins.
			if (IsDoingFreeSpins || bTestFreeSpins) {
				return ((int)EReelAreaEnum.FREE_SPIN_REEL_AREA);
			}
			
			return ((int)EReelAreaEnum.MAIN_REEL_AREA);
		}

		/// <summary>
		/// Builds one SPECIFIC_SYMBOLS line of the bonus symbols to highlight. Without adjacency
		/// every visible bonus symbol goes in. With adjacency, a reel's symbols go in only when the
		/// count through the earlier reels equals that reel's index. For example, with one bonus on
		/// each of reels 0 and 1, reel 2 sees a count of 2 and its bonus symbols are added.
		/// </summary>
		protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			PhantomArrayList<HydraSymbol> symbols = new PhantomArrayList<HydraSymbol>();
			HydraSymbol symbol = null;
			int iSetID = iSetIDToQuery;
			int iCurReel;
			int iCurRow;
			int iCurBonusCount;
	
			WinningLineInfo wLI = new WinningLineInfo();
			wLI.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			for (iCurReel=0; iCurReel < ((HydraReelSet)pListReelSets[iSetID]).GetNumberOfReels(); iCurReel++) {
				
				iCurBonusCount = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iSetID, iCurReel);
				
				for (iCurRow = 1; iCurRow < ((HydraReelSet)pListReelSets[iSetID]).GetNumberOfVisibleRowsForReel(iCurReel) + 1; iCurRow++) {
					symbol = ((HydraReelSet)pListReelSets[iSetID]).GetHydraSymbolImage(iCurReel, iCurRow);
					if (symbol.IsBonusSymbol()) {
						if (GameDoesAdjacentBonusTriggers() == false || iCurBonusCount == iCurReel)
						{
							wLI.AddSymbolOfInterest(iCurReel, iCurRow);
							// Each match overwrites the winning symbol, so the line ends up
							// holding the last bonus symbol found.
							wLI.SetWinningHydraSymbol(symbol);
							symbols.Add(symbol);
						}
					}
				}
				
			}
			wLI.winningSymbolCount = symbols.Size();			
			wLI.SetSymbolsInPayline(symbols);
			wLI.payboxColor = new PhantomColor(0.99215686f, 0.54901963f, 0f, 1f);

			// The line is always stored on the bonus info, but it is added to the reel set's
			// winning lines only when the bonus shows payline info.
			if (pBonusInfo.bNeedsToShowPaylineInfo) {
				pListReelSets[iSetID].AddWinningLine(wLI);
			}	
			
			pBonusInfo.line = wLI;
		}

		/// <summary>
		/// Marks the spin as paid and runs the requested payout kinds. It then sends the result to
		/// winning or losing handling according to GetTotalWinAmount.
		/// </summary>
		public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
		{
			m_bPaidOutThisSpin = true;
			m_bDoingSkillStop = false;
			
			if (bDoPaylinePayouts) {
				DoPaylinePayouts();
			}
			if (bDoScatterPayouts) {
				SetScatterPayout();
			}
			
			if (SlotGame.CONFIG_AntiCheatEnabled)
			{
				// Compares the live bet per line with its tracked copy and records in analytics
				// whether the spin stayed secure.
				valueTracker_BetPerLine.DoComparisonOnValue(betPerLineTrackerHandle, m_iBetPerLine);
				slotAnalytics.RecordIsSpinClean(betPerLineTrackerHandle.GetIsSecure());
			}
			
			long lWinAmount = GetTotalWinAmount();

			// Session stats are updated only outside free spins.
			if (!IsDoingFreeSpins) { UpdateSessionStats(PaidForSpin()); }
			
			if (lWinAmount > 0)
			{
				HandleWinningSpin(lWinAmount);
			}
			else
			{
				HandleLosingSpin();
			}
			
			// This timestamp is the start point for the post-pay delay test in
			// UpdatePayingOutState.
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
		}
		
		public override void UpdatePayingOutState()
		{
			// In insta mode the timer is zeroed, so the later elapsed-time test is true at once,
			// and the delay below is also forced to 0.
			if (bInstaSpinsEnabled) {
				m_bShownAllWinningPaylines = true;
				m_fStateUpdateTimer = 0f;
			}
			
			if (!bInstaSpinsEnabled) {
				pSlotCelebrationManager.UpdateAccumulator();
				if (IsDoingFreeSpins) {
					// Free-spin win is the counter minus the offset: a counter of 800 with an
					// offset of 500 gives 300.
					m_i64FreeSpinWinAmount = pSlotCelebrationManager.GetCurrentValue() - iFreeSpinWinOffset;
				}
			}
			if (!pSlotCelebrationManager.IsWinAmountAdjusting() || bInstaSpinsEnabled) {
				// The finished-payout event is broadcast only once per payout. Insta mode sets the
				// flag without broadcasting.
				if (!m_bBroadcastedFinishedPayout) {
					if (!bInstaSpinsEnabled) {
						SlotEventDispatcher.Broadcast(new SlotEventFinishedPayout(-1, pSlotCelebrationManager.GetCurrentValue(), GetTotalBetAmount(true), m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin(), SlotMathSeedProvider.GetLastSeedUsed()));
					}
					m_bBroadcastedFinishedPayout = true;
				}

				// While lines are still cycling the timer keeps moving forward, so the
				// elapsed-time condition cannot fire before all lines have been shown.
				if (!m_bShownAllWinningPaylines) {
					m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
				}

				if (m_bNeedToCheckPayoutStatus) {
					float delay = GetPostPayDelayTime();
					if (bInstaSpinsEnabled) {
						delay = 0;
					}

					// The payout check runs when the bonus queue is empty, when its head is a
					// PAYOUT task and all lines have been shown, or when the delay has passed.
					if ((m_BonusQueue.Size() == 0) || (m_BonusQueue.First().eTaskType == BonusRoundTasks.PAYOUT && m_bShownAllWinningPaylines) || (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > delay)) {
						CheckPayoutStatus();
					}
				}
			}
		}
		
		public override void AwardRemainingCredits()
		{
			m_bShownAllWinningPaylines = true;
			
			if (pSlotCelebrationManager.IsWinAmountAdjusting())
			{
				pSlotCelebrationManager.StopCreditCounterLoop();
				long lAward = pSlotCelebrationManager.AwardRemainingCredits();

				// During free spins the skipped remainder is also added to the free-spin total.
				if (IsDoingFreeSpins) { m_i64FreeSpinWinAmount += lAward; }

				// Outside insta mode, when the counter was still running, the payout check is left
				// to UpdatePayingOutState.
				if (bInstaSpinsEnabled) {
					CheckPayoutStatus();
				}
			} else {
				CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// Empty override; nothing runs when free spins are triggered.
		/// </summary>
		public override void InitFreeSpinsTriggered() 
		{ 
			
		}
		
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);

			// An empty dummy-line list is taken as the end of the cascade chain. The bet passed in
			// includes the feature bet only when one is active.
			PhantomArrayList<WinningLineInfo> listDummyWinningLines = ((HydraReelSet)pListReelSets[GetAppropriateReelSet()]).GetDummyPaylines(GetTotalBetAmount(GetTotalFeatureBet() > 0), m_iBetPerLine, IsDoingFreeSpins);

			int iCurCascades = IsDoingFreeSpins ? iFreeSpinCascadeTracker : iNormalSpinCascadeTracker;

			// The chain also ends when the tracker equals the cap exactly. With the default cap of
			// -1, only the empty-list case applies.
			if (listDummyWinningLines.Size() < 1 || iCurCascades == iMaxNumberOfCascades) {

				bCascading = false;

				if (IsDoingFreeSpins)
				{
					if (ShouldFireRetriggerBonus(iCurCascades)) {
						bHasRetriggered = true;
						AddRetriggerBonusToQueue(theQueue);
					}
				}
				else if (ShouldFireFreeSpinBonus(iCurCascades) && !bHaveDoneFreeSpins && !bTestFreeSpins)
				{
					bHaveDoneFreeSpins = true;
					
					AddTransInBonusToQueue(theQueue);
					AddFreeSpinsBonusToQueue(theQueue, iCurCascades);
				}
			
				// When the last free spin ends without a retrigger, the tally (96) and then the
				// transition out (94) are queued in that order.
				if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bHasRetriggered)
				{
					AddTallyBonusToQueue(theQueue);
					AddTransOutBonusToQueue(theQueue);
				}
			}
		}

		/// <summary>
		/// In cascade mode, with the default threshold of 4, a free spin with 4 or more cascades
		/// retriggers and one with 3 does not.
		/// </summary>
		protected virtual bool ShouldFireRetriggerBonus(int iNumberOfCascades)
		{
			bool bReturn = false;

			if (bTriggersFreeSpinsThroughCascades) {
				if (iNumberOfCascades >= GetNumberOfCascadesToRetrigger()) {
					bReturn = true;
				}
			} else if (bTriggersFreeSpinsThroughBonusSymbols) {
				// In bonus-symbol mode the qualifying bonus symbols on the free spin reels are
				// compared with the retrigger threshold.
				if (GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(((int)EReelAreaEnum.FREE_SPIN_REEL_AREA)) >= GetNumberOfBonusSymbolsToRetriggerFreeSpins()) {
					bReturn = true;
				}
			}

			return bReturn;
		}
		
		/// <summary>
		/// In cascade mode, with the default threshold of 4, a normal spin chain of 4 or more
		/// cascades triggers free spins.
		/// </summary>
		protected virtual bool ShouldFireFreeSpinBonus(int iNumberOfCascades)
		{
			bool bReturn = false;
			
			if (bTriggersFreeSpinsThroughCascades) {
				if (iNumberOfCascades >= GetNumberOfCascadesToTriggerFreeSpins()) {
					bReturn = true;
				}
			} else if (bTriggersFreeSpinsThroughBonusSymbols) {
				// With a threshold of 3, at least 3 qualifying bonus symbols are needed on the
				// main reels. ShouldFireRetriggerBonus also compares with >=.
				if (GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(((int)EReelAreaEnum.MAIN_REEL_AREA)) >= GetNumberOfBonusSymbolsToTriggerFreeSpins()) {
					bReturn = true;
				}
			}
			
			return bReturn;
		}

		/// <summary>
		/// Fixed at 3 and not virtual, unlike the cascade thresholds.
		/// </summary>
		protected int GetNumberOfBonusSymbolsToRetriggerFreeSpins() { return 3; }	

		protected int GetNumberOfBonusSymbolsToTriggerFreeSpins() { return 3; }

		public override void UpdateTransitionOutOfFreeSpinMode()
		{
			float fDelay = GetTransitionOutOfFreeSpinModeDuration();
	
			if (bInstaSpinsEnabled) {
				// Insta mode replaces the transition duration with 5.
				fDelay = 5.0f;
			}
			
			if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > fDelay) {
				IsDoingFreeSpins = false;
				
				// BroadcastWinnings zeroes lSpinWinAmount, so this total covers only what has
				// built up since the last broadcast, minus the offset.
				m_i64FreeSpinWinAmount = lSpinWinAmount - iFreeSpinWinOffset;
				
				AdjustFreeSpinStats();

				SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsEnded(m_i64FreeSpinWinAmount, m_eCurrentDenomination, bDreamWorld, m_iLastFreeSpinsID));

				ClearWinningLines();
				// The reel sets swap back before the payout check so that the next spin uses the
				// main area.
				CalibrateNormalSpins();

				m_bPaidOutThisSpin = false;
				
				CheckPayoutStatus();
			}
		}

		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);

			var listDummyWinningLines  = pListReelSets.At(GetAppropriateReelSet()).GetDummyPaylines(GetTotalBetAmount(GetTotalFeatureBet() > 0), m_iBetPerLine, IsDoingFreeSpins);

			// Queues the final payout (91) at most once per normal spin, and only after the
			// cascade chain has no dummy lines left.
			if (!IsDoingFreeSpins && !bAddedFinalPayout && listDummyWinningLines.Size() < 1)
			{
				bAddedFinalPayout = true;
				AddFinalPayoutBonusToQueue(theQueue);
			}

		}

		protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
		{	
			// The free-spin info line pays no credits of its own and shows the running counter
			// total. Bets per line of 100 or more pass true to the money formatter.
			line.creditsWon = 0L;
			line.text = "Total Won: " + PhantomUtil.GetAbbreviatedMoneyStringFromPennies(pSlotCelebrationManager.GetCurrentValue(), m_iBetPerLine >= 100, true, 1);
		}

		protected virtual void AddFinalPayoutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			var bonusInfo = new BonusInformation();

			bonusInfo.bHideHUDItems = false;
			bonusInfo.bNeedsToShowPaylineInfo = false;
			bonusInfo.bNeedToShowTriggeredText = false;
			bonusInfo.eTaskType = BonusRoundTasks.BONUS;
			// InitBonusTriggered, UpdateBonus and GetTimeToShowTriggered all match on these
			// numeric IDs, so changing an ID means changing it in those methods too.
			bonusInfo.iUniqueID = 91;
			bonusInfo.fTimeToShowTriggered = GetTimeToShowTriggered(91);
			bonusInfo.fTimeToTransitionOutOf = 0.0f;
			bonusInfo.m_bUsePayoutTaskQueue = false;
			bonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue(bonusInfo, theQueue);	
		}

		protected virtual void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{	
			var bonusInfo = new BonusInformation();
			
			bonusInfo.bHideHUDItems = false;
			bonusInfo.bNeedsToShowPaylineInfo = false;
			bonusInfo.bNeedToShowTriggeredText = true;
			bonusInfo.eTaskType = BonusRoundTasks.BONUS;
			bonusInfo.iUniqueID = 95;
			bonusInfo.fTimeToShowTriggered = GetTimeToShowTriggered(95);
			bonusInfo.fTimeToTransitionOutOf = 0f;
			bonusInfo.m_bUsePayoutTaskQueue = false;
			bonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue(bonusInfo, theQueue);
		}
		
		protected virtual void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{	
			var bonusInfo = new BonusInformation();
 			bonusInfo.bHideHUDItems = false;
 			bonusInfo.bNeedsToShowPaylineInfo = false;
 			bonusInfo.bNeedToShowTriggeredText = true;
 			bonusInfo.eTaskType = BonusRoundTasks.BONUS;
 			bonusInfo.iUniqueID = 93;
			bonusInfo.fTimeToShowTriggered = GetTimeToShowTriggered(93);
 			bonusInfo.fTimeToTransitionOutOf = 0f;
 			bonusInfo.m_bUsePayoutTaskQueue = false;
 			bonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			// The transition-in highlights bonus symbols on the current set, while the free-spins
			// bonus highlights those on the main set.
			SetWinningLinesForBonus(bonusInfo, GetAppropriateReelSet());
			
			AddBonusToQueue(bonusInfo, theQueue);
		}
		
		protected virtual void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue, int iNumberOfCascades)
		{
			var bonusInfo = new BonusInformation();
			bonusInfo.bHideHUDItems = false;
			bonusInfo.bNeedsToShowPaylineInfo = true;
			bonusInfo.bNeedToShowTriggeredText = true;
			bonusInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
			bonusInfo.iUniqueID = 92;
			bonusInfo.fTimeToShowTriggered = GetTimeToShowTriggered(92);
			bonusInfo.fTimeToTransitionOutOf = 0f;
			// The free-spins bonus is the only one of these that uses the payout task queue and
			// shows payline info.
			bonusInfo.m_bUsePayoutTaskQueue = true;
			// The free-spin count comes from the math model, keyed by the cascade count.
			bonusInfo.iFreeSpinCount = GetNumberOfFreeSpinsAwarded(GetAppropriateReelSet(), iNumberOfCascades);
			bonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			SetWinningLinesForBonus(bonusInfo, ((int)EReelAreaEnum.MAIN_REEL_AREA));
			
			AddBonusToQueue(bonusInfo, theQueue);
		}
		
		protected virtual void AddTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{	
			var bonusInfo = new BonusInformation();
 			bonusInfo.bHideHUDItems = false;
			bonusInfo.bNeedsToShowPaylineInfo = false;
 			bonusInfo.bNeedToShowTriggeredText = false;
 			bonusInfo.eTaskType = BonusRoundTasks.BONUS;
 			bonusInfo.iUniqueID = 96;
			bonusInfo.fTimeToShowTriggered = GetTimeToShowTriggered(96);
 			bonusInfo.fTimeToTransitionOutOf = 0f;
 			bonusInfo.m_bUsePayoutTaskQueue = false;
 			bonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue(bonusInfo, theQueue);
		}
		
		protected virtual void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{	
			var bonusInfo = new BonusInformation();

			bonusInfo.bHideHUDItems = false;
			bonusInfo.bNeedsToShowPaylineInfo = false;
 			bonusInfo.bNeedToShowTriggeredText = false;
 			bonusInfo.eTaskType = BonusRoundTasks.BONUS;
 			bonusInfo.iUniqueID = 94;
			bonusInfo.fTimeToShowTriggered = GetTimeToShowTriggered(94);
 			bonusInfo.fTimeToTransitionOutOf = 0f;
 			bonusInfo.m_bUsePayoutTaskQueue = false;
 			bonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			AddBonusToQueue(bonusInfo, theQueue);
		}

		/// <summary>
		/// Default cascade threshold for a retrigger, applied with &gt;=.
		/// </summary>
		protected virtual int GetNumberOfCascadesToRetrigger() { return 4; }
		
		protected virtual int GetNumberOfCascadesToTriggerFreeSpins() { return 4; }
		
		protected virtual int GetNumberOfFreeSpinsAwarded(int iReelSet, int iNumberOfCascades) 
		{ 
			int iReturn = 0;

			// Returns 0 with no math model; otherwise mathModel must be a HydraCascadingMathClass,
			// or the call on the null cast throws.
			if (mathModel != null) { 
				iReturn = (mathModel as HydraCascadingMathClass).GetNumberOfInitialFreeSpins(iNumberOfCascades); 
			}
			
			return iReturn;
		}

		/// <summary>
		/// Bonus rounds draw the full reel scene, so the reels stay on screen behind bonus steps.
		/// </summary>
		public override void RenderBonusRound() { RenderReelStuff(); }

		protected virtual void RenderReelStuff()
		{
			// Layers are drawn in this fixed order, from the reel plate to the celebrations.
			RenderReelPlateLayer();
			RenderCelebrationWinMeters();
			RenderGameLogoAndInfoBanners();
			RenderPreSymbolLayer();
			RenderSymbolsLayer();
			RenderSymbolOverlayLayer();
			RenderPaylineLayer();
			RenderPaylineOverlayLayer();
			RenderCreditAndBetInformation();
			RenderDashboardInformationText();
			RenderGameOverlay();
			RenderCelebrations();
		}

		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();

			// Both timers advance only here, so cascade and bonus waits progress only while the
			// overlay renders.
			pSprite_CascadeTimer.Update();
			pSprite_DummyTimer.Update();
		}

		protected virtual PhantomRect GetRectForReel(int iSetID, int iReelID)
		{	
			// The default gives every reel the same full-area rectangle; subclasses override it
			// with per-reel positions.
			return new PhantomRect (0f, 0f, 1f, 1f);
		}

		/// <summary>
		/// Spans from the first reel's top-left to the last reel's bottom-right. A first reel at
		/// (0.1, 0.2) and a last reel at x 0.7, w 0.1, y 0.2, h 0.5 give (0.1, 0.2, 0.7, 0.5). It
		/// reads from GetAppropriateReelSet, so the result depends on the current mode.
		/// </summary>
		protected virtual PhantomRect GetRectForAllReels()
		{
			var p1 = new PhantomPoint(GetRectForReel(GetAppropriateReelSet(), 0).x, 
									  GetRectForReel(GetAppropriateReelSet(), 0).y);

			var p2 = new PhantomPoint(GetRectForReel(GetAppropriateReelSet(), iNumberOfReels - 1).x + GetRectForReel(GetAppropriateReelSet(), iNumberOfReels - 1).w,
									  GetRectForReel(GetAppropriateReelSet(), iNumberOfReels - 1).y + GetRectForReel(GetAppropriateReelSet(), iNumberOfReels - 1).h);

			return new PhantomRect(p1.x, p1.y, p2.x - p1.x, p2.y - p1.y);
		}

		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			
			// Hides and silences the main area, then randomises the free-spin area before showing
			// it.
			pListReelSets[((int)EReelAreaEnum.MAIN_REEL_AREA)].SetIsActive(false);
			pListReelSets[((int)EReelAreaEnum.MAIN_REEL_AREA)].SetIsVisible(false);
			pListReelSets[((int)EReelAreaEnum.MAIN_REEL_AREA)].SetDoBroadcastLineInfo(false);
			
			pListReelSets[((int)EReelAreaEnum.FREE_SPIN_REEL_AREA)].RandomizeReels();
			pListReelSets[((int)EReelAreaEnum.FREE_SPIN_REEL_AREA)].SetIsActive(true);
			pListReelSets[((int)EReelAreaEnum.FREE_SPIN_REEL_AREA)].SetIsVisible(true);
			pListReelSets[((int)EReelAreaEnum.FREE_SPIN_REEL_AREA)].SetDoBroadcastLineInfo(true);
		}
		
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			
			pListReelSets[((int)EReelAreaEnum.MAIN_REEL_AREA)].SetIsActive(true);
			pListReelSets[((int)EReelAreaEnum.MAIN_REEL_AREA)].SetIsVisible(true);
			pListReelSets[((int)EReelAreaEnum.MAIN_REEL_AREA)].SetDoBroadcastLineInfo(true);
			
			// Ends the free-spin area's payline cycle before hiding it. Test mode then switches
			// straight back to free spins.
			pListReelSets[((int)EReelAreaEnum.FREE_SPIN_REEL_AREA)].EndPaylineCycle(true);
			pListReelSets[((int)EReelAreaEnum.FREE_SPIN_REEL_AREA)].SetIsActive(false);
			pListReelSets[((int)EReelAreaEnum.FREE_SPIN_REEL_AREA)].SetIsVisible(false);
			pListReelSets[((int)EReelAreaEnum.FREE_SPIN_REEL_AREA)].SetDoBroadcastLineInfo(false);
		
			if (bTestFreeSpins) { CalibrateFreeSpins(); }
		}

		public override void PreSpinCleanUp()
		{
			base.PreSpinCleanUp();
			// A free spin clears only its own tracker. A normal spin also clears the trigger and
			// final-payout guards, so each new spin can trigger again.
			if (IsDoingFreeSpins) 
			{ 
				iFreeSpinCascadeTracker = 0;
			}
			else
			{ 
				bAddedFinalPayout = false;
				bHaveDoneFreeSpins = false;
				iNormalSpinCascadeTracker = 0;
			}

			// Every spin starts as a cascade chain, and NeedToDoPostSpinEvent or the pre-pay queue
			// step clears this flag later.
			bCascading = true;

			ResetCascadeBasedElements();
			
			// The accumulator is updated before the reels reset, so the counter reflects the spin
			// start.
			pSlotCelebrationManager.UpdateAccumulator();

			(pListReelSets[GetAppropriateReelSet()] as HydraCascadingReelSet).ResetCascadablePositions(!bSpinNormally);
		}

		/// <summary>
		/// Decides whether the landed board should cascade again. During free spins it cascades on
		/// any win under the cap. In normal spins the bonus-symbol mode does the same. The cascade
		/// mode stops when a SPECIFIC_SYMBOLS or BONUS line is present, so the chain ends and the
		/// trigger can be handled.
		/// </summary>
		protected override bool NeedToDoPostSpinEvent()
		{
			bool bReturn = false;
			int iSet = GetAppropriateReelSet();
			PhantomArrayList<WinningLineInfo> listWinningLines  = pListReelSets[iSet].GetCurrentWinningLines();
			
			if (IsDoingFreeSpins) {
				// A pending refill keeps the event alive even after the cap or with no wins.
				if ((iFreeSpinCascadeTracker < iMaxNumberOfCascades && listWinningLines.Size() > 0) || bWaitToCascade) {
					bCascading = true;
					bReturn = true;
				}
			} else if ((iNormalSpinCascadeTracker < iMaxNumberOfCascades && listWinningLines.Size() > 0) || bWaitToCascade) {
				if (bTriggersFreeSpinsThroughBonusSymbols) {
					bCascading = true;
					bReturn = true;
				} else if (!bTriggersFreeSpinsThroughBonusSymbols){
					int iCurWinningLine = 0;
					bool bContinueThrough = false;
					
					// The loop stops at the first SPECIFIC_SYMBOLS or BONUS line.
					for (iCurWinningLine = 0; (bContinueThrough == false && iCurWinningLine < listWinningLines.Size()); iCurWinningLine++) {
						if (listWinningLines.At(iCurWinningLine).winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS || listWinningLines.At(iCurWinningLine).winningLineType == WinningLineTypes.BONUS) {
							bContinueThrough = true;
						}
					}
					
					if (!bContinueThrough) {
						bCascading = true;
						bReturn = true;
					} else {
						bCascading = false;
					}
				}
			} else {
				bCascading = false;
			}
			
			return bReturn;
		}

		protected override void FirePostSpinEvent()
		{
			int iSet = GetAppropriateReelSet();
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			float duration = 0f;

			// Releasing the mouse skips the remaining winning-line display.
			if (PhantomUtil.IsMouseButtonUp() && m_bShownAllWinningPaylines == false) {
				m_bShownAllWinningPaylines = true;
			}

			// Runs once per cascade step: bWaitToCascade blocks it again until
			// UpdateSpinningReelsState refills the reels.
			if (m_bShownAllWinningPaylines && !bWaitToCascade) {
				m_eGameState = GameStates.SPINNING_REELS;

				if (IsDoingFreeSpins) { iFreeSpinCascadeTracker++; }
				else { iNormalSpinCascadeTracker++; }

				// The counter is incremented before UpdateCascadeBasedElements, so subclasses see
				// the new count.
				UpdateCascadeBasedElements(); 
				
				(pListReelSets[iSet] as HydraCascadingReelSet).CalculateCascadablePositions();

				pListReelSets[iSet].EndPaylineCycle();
				duration = VanishWinningSymbols(currentTime);

				if (!bInstaSpinsEnabled) {
					// In insta mode no timer action is queued, and the vanish duration is 0
					// anyway.
					pSprite_CascadeTimer.QueueDummyAction(currentTime + duration, 0.0f);	
				}

				bWaitToCascade = true;
				
				(pListReelSets[iSet] as HydraCascadingReelSet).SetWaitingToCascade(bWaitToCascade);
			}
		}

		protected virtual float VanishWinningSymbols(float fTime)
		{
			float duration = 0f;

			// Insta mode skips the vanish animation and returns 0.
			if (!bInstaSpinsEnabled) {
				duration = (pListReelSets[GetAppropriateReelSet()] as HydraCascadingReelSet).VanishWinningSymbols(fTime);
			}

			return duration;
		}

		protected virtual void UpdateCascadeBasedElements() {}

		protected virtual void ResetCascadeBasedElements() {}
		
		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();
			
			if (GetCurrentBonusID() == 93) {
				// The offset grows by the win already built up, so the free-spin total leaves out
				// wins from before the trigger.
				iFreeSpinWinOffset += lSpinWinAmount;
			} else if (GetCurrentBonusID() == 91) {
				BroadcastWinnings();

				// Credits are added here only when no celebration of level 1 or higher is going to
				// show.
				if (!IsBigWinGoingToShow()) {
					m_iCredits += pSlotCelebrationManager.GetCurrentValue();
				}
			} else if (GetCurrentBonusID() == 95) {
				if (bTriggersFreeSpinsThroughCascades) {
					// The retrigger award is keyed by the cascade count, or in bonus-symbol mode
					// by the total bonus symbols on the free-spin reels.
					m_iNumberOfFreeSpins += (mathModel as HydraCascadingMathClass).GetNumberOfRetriggerFreeSpins(iFreeSpinCascadeTracker);
				} else if (bTriggersFreeSpinsThroughBonusSymbols) {
					m_iNumberOfFreeSpins += (mathModel as HydraCascadingMathClass).GetNumberOfRetriggerFreeSpins(GetTotalNumberOfBonusSymbolsOnReels(((int)EReelAreaEnum.FREE_SPIN_REEL_AREA)));
				}	
			}
		}

		protected virtual bool IsBigWinGoingToShow()
		{
			return (pSlotCelebrationManager.GetCurrentCelebrationLevel() >= 1);
		}

		public override void UpdateBonus()
		{
			base.UpdateBonus();
			
			// The transition-in (93) switches to the free-spin reels once the dummy timer is done.
			if (GetCurrentBonusID() == 93) {
				if (pSprite_DummyTimer.ActionsComplete()) {
					CalibrateFreeSpins();
				}
			} else if (GetCurrentBonusID() == 91) {
				// Insta mode awards the rest at once and ends the bonus.
				if (bInstaSpinsEnabled) {
					pSlotCelebrationManager.StopCreditCounterLoop();
					long lAward = pSlotCelebrationManager.AwardRemainingCredits();
					m_iCredits += lAward;

					CheckPayoutStatus();
				} else if (PhantomUtil.IsMouseButtonUp()) {
					pSlotCelebrationManager.StopCreditCounterLoop();
					long lAward = pSlotCelebrationManager.AwardRemainingCredits();
					pSlotCelebrationManager.UpdateAccumulator();
					m_iCredits += lAward;
				} else if (pSlotCelebrationManager.IsWinAmountAdjusting()) {
					long lOld = pSlotCelebrationManager.GetCurrentValue();
					pSlotCelebrationManager.UpdateAccumulator();
					long lDelta = pSlotCelebrationManager.GetCurrentValue() - lOld;
					
					m_iCredits += lDelta;
				} else {
					CheckPayoutStatus();
				}
			} else if (GetCurrentBonusID() == 95) {
				if (pSprite_DummyTimer.ActionsComplete()) {
					CheckPayoutStatus();
				}
			} else if (GetCurrentBonusID() == 96) {
				// The tally resets cascade elements and fades out the free-spin music once the
				// timer is done.
				if (pSprite_DummyTimer.ActionsComplete()) {
					ResetCascadeBasedElements();
					pSlotCelebrationManager.StopFreeSpinMusic(GetFreeSpinMusicFadeOutDuration());
				}
			}
		}

		protected virtual float GetFreeSpinMusicFadeOutDuration() { return 250f; }

		protected virtual float GetTimeToShowTriggered(int iBonusID)
		{
			// Every listed ID returns 10. Unlisted IDs return 3000, or 10 in insta mode.
			switch(iBonusID)
			{
				case 91: return 10.0f; 
				case 92: return 10.0f; //FreeSpinBonus
				case 93: return 10.0f;	// transition In to freespin
				case 94: return 10.0f; //Transition Out of FreeSpin Bonus	
				case 95: return 10.0f; // FreeSpin Retrigger
				case 97: return 10.0f; // SkillStop
				case 96: return 10.0f; //freespin wrap up game mode 
				case 99: return 10.0f; //generic ending spin
				default: return (bInstaSpinsEnabled ? 10.0f : 3000.0f);
			}
		}
		
		public override void UpdateSpinningReelsState()
		{
			int iSet = GetAppropriateReelSet();

			// After the vanish timer finishes, the reels refill and the spin's payout and
			// bonus-queue flags are cleared. The next landing is then paid and queued as a fresh
			// result.
			if(pSprite_CascadeTimer.ActionsComplete() && bWaitToCascade) {
				bWaitToCascade = false;
				
				(pListReelSets[iSet] as HydraCascadingReelSet).SetWaitingToCascade(bWaitToCascade);
				
				(pListReelSets[iSet] as HydraCascadingReelSet).CascadeAllReels(fFirstReelSpinDuration, mathModel, false);
				
				SetupPostCascadeVariables();
				
				if (IsDoingFreeSpins) {
					// During free spins the current bonus's payout tasks are marked unset, so they
					// run again for the cascaded board.
					m_CurrentBonusStack.Last().PayoutTasksSet(false);
				}
				
				m_bPaidOutThisSpin = false;
				m_bShownAllWinningPaylines = false;
				m_bFilledPrepayoutBonusQueueThisSpin = false;
				m_bFilledPostpayoutBonusQueueThisSpin = false;
			} else if (!bWaitToCascade) {
				base.UpdateSpinningReelsState();
			}
		}
		
		public override float GetPaylineCycleInterval()
		{
			// Resets the base rate to 375 on every call, replacing the 500 set in
			// InitPreAssetVariables.
			SetBasePaylineCycleRate(375);
			return 375;
		}

		protected virtual void SetupPostCascadeVariables() {}

		protected override bool IsCountupAndSpinCompleted()
		{
			// Outside insta mode, completion also waits for the win counter to stop.
			return base.IsCountupAndSpinCompleted() && (bInstaSpinsEnabled || !pSlotCelebrationManager.IsWinAmountAdjusting());
		}

		public override void StartCountup(long winAmount)
		{
			// Does not call the base method: it only adds to lSpinWinAmount and, outside insta
			// mode, broadcasts the start of the payout.
			lSpinWinAmount += winAmount;
			if (!bInstaSpinsEnabled) {
				SlotEventDispatcher.Broadcast(new SlotEventStartPayouts(winAmount, GetTotalBetAmount(true), m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin()));
			}
		}

		protected virtual void SetAllSymbolsToSpin(bool bShouldSpin)
		{
			int iReel, iRow;
			int iTopCount = 0;
			int iRealCount;
			int iCount = 0;
			
			// Sets the spin flag on both symbol arrays of every reel in the current area. Each
			// entry must be a HydraCascadingSymbol; otherwise the null cast throws.
			for (iReel = 0; iReel < iNumberOfReels; iReel++) {
				iCount = (pListReelSets[GetAppropriateReelSet()].GetReel(iReel) as HydraSlotReel).slotSymbols.Length;
				iTopCount = (pListReelSets[GetAppropriateReelSet()].GetReel(iReel) as HydraSlotReel).pListSymbols.Length;

				for (iRow = 0; iRow < iTopCount; iRow++) {
					((pListReelSets[GetAppropriateReelSet()].GetReel(iReel) as HydraSlotReel).pListSymbols[iRow] as HydraCascadingSymbol).SetSpin(bShouldSpin);
				}

				for (iRealCount = 0; iRealCount < iCount; iRealCount++) {
					((pListReelSets[GetAppropriateReelSet()].GetReel(iReel) as HydraSlotReel).slotSymbols[iRealCount] as HydraCascadingSymbol).SetSpin(bShouldSpin);
				}
			}
		}

		protected virtual long GetCreditsForFinalPayout() { return pSlotCelebrationManager.GetCurrentValue(); }
		
		protected virtual void BroadcastWinnings()
		{
			// Insta mode reports the summed cascade wins, otherwise the counter's current value.
			long lCreditsWon = bInstaSpinsEnabled ? lSpinWinAmount : pSlotCelebrationManager.GetCurrentValue();
			
			SlotEventPayout payout = new SlotEventPayout(lCreditsWon, 
				                                                GetTotalBetAmount(true), 
				                                                m_eCurrentDenomination, 
				                                                bDreamWorld, 
				                                                IsDoingFreeSpins, 
				                                                PaidForSpin(), 
				                                                SlotMathSeedProvider.GetLastSeedUsed(),
			                                                    (string)null, false,
			                                                    SetupPostSpinResults(lCreditsWon));

			// Zeroed after the payout event is built, so the event carries the amount and the next
			// spin starts from 0.
			lSpinWinAmount = 0;

			SlotEventDispatcher.Broadcast(payout);
		}

		/// <summary>
		/// Default spacing passed to every reel for its drop samples.
		/// </summary>
		protected virtual float GetSpacerForReelDropSamples() { return 50f; }

		/// <summary>
		/// Returns the tracker for the requested mode, which holds the current spin's cascades so
		/// far.
		/// </summary>
		public int GetTotalCascades(bool bDoingFreeSpins) { return bDoingFreeSpins ? iFreeSpinCascadeTracker : iNormalSpinCascadeTracker; }
	}
}
