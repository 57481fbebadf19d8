/*
 * Drives a five-reel slot game with two reel sets, set 0 for base spins and set 1 for free spins.
 * The first two reels of each set are stacks of four one-row sub-reels (rows 1 to 4) and the other
 * three are ordinary reels. Landing events chain stops from reel to reel and from sub-reel to
 * sub-reel, and raise anticipation when enough matches or bonus symbols are in view. Free spins
 * start when all four positions of rows 1-2 or of rows 3-4 on the first two reels match, or when
 * the overridable bonus-symbol count exceeds two; the cause is kept as bit flags. On entry the
 * triggering sub-reel symbols are copied into set 1 and held as locked sprites, and wilds on the
 * first two reels can mark a companion row as a replicated wild. Bonus steps are queued as
 * BonusInformation entries with IDs 91 to 100 and dispatched by ID in InitBonus and UpdateBonus,
 * and a paced payline sequence runs before normal payline cycling.
 */
using UnityEngine;
using RENNOTIA.Foundation.Phantom;
using RENNOTIA.Foundation.Maths;
using DG.Tweening;
using RENNOTIA.Brinolor;
using RENNOTIA.Foundation;
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.DoubleMoneyBurst
{
	public abstract class OIPDoubleMoneyBurstSlotGame : OriginalIPSlotGame2015HD
	{
		/// <summary>
		/// Reel count used by the landing chain and the bonus-symbol loops. It starts at -1 and is
		/// not assigned here; while it stays -1, HandleReelLandedEvent requests no next-reel stop
		/// and the loops that sum over reels run zero times.
		/// </summary>
		protected int iNumberOfReels = -1;
		/// <summary>
		/// Bit flags for what triggered free spins on this spin: 1 for the top rows, 2 for the
		/// bottom rows, 4 for bonus symbols. It is cleared before assets load and in every
		/// ResetSpinBasedVariables, and passed whole to the math model to pick the initial spin
		/// count, so a top-and-bonus trigger passes 5.
		/// </summary>
		protected int iBonusTriggerStyle;
		/// <summary>
		/// Number of reels, not symbols, on which a bonus symbol has landed this spin;
		/// HandlePossibilityOfBonusSymbolLanding adds at most one per reel, and it is zeroed each
		/// spin and when free spins are triggered.
		/// </summary>
		protected int iNumberOfBonusSymbolsLanded;
		/// <summary>
		/// Award from GetTriggerAward captured when bonus 93 enters its triggered phase; zeroed at
		/// the start of each base-game spin but kept across free spins.
		/// </summary>
		protected long lStoredBonusTriggerValue;
		/// <summary>
		/// While true, the end-of-free-spins steps (locked-wild reset, tally, trans-out,
		/// after-transition) are skipped even when no free spins remain; it is set back to false
		/// every spin.
		/// </summary>
		protected bool bHasRetriggered;
		public static bool CONFIG_bDisplayMeters = true;
		public static bool CONFIG_bUseWideTotalBetMeter = true;
		public static bool CONFIG_bDisplayMenuButton = true;
		public static bool CONFIG_bDisplayButtonMouseOvers = true;
		protected CoordLoader coords;
		protected bool bHasPaylineTimerStarted;
		/// <summary>
		/// False while the paced payline sequence of UpdateHeatMeterState runs; StartPaylineCycling
		/// does nothing and UpdatePaylineLayer does not advance lines until it turns true.
		/// </summary>
		protected bool bFinishedShowingPaylineGroups;

		/// <summary>
		/// Lines returned by GetDummyPaylines for the current payout, shown one at a time by
		/// UpdateHeatMeterState; cleared every spin.
		/// </summary>
		protected PhantomArrayList<WinningLineInfo> currentWinningLinesFound = new PhantomArrayList<WinningLineInfo>();
		
		/// <summary>
		/// Index of the next line in currentWinningLinesFound that UpdateHeatMeterState will show.
		/// </summary>
		protected int currentPaylineShown;
		/// <summary>
		/// Counter advanced modulo 16 by GetCurrentWinlineSound; UpdateHeatMeterState queues its
		/// longer delay only when this is a multiple of 4.
		/// </summary>
		protected int currentPaylineSound;
		/// <summary>
		/// Step of the shrinking delay between lines, from 0 to 8; each step takes 30 ms off a 300
		/// ms delay, so the gap runs from 300 ms down to 60 ms. Reset every spin.
		/// </summary>
		protected int currentPaylineSet;
		
		/// <summary>
		/// Per stacked reel (0 or 1) and per row, with index 0 unused so rows count from 1: whether
		/// the position is covered by a replicated wild. Rebuilt before any sub-reel lands and
		/// cleared every spin.
		/// </summary>
		protected bool[][] bIsLocationAReplicatedWild = new bool[2][];
		/// <summary>
		/// Per stacked reel and row: whether a wild sat there when free spins were triggered by
		/// that row pair. Unlike the replicated flags it persists across free spins and is cleared
		/// only when the last free spin ends without a retrigger.
		/// </summary>
		protected bool[][] bIsLocationALockedWild = new bool[2][];
		
		/// <summary>
		/// Overlay sprites for sub-reel symbols locked during free spins, indexed by reel 0 or 1
		/// and row; null where nothing is locked. Drawn by RenderSymbolOverlayLayer.
		/// </summary>
		protected PhantomSprite[][] pSprites_FSLockedSymbols = new PhantomSprite[2][];
		/// <summary>
		/// Clones of the locked symbols, whose indices SetLockedSymbolTypes writes back into set 1.
		/// </summary>
		protected HydraSymbol[][] pSymbols_FSLocked = new HydraSymbol[2][];
		/// <summary>
		/// True where a sub-reel position is locked for the current free spins; the landing
		/// handlers use it to shorten waits and to skip replicated-wild effects on that row.
		/// </summary>
		protected bool[][] bIsLockedSubSymbol = new bool[2][];
		
		/// <summary>
		/// Shared wait timer for bonus steps: Init methods queue a short dummy action and Update
		/// methods wait for ActionsComplete. It is advanced only in RenderGameOverlay.
		/// </summary>
		protected PhantomSprite pSprite_DummyTimer = new PhantomSprite();
		/// <summary>
		/// Paces the payline sequence: each queued dummy action is the gap before the next line is
		/// shown. Advanced in UpdateHeatMeterState.
		/// </summary>
		protected PhantomSprite pSprite_PaylineTimer = new PhantomSprite();
		
		/// <summary>
		/// Most recent delegate built by GetHandlerFunctionForReelSet; a set ID other than 0 or 1
		/// leaves the previous value, which is then returned again.
		/// </summary>
		public HydraReelSet.DelegateHandleReelLandedEvent handler;
		/// <summary>
		/// Most recent delegate built by GetHandlerFunctionForStackedReel; a reel ID other than 0
		/// or 1 leaves the previous value, which is then returned again.
		/// </summary>
		public HydraSlotReel.DelegateHandleReelLandedEvent handlerForStackedReel;
		
		public float fNWTransInDuration = 450f; 
		public float fNETransInDuration = 450f; 
		public float fSWTransInDuration = 500f; 
		public float fSETransInDuration = 500f; 
		public float fBottomTransInDuration = 500f; 
		
		public float fBottomInWaitTime; 
		public float fNEInWaitTime = 75f; 
		public float fSWInWaitTime = 100f; 
		public float fSEInWaitTime = 100f; 
		public float fNWInWaitTime = 100f; 
		
		public int iTestBonusType; 
		
		public float fRedBalOpenXScale = 1f; 
		public float fRedBalOpenYScale = 1f; 
		public float fRedBallOpensFPS = 8f; 
		
		protected OIPDoubleMoneyBurstSlotGame() : base()
		{
		}
		
		/// <summary>
		/// Sets the first reel's spin duration to 500 and clears the trigger flags before assets
		/// load.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			this.SetFirstReelSpinDuration(500f);
			this.iBonusTriggerStyle = 0;
		}
		
		/// <summary>
		/// Allocates the 2x5 locked-symbol tables and sizes the wild flag arrays from set 0, so
		/// reel set 0 must already be in pListReelSets. Each wild array gets the visible row count
		/// plus one entries so rows can be indexed from 1; four rows give length 5.
		/// </summary>
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			this.bAllowLineChanging = false;
			this.currentWinningLinesFound = new PhantomArrayList<WinningLineInfo>();
			for (int i = 0; i < 2; i++)
			{
				this.bIsLockedSubSymbol[i] = new bool[5];
				this.pSymbols_FSLocked[i] = new HydraSymbol[5];
				this.pSprites_FSLockedSymbols[i] = new PhantomSprite[5];
				for (int j = 0; j < 5; j++)
				{
					this.bIsLockedSubSymbol[i][j] = false;
					this.pSymbols_FSLocked[i][j] = null;
					this.pSprites_FSLockedSymbols[i][j] = null;
				}
			}
			this.bIsLocationAReplicatedWild[0] = new bool[this.pListReelSets[0].GetNumberOfVisibleRowsForReel(0) + 1];
			this.bIsLocationAReplicatedWild[1] = new bool[this.pListReelSets[0].GetNumberOfVisibleRowsForReel(1) + 1];
			this.bIsLocationALockedWild[0] = new bool[this.pListReelSets[0].GetNumberOfVisibleRowsForReel(0) + 1];
			this.bIsLocationALockedWild[1] = new bool[this.pListReelSets[0].GetNumberOfVisibleRowsForReel(1) + 1];
			this.ResetReplicatedWildPresenceArrays();
			this.ResetLockedReplicatedWildPresenceArrays();
		}
		
		/// <summary>
		/// The menu button opens the paychart and plays the help sample; other controls are ignored
		/// here.
		/// </summary>
		protected void HandleInputEvent(ButtonEvent e)
		{
			if (e.controlName == "MenuButton")
			{
				this.FireAction(SlotActions.SHOW_PAYCHART);
				this.assetMap_HydraBase.pSample_help.Play();
			}
		}
		
		/// <summary>
		/// Builds one five-reel set: reels 0 and 1 are stacked four-row reels from GetStackedReel,
		/// and reels 2 to 4 are ordinary reels clipped with row 1's rect. Set 1 starts inactive and
		/// hidden; any other ID starts active. The set is appended to pListReelSets, and the rest
		/// of the class reads pListReelSets by set ID, so the append order must match the IDs 0
		/// then 1.
		/// </summary>
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			HydraStackedReelsReelSet reelSet = new HydraStackedReelsReelSet(true);
			reelSet.SetNumberOfReels(5);
			// Landed events from this set go to the main-set or free-set handler, chosen by ID.
			reelSet.AttachHandleReelLandedEventDelegate(this.GetHandlerFunctionForReelSet(iSetID));
			reelSet.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(this.GetMultiplierForPayout));
			reelSet.SetReelSetID(iSetID);
			reelSet.AttachPaylineShapes(paylines);
			reelSet.AttachPaylineColors(paylineColors);
			reelSet.SetBetPerLine(betPerLine);
			reelSet.SetPaylinesBetCount(this.m_iPaylinesBetCount);
			// Reels are added in index order, the two stacked reels first and then the three
			// ordinary reels.
			for (int i = 0; i < 2; i++)
			{
				HydraStackedSlotReel reel = this.GetStackedReel(iSetID, i, symbols, reelProbs);
				reelSet.Add(reel);
				reelSet.SetReelIsStacked(i);
			}
			for (int j = 2; j < 5; j++)
			{
				HydraSlotReel reel2 = new HydraSlotReel(j, symbols, reelProbs[j], 6, this.GetClipRectForReelOnSet(iSetID, j, 1), true);
				reelSet.Add(reel2);
			}
			HydraPaylineRendererHD renderer = new HydraPaylineRendererHD(this.assetMap_HydraBase.paylineDrawable, this.assetMap_HydraBase.payboxDrawable);
			renderer.SetPaylineThickness(9f);
			renderer.SetHighlighterThickness(9f);
			reelSet.AttachPaylineRenderer(renderer);
            // Set 1 starts switched off; CalibrateFreeSpins turns it on and set 0 off.
            if (iSetID == 1)
            {
                reelSet.SetIsActive(false);
                reelSet.SetIsVisible(false);
                reelSet.SetDoBroadcastLineInfo(false);
                reelSet.SetEncouragementMessage("Bonus Reels in Play!");
            }
            else
            {
                reelSet.SetIsActive(true);
                reelSet.SetIsVisible(true);
                reelSet.SetDoBroadcastLineInfo(true);
                reelSet.SetEncouragementMessage(string.Empty);
            }

			reelSet.SetUsePaylineColorOnMessageText(false);
			reelSet.Init();
			// With meters turned off, the set's message text is disabled after Init.
			if (!OIPDoubleMoneyBurstSlotGame.CONFIG_bDisplayMeters)
			{
				reelSet.DisableMessageText();
			}
			this.pListReelSets.Add(reelSet);
		}
		
		/// <summary>
		/// Builds a stacked reel from four one-row sub-reels numbered 0 to 3 and clipped to rows 1
		/// to 4 (NE, SE, SW, NW), so sub-reel n shows row n + 1; the landing handlers rely on that
		/// mapping. All four share this reel's probabilities and report landings to the handler for
		/// this reel ID.
		/// </summary>
		protected virtual HydraStackedSlotReel GetStackedReel(int iSetID, int iReelID, HydraSymbol[] symbols, int[][] reelProbs)
		{
			PhantomRect NETopReelRect = this.GetClipRectForReelOnSet(iSetID, iReelID, 1);
			PhantomRect SETopReelRect = this.GetClipRectForReelOnSet(iSetID, iReelID, 2);
			PhantomRect SWTopReelRect = this.GetClipRectForReelOnSet(iSetID, iReelID, 3);
			PhantomRect NWTopReelRect = this.GetClipRectForReelOnSet(iSetID, iReelID, 4);
			HydraSlotReel NESubReel = new HydraSlotReel(0, symbols, reelProbs[iReelID], 1, NETopReelRect, true);
			HydraSlotReel SESubReel = new HydraSlotReel(1, symbols, reelProbs[iReelID], 1, SETopReelRect, true);
			HydraSlotReel SWSubReel = new HydraSlotReel(2, symbols, reelProbs[iReelID], 1, SWTopReelRect, true);
			HydraSlotReel NWSubReel = new HydraSlotReel(3, symbols, reelProbs[iReelID], 1, NWTopReelRect, true);
			NESubReel.AttachHandleReelLandedEventDelegate(this.GetHandlerFunctionForStackedReel(iReelID));
			SESubReel.AttachHandleReelLandedEventDelegate(this.GetHandlerFunctionForStackedReel(iReelID));
			SWSubReel.AttachHandleReelLandedEventDelegate(this.GetHandlerFunctionForStackedReel(iReelID));
			NWSubReel.AttachHandleReelLandedEventDelegate(this.GetHandlerFunctionForStackedReel(iReelID));
			// The outer clip rect runs from the top of the row 1 rect to the bottom of the row 4
			// rect and uses row 1's x and width; row 1 at y 100 and row 4 at y 400 with height 100
			// give a height of 400 - 100 + 100 = 400.
			float clipRectX = NETopReelRect.x;
			float clipRectY = NETopReelRect.y;
			float clipRectWidth = NETopReelRect.w;
			float clipRectHeight = NWTopReelRect.y - NETopReelRect.y + NWTopReelRect.h;
			PhantomRect stackedReelClipRect = new PhantomRect(clipRectX, clipRectY, clipRectWidth, clipRectHeight);
			HydraStackedSlotReel stackedReel = new HydraStackedSlotReel(iReelID, symbols, reelProbs[iReelID], 4, stackedReelClipRect);
			stackedReel.SetNumberOfStackedReels(4);
			stackedReel.AttachSlotReel(0, NESubReel);
			stackedReel.AttachSlotReel(1, SESubReel);
			stackedReel.AttachSlotReel(2, SWSubReel);
			stackedReel.AttachSlotReel(3, NWSubReel);
			stackedReel.SetMappingForAttachedReels();
			return stackedReel;
		}
		
		/// <summary>
		/// Returns an all-default rect here; overrides supply the layout for each set, reel and
		/// row, and row 1 is also the rect for reels 2 to 4.
		/// </summary>
		protected virtual PhantomRect GetClipRectForReelOnSet(int reelSetID, int reelID, int rowID)
		{
			return default(PhantomRect);
		}
		
		/// <summary>
		/// Reel 0's sub-reels report to HandleReelLandedEventForFirstReel and reel 1's report to
		/// HandleReelLandedEventForSecondReel.
		/// </summary>
		public HydraSlotReel.DelegateHandleReelLandedEvent GetHandlerFunctionForStackedReel(int iReelID)
		{
			switch (iReelID)
			{
			case 0:
				this.handlerForStackedReel = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventForFirstReel);
				break;
			case 1:
				this.handlerForStackedReel = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventForSecondReel);
				break;
			}
			return this.handlerForStackedReel;
		}
		
		/// <summary>
		/// Both set handlers forward to HandleReelLandedEvent here, but each is a separate virtual
		/// method and can be overridden on its own.
		/// </summary>
		public HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet(int reelSetID)
		{
			switch (reelSetID)
			{
			case 0:
				this.handler = new HydraReelSet.DelegateHandleReelLandedEvent(this.HandleReelLandedEventForMainSet);
				break;
			case 1:
				this.handler = new HydraReelSet.DelegateHandleReelLandedEvent(this.HandleReelLandedEventForFreeSet);
				break;
			}
			return this.handler;
		}
		
		/// <summary>
		/// When a reel-0 sub-reel lands, the same sub-reel of reel 1 is stopped after 250 ms, or
		/// after 10 ms when this row is locked; sub-reel 2 (row 3) landing stops reel 1's sub-reel
		/// 2. If the companion row is flagged as a replicated wild, this row is the wild's source,
		/// so the effect plays with this row as source unless it is locked.
		/// </summary>
		public virtual void HandleReelLandedEventForFirstReel(int iSubReelId)
		{
			int rowID = iSubReelId + 1;
			int oppositeRowID = this.GetCompanionRowForWildReplication(rowID);
			float waitTime = (!this.bIsLockedSubSymbol[0][rowID]) ? 250f : 10f;
			if (this.bIsLocationAReplicatedWild[0][oppositeRowID] && !this.bIsLockedSubSymbol[0][rowID])
			{
				this.ActivateReplicatingWildGraphicsAndSfx(0, rowID);
			}
			(this.pListReelSets[this.GetAppropriateReelSet()] as HydraStackedReelsReelSet).StopStackedReel(1, iSubReelId, waitTime);
		}
		
		/// <summary>
		/// Handles reel-1 sub-reel landings: plays the replication effect as for reel 0, then
		/// decides anticipation and when reel 2 starts stopping. When sub-reel 0 or 2 lands in base
		/// spins, the row pair 1-2 or 3-4 is counted; a result above 2 means at least three of the
		/// pair's four positions match, so the next sub-reel, which completes the pair, gets its
		/// stop request with the longer anticipation duration (2500 ms by default).
		/// </summary>
		public virtual void HandleReelLandedEventForSecondReel(int iSubReelId)
		{
			int rowID = iSubReelId + 1;
			int oppositeRowID = this.GetCompanionRowForWildReplication(rowID);
			if (this.bIsLocationAReplicatedWild[1][oppositeRowID] && !this.bIsLockedSubSymbol[1][rowID])
			{
				this.ActivateReplicatingWildGraphicsAndSfx(1, rowID);
			}
			// During free spins a locked row skips the matching step; when it is sub-reel 0, reel
			// 2 is asked to stop after only 10 ms.
			if (this.IsDoingFreeSpins && this.bIsLockedSubSymbol[1][rowID])
			{
				if (iSubReelId == 0)
				{
					(this.pListReelSets[this.GetAppropriateReelSet()] as HydraStackedReelsReelSet).StopReel(2, 10f);
				}
				return;
			}
			int matchCount = 0;
			if (iSubReelId == 0)
			{
				matchCount = this.GetNumberOfIdenticalSymbolsOnFirstTwoReels(this.GetAppropriateReelSet(), 1, 2);
			}
			else if (iSubReelId == 2)
			{
				matchCount = this.GetNumberOfIdenticalSymbolsOnFirstTwoReels(this.GetAppropriateReelSet(), 3, 4);
			}
			if (matchCount > 2 && !this.IsDoingFreeSpins)
			{
				if (!this.IsDoingFreeSpins)
				{
					this.PlaySubreelAnticipationGraphics(1, iSubReelId + 1);
				}
				(this.pListReelSets[this.GetAppropriateReelSet()] as HydraStackedReelsReelSet).StopStackedReel(1, iSubReelId + 1, this.GetSmallReelAnticipationSpinDuration());
			}
			// Sub-reel 0 (row 1) landing asks reel 2 to stop after 250 ms, which starts the
			// ordinary reels' chain.
			if (iSubReelId == 0)
			{
				(this.pListReelSets[this.GetAppropriateReelSet()] as HydraStackedReelsReelSet).StopReel(2, 250f);
			}
			// Sub-reel anticipation graphics are reset once reel 1 reports that it is done
			// spinning.
			if (this.pListReelSets[this.GetAppropriateReelSet()].IsReelDoneSpinning(1))
			{
				this.ResetSubreelAnticipationGraphics();
			}
		}
		
		/// <summary>
		/// Plays only the anticipation sound here; overrides add the graphics.
		/// </summary>
		protected virtual void PlaySubreelAnticipationGraphics(int iReelID, int iSubReelID)
		{
			this.PlayAnticipationSound();
		}
		
		protected virtual void ResetSubreelAnticipationGraphics()
		{
		}
		
		protected virtual void ResetLargeReelAnticipationGraphics()
		{
		}
		
		protected virtual float GetSmallReelAnticipationSpinDuration()
		{
			return 2500f;
		}
		
		/// <summary>
		/// Handles a landing on any reel of a set: ends a running anticipation, asks the next reel
		/// to stop 250 ms later, and looks for bonus symbols only while three bonus reels can still
		/// be reached. The test counts this reel and those after it plus reels already holding a
		/// bonus: with 5 reels, reel 2 and none landed gives 5 - 2 + 0 = 3 &gt; 2, so it checks;
		/// reel 3 with none landed gives 2 and skips.
		/// </summary>
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);
			float waitTime = 250f;
			if (this.m_bDoingAnticipation)
			{
				this.StopReelAnticipation(iSetID, iReelID);
			}
			if (iReelID < this.iNumberOfReels - 1)
			{
				this.pListReelSets[iSetID].StopReel(iReelID + 1, waitTime);
			}
			if (this.iNumberOfReels - iReelID + this.iNumberOfBonusSymbolsLanded > 2)
			{
				this.HandlePossibilityOfBonusSymbolLanding(iSetID, iReelID);
			}
		}
		
		/// <summary>
		/// When true, bonus symbols count only on consecutive reels starting from reel 0; the
		/// landing check, both bonus counters and SetWinningLinesForBonus apply this rule.
		/// </summary>
		protected virtual bool GameDoesAdjacentBonusTriggers()
		{
			return false;
		}
		
		/// <summary>
		/// Defaults for the optional bonus steps: trans-in B (94) is added as a free-spins subtask,
		/// while click-to-continue 98, trans-in 93, trans-out 95, tally 97 and after-transition 100
		/// stay off unless overridden.
		/// </summary>
		protected virtual bool GameDoesClickToContinue()
		{
			return false;
		}
		
		protected virtual bool GameDoesTransInB()
		{
			return true;
		}
		
		protected virtual bool GameDoesRetriggerFreeSpins()
		{
			return false;
		}
		
		protected virtual bool GameDoesDoTransIn()
		{
			return false;
		}
		
		protected virtual bool GameDoesDoTransOut()
		{
			return false;
		}
		
		protected virtual bool GameDoesTallyScreenBonus()
		{
			return false;
		}
		
		protected virtual bool GameDoesAfterTransitionBonus()
		{
			return false;
		}
		
		/// <summary>
		/// Counts the reel once if it shows any bonus symbol. Once two or more reels have one, the
		/// next reel gets anticipation; with the adjacency rule on, only when every reel so far had
		/// one. Bonuses on reels 0 and 1 give a count of 2 at reel 1 and 1 + 1 == 2 passes, while
		/// bonuses on reels 0 and 2 give 2 at reel 2 and 3 != 2 fails.
		/// </summary>
		protected virtual void HandlePossibilityOfBonusSymbolLanding(int iSetID, int iReelID)
		{
			if (this.GetNumberOfBonusSymbolsOnReel(iSetID, iReelID) > 0)
			{
				this.PlayBonusLanding(iSetID, iReelID);
				this.iNumberOfBonusSymbolsLanded++;
			}
			if (this.iNumberOfBonusSymbolsLanded > 1)
			{
				if (!this.GameDoesAdjacentBonusTriggers() || iReelID + 1 == this.iNumberOfBonusSymbolsLanded)
				{
					this.DoReelAnticipation(iSetID, iReelID + 1);
				}
			}
		}
		
		protected virtual void HandleReelLandedEventForMainSet(int iSetID, int iReelID)
		{
			this.HandleReelLandedEvent(iSetID, iReelID);
		}
		
		protected virtual void HandleReelLandedEventForFreeSet(int iSetID, int iReelID)
		{
			this.HandleReelLandedEvent(iSetID, iReelID);
		}
		
		protected virtual void PlayBonusLanding(int iSetID, int iReelID)
		{
		}
		
		/// <summary>
		/// Scans visible rows 1 to N of one reel, with N taken from the set's visible row count,
		/// and counts the bonus symbols.
		/// </summary>
		protected virtual int GetNumberOfBonusSymbolsOnReel(int iSetID, int iReelID)
		{
			int numberOfBonusSymbolsFound = 0;
			for (int j = 1; j <= this.pListReelSets[iSetID].GetNumberOfVisibleRowsForReel(iReelID); j++)
			{
				HydraSymbol currentSymbol = this.pListReelSets[iSetID].GetHydraSymbolImage(iReelID, j);
				if (currentSymbol.IsBonusSymbol())
				{
					numberOfBonusSymbolsFound++;
				}
			}
			return numberOfBonusSymbolsFound;
		}
		
		protected virtual int GetTotalNumberOfBonusSymbolsOnReels(int iSetID)
		{
			int numberOfBonusSymbolsOnReelsFound = 0;
			for (int j = 0; j < this.iNumberOfReels; j++)
			{
				numberOfBonusSymbolsOnReelsFound += this.GetNumberOfBonusSymbolsOnReel(iSetID, j);
			}
			return numberOfBonusSymbolsOnReelsFound;
		}
		
		/// <summary>
		/// Applies the through-reel count to all iNumberOfReels reels.
		/// </summary>
		protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(int iSetID)
		{
			int numbOfBonusSymbolsOnReelsThatCanTriggerFreeSpins = 0;
			numbOfBonusSymbolsOnReelsThatCanTriggerFreeSpins = this.GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iSetID, this.iNumberOfReels);
			return numbOfBonusSymbolsOnReelsThatCanTriggerFreeSpins;
		}
		
		/// <summary>
		/// Sums bonus symbols on reels 0 to iCurReelID - 1. With the adjacency rule on, it stops
		/// after the first reel where the running total differs from the number of reels scanned,
		/// keeping that reel's count: one bonus on each of reels 0 and 1 and none on reel 2 gives
		/// 2, and two bonuses on reel 0 stop the loop at once with 2.
		/// </summary>
		protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(int iSetID, int iCurReelID)
		{
			int numbOfBonusSymbolsOnReelsThatCanTriggerFreeSpins = 0;
			for (int j = 0; j < iCurReelID; j++)
			{
				numbOfBonusSymbolsOnReelsThatCanTriggerFreeSpins += this.GetNumberOfBonusSymbolsOnReel(iSetID, j);
				if (this.GameDoesAdjacentBonusTriggers() && j + 1 != numbOfBonusSymbolsOnReelsThatCanTriggerFreeSpins)
				{
					break;
				}
			}
			return numbOfBonusSymbolsOnReelsThatCanTriggerFreeSpins;
		}
		
		protected virtual float GetAnticipationXScale()
		{
			return 0f;
		}
		
		protected virtual float GetAnticipationYScale()
		{
			return 1f;
		}
		
		/// <summary>
		/// Starts anticipation on iReelID unless insta spins or skill stop are active or iReelID is
		/// past the last reel. It sets m_bDoingAnticipation, which makes the next landing call
		/// StopReelAnticipation and makes PostSpinCleanup call StopAllAnticipations, then asks that
		/// reel to stop after GetAnticipationStopDelay (1500 ms by default).
		/// </summary>
		protected virtual void DoReelAnticipation(int iSetID, int iReelID)
		{
			if (this.bInstaSpinsEnabled || this.m_bDoingSkillStop || 
			    iReelID > this.iNumberOfReels - 1)
			{
				return;
			}
			this.m_bDoingAnticipation = true;
			this.PlayLargeReelAnticipationGraphics();
			this.pListReelSets[iSetID].StopReel(iReelID, this.GetAnticipationStopDelay());
			this.PlayAnticipationSound();
		}
		
		protected virtual void PlayLargeReelAnticipationGraphics()
		{
		}
		
		protected virtual float GetAnticipationStopDelay()
		{
			return 1500f;
		}
		
		/// <summary>
		/// Ends the large-reel effect and its sound; m_bDoingAnticipation stays set until
		/// PostSpinCleanup.
		/// </summary>
		protected virtual void StopReelAnticipation(int iSetID, int iReelID)
		{
			this.ResetLargeReelAnticipationGraphics();
			this.StopAnticipationSound();
		}
		
		protected virtual void RenderPreAnticipationLayer()
		{
		}
		
		protected virtual void RenderAnticipationLayer()
		{
		}
		
		/// <summary>
		/// Every locked sprite is updated each frame but drawn only during free spins where its
		/// position is still locked; the anticipation layers are drawn afterwards, on top of the
		/// sprites.
		/// </summary>
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			for (int i = 0; i < 2; i++)
			{
				for (int j = 0; j < 5; j++)
				{
					if (this.pSprites_FSLockedSymbols[i][j] != null)
					{

						this.pSprites_FSLockedSymbols[i][j].Update();
						if (this.IsDoingFreeSpins && this.bIsLockedSubSymbol[i][j])
						{
							this.pSprites_FSLockedSymbols[i][j].Draw();
						}
					}
				}
			}
			this.RenderPreAnticipationLayer();
			this.RenderAnticipationLayer();
		}
		
		/// <summary>
		/// START_PAYOUTS starts the paced payline sequence through HandleStartPayouts.
		/// </summary>
		public override void AddSlotEventListeners()
		{
			base.AddSlotEventListeners();
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.START_PAYOUTS, new SlotEventDispatcher.EventHandler(this.HandleStartPayouts));
		}
		
		public override void RemoveSlotEventListeners()
		{
			base.RemoveSlotEventListeners();
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.START_PAYOUTS, new SlotEventDispatcher.EventHandler(this.HandleStartPayouts));
		}
		
		/// <summary>
		/// Skips the sequence under insta spins, where UpdatePaylineLayer also returns early; the
		/// base handler is not called.
		/// </summary>
		public override void HandleStartPayouts(SlotEvent e)
		{
			if (!this.bInstaSpinsEnabled)
			{
				this.SetupHeatMeter();
			}
		}
		
		/// <summary>
		/// The same mapping as GetAppropriateReelSet but not virtual: 1 in free spins, else 0.
		/// </summary>
		private int GetActiveReelSetId()
		{
			return (!this.IsDoingFreeSpins) ? 0 : 1;
		}
		
		public override void PreSpinCleanUp()
		{
			base.PreSpinCleanUp();
		}
		
		/// <summary>
		/// Returns null here, so PlayAnticipationSound and StopAnticipationSound do nothing until
		/// this is overridden.
		/// </summary>
		protected virtual PhantomSample GetAnticipationSound()
		{
			return null;
		}
		
		protected virtual void PlayAnticipationSound()
		{
			if (this.GetAnticipationSound() != null)
			{
				this.GetAnticipationSound().Play();
			}
		}
		
		protected virtual void StopAnticipationSound()
		{
			if (this.GetAnticipationSound() != null)
			{
				this.GetAnticipationSound().Stop();
			}
		}
		
		protected virtual void StopAllAnticipations()
		{
			this.StopAllAnticipationSounds();
		}
		
		protected virtual void StopAllAnticipationSounds()
		{
		}
		
		/// <summary>
		/// Per-spin reset. In free spins the locked sprites are made fully visible again, because
		/// SetLockedSymbolTypes fades those covered by a replicated wild; in base spins the stored
		/// trigger award is cleared. Replicated-wild flags, the bonus reel count, the delay step,
		/// the retrigger flag, the trigger bits and the paced lines are cleared every spin, but the
		/// locked-wild flags are not.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			if (this.IsDoingFreeSpins)
			{
				this.TurnOnLockedReelsSprites();
			}
			else
			{
				this.lStoredBonusTriggerValue = 0L;
			}
			this.ResetReplicatedWildPresenceArrays();
			this.iNumberOfBonusSymbolsLanded = 0;
			this.currentPaylineSet = 0;
			this.bHasRetriggered = false;
			this.iBonusTriggerStyle = 0;
			this.currentWinningLinesFound.Clear();
		}
		
		/// <summary>
		/// Replicated wilds and small-reel triggers are worked out right after the reels start and
		/// before any sub-reel lands, because the landing handlers read the replicated flags. Insta
		/// spins do this in InstaSpinReels instead.
		/// </summary>
		public override void SetAllReelsToSpin()
		{
			base.SetAllReelsToSpin();
			if (!this.bInstaSpinsEnabled)
			{
				this.DoReplicatingWildsAndSetBonusTriggerTypeForSmallReels();
			}
		}
		
		/// <summary>
		/// Insta spin: optionally broadcasts the spin start (marked free when in free spins or not
		/// paid), spins, sets up replicated wilds and triggers, then calls each active set's
		/// HandleReelLandedEvent for every reel in one pass before SetupPostSpinVariables.
		/// </summary>
		public override void InstaSpinReels(bool bBroadcastSpinStarted)
		{
			if (bBroadcastSpinStarted)
			{
				SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(this.m_iPaylinesBetCount, this.m_iNumberOfPaylines, this.m_iBetPerLine, this.m_iMaxBetPerLine, this.GetTotalBetAmount(true), this.GetMaxTotalBetAmount(true), this.IsDoingFreeSpins || !this.PaidForSpin(), this.GetTotalFeatureBet(), this.m_iLinesPerBet));
			}
			this.SpinActiveReels();
			this.DoReplicatingWildsAndSetBonusTriggerTypeForSmallReels();
			for (int j = 0; j < this.pListReelSets.Size(); j++)
			{
				if (this.pListReelSets[j].GetIsActive())
				{
					for (int i = 0; i < this.pListReelSets[j].GetNumberOfReels(); i++)
					{
						this.pListReelSets[j].HandleReelLandedEvent(i);
					}
				}
			}
			this.SetupPostSpinVariables();
		}
		
		/// <summary>
		/// Replication runs before trigger detection because the match count treats replicated-wild
		/// positions as wild. Small-reel triggers are set only in base spins and read set 0.
		/// </summary>
		private void DoReplicatingWildsAndSetBonusTriggerTypeForSmallReels()
		{
			if (this.DoesGameHaveReplicatingWilds())
			{
				this.CheckAndPrepareForWildReplicationOnReel(0);
				this.CheckAndPrepareForWildReplicationOnReel(1);
			}
			if (!this.IsDoingFreeSpins)
			{
				this.SetSmallReelBonusTriggeredTypes();
			}
		}
		
		/// <summary>
		/// Clears any anticipation still running when the spin ends.
		/// </summary>
		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();
			if (this.m_bDoingAnticipation)
			{
				this.StopAllAnticipations();
				this.m_bDoingAnticipation = false;
			}
		}
		
		protected virtual int GetAppropriateReelSet()
		{
			if (this.IsDoingFreeSpins)
			{
				return 1;
			}
			return 0;
		}
		
		/// <summary>
		/// Builds one SPECIFIC_SYMBOLS line holding every position behind the trigger: the four top
		/// positions (reels 0-1, rows 1-2) and/or the four bottom positions (rows 3-4) in base
		/// spins, plus bonus symbols on reels 2 and up. The line's winning symbol is the last one
		/// added. The line is stored on pBonusInfo.line and added to the set's winning lines only
		/// when the bonus shows payline info.
		/// </summary>
		protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			PhantomArrayList<HydraSymbol> winningSymbolsFound = new PhantomArrayList<HydraSymbol>();
			HydraSymbol currentWinningSymbol = null;
			int iSetID = iSetIDToQuery;
			int reelID;
			int iRowID;
			int iNumberOfBonusSymbolsReplicating;
			WinningLineInfo line = new WinningLineInfo();
			line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			if (this.DidTopSubreelsTriggerFreeSpinBonus() && !this.IsDoingFreeSpins)
			{
				for (reelID = 0; reelID < 2; reelID++)
				{
					for (iRowID = 1; iRowID < 3; iRowID++)
					{
						currentWinningSymbol = this.pListReelSets[iSetID].GetHydraSymbolImage(reelID, iRowID);
						line.AddSymbolOfInterest(reelID, iRowID);
						line.SetWinningHydraSymbol(currentWinningSymbol);
						winningSymbolsFound.Add(currentWinningSymbol);
					}
				}
			}
			if (this.DidBottomSubreelsTriggerFreeSpinBonus() && !this.IsDoingFreeSpins)
			{
				for (reelID = 0; reelID < 2; reelID++)
				{
					for (iRowID = 3; iRowID < 5; iRowID++)
					{
						currentWinningSymbol = this.pListReelSets[iSetID].GetHydraSymbolImage(reelID, iRowID);
						line.AddSymbolOfInterest(reelID, iRowID);
						line.SetWinningHydraSymbol(currentWinningSymbol);
						winningSymbolsFound.Add(currentWinningSymbol);
					}
				}
			}
			if (this.DidBonusSymbolsTriggerFreeSpinBonus())
			{
				// With the adjacency rule on, bonus symbols on reel r count only if reels 0 to r -
				// 1 hold exactly r of them; reel 2 needs a total of 2 on reels 0 and 1.
				for (reelID = 2; reelID < this.pListReelSets[iSetID].GetNumberOfReels(); reelID++)
				{
					iNumberOfBonusSymbolsReplicating = this.GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iSetID, reelID);
					for (iRowID = 1; iRowID < this.pListReelSets[iSetID].GetNumberOfVisibleRowsForReel(reelID) + 1; iRowID++)
					{
						currentWinningSymbol = this.pListReelSets[iSetID].GetHydraSymbolImage(reelID, iRowID);
						if (currentWinningSymbol.IsBonusSymbol())
						{
							if (!this.GameDoesAdjacentBonusTriggers() || iNumberOfBonusSymbolsReplicating == reelID)
							{
								line.AddSymbolOfInterest(reelID, iRowID);
								line.SetWinningHydraSymbol(currentWinningSymbol);
								winningSymbolsFound.Add(currentWinningSymbol);
							}
						}
					}
				}
			}
			line.winningSymbolCount = winningSymbolsFound.Size();
			line.SetSymbolsInPayline(winningSymbolsFound);
			line.payboxColor = new PhantomColor(0.99215686f, 0.54901963f, 0f, 1f);
			if (pBonusInfo.bNeedsToShowPaylineInfo)
			{
				this.pListReelSets[iSetID].AddWinningLine(line);
			}
			pBonusInfo.line = line;
		}
		
		/// <summary>
		/// In free spins, locked positions get their locked symbols back after the base call.
		/// </summary>
		public override void ClearOverlaysAndSetSymbolTypes()
		{
			base.ClearOverlaysAndSetSymbolTypes();
			if (this.IsDoingFreeSpins)
			{
				this.SetLockedSymbolTypes();
			}
		}
		
		/// <summary>
		/// Queues pre-payout bonuses. Bit 4 is set before AddFreeSpinsBonusToQueue so the math
		/// model sees it when choosing the spin count. In base spins this queues optional trans-in
		/// 93, then free spins 92, then bonus 91, and 91 is queued whether or not anything
		/// triggered. When the last free spin ends without a retrigger, the locked-wild flags are
		/// cleared.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
			if (this.DidTriggerFreeSpinBonus())
			{
				if (this.DidBonusSymbolsTriggerFreeSpinBonus())
				{
					this.TurnOnBonusSymbolsTriggeredFreeSpinBonus();
				}
				if (!this.IsDoingFreeSpins)
				{
					if (this.GameDoesDoTransIn())
					{
						this.AddTransInBonusToQueue(theQueue);
					}
					this.AddFreeSpinsBonusToQueue(theQueue);
				}
			}
			if (!this.IsDoingFreeSpins)
			{
				BonusInformation line = new BonusInformation();
				line.bHideHUDItems = false;
				line.bNeedsToShowPaylineInfo = false;
				line.bNeedToShowTriggeredText = false;
				line.eTaskType = BonusRoundTasks.BONUS;
				line.iUniqueID = 91;
				line.fTimeToShowTriggered = 0f;
				line.fTimeToTransitionOutOf = 0f;
				line.m_bUsePayoutTaskQueue = false;
				this.AddBonusToQueue(line, theQueue);
			}
			if (this.IsDoingFreeSpins && this.m_iNumberOfFreeSpins == 0 && !this.bHasRetriggered)
			{
				this.ResetLockedReplicatedWildPresenceArrays();
			}
		}
		
		/// <summary>
		/// At the last free spin without a retrigger, queues tally 97, trans-out 95 and
		/// after-transition 100 in that order, each only when its hook is on.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			if (this.IsDoingFreeSpins && this.m_iNumberOfFreeSpins == 0 && this.GameDoesTallyScreenBonus() && !this.bHasRetriggered)
			{
				this.AddTallyBonusToQueue(theQueue);
			}
			if (this.GameDoesDoTransOut() && this.IsDoingFreeSpins && !this.bHasRetriggered && this.m_iNumberOfFreeSpins == 0)
			{
				this.AddTransOutBonusToQueue(theQueue);
			}
			if (this.GameDoesAfterTransitionBonus() && this.IsDoingFreeSpins && !this.bHasRetriggered && this.m_iNumberOfFreeSpins == 0)
			{
				this.AddAfterTransitionBonusToQueue(theQueue);
			}
		}
		
		/// <summary>
		/// Triggered-phase time in ms: 0 for free spins 92, 1000 for trans-in B 94 and 3000 for the
		/// rest; insta spins cut 94 and the rest to 5.
		/// </summary>
		protected virtual float GetTimeToShowTriggeredForBonus(int iBonusID)
		{
			if (iBonusID == 92)
			{
				return 0f;
			}
			if (iBonusID == 94)
			{
				return (!this.bInstaSpinsEnabled) ? 1000f : 5f;
			}
			return (!this.bInstaSpinsEnabled) ? 3000f : 5f;
		}
		
		/// <summary>
		/// Transition-out time: 0 for trans-out 95 and 3000 for every other ID.
		/// </summary>
		protected virtual float GetTimeToTransitionOutOfForBonus(int iBonusID)
		{
			if (iBonusID == 95)
			{
				return 0f;
			}
			return 3000f;
		}
		
		/// <summary>
		/// Duration in ms: 1000 / frame rate per frame times the end frame; 8 fps with end frame 16
		/// gives 125 * 16 = 2000 ms.
		/// </summary>
		protected virtual float GetAnimDurationFromAnimTileMap(AnimatingTileMap pAnim)
		{
			float frameRate = pAnim.GetFrameRate();
			float totalFrames = pAnim.GetEndFrame();
			return 1000f / frameRate * totalFrames;
		}
		
		/// <summary>
		/// Initial count from the math model keyed on the trigger bits; the set ID is not used
		/// here.
		/// </summary>
		protected virtual int GetNumberOfFreeSpinsAwarded(int iSetID)
		{
			return this.mathModel.GetNumberOfInitialFreeSpins(this.iBonusTriggerStyle);
		}
		
		/// <summary>
		/// Retrigger count from the math model with key 0.
		/// </summary>
		protected virtual int GetNumberOfRetriggerSpinsAwarded()
		{
			return this.mathModel.GetNumberOfRetriggerFreeSpins(0);
		}
		
		/// <summary>
		/// Trans-in 93 shows the trigger line and its text, so its line is built by
		/// SetWinningLinesForBonus as well.
		/// </summary>
		protected virtual void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation transInLine = new BonusInformation();
			transInLine.bHideHUDItems = false;
			transInLine.bNeedsToShowPaylineInfo = true;
			transInLine.bNeedToShowTriggeredText = true;
			transInLine.eTaskType = BonusRoundTasks.BONUS;
			transInLine.iUniqueID = 93;
			transInLine.fTimeToShowTriggered = this.GetTimeToShowTriggeredForBonus(transInLine.iUniqueID);
			transInLine.fTimeToTransitionOutOf = this.GetTimeToTransitionOutOfForBonus(transInLine.iUniqueID);
			transInLine.m_bUsePayoutTaskQueue = false;
			transInLine.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			this.SetWinningLinesForBonus(transInLine, this.GetAppropriateReelSet());
			this.AddBonusToQueue(transInLine, theQueue);
		}
		
		/// <summary>
		/// Free spins 92 runs its own task queue. Before it is queued, wilds on the triggering row
		/// pairs are recorded as locked wilds from set 0, since free spins have not begun, so they
		/// keep replicating during free spins. Trans-in B 94 and click-to-continue 98 are added to
		/// this bonus's task queue, not to theQueue, so they run as part of bonus 92.
		/// </summary>
		protected virtual void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation freeSpins = new BonusInformation();
			freeSpins.bHideHUDItems = false;
			freeSpins.bNeedsToShowPaylineInfo = true;
			freeSpins.bNeedToShowTriggeredText = true;
			freeSpins.eTaskType = BonusRoundTasks.FREE_SPINS;
			freeSpins.iUniqueID = 92;
			freeSpins.fTimeToShowTriggered = this.GetTimeToShowTriggeredForBonus(freeSpins.iUniqueID);
			freeSpins.fTimeToTransitionOutOf = this.GetTimeToTransitionOutOfForBonus(freeSpins.iUniqueID);
			freeSpins.m_bUsePayoutTaskQueue = true;
			freeSpins.iFreeSpinCount = this.GetNumberOfFreeSpinsAwarded(this.GetAppropriateReelSet());
			freeSpins.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			if (this.DidTopSubreelsTriggerFreeSpinBonus())
			{
				this.CheckForAndSetLockedWilds(1, 2);
			}
			if (this.DidBottomSubreelsTriggerFreeSpinBonus())
			{
				this.CheckForAndSetLockedWilds(3, 4);
			}
			if (this.GameDoesTransInB())
			{
				BonusInformation transInBLine = new BonusInformation();
				transInBLine.bHideHUDItems = false;
				transInBLine.bNeedsToShowPaylineInfo = false;
				transInBLine.bNeedToShowTriggeredText = false;
				transInBLine.eTaskType = BonusRoundTasks.BONUS;
				transInBLine.iUniqueID = 94;
				transInBLine.fTimeToShowTriggered = this.GetTimeToShowTriggeredForBonus(transInBLine.iUniqueID);
				transInBLine.fTimeToTransitionOutOf = this.GetTimeToTransitionOutOfForBonus(transInBLine.iUniqueID);
				transInBLine.m_bUsePayoutTaskQueue = false;
				transInBLine.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
				freeSpins.m_TaskQueue.Add(transInBLine);
			}
			if (this.GameDoesClickToContinue())
			{
				BonusInformation tCBLine = new BonusInformation();
				tCBLine.bHideHUDItems = false;
				tCBLine.bNeedsToShowPaylineInfo = false;
				tCBLine.bNeedToShowTriggeredText = false;
				tCBLine.eTaskType = BonusRoundTasks.BONUS;
				tCBLine.iUniqueID = 98;
				tCBLine.fTimeToShowTriggered = this.GetTimeToShowTriggeredForBonus(tCBLine.iUniqueID);
				tCBLine.fTimeToTransitionOutOf = this.GetTimeToTransitionOutOfForBonus(tCBLine.iUniqueID);
				tCBLine.m_bUsePayoutTaskQueue = false;
				tCBLine.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
				freeSpins.m_TaskQueue.Add(tCBLine);
			}
			this.SetWinningLinesForBonus(freeSpins, this.GetAppropriateReelSet());
			this.AddBonusToQueue(freeSpins, theQueue);
		}
		
		/// <summary>
		/// Retrigger 96 has no transition-out time; its start adds the retrigger spins through
		/// InitFSRetrigger.
		/// </summary>
		protected virtual void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation retriggerLine = new BonusInformation();
			retriggerLine.bHideHUDItems = false;
			retriggerLine.bNeedsToShowPaylineInfo = true;
			retriggerLine.bNeedToShowTriggeredText = true;
			retriggerLine.eTaskType = BonusRoundTasks.BONUS;
			retriggerLine.iUniqueID = 96;
			retriggerLine.fTimeToShowTriggered = this.GetTimeToShowTriggeredForBonus(retriggerLine.iUniqueID);
			retriggerLine.fTimeToTransitionOutOf = 0f;
			retriggerLine.m_bUsePayoutTaskQueue = false;
			retriggerLine.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			this.SetWinningLinesForBonus(retriggerLine, this.GetAppropriateReelSet());
			this.AddBonusToQueue(retriggerLine, theQueue);
		}
		
		/// <summary>
		/// Five-of-a-kind 99 shows no payline or text, and its Init is empty here.
		/// </summary>
		protected virtual void AddFiveOfAKindBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation fiveOfAKind = new BonusInformation();
			fiveOfAKind.bHideHUDItems = false;
			fiveOfAKind.bNeedsToShowPaylineInfo = false;
			fiveOfAKind.bNeedToShowTriggeredText = false;
			fiveOfAKind.eTaskType = BonusRoundTasks.BONUS;
			fiveOfAKind.iUniqueID = 99;
			fiveOfAKind.fTimeToShowTriggered = this.GetTimeToShowTriggeredForBonus(fiveOfAKind.iUniqueID);
			fiveOfAKind.fTimeToTransitionOutOf = this.GetTimeToTransitionOutOfForBonus(fiveOfAKind.iUniqueID);
			fiveOfAKind.m_bUsePayoutTaskQueue = false;
			fiveOfAKind.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			this.AddBonusToQueue(fiveOfAKind, theQueue);
		}
		
		/// <summary>
		/// Tally 97 has zero show and transition times; its end restores the base reel set in
		/// UpdateFSTallyBonus.
		/// </summary>
		protected virtual void AddTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation tallyLine = new BonusInformation();
			tallyLine.bHideHUDItems = false;
			tallyLine.bNeedsToShowPaylineInfo = false;
			tallyLine.bNeedToShowTriggeredText = false;
			tallyLine.eTaskType = BonusRoundTasks.BONUS;
			tallyLine.iUniqueID = 97;
			tallyLine.fTimeToShowTriggered = 0f;
			tallyLine.fTimeToTransitionOutOf = 0f;
			tallyLine.m_bUsePayoutTaskQueue = false;
			tallyLine.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			this.AddBonusToQueue(tallyLine, theQueue);
		}
		
		protected virtual void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation transOutLine = new BonusInformation();
			transOutLine.bHideHUDItems = false;
			transOutLine.bNeedsToShowPaylineInfo = false;
			transOutLine.bNeedToShowTriggeredText = false;
			transOutLine.eTaskType = BonusRoundTasks.BONUS;
			transOutLine.iUniqueID = 95;
			transOutLine.fTimeToShowTriggered = this.GetTimeToShowTriggeredForBonus(transOutLine.iUniqueID);
			transOutLine.fTimeToTransitionOutOf = this.GetTimeToTransitionOutOfForBonus(transOutLine.iUniqueID);
			transOutLine.m_bUsePayoutTaskQueue = false;
			transOutLine.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			this.AddBonusToQueue(transOutLine, theQueue);
		}
		
		protected virtual void AddAfterTransitionBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation atLine = new BonusInformation();
			atLine.bHideHUDItems = false;
			atLine.bNeedsToShowPaylineInfo = false;
			atLine.bNeedToShowTriggeredText = false;
			atLine.eTaskType = BonusRoundTasks.BONUS;
			atLine.iUniqueID = 100;
			atLine.fTimeToShowTriggered = this.GetTimeToShowTriggeredForBonus(atLine.iUniqueID);
			atLine.fTimeToTransitionOutOf = this.GetTimeToTransitionOutOfForBonus(atLine.iUniqueID);
			atLine.m_bUsePayoutTaskQueue = false;
			atLine.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			this.AddBonusToQueue(atLine, theQueue);
		}
		
		/// <summary>
		/// For trans-in 93 the trigger award is sampled into lStoredBonusTriggerValue; 93 and 96
		/// play the sample from GetBonusTriggeredSample.
		/// </summary>
		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();
			if (this.GetCurrentBonusID() == 93)
			{
				this.GetBonusTriggeredSample(93).Play();
                this.lStoredBonusTriggerValue = this.GetTriggerAward();
			}
			else if (this.GetCurrentBonusID() == 96)
			{
				this.GetBonusTriggeredSample(96).Play();
			}
		}

        protected virtual PhantomSample GetBonusTriggeredSample(int iBonusTriggered)
        {
            return assetMap_HydraBase.pSAmple_ZBELL_03a2;
        }
		
		/// <summary>
		/// For 93 and 96 the trigger line is also drawn as a payline on the active set.
		/// </summary>
		protected override void SetTriggeredBonusSymbolsToAnimate(WinningLineInfo line)
		{
			base.SetTriggeredBonusSymbolsToAnimate(line);
			if (this.GetCurrentBonusID() == 93 || this.GetCurrentBonusID() == 96)
			{
				this.pListReelSets[this.GetAppropriateReelSet()].CreatePayline(line);
			}
		}
		
		/// <summary>
		/// Starts the current bonus by ID: 93 trans-in, 94 trans-in B, 98 click to continue, 96
		/// retrigger, 95 trans-out, 99 five of a kind, 97 tally, 100 after transition, 91 big win.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();
			if (this.GetCurrentBonusID() == 93)
			{
				this.InitFSTransIn();
			}
			else if (this.GetCurrentBonusID() == 94)
			{
				this.InitFSTransInB();
			}
			else if (this.GetCurrentBonusID() == 98)
			{
				this.InitFSClickToContinue();
			}
			else if (this.GetCurrentBonusID() == 96)
			{
				this.InitFSRetrigger();
			}
			else if (this.GetCurrentBonusID() == 95)
			{
				this.InitFSTransOut();
			}
			else if (this.GetCurrentBonusID() == 99)
			{
				this.InitFiveOfAKind();
			}
			else if (this.GetCurrentBonusID() == 97)
			{
				this.InitFSTallyBonus();
			}
			else if (this.GetCurrentBonusID() == 100)
			{
				this.InitAfterTransitionBonus();
			}
			else if (this.GetCurrentBonusID() == 91)
			{
				this.InitBigWinBonus();
			}
		}
		
		/// <summary>
		/// Queues a 1 ms dummy action, skipped under insta spins, that UpdateFSTransIn waits on,
		/// then sets the free-spin win offset.
		/// </summary>
		protected virtual void InitFSTransIn()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			if (!this.bInstaSpinsEnabled)
			{
				this.pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 1f);
			}
			this.SetFreeSpinWinOffset();
		}
		
		protected virtual void InitFSTransInB()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			if (!this.bInstaSpinsEnabled)
			{
				this.pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 1f);
			}
		}
		
		protected virtual void InitFSClickToContinue()
		{
		}
		
		/// <summary>
		/// Adds the retrigger spins from the math model when bonus 96 starts.
		/// </summary>
		protected virtual void InitFSRetrigger()
		{
			this.AdjustNumberOfFreeSpins(this.GetNumberOfRetriggerSpinsAwarded(), true);
		}
		
		/// <summary>
		/// Broadcasts the end of free spins with the free-spin win, denomination, dream-world flag
		/// and ID 92, and drops all locked symbols before the wait.
		/// </summary>
		protected virtual void InitFSTransOut()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsEnded(this.m_i64FreeSpinWinAmount, this.m_eCurrentDenomination, this.bDreamWorld, 92));
			this.ClearLockedSymbolsStuff();
			if (!this.bInstaSpinsEnabled)
			{
				this.pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 1f);
			}
		}
		
		protected virtual void InitFiveOfAKind()
		{
		}
		
		protected virtual void InitFSTallyBonus()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			if (!this.bInstaSpinsEnabled)
			{
				this.pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 1f);
			}
		}
		
		protected virtual void InitAfterTransitionBonus()
		{
		}
		
		/// <summary>
		/// Big win 91 only waits on the dummy timer here.
		/// </summary>
		protected virtual void InitBigWinBonus()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			if (!this.bInstaSpinsEnabled)
			{
				this.pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 1f);
			}
		}
		
		/// <summary>
		/// Starts the paced payline sequence: hides payboxes on the active set, fetches its dummy
		/// paylines and starts their wilds animating. With no lines it finishes at once and shows
		/// the payboxes again. Otherwise the first line appears after a 250 ms delay, or none under
		/// insta spins, and UpdateHeatMeterState drives the rest.
		/// </summary>
		protected virtual void SetupHeatMeter()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			this.bFinishedShowingPaylineGroups = false;
			if (this.IsDoingFreeSpins)
			{
				this.pListReelSets[1].SetDisplayPayboxes(false);
				this.currentWinningLinesFound = this.pListReelSets[1].GetDummyPaylines(this.GetTotalBetAmount(true), this.m_iBetPerLine, this.IsDoingFreeSpins);
			}
			else
			{
				this.pListReelSets[0].SetDisplayPayboxes(false);
				this.currentWinningLinesFound = this.pListReelSets[0].GetDummyPaylines(this.GetTotalBetAmount(true), this.m_iBetPerLine, this.IsDoingFreeSpins);
			}
			if (this.currentWinningLinesFound.Size() == 0)
			{
				this.bFinishedShowingPaylineGroups = true;
				if (this.IsDoingFreeSpins)
				{
					this.pListReelSets[1].SetDisplayPayboxes(true);
				}
				else
				{
					this.pListReelSets[0].SetDisplayPayboxes(true);
				}
			}
			PhantomArrayList<HydraSymbol> symbolsInCurrentPayline = new PhantomArrayList<HydraSymbol>();
			
			for (int j = 0; j < this.currentWinningLinesFound.Size(); j++)
			{
				symbolsInCurrentPayline = this.currentWinningLinesFound[j].GetSymbolsInPayline();
				// Only the first winningSymbolCount entries of each line are checked, and null
				// entries are skipped.
				for (int i = 0; i < this.currentWinningLinesFound[j].winningSymbolCount; i++)
				{
					if (symbolsInCurrentPayline[i] != null && symbolsInCurrentPayline[i].SymbolIsWild())
					{
						symbolsInCurrentPayline[i].StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
					}
				}
			}
			this.currentPaylineShown = 0;
			if (!this.bInstaSpinsEnabled)
			{
				this.pSprite_PaylineTimer.QueueDummyAction(fCurrentTime, 250f);
			}
			this.bHasPaylineTimerStarted = false;
		}
		
		/// <summary>
		/// Zeroes the bonus reel count as free spins begin.
		/// </summary>
		public override void InitFreeSpinsTriggered()
		{
			base.InitFreeSpinsTriggered();
			this.iNumberOfBonusSymbolsLanded = 0;
		}
		
		/// <summary>
		/// Leaves free-spin mode once more than the mode duration (10 ms here, 5 under insta spins)
		/// has passed since m_fStateUpdateTimer. Stats are adjusted before lines are cleared, and
		/// CalibrateNormalSpins reactivates set 0 and clears the locked symbols.
		/// </summary>
		public override void UpdateTransitionOutOfFreeSpinMode()
		{
			float secondsToWait = this.GetTransitionOutOfFreeSpinModeDuration();
			if (this.bInstaSpinsEnabled)
			{
				secondsToWait = 5f;
			}
			if (PhantomUtil.PhantomGetTimeMS() - this.m_fStateUpdateTimer > secondsToWait)
			{
				this.IsDoingFreeSpins = false;
				this.AdjustFreeSpinStats();
				this.ClearWinningLines();
				this.CalibrateNormalSpins();
				this.pSlotCelebrationManager.ResetWinAmount();
				this.m_bPaidOutThisSpin = false;
				this.CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// Per-frame step for the running bonus using the same IDs as InitBonus; each handler calls
		/// CheckPayoutStatus when its wait is over.
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			if (this.GetCurrentBonusID() == 93)
			{
				this.UpdateFSTransIn();
			}
			else if (this.GetCurrentBonusID() == 94)
			{
				this.UpdateFSTRansInB();
			}
			else if (this.GetCurrentBonusID() == 98)
			{
				this.UpdateFSClickToContinue();
			}
			else if (this.GetCurrentBonusID() == 96)
			{
				this.UpdateFSRetrigger();
			}
			else if (this.GetCurrentBonusID() == 95)
			{
				this.UpdateFSTransOut();
			}
			else if (this.GetCurrentBonusID() == 97)
			{
				this.UpdateFSTallyBonus();
			}
			else if (this.GetCurrentBonusID() == 100)
			{
				this.UpdateAfterTransitionBonus();
			}
			else if (this.GetCurrentBonusID() == 91)
			{
				this.UpdateBigWinBonus();
			}
		}
		
		protected virtual void UpdateFSTransIn()
		{
			if (this.pSprite_DummyTimer.ActionsComplete())
			{
				this.CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// Free-spin music starts when trans-in B finishes.
		/// </summary>
		protected virtual void UpdateFSTRansInB()
		{
			if (this.pSprite_DummyTimer.ActionsComplete())
			{
				this.pSlotCelebrationManager.StartFreeSpinMusic();
				this.CheckPayoutStatus();
			}
		}
		
		protected virtual void UpdateFSClickToContinue()
		{
		}
		
		protected virtual void UpdateFSRetrigger()
		{
			if (this.pSprite_DummyTimer.ActionsComplete())
			{
				this.CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// When the tally wait ends, fades are queued on both reel plates, set 0 becomes visible
		/// and broadcasts line info, and set 1 ends its payline cycle and is hidden.
		/// </summary>
		protected virtual void UpdateFSTallyBonus()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			if (this.pSprite_DummyTimer.ActionsComplete())
			{
				this.spriteReelPlate.QueueFade(fCurrentTime, 0f, 1f, 1f);
				this.spriteFreeSpinReelPlate.QueueFade(fCurrentTime, 1f, 0f, 1f);
				this.pListReelSets[0].SetIsVisible(true);
				this.pListReelSets[0].SetDoBroadcastLineInfo(true);
				this.pListReelSets[1].EndPaylineCycle(true);
				this.pListReelSets[1].SetIsVisible(false);
				this.pListReelSets[1].SetDoBroadcastLineInfo(false);
				this.CheckPayoutStatus();
			}
		}
		
		protected virtual void UpdateFSTransOut()
		{
			if (this.pSprite_DummyTimer.ActionsComplete())
			{
				this.CheckPayoutStatus();
			}
		}
		
		protected virtual void UpdateFSTransOutB()
		{
			if (this.pSprite_DummyTimer.ActionsComplete())
			{
				this.CheckPayoutStatus();
			}
		}
		
		protected virtual void UpdateAfterTransitionBonus()
		{
		}
		
		protected virtual void UpdateBigWinBonus()
		{
			if (this.pSprite_DummyTimer.ActionsComplete())
			{
				this.CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// One step of the paced payline sequence, called by UpdatePaylineLayer until
		/// bFinishedShowingPaylineGroups is set. Insta spins end it at once, and a mouse press ends
		/// it, shows payboxes and starts cycling. Otherwise, each time the timer empties, the next
		/// NORMAL_PAYLINE line is drawn and the next delay queued; other line types are stepped
		/// over with no delay. After the last line, payboxes return, cycling starts and winning
		/// lines are cleared.
		/// </summary>
		protected virtual void UpdateHeatMeterState()
		{
			this.pSprite_PaylineTimer.Update();
			if (this.bInstaSpinsEnabled)
			{
				this.bFinishedShowingPaylineGroups = true;
				return;
			}
			if (PhantomUtil.IsMouseButtonDown())
			{
				this.bFinishedShowingPaylineGroups = true;
				if (this.IsDoingFreeSpins)
				{
					this.pListReelSets[1].SetDisplayPayboxes(true);
				}
				else
				{
					this.pListReelSets[0].SetDisplayPayboxes(true);
				}
				this.StartPaylineCycling(this.GetAppropriateReelSet());
			}
			else if (this.pSprite_PaylineTimer.ActionsComplete())
			{
				if (this.currentPaylineShown < this.currentWinningLinesFound.Size())
				{
					if (this.currentWinningLinesFound[this.currentPaylineShown].winningLineType == WinningLineTypes.NORMAL_PAYLINE)
					{
						if (!this.IsDoingFreeSpins)
						{
							this.pListReelSets[0].CreatePayline(this.currentWinningLinesFound[this.currentPaylineShown]);
						}
						else
						{
							this.pListReelSets[1].CreatePayline(this.currentWinningLinesFound[this.currentPaylineShown]);
						}
						if (this.currentPaylineShown < this.currentWinningLinesFound.Size() - 1)
						{
							// When the sound count is a multiple of 4 the delay is 300 - 30 *
							// currentPaylineSet ms, with the step capped at 8, so steps 0, 3 and 8
							// give 300, 210 and 60 ms; other counts use 25 ms.
							if (this.currentPaylineSound % 4 == 0)
							{
								this.pSprite_PaylineTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 300f - (float)this.currentPaylineSet * 30f);
								if (this.currentPaylineSet < 8)
								{
									this.currentPaylineSet++;
								}
							}
							else
							{
								this.pSprite_PaylineTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 25f);
							}
						}
					}
					this.currentPaylineShown++;
				}
				else
				{
					this.bFinishedShowingPaylineGroups = true;
					if (this.IsDoingFreeSpins)
					{
						this.pListReelSets[1].SetDisplayPayboxes(true);
					}
					else
					{
						this.pListReelSets[0].SetDisplayPayboxes(true);
					}
					this.StartPaylineCycling(this.GetAppropriateReelSet());
					this.ClearWinningLines();
				}
			}
		}
		
		/// <summary>
		/// Advances the sound counter through 0 to 15 and wraps it to 0; the null return means no
		/// sample here. The same counter sets the pacing in UpdateHeatMeterState.
		/// </summary>
		public virtual PhantomSample GetCurrentWinlineSound()
		{
			this.currentPaylineSound++;
			if (this.currentPaylineSound >= 16)
			{
				this.currentPaylineSound = 0;
			}
			return null;
		}
		
		/// <summary>
		/// Bonus rounds draw the full reel scene.
		/// </summary>
		public override void RenderBonusRound()
		{
			this.RenderReelStuff();
		}
		
		/// <summary>
		/// Layers are drawn back to front in this order, so the symbol overlay with locked sprites
		/// and anticipation sits above symbols and below paylines.
		/// </summary>
		protected virtual void RenderReelStuff()
		{
			this.RenderReelPlateLayer();
			this.RenderCelebrationWinMeters();
			this.RenderGameLogoAndInfoBanners();
			this.RenderPreSymbolLayer();
			this.RenderSymbolsLayer();
			this.RenderSymbolOverlayLayer();
			this.RenderPaylineLayer();
			this.RenderPaylineOverlayLayer();
			this.RenderCreditAndBetInformation();
			this.RenderDashboardInformationText();
			this.RenderGameOverlay();
			this.RenderCelebrations();
		}
		
		/// <summary>
		/// The bonus dummy timer advances here each frame, so bonus waits progress only while the
		/// overlay is rendered.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			this.pSprite_DummyTimer.Update();
		}
		
		/// <summary>
		/// Counts how many positions in a row band of reels 0 and 1 match in reading order (reel 0
		/// from the start row to the end row, then reel 1), stopping at the first mismatch. The
		/// first position is the anchor, read as a wild if it is a replicated-wild position. A
		/// position matches by equal index or through wilds; a wild anchor is then replaced by the
		/// matched symbol unless that position is a replicated wild. W, A, A, B gives 3 if A
		/// accepts wilds, and four matches give 4.
		/// </summary>
		protected virtual int GetNumberOfIdenticalSymbolsOnFirstTwoReels(int iSetID, int iStartRowID, int iEndRowInclusiveID)
		{
			int iSubReelCurID;
			int j;
			HydraSymbol leftHandSymbolToMatch = null;
			HydraSymbol rightHandSymbolToMatch;
			int numberOfSymbolsMatched = 1;
			for (iSubReelCurID = 0; iSubReelCurID < 2; iSubReelCurID++)
			{
				for (j = iStartRowID; j <= iEndRowInclusiveID; j++)
				{
					if (leftHandSymbolToMatch == null)
					{
						leftHandSymbolToMatch = this.pListReelSets[iSetID].GetHydraSymbolImage(iSubReelCurID, j);
						if (this.bIsLocationAReplicatedWild[iSubReelCurID][j])
						{
							// If the dummy wild is null, as in this class, the anchor stays null
							// and the next position becomes the anchor.
							leftHandSymbolToMatch = this.GetDummyWildHydraSymbol();
						}
					}
					else
					{
						rightHandSymbolToMatch = this.pListReelSets[iSetID].GetHydraSymbolImage(iSubReelCurID, j);
						if (leftHandSymbolToMatch.GetIndex() == rightHandSymbolToMatch.GetIndex() || this.IsAWildPresent(leftHandSymbolToMatch, rightHandSymbolToMatch, iSubReelCurID, j))
						{
							numberOfSymbolsMatched++;
							if (leftHandSymbolToMatch.SymbolIsWild() && !this.bIsLocationAReplicatedWild[iSubReelCurID][j])
							{
								leftHandSymbolToMatch = rightHandSymbolToMatch;
							}
						}
						else
						{
							return numberOfSymbolsMatched;
						}
					}
				}
			}
			return numberOfSymbolsMatched;
		}
		
		/// <summary>
		/// Logs a warning and returns null unless overridden.
		/// </summary>
		protected virtual HydraSymbol GetDummyWildHydraSymbol()
		{
			PhantomLog.DebugWarning("Please override GetDummyWildHydraSymbol function in your derived class to return a clone of the wild symbol", new object[0]);
			return null;
		}
		
		/// <summary>
		/// True if one symbol is wild and the other accepts wilds, or if the right-hand position is
		/// a replicated wild and the left symbol accepts wilds.
		/// </summary>
		private bool IsAWildPresent(HydraSymbol leftHandSymbol, HydraSymbol rightHandSymbol, int iRightHandReelID, int iRightHandRowID)
		{
			bool b = (leftHandSymbol.SymbolIsWild() && rightHandSymbol.WildsCountAsThis()) || 
				(leftHandSymbol.WildsCountAsThis() && rightHandSymbol.SymbolIsWild());
			if (!b)
			{
				b = (this.bIsLocationAReplicatedWild[iRightHandReelID][iRightHandRowID] && leftHandSymbol.WildsCountAsThis());
			}
			return b;
		}
		
		/// <summary>
		/// Switches to free spins: set 0 is turned off, set 1 is randomized, then the triggering
		/// row pairs on reels 0 and 1 are locked (rows 1-2 for a top trigger, 3-4 for a bottom
		/// trigger) before set 1 is turned on. It reads the trigger bits of the triggering spin, so
		/// it must run before ResetSpinBasedVariables clears them.
		/// </summary>
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			this.pListReelSets[0].SetIsActive(false);
			this.pListReelSets[0].SetIsVisible(false);
			this.pListReelSets[0].SetDoBroadcastLineInfo(false);
			this.pListReelSets[1].RandomizeReels();
			for (int i = 0; i < 2; i++)
			{
				for (int j = 1; j < 5; j++)
				{
					if (this.DidTopSubreelsTriggerFreeSpinBonus() && j < 3)
					{
						this.SetUpFSLockedSymbolOnSubReels(i, j);
					}
					if (this.DidBottomSubreelsTriggerFreeSpinBonus() && j > 2)
					{
						this.SetUpFSLockedSymbolOnSubReels(i, j);
					}
				}
			}
			this.pListReelSets[1].SetIsActive(true);
			this.pListReelSets[1].SetIsVisible(true);
			this.pListReelSets[1].SetDoBroadcastLineInfo(true);
		}
		
		/// <summary>
		/// Copies set 0's symbol at this position into set 1, makes an overlay sprite showing that
		/// tile at the same midpoint, and keeps a clone for SetLockedSymbolTypes.
		/// </summary>
		protected virtual void SetUpFSLockedSymbolOnSubReels(int iReelID, int iRowID)
		{
			this.SetSymbolType(1, iReelID, iRowID, this.pListReelSets[0].GetHydraSymbolImage(iReelID, iRowID).GetIndex());
			HydraSymbol cloneSymbol = this.pListReelSets[1].GetHydraSymbolImage(iReelID, iRowID).Clone(false);
			PhantomSprite spriteLockedSymbol = new PhantomSprite(cloneSymbol.GetAnimatingComposition().Clone());
			spriteLockedSymbol.SetCurrentTile(cloneSymbol.GetIndex());
			spriteLockedSymbol.SetMidPosition(cloneSymbol.GetMidPosition());
			this.pSprites_FSLockedSymbols[iReelID][iRowID] = spriteLockedSymbol;
			this.pSymbols_FSLocked[iReelID][iRowID] = cloneSymbol.Clone(false);
			this.bIsLockedSubSymbol[iReelID][iRowID] = true;
		}
		
		/// <summary>
		/// Returns to base spins: set 0 active, set 1 inactive and locked symbols cleared;
		/// visibility is switched in UpdateFSTallyBonus.
		/// </summary>
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			this.pListReelSets[0].SetIsActive(true);
			this.pListReelSets[1].SetIsActive(false);
			this.ClearLockedSymbolsStuff();
		}
		
		protected virtual void ClearLockedSymbolsStuff()
		{
			for (int i = 0; i < 2; i++)
			{
				for (int j = 0; j < 5; j++)
				{
					this.bIsLockedSubSymbol[i][j] = false;
					this.pSymbols_FSLocked[i][j] = null;
					this.pSprites_FSLockedSymbols[i][j] = null;
				}
			}
		}
		
		/// <summary>
		/// False here, so replicated wilds are off unless overridden.
		/// </summary>
		protected virtual bool DoesGameHaveReplicatingWilds()
		{
			return false;
		}
		
		/// <summary>
		/// Marks the companion row of each wild or locked-wild row on a stacked reel as a
		/// replicated wild. In base spins any wild counts; in free spins only locked wilds, or
		/// wilds on rows that are not locked. Locked wilds do not land anew, so their effect plays
		/// here: a locked wild on row 2 flags row 4 and plays at once.
		/// </summary>
		private void CheckAndPrepareForWildReplicationOnReel(int iReelID)
		{
			int j;
			int k = 0;
			for (j = 1; j <= this.pListReelSets[this.GetAppropriateReelSet()].GetNumberOfVisibleRowsForReel(iReelID); j++)
			{
                if (this.pListReelSets[this.GetAppropriateReelSet()].GetHydraSymbolImage(iReelID, j).SymbolIsWild() || this.bIsLocationALockedWild[iReelID][j])
				{
					k = this.GetCompanionRowForWildReplication(j);
					if (!this.IsDoingFreeSpins)
					{
						this.bIsLocationAReplicatedWild[iReelID][k] = true;
					}
					else if (this.bIsLocationALockedWild[iReelID][j] || (!this.bIsLockedSubSymbol[iReelID][j] && this.pListReelSets[this.GetAppropriateReelSet()].GetHydraSymbolImage(iReelID, j).SymbolIsWild()))
					{
						this.bIsLocationAReplicatedWild[iReelID][k] = true;
					}
					if (this.IsDoingFreeSpins && this.bIsLocationALockedWild[iReelID][j])
					{
						this.ActivateReplicatingWildGraphicsAndSfx(iReelID, j);
					}
				}
			}
		}
		
		/// <summary>
		/// Pairs rows 1 with 3 and 2 with 4. Any other row gives -1, which is out of range for the
		/// flag arrays, so callers pass rows 1 to 4.
		/// </summary>
		protected virtual int GetCompanionRowForWildReplication(int iRowID)
		{
			switch (iRowID)
			{
			case 1:
				return 3;
			case 2:
				return 4;
			case 3:
				return 1;
			case 4:
				return 2;
			default:
				return -1;
			}
		}
		
		private void ResetReplicatedWildPresenceArrays()
		{
			for (int i = 0; i < this.bIsLocationAReplicatedWild.Length; i++)
			{
				for (int j = 0; j < this.bIsLocationAReplicatedWild[i].Length; j++)
				{
					this.bIsLocationAReplicatedWild[i][j] = false;
				}
			}
		}
		
		private void ResetLockedReplicatedWildPresenceArrays()
		{
			for (int i = 0; i < this.bIsLocationALockedWild.Length; i++)
			{
				for (int j = 0; j < this.bIsLocationALockedWild[i].Length; j++)
				{
					this.bIsLocationALockedWild[i][j] = false;
				}
			}
		}
		
		/// <summary>
		/// True as soon as any position on either stacked reel is flagged as replicated.
		/// </summary>
		protected bool DoesAReplicatedWildExist()
		{
			bool bReplicatedWildPresenceFound = false;
			for (int i = 0; i < this.bIsLocationAReplicatedWild.Length; i++)
			{
				for (int j = 0; j < this.bIsLocationAReplicatedWild[i].Length; j++)
				{
					bReplicatedWildPresenceFound = this.bIsLocationAReplicatedWild[i][j];
					if (bReplicatedWildPresenceFound)
					{
						return bReplicatedWildPresenceFound;
					}
				}
			}
			return bReplicatedWildPresenceFound;
		}
		
		/// <summary>
		/// Sets the given symbol type on every flagged replicated-wild position of the active set.
		/// </summary>
		protected void SetReplicatedWildsSymbolTypes(int iReplicatedSymbol)
		{
			for (int i = 0; i < this.bIsLocationAReplicatedWild.Length; i++)
			{
				for (int j = 0; j < this.bIsLocationAReplicatedWild[i].Length; j++)
				{
					if (this.bIsLocationAReplicatedWild[i][j])
					{
						this.pListReelSets[this.GetAppropriateReelSet()].SetSymbolType(i, j, iReplicatedSymbol);
					}
				}
			}
		}
		
		protected virtual int GetSymbolIndexForReplicatedSymbol()
		{
			return -1;
		}
		
		protected virtual void ActivateReplicatingWildGraphicsAndSfx(int iReelID, int iSourceRowID)
		{
		}
		
		/// <summary>
		/// Returns 0 here, so bonus-symbol triggers are off unless overridden.
		/// </summary>
		protected virtual int GetNumberOfBonusSymbolsOnLargerReelsThatTriggerBonus()
		{
			return 0;
		}
		
		/// <summary>
		/// A result of 4 means all four positions of the row pair on reels 0 and 1 match, setting
		/// bit 1 for rows 1-2 or bit 2 for rows 3-4; both can be set on the same spin.
		/// </summary>
		private void SetSmallReelBonusTriggeredTypes()
		{
			if (this.GetNumberOfIdenticalSymbolsOnFirstTwoReels(0, 1, 2) == 4)
			{
				this.TurnOnTopReelTriggeredFreeSpinBonus();
			}
			if (this.GetNumberOfIdenticalSymbolsOnFirstTwoReels(0, 3, 4) == 4)
			{
				this.TurnOnBottomReelTriggeredFreeSpinBonus();
			}
		}
		
		/// <summary>
		/// Records, for both stacked reels and the given rows, whether the symbol now on the active
		/// set is wild, overwriting earlier flags for those rows.
		/// </summary>
		private void CheckForAndSetLockedWilds(int iStartRowID, int iEndRowInclusiveID)
		{
			for (int i = 0; i < 2; i++)
			{
				for (int j = iStartRowID; j <= iEndRowInclusiveID; j++)
				{
					this.bIsLocationALockedWild[i][j] = this.pListReelSets[this.GetAppropriateReelSet()].GetHydraSymbolImage(i, j).SymbolIsWild();
				}
			}
		}
		
		private void TurnOnTopReelTriggeredFreeSpinBonus()
		{
			this.iBonusTriggerStyle |= 1;
		}
		
		private void TurnOnBottomReelTriggeredFreeSpinBonus()
		{
			this.iBonusTriggerStyle |= 2;
		}
		
		private void TurnOnBonusSymbolsTriggeredFreeSpinBonus()
		{
			this.iBonusTriggerStyle |= 4;
		}
		
		protected bool DidTopSubreelsTriggerFreeSpinBonus()
		{
			return (this.iBonusTriggerStyle & 1) == 1;
		}
		
		protected bool DidBottomSubreelsTriggerFreeSpinBonus()
		{
			return (this.iBonusTriggerStyle & 2) == 2;
		}
		
		/// <summary>
		/// Unlike the top and bottom tests, this does not read bit 4; it asks the overridable count
		/// each time.
		/// </summary>
		protected bool DidBonusSymbolsTriggerFreeSpinBonus()
		{
			return this.GetNumberOfBonusSymbolsOnLargerReelsThatTriggerBonus() > 2;
		}
		
		protected bool DidTriggerFreeSpinBonus()
		{
			return this.DidTopSubreelsTriggerFreeSpinBonus() || 
				this.DidBottomSubreelsTriggerFreeSpinBonus() || 
					this.DidBonusSymbolsTriggerFreeSpinBonus();
		}
		
		/// <summary>
		/// Writes each locked symbol back into set 1. Where a replicated wild covers a locked
		/// position, its sprite is faded out so the wild shows, until TurnOnLockedReelsSprites
		/// restores it on the next free spin.
		/// </summary>
		protected virtual void SetLockedSymbolTypes()
		{
			for (int i = 0; i < 2; i++)
			{
				for (int j = 1; j < 5; j++)
				{
					if (this.bIsLockedSubSymbol[i][j])
					{
						if (this.pSymbols_FSLocked[i][j] != null)
						{
							this.SetSymbolType(1, i, j, this.pSymbols_FSLocked[i][j].GetIndex());
						}
						if (this.bIsLocationAReplicatedWild[i][j])
						{
							this.pSprites_FSLockedSymbols[i][j].SetFadeLevel(0f);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Restores every existing locked sprite to full opacity, skipping index 0.
		/// </summary>
		protected virtual void TurnOnLockedReelsSprites()
		{
			for (int i = 0; i < this.pSprites_FSLockedSymbols.Length; i++)
			{
				for (int j = 1; j < this.pSprites_FSLockedSymbols[i].Length; j++)
				{
					if (this.pSprites_FSLockedSymbols[i][j] != null)
					{
						this.pSprites_FSLockedSymbols[i][j].SetFadeLevel(1f);
					}
				}
			}
		}
		
		/// <summary>
		/// Both free-spin exit waits are 10 ms.
		/// </summary>
		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			return 10f;
		}
		
		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 10f;
		}
		
		/// <summary>
		/// Empty override, so the base plate fade does not run; UpdateFSTallyBonus queues the plate
		/// fades instead.
		/// </summary>
		public override void FadeBackToBaseReelPlate(float fDuration)
		{
		}
		
		/// <summary>
		/// During SHOWING_PAYOUTS, runs the paced sequence first; after it, winning lines advance
		/// when the cycle rate has passed since the last change or when all lines have been shown.
		/// Does nothing under insta spins.
		/// </summary>
		public override void UpdatePaylineLayer()
		{
			if (this.bInstaSpinsEnabled)
			{
				return;
			}
			if (this.m_eGameState == GameStates.SHOWING_PAYOUTS)
			{
				if (!this.bFinishedShowingPaylineGroups)
				{
					this.UpdateHeatMeterState();
				}
				else if (PhantomUtil.PhantomGetTimeMS() - this.m_fPaylineChangedTimer > this.m_fPaylineCycleRate || this.HasShownAllWinningPaylines() || this.bInstaSpinsEnabled)
				{
					this.AdvanceWinningLines();
					this.m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
				}
			}
		}
		
		/// <summary>
		/// Cycling starts only once the paced sequence has finished; earlier calls do nothing, and
		/// the base version is not called.
		/// </summary>
		protected override void StartPaylineCycling(int iSetID)
		{
			if (this.bFinishedShowingPaylineGroups)
			{
				this.pListReelSets[iSetID].SetPaylinesToCycle(this.GetPaylineCycleInterval());
			}
		}

        /// <summary>
        /// Returns 0 here; the value is stored when trans-in 93 enters its triggered phase.
        /// </summary>
        protected virtual long GetTriggerAward()
        {
            return 0;
        }
	}
}
