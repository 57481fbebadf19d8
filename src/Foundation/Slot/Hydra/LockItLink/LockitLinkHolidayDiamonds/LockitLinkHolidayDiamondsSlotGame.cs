/*
 * Runs a five-reel, 243-ways slot game across three reel sets: set 0 for base spins, set 1 for
 * free spins, and set 2, a 5x3 grid where every cell is its own one-row sub-reel, for the heart
 * respin feature. Reel landing handlers count scatter symbol 12 per reel and heart symbols 13–17
 * per visible row. Three scatter reels queue press-to-start and free spins, and three hearts in
 * one row queue the respin bonus. That bonus is a substate machine in
 * UpdateLockItLinkAnytimeBonus: a LockitGrid clumps the hearts, they are copied into set 2 and
 * locked, set 2 respins until no respins remain or every cell is locked, and heart credit values
 * are then tallied into m_i64BonusWinAmount. Timed visuals and sounds are queued on
 * PhantomSprites, sprite_DummyForBonuses works as the wait gate between substates, and most
 * drawing and audio is skipped when bInstaSpinsEnabled is set.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using RENNOTIA.Foundation.Slot.WinLines;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockitLinkHolidayDiamonds
{
	
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	
	public class LockitLinkHolidayDiamondsSlotGame : HydraReelSlotGame, IBonusController
	{
		#region Members

		/// <summary>
		/// Last frame index of each games-remaining button animation. InitPhantomSprites sets up
		/// playback up to this frame, and ActivateButton and DeactivateButton reverse the direction
		/// of that playback.
		/// </summary>
		private const int FINAL_FRAME_OF_SPIN_METER_NUMBERS = 9;
		private const float TRANSITION_INTO_LOCK_IT_SPINS_DELAY = 880f;

		/// <summary>
		/// Created in InitAssetBundles. Every later Init method reads sprites, samples, coordinates
		/// and the math loader from it, so InitAssetBundles has to run before all of them.
		/// </summary>
		private LockitLinkHolidayDiamondsAssetMap assetMap_Game;
		/// <summary>
		/// Written only by GetHandlerFunctionForReelSet, and only for reel set 0. For any other ID
		/// that method returns whatever value this field already holds.
		/// </summary>
		public HydraReelSet.DelegateHandleReelLandedEvent handler;

		/// <summary>
		/// InitBonus and UpdateBonus select a bonus by the iUniqueID values set in
		/// SetupBonusInformationObjects (0, 1, 23, 2, 1099, 999, 4), so those IDs and the switch
		/// cases have to stay in step.
		/// </summary>
		private BonusInformation bonusInfo_GoldIngotNudge;
		private BonusInformation bonusInfo_FreeSpinsBuzzer;
		private BonusInformation bonusInfo_FreeSpins;
		private BonusInformation bonusInfo_PressToStart;
		private BonusInformation bonusInfo_GrandJackpot;
		private BonusInformation bonusInfo_MajorJackpot;
		private BonusInformation bonusInfo_LockItLink_AnyTime;
		/// <summary>
		/// Wild-slide bonus with ID 0. AddPrePayBonusRoundsToQueue creates it again whenever a wild
		/// sits in a winning line, so that it works on whichever reel set, base or free, is active.
		/// </summary>
		private LockitLinkHolidayDiamondsSlideBonus _Bonus_SlideSymbolWilds;

		/// <summary>
		/// Eighteen symbols indexed by symbol number and shared by reel sets 0 and 1.
		/// symbols_LockIt holds the matching eighteen symbols for the stacked set 2.
		/// </summary>
		private HydraSymbol[] symbols_Main;
		private HydraSymbol[] symbols_LockIt;

		/// <summary>
		/// Indexed [reel][sub-reel 0..2], one font sprite over each cell of set 2. Grid cells use
		/// rows 1..3, so every caller indexes with YIndex - 1.
		/// </summary>
		private PhantomSprite[][] sprites_CreditValuesOnHearts;
		/// <summary>
		/// One slot per reel. CreateHeartSpritesInTheInitialClump fills a slot when a jackpot heart
		/// ends up in that reel, and ClearHeartSprites sets the slots back to null, so every loop
		/// over this array checks for null.
		/// </summary>
		private PhantomSprite[] pSprites_GoldHeartBannerInitial;
		/// <summary>
		/// The five respin-counter lights. The button at index n stands for n + 1 respins
		/// remaining.
		/// </summary>
		private PhantomSprite[] pSprite_GamesRemain_Buttons;
		private PhantomSprite sprite_BannerFont;
		private PhantomSprite sprite_GrandBannerIntro;
		private PhantomSprite sprite_MajorBannerIntro;
		private PhantomSprite sprite_GrandBannerLoop;
		private PhantomSprite sprite_MajorBannerLoop;
		/// <summary>
		/// Particle that plays over a games-remaining button whenever ResetRespinMeterToMax refills
		/// the counter.
		/// </summary>
		private PhantomSprite sprite_RespinMeterMaxSpinParticle;

		private PhantomSprite pSprite_LockIt_BGTrans;
		private PhantomSprite pSprite_LongLockIt_BGTrans;
		private PhantomSprite pSprite_LockItReelPlate;
		private PhantomSprite pSprite_LockItReelFrame;

		private PhantomSprite pSprite_WinAllChain;

		private PhantomSprite pSprite_SmallTallyFont;
		private PhantomSprite pSprite_BigTallyFont;

		private PhantomSprite pSprite_SmallToBigTallyTrans;
		private PhantomSprite pSprite_BigTallyLoop;
		private PhantomSprite pSprite_HeartOutlineFliesToMiniTally;
		private PhantomSprite pSprite_LockItTransIn_IntroParticle;

		private PhantomSprite sprite_ReelFrame;
		private PhantomSprite sprite_HeartTransitionClipped;
		private PhantomSprite sprite_HeartTransition;

		/// <summary>
		/// HydraTime timer handles. They stay -1 until InitPostAssetVariables registers them with
		/// their callbacks: EndBuzzerBonus, FadeOutHeartsTransition, PlayPressToStartLoop,
		/// KillJackpotLoops and SetOkayToShowWinMeter.
		/// </summary>
		private int iBuzzer_Timer = -1;
		private int iHeartsTransition_Timer = -1;
		private int iPressToStartIntro_Timer = -1;
		private int iTransitionIntoLockItSpinsDelay = -1;
		private int iJackpot_Timer = -1;
		private int iOkayToShowWinMeterForJackpotCelebration_Timer = -1;

		private PhantomSprite sprite_LockItLinkMeterIntro;
		private PhantomSprite sprite_LockItStaticMeter;
		private PhantomSprite sprite_LockItLinkSmallTallyIntro;

		/// <summary>
		/// Per reel: the jackpot heart symbol index (14–17) found in that reel after the initial
		/// clump, paired with accumulatedJackpotSymbolReels. ClearHeartSprites sets the entries to
		/// -1 after each feature. The zero they start with is not a jackpot index, so the tally
		/// skips it as well.
		/// </summary>
		private int[] accumulatedJackpotTypes;
		private int[] accumulatedJackpotSymbolReels;

		private PhantomSprite sprite_PressToStartIntro;
		private PhantomSprite sprite_PressToStartLoop;

		/// <summary>
		/// Heart sprites for the current visual step. Pops are added as set-2 cells land and
		/// cleared at the end of the feature. Flash animations are cleared whenever a new credit
		/// update begins.
		/// </summary>
		private List<PhantomSprite> sprites_HeartLandingGlows = new List<PhantomSprite>();
		private List<PhantomSprite> sprites_HeartLandingPops = new List<PhantomSprite>();
		private List<PhantomSprite> sprites_HeartFlashAnims = new List<PhantomSprite>();

		/// <summary>
		/// Trigger animations created at the old heart positions when the respin bonus is queued.
		/// They start in InitBonusTriggered, fade out once linking begins, and are cleared on the
		/// next spin reset or when free spins end.
		/// </summary>
		private List<PhantomSprite> sprites_HeartTriggerAnim = new List<PhantomSprite>();

		/// <summary>
		/// Fifteen particles, one per set-2 cell, created only when every cell holds a heart. They
		/// are stopped and cleared during the tally teardown.
		/// </summary>
		private List<PhantomSprite> sprites_WinAllHearts = new List<PhantomSprite>();

		/// <summary>
		/// Neither sprite is drawn. Dummy actions queued on sprite_DummyForBonuses mark the time a
		/// substate waits for, and ActionsComplete tells the update code when to move on.
		/// sprite_DummyForAudio queues timed sound starts and stops.
		/// </summary>
		private PhantomSprite sprite_DummyForBonuses = new PhantomSprite();
		private PhantomSprite sprite_DummyForAudio = new PhantomSprite();

		/// <summary>
		/// Scale source for the payline renderer. GetGlobalReelframeScale reads its scale on every
		/// renderer query, and UpdateGame updates it each frame.
		/// </summary>
		private PhantomSprite sprite_NullSpriteForPaylineRenderer = new PhantomSprite();
		
		protected float fBaseReelStopTime;
		
		/// <summary>
		/// Set when the big tally appears. CountupTallyFont uses them to scale the displayed bonus
		/// linearly from 0 up to its full amount.
		/// </summary>
		private float tallyCountupDuration;
		
		private float tallyCountupStartTime;
		
		/// <summary>
		/// Free-spin win total at the start of the current free spin.
		/// GetSingleSpinWinAmountDuringFreeSpins subtracts it to get this spin's win.
		/// </summary>
		private long long_previousWinAmount;
		
		/// <summary>
		/// Grand or major jackpot amount already added to the accumulator by
		/// FinishOutJackpotDisplay. It is subtracted from the payout broadcast and from the stored
		/// free-spin win, so that amount is not counted twice, and it is set back to 0 after the
		/// broadcast.
		/// </summary>
		private long long_previousJackpot;
		
		/// <summary>
		/// Three lists, one per visible row (index = row - 1), holding the reels on which a heart
		/// landed this spin. The first list to reach three entries picks the row used for the
		/// respin bonus line.
		/// </summary>
		private PhantomArrayList<int>[] pList_LandedHeartPositions;
		
		/// <summary>
		/// Index of the respin button that is currently lit, or -1 once no respins remain.
		/// </summary>
		private int iPreviousGamesRemainButtonIndex;
		
		private long long_JackpotsWinAmount;
		
		/// <summary>
		/// Celebration value minus any jackpot, captured when the respin bonus starts. During free
		/// spins it is added back to the accumulator after the feature, because the tally resets
		/// the win amount.
		/// </summary>
		private long long_storedFreeSpinWinAmount;
		
		/// <summary>
		/// Sent to the feature visuals, and to CalibrateLockItReelset as its guarantee-spin flag,
		/// which decides whether set 2 keeps its reels instead of randomising them. This class only
		/// ever sets it to false.
		/// </summary>
		private bool bComingFromSelection;
		
		private AddToLockitBonus lockitBonus;
		
		/// <summary>
		/// Tells the lockit grid which reel set to read symbols from. It is pointed at set 0, set 1
		/// or set 2 as the game moves between modes.
		/// </summary>
		private HydraReelsetLockitGridSource reelsetLockItSource;
		
		private LockitGrid grid;
		
		/// <summary>
		/// Cloned snapshots of grid.AddedCells and grid.ConsolidatedCurrentAndAddedCells.
		/// Throughout this class a consolidated container with three or more cells counts as the
		/// linked main clump.
		/// </summary>
		private List<CellContainer> addedCellContainers;
		
		private List<CellContainer> allCellContainers;
		
		/// <summary>
		/// Parallel lists filled from the initial ClumpingReport. Entry i in the old list is where
		/// a heart sat on the main or free reels, and entry i in the new list is the set-2 cell it
		/// moves to.
		/// </summary>
		private List<Cell> pList_OldPositionsBeforeInitialClump;
		
		private List<Cell> pList_NewPositionsAfterInitialClump;

		/// <summary>
		/// Tracks which way each button animation currently plays, so that FlipPlayback is called
		/// only when the direction actually has to change.
		/// </summary>
		private bool[] bSpinMeterAECompIsPlayingInTheActivateDirection = new bool[5];

		private HydraReelSet reelSet_MainOrFreeOnly;

		private LockItLinkRopeAnimationHandler ropeAnimHandler;

		private ILockitBonusVisuals lockitBonusVisuals;
		
		/// <summary>
		/// True during the pass that follows the trigger, when hearts were clumped.
		/// InitLockItUpdateCreditBonus uses it to choose between the initial jackpot-banner path
		/// and the +1-per-connection path.
		/// </summary>
		private bool bDoingInitialClumping;
		
		/// <summary>
		/// Inner step within the current phase: linking uses 0–1, the credit update 2–3, and the
		/// tally 4–9.
		/// </summary>
		private int iMiniBonusSubstate = -1;
		
		/// <summary>
		/// Outer state of the respin bonus, read by UpdateLockItLinkAnytimeBonus. It moves to 9
		/// only through EndBonus, which the lockit bonus calls back on this controller.
		/// </summary>
		private int iMainBonusSubstate = -1;
		
		/// <summary>
		/// Respins granted at the start of the feature, and the respins left in it. The current
		/// count is refilled to the initial count whenever a new heart joins the main clump.
		/// </summary>
		private int iNumInitialLockItLinkSpins;
		
		private int iCurrentNumOfLockItLinkRespins;
		
		private bool bAllReelsLocked;
		
		private bool bManuallyPlayingBangup;
		
		private bool bPlayedIntroThisFreeSpin;
		
		private bool bShowingLockitReelSet;
		
		/// <summary>
		/// One flag per set-2 reel, cleared before each respin. CheckToStopNextReel uses it to send
		/// the stop to the next reel only once.
		/// </summary>
		private bool[] bReelCheckedAfterStopping;
		
		/// <summary>
		/// Indexed by visible row 1..3, so index 0 is not used. Each entry counts the reels whose
		/// first heart landed in that row.
		/// </summary>
		private int[] iNumberOfHeartsLandedPerRow = new int[4];
		
		/// <summary>
		/// Indexed [reel, row], so a heart's landing animation plays at most once per spin.
		/// </summary>
		private bool[,] bHasHeartAnticipationAnimationBeenPlayed = new bool[5, 4];
		
		/// <summary>
		/// Every first-heart-per-reel position recorded this spin. DoReelAnticipation goes through
		/// it to animate the hearts of one row.
		/// </summary>
		private List<SlotSymbolPosition> slotsymbolpositions_HeartSymbols = new List<SlotSymbolPosition>();
		
		private int iNumberOfHeartAnticipations;
		
		/// <summary>
		/// Bonus ID seen in the previous frame. UpdateGame uses it to spot the frame in which free
		/// spins end.
		/// </summary>
		private int iPreviousBonusID = -1;
		
		/// <summary>
		/// While true, respin substate 13 parks in 16 instead of spinning, until the cheat button
		/// turns it off.
		/// </summary>
		private bool bCheatGaffLockItLinkSpins;
		
		private int iCheatButtonIndex = -1;
		
		/// <summary>
		/// Set when the last base or free reel lands and the centre reel's heart in the triggering
		/// row is symbol 14 (grand) or 15 (major). They are cleared after the tally.
		/// </summary>
		private bool bDoingGrandJackpot;
		
		private bool bDoingMajorJackpot;
		
		/// <summary>
		/// Set by a timer one intro-sample length after a jackpot intro starts. It gates the win
		/// meter font in RenderCelebrations.
		/// </summary>
		private bool bOkayToShowWinMeter;
		
		private bool bUpdatingAccumulatorForJackpotBonus;
		
		private bool bDisplayLockItPayText;

		public PhantomArrayList<PhantomArrayList<WinningLineInfo>> winninglines_FromGoingIntoFreeSpins;
		
		/// <summary>
		/// Set on a base spin with three scatters, so that UpdatePayingOutState does not add to the
		/// player's credits while that payout counts up.
		/// </summary>
		private bool bPreventBankrollIncrement;

		private bool bHasBeenPressedToStart;

		private int jackpotCheatButtonIndex;

		/// <summary>
		/// Heart symbol forced by the cheat button. It cycles -1, 13, 14, 15, 16, 17 and back to
		/// -1.
		/// </summary>
		private int iCurrentForcedJackpotHeartSymbol = -1;

		#endregion

		#region Constructor

		public override PhantomSample GetIntroMusic()
		{
			return assetMap_Game.sample_LLD_GameIntro;
		}

		/// <summary>
		/// Sets the defaults that do not depend on assets: 243 ways, which is three visible rows on
		/// each of five reels (3^5 = 243), and one empty landed-heart list per visible row.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();

			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
			m_iNumberOfPaylines = 243;
			m_iPaylinesBetCount = 243;
			m_iFeatureBet = 1;

			pList_LandedHeartPositions = new PhantomArrayList<int>[3];

			for(int i = 0; i < pList_LandedHeartPositions.Length; i++)
			{
				pList_LandedHeartPositions[i] = new PhantomArrayList<int>();
			}
		}

		private void SetOkayToShowWinMeter()
		{
			bOkayToShowWinMeter = true;
		}

		/// <summary>
		/// Registers the timers and builds the bonus objects once assets and reel sets exist.
		/// SetupBonusInformationObjects has to come before InitLockitBonusObjects, because the
		/// latter chooses its reel set by comparing the current bonus with
		/// bonusInfo_FreeSpins.iUniqueID.
		/// </summary>
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();

			reelSet_MainOrFreeOnly = GetReelSet(0);
			// HydraTime.InitializeTimer receives the current handle (-1 the first time) and
			// returns the handle to keep. Each callback runs when StartTimer later lets that timer
			// expire.
			iBuzzer_Timer = HydraTime.InitializeTimer(iBuzzer_Timer, EndBuzzerBonus);
			iHeartsTransition_Timer = HydraTime.InitializeTimer(iHeartsTransition_Timer, FadeOutHeartsTransition);
			iPressToStartIntro_Timer = HydraTime.InitializeTimer(iPressToStartIntro_Timer, PlayPressToStartLoop);
			iTransitionIntoLockItSpinsDelay = HydraTime.InitializeTimer(iTransitionIntoLockItSpinsDelay, ChangeTransitionIntoLockItPlaybackInfo);
			iJackpot_Timer = HydraTime.InitializeTimer(iJackpot_Timer, KillJackpotLoops);
			iOkayToShowWinMeterForJackpotCelebration_Timer = HydraTime.InitializeTimer(iOkayToShowWinMeterForJackpotCelebration_Timer, SetOkayToShowWinMeter);

			SetupBonusInformationObjects();
			InitLockitBonusObjects();
			
			for(int i = 0; i < 5; i++)
			{
				for(int j = 0; j < 4; j++)
				{
					bHasHeartAnticipationAnimationBeenPlayed[i, j] = false;
				}
			}

			bReelCheckedAfterStopping = new bool[5];
			
			for(int i = 0; i < bReelCheckedAfterStopping.Length; i++)
			{
				bReelCheckedAfterStopping[i] = false;
			}

			pList_OldPositionsBeforeInitialClump = new List<Cell>();
			pList_NewPositionsAfterInitialClump = new List<Cell>();
			
			for(int i = 0; i < 5; i++)
			{
				bSpinMeterAECompIsPlayingInTheActivateDirection[i] = false;
			}
		}

		private void ChangeTransitionIntoLockItPlaybackInfo()
		{
			
		}

		/// <summary>
		/// Shows the press-to-start intro and plays its sample. InitBonus then starts
		/// iPressToStartIntro_Timer for that sample's length, which triggers PlayPressToStartLoop.
		/// </summary>
		private void PlayPressToStartIntro()
		{
			if(!bInstaSpinsEnabled)
			{
				sprite_PressToStartIntro.SetFadeLevel(1f);
				
				sprite_PressToStartIntro.StartAnimation();
				assetMap_Game.sample_feature_intro.Play();
			}
		}

		/// <summary>
		/// Timer callback that hides the intro and starts the looping prompt and music. It stays
		/// until a tap reaches TransitionOutOfPressToStart.
		/// </summary>
		private void PlayPressToStartLoop()
		{
			if(!bInstaSpinsEnabled)
			{
				sprite_PressToStartIntro.SetFadeLevel(0f);
			
				sprite_PressToStartLoop.SetFadeLevel(1f);
				
				sprite_PressToStartLoop.StartAnimation();
				assetMap_Game.sample_feature_loop.Loop();
			}
		}
		#endregion

		/// <summary>
		/// Shared exit for the buzzer and press-to-start bonuses. It runs from the buzzer timer,
		/// from UpdateBonus in insta mode, or after a tap, and hands control back through
		/// CheckPayoutStatus.
		/// </summary>
		private void EndBuzzerBonus()
		{
			CheckPayoutStatus();
		}

		private void FadeOutHeartsTransition()
		{
			if(!bInstaSpinsEnabled)
			{
				sprite_HeartTransitionClipped.SetFadeLevel(0f);
				sprite_HeartTransition.SetFadeLevel(0f);
			}
		}

		/// <summary>
		/// Builds the BonusInformation records the queue methods add. Only free spins (ID 2) and
		/// the respin bonus (ID 4) show payline info. Free spins award 6 spins. The respin trigger
		/// text shows for 1000 normally and 5 in insta mode.
		/// </summary>
		private void SetupBonusInformationObjects()
		{
			bonusInfo_GoldIngotNudge = new BonusInformation();

			bonusInfo_GoldIngotNudge.iUniqueID = 0;

			bonusInfo_GoldIngotNudge.eTaskType = BonusRoundTasks.BONUS;

			bonusInfo_GoldIngotNudge.bNeedsToShowPaylineInfo = false;

			bonusInfo_GoldIngotNudge.fTimeToShowTriggered = 0;

			bonusInfo_GoldIngotNudge.fTimeToTransitionOutOf = 0;
			
			bonusInfo_FreeSpinsBuzzer = new BonusInformation();

			bonusInfo_FreeSpinsBuzzer.iUniqueID = 1;

			bonusInfo_FreeSpinsBuzzer.eTaskType = BonusRoundTasks.BONUS;

			bonusInfo_FreeSpinsBuzzer.bNeedsToShowPaylineInfo = false;

			bonusInfo_FreeSpinsBuzzer.fTimeToShowTriggered = 0;

			bonusInfo_FreeSpinsBuzzer.fTimeToTransitionOutOf = 0;

			bonusInfo_PressToStart = new BonusInformation();
			
			bonusInfo_PressToStart.iUniqueID = 23;
			
			bonusInfo_PressToStart.eTaskType = BonusRoundTasks.BONUS;
			
			bonusInfo_PressToStart.bNeedsToShowPaylineInfo = false;

			bonusInfo_PressToStart.fTimeToShowTriggered = 0;

			bonusInfo_PressToStart.fTimeToTransitionOutOf = 0;

			bonusInfo_FreeSpins = new BonusInformation();

			bonusInfo_FreeSpins.iUniqueID = 2;

			bonusInfo_FreeSpins.eTaskType = BonusRoundTasks.FREE_SPINS;
			
			bonusInfo_FreeSpins.bNeedsToShowPaylineInfo = true;

			bonusInfo_FreeSpins.fTimeToShowTriggered = bInstaSpinsEnabled ? 0 : 0;

			bonusInfo_FreeSpins.fTimeToTransitionOutOf = 0;

			bonusInfo_FreeSpins.iFreeSpinCount = 6;

			bonusInfo_FreeSpins.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			bonusInfo_GrandJackpot = new BonusInformation();

			bonusInfo_GrandJackpot.iUniqueID = 1099;

			bonusInfo_GrandJackpot.eTaskType = BonusRoundTasks.BONUS;
			
			bonusInfo_GrandJackpot.bNeedsToShowPaylineInfo = false;

			bonusInfo_GrandJackpot.fTimeToShowTriggered = 0;

			bonusInfo_GrandJackpot.fTimeToTransitionOutOf = 0;
			
			bonusInfo_MajorJackpot = new BonusInformation();

			bonusInfo_MajorJackpot.iUniqueID = 999;

			bonusInfo_MajorJackpot.eTaskType = BonusRoundTasks.BONUS;
			
			bonusInfo_MajorJackpot.bNeedsToShowPaylineInfo = false;

			bonusInfo_MajorJackpot.fTimeToShowTriggered = 0;

			bonusInfo_MajorJackpot.fTimeToTransitionOutOf = 0;
			
			bonusInfo_MajorJackpot.bNeedToShowTriggeredText = true;

			bonusInfo_LockItLink_AnyTime = new BonusInformation();

			bonusInfo_LockItLink_AnyTime.iUniqueID = 4;

			bonusInfo_LockItLink_AnyTime.eTaskType = BonusRoundTasks.BONUS;
			
			bonusInfo_LockItLink_AnyTime.bNeedsToShowPaylineInfo = true;

			bonusInfo_LockItLink_AnyTime.bNeedToShowTriggeredText = true;

			bonusInfo_LockItLink_AnyTime.fTimeToShowTriggered = bInstaSpinsEnabled ? 5 : 1000;
			
			bonusInfo_LockItLink_AnyTime.fTimeToTransitionOutOf = 0;

			// First wild-slide bonus, bound to set 0. It is rebuilt later for the set in use.
			_Bonus_SlideSymbolWilds = new LockitLinkHolidayDiamondsSlideBonus(assetMap_Game, GetReelSet(0), bInstaSpinsEnabled);
		}

		/// <summary>
		/// Builds one synthetic winning line from every visible symbol with index iSymbolType,
		/// scanning rows 1 to the visible count (row 0 is above the window). For example,
		/// CalibrateFreeSpins calls it with 12 to highlight the triggering scatters. The line is
		/// always stored in pBonusInfo.line, but it is added to the reel set only when the bonus
		/// shows payline info.
		/// </summary>
		private void SetWinningLinesForBonus(BonusInformation pBonusInfo, HydraReelSet pSet, int iSymbolType)
		{
			PhantomArrayList<HydraSymbol> pList_symbols = new PhantomArrayList<HydraSymbol>();
			HydraSymbol symbol = null;

			int iReel;
			int iRow;

			//Line is forced no payline
			WinningLineInfo line = new WinningLineInfo();

			// Keeps the line type configured on the bonus, which is SPECIFIC_SYMBOLS for free
			// spins.
			line.winningLineType = pBonusInfo.line.winningLineType;

			for(iReel = 0; iReel < pSet.GetNumberOfReels(); iReel++)
			{
				for(iRow = 1; iRow < pSet.GetNumberOfVisibleRowsForReel(iReel) + 1; iRow++)
				{
					symbol = pSet.GetHydraSymbolImage(iReel, iRow);

					if(symbol.GetIndex() == iSymbolType)
					{
						line.AddSymbolOfInterest(iReel, iRow);

						line.SetWinningHydraSymbol(symbol);

						pList_symbols.Add(symbol);
					}
				}
			}

			// The count equals the number of matched symbols. For three scatters it is 3, with all
			// three listed as symbols in the payline and as symbols of interest.
			line.winningSymbolCount = pList_symbols.Size();

			line.SetSymbolsInPayline(pList_symbols);

			line.payboxColor = new PhantomColor(0.99215686f, 0.54901963f, 0.0f, 1f);

			line.iReelSet = pSet.GetReelSetID();

			if(pBonusInfo.bNeedsToShowPaylineInfo)
			{
				pSet.AddWinningLine(line);
			}

			pBonusInfo.line = line;
		}

		#region Cheat Functions

		/// <summary>
		/// Adds the custom cheat buttons. iCheatButtonIndex is read right after the last
		/// AddCustomCheat, so it refers to the "Gaff LIL" toggle.
		/// </summary>
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();

			pCheatWindow.AddCustomCheat("BigWin", DoBigWin, true);
			pCheatWindow.AddCustomCheat("Tall Sym", DoTallSymbolGaff, true);
			pCheatWindow.AddCustomCheat("Force Gold", CheatForceJackpotSymbol, true);
			pCheatWindow.AddCustomCheat("Gaff LIL", DoLockItLinkFeatureGaff, true);
			
			iCheatButtonIndex = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(iCheatButtonIndex, bCheatGaffLockItLinkSpins);

			GenerateFreeSpinsCheat();
		}

		/// <summary>
		/// Builds the free-spin cheat stops for reel set 0 only: each of the five reels gets one
		/// stop chosen so that symbol 12 lands. The outer array has room for three reel sets, but
		/// only index 0 is filled.
		/// </summary>
		private void GenerateFreeSpinsCheat()
		{
			int iReelSetIndex = 0;
			int[][][] iArray_Reels = new int[3][][];

			int i;

			iReelSetIndex = 0;

			iArray_Reels[iReelSetIndex] = new int[5][];

			HydraReelSet reelset = GetReelSet(iReelSetIndex);

			for(i = 0; i < iArray_Reels[iReelSetIndex].Length; i++)
			{
				iArray_Reels[iReelSetIndex][i] = new int[1];

				iArray_Reels[iReelSetIndex][i][0] = reelset.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(12);
			}

			pCheatWindow.ActivateFreeSpinCheat(iArray_Reels);
		}

		/// <summary>
		/// Forces reel set 0 to fixed stop positions for the next spin. The same stops go both to
		/// each reel's position and to CheatAllReels. It does nothing during free spins.
		/// </summary>
		private void DoBigWin(ButtonEvent e)
		{
			if(!IsDoingFreeSpins)
			{
				HydraReelSet set = GetReelSet(0);
				int i;
				int[][] stop = new int[5][];

				for(i = 0; i < set.GetNumberOfReels(); i++)
				{
					stop[i] = new int[1];
				}

				stop[0][0] = 45;
				stop[1][0] = 53;
				stop[2][0] = 9;
				stop[3][0] = 106;
				stop[4][0] = 10;

				for(i = 0; i < set.GetNumberOfReels(); i++)
				{
					set.GetReel(i).SetReelPosition(stop[i][0]);
				}

				set.CheatAllReels(stop);
				set.SetReelsToCheat();
			}
		}

		/// <summary>
		/// Same forcing pattern as DoBigWin, with a different set of fixed stops, and also limited
		/// to base spins.
		/// </summary>
		private void DoTallSymbolGaff(ButtonEvent e)
		{
			if(!IsDoingFreeSpins)
			{
				HydraReelSet set = GetReelSet(0);
				int i;
				int[][] stop = new int[5][];

				for(i = 0; i < set.GetNumberOfReels(); i++)
				{
					stop[i] = new int[1];
				}

				stop[0][0] = 19;
				stop[1][0] = 6;
				stop[2][0] = 21;
				stop[3][0] = 82;
				stop[4][0] = 3;
				
				for(i = 0; i < set.GetNumberOfReels(); i++)
				{
					set.GetReel(i).SetReelPosition(stop[i][0]);
				}

				set.CheatAllReels(stop);
				set.SetReelsToCheat();
			}
		}

		/// <summary>
		/// Moves the forced heart symbol one step along -1, 13, 14, 15, 16, 17, -1. The button text
		/// names the symbol now forced, and the value is written to the math model's
		/// CHEAT_iProgHeartToLand after every press.
		/// </summary>
		private void CheatForceJackpotSymbol(ButtonEvent e)
		{
			LockitLinkHolidayDiamondsMathModel model = (mathModel as LockitLinkHolidayDiamondsMathModel);

			switch(iCurrentForcedJackpotHeartSymbol)
			{
				case -1:
					iCurrentForcedJackpotHeartSymbol = 13;
					pCheatWindow.SetCheatTextColor(jackpotCheatButtonIndex, true);
					pCheatWindow.SetCheatText(jackpotCheatButtonIndex, "Force Regular");
					break;
				case 13:
					iCurrentForcedJackpotHeartSymbol = 14;
					pCheatWindow.SetCheatText(jackpotCheatButtonIndex, "Force Grand");
					break;
				case 14:
					iCurrentForcedJackpotHeartSymbol = 15;
					pCheatWindow.SetCheatText(jackpotCheatButtonIndex, "Force Major");
					break;
				case 15:
					iCurrentForcedJackpotHeartSymbol =16;
					pCheatWindow.SetCheatText(jackpotCheatButtonIndex, "Force Minor");
					break;
				case 16:
					iCurrentForcedJackpotHeartSymbol = 17;
					pCheatWindow.SetCheatText(jackpotCheatButtonIndex, "Force Mini");
					break;
				case 17:
					iCurrentForcedJackpotHeartSymbol = -1;
					pCheatWindow.SetCheatTextColor(jackpotCheatButtonIndex, false);
					pCheatWindow.SetCheatText(jackpotCheatButtonIndex, "Force Crown");
					break;
			}

			model.CHEAT_iProgHeartToLand = iCurrentForcedJackpotHeartSymbol;
		}

		/// <summary>
		/// Flips bCheatGaffLockItLinkSpins, logs the new state, and recolours the toggle button to
		/// match it.
		/// </summary>
		private void DoLockItLinkFeatureGaff(ButtonEvent e)
		{
			bCheatGaffLockItLinkSpins = !bCheatGaffLockItLinkSpins;

			PhantomLog.Debug("Gaff Lock It Link Feature == " + bCheatGaffLockItLinkSpins.ToString());
			
			pCheatWindow.SetCheatTextColor(iCheatButtonIndex, bCheatGaffLockItLinkSpins);
		}

		#endregion

		#region Asset Map Stuff

		/// <summary>
		/// Loads this game's asset map from the bundle dictionary. The Dictionary indexer throws
		/// KeyNotFoundException if that bundle key was not loaded.
		/// </summary>
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			
			assetMap_Game = new LockitLinkHolidayDiamondsAssetMap(pLoadedBundles["LockitLinkHolidayDiamonds.unity3d"], stageWidth, stageHeight);
		}

		/// <summary>
		/// Creates the game's math model and feeds it the math loader from the asset map, so it
		/// needs InitAssetBundles to have run first.
		/// </summary>
		public override void InitMathModel()
		{
			base.InitMathModel();

			mathModel = new LockitLinkHolidayDiamondsMathModel();

			mathModel.SetMathLoader(assetMap_Game.mathLoader_Slot);

			mathModel.InitMathVars();
		}

		#endregion

		#region Celebrations

		/// <summary>
		/// Sets up the celebration manager with the coin particles and the big-win font, both
		/// placed at coordinate rect 46. ShowJackpotIntro later moves the win font to rect 47, and
		/// KillJackpotLoops moves it back to 46.
		/// </summary>
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			
			PhantomRect mathFontRect = assetMap_Game.coordLoader_Slot.GetRect(46);

			this.pSlotCelebrationManager = new LockitLinkHolidayDiamondsCelebrations(ShowAsCash);
			
			this.pSlotCelebrationManager.InitBaseSamples(assetMap_Game.samples_win, null);
			
			SetToDefaultWinAmountsAndDurations();
			
			// Tier 0 starts at 0 and tier 1 at 20. The units are those of the celebration manager.
			this.pSlotCelebrationManager.SetThreshold(0, 0f);
			
			this.pSlotCelebrationManager.SetThreshold(1, 20f);
			
			this.pSlotCelebrationManager.AddMainParticleSystem(assetMap_Game.particle_Coins, 1);
			
			this.pSlotCelebrationManager.InitWinFonts(assetMap_Game.font_BigWin, assetMap_Game.font_BigWin, mathFontRect, mathFontRect);
			
			this.pSlotCelebrationManager.SetWinAmountFadeLevel(0f);
			
			(pSlotCelebrationManager as LockitLinkHolidayDiamondsCelebrations).AddBigWinSamples(assetMap_Game.sample_hopperCoins, null);
			
			(pSlotCelebrationManager as LockitLinkHolidayDiamondsCelebrations).AddBigWinFrame(assetMap_Game.aeComp_Tally_AECompData, mathFontRect.Center());
		}

		/// <summary>
		/// Restores the normal win tiers and count-up times. ResetSpinBasedVariables calls it on
		/// every spin, which undoes SetToInstantlyCountUpWinAmounts from the end of the previous
		/// feature.
		/// </summary>
		private void SetToDefaultWinAmountsAndDurations()
		{
			pSlotCelebrationManager.SetWinAmountsAndCountupDurations(GetWinAmounts(), GetCountupDurations());
			pSlotCelebrationManager.InitBaseSamples(assetMap_Game.samples_win, null);
		}

		/// <summary>
		/// Collapses the tiers so that any win counts up in 0.1. The respin tally calls it once the
		/// bonus has already been shown on the big tally font. In insta mode nothing is changed.
		/// </summary>
		private void SetToInstantlyCountUpWinAmounts()
		{
			int[] winAmounts = new int[] {0, 1000000000, 1000000000};
			float[] countDurations = new float[] {0.1f, 0.1f, 0.1f};

			if(!bInstaSpinsEnabled)
			{
				pSlotCelebrationManager.SetWinAmountsAndCountupDurations(winAmounts, countDurations);
				pSlotCelebrationManager.InitBaseSamples(null, null);
			}
		}

		/// <summary>
		/// Sixteen win thresholds paired by index with the sixteen durations in
		/// GetCountupDurations. For example, a win at the threshold of 9 takes the second duration,
		/// 2005.
		/// </summary>
		private int[] GetWinAmounts()
		{
			int[] pNonFeatureThresholds = new int[] {0, 9, 17, 25, 33, 41, 65, 97, 129, 161, 220, 281, 520, 1000, 1500, 10000000};
			
			return pNonFeatureThresholds;
		}

		protected float[] GetCountupDurations()
		{
			float[] pNonFeatureDurations = new float[] { 1275, 2005, 2497, 3493, 4504, 6500, 7114, 7410, 8501, 10020, 13036, 15017, 18733, 20057, 30007, 45343 };
			
			return pNonFeatureDurations;
		}

		#endregion

		#region Payline Renderer

		public override void InitPaylineRenderer()
		{
			base.InitPaylineRenderer();
		}

		#endregion

		#region Symbols

		/// <summary>
		/// Builds both symbol arrays. In the main set, heart 13 carries a credit font, bet
		/// delegates and credit-matched text, while jackpot hearts 14–17 get the same underlay
		/// without bet delegates. The lock-it set's hearts have no font of their own; their values
		/// are drawn by sprites_CreditValuesOnHearts instead. Symbols 0–2 are made wild, 12
		/// scatter, and 13–17 bonus symbols.
		/// </summary>
		protected override void InitSymbolLists()
		{
			int i = 0;
			
			AnimatingTileMap animTileMap = new AnimatingTileMap();
			
			symbols_Main = new HydraSymbol[18];
			symbols_LockIt = new HydraSymbol[18];

			PhantomRect rect = assetMap_Game.coordLoader_Slot.GetRect(42);
			
			HydraSymbol sym = null;

			for(i = 0; i < 18; i++)
			{
				if(IsNormalFeatureSymbol(i))
				{
					// The text rect is centred horizontally on the symbol: it starts half a symbol
					// width left of centre and is one symbol width wide.
					sym = new LockItLinkDecoratedSymbol(assetMap_Game.font_Heart, new PhantomRect(-rect.w / 2, 0, rect.w, 0), null, new PhantomRect(), i, animTileMap, rect.w, rect.h, ShowAsCash);
					
					(sym as LockItLinkDecoratedSymbol).SetUnderlayDrawnInPresymbolLayer(true);
					(sym as LockItLinkDecoratedSymbol).AutoMatchTextToCredit = true;
					(sym as LockItLinkDecoratedSymbol).AttachGetTotalBetDelegate(GetTotalBetAmount);
					(sym as LockItLinkDecoratedSymbol).AttachGetBetPerLineDelegate(GetCurrentBetPerLine);
					(sym as LockItLinkDecoratedSymbol).AddUnderlayAnimationSprite(assetMap_Game.GetHeartBackgroundAEComp());
					(sym as LockItLinkDecoratedSymbol).SetAnimatingComposition(assetMap_Game.animTileMap_MainStaticSymbols[i]);
				}
				else if(IsJackpotFeatureSymbol(i))
				{
					sym = new LockItLinkDecoratedSymbol(assetMap_Game.font_Heart, new PhantomRect(-rect.w / 2, 0, rect.w, 0), null, new PhantomRect(), i, animTileMap, rect.w, rect.h, ShowAsCash);
					(sym as LockItLinkDecoratedSymbol).SetUnderlayDrawnInPresymbolLayer(true);
					(sym as LockItLinkDecoratedSymbol).AddUnderlayAnimationSprite(assetMap_Game.GetHeartBackgroundAEComp());
					(sym as LockItLinkDecoratedSymbol).SetAnimatingComposition(assetMap_Game.animTileMap_MainStaticSymbols[i]);
				}
				else
				{
					// A symbol with no entry in the static tile map falls back to the shared empty
					// AnimatingTileMap.
					if(assetMap_Game.animTileMap_MainStaticSymbols[i] != null)
					{
						sym = new HydraSymbol(i, assetMap_Game.animTileMap_MainStaticSymbols[i], rect.w, rect.h);
					}
					else
					{
						sym = new HydraSymbol(i, animTileMap, rect.w, rect.h);
					}
					
					sym.SetRenderBehavior(true, true);
				}

				// Every main symbol gets its pays from the math model. Scatter 12 is given them a
				// second time after it becomes an AE-comp animation.
				sym.SetSymbolPay((mathModel as LockitLinkHolidayDiamondsMathModel).GetHydraSymbolPays(i));
				symbols_Main[i] = sym;
			}
			
			symbols_Main[0].SetWildBehavior(true, true);
			symbols_Main[1].SetWildBehavior(true, true);
			symbols_Main[2].SetWildBehavior(true, true);

			symbols_Main[0].SetRenderBehavior(true, true);
			symbols_Main[1].SetRenderBehavior(true, true);
			symbols_Main[2].SetRenderBehavior(true, true);


			symbols_Main[12].SetAECompAsSymbolAnimation(assetMap_Game.aeComp_Sym_Scatter_AECompData);

			symbols_Main[12].SetSymbolPay((mathModel as LockitLinkHolidayDiamondsMathModel).GetHydraSymbolPays(12));
			symbols_Main[12].SetIsScatterSymbol(true);

			symbols_Main[0].SetAECompAsSymbolAnimation(assetMap_Game.aeComp_Sym_WildStaticA_AECompData);
			
			symbols_Main[1].SetAECompAsSymbolAnimation(assetMap_Game.aeComp_Sym_WildStaticB_AECompData);
			
			symbols_Main[2].SetAECompAsSymbolAnimation(assetMap_Game.aeComp_Sym_WildStaticC_AECompData);

			//Gold Heart Symbols
			symbols_Main[17].SetAECompAsSymbolAnimation(assetMap_Game.GetGoldHeartJackpotVersion(17));
			symbols_Main[16].SetAECompAsSymbolAnimation(assetMap_Game.GetGoldHeartJackpotVersion(16));
			symbols_Main[15].SetAECompAsSymbolAnimation(assetMap_Game.GetGoldHeartJackpotVersion(15));
			symbols_Main[14].SetAECompAsSymbolAnimation(assetMap_Game.GetGoldHeartJackpotVersion(14));

			symbols_Main[13].SetRenderBehavior(true, true);

			symbols_Main[14].SetRenderBehavior(true, true);
			symbols_Main[15].SetRenderBehavior(true, true);
			symbols_Main[17].SetRenderBehavior(true, true);
			symbols_Main[16].SetRenderBehavior(true, true);

			// Second pass for reel set 2. Any index 13–17 becomes a decorated heart with
			// AutoMatchTextToCredit off, because its displayed value comes from BaseCreditValue
			// rather than the bet.
			for(i = 0; i < 18; i++)
			{
				if(IsFeatureHeartSymbol(i))
				{
					sym = new LockItLinkDecoratedSymbol(null, new PhantomRect(), null, new PhantomRect(), i, assetMap_Game.animTileMap_LockItSymbols[i], rect.w, rect.h, true);
					(sym as LockItLinkDecoratedSymbol).AutoMatchTextToCredit = false;
					(sym as LockItLinkDecoratedSymbol).AttachGetTotalBetDelegate(GetTotalBetAmount);
					(sym as LockItLinkDecoratedSymbol).AttachGetBetPerLineDelegate(GetCurrentBetPerLine);
					sym.SetRenderBehavior(true, true);
				}
				else
				{
					sym = new HydraSymbol(i, assetMap_Game.animTileMap_LockItSymbols[i], rect.w, rect.h);
				}

				symbols_LockIt[i] = sym;
			}
			
			
			
			symbols_Main[13].SetIsBonusSymbol(true);

			symbols_Main[14].SetIsBonusSymbol(true);
			symbols_Main[15].SetIsBonusSymbol(true);
			symbols_Main[16].SetIsBonusSymbol(true);
			symbols_Main[17].SetIsBonusSymbol(true);

			//Lock It Symbol Stuff
			symbols_LockIt[17].SetAECompAsSymbolAnimation(assetMap_Game.GetGoldHeartJackpotVersion(17));
			symbols_LockIt[16].SetAECompAsSymbolAnimation(assetMap_Game.GetGoldHeartJackpotVersion(16));
			symbols_LockIt[15].SetAECompAsSymbolAnimation(assetMap_Game.GetGoldHeartJackpotVersion(15));
			symbols_LockIt[14].SetAECompAsSymbolAnimation(assetMap_Game.GetGoldHeartJackpotVersion(14));
		}

		#endregion

		#region Reelsets

		/// <summary>
		/// Builds one reel set and appends it to pListReelSets. Set 2 becomes a
		/// HydraStackedReelsReelSet in which every reel holds three one-row sub-reels. Sets 0 and 1
		/// use LockItLinkReel columns with anyway pays. Only set 0 starts active and visible.
		/// </summary>
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			bool bIsActiveByDefault = (iSetID == 0);

			HydraReelSet set;

			int iReelID = 0;

			if(iSetID == 2)
			{
				set = new HydraStackedReelsReelSet(ShowAsCash);

				int iRowCount = 0;
				
				set.SetNumberOfReels(5);
				
				for(iReelID = 0; iReelID < 5; iReelID++)
				{
					HydraStackedSlotReel hydraStackedReelSet_Reel = new HydraStackedSlotReel(iReelID, symbols, reelProbs[iReelID], 3, GetRectForStackedReel(iReelID));

					hydraStackedReelSet_Reel.SetNumberOfStackedReels(3);
					
					for(iRowCount = 0; iRowCount < 3; iRowCount++)
					{
						// Each of the 15 sub-reels reads its own strip from reelProbs, at index
						// column + row * 5. For example, reel 3, row 2 uses strip 13.
						HydraSlotReel hydraReelSetReel = new HydraSlotReel(iRowCount, symbols, reelProbs[GetSubReelIDFromPosition(iReelID, iRowCount)], 1, GetRectForStackedSubReel(iReelID, iRowCount), true);

						// Sub-reel landings go to a per-column handler that passes the reel index
						// on to HandleReelLandedEventForStackedReels.
						hydraReelSetReel.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForStackedReel(iReelID));
						
						hydraReelSetReel.bBounceDisabled = true;

						hydraReelSetReel.SetDoesReelWindUpBeforeSpinning(false);
						hydraStackedReelSet_Reel.AttachSlotReel(iRowCount, hydraReelSetReel);
					}

					hydraStackedReelSet_Reel.SetMappingForAttachedReels();

					set.Add(hydraStackedReelSet_Reel);
					
					(set as HydraStackedReelsReelSet).SetReelIsStacked(iReelID);
				}


				(set as HydraStackedReelsReelSet).SetDelayBetweenStackedReels(0);
				
				set.m_bInstaSpinsEnabled = bInstaSpinsEnabled;
			}
			else
			{
				set = new HydraReelSet(ShowAsCash);

				for(iReelID = 0; iReelID < 5; iReelID++)
				{
					// Passes heart symbol 13 together with GetValueForNormalLockItSymbol, which
					// looks up that symbol's value for a reel in the math model.
					LockItLinkReel reel = new LockItLinkReel(iReelID, symbols, reelProbs[iReelID], 3, GetRectForReel(iSetID, iReelID), 13, GetValueForNormalLockItSymbol, true, (int)byte.MaxValue);
					
					reel.SetUseDirectSymbolSizeOption(true);

					set.Add(reel);
				}

				set.SetIsAnywayPayGame(true, true, true);
			}

			// The stacked set gets no payline renderer. Sets 0 and 1 share the same renderer
			// configuration.
			if(iSetID != 2)
			{
				HydraSymbolScalingPaylineRenderer paylineRenderer = SetupPaylineRenderer();

				paylineRenderer.SetShouldAllClonedSymbolsAnimate(true);

				set.AttachPaylineRenderer(paylineRenderer);
			}

			set.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			set.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);

			set.AttachPaylineShapes(paylines);
			set.AttachPaylineColors(paylineColors);

			set.SetReelSetID(iSetID);

			//Caution: These are default per line bet/lines bet values, not the current values if you call this during the game
			set.SetBetPerLine(m_iBetPerLine);

			set.SetPaylinesBetCount(m_iPaylinesBetCount);

			set.SetIsActive(bIsActiveByDefault);
			set.SetIsVisible(bIsActiveByDefault);

			set.SetShouldStopAnimationsWhenCyclingPaylines(true);

			set.SetDoBroadcastLineInfo(true);

			set.Init();
			
			pListReelSets.Add(set);
		}

		/// <summary>
		/// Creates the scaling payline renderer around coordinate midpoint 1. Its scale comes from
		/// GetGlobalReelframeScale and its cycle rate is dynamic. Wilds 0–2 and hearts 13–17 are
		/// excluded from the renderer's symbol drawing.
		/// </summary>
		private HydraSymbolScalingPaylineRenderer SetupPaylineRenderer()
		{
			float fSymbolScale_X = 0.00488281250f;
			
			float fSymbolScale_Y = 0.008680556f;
			
			PhantomPoint fScalingSymbolDimensions = new PhantomPoint(fSymbolScale_X, fSymbolScale_Y);
			
			PhantomPoint center = assetMap_Game.coordLoader_Slot.GetMidPoint(1);
			
			HydraSymbolScalingPaylineRenderer.ReelplateScaleFunc scalingFunc = GetGlobalReelframeScale;
			
			HydraSymbolScalingPaylineRenderer paylineRenderer = new HydraSymbolScalingPaylineRenderer(scalingFunc, null, GetWinningSymbolMaxScale(), GetPaylineScaleDuration(), center, null, null, null, fScalingSymbolDimensions);
			
			paylineRenderer.SetPaylineCycleRate(GetPaylineCycleInterval());
			
			paylineRenderer.SetUsesDynamicCycleRate(true);
			
			paylineRenderer.SetRenderSymbolsOrder(false);
			
			paylineRenderer.SetShouldAllClonedSymbolsAnimate(true);
			
			paylineRenderer.AddSymbolIndexToIgnoreDrawing(0);
			paylineRenderer.AddSymbolIndexToIgnoreDrawing(1);
			paylineRenderer.AddSymbolIndexToIgnoreDrawing(2);
			paylineRenderer.AddSymbolIndexToIgnoreDrawing(13);
			paylineRenderer.AddSymbolIndexToIgnoreDrawing(14);
			paylineRenderer.AddSymbolIndexToIgnoreDrawing(15);
			paylineRenderer.AddSymbolIndexToIgnoreDrawing(16);
			paylineRenderer.AddSymbolIndexToIgnoreDrawing(17);
			
			return paylineRenderer;
		}

		/// <summary>
		/// Creates reel sets 0, 1 and 2 in that order with their math-model strips. Set 2 gets
		/// empty payline and colour arrays instead of null.
		/// </summary>
		protected override void InitReelSets()
		{
			base.InitReelSets();

			InitReelSet(0, m_iBetPerLine, symbols_Main, null, null, (mathModel as LockitLinkHolidayDiamondsMathModel).GetReelProbsForSet(0));

			InitReelSet(1, m_iBetPerLine, symbols_Main, null, null, (mathModel as LockitLinkHolidayDiamondsMathModel).GetReelProbsForSet(1));

			InitReelSet(2, m_iBetPerLine, symbols_LockIt, new int[0][], new PhantomColor[0], (mathModel as LockitLinkHolidayDiamondsMathModel).GetReelProbsForSet(2));
		}

		#endregion

		#region Phantom Sprites

		/// <summary>
		/// Creates the persistent sprites. The per-cell credit fonts are centred on the stacked
		/// sub-reel rects. The respin buttons start invisible with their frame range set. The
		/// jackpot arrays have one entry per reel. The reel frame starts with
		/// FadeOutHeartsTransition hiding the heart transition.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			int i, j;

			PhantomPoint reel0MidPoint = assetMap_Game.coordLoader_Slot.GetMidPoint(0);

			spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Game.aeComp_Backgrounds_BGBkg_AECompData, assetMap_Game.coordLoader_Slot.GetMidPoint(0), 1f);

			spriteFreeSpinReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Game.aeComp_Backgrounds_FSBkg_AECompData, assetMap_Game.coordLoader_Slot.GetMidPoint(0), 1f);
			
			spriteFreeSpinReelPlate.SetFadeLevel(0);

			sprite_ReelFrame = assetMap_Game.CreateReelFrameSprite(true);
			sprite_HeartTransitionClipped = assetMap_Game.CreateHeartTransitionClipped();
			sprite_HeartTransition = assetMap_Game.CreateHeartTransition();

			FadeOutHeartsTransition();
			
			sprite_PressToStartIntro = assetMap_Game.GetPressToStartIntroSprite();
			sprite_PressToStartLoop = assetMap_Game.GetPressToStartLoopSprite();

			sprites_CreditValuesOnHearts = new PhantomSprite[5][];

			for(i = 0; i < sprites_CreditValuesOnHearts.Length; i++)
			{
				sprites_CreditValuesOnHearts[i] = new PhantomSprite[3];

				for(j = 0; j < sprites_CreditValuesOnHearts[i].Length; j++)
				{
					sprites_CreditValuesOnHearts[i][j] = PhantomSpriteFactory.CreateFontSprite(assetMap_Game.font_Heart, GetRectForStackedSubReel(i, j).Center(), 0f, string.Empty, GetRectForStackedSubReel(i, j).w);
				}
			}

			pSprite_GamesRemain_Buttons = new PhantomSprite[5];

			for(i = 0; i < pSprite_GamesRemain_Buttons.Length; i++)
			{
				pSprite_GamesRemain_Buttons[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Game.aeComps_SpinStreak_GamesRemaining[i], GetGamesRemainingButtonMidpoint(i), 0f);
				// Each button's composition is set up once here. ActivateButton and
				// DeactivateButton later only flip its direction and restart it.
				pSprite_GamesRemain_Buttons[i].GetAEComp().SetPlaybackInfo(0, FINAL_FRAME_OF_SPIN_METER_NUMBERS, 30.0f, false, 0f, 0, 0);
			}

			sprite_RespinMeterMaxSpinParticle = PhantomSpriteFactory.CreateParticleSprite(assetMap_Game.particle_SpinMax, GetGamesRemainingButtonMidpoint(4), 0f, true, true);

			pSprites_GoldHeartBannerInitial = new PhantomSprite[5];

			pSprite_LockItTransIn_IntroParticle = PhantomSpriteFactory.CreateParticleSprite(assetMap_Game.particle_LITrans, reel0MidPoint, 1f, true, true);

			pSprite_LockIt_BGTrans = assetMap_Game.GetTransitionIntoRespinAnimation();
			pSprite_LongLockIt_BGTrans = assetMap_Game.GetLongTransitionIntoRespinAnimation();

			pSprite_LockItReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Game.aeComp_Backgrounds_LIReelFrame_AECompData, reel0MidPoint, 0f);

			pSprite_WinAllChain = PhantomSpriteFactory.CreateParticleSprite(assetMap_Game.particle_WinAllChain, reel0MidPoint, 0f, true, true);

			pSprite_LockItReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Game.aeComp_Backgrounds_LIBkg_AECompData, reel0MidPoint, 0f);

			sprite_LockItLinkMeterIntro = assetMap_Game.GetLockItLinkMeterIntro(3);
			sprite_LockItStaticMeter = assetMap_Game.GetLockItLinkMeterStatic(3);
			sprite_LockItLinkSmallTallyIntro = assetMap_Game.GetLockItLinkSmallTally();

			pSprite_SmallTallyFont = PhantomSpriteFactory.CreateFontSprite(assetMap_Game.font_BigWin, assetMap_Game.coordLoader_Slot.GetMidPoint(44), 0, string.Empty, assetMap_Game.coordLoader_Slot.GetRect(45).w);

			pSprite_SmallTallyFont.SetScale(0.5f);

			pSprite_BigTallyFont = PhantomSpriteFactory.CreateFontSprite(assetMap_Game.font_BigWin, assetMap_Game.coordLoader_Slot.GetMidPoint(47), 0, string.Empty, assetMap_Game.coordLoader_Slot.GetRect(47).w);

			accumulatedJackpotTypes = new int[5];

			accumulatedJackpotSymbolReels = new int[5];

			pSprite_SmallToBigTallyTrans = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Game.aeComp_LI_TallyGrow_AECompData, reel0MidPoint, 0f);
			pSprite_BigTallyLoop = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Game.aeComp_LI_TallyIdleLarge_AECompData, reel0MidPoint, 0f);

			pSprite_HeartOutlineFliesToMiniTally = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Game.aeComp_Sym_HeartFly_AECompData, reel0MidPoint, 0f);

			sprite_BannerFont = PhantomSpriteFactory.CreateFontSprite(assetMap_Game.font_Banner, reel0MidPoint, 0f, string.Empty, 1f);
			sprite_BannerFont.SetDrawWithinWidth(assetMap_Game.coordLoader_Slot.GetRect(48).w);
			sprite_BannerFont.SetMidPosition(assetMap_Game.coordLoader_Slot.GetRect(48).Center());

			sprite_GrandBannerIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Game.aeComp_Banners_GrandIntro_AECompData, reel0MidPoint, 0f);
			sprite_MajorBannerIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Game.aeComp_Banners_MajorIntro_AECompData, reel0MidPoint, 0f);

			sprite_GrandBannerLoop = assetMap_Game.GetGrandBannerLoopSprite();
			sprite_MajorBannerLoop = assetMap_Game.GetMajorBannerLoopSprite();
		}

		#endregion Phantom Sprites

		#region PayingOut

		/// <summary>
		/// Returns true if any wild (symbols 0–2) is among the counted winning symbols of the
		/// current set's winning lines. Only the first winningSymbolCount entries of each line are
		/// checked. It decides whether the wild-slide bonus is queued.
		/// </summary>
		private bool AreThereSlidesSymbolsInPayingPayline()
		{
			bool bSlidesInPayline = false;

			int iPayLineID, iWinningSymbolID;

			HydraReelSet pReelSet = GetReelSet(!IsDoingFreeSpins ?
							0 : 1);

			PhantomArrayList<WinningLineInfo> pPaylineList = pReelSet.GetDummyPaylines(0, 0, false);

			for(iPayLineID = 0; iPayLineID < pPaylineList.Size(); iPayLineID++)
			{
				WinningLineInfo pSingleLine = pPaylineList.At(iPayLineID);

				PhantomArrayList<HydraSymbol> pSymbolsInPayline = pSingleLine.GetSymbolsInPayline();

				for(iWinningSymbolID = 0; iWinningSymbolID < pSingleLine.winningSymbolCount; iWinningSymbolID++)
				{
					HydraSymbol pSymbol = pSymbolsInPayline.At(iWinningSymbolID);
					
					if(pSymbol.SymbolIsWild())
					{
						bSlidesInPayline = true;
					}
				}
			}

			return bSlidesInPayline;
		}
		
		/// <summary>
		/// Queues the bonuses that play before the payout: major jackpot, then grand jackpot, then
		/// the wild slide, then the scatter buzzer. It also snapshots the grid containers that
		/// SetInitialNumberOfLockItSpin later reads through WasNewCellAddedToMainClump.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);

			if(bDoingMajorJackpot)
			{
				AddMajorJackpotBonusToQueue(theQueue);
			}

			if(bDoingGrandJackpot)
			{
				AddGrandJackpotBonusToQueue(theQueue);
			}

			CopyCellContainerList(grid.AddedCells, addedCellContainers);

			// ConsolidatedCurrentAndAddedCells can be null, and in that case the previous snapshot
			// of all containers is left as it was.
			if(grid.ConsolidatedCurrentAndAddedCells != null)
			{
				CopyCellContainerList(grid.ConsolidatedCurrentAndAddedCells, allCellContainers);
			}

			if(AreThereSlidesSymbolsInPayingPayline())
			{
				_Bonus_SlideSymbolWilds = new LockitLinkHolidayDiamondsSlideBonus(assetMap_Game, GetReelSet(!IsDoingFreeSpins ?
							0 : 1), bInstaSpinsEnabled);

				theQueue.Add(bonusInfo_GoldIngotNudge);
			}

			// Three scatter reels in the base game ring the buzzer and turn off this spin's win
			// celebration.
			if(m_nBonusTriggerSoundsPlayed == 3 && !IsDoingFreeSpins)
			{
				(pSlotCelebrationManager as LockitLinkHolidayDiamondsCelebrations).SetShouldCelebrateThisSpin(false);
				theQueue.Add(bonusInfo_FreeSpinsBuzzer);
			}
		}

		/// <summary>
		/// Queues a payout task with every payout event turned off. It is added right after the
		/// respin bonus.
		/// </summary>
		protected void AddPostPayPayoutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			
			bonusInformation.eTaskType = BonusRoundTasks.PAYOUT;
			
			bonusInformation.bAddPaylinePayoutsEvent = false;
			bonusInformation.bAddScatterPayoutsEvent = false;
			bonusInformation.bAddBonusOnlyPayoutEvent = false;
			
			AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// Queues the bonuses that follow the payout. A respin trigger sets the spin count, shows
		/// the trigger hearts and queues bonus 4. Three scatters during free spins add 6 more
		/// spins. Three scatters in the base game queue press-to-start and then free spins, and
		/// reset the intro flag and the stored free-spin win.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);

			if(ShouldDoLockIt())
			{
				SetInitialNumberOfLockItSpin();

				bComingFromSelection = false;
				bAllReelsLocked = false;

				float fDelay = 0f;

				SetupAndFadeInHeartTriggerAnimations(fDelay);
				
				theQueue.Add(bonusInfo_LockItLink_AnyTime);
				
				AddPostPayPayoutBonusToQueue(theQueue);
			}
			
			if(m_nBonusTriggerSoundsPlayed == 3)
			{
				if(IsDoingFreeSpins)
				{
					AdjustNumberOfFreeSpins(6, true);
				}
				else
				{
					ResetHeartAnticipationVariables();

					theQueue.Add(bonusInfo_PressToStart);
					
					theQueue.Add(bonusInfo_FreeSpins);
					
					bPlayedIntroThisFreeSpin = false;
					
					long_storedFreeSpinWinAmount = 0;
				}
			}
		}

		/// <summary>
		/// This free spin's win is the running free-spin total minus the total recorded when the
		/// spin started. For example, 800 now minus 500 at the start gives 300.
		/// </summary>
		private long GetSingleSpinWinAmountDuringFreeSpins()
		{
			long TOTAL_WIN_THIS_SPIN = 0;
			
			TOTAL_WIN_THIS_SPIN = m_i64FreeSpinWinAmount - long_previousWinAmount;
			
			return TOTAL_WIN_THIS_SPIN;
		}

		private void AddMajorJackpotBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			AddBonusToQueue(bonusInfo_MajorJackpot, theQueue);
		}
		
		private void AddGrandJackpotBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			AddBonusToQueue(bonusInfo_GrandJackpot, theQueue);
		}
		#endregion

		#region Freespins

		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			return 100.0f;
		}

		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return bInstaSpinsEnabled ? 10.0f : 100.0f;
		}
		
		#endregion



		#region Bonus Features
		/// <summary>
		/// For the respin bonus, clears the winning lines and starts the trigger heart animations
		/// that AddPostPayBonusRoundsToQueue prepared.
		/// </summary>
		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();

			if(GetCurrentBonusID() == bonusInfo_LockItLink_AnyTime.iUniqueID)
			{
				if(!bInstaSpinsEnabled)
				{
					assetMap_Game.sample_fx_heart_trigger.Play();
				}

				ClearWinningLines();
				PlayTriggerHeartAnimations(0f);
			}
		}

		/// <summary>
		/// Leaving free spins clears the trigger hearts and any slide overlays, and stops the
		/// "Feature Paid" dash text.
		/// </summary>
		public override void TransitionOutOfFreeSpins()
		{
			base.TransitionOutOfFreeSpins();
			
			if(sprites_HeartTriggerAnim != null)
			{
				sprites_HeartTriggerAnim.Clear();
			}
			
			if(_Bonus_SlideSymbolWilds != null)
			{
				if(_Bonus_SlideSymbolWilds.bHasPlayedAnimationOnOverlays)
				{
					_Bonus_SlideSymbolWilds.ClearSlideOverlayAnimations();
				}
			}
			
			bDisplayLockItPayText = false;
        }

		/// <summary>
		/// Runs the one-time setup for the bonus now at the head of the queue, chosen by its unique
		/// ID. The matching per-frame work is in UpdateBonus.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();

			int iID = GetCurrentBonusID();

			switch(iID)
			{
				case 0:
					_Bonus_SlideSymbolWilds.InitBonus();
				break;
				
				
				case 1:
				{
					InitFreeSpinsBuzzerBonus();

					if(!bInstaSpinsEnabled)
					{
						// In normal mode the buzzer ends when the bell sample finishes. In insta
						// mode UpdateBonus ends it right away.
						HydraTime.StartTimer(assetMap_Game.sample_BellMedium1.GetSampleLength(), false, iBuzzer_Timer);
					}
				}
				break;
				
				case 23: //Press To Start
				{
					PlayPressToStartIntro();

					EndPaylineCycling();

					if(!bInstaSpinsEnabled)
					{
						HydraTime.StartTimer(assetMap_Game.sample_feature_intro.GetSampleLength(), false, iPressToStartIntro_Timer);
					}
				}
				break;

				case 2: //Free Spins
				{
				}
				break;
				
				
				// Respin bonus setup. The base set loses all its winning lines. The free set keeps
				// only entries whose paylineIndex is -1. Then the bangup is killed, the bonus line
				// is built and the substate machine is reset.
				case 4: //Lock It Link
				{
					if(!IsDoingFreeSpins) 
					{
						pListReelSets[0].ClearWinningLines();
					}

					if(IsDoingFreeSpins)
					{
						HydraReelSet freeSpinSet = pListReelSets[1];

						PhantomArrayList<WinningLineInfo> list = freeSpinSet.GetCurrentWinningLines();

						for(int i = list.Count - 1; i >= 0; i--)
						{
							if(list.At(i).paylineIndex != -1) 
							{
								list.RemoveAt(i);
							}
						}
					}


					(pSlotCelebrationManager as LockitLinkHolidayDiamondsCelebrations).KillBangup();
					
					// The bonus line is built before InitLockItLinkAnytimeBonus, which sets the
					// main substate to 0 and records the free-spin win.
					SetWinningLinesForRespinBonus(bonusInfo_LockItLink_AnyTime);
					
					InitLockItLinkAnytimeBonus();
				}	
				break;
				
				case 1099:
				{
					if(!bInstaSpinsEnabled)
					{
						// The symbol ID picks the jackpot value: 14 for grand and 15 for major. In
						// insta mode there is no intro, and UpdateBonus ends the bonus on its
						// first update.
						ShowJackpotIntro(sprite_GrandBannerIntro, sprite_GrandBannerLoop, assetMap_Game.sample_jackpot_grand_music, 14);	
					}
				}
				break;
				
				case 999:
				{
					if(!bInstaSpinsEnabled)
					{
						ShowJackpotIntro(sprite_MajorBannerIntro, sprite_MajorBannerLoop, assetMap_Game.sample_jackpot_major_music, 15);
					}
				}
				break;
				
				default:
					PhantomLog.Debug("Initting a bonus who's not setup yet. Bonus ID: " + iID);
					break;
			}
		}

		#region Jackpot Functions

		/// <summary>
		/// Plays a jackpot banner timeline starting at T = now. The intro fades in at T. Coins
		/// start at T + A, where A is the intro animation length. The intro fades out at T + 2A.
		/// The amount text appears at T + A, and the loop starts at T + A + 1900. The accumulator
		/// work is handed to FinishOutJackpotDisplay at T plus the intro sample length.
		/// </summary>
		private void ShowJackpotIntro(PhantomSprite sprite_Intro, PhantomSprite sprite_Loop, PhantomSample sample_Intro, int iSymbolID)
		{
			long winAmount;

			float duration;

			float bangupDuration;

			float fTime = HydraTime.Time;

			int iBonusIndex = IsDoingFreeSpins ? 1 : 0;

			PhantomRect rect = assetMap_Game.coordLoader_Slot.GetRect(47);

			(pSlotCelebrationManager as LockitLinkHolidayDiamondsCelebrations).SetWinFontMidPositionDynamically(rect);

			(pSlotCelebrationManager as LockitLinkHolidayDiamondsCelebrations).SetPulseScaleOnWinFont(fTime, 0.9f, 1.1f, 900f, 0f);

			duration = sample_Intro.GetSampleLength();

			winAmount = (mathModel as LockitLinkHolidayDiamondsMathModel).GetValueForHeartSymbol(IsDoingFreeSpins ? 1 : iBonusIndex, 3, iSymbolID) * GetTotalBetAmount(true);

			sample_Intro.Play();

			bangupDuration = (pSlotCelebrationManager as LockitLinkHolidayDiamondsCelebrations).PlayBangupManually(GetTotalBetAmount(true), winAmount, duration);
			sprite_Intro.QueueFade(fTime, 0f, 1f, 0f);
			sprite_Intro.QueueStartAnimation(fTime);

			fTime += sprite_Intro.GetAEComp().GetAnimationDuration(-1, -1, -1f);

			(pSlotCelebrationManager as LockitLinkHolidayDiamondsCelebrations).PlayCoinSpray(fTime);

			sprite_DummyForAudio.QueuePlaySound(fTime, assetMap_Game.sample_hopperCoins, true);

			sprite_Intro.QueueFade(sprite_Intro.GetAEComp().GetAnimationDuration(-1, -1, -1f) + fTime, 1f, 0f, 0f);

			sprite_BannerFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(winAmount, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));

			sprite_BannerFont.QueueFade(fTime, 0f, 1f, 0f);

			sprite_Loop.QueueFade(fTime + 1900, 0f, 1f, 0f);
			sprite_Loop.QueueStartAnimation(fTime + 1900);

			// After this step fTime equals the start time plus the full intro sample length,
			// because the animation length added earlier is taken off again.
			fTime += duration - sprite_Intro.GetAEComp().GetAnimationDuration(-1, -1, -1f);
		
			FinishOutJackpotDisplay(fTime, winAmount, duration, bangupDuration);
		}

		/// <summary>
		/// Adds the jackpot to the accumulator over the bangup duration starting at fTime, records
		/// it in long_previousJackpot, and schedules KillJackpotLoops for the moment the bangup
		/// ends. StartTimer takes a delay, so the current time is subtracted. For example, with now
		/// 10000, fTime 16000 and bangup 3000, the timer fires in 9000.
		/// </summary>
		private void FinishOutJackpotDisplay(float fTime, long winAmount, float fDelaySampleDuration, float fBangupDuration)
		{
			bUpdatingAccumulatorForJackpotBonus = true;

			long_previousJackpot = winAmount;

			HydraTime.StartTimer(fDelaySampleDuration, false, iOkayToShowWinMeterForJackpotCelebration_Timer);

			(pSlotCelebrationManager as LockitLinkHolidayDiamondsCelebrations).HackAddToAccumulator(winAmount, fBangupDuration, fTime);

			fTime += fBangupDuration;

			HydraTime.StartTimer(fTime - HydraTime.Time, false, iJackpot_Timer);
			
			(pSlotCelebrationManager as LockitLinkHolidayDiamondsCelebrations).StopCoinSpray(fTime);
		}

		/// <summary>
		/// Ends a jackpot display, either from its timer or from a tap. It stops the music and
		/// banners, pays out the rest, stops both jackpot timers so neither fires late, turns off
		/// the accumulator updates in UpdateGame, then moves the win font back to rect 46 and stops
		/// its pulse.
		/// </summary>
		private void KillJackpotLoops()
		{
			float fTime = HydraTime.Time;

			assetMap_Game.sample_jackpot_grand_music.Stop();
			assetMap_Game.sample_jackpot_major_music.Stop();

			sprite_GrandBannerIntro.ClearActionsQueue();
			sprite_MajorBannerIntro.ClearActionsQueue();

			sprite_GrandBannerLoop.ClearActionsQueue();
			sprite_MajorBannerLoop.ClearActionsQueue();

			sprite_BannerFont.ClearActionsQueue();

			if(!bInstaSpinsEnabled)
			{
				sprite_GrandBannerIntro.QueueFade(fTime, 1f, 0f, 0f);
				sprite_MajorBannerIntro.QueueFade(fTime, 1f, 0f, 0f);

				sprite_GrandBannerLoop.QueueFade(fTime, 1f, 0f, 0f);
				sprite_MajorBannerLoop.QueueFade(fTime, 1f, 0f, 0f);

				sprite_BannerFont.QueueFade(fTime, 1f, 0f, 0f);
			}

			sprite_DummyForAudio.ClearActionsQueue();
			
			if(!bInstaSpinsEnabled)
			{
				sprite_DummyForAudio.QueueStopSound(fTime, assetMap_Game.sample_hopperCoins);
				
				sprite_DummyForAudio.QueueStopSound(HydraTime.Time, assetMap_Game.sample_jackpot_major_music);
				sprite_DummyForAudio.QueueStopSound(HydraTime.Time, assetMap_Game.sample_jackpot_grand_music);
				
				pSlotCelebrationManager.AwardRemainingCredits();
				
				pSlotCelebrationManager.StopCelebrations();
				
				(pSlotCelebrationManager as LockitLinkHolidayDiamondsCelebrations).KillBangup();
				
				sprite_DummyForAudio.ClearActionsQueue();
				
				sprite_DummyForAudio.QueueStopSound(HydraTime.Time, assetMap_Game.sample_jackpot_major_music);
				sprite_DummyForAudio.QueueStopSound(HydraTime.Time, assetMap_Game.sample_jackpot_grand_music);
			}

			HydraTime.StopTimer(iOkayToShowWinMeterForJackpotCelebration_Timer);
			HydraTime.StopTimer(iJackpot_Timer);
			
			bOkayToShowWinMeter = false;
			
			bUpdatingAccumulatorForJackpotBonus = false;

			CheckPayoutStatus();

			PhantomRect rect = assetMap_Game.coordLoader_Slot.GetRect(46);

			(pSlotCelebrationManager as LockitLinkHolidayDiamondsCelebrations).SetWinFontMidPositionDynamically(rect);

			(pSlotCelebrationManager as LockitLinkHolidayDiamondsCelebrations).EndPulseScaleOnWinFont();
		}
		#endregion: Jackpot Functions

		/// <summary>
		/// Rings the bell, then animates the triggering symbols of every winning line on set 0
		/// whose winning symbol is the scatter 12.
		/// </summary>
		private void InitFreeSpinsBuzzerBonus()
		{
			if(!bInstaSpinsEnabled)
			{
				assetMap_Game.sample_BellMedium1.Play();
			}

			HydraReelSet reelset = GetReelSet(0);

			PhantomArrayList<WinningLineInfo> pOtherPaylines = reelset.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, false);

			for(int i = 0; i < pOtherPaylines.Size(); i++)
			{
				if(pOtherPaylines.At(i).GetWinningHydraSymbol().GetIndex() == 12)
				{
					if(!bInstaSpinsEnabled)
					{
						reelset.SetTriggeredBonusSymbolsToAnimate(pOtherPaylines.At(i));
					}
				}
			}
		}

		/// <summary>
		/// Plays the heart wipe into free spins and fades the feature loop over 2000.
		/// iHeartsTransition_Timer hides both heart sprites once the clipped animation ends.
		/// </summary>
		private void InitFreeSpinsIntroGraphics()
		{
			if(!bInstaSpinsEnabled)
			{
				sprite_HeartTransitionClipped.SetFadeLevel(1f);
				
				sprite_HeartTransitionClipped.SetMidPosition(assetMap_Game.coordLoader_Slot.GetMidPoint(0));
				
				sprite_HeartTransitionClipped.StartAnimation();
				
				
				sprite_HeartTransition.SetMidPosition(assetMap_Game.coordLoader_Slot.GetMidPoint(0));
				
				sprite_HeartTransition.StartAnimation();
				sprite_HeartTransition.SetFadeLevel(1f);
				
				assetMap_Game.sample_fx_heart_cluster.Play();		
				assetMap_Game.sample_feature_loop.SetFadeOut(2000f);
				
				HydraTime.StartTimer(sprite_HeartTransitionClipped.GetAEComp().GetAnimationDuration(-1, -1, -1f), false, iHeartsTransition_Timer);
			}
		}
		#endregion

		#region Update

		/// <summary>
		/// Runs the per-frame work for the current bonus. The wild slide ends itself. The buzzer
		/// ends right away in insta mode. Press-to-start waits for a mouse-up. The respin bonus
		/// runs its substate machine. The jackpot banners end on a press or in insta mode.
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateBonus();

			int iId = GetCurrentBonusID();

			bool bBonusSucceeded = false;
			
			switch(iId)
			{
				case 0:
					_Bonus_SlideSymbolWilds.UpdateBonus();
					
					// When the slide bonus finishes it is ended and reset, its overlays keep
					// animating, and bBonusSucceeded makes CheckPayoutStatus run once this frame.
					if(_Bonus_SlideSymbolWilds.IsFinished())
					{
						_Bonus_SlideSymbolWilds.EndBonus();
						_Bonus_SlideSymbolWilds.ResetBonus();
						bBonusSucceeded = true;
						
						if(!bInstaSpinsEnabled)
						{
							_Bonus_SlideSymbolWilds.PlaySlideOverlaysPayingAnimations();
						}
					}
				break;

				//buzzer bonus goes here
				case 1:
				{
					if(bInstaSpinsEnabled)
					{
						EndBuzzerBonus();
					}
				}
				break;
				
				case 23: //Press To start
				{
					if(PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
					{
						// The flag, cleared every spin, makes sure one press leaves the prompt
						// only once, even if the bonus is still current on later frames.
						if(!bHasBeenPressedToStart)
						{
							bHasBeenPressedToStart = true;

							HydraTime.StopTimer(iPressToStartIntro_Timer);

							TransitionOutOfPressToStart();
						}
					}
				}
				break;
				
				case 2:
				{

				}
				break;
				
				case 4:
				{
					UpdateLockItLinkAnytimeBonus();
				}
				break;
				
				case 1099:
				{
					if(bInstaSpinsEnabled || PhantomUtil.IsMouseButtonDown())
					{
						KillJackpotLoops();
					}
				}
				break;
				
				case 999:
				{
					if(bInstaSpinsEnabled || PhantomUtil.IsMouseButtonDown())
					{
						KillJackpotLoops();
					}
				}
				break;
				
				default:
					PhantomLog.Debug("Updating a bonus who's not setup yet. Bonus ID: " + iId);
					break;
			}

			if(bBonusSucceeded)
			{
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Hides the prompt, stops its sample and fades the loop over 333, then ends through the
		/// same path as the buzzer. Insta mode goes straight to that ending.
		/// </summary>
		private void TransitionOutOfPressToStart()
		{
			if(!bInstaSpinsEnabled)
			{
				sprite_PressToStartIntro.SetFadeLevel(0f);
				assetMap_Game.sample_feature_intro.Stop();

				EndPaylineCycling();

				sprite_PressToStartLoop.QueueFade(HydraTime.Time, sprite_PressToStartLoop.GetFadeLevel(), 0f, 333f);

				EndBuzzerBonus();
			}
			else
			{
				EndBuzzerBonus();
			}
		}

		public override void AwardRemainingCredits()
		{
			base.AwardRemainingCredits();
		}

		/// <summary>
		/// Moves the accumulator forward and passes its change on. During free spins the free-spin
		/// total becomes the current value minus iFreeSpinWinOffset. In the base game credits rise
		/// by the change, for example 1200 to 1500 adds 300, unless bPreventBankrollIncrement is
		/// set. Once the amount stops moving it broadcasts the finish once, then checks whether the
		/// payout state can end.
		/// </summary>
		public override void UpdatePayingOutState()
		{
			if(bInstaSpinsEnabled)
			{
				m_bShownAllWinningPaylines = true;
				m_fStateUpdateTimer = 0;
			}
			
			long long_valueBeforePayout = pSlotCelebrationManager.GetCurrentValue();
			
			if(!bInstaSpinsEnabled)
			{
				pSlotCelebrationManager.UpdateAccumulator();

				if(IsDoingFreeSpins)
				{
					m_i64FreeSpinWinAmount = pSlotCelebrationManager.GetCurrentValue() - iFreeSpinWinOffset;
				}
				else
				{
					long long_changeInValue = pSlotCelebrationManager.GetCurrentValue() - long_valueBeforePayout;
					
					m_iCredits += bPreventBankrollIncrement ? 0L : long_changeInValue;
				}
			}

			if(!pSlotCelebrationManager.IsWinAmountAdjusting() || bInstaSpinsEnabled)
			{
				if(!m_bBroadcastedFinishedPayout)
				{
					if(!bInstaSpinsEnabled)
					{

						SlotEventDispatcher.Broadcast(new SlotEventFinishedPayout(-1, pSlotCelebrationManager.GetCurrentValue(), GetTotalBetAmount(true), m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin(), SlotMathSeedProvider.GetLastSeedUsed()));
					}

					m_bBroadcastedFinishedPayout = true;
				}

				// Until every winning payline has been shown, the state timer is held at the
				// current time.
				if(!m_bShownAllWinningPaylines)
				{
					m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
				}

				if(m_bNeedToCheckPayoutStatus)
				{
					float postPayDelayTime = GetPostPayDelayTime();

					// Insta mode ends the payout state with no post-pay delay.
					if(bInstaSpinsEnabled)
					{
						postPayDelayTime = 0f;
					}

					if(NeedToFinishPayoutState(postPayDelayTime))
					{
						CheckPayoutStatus();
					}
				}
			}
		}

		/// <summary>
		/// Sets up this spin's payout. On a base spin with three scatters it blocks credit
		/// increments, skips the SlotEventPayout broadcast, sets the free-spin offset and saves the
		/// temporary winning lines. Every other spin pays as usual, and a winning free spin (bonus
		/// 2) also plays the bangup manually.
		/// </summary>
		public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
		{
			if(m_nBonusTriggerSoundsPlayed == 3 && !IsDoingFreeSpins)
			{
				bPreventBankrollIncrement = true;

				m_bPaidOutThisSpin = true;

				m_bDoingSkillStop = false;

				if(bDoPaylinePayouts)
				{
					DoPaylinePayouts();
				}

				if(bDoScatterPayouts)
				{
					SetScatterPayout();
				}

				if(!bDoPaylinePayouts && !bDoScatterPayouts && bDoBonusOnlyPayout)
				{

				}


				if(SlotGame.CONFIG_AntiCheatEnabled)
				{
					valueTracker_BetPerLine.DoComparisonOnValue(betPerLineTrackerHandle, m_iBetPerLine);
					slotAnalytics.RecordIsSpinClean(betPerLineTrackerHandle.GetIsSecure());
				}
				
				long iTotalWinAmount = GetTotalWinAmount();
				
				if(bDoWeNeedToSetTempWinningLines)
				{
					SetTempWinningLines();
				}

				SetFreeSpinWinOffset();

				if(!IsDoingFreeSpins)
				{
					UpdateSessionStats(PaidForSpin());
				}

				if(iTotalWinAmount > 0)
				{
					HandleWinningSpin(iTotalWinAmount);
				}
				else
				{
					HandleLosingSpin();
				}

				m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();

				winninglines_FromGoingIntoFreeSpins = GetTempWinningLines();
			}
			else
			{
				m_bPaidOutThisSpin = true;

				m_bDoingSkillStop = false;

				if(bDoPaylinePayouts)
				{
					DoPaylinePayouts();
				}

				if(bDoScatterPayouts)
				{
					SetScatterPayout();
				}

				if(!bDoPaylinePayouts && !bDoScatterPayouts && bDoBonusOnlyPayout)
				{

				}


				if(SlotGame.CONFIG_AntiCheatEnabled)
				{
					this.valueTracker_BetPerLine.DoComparisonOnValue(this.betPerLineTrackerHandle, this.m_iBetPerLine);
					this.slotAnalytics.RecordIsSpinClean(betPerLineTrackerHandle.GetIsSecure());
				}
				
				long iTotalWinAmount = GetTotalWinAmount();

				// bManuallyPlayingBangup makes the next ResetSpinBasedVariables kill this bangup.
				if(GetCurrentBonusID() == 2 && iTotalWinAmount > 0)
				{
					(pSlotCelebrationManager as LockitLinkHolidayDiamondsCelebrations).PlayBangupManually(GetTotalBetAmount(true), iTotalWinAmount, 0f);
					bManuallyPlayingBangup = true;
				}

				SlotEventPayout info_payout = new SlotEventPayout(iTotalWinAmount, GetTotalBetAmount(true), m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin(), SlotMathSeedProvider.GetLastSeedUsed(), null, false, null);
				
				if(bDoWeNeedToSetTempWinningLines)
				{
					SetTempWinningLines();
				}
				
				if(info_payout != null)
					SlotEventDispatcher.Broadcast(info_payout);
				
				if(!IsDoingFreeSpins)
				{
					UpdateSessionStats(PaidForSpin());
				}

				if(iTotalWinAmount > 0)
				{
					HandleWinningSpin(iTotalWinAmount);
				}
				else
				{
					HandleLosingSpin();
				}

				m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
			}
		}

		
		
		void AddToJackpotTotalWonThisSpin(long long_SingleJackpotAmount)
		{
			long_JackpotsWinAmount += long_SingleJackpotAmount;
		}

		/// <summary>
		/// Per-spin reset. It restores the normal win tiers, clears the trigger hearts, jackpot
		/// total, press flag, dash text, manual bangup and anticipation state, and empties the
		/// respin bonus line. During free spins it also records the running total for per-spin
		/// wins.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			
			SetToDefaultWinAmountsAndDurations();
			
			(pSlotCelebrationManager as LockitLinkHolidayDiamondsCelebrations).SetIsCelebratingLockit(false);
			
			if(sprites_HeartTriggerAnim != null)
			{
				sprites_HeartTriggerAnim.Clear();
			}
			
			long_JackpotsWinAmount = 0;

			bHasBeenPressedToStart = false;

			bDisplayLockItPayText = false;

			(pSlotCelebrationManager as LockitLinkHolidayDiamondsCelebrations).SetShouldCelebrateThisSpin(true);

			if(bManuallyPlayingBangup)
			{
				(pSlotCelebrationManager as LockitLinkHolidayDiamondsCelebrations).KillBangup();
				bManuallyPlayingBangup = false;
			}

			 bPreventBankrollIncrement = false;

			

			ResetHeartAnticipationVariables();
			
			if(IsDoingFreeSpins)
			{
				long_previousWinAmount = m_i64FreeSpinWinAmount;
				
				// The free-spin intro graphics play when m_iNumberOfFreeSpins is 5 and the intro
				// has not yet played in this free-spin round.
				if(m_iNumberOfFreeSpins == 5 && !bPlayedIntroThisFreeSpin)
				{
					bPlayedIntroThisFreeSpin = true;
					InitFreeSpinsIntroGraphics();
				}
			}

			if(_Bonus_SlideSymbolWilds != null)
			{
				if(_Bonus_SlideSymbolWilds.bHasPlayedAnimationOnOverlays)
				{
					_Bonus_SlideSymbolWilds.ClearSlideOverlayAnimations();
				}
			}
			
			iNumberOfHeartAnticipations = 0;
			
			ResetLockitBonusInformationObject();
		}

		/// <summary>
		/// Empties the shared respin bonus line, so that SetWinningLinesForRespinBonus starts from
		/// zero symbols and zero credits.
		/// </summary>
		private void ResetLockitBonusInformationObject()
		{
			bonusInfo_LockItLink_AnyTime.line.creditsWon = 0;
			
			bonusInfo_LockItLink_AnyTime.line.winningSymbolCount = 0;
			
			bonusInfo_LockItLink_AnyTime.line.ClearWinningSymbols();
			
			bonusInfo_LockItLink_AnyTime.line.symbolsOfInterest.Clear();
		}

		/// <summary>
		/// Returns the clip rect of a base or free reel taken from coordinates 7–11. Its height is
		/// three symbol heights (rect 42) minus a small amount. It is widened by 0.0390625 and
		/// moved left by half that, 0.01953125, so it grows equally on both sides.
		/// </summary>
		protected PhantomRect GetRectForReel(int iSetID, int iReelID)
		{
			PhantomRect pRect;

			switch(iReelID)
			{
				case 0:
					pRect = assetMap_Game.coordLoader_Slot.GetRect(7);
					break;
				
				case 1:
					pRect = assetMap_Game.coordLoader_Slot.GetRect(8);
					break;
				
				case 2:
					pRect = assetMap_Game.coordLoader_Slot.GetRect(9);
					break;
				
				case 3:
					pRect = assetMap_Game.coordLoader_Slot.GetRect(10);
					break;
				
				case 4:
					pRect = assetMap_Game.coordLoader_Slot.GetRect(11);
					
					break;
				
				default:
					pRect = new PhantomRect(0, 0, 1, 1);
					
					break;
			}

			pRect.h = assetMap_Game.coordLoader_Slot.GetRect(42).h * 3 - 0.0017361111f;

			pRect.x -= 0.0195312500f;
			pRect.w += 0.0390625000f;

			return pRect;
		}
		#endregion

        #region Reelset landing events
        /// <summary>
        /// Returns the landing handler for a reel set. Only ID 0 assigns one; any other ID returns
        /// the stored field unchanged.
        /// </summary>
        public HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet(int reelSetID)
        {
            switch(reelSetID)
            {
                case 0:
                {
                    handler = HandleReelLandedEventForMainSet;
                }
			    break;
            }

            return handler;
        }

        protected virtual void HandleReelLandedEventForMainSet(int iSetID, int iReelID)
        {
            HandleReelLandedEvent(iSetID, iReelID);
        }

        /// <summary>
        /// Handles a landing on reel set 0 or 1 and ignores stacked set 2. It counts scatters and
        /// hearts and chain-stops the next reel, with a 1200 delay and a hyperspin sample during
        /// anticipation. On the last reel it flags grand or major when the triggering row's centre
        /// heart is 14 or 15.
        /// </summary>
        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            base.HandleReelLandedEvent(iSetID, iReelID);

			if(!(pListReelSets[iSetID] is HydraStackedReelsReelSet))
			{
	            if(GetNumberOfSymbolsOnReel(iSetID, iReelID, 12) > 0)
				{
					HandlePossibilityOfBonusSymbolLanding(iSetID, iReelID);
				}

				if(IsAHeartSymbolOnTheReelSet(iSetID, iReelID))
				{
					HandlePossibilityOfHeartSymbolLanding(iSetID, iReelID);
				}

				// Reels stop in order: reel n landing sends the stop to reel n + 1, so the reel
				// with index 4 starts nothing.
				if(iReelID < 4)
				{
					if(!m_bDoingAnticipation)
					{
						GetReelSet(iSetID).StopReel(iReelID + 1, fBaseReelStopTime);
					}
					else
					{
						GetReelSet(iSetID).StopReel(iReelID + 1, 1200);
						
						if(!m_bDoingSkillStop)
						{
							assetMap_Game.samples_fx_hyperspins[iReelID - 1].Play();
						}
					}
				}

				if(!bInstaSpinsEnabled)
				{
					assetMap_Game.sample_reel_stop.Play();
				}

				// The loop matches only when i equals the single row RowIndexOfHeartOnReelTwo
				// returns, so at most one row is checked. That row is the first with three or more
				// hearts, one of them on reel index 2.
				if(iReelID == 4)
				{
					if(ShouldDoLockIt())
					{
						for(int i = 1; i < 4; i++)
						{
							if(RowIndexOfHeartOnReelTwo() == i)
							{
								if(GetAppropriateReelSet().GetSymbolImageIndex(2, RowIndexOfHeartOnReelTwo()) == 14)
								{
									bDoingGrandJackpot = true;
								}
								else if(GetAppropriateReelSet().GetSymbolImageIndex(2, RowIndexOfHeartOnReelTwo()) == 15)
								{
									bDoingMajorJackpot = true;
								}
							}
						}
					}
				}
			}
        }
        
        /// <summary>
        /// True if any heart symbol 13–17 shows on that reel.
        /// </summary>
        bool IsAHeartSymbolOnTheReelSet(int iSetID, int iReelID)
        {
			if(GetNumberOfSymbolsOnReel(iSetID, iReelID, 13) > 0 ||
				GetNumberOfSymbolsOnReel(iSetID, iReelID, 17) > 0 ||
				GetNumberOfSymbolsOnReel(iSetID, iReelID, 16) > 0 ||
				GetNumberOfSymbolsOnReel(iSetID, iReelID, 15) > 0 ||
				GetNumberOfSymbolsOnReel(iSetID, iReelID, 14) > 0)
			{
				return true;
			}

			return false;
		 }
        
        /// <summary>
        /// Records the first visible row on the reel that holds a symbol of 13 or above (the
        /// hearts). The row count plus the reels still to land, 4 - iReelID, must be at least 3 for
        /// the trigger sound to play. For example, a second heart in row 2 on reel 1 gives 2 + 3 =
        /// 5, so heart_trigs[1] plays, while one heart on reel 3 gives 1 + 1 = 2, so nothing plays.
        /// </summary>
        void HandlePossibilityOfHeartSymbolLanding(int iSetID, int iReelID)
        {
			int i = 1;
			for(; i < 4; i++)
			{
				if(GetReelSet(iSetID).GetHydraSymbolImage(iReelID, i).GetIndex() >= 13)
				{
					break;
				}
			}
			
			iNumberOfHeartsLandedPerRow[i]++;
			
			pList_LandedHeartPositions[i - 1].Add(iReelID);

			slotsymbolpositions_HeartSymbols.Add(new SlotSymbolPosition(iReelID, i));

			if(iNumberOfHeartsLandedPerRow[i] + (4 - iReelID) >= 3)
			{
				if(!m_bDoingSkillStop)
				{
					assetMap_Game.samples_fx_heart_trigs[iNumberOfHeartsLandedPerRow[i] - 1].Play();
				}
			}

			// Once a row holds two hearts, every recorded heart in that row gets its landing
			// anticipation animation.
			if(iNumberOfHeartsLandedPerRow[i] >= 2)
			{
				DoReelAnticipation(iSetID, iReelID, i);
			}
		}

		/// <summary>
		/// Clears all per-spin heart tracking. Outside the respin bonus it also removes backdrop
		/// highlights from reel symbols 0–3 of the current reel set, so that highlights from the
		/// last spin do not carry over.
		/// </summary>
		private void ResetHeartAnticipationVariables()
		{
			m_bDoingAnticipation = false;

			slotsymbolpositions_HeartSymbols.Clear();

			iNumberOfHeartAnticipations = 0;

			for(int j = 0; j < pList_LandedHeartPositions.Length; j++)
			{
				pList_LandedHeartPositions[j].Clear();
			}

			for(int j = 0; j < iNumberOfHeartsLandedPerRow.Length; j++)
			{
				iNumberOfHeartsLandedPerRow[j] = 0;
			}
			
			for(int i = 0; i < 5; i++) 
			{
				for(int j = 0; j < 4; j++) 
				{
					if(GetCurrentBonusID() != bonusInfo_LockItLink_AnyTime.iUniqueID)
					{
						LockItLinkDecoratedSymbol sym = (GetAppropriateReelSet().GetReel(i).GetReelSymbol(j) as LockItLinkDecoratedSymbol);
					
						if(sym != null)
						{
							sym.ClearBackdropHighlight();
						}
					}
					
					bHasHeartAnticipationAnimationBeenPlayed[i, j] = false;
				}
			}
		}
        
        /// <summary>
        /// Sets the anticipation flag and plays the landing animation once for each recorded heart
        /// in the given row. A call made on the last reel (index 4) animates nothing new. In insta
        /// mode it does nothing.
        /// </summary>
        protected void DoReelAnticipation(int iSetID, int iReelID, int iRowID)
        {
			if(!bInstaSpinsEnabled)
			{
	        	m_bDoingAnticipation = true;

				for(int i = 0; i < slotsymbolpositions_HeartSymbols.Count; i++)
				{
					if(iRowID == slotsymbolpositions_HeartSymbols[i].row)
					{
						if(!bHasHeartAnticipationAnimationBeenPlayed[slotsymbolpositions_HeartSymbols[i].reel, slotsymbolpositions_HeartSymbols[i].row])
						{
							if(iReelID != 4)
							{
								bHasHeartAnticipationAnimationBeenPlayed[slotsymbolpositions_HeartSymbols[i].reel, slotsymbolpositions_HeartSymbols[i].row] = true;
					        	int symbolIndex = GetReelSet(iSetID).GetSymbolImageIndex(slotsymbolpositions_HeartSymbols[i].reel, slotsymbolpositions_HeartSymbols[i].row);
					        	
								PlayHeartLandingAnimation(iSetID, slotsymbolpositions_HeartSymbols[i].reel, slotsymbolpositions_HeartSymbols[i].row, symbolIndex);
							}
						}
					}
				}
			}

        }
        
        /// <summary>
        /// Counts a reel with a scatter and plays the sample for that count. During a skill stop
        /// only the third scatter's sample plays. The count reaches 3 on the third scatter reel,
        /// which the queue methods treat as the free-spin trigger.
        /// </summary>
        void HandlePossibilityOfBonusSymbolLanding(int iSetID, int iReelID)
        {
			if(!bInstaSpinsEnabled)
			{
				if(!m_bDoingSkillStop)
				{
					assetMap_Game.samples_fx_scatters[m_nBonusTriggerSoundsPlayed].Play();
				}
				else if(m_nBonusTriggerSoundsPlayed == 2)
				{
		    		assetMap_Game.samples_fx_scatters[m_nBonusTriggerSoundsPlayed].Play();
				}
			}
			
    		m_nBonusTriggerSoundsPlayed++;
		}

        /// <summary>
        /// Counts the anticipation. Unless skill-stopping, it creates the landing animation for the
        /// heart type, starts it 320 later, and attaches it to the symbol as a backdrop highlight,
        /// which ResetHeartAnticipationVariables clears.
        /// </summary>
        void PlayHeartLandingAnimation(int iSetID, int iReelID, int iRowID, int iSymbolIndex)
        {
			iNumberOfHeartAnticipations++;
        	
		    if(!m_bDoingSkillStop)
	       	{
				PhantomSprite sprite = assetMap_Game.GetHeartLandingAnimationFromSymbolIndex(iSymbolIndex);
				
				if(!bInstaSpinsEnabled)
				{
					sprite.SetMidPosition(GetReelSet(iSetID).GetSymbolMidPosition(iReelID, iRowID));
					
					sprite.SetFadeLevel(1f);
				
					sprite.QueueStartAnimation(HydraTime.Time + 320f);
			
					(GetReelSet(iSetID).GetReel(iReelID).GetReelSymbol(iRowID) as LockItLinkDecoratedSymbol).SetBackdropHighlight(sprite);
				}
	       	}
		}
        
        #endregion

		#region Give up a chance to spin

		/// <summary>
		/// Returns to base spins: set 0 active and visible, and the other two hidden. Here set1
		/// holds reel set 2 and set2 holds reel set 1. The lock-it reels fade out and the base
		/// reels fade in over 1500, all 15 sub-reels are unlocked, and the grid reads from set 0
		/// again.
		/// </summary>
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			
			bShowingLockitReelSet = false;
			
			HydraReelSet set0 = GetReelSet(0);
			HydraReelSet set1 = GetReelSet(2);
			HydraReelSet set2 = GetReelSet(1);

			set0.SetIsActive(true);
			set0.SetIsVisible(true);
			set0.SetDoBroadcastLineInfo(true);

			set1.EndPaylineCycle();
			set1.SetIsActive(false);
			set1.SetIsVisible(false);
			set1.SetDoBroadcastLineInfo(false);

			set2.EndPaylineCycle();
			set2.SetIsActive(false);
			set2.SetIsVisible(false);
			set2.SetDoBroadcastLineInfo(false);
			
			reelsetLockItSource.LockitReelset = set0;
			
			if(!bInstaSpinsEnabled)
			{
				for(int i = 0; i < set1.GetNumberOfReels(); i++)
				{
					set1.GetReel(i).SetToFadeOut(1500f);
				}
			
				for (int i = 0; i < set0.GetNumberOfReels(); i++)
				{
					set0.GetReel(i).SetToFadeIn(1500f);
				}
			
				pSprite_LockItReelFrame.QueueFadeFromCurrent(HydraTime.Time, 0f, 1500f);
				pSprite_LockItReelPlate.QueueFadeFromCurrent(HydraTime.Time, 0f, 1500f);
			}

			for(int i = 0; i < set1.GetNumberOfReels(); i++)
			{
				HydraStackedSlotReel hydraStackedSlotReel = set1.GetReel(i) as HydraStackedSlotReel;

				for(int j = 0; j < 3; j++)
				{
					hydraStackedSlotReel.SetStackedReelLocked(j, false);
				}
			}
		}

		/// <summary>
		/// Switches to the free-spin reels. The scatter line is rebuilt when scatters triggered.
		/// When leaving the respin bonus, set 2 is unlocked, hidden and faded out while the free
		/// reels fade in. Set 1 is randomised only when the respin bonus is not current, so after a
		/// respin feature it keeps its symbols.
		/// </summary>
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();

			bShowingLockitReelSet = false;

			ClearWinningLines();

			if(m_nBonusTriggerSoundsPlayed == 3)
			{
				SetWinningLinesForBonus(bonusInfo_FreeSpins, GetReelSet(0), 12);
			}

			HydraReelSet set_FreeSpin = GetReelSet(1);
			HydraReelSet set_LockIt = GetReelSet(2);
			
			reelsetLockItSource.LockitReelset = set_FreeSpin;
			
			if(GetCurrentBonusID() == bonusInfo_LockItLink_AnyTime.iUniqueID)
			{
				for(int i = 0; i < set_LockIt.GetNumberOfReels(); i++)
				{
					HydraStackedSlotReel hydraStackedSlotReel = (set_LockIt.GetReel(i) as HydraStackedSlotReel);
				
					for(int j = 0; j < 3; j++)
					{
						hydraStackedSlotReel.SetStackedReelLocked(j, false);
					}
				}
			
				set_LockIt.EndPaylineCycle();
				set_LockIt.SetIsActive(false);
				set_LockIt.SetIsVisible(false);
				set_LockIt.SetDoBroadcastLineInfo(false);
				
				set_LockIt.Update();
			
				if(!bInstaSpinsEnabled)
				{
					for(int i = 0; i < set_LockIt.GetNumberOfReels(); i++)
					{
						set_LockIt.GetReel(i).SetToFadeOut(1500f);
					}
					
					for(int i = 0; i < set_FreeSpin.GetNumberOfReels(); i++)
					{
						set_FreeSpin.GetReel(i).SetToFadeIn(1500f);
					}
			
					pSprite_LockItReelFrame.QueueFadeFromCurrent(HydraTime.Time, 0f, 1500f);
					pSprite_LockItReelPlate.QueueFadeFromCurrent(HydraTime.Time, 0f, 1500f);
				}
			}

			GetMainSet().EndPaylineCycle(false);
			GetMainSet().SetIsActive(false);
			GetMainSet().SetIsVisible(false);
			GetMainSet().SetDoBroadcastLineInfo(false);
		
			set_FreeSpin.EndPaylineCycle(false);
			set_FreeSpin.SetIsActive(true);
			set_FreeSpin.SetIsVisible(true);
			set_FreeSpin.SetDoBroadcastLineInfo(true);

			if(GetCurrentBonusID() != bonusInfo_LockItLink_AnyTime.iUniqueID)
			{
				set_FreeSpin.RandomizeReels();
			}
		}

		/// <summary>
		/// Shows set 2 in place of sets 0 and 1, randomising it unless this is a guarantee spin.
		/// Each clumped heart is copied into its new cell with its type and BaseCreditValue, and
		/// that sub-reel is locked. For example, a heart moved from (1,3) to (2,2) fixes reel 2,
		/// sub-reel 1.
		/// </summary>
		private void CalibrateLockItReelset(bool bCurrentlyInGuaranteeSpin)
		{
			bShowingLockitReelSet = true;
			
			HydraReelSet set0 = GetReelSet(0);
			HydraReelSet set1 = GetReelSet(1);
			HydraReelSet set2 = GetReelSet(2);
			
			set0.SetIsActive(false);
			set0.SetIsVisible(false);
			
			set1.SetIsActive(false);
			set1.SetIsVisible(false);
			
			set2.SetIsActive(true);
			
			if(!bCurrentlyInGuaranteeSpin)
			{
				set2.RandomizeReels();
			}
			
			set2.SetIsVisible(true);

			for(int i = 0; i < set2.GetNumberOfReels(); i++)
			{
				set2.GetReel(i).SetToFadeIn(0f);
			}
		
			for(int i = 0; i < pList_NewPositionsAfterInitialClump.Count; i++)
			{
				Cell newCell = pList_NewPositionsAfterInitialClump[i];
				
				LockItLinkDecoratedSymbol lockitLinkSymbol;
				
				if(IsDoingFreeSpins)
				{
					lockitLinkSymbol = set1.GetHydraSymbolImage(pList_OldPositionsBeforeInitialClump[i].XIndex, pList_OldPositionsBeforeInitialClump[i].YIndex) as LockItLinkDecoratedSymbol;
				}
				else
				{
					lockitLinkSymbol = set0.GetHydraSymbolImage(pList_OldPositionsBeforeInitialClump[i].XIndex, pList_OldPositionsBeforeInitialClump[i].YIndex) as LockItLinkDecoratedSymbol;
				}
			
				(set2.GetReel(newCell.XIndex) as HydraStackedSlotReel).SetSymbolType(newCell.YIndex, lockitLinkSymbol.GetIndex());

				((set2.GetReel(newCell.XIndex) as HydraStackedSlotReel).GetReelSymbol(newCell.YIndex) as LockItLinkDecoratedSymbol).BaseCreditValue = lockitLinkSymbol.BaseCreditValue;
			
				(set2.GetReel(newCell.XIndex) as HydraStackedSlotReel).SetStackedReelLocked(newCell.YIndex - 1, true);
			}
		}

		private HydraReelSet GetMainSet()
		{
			return GetReelSet(0);
		}

		private HydraReelSet GetFreeSet()
		{
			return GetReelSet(1);
		}
		
		/// <summary>
		/// Maps the current bonus to a reel set: respin bonus 4 gives set 2, free spins 2 gives set
		/// 1, and anything else gives set 0. While the respin bonus runs this returns set 2 even
		/// inside free spins.
		/// </summary>
		private HydraReelSet GetAppropriateReelSet()
		{
			return GetCurrentBonusID() == bonusInfo_LockItLink_AnyTime.iUniqueID ? GetReelSet(2) : GetCurrentBonusID() == bonusInfo_FreeSpins.iUniqueID ? GetReelSet(1) : GetReelSet(0);
        }

		/// <summary>
		/// Picks set 1 during free spins and set 0 otherwise, and caches the result in
		/// reelSet_MainOrFreeOnly.
		/// </summary>
		private HydraReelSet GetAppropriateMainOrFreeOnlyReelSet()
		{
			if(GetCurrentBonusID() == bonusInfo_FreeSpins.iUniqueID)
			{
				reelSet_MainOrFreeOnly = GetReelSet(1);
			}
			else
			{
				reelSet_MainOrFreeOnly = GetReelSet(0);
			}

			return reelSet_MainOrFreeOnly;
		}

		private long GetCurrentBetPerLine()
		{
			return m_iBetPerLine;
		}

		/// <summary>
		/// IBonusController callback. lockitBonus is built with this instance as its controller,
		/// and moving to substate 9 makes the next update run InitLockItUpdateCreditBonus.
		/// </summary>
		public void EndBonus()
		{
			iMainBonusSubstate = 9;
		}

		/// <summary>
		/// Per-frame upkeep. It shows the "Feature Paid" dash text while enabled, keeps the jackpot
		/// accumulator moving, kills the bangup in the frame the free-spin bonus ends (current ID
		/// -1, previous 2), and updates every animated sprite.
		/// </summary>
		public override void UpdateGame()
		{
			base.UpdateGame();

			if(bDisplayLockItPayText)
			{
				SlotEventDispatcher.Broadcast(new SlotEventSetDashText("Feature Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(m_i64BonusWinAmount, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash)));
			}

			if(bUpdatingAccumulatorForJackpotBonus)
			{
				pSlotCelebrationManager.UpdateAccumulator();
			}

			// iPreviousBonusID is updated only after this check, so the check sees the change in
			// the frame it happens.
			if(GetCurrentBonusID() == -1 && iPreviousBonusID == bonusInfo_FreeSpins.iUniqueID)
			{
				(pSlotCelebrationManager as LockitLinkHolidayDiamondsCelebrations).KillBangup();
			}
			
			iPreviousBonusID = GetCurrentBonusID();

			sprite_DummyForBonuses.Update();
			sprite_DummyForAudio.Update();
			
			GetGlobalReelframeScalingSprite().Update();

			if(_Bonus_SlideSymbolWilds != null)
			{
				_Bonus_SlideSymbolWilds.UpdateBonusGraphics();
			}
			
			for(int i = 0; i < sprites_CreditValuesOnHearts.Length; i++)
			{
				for(int j = 0; j < sprites_CreditValuesOnHearts[i].Length; j++)
				{
					sprites_CreditValuesOnHearts[i][j].Update();
				}
			}

			for(int i = 0; i < pSprite_GamesRemain_Buttons.Length; i++)
			{
				pSprite_GamesRemain_Buttons[i].Update();
			}

			foreach (PhantomSprite pSprite in sprites_HeartLandingPops)
			{
				pSprite.Update();
			}

			foreach (PhantomSprite pSprite in sprites_HeartFlashAnims)
			{
				pSprite.Update();
			}

			foreach (PhantomSprite pSprite in pSprites_GoldHeartBannerInitial)
			{
				if (pSprite != null)
				{
					pSprite.Update();
				}
			}

			foreach(PhantomSprite pSprite in sprites_HeartTriggerAnim)
			{
				if(pSprite != null)
				{
					pSprite.Update();
				}
			}

			foreach(PhantomSprite pSprite in sprites_WinAllHearts)
			{
				if(pSprite != null)
				{
					pSprite.Update();
				}
			}

			sprite_RespinMeterMaxSpinParticle.Update();

			lockitBonusVisuals.Update();

			sprite_LockItLinkMeterIntro.Update();
			sprite_LockItStaticMeter.Update();
			sprite_LockItLinkSmallTallyIntro.Update();
			pSprite_LockIt_BGTrans.Update();
			pSprite_LongLockIt_BGTrans.Update();
			pSprite_LockItReelFrame.Update();
			pSprite_LockItReelPlate.Update();
			pSprite_LockItTransIn_IntroParticle.Update();

			pSprite_SmallTallyFont.Update();
			pSprite_BigTallyFont.Update();

			pSprite_SmallToBigTallyTrans.Update();
			pSprite_BigTallyLoop.Update();
			
			pSprite_HeartOutlineFliesToMiniTally.Update();

			sprite_GrandBannerLoop.Update();
			sprite_GrandBannerIntro.Update();

			sprite_MajorBannerLoop.Update();
			sprite_MajorBannerIntro.Update();

			sprite_BannerFont.Update();
		}

		public override void RenderBonusRound()
		{
			base.RenderBonusRound();

			RenderGameLayers();
		}

		/// <summary>
		/// Draws the base reel frame and the lock-it reel plate under the symbols, except in insta
		/// mode.
		/// </summary>
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();

			sprite_ReelFrame.Update();

			if(!bInstaSpinsEnabled)
			{
				sprite_ReelFrame.Draw();
			}
			
			if(!bInstaSpinsEnabled)
			{
				pSprite_LockItReelPlate.Draw();
			}
		}

		private void UnclipHeartSymbols()
		{
			for(int i = 0; i < 5; i++)
			{
				if(GetAppropriateReelSet().GetHydraSymbolImage(i, 1).GetIndex() >= 13)
				{
					(GetAppropriateReelSet().GetHydraSymbolImage(i, 1) as LockItLinkDecoratedSymbol).UnclipSymbol();
				}
				
				if(GetAppropriateReelSet().GetHydraSymbolImage(i, 4).GetIndex() >= 13)
				{
					(GetAppropriateReelSet().GetHydraSymbolImage(i, 4) as LockItLinkDecoratedSymbol).ClipSymbol();
				}
			}
		}

		/// <summary>
		/// While set 2 is hidden, draws the heart underlays of rows 0–4 of the base or free set,
		/// clipped to each reel's rect, so hearts only partly inside the window are cut at the reel
		/// edge.
		/// </summary>
		public override void RenderPreSymbolLayer()
		{
			base.RenderPreSymbolLayer();

			if(!bShowingLockitReelSet)
			{
				int i, j;
				
				{
					for(i = 0; i < 5; i++)
					{
						DrawUtils.SetClipRect(GetRectForReel(0, i));
						
						for(j = 0; j < 5; j++)
						{
							LockItLinkDecoratedSymbol sym = (IsDoingFreeSpins ? GetReelSet(1) : GetReelSet(0)).GetReel(i).GetReelSymbol(j) as LockItLinkDecoratedSymbol;
							
							if(sym != null)
							{
								sym.RenderUnderlayLayer();
							}
						}
						
						DrawUtils.UnSetClipRect();
					}
				}
			}

			if(sprites_HeartLandingGlows != null)
			{

				for(int i = 0; i < sprites_HeartLandingGlows.Count; i++)
				{
					sprites_HeartLandingGlows[i].Update();

					if(!bInstaSpinsEnabled)
					{
						sprites_HeartLandingGlows[i].Draw();
					}
				}
			}
		}

		/// <summary>
		/// Overlay draw order. The lock-it visuals normally draw under the background transitions,
		/// and on top of them while a transition is at full fade. Hearts, meters, tallies and
		/// jackpot banners follow. Nothing is drawn in insta mode.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();

			if(_Bonus_SlideSymbolWilds != null && !bInstaSpinsEnabled)
			{
				_Bonus_SlideSymbolWilds.DrawBonusGraphics();
			}

			pSprite_WinAllChain.Update();
			if(!bInstaSpinsEnabled)
			{
				pSprite_WinAllChain.Draw();
			}

			if(!bInstaSpinsEnabled)
			{
				pSprite_LockItReelFrame.Draw();
			}

			sprite_PressToStartIntro.Update();
			
			if(!bInstaSpinsEnabled)
			{
				sprite_PressToStartIntro.Draw();
			} 
			
			sprite_PressToStartLoop.Update();
			
			if(!bInstaSpinsEnabled)
			{
				sprite_PressToStartLoop.Draw();
			} 

			sprite_HeartTransitionClipped.Update();
			sprite_HeartTransition.Update();

			if(!bInstaSpinsEnabled)
			{
				sprite_HeartTransition.Draw();
			}

			if(!bInstaSpinsEnabled)
			{
				(lockitBonusVisuals as LockitLinkHolidayDiamondsFeatureVisuals).DrawHeartBackgrounds();
			}

			// The clipped heart transition is drawn only while visible, inside coordinate rect 1.
			if(sprite_HeartTransitionClipped.GetFadeLevel() != 0f)
			{
				DrawUtils.SetClipRect(assetMap_Game.coordLoader_Slot.GetRect(1));


				if(!bInstaSpinsEnabled)
				{
					sprite_HeartTransitionClipped.Draw();
				}


				DrawUtils.UnSetClipRect();
			}

			if(!bInstaSpinsEnabled)
			{
				pSprite_LockItTransIn_IntroParticle.Draw();
			}

			if(!LockItTransitionIsHappening())
			{
				if(!bInstaSpinsEnabled)
				{
					lockitBonusVisuals.Draw();
				}
			}

			if(!bInstaSpinsEnabled)
			{
				pSprite_LockIt_BGTrans.Draw();
				pSprite_LongLockIt_BGTrans.Draw();
			}

			if(LockItTransitionIsHappening())
			{
				if(!bInstaSpinsEnabled)
				{
					lockitBonusVisuals.Draw();
				}
			}

			foreach (PhantomSprite pSprite in sprites_HeartLandingPops)
			{
				if(!bInstaSpinsEnabled)
				{
					pSprite.Draw();
				}
			}

			if(!bInstaSpinsEnabled)
			{
				(lockitBonusVisuals as LockitLinkHolidayDiamondsFeatureVisuals).DrawHeartPulseAnimations();
			}

			foreach (PhantomSprite pSprite in sprites_HeartFlashAnims)
			{
				if(!bInstaSpinsEnabled)
				{
					pSprite.Draw();
				}
			}

			for(int i = 0; i < sprites_CreditValuesOnHearts.Length; i++)
			{
				for(int j = 0; j < sprites_CreditValuesOnHearts[i].Length; j++)
				{
					if(!bInstaSpinsEnabled)
					{
						sprites_CreditValuesOnHearts[i][j].Draw();
					}
				}
			}
			
			foreach (PhantomSprite pSprite in pSprites_GoldHeartBannerInitial)
			{
				if (pSprite != null)
				{
					if(!bInstaSpinsEnabled)
					{
						pSprite.Draw();
					}
				}
			}

			foreach(PhantomSprite pSprite in sprites_HeartTriggerAnim)
			{
				if(pSprite != null)
				{
					if(!bInstaSpinsEnabled)
					{
						pSprite.Draw();
					}
				}
			}

			if(!bInstaSpinsEnabled)
			{
				sprite_LockItStaticMeter.Draw();
			}

			if(!bInstaSpinsEnabled)
			{
				sprite_LockItLinkMeterIntro.Draw();
			}

			for (int i = 0; i < pSprite_GamesRemain_Buttons.Length; i++)
			{
				if(!bInstaSpinsEnabled)
				{
					pSprite_GamesRemain_Buttons[i].Draw();
				}
			}

			if(!bInstaSpinsEnabled)
			{
				sprite_RespinMeterMaxSpinParticle.Draw();
			}

			if(!bInstaSpinsEnabled)
			{
				sprite_LockItLinkSmallTallyIntro.Draw();
			}

			if(!bInstaSpinsEnabled)
			{
				pSprite_SmallTallyFont.Draw();
			}

			if(!bInstaSpinsEnabled)
			{
				pSprite_BigTallyLoop.Draw();
			}

			if(!bInstaSpinsEnabled)
			{
				pSprite_SmallToBigTallyTrans.Draw();
			}
			
			if(!bInstaSpinsEnabled)
			{
				pSprite_HeartOutlineFliesToMiniTally.Draw();
			}

			if(!bInstaSpinsEnabled)
			{
				sprite_GrandBannerLoop.Draw();
			}

			if(!bInstaSpinsEnabled)
			{
				sprite_GrandBannerIntro.Draw();
			}

			if(!bInstaSpinsEnabled)
			{
				sprite_MajorBannerLoop.Draw();
			}

			if(!bInstaSpinsEnabled)
			{
				sprite_MajorBannerIntro.Draw();
			}

			if(!bInstaSpinsEnabled)
			{
				sprite_BannerFont.Draw();
			}

			foreach(PhantomSprite pSprite in sprites_WinAllHearts)
			{
				if(pSprite != null)
				{
					if(!bInstaSpinsEnabled)
					{
						pSprite.Draw();
					}
				}
			}
		}

		/// <summary>
		/// Draws the big tally and win meter celebrations. The win meter font draws only once
		/// bOkayToShowWinMeter has been set by the jackpot timer.
		/// </summary>
		protected override void RenderCelebrations()
		{
			if(!bInstaSpinsEnabled)
			{
				base.RenderCelebrations();

				if(!bInstaSpinsEnabled)
				{
					pSprite_BigTallyFont.Draw();
				}

				if(!bInstaSpinsEnabled)
				{
					pSlotCelebrationManager.DrawWinMeterCelebrations();
				}
				
				if(bOkayToShowWinMeter)
				{
					if(!bInstaSpinsEnabled)
					{
						(pSlotCelebrationManager as LockitLinkHolidayDiamondsCelebrations).DrawWinMeterFont();
					}
				}

				if(bOkayToShowWinMeter)
				{
					if(!bInstaSpinsEnabled)
					{
						(pSlotCelebrationManager as LockitLinkHolidayDiamondsCelebrations).RenderWinMeterFontUnconditionally();
					}
				}
			}
		}
		#endregion

		#region Lock It Link/Continue Bonus

		/// <summary>
		/// True only while one of the two transition sprites is at exactly full fade.
		/// </summary>
		private bool LockItTransitionIsHappening()
		{
			return (pSprite_LockIt_BGTrans.GetFadeLevel() == 1f || pSprite_LongLockIt_BGTrans.GetFadeLevel() == 1f);
		}

		/// <summary>
		/// Builds the respin machinery. The grid uses Manhattan adjacency, clumps toward the
		/// largest container, and falls back to the column of reel 2. Symbols 13–17 count as locked
		/// cells, read from the base or free set. The lockit bonus gets this instance as its
		/// controller, and SLOT_SPECIAL_EVENT notifications go to it.
		/// </summary>
		private void InitLockitBonusObjects()
		{
			ICellAdjacencyTest adjacencyTest = new ManhattanCellAdjacencyTest();
			HydraReelSet mainReelset = GetAppropriateMainOrFreeOnlyReelSet();
			HydraReelSet lockitReelset = GetReelSet(2);

			CellContainer additionLockItLinkCellContainer = new CellContainer(null);

			// The fallback target is every visible row of reel index 2, the centre reel.
			for(int i = 1; i <= mainReelset.GetNumberOfVisibleRowsForReel(2); i++)
			{
				additionLockItLinkCellContainer.AddCell(new Cell(2, i));
			}

			ClumpingBehaviorWithFallbacks clumpingBehavior = new ClumpingBehaviorWithFallbacks(new ClumpTowardsLargestContainerBehavior());

			clumpingBehavior.AddFallbackMethod(new ClumpTowardsCellContainerBehavior(additionLockItLinkCellContainer));

			int[] lockedValues = new int[] { 13, 14, 15, 16, 17 };
			reelsetLockItSource = new HydraReelsetLockitGridSource(mainReelset, lockedValues, adjacencyTest);

			grid = new LockitGrid(adjacencyTest, clumpingBehavior);

			BonusInformation bonusInformation = new BonusInformation();

			bonusInformation.iUniqueID = 3;

			bonusInformation.fTimeToShowTriggered = 0;
			bonusInformation.fTimeToTransitionOutOf = 0;

			// One rect per set-2 cell, [reel][sub-reel], for the 5x3 rope drawing.
			PhantomRect[][] rectsArray = new PhantomRect[5][];

			for(int i = 0; i < rectsArray.Length; i++)
			{
				rectsArray[i] = new PhantomRect[3];

				for(int j = 0; j < rectsArray[i].Length; j++)
				{
					rectsArray[i][j] = GetRectForStackedSubReel(i, j);
				}
			}
			
			ropeAnimHandler = new LockItLinkRopeAnimationHandler(assetMap_Game.GetRopeHorizontalTexture(), assetMap_Game.GetRopeVerticalTexture(), assetMap_Game.GetRopeCornerTexture(), assetMap_Game.GetRopeLockAEComp(), 5, 3, rectsArray);
			
			ropeAnimHandler.AttachRopeSampleDelegates(GetBorderSample, GetLockSample, GetLockAllSample);

			lockitBonusVisuals = new LockitLinkHolidayDiamondsFeatureVisuals(mainReelset, lockitReelset, assetMap_Game, assetMap_Game.GetHeartSymbolTexture(), assetMap_Game.pTexture_LockItHeartSymbolBackground, pSprite_LockIt_BGTrans, pSprite_LongLockIt_BGTrans, assetMap_Game.GetTransitionIntoRespinAnimation(), assetMap_Game.font_Heart, ropeAnimHandler, bInstaSpinsEnabled);
			
			lockitBonus = new AddToLockitBonus(reelsetLockItSource, grid, bonusInformation, this, lockitBonusVisuals, 3);

			INotificationSubscriber subscriber = new LockitBonusNotificationSubscriber(lockitBonus, SlotEventTypes.SLOT_SPECIAL_EVENT);
			lockitBonus.Subscriber = subscriber;

			allCellContainers = new List<CellContainer>();
			addedCellContainers = new List<CellContainer>();
		}

		/// <summary>
		/// Starts a linking pass. After a trigger (InitialClumpReport present) it prepares the math
		/// model, moves hearts, plays the meter intro and lights the top respin button, then waits
		/// in mini substate 0. On later passes it starts the lockit bonus and goes straight to
		/// substate 1.
		/// </summary>
		private void InitLinkingBonus()//Link together 3 hearts logic
		{
			float timelineAccess = PhantomUtil.PhantomGetTimeMS();
			
			(lockitBonusVisuals as LockitLinkHolidayDiamondsFeatureVisuals).ComingFromSelection = bComingFromSelection;
			
			bDoingInitialClumping = false;
			
			if(grid.InitialClumpReport != null)
			{
				bDoingInitialClumping = true;
				
				ResetHeartAnticipationVariables();
				
				(pSlotCelebrationManager as LockitLinkHolidayDiamondsCelebrations).SetDoingLockItLinkFeature(true);
				
				if(!bInstaSpinsEnabled)
				{
					PhantomRect rect = assetMap_Game.coordLoader_Slot.GetRect(46);

					pSprite_BigTallyFont.SetMidPosition(rect.Center());

					pSprite_BigTallyFont.QueueChangeText(timelineAccess, string.Empty);
				}
				
				SetupMathForLockit(grid.MainClump.Cells);
				
				CreateHeartSpritesInTheInitialClump(grid.InitialClumpReport);
				
				if(!bInstaSpinsEnabled)
				{
					pSprite_LockItTransIn_IntroParticle.QueueStartAnimation(timelineAccess);
				}
				
				// The burst sound waits 1800 only when the clump actually moved hearts.
				float fPauseDelay = grid.InitialClumpReport.AreOldAndNewPositionsIdentical() ? 0 : 1800;
				
				if(!bInstaSpinsEnabled)
				{
					sprite_LockItLinkMeterIntro.QueuePlaySound(timelineAccess + fPauseDelay, assetMap_Game.sample_fx_heart_feature_intro_burst_short);
				}
				
				// Timeline after the burst: the meter intro at +500, the reel plate and frame at
				// +1400, then the intro swapped for the static meter for this spin count.
				timelineAccess += 500;

				float fDelayBeforeFadeInLockItLinkMeter = 900;

				if(!bInstaSpinsEnabled)
				{
					sprite_LockItLinkMeterIntro = assetMap_Game.GetLockItLinkMeterIntro(iNumInitialLockItLinkSpins);
					sprite_LockItLinkMeterIntro.QueueFadeFromCurrent(timelineAccess, 1, 0);
					sprite_LockItLinkMeterIntro.QueueStartAnimation(timelineAccess);

					sprite_LockItLinkSmallTallyIntro.QueueFadeFromCurrent(timelineAccess, 1, 0);
					sprite_LockItLinkSmallTallyIntro.QueueStartAnimation(timelineAccess);

					RespinFeatureMusicStart(timelineAccess);
				
					pSprite_LockItReelPlate.QueueFadeFromCurrent(timelineAccess + fDelayBeforeFadeInLockItLinkMeter, 1f, 0f);
					pSprite_LockItReelFrame.QueueFadeFromCurrent(timelineAccess + fDelayBeforeFadeInLockItLinkMeter, 1f, 0f);

					timelineAccess += fDelayBeforeFadeInLockItLinkMeter;

					sprite_LockItLinkMeterIntro.QueueFade(timelineAccess, 1, 0, 0);

					sprite_LockItStaticMeter = assetMap_Game.GetLockItLinkMeterStatic(iNumInitialLockItLinkSpins);

					sprite_LockItStaticMeter.QueueFade(timelineAccess, 0, 1, 0);
				}

				// With three initial spins, buttons 0 and 1 are hidden at once and button 2 is
				// lit.
				iPreviousGamesRemainButtonIndex = GetNumberOfLockItSpin() - 1;
				
				if(!bInstaSpinsEnabled)
				{
					for(int i = 0; i < iPreviousGamesRemainButtonIndex; i++)
					{
						pSprite_GamesRemain_Buttons[i].QueueFadeFromCurrent(timelineAccess, 0f, 0f);
					}
				}

				ActivateButton(iPreviousGamesRemainButtonIndex, timelineAccess);
				
				(lockitBonusVisuals as LockitLinkHolidayDiamondsFeatureVisuals).ReelsetMain = IsDoingFreeSpins ? GetReelSet(1) : GetReelSet(0);
				
				(lockitBonusVisuals as LockitLinkHolidayDiamondsFeatureVisuals).ReelsetLockItLink = GetReelSet(2);
				
				FadeTriggerHeartAnimations(800f, 0, 0);
				
				lockitBonus.InitAddToLockitBonus();
				
				if(!bInstaSpinsEnabled)
				{
					sprite_DummyForBonuses.QueueDummyAction(timelineAccess, 0);
				}

				CopyCellContainerList(grid.AddedCells, addedCellContainers);
				
				iMiniBonusSubstate = 0;
			}
			else
			{
				lockitBonus.InitAddToLockitBonus();

				iMiniBonusSubstate = 1;

				CopyCellContainerList(grid.AddedCells, addedCellContainers);
				
				if(grid.ConsolidatedCurrentAndAddedCells != null)
				{
					CopyCellContainerList(grid.ConsolidatedCurrentAndAddedCells, allCellContainers);
				}
			}
		}


		/// <summary>
		/// Mini substate 0 waits for the intro gate, then brings the heart values back, copies the
		/// hearts into set 2 and points the grid at set 2. Substate 1 keeps updating the lockit
		/// bonus until it calls EndBonus.
		/// </summary>
		private void UpdateLinkingBonus()
		{
			if(iMiniBonusSubstate == 0)
			{
				lockitBonus.UpdateAddToLockitBonus();
				
				if(sprite_DummyForBonuses.ActionsComplete())
				{
					FadeAllHeartSprites(500f, 1f);
					
					if(!bInstaSpinsEnabled)
					{
						if(_Bonus_SlideSymbolWilds != null)
						{
							if(_Bonus_SlideSymbolWilds.bHasPlayedAnimationOnOverlays)
							{
								_Bonus_SlideSymbolWilds.FadeExistingSlideAnimations(0);
							}
						}
					}

					CalibrateLockItReelset(bComingFromSelection);
					
					reelsetLockItSource.LockitReelset = GetReelSet(2);
					
					iMiniBonusSubstate = 1;
				}
			}
			else if(iMiniBonusSubstate == 1)
			{
				lockitBonus.UpdateAddToLockitBonus();
			}
		}

		/// <summary>
		/// Records the clump's old and new positions and carries each heart's visuals to its new
		/// set-2 cell. A regular heart (13) copies its credit text. A jackpot heart gets a clone of
		/// its first animation as a banner and has its type saved per reel for the tally.
		/// </summary>
		private void CreateHeartSpritesInTheInitialClump(ClumpingReport initialClumpReport)
		{
			HydraSymbol symbol;
			
			HydraReelSet set;
			
			if(IsDoingFreeSpins)
			{
				set = GetReelSet(1);
			}
			else
			{
				set = GetReelSet(0);
			}
			
			CopyCellList(initialClumpReport.NewPositions, pList_NewPositionsAfterInitialClump);
			
			CopyCellList(initialClumpReport.OldPositions, pList_OldPositionsBeforeInitialClump);
			
			int symbolIndex;

			for(int i = 0; i < initialClumpReport.OldPositions.Count; i++)
			{
				symbol = set.GetHydraSymbolImage(initialClumpReport.OldPositions[i].XIndex, initialClumpReport.OldPositions[i].YIndex);
				
				symbolIndex = symbol.GetIndex();
			
				// The new position's row is 1-based, so YIndex - 1 selects the sub-reel rect.
				PhantomPoint dimensions = GetRectForStackedSubReel(initialClumpReport.NewPositions[i].XIndex, initialClumpReport.NewPositions[i].YIndex - 1).Center();

				if(symbolIndex == 13)
				{
					PhantomSprite regSprite = (symbol as LockItLinkDecoratedSymbol).GetDecoratorFontSprite();
				
					if(!bInstaSpinsEnabled)
					{
						sprites_CreditValuesOnHearts[initialClumpReport.NewPositions[i].XIndex][initialClumpReport.NewPositions[i].YIndex - 1].SetText(regSprite.GetText());
					}
				}
				else if(symbol != null && symbol.GetType() == typeof(LockItLinkDecoratedSymbol))
				{
					PhantomArrayList<PhantomSprite> pList_Sprite = (symbol as LockItLinkDecoratedSymbol).GetAECompSymbolAnimations();
					if(pList_Sprite.Size() > 0)
					{
						PhantomSprite spriteToClone = pList_Sprite.At(0);
						
						PhantomSprite sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(spriteToClone.GetAEComp().Clone(), dimensions, 0f);

						pSprites_GoldHeartBannerInitial[initialClumpReport.NewPositions[i].XIndex] = sprite;
						accumulatedJackpotTypes[initialClumpReport.NewPositions[i].XIndex] = symbolIndex;
						accumulatedJackpotSymbolReels[initialClumpReport.NewPositions[i].XIndex] = initialClumpReport.NewPositions[i].XIndex;
					}
				}
				else
				{
					PhantomLog.Debug("This would've crashed the game - " + initialClumpReport.OldPositions[i].XIndex + " X Index - " + initialClumpReport.OldPositions[i].YIndex + " Y Index");
					PhantomLog.Error("This would've crashed the game - " + initialClumpReport.OldPositions[i].XIndex + " X Index - " + initialClumpReport.OldPositions[i].YIndex + " Y Index");
				}
			}
		}


		/// <summary>
		/// True if any cell from the added containers also belongs to a consolidated container of
		/// three or more, that is, a new heart joined the main clump.
		/// </summary>
		private bool WasNewCellAddedToMainClump()
		{
			foreach(CellContainer container in addedCellContainers)
			{
				foreach(CellContainer consolidatedContainer in allCellContainers)
				{
					if(consolidatedContainer.CellCount >= 3)
					{
						foreach(Cell cell in container.Cells)
						{
							if(consolidatedContainer.ContainsCell(cell))
							{
								return true;
							}
						}
					}
				}
			}

			return false;
		}
		
		/// <summary>
		/// Replaces the target's contents with a Clone of each source container instead of the
		/// grid's own objects.
		/// </summary>
		private void CopyCellContainerList(List<CellContainer> from, List<CellContainer> to)
		{
			to.Clear();

			foreach(CellContainer container in from)
			{
				to.Add(container.Clone());
			}
		}

		private void CopyCellList(List<Cell> from, List<Cell> to)
		{
			to.Clear();

			foreach(Cell cell in from)
			{
				to.Add(new Cell(cell.XIndex, cell.YIndex));
			}
		}

		#endregion

		#region Stacked Reels Stuff

		/// <summary>
		/// Returns the landing handler for a set-2 column, or null for any index outside 0–4.
		/// </summary>
		public HydraSlotReel.DelegateHandleReelLandedEvent GetHandlerFunctionForStackedReel(int iReelID)
		{
			HydraSlotReel.DelegateHandleReelLandedEvent handler = null;

			switch(iReelID)
			{
				case 0:
					handler = HandleReelLandedEventForFirstReel;
				break;
				
				case 1:
					handler = HandleReelLandedEventForSecondReel;
				break;

				case 2:
					handler = HandleReelLandedEventForThirdReel;
				break;

				case 3:
					handler = HandleReelLandedEventForFourthReel;
				break;

				case 4:
					handler = HandleReelLandedEventForFifthReel;
				break;
			}

			return handler;
		}

		private void HandleReelLandedEventForFirstReel(int iSubReelID)
		{
			HandleReelLandedEventForStackedReels(2, 0, iSubReelID);
		}
	
		private void HandleReelLandedEventForSecondReel(int iSubReelID)
		{
			HandleReelLandedEventForStackedReels(2, 1, iSubReelID);	
		}
	
		private void HandleReelLandedEventForThirdReel(int iSubReelID)
		{
			HandleReelLandedEventForStackedReels(2, 2, iSubReelID);
		}
	
		private void HandleReelLandedEventForFourthReel(int iSubReelID)
		{
			HandleReelLandedEventForStackedReels(2, 3, iSubReelID);
		}

		private void HandleReelLandedEventForFifthReel(int iSubReelID)
		{
			HandleReelLandedEventForStackedReels(2, 4, iSubReelID);
		}


		/// <summary>
		/// Runs when one set-2 cell stops. If that cell's single visible row (row 1) shows a heart,
		/// the sub-reel is locked so later respins skip it, a landing pop is queued, and the
		/// connect or no-connect sound plays.
		/// </summary>
		private void HandleReelLandedEventForStackedReels(int iSetID, int iReelID, int iSubReelID)
		{	
			HydraStackedSlotReel stackedSlotReel = GetReelSet(iSetID).GetReel(iReelID) as HydraStackedSlotReel;
			
			HydraSlotReel subReel = stackedSlotReel.GetSubReel(iSubReelID);

			if(!bInstaSpinsEnabled)
			{
				assetMap_Game.sample_reel_stop.Play();
			}

			if(IsFeatureHeartSymbol(subReel.GetSymbolImageIndex(1)))
			{
				subReel.SetReelLocked(true);

				PhantomPoint currSymbolMid = subReel.GetSymbolMidPosition(1);
				
				PhantomSprite sprite = assetMap_Game.GetHeartLandAnimationForLockItFeature();

				if(!bInstaSpinsEnabled)
				{
					sprite.SetMidPosition(currSymbolMid);

					sprite.QueueFadeFromCurrent(HydraTime.Time, 1f, 0f);

					sprite.QueueStartAnimation(HydraTime.Time);
				
					sprites_HeartLandingPops.Add(sprite);
				}
				
				PlayLockItHeartLandingSound(iReelID, iSubReelID);
			}
		}
		
		/// <summary>
		/// A landed heart counts as connecting when it touches a consolidated container that
		/// already has more than two cells. The cell uses row iSubReelID + 1, so sub-reel 0 is row
		/// 1.
		/// </summary>
		private void PlayLockItHeartLandingSound(int iReelID, int iSubReelID)
		{
			bool bWasNewCellFormed = false;
			
			Cell cell = new Cell(iReelID, iSubReelID + 1);

			List<CellContainer> containersToUse = grid.ConsolidatedCurrentAndAddedCells;
			
			if(containersToUse != null)
			{		
				CellContainer container;
				
				for(int i = 0; i < containersToUse.Count; i++)
				{
					container = containersToUse[i];
					
					if(container.IsAdjacentToACell(cell) && container.CellCount > 2)
					{
						if(!bInstaSpinsEnabled)
						{
							assetMap_Game.sample_fx_heart_connect.Play();
						}

						bWasNewCellFormed = true;
						
						break;
					}
				}
			}

			if(!bWasNewCellFormed)
			{
				if(!bInstaSpinsEnabled)
				{
					assetMap_Game.sample_fx_heart_no_connect.Play();
				}
			}
		}

		/// <summary>
		/// Coordinate ID of a set-2 cell = 12 + 3 * reel + sub-reel. For example, reel 3, sub-reel
		/// 2 gives 23. Any other value leaves the ID at -1.
		/// </summary>
		private PhantomRect GetRectForStackedSubReel(int iReelID, int iSubReelID)
		{
			int coordID = -1;

			switch(iSubReelID)
			{
				case 0:
					switch(iReelID)
					{
						case 0:
							coordID = 12;
						break;
						
						case 1:
							coordID = 15;
						break;
						
						case 2:
							coordID = 18;
						break;
						
						case 3:
							coordID = 21;
						break;
						
						case 4:
							coordID = 24;
						break;
					}
				break;
					
				case 1:
					switch(iReelID)
					{
						case 0:
							coordID = 13;
						break;
						
						case 1:
							coordID = 16;
						break;
						
						case 2:
							coordID = 19;
						break;
						
						case 3:
							coordID = 22;
						break;
						
						case 4:
							coordID = 25;
						break;
					}
				break;
					
				case 2:
					switch(iReelID)
					{
						case 0:
							coordID = 14;
						break;
						
						case 1:
							coordID = 17;
						break;
						
						case 2:
							coordID = 20;
						break;
						
						case 3:
							coordID = 23;
						break;
						
						case 4:
							coordID = 26;
						break;
					}
				break;
			}

			return assetMap_Game.coordLoader_Slot.GetRect(coordID);
		}

		/// <summary>
		/// Bounding box of a column, from the top-left of sub-reel 0 to the bottom-right of
		/// sub-reel 2.
		/// </summary>
		private PhantomRect GetRectForStackedReel(int iReelID)
		{
			PhantomPoint upLeft = new PhantomPoint(GetRectForStackedSubReel(iReelID, 0).x, GetRectForStackedSubReel(iReelID, 0).y);
			PhantomPoint downRight = new PhantomPoint(GetRectForStackedSubReel(iReelID, 2).x + GetRectForStackedSubReel(iReelID, 2).w,
			                                          GetRectForStackedSubReel(iReelID, 2).y + GetRectForStackedSubReel(iReelID, 2).h);

			return new PhantomRect(upLeft.x, upLeft.y, downRight.x - upLeft.x, downRight.y - upLeft.y);
		}
		
		private int GetSubReelIDFromPosition(int iColumn, int iRow)
		{
			return iColumn + (iRow * 5);
		}

		private void CheckingToStopSpinStreakReels()
		{
			if(iMainBonusSubstate == 14)
			{
				CheckToStopNextReel();
			}
		}

		/// <summary>
		/// In substate 14, goes through the set-2 columns from left to right and stops the next
		/// column once a column has finished or is locked. A locked column whose left neighbour is
		/// still spinning blocks the rest of this pass. bReelCheckedAfterStopping makes each column
		/// send its stop once.
		/// </summary>
		private void CheckToStopNextReel()
		{
			int i;
			HydraReelSet set = GetReelSet(2);

			bool bPreviousReelFinished = true;

			for(i = 0; i < set.GetNumberOfReels(); i++)
			{
				if(set.IsReelDoneSpinning(i) ||  set.GetReel(i).GetIsReelLocked())
				{
					if(i > 0)
					{
						if(set.GetReel(i).GetIsReelLocked() && !set.IsReelDoneSpinning(i - 1))
						{
							bPreviousReelFinished = false;
						}
					}

					if(!bReelCheckedAfterStopping[i] && bPreviousReelFinished)
					{
						bReelCheckedAfterStopping[i] = true;

						if(i < set.GetNumberOfReels() - 1)
						{
							StopSpinStreakStackedReels(i + 1, false);
						}
					}
				}
			}
		}

		/// <summary>
		/// Slam-stops every sub-reel in the given column with a duration of 75.
		/// </summary>
		public virtual void StopSpinStreakStackedReels(int iReelID, bool bDoSkillStop)
		{
			int i;

			float fSlamStopDuration = 75f;
			
			HydraStackedReelsReelSet set = GetReelSet(2) as HydraStackedReelsReelSet;

			for(i = 0; i < (set.GetReel(iReelID) as HydraStackedSlotReel).GetNumberOfStackedReels(); i++)
			{
				set.StopStackedReel(iReelID, i, fSlamStopDuration);
			}
		}

		private void ResetReelCheckArray()
		{
			for(int i = 0; i < bReelCheckedAfterStopping.Length; i++)
			{
				bReelCheckedAfterStopping[i] = false;
			}
		}
		#endregion

		#region Lock It Respin Feature Functions

		/// <summary>
		/// Queues the gate before the next relink. It waits an extra 750 when respins remain and
		/// the reels are not all locked.
		/// </summary>
		private void InitLockItDelayBonus()
		{
			if(!bInstaSpinsEnabled)
			{
				
				float timelineAccess = PhantomUtil.PhantomGetTimeMS();
				
				if(!bAllReelsLocked && iCurrentNumOfLockItLinkRespins > 0)
				{
					timelineAccess += 750;
				}
				
				sprite_DummyForBonuses.QueueDummyAction(timelineAccess, 0);
			}
		}

		/// <summary>
		/// Once the gate passes, goes back to main substate 3 to relink, broadcasts the special
		/// event, and marks all reels locked if every sub-reel is locked.
		/// </summary>
		private void UpdateLockItDelayBonus()
		{
			if(sprite_DummyForBonuses.ActionsComplete())
			{
				bAllReelsLocked = false;
				
				iMainBonusSubstate = 3;

				SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(8675309, 8675309));
				
				if(!AreAllReelsLocked() && WasNewCellAddedToMainClump() && bAllReelsLocked)
				{
					FadeOutLockItLinkRespinMeter(HydraTime.Time);				
				}
				
				if(AreAllReelsLocked())
				{
					bAllReelsLocked = true;
				}
			}
		}

		/// <summary>
		/// Applies heart value changes after linking. After the trigger, each jackpot heart shows
		/// its banner, flies to the small tally and is set to 1 × total bet. On later passes, if a
		/// new heart joined the main clump, every heart in a container of three or more gains 1,
		/// staggered 350 apart. For example, base 2 with total bet 50 shows 150.
		/// </summary>
		private void InitLockItUpdateCreditBonus()
		{
			float timelineAccess = PhantomUtil.PhantomGetTimeMS();
			
			float updateReelTime = timelineAccess;

			HydraReelSet set = GetReelSet(2);

			LockItLinkDecoratedSymbol heartSym;
			
			bool bHasAddedCellToMainClump = false;

			if(bDoingInitialClumping)
			{
				sprites_HeartFlashAnims.Clear();
				
				foreach(CellContainer container in addedCellContainers)
				{
					foreach(Cell cell in container.Cells)
					{
						heartSym = set.GetHydraSymbolImage(cell.XIndex, cell.YIndex) as LockItLinkDecoratedSymbol;
						
						// Only jackpot hearts are changed here. Their BaseCreditValue becomes 1,
						// and their jackpot amounts are added separately in the tally.
						if(IsJackpotFeatureSymbol(heartSym.GetIndex()))
						{
							if(!bInstaSpinsEnabled)
							{
								pSprites_GoldHeartBannerInitial[cell.XIndex].QueueFadeFromCurrent(timelineAccess, 0, 250);
						
								sprite_DummyForAudio.QueuePlaySound(timelineAccess, assetMap_Game.sample_fx_gold_heart_appear, false);
						
								sprite_DummyForAudio.QueuePlaySound(timelineAccess, assetMap_Game.samples_fx_heart_to_top_box_whoosh[UnityEngine.Random.Range(0, 4)]);
						
								sprite_DummyForAudio.QueuePlaySound(timelineAccess + 400, assetMap_Game.sample_fx_gold_heart_remove, false);
							}

							SetHeartFlyColor(heartSym.GetIndex());
							
							timelineAccess += MoveHeartOutlineToSmallTally(timelineAccess, heartSym.GetMidPosition(), assetMap_Game.coordLoader_Slot.GetMidPoint(44));
				
							heartSym.BaseCreditValue = 1;
						
							if(!bInstaSpinsEnabled)
							{
								PhantomSprite heartFlashSprite = assetMap_Game.GetHeartFlashForLockItFeature(14);
								heartFlashSprite.SetMidPosition(GetRectForStackedSubReel(cell.XIndex, cell.YIndex - 1).Center());
								heartFlashSprite.QueueFadeFromCurrent(timelineAccess, 1f, 0);
								heartFlashSprite.QueueStartAnimation(timelineAccess);
								sprites_HeartFlashAnims.Add(heartFlashSprite);
					
								sprites_CreditValuesOnHearts[cell.XIndex][cell.YIndex - 1].QueueFadeFromCurrent(timelineAccess, 1, 0);
					
								sprites_CreditValuesOnHearts[cell.XIndex][cell.YIndex - 1].QueueScale(timelineAccess, 0, 1, 100);
					
								sprites_CreditValuesOnHearts[cell.XIndex][cell.YIndex - 1].QueueChangeText(timelineAccess, HydraUtil.GetFormattedNumberStringFromPennies(heartSym.BaseCreditValue * GetTotalBetAmount(true), true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));
							}

							timelineAccess += 500;
						}
					}
				}
			}
			else
			{
				float delayUpdateReel = 2000;
				
				updateReelTime += delayUpdateReel;
				
				foreach(CellContainer container in addedCellContainers)
				{
					foreach(CellContainer container2 in allCellContainers)
					{
						if(container2.CellCount >= 3)
						{
							foreach(Cell cell in container.Cells)
							{
								if(container2.ContainsCell(cell))
								{
									bHasAddedCellToMainClump = true;
									break;
								}
							}
						}
						
						if(bHasAddedCellToMainClump)
						{
							break;
						}
					}
					
					if(bHasAddedCellToMainClump)
					{
						break;
					}
				}
		
				
				if(bHasAddedCellToMainClump)
				{
					if(bAllReelsLocked)
					{
						FadeOutLockItLinkRespinMeter(timelineAccess);
					}
					
					sprites_HeartFlashAnims.Clear();
					
					for(int i = 1; i <= 3; i++)
					{
						for(int j = 0; j < set.GetNumberOfReels(); j++)
						{
							foreach(CellContainer container2 in allCellContainers)
							{
								if(container2.CellCount >= 3 && container2.ContainsCell(new Cell(j, i)))
								{
									heartSym = set.GetHydraSymbolImage(j, i) as LockItLinkDecoratedSymbol;
										
									// Once every cell holds a heart, no +1 is applied, because the
									// tally's all-hearts bonus takes over.
									if(!AllHeartsLanded())
									{
										if(!bInstaSpinsEnabled)
										{
											PhantomSprite heartFlashSprite = assetMap_Game.GetHeartFlashForLockItFeature(heartSym.GetIndex());
											heartFlashSprite.SetMidPosition(GetRectForStackedSubReel(j, i - 1).Center());
											heartFlashSprite.QueueFadeFromCurrent(timelineAccess, 1, 0);
											heartFlashSprite.QueueStartAnimation(timelineAccess);
											sprites_HeartFlashAnims.Add(heartFlashSprite);
										}

										heartSym.BaseCreditValue = heartSym.BaseCreditValue + 1;

										if(!bInstaSpinsEnabled)
										{
											sprites_CreditValuesOnHearts[j][i - 1].QueueScale(timelineAccess, 1, 0, 100);
								
											sprites_CreditValuesOnHearts[j][i - 1].QueueFadeFromCurrent(timelineAccess, 1, 0);
							
											sprites_CreditValuesOnHearts[j][i - 1].QueueChangeText(timelineAccess + 100, HydraUtil.GetFormattedNumberStringFromPennies(heartSym.BaseCreditValue * GetTotalBetAmount(true), true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));
										
											sprites_CreditValuesOnHearts[j][i - 1].QueueScale(timelineAccess + 100, 0, 1, 100);
								
											sprites_CreditValuesOnHearts[j][i - 1].QueuePlaySound(timelineAccess + 100, assetMap_Game.sample_fx_heart_count);
								
											timelineAccess += 350;
										}
									}
								}
							}
						}
					}
				}
			}

			if(!bInstaSpinsEnabled)
			{
				sprite_DummyForBonuses.QueueDummyAction(timelineAccess, 0);
			}
			
			iMiniBonusSubstate = 2;
		}
		
		/// <summary>
		/// Mini substate 2 waits for the credit animations, or for a press or insta mode, which
		/// cuts them short to the final text. If a new heart joined the clump outside the first
		/// pass and not every reel is locked, the respin count refills. Substate 3 then goes to the
		/// tally (7) when no respins remain or all reels are locked, and otherwise to another
		/// respin (13).
		/// </summary>
		private void UpdateLockItUpdateCreditBonus()
		{
			bool bInputDown = PhantomUtil.IsMouseButtonDown();

			if(iMiniBonusSubstate == 2 && (sprite_DummyForBonuses.ActionsComplete() || bInputDown || bInstaSpinsEnabled))
			{
				if(bInputDown || bInstaSpinsEnabled)
				{
					sprite_DummyForBonuses.ClearActionsQueue();

					foreach(PhantomSprite sprite in sprites_HeartFlashAnims)
					{
						sprite.ClearActionsQueue();
						sprite.SetFadeLevel(0);
					}

					HydraReelSet set = GetReelSet(2);
					
					LockItLinkDecoratedSymbol heartSym;

					for(int i = 1; i <= 3; i++)
					{
						for(int j = 0; j < 5; j++)
						{
							foreach(CellContainer container2 in allCellContainers)
							{
								if(container2.CellCount >= 3 && container2.ContainsCell(new Cell(j, i)))
								{
									heartSym = set.GetHydraSymbolImage(j, i) as LockItLinkDecoratedSymbol;
									
									if(!bInstaSpinsEnabled)
									{
										sprites_CreditValuesOnHearts[j][i - 1].ClearActionsQueue();
										sprites_CreditValuesOnHearts[j][i - 1].SetFadeLevel(1);
										sprites_CreditValuesOnHearts[j][i - 1].SetScale(1);
										sprites_CreditValuesOnHearts[j][i - 1].SetText(HydraUtil.GetFormattedNumberStringFromPennies(heartSym.BaseCreditValue * GetTotalBetAmount(true), true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));
									}
								}
							}
						}
					}
				}
				
				bool bHasAddedCellToMainClump = false;
				
				foreach(CellContainer container in addedCellContainers)
				{
					foreach(CellContainer container2 in allCellContainers)
					{
						if(container2.CellCount >= 3)
						{
							foreach(Cell cell in container.Cells)
							{
								if(container2.ContainsCell(cell))
								{
									bHasAddedCellToMainClump = true;
									break;
								}
							}
						}
						
						if(bHasAddedCellToMainClump)
						{
							break;
						}
					}
					
					if(bHasAddedCellToMainClump)
					{
						break;
					}
				}
				
				// Refill example: three initial spins with one left, then a connecting heart,
				// resets the count to 3.
				if(!bAllReelsLocked && !bDoingInitialClumping && bHasAddedCellToMainClump)
				{
					if(iCurrentNumOfLockItLinkRespins > 0)
					{
						DeactivateButton(iCurrentNumOfLockItLinkRespins - 1, HydraTime.Time);
					}
					 
					ResetRespinMeterToMax();
				}
				
				if(!bInstaSpinsEnabled)
				{
					sprite_DummyForBonuses.QueueDummyAction(PhantomUtil.PhantomGetTimeMS() + 750f, 0);
				}
				
				iMiniBonusSubstate = 3;
			}
			else if(iMiniBonusSubstate == 3 && sprite_DummyForBonuses.ActionsComplete())
			{
				if(iCurrentNumOfLockItLinkRespins == 0 || bAllReelsLocked)
				{
					iMainBonusSubstate = 7;
				}
				else
				{
					iMainBonusSubstate = 13;
				}
			}
		}
		
		/// <summary>
		/// Starts the tally. The music fades out. If all 15 cells are hearts, a chain and 15
		/// particles play and each heart gains 3 in steps at 0, 1000 and 2000, so a base of 2
		/// reaches 5. The gate then waits 3500 (4500 with all hearts) before mini substate 4.
		/// </summary>
		private void InitLockItTallyBonus()
		{
			float timelineAccess = PhantomUtil.PhantomGetTimeMS();
			
			HydraReelSet set = GetReelSet(2);
			
			LockItLinkDecoratedSymbol sym;

			bool bAllHeartsLanded = AllHeartsLanded();

			RespinFeatureMusicStop(timelineAccess);

			if(bAllHeartsLanded)
			{
				int iParticleIndex = 0;

				if(!bInstaSpinsEnabled)
				{
					pSprite_WinAllChain.QueueFade(timelineAccess, 0, 1f, 0);				
					pSprite_WinAllChain.QueueStartAnimation(timelineAccess);

					timelineAccess += 1000;

					pSprite_WinAllChain.QueueFade(timelineAccess, 1f, 0, 0);

					for(int i = 0; i < 5; i++)
					{
						for(int j = 0; j < 3; j++)
						{
							PhantomSprite newParticle = PhantomSpriteFactory.CreateParticleSprite(assetMap_Game.particles_WinAll[iParticleIndex], GetRectForStackedSubReel(i, j).Center(), 0f, true, true);
							newParticle.QueueFadeFromCurrent(timelineAccess, 1f, 0);
							newParticle.QueueStartAnimation(timelineAccess);
							sprites_WinAllHearts.Add(newParticle);
							
							iParticleIndex++;
						}
					}
				}

				for(int i = 0; i < set.GetNumberOfReels(); i++)
				{
					for(int j = 1; j <= 3; j++)
					{
						sym = set.GetHydraSymbolImage(i, j) as LockItLinkDecoratedSymbol;
						
						sym.BaseCreditValue++;
						
						if(!bInstaSpinsEnabled)
						{
							sprites_CreditValuesOnHearts[i][j - 1].QueueFadeFromCurrent(timelineAccess, 1, 0);
							sprites_CreditValuesOnHearts[i][j - 1].QueueScale(timelineAccess, 1, 0, 100);
							sprites_CreditValuesOnHearts[i][j - 1].QueueChangeText(timelineAccess + 100, HydraUtil.GetFormattedNumberStringFromPennies(sym.BaseCreditValue * GetTotalBetAmount(true), true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));
							sprites_CreditValuesOnHearts[i][j - 1].QueueScale(timelineAccess + 100, 0, 1, 100);
						}

						sym.BaseCreditValue++;
						
						if(!bInstaSpinsEnabled)
						{
							sprites_CreditValuesOnHearts[i][j - 1].QueueScale(timelineAccess + 1000, 1, 0, 100);
							sprites_CreditValuesOnHearts[i][j - 1].QueueChangeText(timelineAccess + 1100, HydraUtil.GetFormattedNumberStringFromPennies(sym.BaseCreditValue * GetTotalBetAmount(true), true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));
							sprites_CreditValuesOnHearts[i][j - 1].QueueScale(timelineAccess + 1100, 0, 1, 100);
						}

						sym.BaseCreditValue++;
						
						if(!bInstaSpinsEnabled)
						{
							sprites_CreditValuesOnHearts[i][j - 1].QueueScale(timelineAccess + 2000, 1, 0, 100);
							sprites_CreditValuesOnHearts[i][j - 1].QueueChangeText(timelineAccess + 2100, HydraUtil.GetFormattedNumberStringFromPennies(sym.BaseCreditValue * GetTotalBetAmount(true), true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));
							sprites_CreditValuesOnHearts[i][j - 1].QueueScale(timelineAccess + 2100, 0, 1, 100);
						}
					}
				}

				if(!bInstaSpinsEnabled)
				{
					sprite_DummyForAudio.QueuePlaySound(timelineAccess, assetMap_Game.sample_fx_heart_count_15_A);

					sprite_DummyForAudio.QueuePlaySound(timelineAccess + 1000, assetMap_Game.sample_fx_heart_count_15_B);

					sprite_DummyForAudio.QueuePlaySound(timelineAccess + 2000, assetMap_Game.sample_fx_heart_count_15_C);
				}
			}

			timelineAccess += 2000;
			
			if(!bInstaSpinsEnabled)
			{
				sprite_DummyForAudio.QueuePlaySound(timelineAccess, assetMap_Game.sample_fx_tally_initiation);
			}

			timelineAccess += 1500;
			
			if(!bInstaSpinsEnabled)
			{

				sprite_DummyForBonuses.QueueDummyAction(timelineAccess, 1);
			}
			
			iMiniBonusSubstate = 4;
		}

		/// <summary>
		/// Runs the rest of the tally. In 4 each heart in a container of three or more is added
		/// once as BaseCreditValue × total bet, plus each recorded jackpot's math value. In 5 the
		/// small tally grows into the big one. In 6 the payout is broadcast. In 7 the amount counts
		/// up. In 8 everything is taken down and the base or free set comes back. In 9 the payout
		/// is checked.
		/// </summary>
		private void UpdateLockItTallyBonus()
		{
			float timelineAccess = PhantomUtil.PhantomGetTimeMS();
			
			pSlotCelebrationManager.UpdateAccumulator();

			if(iMiniBonusSubstate == 4 && sprite_DummyForBonuses.ActionsComplete())
			{
				int j;

				HydraReelSet set = GetReelSet(2);

				if(!bInstaSpinsEnabled)
				{
					pSprite_SmallTallyFont.QueueFadeFromCurrent(timelineAccess, 1, 0);

					sprite_DummyForAudio.QueuePlaySound(timelineAccess, assetMap_Game.sample_fx_heart_14_anticipation_reel_5, false);
				}
			
				j = 0;

				for(int i = 1; i <= 3; i++)
				{
					for(int k = 0; k < set.GetNumberOfReels(); k++)
					{
						foreach(CellContainer container in allCellContainers)
						{
							if(container.CellCount >= 3 && container.ContainsCell(new Cell(k, i)))
							{
								HydraSymbol theSymbol = set.GetHydraSymbolImage(k, i);
								
								LockItLinkDecoratedSymbol sym = theSymbol as LockItLinkDecoratedSymbol;
								
								// Example: hearts with base values 3, 1 and 1 at total bet 100 add
								// 500. The break stops a cell from being counted again if it is in
								// more than one container.
								m_i64BonusWinAmount += sym.BaseCreditValue * GetTotalBetAmount(true);

								if(!bInstaSpinsEnabled)
								{
									sprites_CreditValuesOnHearts[k][i - 1].QueuePlaySound(timelineAccess + 100, assetMap_Game.samples_fx_big_heart_count[j]);
						
									sprites_CreditValuesOnHearts[k][i - 1].QueuePlaySound(timelineAccess + 175, assetMap_Game.samples_fx_heart_to_top_box_whoosh[UnityEngine.Random.Range(0, 4)]);
						
									sprites_CreditValuesOnHearts[k][i - 1].QueueScale(timelineAccess + 100, 1, 0, 300);
								}

								SetHeartFlyColor(sym.GetIndex());
								
								timelineAccess += MoveHeartOutlineToSmallTally(timelineAccess, sym.GetMidPosition(), assetMap_Game.coordLoader_Slot.GetMidPoint(44));
								
								if(!bInstaSpinsEnabled)
								{

									pSprite_SmallTallyFont.QueueChangeText(timelineAccess, HydraUtil.GetFormattedNumberStringFromPennies(m_i64BonusWinAmount, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));
									
									sprites_CreditValuesOnHearts[k][i - 1].QueueFadeFromCurrent(timelineAccess, 0, 0);
									
									sprites_CreditValuesOnHearts[k][i - 1].QueueChangeText(timelineAccess, "");
									
									timelineAccess += 500;
								}
								
								j++;

								break;
							}
						}
					}
				}

				// The stored reel equals the array index, and the value is looked up with set 2's
				// reel set ID.
				for(j = 0; j < accumulatedJackpotTypes.Length; j++)
				{
					if(IsJackpotFeatureSymbol(accumulatedJackpotTypes[j]))
					{

						m_i64BonusWinAmount += (mathModel as LockitLinkHolidayDiamondsMathModel).GetValueForHeartSymbol(set.GetReelSetID(), accumulatedJackpotSymbolReels[j], accumulatedJackpotTypes[j]) * GetTotalBetAmount(true);
						
						
						if(!bInstaSpinsEnabled)
						{
							pSprite_SmallTallyFont.QueueChangeText(timelineAccess, HydraUtil.GetFormattedNumberStringFromPennies(m_i64BonusWinAmount, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));
						
							timelineAccess += 500;
						}
					}
				}
				
				if(!bInstaSpinsEnabled)
				{
					sprite_DummyForBonuses.QueueDummyAction(timelineAccess, 1);
				}
				
				iMiniBonusSubstate = 5;
			}
			else if(iMiniBonusSubstate == 5)
			{
				bool bInputDown = PhantomUtil.IsMouseButtonDown();

				if(sprite_DummyForBonuses.ActionsComplete() || bInputDown || bInstaSpinsEnabled)
				{
					if(bInputDown || bInstaSpinsEnabled)
					{
						HydraReelSet set = GetReelSet(2);

						if(!bInstaSpinsEnabled)
						{
							pSprite_HeartOutlineFliesToMiniTally.ClearActionsQueue();
							pSprite_HeartOutlineFliesToMiniTally.SetFadeLevel(0);

							pSprite_SmallTallyFont.ClearActionsQueue();
							pSprite_SmallTallyFont.SetFadeLevel(1);

							for(int i = 1; i <= 3; i++)
							{
								for(int j = 0; j < set.GetNumberOfReels(); j++)
								{
									foreach(CellContainer container in allCellContainers)
									{
										if(container.CellCount >= 3 && container.ContainsCell(new Cell(j, i)))
										{
											sprites_CreditValuesOnHearts[j][i - 1].ClearActionsQueue();
											sprites_CreditValuesOnHearts[j][i - 1].SetText("");
											sprites_CreditValuesOnHearts[j][i - 1].SetScale(0);
											sprites_CreditValuesOnHearts[j][i - 1].SetFadeLevel(0);
											break;
										}
									}
								}
							}

							pSprite_SmallTallyFont.ClearActionsQueue();
							pSprite_SmallTallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64BonusWinAmount, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));

							sprite_DummyForBonuses.ClearActionsQueue();
						}
					}
					
					if(!bInstaSpinsEnabled)
					{
						sprite_DummyForAudio.QueuePlaySound(timelineAccess, assetMap_Game.sample_fx_final_heart_to_top_box);
					
						timelineAccess += 1500;
					
					
					
						sprite_LockItLinkSmallTallyIntro.QueueFadeFromCurrent(timelineAccess, 0, 0);
					
						pSprite_SmallTallyFont.QueueFadeFromCurrent(timelineAccess, 0, 0);
					
						pSprite_SmallTallyFont.QueueChangeText(timelineAccess, "");
					
					
					
						pSprite_SmallToBigTallyTrans.QueueFadeFromCurrent(timelineAccess, 1, 0);
					
						pSprite_SmallToBigTallyTrans.QueueStartAnimation(timelineAccess);
					
					
					
						timelineAccess += pSprite_SmallToBigTallyTrans.GetAEComp().GetAnimationDuration(-1, -1, -1f);
					
					
					
						pSprite_SmallToBigTallyTrans.QueueFadeFromCurrent(timelineAccess, 0, 0);
					
						pSprite_BigTallyLoop.QueueFadeFromCurrent(timelineAccess, 1, 0);
					
						pSprite_BigTallyLoop.QueueStartAnimation(timelineAccess);
					
						pSprite_BigTallyFont.QueueFadeFromCurrent(timelineAccess, 1, 0);
					
						tallyCountupStartTime = timelineAccess;

						tallyCountupDuration = (pSlotCelebrationManager as LockitLinkHolidayDiamondsCelebrations).GetCountupDurationAccessor(m_i64BonusWinAmount);
					}
					
					if(!bInstaSpinsEnabled)
					{
						sprite_DummyForBonuses.QueueDummyAction(timelineAccess, 1);
					}
					
					iMiniBonusSubstate = 6;
				}
			}
			else if(iMiniBonusSubstate == 6 && sprite_DummyForBonuses.ActionsComplete())
			{
				if(!bInstaSpinsEnabled)
				{
					sprite_DummyForBonuses.QueueDummyAction(timelineAccess + tallyCountupDuration, 1);
				}
				
				(pSlotCelebrationManager as LockitLinkHolidayDiamondsCelebrations).SetIsCelebratingLockit(true);
				
				// The broadcast leaves out the jackpot amount already counted up. For example, a
				// bonus of 5000 with a major of 2000 already shown broadcasts 3000.
				SlotEventDispatcher.Broadcast(new SlotEventStartPayouts(m_i64BonusWinAmount - long_previousJackpot, GetTotalBetAmount(true), m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin()));
				
				long_previousJackpot = 0;
				
				if(!bInstaSpinsEnabled)
				{
					(lockitBonusVisuals as LockitLinkHolidayDiamondsFeatureVisuals).StartHeartPulseAnimations();
				}

				iMiniBonusSubstate = 7;
				
			}
			else if(iMiniBonusSubstate == 7)
			{
				(pSlotCelebrationManager as LockitLinkHolidayDiamondsCelebrations).SetWinAmountFadeLevel(0f);

				CountupTallyFont();

				bool bInputDown = PhantomUtil.IsMouseButtonDown();
				
				if(bInputDown || bInstaSpinsEnabled || sprite_DummyForBonuses.ActionsComplete())
				{
					SetTallyFont(m_i64BonusWinAmount);
					
					if(!bInstaSpinsEnabled)
					{
						pSlotCelebrationManager.StopCelebrations();
					
						sprite_DummyForBonuses.ClearActionsQueue();
	
						sprite_DummyForBonuses.QueueDummyAction(PhantomUtil.PhantomGetTimeMS() + 750, 0);
					}
					
					iMiniBonusSubstate = 8;
				}
			}
			else if(iMiniBonusSubstate == 8 && sprite_DummyForBonuses.ActionsComplete())
			{

				if(!bInstaSpinsEnabled)
				{
					pSlotCelebrationManager.StopCelebrations();
				
					pSprite_BigTallyLoop.ClearActionsQueue();
				
					pSprite_BigTallyLoop.QueueFadeFromCurrent(timelineAccess, 0, 1500);
				
					pSprite_BigTallyLoop.QueueStopAnimation(timelineAccess);
				
					pSprite_BigTallyFont.QueueFadeFromCurrent(timelineAccess, 0, 1500);
				
					pSprite_BigTallyFont.QueueChangeText(timelineAccess, string.Empty);

					foreach(PhantomSprite sprite in sprites_WinAllHearts)
					{
						if(sprite != null)
						{
							sprite.QueueStopAnimation(timelineAccess);
							sprite.QueueFadeFromCurrent(timelineAccess, 0, 0);
						}
					}
				
					pSprite_BlackBox.SetFadeLevel(0f);

				}

				GetReelSet(2).SetIsVisible(false);

				GetReelSet(0).SetIsVisible(true);

				(lockitBonusVisuals as LockitLinkHolidayDiamondsFeatureVisuals).ClearHeartAnimations();
				sprites_HeartLandingPops.Clear();

				sprites_WinAllHearts.Clear();

				ropeAnimHandler.ResetRopeSprites();

				lockitBonus.Reset();
				
				FadeOutLockItLinkRespinMeter(timelineAccess);
				
				FadeAllHeartSprites(0, 0);
				
				ClearHeartSprites();
				
				pSlotCelebrationManager.ResetWinAmount();
				
				// The tally reset the win amount, so during free spins the stored free-spin win is
				// put back into the accumulator.
				if(IsDoingFreeSpins)
				{
					(pSlotCelebrationManager as LockitLinkHolidayDiamondsCelebrations).HackAddToAccumulator(long_storedFreeSpinWinAmount, 0f, PhantomUtil.PhantomGetTimeMS());
				}  

				SetToInstantlyCountUpWinAmounts();
				
				if(IsDoingFreeSpins)
				{
					CalibrateFreeSpins();
				}
				else
				{
					CalibrateNormalSpins();
				}
				
				FadeTriggerHeartAnimations(0, 1f, 0);
				
				if(_Bonus_SlideSymbolWilds != null)
				{
					if(_Bonus_SlideSymbolWilds.bHasPlayedAnimationOnOverlays)
					{
						_Bonus_SlideSymbolWilds.FadeExistingSlideAnimations(1);
					}
				}
					
				PhantomRect rect = assetMap_Game.coordLoader_Slot.GetRect(47);

				if(!bInstaSpinsEnabled)
				{
					pSprite_BigTallyFont.SetMidPosition(rect.Center());
					
					pSprite_BigTallyFont.ClearActionsQueue();
					
					pSprite_BigTallyFont.SetFadeLevel(0);
				}

				iMiniBonusSubstate = 9;

				if(!bInstaSpinsEnabled)
				{
					sprite_DummyForBonuses.QueueDummyAction(timelineAccess + 2000, 0);
				}
			}
			else if(iMiniBonusSubstate == 9 && sprite_DummyForBonuses.ActionsComplete())
			{
				CheckPayoutStatus();

				if(!IsDoingFreeSpins)
				{
					bDisplayLockItPayText = true;
				}

				bDoingGrandJackpot = false;
				bDoingMajorJackpot = false;
				
				pSlotCelebrationManager.StopCelebrations();
				
				(pSlotCelebrationManager as LockitLinkHolidayDiamondsCelebrations).SetDoingLockItLinkFeature(false);
			}
		}

		
		/// <summary>
		/// Hides both respin meters and every games-remaining button at fTime, clearing any queued
		/// button actions first.
		/// </summary>
		private void FadeOutLockItLinkRespinMeter(float fTime)
		{
			if(!bInstaSpinsEnabled)
			{
				sprite_LockItStaticMeter.QueueFadeFromCurrent(fTime, 0, 0);
			
				sprite_LockItLinkMeterIntro.QueueFadeFromCurrent(fTime, 0, 0);

				for(int i = 0; i < pSprite_GamesRemain_Buttons.Length; i++)
				{
					pSprite_GamesRemain_Buttons[i].ClearActionsQueue();
					pSprite_GamesRemain_Buttons[i].QueueFadeFromCurrent(fTime, 0, 0);
				}
			}
		}

		/// <summary>
		/// Turns off the lit button and lights the one for the new count 300 later. For example,
		/// going from 3 to 2 remaining switches button 2 off and button 1 on. At 0 remaining
		/// nothing is lit and the index becomes -1.
		/// </summary>
		private void StepDownRespinMeterOnce(float fTime)
		{
			float fDelayOnSpinReset = 100f;

			if(iPreviousGamesRemainButtonIndex >= 0)
			{
				DeactivateButton(iPreviousGamesRemainButtonIndex, fTime);
			}

			fTime += fDelayOnSpinReset;
			
			if(iCurrentNumOfLockItLinkRespins > 0)
			{
				ActivateButton(iCurrentNumOfLockItLinkRespins - 1, fTime + 200);
			}

			iPreviousGamesRemainButtonIndex = iCurrentNumOfLockItLinkRespins - 1;
		}

		/// <summary>
		/// Refills the respins to the initial count, plays the particle and sound at the top
		/// button, and lights it. It expects at least one initial spin, because zero would give
		/// index -1.
		/// </summary>
		private void ResetRespinMeterToMax()
		{
			iPreviousGamesRemainButtonIndex = iNumInitialLockItLinkSpins - 1;

			for(int i = 0; i < iPreviousGamesRemainButtonIndex; i++)
			{
				DeactivateButton(iPreviousGamesRemainButtonIndex, 0);
			}

			iCurrentNumOfLockItLinkRespins = iNumInitialLockItLinkSpins;

			if(!bInstaSpinsEnabled)
			{
				sprite_RespinMeterMaxSpinParticle.SetMidPosition(pSprite_GamesRemain_Buttons[iCurrentNumOfLockItLinkRespins - 1].GetMidPosition());
				sprite_RespinMeterMaxSpinParticle.QueueFadeFromCurrent(HydraTime.Time, 1f, 0);
				sprite_RespinMeterMaxSpinParticle.QueueStartAnimation(HydraTime.Time);
				assetMap_Game.sample_fx_spins_reset.Play();
			}
			
			ActivateButton(iPreviousGamesRemainButtonIndex, 0);
		}

		/// <summary>
		/// A time of 0 means now. The animation direction is flipped only if it currently plays
		/// toward deactivation, then the button fades in and plays.
		/// </summary>
		private void ActivateButton(int iButtonIndex, float fTime = 0)
		{
			if(fTime == 0)
			{
				fTime = HydraTime.Time;
			}
			
			if(!bSpinMeterAECompIsPlayingInTheActivateDirection[iButtonIndex])
			{
				pSprite_GamesRemain_Buttons[iButtonIndex].GetAEComp().FlipPlayback();
				bSpinMeterAECompIsPlayingInTheActivateDirection[iButtonIndex] = true;
			}
			
			if(!bInstaSpinsEnabled)
			{

				pSprite_GamesRemain_Buttons[iButtonIndex].QueueFade(fTime, 0, 1, 0);
				pSprite_GamesRemain_Buttons[iButtonIndex].QueueStartAnimation(fTime);
			}
		}

		/// <summary>
		/// Reverses the animation to its deactivating direction when needed and plays it without
		/// changing the fade.
		/// </summary>
		private void DeactivateButton(int iButtonIndex, float fTime = 0)
		{
			if(fTime == 0)
			{
				fTime = HydraTime.Time;
			}
			
			if(bSpinMeterAECompIsPlayingInTheActivateDirection[iButtonIndex])
			{
				pSprite_GamesRemain_Buttons[iButtonIndex].GetAEComp().FlipPlayback();
				bSpinMeterAECompIsPlayingInTheActivateDirection[iButtonIndex] = false;
			}
			
			if(!bInstaSpinsEnabled)
			{
				pSprite_GamesRemain_Buttons[iButtonIndex].QueueStartAnimation(fTime);
			}
		}

		/// <summary>
		/// The button midpoint ID is index + 2. For example, button 0 uses midpoint 2 and button 4
		/// uses midpoint 6.
		/// </summary>
		private PhantomPoint GetGamesRemainingButtonMidpoint(int index)
		{
			int iMidpoint_ID = 0;
			switch(index)
			{
				case 0:
					iMidpoint_ID = 2;
					break;
				
				case 1:
					iMidpoint_ID = 3;
					break;
				
				case 2:
					iMidpoint_ID = 4;
					break;
				
				case 3:
					iMidpoint_ID = 5;
					break;
				
				case 4:
					iMidpoint_ID = 6;
					break;
			}

			return assetMap_Game.coordLoader_Slot.GetMidPoint(iMidpoint_ID);
		}

		private void RespinFeatureMusicStart(float fTime)
		{
			if(!bInstaSpinsEnabled)
			{
				sprite_DummyForAudio.QueuePlaySound(fTime, assetMap_Game.sample_music_heart_to_heart_feature_loop, true);
			}
		}

		private void RespinFeatureMusicStop(float fTime)
		{
			if(!bInstaSpinsEnabled)
			{
				sprite_DummyForAudio.QueueFadeOutSound(fTime, 500f, assetMap_Game.sample_music_heart_to_heart_feature_loop, false);
			}
		}

		/// <summary>
		/// Passes the main clump's cells to the math model as positions, so it can choose the
		/// pattern and reset the reel probabilities for the respins.
		/// </summary>
		private void SetupMathForLockit( List<Cell> initialClump)
		{
			List<SlotSymbolPosition> positionList = new List<SlotSymbolPosition>();
			
			foreach(Cell cell in initialClump)
			{
				positionList.Add(new SlotSymbolPosition(cell.XIndex, cell.YIndex));
			}
			
			(mathModel as LockitLinkHolidayDiamondsMathModel).SetCurrentPatternIndex(positionList);
			
			(mathModel as LockitLinkHolidayDiamondsMathModel).ResetReelProbs(true);
		}
		
		/// <summary>
		/// Hearts are 13–17: 13 is the regular credit heart, and 14–17 are the jackpot hearts.
		/// </summary>
		private bool IsFeatureHeartSymbol(int symbolIndex)
		{
			return symbolIndex == 13 || symbolIndex == 14 || symbolIndex == 15 || symbolIndex == 16 || symbolIndex == 17;
		}

		private bool IsNormalFeatureSymbol(int symbolIndex)
		{
			return symbolIndex == 13;
		}
		
		private bool IsJackpotFeatureSymbol(int symbolIndex)
		{
			return symbolIndex == 14 || symbolIndex == 15 || symbolIndex == 16 || symbolIndex == 17;
		}

		#endregion

		#region Bonus Round Set Up Stuff

		/// <summary>
		/// Builds the respin bonus line from the hearts in the first row that had three or more,
		/// plus the symbols of ordinary winning lines, and adds it to set 1 in free spins or set 0
		/// otherwise. It runs while bonus 4 is current, so GetAppropriateReelSet gives set 2 here.
		/// </summary>
		private void SetWinningLinesForRespinBonus(BonusInformation pBonusInfo)
		{
			PhantomArrayList<HydraSymbol> pList_symbols = new PhantomArrayList<HydraSymbol>();
			
			HydraSymbol symbol = null;

			HydraReelSet set = GetAppropriateReelSet();
			
			int iReel;
			int iRow;
			
			WinningLineInfo line = pBonusInfo.line;
			
			int linedUpRowToMatch = -1;
			
			pBonusInfo.line.winningLineType = WinningLineTypes.BONUS;
			
			for(int i = 0; i < pList_LandedHeartPositions.Length; i++)
			{
				if(pList_LandedHeartPositions[i].Size() >= 3)
				{
					linedUpRowToMatch = i + 1;
					break;
				}
			}
			
			for(iReel = 0; iReel < set.GetNumberOfReels(); iReel++)
			{
				for(iRow = 1; iRow < set.GetNumberOfVisibleRowsForReel(iReel) + 1; iRow++)
				{
					symbol = set.GetHydraSymbolImage(iReel, iRow);
					
					if(linedUpRowToMatch == iRow && IsFeatureHeartSymbol(symbol.GetIndex()))
					{
						line.AddSymbolOfInterest(iReel, iRow);
						
						line.SetWinningHydraSymbol(symbol);
						
						pList_symbols.Add(symbol);
					}
				}
			}
			
			PhantomArrayList<WinningLineInfo> pPaylineInfo = set.GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
			for(int i = 0; i < pPaylineInfo.Size(); i++)
			{
				PhantomArrayList<HydraSymbol> pPaylineSymbolList = pPaylineInfo.At(i).GetSymbolsInPayline();
				
				for(int j = 0; j < pPaylineSymbolList.Size(); j++)
				{
					pList_symbols.Add(pPaylineSymbolList.At(j));
				}
			}
			
			line.winningSymbolCount = pList_symbols.Size();

			line.SetSymbolsInPayline(pList_symbols);
			
			pBonusInfo.line = line;
			
			int set_id = IsDoingFreeSpins ? 1 : 0;
			
			pListReelSets[set_id].AddWinningLine(pBonusInfo.line);
		}

		#endregion

		#region Sample and Value And Some Functional Delegates

		/// <summary>
		/// Looks up the value of symbol 13 on the given reel in the math model, always using set
		/// index 0, whatever reel set asks.
		/// </summary>
		private long GetValueForNormalLockItSymbol(int iReelSetID, int iSlotReelID)
		{
			long iValue = (mathModel as LockitLinkHolidayDiamondsMathModel).GetValueForHeartSymbol(0, iSlotReelID, 13);

			return iValue;
		}
		
		private PhantomSample GetBorderSample()
		{
			return assetMap_Game.sample_fx_draw_border;
		}
		
		private PhantomSample GetLockSample()
		{
			return assetMap_Game.sample_fx_lock;
		}
		
		private PhantomSample GetLockAllSample()
		{
			return assetMap_Game.sample_fx_lock_15_count;
		}

		#endregion

		#region Miscellaneous
		
		/// <summary>
		/// True when any visible row holds three or more hearts on any reels, adjacent or not. For
		/// example, hearts on reels 0, 2 and 4 of row 2 are enough.
		/// </summary>
		private bool ShouldDoLockIt()
		{
			for(int iRow = 1; iRow <= 3; iRow++)
			{
				int amountOfSymbolsOnRow = 0;

				for(int iReel = 0; iReel < 5; iReel++)
				{
					if(IsFeatureHeartSymbol(GetAppropriateReelSet().GetSymbolImageIndex(iReel, iRow)))
					{
						amountOfSymbolsOnRow++;
					}
				}

				if(amountOfSymbolsOnRow >= 3)
				{
					return true;
				}
			}
			
			
			
			return false;
		}
		
		/// <summary>
		/// Returns the first row with three or more hearts that include one on reel index 2, or -1
		/// when there is none.
		/// </summary>
		private int RowIndexOfHeartOnReelTwo()
		{
			bool bHasSymbolOnCenterReel;
			
			for(int iRow = 1; iRow <= 3; iRow++)
			{
				int amountOfSymbolsOnRow = 0;

				bHasSymbolOnCenterReel = false;
				
				for(int iReel = 0; iReel < 5; iReel++)
				{
					if(IsFeatureHeartSymbol(GetAppropriateReelSet().GetSymbolImageIndex(iReel, iRow)))
					{
						amountOfSymbolsOnRow++;
						
						if(iReel == 2)
						{
							bHasSymbolOnCenterReel = true;
						}
					}
				}
				
				if(amountOfSymbolsOnRow >= 3 && bHasSymbolOnCenterReel)
				{
					return iRow;
				}
			}
				
			return -1;
		}
		
		/// <summary>
		/// When a new heart joined the main clump, both spin counts become the size of the first
		/// added container, so three clumped hearts give 3 spins. Otherwise only the initial count
		/// is set to 0.
		/// </summary>
		private void SetInitialNumberOfLockItSpin()
		{
			if(WasNewCellAddedToMainClump())
			{
				iNumInitialLockItLinkSpins = grid.AddedCells[0].CellCount;
				iCurrentNumOfLockItLinkRespins = grid.AddedCells[0].CellCount;
			}
			else
			{
				iNumInitialLockItLinkSpins = 0;
			}
		}

		private int GetNumberOfLockItSpin()
		{
			return iNumInitialLockItLinkSpins;
		}
		
		/// <summary>
		/// True only if all 15 set-2 sub-reels are locked.
		/// </summary>
		private bool AreAllReelsLocked()
		{
			int i, j;
			
			HydraStackedReelsReelSet set = (GetReelSet(2) as HydraStackedReelsReelSet);
			
			for(i = 0; i < 5; i++)
			{
				HydraStackedSlotReel stackedSlotReel = (set.GetReel(i) as HydraStackedSlotReel);
				
				for(j = 0; j < 3; j++)
				{
					if(!stackedSlotReel.GetSubReel(j).GetIsReelLocked())
					{
						return false;
					}
				}
			}
			
			return true;
		}
	
		/// <summary>
		/// True only if every set-2 cell shows a heart. The break leaves only the inner row loop,
		/// and the result stays false.
		/// </summary>
		private bool AllHeartsLanded()
		{
			HydraReelSet set = GetReelSet(2);
			
			bool bAllHeartsLanded = true;
			
			for(int i = 0; i < set.GetNumberOfReels(); i++)
			{
				for(int j = 1; j <= 3; j++)
				{
					if(!IsFeatureHeartSymbol(set.GetSymbolImageIndex(i, j)))
					{
						bAllHeartsLanded = false;
						break;
					}
				}
			}
			
			return bAllHeartsLanded;
		}
		
		private void FadeAllHeartSprites(float fDelayFade, float fade)
		{
			if(!bInstaSpinsEnabled)
			{
				foreach(CellContainer container in addedCellContainers)
				{
					foreach(Cell cell in container.Cells)
					{
						sprites_CreditValuesOnHearts[cell.XIndex][cell.YIndex - 1].QueueFade(HydraTime.Time + fDelayFade, fade, 0);
					}
				}
			
				foreach(PhantomSprite sprite in pSprites_GoldHeartBannerInitial)
				{
					if(sprite != null)
					{
						sprite.QueueFade(HydraTime.Time + fDelayFade, fade, 0);
					}
				}
			}
		}
		
		/// <summary>
		/// Clears the credit texts, drops the jackpot banners, and sets the jackpot types to -1 so
		/// the next tally ignores them.
		/// </summary>
		private void ClearHeartSprites()
		{
			if(!bInstaSpinsEnabled)
			{
				for(int i = 0; i < sprites_CreditValuesOnHearts.Length; i++)
				{
					for(int j = 0; j < sprites_CreditValuesOnHearts[i].Length; j++)
					{
						sprites_CreditValuesOnHearts[i][j].SetFadeLevel(0);
						
						sprites_CreditValuesOnHearts[i][j].SetText(string.Empty);
					
						sprites_CreditValuesOnHearts[i][j].SetScale(1);
					}
				}
			}
			
			for(int i = 0; i < pSprites_GoldHeartBannerInitial.Length; i++)
			{
				pSprites_GoldHeartBannerInitial[i] = null;
			}
			
			for(int i = 0; i < accumulatedJackpotTypes.Length; i++)
			{
				accumulatedJackpotTypes[i] = -1;
			}
		}
		
		private void SetHeartFlyColor(int symbolIndex)
		{
			if(!bInstaSpinsEnabled)
			{
				if(IsJackpotFeatureSymbol(symbolIndex))
				{
					pSprite_HeartOutlineFliesToMiniTally.SetColor(assetMap_Game.color_GoldHeart);
				}
				else
				{
					pSprite_HeartOutlineFliesToMiniTally.SetColor(assetMap_Game.color_BlueHeart);
				}
			}
		}
		
		/// <summary>
		/// Flies the heart outline from start to end in 1000 / 3 ≈ 333.3. It returns that duration
		/// even in insta mode, so the callers' timelines still move forward.
		/// </summary>
		private float MoveHeartOutlineToSmallTally(float fTime, PhantomPoint start, PhantomPoint end)
		{
			float fTotalHeartToTrayDuration = (1 / 3f) * 1000;
			
			if(!bInstaSpinsEnabled)
			{
				pSprite_HeartOutlineFliesToMiniTally.QueueFadeFromCurrent(fTime, 1, 0);
				pSprite_HeartOutlineFliesToMiniTally.QueueStartAnimation(fTime);
				pSprite_HeartOutlineFliesToMiniTally.QueueMove(fTime, start, end, fTotalHeartToTrayDuration);
				pSprite_HeartOutlineFliesToMiniTally.QueueFadeFromCurrent(fTime + fTotalHeartToTrayDuration, 0f, 0);
			}
			return fTotalHeartToTrayDuration;
		}
		
		/// <summary>
		/// Shows the share of the bonus that matches elapsed time over the count-up duration,
		/// clamped to 0..1. For example, start 10000, duration 4000, now 12000 gives 0.5, so a
		/// bonus of 8000 shows 4000.
		/// </summary>
		private void CountupTallyFont()
		{
			float tallyCountupCurrentTimeStamp = PhantomUtil.PhantomGetTimeMS();
			
			float progress = (tallyCountupCurrentTimeStamp - tallyCountupStartTime) / tallyCountupDuration;

			if(progress > 1f)
			{
				progress = 1f;
			}
			else if(progress < 0f)
			{
				progress = 0f;
			}

			long m_i64BonousWinAmountInFractions = (long)(m_i64BonusWinAmount * progress);

			SetTallyFont(m_i64BonousWinAmountInFractions);
		}

		private void SetTallyFont(long value)
		{
			if(!bInstaSpinsEnabled)
			{
				pSprite_BigTallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(value, true, (m_iBetPerLine >= 100), true, 1, ShowAsCash));
			}
		}

		#endregion

		#region Multiple Bonus Rounds in Same Spin

		//INIT
		private void InitLockItLinkAnytimeBonus()
		{
			// Restarts the main substate machine and stores the free-spin win, less any jackpot
			// already shown.
			iMainBonusSubstate = 0;
			
			long_storedFreeSpinWinAmount = pSlotCelebrationManager.GetCurrentValue() - long_previousJackpot;
		}

		//UPDATE
		private void UpdateLockItLinkAnytimeBonus()
		{
			// Order of main substates: 0 → 3 link → 4 run linking. EndBonus → 9 credit → 10. Then
			// 7 tally → 8, or 13 spin → 14 wait for stop → 15 → 11 delay → 12 → 3 relink. Substate
			// 16 holds while the cheat toggle is on.
			int theSubstate = iMainBonusSubstate;
			
			int j = 0;
			int i = 0;
			
			switch(theSubstate)
			{
				case 0:
					iMainBonusSubstate = 3;
					break;

				//Link Hearts Together
				case 3:
					InitLinkingBonus();
					iMainBonusSubstate = 4;
					break;
				
				case 4:
					UpdateLinkingBonus();
					break;
				
				case 9:
					InitLockItUpdateCreditBonus();
					iMainBonusSubstate = 10;
					break;
				case 10:
					UpdateLockItUpdateCreditBonus();
					break;
				
				case 11:
					InitLockItDelayBonus();
					iMainBonusSubstate = 12;
					break;
				
				case 12:
					UpdateLockItDelayBonus();
					break;
				
				case 7:
					InitLockItTallyBonus();
					iMainBonusSubstate = 8;
					break;
				
				case 8:
					UpdateLockItTallyBonus();
					break;
				

				case 13:
					ResetReelCheckArray();
					
					if(bCheatGaffLockItLinkSpins)
					{
						iMainBonusSubstate = 16;
					}
					else
					{
						if(!bInstaSpinsEnabled)
						{
							assetMap_Game.sample_fx_start_spin.Play();
						}

						// In insta mode every cell's landing handler is called right after the
						// spin starts.
						GetReelSet(2).SpinAllReels(fFirstReelSpinDuration, mathModel);

						if(bInstaSpinsEnabled)
						{
							for(j = 0; j < 5; j++)
							{
								for(i = 0; i < 3; i++)
								{
									HandleReelLandedEventForStackedReels(2, j, i);
								}
							}
						}

						// Each respin uses up one count and steps the meter down one button.
						iCurrentNumOfLockItLinkRespins--;
						
						StepDownRespinMeterOnce(PhantomUtil.PhantomGetTimeMS());
						
						iMainBonusSubstate = 14;
					}
					break;
				
				
				case 16:
					if(!bCheatGaffLockItLinkSpins)
					{
						iMainBonusSubstate = 13;
					}
					break;

				case 14:
					CheckingToStopSpinStreakReels();
					
					if(!GetReelSet(2).AnyReelIsSpinning())
					{
						iMainBonusSubstate = 15;
					}
					break;
				
				case 15:
					iMainBonusSubstate = 11;
					break;
			}
		}
		#endregion



		#region Anticipation Sound/Animation Stuff

		/// <summary>
		/// For each heart in the initial clump, creates its trigger animation at its old cell,
		/// fully visible from the given delay. PlayTriggerHeartAnimations starts them later.
		/// </summary>
		private void SetupAndFadeInHeartTriggerAnimations(float fDelayFadeInTime)
		{
			float updateReelTime = HydraTime.Time;
			
			ClumpingReport initialClumpReport = grid.InitialClumpReport;

			HydraReelSet set;

			if(IsDoingFreeSpins)
			{
				set = GetReelSet(1);
			}
			else
			{
				set = GetReelSet(0);
			}

			if(initialClumpReport != null)
			{
				CopyCellList(initialClumpReport.NewPositions, pList_NewPositionsAfterInitialClump);
			
				CopyCellList(initialClumpReport.OldPositions, pList_OldPositionsBeforeInitialClump);
				
				HydraSymbol symbol;
				
				int symbolIndex;

				for(int i = 0; i < initialClumpReport.OldPositions.Count; i++)
				{
					symbol = set.GetHydraSymbolImage(initialClumpReport.OldPositions[i].XIndex, initialClumpReport.OldPositions[i].YIndex);
				
					symbolIndex = symbol.GetIndex();

					PhantomPoint dimensions = GetRectForStackedSubReel(initialClumpReport.OldPositions[i].XIndex, initialClumpReport.OldPositions[i].YIndex - 1).Center();

					if(!bInstaSpinsEnabled)
					{
						
						PhantomSprite sprite = assetMap_Game.GetHeartTriggerAnimation(symbolIndex, (symbol as LockItLinkDecoratedSymbol).GetDecoratorFontSprite());
						
						sprite.SetMidPosition(dimensions);
						
						sprite.QueueFade(updateReelTime + fDelayFadeInTime, 1, 1, 0);

						sprites_HeartTriggerAnim.Add(sprite);
					}
				}
			}
		}

		private void PlayTriggerHeartAnimations(float fDelayFadeTime)
		{
			float fTime = HydraTime.Time;

			if(!bInstaSpinsEnabled)
			{
				foreach(PhantomSprite sprite in sprites_HeartTriggerAnim)
				{
					if(sprite != null)
					{
						sprite.QueueStartAnimation(fTime + fDelayFadeTime);
					}
				}
			}
		}

		private void FadeTriggerHeartAnimations(float fDelayFadeTime, float fEndFadeLevel, float fFadeDuration)
		{
			float fTime = HydraTime.Time;

			if(!bInstaSpinsEnabled)
			{
				foreach(PhantomSprite sprite in sprites_HeartTriggerAnim)
				{
					if(sprite != null)
					{
						sprite.QueueFade(fTime + fDelayFadeTime, sprite.GetFadeLevel(), fEndFadeLevel, fFadeDuration);
					}
				}
			}
		}

		#endregion

		#region Paylinerenderer Overrides

		private PhantomSprite GetGlobalReelframeScalingSprite()
		{
			return sprite_NullSpriteForPaylineRenderer;
		}

		private float GetGlobalReelframeScale()
		{
			return GetGlobalReelframeScalingSprite().GetScale();
		}

		private void ClearGlobalScaleCountdown()
		{
			GetGlobalReelframeScalingSprite().ClearActionsQueue();
		}

		protected virtual float GetWinningSymbolMaxScale()
		{
			return 1.1f;
		}

		/// <summary>
		/// Payline cycling is skipped on a spin that triggers the respin bonus.
		/// </summary>
		protected override void StartPaylineCycling(int iSetID)
		{
			if(!ShouldDoLockIt())
			{
				base.StartPaylineCycling(iSetID);
			}
		}

		private float GetPaylineScaleDuration()
		{
			return bInstaSpinsEnabled ? 5 : 250;
		}

		/// <summary>
		/// No post-pay delay when the respin bonus is triggered, so it starts at once.
		/// </summary>
		protected override float GetPostPayDelayTime()
		{
			return ShouldDoLockIt() ? 0 : base.GetPostPayDelayTime();
		}

		#endregion

		#region Override HydraSlotGame Stuff

		protected override HydraPaychart GetNewHydraPaychart()
		{
			return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
		}

		public override PhantomRect GetPaychartDrawRect()
		{
			return (assetMap_Game.coordLoader_Slot.GetRect(0));
		}

		public override void HandleShowPaycharts(SlotEvent e)
		{
			base.HandleShowPaycharts(e);
			assetMap_HydraBase.pSample_help.Play();
		}

		public override void HandleNextPaychart(SlotEvent e)
		{
			base.HandleNextPaychart(e);
			assetMap_HydraBase.pSample_helpNext[1].Play();
		}

		public override void HandlePreviousPaychart(SlotEvent e)
		{
			base.HandlePreviousPaychart(e);
			assetMap_HydraBase.pSample_helpPrevious[1].Play();
		}

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			base.HandleReturnToGamePaychart(e);
			assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
		}
		
		#endregion Override HydraSlotGame Stuff
		
		#region Collectables

		public override bool CollectablesEnabled()
		{
			return true;
		}

		/// <summary>
		/// Sets up collectables for all three reel sets and adds a reel filter for every one of the
		/// 15 set-2 cells.
		/// </summary>
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);

			int symbol_scatter = 20;

			collectableInfo.SetReelSetInfo(0, symbol_scatter, -1);

			collectableInfo.SetReelSetInfo(1, symbol_scatter, 2);
			
			collectableInfo.SetReelSetInfo(2, 15, 4);

			for(int i = 0; i < 5; i++)
			{
				for(int j = 0; j < 3; j++)
				{
					pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, i, j);
				}
			}
		}

		/// <summary>
		/// After each spin it broadcasts the same special event that UpdateLockItDelayBonus sends.
		/// </summary>
		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();
			
			SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(8675309, 8675309));
		}

		#endregion
		
		#region Accessor Methods

		/// <summary>
		/// Total bet is always bet per line × 50, whatever includeFeatureBet is. For example, 2 per
		/// line gives 100. The maximum uses the maximum bet per line in the same way.
		/// </summary>
		public override long GetTotalBetAmount(bool includeFeatureBet)
		{
			return m_iBetPerLine * 50L;
		}

		public override long GetMaxTotalBetAmount(bool includeFeatureBet)
		{
			return GetMaxBetPerLine() * 50L;
		}

		#endregion
	}
}
