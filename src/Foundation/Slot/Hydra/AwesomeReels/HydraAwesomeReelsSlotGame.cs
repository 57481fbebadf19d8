/*
 * Abstract base for a 6-reel, 4-row ways-pay slot with one reel set for base play (0) and one for
 * free spins (1). After each spin, tasks go onto a bonus queue before payout (respin, free spins
 * or retrigger, clump animation, multiplier) and after payout (burst, clump, payout, tally).
 * InitBonus and UpdateBonus dispatch on the bonus ID, and each Update step waits for
 * pSprite_BonusTimer's queued actions before moving on, ending with CheckPayoutStatus. Burst,
 * respin and free-spin intro each run multi-step flows through the shared m_eSubGameState.
 * Subclasses supply symbol indices, rules and samples through virtual hooks whose defaults are -1,
 * false, null or empty.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Common.Collectables;
namespace RENNOTIA.Foundation.Slot.Hydra.AwesomeReels
{
	
	public abstract class HydraAwesomeReelsSlotGame : HydraReelSlotGame
	{
		/// <summary>
		/// Built in InitAssetBundles and read by every later Init and render method, so
		/// InitAssetBundles has to run before them.
		/// </summary>
		protected HydraAwesomeReelsAssetMap pAssetMap_AwesomeReels;
		
		/// <summary>
		/// Each of these sprite lists is updated and drawn every frame in RenderSymbolOverlayLayer.
		/// The clump, multiplier and burst lists are emptied per spin in ResetSpinBasedVariables.
		/// The two respin lists are emptied only when a respin sequence ends.
		/// </summary>
		protected List<PhantomSprite> list_ClumpSprites = new List<PhantomSprite>();
		protected List<PhantomSprite> list_MultiplierSprites = new List<PhantomSprite>();
		protected List<PhantomSprite> list_BurstSprites = new List<PhantomSprite>();
		protected List<PhantomSprite> list_RespinOverlaySprites = new List<PhantomSprite>();
		protected List<PhantomSprite> list_RespinBorderSprites = new List<PhantomSprite>();
		/// <summary>
		/// Cells still waiting to be turned into the highest paying symbol. UpdateAwesomeBurstBonus
		/// converts the first entry and removes it, one per burst step.
		/// </summary>
		protected List<SlotSymbolPosition> list_BurstLocations = new List<SlotSymbolPosition>();
		/// <summary>
		/// Symbol indices that are allowed to lock during respins. SetRespinActiveSymbols and
		/// AddWildToRespinLockingList add to it, and ShouldSymbolBeLocked checks it.
		/// </summary>
		protected List<int> list_RespinLockingSymbols = new List<int>();
		
		/// <summary>
		/// One anticipation sprite per reel. The size 6 matches iNumberOfReels, and
		/// HandleAnticipationAndBonusLanding indexes it by iBonusSymbolsLanded, which it keeps
		/// below 6.
		/// </summary>
		protected PhantomSprite[] pSprite_Anticipation = new PhantomSprite[6];
		/// <summary>
		/// A single trigger effect shared by the burst, multiplier and respin triggers. Each
		/// trigger moves it to the triggering symbol and queues fresh actions on it.
		/// </summary>
		protected PhantomSprite pSprite_AwesomeTriggerEffect = new PhantomSprite();
		/// <summary>
		/// Never drawn, only updated. Its queued dummy actions act as the step timer that each
		/// Update method polls with ActionsComplete. In insta-spin mode most steps queue nothing on
		/// it, so they advance as soon as its existing queue has finished.
		/// </summary>
		protected PhantomSprite pSprite_BonusTimer = new PhantomSprite();
		protected PhantomSprite pSprite_ReelFrame = new PhantomSprite();
		protected PhantomSprite pSprite_FreeSpinsAwardedEnter = new PhantomSprite();
		protected PhantomSprite pSprite_FreeSpinsAwarded = new PhantomSprite();
		protected PhantomSprite pSprite_FreeSpinsAwardedFont = new PhantomSprite();
		protected PhantomSprite pSprite_AdditonalFreeSpinsAwardedEnter = new PhantomSprite();
		protected PhantomSprite pSprite_AdditonalFreeSpinsAwarded = new PhantomSprite();
		protected PhantomSprite pSprite_AdditonalFreeSpinsAwardedFont = new PhantomSprite();
		protected PhantomSprite pSprite_TallyEnter = new PhantomSprite();
		protected PhantomSprite pSprite_Tally = new PhantomSprite();
		protected PhantomSprite pSprite_TallyFont = new PhantomSprite();
		protected PhantomSprite pSprite_TouchToStart = new PhantomSprite();
		protected PhantomSprite pSprite_TouchToStartIn = new PhantomSprite();
		protected PhantomSprite pSprite_TouchToStartOut = new PhantomSprite();
		
		/// <summary>
		/// Holds the free-spin trigger line. AddFreeSpinBonusToQueue fills it, the burst shows it
		/// first and re-adds an empty-credit copy at the end, and ResetSpinBasedVariables replaces
		/// it only outside free spins.
		/// </summary>
		protected WinningLineInfo pWinningLineInfo_FSLineForBurst = new WinningLineInfo();
		
		/// <summary>
		/// rt_ControlSprite is attached to the symbols of every reel set in InitReelSet.
		/// UpdateControlSprite copies pControlSprite_ReelScaling's scales into it each frame, so
		/// queued scale actions on that never-drawn sprite resize all symbols together.
		/// </summary>
		protected RenderTransform rt_ControlSprite = new RenderTransform();
		protected PhantomSprite pControlSprite_ReelScaling = new PhantomSprite();
		
		/// <summary>
		/// Set by GetHandlerFunctionForReelSet and returned from it.
		/// </summary>
		public HydraReelSet.DelegateHandleReelLandedEvent handler	;
		
		/// <summary>
		/// Dummy paylines for the burst presentation. The first is shown immediately and the rest
		/// are popped one per timer step in sub-state 1.
		/// </summary>
		protected PhantomArrayList<WinningLineInfo> pList_DummyPayLines;
		/// <summary>
		/// Indexed [reel][row] with rows 0 to iNumberOfRows + 1, so the visible rows 1 to 4 plus
		/// one extra row on each side. A value of -1 means unlocked, and any other value is the
		/// locked symbol index.
		/// </summary>
		protected int[][] iRespinSymbolTracker;
		/// <summary>
		/// Captured in InitAwesomeBurstBonus before any cell changes, so burst targets all become
		/// the symbol that was winning on the original reels.
		/// </summary>
		protected int iHighestPayingSymbol;
		
		protected int iNumberOfReels;
		protected int iNumberOfRows;
		/// <summary>
		/// Picks which of the four fireball samples plays next, cycling 0, 1, 2, 3, 0.
		/// </summary>
		protected int iNextBurstToPlay;
		/// <summary>
		/// Counts completed respin spins. UpdateAwesomeRespinBonus stops the loop once it reaches
		/// 11.
		/// </summary>
		protected int iTotalRespinsOccured;
		protected int iRetriggerSpinsWon;
		/// <summary>
		/// Counts reels, from reel 0 onward, that have shown a bonus symbol. A landing only counts
		/// when this equals the reel ID, so a gap on any reel stops further counting.
		/// </summary>
		protected int iBonusSymbolsLanded;
		
		/// <summary>
		/// Sum of creditsWon over the dummy paylines at burst start. It is shown as the "Initial
		/// Spin" line once the burst ends and is reset each spin.
		/// </summary>
		protected long lBurstInitialSpinPrize;
		
		/// <summary>
		/// Values used: 0 idle; 1 to 3 burst (line display, convert a cell, between cells); 4, 5, 7
		/// and 6 respin (spin, wait for stop, evaluate, finish); 8 and 9 free-spin intro (wait for
		/// touch, leave).
		/// </summary>
		protected int m_eSubGameState; // Don't do proper getters or setters for this... they make debugging hard
		
		/// <summary>
		/// Set in HandleWinningSpin when a burst is about to follow the payout. While it is set,
		/// StartPaylineCycling does nothing and UpdateGame awards the remaining credits at once
		/// during SHOWING_PAYOUTS. InitAwesomeBurstBonus clears it.
		/// </summary>
		protected bool bImmediatePayout;
		protected bool bRetriggered;
		protected bool bFreeSpinsTriggeredOnRespin;
		/// <summary>
		/// Set when a burst finishes, so the payout queued after the burst does not switch
		/// immediate payout back on in HandleWinningSpin.
		/// </summary>
		protected bool bJustFinishedAwesomeBurst;
		
		/// <summary>
		/// Holds 1 (burst), 2 (multiplier), 3 (respin) or 4 (free spins) as those are queued or
		/// started. It is reset to 0 per spin only outside free spins.
		/// </summary>
		public int iActiveBonusSet = 0;
		
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			// Indexing a Dictionary throws KeyNotFoundException if this bundle was not loaded.
			pAssetMap_AwesomeReels = new HydraAwesomeReelsAssetMap(pLoadedBundles["HydraAwesomeReelsHD.unity3d"], stageWidth, stageHeight);
		}
		
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			
			// 6 reels with 4 visible rows give 4^6 = 4096 ways, which matches the payline counts
			// set below.
			iNumberOfRows = 4;
			iNumberOfReels = 6;
			
			// All entries start at -1 (unlocked). InitAwesomeRespinBonus clears them again before
			// each respin sequence.
			iRespinSymbolTracker = new int[iNumberOfReels][];
			for (int i = 0; i < iNumberOfReels; i++)
			{
				// Two more than the visible rows, so that row 0 and row iNumberOfRows + 1 can also
				// be indexed.
				iRespinSymbolTracker[i] = new int[iNumberOfRows + 2];
				for (int j = 0; j <= iNumberOfRows + 1; j ++)
				{
					iRespinSymbolTracker[i][j] = -1;
				}
			}
			
			m_iNumberOfPaylines = 4096;
			m_iPaylinesBetCount = 4096;
			
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine ;
			
			SetFirstReelSpinDuration(125);
		}
		
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			
			// Depends on iNumberOfReels from InitPreAssetVariables. If that has not run yet the
			// count is 0 and no anticipation sprites exist for later calls to use.
			for (int i = 0; i < iNumberOfReels; i++)
			{
				pSprite_Anticipation[i] = new PhantomSprite();
				pSprite_Anticipation[i].CreateFromParticleSystem(pAssetMap_AwesomeReels.pParts_ReelAnticipation[i]);
				// Anticipation is placed at the centre of each reel's rectangle in reel set 0.
				pSprite_Anticipation[i].SetMidPosition(GetRectForReel(0, i).Center());
				pSprite_Anticipation[i].SetFadeLevel(0);
			}
			
			pSprite_AwesomeTriggerEffect.CreateFromParticleSystem(pAssetMap_AwesomeReels.pPart_MultiplyEffect);
			pSprite_AwesomeTriggerEffect.SetFadeLevel(0);
			
			pSprite_ReelFrame.CreateFromPhantomTexture(pAssetMap_AwesomeReels.pTexture_ReelFrame);
			pSprite_ReelFrame.SetMidPosition(pAssetMap_AwesomeReels.coordLoader.GetMidPoint(0));
			
			pSprite_FreeSpinsAwardedEnter.CreateFromAnimatingAEComposition(pAssetMap_AwesomeReels.pAEComp_FreeSpinsAwardedEnter);
			pSprite_FreeSpinsAwardedEnter.SetMidPositionXY(0.5f, 0.5f);
			pSprite_FreeSpinsAwardedEnter.SetFadeLevel(0);
			
			pSprite_FreeSpinsAwarded.CreateFromAnimatingAEComposition(pAssetMap_AwesomeReels.pAEComp_FreeSpinsAwardedStay);
			pSprite_FreeSpinsAwarded.SetMidPositionXY(0.5f, 0.5f);
			pSprite_FreeSpinsAwarded.SetFadeLevel(0);
			
			pSprite_FreeSpinsAwardedFont.CreateFromText(string.Empty, pAssetMap_AwesomeReels.pFont_FreeSpinsFont);
			pSprite_FreeSpinsAwardedFont.SetFadeLevel(0);
			pSprite_FreeSpinsAwardedFont.SetMidPosition(pAssetMap_AwesomeReels.coordLoader.GetMidPoint(10));
			
			pSprite_AdditonalFreeSpinsAwardedEnter.CreateFromAnimatingAEComposition(pAssetMap_AwesomeReels.pAEComp_AdditionalFreeSpinsAwardedEnter);
			pSprite_AdditonalFreeSpinsAwardedEnter.SetMidPositionXY(0.5f, 0.5f);
			pSprite_AdditonalFreeSpinsAwardedEnter.SetFadeLevel(0);
			
			pSprite_AdditonalFreeSpinsAwarded.CreateFromAnimatingAEComposition(pAssetMap_AwesomeReels.pAEComp_AdditionalFreeSpinsAwardedStay);
			pSprite_AdditonalFreeSpinsAwarded.SetMidPositionXY(0.5f, 0.5f);
			pSprite_AdditonalFreeSpinsAwarded.SetFadeLevel(0);
			
			pSprite_AdditonalFreeSpinsAwardedFont.CreateFromText(string.Empty, pAssetMap_AwesomeReels.pFont_FreeSpinsFont);
			pSprite_AdditonalFreeSpinsAwardedFont.SetFadeLevel(0);
			pSprite_AdditonalFreeSpinsAwardedFont.SetMidPosition(pAssetMap_AwesomeReels.coordLoader.GetMidPoint(11));
			
			pSprite_TouchToStart.CreateFromAnimatingAEComposition(pAssetMap_AwesomeReels.pAEComp_TouchToStartCycle);
			pSprite_TouchToStart.SetMidPositionXY(0.5f, 0.5f);
			pSprite_TouchToStart.SetFadeLevel(0);
			
			pSprite_TouchToStartIn.CreateFromAnimatingAEComposition(pAssetMap_AwesomeReels.pAEComp_TouchToStartIn);
			pSprite_TouchToStartIn.SetMidPositionXY(0.5f, 0.5f);
			pSprite_TouchToStartIn.SetFadeLevel(0);
			
			pSprite_TouchToStartOut.CreateFromAnimatingAEComposition(pAssetMap_AwesomeReels.pAEComp_TouchToStartExit);
			pSprite_TouchToStartOut.SetMidPositionXY(0.5f, 0.5f);
			pSprite_TouchToStartOut.SetFadeLevel(0);
			
			pSprite_TallyEnter.CreateFromAnimatingAEComposition(pAssetMap_AwesomeReels.pAEComp_CreditsWonEnter);
			pSprite_TallyEnter.SetMidPositionXY(0.5f, 0.5f);
			pSprite_TallyEnter.SetFadeLevel(0);
			
			pSprite_Tally.CreateFromAnimatingAEComposition(pAssetMap_AwesomeReels.pAEComp_CreditsWonStay);
			pSprite_Tally.SetMidPositionXY(0.5f, 0.5f);
			pSprite_Tally.SetFadeLevel(0);
			
			pSprite_TallyFont.CreateFromText(string.Empty, pAssetMap_AwesomeReels.pFont_AwesomeReelsFont);
			pSprite_TallyFont.SetMidPosition(pAssetMap_AwesomeReels.coordLoader.GetMidPoint(8));
			pSprite_TallyFont.SetFadeLevel(0);
			
			// Only positioned here. Its scale is driven entirely by the queued actions in
			// ScaleDownReels, ScaleUpReels and FlipReelSet.
			pControlSprite_ReelScaling.SetMidPosition(pAssetMap_AwesomeReels.coordLoader.GetNewMidPoint(0));
		}
		
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			
			// Replaces whatever celebration manager the base created. Later code casts it to
			// HydraAwesomeReelsCelebrations to set immediate payout.
			pSlotCelebrationManager = new HydraAwesomeReelsCelebrations(ShowAsCash);
			(pSlotCelebrationManager as HydraAwesomeReelsCelebrations).InitializeBigWinCelebration(GetBigWinParticle(), pAssetMap_AwesomeReels.pPart_BigWinCoinSpray, pAssetMap_AwesomeReels.pSample_AwesomeSuperBigWin, pAssetMap_AwesomeReels.pSample_AwesomeBigWinNew2);
			(pSlotCelebrationManager as HydraAwesomeReelsCelebrations).InitializeWinningCelebration(pAssetMap_AwesomeReels.pAEComp_Winning, pAssetMap_AwesomeReels.pAEComp_WinningExit, pAssetMap_AwesomeReels.pPart_BigWinCoinSpray, pAssetMap_AwesomeReels.pPart_BigWinSparkles, pAssetMap_AwesomeReels.pSample_AwesomeWinningNew2);
			
			// The two arrays run in parallel, 15 entries each, and are passed together so each
			// threshold pairs with the duration at the same index.
			int[] win_thresholds = { 0, 2, 3, 7, 10, 15, 30, 45, 60, 90, 150, 240, 2400, 4500, 10000000 };
			float[] win_durations = { 0f, 1500f, 3500f, 9500f, 9500f, 9500f, 27000f, 27000f, 27000f, 39000f, 39000f, 39000f, 47000f, 47000f, 47000f };
			
			pSlotCelebrationManager.SetWinAmountsAndCountupDurations(win_thresholds, win_durations);
			pSlotCelebrationManager.SetUsesCounterloop(true);
			pSlotCelebrationManager.SetThreshold(1, 75);
			pSlotCelebrationManager.SetThreshold(2, 250);

			pSlotCelebrationManager.InitBaseSamples(pAssetMap_AwesomeReels.pSamples_AwesomeBangupLoop, pAssetMap_AwesomeReels.pSamples_AwesomeBangupStinger);
			
			// The subclass's free-spin music hook is read here once, during init.
			pSlotCelebrationManager.InitFreeSpinSamples(GetFreeSpinMusicSample(), null, null);
		}
		
		public virtual PhantomParticleSystem GetBigWinParticle()
		{
			return pAssetMap_AwesomeReels.pPart_BigWin;
		}
		
		/// <summary>
		/// Builds one reel set per call. The ID decides whether it starts active; set 1 starts
		/// hidden and inactive until CalibrateFreeSpins shows it.
		/// </summary>
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			
			int i;
			HydraAwesomeReelsPaylineRenderer payRenderer = new HydraAwesomeReelsPaylineRenderer(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable, pAssetMap_AwesomeReels.pAEComp_GoldFrame);
			payRenderer.SetPaylineThickness(12f);
			
			HydraReelSet rs = new HydraReelSet(true);
			// Only ID 0 gets a switch case. For other IDs the returned value is whatever the
			// handler field already holds.
			rs.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForReelSet(iSetID));
			// GetMultiplierForPayout is passed to the reel set as its multiplier source for
			// payouts.
			rs.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			rs.SetReelSetID(iSetID);
			rs.AttachPaylineShapes(paylines);
			rs.AttachPaylineColors(paylineColors);
			rs.SetBetPerLine(betPerLine);
			rs.SetPaylinesBetCount(m_iPaylinesBetCount);
			rs.SetUseConstantPaylineCycleRate(true);
			rs.AttachPaylineRenderer(payRenderer);
			if (iSetID == 1)
			{
				rs.SetIsActive(false);
				rs.SetIsVisible(false);
				rs.SetDoBroadcastLineInfo(false);
			}
			else
			{
				rs.SetIsActive(true);
				rs.SetIsVisible(true);
				rs.SetDoBroadcastLineInfo(true);
			}
			
			for (i = 0; i < iNumberOfReels; i++)
			{
				HydraSlotReel reel;
				PhantomRect rect = GetRectForReel(iSetID, i);
				// Each reel takes its own row of reelProbs, so reelProbs needs at least
				// iNumberOfReels entries.
				reel = new HydraSlotReel(i, symbols, reelProbs[i], iNumberOfRows, rect, true);
				reel.SetReelStopSound(pAssetMap_AwesomeReels.pSample_Reelstop);
				reel.SetMinimumScalePosition(pAssetMap_AwesomeReels.coordLoader.GetRect(0).Center());
				rs.Add(reel);
			}
			// Every reel set shares the same transform, so one scale or flip animation affects
			// whichever set is showing.
			rs.SetRenderTransformForSymbols(rt_ControlSprite);
			rs.SetIsAnywayPayGame(true, true, false);
			
			rs.Init();
			pListReelSets.Add(rs);
		}
		
		
		
		/// <summary>
		/// For ID 0 this stores HandleReelLandedEventForMainSet in the public field. For any other
		/// ID the switch leaves the field unchanged, so the call returns the handler from the
		/// previous call, or null if there was none.
		/// </summary>
		public HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet(int reelSetID)
		{
			
			switch (reelSetID)
			{
			case 0:
				{
					handler = HandleReelLandedEventForMainSet;
					break;
				}
			default:
				{
					break;
				}
			}
			return handler;
		}
		protected virtual void HandleReelLandedEventForMainSet(int iSetID, int iReelID)
		{		
			HandleReelLandedEvent(iSetID, iReelID);
		}
		
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			// Chains the stops: each landing asks the next reel to stop after 250, so reels stop
			// left to right. Reel 5, the last one, requests nothing.
			if (iReelID < 5)
			{
				pListReelSets.At(iSetID).StopReel(iReelID + 1, 250);
			}
			
			// Respin locking runs only while bonus 3, the respin, is the current bonus.
			if (GetCurrentBonusID() == 3)
				HandleRespinReelLandedEvent(iSetID, iReelID);
			
			// Runs after the 250 stop request above, so the anticipation delay it may request for
			// the same next reel is issued later.
			HandleAnticipationAndBonusLanding(iSetID, iReelID);
		}
		
		/// <summary>
		/// Maps reels 0 to 5 onto coordinate rectangles 2 to 7. Any other reel ID gets a 1x1
		/// rectangle at the origin.
		/// </summary>
		protected virtual PhantomRect GetRectForReel(int iSetID, int iReelID)
		{
			
			switch (iReelID)
			{
			case 0:
				return pAssetMap_AwesomeReels.coordLoader.GetRect(2);
			case 1:
				return pAssetMap_AwesomeReels.coordLoader.GetRect(3);
			case 2:
				return pAssetMap_AwesomeReels.coordLoader.GetRect(4);
			case 3:
				return pAssetMap_AwesomeReels.coordLoader.GetRect(5);
			case 4:
				return pAssetMap_AwesomeReels.coordLoader.GetRect(6);
			case 5:
				return pAssetMap_AwesomeReels.coordLoader.GetRect(7);	
			default:
				return new PhantomRect(0, 0, 1, 1);
			}
		}
		
		public override long GetTotalBetAmount(bool includeFeatureBet)
		{
			// The total is 40 times the bet per line, regardless of the 4096 ways. For example, a
			// bet per line of 5 gives 200.
			return 40 * m_iBetPerLine;
		}
		
		public override long GetMaxTotalBetAmount(bool includeFeatureBet)
		{
			long lApparentTotalBet = 0;
			
			if (includeFeatureBet)
			{
				// With the feature bet, both parts use the maximum bet per line. For example, a
				// feature bet of 10 and a maximum of 25 give 250 + 1000 = 1250. Without it, the
				// current total bet is returned.
				lApparentTotalBet = m_iFeatureBet * GetMaxBetPerLine() + 40 * GetMaxBetPerLine();
			}
			else
			{
				lApparentTotalBet = GetTotalBetAmount(includeFeatureBet);
			}
			
			return lApparentTotalBet;
		}
		
		protected virtual int GetAppropriateReelSet()
		{
			// Free spins play on reel set 1. Everything else, including respins in the base game,
			// uses set 0.
			if (IsDoingFreeSpins)
				return 1;
			
			return 0;
		}
		
		public override void RenderPreSymbolLayer()
		{
			base.RenderPreSymbolLayer();
			
			pSprite_ReelFrame.Update();
			// The frame is drawn before the symbol layer, so symbols appear on top of it.
			pSprite_ReelFrame.Draw();
		}
		
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			// The step timer is updated every frame so its queued actions complete, but it is
			// never drawn.
			pSprite_BonusTimer.Update();
			
			for (int i = 0; i < iNumberOfReels; i++)
			{
				pSprite_Anticipation[i].Update();
				pSprite_Anticipation[i].Draw();
			}
			
			foreach(PhantomSprite pPhantomSprite in list_ClumpSprites)
			{
				pPhantomSprite.Update();
				pPhantomSprite.Draw();
			}
			
			foreach(PhantomSprite pPhantomSprite in list_MultiplierSprites)
			{
				pPhantomSprite.Update();
				pPhantomSprite.Draw();
			}
			
			foreach(PhantomSprite pPhantomSprite in list_RespinOverlaySprites)
			{
				pPhantomSprite.Update();
				pPhantomSprite.Draw();
			}
			
			foreach(PhantomSprite pPhantomSprite in list_RespinBorderSprites)
			{
				// Restarts each border's animation whenever its queue runs out, so the frames
				// around locked cells keep looping until the list is cleared.
				if (pPhantomSprite.ActionsComplete())
					pPhantomSprite.QueueStartAnimation(fCurrentTime);
				
				pPhantomSprite.Update();
				pPhantomSprite.Draw();
			}
			
			foreach(PhantomSprite pPhantomSprite in list_BurstSprites)
			{
				pPhantomSprite.Update();
				pPhantomSprite.Draw();
			}
			
			pSprite_FreeSpinsAwardedEnter.Update();
			pSprite_FreeSpinsAwardedEnter.Draw();
			pSprite_FreeSpinsAwarded.Update();
			pSprite_FreeSpinsAwarded.Draw();
			pSprite_FreeSpinsAwardedFont.Update();
			pSprite_FreeSpinsAwardedFont.Draw();
			
			pSprite_TouchToStartOut.Update();
			pSprite_TouchToStartOut.Draw();
			pSprite_TouchToStart.Update();
			pSprite_TouchToStart.Draw();
			pSprite_TouchToStartIn.Update();
			pSprite_TouchToStartIn.Draw();
			
			pSprite_TallyEnter.Update();
			pSprite_TallyEnter.Draw();
			pSprite_Tally.Update();
			pSprite_Tally.Draw();
			pSprite_TallyFont.Update();
			pSprite_TallyFont.Draw();
		}
		
		/// <summary>
		/// Retrigger messages are drawn in the game overlay, a different layer from the first
		/// free-spin award in RenderSymbolOverlayLayer.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			
			pSprite_AdditonalFreeSpinsAwardedEnter.Update();
			pSprite_AdditonalFreeSpinsAwardedEnter.Draw();
			pSprite_AdditonalFreeSpinsAwarded.Update();
			pSprite_AdditonalFreeSpinsAwarded.Draw();
			pSprite_AdditonalFreeSpinsAwardedFont.Update();
			pSprite_AdditonalFreeSpinsAwardedFont.Draw();
		}
		
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			
			// The respin overlay and border lists are not cleared here. The respin flow clears
			// them itself when it finishes.
			list_ClumpSprites.Clear();
			list_MultiplierSprites.Clear();
			list_BurstSprites.Clear();
			
			bRetriggered = false;
			bFreeSpinsTriggeredOnRespin = false;
			bJustFinishedAwesomeBurst = false;
			
			iBonusSymbolsLanded = 0;
			lBurstInitialSpinPrize = 0;
			// During free spins, the free-spin trigger line and active bonus set are kept across
			// spins so a later burst can still show that line.
			if (!IsDoingFreeSpins)
			{
				pWinningLineInfo_FSLineForBurst = new WinningLineInfo();
				iActiveBonusSet = 0;
			}	
		}
		
		public override void HandleShowPaycharts(SlotEvent e) 
		{
			assetMap_HydraBase.pSample_help.Play();
		}

		public override void HandleNextPaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_helpNext[1].Play();
		}

		public override void HandlePreviousPaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_helpPrevious[1].Play();
		}

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
		}
		
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// A respin takes the place of an immediate free-spin award. When a respin runs,
			// UpdateAwesomeRespinBonus queues free spins or a retrigger at its end instead.
			if (AwesomeRespinConditionsMet())
				AddAwesomeRespinBonus(theQueue);
			else if (FreeSpinsConditionsMet() && !bTestBaseGameOnly)
			{
				if (!IsDoingFreeSpins)
					AddFreeSpinBonusToQueue(theQueue, false);
				else
					AddRetriggerBonusToQueue(theQueue);
			}
					
			
			// When a burst will follow the payout, the clump animation is queued post-payout after
			// the burst. Otherwise it plays here, before payout.
			if (!AwesomeBurstConditionsMet())
				AddClumpAnimationBonus(theQueue);
			// Always queued. InitAwesomeMultiplierBonus does nothing unless a multiplier symbol
			// and a win are both present.
			AddAwesomeMultiplierBonus(theQueue);
		}
		
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Burst, then clump, then a fresh payout, so the second payout is evaluated on the
			// converted reels.
			if (AwesomeBurstConditionsMet())
			{
				AddAwesomeBurstBonus(theQueue);
				AddClumpAnimationBonus(theQueue);
				AddPayoutBonus(theQueue);
			}
			
			// The tally shows after the last free spin, but only if that spin did not trigger more
			// free spins.
			if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !FreeSpinsConditionsMet())
				AddTallyBonusToQueue(theQueue);
		}
		
		public override void InitBonus()
		{
			base.InitBonus();
			
			// The IDs are set by the Add methods: 0 clump, 1 burst, 2 multiplier, 3 respin, 5 and
			// 6 transitions in, 7 tally, 8 after transition out, 9 retrigger. ID 4, the free-spin
			// task itself, has no case here.
			switch (GetCurrentBonusID())
			{
			case 0:
				InitClumpAnimationBonus();
				break;
			case 1:
				InitAwesomeBurstBonus();
				break;
			case 2:
				InitAwesomeMultiplierBonus();
				break;			
			case 3:
				InitAwesomeRespinBonus();
				break;
			case 5:
				InitTransInABonus();
				break;
			case 6:
				InitTransInBBonus();
				break;
			case 9:
				InitRetriggerBonus();
				break;
			case 7:
				InitTallyBonus();
				break;
			case 8:
				InitAfterTransOutBonus();
				break;
			}
		}
		
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			
			// Each Update method ends its bonus by calling CheckPayoutStatus once its timer or
			// state says it is done.
			switch (GetCurrentBonusID())
			{
			case 0:
				UpdateClumpAnimationBonus();
				break;
			case 1:
				UpdateAwesomeBurstBonus();
				break;
			case 2:
				UpdateAwesomeMultiplierBonus();
				break;
			case 3:
				UpdateAwesomeRespinBonus();
				break;
			case 5:
				UpdateTransInABonus();
				break;
			case 6:
				UpdateTransInBBonus();
				break;
			case 9:
				UpdateRetriggerBonus();
				break;
			case 7:
				UpdateTallyBonus();
				break;
			case 8:
				UpdateAfterTransOutBonus();
				break;
			}
		}
		
		protected virtual float GetTimeToShowTriggeredForBonus(int iBonusID)
		{
			switch (iBonusID)
			{
			case 0:
				return 10.0f;
			case 1:
				return 10.0f;
			case 2:
				return 10.0f;
			case 3:
				return 10.0f;
			case 4:
				return 0.0f;
			case 5:
				// Only bonus 5, the first transition into free spins, gets a long triggered time
				// outside insta-spin mode. Every other listed ID returns 10.
				return bInstaSpinsEnabled ? 5.0f : 3500.0f;
			case 6:
				return 10.0f;
			case 7:
				return 10.0f;
			case 9:
				return 10.0f;
			case 8:
				return 10.0f;
			default:
				// Reached by IDs not listed above, such as the payout entries built without an ID.
				return bInstaSpinsEnabled ? 10.0f : 3000.0f;
			}
		}
		
		protected virtual float GetTimeToTransitionOutOfForBonus(int iBonusID)
		{
			switch (iBonusID)
			{
			case 0:
				return 10.0f;
			case 1:
				return 10.0f;
			case 2:
				return 10.0f;
			case 3:
				return 10.0f;
			case 4:
				return 10.0f;
			case 5:
				return 10.0f;
			case 6:
				return 10.0f;
			case 7:
				return 10.0f;
			case 9:
				return 10.0f;
			case 8:
				return 10.0f;
			default:
				return bInstaSpinsEnabled ? 10.0f : 3000.0f;
			}
		}
		
		public override void RenderBonusRound()
		{
			// The reels and their overlays are drawn before the base bonus rendering, so bonus
			// visuals sit on top of the reels.
			RenderGameLayers();
			
			base.RenderBonusRound();
		}
		
		protected virtual bool GetIsWinningCombinationOnReels()
		{
			// The dummy paylines are evaluated against the current reel set using the total bet
			// including the feature bet. The result is true as soon as any line has creditsWon
			// above zero, and false for an empty list.
			PhantomArrayList<WinningLineInfo> pWinLineOnReels = pListReelSets.At(GetAppropriateReelSet()).GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
			
			for (int i = 0; i < pWinLineOnReels.Size(); i++)
			{
				if (pWinLineOnReels.At(i).creditsWon > 0)
				{
					return true;
				}
			}
			
			return false;
		}
		
		protected virtual void AddClumpAnimationBonus(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedToShowTriggeredText = false;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = 0;
			pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.m_bUsePayoutTaskQueue = false;
			AddBonusToQueue(pBonusInfo, theQueue);
		}
		
		/// <summary>
		/// Walks reels left to right, counting clump and wild symbols per reel and stopping at the
		/// first reel with neither. For example, if reels 0 to 2 match and reel 3 has none, the
		/// loop breaks at reel 3 with iLastReel = 2 and fires only if ClumpPay[2] &gt; 0. A miss on
		/// reel 0 disables the effect.
		/// </summary>
		protected void InitClumpAnimationBonus()
		{
			int i, j;
			int iLastReel = 0;
			int iClumpSymbol = GetClumpSymbolIndex();
			int iNumberOfClumpSymbolsOnLastReel = 0;
			int[] ClumpPay = mathModel.GetHydraSymbolPays(iClumpSymbol);
			HydraSymbol symbolToExamine;
			
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			bool bClumpAnimationsShouldGoOff= true;
			
			int iCurrentClumS = 0;
			int iLargestClump = 0;
			
			// iLargestClump tracks the longest vertical run of the clump symbol itself; a wild
			// breaks a run. For example, clump, clump, other, clump records 2 at the third row and
			// then 1, giving 2.
			for (i = 0; bClumpAnimationsShouldGoOff && i < iNumberOfReels; i++)
			{
				iCurrentClumS = 0;
				iNumberOfClumpSymbolsOnLastReel = 0;
				for (j = 1; j <= iNumberOfRows; j++)
				{
					symbolToExamine = pListReelSets.At(GetAppropriateReelSet()).GetHydraSymbolImage(i, j);
					if (symbolToExamine.GetIndex() == iClumpSymbol)
					{
						iNumberOfClumpSymbolsOnLastReel++;
						iCurrentClumS++;
						if (j == iNumberOfRows)
						{
							if (iCurrentClumS > iLargestClump)
								iLargestClump = iCurrentClumS;
						}
					}
					else
					{
						if (iCurrentClumS > iLargestClump)
							iLargestClump = iCurrentClumS;
						
						//Reset Current Clump
						iCurrentClumS = 0;
					}
					
					if (symbolToExamine.SymbolIsWild())
					{
						iNumberOfClumpSymbolsOnLastReel++;
					}
				}
				
				if (iNumberOfClumpSymbolsOnLastReel > 0)
				{
					if (i == iNumberOfReels - 1 && ClumpPay[i] > 0)
					{
						bClumpAnimationsShouldGoOff = true;
						iLastReel = i;
					}
				}
				else if (i == 0)
				{
					bClumpAnimationsShouldGoOff = false;
				}
				else
				{
					// The pay table is indexed by the last matching reel, so a chain ending on
					// reel 2 reads ClumpPay[2].
					bClumpAnimationsShouldGoOff = ClumpPay[i-1] > 0;
					iLastReel = i-1;
					break;
				}
			}
			// Needs a qualifying pay and a vertical run of at least two clump symbols on some
			// checked reel.
			if (bClumpAnimationsShouldGoOff && iLargestClump > 1)
			{
				if (!bInstaSpinsEnabled)
				{
					// Holds the bonus for 2000 ms after now so the expanding sound and sprites can
					// play. In insta-spin mode the sprites are still created but no wait is
					// queued.
					pSprite_BonusTimer.QueueDummyAction(fCurrentTime + 2000, 1);
					pAssetMap_AwesomeReels.pSample_ExpandingWild.Play();
				}
				
				for (i = 0; i <= iLastReel; i++)
				{
					SetClumpAnimationForReel(i);
				}
			}
		}
		
		protected void UpdateClumpAnimationBonus()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// Finds each vertical run of the clump symbol on one reel and emits one sprite per run
		/// through GenerateClumpSprite. For example, clump symbols on rows 2 to 4 give a start of 2
		/// and a size of 3, emitted when row 4 closes the run.
		/// </summary>
		private void SetClumpAnimationForReel(int iReelID)
		{
			int iClumpSymbol = GetClumpSymbolIndex();
			int j;
			int iStartingClumpPosition = 0;
			int iClumpSize = 0;
			
			for (j = 1; j <= iNumberOfRows; j++)
			{
				if (GetSymbolImageIndex(GetAppropriateReelSet(), iReelID, j) == iClumpSymbol)
				{
					if (iClumpSize == 0)
						iStartingClumpPosition = j;
					iClumpSize++;
					
					// A run that reaches the bottom row has no following cell to end it, so it is
					// emitted here.
					if (j == iNumberOfRows)
					{
						PhantomPoint pPoint_Mid = GetClumpMidPosition(iReelID, iStartingClumpPosition, iClumpSize);
						GenerateClumpSprite(iReelID, iClumpSize, pPoint_Mid);
					}
				}
				else
				{
					if (0 < iClumpSize)
					{
						PhantomPoint pPoint_Mid = GetClumpMidPosition(iReelID, iStartingClumpPosition, iClumpSize);
						GenerateClumpSprite(iReelID, iClumpSize, pPoint_Mid);
						iClumpSize = 0;
					}
				}
			}
		}
		
		protected PhantomPoint GetClumpMidPosition(int iReelID, int iStartingSymbol, int iClumpSize)
		{
			// Starts at the centre of the run's top row and shifts down half a symbol height per
			// extra symbol. For example, a size of 3 with height 100 adds 100, landing on the
			// middle row's centre.
			PhantomPoint pPoint_Mid = GetSymbolMidPosition(GetAppropriateReelSet(), iReelID, iStartingSymbol);
			
			// Reads the clump symbol's height from that reel's symbol list, so GetClumpSymbolIndex
			// must return a real index here.
			float fHeight = pListReelSets.At(GetAppropriateReelSet()).GetHydraSlotReel(iReelID).pListSymbols[GetClumpSymbolIndex()].GetSymbolHeight();
			
			if (iClumpSize > 1)
			{
				pPoint_Mid.y += (iClumpSize-1)*(fHeight/2.0f);
			}
			
			return pPoint_Mid;
		}
		
		/// <summary>
		/// Subclass hook that builds and adds the sprite for one run. The default adds nothing.
		/// </summary>
		protected virtual void GenerateClumpSprite(int iReelID, int iClumpSize, PhantomPoint pPoint_Mid)
		{
		}
		
		/// <summary>
		/// Subclass hook for the clump symbol index. The default -1 matches no symbol image.
		/// </summary>
		protected virtual int GetClumpSymbolIndex()
		{
			return -1;
		}
		
		protected void AddAwesomeBurstBonus(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedToShowTriggeredText = false;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = 1;
			pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.m_bUsePayoutTaskQueue = false;
			// Marks the burst as the active bonus at queue time, before it starts.
			iActiveBonusSet = 1;
			AddBonusToQueue(pBonusInfo, theQueue);
		}
		
		protected void AddPayoutBonus(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			// Queues a separate payout of both paylines and scatters through the payout task
			// queue. After a burst, this is what pays the converted reels.
			pBonusInfo.eTaskType = BonusRoundTasks.PAYOUT;
			pBonusInfo.bAddPaylinePayoutsEvent = true;
			pBonusInfo.bAddScatterPayoutsEvent = true;
			pBonusInfo.m_bUsePayoutTaskQueue = true;
			AddBonusToQueue(pBonusInfo,theQueue);
		}
		
		/// <summary>
		/// Flow: fix the highest paying symbol, turn immediate payout off for the coming payout,
		/// and total the current win. Then show the dummy lines one at a time (state 1) before the
		/// trigger and bursts begin.
		/// </summary>
		protected void InitAwesomeBurstBonus()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			iHighestPayingSymbol = GetHighestPayingSymbol();
			bImmediatePayout = false;
			
			(pSlotCelebrationManager as HydraAwesomeReelsCelebrations).SetImmediatePayout(bImmediatePayout);
			
			pListReelSets.At(GetAppropriateReelSet()).EndPaylineCycle(true);
			(pListReelSets.At(GetAppropriateReelSet()).GetPaylineRenderer() as HydraAwesomeReelsPaylineRenderer).SetShouldCreatePaybox(true);
			
			m_eSubGameState = 1;
			
			// Uses the total bet without the feature bet, unlike the win check, which includes it.
			pList_DummyPayLines = pListReelSets.At(GetAppropriateReelSet()).GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
			
			for (int i = 0; i < pList_DummyPayLines.Size(); i++)
			{
				lBurstInitialSpinPrize += pList_DummyPayLines.At(i).creditsWon;
			}
			
			// When free-spin winnings exist, that line goes at the front so it is shown first.
			if (m_i64FreeSpinWinAmount > 0)
			{
				pWinningLineInfo_FSLineForBurst.text = GetFreeSpinsPaidText(m_i64FreeSpinWinAmount);
				pWinningLineInfo_FSLineForBurst.creditsWon = m_i64FreeSpinWinAmount;
				pList_DummyPayLines.PushFront(pWinningLineInfo_FSLineForBurst);
			}
			
			SlotEventDispatcher.Broadcast(new SlotEventSetDashText(pList_DummyPayLines.At(0).text));
			// The first line is shown at once. UpdateAwesomeBurstBonus shows the rest at 1000
			// intervals.
			pListReelSets.At(GetAppropriateReelSet()).CreatePayline(pList_DummyPayLines.PopFront());
			
			if (!bInstaSpinsEnabled)
				pSprite_BonusTimer.QueueDummyAction(fCurrentTime, 1000);
		}
		
		/// <summary>
		/// Collects visible cells (rows 1 to 4) that are not the highest paying symbol, a wild or
		/// the burst symbol. GetAwesomeBurstPlacement then picks or orders the targets, and the
		/// trigger effect plays on the burst symbol of the last reel.
		/// </summary>
		protected void AnimateAwesomeBurstTrigger()
		{
			int i, j;
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			HydraSymbol symbolImage;
			List<SlotSymbolPosition> validLocations = new List<SlotSymbolPosition>();
			
			for (i = 0; i < iNumberOfReels; i++)
			{
				for (j = 1; j < iNumberOfRows + 1; j ++)
				{
					symbolImage = pListReelSets.At(GetAppropriateReelSet()).GetHydraSymbolImage(i,j);
					if (symbolImage.GetIndex() != iHighestPayingSymbol && !symbolImage.SymbolIsWild() && symbolImage.GetIndex() != GetAwesomeBurstSymbolIndex())
					{
						validLocations.Add(new SlotSymbolPosition(i, j));
					}
				}
			}
			
			list_BurstLocations = GetAwesomeBurstPlacement(validLocations);
			
			// Finds which row of the last reel holds the burst symbol, which is where the
			// fireballs start.
			int iBurstSymbolToTigger = GetSymbolRowOnReel(GetAppropriateReelSet(), iNumberOfReels - 1, GetAwesomeBurstSymbolIndex());
			PhantomPoint pPoint_Mid = GetSymbolMidPosition(GetAppropriateReelSet(), iNumberOfReels - 1, iBurstSymbolToTigger);
			
			if (!bInstaSpinsEnabled)
			{
				pSprite_AwesomeTriggerEffect.SetMidPosition(pPoint_Mid);
				// Timeline from now: fade in 0 to 250, hit sound at 0, burst sound at 500, fade
				// out from 875. The timer waits until 875.
				pSprite_AwesomeTriggerEffect.QueueFade(fCurrentTime, 0.0f, 1.0f, 250);
				pSprite_AwesomeTriggerEffect.QueueStartAnimation(fCurrentTime);
				pSprite_AwesomeTriggerEffect.QueuePlaySound(fCurrentTime, pAssetMap_AwesomeReels.pSamples_AwesomeHit[2]);
				
				pSprite_AwesomeTriggerEffect.QueueFade(fCurrentTime + 875, 1.0f, 0.0f, 250);
				
				fCurrentTime += 500;
				
				pSprite_AwesomeTriggerEffect.QueuePlaySound(fCurrentTime, pAssetMap_AwesomeReels.pSample_AwesomeBurstNew2);
				
				fCurrentTime += 375;
				
				list_BurstSprites.Add(pSprite_AwesomeTriggerEffect);
			
				pSprite_BonusTimer.QueueDummyAction(fCurrentTime, 1);
			}
			// Restarts the fireball sample cycle for each burst sequence.
			iNextBurstToPlay = 0;
			if (list_BurstLocations.Count > 0)
				CreateAwesomeBurstAnimation();
		}
		
		/// <summary>
		/// State 1 shows the remaining dummy lines, then starts the trigger and moves to 2. State 2
		/// converts the first target and waits 375 before moving to 3. State 3 either finishes or
		/// starts the next fireball and returns to 2.
		/// </summary>
		protected void UpdateAwesomeBurstBonus()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			if (pSprite_BonusTimer.ActionsComplete())
			{
				if (m_eSubGameState == 1)
				{
					if (pList_DummyPayLines.Size() > 0)
					{
						SlotEventDispatcher.Broadcast(new SlotEventSetDashText(pList_DummyPayLines.At(0).text));
						pListReelSets.At(GetAppropriateReelSet()).CreatePayline(pList_DummyPayLines.PopFront());
						if (!bInstaSpinsEnabled)
							pSprite_BonusTimer.QueueDummyAction(fCurrentTime, 1000);
					}
					else
					{
						SlotEventDispatcher.Broadcast(new SlotEventSetDashText(string.Empty));
						pListReelSets.At(GetAppropriateReelSet()).EndPaylineCycle(true);
						AnimateAwesomeBurstTrigger();
						m_eSubGameState = 2;
					}
				}
				else if (m_eSubGameState == 2)
				{					
					if (list_BurstLocations.Count > 0)
					{ 
						SlotSymbolPosition pSymbolPosition = list_BurstLocations[0];
						int iReelID = pSymbolPosition.reel;
						int iRow = pSymbolPosition.row;
						// The cell changes only once the timer has passed the explosion, so each
						// target changes about 1375 + 375 = 1750 after its fireball launches.
						pListReelSets.At(GetAppropriateReelSet()).SetSymbolType(iReelID, iRow, iHighestPayingSymbol);
						list_BurstLocations.RemoveAt(0);
					}
					// This wait runs even when there are no targets left, so state 3 still sees an
					// empty list and finishes.
					pSprite_BonusTimer.QueueDummyAction(fCurrentTime, 375);
					m_eSubGameState = 3;
				}
				else if (m_eSubGameState == 3)	
				{
					if (list_BurstLocations.Count == 0)
					{
						m_eSubGameState = 0;
						bJustFinishedAwesomeBurst = true;
						
						if (m_i64FreeSpinWinAmount > 0)
						{
							// The copy keeps the free-spin text but has no symbols, credits or
							// payboxes, so it is listed without being paid again.
							WinningLineInfo pWinningLineFreeSpin = pWinningLineInfo_FSLineForBurst.Clone();			
							pWinningLineFreeSpin.SetSymbolsInPayline(new PhantomArrayList<HydraSymbol>());
							pWinningLineFreeSpin.creditsWon = 0;
							pWinningLineFreeSpin.winningSymbolCount = 0;
							pWinningLineFreeSpin.bUsePayboxes = false;
							pListReelSets.At(GetAppropriateReelSet()).AddWinningLine(pWinningLineFreeSpin);
						}
						
						WinningLineInfo pWinningLineInitialSpin = new WinningLineInfo();
						pWinningLineInitialSpin.text = "Initial Spin: " + HydraUtil.GetFormattedNumberStringFromPennies(lBurstInitialSpinPrize, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
						pListReelSets.At(GetAppropriateReelSet()).AddWinningLine(pWinningLineInitialSpin);
						
						// Hands back to the queue, where the payout added after the burst pays the
						// converted reels.
						CheckPayoutStatus();
					}
					else
					{
						m_eSubGameState = 2;
						// Drops the previous fireball and explosion sprites before the next pair
						// is added.
						list_BurstSprites.Clear();
						CreateAwesomeBurstAnimation();
					}
				}
			}
		}
		
		protected int GetHighestPayingSymbol()
		{
			// Among the winning dummy lines, picks the symbol that sits highest in the subclass's
			// low-to-high rank list. For example, with ranks [3, 7, 1] and wins on symbols 7 and
			// 3, the positions are 1 and 0, so it returns 7.
			PhantomArrayList<WinningLineInfo> pWinLine = pListReelSets.At(GetAppropriateReelSet()).GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
			int i, iIndex;
			int iSymbol = -1;
			List<int> symbolsLowToHigh = GetSymbolRankListLowToHigh();
			iSymbol = -1;
			
			for (i = 0; i < pWinLine.Size(); i++)
			{
				if (pWinLine.At(i).creditsWon > 0)
				{
					iIndex = pWinLine.At(i).GetWinningSymbol();
					if (iSymbol < symbolsLowToHigh.IndexOf(iIndex))
					{
						iSymbol = symbolsLowToHigh.IndexOf(iIndex);
					}
				}
				
			}
			
			// Needs at least one winning line whose symbol appears in the rank list; otherwise
			// iSymbol stays -1 and List indexing throws ArgumentOutOfRangeException.
			return symbolsLowToHigh[iSymbol];
		}
		
		protected bool AwesomeBurstConditionsMet()
		{
			// A burst needs both a win and at least one burst symbol on the last reel.
			if (!GetIsWinningCombinationOnReels() || GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), iNumberOfReels - 1, GetAwesomeBurstSymbolIndex()) == 0)
			{
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Subclass hook for the symbol indices ordered from lowest to highest paying. The default
		/// is empty.
		/// </summary>
		protected virtual List<int> GetSymbolRankListLowToHigh()
		{
			List<int> symbolRankLowToHigh = new List<int>();
			
			return symbolRankLowToHigh;
		}
		
		protected virtual int GetAwesomeBurstSymbolIndex()
		{
			return -1;
		}
		
		/// <summary>
		/// Subclass hook to choose or order burst targets. The default keeps every valid cell in
		/// reel-then-row order.
		/// </summary>
		protected virtual List<SlotSymbolPosition> GetAwesomeBurstPlacement(List<SlotSymbolPosition> validLocaitons)
		{
			return validLocaitons;
		}
		
		/// <summary>
		/// Launches one fireball from the burst symbol on the last reel to the first pending
		/// target, then an explosion there when it lands. Timeline: flight 0 to 1375, shrink from
		/// 900, explosion at 1375, timer until 1750, explosion fade at 2250.
		/// </summary>
		private void CreateAwesomeBurstAnimation()
		{
			int iReelID, iRowID;
			PhantomPoint pPoint_End;
			
			int iBurstSymbolToTigger = GetSymbolRowOnReel(GetAppropriateReelSet(), iNumberOfReels - 1, GetAwesomeBurstSymbolIndex());
			PhantomPoint pPoint_Mid = GetSymbolMidPosition(GetAppropriateReelSet(), iNumberOfReels - 1, iBurstSymbolToTigger);
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			// Reads the first pending target (the caller makes one only while a target is left).
			SlotSymbolPosition pSymbolPosition = list_BurstLocations[0];
			iReelID = pSymbolPosition.reel;
			iRowID = pSymbolPosition.row;
			
			// Get the target
			pPoint_End = pListReelSets.At(GetAppropriateReelSet()).GetSymbolMidPosition(iReelID, iRowID);
			
			PhantomSprite pSprite_Replication_Fireball = new PhantomSprite();
			// In insta-spin mode the fireball sprite stays empty but is still added to the list.
			// The sample index still advances below.
			if (!bInstaSpinsEnabled)
			{
				pSprite_Replication_Fireball.CreateFromParticleSystem(pAssetMap_AwesomeReels.pPart_BurstFly);
				pSprite_Replication_Fireball.SetMidPosition(pPoint_Mid);
				pSprite_Replication_Fireball.SetFadeLevel(0);
				
				pSprite_Replication_Fireball.QueueFade(fCurrentTime, 0.0f, 1.0f, 250);
				pSprite_Replication_Fireball.QueueStartAnimation(fCurrentTime);
				pSprite_Replication_Fireball.QueueFadeInSound(fCurrentTime,250,pAssetMap_AwesomeReels.pSamples_ReplicationFireball[iNextBurstToPlay],false,100);
				pSprite_Replication_Fireball.QueueFadeOutSound(fCurrentTime + 1375, 250,pAssetMap_AwesomeReels.pSamples_ReplicationFireball[iNextBurstToPlay],false);
			}
			
			iNextBurstToPlay++;
			
			// Four fireball samples are used in turn: 0, 1, 2, 3, then back to 0.
			if (iNextBurstToPlay == 4)
				iNextBurstToPlay = 0;
			
			if (!bInstaSpinsEnabled)
			{
				// Rows 1 and 2 curve with a positive skew and rows 3 and 4 with a negative one, so
				// the arc bends differently for upper and lower targets.
				if (iRowID < 3)
				{
					pSprite_Replication_Fireball.QueueSkewedParabola(fCurrentTime, pPoint_Mid, pPoint_End, 0.25f, (int) 1375);
				}
				else
				{
					pSprite_Replication_Fireball.QueueSkewedParabola(fCurrentTime, pPoint_Mid, pPoint_End, -0.25f, (int) 1375);
				}

				pSprite_Replication_Fireball.QueueScale(fCurrentTime + 900.0f, 1.0f, 0.0f, 700);
				
				// The explosion timeline below starts where the fireball flight ends.
				fCurrentTime += 1375;
				
				pSprite_Replication_Fireball.QueueFade(fCurrentTime, 1.0f, 0.0f, 250);
			}
			
			list_BurstSprites.Add(pSprite_Replication_Fireball);
			
			// Burst
			PhantomSprite pSprite_Replication_Burst = new PhantomSprite();
			pSprite_Replication_Burst.CreateFromParticleSystem(pAssetMap_AwesomeReels.pPart_BurstExplode);
			pSprite_Replication_Burst.SetMidPosition(pPoint_End);
			// The explosion is created even in insta-spin mode but stays faded out, since no
			// actions are queued for it.
			pSprite_Replication_Burst.SetFadeLevel(0);
			
			if (!bInstaSpinsEnabled)
			{
				pSprite_Replication_Burst.QueueFade(fCurrentTime, 0.0f, 1.0f, 250);
				pSprite_Replication_Burst.QueueStartAnimation(fCurrentTime);
				pSprite_Replication_Burst.QueuePlaySound(fCurrentTime, pAssetMap_AwesomeReels.pSample_AwesomeReplication);
			
				pSprite_BonusTimer.QueueDummyAction(fCurrentTime + 375, 1);
				
				fCurrentTime += 875;
				
				pSprite_Replication_Burst.QueueFade(fCurrentTime, 1.0f, 0.0f, 250);
			}
			
			list_BurstSprites.Add(pSprite_Replication_Burst);
		}
		
		protected override void HandleWinningSpin(long lWinAmount)
		{
			// On the first payout of a spin that will burst, the win is paid immediately, with no
			// paybox and no payline cycling. bJustFinishedAwesomeBurst keeps the post-burst payout
			// from doing the same.
			if (AwesomeBurstConditionsMet() && !bJustFinishedAwesomeBurst)
			{
				bImmediatePayout = true;
				(pSlotCelebrationManager as HydraAwesomeReelsCelebrations).SetImmediatePayout(bImmediatePayout);
				(pListReelSets.At(GetAppropriateReelSet()).GetPaylineRenderer() as HydraAwesomeReelsPaylineRenderer).SetShouldCreatePaybox(false);
			}
			
			base.HandleWinningSpin(lWinAmount);
		}
		
		protected override void StartPaylineCycling(int iSetID)
		{
			if (!bImmediatePayout)
				base.StartPaylineCycling(iSetID);
		}
		
		public override void UpdateGame()
		{
			base.UpdateGame();
			
			if (m_eGameState == GameStates.SHOWING_PAYOUTS)
			{
				// During immediate payout the remaining credits are awarded on every frame spent
				// in SHOWING_PAYOUTS.
				if (bImmediatePayout == true)
				{
					AwardRemainingCredits();			
				}
			}	
			
			// Runs every frame so scale and flip actions reach the symbol transform and the reel
			// frame.
			UpdateControlSprite();
		}	
		
		protected void AddAwesomeMultiplierBonus(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedToShowTriggeredText = false;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = 2;
			pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.m_bUsePayoutTaskQueue = false;
			AddBonusToQueue(pBonusInfo, theQueue);
		}
		
		/// <summary>
		/// Runs only when the subclass reports a multiplier symbol and the reels show a win. It
		/// plays the trigger effect on that symbol's row of the last reel and delegates the scale
		/// effect to SetupMultiplierScaleEffect.
		/// </summary>
		protected void InitAwesomeMultiplierBonus()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			int bReturnCode;
			long lWinningLineTotal = 0;
			
			int iMultiplier = GetMultiplierSymbolIndexOnReel();
			
			PhantomArrayList<WinningLineInfo> pWinLine = pListReelSets.At(GetAppropriateReelSet()).GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
			
			for (int i = 0; i < pWinLine.Size(); i++)
			{
				lWinningLineTotal += pWinLine.At(i).creditsWon;
			}
			
			if (iMultiplier != -1 && GetIsWinningCombinationOnReels())
			{
				int iMultiplierRow = GetSymbolRowOnReel(GetAppropriateReelSet(), iNumberOfReels - 1, iMultiplier);
				PhantomPoint pPoint_Mid = GetSymbolMidPosition(GetAppropriateReelSet(), iNumberOfReels - 1, iMultiplierRow);
				if (!bInstaSpinsEnabled)
				{
					pSprite_AwesomeTriggerEffect.SetMidPosition(pPoint_Mid);
					pSprite_AwesomeTriggerEffect.QueueFade(fCurrentTime, 0.0f, 1.0f, 1);
					pSprite_AwesomeTriggerEffect.QueueStartAnimation(fCurrentTime);
					list_MultiplierSprites.Add(pSprite_AwesomeTriggerEffect);
				}
				
				// The returned value selects a hit sample; -1 means no sound plays.
				bReturnCode = SetupMultiplierScaleEffect(fCurrentTime, iMultiplier, pPoint_Mid);
				
				if (bReturnCode != -1)
				{
					pAssetMap_AwesomeReels.pSamples_AwesomeHit[bReturnCode].Play();
				}
				
				if (!bInstaSpinsEnabled)
					pSprite_BonusTimer.QueueDummyAction(fCurrentTime, 1000);
				// The multiplier becomes the active bonus only when the effect actually ran.
				iActiveBonusSet = 2;
			}
		}
		
		protected void UpdateAwesomeMultiplierBonus()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				// The multiplier sprites are dropped once the timer finishes, then the bonus ends.
				list_MultiplierSprites.Clear();
				CheckPayoutStatus();
			}	
		}
		
		/// <summary>
		/// Subclass hook for the multiplier symbol on the last reel. -1 means none, which skips the
		/// multiplier bonus.
		/// </summary>
		protected virtual int GetMultiplierSymbolIndexOnReel()
		{
			return -1;
		}
		
		/// <summary>
		/// Subclass hook for the sprite showing a multiplier value. The default is null.
		/// </summary>
		protected virtual PhantomSprite GetMultiplierNumberSprite(int iMultiplierValue)
		{
			return null;
		}

		/// <summary>
		/// Subclass hook that queues the multiplier animation and returns an index into the hit
		/// samples, or -1 for no sound.
		/// </summary>
		protected virtual int SetupMultiplierScaleEffect(float fTime, int iMultiplierSymbol, PhantomPoint pPoint_SymbolMid)
		{
			return -1;
		}

		
		protected void AddAwesomeRespinBonus(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedToShowTriggeredText = false;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = 3;
			pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.m_bUsePayoutTaskQueue = false;
			iActiveBonusSet = 3;
			AddBonusToQueue(pBonusInfo, theQueue);
		}
		
		protected bool AwesomeRespinConditionsMet()
		{
			// A respin needs a win or a free-spin trigger, and at least one respin symbol on the
			// last reel.
			if ((!GetIsWinningCombinationOnReels() && !FreeSpinsConditionsMet()) || 
				GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), iNumberOfReels - 1, GetAwesomeRespinSymbolIndex()) == 0)
			{
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Subclass hook for the respin symbol index. The default -1 matches no image.
		/// </summary>
		protected virtual int GetAwesomeRespinSymbolIndex()
		{
			return -1;
		}
		
		/// <summary>
		/// Adds reel filter 63 to every reel of the current set; it is removed at the end of the
		/// respin or when free spins are queued. Then it clears all locks, plays the trigger, grays
		/// other symbols, locks the symbols already winning and moves to state 4.
		/// </summary>
		protected void InitAwesomeRespinBonus()
		{
			for (int iReelID = 0; iReelID < iNumberOfReels; iReelID++)
			{
				pSlotCollectablesManager.filterTableController.ReelFilterAdd(GetAppropriateReelSet(), iReelID, 63);
				for (int iRowID = 0; iRowID <= iNumberOfRows + 1; iRowID++)
				{
					iRespinSymbolTracker[iReelID][iRowID] = -1;
				}
			}
			
			iTotalRespinsOccured = 0;
			TriggerRespinGraphics();
			SetNonAwesomeSymbolsToBeGray();
			SetRespinActiveSymbols();
			// When free spins were triggered during this respin, the bonus landing count is kept
			// so later landings continue from it.
			if (!bFreeSpinsTriggeredOnRespin)
				iBonusSymbolsLanded = 0;
			
			m_eSubGameState = 4;
		}
		
		protected void UpdateAwesomeRespinBonus()
		{
			int i, j;
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			if (pSprite_BonusTimer.ActionsComplete())
			{
				// State 4 spins the reels and moves to 5. State 5 waits until every reel has
				// stopped, then waits 500 and moves to 7. State 7 counts the spin and either
				// respins or finishes. State 6 removes the reel filter and ends.
				if (m_eSubGameState == 4)
				{
					if (!bInstaSpinsEnabled)
						SpinActiveReels();
					else
						InstaSpinReels(false);
					
					m_eSubGameState = 5;
				}
				else if (m_eSubGameState == 5)
				{
					if (!AreAnyReelsSpinning())
					{
					if (!bInstaSpinsEnabled)
						pSprite_BonusTimer.QueueDummyAction(fCurrentTime, 500);
						m_eSubGameState = 7;
					}
				}
				else if (m_eSubGameState == 7)
				{
					iTotalRespinsOccured++;
					// The counter rises before this check, so the spin that brings it to 11 is the
					// last. That allows at most 11 respin spins while the respin symbol keeps
					// showing on the last reel.
					if (GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), iNumberOfReels - 1, GetAwesomeRespinSymbolIndex()) > 0 &&
						iTotalRespinsOccured < 11)
					{
						TriggerRespinGraphics();
						SetRespinActiveSymbols();
						if (!bFreeSpinsTriggeredOnRespin)
							iBonusSymbolsLanded = 0;
							
						m_eSubGameState = 4;
					}
					else
					{
						SetAllSymbolsToBeFadedIn();
						// Writes every locked symbol back into its cell, rows 0 to 5 included, so
						// the payout and later checks see the locked layout. Unlocked cells are
						// set to their current image.
						for (i = 0; i < iNumberOfReels; i++)
						{
							for (j = 0; j <= iNumberOfRows + 1; j++)
							{
								if (iRespinSymbolTracker[i][j] != -1)
								{
									pListReelSets.At(GetAppropriateReelSet()).SetSymbolType(i, j, iRespinSymbolTracker[i][j]);
								}
								else
								{
									pListReelSets.At(GetAppropriateReelSet()).SetSymbolType(i, j, GetSymbolImageIndex(GetAppropriateReelSet(), i, j));
								}
							}
						}	
						
						list_RespinLockingSymbols.Clear();
						list_RespinOverlaySprites.Clear();
						list_RespinBorderSprites.Clear();

						if (FreeSpinsConditionsMet() && !bTestBaseGameOnly)
						{
							if (!IsDoingFreeSpins)
							{
								// Pushed to the front of the relevant queue so the free-spin
								// trigger plays before anything already waiting.
								AddFreeSpinBonusToQueue(GetRelevantTaskQueue(), true);
							}
							else
							{
								AddRetriggerBonusToQueue(GetRelevantTaskQueue());
							}
							
						}
							
						// Checked after the locked symbols are written back, so a burst can follow
						// a respin that ends in a win.
						if (AwesomeBurstConditionsMet())
						{
							AddAwesomeBurstBonus(GetRelevantTaskQueue());
							AddClumpAnimationBonus(GetRelevantTaskQueue());
							AddPayoutBonus(GetRelevantTaskQueue());
						}
						
						if (!bInstaSpinsEnabled)
							pSprite_BonusTimer.QueueDummyAction(fCurrentTime, 1000);
						m_eSubGameState = 6;
					}
				}
				else if (m_eSubGameState == 6)
				{
					for (i = 0; i < iNumberOfReels; i++)
					{
						pSlotCollectablesManager.filterTableController.ReelFilterRemove(GetAppropriateReelSet(), i, 63);
					}
					
					CheckPayoutStatus();
				}
			}
		}
		
		/// <summary>
		/// Same timeline as the burst trigger, but with the respin sound at 500 and the respin loop
		/// started on the timer at 875. HandleRespinReelLandedEvent fades that loop out when the
		/// last reel lands.
		/// </summary>
		protected void TriggerRespinGraphics()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			int iRespinSymbolToTigger = GetSymbolRowOnReel(GetAppropriateReelSet(), iNumberOfReels - 1, GetAwesomeRespinSymbolIndex());
			PhantomPoint pPoint_Mid = GetSymbolMidPosition(GetAppropriateReelSet(), iNumberOfReels - 1, iRespinSymbolToTigger);
			if (!bInstaSpinsEnabled)
			{
				pSprite_AwesomeTriggerEffect.SetMidPosition(pPoint_Mid);
				pSprite_AwesomeTriggerEffect.QueueFade(fCurrentTime, 0.0f, 1.0f, 250);
				pSprite_AwesomeTriggerEffect.QueueStartAnimation(fCurrentTime);
				pSprite_AwesomeTriggerEffect.QueuePlaySound(fCurrentTime, pAssetMap_AwesomeReels.pSamples_AwesomeHit[2]);
				
				pSprite_AwesomeTriggerEffect.QueueFade(fCurrentTime + 875, 1.0f, 0.0f, 250);
				
				fCurrentTime += 500;
				pSprite_AwesomeTriggerEffect.QueuePlaySound(fCurrentTime, pAssetMap_AwesomeReels.pSample_AwesomeRespin_New);
				
				fCurrentTime += 375;
				
				list_BurstSprites.Add(pSprite_AwesomeTriggerEffect);
			
				pSprite_BonusTimer.QueuePlaySound(fCurrentTime, pAssetMap_AwesomeReels.pSample_AwesomeRespin);
				pSprite_BonusTimer.QueueDummyAction(fCurrentTime, 1);
			}
		}
		
		/// <summary>
		/// Builds a merged grid for rows 0 to 5: the locked symbol where the tracker holds one,
		/// otherwise the symbol currently shown.
		/// </summary>
		protected int[][] GetRespinReelStatus()
		{
			int[][] ReturnArray = new int[iNumberOfReels][];
			
			for (int i = 0; i < iNumberOfReels; i++)
			{
				ReturnArray[i] = new int[iNumberOfRows + 2];
				for (int j = 0; j <= iNumberOfRows + 1; j++)
				{
					int actualSymbol = pListReelSets.At(GetAppropriateReelSet()).GetSymbolImageIndex(i, j);
					if (iRespinSymbolTracker[i][j] == -1)
						ReturnArray[i][j] = actualSymbol;
					else
						ReturnArray[i][j] = iRespinSymbolTracker[i][j];
				}
			}
			
			return ReturnArray;
		}
		
		public virtual void HandleRespinReelLandedEvent(int iReelSetID, int iReelID)
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			int i, j;
			
			// Once the last reel lands, the respin loop sound fades out over 1000.
			if (iReelID == iNumberOfReels - 1 && !bInstaSpinsEnabled)
				pSprite_BonusTimer.QueueFadeOutSound(fCurrentTime, 1000, pAssetMap_AwesomeReels.pSample_AwesomeRespin,false);
			
			// Only visible rows are checked. Each newly locked cell gets its overlay and border.
			for (i = 1; i <= iNumberOfRows; i++)
			{
				if (ShouldSymbolBeLocked(iReelID, i))
				{
					j = GetSymbolImageIndex(GetAppropriateReelSet(), iReelID, i);
					AddRespinOverlay(iReelID, i, j);
				}
			}
		}
		
		/// <summary>
		/// A cell locks only if it is unlocked and its symbol is in the locking list. A bonus
		/// symbol also must not already be locked on this reel. Every earlier reel must then have a
		/// matching locked cell.
		/// </summary>
		protected bool ShouldSymbolBeLocked(int iReelID, int iRowID)
		{
			int iSymbolID = GetSymbolImageIndex(GetAppropriateReelSet(), iReelID, iRowID);
			
			if (iRespinSymbolTracker[iReelID][iRowID] == -1 && list_RespinLockingSymbols.Contains(iSymbolID))
			{
				int i;
				if (GetSymbolIndexIsBonus(iSymbolID))
				{
					for (i = 1; i <= iNumberOfRows; i++)
					{
						if (iRespinSymbolTracker[iReelID][i] == iSymbolID)
						{
							return false;
						}
					}
				}
				
				// For a bonus, an earlier reel needs the same bonus locked. For a wild, it needs
				// any locked non-bonus symbol. For anything else, it needs the same symbol or a
				// locked wild. For example, symbol 3 on reel 2 needs 3 or a wild locked on reels 0
				// and 1. Reel 0 skips this loop.
				for (i = iReelID - 1; i >= 0; i--)
				{
					bool bSymbolIsOnPreviousReel = false;
					for (int j = 1; j <= iNumberOfRows; j++)
					{
						if (GetSymbolIndexIsBonus(iSymbolID))
						{
							if (iRespinSymbolTracker[i][j] == iSymbolID)
							{
								bSymbolIsOnPreviousReel = true;
							}
						}
						else if (GetSymbolIndexIsWild(iSymbolID))
						{
							if (iRespinSymbolTracker[i][j] != -1 && !GetSymbolIndexIsBonus(iRespinSymbolTracker[i][j]))
							{
								bSymbolIsOnPreviousReel = true;
							}
						}
						else
						{
							if (iRespinSymbolTracker[i][j] == iSymbolID || GetSymbolIndexIsWild(iRespinSymbolTracker[i][j]))
							{
								bSymbolIsOnPreviousReel = true;
							}
						}
					}
					
					if (!bSymbolIsOnPreviousReel)
					{
						return false;
					}
				}
				
				// Locking is a side effect: the tracker is written here, and callers add the
				// overlay.
				iRespinSymbolTracker[iReelID][iRowID] = iSymbolID;
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// Takes each visible row of reel 0 as a master symbol and follows matches (the same
		/// symbol, or a wild unless the master is a bonus) reel by reel until a reel has none. If
		/// the pay for the last matching reel is positive, or the master is a bonus and free spins
		/// trigger, every collected cell locks.
		/// </summary>
		protected virtual void SetRespinActiveSymbols()
		{
			int i, j, k, iCurrentReel;
			int[][] respinReelStatus = GetRespinReelStatus();
			int[] pHydraPays;
			bool masterSymbolMatchFoundOnCurrentReel;
			List<SlotSymbolPosition> masterSymbolPositionList = new List<SlotSymbolPosition>();
			SlotSymbolPosition masterSymbolPosition;
			int masterSymbol;
			
			//Each visible row of the first reel provides a master symbol
			for (i = 1; i <= iNumberOfRows; i++)
			{
				masterSymbol = respinReelStatus[0][i];
				pHydraPays = mathModel.GetHydraSymbolPays(masterSymbol);
				
				masterSymbolPositionList.Clear();
				masterSymbolMatchFoundOnCurrentReel = true;
				iCurrentReel = 0;
				// Check for matches on all reels and adding symbols to list for payout
				for (j = 0; j < iNumberOfReels && masterSymbolMatchFoundOnCurrentReel; j++)
				{
					masterSymbolMatchFoundOnCurrentReel = false;
					for (k = 1; k <= iNumberOfRows; k++)
					{
						if (respinReelStatus[j][k] == masterSymbol || 
							(GetSymbolIndexIsWild(respinReelStatus[j][k]) && !GetSymbolIndexIsBonus(masterSymbol)))
						{
							masterSymbolPosition = new SlotSymbolPosition(j, k);
							masterSymbolPositionList.Add(masterSymbolPosition);
							masterSymbolMatchFoundOnCurrentReel = true;
							// Steps at most once per reel, so after the loop this holds the index
							// of the last reel with a match. For example, matches on reels 0 and 1
							// only give 1, and pHydraPays[1] is checked.
							if (iCurrentReel < j)
								iCurrentReel++;
						}
					}
					
					// The chain is judged when a reel misses or when reel 5, the last, has been
					// scanned.
					if (!masterSymbolMatchFoundOnCurrentReel || j == 5)
					{
						if (pHydraPays[iCurrentReel] > 0 || 
							(GetSymbolIndexIsBonus(masterSymbol) && FreeSpinsConditionsMet()))
						{
							if (GetSymbolIndexIsBonus(masterSymbol))
								bFreeSpinsTriggeredOnRespin = true;
							for (k = 0; k < masterSymbolPositionList.Count; k++)
							{
								masterSymbolPosition = masterSymbolPositionList[k];
								
								SetSymbolToBeFadedIn(masterSymbol);
								
								if (!list_RespinLockingSymbols.Contains(masterSymbol))
									list_RespinLockingSymbols.Add(masterSymbol);
								
								// The tracker check keeps cells that are already locked, or
								// collected twice by a repeated master symbol, from getting a
								// second overlay.
								if (iRespinSymbolTracker[masterSymbolPosition.reel][masterSymbolPosition.row] == -1)
								{
									iRespinSymbolTracker[masterSymbolPosition.reel][masterSymbolPosition.row] = pListReelSets.At(GetAppropriateReelSet()).GetSymbolImageIndex(masterSymbolPosition.reel, masterSymbolPosition.row);
									AddRespinOverlay(masterSymbolPosition.reel, masterSymbolPosition.row, iRespinSymbolTracker[masterSymbolPosition.reel][masterSymbolPosition.row]);
								}
							}
						}
					}
					
					// No need to make sure the game is going to pay as the loop will continue until the resin completes
					// If there is no way to win, more respins will come
				}
			}
			
			// Subclass hook so wilds can be allowed to lock in later respins.
			AddWildToRespinLockingList();
		}
		
		/// <summary>
		/// Subclass hook for wild symbols. With the default false, wilds never substitute in respin
		/// matching.
		/// </summary>
		protected virtual bool GetSymbolIndexIsWild(int iSymbolID)
		{
			return false;
		}
		
		/// <summary>
		/// Subclass hook for bonus symbols. With the default false, no bonus landing or bonus
		/// locking happens.
		/// </summary>
		protected virtual bool GetSymbolIndexIsBonus(int iSymbolID)
		{
			return false;
		}
		
		/// <summary>
		/// Subclass hooks that change symbol shading during respins. The defaults do nothing.
		/// </summary>
		protected virtual void SetNonAwesomeSymbolsToBeGray()
		{
		}
		
		protected virtual void AddWildToRespinLockingList()
		{
		}
		
		protected virtual void SetAllSymbolsToBeFadedIn()
		{
		}
		
		protected virtual void SetSymbolToBeFadedIn(int iSymbolID)
		{
		}
		
		/// <summary>
		/// Lays a copy of the symbol's animation and a red frame over the cell, both fading in 400
		/// after now. In insta-spin mode neither sprite is added.
		/// </summary>
		protected virtual void AddRespinOverlay(int iReelID, int iRowID, int iSymbolID)
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS() + 400;
			PhantomSprite pSprite = new PhantomSprite();
			if (!bInstaSpinsEnabled)
			{
				pSprite.CreateFromAnimatingComposition(pListReelSets.At(GetAppropriateReelSet()).GetReel(iReelID).pListSymbols[iSymbolID].GetAnimatingComposition());
				pSprite.SetFadeLevel(0);
				pSprite.SetMidPosition(pListReelSets.At(GetAppropriateReelSet()).GetSymbolMidPosition(iReelID, iRowID));
				pSprite.QueueFade(fCurrentTime, 0, 1, 1);
				list_RespinOverlaySprites.Add(pSprite);
			}
			
			PhantomSprite pPhantomSpriteOverlay = new PhantomSprite();
			if (!bInstaSpinsEnabled)
			{
				pPhantomSpriteOverlay.CreateFromAnimatingAEComposition(pAssetMap_AwesomeReels.pAEComp_RedFrame);
				pPhantomSpriteOverlay.SetFadeLevel(0);
				pPhantomSpriteOverlay.SetMidPosition(pListReelSets.At(GetAppropriateReelSet()).GetSymbolMidPosition(iReelID, iRowID));
				pPhantomSpriteOverlay.QueueStartAnimation(fCurrentTime);
				pPhantomSpriteOverlay.QueueFade(fCurrentTime, 0, 1, 1);
				list_RespinBorderSprites.Add(pPhantomSpriteOverlay);
			}
		}
		
		/// <summary>
		/// Queues three tasks in order: the trigger and first transition (5), the free-spin task
		/// (4), which carries the second transition (6) in its own queue, and the after-transition
		/// task (8). The trigger sample plays at queue time.
		/// </summary>
		protected virtual void AddFreeSpinBonusToQueue(PhantomArrayList<BonusInformation> theQueue, bool bShouldBePushedToFront)
		{
			pAssetMap_AwesomeReels.pSample_AwesomeBonusTriggered.Play();
			
			BonusInformation pBonusInfo1 = new BonusInformation();
			pBonusInfo1.bHideHUDItems = false;
			pBonusInfo1.bNeedsToShowPaylineInfo = false;
			pBonusInfo1.bNeedToShowTriggeredText = true;
			pBonusInfo1.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo1.iUniqueID = 5;
			pBonusInfo1.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonusInfo1.iUniqueID);
			pBonusInfo1.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo1.iUniqueID);
			pBonusInfo1.m_bUsePayoutTaskQueue = false;
			pBonusInfo1.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			// With bNeedsToShowPaylineInfo false, this line is stored on the task but not added to
			// the reel set.
			SetWinningLinesForBonus(pBonusInfo1, GetAppropriateReelSet());
			
			BonusInformation pBonusInfo2 = new BonusInformation();
			pBonusInfo2.bHideHUDItems = false;
			pBonusInfo2.bNeedsToShowPaylineInfo = true;
			pBonusInfo2.bNeedToShowTriggeredText = false;
			pBonusInfo2.eTaskType = BonusRoundTasks.FREE_SPINS;
			pBonusInfo2.iUniqueID = 4;
			pBonusInfo2.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonusInfo2.iUniqueID);
			pBonusInfo2.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo2.iUniqueID);
			pBonusInfo2.m_bUsePayoutTaskQueue = true;
			pBonusInfo2.iFreeSpinCount = GetNumberOfFreeSpinsAwarded(GetAppropriateReelSet());
			pBonusInfo2.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddTransInBToFreeSpinsQueue(pBonusInfo2.m_TaskQueue);
			SetWinningLinesForBonus(pBonusInfo2, GetAppropriateReelSet());
			// A copy of the free-spin line is kept, without payboxes, so a later burst can list
			// it.
			pWinningLineInfo_FSLineForBurst = pBonusInfo2.line.Clone();
			pWinningLineInfo_FSLineForBurst.bUsePayboxes = false;
			
			BonusInformation pBonusInfo3 = new BonusInformation();
			pBonusInfo3.bHideHUDItems = false;
			pBonusInfo3.bNeedsToShowPaylineInfo = false;
			pBonusInfo3.bNeedToShowTriggeredText = false;
			pBonusInfo3.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo3.iUniqueID = 8;
			pBonusInfo3.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonusInfo3.iUniqueID);
			pBonusInfo3.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo3.iUniqueID);
			pBonusInfo3.m_bUsePayoutTaskQueue = false;
			pBonusInfo3.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			iActiveBonusSet = 4;
				
			// The tasks are pushed to the front in reverse, so they sit at the front in the order
			// 5, 4, 8.
			if (bShouldBePushedToFront)
			{
				theQueue.PushFront(pBonusInfo3);
				theQueue.PushFront(pBonusInfo2);
				theQueue.PushFront(pBonusInfo1);
			}
			else
			{
				AddBonusToQueue(pBonusInfo1, theQueue);
				AddBonusToQueue(pBonusInfo2, theQueue);
				AddBonusToQueue(pBonusInfo3, theQueue);
			}
			// Removes the respin reel filter in case free spins were triggered from a respin.
			for (int iNumReel = 0; iNumReel < iNumberOfReels; iNumReel++)
			{
				pSlotCollectablesManager.filterTableController.ReelFilterRemove(GetAppropriateReelSet(), iNumReel, 63);
			}
		}
		
		protected virtual void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo1 = new BonusInformation();
			pBonusInfo1.bHideHUDItems = false;
			pBonusInfo1.bNeedsToShowPaylineInfo = false;
			pBonusInfo1.bNeedToShowTriggeredText = true;
			pBonusInfo1.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo1.iUniqueID = 9;
			pBonusInfo1.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonusInfo1.iUniqueID);
			pBonusInfo1.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo1.iUniqueID);
			pBonusInfo1.m_bUsePayoutTaskQueue = false;
			pBonusInfo1.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(pBonusInfo1, theQueue);
			
			// Marks that this spin retriggered; ResetSpinBasedVariables clears it.
			bRetriggered = true;
		}
		
		protected virtual void AddTransInBToFreeSpinsQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.bNeedToShowTriggeredText = false;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = 6;
			pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.m_bUsePayoutTaskQueue = true;
			pBonusInfo.iFreeSpinCount = GetNumberOfFreeSpinsAwarded(GetAppropriateReelSet());
			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(pBonusInfo,theQueue);
		}
		
		protected virtual void AddTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.bNeedToShowTriggeredText = false;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = 7;
			pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.m_bUsePayoutTaskQueue = false;
			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(pBonusInfo,theQueue);
		}
		
		/// <summary>
		/// Collects bonus symbols reel by reel from reel 0. A reel without one ends the scan; for
		/// example, bonuses on reels 0, 1 and 3 collect reels 0 and 1 only. Nothing is collected
		/// unless FreeSpinsConditionsMet. The line replaces the task's own.
		/// </summary>
		protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			PhantomArrayList< HydraSymbol > paySymbols = new PhantomArrayList< HydraSymbol >();
			HydraSymbol symbolToExamine = null;
			int iSetID = iSetIDToQuery;
			
			int i, j;
			bool delayedTest = true;
			
			WinningLineInfo pWinningLine = new WinningLineInfo();
			pWinningLine.winningLineType = pBonusInfo.line.winningLineType;
			
			for (i = 0; i < pListReelSets[iSetID].GetNumberOfReels() && delayedTest; i++)
			{
				delayedTest = false;
				for (j = 1; j < pListReelSets[iSetID].GetNumberOfVisibleRowsForReel(i) + 1; j++)
				{
					symbolToExamine = pListReelSets[iSetID].GetHydraSymbolImage(i, j);
					if (symbolToExamine.IsBonusSymbol() && FreeSpinsConditionsMet())
					{
						delayedTest = true;
						pWinningLine.AddSymbolOfInterest(i, j);
						// Every find overwrites this, so the last bonus collected becomes the
						// line's winning symbol.
						pWinningLine.SetWinningHydraSymbol(symbolToExamine);
						paySymbols.Add(symbolToExamine);
					}
				}
			}
			
			
			//stick info into winning line
			pWinningLine.winningSymbolCount = paySymbols.Size();
			pWinningLine.SetSymbolsInPayline(paySymbols);
			pWinningLine.bUsePayboxes = false;
			
			if (pBonusInfo.bNeedsToShowPaylineInfo)
			{
				pListReelSets[iSetID].AddWinningLine(pWinningLine);
			}
			pBonusInfo.line = pWinningLine;
		}
		
		/// <summary>
		/// Subclass hook for the free-spin trigger. With the default false, no free spins or
		/// retriggers are queued.
		/// </summary>
		protected virtual bool FreeSpinsConditionsMet()
		{
			return false;
		}
		
		protected virtual int GetNumberOfFreeSpinsAwarded(int iReelSetID)
		{
			// Subclass-supplied bonus count passed to the math model. The default count is -1.
			return mathModel.GetNumberOfInitialFreeSpins(GetNumberOfValidBonusSymbols());
		}
		
		protected virtual int GetNumberOfRetriggerSpinsAwarded(int iReelSetID)
		{
			return mathModel.GetNumberOfRetriggerFreeSpins(GetNumberOfValidBonusSymbols());
		}
		
		protected virtual int GetNumberOfValidBonusSymbols()
		{
			return -1;
		}
		
		protected virtual void ScaleDownReels(float fTime, float fScaleDuration)
		{
			if (!bInstaSpinsEnabled)
			{
				// Shrinks the reels from full size to 0.8; ScaleUpReels reverses it. Both do
				// nothing in insta-spin mode.
				pControlSprite_ReelScaling.QueueScale(fTime, 1.0f, 0.8f, fScaleDuration);
			}
		}
		
		protected virtual void ScaleUpReels(float fTime, float fScaleDuration)
		{
			if (!bInstaSpinsEnabled)
			{
				pControlSprite_ReelScaling.QueueScale(fTime, 0.8f, 1.0f, fScaleDuration);
			}
		}
		
		protected virtual void FlipReelSet(float fTime, float fScaleDuration)
		{
			if (!bInstaSpinsEnabled)
			{
				// Collapses the width to 0, then restores it, taking twice fScaleDuration in
				// total.
				pControlSprite_ReelScaling.QueueXScale(fTime, 1.0f, 0.0f, fScaleDuration);
				fTime += fScaleDuration;
				pControlSprite_ReelScaling.QueueXScale(fTime, 0.0f, 1.0f, fScaleDuration);
			}
		}
		
		protected virtual void UpdateControlSprite()
		{
			// Copies the control sprite's scales into the symbol transform and the reel frame,
			// keeping symbols and frame the same size.
			if(pControlSprite_ReelScaling != null)
			{
				pControlSprite_ReelScaling.Update();
				rt_ControlSprite.xScale = pControlSprite_ReelScaling.GetXScale();
				rt_ControlSprite.yScale = pControlSprite_ReelScaling.GetYScale();
				rt_ControlSprite.globalScale = pControlSprite_ReelScaling.GetScale();
				
				pSprite_ReelFrame.SetXScale(pControlSprite_ReelScaling.GetXScale());
				pSprite_ReelFrame.SetYScale(pControlSprite_ReelScaling.GetYScale());
				pSprite_ReelFrame.SetScale(pControlSprite_ReelScaling.GetScale());
			}
		}
		
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			pListReelSets[0].SetIsActive(false);
			pListReelSets[0].SetIsVisible(false);
			pListReelSets[0].SetDoBroadcastLineInfo(false);
			
			// The free-spin set is randomized before it is shown, and the base set is hidden.
			pListReelSets[1].RandomizeReels();
			pListReelSets[1].SetIsActive(true);
			pListReelSets[1].SetIsVisible(true);
			pListReelSets[1].SetDoBroadcastLineInfo(true);
		}
		
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			pListReelSets[0].SetIsActive(true);
			pListReelSets[0].SetIsVisible(true);
			pListReelSets[0].SetDoBroadcastLineInfo(true);
			
			// Payline cycling on the free-spin set ends before the set is hidden.
			pListReelSets[1].EndPaylineCycle();
			pListReelSets[1].SetIsActive(false);
			pListReelSets[1].SetIsVisible(false);
			pListReelSets[1].SetDoBroadcastLineInfo(false);
		}
		
		/// <summary>
		/// Timeline from now: scale down 0 to 250, flip 500 to 1500 (width 0 at 1000), timer queued
		/// at 500, scale up at 1500.
		/// </summary>
		protected virtual void InitTransInABonus()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			pListReelSets.At(GetAppropriateReelSet()).EndPaylineCycle(false);
			ScaleDownReels(fCurrentTime, 250);
			fCurrentTime += 500;
			FlipReelSet(fCurrentTime, 500);
			if (!bInstaSpinsEnabled)
				pSprite_BonusTimer.QueueDummyAction(fCurrentTime, 500);
			fCurrentTime += 1000;
			ScaleUpReels(fCurrentTime, 250);
		}
		
		protected virtual void UpdateTransInABonus()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// Timeline from now: intro sound at 1000, award entry at 1000 replaced by the looping
		/// award at 2000, the count text at 1500, touch-to-start entry at 1000 changing to its
		/// cycle at 2000. Then it waits in state 8.
		/// </summary>
		protected virtual void InitTransInBBonus()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			fCurrentTime += 1000;
			
			if (GetFreeSpinIntroSample() != null && !bInstaSpinsEnabled)
				pSprite_FreeSpinsAwarded.QueueFadeInSound(fCurrentTime,10,GetFreeSpinIntroSample(),true,100);
			
			if (!bInstaSpinsEnabled)
			{
				pSprite_FreeSpinsAwardedEnter.QueueFade(fCurrentTime, 0.0f, 1.0f, 1);
				pSprite_FreeSpinsAwardedEnter.QueueStartAnimation(fCurrentTime);
				
				pSprite_FreeSpinsAwardedEnter.QueueFade(fCurrentTime + 1100, 1.0f, 0.0f, 1);
				pSprite_FreeSpinsAwardedEnter.QueueStopAnimation(fCurrentTime + 1100);
				
				pSprite_FreeSpinsAwarded.QueueFade(fCurrentTime + 1000, 0.0f, 1.0f, 1);
				pSprite_FreeSpinsAwarded.QueueStartAnimation(fCurrentTime + 1000);
				
				// The text is the free-spin count at the time this runs.
				pSprite_FreeSpinsAwardedFont.SetText(m_iNumberOfFreeSpins + "");
				pSprite_FreeSpinsAwardedFont.QueueFade(fCurrentTime + 500, 0.0f, 1.0f, 1);
				
				pSprite_TouchToStartIn.QueueFade(fCurrentTime, 0.0f, 1.0f, 1);
				pSprite_TouchToStartIn.QueueStartAnimation(fCurrentTime);
				
				fCurrentTime += 1000;
				
				pSprite_TouchToStartIn.QueueFade(fCurrentTime, 1.0f, 0.0f, 1);
				pSprite_TouchToStart.QueueFade(fCurrentTime, 0.0f, 1.0f, 1);
				pSprite_TouchToStart.QueueStartAnimation(fCurrentTime);
				
				pSprite_BonusTimer.QueueDummyAction(fCurrentTime, 1);
			}
			m_eSubGameState = 8;
		}
		
		protected virtual void UpdateTransInBBonus()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

			// Restarts the touch-to-start animation whenever it ends, so it loops while waiting.
			if (pSprite_TouchToStart.ActionsComplete() && !bInstaSpinsEnabled)
			{
				pSprite_TouchToStart.QueueStartAnimation(fCurrentTime);
			}
			
			if (pSprite_BonusTimer.ActionsComplete())
			{
				if( m_eSubGameState == 8 )
				{
					// Polls the mouse button each frame once the timer is done. Insta-spin mode
					// skips waiting for the touch.
					if( PhantomUtil.IsMouseButtonDown() || bInstaSpinsEnabled)
					{
						if (!bInstaSpinsEnabled)
						{
							pSprite_TouchToStartOut.QueueFade(fCurrentTime, 0.0f, 1.0f, 1);
							pSprite_TouchToStartOut.QueueStartAnimation(fCurrentTime);
							pSprite_TouchToStart.QueueFade(fCurrentTime, 1.0f, 0.0f, 1);
							pSprite_FreeSpinsAwarded.QueueFade(fCurrentTime, 1.0f, 0.0f, 1);
							pSprite_FreeSpinsAwardedFont.QueueFade(fCurrentTime, 1.0f, 0.0f, 1);
							
							// Leaves 2000 for the exit animations before state 9 starts the
							// free-spin music and ends the bonus.
							fCurrentTime += 2000;
							pSprite_BonusTimer.QueueDummyAction(fCurrentTime, 1);
						}
						m_eSubGameState = 9;
					}			
				}
				else if (m_eSubGameState == 9)
				{
					if (GetFreeSpinIntroSample() != null)
							pSprite_FreeSpinsAwarded.QueueFadeOutSound(fCurrentTime,10,GetFreeSpinIntroSample(),false);
					
					pSlotCelebrationManager.StartFreeSpinMusic();
					pSprite_FreeSpinsAwarded.QueueKillParticles(fCurrentTime);
					CheckPayoutStatus();
				}
			}
		}
		
		protected virtual void InitRetriggerBonus()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			if(!bInstaSpinsEnabled)
			{
				pAssetMap_AwesomeReels.pSample_AwesomeRetrigger.Play();
			}
			
			// The award count is taken from the math model now, but it is only added to the free
			// spins after the timer finishes, in UpdateRetriggerBonus.
			iRetriggerSpinsWon = GetNumberOfRetriggerSpinsAwarded(GetAppropriateReelSet());
			
			if (!bInstaSpinsEnabled)
			{
				pSprite_AdditonalFreeSpinsAwardedEnter.QueueFade(fCurrentTime, 0.0f, 1.0f, 1);
				pSprite_AdditonalFreeSpinsAwardedEnter.QueueStartAnimation(fCurrentTime);
				
				pSprite_AdditonalFreeSpinsAwardedEnter.QueueFade(fCurrentTime + 1100, 1.0f, 0.0f, 1);
				pSprite_AdditonalFreeSpinsAwardedEnter.QueueStartAnimation(fCurrentTime + 1100);
				
				pSprite_AdditonalFreeSpinsAwarded.QueueFade(fCurrentTime + 1000, 0.0f, 1.0f, 1);
				pSprite_AdditonalFreeSpinsAwarded.QueueStartAnimation(fCurrentTime + 1000);
				
				pSprite_AdditonalFreeSpinsAwardedFont.SetText(iRetriggerSpinsWon + "");
				pSprite_AdditonalFreeSpinsAwardedFont.QueueFade(fCurrentTime + 500, 0.0f, 1.0f, 1);
				
				// The messages fade out and particles are killed 2000 after now, which is also
				// when the timer finishes.
				fCurrentTime += 2000;
				
				pSprite_AdditonalFreeSpinsAwarded.QueueFade(fCurrentTime, 1.0f, 0.0f, 1);
				pSprite_AdditonalFreeSpinsAwarded.QueueKillParticles(fCurrentTime);
				
				pSprite_AdditonalFreeSpinsAwardedFont.QueueFade(fCurrentTime, 1.0f, 0.0f, 1);
				
				pSprite_BonusTimer.QueueDummyAction(fCurrentTime, 1);
			}
		}
		
		protected virtual void UpdateRetriggerBonus()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				AdjustNumberOfFreeSpins(iRetriggerSpinsWon, true);
				CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// Clears the spin sprites and stops payline cycling. It then shows the free-spin total
		/// (entry at 0, looping panel at 1000, amount at 500, fade at 4000, particles killed at
		/// 5000) and flips back from 5000.
		/// </summary>
		protected virtual void InitTallyBonus()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			list_ClumpSprites.Clear();
			list_MultiplierSprites.Clear();
			list_BurstSprites.Clear();
			
			EndPaylineCycling();
			
			if (!bInstaSpinsEnabled)
			{
				pSlotCelebrationManager.StopFreeSpinMusic(500);
				if(GetFreeSpinOutroSample() != null)
					pSprite_BonusTimer.QueuePlaySound(fCurrentTime, GetFreeSpinOutroSample());
				
				pSprite_BonusTimer.QueueDummyAction(fCurrentTime, 1);
				
				pSprite_TallyEnter.QueueFade(fCurrentTime, 0.0f, 1.0f, 1);
				pSprite_TallyEnter.QueueStartAnimation(fCurrentTime);
				
				pSprite_TallyEnter.QueueFade(fCurrentTime + 1100, 1.0f, 0.0f, 1);
				pSprite_TallyEnter.QueueStopAnimation(fCurrentTime + 1100);
				
				pSprite_Tally.QueueFade(fCurrentTime + 1000, 0.0f, 1.0f, 1);
				pSprite_Tally.QueueStartAnimation(fCurrentTime + 1000);
				
				pSprite_TallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));
				pSprite_TallyFont.QueueFade(fCurrentTime + 500, 0.0f, 1.0f, 1);
				
				// The timer holds the bonus until 3000 after now. The fade-out and flip are queued
				// for later times.
				pSprite_BonusTimer.QueueDummyAction(fCurrentTime + 3000, 1);
				
				fCurrentTime += 4000;
				
				pSprite_Tally.QueueFade(fCurrentTime, 1.0f, 0.0f, 1);
				pSprite_TallyFont.QueueFade(fCurrentTime, 1.0f, 0.0f, 1);
				
				fCurrentTime += 1000;
				
				pSprite_Tally.QueueKillParticles(fCurrentTime);
			}
			
			// In insta-spin mode this runs from the current time, but the scale and flip methods
			// queue nothing then.
			ScaleDownReels(fCurrentTime, 250);
			fCurrentTime += 500;
			FlipReelSet(fCurrentTime, 500);
			fCurrentTime += 1000;
			ScaleUpReels(fCurrentTime, 250);
		}
		
		protected virtual void UpdateTallyBonus()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				CheckPayoutStatus();				
			}
		}
		
		protected virtual void InitAfterTransOutBonus()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			if (!bInstaSpinsEnabled)
			{
				// Waits 1000 so the flip and scale-up queued by the preceding transition can play
				// before the queue moves on.
				pSprite_BonusTimer.QueueDummyAction(fCurrentTime, 1000);
			}
		}
		
		protected virtual void UpdateAfterTransOutBonus()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				CheckPayoutStatus();				
			}
		}
		
		/// <summary>
		/// Clears any running anticipation, then counts bonus symbols on this reel. Only the first
		/// bonus on a reel counts, and only if every earlier reel had one. During respins, only
		/// unlocked cells count and only the sounds play.
		/// </summary>
		protected virtual void HandleAnticipationAndBonusLanding(int iReelSetID, int iReelID)
		{
			int i;
			
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			StopAnticipation();
			
			for (i = 1; i < iNumberOfRows + 1; i++)
			{
				if (GetCurrentBonusID() == 3)
				{
					if (iRespinSymbolTracker[iReelID][i] == -1 && GetSymbolIndexIsBonus(GetSymbolImageIndex(iReelSetID, iReelID, i)) && iBonusSymbolsLanded == iReelID)
					{
						PlayBonusLanding(iReelSetID, iReelID, i);
						
						iBonusSymbolsLanded++;
						
						// From the second counted reel, an anticipation sample plays. The cap
						// below iNumberOfReels keeps the sample index at 3 or less.
						if (iBonusSymbolsLanded >= 2 && !m_bDoingSkillStop && iBonusSymbolsLanded < iNumberOfReels && !bInstaSpinsEnabled)
							pAssetMap_AwesomeReels.pSamples_AwesomeAnticipation[iBonusSymbolsLanded-2].Play();
					}
				}
				else if (GetSymbolIndexIsBonus(GetSymbolImageIndex(iReelSetID, iReelID, i)) && iBonusSymbolsLanded == iReelID)
				{
					PlayBonusLanding(iReelSetID, iReelID, i);
					
					iBonusSymbolsLanded++;
					
					if (iBonusSymbolsLanded >= 2 && !m_bDoingSkillStop && iBonusSymbolsLanded < iNumberOfReels && !bInstaSpinsEnabled)
					{
						// Lights anticipation on the next reel and holds its stop. For example,
						// bonuses on reels 0 and 1 give a count of 2, so anticipation shows on
						// reel 2, sample 0 plays and reel 2 is asked to stop after 1500.
						pSprite_Anticipation[iBonusSymbolsLanded].QueueFade(fCurrentTime, 0.0f, 1.0f, 1);
						pSprite_Anticipation[iBonusSymbolsLanded].QueueStartAnimation(fCurrentTime);
						
						pAssetMap_AwesomeReels.pSamples_AwesomeAnticipation[iBonusSymbolsLanded-2].Play();
						pListReelSets[iReelSetID].StopReel(iReelID+1, GetAnticipationStopDelay());	
					}
					
				
				}
			}
		}
		
		protected virtual void StopAnticipation()
		{
			int i;
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			if (!bInstaSpinsEnabled)
			{
				// Stops all four anticipation samples (indices 0 to 3, used for counts 2 to 5) and
				// hides every reel's anticipation sprite.
				for (i = 0; i < 4; i++)
				{
					pAssetMap_AwesomeReels.pSamples_AwesomeAnticipation[i].Stop();
				}
				
				for (i = 0; i < iNumberOfReels; i++)
				{
					pSprite_Anticipation[i].SetFadeLevel(0);
					pSprite_Anticipation[i].QueueStopAnimation(fCurrentTime);
				}
			}
		}
		
		/// <summary>
		/// Delay passed to StopReel for the reel after an anticipation, in place of the normal 250.
		/// </summary>
		protected virtual float GetAnticipationStopDelay()
		{
			return 1500;
		}
		
		protected virtual void PlayBonusLanding(int iReelSetID, int iReelID, int iRowID)
		{
			if (!bInstaSpinsEnabled)
			{
				// Plays the bonus sample for the reel the symbol landed on.
				pAssetMap_AwesomeReels.pSamples_AwesomeBonusTrigger[iReelID].Play();
			}
		}
		
		/// <summary>
		/// Subclass hooks for the free-spin intro, music and outro samples. Callers check the intro
		/// and outro for null before playing them.
		/// </summary>
		protected virtual PhantomSample GetFreeSpinIntroSample()
		{
			return null;
		}
		
		protected virtual PhantomSample GetFreeSpinMusicSample()
		{
			return null;
		}
		
		protected virtual PhantomSample GetFreeSpinOutroSample()
		{
			return null;
		}
		
		public override bool CollectablesEnabled()
		{
			return true;
		}
		
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			
			int iTotalCollectablesOnAReelSet;
			for (int i = 0; i < pListReelSets.Size(); i++)
			{
				// Counts collectables per reel set as reels times the visible rows of reel 0; for
				// example, 6 x 4 = 24.
				iTotalCollectablesOnAReelSet = pListReelSets[i].GetNumberOfReels() * pListReelSets[i].GetNumberOfVisibleRowsForReel(0);
				collectableInfo.SetReelSetInfo(i, iTotalCollectablesOnAReelSet, GetBonusIDForCollectibles(i));
			}
		}
		
		/// <summary>
		/// Subclass hook giving the bonus ID for a reel set's collectables. The default is -1.
		/// </summary>
		public virtual int GetBonusIDForCollectibles(int iSetID)
		{
			return -1;
		}
	}
}
