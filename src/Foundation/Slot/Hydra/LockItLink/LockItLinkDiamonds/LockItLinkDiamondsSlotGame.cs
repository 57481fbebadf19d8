/*
 * Runs a five-reel, 243-ways slot across three reel sets: main, free-spin, and a lock-it set of
 * fifteen one-row sub-reels that land and lock on their own. After each spin the base game has
 * this class queue bonuses, and InitBonus and UpdateBonus then dispatch on the current bonus id
 * every frame. The lock-it feature is a state machine on iMainBonusSubstate and
 * iMiniBonusSubstate. It clumps landed hearts onto the stacked reels, respins, raises heart
 * credits, tallies into m_i64BonusWinAmount and calibrates back. Step timing rides on sprite
 * action queues, chiefly pSprite_DummyForBonuses, whose ActionsComplete gates most transitions;
 * insta mode skips the visuals and sounds.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkDiamonds
{
	/// <summary>
	/// Under IL2CPP these options turn off the generated null, array-bounds and divide-by-zero
	/// checks for this class. Indexes into the fixed-size arrays below (five reels, three rows,
	/// five buttons) therefore have to be kept in range by the code itself.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class LockItLinkDiamondsSlotGame : HydraReelSlotGame, IBonusController
	{
		/// <summary>
		/// Last frame of each games-remaining button composition. InitPhantomSprites sets playback
		/// over frames 0 to 9 at 30, and ActivateButton and DeactivateButton only flip the
		/// direction within that range.
		/// </summary>
		private const int FINAL_FRAME_OF_SPIN_METER_NUMBERS = 9;
		private const float TRANSITION_INTO_LOCK_IT_SPINS_DELAY = 880f;

		// Reel sets, symbols and bonus ids, from LockItLinkDiamondsSlotEnums.
		private const int MAIN_GAME_REEL_SET = LockItLinkDiamondsSlotEnums.REEL_SET_MAIN;
		private const int FREE_SPIN_GAME_REEL_SET = LockItLinkDiamondsSlotEnums.REEL_SET_FREE;
		/// <summary>
		/// This is the only set InitReelSet builds as a HydraStackedReelsReelSet.
		/// HandleReelLandedEvent uses that type to keep the lock-it set out of the scatter, heart
		/// and reel-chaining logic.
		/// </summary>
		private const int LOCKIT_REEL_SET = LockItLinkDiamondsSlotEnums.REEL_SET_LOCKIT;
		// The three gold wilds (top, middle, bottom), which take the static wild A, B and C animations.
		private const int SPINSTREAK_WILD_SYMBOL_INDEX_PITCHOUT = LockItLinkDiamondsSlotEnums.SYMBOL_WILD_GOLD_TOP;
		private const int SPINSTREAK_WILD_SYMBOL_INDEX_4HEART = LockItLinkDiamondsSlotEnums.SYMBOL_WILD_GOLD_MID;
		private const int SPINSTREAK_WILD_SYMBOL_INDEX_5CLOUD = LockItLinkDiamondsSlotEnums.SYMBOL_WILD_GOLD_BOT;
		// The bonus diamond is the scatter that triggers free spins.
		private const int FREE_SPIN_SYMBOL = LockItLinkDiamondsSlotEnums.SYMBOL_BONUS_DIAMOND;
		/// <summary>
		/// Some code classifies by comparison (HandlePossibilityOfHeartSymbolLanding,
		/// UnclipHeartSymbols) and treats any symbol index at or above this value as a heart. The
		/// heart ids therefore have to be numbered from here upward.
		/// </summary>
		private const int LockItLink_HEART_INDEX = LockItLinkDiamondsSlotEnums.SYMBOL_FEATURE_HEART;
		/// <summary>
		/// A grand or major heart on reel 2 within the triggering row sets bDoingGrandJackpot or
		/// bDoingMajorJackpot, which queues a banner bonus. Jackpot hearts recorded from the
		/// initial clump are also valued in the tally through GetValueForHeartSymbol.
		/// </summary>
		private const int Jackpot_GRAND_HEART_INDEX = LockItLinkDiamondsSlotEnums.SYMBOL_FEATURE_HEART_GRAND;
		private const int Jackpot_MAJOR_HEART_INDEX = LockItLinkDiamondsSlotEnums.SYMBOL_FEATURE_HEART_MAJOR;
		private const int Jackpot_MINOR_HEART_INDEX = LockItLinkDiamondsSlotEnums.SYMBOL_FEATURE_HEART_MINOR;
		private const int Jackpot_MINI_HEART_INDEX = LockItLinkDiamondsSlotEnums.SYMBOL_FEATURE_HEART_MINI;
		/// <summary>
		/// Compared with GetCurrentBonusID in InitBonus, UpdateBonus and GetAppropriateReelSet. The
		/// matching BonusInformation objects get iUniqueID 4 (lock-it) and 23 (press-to-start) in
		/// SetupBonusInformationObjects.
		/// </summary>
		private const int BONUS_INDEX_LOCKIT_LINK = LockItLinkDiamondsSlotEnums.BONUS_ID_LOCK_IT_LINK_ANYTIME;
		private const int BONUS_INDEX_PRESS_TO_START = LockItLinkDiamondsSlotEnums.BONUS_ID_PRESS_TO_START;
		// Smallest clump that counts as linked: 3 cells, as in LockItLinkDiamondsFeatureVisuals and
		// LockItLinkRopeAnimationHandler.
		private const int LockItLink_LOCKIT_MAX_SYMBOL_COUNT = 3;

		// Substates of the lock-it link anytime bonus (iMainBonusSubstate), in the order it runs them.
		private const int MAIN_STATE_TASK_INIT_ZEROSTATE = 0;
		private const int MAIN_STATE_TASK_INIT_ADDTOLOCKIT = 1;
		private const int MAIN_STATE_TASK_UPDATE_ADDTOLOCKIT = 2;
		/// <summary>
		/// Reached only through EndBonus, which is public through IBonusController; this instance
		/// is handed to AddToLockitBonus as its controller. Nothing else in this file leaves
		/// UPDATE_ADDTOLOCKIT. The UNWIND pair runs the heart credit update
		/// (InitLockItUpdateCreditBonus and UpdateLockItUpdateCreditBonus).
		/// </summary>
		private const int MAIN_STATE_TASK_INIT_UNWIND = 3;
		private const int MAIN_STATE_TASK_UPDATE_UNWIND = 4;
		/// <summary>
		/// After a respin settles (SPINSTREAK_YES_UPDATE), these two states wait out a short delay
		/// and return to INIT_ADDTOLOCKIT. Each respin therefore goes through add-to-lockit and the
		/// credit update again.
		/// </summary>
		private const int MAIN_STATE_TASK_INIT_DELAY = 5;
		private const int MAIN_STATE_TASK_UPDATE_DELAY = 6;
		/// <summary>
		/// The tally states are entered from UPDATE_UNWIND once no respins remain or every sub-reel
		/// is locked.
		/// </summary>
		private const int MAIN_STATE_TASK_INIT_TALLY = 7;
		private const int MAIN_STATE_TASK_UPDATE_TALLY = 8;
		/// <summary>
		/// Spins the lock-it reels once and uses up one respin.
		/// </summary>
		private const int MAIN_STATE_TASK_INIT_NEXTLOCKIT = 9;
		/// <summary>
		/// Parks the respin loop while bCheatGaffLockItLinkSpins is on; turning the flag off sends
		/// it back to INIT_NEXTLOCKIT.
		/// </summary>
		private const int MAIN_STATE_TASK_SPINSTREAK_YES_WAIT = 10;
		private const int MAIN_STATE_TASK_SPINSTREAK_YES_SELECTED = 11;
		private const int MAIN_STATE_TASK_SPINSTREAK_YES_UPDATE = 12;

		/// <summary>
		/// Created in InitAssetBundles from the first game-specific bundle. Every later Init method
		/// and most runtime calls read it, so InitAssetBundles has to run before them.
		/// </summary>
		private LockItLinkDiamondsAssetMap assetMap_Game;
		#region Bonus Information Objects
		/// <summary>
		/// Built in SetupBonusInformationObjects. The iUniqueID on each is the bonus id that
		/// InitBonus and UpdateBonus switch on: 0 nudge, 1 buzzer, 2 free spins, 23 press-to-start,
		/// 999 major, 1099 grand, 4 lock-it.
		/// </summary>
		private BonusInformation bonusInfo_GoldIngotNudge;
		private BonusInformation bonusInfo_FreeSpinsBuzzer;
		private BonusInformation bonusInfo_FreeSpins;
		private BonusInformation bonusInfo_PressToStart;
		private BonusInformation bonusInfo_GrandJackpot;
		private BonusInformation bonusInfo_MajorJackpot;
		/// <summary>
		/// Its line is reused across spins. SetWinningLinesForRespinBonus appends symbols of
		/// interest to it, and ResetLockitBonusInformationObject clears it in
		/// ResetSpinBasedVariables.
		/// </summary>
		private BonusInformation bonusInfo_LockItLink_AnyTime;
		#endregion

		/// <summary>
		/// Replaced with a fresh instance in AddPrePayBonusRoundsToQueue whenever a wild sits on a
		/// winning way. Its overlays are cleared on the next spin reset or when free spins end.
		/// </summary>
		private LockItLinkDiamondsSlideBonus _Bonus_SlideSymbolWilds;

		#region Symbol Lists
		/// <summary>
		/// Indexed by symbol id (18 entries) and shared by the main and free-spin reel sets.
		/// </summary>
		private HydraSymbol[] symbols_Main;
		/// <summary>
		/// Indexed by symbol id as well and used only by the lock-it reel set. Its hearts carry no
		/// credit font of their own; credits on the stacked reels are drawn by
		/// sprites_CreditValuesOnHearts instead.
		/// </summary>
		private HydraSymbol[] symbols_LockIt;
		#endregion

		#region Sprites and Sprite Arrays
		/// <summary>
		/// Updated and drawn in RenderPreSymbolLayer, beneath the symbols.
		/// </summary>
		private List<PhantomSprite> sprites_HeartLandingGlows = new List<PhantomSprite>();
		/// <summary>
		/// One landing glow per heart that lands on a lock-it sub-reel. Added in
		/// HandleReelLandedEventForStackedReels and cleared when tally substate 8 tears the feature
		/// down.
		/// </summary>
		private List<PhantomSprite> sprites_HeartLandingPops = new List<PhantomSprite>();
		/// <summary>
		/// Rebuilt by InitLockItUpdateCreditBonus on each credit update. Their queues are cut short
		/// when the player taps through that step.
		/// </summary>
		private List<PhantomSprite> sprites_HeartFlashAnims = new List<PhantomSprite>();
		/// <summary>
		/// One trigger animation per heart in the initial clump, built in
		/// SetupAndFadeInHeartTriggerAnimations. Cleared on every spin reset and when free spins
		/// end.
		/// </summary>
		private List<PhantomSprite> sprites_HeartTriggerAnim = new List<PhantomSprite>();
		/// <summary>
		/// Fifteen particles, one per cell, added only when every lock-it cell holds a heart.
		/// Stopped and cleared in tally substate 8.
		/// </summary>
		private List<PhantomSprite> sprites_WinAllHearts = new List<PhantomSprite>();

		/// <summary>
		/// Indexed [reel][row - 1] over the five-by-three stacked sub-reels. Each font sprite sits
		/// at its sub-reel's centre and shows that heart's BaseCreditValue times the total bet.
		/// </summary>
		private PhantomSprite[][] sprites_CreditValuesOnHearts;

		/// <summary>
		/// Indexed by reel: a clone of a jackpot heart's animation for the reel it clumped to, or
		/// null. A second jackpot heart clumping to the same reel replaces the first entry.
		/// ClearHeartSprites nulls all five after the tally.
		/// </summary>
		private PhantomSprite[] pSprites_GoldHeartBannerInitial;
		/// <summary>
		/// Five respin-meter buttons. Button n stands for n + 1 respins left, so
		/// ActivateButton(count - 1) lights the current count.
		/// </summary>
		private PhantomSprite[] pSprite_GamesRemain_Buttons;
		private PhantomSprite sprite_BannerFont;
		private PhantomSprite sprite_GrandBannerIntro;
		private PhantomSprite sprite_MajorBannerIntro;
		private PhantomSprite sprite_GrandBannerLoop;
		private PhantomSprite sprite_MajorBannerLoop;
		/// <summary>
		/// Created at button 4's midpoint. ResetRespinMeterToMax moves it to the button that
		/// matches the initial respin count.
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
		/// <summary>
		/// Not drawn anywhere in this class. QueueDummyAction on it sets a point in time, and
		/// ActionsComplete tells the bonus states when that point has passed.
		/// </summary>
		private PhantomSprite pSprite_DummyForBonuses = new PhantomSprite();
		/// <summary>
		/// Not drawn. It schedules sounds through QueuePlaySound and QueueStopSound at set times,
		/// and UpdateGame updates it every frame so they fire.
		/// </summary>
		private PhantomSprite pSprite_DummyForAudio = new PhantomSprite();
		/// <summary>
		/// Its scale is what the payline renderer reads as the global reel-frame scale, through
		/// GetGlobalReelframeScale.
		/// </summary>
		private PhantomSprite pSprite_NullSpriteForPaylineRenderer = new PhantomSprite();
		private PhantomSprite pSprite_LockItTransIn_IntroParticle;

		private PhantomSprite sprite_ReelFrame;
		private PhantomSprite sprite_HeartTransitionClipped;
		private PhantomSprite sprite_HeartTransition;
		private PhantomSprite sprite_LockItLinkMeterIntro;
		private PhantomSprite sprite_LockItStaticMeter;
		private PhantomSprite sprite_LockItLinkSmallTallyIntro;
		/// <summary>
		/// Indexed by reel: the jackpot heart id that clumped to that reel during the initial
		/// clump, or -1 after ClearHeartSprites. The tally adds GetValueForHeartSymbol for each
		/// entry that is a jackpot id.
		/// </summary>
		private int[] accumulatedJackpotTypes;
		/// <summary>
		/// Holds the reel index for each entry of accumulatedJackpotTypes. It is passed as the reel
		/// argument to GetValueForHeartSymbol in the tally.
		/// </summary>
		private int[] accumulatedJackpotSymbolReels;

		private PhantomSprite sprite_PressToStartIntro;
		private PhantomSprite sprite_PressToStartLoop;
		#endregion

		/// <summary>
		/// Delay passed to StopReel for the next main or free reel when no anticipation is running;
		/// anticipation uses 1200 instead.
		/// </summary>
		protected float fBaseReelStopTime;
		/// <summary>
		/// Start and length of the big tally count-up. Set in tally substate 5 and read by
		/// CountupTallyFont.
		/// </summary>
		private float tallyCountupDuration;
		private float tallyCountupStartTime;
		/// <summary>
		/// m_i64FreeSpinWinAmount captured at each free-spin reset, so
		/// GetSingleSpinWinAmountDuringFreeSpins is the growth since then. Example: 500 at reset
		/// and 740 now gives 240.
		/// </summary>
		private long long_previousWinAmount;
		/// <summary>
		/// Amount shown by the last grand or major banner. FinishOutJackpotDisplay also feeds it
		/// into the celebration accumulator, so InitLockItLinkAnytimeBonus and tally substate 6
		/// subtract it, and substate 6 then zeroes it.
		/// </summary>
		private long long_previousJackpot;

		/// <summary>
		/// One list per visible row (index = row - 1) holding the reels where a heart landed this
		/// spin. SetWinningLinesForRespinBonus picks the first row with three entries.
		/// </summary>
		private PhantomArrayList<int>[] pList_LandedHeartPositions;

		/// <summary>
		/// Timer handles, -1 until InitPostAssetVariables binds each to its callback. StartTimer
		/// and StopTimer then address them by handle.
		/// </summary>
		private int iBuzzer_Timer = -1;
		private int iHeartsTransition_Timer = -1;
		private int iPressToStartIntro_Timer = -1;
		private int iTransitionIntoLockItSpinsDelay = -1;
		private int iJackpot_Timer = -1;
		private int iOkayToShowWinMeterForJackpotCelebration_Timer = -1;
		/// <summary>
		/// Index of the respin-meter button lit last, or -1 when none. StepDownRespinMeterOnce
		/// deactivates it before lighting the next.
		/// </summary>
		private int iPreviousGamesRemainButtonIndex;

		/// <summary>
		/// Sum of single jackpot amounts added through AddToJackpotTotalWonThisSpin; zeroed on each
		/// spin reset.
		/// </summary>
		private long long_JackpotsWinAmount = 0;
		/// <summary>
		/// Free-spin win total held aside while the lock-it feature pays. Tally substate 8 adds it
		/// back to the accumulator during free spins.
		/// </summary>
		private long long_storedFreeSpinWinAmount = 0;
		/// <summary>
		/// Set false whenever the feature is queued. It reaches CalibrateLockItReelset as
		/// bCurrentlyInGuaranteeSpin, where false means the lock-it reels are randomized first, and
		/// it also sets the visuals' ComingFromSelection.
		/// </summary>
		private bool bComingFromSelection;

		private AddToLockitBonus lockitBonus;
		private HydraReelsetLockitGridSource reelsetLockItSource;
		/// <summary>
		/// Lock-it grid shared with lockitBonus. Its InitialClumpReport, MainClump, AddedCells and
		/// ConsolidatedCurrentAndAddedCells drive clumping, credits and the tally here.
		/// </summary>
		private LockitGrid grid;

		/// <summary>
		/// Copies of grid.AddedCells and grid.ConsolidatedCurrentAndAddedCells taken at set points.
		/// The connection checks read the state as of the last copy, not the grid's live lists.
		/// </summary>
		private List<CellContainer> addedCellContainers;
		private List<CellContainer> allCellContainers;
		/// <summary>
		/// Parallel lists from the initial clump report: entry i of the old list is the main or
		/// free cell whose heart moved to entry i of the new list.
		/// </summary>
		private List<Cell> pList_OldPositionsBeforeInitialClump;
		private List<Cell> pList_NewPositionsAfterInitialClump;

		/// <summary>
		/// Set to the main set after assets load and overwritten by each call to
		/// GetAppropriateMainOrFreeOnlyReelSet.
		/// </summary>
		private HydraReelSet reelSet_MainOrFreeOnly;
		private LockItLinkRopeAnimationHandler ropeAnimHandler;
		/// <summary>
		/// Created as LockItLinkDiamondsFeatureVisuals in InitLockitBonusObjects; several methods
		/// cast it back to that type.
		/// </summary>
		private ILockitBonusVisuals lockitBonusVisuals;
		/// <summary>
		/// Set true by InitLinkingBonus when the grid reports an initial clump.
		/// InitLockItUpdateCreditBonus then takes the first-pass branch, where jackpot hearts turn
		/// into 1x credits, instead of the respin branch.
		/// </summary>
		private bool bDoingInitialClumping = false;
		/// <summary>
		/// Respins granted at feature start. iCurrentNumOfLockItLinkRespins below counts those
		/// still remaining, and a respin in which a heart joins the main clump resets it to this
		/// value.
		/// </summary>
		private int iNumInitialLockItLinkSpins = 0;
		private int iCurrentNumOfLockItLinkRespins = 0;
		/// <summary>
		/// Set in UpdateLockItDelayBonus once all fifteen sub-reels are locked; the next
		/// credit-update decision then goes to the tally.
		/// </summary>
		private bool bAllReelsLocked = false;
		/// <summary>
		/// Set when SetSlotToPayout starts a manual bangup during free spins, so the next spin
		/// reset kills it.
		/// </summary>
		private bool bManuallyPlayingBangup;

		/// <summary>
		/// Limits the free-spin intro graphics to one showing per free-spin session; cleared when
		/// free spins are queued.
		/// </summary>
		private bool bPlayedIntroThisFreeSpin;
		/// <summary>
		/// True while the lock-it reels are shown; RenderPreSymbolLayer skips the main and free
		/// symbol underlays then.
		/// </summary>
		private bool bShowingLockitReelSet;
		/// <summary>
		/// One flag per lock-it reel: whether CheckToStopNextReel has already acted on that reel
		/// this respin. ResetReelCheckArray clears them before each respin.
		/// </summary>
		private bool[] bReelCheckedAfterStopping;
		/// <summary>
		/// Count of heart landing animations played this spin.
		/// </summary>
		private int iNumberOfHeartAnticipations;

		/// <summary>
		/// Toggled by the "Gaff LIL" cheat button. While true, the respin loop waits in
		/// SPINSTREAK_YES_WAIT instead of spinning.
		/// </summary>
		private bool bCheatGaffLockItLinkSpins = false;
		/// <summary>
		/// Set when a grand or major heart is in the triggering row on reel 2.
		/// AddPrePayBonusRoundsToQueue queues the matching banner, and tally substate 9 clears both
		/// flags.
		/// </summary>
		private bool bDoingGrandJackpot = false;
		private bool bDoingMajorJackpot = false;
		/// <summary>
		/// Allows the win meter font to draw during a jackpot banner. A timer sets it after the
		/// banner's sample length, and KillJackpotLoops clears it.
		/// </summary>
		private bool bOkayToShowWinMeter = false;
		/// <summary>
		/// While true, UpdateGame steps the celebration accumulator each frame, so the jackpot
		/// amount counts up outside the paying-out state.
		/// </summary>
		private bool bUpdatingAccumulatorForJackpotBonus = false;
		/// <summary>
		/// While true, UpdateGame broadcasts the "Feature Paid" dash text every frame. Set after a
		/// lock-it tally outside free spins and cleared on spin reset.
		/// </summary>
		private bool bDisplayLockItPayText;

		/// <summary>
		/// Tracks which way each button's composition plays, so ActivateButton and DeactivateButton
		/// call FlipPlayback only when the direction changes.
		/// </summary>
		private bool[] bSpinMeterAECompIsPlayingInTheActivateDirection = new bool[5];

		/// <summary>
		/// Finer step inside a lock-it state: 0-1 add-to-lockit, 2-3 credit update, 4-9 tally.
		/// </summary>
		private int iMiniBonusSubstate = -1;
		/// <summary>
		/// Current MAIN_STATE_TASK value of the lock-it feature; -1 before it first starts.
		/// </summary>
		private int iMainBonusSubstate = -1;

		/// <summary>
		/// Bonus id from the previous frame. UpdateGame uses the change from free spins (2) to none
		/// (-1) to kill the bangup.
		/// </summary>
		private int iPreviousBonusID = -1;

		/// <summary>
		/// Indexed by visible row 1 to 3 (the landing code never uses slot 0): hearts landed in
		/// that row this spin.
		/// </summary>
		private int[] iNumberOfHeartsLandedPerRow = new int[4];

		/// <summary>
		/// [reel, row] flags so each heart's landing animation plays at most once per spin.
		/// </summary>
		private bool[,] bHasHeartAnticipationAnimationBeenPlayed = new bool[5, 4];
		/// <summary>
		/// Positions (reel, row) of hearts landed this spin, in landing order.
		/// </summary>
		private List<SlotSymbolPosition> slotsymbolpositions_HeartSymbols = new List<SlotSymbolPosition>();

		/// <summary>
		/// Winning lines saved by SetSlotToPayout on the main-game spin that triggers free spins.
		/// </summary>
		public PhantomArrayList<PhantomArrayList<WinningLineInfo>> winninglines_FromGoingIntoFreeSpins;
		/// <summary>
		/// While true, UpdatePayingOutState does not add win growth to m_iCredits. Set on the
		/// main-game spin that triggers free spins and cleared on spin reset.
		/// </summary>
		private bool bPreventBankrollIncrement;

		/// <summary>
		/// Makes the press-to-start tap count once; cleared on spin reset.
		/// </summary>
		private bool bHasBeenPressedToStart;

		/// <summary>
		/// Index of the "Gaff LIL" button, whose colour shows the gaff state.
		/// </summary>
		private int iCheatButtonIndex = -1;
		/// <summary>
		/// Heart id forced by the "Force Gold" cheat, or -1. It cycles regular, grand, major,
		/// minor, mini and back to -1.
		/// </summary>
		private int iCurrentForcedJackpotHeartSymbol = -1;
		private int jackpotCheatButtonIndex;


		//------------------------------------------------
		//Construction:
		//------------------------------------------------
		#region Constructor
		public LockItLinkDiamondsSlotGame()
		{
		}
		#endregion

		//------------------------------------------------
		//Collectables:
		//------------------------------------------------
		#region Collectables

		public override bool CollectablesEnabled()
		{
			return true;
		}

		/// <summary>
		/// Registers the reel sets with collectables. Main and free-spin sets use filter table 15;
		/// the free-spin set names the lock-it set where the main set passes -1. Every lock-it
		/// cell, reels 0 to 4 and rows 0 to 2, is then added to that set's reel filter.
		/// </summary>
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);

			int FILTER_TABLE_ID = 15;
			collectableInfo.SetReelSetInfo(MAIN_GAME_REEL_SET, FILTER_TABLE_ID, -1);
			collectableInfo.SetReelSetInfo(FREE_SPIN_GAME_REEL_SET, FILTER_TABLE_ID, LOCKIT_REEL_SET);

			for (int reelIndex = 0; reelIndex < HydraConstants.HYDRA_NUM_SLOT_REELS; reelIndex++)
			{
				for (int rowIndex = 0; rowIndex < 3; rowIndex++)
				{
					pSlotCollectablesManager.filterTableController.ReelFilterAdd(LOCKIT_REEL_SET, reelIndex, rowIndex);
				}
			}
		}

		#endregion

		//------------------------------------------------
		//Game-Specific
		//------------------------------------------------
		#region Game Specific

		public override PhantomSample GetIntroMusic()
		{
			return assetMap_Game.sample_LLD_GameIntro;
		}

		#endregion

		//------------------------------------------------
		//Setup:
		//------------------------------------------------
		#region Initialize

		#region Pre Asset Variables
		/// <summary>
		/// You must set all the variables within this function which are not dependent on asset loading.
		/// Do not set any variables in this function which are set later on, like bet per line.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			//Always call base class function first.
			base.InitPreAssetVariables();

			// 243 equals 3^5, the number of ways to take one visible symbol from each of five
			// three-row reels. GetTotalBetAmount multiplies bet per line by 50, not by this count.
			m_iBetPerLine = CONFIG_defaultBetPerLine;
			m_iNumberOfPaylines = 243;
			m_iPaylinesBetCount = 243;
			m_iFeatureBet = 1;

			// One list per visible row, indexed row - 1.
			pList_LandedHeartPositions = new PhantomArrayList<int>[3];

			for (int iIndex = 0; iIndex < pList_LandedHeartPositions.Length; iIndex++)
			{
				pList_LandedHeartPositions[iIndex] = new PhantomArrayList<int>();
			}

		}
		#endregion

		/// <summary>
		/// Callback for iOkayToShowWinMeterForJackpotCelebration_Timer.
		/// </summary>
		private void SetOkayToShowWinMeter()
		{
			bOkayToShowWinMeter = true;
		}

		#region Post Asset Variables
		/// <summary>
		/// You must instantiate and set all variables within this function which are dependent on asset loading
		/// and must happen after asset setup.
		/// </summary>
		public override void InitPostAssetVariables()
		{
			//Always call base class function first.
			base.InitPostAssetVariables();

			// GetReelSet has to return a built set here, so the reel sets must already exist.
			reelSet_MainOrFreeOnly = GetReelSet(MAIN_GAME_REEL_SET);

			// Binds each timer handle to its callback: buzzer end, hearts fade, press-to-start
			// loop, jackpot end and win-meter permission. Later StartTimer calls fire them.
			iBuzzer_Timer = HydraTime.InitializeTimer(iBuzzer_Timer, EndBuzzerBonus);
			iHeartsTransition_Timer = HydraTime.InitializeTimer(iHeartsTransition_Timer, FadeOutHeartsTransition);
			iPressToStartIntro_Timer = HydraTime.InitializeTimer(iPressToStartIntro_Timer, PlayPressToStartLoop);
			iTransitionIntoLockItSpinsDelay = HydraTime.InitializeTimer(iTransitionIntoLockItSpinsDelay, ChangeTransitionIntoLockItPlaybackInfo);
			iJackpot_Timer = HydraTime.InitializeTimer(iJackpot_Timer, this.KillJackpotLoops);
			iOkayToShowWinMeterForJackpotCelebration_Timer = HydraTime.InitializeTimer(iOkayToShowWinMeterForJackpotCelebration_Timer, SetOkayToShowWinMeter);
			
			// SetupBonusInformationObjects builds the slide bonus from the main set.
			// InitLockitBonusObjects wires the grid, source and visuals to the main and lock-it
			// sets and to sprites such as pSprite_LockIt_BGTrans, so both need those in place.
			SetupBonusInformationObjects();
			InitLockitBonusObjects();

			// Clears the 5 by 4 anticipation flags; ResetHeartAnticipationVariables does the same
			// each spin.
			for (int i = 0; i < 5; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					bHasHeartAnticipationAnimationBeenPlayed[i, j] = false;
				}
			}
			bReelCheckedAfterStopping = new bool[5];
			for (int nIndex = 0; nIndex < bReelCheckedAfterStopping.Length; nIndex++)
			{
				bReelCheckedAfterStopping[nIndex] = false;
			}
			pList_OldPositionsBeforeInitialClump = new List<Cell>();
			pList_NewPositionsAfterInitialClump = new List<Cell>();
			
			for(int index = 0; index < bSpinMeterAECompIsPlayingInTheActivateDirection.Length; index++)
			{
				bSpinMeterAECompIsPlayingInTheActivateDirection[index] = false;
			}
		}
		#endregion

		private void ChangeTransitionIntoLockItPlaybackInfo() {
		}

		/// <summary>
		/// Skipped in insta mode. The intro ends when iPressToStartIntro_Timer, started for the
		/// intro sample's length in InitBonus, calls PlayPressToStartLoop.
		/// </summary>
		private void PlayPressToStartIntro()
		{
			if (!bInstaSpinsEnabled) {
				sprite_PressToStartIntro.SetFadeLevel(1.0f);
				sprite_PressToStartIntro.StartAnimation();
				assetMap_Game.sample_feature_intro.Play();
			}
		}

		/// <summary>
		/// Hides the intro and starts the looping graphic and sample, which run until
		/// TransitionOutOfPressToStart fades them.
		/// </summary>
		private void PlayPressToStartLoop()
		{
			if (!bInstaSpinsEnabled) {
				sprite_PressToStartIntro.SetFadeLevel(0.0f);
				sprite_PressToStartLoop.SetFadeLevel(1.0f);
				sprite_PressToStartLoop.StartAnimation();
				assetMap_Game.sample_feature_loop.Loop();
			}
		}

		/// <summary>
		/// Callback for iBuzzer_Timer and the insta path. CheckPayoutStatus is the same call
		/// UpdateBonus makes when a bonus is done.
		/// </summary>
		private void EndBuzzerBonus()
		{
			CheckPayoutStatus();
		}

		/// <summary>
		/// Callback for iHeartsTransition_Timer, which is started for the clipped transition's
		/// length. InitPhantomSprites also calls it once so both sprites start hidden.
		/// </summary>
		private void FadeOutHeartsTransition()
		{
			if (!bInstaSpinsEnabled) {
				sprite_HeartTransitionClipped.SetFadeLevel(0.0f);
				sprite_HeartTransition.SetFadeLevel(0.0f);
			}
		}

		/// <summary>
		/// Creates the BonusInformation objects queued later. The lock-it entry shows its triggered
		/// state for 1000 (5 in insta mode), and free spins start with a count of 6 and a
		/// SPECIFIC_SYMBOLS line.
		/// </summary>
		private void SetupBonusInformationObjects()
		{
			bonusInfo_GoldIngotNudge = new BonusInformation();
			bonusInfo_GoldIngotNudge.iUniqueID = 0;
			bonusInfo_GoldIngotNudge.eTaskType = BonusRoundTasks.BONUS;
			bonusInfo_GoldIngotNudge.bNeedsToShowPaylineInfo = false;
			bonusInfo_GoldIngotNudge.fTimeToShowTriggered = 0.0f;
			bonusInfo_GoldIngotNudge.fTimeToTransitionOutOf = 0.0f;

			bonusInfo_FreeSpinsBuzzer = new BonusInformation();
			bonusInfo_FreeSpinsBuzzer.iUniqueID = 1;
			bonusInfo_FreeSpinsBuzzer.eTaskType = BonusRoundTasks.BONUS;
			bonusInfo_FreeSpinsBuzzer.bNeedsToShowPaylineInfo = false;
			bonusInfo_FreeSpinsBuzzer.fTimeToShowTriggered = 0.0f;
			bonusInfo_FreeSpinsBuzzer.fTimeToTransitionOutOf = 0.0f;

			bonusInfo_PressToStart = new BonusInformation();
			bonusInfo_PressToStart.iUniqueID = 23;
			bonusInfo_PressToStart.eTaskType = BonusRoundTasks.BONUS;
			bonusInfo_PressToStart.bNeedsToShowPaylineInfo = false;
			bonusInfo_PressToStart.fTimeToShowTriggered = 0.0f;
			bonusInfo_PressToStart.fTimeToTransitionOutOf = 0.0f;

			bonusInfo_FreeSpins = new BonusInformation();
			bonusInfo_FreeSpins.iUniqueID = 2;
			bonusInfo_FreeSpins.eTaskType = BonusRoundTasks.FREE_SPINS;
			bonusInfo_FreeSpins.bNeedsToShowPaylineInfo = true;
			bonusInfo_FreeSpins.fTimeToShowTriggered = (bInstaSpinsEnabled) ? 0 : 0;
			bonusInfo_FreeSpins.fTimeToTransitionOutOf = 0.0f;
			bonusInfo_FreeSpins.iFreeSpinCount = 6;
			bonusInfo_FreeSpins.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			bonusInfo_GrandJackpot = new BonusInformation();
			bonusInfo_GrandJackpot.iUniqueID = 1099;
			bonusInfo_GrandJackpot.eTaskType = BonusRoundTasks.BONUS;
			bonusInfo_GrandJackpot.bNeedsToShowPaylineInfo = false;
			bonusInfo_GrandJackpot.fTimeToShowTriggered = 0;
			bonusInfo_GrandJackpot.fTimeToTransitionOutOf = 0.0f;

			bonusInfo_MajorJackpot = new BonusInformation();
			bonusInfo_MajorJackpot.iUniqueID = 999;
			bonusInfo_MajorJackpot.eTaskType = BonusRoundTasks.BONUS;
			bonusInfo_MajorJackpot.bNeedsToShowPaylineInfo = false;
			bonusInfo_MajorJackpot.fTimeToShowTriggered = 0;
			bonusInfo_MajorJackpot.fTimeToTransitionOutOf = 0.0f;
			bonusInfo_MajorJackpot.bNeedToShowTriggeredText = true;

			bonusInfo_LockItLink_AnyTime = new BonusInformation();
			bonusInfo_LockItLink_AnyTime.iUniqueID = 4;
			bonusInfo_LockItLink_AnyTime.eTaskType = BonusRoundTasks.BONUS;
			bonusInfo_LockItLink_AnyTime.bNeedsToShowPaylineInfo = true;
			bonusInfo_LockItLink_AnyTime.bNeedToShowTriggeredText = true;
			bonusInfo_LockItLink_AnyTime.fTimeToShowTriggered = (bInstaSpinsEnabled) ? 5.0f : 1000.0f;
			bonusInfo_LockItLink_AnyTime.fTimeToTransitionOutOf = 0.0f;

			// Built against the main set; AddPrePayBonusRoundsToQueue rebuilds it against the free
			// set during free spins.
			_Bonus_SlideSymbolWilds = new LockItLinkDiamondsSlideBonus(assetMap_Game, GetReelSet(MAIN_GAME_REEL_SET), bInstaSpinsEnabled);
		}

		/// <summary>
		/// Builds one dummy winning line from every visible cell holding iSymbolType and stores it
		/// on pBonusInfo.line. It is added to the reel set only when the bonus shows payline info.
		/// Example: scatters on reels 0, 2 and 4 give three symbols of interest and
		/// winningSymbolCount 3.
		/// </summary>
		private void SetWinningLinesForBonus(BonusInformation pBonusInfo, HydraReelSet pSet, int iSymbolType)
		{
			PhantomArrayList<HydraSymbol> pSlidesOnPayline = new PhantomArrayList<HydraSymbol>();
			HydraSymbol checkSymbol = null;

			//Create our winning line info object.
			WinningLineInfo pDummyLine = new WinningLineInfo();

			//Set the winning line type, keep all other things.
			pDummyLine.winningLineType = pBonusInfo.line.winningLineType;
			for (int iReels = 0; iReels < pSet.GetNumberOfReels(); iReels++)
			{
				// Visible rows are numbered from 1, so the loop runs from 1 to the visible count
				// inclusive.
				for (int iRows = 1; iRows < pSet.GetNumberOfVisibleRowsForReel(iReels) + 1; iRows++)
				{
					checkSymbol = pSet.GetHydraSymbolImage(iReels, iRows);
					if (checkSymbol.GetIndex() == iSymbolType)
					{
						pDummyLine.AddSymbolOfInterest(iReels, iRows);

						// Each match overwrites the winning symbol, so the line names the last
						// match found in reel-then-row order.
						pDummyLine.SetWinningHydraSymbol(checkSymbol);
						pSlidesOnPayline.Add(checkSymbol);
					}
				}
			}

			pDummyLine.winningSymbolCount = pSlidesOnPayline.Size();
			pDummyLine.SetSymbolsInPayline(pSlidesOnPayline);
			// Orange paybox, with the components given as 0-255 values scaled to 0-1.
			pDummyLine.payboxColor = new PhantomColor(253.0f / 255.0f, 140.0f / 255.0f, 0.0f / 255.0f, 1.0f);
			pDummyLine.iReelSet = pSet.GetReelSetID();

			if (pBonusInfo.bNeedsToShowPaylineInfo)
			{
				pSet.AddWinningLine(pDummyLine);
			}
			pBonusInfo.line = pDummyLine;
		}

		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			pCheatWindow.AddCustomCheat("BigWin", DoBigWin, true);
			pCheatWindow.AddCustomCheat("Tall Sym", DoTallSymbolGaff, true);
			pCheatWindow.AddCustomCheat("Force Gold", CheatForceJackpotSymbol, true);
			pCheatWindow.AddCustomCheat("Gaff LIL", DoLockItLinkFeatureGaff, true);

			// Read right after "Gaff LIL" is added, so this is that button's index, which
			// DoLockItLinkFeatureGaff recolours.
			iCheatButtonIndex = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(iCheatButtonIndex, bCheatGaffLockItLinkSpins);

			GenerateFreeSpinsCheat();
		}

		/// <summary>
		/// Fills the free-spin cheat table for the main set only: one stop per reel that lands the
		/// scatter. The table is indexed by reel set id, so the other two entries stay null.
		/// </summary>
		private void GenerateFreeSpinsCheat()
		{
			int[][][] freeSpinCheats = new int[3][][];

			// Main Cheats
			int setID = MAIN_GAME_REEL_SET;
			freeSpinCheats[setID] = new int[HydraConstants.HYDRA_NUM_SLOT_REELS][];
			HydraReelSet reelSet = GetReelSet(setID);
			for (int reelID = 0; reelID < freeSpinCheats[setID].Length; reelID++)
			{
				freeSpinCheats[setID][reelID] = new int[1];
				freeSpinCheats[setID][reelID][0] = reelSet.GetReel(reelID).GetRandomReelStopForDesiredLandingSymbol(FREE_SPIN_SYMBOL);
			}

			pCheatWindow.ActivateFreeSpinCheat(freeSpinCheats);
		}

		/// <summary>
		/// Outside free spins, sets each reel of set 0 to a fixed stop and registers the same stops
		/// with CheatAllReels and SetReelsToCheat.
		/// </summary>
		private void DoBigWin(ButtonEvent e)
		{
			if (!IsDoingFreeSpins)
			{
				HydraReelSet pSet = GetReelSet(0);

				int[][] STOPS = new int[5][];

				for (int i = 0; i < pSet.GetNumberOfReels(); i++)
				{
					STOPS[i] = new int[1];
				}

				STOPS[0][0] = 45;
				STOPS[1][0] = 53;
				STOPS[2][0] = 9;
				STOPS[3][0] = 106;
				STOPS[4][0] = 10;

				for (int i = 0; i < pSet.GetNumberOfReels(); i++)
				{
					pSet.GetReel(i).SetReelPosition(STOPS[i][0]);
				}

				pSet.CheatAllReels(STOPS);
				pSet.SetReelsToCheat();
			}
		}

		/// <summary>
		/// Same pattern as DoBigWin with a different fixed set of stops.
		/// </summary>
		private void DoTallSymbolGaff(ButtonEvent e)
		{
			if (!IsDoingFreeSpins)
			{
				HydraReelSet pSet = GetReelSet(0);

				int[][] STOPS = new int[5][];

				for (int i = 0; i < pSet.GetNumberOfReels(); i++)
				{
					STOPS[i] = new int[1];
				}

				STOPS[0][0] = 19;
				STOPS[1][0] = 6;
				STOPS[2][0] = 21;
				STOPS[3][0] = 82;
				STOPS[4][0] = 3;

				for (int i = 0; i < pSet.GetNumberOfReels(); i++)
				{
					pSet.GetReel(i).SetReelPosition(STOPS[i][0]);
				}

				pSet.CheatAllReels(STOPS);
				pSet.SetReelsToCheat();
			}
		}

		/// <summary>
		/// Each press moves the forced heart one step through the cycle and writes it to the math
		/// model's CHEAT_iProgHeartToLand; -1 turns forcing off.
		/// </summary>
		private void CheatForceJackpotSymbol(ButtonEvent e)
		{
			LockItLinkDiamondsMathModel mm = (LockItLinkDiamondsMathModel)mathModel;

			switch (iCurrentForcedJackpotHeartSymbol)
			{
				case -1:
					iCurrentForcedJackpotHeartSymbol = LockItLink_HEART_INDEX;
					pCheatWindow.SetCheatTextColor(jackpotCheatButtonIndex, true);
					pCheatWindow.SetCheatText(jackpotCheatButtonIndex, "Force Regular");
					break;

				case LockItLink_HEART_INDEX:
					iCurrentForcedJackpotHeartSymbol = Jackpot_GRAND_HEART_INDEX;
					pCheatWindow.SetCheatText(jackpotCheatButtonIndex, "Force Grand");
					break;

				case Jackpot_GRAND_HEART_INDEX:
					iCurrentForcedJackpotHeartSymbol = Jackpot_MAJOR_HEART_INDEX;
					pCheatWindow.SetCheatText(jackpotCheatButtonIndex, "Force Major");
					break;

				case Jackpot_MAJOR_HEART_INDEX:
					iCurrentForcedJackpotHeartSymbol = Jackpot_MINOR_HEART_INDEX;
					pCheatWindow.SetCheatText(jackpotCheatButtonIndex, "Force Minor");
					break;

				case Jackpot_MINOR_HEART_INDEX:
					iCurrentForcedJackpotHeartSymbol = Jackpot_MINI_HEART_INDEX;
					pCheatWindow.SetCheatText(jackpotCheatButtonIndex, "Force Mini");
					break;

				case Jackpot_MINI_HEART_INDEX:
					iCurrentForcedJackpotHeartSymbol = -1;
					pCheatWindow.SetCheatTextColor(jackpotCheatButtonIndex, false);
					pCheatWindow.SetCheatText(jackpotCheatButtonIndex, "Force Crown");
					break;
			}

			mm.CHEAT_iProgHeartToLand = iCurrentForcedJackpotHeartSymbol;
		}

		/// <summary>
		/// Toggles the gaff, which UpdateLockItLinkAnytimeBonus reads before each respin.
		/// </summary>
		private void DoLockItLinkFeatureGaff(ButtonEvent e)
		{
			bCheatGaffLockItLinkSpins = !bCheatGaffLockItLinkSpins;
			PhantomLog.Debug("Gaff Lock It Link Feature == " + bCheatGaffLockItLinkSpins);

			pCheatWindow.SetCheatTextColor(iCheatButtonIndex, bCheatGaffLockItLinkSpins);
		}

		/// <summary>
		/// Override this function to initialize all the machine-specific art assets.
		/// These are assets used for things other than reel symbols.
		/// The only thing you should do in this function is instantiate the assetbundle.
		/// </summary>
		/// <param name="pLoadedBundles">All valid, and already loaded asset bundles are in here. You can check for any by index or name.</param>
		/// <param name="stageWidth">Stage width of the game.</param>
		/// <param name="stageHeight">Stage height of the game.</param>
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			//Always call the base class function first.
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

			// The game's assets come from the first entry of SlotInfo.GameSpecificBundles. If that
			// key is absent, the Dictionary indexer throws before any other setup reads
			// assetMap_Game.
			assetMap_Game = new LockItLinkDiamondsAssetMap(pLoadedBundles[SlotInfo.GameSpecificBundles[0]], stageWidth, stageHeight);
		}

		/// <summary>
		/// Initialize the math model. This function is called AFTER assets are loaded in order to build the math model off of the loaded templates.
		/// </summary>
		public override void InitMathModel()
		{
			//Always call the base class function first.
			base.InitMathModel();

			// The math model loads from the asset map's math loader, so InitAssetBundles has to
			// run first. Many later calls cast mathModel to LockItLinkDiamondsMathModel.
			mathModel = new LockItLinkDiamondsMathModel();
			mathModel.SetMathLoader(assetMap_Game.mathLoader_Slot);
			mathModel.InitMathVars();
		}

		/// <summary>
		/// Initialize the paychart object. This function must be overriden as paycharts are completely machine-specific.
		/// </summary>
		public override void InitPaycharts()
		{
			//Always call the base class function first.
			base.InitPaycharts();

			// Three help pages, each an animating composition at the origin; the payglass rect
			// covers the whole unit area.
			int iIndex = 0;
			PhantomRect r = new PhantomRect(0, 0, 1, 1);
			m_pPaychartObject.SetPayglassDrawRect(r);

			m_iNumberOfPaycharts = 3;

			for (iIndex = 0; iIndex < m_iNumberOfPaycharts; iIndex++)
			{
				m_pPaychartObject.AddPaychartPageSprite(PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Game.aeComps_HelpPages[iIndex], new PhantomPoint(0, 0), 1));
			}

			m_pPaychartObject.SetPaychartOpenSound(null);
		}

		/// <summary>
		/// Override this function to set up the game celebration object.
		/// </summary>
		public override void InitCelebrations()
		{
			base.InitCelebrations();

			// Rect 46 is the main win-font position. ShowJackpotIntro moves the font to rect 47,
			// and KillJackpotLoops moves it back.
			PhantomRect r = assetMap_Game.coordLoader_Slot.GetRect(46);
			pSlotCelebrationManager = new LockItLinkDiamondsCelebrations(this.ShowAsCash);

			pSlotCelebrationManager.InitBaseSamples(assetMap_Game.samples_win);

			SetToDefaultWinAmountsAndDurations();

			pSlotCelebrationManager.SetThreshold(0, 0);
			pSlotCelebrationManager.SetThreshold(1, 20);

			pSlotCelebrationManager.AddMainParticleSystem(assetMap_Game.particle_Coins, 1);

			pSlotCelebrationManager.InitWinFonts(assetMap_Game.font_BigWin, assetMap_Game.font_BigWin, r, r);
			pSlotCelebrationManager.SetWinAmountFadeLevel(0);

			((LockItLinkDiamondsCelebrations)pSlotCelebrationManager).AddBigWinSamples(assetMap_Game.sample_hopperCoins, null);
			((LockItLinkDiamondsCelebrations)pSlotCelebrationManager).AddBigWinFrame(assetMap_Game.aeComp_Tally_AECompData, r.Center());
		}

		/// <summary>
		/// Restores the standard tiers and win samples. ResetSpinBasedVariables calls it each spin
		/// to undo SetToInstantlyCountUpWinAmounts.
		/// </summary>
		private void SetToDefaultWinAmountsAndDurations()
		{
			pSlotCelebrationManager.SetWinAmountsAndCountupDurations(GetWinAmounts(), GetCountupDurations());
			pSlotCelebrationManager.InitBaseSamples(assetMap_Game.samples_win);
		}

		/// <summary>
		/// Called after the lock-it tally has already counted up. Every tier gets a 0.1 duration
		/// with values 0, 1000000000 and 1000000000, and the base samples are cleared. Skipped in
		/// insta mode.
		/// </summary>
		private void SetToInstantlyCountUpWinAmounts()
		{
			int[] INSTA_COUNT_UP_TO_WIN_AMOUNTS = new int[3] { 0, 1000000000, 1000000000 };
			float[] INSTA_COUNT_UP_TO_WIN_DURATIONS = new float[3] { 0.1f, 0.1f, 0.1f };
			if (!bInstaSpinsEnabled)
			{
				pSlotCelebrationManager.SetWinAmountsAndCountupDurations(INSTA_COUNT_UP_TO_WIN_AMOUNTS, INSTA_COUNT_UP_TO_WIN_DURATIONS);
				pSlotCelebrationManager.InitBaseSamples(null);
			}
		}

		/// <summary>
		/// Sixteen tier values that line up index by index with the sixteen durations of
		/// GetCountupDurations. For example, 65 sits at the same index as 7114, and the last tier,
		/// 10000000, pairs with 45343.
		/// </summary>
		private int[] GetWinAmounts()
		{
			int[] winAmounts = new int[]{
				0,
				9,
				17,
				25,
				33,
				41,
				65,
				97,
				129,
				161,
				220,
				281,
				520,
				1000,
				1500,
				10000000
			};

			return winAmounts;
		}

		protected float[] GetCountupDurations()
		{
			// Entry 0 goes with the zero-win tier.
			float[] winAmounts = new float[]{
				1275f,	//No Win - N/A

				2005f,
				2497f,
				3493f,
				4504f,
				6500f,
				7114f,
				7410f,
				8501f,
				10020f,
				13036f,
				15017f,
				18733f,
				20057f,
				30007f,
				45343f
			};
			return winAmounts;
		}

		/// <summary>
		/// Override this function to set up and create the global paylines, payline renderer, and payline animation system.
		/// </summary>
		public override void InitPaylineRenderer()
		{
			base.InitPaylineRenderer();
		}

		/// <summary>
		/// This function is must be ovewritten in machine-specific files in order to instantiate symbols.
		/// When this function is called, the base game has already instantiated the list strings, and string lists holding strings.
		/// </summary>
		protected override void InitSymbolLists()
		{
			// Builds 18 symbols for the main and free sets and 18 for the lock-it set. In the main
			// list, the regular heart shows its credit value in font_Heart, updated from the bet
			// delegates. Jackpot hearts get the same underlay without bet delegates. Other symbols
			// use their static tile map or, when that is null, the shared underlayAnimTileMap.
			int iSymbolIndex = 0;

			//We may use the symbol animations in more than one place
			AnimatingTileMap underlayAnimTileMap = new AnimatingTileMap();
			symbols_Main = new HydraSymbol[18];
			symbols_LockIt = new HydraSymbol[18];

			PhantomRect r = assetMap_Game.coordLoader_Slot.GetRect(42);
			HydraSymbol hydraSymbol = null;

			for (iSymbolIndex = 0; iSymbolIndex < 18; iSymbolIndex++)
			{
				if (IsNormalFeatureSymbol(iSymbolIndex))
				{
					// The font rect starts at -w/2 with width w, so the credit text is centred
					// horizontally on the symbol.
					hydraSymbol = new LockItLinkDecoratedSymbol(assetMap_Game.font_Heart, new PhantomRect(-r.w / 2.0f, 0, r.w, 0), null, new PhantomRect(), iSymbolIndex, underlayAnimTileMap, r.w, r.h, true);
					((LockItLinkDecoratedSymbol)hydraSymbol).SetUnderlayDrawnInPresymbolLayer(true);
					((LockItLinkDecoratedSymbol)hydraSymbol).AutoMatchTextToCredit = true;
					((LockItLinkDecoratedSymbol)hydraSymbol).AttachGetTotalBetDelegate(GetTotalBetAmount);
					((LockItLinkDecoratedSymbol)hydraSymbol).AttachGetBetPerLineDelegate(GetCurrentBetPerLine);
					((LockItLinkDecoratedSymbol)hydraSymbol).AddUnderlayAnimationSprite(assetMap_Game.GetHeartBackgroundAEComp());
					((LockItLinkDecoratedSymbol)hydraSymbol).SetAnimatingComposition(assetMap_Game.animTileMap_MainStaticSymbols[iSymbolIndex]);
				}
				else if (IsJackpotFeatureSymbol(iSymbolIndex))
				{
					hydraSymbol = new LockItLinkDecoratedSymbol(assetMap_Game.font_Heart, new PhantomRect(-r.w / 2.0f, 0, r.w, 0), null, new PhantomRect(), iSymbolIndex, underlayAnimTileMap, r.w, r.h, true);
					((LockItLinkDecoratedSymbol)hydraSymbol).SetUnderlayDrawnInPresymbolLayer(true);
					((LockItLinkDecoratedSymbol)hydraSymbol).AddUnderlayAnimationSprite(assetMap_Game.GetHeartBackgroundAEComp());
					((LockItLinkDecoratedSymbol)hydraSymbol).SetAnimatingComposition(assetMap_Game.animTileMap_MainStaticSymbols[iSymbolIndex]);
				}
				else
				{
					if (assetMap_Game.animTileMap_MainStaticSymbols[iSymbolIndex] != null)
					{
						hydraSymbol = new HydraSymbol(iSymbolIndex, assetMap_Game.animTileMap_MainStaticSymbols[iSymbolIndex], r.w, r.h);
					}
					else
					{
						hydraSymbol = new HydraSymbol(iSymbolIndex, underlayAnimTileMap, r.w, r.h);
					}
					hydraSymbol.SetRenderBehavior(true, true);
				}

				// Pays come from the math model, so InitMathModel has to run before this.
				hydraSymbol.SetSymbolPay(((LockItLinkDiamondsMathModel)mathModel).GetHydraSymbolPays(iSymbolIndex));
				symbols_Main[iSymbolIndex] = hydraSymbol;
			}

			// The three gold wilds are marked wild and given render behaviour; each gets its own
			// static wild animation below.
			symbols_Main[SPINSTREAK_WILD_SYMBOL_INDEX_PITCHOUT].SetWildBehavior(true, true);
			symbols_Main[SPINSTREAK_WILD_SYMBOL_INDEX_4HEART].SetWildBehavior(true, true);
			symbols_Main[SPINSTREAK_WILD_SYMBOL_INDEX_5CLOUD].SetWildBehavior(true, true);
			symbols_Main[SPINSTREAK_WILD_SYMBOL_INDEX_PITCHOUT].SetRenderBehavior(true, true);
			symbols_Main[SPINSTREAK_WILD_SYMBOL_INDEX_4HEART].SetRenderBehavior(true, true);
			symbols_Main[SPINSTREAK_WILD_SYMBOL_INDEX_5CLOUD].SetRenderBehavior(true, true);

			symbols_Main[FREE_SPIN_SYMBOL].SetAECompAsSymbolAnimation(assetMap_Game.aeComp_Sym_Scatter_AECompData);
			symbols_Main[FREE_SPIN_SYMBOL].SetSymbolPay(((LockItLinkDiamondsMathModel)mathModel).GetHydraSymbolPays(FREE_SPIN_SYMBOL));
			symbols_Main[FREE_SPIN_SYMBOL].SetIsScatterSymbol(true);
			symbols_Main[SPINSTREAK_WILD_SYMBOL_INDEX_PITCHOUT].SetAECompAsSymbolAnimation(assetMap_Game.aeComp_Sym_WildStaticA_AECompData);
			symbols_Main[SPINSTREAK_WILD_SYMBOL_INDEX_4HEART].SetAECompAsSymbolAnimation(assetMap_Game.aeComp_Sym_WildStaticB_AECompData);
			symbols_Main[SPINSTREAK_WILD_SYMBOL_INDEX_5CLOUD].SetAECompAsSymbolAnimation(assetMap_Game.aeComp_Sym_WildStaticC_AECompData);
			// Mini to grand take GetGoldHeartJackpotVersion arguments 17 down to 14. The lock-it
			// list below uses the same mapping, so a jackpot heart looks the same on both sets.
			symbols_Main[Jackpot_MINI_HEART_INDEX].SetAECompAsSymbolAnimation(assetMap_Game.GetGoldHeartJackpotVersion(17));
			symbols_Main[Jackpot_MINOR_HEART_INDEX].SetAECompAsSymbolAnimation(assetMap_Game.GetGoldHeartJackpotVersion(16));
			symbols_Main[Jackpot_MAJOR_HEART_INDEX].SetAECompAsSymbolAnimation(assetMap_Game.GetGoldHeartJackpotVersion(15));
			symbols_Main[Jackpot_GRAND_HEART_INDEX].SetAECompAsSymbolAnimation(assetMap_Game.GetGoldHeartJackpotVersion(14));

			symbols_Main[LockItLink_HEART_INDEX].SetRenderBehavior(true, true);
			symbols_Main[Jackpot_GRAND_HEART_INDEX].SetRenderBehavior(true, true);
			symbols_Main[Jackpot_MAJOR_HEART_INDEX].SetRenderBehavior(true, true);

			symbols_Main[Jackpot_MINI_HEART_INDEX].SetRenderBehavior(true, true);
			symbols_Main[Jackpot_MINOR_HEART_INDEX].SetRenderBehavior(true, true);

			// In the lock-it list, all five heart kinds become decorated symbols without a font,
			// since the stacked reels' credit sprites show the values. The rest are plain symbols
			// on the lock-it tile maps.
			for (iSymbolIndex = 0; iSymbolIndex < 18; iSymbolIndex++)
			{
				if (IsFeatureHeartSymbol(iSymbolIndex))
				{
					hydraSymbol = new LockItLinkDecoratedSymbol(null, new PhantomRect(), null, new PhantomRect(), iSymbolIndex, assetMap_Game.animTileMap_LockItSymbols[iSymbolIndex], r.w, r.h, true);
					((LockItLinkDecoratedSymbol)hydraSymbol).AutoMatchTextToCredit = false;
					((LockItLinkDecoratedSymbol)hydraSymbol).AttachGetTotalBetDelegate(GetTotalBetAmount);
					((LockItLinkDecoratedSymbol)hydraSymbol).AttachGetBetPerLineDelegate(GetCurrentBetPerLine);
					hydraSymbol.SetRenderBehavior(true, true);
				}
				else
				{
					hydraSymbol = new HydraSymbol(iSymbolIndex, assetMap_Game.animTileMap_LockItSymbols[iSymbolIndex], r.w, r.h);
				}
				symbols_LockIt[iSymbolIndex] = hydraSymbol;
			}

			// Ids 13 to 17 are flagged as bonus symbols; the payline renderer also skips drawing
			// these ids.
			symbols_Main[13].SetIsBonusSymbol(true);
			symbols_Main[14].SetIsBonusSymbol(true);
			symbols_Main[15].SetIsBonusSymbol(true);
			symbols_Main[16].SetIsBonusSymbol(true);
			symbols_Main[17].SetIsBonusSymbol(true);

			symbols_LockIt[Jackpot_MINI_HEART_INDEX].SetAECompAsSymbolAnimation(assetMap_Game.GetGoldHeartJackpotVersion(17));
			symbols_LockIt[Jackpot_MINOR_HEART_INDEX].SetAECompAsSymbolAnimation(assetMap_Game.GetGoldHeartJackpotVersion(16));
			symbols_LockIt[Jackpot_MAJOR_HEART_INDEX].SetAECompAsSymbolAnimation(assetMap_Game.GetGoldHeartJackpotVersion(15));
			symbols_LockIt[Jackpot_GRAND_HEART_INDEX].SetAECompAsSymbolAnimation(assetMap_Game.GetGoldHeartJackpotVersion(14));
		}

		/// <summary>
		/// Builds one reel set and appends it to pListReelSets. The call order in InitReelSets
		/// therefore fixes each set's list position (main 0, free 1, lock-it 2), which InitBonus
		/// relies on when it indexes pListReelSets[0] and [1].
		/// </summary>
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			bool bSetVisible = iSetID == MAIN_GAME_REEL_SET;

			HydraReelSet reelSet;

			if (iSetID == LOCKIT_REEL_SET)
			{
				// Lock-it set: five stacked reels, each holding three one-row sub-reels that spin,
				// land and lock on their own.
				reelSet = new HydraStackedReelsReelSet(true);
				int iSubReel = 0;

				reelSet.SetNumberOfReels(HydraConstants.HYDRA_NUM_SLOT_REELS);

				for (int INDEX_Reels = 0; INDEX_Reels < 5; INDEX_Reels++)
				{
					HydraStackedSlotReel stackedReel = (HydraStackedSlotReel)(new HydraStackedSlotReel(INDEX_Reels, symbols, reelProbs[INDEX_Reels], 3, GetRectForStackedReel(INDEX_Reels)));
					stackedReel.SetNumberOfStackedReels(3);

					for (iSubReel = 0; iSubReel < 3; iSubReel++)
					{
						// Sub-reel strips come from reelProbs[reel + row * 5]. For example, reel
						// 3, row 2 uses strip 13, so the lock-it probabilities need 15 strips.
						HydraSlotReel subReel = new HydraSlotReel(iSubReel, symbols, reelProbs[GetSubReelIDFromPosition(INDEX_Reels, iSubReel)], 1, GetRectForStackedSubReel(INDEX_Reels, iSubReel), true);
						// Each sub-reel reports landings to its column's handler, which forwards
						// to HandleReelLandedEventForStackedReels with the reel index.
						subReel.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForStackedReel(INDEX_Reels));
						subReel.bBounceDisabled = true;
						subReel.SetDoesReelWindUpBeforeSpinning(false);
						stackedReel.AttachSlotReel(iSubReel, subReel);
					}

					stackedReel.SetMappingForAttachedReels();
					reelSet.Add(stackedReel);
					((HydraStackedReelsReelSet)reelSet).SetReelIsStacked(INDEX_Reels);
				}
				((HydraStackedReelsReelSet)reelSet).SetDelayBetweenStackedReels(0f);
				reelSet.m_bInstaSpinsEnabled = bInstaSpinsEnabled;
			}
			else
			{
				LockItLinkReel currentReel;
				reelSet = new HydraReelSet(true);

				for (int INDEX_Reels = 0; INDEX_Reels < HydraConstants.HYDRA_NUM_SLOT_REELS; INDEX_Reels++)
				{
					// Main and free reels are LockItLinkReels told which id is the regular heart
					// and given GetValueForNormalLockItSymbol to value it.
					currentReel = new LockItLinkReel(INDEX_Reels, symbols, reelProbs[INDEX_Reels], 3, GetRectForReel(iSetID, INDEX_Reels), LockItLink_HEART_INDEX, this.GetValueForNormalLockItSymbol, true, byte.MaxValue);
					currentReel.SetUseDirectSymbolSizeOption(true);
					reelSet.Add(currentReel);
				}
				// Pays by ways rather than fixed paylines; InitReelSets passes null paylines for
				// these sets.
				reelSet.SetIsAnywayPayGame(true, true, true);

				if (iSetID != LOCKIT_REEL_SET)
				{
					HydraSymbolScalingPaylineRenderer paylineRenderer = SetupPaylineRenderer();
					paylineRenderer.SetShouldAllClonedSymbolsAnimate(true);
					reelSet.AttachPaylineRenderer(paylineRenderer);
				}
			}

			reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			reelSet.AttachPaylineShapes(paylines);
			reelSet.AttachPaylineColors(paylineColors);
			reelSet.SetReelSetID(iSetID);
			reelSet.SetBetPerLine(m_iBetPerLine);
			reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			// Only the main set starts active and visible; the calibrate methods switch sets
			// later.
			reelSet.SetIsActive(bSetVisible);
			reelSet.SetIsVisible(bSetVisible);
			reelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
			reelSet.SetDoBroadcastLineInfo(true);
			reelSet.Init();
			pListReelSets.Add(reelSet);
		}

		/// <summary>
		/// Payline renderer for the main and free sets. The paybox offset is 10/2048 right and
		/// 9.375/1080 up (about 0.0049 and 0.0087). Winning symbols scale to 1.1 over 250 (5 in
		/// insta mode). Ids 0, 1, 2 and 13 to 17 are not drawn as cloned symbols.
		/// </summary>
		private HydraSymbolScalingPaylineRenderer SetupPaylineRenderer()
		{
			float PHG_SAME_RIGHT = 10f / 2048f;
			float PHG_SAME_UP = 9.375f / 1080f;

			PhantomPoint payboxOffset = new PhantomPoint(PHG_SAME_RIGHT, PHG_SAME_UP);
			PhantomPoint payboxJumpMidPoint = assetMap_Game.coordLoader_Slot.GetMidPoint(1);

			HydraSymbolScalingPaylineRenderer paylineDrawer = new HydraSymbolScalingPaylineRenderer(GetGlobalReelframeScale, null, GetWinningSymbolMaxScale(), GetPaylineScaleDuration(), payboxJumpMidPoint, null, null, null, payboxOffset);
			paylineDrawer.SetPaylineCycleRate(GetPaylineCycleInterval());
			paylineDrawer.SetUsesDynamicCycleRate(true);
			paylineDrawer.SetRenderSymbolsOrder(false);
			paylineDrawer.SetShouldAllClonedSymbolsAnimate(true);
			paylineDrawer.AddSymbolIndexToIgnoreDrawing(0);
			paylineDrawer.AddSymbolIndexToIgnoreDrawing(1);
			paylineDrawer.AddSymbolIndexToIgnoreDrawing(2);
			paylineDrawer.AddSymbolIndexToIgnoreDrawing(13);
			paylineDrawer.AddSymbolIndexToIgnoreDrawing(14);
			paylineDrawer.AddSymbolIndexToIgnoreDrawing(15);
			paylineDrawer.AddSymbolIndexToIgnoreDrawing(16);
			paylineDrawer.AddSymbolIndexToIgnoreDrawing(17);

			return paylineDrawer;
		}

		/// <summary>
		/// Initializes reelsets.
		/// </summary>
		protected override void InitReelSets()
		{
			// Lock-it gets empty payline and colour arrays rather than null.
			base.InitReelSets();

			//Main
			InitReelSet(MAIN_GAME_REEL_SET, m_iBetPerLine, symbols_Main, null, null, ((LockItLinkDiamondsMathModel)mathModel).GetReelProbsForSet(MAIN_GAME_REEL_SET));

			//Free Only
			InitReelSet(FREE_SPIN_GAME_REEL_SET, m_iBetPerLine, symbols_Main, null, null, ((LockItLinkDiamondsMathModel)mathModel).GetReelProbsForSet(FREE_SPIN_GAME_REEL_SET));

			//Bonus
			InitReelSet(LOCKIT_REEL_SET, m_iBetPerLine, symbols_LockIt, new int[0][], new PhantomColor[0], ((LockItLinkDiamondsMathModel)mathModel).GetReelProbsForSet(LOCKIT_REEL_SET));
		}

		/// <summary>
		/// Instantiates machine-specific sprites.
		/// </summary>
		public override void InitPhantomSprites()
		{
			//Always call the base class function first.
			base.InitPhantomSprites();
			// Creates every sprite the overlays draw. Positions come from GetRectForStackedSubReel
			// and the coordinate loader, so the asset map has to exist.
			PhantomPoint reelPlateMidPoint = assetMap_Game.coordLoader_Slot.GetMidPoint(0);

			int INDEX_Outer;
			int INDEX_Inner;
	

			// Reel plates for the main and free games; the free plate starts hidden.
			spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Game.aeComp_Backgrounds_BGBkg_AECompData, assetMap_Game.coordLoader_Slot.GetMidPoint(0), 1.0f);
			spriteFreeSpinReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Game.aeComp_Backgrounds_FSBkg_AECompData, assetMap_Game.coordLoader_Slot.GetMidPoint(0), 1.0f);
			spriteFreeSpinReelPlate.SetFadeLevel(0);

			sprite_ReelFrame = assetMap_Game.CreateReelFrameSprite(true);

			sprite_HeartTransitionClipped = assetMap_Game.CreateHeartTransitionClipped();
			sprite_HeartTransition = assetMap_Game.CreateHeartTransition();
			// Starts both heart transition sprites at fade 0.
			FadeOutHeartsTransition();

			sprite_PressToStartIntro = assetMap_Game.GetPressToStartIntroSprite();
			sprite_PressToStartLoop = assetMap_Game.GetPressToStartLoopSprite();

			// 5 x 3 credit fonts, one per stacked sub-reel, each starting with empty text and as
			// wide as its sub-reel.
			sprites_CreditValuesOnHearts = new PhantomSprite[5][];
			for (INDEX_Outer = 0; INDEX_Outer < sprites_CreditValuesOnHearts.Length; INDEX_Outer++)
			{
				sprites_CreditValuesOnHearts[INDEX_Outer] = new PhantomSprite[3];

				for (INDEX_Inner = 0; INDEX_Inner < sprites_CreditValuesOnHearts[INDEX_Outer].Length; INDEX_Inner++)
				{
					sprites_CreditValuesOnHearts[INDEX_Outer][INDEX_Inner] = PhantomSpriteFactory.CreateFontSprite(assetMap_Game.font_Heart, GetRectForStackedSubReel(INDEX_Outer, INDEX_Inner).Center(), 0.0f, string.Empty, GetRectForStackedSubReel(INDEX_Outer, INDEX_Inner).w);
				}
			}

			pSprite_GamesRemain_Buttons = new PhantomSprite[5];
			for (int i = 0; i < pSprite_GamesRemain_Buttons.Length; i++)
			{
				// Buttons start at fade 0 with playback over frames 0 to
				// FINAL_FRAME_OF_SPIN_METER_NUMBERS.
				pSprite_GamesRemain_Buttons[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Game.aeComps_SpinStreak_GamesRemaining[i], GetGamesRemainingButtonMidpoint(i), 0.0f);
				pSprite_GamesRemain_Buttons[i].GetAEComp().SetPlaybackInfo(0, FINAL_FRAME_OF_SPIN_METER_NUMBERS, 30, false, 0, 0, 0);
			}

			sprite_RespinMeterMaxSpinParticle = PhantomSpriteFactory.CreateParticleSprite(assetMap_Game.particle_SpinMax, GetGamesRemainingButtonMidpoint(4), 0, true, true);

			pSprites_GoldHeartBannerInitial = new PhantomSprite[5];
			pSprite_LockItTransIn_IntroParticle = PhantomSpriteFactory.CreateParticleSprite(assetMap_Game.particle_LITrans, reelPlateMidPoint, 1, true, true);
			pSprite_LockIt_BGTrans = assetMap_Game.GetTransitionIntoRespinAnimation();
			pSprite_LongLockIt_BGTrans = assetMap_Game.GetLongTransitionIntoRespinAnimation();
			// The lock-it reel frame here and the plate below start at fade 0. InitLinkingBonus
			// fades them in, and the calibrate methods fade them out over 1500.
			pSprite_LockItReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Game.aeComp_Backgrounds_LIReelFrame_AECompData, reelPlateMidPoint, 0);

			pSprite_WinAllChain = PhantomSpriteFactory.CreateParticleSprite(assetMap_Game.particle_WinAllChain, reelPlateMidPoint, 0, true, true);
			pSprite_LockItReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Game.aeComp_Backgrounds_LIBkg_AECompData, reelPlateMidPoint, 0.0f);
			// Three-spin versions; InitLinkingBonus replaces both with the sprites for
			// iNumInitialLockItLinkSpins.
			sprite_LockItLinkMeterIntro = assetMap_Game.GetLockItLinkMeterIntro(3);
			sprite_LockItStaticMeter = assetMap_Game.GetLockItLinkMeterStatic(3);
			sprite_LockItLinkSmallTallyIntro = assetMap_Game.GetLockItLinkSmallTally();
			// Small tally font at half scale at point 44, where hearts fly during the tally. The
			// big tally font sits at point 47 until InitLinkingBonus moves it to rect 46.
			pSprite_SmallTallyFont = PhantomSpriteFactory.CreateFontSprite(assetMap_Game.font_BigWin, assetMap_Game.coordLoader_Slot.GetMidPoint(44), 0, string.Empty, assetMap_Game.coordLoader_Slot.GetRect(45).w);
			pSprite_SmallTallyFont.SetScale(.5f);
			pSprite_BigTallyFont = PhantomSpriteFactory.CreateFontSprite(assetMap_Game.font_BigWin, assetMap_Game.coordLoader_Slot.GetMidPoint(47), 0, string.Empty, assetMap_Game.coordLoader_Slot.GetRect(47).w);

			// Five slots each, one per reel.
			accumulatedJackpotTypes = new int[5];
			accumulatedJackpotSymbolReels = new int[5];

			pSprite_SmallToBigTallyTrans = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Game.aeComp_LI_TallyGrow_AECompData, reelPlateMidPoint, 0);
			pSprite_BigTallyLoop = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Game.aeComp_LI_TallyIdleLarge_AECompData, reelPlateMidPoint, 0);
			pSprite_HeartOutlineFliesToMiniTally = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Game.aeComp_Sym_HeartFly_AECompData, reelPlateMidPoint, 0);

			sprite_BannerFont = PhantomSpriteFactory.CreateFontSprite(assetMap_Game.font_Banner, reelPlateMidPoint, 0, string.Empty, 1);
			sprite_BannerFont.SetDrawWithinWidth(assetMap_Game.coordLoader_Slot.GetRect(48).w);
			sprite_BannerFont.SetMidPosition(assetMap_Game.coordLoader_Slot.GetRect(48).Center());
			sprite_GrandBannerIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Game.aeComp_Banners_GrandIntro_AECompData, reelPlateMidPoint, 0);
			sprite_MajorBannerIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Game.aeComp_Banners_MajorIntro_AECompData, reelPlateMidPoint, 0);
			sprite_GrandBannerLoop = assetMap_Game.GetGrandBannerLoopSprite();
			sprite_MajorBannerLoop = assetMap_Game.GetMajorBannerLoopSprite();
		}

		/// <summary>
		/// Returns true when any symbol counted on any dummy winning line of the current main or
		/// free set is wild. AddPrePayBonusRoundsToQueue uses that to queue the gold ingot nudge.
		/// </summary>
		private bool AreThereSlidesSymbolsInPayingPayline()
		{
			bool bWentIntoFreeSpinOnLeftSide = false;

			int i;
			int j;

			HydraReelSet pSet = GetReelSet((IsDoingFreeSpins) ? FREE_SPIN_GAME_REEL_SET : MAIN_GAME_REEL_SET);
			PhantomArrayList<WinningLineInfo> pPaylines = pSet.GetDummyPaylines(0, 0, false);

			for (i = 0; i < pPaylines.Size(); i++)
			{
				WinningLineInfo pLine = pPaylines.At(i);
				PhantomArrayList<HydraSymbol> pSymbolsOnPayline = pLine.GetSymbolsInPayline();

				// Only the first winningSymbolCount symbols of each line are checked, so a wild
				// beyond the winning run is ignored.
				for (j = 0; j < pLine.winningSymbolCount; j++)
				{
					HydraSymbol pSymbol = pSymbolsOnPayline.At(j);

					if (pSymbol.SymbolIsWild())
					{
						bWentIntoFreeSpinOnLeftSide = true;
					}
				}
			}

			return bWentIntoFreeSpinOnLeftSide;
		}

		/// <summary>
		/// Queued before payouts, in this order: major banner, grand banner, the nudge, then the
		/// buzzer.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);

			if (bDoingMajorJackpot)
			{
				AddMajorJackpotBonusToQueue(theQueue);
			}
			if (bDoingGrandJackpot)
			{
				AddGrandJackpotBonusToQueue(theQueue);
			}

			// Snapshots the grid before AddPostPayBonusRoundsToQueue, whose
			// SetInitialNumberOfLockItSpin reads these copies through WasNewCellAddedToMainClump.
			CopyCellContainerList(grid.AddedCells, addedCellContainers);

			if (grid.ConsolidatedCurrentAndAddedCells != null)
			{
				CopyCellContainerList(grid.ConsolidatedCurrentAndAddedCells, allCellContainers);
			}

			if (AreThereSlidesSymbolsInPayingPayline())
			{
				//Reset our bonus object.
				_Bonus_SlideSymbolWilds = new LockItLinkDiamondsSlideBonus(assetMap_Game, GetReelSet((IsDoingFreeSpins) ? FREE_SPIN_GAME_REEL_SET : MAIN_GAME_REEL_SET), bInstaSpinsEnabled);

				theQueue.Add(bonusInfo_GoldIngotNudge);
			}

			// m_nBonusTriggerSoundsPlayed counts reels that have landed a scatter (see
			// HandleReelLandedEvent). Three in the main game turn off this spin's celebration and
			// queue the buzzer.
			if (m_nBonusTriggerSoundsPlayed == 3 && !IsDoingFreeSpins)
			{
				((LockItLinkDiamondsCelebrations)pSlotCelebrationManager).SetShouldCelebrateThisSpin(false);

				theQueue.Add(bonusInfo_FreeSpinsBuzzer);
			}
		}

		/// <summary>
		/// Payout task with all three payout events turned off, queued right after the lock-it
		/// bonus.
		/// </summary>
		protected void AddPostPayPayoutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pPayoutInfo = new BonusInformation();

			pPayoutInfo.eTaskType = BonusRoundTasks.PAYOUT;
			pPayoutInfo.bAddPaylinePayoutsEvent = false;
			pPayoutInfo.bAddScatterPayoutsEvent = false;
			pPayoutInfo.bAddBonusOnlyPayoutEvent = false;

			AddBonusToQueue(pPayoutInfo, theQueue);
		}
		
		/// <summary>
		/// Queued after payouts: the lock-it feature with a payout task right behind it. Then, on
		/// three scatters, either six more free spins or the press-to-start and free-spin bonuses.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);

			//Check for the L.I.L feature
			if (ShouldDoLockIt())
			{
				// Sets the respin count from the snapshot taken in AddPrePayBonusRoundsToQueue and
				// resets the feature flags before the feature starts.
				SetInitialNumberOfLockItSpin();
				bComingFromSelection = false;
				bAllReelsLocked = false;

				float SotDelayAmt = 0;

				// Places the trigger heart animations at full fade with no delay;
				// InitBonusTriggered starts them.
				SetupAndFadeInHeartTriggerAnimations(SotDelayAmt);

				theQueue.Add(bonusInfo_LockItLink_AnyTime);

				AddPostPayPayoutBonusToQueue(theQueue);
			}

			//Check for Free Spins
			if (m_nBonusTriggerSoundsPlayed == 3)
			{

				// During free spins, three scatters add 6 spins in place instead of queuing
				// bonuses.
				if (IsDoingFreeSpins)
				{
					//Re-Add those spins!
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

		private long GetSingleSpinWinAmountDuringFreeSpins()
		{
			// Free-spin win so far minus its value at this spin's reset.
			long amount = 0;
			amount = m_i64FreeSpinWinAmount - long_previousWinAmount;
			return amount;
		}

		private void AddMajorJackpotBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			AddBonusToQueue(bonusInfo_MajorJackpot, theQueue);
		}

		private void AddGrandJackpotBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			AddBonusToQueue(bonusInfo_GrandJackpot, theQueue);
		}

		//------------------------------------------------
		//Transition Functions:
		//------------------------------------------------
		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			// Fixed at 100 regardless of insta mode.
			return 100;
		}

		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return (bInstaSpinsEnabled) ? 10.0f : 100.0f;
		}

		//------------------------------------------------
		//Bonus handlers:
		//------------------------------------------------

		#region Bonus Handling

		public override void InitBonusTriggered()
		{
			// On the lock-it trigger, clears winning lines and starts the trigger heart animations
			// placed by SetupAndFadeInHeartTriggerAnimations.
			base.InitBonusTriggered();

			if (GetCurrentBonusID() == BONUS_INDEX_LOCKIT_LINK)
			{
				if (!bInstaSpinsEnabled)
				{
					assetMap_Game.sample_fx_heart_trigger.Play();
				}
				ClearWinningLines();
				PlayTriggerHeartAnimations(0.0f);
			}
		}

		/// <summary>
		/// When free spins end, clears lock-it trigger hearts, slide overlays and the feature-paid
		/// text.
		/// </summary>
		public override void TransitionOutOfFreeSpins()
		{
			base.TransitionOutOfFreeSpins();
			if (sprites_HeartTriggerAnim != null)
			{
				sprites_HeartTriggerAnim.Clear();
			}

			if (_Bonus_SlideSymbolWilds != null && _Bonus_SlideSymbolWilds.bHasPlayedAnimationOnOverlays)
			{
				_Bonus_SlideSymbolWilds.ClearSlideOverlayAnimations();
			}

			bDisplayLockItPayText = false;
		}

		public override void InitBonus()
		{
			base.InitBonus();

			switch (GetCurrentBonusID())
			{
				//Gold Ingot Nudge
				case (0):
					_Bonus_SlideSymbolWilds.InitBonus();
					break;
				case (1): //Free Spins Buzzer
					InitFreeSpinsBuzzerBonus();
					if (!bInstaSpinsEnabled)
					{
						// The buzzer ends when iBuzzer_Timer fires after the bell sample; in insta
						// mode UpdateBonus ends it on the first update.
						HydraTime.StartTimer(assetMap_Game.sample_BellMedium1.GetSampleLength(), false, iBuzzer_Timer);
					}
					break;
				case (BONUS_INDEX_PRESS_TO_START):
					PlayPressToStartIntro();
					// Stops the winning-line display while the press-to-start screen is up.
					EndPaylineCycling();

					if (!bInstaSpinsEnabled)
					{
						HydraTime.StartTimer(assetMap_Game.sample_feature_intro.GetSampleLength(), false, iPressToStartIntro_Timer);
					}
					break;
				case (2): //Free Spins
					break;
				case (BONUS_INDEX_LOCKIT_LINK):
					if (!IsDoingFreeSpins)
					{
						// In the main game, every winning line on the main set is cleared. During
						// free spins, only lines with a paylineIndex other than -1 are removed,
						// walking backward so RemoveAt does not shift entries still to be checked.
						pListReelSets[0].ClearWinningLines();
					}
					if (IsDoingFreeSpins)
					{
						//clear regular paylines
						HydraReelSet pSet = pListReelSets[1];
						PhantomArrayList<WinningLineInfo> pWinLines = pSet.GetCurrentWinningLines();
						for (int i = pWinLines.Count - 1; i >= 0; i--)
						{
							if (pWinLines.At(i).paylineIndex != -1)
							{
								pWinLines.RemoveAt(i);
							}					
						}
					}

					((LockItLinkDiamondsCelebrations)pSlotCelebrationManager).KillBangup(); //if the spin streak bonus IS triggered after this LIL bonus and is not added in IMMEDIATELY after the LIL bonus (by the way that Mystery handles it), the bangup sound at the end of the LIL bonus is played LATE because that game was able to get the bangup info before this game dispatched the SlotEventStartPayouts SO, in order to prevent that from happening, we simply kill it here no matter what.
					// Builds the feature's bonus line, then resets iMainBonusSubstate to the zero
					// state, which the first UpdateBonus turns into INIT_ADDTOLOCKIT.
					SetWinningLinesForRespinBonus(bonusInfo_LockItLink_AnyTime);
					InitLockItLinkAnytimeBonus();
					break;
				case (1099): //Grand Jackpot
					if (!bInstaSpinsEnabled)
					{
						// Jackpot banners run only outside insta mode; in insta mode UpdateBonus
						// ends them at once through KillJackpotLoops.
						ShowJackpotIntro(sprite_GrandBannerIntro, sprite_GrandBannerLoop, assetMap_Game.sample_jackpot_grand_music, Jackpot_GRAND_HEART_INDEX);
					}
					break;
				case (999):	//Major Jackpot
					if (!bInstaSpinsEnabled)
					{
						ShowJackpotIntro(sprite_MajorBannerIntro, sprite_MajorBannerLoop, assetMap_Game.sample_jackpot_major_music, Jackpot_MAJOR_HEART_INDEX);
					}
					break;
				default:
					PhantomLog.Debug("Initting a bonus who's not setup yet. Bonus ID: " + GetCurrentBonusID());
					break;
			}
		}

		/// <summary>
		/// Schedules a jackpot banner against the intro sample; sampleLengthMS starts at the
		/// current time T and advances as a timeline. The intro fades in at T, and coins and banner
		/// text start at T plus the intro animation length D. The loop starts 1900 later, and
		/// FinishOutJackpotDisplay gets T plus the sample length L. Example: D 2000 and L 6000 give
		/// coins at T+2000, loop at T+3900, finish at T+6000.
		/// </summary>
		private void ShowJackpotIntro(PhantomSprite sprite_Intro, PhantomSprite sprite_Loop, PhantomSample sample_Intro, int iSymbolID)
		{
			long amount;
			float timingOffset;
			float fLengthOfSample;
			float sampleLengthMS = HydraTime.Time;

			int isFreeSpins = IsDoingFreeSpins ? 1 : 0;

			fLengthOfSample = sample_Intro.GetSampleLength();
			sample_Intro.Play();

			PhantomRect pRect = assetMap_Game.coordLoader_Slot.GetRect(47);
			((LockItLinkDiamondsCelebrations)pSlotCelebrationManager).SetWinFontMidPositionDynamically(pRect);
			((LockItLinkDiamondsCelebrations)pSlotCelebrationManager).SetPulseScaleOnWinFont(sampleLengthMS, .9f, 1.1f, 900, 0);

			amount = ((LockItLinkDiamondsMathModel)mathModel).GetValueForHeartSymbol(IsDoingFreeSpins ? FREE_SPIN_GAME_REEL_SET : isFreeSpins, 3, iSymbolID) * GetTotalBetAmount(true);
			timingOffset = ((LockItLinkDiamondsCelebrations)pSlotCelebrationManager).PlayBangupManually(GetTotalBetAmount(true), amount, fLengthOfSample);

			sprite_Intro.QueueFade(sampleLengthMS, 0, 1);
			sprite_Intro.QueueStartAnimation(sampleLengthMS);
			sampleLengthMS += sprite_Intro.GetAEComp().GetAnimationDuration(-1, -1, -1);

			((LockItLinkDiamondsCelebrations)pSlotCelebrationManager).PlayCoinSpray(sampleLengthMS);
			pSprite_DummyForAudio.QueuePlaySound(sampleLengthMS, assetMap_Game.sample_hopperCoins, true);
			// The intro fades out after a second intro length, at T + 2D.
			sprite_Intro.QueueFade(sprite_Intro.GetAEComp().GetAnimationDuration(-1, -1, -1) + sampleLengthMS, 1, 0);
			sprite_BannerFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(amount, true, (m_iBetPerLine >= 100), false, 1, true));
			sprite_BannerFont.QueueFade(sampleLengthMS, 0, 1);
			sprite_Loop.QueueFade(sampleLengthMS + 1900, 0, 1);
			sprite_Loop.QueueStartAnimation(sampleLengthMS + 1900);
			sampleLengthMS += fLengthOfSample - sprite_Intro.GetAEComp().GetAnimationDuration(-1, -1, -1);
			FinishOutJackpotDisplay(sampleLengthMS, amount, fLengthOfSample, timingOffset);
		}

		/// <summary>
		/// Sets the accumulator flag so UpdateGame counts the jackpot up, and allows the win meter
		/// once the intro sample's length has passed. It schedules KillJackpotLoops for fTime plus
		/// the bangup duration; StartTimer takes a delay, hence fTime - HydraTime.Time.
		/// </summary>
		private void FinishOutJackpotDisplay(float fTime, long winAmount, float fDelaySampleDuration, float fBangupDuration)
		{
			bUpdatingAccumulatorForJackpotBonus = true;
			long_previousJackpot = winAmount;
			HydraTime.StartTimer(fDelaySampleDuration, false, iOkayToShowWinMeterForJackpotCelebration_Timer, null);
			((LockItLinkDiamondsCelebrations)pSlotCelebrationManager).HackAddToAccumulator(winAmount, fBangupDuration, fTime);
			fTime += fBangupDuration;
			HydraTime.StartTimer(fTime - HydraTime.Time, false, iJackpot_Timer);
			((LockItLinkDiamondsCelebrations)pSlotCelebrationManager).StopCoinSpray(fTime);
		}
		/// <summary>
		/// Ends a jackpot banner, called from iJackpot_Timer or from a tap or insta mode in
		/// UpdateBonus. It stops the music, fades the banners and settles the celebration. Both
		/// timers are stopped so neither fires later, the flags are cleared, CheckPayoutStatus
		/// runs, and the win font moves back to rect 46.
		/// </summary>
		private void KillJackpotLoops()
		{
			float fCurrTime = HydraTime.Time;
			assetMap_Game.sample_jackpot_grand_music.Stop();
			assetMap_Game.sample_jackpot_major_music.Stop();
			sprite_GrandBannerIntro.ClearActionsQueue();
			sprite_MajorBannerIntro.ClearActionsQueue();

			sprite_GrandBannerLoop.ClearActionsQueue();
			sprite_MajorBannerLoop.ClearActionsQueue();

			sprite_BannerFont.ClearActionsQueue();
			if (!bInstaSpinsEnabled)
			{
				sprite_GrandBannerIntro.QueueFade(fCurrTime, 1, 0);
				sprite_MajorBannerIntro.QueueFade(fCurrTime, 1, 0);

				sprite_GrandBannerLoop.QueueFade(fCurrTime, 1, 0);
				sprite_MajorBannerLoop.QueueFade(fCurrTime, 1, 0);

				sprite_BannerFont.QueueFade(fCurrTime, 1, 0);
			}

			pSprite_DummyForAudio.ClearActionsQueue();
			if (!bInstaSpinsEnabled)
			{
				pSprite_DummyForAudio.QueueStopSound(fCurrTime, assetMap_Game.sample_hopperCoins);
				pSprite_DummyForAudio.QueueStopSound(HydraTime.Time, assetMap_Game.sample_jackpot_major_music);
				pSprite_DummyForAudio.QueueStopSound(HydraTime.Time, assetMap_Game.sample_jackpot_grand_music);
				pSlotCelebrationManager.AwardRemainingCredits();
				pSlotCelebrationManager.StopCelebrations();
				((LockItLinkDiamondsCelebrations)pSlotCelebrationManager).KillBangup();
				pSprite_DummyForAudio.ClearActionsQueue();
				pSprite_DummyForAudio.QueueStopSound(HydraTime.Time, assetMap_Game.sample_jackpot_major_music);
				pSprite_DummyForAudio.QueueStopSound(HydraTime.Time, assetMap_Game.sample_jackpot_grand_music);
			}
			HydraTime.StopTimer(iOkayToShowWinMeterForJackpotCelebration_Timer, false);
			HydraTime.StopTimer(iJackpot_Timer, false);
			bOkayToShowWinMeter = false;
			bUpdatingAccumulatorForJackpotBonus = false;
			CheckPayoutStatus();

			PhantomRect pRect = assetMap_Game.coordLoader_Slot.GetRect(46);
			((LockItLinkDiamondsCelebrations)pSlotCelebrationManager).SetWinFontMidPositionDynamically(pRect);
			((LockItLinkDiamondsCelebrations)pSlotCelebrationManager).EndPulseScaleOnWinFont();
		}

		/// <summary>
		/// Plays the bell and, outside insta mode, animates the scatters found on the main set's
		/// dummy paylines.
		/// </summary>
		private void InitFreeSpinsBuzzerBonus()
		{
			if (!bInstaSpinsEnabled)
			{
				assetMap_Game.sample_BellMedium1.Play();
			}
			HydraReelSet pSet = GetReelSet(MAIN_GAME_REEL_SET);
			PhantomArrayList<WinningLineInfo> pDummyPaylines = pSet.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, false);

			for (int i = 0; i < pDummyPaylines.Size(); i++)
			{
				if (pDummyPaylines.At(i).GetWinningHydraSymbol().GetIndex() == FREE_SPIN_SYMBOL)
				{
					if (!bInstaSpinsEnabled)
					{
						pSet.SetTriggeredBonusSymbolsToAnimate(pDummyPaylines.At(i));
					}
				}
			}
		}

		/// <summary>
		/// Free-spin intro: both heart transitions at the plate centre, the cluster sound and a
		/// 2000 fade-out on the feature loop. A timer hides the hearts when the clipped animation
		/// ends.
		/// </summary>
		private void InitFreeSpinsIntroGraphics()
		{
			if (!bInstaSpinsEnabled)
			{
				sprite_HeartTransitionClipped.SetFadeLevel(1.0f);
				sprite_HeartTransitionClipped.SetMidPosition(assetMap_Game.coordLoader_Slot.GetMidPoint(0));
				sprite_HeartTransitionClipped.StartAnimation();

				sprite_HeartTransition.SetMidPosition(assetMap_Game.coordLoader_Slot.GetMidPoint(0));
				sprite_HeartTransition.StartAnimation();
				sprite_HeartTransition.SetFadeLevel(1.0f);
				assetMap_Game.sample_fx_heart_cluster.Play();
				assetMap_Game.sample_feature_loop.SetFadeOut(2000);
				HydraTime.StartTimer(sprite_HeartTransitionClipped.GetAEComp().GetAnimationDuration(-1, -1, -1), false, iHeartsTransition_Timer);
			}
		}

		public override void UpdateBonus()
		{
			//Always call the base class function first.
			base.UpdateBonus();

			// Cases that finish set bUpdated, so CheckPayoutStatus runs once at the end.
			int iBonusID = GetCurrentBonusID();
			bool bUpdated = false;

			switch (iBonusID)
			{
				case (0):
					_Bonus_SlideSymbolWilds.UpdateBonus();
					// When the nudge finishes, it is ended and reset, and its overlays start their
					// paying animations.
					if (_Bonus_SlideSymbolWilds.IsFinished())
					{
						_Bonus_SlideSymbolWilds.EndBonus();
						_Bonus_SlideSymbolWilds.ResetBonus();
						bUpdated = true;

						if (!bInstaSpinsEnabled)
						{
							_Bonus_SlideSymbolWilds.PlaySlideOverlaysPayingAnimations();
						}
					}
					break;
				case (1):
					if (bInstaSpinsEnabled)
					{
						EndBuzzerBonus();
					}
					break;
				case (BONUS_INDEX_PRESS_TO_START):
					// A mouse-up, or insta mode, starts the transition. bHasBeenPressedToStart
					// keeps later frames from starting it again, and stopping the intro timer
					// keeps PlayPressToStartLoop from firing afterwards.
					if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
					{
						if (!bHasBeenPressedToStart)
						{
							bHasBeenPressedToStart = true;
							HydraTime.StopTimer(iPressToStartIntro_Timer, false);
							TransitionOutOfPressToStart();
						}
					}
					break;
				case (2):
					break;
				case (BONUS_INDEX_LOCKIT_LINK):
					UpdateLockItLinkAnytimeBonus();
					break;
				case (1099):
					// A press or insta mode skips the rest of the banner.
					if (bInstaSpinsEnabled || PhantomUtil.IsMouseButtonDown())
					{
						KillJackpotLoops();
					}
					break;
				case (999):
					if (bInstaSpinsEnabled || PhantomUtil.IsMouseButtonDown())
					{
						KillJackpotLoops();
					}
					break;
				default:
					PhantomLog.Debug("Updating a bonus who's not setup yet. Bonus ID: " + GetCurrentBonusID());
					break;
			}
			//Call when done.
			if (bUpdated)
			{
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Fades the loop over 333 and lets iBuzzer_Timer call EndBuzzerBonus when that is done;
		/// insta mode ends at once.
		/// </summary>
		private void TransitionOutOfPressToStart()
		{
			if (!bInstaSpinsEnabled)
			{
				sprite_PressToStartIntro.SetFadeLevel(0.0f);

				assetMap_Game.sample_feature_intro.Stop();
				EndPaylineCycling();
				sprite_PressToStartLoop.QueueFade(HydraTime.Time, sprite_PressToStartLoop.GetFadeLevel(), 0, 333);

				HydraTime.StartTimer(333, false, iBuzzer_Timer, null);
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
		/// Paying-out update. Insta mode marks all lines shown and zeroes the timer. Otherwise the
		/// accumulator is stepped and its growth this frame is credited: 100 before and 130 after
		/// adds 30 to m_iCredits, unless bPreventBankrollIncrement is set. In free spins, the meter
		/// value minus iFreeSpinWinOffset becomes m_i64FreeSpinWinAmount.
		/// </summary>
		public override void UpdatePayingOutState()
		{
			if(bInstaSpinsEnabled)
			{
				m_bShownAllWinningPaylines = true;
				m_fStateUpdateTimer = 0.0f;
			}

			// Read before UpdateAccumulator, so the difference below is only this frame's growth.
			long lCurrenctValue = pSlotCelebrationManager.GetCurrentValue();

			if (!bInstaSpinsEnabled)
			{
				pSlotCelebrationManager.UpdateAccumulator();

				// With anticipation spins, the win amount could also come from the win meter itself
				if (IsDoingFreeSpins)
				{
					m_i64FreeSpinWinAmount = pSlotCelebrationManager.GetCurrentValue() - iFreeSpinWinOffset;
				}
				else
				{
					long temp = pSlotCelebrationManager.GetCurrentValue() - lCurrenctValue;
					m_iCredits += (bPreventBankrollIncrement) ? 0 : temp;
				}
			}

			// Once the meter stops moving, broadcasts the finished payout once, starts the
			// post-pay delay, and finishes the state when NeedToFinishPayoutState allows; insta
			// mode uses no delay.
			if (!pSlotCelebrationManager.IsWinAmountAdjusting() || bInstaSpinsEnabled)
			{
				if (!m_bBroadcastedFinishedPayout)
				{
					if (!bInstaSpinsEnabled)
					{
						SlotEventDispatcher.Broadcast(new SlotEventFinishedPayout(-1, pSlotCelebrationManager.GetCurrentValue(), GetTotalBetAmount(true), m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin(), SlotMathSeedProvider.GetLastSeedUsed()));
					}
					m_bBroadcastedFinishedPayout = true;
				}

				if (!m_bShownAllWinningPaylines)
				{
					// start the delay amount
					m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
				}

				if (m_bNeedToCheckPayoutStatus)
				{
					float fPostPayDelayTime = GetPostPayDelayTime();
					if (bInstaSpinsEnabled)
					{
						fPostPayDelayTime = 0;
					}

					if (this.NeedToFinishPayoutState(fPostPayDelayTime))
					{
						CheckPayoutStatus();
					}
				}
			}
		}

		/// <summary>
		/// Sets up the spin's payout. On the main-game spin that triggers free spins, it blocks
		/// credit increments and keeps the winning lines in winninglines_FromGoingIntoFreeSpins
		/// without calling SubmitPayout. Otherwise it submits the payout unless it was submitted
		/// early, and during free spins (bonus 2) plays the bangup manually for any win.
		/// </summary>
		public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
		{
			if (m_nBonusTriggerSoundsPlayed == 3 && !IsDoingFreeSpins)
			{
				bPreventBankrollIncrement = true;

				m_bPaidOutThisSpin = true;

				m_bDoingSkillStop = false;

				if (bDoPaylinePayouts)
				{
					DoPaylinePayouts();
				}

				if (bDoScatterPayouts)
				{
					SetScatterPayout();
				}

				if (CONFIG_AntiCheatEnabled)
				{
					valueTracker_BetPerLine.DoComparisonOnValue(betPerLineTrackerHandle, m_iBetPerLine);
					slotAnalytics.RecordIsSpinClean(betPerLineTrackerHandle.GetIsSecure());
				}

				// Read after the payline and scatter payouts above have been set.
				long winAmount = GetTotalWinAmount();

				if (bDoWeNeedToSetTempWinningLines)
				{
					SetTempWinningLines();
				}

				SetFreeSpinWinOffset();

				if (!IsDoingFreeSpins)
				{
					UpdateSessionStats(this.PaidForSpin());
				}

				if (winAmount > 0)
				{
				    HandleWinningSpin(winAmount);
				} else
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

				if (bDoPaylinePayouts)
				{
					DoPaylinePayouts();
				}

				if (bDoScatterPayouts)
				{
					SetScatterPayout();
				}

				if (CONFIG_AntiCheatEnabled)
				{
					valueTracker_BetPerLine.DoComparisonOnValue(betPerLineTrackerHandle, m_iBetPerLine);
					slotAnalytics.RecordIsSpinClean(betPerLineTrackerHandle.GetIsSecure());
				}

				long winAmount = GetTotalWinAmount();

				// Marks the manual bangup so the next spin reset kills it.
				if (GetCurrentBonusID() == 2 && winAmount > 0)
				{
					((LockItLinkDiamondsCelebrations)pSlotCelebrationManager).PlayBangupManually(GetTotalBetAmount(true), winAmount, 0);
					bManuallyPlayingBangup = true;
				}

				if (!SubmitSpinEarly)
				{
					SubmitPayout(winAmount, SetupPostSpinResults(winAmount), false);
				}

				if (!IsDoingFreeSpins)
				{
					UpdateSessionStats(this.PaidForSpin());
				}

				if (winAmount > 0)
				{
					HandleWinningSpin(winAmount);
				} else
				{
					HandleLosingSpin();
				}

				m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
			}
		}

		private void AddToJackpotTotalWonThisSpin(long long_SingleJackpotAmount)
		{
			long_JackpotsWinAmount += long_SingleJackpotAmount;

		}

		protected override void ResetSpinBasedVariables()
		{
			// Per-spin reset: restores tier amounts, clears trigger hearts, the jackpot sum and
			// flags, and kills a manual bangup. It also resets anticipation and the lock-it bonus
			// line, and in free spins records the running win.
			base.ResetSpinBasedVariables();

			SetToDefaultWinAmountsAndDurations();
			((LockItLinkDiamondsCelebrations)pSlotCelebrationManager).SetIsCelebratingLockit(false);

			if (sprites_HeartTriggerAnim != null)
			{
				sprites_HeartTriggerAnim.Clear();
			}

			long_JackpotsWinAmount = 0;

			bHasBeenPressedToStart = false;
			bDisplayLockItPayText = false;

			((LockItLinkDiamondsCelebrations)pSlotCelebrationManager).SetShouldCelebrateThisSpin(true);
			if (bManuallyPlayingBangup)
			{
				((LockItLinkDiamondsCelebrations)pSlotCelebrationManager).KillBangup();
				bManuallyPlayingBangup = false;
			}

			bPreventBankrollIncrement = false;

			ResetHeartAnticipationVariables();

			if (IsDoingFreeSpins)
			{
				long_previousWinAmount = m_i64FreeSpinWinAmount;

				// Plays the free-spin intro once per session, on the reset where
				// m_iNumberOfFreeSpins is 5 of the 6 awarded.
				if (m_iNumberOfFreeSpins == 5 && !bPlayedIntroThisFreeSpin)
				{
					bPlayedIntroThisFreeSpin = true;
					InitFreeSpinsIntroGraphics();
				}
			}

			if (_Bonus_SlideSymbolWilds != null && _Bonus_SlideSymbolWilds.bHasPlayedAnimationOnOverlays)
			{
				_Bonus_SlideSymbolWilds.ClearSlideOverlayAnimations();
			}

			iNumberOfHeartAnticipations = 0;

			ResetLockitBonusInformationObject();
		}

		/// <summary>
		/// Empties the lock-it bonus line so SetWinningLinesForRespinBonus starts fresh on the next
		/// trigger.
		/// </summary>
		private void ResetLockitBonusInformationObject()
		{
			bonusInfo_LockItLink_AnyTime.line.creditsWon = 0;
			bonusInfo_LockItLink_AnyTime.line.winningSymbolCount = 0;
			bonusInfo_LockItLink_AnyTime.line.ClearWinningSymbols();
			bonusInfo_LockItLink_AnyTime.line.symbolsOfInterest.Clear();
		}

		/// <summary>
		/// Reel rect from coordinate ids 7 to 11, made three symbol heights tall less 1/576 and
		/// widened by 40/2048 on each side: x moves left by 40/2048 while w grows by 80/2048.
		/// Unknown reels get a unit rect.
		/// </summary>
		protected PhantomRect GetRectForReel(int iSetID, int iReelID)
		{
			PhantomRect pResult;
			switch (iReelID)
			{
				case 0:
					pResult = assetMap_Game.coordLoader_Slot.GetRect(7);
					break;
				case 1:
					pResult = assetMap_Game.coordLoader_Slot.GetRect(8);
					break;
				case 2:
					pResult = assetMap_Game.coordLoader_Slot.GetRect(9);
					break;
				case 3:
					pResult = assetMap_Game.coordLoader_Slot.GetRect(10);
					break;
				case 4:
					pResult = assetMap_Game.coordLoader_Slot.GetRect(11);
					break;
				default:
					pResult = new PhantomRect(0, 0, 1, 1);
					break;
			}

			pResult.h = assetMap_Game.coordLoader_Slot.GetRect(42).h * 3 - 1f / 576f;
			pResult.x -= 40f / 2048f;
			pResult.w += 80f / 2048f;
			return pResult;
		}

		#region Reel Stop Handlers

		/// <summary>
		/// Only the main set id assigns a handler; any other id returns whatever the handler field
		/// already holds.
		/// </summary>
		public HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet(int reelSetID)
		{
			switch (reelSetID)
			{
				case (MAIN_GAME_REEL_SET):
					handler = HandleReelLandedEventForMainSet;
					break;
			}

			return this.handler;
		}

		/// <summary>
		/// Last handler chosen by GetHandlerFunctionForReelSet.
		/// </summary>
		public HydraReelSet.DelegateHandleReelLandedEvent handler;
		protected virtual void HandleReelLandedEventForMainSet(int iSetID, int iReelID)
		{
			HandleReelLandedEvent(iSetID, iReelID);
		}

		/// <summary>
		/// Landing logic for the main and free sets: counts scatters, tracks hearts and stops the
		/// next reel, more slowly under anticipation. When reel 4 lands, it flags a grand or major
		/// banner if the feature will trigger.
		/// </summary>
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
	
			base.HandleReelLandedEvent(iSetID, iReelID);

			if (!(pListReelSets[iSetID] is HydraStackedReelsReelSet))
			{
				//++++++ SCATTER SYMBOL LANDINGS FOR BONUS HANDLING ++++++
				if (GetNumberOfSymbolsOnReel(iSetID, iReelID, FREE_SPIN_SYMBOL) > 0 && m_nBonusTriggerSoundsPlayed < assetMap_Game.samples_fx_scatters.Length)
				{
					HandlePossibilityOfBonusSymbolLanding(iSetID, iReelID);
				}

				if (IsAHeartSymbolOnTheReelSet(iSetID, iReelID))
				{
					HandlePossibilityOfHeartSymbolLanding(iSetID, iReelID);
				}

				// Reels stop one after another: each landing reel from 0 to 3 stops the next one,
				// using fBaseReelStopTime, or 1200 while anticipation is on.
				if (iReelID < 4)
				{
					if (!m_bDoingAnticipation)
					{
						GetReelSet(iSetID).StopReel(iReelID + 1, fBaseReelStopTime);
					}
					else
					{
						GetReelSet(iSetID).StopReel(iReelID + 1, 1200);
						if (!m_bDoingSkillStop)
						{
							assetMap_Game.samples_fx_hyperspins[iReelID - 1].Play();
						}
					}
				}

				if (!bInstaSpinsEnabled)
				{
					assetMap_Game.sample_reel_stop.Play();
				}
				
				// At the last reel, if some row has three or more hearts and reel 2 holds one of
				// them, reel 2's symbol in that row decides the banner. A grand heart sets
				// bDoingGrandJackpot and a major sets bDoingMajorJackpot. Example: row 2 hearts on
				// reels 1, 2 and 3 with a grand on reel 2.
				if (iReelID == 4)
				{
					if (ShouldDoLockIt())
					{
						for (int iRow = 1; iRow < 4; ++iRow)
						{
							if (RowIndexOfHeartOnReelTwo() == iRow)
							{
								if (GetAppropriateReelSet().GetSymbolImageIndex(2, RowIndexOfHeartOnReelTwo()) == Jackpot_GRAND_HEART_INDEX)
								{
									bDoingGrandJackpot = true;
								}
								else if (GetAppropriateReelSet().GetSymbolImageIndex(2, RowIndexOfHeartOnReelTwo()) == Jackpot_MAJOR_HEART_INDEX)
								{
									bDoingMajorJackpot = true;
								}
							}
						}
					}
				}
			}
		}

		private bool IsAHeartSymbolOnTheReelSet(int iSetID, int iReelID)
		{
			// True when any of the five heart kinds lies on the reel.
			if (GetNumberOfSymbolsOnReel(iSetID, iReelID, LockItLink_HEART_INDEX) > 0 || GetNumberOfSymbolsOnReel(iSetID, iReelID, Jackpot_MINI_HEART_INDEX) > 0 || GetNumberOfSymbolsOnReel(iSetID, iReelID, Jackpot_MINOR_HEART_INDEX) > 0 || GetNumberOfSymbolsOnReel(iSetID, iReelID, Jackpot_MAJOR_HEART_INDEX) > 0 || GetNumberOfSymbolsOnReel(iSetID, iReelID, Jackpot_GRAND_HEART_INDEX) > 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Finds the first visible row on this reel holding a heart (index at or above the regular
		/// heart id) and counts it for that row. It plays a trigger sound while the row can still
		/// reach three, and starts anticipation at two. Only the first heart on a reel is counted.
		/// </summary>
		private void HandlePossibilityOfHeartSymbolLanding(int iSetID, int iReelID)
		{
			int row;

			for(row = 1; row < 4; ++row)
			{
				if(GetReelSet(iSetID).GetHydraSymbolImage(iReelID, row).GetIndex() >= LockItLink_HEART_INDEX)
				{
					break;
				}
			}

			iNumberOfHeartsLandedPerRow[row]++;
			pList_LandedHeartPositions[row-1].Add(iReelID);
			slotsymbolpositions_HeartSymbols.Add(new SlotSymbolPosition(iReelID, row));
			
			// Hearts so far in the row plus reels still to land must reach 3. Example: a first
			// heart in row 2 on reel 1 gives 1 + 3 = 4, so sample 0 plays. A first heart there on
			// reel 3 gives 1 + 1 = 2, so nothing plays.
			if(iNumberOfHeartsLandedPerRow[row] + (HydraConstants.HYDRA_NUM_SLOT_REELS - 1 - iReelID) >= 3 && !m_bDoingSkillStop)
			{
				assetMap_Game.samples_fx_heart_trigs[iNumberOfHeartsLandedPerRow[row] - 1].Play();
			}

			// At the second heart in a row, anticipation turns on and that row's heart animations
			// play.
			if(iNumberOfHeartsLandedPerRow[row] >= 2)
			{
				DoReelAnticipation(iSetID, iReelID, row);
			}
		}

		/// <summary>
		/// Clears per-spin heart tracking: the anticipation flag, positions, per-row counts, played
		/// flags and backdrop highlights. Highlights are left alone while the lock-it bonus is
		/// current, because GetAppropriateReelSet would then return the lock-it set.
		/// </summary>
		private void ResetHeartAnticipationVariables()
		{
			m_bDoingAnticipation = false;
			slotsymbolpositions_HeartSymbols.Clear();
			iNumberOfHeartAnticipations = 0;
			

			for (int iOuter = 0; iOuter < pList_LandedHeartPositions.Length; iOuter++)
			{
				pList_LandedHeartPositions[iOuter].Clear();
			}
			for (int iIndex = 0; iIndex < iNumberOfHeartsLandedPerRow.Length; iIndex++)
			{
				iNumberOfHeartsLandedPerRow[iIndex] = 0;
			}
			for (int iReel = 0; iReel < HydraConstants.HYDRA_NUM_SLOT_REELS; iReel++)
			{
				for (int iRow = 0; iRow < 4; iRow++)
				{
					if(GetCurrentBonusID() != BONUS_INDEX_LOCKIT_LINK)
					{
						LockItLinkDecoratedSymbol symbol = GetAppropriateReelSet().GetReel(iReel).GetReelSymbol(iRow) as LockItLinkDecoratedSymbol;
						if (symbol != null)
						{
							symbol.ClearBackdropHighlight();
						}
					}
					bHasHeartAnticipationAnimationBeenPlayed[iReel, iRow] = false;
				}
			}
		}

		/// <summary>
		/// Sets m_bDoingAnticipation, which slows the next reel stop, then plays the landing
		/// animation once for each heart already in this row. Nothing plays when the landing reel
		/// is the last one.
		/// </summary>
		protected void DoReelAnticipation(int iSetID, int iReelID, int iRowID)
		{

			if(!bInstaSpinsEnabled)
			{
				m_bDoingAnticipation = true;

				for(int i = 0; i < slotsymbolpositions_HeartSymbols.Count; i++)
				{
					if(iRowID == slotsymbolpositions_HeartSymbols[i].row && !bHasHeartAnticipationAnimationBeenPlayed[slotsymbolpositions_HeartSymbols[i].reel, slotsymbolpositions_HeartSymbols[i].row] && iReelID != (HydraConstants.HYDRA_NUM_SLOT_REELS -1))
					{
						bHasHeartAnticipationAnimationBeenPlayed[slotsymbolpositions_HeartSymbols[i].reel, slotsymbolpositions_HeartSymbols[i].row] = true;
						int iSymbolIndex = GetReelSet(iSetID).GetSymbolImageIndex(slotsymbolpositions_HeartSymbols[i].reel, slotsymbolpositions_HeartSymbols[i].row);
						PlayHeartLandingAnimation(iSetID, slotsymbolpositions_HeartSymbols[i].reel, slotsymbolpositions_HeartSymbols[i].row, iSymbolIndex);
					}
				}
			}
		}

		/// <summary>
		/// Plays the scatter sound indexed by how many scatters came before; during a skill stop
		/// only the third plays. The counter advances in every mode.
		/// </summary>
		private void HandlePossibilityOfBonusSymbolLanding(int iSetID, int iReelID)
		{
			if (!bInstaSpinsEnabled)
			{
				if (!m_bDoingSkillStop)
				{
					assetMap_Game.samples_fx_scatters[m_nBonusTriggerSoundsPlayed].Play();
				}
				else if (m_nBonusTriggerSoundsPlayed == 2)
				{
					//If we land the 3rd scatter during a stopped reel, we need to play
					//the 3rd scatter sound.
					assetMap_Game.samples_fx_scatters[m_nBonusTriggerSoundsPlayed].Play();
				}
			}

			m_nBonusTriggerSoundsPlayed++;
		}

		private void PlayHeartLandingAnimation(int iSetID, int iReelID, int iRowID, int iSymbolIndex)
		{
			iNumberOfHeartAnticipations++;
			if (!m_bDoingSkillStop)
			{
				PhantomSprite particles = assetMap_Game.GetHeartLandingAnimationFromSymbolIndex(iSymbolIndex);
				if (!bInstaSpinsEnabled)
				{
					particles.SetMidPosition(GetReelSet(iSetID).GetSymbolMidPosition(iReelID, iRowID));
					particles.SetFadeLevel(1.0f);
					// The landing particles start 320 after now and are attached to the symbol as
					// its backdrop highlight, which ResetHeartAnticipationVariables clears.
					particles.QueueStartAnimation(HydraTime.Time + 320.0f);

					((LockItLinkDecoratedSymbol)GetReelSet(iSetID).GetReel(iReelID).GetReelSymbol(iRowID)).SetBackdropHighlight(particles);
				}
			}
		}

		#endregion

		/// <summary>
		/// Returns to main-game display: the main set becomes active, visible and broadcasting, and
		/// the others go dark. The lock-it source reads from the main set, the reels crossfade over
		/// 1500, and every lock-it sub-reel is unlocked so the next feature starts empty.
		/// </summary>
		public override void CalibrateNormalSpins()
		{
			//Always call the base class function first.
			base.CalibrateNormalSpins();
			bShowingLockitReelSet = false;

			HydraReelSet pMain = GetReelSet(MAIN_GAME_REEL_SET);
			HydraReelSet pLockIt = GetReelSet(LOCKIT_REEL_SET);
			HydraReelSet pFree = GetReelSet(FREE_SPIN_GAME_REEL_SET);

			pMain.SetIsActive(true);
			pMain.SetIsVisible(true);
			pMain.SetDoBroadcastLineInfo(true);

			pLockIt.EndPaylineCycle();
			pLockIt.SetIsActive(false);
			pLockIt.SetIsVisible(false);
			pLockIt.SetDoBroadcastLineInfo(false);

			pFree.EndPaylineCycle();
			pFree.SetIsActive(false);
			pFree.SetIsVisible(false);
			pFree.SetDoBroadcastLineInfo(false);

			reelsetLockItSource.LockitReelset = pMain;

			if (!bInstaSpinsEnabled)
			{
				int INDEX_Reel;
				for (INDEX_Reel = 0; INDEX_Reel < pLockIt.GetNumberOfReels(); INDEX_Reel++)
				{
					pLockIt.GetReel(INDEX_Reel).SetToFadeOut(1500);
				}

				for (INDEX_Reel = 0; INDEX_Reel < pMain.GetNumberOfReels(); INDEX_Reel++)
				{
					pMain.GetReel(INDEX_Reel).SetToFadeIn(1500);
				}

				pSprite_LockItReelFrame.QueueFadeFromCurrent(HydraTime.Time, 0, 1500);
				pSprite_LockItReelPlate.QueueFadeFromCurrent(HydraTime.Time, 0, 1500);
			}

			for (int i = 0; i < pLockIt.GetNumberOfReels(); i++)
			{
				HydraStackedSlotReel pLockItReel = (HydraStackedSlotReel)pLockIt.GetReel(i);
				for (int j = 0; j < 3; j++)
				{
					pLockItReel.SetStackedReelLocked(j, false);
				}
			}
		}

		/// <summary>
		/// Shows the free set. It clears lines, rebuilds the free-spin bonus line from main-set
		/// scatters on a three-scatter trigger, points the lock-it source at the free set and hides
		/// the main set. The free reels are randomized unless the lock-it feature is the current
		/// bonus, in which case the lock-it reels are also unlocked, hidden and faded out here.
		/// </summary>
		public override void CalibrateFreeSpins()
		{
			//Always call the base class function first.
			base.CalibrateFreeSpins();
			bShowingLockitReelSet = false;
			ClearWinningLines();

			if (m_nBonusTriggerSoundsPlayed == 3)
			{
				SetWinningLinesForBonus(bonusInfo_FreeSpins, GetReelSet(MAIN_GAME_REEL_SET), FREE_SPIN_SYMBOL);
			}

			HydraReelSet pFree = GetReelSet(FREE_SPIN_GAME_REEL_SET);
			HydraReelSet pLockIt = GetReelSet(LOCKIT_REEL_SET);

			reelsetLockItSource.LockitReelset = pFree;

			//--Ugly, but need to make sure we hide the LockIt reelsets properly,
			//even for a received respin bonus, since it doesn't see normal spins...
			if (GetCurrentBonusID() == BONUS_INDEX_LOCKIT_LINK)
			{
				for (int INDEX_Reel = 0; INDEX_Reel < pLockIt.GetNumberOfReels(); INDEX_Reel++)
				{
					HydraStackedSlotReel pLockItReel = (HydraStackedSlotReel)pLockIt.GetReel(INDEX_Reel);
					for (int j = 0; j < 3; j++)
					{
						pLockItReel.SetStackedReelLocked(j, false);
					}
				}

				pLockIt.EndPaylineCycle();
				pLockIt.SetIsActive(false);
				pLockIt.SetIsVisible(false);
				pLockIt.SetDoBroadcastLineInfo(false);
				pLockIt.Update();

				if (!bInstaSpinsEnabled)
				{
					int INDEX_Reel;
					for (INDEX_Reel = 0; INDEX_Reel < pLockIt.GetNumberOfReels(); INDEX_Reel++)
					{
						pLockIt.GetReel(INDEX_Reel).SetToFadeOut(1500);
					}

					for (INDEX_Reel = 0; INDEX_Reel < pFree.GetNumberOfReels(); INDEX_Reel++)
					{
						pFree.GetReel(INDEX_Reel).SetToFadeIn(1500);
					}

					pSprite_LockItReelFrame.QueueFadeFromCurrent(HydraTime.Time, 0, 1500);
					pSprite_LockItReelPlate.QueueFadeFromCurrent(HydraTime.Time, 0, 1500);
				}
			}

			HydraReelSet pMain = GetMainSet();

			pMain.EndPaylineCycle(false);
			pMain.SetIsActive(false);
			pMain.SetIsVisible(false);
			pMain.SetDoBroadcastLineInfo(false);
			
			pFree.EndPaylineCycle(false);
			pFree.SetIsActive(true);
			pFree.SetIsVisible(true);
			pFree.SetDoBroadcastLineInfo(true);

			// Reels are not randomized when returning from the lock-it feature, so the free set
			// still shows the spin that triggered it.
			if (GetCurrentBonusID() != BONUS_INDEX_LOCKIT_LINK)
			{
				pFree.RandomizeReels();
			}
		}

		/// <summary>
		/// Calibrates lockitlink-specific reelset.
		/// </summary>
		private void CalibrateLockItReelset(bool bCurrentlyInGuaranteeSpin)
		{
			// Shows the lock-it set: main and free go inactive, and the lock-it reels fade in at
			// once. Each heart from the initial clump is copied to its new cell with its id and
			// BaseCreditValue and locked there. Random stops are skipped when
			// bCurrentlyInGuaranteeSpin is true.
			bShowingLockitReelSet = true;
			HydraReelSet mainReelSet = GetReelSet(MAIN_GAME_REEL_SET);
			HydraReelSet freeReelSet = GetReelSet(FREE_SPIN_GAME_REEL_SET);
			HydraReelSet pLockIt = GetReelSet(LOCKIT_REEL_SET);
			mainReelSet.SetIsActive(false);
			mainReelSet.SetIsVisible(false);

			freeReelSet.SetIsActive(false);
			freeReelSet.SetIsVisible(false);

			pLockIt.SetIsActive(true);

			if (!bCurrentlyInGuaranteeSpin)
			{
				pLockIt.RandomizeReels();
			}
			pLockIt.SetIsVisible(true);

			for (int i = 0; i < pLockIt.GetNumberOfReels(); i++)
			{
				pLockIt.GetReel(i).SetToFadeIn(0);
			}

			for (int i = 0; i < pList_NewPositionsAfterInitialClump.Count; i++)
			{
				// New cells use 1-based rows while sub-reels are 0-based, so row YIndex locks
				// sub-reel YIndex - 1. For example, a heart moved from (4, 1) to (2, 2) locks reel
				// 2, sub-reel 1.
				Cell containerCell = pList_NewPositionsAfterInitialClump[i];
				LockItLinkDecoratedSymbol containerBonusGameSymbol;
				if (IsDoingFreeSpins)
				{
					containerBonusGameSymbol = (LockItLinkDecoratedSymbol)freeReelSet.GetHydraSymbolImage(pList_OldPositionsBeforeInitialClump[i].XIndex, pList_OldPositionsBeforeInitialClump[i].YIndex);
				}
				else
				{
					containerBonusGameSymbol = (LockItLinkDecoratedSymbol)mainReelSet.GetHydraSymbolImage(pList_OldPositionsBeforeInitialClump[i].XIndex, pList_OldPositionsBeforeInitialClump[i].YIndex);
				}
				((HydraStackedSlotReel)pLockIt.GetReel(containerCell.XIndex)).SetSymbolType(containerCell.YIndex, containerBonusGameSymbol.GetIndex());
				((LockItLinkDecoratedSymbol)((HydraStackedSlotReel)pLockIt.GetReel(containerCell.XIndex)).GetReelSymbol(containerCell.YIndex)).BaseCreditValue = containerBonusGameSymbol.BaseCreditValue;
				((HydraStackedSlotReel)pLockIt.GetReel(containerCell.XIndex)).SetStackedReelLocked(containerCell.YIndex - 1, true);
			}
		}

		//Helpers
		private HydraReelSet GetMainSet()
		{
			return GetReelSet(MAIN_GAME_REEL_SET);
		}

		private HydraReelSet GetFreeSet()
		{
			return GetReelSet(FREE_SPIN_GAME_REEL_SET);
		}

		private HydraReelSet GetAppropriateReelSet()
		{
			// Lock-it set while the lock-it bonus runs, free set during the free-spin bonus (2),
			// otherwise main.
			if (GetCurrentBonusID() == BONUS_INDEX_LOCKIT_LINK)
			{
				return GetReelSet(LOCKIT_REEL_SET);
			}
			else if (GetCurrentBonusID() == 2)
			{
				return GetReelSet(FREE_SPIN_GAME_REEL_SET);
			}
			else
			{
				return GetReelSet(MAIN_GAME_REEL_SET);
			}
		}

		private HydraReelSet GetAppropriateMainOrFreeOnlyReelSet()
		{
			// Free set during bonus 2, otherwise main; the answer is cached in
			// reelSet_MainOrFreeOnly.
			if (GetCurrentBonusID() == 2)
			{
				reelSet_MainOrFreeOnly = GetReelSet(FREE_SPIN_GAME_REEL_SET);
			}
			else
			{
				reelSet_MainOrFreeOnly = GetReelSet(MAIN_GAME_REEL_SET);
			}
			return reelSet_MainOrFreeOnly;
		}

		private long GetCurrentBetPerLine()
		{
			return m_iBetPerLine;
		}

		#region Custom Bonus-Nearing-Completion Functions

		public void EndBonus()
		{
			// The only transition out of UPDATE_ADDTOLOCKIT in this file; public through
			// IBonusController, and this instance is handed to AddToLockitBonus.
			iMainBonusSubstate = MAIN_STATE_TASK_INIT_UNWIND;
		}

		#endregion

		#endregion

		//------------------------------------------------
		//Updates:
		//------------------------------------------------
		#region Updates

		/// <summary>
		/// Game-specific logic to update in the update loop.
		/// </summary>
		public override void UpdateGame()
		{
			// Per-frame game update: feature-paid text, the jackpot accumulator and the
			// end-of-free-spin bangup kill. It then updates every sprite the overlays draw.
			base.UpdateGame();

			if (bDisplayLockItPayText)
			{
				SlotEventDispatcher.Broadcast(new SlotEventSetDashText("Feature Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(m_i64BonusWinAmount, true, (m_iBetPerLine >= 100), false, 1, true)));
			}

			if (bUpdatingAccumulatorForJackpotBonus)
			{
				pSlotCelebrationManager.UpdateAccumulator();
			}

			// Kills the manual bangup on the frame the free-spin bonus (2) gives way to no bonus
			// (-1).
			if (GetCurrentBonusID() == -1 && iPreviousBonusID == 2)
			{
				((LockItLinkDiamondsCelebrations)pSlotCelebrationManager).KillBangup();
			}
			iPreviousBonusID = GetCurrentBonusID();

			pSprite_DummyForBonuses.Update();
			pSprite_DummyForAudio.Update();
			GetGlobalReelframeScalingSprite().Update();

			if (_Bonus_SlideSymbolWilds != null)
			{
				_Bonus_SlideSymbolWilds.UpdateBonusGraphics();
			}

			for (int i = 0; i < sprites_CreditValuesOnHearts.Length; i++)
			{
				for (int j = 0; j < sprites_CreditValuesOnHearts[i].Length; j++)
				{
					sprites_CreditValuesOnHearts[i][j].Update();
				}
			}

			for (int i = 0; i < pSprite_GamesRemain_Buttons.Length; i++)
			{
				pSprite_GamesRemain_Buttons[i].Update();
			}

			foreach (PhantomSprite endParticle in sprites_HeartLandingPops)
			{
				endParticle.Update();
			}
			foreach (PhantomSprite endParticle in sprites_HeartFlashAnims)
			{
				endParticle.Update();
			}
			foreach (PhantomSprite endParticle in pSprites_GoldHeartBannerInitial)
			{
				if (endParticle != null)
					endParticle.Update();
			}
			foreach (PhantomSprite endParticle in sprites_HeartTriggerAnim)
			{
				if (endParticle != null)
					endParticle.Update();
			}
			foreach (PhantomSprite endParticle in sprites_WinAllHearts)
			{
				if (endParticle != null)
					endParticle.Update();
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

		#endregion

		//------------------------------------------------
		//Render:
		//------------------------------------------------
		#region Rendering

		public override void RenderBonusRound()
		{
			base.RenderBonusRound();

			RenderGameLayers();
		}

		public override void RenderReelPlateLayer()
		{
			// Reel frame and lock-it plate, under the symbols. The frame is updated on every call
			// but drawn only outside insta mode.
			base.RenderReelPlateLayer();
			sprite_ReelFrame.Update();
			if (!bInstaSpinsEnabled)
			{
				sprite_ReelFrame.Draw();
			}

			if (!bInstaSpinsEnabled)
			{
				pSprite_LockItReelPlate.Draw();
			}
		}

		private void UnclipHeartSymbols()
		{
			for (int iReel = 0; iReel < 5; iReel++)
			{
				if (GetAppropriateReelSet().GetHydraSymbolImage(iReel, 1).GetIndex() >= LockItLink_HEART_INDEX)
				{
					((LockItLinkDecoratedSymbol)GetAppropriateReelSet().GetHydraSymbolImage(iReel, 1)).UnclipSymbol();
				}
				if (GetAppropriateReelSet().GetHydraSymbolImage(iReel, 4).GetIndex() >= LockItLink_HEART_INDEX)
				{
					((LockItLinkDecoratedSymbol)GetAppropriateReelSet().GetHydraSymbolImage(iReel, 4)).ClipSymbol();
				}
			}
		}

		/// <summary>
		/// While the lock-it set is hidden, draws heart underlays for the main or free set one reel
		/// at a time, clipped to that reel's rect. It covers symbol slots 0 to 4, including rows
		/// above and below the visible three.
		/// </summary>
		public override void RenderPreSymbolLayer()
		{
			base.RenderPreSymbolLayer();

			int iIndex;
			if (!bShowingLockitReelSet)
			{
				for (int i = 0; i < 5; i++)
				{
					DrawUtils.SetClipRect(GetRectForReel(0, i));

					for (int j = 0; j < 5; j++)
					{
						LockItLinkDecoratedSymbol symbol = ((IsDoingFreeSpins ? GetReelSet(FREE_SPIN_GAME_REEL_SET) : GetReelSet(MAIN_GAME_REEL_SET)).GetReel(i).GetReelSymbol(j)) as LockItLinkDecoratedSymbol;
						if (symbol != null)
						{
							symbol.RenderUnderlayLayer();
						}
					}
					DrawUtils.UnSetClipRect();
				}
			}

			if (sprites_HeartLandingGlows != null)
			{
				for (iIndex = 0; iIndex < sprites_HeartLandingGlows.Count; iIndex++)
				{
					sprites_HeartLandingGlows[iIndex].Update();
					if (!bInstaSpinsEnabled)
						sprites_HeartLandingGlows[iIndex].Draw();
				}
			}

		}

		/// <summary>
		/// Overlay layers, drawn back to front. Lock-it feature visuals go under the two background
		/// transitions normally, but over them while either transition is at full fade.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();

			if (_Bonus_SlideSymbolWilds != null)
			{
				if (!bInstaSpinsEnabled)
				{
					_Bonus_SlideSymbolWilds.DrawBonusGraphics();
				}
			}

			pSprite_WinAllChain.Update();
			if (!bInstaSpinsEnabled)
				pSprite_WinAllChain.Draw();

			if (!bInstaSpinsEnabled)
			{
				pSprite_LockItReelFrame.Draw();
			}

			sprite_PressToStartIntro.Update();
			if (!bInstaSpinsEnabled)
			{
				sprite_PressToStartIntro.Draw();
			}

			sprite_PressToStartLoop.Update();
			if (!bInstaSpinsEnabled)
			{
				sprite_PressToStartLoop.Draw();
			}

			sprite_HeartTransitionClipped.Update();
			sprite_HeartTransition.Update();
			if (!bInstaSpinsEnabled)
				sprite_HeartTransition.Draw();

			if (!bInstaSpinsEnabled)
			{
				(lockitBonusVisuals as LockItLinkDiamondsFeatureVisuals).DrawHeartBackgrounds();
			}

			// The clipped transition is drawn only within rect 1 and only while it is visible.
			if (sprite_HeartTransitionClipped.GetFadeLevel() != 0)
			{
				DrawUtils.SetClipRect(assetMap_Game.coordLoader_Slot.GetRect(1));
				if (!bInstaSpinsEnabled)
				{
					sprite_HeartTransitionClipped.Draw();
				}
				DrawUtils.UnSetClipRect();
			}

			if (!bInstaSpinsEnabled)
			{
				pSprite_LockItTransIn_IntroParticle.Draw();
				if (!LockItTransitionIsHappening())
				{
					lockitBonusVisuals.Draw();
				}
				pSprite_LockIt_BGTrans.Draw();
				pSprite_LongLockIt_BGTrans.Draw();
				if (LockItTransitionIsHappening())
				{
					lockitBonusVisuals.Draw();
				}
			}


			foreach (PhantomSprite endParticle in sprites_HeartLandingPops)
			{
				if (!bInstaSpinsEnabled)
					endParticle.Draw();
			}

			if (!bInstaSpinsEnabled)
			{
				(lockitBonusVisuals as LockItLinkDiamondsFeatureVisuals).DrawHeartPulseAnimations();
			}

			foreach (PhantomSprite endParticle in sprites_HeartFlashAnims)
			{
				if (!bInstaSpinsEnabled)
					endParticle.Draw();
			}

			for (int i = 0; i < sprites_CreditValuesOnHearts.Length; i++)
			{
				for (int j = 0; j < sprites_CreditValuesOnHearts[i].Length; j++)
				{
					if (!bInstaSpinsEnabled)
					{
						sprites_CreditValuesOnHearts[i][j].Draw();
					}
				}
			}
			foreach (PhantomSprite endParticle in pSprites_GoldHeartBannerInitial)
			{
				if (endParticle != null && !bInstaSpinsEnabled)
					endParticle.Draw();
			}

			foreach (PhantomSprite endParticle in sprites_HeartTriggerAnim)
			{
				if (endParticle != null && !bInstaSpinsEnabled)
					endParticle.Draw();
			}

			if (!bInstaSpinsEnabled)
			{
				sprite_LockItStaticMeter.Draw();
			}

			if (!bInstaSpinsEnabled)
			{
				sprite_LockItLinkMeterIntro.Draw();
			}

			for (int i = 0; i < pSprite_GamesRemain_Buttons.Length; i++)
			{
				if (!bInstaSpinsEnabled)
				{
					pSprite_GamesRemain_Buttons[i].Draw();
				}
			}

			if (!bInstaSpinsEnabled)
			{
				sprite_RespinMeterMaxSpinParticle.Draw();
			}

			if (!bInstaSpinsEnabled)
			{
				sprite_LockItLinkSmallTallyIntro.Draw();
			}
			if (!bInstaSpinsEnabled)
			{
				pSprite_SmallTallyFont.Draw();
			}
			if (!bInstaSpinsEnabled)
			{
				pSprite_BigTallyLoop.Draw();
			}
			if (!bInstaSpinsEnabled)
			{
				pSprite_SmallToBigTallyTrans.Draw();
			}
			if (!bInstaSpinsEnabled)
			{
				pSprite_HeartOutlineFliesToMiniTally.Draw();
			}

			if (!bInstaSpinsEnabled)
			{
				sprite_GrandBannerLoop.Draw();
			}
			if (!bInstaSpinsEnabled)
			{
				sprite_GrandBannerIntro.Draw();
			}
			if (!bInstaSpinsEnabled)
			{
				sprite_MajorBannerLoop.Draw();
			}
			if (!bInstaSpinsEnabled)
			{
				sprite_MajorBannerIntro.Draw();
			}
			if (!bInstaSpinsEnabled)
			{
				sprite_BannerFont.Draw();
			}
			foreach (PhantomSprite endParticle in sprites_WinAllHearts)
			{
				if (endParticle != null && !bInstaSpinsEnabled)
					endParticle.Draw();
			}
		}

		protected override void RenderCelebrations()
		{
			// All celebration drawing is skipped in insta mode. The win meter font draws only
			// while bOkayToShowWinMeter is set during a jackpot banner.
			if (!bInstaSpinsEnabled)
			{
				base.RenderCelebrations();
				if (!bInstaSpinsEnabled)
				{
					pSprite_BigTallyFont.Draw();
				}
				if (!bInstaSpinsEnabled)
				{
					pSlotCelebrationManager.DrawWinMeterCelebrations();
				}
				if (bOkayToShowWinMeter && !bInstaSpinsEnabled)
				{
					((LockItLinkDiamondsCelebrations)pSlotCelebrationManager).DrawWinMeterFont();
				}
				if (bOkayToShowWinMeter && !bInstaSpinsEnabled)
				{
					((LockItLinkDiamondsCelebrations)pSlotCelebrationManager).RenderWinMeterFontUnconditionally();
				}
			}
	
		}
		#endregion

		//--------------Lockit Link Feature---------------
		private long GetSingleFreeSpinValueForSpecificSymbolType(int symbolIndex)
		{
			// Sums BaseCreditValue over visible cells of the appropriate set that hold
			// symbolIndex; two matches worth 3 and 5 give 8. Each match is cast to
			// LockItLinkDecoratedSymbol.
			long sum = 0;

			for (int i = 0; i < 5; i++)
			{
				for (int j = 1; j <= 3; j++)
				{
					if (GetAppropriateReelSet().GetHydraSymbolImage(i, j).GetIndex() == symbolIndex)
					{
						sum += ((LockItLinkDecoratedSymbol)GetAppropriateReelSet().GetHydraSymbolImage(i, j)).BaseCreditValue;
					}
				}
			}

			return sum;
		}

		private bool LockItTransitionIsHappening()
		{
			// True while either background transition is at full fade; RenderGameOverlay then
			// draws feature visuals over them.
			return (pSprite_LockIt_BGTrans.GetFadeLevel() == 1 || pSprite_LongLockIt_BGTrans.GetFadeLevel() == 1);
		}

		/// <summary>
		/// Wires the lock-it feature: a source reading the five heart ids from the main or free
		/// set, and a grid using the same adjacency test. It also builds a clumping method that
		/// tries the largest container first with the middle column as the fallback target, the
		/// rope animation, the visuals, and the AddToLockitBonus tying them to this instance.
		/// </summary>
		private void InitLockitBonusObjects()
		{
			ICellAdjacencyTest adjacencyTest = new ManhattanCellAdjacencyTest();

			HydraReelSet mainSet = GetAppropriateMainOrFreeOnlyReelSet();
			HydraReelSet lockItLinkSet = GetReelSet(LOCKIT_REEL_SET);

			CellContainer initialClumpLocation = new CellContainer(null);
			// Fallback clump target: every visible row of column 2.
			int masterReelSetColumnID = 2;
			for (int row = 1; row <= mainSet.GetNumberOfVisibleRowsForReel(masterReelSetColumnID); row++)
			{
				initialClumpLocation.AddCell(new Cell(masterReelSetColumnID, row));
			}

			ClumpingBehaviorWithFallbacks clumpingMethod = new ClumpingBehaviorWithFallbacks(new ClumpTowardsLargestContainerBehavior());
			clumpingMethod.AddFallbackMethod(new ClumpTowardsCellContainerBehavior(initialClumpLocation));

			int[] bonusGameSymbolIDs = { LockItLink_HEART_INDEX, Jackpot_GRAND_HEART_INDEX, Jackpot_MAJOR_HEART_INDEX, Jackpot_MINOR_HEART_INDEX, Jackpot_MINI_HEART_INDEX };
			reelsetLockItSource = new HydraReelsetLockitGridSource(mainSet, bonusGameSymbolIDs, adjacencyTest);
			grid = new LockitGrid(adjacencyTest, clumpingMethod);

			BonusInformation LockItShowBonus = new BonusInformation();
			LockItShowBonus.iUniqueID = 3;
			LockItShowBonus.fTimeToShowTriggered = 0.0f;
			LockItShowBonus.fTimeToTransitionOutOf = 0.0f;

			//This section is used to cache the positions of the top box ropes so we spend less cycles calculating the rope animation progress.
			PhantomRect[][] ropeWindowPositions = new PhantomRect[HydraConstants.HYDRA_NUM_SLOT_REELS][];
			for (int i = 0; i < ropeWindowPositions.Length; i++)
			{
				ropeWindowPositions[i] = new PhantomRect[3];
				for (int j = 0; j < ropeWindowPositions[i].Length; j++)
				{
					ropeWindowPositions[i][j] = GetRectForStackedSubReel(i, j);
				}
			}
			// The rope handler gets 5 reels by 3 rows of cached sub-reel rects, plus the border,
			// lock and lock-all sample getters.
			ropeAnimHandler = new LockItLinkRopeAnimationHandler(assetMap_Game.GetRopeHorizontalTexture(), assetMap_Game.GetRopeVerticalTexture(), assetMap_Game.GetRopeCornerTexture(), assetMap_Game.GetRopeLockAEComp(), ropeWindowPositions.Length, ropeWindowPositions[0].Length, ropeWindowPositions);
			ropeAnimHandler.AttachRopeSampleDelegates(GetBorderSample, GetLockSample, GetLockAllSample);

			lockitBonusVisuals = new LockItLinkDiamondsFeatureVisuals(mainSet, lockItLinkSet, assetMap_Game, assetMap_Game.GetHeartSymbolTexture(), assetMap_Game.pTexture_LockItHeartSymbolBackground, pSprite_LockIt_BGTrans, pSprite_LongLockIt_BGTrans, assetMap_Game.GetTransitionIntoRespinAnimation(), assetMap_Game.font_Heart, ropeAnimHandler, bInstaSpinsEnabled);

			lockitBonus = new AddToLockitBonus(reelsetLockItSource, grid, LockItShowBonus, this, lockitBonusVisuals, 3);

			// The subscriber hands SLOT_SPECIAL_EVENT broadcasts to lockitBonus;
			// UpdateLockItDelayBonus and PostSpinCleanup broadcast that kind of event.
			INotificationSubscriber subscriber = new LockitBonusNotificationSubscriber(lockitBonus, SlotEventTypes.SLOT_SPECIAL_EVENT);
			lockitBonus.Subscriber = subscriber; 

			allCellContainers = new List<CellContainer>();
			addedCellContainers = new List<CellContainer>();
		}

		//----------------------INTRO v1-------------------------------------------

		private void InitLinkingBonus()
		{
			// Starts the add-to-lockit step. On the first pass, when an initial clump report
			// exists, it schedules the feature intro and goes to mini substate 0. On later passes
			// it only restarts lockitBonus, refreshes the cell copies and goes to 1.
			float fStartTime = PhantomUtil.PhantomGetTimeMS();

			((LockItLinkDiamondsFeatureVisuals)lockitBonusVisuals).ComingFromSelection = bComingFromSelection;

			bDoingInitialClumping = false;
			if (grid.InitialClumpReport != null)
			{
				bDoingInitialClumping = true;

				// Clears landing tracking, then sets the math pattern from the main clump, copies
				// heart text and jackpot sprites to their new cells, and plays the intro.
				ResetHeartAnticipationVariables();
				((LockItLinkDiamondsCelebrations)pSlotCelebrationManager).SetDoingLockItLinkFeature(true);

				if (!bInstaSpinsEnabled)
				{
					PhantomRect r = assetMap_Game.coordLoader_Slot.GetRect(46);

					pSprite_BigTallyFont.SetMidPosition(r.Center());

					pSprite_BigTallyFont.QueueChangeText(fStartTime, string.Empty);
				}

				SetupMathForLockit(grid.MainClump.Cells);
				CreateHeartSpritesInTheInitialClump(grid.InitialClumpReport);

				if (!bInstaSpinsEnabled)
				{
					pSprite_LockItTransIn_IntroParticle.QueueStartAnimation(fStartTime);
				}
				// Waits 1800 before the burst sound when hearts moved, 0 when they stay put.
				float fDelayToPlaySampleBecauseWeUseFadeTransitions = (grid.InitialClumpReport.AreOldAndNewPositionsIdentical()) ? 0 : 1800;

				if (!bInstaSpinsEnabled)
				{
					sprite_LockItLinkMeterIntro.QueuePlaySound(fStartTime + fDelayToPlaySampleBecauseWeUseFadeTransitions, assetMap_Game.sample_fx_heart_feature_intro_burst_short);
				}

				// Timeline from now: meter and small tally intros at +500, plate and frame fading
				// in at +1400, and the static meter taking over from the intro at that same point.
				fStartTime += 500.0f;
				float transitionTime = 900;
				if (!bInstaSpinsEnabled)
				{
					sprite_LockItLinkMeterIntro = assetMap_Game.GetLockItLinkMeterIntro(iNumInitialLockItLinkSpins);
					sprite_LockItLinkMeterIntro.QueueFadeFromCurrent(fStartTime, 1.0f, 0.0f);
					sprite_LockItLinkMeterIntro.QueueStartAnimation(fStartTime);

					sprite_LockItLinkSmallTallyIntro.QueueFadeFromCurrent(fStartTime, 1.0f, 0.0f);
					sprite_LockItLinkSmallTallyIntro.QueueStartAnimation(fStartTime);
				}
				RespinFeatureMusicStart(fStartTime);

				if (!bInstaSpinsEnabled)
				{
					pSprite_LockItReelPlate.QueueFadeFromCurrent(fStartTime + transitionTime, 1.0f, 0.0f);
					pSprite_LockItReelFrame.QueueFadeFromCurrent(fStartTime + transitionTime, 1.0f, 0.0f);

					fStartTime += transitionTime;
				}

				if (!bInstaSpinsEnabled)
				{
					sprite_LockItLinkMeterIntro.QueueFade(fStartTime, 1.0f, 0.0f);

					sprite_LockItStaticMeter = assetMap_Game.GetLockItLinkMeterStatic(iNumInitialLockItLinkSpins);
					sprite_LockItStaticMeter.QueueFade(fStartTime, 0.0f, 1.0f);
				}

				// Button count - 1 is lit and the buttons below it are faded out; three respins
				// fade buttons 0 and 1 and activate button 2.
				iPreviousGamesRemainButtonIndex = GetNumberOfLockItSpin() - 1;
				if (!bInstaSpinsEnabled)
				{
					for (int i = 0; i < iPreviousGamesRemainButtonIndex; i++)
					{
						pSprite_GamesRemain_Buttons[i].QueueFadeFromCurrent(fStartTime, 0.0f, 0.0f);
					}
				}
				ActivateButton(iPreviousGamesRemainButtonIndex, fStartTime);

				((LockItLinkDiamondsFeatureVisuals)lockitBonusVisuals).ReelsetMain = (IsDoingFreeSpins) ? GetReelSet(FREE_SPIN_GAME_REEL_SET) : GetReelSet(MAIN_GAME_REEL_SET);
				((LockItLinkDiamondsFeatureVisuals)lockitBonusVisuals).ReelsetLockItLink = GetReelSet(LOCKIT_REEL_SET);

				FadeTriggerHeartAnimations(800, 0, 0);
				lockitBonus.InitAddToLockitBonus();

				if (!bInstaSpinsEnabled)
				{
					// The dummy action marks when the intro ends; UpdateLinkingBonus waits on it
					// before showing the lock-it reels.
					pSprite_DummyForBonuses.QueueDummyAction(fStartTime, 0);
				}
				CopyCellContainerList(grid.AddedCells, addedCellContainers);
				iMiniBonusSubstate = 0;
			}
			else
			{
				lockitBonus.InitAddToLockitBonus();
				iMiniBonusSubstate = 1;

				CopyCellContainerList(grid.AddedCells, addedCellContainers);

				if (grid.ConsolidatedCurrentAndAddedCells != null)
				{
					CopyCellContainerList(grid.ConsolidatedCurrentAndAddedCells, allCellContainers);
				}
			}
		}

		private void UpdateLinkingBonus()
		{
			// Substate 0 waits for the intro, then fades the heart sprites and slide overlays,
			// shows the lock-it reels and points the source at them. Both substates keep calling
			// UpdateAddToLockitBonus.
			if (iMiniBonusSubstate == 0)
			{
				lockitBonus.UpdateAddToLockitBonus();
				if (pSprite_DummyForBonuses.ActionsComplete())
				{
					FadeAllHeartSprites(500, 1.0f);
					if (!bInstaSpinsEnabled)
					{
						if (_Bonus_SlideSymbolWilds != null && _Bonus_SlideSymbolWilds.bHasPlayedAnimationOnOverlays)
						{
							_Bonus_SlideSymbolWilds.FadeExistingSlideAnimations(0.0f);
						}
					}
					CalibrateLockItReelset(bComingFromSelection);
					reelsetLockItSource.LockitReelset = GetReelSet(LOCKIT_REEL_SET);
					iMiniBonusSubstate = 1;
				}
			}
			else if (iMiniBonusSubstate == 1)
			{
				lockitBonus.UpdateAddToLockitBonus();
			}
		}

		/// <summary>
		/// For each heart in the initial clump, copies what the new cell will show. A regular
		/// heart's credit text goes into sprites_CreditValuesOnHearts; a jackpot heart's cloned
		/// animation goes into pSprites_GoldHeartBannerInitial, with its id recorded for the tally.
		/// Any other symbol is only logged.
		/// </summary>
		private void CreateHeartSpritesInTheInitialClump(ClumpingReport initialClumpReport)
		{
			PhantomSprite spriteToAdd;
			HydraSymbol endConsolidationContainer;
			HydraReelSet pMainOrFreeOnlyReelSet;

			if (IsDoingFreeSpins)
			{
				pMainOrFreeOnlyReelSet = GetReelSet(FREE_SPIN_GAME_REEL_SET);
			}
			else
			{
				pMainOrFreeOnlyReelSet = GetReelSet(MAIN_GAME_REEL_SET);
			}

			CopyCellList(initialClumpReport.NewPositions, pList_NewPositionsAfterInitialClump);
			CopyCellList(initialClumpReport.OldPositions, pList_OldPositionsBeforeInitialClump);

			for (int i = 0; i < initialClumpReport.OldPositions.Count; i++)
			{
				endConsolidationContainer = pMainOrFreeOnlyReelSet.GetHydraSymbolImage(initialClumpReport.OldPositions[i].XIndex, initialClumpReport.OldPositions[i].YIndex);
				int iSymbolIndex = endConsolidationContainer.GetIndex();

				// Report rows are 1-based and sub-reel rects 0-based, hence YIndex - 1.
				PhantomPoint position = GetRectForStackedSubReel(initialClumpReport.NewPositions[i].XIndex, initialClumpReport.NewPositions[i].YIndex - 1).Center();

				if (iSymbolIndex == LockItLink_HEART_INDEX)
				{
					PhantomSprite regulardata = ((LockItLinkDecoratedSymbol)endConsolidationContainer).GetDecoratorFontSprite();
					if (!bInstaSpinsEnabled)
					{
						sprites_CreditValuesOnHearts[initialClumpReport.NewPositions[i].XIndex][initialClumpReport.NewPositions[i].YIndex - 1].SetText(regulardata.GetText());
					}
				}
				else if (endConsolidationContainer != null && endConsolidationContainer.GetType() == typeof(LockItLinkDecoratedSymbol))
				{
					PhantomArrayList<PhantomSprite> containerAECompSymbolAnimations = ((LockItLinkDecoratedSymbol)endConsolidationContainer).GetAECompSymbolAnimations();

					if (containerAECompSymbolAnimations.Size() > 0)
					{
						PhantomSprite templateSprite = containerAECompSymbolAnimations.At(0);
						AnimatingAEComposition aEComp = templateSprite.GetAEComp().Clone(); //--We use the post symbol because it is free from masks
						spriteToAdd = PhantomSpriteFactory.CreateAnimatingAECompSprite(aEComp, position, 0);

						//-- Store the respective heart type
						//-- Store the respective heart reel position
						//-- Store the easy reference object
						pSprites_GoldHeartBannerInitial[initialClumpReport.NewPositions[i].XIndex] = spriteToAdd;
						accumulatedJackpotTypes[initialClumpReport.NewPositions[i].XIndex] = iSymbolIndex;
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
		/// True when some cell of an added container also lies in a consolidated container of at
		/// least three cells. Example: a new heart at (1, 2) joining a four-cell clump returns
		/// true; one that only forms a two-cell group does not.
		/// </summary>
		private bool WasNewCellAddedToMainClump()
		{
			foreach (CellContainer addedCellContainer in addedCellContainers)
			{
				foreach (CellContainer cellContainers in allCellContainers)
				{
					if (cellContainers.CellCount >= LockItLink_LOCKIT_MAX_SYMBOL_COUNT)
					{
						foreach (Cell cell in addedCellContainer.Cells)
						{
							if (cellContainers.ContainsCell(cell))
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}

		private void CopyCellContainerList(List<CellContainer> from, List<CellContainer> to)
		{
			// Clears the target and fills it with Clone() of each source container.
			to.Clear();
			foreach (CellContainer containerFrom in from)
			{
				to.Add(containerFrom.Clone());
			}
		}

		private void CopyCellList(List<Cell> from, List<Cell> to)
		{
			// Clears the target and fills it with new Cell objects of the same coordinates.
			to.Clear();
			foreach (Cell containerFrom in from)
			{
				to.Add(new Cell(containerFrom.XIndex, containerFrom.YIndex));
			}
		}

		public HydraSlotReel.DelegateHandleReelLandedEvent GetHandlerFunctionForStackedReel(int iReelID)
		{
			// Per-reel landing handler for the stacked reels; reels outside 0 to 4 get null.
			HydraSlotReel.DelegateHandleReelLandedEvent pHandler = null;
			switch (iReelID)
			{
				case (0):
					pHandler = HandleReelLandedEventForFirstReel;
					break;
				case (1):
					pHandler = HandleReelLandedEventForSecondReel;
					break;
				case (2):
					pHandler = HandleReelLandedEventForThirdReel;
					break;
				case (3):
					pHandler = HandleReelLandedEventForFourthReel;
					break;
				case (4):
					pHandler = HandleReelLandedEventForFifthReel;
					break;
			}

			return pHandler;
		}

		private void HandleReelLandedEventForFirstReel(int iSubReelID)
		{
			HandleReelLandedEventForStackedReels(LOCKIT_REEL_SET, 0, iSubReelID);
		}

		private void HandleReelLandedEventForSecondReel(int iSubReelID)
		{
			HandleReelLandedEventForStackedReels(LOCKIT_REEL_SET, 1, iSubReelID);
		}

		private void HandleReelLandedEventForThirdReel(int iSubReelID)
		{
			HandleReelLandedEventForStackedReels(LOCKIT_REEL_SET, 2, iSubReelID);
		}

		private void HandleReelLandedEventForFourthReel(int iSubReelID)
		{
			HandleReelLandedEventForStackedReels(LOCKIT_REEL_SET, 3, iSubReelID);
		}

		private void HandleReelLandedEventForFifthReel(int iSubReelID)
		{
			HandleReelLandedEventForStackedReels(LOCKIT_REEL_SET, 4, iSubReelID);
		}

		private void HandleReelLandedEventForStackedReels(int iSetID, int iReelID, int iSubReelID)
		{
			// A sub-reel landed: plays the stop sound and, if its one visible symbol (row 1) is a
			// heart, locks the sub-reel, shows a landing glow and plays a connect or no-connect
			// sound.
			HydraStackedSlotReel stackedReel = ((HydraStackedSlotReel)GetReelSet(iSetID).GetReel(iReelID));
			HydraSlotReel bonusSubReel = stackedReel.GetSubReel(iSubReelID);

			if (!bInstaSpinsEnabled)
			{
				assetMap_Game.sample_reel_stop.Play();
			}
			if (IsFeatureHeartSymbol(bonusSubReel.GetSymbolImageIndex(1)))
			{
				bonusSubReel.SetReelLocked(true);
				PhantomPoint landingPosition = bonusSubReel.GetSymbolMidPosition(1);

				PhantomSprite newLandingGlow = assetMap_Game.GetHeartLandAnimationForLockItFeature();
				if (!bInstaSpinsEnabled)
				{
					newLandingGlow.SetMidPosition(landingPosition);
					newLandingGlow.QueueFadeFromCurrent(HydraTime.Time, 1.0f, 0.0f);
					newLandingGlow.QueueStartAnimation(HydraTime.Time);
					sprites_HeartLandingPops.Add(newLandingGlow);
				}

				PlayLockItHeartLandingSound(iReelID, iSubReelID);
			}
		}

		private void PlayLockItHeartLandingSound(int iReelID, int iSubReelID)
		{
			// Uses the 1-based row (sub-reel + 1) to match grid cells. The connect sound plays if
			// the landing cell is next to a consolidated container of three or more; otherwise the
			// no-connect sound plays, including when the grid has no consolidated list.
			Cell landingPosition = new Cell(iReelID, iSubReelID + 1);
			List<CellContainer> containers = grid.ConsolidatedCurrentAndAddedCells;
			if (containers != null)
			{
				CellContainer container;
				for (int iContainerIndex = 0; iContainerIndex < containers.Count; iContainerIndex++)
				{
					container = containers[iContainerIndex];

					if (container.IsAdjacentToACell(landingPosition) && container.CellCount >= LockItLink_LOCKIT_MAX_SYMBOL_COUNT)
					{
						if (!bInstaSpinsEnabled)
						{
							assetMap_Game.sample_fx_heart_connect.Play();
						}
						return;
					}
				}
			}
			if (!bInstaSpinsEnabled)
			{
				assetMap_Game.sample_fx_heart_no_connect.Play();
			}
		}

		private PhantomRect GetRectForStackedSubReel(int iReelID, int iSubReelID)
		{
			// Coordinate id 12 + reel * 3 + sub-reel; reel 2, sub-reel 1 gives 19. Out-of-range
			// input passes -1 to GetRect.
			int iCalculatedRectID = -1;

			switch (iSubReelID)
			{
				case (0):
					switch (iReelID)
					{
						case (0):
							iCalculatedRectID = 12;
							break;
						case (1):
							iCalculatedRectID = 15;
							break;
						case (2):
							iCalculatedRectID = 18;
							break;
						case (3):
							iCalculatedRectID = 21;
							break;
						case (4):
							iCalculatedRectID = 24;
							break;
					}
					break;
				case (1):
					switch (iReelID)
					{
						case (0):
							iCalculatedRectID = 13;
							break;
						case (1):
							iCalculatedRectID = 16;
							break;
						case (2):
							iCalculatedRectID = 19;
							break;
						case (3):
							iCalculatedRectID = 22;
							break;
						case (4):
							iCalculatedRectID = 25;
							break;
					}
					break;
				case (2):
					switch (iReelID)
					{
						case (0):
							iCalculatedRectID = 14;
							break;
						case (1):
							iCalculatedRectID = 17;
							break;
						case (2):
							iCalculatedRectID = 20;
							break;
						case (3):
							iCalculatedRectID = 23;
							break;
						case (4):
							iCalculatedRectID = 26;
							break;
					}
					break;
			}
			return assetMap_Game.coordLoader_Slot.GetRect(iCalculatedRectID);
		}

		private PhantomRect GetRectForStackedReel(int iReelID)
		{
			// Bounding rect from the top sub-reel's corner to the bottom sub-reel's far corner.
			PhantomPoint topLeftModified = new PhantomPoint(GetRectForStackedSubReel(iReelID, 0).x, GetRectForStackedSubReel(iReelID, 0).y);
			PhantomPoint botRightModified = new PhantomPoint(GetRectForStackedSubReel(iReelID, 2).x + GetRectForStackedSubReel(iReelID, 2).w, GetRectForStackedSubReel(iReelID, 2).y + GetRectForStackedSubReel(iReelID, 2).h);

			return new PhantomRect(topLeftModified.x, topLeftModified.y, botRightModified.x - topLeftModified.x, botRightModified.y - topLeftModified.y);
		}

		private int GetSubReelIDFromPosition(int iColumn, int iRow)
		{
			// Strip index reel + row * 5: row 0 uses strips 0 to 4, row 1 uses 5 to 9, and row 2
			// uses 10 to 14.
			return iColumn + (iRow * 5);
		}

		private void CheckingToStopSpinStreakReels()
		{
			// Stops reels only while the respin is in the SPINSTREAK_YES_SELECTED state.
			if (iMainBonusSubstate == MAIN_STATE_TASK_SPINSTREAK_YES_SELECTED)
			{
				CheckToStopNextReel();
			}
		}

		private void CheckToStopNextReel()
		{
			// Walks the lock-it reels left to right. Each reel that is stopped or locked and not
			// yet handled stops the next reel, unless this pass has already met a locked reel
			// whose left neighbour is still spinning. Example: reel 0 stopped stops reel 1, and
			// reel 1 stopped then stops reel 2 on a later call.
			int i;
			HydraReelSet pSet = GetReelSet(LOCKIT_REEL_SET);
			bool bAllPreviousReelsStopped = true;

			for (i = 0; i < pSet.GetNumberOfReels(); i++)
			{
				if (pSet.IsReelDoneSpinning(i) || pSet.GetReel(i).GetIsReelLocked())
				{
					if (i > 0 && pSet.GetReel(i).GetIsReelLocked() && !pSet.IsReelDoneSpinning(i - 1))
					{
						bAllPreviousReelsStopped = false;
					}

					if (!bReelCheckedAfterStopping[i] && bAllPreviousReelsStopped)
					{
						bReelCheckedAfterStopping[i] = true;

						if (i < pSet.GetNumberOfReels() - 1)
						{
							StopSpinStreakStackedReels(i + 1, false);
						}
					}
				}
			}
		}

		public virtual void StopSpinStreakStackedReels(int iReelID, bool bDoSkillStop)
		{
			int INDEX_Reel;


			// Every sub-reel of the stacked reel stops with a 75 stop time (150 / 2).
			const float SPINSTREAK_REEL_STOPTIME = 150 / 2f;

			HydraStackedReelsReelSet pStackedReelSet = ((HydraStackedReelsReelSet)GetReelSet(LOCKIT_REEL_SET));

			for (INDEX_Reel = 0; INDEX_Reel < ((HydraStackedSlotReel)pStackedReelSet.GetReel(iReelID)).GetNumberOfStackedReels(); INDEX_Reel++)
			{
				pStackedReelSet.StopStackedReel(iReelID, INDEX_Reel, SPINSTREAK_REEL_STOPTIME);
			}
		}

		private void ResetReelCheckArray()
		{
			for (int i = 0; i < bReelCheckedAfterStopping.Length; i++)
			{
				bReelCheckedAfterStopping[i] = false;
			}
		}

		//END ------------------INTRO v1-------------------------------------------
		private void InitLockItDelayBonus()
		{
			// Queues the end of the delay at now, or 750 later when respins remain and not every
			// reel was locked.
			if (!bInstaSpinsEnabled)
			{
				float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

				if (bAllReelsLocked == false)
				{
					if (iCurrentNumOfLockItLinkRespins > 0)
					{
						fCurrentTime += 750.0f;
					}
				}
				pSprite_DummyForBonuses.QueueDummyAction(fCurrentTime, 0);
			}
		}

		private void UpdateLockItDelayBonus()
		{
			// When the delay ends, returns to INIT_ADDTOLOCKIT for the next pass and broadcasts
			// the special event to lockitBonus's subscriber. bAllReelsLocked is recorded once all
			// fifteen sub-reels are locked.
			if (pSprite_DummyForBonuses.ActionsComplete())
			{
				bAllReelsLocked = false;
				iMainBonusSubstate = MAIN_STATE_TASK_INIT_ADDTOLOCKIT;
				SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(8675309, 8675309));

				if (!AreAllReelsLocked() && WasNewCellAddedToMainClump() && bAllReelsLocked == true)
				{
					FadeOutLockItLinkRespinMeter(HydraTime.Time);
				}
				if (AreAllReelsLocked())
				{
					bAllReelsLocked = true;
				}
			}
		}

		private void InitLockItUpdateCreditBonus()
		{
			// Schedules credit changes after an add-to-lockit pass, then moves to mini substate 2.
			// The initial pass turns each jackpot heart in the added containers into a 1x credit
			// heart after its outline flies to the small tally. A respin pass where a new heart
			// joined a counted clump adds one credit to every heart in a container of three or
			// more, 350 apart.
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			float fTimeToLockNewHearts = fStartTime;
			HydraReelSet pBonusSet = GetReelSet(LOCKIT_REEL_SET);
			bool bWasNewCellAdded = false;
			LockItLinkDecoratedSymbol symbol;

			if (bDoingInitialClumping)
			{
				sprites_HeartFlashAnims.Clear();
				//--Update all the credits on the reels for the hearts without an flash 
				foreach (CellContainer initalClumpContainer in addedCellContainers)
				{
					foreach (Cell cell in initalClumpContainer.Cells)
					{
						symbol = (LockItLinkDecoratedSymbol)pBonusSet.GetHydraSymbolImage(cell.XIndex, cell.YIndex);
						if (IsJackpotFeatureSymbol(symbol.GetIndex()))
						{
							if (!bInstaSpinsEnabled)
							{
								pSprites_GoldHeartBannerInitial[cell.XIndex].QueueFadeFromCurrent(fStartTime, 0.0f, 250.0f);

								pSprite_DummyForAudio.QueuePlaySound(fStartTime, assetMap_Game.sample_fx_gold_heart_appear, false);
								pSprite_DummyForAudio.QueuePlaySound(fStartTime, assetMap_Game.samples_fx_heart_to_top_box_whoosh[UnityEngine.Random.Range(0, 4)]);
								pSprite_DummyForAudio.QueuePlaySound(fStartTime + 400.0f, assetMap_Game.sample_fx_gold_heart_remove, false);
							}

							SetHeartFlyColor(symbol.GetIndex());
							// Each jackpot heart takes 333.33 for the flight plus 500 afterward;
							// two jackpot hearts push fStartTime about 1667 later.
							fStartTime += MoveHeartOutlineToSmallTally(fStartTime, symbol.GetMidPosition(), assetMap_Game.coordLoader_Slot.GetMidPoint(44));
							// A jackpot heart shows as 1x the total bet; its jackpot value is paid
							// in the tally from accumulatedJackpotTypes.
							symbol.BaseCreditValue = 1;
							if (!bInstaSpinsEnabled)
							{
								PhantomSprite spriteFlash = assetMap_Game.GetHeartFlashForLockItFeature(LockItLink_HEART_INDEX + 1);
								spriteFlash.SetMidPosition(GetRectForStackedSubReel(cell.XIndex, cell.YIndex - 1).Center());
								spriteFlash.QueueFadeFromCurrent(fStartTime, 1.0f, 0.0f);
								spriteFlash.QueueStartAnimation(fStartTime);
								sprites_HeartFlashAnims.Add(spriteFlash);

								sprites_CreditValuesOnHearts[cell.XIndex][cell.YIndex - 1].QueueFadeFromCurrent(fStartTime, 1.0f, 0.0f);
								sprites_CreditValuesOnHearts[cell.XIndex][cell.YIndex - 1].QueueScale(fStartTime, 0.0f, 1.0f, 100);
								sprites_CreditValuesOnHearts[cell.XIndex][cell.YIndex - 1].QueueChangeText(fStartTime, HydraUtil.GetFormattedNumberStringFromPennies(symbol.BaseCreditValue * GetTotalBetAmount(true), true, (m_iBetPerLine >= 100), false, 1, true));
							}
							fStartTime += 500.0f;
						}
					}
				}

			}
			else
			{
				float RESPIN_INTERPOLATION_TIME = 2000;

				fTimeToLockNewHearts += RESPIN_INTERPOLATION_TIME;

				//--Check to see if any of the new respin hearts are connected to the rest of the container
				foreach (CellContainer addedCellContainer in addedCellContainers)
				{
					// Same test as WasNewCellAddedToMainClump, run on the current copies.
					foreach (CellContainer cellContainers in allCellContainers)
					{
						if (cellContainers.CellCount >= LockItLink_LOCKIT_MAX_SYMBOL_COUNT)
						{
							foreach (Cell cell in addedCellContainer.Cells)
							{
								if (cellContainers.ContainsCell(cell))
								{
									bWasNewCellAdded = true;
									break;
								}
							}
						}

						if (bWasNewCellAdded)
						{
							break;
						}
					}

					if (bWasNewCellAdded)
					{
						break;
					}
				}

				//--Update all the heart spins if there was a new cell added.
				if (bWasNewCellAdded)
				{
					if (bAllReelsLocked == true)
					{
						FadeOutLockItLinkRespinMeter(fStartTime);
					}
					sprites_HeartFlashAnims.Clear();
				
					//--Update all the credits on the reels
					for (int i = 1; i <= 3; i++)
					{
						for (int j = 0; j < pBonusSet.GetNumberOfReels(); j++)
						{
							foreach (CellContainer cellContainer in allCellContainers)
							{
								if (cellContainer.CellCount >= LockItLink_LOCKIT_MAX_SYMBOL_COUNT && cellContainer.ContainsCell(new Cell(j, i)))
								{
									symbol = (LockItLinkDecoratedSymbol)pBonusSet.GetHydraSymbolImage(j, i);
									// Skipped when every cell holds a heart, because the tally
									// then adds three credits to every heart itself.
									if (!AllHeartsLanded())
									{
										if (!bInstaSpinsEnabled)
										{
											PhantomSprite spriteCelebrate = assetMap_Game.GetHeartFlashForLockItFeature(symbol.GetIndex());
											spriteCelebrate.SetMidPosition(GetRectForStackedSubReel(j, i - 1).Center());
											spriteCelebrate.QueueFadeFromCurrent(fStartTime, 1.0f, 0.0f);
											spriteCelebrate.QueueStartAnimation(fStartTime);
											sprites_HeartFlashAnims.Add(spriteCelebrate);
										}
										symbol.BaseCreditValue = symbol.BaseCreditValue + 1;
										if (!bInstaSpinsEnabled)
										{
											sprites_CreditValuesOnHearts[j][i - 1].QueueScale(fStartTime, 1.0f, 0.0f, 100);

											//DELAY
											sprites_CreditValuesOnHearts[j][i - 1].QueueFadeFromCurrent(fStartTime, 1.0f, 0.0f);
											sprites_CreditValuesOnHearts[j][i - 1].QueueChangeText(fStartTime + 100, HydraUtil.GetFormattedNumberStringFromPennies(symbol.BaseCreditValue * GetTotalBetAmount(true), true, (m_iBetPerLine >= 100), false, 1, true));

											// NEXT STEP
											sprites_CreditValuesOnHearts[j][i - 1].QueueScale(fStartTime + 100, 0.0f, 1.0f, 100);
											sprites_CreditValuesOnHearts[j][i - 1].QueuePlaySound(fStartTime + 100, assetMap_Game.sample_fx_heart_count);
											fStartTime += 350;
										}
									}
								}
							}
						}
					}
				}
			}
			if (!bInstaSpinsEnabled)
			{
				pSprite_DummyForBonuses.QueueDummyAction(fStartTime, 0);
			}
			iMiniBonusSubstate = 2;
		}

		private void UpdateLockItUpdateCreditBonus()
		{
			// In substate 2, waits for the scheduled changes, or a tap or insta mode snaps every
			// counted heart's text to its final value. A respin where a heart joined the main
			// clump then refills the meter. Substate 3, after 750, picks the tally (no respins
			// left, or all locked) or the next respin.
			bool bMouseButtonDown = PhantomUtil.IsMouseButtonDown();
			if (iMiniBonusSubstate == 2)
			{
				if (pSprite_DummyForBonuses.ActionsComplete() || bMouseButtonDown || bInstaSpinsEnabled)
				{
					if (bMouseButtonDown || bInstaSpinsEnabled)
					{
						//----END THE CURRENT DUMMY COUNTDOWN
						pSprite_DummyForBonuses.ClearActionsQueue();

						//END ALL QUEUES
						foreach (PhantomSprite spriteCelebrate in sprites_HeartFlashAnims)
						{
							spriteCelebrate.ClearActionsQueue();
							spriteCelebrate.SetFadeLevel(0.0f);
						}

						HydraReelSet symbolSet = GetReelSet(LOCKIT_REEL_SET);
						LockItLinkDecoratedSymbol symbol;
						for (int i = 1; i <= 3; i++)
						{
							for (int j = 0; j < HydraConstants.HYDRA_NUM_SLOT_REELS; j++)
							{
								foreach (CellContainer cellContainer in allCellContainers)
								{
									if (cellContainer.CellCount >= LockItLink_LOCKIT_MAX_SYMBOL_COUNT && cellContainer.ContainsCell(new Cell(j, i)))
									{
										symbol = (LockItLinkDecoratedSymbol)symbolSet.GetHydraSymbolImage(j, i);
										if (!bInstaSpinsEnabled)
										{
											sprites_CreditValuesOnHearts[j][i - 1].ClearActionsQueue();
											sprites_CreditValuesOnHearts[j][i - 1].SetFadeLevel(1.0f);
											sprites_CreditValuesOnHearts[j][i - 1].SetScale(1.0f);
											sprites_CreditValuesOnHearts[j][i - 1].SetText(HydraUtil.GetFormattedNumberStringFromPennies(symbol.BaseCreditValue * GetTotalBetAmount(true), true, (m_iBetPerLine >= 100), false, 1, true));
										}
									}
								}
							}
						}
					}

					//UPDATE THE REST OF THE RESPIN METER - make sure it doesn't overstep the max value
					if (bAllReelsLocked == false && !bDoingInitialClumping && WasNewCellAddedToMainClump())
					{
						if (iCurrentNumOfLockItLinkRespins > 0)
						{
							DeactivateButton(iCurrentNumOfLockItLinkRespins - 1, HydraTime.Time);
						}
						ResetRespinMeterToMax();
					}

					//NEXT STEP
					if (!bInstaSpinsEnabled)
					{
						pSprite_DummyForBonuses.QueueDummyAction(PhantomUtil.PhantomGetTimeMS() + 750, 0);
					}
					iMiniBonusSubstate = 3;

					return;
				}
			}

			if (iMiniBonusSubstate == 3)
			{
				if (pSprite_DummyForBonuses.ActionsComplete())
				{
					if (iCurrentNumOfLockItLinkRespins == 0 || bAllReelsLocked)
					{
						iMainBonusSubstate = MAIN_STATE_TASK_INIT_TALLY;
					}
					else
					{
						iMainBonusSubstate = MAIN_STATE_TASK_INIT_NEXTLOCKIT;
					}
				}
			}
		}
		private void InitLockItTallyBonus()
		{
			// Starts the tally and stops the feature music. When every cell holds a heart, it
			// plays the chain and fifteen particles and adds three credits to each heart, shown at
			// +100, +1100 and +2100; a heart at 4 shows 5, 6 and 7. The tally sound follows 2000
			// later, and the dummy action ending mini substate 4 comes 1500 after that.
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			HydraReelSet pBonusSet = GetReelSet(LOCKIT_REEL_SET);
			LockItLinkDecoratedSymbol symbol;
			bool bAllHeartsLanded = AllHeartsLanded();


			RespinFeatureMusicStop(fStartTime);


			if (bAllHeartsLanded)
			{
				PhantomSprite spriteToAdd;
				int iIndexForEndParticles = 0;
				if (!bInstaSpinsEnabled)
				{
					pSprite_WinAllChain.QueueFade(fStartTime, 0.0f, 1.0f);
					pSprite_WinAllChain.QueueStartAnimation(fStartTime);
					fStartTime += 1000;
					pSprite_WinAllChain.QueueFade(fStartTime, 1.0f, 0.0f);

					for (int i = 0; i < HydraConstants.HYDRA_NUM_SLOT_REELS; i++)
					{
						for (int j = 0; j < 3; j++)
						{
							// particles_WinAll is read at 0 to 14, one per cell in reel-then-row
							// order.
							spriteToAdd = PhantomSpriteFactory.CreateParticleSprite(assetMap_Game.particles_WinAll[iIndexForEndParticles], GetRectForStackedSubReel(i, j).Center(), 0, true, true);
							spriteToAdd.QueueFadeFromCurrent(fStartTime, 1.0f, 0.0f);
							spriteToAdd.QueueStartAnimation(fStartTime);
							sprites_WinAllHearts.Add(spriteToAdd);
							iIndexForEndParticles++;
						}
					}
				}
				for (int iReel = 0; iReel < pBonusSet.GetNumberOfReels(); iReel++)
				{
					for (int iRow = 1; iRow <= 3; iRow++)
					{
						symbol = (LockItLinkDecoratedSymbol)pBonusSet.GetHydraSymbolImage(iReel, iRow);
						symbol.BaseCreditValue++;
						if (!bInstaSpinsEnabled)
						{
							sprites_CreditValuesOnHearts[iReel][iRow - 1].QueueFadeFromCurrent(fStartTime, 1.0f, 0.0f);
							sprites_CreditValuesOnHearts[iReel][iRow - 1].QueueScale(fStartTime, 1.0f, 0.0f, 100);
							sprites_CreditValuesOnHearts[iReel][iRow - 1].QueueChangeText(fStartTime + 100, HydraUtil.GetFormattedNumberStringFromPennies(symbol.BaseCreditValue * GetTotalBetAmount(true), true, (m_iBetPerLine >= 100), false, 1, true));
							sprites_CreditValuesOnHearts[iReel][iRow - 1].QueueScale(fStartTime + 100, 0.0f, 1.0f, 100);
						}
						symbol.BaseCreditValue++;
						if (!bInstaSpinsEnabled)
						{
							sprites_CreditValuesOnHearts[iReel][iRow - 1].QueueScale(fStartTime + 1000, 1.0f, 0.0f, 100);
							sprites_CreditValuesOnHearts[iReel][iRow - 1].QueueChangeText(fStartTime + 1100, HydraUtil.GetFormattedNumberStringFromPennies(symbol.BaseCreditValue * GetTotalBetAmount(true), true, (m_iBetPerLine >= 100), false, 1, true));
							sprites_CreditValuesOnHearts[iReel][iRow - 1].QueueScale(fStartTime + 1100, 0.0f, 1.0f, 100);
						}
						symbol.BaseCreditValue++;
						if (!bInstaSpinsEnabled)
						{
							sprites_CreditValuesOnHearts[iReel][iRow - 1].QueueScale(fStartTime + 2000, 1.0f, 0.0f, 100);
							sprites_CreditValuesOnHearts[iReel][iRow - 1].QueueChangeText(fStartTime + 2100, HydraUtil.GetFormattedNumberStringFromPennies(symbol.BaseCreditValue * GetTotalBetAmount(true), true, (m_iBetPerLine >= 100), false, 1, true));
							sprites_CreditValuesOnHearts[iReel][iRow - 1].QueueScale(fStartTime + 2100, 0.0f, 1.0f, 100);
						}
					}
				}

				if (!bInstaSpinsEnabled)
				{
					pSprite_DummyForAudio.QueuePlaySound(fStartTime, assetMap_Game.sample_fx_heart_count_15_A);
					pSprite_DummyForAudio.QueuePlaySound(fStartTime + 1000, assetMap_Game.sample_fx_heart_count_15_B);
					pSprite_DummyForAudio.QueuePlaySound(fStartTime + 2000, assetMap_Game.sample_fx_heart_count_15_C);
				}
			}
			fStartTime += 2000;

			if (!bInstaSpinsEnabled)
			{
				pSprite_DummyForAudio.QueuePlaySound(fStartTime, assetMap_Game.sample_fx_tally_initiation);
				fStartTime += 1500;
				pSprite_DummyForBonuses.QueueDummyAction(fStartTime, 1);
			}

			iMiniBonusSubstate = 4;
		}

		/// <summary>
		/// Tally steps 4 to 9, advanced by the dummy sprite or a tap. Step 4 adds counted hearts
		/// and recorded jackpots into m_i64BonusWinAmount, 5 grows the small tally into the big
		/// one, and 6 starts the payout. Step 7 counts the big font up, 8 hides the feature and
		/// calibrates back, and 9 ends the bonus.
		/// </summary>
		private void UpdateLockItTallyBonus()
		{
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			// Stepped every frame so the celebration meter moves during the tally.
			pSlotCelebrationManager.UpdateAccumulator();

			if (iMiniBonusSubstate == 4 && pSprite_DummyForBonuses.ActionsComplete())
			{
				HydraReelSet pBonusSet = GetReelSet(LOCKIT_REEL_SET);

				if (!bInstaSpinsEnabled)
				{
					pSprite_SmallTallyFont.QueueFadeFromCurrent(fStartTime, 1, 0);
					pSprite_DummyForAudio.QueuePlaySound(fStartTime, assetMap_Game.sample_fx_heart_14_anticipation_reel_5, false);
				}

				int j = 0;
				// Goes row by row (1 to 3), then reel by reel; each cell in a container of three
				// or more adds BaseCreditValue x total bet once, and break keeps a cell in two
				// containers from counting twice. Example: hearts worth 3, 5 and 7 at total bet 50
				// add 750. j picks the count sample in visit order.
				for (int i = 1; i <= 3; i++)
				{
					for (int container = 0; container < pBonusSet.GetNumberOfReels(); container++)
					{
						foreach (CellContainer cellContainer in allCellContainers)
						{
							if (cellContainer.CellCount >= LockItLink_LOCKIT_MAX_SYMBOL_COUNT && cellContainer.ContainsCell(new Cell(container, i)))
							{
								HydraSymbol bonusGameSymbol = pBonusSet.GetHydraSymbolImage(container, i);
								LockItLinkDecoratedSymbol realBonusGameSymbol = (LockItLinkDecoratedSymbol)bonusGameSymbol;

								m_i64BonusWinAmount += realBonusGameSymbol.BaseCreditValue * GetTotalBetAmount(true);
								if (!bInstaSpinsEnabled)
								{
									sprites_CreditValuesOnHearts[container][i - 1].QueuePlaySound(fStartTime + 100, assetMap_Game.samples_fx_big_heart_count[j++]);
									sprites_CreditValuesOnHearts[container][i - 1].QueuePlaySound(fStartTime + 175, assetMap_Game.samples_fx_heart_to_top_box_whoosh[UnityEngine.Random.Range(0, 4)]);
									sprites_CreditValuesOnHearts[container][i - 1].QueueScale(fStartTime + 100, 1.0f, 0.0f, 300.0f);
								}
								SetHeartFlyColor(realBonusGameSymbol.GetIndex());
								fStartTime += MoveHeartOutlineToSmallTally(fStartTime, realBonusGameSymbol.GetMidPosition(), assetMap_Game.coordLoader_Slot.GetMidPoint(44));
								if (!bInstaSpinsEnabled)
								{
									pSprite_SmallTallyFont.QueueChangeText(fStartTime, HydraUtil.GetFormattedNumberStringFromPennies(m_i64BonusWinAmount, true, (m_iBetPerLine >= 100), false, 1, true));
									sprites_CreditValuesOnHearts[container][i - 1].QueueFadeFromCurrent(fStartTime, 0, 0);
									sprites_CreditValuesOnHearts[container][i - 1].QueueChangeText(fStartTime, string.Empty);
									fStartTime += 500.0f;
								}
								break;
							}
						}
					}
				}

				// Adds GetValueForHeartSymbol x total bet for each reel whose recorded type is a
				// jackpot id. Such a heart inside a counted clump also paid its BaseCreditValue in
				// the loop above.
				for (int INDEX_Reels = 0; INDEX_Reels < accumulatedJackpotTypes.Length; INDEX_Reels++)
				{

					if (IsJackpotFeatureSymbol(accumulatedJackpotTypes[INDEX_Reels]))
					{
						m_i64BonusWinAmount += ((LockItLinkDiamondsMathModel)mathModel).GetValueForHeartSymbol(pBonusSet.GetReelSetID(), accumulatedJackpotSymbolReels[INDEX_Reels], accumulatedJackpotTypes[INDEX_Reels]) * GetTotalBetAmount(true);
						if (!bInstaSpinsEnabled)
						{
							pSprite_SmallTallyFont.QueueChangeText(fStartTime, HydraUtil.GetFormattedNumberStringFromPennies(m_i64BonusWinAmount, true, (m_iBetPerLine >= 100), false, 1, true));
							fStartTime += 500.0f;
						}
					}
				}

				if (!bInstaSpinsEnabled)
				{
					pSprite_DummyForBonuses.QueueDummyAction(fStartTime, 1);
				}
				iMiniBonusSubstate = 5;
			}
			else if (iMiniBonusSubstate == 5)
			{
				// A tap or insta mode snaps the small tally to the full amount and clears the
				// heart texts. The small tally then grows into the big one, and the count-up start
				// and duration are recorded for substate 7.
				bool bMouseButtonDown = PhantomUtil.IsMouseButtonDown();
				if (pSprite_DummyForBonuses.ActionsComplete() || bMouseButtonDown || bInstaSpinsEnabled)
				{
					if (bMouseButtonDown || bInstaSpinsEnabled)
					{
						//----Turn off particle queues
						HydraReelSet pBonusSet = GetReelSet(LOCKIT_REEL_SET);
						if (!bInstaSpinsEnabled)
						{
							pSprite_HeartOutlineFliesToMiniTally.ClearActionsQueue();
							pSprite_HeartOutlineFliesToMiniTally.SetFadeLevel(0.0f);

							pSprite_SmallTallyFont.ClearActionsQueue();
							pSprite_SmallTallyFont.SetFadeLevel(1.0f);
						}

						if (!bInstaSpinsEnabled)
						{
							for (int i = 1; i <= 3; i++)
							{
								for (int j = 0; j < pBonusSet.GetNumberOfReels(); j++)
								{
									foreach (CellContainer cellContainer in allCellContainers)
									{
										if (cellContainer.CellCount >= LockItLink_LOCKIT_MAX_SYMBOL_COUNT && cellContainer.ContainsCell(new Cell(j, i)))
										{
											sprites_CreditValuesOnHearts[j][i - 1].ClearActionsQueue();
											sprites_CreditValuesOnHearts[j][i - 1].SetText(string.Empty);
											sprites_CreditValuesOnHearts[j][i - 1].SetScale(0.0f);
											sprites_CreditValuesOnHearts[j][i - 1].SetFadeLevel(0.0f);
											break;
										}
									}
								}
							}
							pSprite_SmallTallyFont.ClearActionsQueue();
							pSprite_SmallTallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64BonusWinAmount, true, (m_iBetPerLine >= 100), false, 1, true));

							//----END THE CURRENT DUMMY COUNTDOWN
							pSprite_DummyForBonuses.ClearActionsQueue();
						}
					}
					//SHOW THE RESPIN TOTAL DOLLAR AMOUNT

					if (!bInstaSpinsEnabled)
					{
						pSprite_DummyForAudio.QueuePlaySound(fStartTime, assetMap_Game.sample_fx_final_heart_to_top_box);
						fStartTime += 1500;

						sprite_LockItLinkSmallTallyIntro.QueueFadeFromCurrent(fStartTime, 0, 0);

						//BIG TALLY COUNTUP!
						pSprite_SmallTallyFont.QueueFadeFromCurrent(fStartTime, 0, 0);
						pSprite_SmallTallyFont.QueueChangeText(fStartTime, string.Empty);

						pSprite_SmallToBigTallyTrans.QueueFadeFromCurrent(fStartTime, 1, 0);
						pSprite_SmallToBigTallyTrans.QueueStartAnimation(fStartTime);
						fStartTime += pSprite_SmallToBigTallyTrans.GetAEComp().GetAnimationDuration(-1, -1, -1);
						pSprite_SmallToBigTallyTrans.QueueFadeFromCurrent(fStartTime, 0, 0);

						pSprite_BigTallyLoop.QueueFadeFromCurrent(fStartTime, 1, 0);
						pSprite_BigTallyLoop.QueueStartAnimation(fStartTime);
						pSprite_BigTallyFont.QueueFadeFromCurrent(fStartTime, 1, 0);

						tallyCountupStartTime = fStartTime;
						tallyCountupDuration = ((LockItLinkDiamondsCelebrations)pSlotCelebrationManager).GetCountupDurationAccessor(m_i64BonusWinAmount);
						pSprite_DummyForBonuses.QueueDummyAction(fStartTime, 1);
					}
					iMiniBonusSubstate = 6;

				}
			}
			else if (iMiniBonusSubstate == 6 && pSprite_DummyForBonuses.ActionsComplete())
			{
				// Broadcasts the payout start less long_previousJackpot, which the banner already
				// put in the accumulator, then zeroes it.
				if (!bInstaSpinsEnabled)
				{
					//FINAL RESPIN TALLY GRAPHIC - animate big font
					pSprite_DummyForBonuses.QueueDummyAction(fStartTime + tallyCountupDuration, 1);
				}
				((LockItLinkDiamondsCelebrations)pSlotCelebrationManager).SetIsCelebratingLockit(true);
				SlotEventDispatcher.Broadcast(new SlotEventStartPayouts(m_i64BonusWinAmount - long_previousJackpot, GetTotalBetAmount(true), m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin()));
				long_previousJackpot = 0;
				if (!bInstaSpinsEnabled)
				{
					((LockItLinkDiamondsFeatureVisuals)lockitBonusVisuals).StartHeartPulseAnimations();
				}
				iMiniBonusSubstate = 7;
			}
			else if (iMiniBonusSubstate == 7)
			{
				((LockItLinkDiamondsCelebrations)pSlotCelebrationManager).SetWinAmountFadeLevel(0.0f);

				// The font counts up each frame; a tap, insta mode or the end of the count-up
				// shows the full amount and then waits 750.
				CountupTallyFont();

				bool bMouseButtonDown = PhantomUtil.IsMouseButtonDown();
				if (bMouseButtonDown || bInstaSpinsEnabled || pSprite_DummyForBonuses.ActionsComplete())
				{

					SetTallyFont(m_i64BonusWinAmount);
					if (!bInstaSpinsEnabled)
					{
						pSlotCelebrationManager.StopCelebrations();

						//NEXT STEP
						pSprite_DummyForBonuses.ClearActionsQueue();
						pSprite_DummyForBonuses.QueueDummyAction(PhantomUtil.PhantomGetTimeMS() + 750, 0);
					}
					iMiniBonusSubstate = 8;

				}
			}
			else if (iMiniBonusSubstate == 8 && pSprite_DummyForBonuses.ActionsComplete())
			{
				// Hides the feature: the big tally and particles fade, reel visibility returns to
				// main, and the ropes and lockitBonus reset. The meter and heart sprites are
				// cleared, the win meter resets, and the main or free display is calibrated back.
				// Trigger hearts and slide overlays fade back in, and the next step waits 2000.
				if (!bInstaSpinsEnabled)
				{
					pSlotCelebrationManager.StopCelebrations();

					pSprite_BigTallyLoop.ClearActionsQueue();
					pSprite_BigTallyLoop.QueueFadeFromCurrent(fStartTime, 0, 1500);
					pSprite_BigTallyLoop.QueueStopAnimation(fStartTime);

					pSprite_BigTallyFont.QueueFadeFromCurrent(fStartTime, 0, 1500);
					pSprite_BigTallyFont.QueueChangeText(fStartTime, string.Empty);

					foreach (PhantomSprite endParticle in sprites_WinAllHearts)
					{
						if (endParticle != null)
						{
							endParticle.QueueStopAnimation(fStartTime);
							endParticle.QueueFadeFromCurrent(fStartTime, 0.0f, 0.0f);
						}
					}
					pSprite_BlackBox.SetFadeLevel(0.0f);
				}
				GetReelSet(LOCKIT_REEL_SET).SetIsVisible(false);
				GetReelSet(MAIN_GAME_REEL_SET).SetIsVisible(true);
				((LockItLinkDiamondsFeatureVisuals)lockitBonusVisuals).ClearHeartAnimations();
				sprites_HeartLandingPops.Clear();
				sprites_WinAllHearts.Clear();
				ropeAnimHandler.ResetRopeSprites();
				lockitBonus.Reset();
				FadeOutLockItLinkRespinMeter(fStartTime);
				FadeAllHeartSprites(0, 0);
				ClearHeartSprites();
				pSlotCelebrationManager.ResetWinAmount();

				// The accumulator has already been filled with the total before the hearts disappear
				if (IsDoingFreeSpins)
				{
					((LockItLinkDiamondsCelebrations)pSlotCelebrationManager).HackAddToAccumulator(long_storedFreeSpinWinAmount, 0, PhantomUtil.PhantomGetTimeMS());
				}

				//--Change to tally-specific win amounts
				SetToInstantlyCountUpWinAmounts();
				if (IsDoingFreeSpins)
				{
					CalibrateFreeSpins();
				}
				else
				{
					CalibrateNormalSpins();
				}
				FadeTriggerHeartAnimations(0, 1, 0);

				if (_Bonus_SlideSymbolWilds != null && _Bonus_SlideSymbolWilds.bHasPlayedAnimationOnOverlays)
				{
					_Bonus_SlideSymbolWilds.FadeExistingSlideAnimations(1.0f);
				}

				PhantomRect r = assetMap_Game.coordLoader_Slot.GetRect(47);
				if (!bInstaSpinsEnabled)
				{
					pSprite_BigTallyFont.SetMidPosition(r.Center());
					pSprite_BigTallyFont.ClearActionsQueue();
					pSprite_BigTallyFont.SetFadeLevel(0.0f);
				}
				iMiniBonusSubstate = 9;
				float fDelayBeforePayoutMessage = 2000;
				if (!bInstaSpinsEnabled)
				{
					pSprite_DummyForBonuses.QueueDummyAction(fStartTime + fDelayBeforePayoutMessage, 0);
				}
				
			}
			else if (iMiniBonusSubstate == 9 && pSprite_DummyForBonuses.ActionsComplete())
			{
				// Outside free spins, turns on the feature-paid text; the jackpot flags are
				// cleared and the lock-it celebration mode is switched off.
				CheckPayoutStatus();
				if (!IsDoingFreeSpins)
				{
					bDisplayLockItPayText = true;
				}

				bDoingGrandJackpot = false;
				bDoingMajorJackpot = false;
				pSlotCelebrationManager.StopCelebrations();
				((LockItLinkDiamondsCelebrations)pSlotCelebrationManager).SetDoingLockItLinkFeature(false);
			}
		}

		private void FadeOutLockItLinkRespinMeter(float fTime)
		{
			// Hides the meter, its intro and all five buttons from fTime.
			if (!bInstaSpinsEnabled)
			{
				sprite_LockItStaticMeter.QueueFadeFromCurrent(fTime, 0.0f, 0.0f);
				sprite_LockItLinkMeterIntro.QueueFadeFromCurrent(fTime, 0.0f, 0.0f);



				for (int i = 0; i < pSprite_GamesRemain_Buttons.Length; i++)
				{
					pSprite_GamesRemain_Buttons[i].ClearActionsQueue();
					pSprite_GamesRemain_Buttons[i].QueueFadeFromCurrent(fTime, 0.0f, 0.0f);
				}
			}
		}

		private void StepDownRespinMeterOnce(float fTime)
		{
			// Moves the meter down one: the lit button deactivates at fTime, and the new count's
			// button lights 300 later. Example: going from 3 to 2 turns off button 2 and lights
			// button 1. At 0 nothing lights, and the index becomes -1.
			float fStepDownDuration = 100.0f;
			if (iPreviousGamesRemainButtonIndex >= 0)
			{
				DeactivateButton(iPreviousGamesRemainButtonIndex, fTime);
			}
			fTime += fStepDownDuration;
			if (iCurrentNumOfLockItLinkRespins > 0)
			{
				ActivateButton(iCurrentNumOfLockItLinkRespins - 1, fTime + 200);
			}
			iPreviousGamesRemainButtonIndex = iCurrentNumOfLockItLinkRespins - 1;
		}

		private void ResetRespinMeterToMax()
		{
			// Refills the meter to the initial count and lights its top button, with the max-spin
			// particle and reset sound there.
			iPreviousGamesRemainButtonIndex = iNumInitialLockItLinkSpins - 1;
			for (int i = 0; i < iPreviousGamesRemainButtonIndex; i++)
			{
				DeactivateButton(iPreviousGamesRemainButtonIndex, 0);
			}
			iCurrentNumOfLockItLinkRespins = iNumInitialLockItLinkSpins;
			if (!bInstaSpinsEnabled)
			{
				sprite_RespinMeterMaxSpinParticle.SetMidPosition(pSprite_GamesRemain_Buttons[iCurrentNumOfLockItLinkRespins - 1].GetMidPosition());
				sprite_RespinMeterMaxSpinParticle.QueueFadeFromCurrent(HydraTime.Time, 1.0f, 0.0f);
				sprite_RespinMeterMaxSpinParticle.QueueStartAnimation(HydraTime.Time);
				assetMap_Game.sample_fx_spins_reset.Play();
			}
			ActivateButton(iPreviousGamesRemainButtonIndex, 0);
		}

		private void ActivateButton(int iButtonIndex, float fTime = 0)
		{
			// fTime 0 means now. The composition is flipped only when it was playing the
			// deactivate way; the button then snaps to full fade and plays at fTime.
			if (fTime == 0)
			{
				fTime = HydraTime.Time;
			}
			if (bSpinMeterAECompIsPlayingInTheActivateDirection[iButtonIndex] != true)
			{
				pSprite_GamesRemain_Buttons[iButtonIndex].GetAEComp().FlipPlayback();
				bSpinMeterAECompIsPlayingInTheActivateDirection[iButtonIndex] = true;
			}
			if (!bInstaSpinsEnabled)
			{
				pSprite_GamesRemain_Buttons[iButtonIndex].QueueFade(fTime, 0f, 1.0f, 0f);
				pSprite_GamesRemain_Buttons[iButtonIndex].QueueStartAnimation(fTime);
			}
		}

		private void DeactivateButton(int iButtonIndex, float fTime = 0)
		{
			// Mirrors ActivateButton: flips to the deactivate direction if needed and replays,
			// leaving the fade as it is.
			if (fTime == 0)
			{
				fTime = HydraTime.Time;
			}
			if (bSpinMeterAECompIsPlayingInTheActivateDirection[iButtonIndex] != false)
			{
				pSprite_GamesRemain_Buttons[iButtonIndex].GetAEComp().FlipPlayback();
				bSpinMeterAECompIsPlayingInTheActivateDirection[iButtonIndex] = false;
			}

			if(!bInstaSpinsEnabled)
			{
				pSprite_GamesRemain_Buttons[iButtonIndex].QueueStartAnimation(fTime);
			}
		}

		private PhantomPoint GetGamesRemainingButtonMidpoint(int index)
		{
			// Button i uses coordinate point i + 2 (2 to 6); other indexes fall back to point 0.
			int iIndex = 0;
			switch (index)
			{
				case (0):
					iIndex = 2;
					break;
				case (1):
					iIndex = 3;
					break;
				case (2):
					iIndex = 4;
					break;
				case (3):
					iIndex = 5;
					break;
				case (4):
					iIndex = 6;
					break;
			}

			return assetMap_Game.coordLoader_Slot.GetMidPoint(iIndex);
		}

		private void RespinFeatureMusicStart(float fTime)
		{
			// Feature music loops from fTime until RespinFeatureMusicStop fades it over 500 at the
			// tally.
			if (!bInstaSpinsEnabled)
			{
				pSprite_DummyForAudio.QueuePlaySound(fTime, assetMap_Game.sample_music_heart_to_heart_feature_loop, true);
			}
		}

		private void RespinFeatureMusicStop(float fTime)
		{
			if (!bInstaSpinsEnabled)
			{
				pSprite_DummyForAudio.QueueFadeOutSound(fTime, 500, assetMap_Game.sample_music_heart_to_heart_feature_loop, false);
			}
		}

		private void SetupMathForLockit(List<Cell> initialClump)
		{
			// Hands the clump cells to the math model as the current pattern and resets its reel
			// probabilities for the lock-it spins.
			List<SlotSymbolPosition> initialLockitLinkSpinPositions = new List<SlotSymbolPosition>();

			foreach (Cell cell in initialClump)
			{
				initialLockitLinkSpinPositions.Add(new SlotSymbolPosition(cell.XIndex, cell.YIndex));
			}
			((LockItLinkDiamondsMathModel)mathModel).SetCurrentPatternIndex(initialLockitLinkSpinPositions);
			((LockItLinkDiamondsMathModel)mathModel).ResetReelProbs(true);
		}


		//-----------------------------HELPER METHODS------------------------------

		private bool IsFeatureHeartSymbol(int symbolIndex)
		{
			// Any of the five heart ids: the regular heart or one of the four jackpot hearts.
			return (symbolIndex == LockItLink_HEART_INDEX || symbolIndex == Jackpot_GRAND_HEART_INDEX || symbolIndex == Jackpot_MAJOR_HEART_INDEX || symbolIndex == Jackpot_MINOR_HEART_INDEX || symbolIndex == Jackpot_MINI_HEART_INDEX);
		}

		private bool IsNormalFeatureSymbol(int symbolIndex)
		{
			return (symbolIndex == LockItLink_HEART_INDEX);
		}

		private bool IsJackpotFeatureSymbol(int symbolIndex)
		{
			return (symbolIndex == Jackpot_GRAND_HEART_INDEX || symbolIndex == Jackpot_MAJOR_HEART_INDEX || symbolIndex == Jackpot_MINOR_HEART_INDEX || symbolIndex == Jackpot_MINI_HEART_INDEX);
		}

		private void SetWinningLinesForRespinBonus(BonusInformation pBonusInfo)
		{
			// Fills the lock-it bonus line. It picks the first row with at least three landed
			// hearts (hearts in row 2 on reels 0, 1 and 3 give row 2) and collects that row's
			// hearts from GetAppropriateReelSet. It then adds every symbol on the current dummy
			// winning lines and attaches the line to the main or free set.
			PhantomArrayList<HydraSymbol> pSlidesOnPayline = new PhantomArrayList<HydraSymbol>();
			HydraSymbol checkSymbol = null;
			HydraReelSet pSet = GetAppropriateReelSet();
			//Create our winning line info object.
			WinningLineInfo pDummyLine = pBonusInfo.line;
			int iRowForFeature = -1;

			//Set the winning line type, keep all other things.
			pBonusInfo.line.winningLineType = WinningLineTypes.BONUS;

			for (int i = 0; i < pList_LandedHeartPositions.Length; i++)
			{
				if (pList_LandedHeartPositions[i].Size() >= 3)
				{
					iRowForFeature = i + 1;
					break;
				}
			}
			for (int iReels = 0; iReels < pSet.GetNumberOfReels(); iReels++)
			{
				for (int iRows = 1; iRows < pSet.GetNumberOfVisibleRowsForReel(iReels) + 1; iRows++)
				{
					checkSymbol = pSet.GetHydraSymbolImage(iReels, iRows);
					if (iRowForFeature == iRows && IsFeatureHeartSymbol(checkSymbol.GetIndex()))
					{
						pDummyLine.AddSymbolOfInterest(iReels, iRows);

						pDummyLine.SetWinningHydraSymbol(checkSymbol);
						pSlidesOnPayline.Add(checkSymbol);
					}
				}
			}

			PhantomArrayList<WinningLineInfo> dummyLines = pSet.GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
			for (int i = 0; i < dummyLines.Size(); i++)
			{
				PhantomArrayList<HydraSymbol> currentSymbolsOnPayline = dummyLines.At(i).GetSymbolsInPayline();
				for (int j = 0; j < currentSymbolsOnPayline.Size(); j++)
				{
					pSlidesOnPayline.Add(currentSymbolsOnPayline.At(j));
				}
			}

			pDummyLine.winningSymbolCount = pSlidesOnPayline.Size();
			pDummyLine.SetSymbolsInPayline(pSlidesOnPayline);

			pBonusInfo.line = pDummyLine;
			pListReelSets[(IsDoingFreeSpins) ? FREE_SPIN_GAME_REEL_SET : MAIN_GAME_REEL_SET].AddWinningLine(pBonusInfo.line);
		}

		private long GetValueForNormalLockItSymbol(int iReelSetID, int iSlotReelID)
		{
			// Values the regular heart by reel from the main set's table, regardless of
			// iReelSetID.
			long temp = ((LockItLinkDiamondsMathModel)mathModel).GetValueForHeartSymbol(MAIN_GAME_REEL_SET, iSlotReelID, LockItLink_HEART_INDEX);
			return temp;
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

		private bool ShouldDoLockIt()
		{
			// True when any visible row holds three or more hearts anywhere across the five reels;
			// they need not touch, e.g. row 3 with hearts on reels 0, 2 and 4.
			int iReel,iRow;
			for (iRow = 1; iRow <= 3; iRow++)
			{
				int HeartsOnReel = 0;
				for (iReel = 0; iReel < HydraConstants.HYDRA_NUM_SLOT_REELS; iReel++)
				{
					if (IsFeatureHeartSymbol(GetAppropriateReelSet().GetSymbolImageIndex(iReel, iRow)))
					{
						HeartsOnReel++;
					}
				}

				if (HeartsOnReel >= 3)
				{
					return true;
				}
			}
			return false;
		}

		private int RowIndexOfHeartOnReelTwo()
		{
			// First row with three or more hearts that includes reel 2, or -1.
			for (int i = 1; i <= 3; i++)
			{
				int HeartsOnReel = 0;
				bool bHeartOnReelTwo = false;
				for (int j = 0; j < HydraConstants.HYDRA_NUM_SLOT_REELS; j++)
				{
					if (IsFeatureHeartSymbol(GetAppropriateReelSet().GetSymbolImageIndex(j, i)))
					{
						HeartsOnReel++;
						if (j == 2)
						{
							bHeartOnReelTwo = true;
						}
					}
				}

				if (HeartsOnReel >= 3 && bHeartOnReelTwo)
				{
					return i;
				}
			}

			return -1;
		}
		
		private void SetInitialNumberOfLockItSpin()
		{
			// The respin count is the cell count of the first added container when a new cell
			// joined a counted clump, so three cells give three respins; otherwise the initial
			// count is 0. A true result from WasNewCellAddedToMainClump means the AddedCells copy
			// has at least one entry.
			if (WasNewCellAddedToMainClump())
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

		private bool AreAllReelsLocked()
		{
			// True only when all fifteen sub-reels are locked.
			HydraStackedReelsReelSet masterReelSet = ((HydraStackedReelsReelSet)GetReelSet(LOCKIT_REEL_SET));

			for (int i = 0; i < HydraConstants.HYDRA_NUM_SLOT_REELS; i++)
			{
				HydraStackedSlotReel currentReel = (HydraStackedSlotReel)masterReelSet.GetReel(i);
				for (int j = 0; j < 3; j++)
				{
					if (currentReel.GetSubReel(j).GetIsReelLocked() == false)
					{
						return false;
					}
				}
			}
			return true;
		}

		private bool AllHeartsLanded()
		{
			// False as soon as any lock-it cell in rows 1 to 3 holds a non-heart.
			HydraReelSet pSet = GetReelSet(LOCKIT_REEL_SET);
			bool bAllLandedHearts = true;
			for (int i = 0; i < pSet.GetNumberOfReels(); i++)
			{
				for (int iRow = 1; iRow <= 3; iRow++)
				{
					if (!IsFeatureHeartSymbol(pSet.GetSymbolImageIndex(i, iRow)))
					{
						bAllLandedHearts = false;
						break;
					}
				}
			}

			return bAllLandedHearts;
		}

		private void FadeAllHeartSprites(float fDelayFade, float fade)
		{
			// Queues the same delayed fade on the credit sprites of the added cells and on every
			// gold heart sprite.
			if (!bInstaSpinsEnabled)
			{
				foreach (CellContainer addedCellContainer in addedCellContainers)
				{
					foreach (Cell cell in addedCellContainer.Cells)
					{
						sprites_CreditValuesOnHearts[cell.XIndex][cell.YIndex - 1].QueueFade(HydraTime.Time + fDelayFade, fade, 0.0f);
					}
				}

				foreach (PhantomSprite sprites in pSprites_GoldHeartBannerInitial)
				{
					if (sprites != null)
					{
						sprites.QueueFade(HydraTime.Time + fDelayFade, fade, 0);
					}
				}
			}
		}

		private void ClearHeartSprites()
		{
			// Empties all credit texts, drops the gold heart sprites and marks every reel's
			// jackpot type -1, so the next tally ignores them.
			if (!bInstaSpinsEnabled)
			{
				for (int i = 0; i < sprites_CreditValuesOnHearts.Length; i++)
				{
					for (int j = 0; j < sprites_CreditValuesOnHearts[i].Length; j++)
					{
						sprites_CreditValuesOnHearts[i][j].SetFadeLevel(0.0f);
						sprites_CreditValuesOnHearts[i][j].SetText(string.Empty);
						sprites_CreditValuesOnHearts[i][j].SetScale(1.0f);
					}
				}
			}

			for (int i = 0; i < pSprites_GoldHeartBannerInitial.Length; i++)
			{
				pSprites_GoldHeartBannerInitial[i] = null;
			}

			for (int i = 0; i < accumulatedJackpotTypes.Length; i++)
			{
				accumulatedJackpotTypes[i] = -1;
			}
		}

		private void SetHeartFlyColor(int symbolIndex)
		{
			// The flying outline is gold for jackpot hearts and blue otherwise.
			if (!bInstaSpinsEnabled)
			{
				if (IsJackpotFeatureSymbol(symbolIndex))
				{
					pSprite_HeartOutlineFliesToMiniTally.SetColor(assetMap_Game.color_GoldHeart);
				}
				else
				{
					pSprite_HeartOutlineFliesToMiniTally.SetColor(assetMap_Game.color_BlueHeart);
				}
			}
		}

		private float MoveHeartOutlineToSmallTally(float fTime, PhantomPoint start, PhantomPoint end)
		{
			// Fades in, moves from start to end and fades out over 333.33. It returns that time so
			// callers advance their timeline by it.
			float fPartingTime = 333.333333F;
			if (!bInstaSpinsEnabled)
			{
				pSprite_HeartOutlineFliesToMiniTally.QueueFadeFromCurrent(fTime, 1, 0);
				pSprite_HeartOutlineFliesToMiniTally.QueueStartAnimation(fTime);
				pSprite_HeartOutlineFliesToMiniTally.QueueMove(fTime, start, end, fPartingTime);
				pSprite_HeartOutlineFliesToMiniTally.QueueFadeFromCurrent(fTime + fPartingTime, 0, 0);
			}
			return fPartingTime;
		}

		private void CountupTallyFont()
		{
			// Shows the share of the total that matches elapsed time, clamped to 0-1. Example:
			// 1500 into 3000 with 800 to pay shows 400.
			float progressRatioOfCountupTime = (PhantomUtil.PhantomGetTimeMS() - tallyCountupStartTime) / tallyCountupDuration;
			if (progressRatioOfCountupTime > 1.0f)
			{
				progressRatioOfCountupTime = 1.0f;
			}
			else if (progressRatioOfCountupTime < 0.0f)
			{
				progressRatioOfCountupTime = 0.0f;
			}
			long convertedValue = (long)(m_i64BonusWinAmount * progressRatioOfCountupTime);
			SetTallyFont(convertedValue);
		}

		private void SetTallyFont(long value)
		{
			if (!bInstaSpinsEnabled)
			{
				pSprite_BigTallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(value, true, (m_iBetPerLine >= 100), true, 1, true));
			}
		}

		//--------------------------------------------------TALLY v3
		#region Lockit Handler v3

		private void InitLockItLinkAnytimeBonus()
		{
			// Restarts the feature state machine and stores the meter value, less any jackpot
			// already shown, for tally substate 8 to put back during free spins.
			iMainBonusSubstate = MAIN_STATE_TASK_INIT_ZEROSTATE;
			long_storedFreeSpinWinAmount = pSlotCelebrationManager.GetCurrentValue() - long_previousJackpot;
		}

		private void UpdateLockItLinkAnytimeBonus()
		{
			// Stepped once per UpdateBonus: each INIT state runs its setup and moves on, and each
			// UPDATE state waits for its own exit.
			switch (iMainBonusSubstate)
			{
				case (MAIN_STATE_TASK_INIT_ZEROSTATE):
					iMainBonusSubstate = MAIN_STATE_TASK_INIT_ADDTOLOCKIT;
					break;
				case (MAIN_STATE_TASK_INIT_ADDTOLOCKIT):
					InitLinkingBonus();
					iMainBonusSubstate = MAIN_STATE_TASK_UPDATE_ADDTOLOCKIT;
					break;
				case (MAIN_STATE_TASK_UPDATE_ADDTOLOCKIT):
					UpdateLinkingBonus();

					break;

				case (MAIN_STATE_TASK_INIT_UNWIND):
					InitLockItUpdateCreditBonus();
					iMainBonusSubstate = MAIN_STATE_TASK_UPDATE_UNWIND;
					break;
				case (MAIN_STATE_TASK_UPDATE_UNWIND):
					UpdateLockItUpdateCreditBonus();
					break;
				case (MAIN_STATE_TASK_INIT_DELAY):
					InitLockItDelayBonus();
					iMainBonusSubstate = MAIN_STATE_TASK_UPDATE_DELAY;
					break;
				case (MAIN_STATE_TASK_UPDATE_DELAY):
					UpdateLockItDelayBonus();
					break;
				case (MAIN_STATE_TASK_INIT_TALLY):
					InitLockItTallyBonus();
					iMainBonusSubstate = MAIN_STATE_TASK_UPDATE_TALLY;
					break;
				case (MAIN_STATE_TASK_UPDATE_TALLY):
					UpdateLockItTallyBonus();
					break;

				case (MAIN_STATE_TASK_INIT_NEXTLOCKIT):
					// Next respin: clears the per-reel stop flags and spins the lock-it reels. In
					// insta mode the landing handler runs for all fifteen sub-reels right away.
					// One respin is used and the meter steps down.
					ResetReelCheckArray();
					if (bCheatGaffLockItLinkSpins)
					{
						iMainBonusSubstate = MAIN_STATE_TASK_SPINSTREAK_YES_WAIT;
						return;
					}
					if (!bInstaSpinsEnabled)
					{
						assetMap_Game.sample_fx_start_spin.Play();
					}
					GetReelSet(LOCKIT_REEL_SET).SpinAllReels(fFirstReelSpinDuration, mathModel);
					if (bInstaSpinsEnabled)
					{
						for (int i = 0; i < HydraConstants.HYDRA_NUM_SLOT_REELS; i++)
						{
							for (int j = 0; j < 3; j++)
							{
								HandleReelLandedEventForStackedReels(LOCKIT_REEL_SET, i, j);
							}
						}
					}
					iCurrentNumOfLockItLinkRespins--;
					StepDownRespinMeterOnce(PhantomUtil.PhantomGetTimeMS());
					iMainBonusSubstate = MAIN_STATE_TASK_SPINSTREAK_YES_SELECTED;
					break;
				case (MAIN_STATE_TASK_SPINSTREAK_YES_WAIT):
					if (!bCheatGaffLockItLinkSpins)
					{
						iMainBonusSubstate = MAIN_STATE_TASK_INIT_NEXTLOCKIT;
					}
					break;
				case (MAIN_STATE_TASK_SPINSTREAK_YES_SELECTED):
					// Reels stop in sequence through CheckToStopNextReel until none are spinning.
					CheckingToStopSpinStreakReels();
					if (!GetReelSet(LOCKIT_REEL_SET).AnyReelIsSpinning())
					{
						iMainBonusSubstate = MAIN_STATE_TASK_SPINSTREAK_YES_UPDATE;
					}
					break;
				case (MAIN_STATE_TASK_SPINSTREAK_YES_UPDATE):
					iMainBonusSubstate = MAIN_STATE_TASK_INIT_DELAY;
					break;

			}
		}
		private void SetupAndFadeInHeartTriggerAnimations(float fDelayFadeInTime)
		{
			// Places a trigger animation at each heart's old position, taken from the main or free
			// set, at full fade after the delay. Nothing is built without an initial clump or in
			// insta mode.
			float fStartTime = HydraTime.Time;
			ClumpingReport initialClumpReport = grid.InitialClumpReport;
			HydraReelSet pMainOrFreeOnlyReelSet;

			if (IsDoingFreeSpins)
			{
				pMainOrFreeOnlyReelSet = GetReelSet(FREE_SPIN_GAME_REEL_SET);
			}
			else
			{
				pMainOrFreeOnlyReelSet = GetReelSet(MAIN_GAME_REEL_SET);
			}

			if (initialClumpReport != null)
			{
				CopyCellList(initialClumpReport.NewPositions, pList_NewPositionsAfterInitialClump);
				CopyCellList(initialClumpReport.OldPositions, pList_OldPositionsBeforeInitialClump);
				for (int i = 0; i < initialClumpReport.OldPositions.Count; i++)
				{
					HydraSymbol endConsolidationContainer = pMainOrFreeOnlyReelSet.GetHydraSymbolImage(initialClumpReport.OldPositions[i].XIndex, initialClumpReport.OldPositions[i].YIndex);
					int iSymbolIndex = endConsolidationContainer.GetIndex();
					PhantomPoint position = GetRectForStackedSubReel(initialClumpReport.OldPositions[i].XIndex, initialClumpReport.OldPositions[i].YIndex - 1).Center();
					if (!bInstaSpinsEnabled)
					{
						PhantomSprite animForTransition = assetMap_Game.GetHeartTriggerAnimation(iSymbolIndex, ((LockItLinkDecoratedSymbol)endConsolidationContainer).GetDecoratorFontSprite());
						animForTransition.SetMidPosition(position);
						animForTransition.QueueFade(fStartTime + fDelayFadeInTime, 1, 1);
						sprites_HeartTriggerAnim.Add(animForTransition);
					}
				}
			}
		}

		private void PlayTriggerHeartAnimations(float fDelayFadeTime)
		{
			// Starts every trigger animation after the delay.
			float fStartTime = HydraTime.Time;
			if (!bInstaSpinsEnabled)
			{
				foreach (PhantomSprite spriteHeartAnim in sprites_HeartTriggerAnim)
				{
					if (spriteHeartAnim != null)
					{
						spriteHeartAnim.QueueStartAnimation(fStartTime + fDelayFadeTime);
					}
				}
			}
		}

		private void FadeTriggerHeartAnimations(float fDelayFadeTime, float fEndFadeLevel, float fFadeDuration)
		{
			// Fades each trigger animation from its current level to fEndFadeLevel.
			// InitLinkingBonus fades them out, and tally substate 8 brings them back.
			float fStartTime = HydraTime.Time;
			if (!bInstaSpinsEnabled)
			{
				foreach (PhantomSprite spriteHeartAnim in sprites_HeartTriggerAnim)
				{
					if (spriteHeartAnim != null)
					{
						spriteHeartAnim.QueueFade(fStartTime + fDelayFadeTime, spriteHeartAnim.GetFadeLevel(), fEndFadeLevel, fFadeDuration);
					}
				}
			}
		}

		private PhantomSprite GetGlobalReelframeScalingSprite()
		{
			return pSprite_NullSpriteForPaylineRenderer;
		}

		private float GetGlobalReelframeScale()
		{
			// The null sprite's scale, which the payline renderer reads.
			return GetGlobalReelframeScalingSprite().GetScale();


		}
		private void ClearGlobalScaleCountdown()
		{
			GetGlobalReelframeScalingSprite().ClearActionsQueue();
		}

		#endregion

		protected virtual float GetWinningSymbolMaxScale()
		{
			// Maximum scale of a winning symbol in the payline renderer.
			return 1.1f;
		}

		protected override void StartPaylineCycling(int iSetID)
		{
			//Always call the base game function first.
			base.StartPaylineCycling(iSetID);
		}

		private float GetPaylineScaleDuration()
		{
			// Insta mode shortens the symbol scaling to 5.
			return ((bInstaSpinsEnabled) ? 5.0f : 250.0f);
		}

		public override void HandleOpenPaycharts()
		{
			// Help screen sounds: opening plays pSample_help, and navigation plays entry 1 of each
			// list.
			base.HandleOpenPaycharts();
			assetMap_HydraBase.pSample_help.Play();
		}

		protected override float GetPostPayDelayTime()
		{
			// No post-pay delay on a spin that triggers the lock-it feature.
			return ((ShouldDoLockIt()) ? 0 : base.GetPostPayDelayTime());
		}

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			base.HandleReturnToGamePaychart(e);
			assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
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

		protected override void PostSpinCleanup() 
		{
			base.PostSpinCleanup();
			// Broadcasts the same special event as UpdateLockItDelayBonus after the base cleanup.
			SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(8675309, 8675309));
		}

		public override long GetTotalBetAmount(bool includeFeatureBet)
		{
			// Total bet is bet per line x 50 whether or not the feature bet is included, so 2
			// gives 100. Every heart credit and jackpot value in this class is multiplied by it.
			return (m_iBetPerLine * 50);
		}

		public override long GetMaxTotalBetAmount(bool includeFeatureBet)
		{
			// Maximum total bet, using the same x 50.
			return (GetMaxBetPerLine() * 50);
		}
		#endregion
	}
}
