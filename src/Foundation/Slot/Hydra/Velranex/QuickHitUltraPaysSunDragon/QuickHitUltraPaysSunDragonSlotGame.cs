/*
 * Runs a five-reel ways-pay slot on HydraReelSlotGame. It builds one reel set per
 * QuickHitUltraPaysSunDragonReelSetTypes entry from a shared symbol list, and moves per-reel
 * curtain sprites that change how many rows of each reel are active. After each spin
 * SetupPostSpinVariables counts bonus and quick-hit symbols per reel. Those counts drive the
 * landing effects and AddPrePayBonusRoundsToQueue, which queues a pick'em leading into free spins,
 * a retrigger or a jackpot-meter celebration. Bonus rounds run as a substate machine of enter,
 * update and exit delegates keyed by BonusIDs, and most steps wait on dummy sprite actions or
 * HydraTime timers. A developer cheat window can force reel stops, curtain configurations and
 * pick'em outcomes through fields on the math model.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitUltraPaysSunDragon
{
	using System.Collections.Generic;
	using UnityEngine;
	using Unity.IL2CPP.CompilerServices;
  
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class QuickHitUltraPaysSunDragonSlotGame : HydraReelSlotGame
	{
		/// <summary>
		/// Number of free spins granted by a trigger; the same amount is added to the remaining
		/// spins and to the displayed total on every retrigger.
		/// </summary>
		private const int INT_Freegames_spinCount = 8;

		/// <summary>
		/// Built in InitAssetBundles from the first game-specific bundle; nearly every other Init
		/// method reads it, so InitAssetBundles has to run first. OnDelayedCleanup sets it back to
		/// null.
		/// </summary>
		private QuickHitUltraPaysSunDragonAssetMap 	_assetMap_Game;

		/// <summary>
		/// One HydraSymbol per symbol index; the same array is handed to every reel set in
		/// InitReelSets, so pays and behaviours set on it apply to all sets.
		/// </summary>
		private HydraSymbol[] 						_symbols_Game;
		/// <summary>
		/// Base-game info text sprites; only index 0 starts visible, and SwitchInfoText cross-fades
		/// to the next one every third SPIN_ENDED event.
		/// </summary>
		private PhantomSprite[]						_sprites_Infotext;

		/// <summary>
		/// Counts SPIN_ENDED events up to 3; CycleToJackpotMeterInfotextIndex also zeroes it so the
		/// cycle restarts after a jackpot hit.
		/// </summary>
		private int									_int_InfotextSpinCount 		 = 0;
		/// <summary>
		/// Index of the visible base-game info text, wrapped to 0..3 by UpdateInfotextIndex.
		/// </summary>
		private int									_iInfotextIndexTracker 		 = 0;
		/// <summary>
		/// Free-spin number shown on the info text; ResetSpinBasedVariables writes it to the
		/// display and then increments it, so the first free spin shows 1.
		/// </summary>
		private int									_ifreeSpinCount				 = 0;
		/// <summary>
		/// Total free spins shown on the info text; 8 after each base spin, raised by
		/// INT_Freegames_spinCount on each retrigger.
		/// </summary>
		private int									_itotalSpin					 = 0;

		/// <summary>
		/// Set by UpdateTransOut when the free-spin win is positive; it makes HandleWinningSpin
		/// time its dimming off the BONUS_DRAGON animation, and the next base spin clears it.
		/// </summary>
		private bool								_bLeavingFreeSpins			 = false;

		/// <summary>
		/// Simulated pick counter for insta-spin mode; PickemButtonClicked pre-increments it, so
		/// the first automatic pick is button 1.
		/// </summary>
		private int									_iSimulationPick				 = 0;

		//  Bonus Substates
    	private Dictionary<int, System.Action<float>> bonusEnterFuncs;
		/// <summary>
		/// Per-substate update delegates; UpdateMyBonuses indexes this dictionary directly, so any
		/// substate entered through InitMyBonus needs an entry here or the lookup throws.
		/// </summary>
		private Dictionary<int, System.Action> bonusUpdateFuncs;
		/// <summary>
		/// Only JACKPOT and TRANS_OUT have exit delegates; SwitchToSubstate skips the exit step for
		/// any other substate.
		/// </summary>
		private Dictionary<int, System.Action<float>> bonusExitFuncs;
		/// <summary>
		/// Active bonus substate, or -1 when none is running; UpdateMyBonuses treats -1 as the end
		/// of the bonus.
		/// </summary>
		private int							iCurrentSubstate;
		/// <summary>
		/// Index into pListReelSets of the set that is spinning; only SwitchReelSets changes it,
		/// and GetCurrentReelSet reads it.
		/// </summary>
		private int							_iCurrentReelSet			= 0;

		//  Sprite Members
		private PhantomPoint 						_point_CenterScreen;

		//  Rect Members
		private PhantomRect 						_rect_ReelFrame;
		/// <summary>
		/// Reel rectangles from coords 10 to 14 in reel order; curtain flash particles clip to them
		/// and the bonus-hit particles sit on entries 1 to 3.
		/// </summary>
		private List<PhantomRect> 					_rects_Reels;

		/// <summary>
		/// Background texture sprite; it is positioned at the screen centre, so _point_CenterScreen
		/// must already be set.
		/// </summary>
		private PhantomSprite 						_aeComp_BKG;
		private PhantomSprite						_sprite_ReelPlate;
		private PhantomSprite 						_sprite_ReelFrame;
		private PhantomSprite 						_sprite_ReelFrameDividers;
        
		private PhantomSprite 						_sprite_BlackBackground;


		/// <summary>
		/// Invisible sprite used only to queue timed sounds; a queued sound plays only while
		/// UpdateGameObjects keeps calling Update on it.
		/// </summary>
		private PhantomSprite 						_sprite_SoundHandler;                
        
		private PhantomSprite 						_sprite_BonusDummyAction;				//  Used to indicate the end of a bonus animation

		//  Bonus Members
		private List<int>							_list_bonusSymbolReels;
		/// <summary>
		/// Bonus-trigger particles for reels 1 to 3, indexed by m_nBonusTriggerSoundsPlayed in
		/// HandleBonusSymbolLanding.
		/// </summary>
		private PhantomSprite[]						_sprites_BonusHit;
		/// <summary>
		/// Clip rectangles from coords 11 to 13, paired by index with _sprites_BonusHit so each
		/// particle is cut to its own reel.
		/// </summary>
		private PhantomRect[]						_rects_BonusSymbolClipRect;

		/// <summary>
		/// Winning line of bonus symbols built when free spins trigger;
		/// SetTriggeredBonusSymbolsToAnimate draws and animates it.
		/// </summary>
		private WinningLineInfo						_line_BonusSymbols;
		
		//  Curtains / Intro members
		private const float							CURTAIN_MOVE_TIME = 1500f;
		/// <summary>
		/// Replaces the 500 ms first-reel spin set in ResetSpinBasedVariables whenever a curtain
		/// animates; it is longer than CURTAIN_MOVE_TIME.
		/// </summary>
		private const float							FIRST_REEL_SPIN_TIME_WITH_CURTAIN = 2500f;
		
		/// <summary>
		/// One curtain sprite per reel, built from coords 16 to 20; MoveCurtains indexes this list
		/// by reel.
		/// </summary>
		private List<PhantomSprite> 				_sprites_Curtains;
		private List<PhantomSprite> 				_sprites_CurtainDividers;
		
		/// <summary>
		/// Height of one symbol cell (coord 21); a curtain moves this far for every row added or
		/// removed.
		/// </summary>
		private float								_fSymbolHeight;

		/// <summary>
		/// Gates AdvanceWinningLines; false at spin start and set only when the dimming-delay timer
		/// reaches HandleWinningSpinAfterDelay.
		/// </summary>
		private bool								bCanStartPaylineCycling;
		/// <summary>
		/// Delay before payline cycling starts, taken from a symbol animation's duration in
		/// InitPostAssetVariables and again in HandleWinningSpin.
		/// </summary>
		private float								_fSymbolDimmingDuration;
		
		/// <summary>
		/// True for CURTAIN_MOVE_TIME after a base-game curtain animation starts; OkayToDoSkillStop
		/// refuses while it is set.
		/// </summary>
		private bool 								_bCurtainsCurrentlyMoving		= false;

		/// <summary>
		/// Reel heights last applied by an animated base-game curtain move; SwitchBackToBaseReels
		/// restores them after free spins.
		/// </summary>
		private int[]								_iBaseCurtainConfiguration;

		//  Fill Up Curtain Reel Members
		private List<PhantomSprite>					_sprites_CurtainReelFlashParticles;
		
		/// <summary>
		/// Border and divider flashes; they start invisible and are shown only when base-game
		/// curtains raise on some reel.
		/// </summary>
		private PhantomSprite						_sprite_CurtainBorderFlash;
		private PhantomSprite						_sprite_CurtainDividerFlash;

		//  Meter Upgrades members
		private PhantomSprite						_sprite_JackpotMeter;
		/// <summary>
		/// Top meter text shows the quick-hit pay for (9 - tracker) symbols and the bottom text
		/// shows it for one symbol fewer.
		/// </summary>
		private PhantomSprite 						_sprite_JackpotMeterFontTop;
		private PhantomSprite						_sprite_JackpotMeterFontBottom;
		/// <summary>
		/// Alias for whichever meter text (top or bottom) the last jackpot hit landed on;
		/// DoJackpotAnimations fades it.
		/// </summary>
		private PhantomSprite						_sprite_JackpotMeterFont;
		private PhantomSprite						_sprite_JackpotWinner;
		/// <summary>
		/// Alias for whichever bang-up sprite (top or bottom) the last jackpot hit landed on;
		/// DoJackpotAnimations restarts it.
		/// </summary>
		private PhantomSprite						_sprite_JackpotQuickHit;
		/// <summary>
		/// Two bang-up compositions: [0] at coord 111 for the top row and [1] at coord 110 for the
		/// bottom row.
		/// </summary>
		private PhantomSprite[]						_sprite_JackpotQuickHits;

		//  Lands Members
		private PhantomSprite[]						_sprites_QuickHitLand;
		/// <summary>
		/// Quick-hit symbol count per reel, one entry per column, rebuilt by SetupPostSpinVariables
		/// and read by HandleAnySymbolLanding.
		/// </summary>
		private List<int> 							_list_QuickHitSymbolHits;
		/// <summary>
		/// Quick-hit symbols in landing order; UpdateGameObjects pairs entry i with
		/// _sprites_QuickHitLand[i] to keep the particle on its symbol.
		/// </summary>
		private List<HydraSymbol>					_list_QuickHitSymbols;


		/// <summary>
		/// Clip rectangle for the winner animation, chosen in CycleToJackpotMeterInfotextIndex from
		/// coord 112 (bottom) or 113 (top).
		/// </summary>
		private PhantomRect 						_rect_JackpotWinner;

		/// <summary>
		/// Index into LAYERS_JackpotMeter of the top meter row; the row below uses index + 1.
		/// </summary>
		private int									_iJackpotMeterInfotextIndexTracker	= 0;
		/// <summary>
		/// Total quick-hit symbols this spin; at 5 or more a JACKPOT bonus is queued and
		/// UpdateGameObjects keeps replaying the jackpot animation until it is reset.
		/// </summary>
		private int									_iQuickHitSymbols					= 0;

		//  Pickem Members
		private PhantomSprite						_sprite_PickemBonusDummyAction;
		private PhantomSprite						_sprite_BonusScroll;
		private PhantomSprite						_sprite_PickEmLayout;
		private PhantomSprite						_sprite_PickEmLayoutFrame;
		private PhantomSprite						_sprite_TransInFans;
		private PhantomSprite						_sprite_PickEmTopLayout;
		private PhantomSprite						_sprite_TransInFansOnTop;
		private PhantomSprite						_sprite_TransInBKG;
		private PhantomSprite						_sprite_InfoTextFP;
		
		/// <summary>
		/// Full-screen clip rect; in RenderGameOverlay its height shrinks to 0 over about 1100 ms
		/// to wipe the transition away.
		/// </summary>
		private PhantomRect							_rect_BonusScrollClipper;
		/// <summary>
		/// Reveal rect for the transition background; its y moves toward 0 over about 1100 ms while
		/// h is kept at 0.99 - y.
		/// </summary>
		private PhantomRect							_rect_BKGExpander;
		/// <summary>
		/// Saved full height, used to restore _rect_BonusScrollClipper at the start of each
		/// transition.
		/// </summary>
		private float								_fTotalScreenHeight;
		/// <summary>
		/// Saved lower-right y of coord 1, used to restart _rect_BKGExpander at the start of each
		/// transition.
		/// </summary>
		private float								_fTotalScreenYPosition;
		/// <summary>
		/// Set by the StartTransitionClipping timer; RenderGameOverlay shrinks the clipper while it
		/// is true.
		/// </summary>
		private bool								_bIsTransitionAdjusting;
		/// <summary>
		/// Set by the StartTransitionExpansion timer; RenderGameOverlay grows the expander while it
		/// is true.
		/// </summary>
		private bool 								_bIsTransitionExpanding;
		/// <summary>
		/// Frame timestamp shared by both transition animations; each start resets it so the first
		/// frame's delta is small.
		/// </summary>
		private float								_fPreviousTime;
		
		
		
		/// <summary>
		/// Pick'em buttons; PickemButtonClicked indexes this list by the button's event ID, so
		/// event IDs and list positions must line up.
		/// </summary>
		private List<HydraPhantomButton>			_buttons_Pickem;
		/// <summary>
		/// Box colour for each prize-type index, six in all.
		/// </summary>
		private PhantomColor[]						_colors_PickemBoxColors;
		/// <summary>
		/// Prize sequence for the active pick'em; each click takes the next prize, and the
		/// unselected reveal then takes one more per unpicked button.
		/// </summary>
		private PhantomPrizeList<QuickHitUltraPaysSunDragonPrize>		_prizes_Pickem;
		/// <summary>
		/// Ways boxes created by picks, grouped by prize type; a WILD pick stores a texture sprite
		/// under the WILD key.
		/// </summary>
		private Dictionary<int, List<PhantomSprite>> _sprites_PickemTypeToWaysBoxes;
		private Dictionary<int, List<PhantomSprite>> _sprites_PickemTypeToFireworkTextures;
		private PhantomRect							_rect_DimPickemRect;
		/// <summary>
		/// Marks which prize types already have their top-layout ways value set during
		/// DetermineCorrespondingWaysForPrizeTypes.
		/// </summary>
		private bool[]								_bools_HaveWeDeterminedWaysForThisType;
		/// <summary>
		/// Pick count per prize type; a wild adds one to all six, and reaching THREE_IN_A_ROW ends
		/// the pick'em.
		/// </summary>
		private Dictionary<int, int>					_dict_PickemPrizeTypeToNumberOfTimesSelected;
		/// <summary>
		/// Three checkmark layers per prize type, in the order they light: the first pick of a type
		/// shows entry 0.
		/// </summary>
		private Dictionary<int, List<int>>				_dict_PickemPrizeTypeToCheckMarkLayers;
		private PhantomSprite						_sprite_LowestLayerBlackOverlay;
		private PhantomSprite						_sprite_HighestLayerBlackOverlay;
		/// <summary>
		/// Button indexes already picked; EnterPickemRevealUnselectedSubstate skips them.
		/// </summary>
		private List<int>							_ints_PickemSelectedButtonIds;
		/// <summary>
		/// Sprites created for unpicked buttons during the reveal; released in SetupFreeSpinReels.
		/// </summary>
		private List<PhantomSprite>					_sprites_PickemUnselectedPrizes;
		private PhantomSprite						_sprite_PickemBurst;
		private PhantomSprite						_sprite_PickemAmbient;
		private PhantomSprite						_sprite_PickemInfotext;
		private PhantomSprite						_sprite_PickemYouWon;
		/// <summary>
		/// For each reel, the You Won layers of its three squares, filled in InitPhantomSprites.
		/// </summary>
		private int[][]								_ints_CelYouWonOrangeSquareLayersForEachReel;
		private PhantomSprite 						_sprite_WinningPickemBurstFirework;
		private PhantomSprite						_sprite_LosingPickemBurstFirework;
		private PhantomSprite 						_sprite_PickemFireworkFlashing;

		/// <summary>
		/// Set when a retrigger is queued; AddPostPayBonusRoundsToQueue then skips TRANS_OUT, and
		/// the next free spin clears it.
		/// </summary>
		private bool								_bDidRetrigger = false;

		private PhantomSprite						_sprite_Retrigger;
		/// <summary>
		/// Dummy-action sprite timing the retrigger banner; UpdateRetriggerBonus waits for it.
		/// </summary>
		private PhantomSprite 						_sprite_RetriggerBonusTimer;


		
		/// <summary>
		/// Number of picks made in the current pick'em.
		/// </summary>
		private int 								buttonsclicked;
		/// <summary>
		/// Set when a prize type reaches THREE_IN_A_ROW; it blocks further clicks and changes the
		/// draw order in RenderGameOverlay.
		/// </summary>
		private bool								bPickemCompleted;
		/// <summary>
		/// Blocks clicks while a pick is being revealed; the wait-for-input substate clears it.
		/// </summary>
		private bool								bRevealing;
		/// <summary>
		/// Prize type of the winning prize; its boxes and fireworks are drawn as winners.
		/// </summary>
		private int									_iWinningPrizeType;
		/// <summary>
		/// Prize revealed by the most recent click.
		/// </summary>
		private QuickHitUltraPaysSunDragonPrize		currentPrize;
		/// <summary>
		/// Prize the bonus awards; its ReelConfiguration sets the free-spin curtains and its
		/// iPrizeValue fills the You Won text.
		/// </summary>
		private QuickHitUltraPaysSunDragonPrize		winningPrize;
		/// <summary>
		/// Firework layer for the most recently picked button, used by the 250 ms timer that lights
		/// the burst.
		/// </summary>
		private int 								_iCurrentFireworkBurstLayerToEnable;



		// Cheat: Ability to force Wild Multiplier
		private bool								_bCheatWildMultiplierUsingPickem		= false;
		private bool								_bCheatWildMultiplierShouldAdd			= false;

		//  Cheat: Curtains / Base Config Selector
		private const int 							CHEAT_LAST_TITLE_BUTTON_ID = 1;
		/// <summary>
		/// Curtain cheat labels: two titles, one label per base config, then "Reset" in the last
		/// slot.
		/// </summary>
		private string[]							_sCurtainCheatText;
		/// <summary>
		/// Index of the Reset button, which is the last curtain cheat button.
		/// </summary>
		private int									CHEAT_CURTAIN_RESET_BUTTON_ID;
		private int									_iCheatCurtainNumberOfSelections = 0;
		/// <summary>
		/// Curtain configurations offered by the curtain cheats; a chosen value is passed unchanged
		/// to the math model's _iCHEATBaseCurtainConfig.
		/// </summary>
		private int[]								_ints_BaseCurtainConfigs;
		/// <summary>
		/// Button index of the "Cycle Curtains" cheat, kept so its label and colour can be updated.
		/// </summary>
		private int									_iCheatCycleCurtainButtonId;
		/// <summary>
		/// When true, each base spin hands the math model the next entry of
		/// _ints_BaseCurtainConfigs.
		/// </summary>
		private bool								_bCheatCyclingCurtainConfigs	= false;
		/// <summary>
		/// Next index into _ints_BaseCurtainConfigs to use while cycling; wraps to 0.
		/// </summary>
		private int									_iCHEATCurrentCyclingCurtainConfig = 0;
		/// <summary>
		/// Config chosen in the curtain pick'em cheat but not yet committed; -1 means none, and Set
		/// commits it.
		/// </summary>
		private int 								_iBaseGameCurtainPickemSelectedConfig = -1;

		//  Cheat: Ways Pickem Pickem
		private string[]							_sWaysPickemCheatText;
		/// <summary>
		/// Bucket chosen in the ways cheat but not yet committed; -1 means none.
		/// </summary>
		private int									_iCHEATWaysPickemBucketSelected					= -1;
		/// <summary>
		/// Pick order built by the ways cheat; InitPickemBonus uses it in place of the math model's
		/// list for one bonus.
		/// </summary>
		private PhantomPrizeList<QuickHitUltraPaysSunDragonPrize>		_prizes_CHEATPickemPrizeList;
		/// <summary>
		/// Winning prize that goes with _prizes_CHEATPickemPrizeList.
		/// </summary>
		private QuickHitUltraPaysSunDragonPrize 		_prize_CHEATPickemWinningPrize;

		/// <summary>
		/// Prizes of the chosen bucket; their list positions match the six ways cheat buttons.
		/// </summary>
		private PhantomPrizeList<QuickHitUltraPaysSunDragonPrize>		_prizes_CHEATBucketPrizes;
		/// <summary>
		/// Button-index boundaries of the ways cheat window, set in InitWaysPickemCheats.
		/// </summary>
		private int 								CHEAT_WAYS_PICKEM_RESET_BUTTON_ID;
		private int 								CHEAT_WAYS_PICKEM_LAST_BUCKET_BUTTON_ID;

		private int 								CHEAT_WAYS_PICKEM_FIRST_WAYS_BUTTON_ID;
		private int 								CHEAT_WAYS_PICKEM_LAST_WAYS_BUTTON_ID;
		private int									CHEAT_WAYS_PICKEM_LAST_WAYS_BUTTON_ID_TO_SKIP_1;
		private int									CHEAT_WAYS_PICKEM_LAST_WAYS_BUTTON_ID_TO_SKIP_2;
		/// <summary>
		/// Pick count per prize type within the ways cheat, used to detect three of a kind.
		/// </summary>
		private Dictionary<int, int>					_dict_CHEATWaysTypeToNumberOfTimesSelected;
		/// <summary>
		/// True once the cheat pick order contains three of one type.
		/// </summary>
		private bool								_bCHEATPickemCheatCompleted		= false;
		/// <summary>
		/// Tells InitPickemBonus to use the cheat lists; InitPickemBonus clears it again, so the
		/// cheat applies to one bonus.
		/// </summary>
		private bool								_bCHEATUseCheatPicks			= false;

		public QuickHitUltraPaysSunDragonSlotGame() : base()
		{
		}
		
		#region	UTILITIES
		
		/// <summary>
		/// Millisecond clock from PhantomUtil; every queued sprite action in this class is timed
		/// against it.
		/// </summary>
		private float CurrentTime
		{
			get
			{
				return PhantomUtil.PhantomGetTimeMS();
			}
		}
		
		/// <summary>
		/// Drops the asset map and sound sprite references before base cleanup.
		/// </summary>
		protected override void OnDelayedCleanup()
		{
			_assetMap_Game = null;
			_sprite_SoundHandler = null;
			base.OnDelayedCleanup();
		}
		
		/// <summary>
		/// Paychart pages load on demand from the slot's paychart folder.
		/// </summary>
		protected override HydraPaychart GetNewHydraPaychart()
		{
			return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
		}
		
		/// <summary>
		/// Returns the same sample that EnterTransOut plays when leaving free spins.
		/// </summary>
		public override PhantomSample GetIntroMusic()
		{
			return _assetMap_Game.sample_FG_TransOut;
		}
		
		#endregion	//	UTILITIES
		
		#region	PRE INIT
		
		/// <summary>
		/// Builds the asset map from the first game-specific bundle; the dictionary indexer throws
		/// if that bundle was not loaded.
		/// </summary>
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			
			string sBundle_Game = SlotInfo.GameSpecificBundles[0];

			_assetMap_Game = new QuickHitUltraPaysSunDragonAssetMap(pLoadedBundles[sBundle_Game], stageWidth, stageHeight);
		}
		
		/// <summary>
		/// Sets 50 paylines all bet, default bet per line, and registers the bonus substate
		/// delegates. It also allocates the lists and flags that later spins and bonuses fill.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			
			m_iNumberOfPaylines = 50;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
			
			_iCurrentReelSet = 0;
			// -1 means no bonus substate is active.
			iCurrentSubstate = -1;
			bonusEnterFuncs	= new Dictionary<int, System.Action<float>>();
			// Enter delegates receive the switch time so they can queue timelines from it.
			bonusEnterFuncs.Add((int)BonusIDs.PICKEM_TRANS_IN, 	EnterPickemTransInSubstate );
			bonusEnterFuncs.Add((int)BonusIDs.TRANS_OUT, 		EnterTransOut );
			bonusEnterFuncs.Add((int)BonusIDs.PICKEM_WAIT_FOR_INPUT,	EnterPickemWaitForUserInputSubstate );
			bonusEnterFuncs.Add((int)BonusIDs.PICKEM_REVEAL_SELECTION,	EnterPickemRevealSelectionSubstate );
			bonusEnterFuncs.Add((int)BonusIDs.PICKEM_REVEAL_UNSELECTED, EnterPickemRevealUnselectedSubstate );
			bonusEnterFuncs.Add((int)BonusIDs.PICKEM_YOU_WON, 			EnterPickemYouWonSubstate );
			bonusEnterFuncs.Add((int)BonusIDs.JACKPOT,					 EnterJackpotBonus );
			
			bonusUpdateFuncs = new Dictionary<int, System.Action>();
			bonusUpdateFuncs.Add((int)BonusIDs.PICKEM_TRANS_IN, 	UpdatePickemTransInSubstate );
			bonusUpdateFuncs.Add((int)BonusIDs.TRANS_OUT, 		UpdateTransOut );
			bonusUpdateFuncs.Add((int)BonusIDs.PICKEM_WAIT_FOR_INPUT, UpdatePickemWaitForUserInputSubstate );
			bonusUpdateFuncs.Add((int)BonusIDs.PICKEM_REVEAL_SELECTION, UpdatePickemRevealSelectionSubstate );
			bonusUpdateFuncs.Add((int)BonusIDs.PICKEM_REVEAL_UNSELECTED, UpdatePickemRevealUnselectedSubstate );
			bonusUpdateFuncs.Add((int)BonusIDs.PICKEM_YOU_WON, UpdatePickemYouWonSubstate );
			bonusUpdateFuncs.Add((int)BonusIDs.JACKPOT,				 UpdateJackpotBonus );
			
			// Exit delegates exist for two substates only; both end by calling CheckPayoutStatus.
			bonusExitFuncs = new Dictionary<int, System.Action<float>>();
			bonusExitFuncs.Add((int)BonusIDs.JACKPOT,				 ExitJackpotBonus );
			bonusExitFuncs.Add((int)BonusIDs.TRANS_OUT,				 ExitTransOut );
			
			// Allocated once here and cleared per spin in SetupPostSpinVariables.
			_list_bonusSymbolReels = new List<int>();
			_list_QuickHitSymbolHits = new List<int>();
			_list_QuickHitSymbols = new List<HydraSymbol>();
			
			_bCurtainsCurrentlyMoving = false;

			_buttons_Pickem = new List<HydraPhantomButton>();
			_dict_PickemPrizeTypeToNumberOfTimesSelected = new Dictionary<int, int>();
			_ints_PickemSelectedButtonIds = new List<int>();
			_sprites_PickemUnselectedPrizes = new List<PhantomSprite>();

			_bools_HaveWeDeterminedWaysForThisType = new bool[6]; // Wild + 5
			ResetPickemWaysDetermined();


			_bIsTransitionAdjusting = false;
			_bIsTransitionAdjusting = false;
			
		}

		/// <summary>
		/// Clears all six flags so the next DetermineCorrespondingWaysForPrizeTypes fills every
		/// type's top-layout value again.
		/// </summary>
		private void ResetPickemWaysDetermined()
		{
			for(int i = 0; i < 6; ++i)
			{
				_bools_HaveWeDeterminedWaysForThisType[i] = false;
			}
		}
		
		/// <summary>
		/// Reel rects must exist before InitPhantomSprites, which positions the bonus and flash
		/// sprites on them.
		/// </summary>
		protected override void InitCoords()
		{
			base.InitCoords();
			
			_rects_Reels = new List<PhantomRect>();
			_rects_Reels.Add(_assetMap_Game.Coords.GetRect(10));
			_rects_Reels.Add(_assetMap_Game.Coords.GetRect(11));
			_rects_Reels.Add(_assetMap_Game.Coords.GetRect(12));
			_rects_Reels.Add(_assetMap_Game.Coords.GetRect(13));
			_rects_Reels.Add(_assetMap_Game.Coords.GetRect(14));
		}

		/// <summary>
		/// Resets the info-text counters and shows meter rows 0 and 1: with tracker 0 the top shows
		/// the 9-symbol pay and the bottom the 8-symbol pay. It relies on the meter sprites from
		/// InitPhantomSprites.
		/// </summary>
		public override void InitInfotexts()
		{
			base.InitInfotexts();

			_ifreeSpinCount = 1;
			_itotalSpin = 8;

			_int_InfotextSpinCount 		 = 0;
			_iInfotextIndexTracker 		 = 0;
			_iJackpotMeterInfotextIndexTracker = 0;

			_sprite_JackpotQuickHits[0].GetAEComp().SetLayerDisabled(QuickHitUltraPaysSunDragonSlotEnums.LAYERS_JackpotMeter[_iJackpotMeterInfotextIndexTracker], false);
			_sprite_JackpotMeterFontTop.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetQuickHitJackpotValue(9 - _iJackpotMeterInfotextIndexTracker), m_iBetPerLine >= 1000000000L, m_iBetPerLine >= 100L, false, 1, ShowAsCash));

			_sprite_JackpotQuickHits[1].GetAEComp().SetLayerDisabled(QuickHitUltraPaysSunDragonSlotEnums.LAYERS_JackpotMeter[_iJackpotMeterInfotextIndexTracker+1], false);
			_sprite_JackpotMeterFontBottom.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetQuickHitJackpotValue(9 - _iJackpotMeterInfotextIndexTracker - 1), m_iBetPerLine >= 1000000000L, m_iBetPerLine >= 100L, false, 1, ShowAsCash));

			// The array holds 4 sprites while the loop runs over the texture count, so the asset
			// map may supply at most 4 textures; UpdateInfotextIndex also wraps at 4.
			_sprites_Infotext = new PhantomSprite[4];
			for(int i = 0; i < _assetMap_Game._textures_Infotext.Length; ++i)
			{
				_sprites_Infotext[i] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._textures_Infotext[i], _assetMap_Game.Coords.GetMidPoint(8), i == 0 ? 1.0f : 0.0f);
			}
		}

		// Delegate Methods
		private long GetQuickHitJackpotValue(int symbolCount)
		{
			// Quick-hit pay for the given symbol count from the math model, scaled by total bet;
			// the meter text therefore changes whenever the bet changes.
			return ((QuickHitUltraPaysSunDragonMathModel)mathModel).GetQuickHitPays(symbolCount) * GetTotalBetAmount();
		}

		/// <summary>
		/// Every third SPIN_ENDED switches the info text: counts 1 and 2 do nothing, count 3
		/// switches and returns to 0.
		/// </summary>
		private void HandleUpdateInfoText(SlotEvent e)
		{
			_int_InfotextSpinCount++;

			if(_int_InfotextSpinCount == 3)
			{
				SwitchInfoText();

				_int_InfotextSpinCount = 0;
			}
		}

		/// <summary>
		/// Cycles 0, 1, 2, 3, 0.
		/// </summary>
		private void UpdateInfotextIndex() { _iInfotextIndexTracker = (_iInfotextIndexTracker + 1) % 4; }
		/// <summary>
		/// Wraps at 4; readers also use tracker + 1, so LAYERS_JackpotMeter must have at least five
		/// entries.
		/// </summary>
		private void UpdateJackpotMeterInfotextIndex() { _iJackpotMeterInfotextIndexTracker = (_iJackpotMeterInfotextIndexTracker + 1) % 4; }

		/// <summary>
		/// Moves the meter to the row matching a jackpot hit and plays the win animation. The new
		/// location is 9 - count, capped at the table length minus 2. For example, with 6 symbols
		/// and a table that allows index 3, the target is 3: if the tracker was already 2, the
		/// bottom row (8 - 2 = 6 symbols) is highlighted; otherwise the tracker jumps to 3 and the
		/// top row (9 - 3 = 6) is used.
		/// </summary>
		private void CycleToJackpotMeterInfotextIndex(int iSymbolCount)
		{
			_sprite_JackpotMeterFont = _sprite_JackpotMeterFontBottom;
			_sprite_JackpotQuickHit = _sprite_JackpotQuickHits[1];

			// Bottom-row winner and font coords; the top-row branch below switches to 111 and 113.
			int iWinnerLoc = 110;
			int iMeterFontLoc = 112;

			_sprite_JackpotQuickHits[0].GetAEComp().SetLayerDisabled(QuickHitUltraPaysSunDragonSlotEnums.LAYERS_JackpotMeter[_iJackpotMeterInfotextIndexTracker], true);
			_sprite_JackpotQuickHits[1].GetAEComp().SetLayerDisabled(QuickHitUltraPaysSunDragonSlotEnums.LAYERS_JackpotMeter[_iJackpotMeterInfotextIndexTracker+1], true);

			// We want to calculate where the jackpot meter should be at
			int iNewJackpotMeterLocation = Mathf.Min(QuickHitUltraPaysSunDragonSlotEnums.LAYERS_JackpotMeter.Length - 2, (9 - iSymbolCount));
			// Figure out if we were at the previous location of the jackpot meter
			// or if we went super high up or jumped
			int iPreviousHandledLocation = iNewJackpotMeterLocation - 1;

			// A count of 5 always sets the tracker to the new location and keeps the bottom row.
			if(iSymbolCount == 5)
			{
				_iJackpotMeterInfotextIndexTracker = iNewJackpotMeterLocation;
			}
			else if(iPreviousHandledLocation != _iJackpotMeterInfotextIndexTracker)
			{
				_iJackpotMeterInfotextIndexTracker = iNewJackpotMeterLocation;

				_sprite_JackpotMeterFont = _sprite_JackpotMeterFontTop;
				_sprite_JackpotQuickHit = _sprite_JackpotQuickHits[0];
				iWinnerLoc				 = 111;
				iMeterFontLoc 			  = 113;
			}

			// Restarts the three-spin info cycle after a jackpot.
			_int_InfotextSpinCount = 0;
			UpdateJackpotMeterFontValues();
			
			// The winner animation is clipped to the chosen row when drawn in
			// RenderSymbolOverlayLayer.
			_rect_JackpotWinner = _assetMap_Game.Coords.GetRect(iMeterFontLoc);

			PhantomPoint quickHitWinnerLoc = _assetMap_Game.Coords.GetMidPoint(iWinnerLoc);
			_sprite_JackpotWinner.SetMidPosition(quickHitWinnerLoc);

			// Plays only while the celebration manager is counting up a win.
			DoJackpotAnimations();
		}

		/// <summary>
		/// Jackpot timeline: at once the winner shows and starts, the bang-up starts, and the meter
		/// text fades out over 250 ms. At +2000 ms the text fades back and the winner fades out,
		/// and a dummy action is queued on the winner. UpdateGameObjects replays this sequence
		/// whenever the winner's actions finish and the spin still has 5 or more quick-hit symbols.
		/// </summary>
		private void DoJackpotAnimations()
		{
			// Jackpot animations
			if(pSlotCelebrationManager.IsWinAmountAdjusting())
			{
				// Holds the start time; 2000 ms is added to it below.
				float fCombinedBangUpAndStingerDurations = CurrentTime;
				
				float fSampleFadeDuration 		= 250.0f;
				float fDummyActionDelayDuration = 2000.0f;

				// Stop it in case it's still playing
				_sprite_JackpotWinner.StopAnimation();
				_sprite_JackpotQuickHit.StopAnimation();

				// Makes the winner visible again after a previous run faded it out.
				_sprite_JackpotWinner.SetFadeLevel(1.0f);
				_sprite_JackpotWinner.QueueStartAnimation(CurrentTime);
				_sprite_JackpotMeterFont.QueueFade(CurrentTime, 0, fSampleFadeDuration);

				_sprite_JackpotQuickHit.QueueStartAnimation(CurrentTime);

				// Move time forward and fade things out
				fCombinedBangUpAndStingerDurations += fDummyActionDelayDuration;

				// At +2000 ms the meter text returns and the winner fades out, both over 250 ms.
				_sprite_JackpotMeterFont.QueueFade(fCombinedBangUpAndStingerDurations, 1.0f, fSampleFadeDuration);
				_sprite_JackpotWinner.QueueFade(fCombinedBangUpAndStingerDurations, 0.0f, fSampleFadeDuration);

				// Add a dummy action after the appropriate amount of time has elapsed
				_sprite_JackpotWinner.QueueDummyAction(fCombinedBangUpAndStingerDurations, fDummyActionDelayDuration);
			}
		}

		/// <summary>
		/// Lights the layers for tracker and tracker + 1 and rewrites both texts from the current
		/// bet; SetBetPerLine also calls this so the shown pays follow the bet.
		/// </summary>
		private void UpdateJackpotMeterFontValues()
		{
			// Set numbers for winning meter
			_sprite_JackpotQuickHits[0].GetAEComp().SetLayerDisabled(QuickHitUltraPaysSunDragonSlotEnums.LAYERS_JackpotMeter[_iJackpotMeterInfotextIndexTracker], false);
			_sprite_JackpotQuickHits[1].GetAEComp().SetLayerDisabled(QuickHitUltraPaysSunDragonSlotEnums.LAYERS_JackpotMeter[_iJackpotMeterInfotextIndexTracker+1], false);
			_sprite_JackpotMeterFontTop.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetQuickHitJackpotValue(9 - _iJackpotMeterInfotextIndexTracker), m_iBetPerLine >= 1000000000L, m_iBetPerLine >= 100L, false, 1, ShowAsCash));
			_sprite_JackpotMeterFontBottom.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetQuickHitJackpotValue(9 - _iJackpotMeterInfotextIndexTracker - 1), m_iBetPerLine >= 1000000000L, m_iBetPerLine >= 100L, false, 1, ShowAsCash));
		}

		/// <summary>
		/// Hides the current meter layer pair, advances the tracker and shows the next pair. In the
		/// base game it also fades the current info text out over 250 ms and fades the next one in
		/// over the following 250 ms. During free spins only the meter moves.
		/// </summary>
		protected virtual void SwitchInfoText()
		{
			// Set Info Animations
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

			// Make the JackpotMeter reflect their updated values
			_sprite_JackpotQuickHits[0].GetAEComp().SetLayerDisabled(QuickHitUltraPaysSunDragonSlotEnums.LAYERS_JackpotMeter[_iJackpotMeterInfotextIndexTracker], true);
			_sprite_JackpotQuickHits[1].GetAEComp().SetLayerDisabled(QuickHitUltraPaysSunDragonSlotEnums.LAYERS_JackpotMeter[_iJackpotMeterInfotextIndexTracker+1], true);

			UpdateJackpotMeterInfotextIndex();

			// Set numbers for winning meter
			UpdateJackpotMeterFontValues();

			// The free-spin info text is handled separately, so base info texts do not cycle in
			// free spins.
			if(!IsDoingFreeSpins)
			{
				float fFadeDuration = 250.0f;
				// Fade out the currently displayed text
				_sprites_Infotext[_iInfotextIndexTracker].QueueFade(fCurrentTime, 1.0f, 0.0f, fFadeDuration);
				// Increment the info text index counter
				UpdateInfotextIndex();
				// Fade in the next text
				_sprites_Infotext[_iInfotextIndexTracker].QueueFade(fCurrentTime + fFadeDuration, 0.0f, 1.0f, fFadeDuration);
			}

		}

		#endregion	//	PRE INIT

		#region	INITIALIZE GAME ASSETS

		/// <summary>
		/// HandleUpdateInfoText is added here and removed in RemoveSlotEventListeners, so the
		/// three-spin cycle runs only while listeners are attached.
		/// </summary>
		public override void AddSlotEventListeners()
		{
			base.AddSlotEventListeners();
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_ENDED, HandleUpdateInfoText);
		}
		
		public override void RemoveSlotEventListeners()
		{
			base.RemoveSlotEventListeners();
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_ENDED, HandleUpdateInfoText);
		}
		
		/// <summary>
		/// Replaces the base math model with this game's model; the loader must be set before
		/// InitMathVars reads from it.
		/// </summary>
		public override void InitMathModel()
		{
			base.InitMathModel();
			mathModel = new QuickHitUltraPaysSunDragonMathModel();
			mathModel.SetMathLoader(_assetMap_Game.mathLoader_Game);
			// Reads math data through the loader set on the previous line.
			mathModel.InitMathVars();
		}

		/// <summary>
		/// Creates this game's celebration manager and configures bang-up samples, count-up
		/// thresholds, free-spin samples and particle levels.
		/// </summary>
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			
			QuickHitUltraPaysSunDragonSlotCelebrations celebrationsManager = new QuickHitUltraPaysSunDragonSlotCelebrations(
																	_assetMap_Game,
																	ShowAsCash
																);
			
			this.pSlotCelebrationManager = celebrationsManager;
			
			// Free-spin music starts at full volume.
			pSlotCelebrationManager.SetFreeSpinMusicFadeInDuration(0.0f); //this game doesn't fade in the music :(

			pSlotCelebrationManager.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);

			// The two arrays are paired by index and handed to SetWinAmountsAndCountupDurations
			// unchanged.
			float[] 	bisThresholds = new [] { 1258.0f, 2101.0f, 3351.0f, 5033.0f, 10067.0f, 23465.0f, 30195.0f, 43641.0f, 58741.0f };
			int[] 		bisValues = new [] { 0, 25, 41, 97, 161, 241, 520, 1250, 74999 };

			pSlotCelebrationManager.InitBaseSamples(_assetMap_Game.samples_BG_BangUps, _assetMap_Game.samples_BG_Stingers);
			pSlotCelebrationManager.SetWinAmountsAndCountupDurations( bisValues, bisThresholds );
			
			pSlotCelebrationManager.SetBangupFadeOutDuration(500.0f);
			pSlotCelebrationManager.SetPlayTrailingAudioForBangups(true);
			
			pSlotCelebrationManager.InitFreeSpinSamples(_assetMap_Game.sample_FG_Loop, _assetMap_Game.sample_FG_BangUp, _assetMap_Game.sample_FG_Stinger);

			// Three celebration thresholds; the coin particles are registered for levels 1 and 2.
			pSlotCelebrationManager.SetThreshold(0, 0.0f);
			pSlotCelebrationManager.SetThreshold(1, 20.0f);
			pSlotCelebrationManager.SetThreshold(2, 35.0f);

			pSlotCelebrationManager.AddMainParticleSystem(_assetMap_Game._particle_Celeb_CoinSpray, 1);
			pSlotCelebrationManager.AddMainParticleSystem(_assetMap_Game._particle_Celeb_CoinGemSpray, 2);
			
			pSlotCelebrationManager.SetBetPerLine(m_iBetPerLine);
		}
		
		/// <summary>
		/// Creates every sprite and layer substitution. It needs _rects_Reels from InitCoords, and
		/// _point_CenterScreen is set first because GetScreenCenter returns it.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			
			// Must come before any GetScreenCenter call below.
			_point_CenterScreen = _assetMap_Game.Coords.GetMidPoint(1);

			// Primitives
			_rect_ReelFrame = _assetMap_Game.Coords.GetRect(3);
			
			_sprite_BonusDummyAction = new PhantomSprite();
			_sprite_SoundHandler = new PhantomSprite();

			// The background is stretched horizontally by 19.2.
			_aeComp_BKG = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_BKG, GetScreenCenter());
			_aeComp_BKG.SetXScale(19.2f);

			_sprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_Reelframe_Export_AECompData, GetScreenCenter());
			_sprite_ReelFrameDividers = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_ReelFrame_Dividers_Export_AECompData, GetScreenCenter());
			
			_sprite_ReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_ReelPlate_Export_AECompData, GetScreenCenter());

			_sprite_BonusDummyAction = new PhantomSprite();
			
			// Bonus Sprite Setup
			_sprites_Curtains 	= new List<PhantomSprite>();
			_sprites_CurtainDividers 	= new List<PhantomSprite>();
			// Three bonus-hit particles, one each for reels 1 to 3, each with the clip rect of the
			// same reel.
			_sprites_BonusHit 		= new PhantomSprite[3];
			_rects_BonusSymbolClipRect = new PhantomRect[3];
			for(int i = 0; i < _sprites_BonusHit.Length; ++i)
			{
				// Cloned particle per reel so each can animate on its own; i+1 skips reel 0.
				_sprites_BonusHit[i] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Sym_BonusTrigger.Clone(), _rects_Reels[i+1].Center());
				_rects_BonusSymbolClipRect[i] = _assetMap_Game.Coords.GetRect(11+i);
			}
			// A curtain moves one cell height per row in MoveCurtains.
			_fSymbolHeight = _assetMap_Game.Coords.GetRect(21).h;

			// Coords 16 to 20 give one curtain per reel; the curtains at coords 16 and 19 are
			// nudged right by 1/576.
			for(int i = 16; i <= 20; ++i)
			{
				PhantomRect curtainRect = _assetMap_Game.Coords.GetRect(i);
				if(i == 16 || i == 19)
				{
					curtainRect.x += (1.0f/576.0f);
				}
				_sprites_Curtains.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_Curtains_Export_AECompData.Clone(), curtainRect.Center()));
			}
			
			_sprites_CurtainReelFlashParticles		 = new List<PhantomSprite>();
			
			// Each reel's flash is a cloned composition whose layer 0 becomes a particle, clipped
			// to that reel so it stays inside the column.
			for(int iReel = 0; iReel < 5; ++iReel)
			{
				PhantomSprite reelFlash = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_ReelPlate_ReelFlash_AECompData.Clone(), _rects_Reels[iReel].Center());
				
				PhantomParticleSystem psReelFlash = _assetMap_Game._particle_ReelFlash.Clone();
				PhantomPoint startPosition = new PhantomPoint();
				PhantomSprite flashSprite = PhantomSpriteFactory.CreateParticleSprite(psReelFlash, startPosition);
				reelFlash.GetAEComp().ReplaceLayerWithPhantomSprite(0, flashSprite);
				reelFlash.GetAEComp().CreateRelativeClipRect(_rects_Reels[iReel]);
				
				_sprites_CurtainReelFlashParticles.Add(reelFlash);
			}
			
			// Both flashes start at fade 0; MoveCurtains fades them in before starting them.
			_sprite_CurtainBorderFlash = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_ReelFlash_Border_Export_AECompData, GetScreenCenter(), 0.0f);
			_sprite_CurtainDividerFlash = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_ReelFlash_Divider_Export_AECompData, GetScreenCenter(), 0.0f);

			// Lands Sprites
			_sprite_JackpotMeter = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_JackpotMeter_Meter_AECompData, GetScreenCenter());
			// The winner starts invisible; DoJackpotAnimations sets its fade to 1.
			_sprite_JackpotWinner = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_JackpotMeter_Winner_AECompData, GetScreenCenter(), 0.0f);
			// Index 0 sits at coord 111 (top row) and index 1 at coord 110 (bottom row), matching
			// CycleToJackpotMeterInfotextIndex.
			_sprite_JackpotQuickHits = new PhantomSprite[2];
			_sprite_JackpotQuickHits[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_JackpotMeter_BangUp_AECompData.Clone(), _assetMap_Game.Coords.GetMidPoint(111));
			_sprite_JackpotQuickHits[1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_JackpotMeter_BangUp_AECompData.Clone(), _assetMap_Game.Coords.GetMidPoint(110));

			// Setup QuickHit sprites for reuse
			for(int i = 0; i < _sprite_JackpotQuickHits.Length; ++i)
			{
				// Setting the Base Game Sprite to be smaller
				_sprite_JackpotQuickHits[i].GetAEComp().GetLayer(6).GetReplacementSprite().SetScale(0.8f);

				// It's easier to lock these down at the start
				for(int j = 0; j < QuickHitUltraPaysSunDragonSlotEnums.LAYERS_JackpotMeter.Length; ++j)
				{
					// Every meter layer starts disabled; InitInfotexts and
					// UpdateJackpotMeterFontValues then enable only the current pair.
					_sprite_JackpotQuickHits[i].GetAEComp().SetLayerDisabled(QuickHitUltraPaysSunDragonSlotEnums.LAYERS_JackpotMeter[j], true);
				}
			}

			// Top text at coord 7 and bottom at coord 6, each limited to its rect's width.
			_sprite_JackpotMeterFontTop = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_ProgressiveFont, _assetMap_Game.Coords.GetMidPoint(7), 1.0f, string.Empty, _assetMap_Game.Coords.GetRect(7).w);
			_sprite_JackpotMeterFontBottom = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_ProgressiveFont, _assetMap_Game.Coords.GetMidPoint(6), 1.0f, string.Empty, _assetMap_Game.Coords.GetRect(6).w);
			
			// Pickem Sprites
			_colors_PickemBoxColors = new PhantomColor[6];
			// Colours are indexed by prize type; the top-layout boxes and picked ways boxes both
			// read this table.
			_colors_PickemBoxColors[0] = new PhantomColor(24f/255f, 249f/255f, 7f/255f);
			_colors_PickemBoxColors[1] = new PhantomColor(21f/255f, 118f/255f, 218f/255f);
			_colors_PickemBoxColors[2] = new PhantomColor(30f/255f, 103f/255f, 21f/255f);
			_colors_PickemBoxColors[3] = new PhantomColor(196f/255f, 17f/255f, 207f/255f);
			_colors_PickemBoxColors[4] = new PhantomColor(27f/255f, 47f/255f, 135f/255f);
			_colors_PickemBoxColors[5] = new PhantomColor(149f/255f, 24f/255f, 21f/255f);

			// Clip area for the dim overlays in RenderGameOverlay.
			_rect_DimPickemRect = _assetMap_Game.Coords.GetRect(108);

			//  Blackness under the layer
			_sprite_LowestLayerBlackOverlay = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, GetScreenCenter(), 0.0f);
			// Scaled up and drawn only inside _rect_DimPickemRect.
			_sprite_LowestLayerBlackOverlay.SetScale(20f);

			//  Blackness over the Pickem Symbols
			_sprite_HighestLayerBlackOverlay = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, GetScreenCenter(), 0.0f);
			_sprite_HighestLayerBlackOverlay.SetScale(20f);
			
			_sprite_PickemBonusDummyAction = new PhantomSprite();
			
			// Both clip rects start as coord 1; the saved height and lower-right y let each
			// transition reset them.
			_rect_BonusScrollClipper = _assetMap_Game.Coords.GetRect(1);
			_fTotalScreenHeight = _rect_BonusScrollClipper.h;
			
			_rect_BKGExpander = _assetMap_Game.Coords.GetRect(1);
			_fTotalScreenYPosition = _rect_BKGExpander.LowerRight.y;
			// After saving coord 1's values the expander is reinitialised; every transition sets
			// its y and h again before use.
			_rect_BKGExpander.Init(0f, 1f, 1f, 0f);
			
			
			// Pick'em and transition sprites start at fade 0 and are revealed by the trans-in
			// timeline.
			_sprite_BonusScroll = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_TransIn_BonusScroll_AECompData, GetScreenCenter(), 0f);
			_sprite_PickEmLayout = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_PickEmFeat_Export_AECompData, GetScreenCenter(), 0f);
			_sprite_PickEmLayoutFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_PickEmFeat_ReelFrame_Export_AECompData, GetScreenCenter(), 0f);


			// 'Electricity Type' around pickem layout
			_sprite_PickemFireworkFlashing = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_PickEmFeat_Additive_AECompData, GetScreenCenter(), 0f);

			_sprite_PickEmTopLayout = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_PickEmFeat_Top_Export_AECompData, GetScreenCenter(), 0f);
			_sprite_TransInFans = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_FG_TransIn_Fans.Clone(), GetScreenCenter());
			_sprite_TransInFansOnTop = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_FG_TransIn_Fans.Clone(), GetScreenCenter());
			_sprite_TransInBKG = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_TransBKG_AECompData, GetScreenCenter(), 0f);
			
			
			// Free-spin info composition; layers 1, 2 and 3 are replaced by font sprites for the
			// current spin, the total spins, and the winning prize value.
			_sprite_InfoTextFP = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_Infotext_FGCycle_AECompData, _assetMap_Game.Coords.GetMidPoint(1), 0f);

			PhantomSprite complimentaryText = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_InfoTextFG, new PhantomPoint(), 1.0f);
			PhantomSprite freeSpinRemain 	 = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_InfoTextFG, new PhantomPoint(), 1.0f);
			PhantomSprite outOfText 		 = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_InfoTextFG, new PhantomPoint(), 1.0f);
			
			// Layer 1 gets the current free spin, layer 2 the total and layer 3 the awarded value;
			// later code writes to these layer numbers.
			_sprite_InfoTextFP.GetAEComp().ReplaceLayerWithPhantomSprite(1, complimentaryText);
			_sprite_InfoTextFP.GetAEComp().ReplaceLayerWithPhantomSprite(2, freeSpinRemain);
			_sprite_InfoTextFP.GetAEComp().ReplaceLayerWithPhantomSprite(3, outOfText);

			// Set Top Layout (small orange squares with ways numbers)
			PhantomSprite waysSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_PickEmFeat_WaysBurstBox_AECompData.Clone(), new PhantomPoint());
			// Five top-layout boxes, one per non-wild prize type: layer 1 takes the type colour
			// and layer 3 becomes a font sprite that DetermineCorrespondingWaysForPrizeTypes
			// fills.
			waysSprite.GetAEComp().SetColorForLayer(1, _colors_PickemBoxColors[(int)QuickHitUltraPaysSunDragonPrizeTypes.GOLDEN_SUN]);
			PhantomSprite numberSprite = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_SmallWaysFont, new PhantomPoint(), 1.0f, string.Empty, waysSprite.GetAEComp().GetLayer(3).GetWidth());
			waysSprite.GetAEComp().ReplaceLayerWithPhantomSprite(3, numberSprite);
			_sprite_PickEmTopLayout.GetAEComp().ReplaceLayerWithPhantomSprite(QuickHitUltraPaysSunDragonSlotEnums.LAYERS_PickEmFeat_Top_WaysBurstBoxes[(int)QuickHitUltraPaysSunDragonPrizeTypes.GOLDEN_SUN], waysSprite);

			waysSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_PickEmFeat_WaysBurstBox_AECompData.Clone(), new PhantomPoint());
			waysSprite.GetAEComp().SetColorForLayer(1, _colors_PickemBoxColors[(int)QuickHitUltraPaysSunDragonPrizeTypes.HOT_MOJO]);
			numberSprite = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_SmallWaysFont, new PhantomPoint(), 1.0f, string.Empty, waysSprite.GetAEComp().GetLayer(3).GetWidth());
			waysSprite.GetAEComp().ReplaceLayerWithPhantomSprite(3, numberSprite);
			_sprite_PickEmTopLayout.GetAEComp().ReplaceLayerWithPhantomSprite(QuickHitUltraPaysSunDragonSlotEnums.LAYERS_PickEmFeat_Top_WaysBurstBoxes[(int)QuickHitUltraPaysSunDragonPrizeTypes.HOT_MOJO], waysSprite);

			waysSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_PickEmFeat_WaysBurstBox_AECompData.Clone(), new PhantomPoint());
			waysSprite.GetAEComp().SetColorForLayer(1, _colors_PickemBoxColors[(int)QuickHitUltraPaysSunDragonPrizeTypes.MIGHTY_MOONBOW]);
			numberSprite = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_SmallWaysFont, new PhantomPoint(), 1.0f, string.Empty, waysSprite.GetAEComp().GetLayer(3).GetWidth());
			waysSprite.GetAEComp().ReplaceLayerWithPhantomSprite(3, numberSprite);
			_sprite_PickEmTopLayout.GetAEComp().ReplaceLayerWithPhantomSprite(QuickHitUltraPaysSunDragonSlotEnums.LAYERS_PickEmFeat_Top_WaysBurstBoxes[(int)QuickHitUltraPaysSunDragonPrizeTypes.MIGHTY_MOONBOW], waysSprite);

			waysSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_PickEmFeat_WaysBurstBox_AECompData.Clone(), new PhantomPoint());
			waysSprite.GetAEComp().SetColorForLayer(1, _colors_PickemBoxColors[(int)QuickHitUltraPaysSunDragonPrizeTypes.GUARDIAN_PEARL]);
			numberSprite = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_SmallWaysFont, new PhantomPoint(), 1.0f, string.Empty, waysSprite.GetAEComp().GetLayer(3).GetWidth());
			waysSprite.GetAEComp().ReplaceLayerWithPhantomSprite(3, numberSprite);
			_sprite_PickEmTopLayout.GetAEComp().ReplaceLayerWithPhantomSprite(QuickHitUltraPaysSunDragonSlotEnums.LAYERS_PickEmFeat_Top_WaysBurstBoxes[(int)QuickHitUltraPaysSunDragonPrizeTypes.GUARDIAN_PEARL], waysSprite);

			waysSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_PickEmFeat_WaysBurstBox_AECompData.Clone(), new PhantomPoint());
			waysSprite.GetAEComp().SetColorForLayer(1, _colors_PickemBoxColors[(int)QuickHitUltraPaysSunDragonPrizeTypes.BLESSED_JADE]);
			numberSprite = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_SmallWaysFont, new PhantomPoint(), 1.0f, string.Empty, waysSprite.GetAEComp().GetLayer(3).GetWidth());
			waysSprite.GetAEComp().ReplaceLayerWithPhantomSprite(3, numberSprite);
			_sprite_PickEmTopLayout.GetAEComp().ReplaceLayerWithPhantomSprite(QuickHitUltraPaysSunDragonSlotEnums.LAYERS_PickEmFeat_Top_WaysBurstBoxes[(int)QuickHitUltraPaysSunDragonPrizeTypes.BLESSED_JADE], waysSprite);

			waysSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_PickEmFeat_WaysBurstBox_AECompData.Clone(), new PhantomPoint());
			waysSprite.GetAEComp().SetColorForLayer(1, _colors_PickemBoxColors[(int)QuickHitUltraPaysSunDragonPrizeTypes.SACRED_DRAGON]);
			numberSprite = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_SmallWaysFont, new PhantomPoint(), 1.0f, string.Empty, waysSprite.GetAEComp().GetLayer(3).GetWidth());
			waysSprite.GetAEComp().ReplaceLayerWithPhantomSprite(3, numberSprite);
			_sprite_PickEmTopLayout.GetAEComp().ReplaceLayerWithPhantomSprite(QuickHitUltraPaysSunDragonSlotEnums.LAYERS_PickEmFeat_Top_WaysBurstBoxes[(int)QuickHitUltraPaysSunDragonPrizeTypes.SACRED_DRAGON], waysSprite);

			// Hides all checkmarks until picks reveal them.
			DisablePickemTopLayoutCheckMarkLayers();



			// Setup the dictionary that associates Prize types with their appropriate check mark layers
			_dict_PickemPrizeTypeToCheckMarkLayers = new Dictionary<int, List<int>>();

			// Checkmarks light in list order: a GOLDEN_SUN picked once shows layer 8, twice shows
			// 7, three times shows 6.
			_dict_PickemPrizeTypeToCheckMarkLayers.Add((int)QuickHitUltraPaysSunDragonPrizeTypes.GOLDEN_SUN, new List<int>());
				_dict_PickemPrizeTypeToCheckMarkLayers[(int)QuickHitUltraPaysSunDragonPrizeTypes.GOLDEN_SUN].Add(8);
				_dict_PickemPrizeTypeToCheckMarkLayers[(int)QuickHitUltraPaysSunDragonPrizeTypes.GOLDEN_SUN].Add(7);
				_dict_PickemPrizeTypeToCheckMarkLayers[(int)QuickHitUltraPaysSunDragonPrizeTypes.GOLDEN_SUN].Add(6);

			_dict_PickemPrizeTypeToCheckMarkLayers.Add((int)QuickHitUltraPaysSunDragonPrizeTypes.HOT_MOJO, new List<int>());
				_dict_PickemPrizeTypeToCheckMarkLayers[(int)QuickHitUltraPaysSunDragonPrizeTypes.HOT_MOJO].Add(17);
				_dict_PickemPrizeTypeToCheckMarkLayers[(int)QuickHitUltraPaysSunDragonPrizeTypes.HOT_MOJO].Add(16);
				_dict_PickemPrizeTypeToCheckMarkLayers[(int)QuickHitUltraPaysSunDragonPrizeTypes.HOT_MOJO].Add(15);

			_dict_PickemPrizeTypeToCheckMarkLayers.Add((int)QuickHitUltraPaysSunDragonPrizeTypes.MIGHTY_MOONBOW, new List<int>());
				_dict_PickemPrizeTypeToCheckMarkLayers[(int)QuickHitUltraPaysSunDragonPrizeTypes.MIGHTY_MOONBOW].Add(11);
				_dict_PickemPrizeTypeToCheckMarkLayers[(int)QuickHitUltraPaysSunDragonPrizeTypes.MIGHTY_MOONBOW].Add(10);
				_dict_PickemPrizeTypeToCheckMarkLayers[(int)QuickHitUltraPaysSunDragonPrizeTypes.MIGHTY_MOONBOW].Add(9);

			_dict_PickemPrizeTypeToCheckMarkLayers.Add((int)QuickHitUltraPaysSunDragonPrizeTypes.GUARDIAN_PEARL, new List<int>());
				_dict_PickemPrizeTypeToCheckMarkLayers[(int)QuickHitUltraPaysSunDragonPrizeTypes.GUARDIAN_PEARL].Add(20);
				_dict_PickemPrizeTypeToCheckMarkLayers[(int)QuickHitUltraPaysSunDragonPrizeTypes.GUARDIAN_PEARL].Add(19);
				_dict_PickemPrizeTypeToCheckMarkLayers[(int)QuickHitUltraPaysSunDragonPrizeTypes.GUARDIAN_PEARL].Add(18);

			_dict_PickemPrizeTypeToCheckMarkLayers.Add((int)QuickHitUltraPaysSunDragonPrizeTypes.BLESSED_JADE, new List<int>());
				_dict_PickemPrizeTypeToCheckMarkLayers[(int)QuickHitUltraPaysSunDragonPrizeTypes.BLESSED_JADE].Add(14);
				_dict_PickemPrizeTypeToCheckMarkLayers[(int)QuickHitUltraPaysSunDragonPrizeTypes.BLESSED_JADE].Add(13);
				_dict_PickemPrizeTypeToCheckMarkLayers[(int)QuickHitUltraPaysSunDragonPrizeTypes.BLESSED_JADE].Add(12);

			_dict_PickemPrizeTypeToCheckMarkLayers.Add((int)QuickHitUltraPaysSunDragonPrizeTypes.SACRED_DRAGON, new List<int>());
				_dict_PickemPrizeTypeToCheckMarkLayers[(int)QuickHitUltraPaysSunDragonPrizeTypes.SACRED_DRAGON].Add(23);
				_dict_PickemPrizeTypeToCheckMarkLayers[(int)QuickHitUltraPaysSunDragonPrizeTypes.SACRED_DRAGON].Add(22);
				_dict_PickemPrizeTypeToCheckMarkLayers[(int)QuickHitUltraPaysSunDragonPrizeTypes.SACRED_DRAGON].Add(21);


			// Setups
			_sprites_PickemTypeToWaysBoxes = new Dictionary<int, List<PhantomSprite>>();

			// Winning and losing firework compositions start with every burst layer disabled by
			// InitPickemBonus; each pick lights one layer in one of them.
			_sprite_WinningPickemBurstFirework = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_PickEmFeat_FireworkPlaceholder_AECompData.Clone(), GetScreenCenter(), 0);
			_sprite_LosingPickemBurstFirework = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_PickEmFeat_FireworkPlaceholder_AECompData.Clone(), GetScreenCenter(), 0);
		
			// One shared burst particle, moved to the picked button before each reveal.
			_sprite_PickemBurst = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_PickEm_Burst, new PhantomPoint());
			_sprite_PickemAmbient = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_PickEm_Ambient, GetScreenCenter());

			// Pick'em info text at coord 109, shown by SetupPickEmLayout.
			_sprite_PickemInfotext = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_PickemInfotext, _assetMap_Game.Coords.GetMidPoint(109), 0.0f);
			_sprite_PickemYouWon = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_Cel_YouWon_AECompData, GetScreenCenter(), 0f);
			// Layer 23 becomes a font sprite that TurnOnAppropriateLayersForYouWonGraphic fills
			// with the winning value.
			_sprite_PickemYouWon.GetAEComp().ReplaceLayerWithPhantomSprite(23, PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_YouWonFont, new PhantomPoint(), 1.0f, string.Empty, _sprite_PickemYouWon.GetAEComp().GetLayer(23).GetWidth()));

			// Use to quickly find the value of that square in the Cel youwon per reels
			_ints_CelYouWonOrangeSquareLayersForEachReel = new int[5][];
			// Reel r gets layers 8+r, 13+r and 18+r, so reel 0 is 8, 13, 18 and reel 4 is 12, 17,
			// 22.
			int iCelYouWonOrangeSquareStartLayer = 8;
			int iCelYouWonOrangeSquareOffset	  = 5;
			
			for(int reelIdx = 0; reelIdx < 5; reelIdx++)
			{
				int[] currentYouWonBoxLayers = new int[3];

				for(int idx = 0; idx < 3; ++idx)
				{
					currentYouWonBoxLayers[idx] = iCelYouWonOrangeSquareStartLayer + (idx * iCelYouWonOrangeSquareOffset);
				}

				_ints_CelYouWonOrangeSquareLayersForEachReel[reelIdx] = currentYouWonBoxLayers;
				
				iCelYouWonOrangeSquareStartLayer++;
			}




			// Nine land particles, indexed by landing order; HandleAnySymbolLanding can animate at
			// most nine quick-hit symbols per spin.
			_sprites_QuickHitLand = new PhantomSprite[9];
			for(int i = 0; i < 9; ++i)
			{
				_sprites_QuickHitLand[i] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Sym_Quick_Land.Clone(), new PhantomPoint());
			}

			// Retrigger Sprite Setups
			_sprite_Retrigger = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_Retrigger, GetScreenCenter(), 0f);
			_sprite_RetriggerBonusTimer = new PhantomSprite();


		}

		/// <summary>
		/// Layers 6 to 23 are exactly the checkmark layers listed in
		/// _dict_PickemPrizeTypeToCheckMarkLayers.
		/// </summary>
		private void DisablePickemTopLayoutCheckMarkLayers()
		{
			// Start at the lowest of the checkmark layers and disable all the way to the highest layer
			for(int idx = 6; idx <= 23; ++idx)
			{
				_sprite_PickEmTopLayout.GetAEComp().SetLayerDisabled(idx, true);
			}
		}

		/// <summary>
		/// Default dimming delay is the WILD symbol animation length.
		/// </summary>
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			_fSymbolDimmingDuration = _assetMap_Game._aeComps_Symbols[(int)QuickHitUltraPaysSunDragonSymbols.WILD].GetAnimationDuration();
		}
		
		/// <summary>
		/// Payglass drawn in coord 4, with a click sound on open.
		/// </summary>
		public override void InitPaycharts()
		{
			base.InitPaycharts();

			m_pPaychartObject.SetPayglassDrawRect(_assetMap_Game.Coords.GetRect(4));
			m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_ButtonClick);
		}
		
		/// <summary>
		/// Paychart navigation here only plays the click; the base handlers are not called.
		/// </summary>
		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		
		public override void HandlePreviousPaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		
		public override void HandleNextPaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		#endregion	//	INITIALIZE GAME ASSETS
		
		#region SYMBOLS

		/// <summary>
		/// Builds the symbol list and sets pays from the math model by index. Rendering behaviour
		/// is switched off for all symbols except WILD and BONUS_DRAGON. BONUS_DRAGON is marked as
		/// the bonus symbol and QUICK_PAY_SUN_DRAGON as the scatter.
		/// </summary>
		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();
			
			_symbols_Game = CreateSymbolList(0);
			for(int i=0; i<_symbols_Game.Length; ++i)
			{
				_symbols_Game[i].SetSymbolPay( mathModel.GetHydraSymbolPays(i) );
				_symbols_Game[i].SetRenderBehavior(false, false);
			}
			
			//wild stuff:
			_symbols_Game[(int)QuickHitUltraPaysSunDragonSymbols.WILD].SetWildBehavior(true, true);
			// WILD substitutes and renders with both flags on.
			_symbols_Game[(int)QuickHitUltraPaysSunDragonSymbols.WILD].SetRenderBehavior(true, true);

			//Bonus stuff:
			_symbols_Game[(int)QuickHitUltraPaysSunDragonSymbols.BONUS_DRAGON].SetWildBehavior(false, false);
			_symbols_Game[(int)QuickHitUltraPaysSunDragonSymbols.BONUS_DRAGON].SetIsBonusSymbol(true);
			_symbols_Game[(int)QuickHitUltraPaysSunDragonSymbols.BONUS_DRAGON].SetRenderBehavior(true, true);

			//Scatter stuff:
			_symbols_Game[(int)QuickHitUltraPaysSunDragonSymbols.QUICK_PAY_SUN_DRAGON].SetWildBehavior(false, false);
			// The scatter flag makes quick-hit symbols pay regardless of position.
			_symbols_Game[(int)QuickHitUltraPaysSunDragonSymbols.QUICK_PAY_SUN_DRAGON].SetIsScatterSymbol(true);
		}
		
		/// <summary>
		/// Creates one symbol per index, sized from coord 21. It also attaches particles to each
		/// symbol animation that exists; those animations live in the asset map, so every call
		/// reaches the same compositions.
		/// </summary>
		public HydraSymbol[] CreateSymbolList(int iReelSetID)
		{
			int i=0;
			HydraSymbol symbol;
			HydraSymbol[] symbols = new HydraSymbol[(int)QuickHitUltraPaysSunDragonSymbols.NUM_SYMS];
			PhantomRect symbolRect = _assetMap_Game.Coords.GetRect(21);
			for(i=0; i<(int)QuickHitUltraPaysSunDragonSymbols.NUM_SYMS; ++i)
			{
				symbol = new HydraSymbol(i, _assetMap_Game._animTileMaps_Symbols[i], symbolRect.w, symbolRect.h);
				symbol.SetRenderBehavior(true, false);
				
				// Only symbols with an animation composition get particles.
				if (_assetMap_Game._aeComps_Symbols[i] != null)
				{
					SetupSymbolParticles(_assetMap_Game._aeComps_Symbols[i], i);
				}
				
				symbols[i] = symbol;
			}
			
			return symbols;
		}

		/// <summary>
		/// Attaches named particles to the animation layers of symbols 0, 2 and
		/// QUICK_PAY_SUN_DRAGON; every other symbol keeps its composition as loaded.
		/// </summary>
		private void SetupSymbolParticles(AnimatingAEComposition aeComp, int symEnum)
		{
			//By default, child layers don't animate simultaneously, this makes them animate simultaenously -- but it must be called before AttachParticleSpriteToLayer
			aeComp.SetAttachedLayersToAnimateSimultaneously(true);

			switch (symEnum)
			{
				case 0:
					AttachParticleSpriteToLayer(aeComp, 2, "Sym_A_Fireworks", true, true, true, false);
					break;
				case 1:
					break;
				case 2:
					AttachParticleSpriteToLayer(aeComp, 1, "Sym_C_Flowers", true, true, true, false);
					break;
				case (int)QuickHitUltraPaysSunDragonSymbols.QUICK_PAY_SUN_DRAGON:
					AttachParticleSpriteToLayer(aeComp, 0, "Sym_Quick_Pay", true, true, true, false);
					break;
			}
		}

		/// <summary>
		/// Clones the named particle system, wraps it in a sprite at the origin, and puts it into
		/// the given layer, replacing it or cloning into it. It returns the new sprite.
		/// </summary>
		public PhantomSprite AttachParticleSpriteToLayer(AnimatingAEComposition aeComp_AttachTo, int iLayer, string sParticleName,
		                                                 bool bLayersAnimateSimultaneously=true, bool bActivateFullOffset=true,
		                                                 bool bCloneInsteadOfReplace=false, bool bLoops=false)
		{
			PhantomSprite psParticle;

			// Cloning gives each layer its own particle state.
			PhantomParticleSystem particleToMakeSprite = _assetMap_Game.GetParticleSystem(sParticleName).Clone();
			bool activateFullOffset = bActivateFullOffset;

			psParticle = PhantomSpriteFactory.CreateParticleSprite(particleToMakeSprite, new PhantomPoint(), 1.0f, activateFullOffset, true);

			
			aeComp_AttachTo.ReplaceLayerWithPhantomSprite(iLayer, psParticle, bCloneInsteadOfReplace);
			aeComp_AttachTo.SetAttachedLayersToAnimateSimultaneously(bLayersAnimateSimultaneously);

			return psParticle;
		}

		#endregion //SYMBOLS
		
		#region REELSETS
		
		/// <summary>
		/// The payline renderer must exist before InitReelSet attaches it to each set; one reel set
		/// is built per reel-set type.
		/// </summary>
		protected override void InitReelSets()
		{
			base.InitReelSets();

			CreatePaylineRenderer();
			
			for (int iReelSet = 0; iReelSet < (int)QuickHitUltraPaysSunDragonReelSetTypes.NUM_REEL_SETS; ++iReelSet)
			{
				InitReelSet(iReelSet, m_iBetPerLine, _symbols_Game, null, null, ((QuickHitUltraPaysSunDragonMathModel)mathModel).GetReelProbsForSet(iReelSet));
			}
		}


		/// <summary>
		/// Creates the renderer once and returns the same instance afterwards.
		/// </summary>
		private HydraPaylineRenderer CreatePaylineRenderer()
		{
			if (paylineRenderer == null)
			{
				paylineRenderer = new QuickHitUltraPaysSunDragonPaylineRenderer(_assetMap_Game._aeComps_Symbols, _assetMap_Game._aeComp_Sym_Bonus_Top_AECompData);
			}

			return (HydraPaylineRenderer)paylineRenderer;
		}

		/// <summary>
		/// Builds one five-reel ways-pay reel set. Only BASE_1 starts active, visible and
		/// broadcasting. Each reel is widened to coord 15's width around its own centre: for a
		/// 100-wide container and an 80-wide reel, xShift is 10, x moves left 10 and w becomes 100.
		/// </summary>
		protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			
			int i;
			bool visible = reelSetID == (int)QuickHitUltraPaysSunDragonReelSetTypes.BASE_1;
			PhantomRect reelRect, containerClipRect = _assetMap_Game.Coords.GetRect(15);//used the interleaved clipping on x since it should be just right for the container
			QuickHitUltraPaysSunDragonReelSet reelSet = new QuickHitUltraPaysSunDragonReelSet(ShowAsCash);

			reelSet.SetNumberOfReels(5);
			// Reel landings are reported to HandleReelLandedEvent, which stops the next reel.
			reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			reelSet.SetReelSetID(reelSetID);
			reelSet.SetBetPerLine(betPerLine);
			reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			reelSet.AttachPaylineShapes(paylines);
			reelSet.AttachPaylineColors(paylineColors);
			reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			reelSet.AttachPaylineRenderer((HydraPaylineRenderer)paylineRenderer);

			for (i=0; i<5; ++i)
			{
				reelRect = _assetMap_Game.Coords.GetRect(QuickHitUltraPaysSunDragonSlotEnums.COORDS_StandardReelRects[i]);
				float xShift = ((float)(containerClipRect.w) - reelRect.w) / 2f;
				reelRect.w = (float)(containerClipRect.w);
				reelRect.x -= xShift;

				// Creating the reels using a custom reel class
				QuickHitUltraPaysSunDragonSlotReel reel;

				// Every reel is built with IMPLIED_NUM_ROWS_TOTAL rows; the curtains decide which
				// of them are active through FirstActiveRow.
				reel = new QuickHitUltraPaysSunDragonSlotReel(i, symbols, reelProbs[i], (int)QuickHitUltraPaysSunDragonDimensions.IMPLIED_NUM_ROWS_TOTAL, reelRect);

				reel.SetBounceEnabled(true);
				reel.SetDoesReelWindUpBeforeSpinning(false);

				reel.SetReelStopSound(_assetMap_Game.samples_ReelStops[i]);
				reel.SetStandardReelSpinSpeed(0.00275f);

				reelSet.Add(reel);
			}
			
			// Inactive sets are still built so SwitchReelSets can swap to them later.
			reelSet.SetIsActive(visible);
			reelSet.SetIsVisible(visible);
			reelSet.SetDoBroadcastLineInfo(visible);
			reelSet.SetMathModel(mathModel);
			// Wins are evaluated as ways through SetIsAnywayPayGame rather than by the payout
			// evaluator.
			reelSet.UsesPayoutEvaluator = false;
			
			reelSet.SetIsAnywayPayGame(true, false, false);
			
			reelSet.Init();
			pListReelSets.Add(reelSet);
		}
		
		/// <summary>
		/// Insta-spin mode cycles paylines every 5 ms; otherwise the game's renderer sets the
		/// interval, and the base result is discarded.
		/// </summary>
		public override float GetPaylineCycleInterval()
		{
			base.GetPaylineCycleInterval();

			if(bInstaSpinsEnabled)
			{
				return 5;
			}

			return ((QuickHitUltraPaysSunDragonPaylineRenderer)paylineRenderer).GetPaylineCycleInterval();
		}

		#endregion //REELSETS

		#region LOGIC
		
		/// <summary>
		/// Also stops timer 100, the dimming delay started in HandleWinningSpin, so
		/// HandleWinningSpinAfterDelay does not run after credits are awarded.
		/// </summary>
		public override void AwardRemainingCredits()
		{
			base.AwardRemainingCredits();
			
			HydraTime.StopTimer(100, false);
		}
		
		/// <summary>
		/// Starts payouts, then waits one symbol animation length (timer 100) before cycling
		/// paylines. Meanwhile it merges the paying symbols of all winning lines into one
		/// SPECIFIC_SYMBOLS line, with duplicate positions dropped, and draws it. Every other
		/// active symbol dims to 0.5 over 250 ms and returns at +1750 ms.
		/// </summary>
		protected override void HandleWinningSpin( long lWinAmount )
		{
			// Payout display starts only for a positive win.
			if(lWinAmount > 0)
			{
				m_bBroadcastedFinishedPayout = false;
				m_bShownAllWinningPaylines = false;
				AdvanceGameToShowingPayouts();
			}

			// This is for the two different particles in the QuickPays.
			((QuickHitUltraPaysSunDragonPaylineRenderer)paylineRenderer).IsFirstTimeShowingWinningSymbols = true;
			
			//Calculate length of the particle to make sure the symbols dim after planets dim -- The logic can be preferred to dim the symbols as the animation ends instead of this call.
			if (_bLeavingFreeSpins)
			{
				_fSymbolDimmingDuration = _assetMap_Game._aeComps_Symbols[(int)QuickHitUltraPaysSunDragonSymbols.BONUS_DRAGON].GetAnimationDuration();
			}
			else
			{
				_fSymbolDimmingDuration = _assetMap_Game._aeComps_Symbols[(int)QuickHitUltraPaysSunDragonSymbols.WILD].GetAnimationDuration();
			}

			// Timer id 100 is the one AwardRemainingCredits stops.
			HydraTime.StartTimer(_fSymbolDimmingDuration, false, 100, HandleWinningSpinAfterDelay);

			//Make a line out of the winning symbols to dim all the symbols that are not part of winning symbols list.
			PhantomArrayList<WinningLineInfo> lines 	= GetCurrentReelSet().GetCurrentWinningLines();
			WinningLineInfo wlines 						= new WinningLineInfo();

			wlines.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			List<SlotSymbolPosition> winningSymPosns 	= new List<SlotSymbolPosition>();
			PhantomArrayList<HydraSymbol> winningSyms  	= new PhantomArrayList<HydraSymbol>();

			// A symbol shared by several ways appears once, keyed by its reel and row position.
			for (int i = 0; i < lines.Count; i++)
			{
				PhantomArrayList<HydraSymbol> syms = lines[i].GetPayingSymbolsInPayline();
				for (int j = 0; j < syms.Count; j++)
				{
					SlotSymbolPosition symPos = syms[j].SymbolPosition;
					if (!winningSymPosns.Contains(symPos))
					{
						winningSymPosns.Add(symPos);
						winningSyms.Add(syms[j]);
					}
				}
			}

			wlines.SetSymbolsInPayline(winningSyms);
			wlines.winningSymbolCount = winningSyms.Size();

			GetCurrentReelSet().CreatePayline(wlines);

			//Dim the Symbols
			DoSymbolDimmingAtReelRow(GetCurrentReelSet(), CurrentTime, winningSymPosns, 1.0f, 0.5f, 250.0f);
			// Restores the dimmed symbols 1750 ms after the dim started.
			DoSymbolDimmingAtReelRow(GetCurrentReelSet(), CurrentTime + 1750.0f, winningSymPosns, 0.5f, 1.0f, 250.0f);
		}

		/// <summary>
		/// Starts payline cycling on every active reel set, plays the win sound, and only then
		/// allows UpdatePaylineLayer to advance lines.
		/// </summary>
		private void HandleWinningSpinAfterDelay()
		{
			for (int i=0; i<pListReelSets.Size(); ++i)
			{
				if (pListReelSets[i].GetIsActive())
				{
					StartPaylineCycling(i);
				}
			}
			
			PlayWinningSymbolSound();
			
			//If I don't do this here then HandlersetToPayouts ends up incrementing the number of wins shown on the meter before the spin is over even if 
			// you select auto-gamble.
			bCanStartPaylineCycling = true;
		}
		
		/// <summary>
		/// Advances to the next winning line once the cycle interval has passed or all lines have
		/// been shown, but only after bCanStartPaylineCycling is set; nothing runs in insta-spin
		/// mode.
		/// </summary>
		public override void UpdatePaylineLayer()
		{
			if(bInstaSpinsEnabled)
			{
				return;
			}
			
			if(m_eGameState == GameStates.SHOWING_PAYOUTS)
			{
				if (PhantomUtil.PhantomGetTimeMS() - m_fPaylineChangedTimer > m_fPaylineCycleRate || HasShownAllWinningPaylines() || bInstaSpinsEnabled)
				{
					if (bCanStartPaylineCycling)
					{
						AdvanceWinningLines();
						m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
					}
				}
			}
		}
		
		/// <summary>
		/// Queues a fade on every active row except the excluded positions; rows run from 0 to
		/// IMPLIED_NUM_ROWS_TOTAL inclusive, and nothing is queued in insta-spin mode.
		/// </summary>
		private void DoSymbolDimmingAtReelRow(HydraReelSet reelSet, float fTime, List<SlotSymbolPosition> list_ExcludedSymbolsPositions, float startingFade, float targetFade, float fadeDuration)
		{
			for (int iReel = 0; iReel < (int)QuickHitUltraPaysSunDragonDimensions.IMPLIED_NUM_COLUMNS; ++iReel)
			{
				for (int iRow = 0; iRow <= (int)QuickHitUltraPaysSunDragonDimensions.IMPLIED_NUM_ROWS_TOTAL; ++iRow)
				{
					if (((QuickHitUltraPaysSunDragonSlotReel)reelSet.GetReel(iReel)).IsRowActive(iRow))
					{
						SlotSymbolPosition tempSymPos = new SlotSymbolPosition(iReel, iRow);
						var symbolToDim = reelSet.GetHydraSymbolImage(iReel, iRow);

						if(!list_ExcludedSymbolsPositions.Contains(tempSymPos) && !bInstaSpinsEnabled)
						{
							symbolToDim.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(fTime, fadeDuration, startingFade, targetFade, fadeDuration));
						}
					}
				}
			}
		}

		// added bDoBonusOnly argument to the main method
		public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
		{
			// Pays lines and scatters, relabels the quick-hit line, submits the result, updates
			// stats, then branches on win or loss. The relabel has to come after the scatter
			// payout so the line already carries its credits.
			m_bPaidOutThisSpin = true;
			m_bDoingSkillStop = false;

			if(bDoPaylinePayouts)
			{
				DoPaylinePayouts();
			}

			if (bDoScatterPayouts)
			{
				SetScatterPayout();
			}

			// Line text is set after both payout passes so creditsWon is final.
			AdjustQuickHitPayline();

			if (CONFIG_AntiCheatEnabled)
			{
				valueTracker_BetPerLine.DoComparisonOnValue(betPerLineTrackerHandle, m_iBetPerLine);
				slotAnalytics.RecordIsSpinClean(betPerLineTrackerHandle.GetIsSecure());
			}

			// Total win after both payout passes.
			long lWinAmount = GetTotalWinAmount();

			// When spins are submitted early, the payout is not submitted again here.
			if (!SubmitSpinEarly)
			{
				SubmitPayout( lWinAmount, SetupPostSpinResults(lWinAmount));
			}
			
			// Session statistics count only base-game spins.
			if (!IsDoingFreeSpins)
			{
				UpdateSessionStats(PaidForSpin());
			}

			// A win of exactly 0 takes the losing path.
			if ( lWinAmount > 0 )
			{
				HandleWinningSpin(lWinAmount);
			}
			else
			{
				HandleLosingSpin();
			}
			
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
		}

		/*
			Given the way the game handles triggering free spins, it makes sense to us to have the payout weirdness in here as opposed to
			within the SetScatterPayout method
		*/
		private void AdjustQuickHitPayline()
		{
			// Relabels only the first winning line that holds a QUICK_PAY_SUN_DRAGON, as "Scatter
			// Pays: " plus its formatted credits; all other lines keep their text.
			bool bDone = false;

			PhantomArrayList<WinningLineInfo> lines = GetCurrentReelSet().GetCurrentWinningLines();

			for(int iLineIdx = 0; iLineIdx < lines.Size(); iLineIdx++)
			{
				WinningLineInfo line = lines.At(iLineIdx);
				PhantomArrayList<HydraSymbol> symbolArray = line.GetSymbolsInPayline();

				// There should only be one symbol of interest in the array
				for(int iSymIdx = 0; iSymIdx < symbolArray.Size(); iSymIdx++)
				{
					if(symbolArray.At(iSymIdx).GetIndex() == (int)QuickHitUltraPaysSunDragonSymbols.QUICK_PAY_SUN_DRAGON)
					{
						line.text = "Scatter Pays: " + HydraUtil.GetFormattedNumberStringFromPennies(line.creditsWon, true, m_iBetPerLine >= 100L, false, 1, ShowAsCash);
						bDone = true;
						break;
					}
				}
				if(bDone)
				{
					break;
				}
			}
		}

		/// <summary>
		/// Per-spin reset. The first reel spin defaults to 500 ms, and a curtain move below can
		/// raise it. In free spins the current spin number is displayed and then incremented. In
		/// the base game the curtains move to the math model's heights and the counters return to 1
		/// of 8. Running quick-hit land particles are stopped.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			
			float fCurrentTime = CurrentTime;
			bCanStartPaylineCycling = false;
			_iQuickHitSymbols = 0;

			// Default first-reel spin; MoveCurtains overrides it with
			// FIRST_REEL_SPIN_TIME_WITH_CURTAIN when a curtain animates.
			SetFirstReelSpinDuration(500.0f);
			
			// Each insta spin restarts simulated pick'em choices from button 1.
			if(bInstaSpinsEnabled)
			{
				_iSimulationPick = 0;
			}

			// Shows the number before incrementing, so the first free spin shows 1 and the next 2.
			if(IsDoingFreeSpins) 
			{
				_sprite_InfoTextFP.GetAEComp().GetLayer(1).GetReplacementSprite().SetText(_ifreeSpinCount.ToString());
				_ifreeSpinCount++;
				_bDidRetrigger = false;
			}
			else
			{
				_bLeavingFreeSpins = false;

				// An animated base-game move also records these heights in
				// _iBaseCurtainConfiguration.
				MoveCurtains(fCurrentTime, GetCurtainConfig(), false, false);
				
				_ifreeSpinCount = 1;
				_itotalSpin = 8;

				_sprite_InfoTextFP.GetAEComp().GetLayer(1).GetReplacementSprite().SetText(_ifreeSpinCount.ToString());
				_sprite_InfoTextFP.GetAEComp().GetLayer(2).GetReplacementSprite().SetText(_itotalSpin.ToString());
			}

			// Stop the QuickPays particles from animating
			foreach(PhantomSprite spr in _sprites_QuickHitLand)
			{
				// Only land particles that still have queued actions are stopped.
				if(!spr.ActionsComplete())
				{
					spr.StopAnimation();
				}
			}
		}
		
		/// <summary>
		/// Scans every reel's active rows 1 to IMPLIED_NUM_ROWS_PER_REEL. It records the reel index
		/// once per bonus symbol found and counts quick-hit symbols per reel and in total. A reel
		/// holding two bonus symbols therefore adds its index twice and counts twice toward the
		/// 3-symbol trigger.
		/// </summary>
		public override void SetupPostSpinVariables()
		{
			base.SetupPostSpinVariables();
			
			HydraReelSet reelSet = GetCurrentReelSet();
			HydraSymbol hydraSym = null;
			QuickHitUltraPaysSunDragonSlotReel reel = null;
			
			// The lists are rebuilt from scratch each spin.
			_list_bonusSymbolReels.Clear();
			_list_QuickHitSymbolHits.Clear();
			_list_QuickHitSymbols.Clear();
			for (int iReel = 0; iReel < (int)QuickHitUltraPaysSunDragonDimensions.IMPLIED_NUM_COLUMNS; ++iReel)
			{
				reel = (QuickHitUltraPaysSunDragonSlotReel)reelSet.GetReel(iReel);
				
				int iRow;
				int iQuickHitSymbol = 0;
				for (iRow = 1; iRow <= (int)QuickHitUltraPaysSunDragonDimensions.IMPLIED_NUM_ROWS_PER_REEL; ++iRow)
				{
					if (reel.IsRowActive(iRow))
					{
						hydraSym = reelSet.GetHydraSymbolImage(iReel, iRow);
						if (hydraSym.IsBonusSymbol())
						{
							_list_bonusSymbolReels.Add(iReel);
						}

						if((int)hydraSym.GetIndex() == (int)QuickHitUltraPaysSunDragonSymbols.QUICK_PAY_SUN_DRAGON)
						{
							iQuickHitSymbol++;
						}
					}
				}
				// Each column adds one entry even when its count is 0, so list index equals reel
				// index.
				_list_QuickHitSymbolHits.Add(iQuickHitSymbol);
				_iQuickHitSymbols += iQuickHitSymbol;
			}
			
		}

		/// <summary>
		/// Returns the base-game reel heights from the math model. When curtain cycling is on, it
		/// first hands the math model the next cheat config and advances the index, wrapping to 0
		/// after the last one.
		/// </summary>
		private int[] GetCurtainConfig()
		{
			int[] iReelConfiguration = new[] {(int)QuickHitUltraPaysSunDragonReelStops.CURTAIN_3_ROWS, (int)QuickHitUltraPaysSunDragonReelStops.CURTAIN_3_ROWS, (int)QuickHitUltraPaysSunDragonReelStops.CURTAIN_3_ROWS, (int)QuickHitUltraPaysSunDragonReelStops.CURTAIN_3_ROWS, (int)QuickHitUltraPaysSunDragonReelStops.CURTAIN_3_ROWS};
			int[] iReelConfigurationToReturn = iReelConfiguration;
			
			if(CONFIG_IsCheatingEnabled && _bCheatCyclingCurtainConfigs)
			{
				pCheatWindow.SetCheatText(_iCheatCycleCurtainButtonId, "Cycle Curtains: " + _iCHEATCurrentCyclingCurtainConfig);
				((QuickHitUltraPaysSunDragonMathModel)mathModel)._iCHEATBaseCurtainConfig = _ints_BaseCurtainConfigs[_iCHEATCurrentCyclingCurtainConfig];

				// For example, with 25 configs index 24 wraps to 0.
				if(_iCHEATCurrentCyclingCurtainConfig + 1 == _ints_BaseCurtainConfigs.Length)
				{
					_iCHEATCurrentCyclingCurtainConfig = 0;
				}
				else
				{
					_iCHEATCurrentCyclingCurtainConfig++;
				}
			}
			
			iReelConfigurationToReturn = ((QuickHitUltraPaysSunDragonMathModel)mathModel).GetBaseGameReelHeights();
			
			return iReelConfigurationToReturn;
		}
		
		/// <summary>
		/// Blocks skill stop for CURTAIN_MOVE_TIME; the timer calls CurtainsDoneMoving to clear the
		/// flag.
		/// </summary>
		private void SetCurtainsMoving()
		{
			_bCurtainsCurrentlyMoving = true;
			HydraTime.StartTimer(CURTAIN_MOVE_TIME, false, -1, CurtainsDoneMoving);
		}

		/// <summary>
		/// Moves each reel's curtain to show the requested number of rows and updates
		/// FirstActiveRow on both the BASE_1 and BONUS sets so they stay in step. Visible rows are
		/// IMPLIED_NUM_ROWS_TOTAL - FirstActiveRow + 1, and the move is visible minus requested.
		/// For example, if total were 6 and FirstActiveRow 4, 3 rows show; requesting 5 gives -2,
		/// so the curtain moves by -2 cell heights and FirstActiveRow becomes 2.
		/// </summary>
		private void MoveCurtains(float fTime, int[] iReelConfiguration, bool bSkipAnimations = false, bool bMovingForFreeSpins = false)
		{
			bool bDidTheseCurtainsMove = false, bThreeInAllReels = true;
			
			// Only an animated base-game move becomes the configuration restored after free spins.
			if(!IsDoingFreeSpins && !bSkipAnimations && !bMovingForFreeSpins)
			{
				_iBaseCurtainConfiguration = iReelConfiguration;
			}

			// Actually move them
			for(int i = 0; i < 5; ++i)
			{
				// Tracks whether every reel ends at three rows, which picks the lower sound over
				// the raise sound.
				if(iReelConfiguration[i] != (int)QuickHitUltraPaysSunDragonReelStops.CURTAIN_3_ROWS && bThreeInAllReels)
				{
					bThreeInAllReels = false;
				}

				// The current set's reel supplies the starting row, and both sets are then shifted
				// by the same amount.
				int iCurrentFirstActiveRow = ((QuickHitUltraPaysSunDragonSlotReel)GetCurrentReelSet().GetReel(i)).FirstActiveRow;
				
				// Get the current row configuration for the reels
				int iCurrentVisibleRows = (int)QuickHitUltraPaysSunDragonDimensions.IMPLIED_NUM_ROWS_TOTAL - iCurrentFirstActiveRow + 1;
				
				// Calculate the delta in rows for the number of rows we're checking for
				int iNumberOfRowsToMove = iCurrentVisibleRows - iReelConfiguration[i];
				
				// If 'moving' by zero rows, don't bother handling it
				if(iNumberOfRowsToMove == 0)
				{
					continue;
				}
				
				PhantomPoint ptCurrentPosition = _sprites_Curtains[i].GetMidPosition();
				PhantomPoint ptDesiredPosition = new PhantomPoint(ptCurrentPosition.x, ptCurrentPosition.y + iNumberOfRowsToMove * _fSymbolHeight);

				// With animations skipped, the move has no duration, so the curtain jumps
				// immediately.
				if(bSkipAnimations)
				{
					_sprites_Curtains[i].QueueMove(fTime, ptCurrentPosition, ptDesiredPosition);
				}
				else
				{
					bDidTheseCurtainsMove = true;
					_sprites_Curtains[i].QueueMove(fTime, ptCurrentPosition, ptDesiredPosition, CURTAIN_MOVE_TIME);
					
					// Reel flashes play only when rows are added in a base-game move.
					if(iNumberOfRowsToMove < 0 && !bMovingForFreeSpins)
					{
						_sprites_CurtainReelFlashParticles[i].QueueStartAnimation(fTime);
					}
				}
				
				// Collectible filters are updated before FirstActiveRow changes because they use
				// the old first row.
				UpdateCollectibleRows(iNumberOfRowsToMove, i, iCurrentFirstActiveRow);

				// Set the active rows
				((QuickHitUltraPaysSunDragonSlotReel)pListReelSets.At((int)QuickHitUltraPaysSunDragonReelSetTypes.BASE_1).GetReel(i)).FirstActiveRow += iNumberOfRowsToMove;
				((QuickHitUltraPaysSunDragonSlotReel)pListReelSets.At((int)QuickHitUltraPaysSunDragonReelSetTypes.BONUS).GetReel(i)).FirstActiveRow += iNumberOfRowsToMove;
			}
			
			// if any curtains moved....
			if(bDidTheseCurtainsMove && !bSkipAnimations)
			{
				//  Manipulate the duration of the first reel spin for this spin depending on whether there is a curtain sequence
				if(!bMovingForFreeSpins)
				{
					// Only base-game moves block skill stop.
					SetCurtainsMoving();
				}
				
				// Any animated move lengthens the first reel spin.
				SetFirstReelSpinDuration(FIRST_REEL_SPIN_TIME_WITH_CURTAIN);
				// Determine whether the curtains up/down anim should play
				if(bThreeInAllReels)
				{
					// All reels at three rows plays the lowering sound; any other layout plays the
					// raise sound.
					_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_Curtain_Lower);
				}
				else
				{
					// No border and divider flashes when in freespins
					_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_Curtain_Raise);
					// Border and divider flashes are skipped for free-spin moves.
					if(!bMovingForFreeSpins)
					{
						_sprite_CurtainBorderFlash.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
						_sprite_CurtainBorderFlash.QueueStartAnimation(fTime);
						_sprite_CurtainDividerFlash.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
						_sprite_CurtainDividerFlash.QueueStartAnimation(fTime);
					}
				}
			}
		}
		
		/// <summary>
		/// Adds or removes one collectible and bonus filter row per row of change. For N = 2 and
		/// first row 4 it adds rows 4 and 5; for N = -2 it removes rows 3 and 2. The do-while runs
		/// at least once, so N must not be 0; MoveCurtains skips zero moves before calling it.
		/// </summary>
		private void UpdateCollectibleRows(int iNumberOfRows, int iReel, int iCurrentFirstRow)
		{
			int iDesiredIndex = 0;
			
			do
			{
				if (iNumberOfRows > 0)
				{
					pSlotCollectablesManager.filterTableController.RowFilterAdd((int)CollectibleFilters.COLLECTIBLES,	iReel, iCurrentFirstRow + iDesiredIndex);
					pSlotCollectablesManager.filterTableController.RowFilterAdd((int)CollectibleFilters.BONUS,			iReel, iCurrentFirstRow + iDesiredIndex++);
				}
				else
				{
					pSlotCollectablesManager.filterTableController.RowFilterRemove((int)CollectibleFilters.COLLECTIBLES,iReel, iCurrentFirstRow + --iDesiredIndex);
					pSlotCollectablesManager.filterTableController.RowFilterRemove((int)CollectibleFilters.BONUS,		iReel, iCurrentFirstRow + iDesiredIndex);
				}
			}
			while(iDesiredIndex != iNumberOfRows);
		}
		
		/// <summary>
		/// Timer callback that ends the skill-stop block.
		/// </summary>
		private void CurtainsDoneMoving()
		{
			_bCurtainsCurrentlyMoving = false;
		}
		
		/// <summary>
		/// Skill stop is refused while curtains animate; otherwise the base rule decides.
		/// </summary>
		public override bool OkayToDoSkillStop()
		{
			if(_bCurtainsCurrentlyMoving)
			{
				return false;
			}
			else
				return base.OkayToDoSkillStop();
		}
		
		#region	COLLECTIBLES
		
		/// <summary>
		/// Collectibles are always on for this game.
		/// </summary>
		public override bool CollectablesEnabled()
		{
			return true;
		}
		
		/// <summary>
		/// Both sets track COLLECT_SEEN, and the bonus set names BASE_1 as its parent.
		/// </summary>
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			collectableInfo.SetReelSetInfo( (int)QuickHitUltraPaysSunDragonReelSetTypes.BASE_1, (int)QuickHitUltraPaysSunDragonSymbols.COLLECT_SEEN, -1 );
			collectableInfo.SetReelSetInfo( (int)QuickHitUltraPaysSunDragonReelSetTypes.BONUS, (int)QuickHitUltraPaysSunDragonSymbols.COLLECT_SEEN, (int)QuickHitUltraPaysSunDragonReelSetTypes.BASE_1 );
		}
		
		/// <summary>
		/// Every column's rows from IMPLIED_MIN_ROWS to IMPLIED_MAX_ROWS, including offscreen ones,
		/// are added to filters 0 and 1; curtain moves later add or remove rows at the edge.
		/// </summary>
		protected override void InitCollectables()
		{
			base.InitCollectables();

			//Since there are some offscreen symbols, they need to be included in the filter tables
			for (int i=0; i<(int)QuickHitUltraPaysSunDragonDimensions.IMPLIED_NUM_COLUMNS; ++i)
			{
				for (int j = (int)QuickHitUltraPaysSunDragonDimensions.IMPLIED_MIN_ROWS; j <= (int)QuickHitUltraPaysSunDragonDimensions.IMPLIED_MAX_ROWS; ++j)
				{
					pSlotCollectablesManager.filterTableController.RowFilterAdd(0, i, j);
					pSlotCollectablesManager.filterTableController.RowFilterAdd(1, i, j);
				}
			}
		}
		
		#endregion	//	COLLECTIBLES
		
		#region	BONUSES

		/// <summary>
		/// In the base game, 3 or more bonus symbols queue PICKEM and then FREE_SPINS in that
		/// order, so the pick'em plays before the spins start. In free spins the same count queues
		/// RETRIGGER. Separately, 5 or more quick-hit symbols in any mode queue JACKPOT after
		/// those.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue( PhantomArrayList<BonusInformation> theQueue )
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);

			if(!IsDoingFreeSpins)
			{
				if(_list_bonusSymbolReels.Count >= 3)
				{
					BonusInformation bonusInformation = AddBonusIDToQueue((int)BonusIDs.PICKEM, theQueue);

					// The triggered phase lasts as long as the alarm bell sample that
					// InitPickemBonusTriggered plays.
					bonusInformation.fTimeToShowTriggered = _assetMap_Game.sample_Set4_AlarmBell.GetSampleLength();
				
					//Add the bonus game (the actual trigger)
					BonusInformation roundInformation = AddBonusIDToQueue((int)BonusIDs.FREE_SPINS, theQueue);
					// The free-spin round carries the spin count and the bonus-symbol line used to
					// animate the trigger.
					roundInformation.eTaskType = BonusRoundTasks.FREE_SPINS;
					roundInformation.iFreeSpinCount = INT_Freegames_spinCount; 

					// Built on the current reel set and also added to it as a winning line.
					_line_BonusSymbols = AddWinningLinesForBonus(GetReelSet(_iCurrentReelSet), true);
					roundInformation.line = _line_BonusSymbols;
					iFreeSpinWinOffset = GetTotalBetAmount(false);
				}

			}
			else 
			{
				if(_list_bonusSymbolReels.Count >= 3)
				{
					_bDidRetrigger = true;
					AddBonusIDToQueue((int)BonusIDs.RETRIGGER, theQueue);
				}	
			}

			// The jackpot is queued regardless of free-spin state.
			if(_iQuickHitSymbols >= 5)
			{
				AddBonusIDToQueue((int)BonusIDs.JACKPOT, theQueue);
			}
		}

		/// <summary>
		/// Creates a bonus entry with no texts and zero timings and queues it at the back, or at
		/// the front when bPushFront is set; callers adjust the returned entry.
		/// </summary>
		private BonusInformation AddBonusIDToQueue(int iBonusID, PhantomArrayList<BonusInformation> theQueue, bool bPushFront = false)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bNeedToShowTriggeredText = false;
			bonusInformation.bNeedToShowFreeSpinsRemainText = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.iUniqueID = iBonusID;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.fTimeToShowTriggered = 0;
			bonusInformation.fTimeToTransitionOutOf = 0;

			if(bPushFront)
			{
				AddPrePayBonusToFrontOfQueue(bonusInformation, theQueue);
			}
			else
			{
				AddBonusToQueue(bonusInformation, theQueue);
			}

			return bonusInformation;
		}

		/// <summary>
		/// Places the bonus ahead of everything already queued.
		/// </summary>
		public virtual void AddPrePayBonusToFrontOfQueue(BonusInformation bonusInfo, PhantomArrayList<BonusInformation> pQueue)
		{
			pQueue.PushFront(bonusInfo);
		}

		/// <summary>
		/// Collects every bonus symbol on the active visible rows into a BONUS line. Each symbol is
		/// added as a symbol of interest; the last one found becomes the line's winning symbol. The
		/// line is also added to the reel set when requested.
		/// </summary>
		private WinningLineInfo AddWinningLinesForBonus(HydraReelSet reelSet, bool bAddToReelSet)
		{
			QuickHitUltraPaysSunDragonSlotReel reel;
			
			PhantomArrayList<HydraSymbol> symbolsInPayline = new PhantomArrayList<HydraSymbol>();
			HydraSymbol symbol = null;
			
			int iReel, iRow;

			WinningLineInfo pLine = new WinningLineInfo();
			pLine.winningLineType = WinningLineTypes.BONUS;
			for (iReel=0; iReel<reelSet.GetNumberOfReels(); ++iReel)
			{
				reel = (QuickHitUltraPaysSunDragonSlotReel)reelSet.GetReel(iReel);
				// Rows are 1-based, so the loop runs from 1 through the visible row count.
				for (iRow=1; iRow < reelSet.GetNumberOfVisibleRowsForReel(iReel)+1; ++iRow)
				{
					if (reel.IsRowActive(iRow))
					{
						symbol = reelSet.GetHydraSymbolImage(iReel, iRow);
						if (symbol.IsBonusSymbol())
						{
							pLine.AddSymbolOfInterest(iReel, iRow);
							pLine.SetWinningHydraSymbol(symbol);

							symbolsInPayline.Add(symbol);
						}
					}
				}
			}
			pLine.winningSymbolCount = symbolsInPayline.Size();
			
			pLine.SetSymbolsInPayline(symbolsInPayline);
			pLine.iReelSet = reelSet.GetReelSetID();
			
			if (bAddToReelSet)
			{
				reelSet.AddWinningLine(pLine);
			}

			return pLine;
		}
		
		/// <summary>
		/// Animates the trigger symbols only on the base reel set and outside insta-spin mode; a
		/// null line is ignored.
		/// </summary>
		protected override void SetTriggeredBonusSymbolsToAnimate(WinningLineInfo line)
		{
			if (line == null)
			{
				return;
			}
			
			//IF the dimensions of your winning line don't mirror the dimensions of your visible reel, you can override this!
			if (!bInstaSpinsEnabled && _iCurrentReelSet == (int)QuickHitUltraPaysSunDragonReelSetTypes.BASE_1)
			{
				pListReelSets[line.iReelSet].CreatePayline(_line_BonusSymbols);

				_line_BonusSymbols.SetAllWinningSymbolsToAnimate();
			}
		}

		/// <summary>
		/// Queues the free-spin exit when no spins remain and this spin did not retrigger; its
		/// triggered phase lasts 1/0.8 s, which is 1250 ms.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);

			if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !_bDidRetrigger)
			{
				BonusInformation bonusInformation = AddBonusIDToQueue((int)BonusIDs.TRANS_OUT,theQueue);
				bonusInformation.fTimeToShowTriggered = (1.0f/0.8f)*1000.0f;
			}

		}

		/// <summary>
		/// Only the pick'em has a trigger effect, the alarm bell.
		/// </summary>
		public override void InitBonusTriggered()
		{
			int bonusId = GetCurrentBonusID();

			if(bonusId == (int)BonusIDs.PICKEM)
			{
				InitPickemBonusTriggered();
			}
		}

		/// <summary>
		/// PICKEM sets up the board and enters its trans-in substate; RETRIGGER runs its own
		/// timeline; every other bonus ID enters the substate with the same number.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();
			
			switch (GetCurrentBonusID())
			{
				// Add the cases for Bonus Round IDs
				case (int)BonusIDs.PICKEM:
					InitPickemBonus();
					break;
				case (int)BonusIDs.RETRIGGER:
					InitRetriggerBonus();
					break;
				default:
					InitMyBonus(GetCurrentBonusID());
					break;
			}
		}
		
		/// <summary>
		/// The retrigger is polled directly; everything else, including the pick'em substates, goes
		/// through UpdateMyBonuses.
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateBonus();

			switch (GetCurrentBonusID())
			{
				// Add the cases for Bonus Round IDs
				case (int)BonusIDs.RETRIGGER:
					UpdateRetriggerBonus();
					break;
				default:
					UpdateMyBonuses();
					break;
			}
		}

		#region Templated Bonus

		/// <summary>
		/// An ID of -1 ends the bonus at once; any other ID becomes the active substate.
		/// </summary>
		private void InitMyBonus(int iBonusID)
		{
			if (iBonusID != -1)
			{
				SwitchToSubstate(iBonusID);
			}
			else
			{
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Runs the active substate's update; once the substate is -1, clears the pick'em buttons
		/// and lets payout checking close the bonus.
		/// </summary>
		private void UpdateMyBonuses()
		{
			if (iCurrentSubstate != -1)
			{
				bonusUpdateFuncs[iCurrentSubstate]();
			}
			else
			{
				_buttons_Pickem.Clear();
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Runs the old substate's exit, switches, then runs the new substate's enter, all with the
		/// same timestamp. Switching from JACKPOT or TRANS_OUT to -1 therefore calls
		/// CheckPayoutStatus through their exit delegates.
		/// </summary>
		private void SwitchToSubstate(int nStateToBecome)
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			if (bonusExitFuncs.ContainsKey(iCurrentSubstate))
			{
				bonusExitFuncs[iCurrentSubstate](fCurrentTime);
			}
			
			iCurrentSubstate = nStateToBecome;

			if (bonusEnterFuncs.ContainsKey(iCurrentSubstate))
			{
				bonusEnterFuncs[iCurrentSubstate](fCurrentTime);
			}
		}
		#endregion	//	Templated Bonus
		#region Jackpot Bonus

		/// <summary>
		/// Entering moves the meter to the hit row. The first update then switches to -1, whose
		/// exit calls CheckPayoutStatus; the animation keeps repeating through UpdateGameObjects.
		/// </summary>
		private void EnterJackpotBonus(float fTime)
		{
			// We want to DOWN ONLY on the jackpot meter
			CycleToJackpotMeterInfotextIndex(_iQuickHitSymbols);
		}

		/// <summary>
		/// Ends the jackpot bonus when it switches back to -1.
		/// </summary>
		private void ExitJackpotBonus(float fTime)
		{
			CheckPayoutStatus();
		}

		/// <summary>
		/// Leaves the substate on the first update; the meter animation plays on its own timeline.
		/// </summary>
		private void UpdateJackpotBonus()
		{
			SwitchToSubstate(-1);
		}

		private void StopJackpotAnimations()
		{
		}

		#endregion //Jackpot Bonus

		/// <summary>
		/// Draws the normal game layers as well, so reels, curtains and meter stay on screen behind
		/// the bonus.
		/// </summary>
		public override void RenderBonusRound()
		{
			base.RenderBonusRound();
			RenderGameLayers();
		}
		#endregion	//	BONUSES
		
		#region	Freespins
		
		/// <summary>
		/// The flag is set before the base calibration runs so it sees free-spin mode.
		/// </summary>
		public override void CalibrateFreeSpins()
		{
			IsDoingFreeSpins = true;
			base.CalibrateFreeSpins();
		}

		/// <summary>
		/// Both free-spin transitions are zero length here; this class runs its own trans-in and
		/// trans-out substates.
		/// </summary>
		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 0;
		}

		public override float GetTransitionIntoFreeSpinsFadeDuration()
		{
			return (0);
		}
		
		#endregion
		
		/// <summary>
		/// Locks every reel of the current reel set; SwitchBackToBaseReels releases them with
		/// ResetAllLockedReels.
		/// </summary>
		private void SetReelsLocked(bool reelsLocked)
		{
			// Set all the reels in the current reelset to locked
			for(int i = 0; i < 5; ++i)
			{
				GetCurrentReelSet().GetReel(i).SetReelLocked(true);
			}
		}
		
		// Pickem Functions
		private void InitPickemBonusTriggered()
		{
			// The trigger phase waits for this sample's length, set in
			// AddPrePayBonusRoundsToQueue.
			_assetMap_Game.sample_Set4_AlarmBell.Play();
		}

		/// <summary>
		/// Prepares one pick'em. It chooses the prize list (cheat or math model) and draws the
		/// winning prize. It fills the top-layout ways values, resets the firework layers, and
		/// creates the buttons disabled until the trans-in finishes. Then it enters
		/// PICKEM_TRANS_IN.
		/// </summary>
		private void InitPickemBonus()
		{
			bPickemCompleted = false;
			bRevealing = false;
			buttonsclicked = 0;
			_iWinningPrizeType = (int)QuickHitUltraPaysSunDragonPrizeTypes.GOLDEN_SUN;

			// Check if we're using the cheat prizes or not
			_prizes_Pickem = CONFIG_IsCheatingEnabled && _bCHEATUseCheatPicks ? _prizes_CHEATPickemPrizeList : ((QuickHitUltraPaysSunDragonMathModel)mathModel).GetFullPickemPrizeList();

			// determine what the winning prize will be
			winningPrize = CONFIG_IsCheatingEnabled && _bCHEATUseCheatPicks ? _prize_CHEATPickemWinningPrize : ((QuickHitUltraPaysSunDragonMathModel)mathModel).GetWinningPrize().GetNext();
			// The winning type decides which boxes and fireworks are drawn as winners.
			_iWinningPrizeType = winningPrize.iPrizeType;
			
			// Reads through the prize list and rewinds it, so clicks start from its first prize.
			DetermineCorrespondingWaysForPrizeTypes();

			DisableAllFireworkBurstLayers();

			// Set the cross fade between the winning CelYouWon and the Losing  YouWon animation layers to be 100% for winning cel
			_sprite_WinningPickemBurstFirework.SetFadeLevel(1);
			_sprite_LosingPickemBurstFirework.SetFadeLevel(1);

			// Keeps the reels from spinning while the pick'em is up.
			SetReelsLocked(true);
			
			// Button k uses rect PICKEM_BUTTON_0_BASE + k, since the rect index advances with the
			// loop.
			int rectIdx = (int)QuickHitUltraPaysSunDragonRectEnums.PICKEM_BUTTON_0_BASE;
			for(int i = (int)QuickHitUltraPaysSunDragonSlotEnums.BONUS_GUESS_LOWER; i <= (int)QuickHitUltraPaysSunDragonSlotEnums.BONUS_GUESS_UPPER; ++i)
			{
				PhantomRect pickemRect = _assetMap_Game.Coords.GetRect(rectIdx);
				HydraPhantomButton btn = new HydraPhantomButton(pickemRect, pickemRect.Center(), null, null, null, null);

				btn.onClickEventHandler = PickemButtonClicked;
				btn.SetEventID(i);
				// Buttons stay disabled until UpdatePickemTransInSubstate enables them.
				btn.SetEnabled(false);
				btn.SetVisible(true);
				
				_buttons_Pickem.Add(btn);
				++rectIdx;
			}
			//	Prepare dictionary for sprites
			for (int i = (int)QuickHitUltraPaysSunDragonPrizeTypes.WILD; i <= (int)QuickHitUltraPaysSunDragonPrizeTypes.SACRED_DRAGON; ++i)
			{
				// Dictionary.Add throws on an existing key, so SetupFreeSpinReels must have
				// cleared this dictionary since the last pick'em.
				_sprites_PickemTypeToWaysBoxes.Add(i, new List<PhantomSprite>());
			}

			// Cheat picks apply to this bonus only.
			_bCHEATUseCheatPicks = false;
			SwitchToSubstate((int)BonusIDs.PICKEM_TRANS_IN);
		}

		/// <summary>
		/// For indices 0 up to LAYERS_FireWorkBurst.Length, hides the winning and losing burst
		/// layers and shows the flashing layer.
		/// </summary>
		private void DisableAllFireworkBurstLayers()
		{
			for(int i = 0; i < QuickHitUltraPaysSunDragonSlotEnums.LAYERS_FireWorkBurst.Length; ++i)
			{
				_sprite_WinningPickemBurstFirework.GetAEComp().SetLayerDisabled(i, true);
				_sprite_LosingPickemBurstFirework.GetAEComp().SetLayerDisabled(i, true);
				_sprite_PickemFireworkFlashing.GetAEComp().SetLayerDisabled(i, false);
			}
		}

		/// <summary>
		/// Walks the prize list from its current position. The first prize of each non-wild type
		/// writes its value into that type's top-layout box, and later prizes of the same type are
		/// skipped. Afterwards _prizes_Pickem is rewound and the flags cleared.
		/// </summary>
		private void DetermineCorrespondingWaysForPrizeTypes()
		{
			PhantomPrizeList<QuickHitUltraPaysSunDragonPrize> prizesToFill = CONFIG_IsCheatingEnabled && _bCHEATUseCheatPicks ? _prizes_CHEATBucketPrizes : _prizes_Pickem;

			//Since there are 6 prize types, and the winning prize can only ever spit out 3 different prize types, we only need to get that top bucket 3 different
			// prize types to correspond it to the prize types for the top.
			int iValuesSet = 0;
			// Stops when the list has no next prize.
			while(prizesToFill.CheckNext() != null)
			{
				QuickHitUltraPaysSunDragonPrize prizeToCheck = prizesToFill.GetNext();

				int type = prizeToCheck.iPrizeType;
				
				// Wilds have no top-layout box.
				if(type != (int)QuickHitUltraPaysSunDragonPrizeTypes.WILD && !_bools_HaveWeDeterminedWaysForThisType[type])
				{
					++iValuesSet;

					// Set the value, potentially through the boxes in multiple spots as well...
					_sprite_PickEmTopLayout.GetAEComp().GetLayer(QuickHitUltraPaysSunDragonSlotEnums.LAYERS_PickEmFeat_Top_WaysBurstBoxes[type]).GetReplacementSprite().GetAEComp().GetLayer(3).GetReplacementSprite().SetText(prizeToCheck.iPrizeValue.ToString());
					
					// Set the variable within this class for quick referencing
					_bools_HaveWeDeterminedWaysForThisType[type] = true;
				}

				if(iValuesSet == 6)
				{
					break;
				}
			}

			// Reset the dictionary of determined prize types
			_prizes_Pickem.Reset();
			// Clears the flags so the next bonus fills every type again.
			ResetPickemWaysDetermined();
		}
		
		/// <summary>
		/// Handles one pick when no reveal is running and the pick'em is not complete. It records
		/// the button and takes the next prize in list order, whichever button was pressed. It
		/// builds the prize sprite at the button's burst rect and updates the type counts, then
		/// switches to the reveal.
		/// </summary>
		private void PickemButtonClicked(ButtonEvent e)
		{
			if (!bPickemCompleted && !bRevealing)
			{
				// Blocks further clicks until the reveal finishes.
				bRevealing = true;

				int iPickedLayout;
				if(bInstaSpinsEnabled)
				{
					// Simulated picks go 1, 2, 3 and so on in insta-spin mode.
					iPickedLayout = ++_iSimulationPick;
				}
				else
				{
					iPickedLayout = e.eventID;
				}

				// Disable the picked button
				_buttons_Pickem[iPickedLayout].SetEnabled(false);
				_ints_PickemSelectedButtonIds.Add(iPickedLayout);
				++buttonsclicked;

				// Keep this variable as the fireworks layer so we can easily turn the correct one on /off for the unselected prizes
				_iCurrentFireworkBurstLayerToEnable = QuickHitUltraPaysSunDragonSlotEnums.LAYERS_FireWorkBurst[iPickedLayout];

				// Prizes come from the list in click order, so which button is pressed only
				// affects where the prize is shown.
				currentPrize = _prizes_Pickem.GetNext();
				int type = currentPrize.iPrizeType;
				
				PhantomSprite psTypeSpriteBox = null;
				
				// Figure out where the burst will go and play that particle
				PhantomRect burstRect = _assetMap_Game.Coords.GetRect(52+iPickedLayout);
				// Burst rects start at coord 52, one per button.
				_sprite_PickemBurst.SetMidPosition(burstRect.Center());

				if(type == (int)QuickHitUltraPaysSunDragonPrizeTypes.WILD)
				{
					// A wild counts as one pick for each of the six types.
					for(int i = 0; i <= 5; ++i)
					{
						IncrementPickemTypeSelected(i);
					}

					// texture wild sprite
					psTypeSpriteBox = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_SymWild, burstRect.Center(), 0f);
					// Wild picks show the wild texture at half scale.
					psTypeSpriteBox.SetScale(0.5f);
				}
				else
				{
					// The actual box holding the prize
					psTypeSpriteBox = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_PickEmFeat_WaysBurstBox_AECompData.Clone(), burstRect.Center(), 0);

					// Set Color
					psTypeSpriteBox.GetAEComp().SetColorForLayer(1, _colors_PickemBoxColors[type]);
					
					// Setup the inner cache
					psTypeSpriteBox.GetAEComp().ReplaceLayerWithPhantomSprite(3, PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_SmallWaysFont, new PhantomPoint(), 1.0f, currentPrize.iPrizeValue.ToString(), psTypeSpriteBox.GetAEComp().GetLayer(3).GetWidth()));

					// Make it just a bit smaller than the "actual" size, so we don't have them looking uniform
					psTypeSpriteBox.SetScale(0.9f);

					// Increment the counter
					IncrementPickemTypeSelected(type);
				}
				
				// This is a bit of a quick way to handle it...
				if(bPickemCompleted)
				{
					foreach(HydraPhantomButton btn in _buttons_Pickem)
					{
						btn.SetEnabled(false);
					}
				}

				// Keep track of it in the dictionary
				_sprites_PickemTypeToWaysBoxes[type].Add(psTypeSpriteBox);
				// Set the substate to reveal stuff
				SwitchToSubstate((int)BonusIDs.PICKEM_REVEAL_SELECTION);
			}
		}

		/// <summary>
		/// Counts a pick of one type. The first pick adds the key with count 1; later picks
		/// increment it, and reaching THREE_IN_A_ROW marks the pick'em complete.
		/// </summary>
		private void IncrementPickemTypeSelected(int type)
		{
			if(_dict_PickemPrizeTypeToNumberOfTimesSelected.ContainsKey(type))
			{
				_dict_PickemPrizeTypeToNumberOfTimesSelected[type]++;
				if(_dict_PickemPrizeTypeToNumberOfTimesSelected[type] == (int)QuickHitUltraPaysSunDragonConstants.THREE_IN_A_ROW)
				{
					bPickemCompleted = true;
				}
			}
			else
			{
				_dict_PickemPrizeTypeToNumberOfTimesSelected.Add(type, 1);
			}
		}
		
		/// <summary>
		/// Trans-in timeline from fTime: fans and sound start at once, and the wait loop starts at
		/// +2824 ms. The dark background and bonus scroll appear at +500. Timers start the
		/// expansion at 400 ms and the clipping at 4250 ms, and lay out the board at 3833 ms. The
		/// top fans play at +3833, and the background hides and the dummy action completes at
		/// +5333.
		/// </summary>
		private void EnterPickemTransInSubstate(float fTime)
		{
			// Set timings
			float FADE_IN_DURATION = 2824.0f;
			// The HydraTime timers count from now, not from the shifted fTime.
			float SCALE_UP_FADE_DELAY		= 400.0f;		
			float SCALE_UP_FADE_IN_DURATION = 4250.0f;		
			float DISPLAY_TOP_LAYOUT_DELAY = 500.0f;
			float DISPLAY_TOP_LAYOUT_DURATION = 3333.0f;
			// 500 + 3333 = 3833 ms, matching when the top fans start.
			float SETUP_PICKEM_LAYOUT_DELAY = DISPLAY_TOP_LAYOUT_DELAY + DISPLAY_TOP_LAYOUT_DURATION;
			// Last stretch before the background hides: 3833 + 1500 = 5333 ms.
			float TOTAL_DELAY_AND_CURTAIN = CURTAIN_MOVE_TIME;
			
			// Reset Clippers
			_rect_BonusScrollClipper.h = _fTotalScreenHeight;
			// Both clippers return to their starting shape before the transition runs again.
			_rect_BKGExpander.y = _fTotalScreenYPosition;
			_rect_BKGExpander.h = 0f;
			
			_sprite_TransInFans.QueueStartAnimation(fTime);
			_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_FG_TransIn);
			_sprite_SoundHandler.QueuePlaySound(fTime + FADE_IN_DURATION, _assetMap_Game.sample_FG_WaitLoop, true);
			fTime += DISPLAY_TOP_LAYOUT_DELAY;
			
			//  Dark background
			_sprite_TransInBKG.QueueFade(fTime, 0f, 1f, 0);
			// The expansion starts at 400 ms and the clipping at 4250 ms after entering.
			HydraTime.StartTimer(SCALE_UP_FADE_DELAY, false, -1, StartTransitionExpansion);
			HydraTime.StartTimer(SCALE_UP_FADE_IN_DURATION,false, -1, StartTransitionClipping);

			// Bonus Scroll animation
			_sprite_BonusScroll.QueueFade(fTime, 0f, 1f, 0);
			_sprite_BonusScroll.QueueStartAnimation(fTime);
			fTime += DISPLAY_TOP_LAYOUT_DURATION;
			
			// Board layout happens behind the top fans.
			HydraTime.StartTimer(SETUP_PICKEM_LAYOUT_DELAY, false, -1, SetupPickEmLayout);
			_sprite_TransInFansOnTop.QueueStartAnimation(fTime);
			// After this step fTime is 5333 ms past entry.
			fTime += TOTAL_DELAY_AND_CURTAIN;

			_sprite_TransInBKG.QueueFade(fTime, 1f, 0f, 0);
			_sprite_PickemBonusDummyAction.QueueDummyAction(fTime, 0f);
		}
		
		/// <summary>
		/// Starts the background reveal and resets the frame clock it uses.
		/// </summary>
		private void StartTransitionExpansion()
		{
			_bIsTransitionExpanding = true;
			_fPreviousTime = CurrentTime;
		}
		
		/// <summary>
		/// Starts the clip wipe and resets the frame clock it uses.
		/// </summary>
		private void StartTransitionClipping()
		{
			_bIsTransitionAdjusting = true;
			_fPreviousTime = CurrentTime;
		}
		
		/// <summary>
		/// Swaps the base scene for the pick'em board. It shows the pick'em sprites, hides the reel
		/// frame, meter and reel set, and clears paylines. It snaps the curtains to three rows
		/// without animation, then hides curtains and info texts.
		/// </summary>
		private void SetupPickEmLayout()
		{
			// Set the pickem layout
			_sprite_PickemInfotext.SetFadeLevel(1);
			_sprite_PickEmTopLayout.SetFadeLevel(1);
			_sprite_PickEmLayout.SetFadeLevel(1);
			_sprite_PickEmLayoutFrame.SetFadeLevel(1f);
			_sprite_PickemFireworkFlashing.SetFadeLevel(1f);
			
			_sprite_PickemFireworkFlashing.StartAnimation();
			
			_sprite_ReelFrame.SetFadeLevel(0f);
			_sprite_ReelFrameDividers.SetFadeLevel(0f);
			_sprite_ReelPlate.SetFadeLevel(0f);
			_sprite_JackpotMeter.SetFadeLevel(0f);
			_sprite_JackpotMeterFontTop.SetFadeLevel(0);
			_sprite_JackpotMeterFontBottom.SetFadeLevel(0);
			_sprite_JackpotQuickHits[0].SetFadeLevel(0);
			_sprite_JackpotQuickHits[1].SetFadeLevel(0);
			
			GetCurrentReelSet().SetIsVisible(false);
			((QuickHitUltraPaysSunDragonPaylineRenderer)paylineRenderer).Reset();

			// A skipped-animation move is not recorded as the base configuration.
			int[] iCurtainConfigs = new int[]{3, 3, 3, 3, 3};
			MoveCurtains(CurrentTime, iCurtainConfigs, true, false);

			// Hide curtains
			foreach(PhantomSprite curtain in _sprites_Curtains)
			{
				curtain.SetFadeLevel(0.0f);
			}

			// Hide curtain dividers
			foreach(PhantomSprite curtainDivider in _sprites_CurtainDividers)
			{
				curtainDivider.SetFadeLevel(0.0f);
			}

			// Hide Infotext
			foreach(PhantomSprite infoText in _sprites_Infotext)
			{
				infoText.SetFadeLevel(0);
			}
		}
		
		/// <summary>
		/// When the trans-in dummy action finishes, hides the scroll, enables every button and
		/// waits for input.
		/// </summary>
		private void UpdatePickemTransInSubstate()
		{
			if(_sprite_PickemBonusDummyAction.ActionsComplete())
			{
				_sprite_BonusScroll.SetFadeLevel(0);
				_sprite_BonusScroll.StopAnimation();
				foreach(HydraPhantomButton pickem in _buttons_Pickem)
				{
					pickem.SetEnabled(true);
				}
				SwitchToSubstate((int)BonusIDs.PICKEM_WAIT_FOR_INPUT);
			}
		}
		
		/// <summary>
		/// Exit timeline: fans at once, the background at +400 ms, and the exit sample at +50 after
		/// free-spin music stops. Timers start the expansion at 400 ms and the clipping at 1917 ms,
		/// and swap back to the base reels at 1500 ms. The top fans play at +1500, and the
		/// background hides and the dummy action completes at +3000.
		/// </summary>
		private void EnterTransOut(float fTime)
		{
			// 1000 / 2.5 = 400 ms.
			float FADE_IN_DURATION = (1000f * 1.0f / 2.5f);
			float SCALE_DOWN_DURATION = 1917.0f;
			float SCALE_UP_FADE_DELAY = FADE_IN_DURATION;
			float DISPLAY_TOP_LAYOUT_DELAY = CURTAIN_MOVE_TIME;
			float TOTAL_DELAY_AND_CURTAIN = CURTAIN_MOVE_TIME;
			
			// Reset Clippers
			_rect_BonusScrollClipper.h = _fTotalScreenHeight;
			_rect_BKGExpander.y = _fTotalScreenYPosition;
			_rect_BKGExpander.h = 0f;
			
			_sprite_TransInFans.QueueStartAnimation(fTime);
			_sprite_TransInBKG.QueueFade(fTime + FADE_IN_DURATION, 0, 1, 0);

			// Stops any earlier playback before the exit sample is queued again.
			_assetMap_Game.sample_FG_TransOut.Stop();
			pSlotCelebrationManager.StopFreeSpinMusic(50.0f);
			
			_sprite_SoundHandler.QueuePlaySound(fTime + 50.0f, _assetMap_Game.sample_FG_TransOut);

			HydraTime.StartTimer(SCALE_UP_FADE_DELAY, false, -1, StartTransitionExpansion);
			HydraTime.StartTimer(SCALE_DOWN_DURATION, false, -1, StartTransitionClipping);
			
			// fTime becomes entry + 1500 ms.
			fTime += TOTAL_DELAY_AND_CURTAIN;
			HydraTime.StartTimer(DISPLAY_TOP_LAYOUT_DELAY, false, -1, SwitchBackToBaseReels);
			_sprite_TransInFansOnTop.QueueStartAnimation(fTime);
			
			fTime += TOTAL_DELAY_AND_CURTAIN;

			// fTime is entry + 3000 ms here.
			_sprite_TransInBKG.QueueFade(fTime, 1, 0, 0);
			_sprite_BonusDummyAction.QueueDummyAction(fTime, 0);
		}

		/// <summary>
		/// Restores the recorded base curtains without animation, makes BASE_1 active without
		/// randomizing, unlocks its reels, and shows the base info text in place of the free-spin
		/// one.
		/// </summary>
		private void SwitchBackToBaseReels()
		{
			MoveCurtains(CurrentTime, _iBaseCurtainConfiguration, true, false);
			SwitchReelSets((int)QuickHitUltraPaysSunDragonReelSetTypes.BASE_1, false);

			GetCurrentReelSet().ResetAllLockedReels();
			_sprites_Infotext[_iInfotextIndexTracker].SetFadeLevel(1);
			_sprite_InfoTextFP.SetFadeLevel(0);
		}
		
		/// <summary>
		/// When the exit timeline ends, adds total bet to the free-spin win and sets
		/// _bLeavingFreeSpins if the result is positive. It zeroes the quick-hit count so the
		/// jackpot replay stops, then ends the substate, which runs ExitTransOut.
		/// </summary>
		private void UpdateTransOut()
		{
			if(_sprite_BonusDummyAction.ActionsComplete())
			{
				m_i64FreeSpinWinAmount += GetTotalBetAmount(false);

				if(m_i64FreeSpinWinAmount > 0)
				{
					_bLeavingFreeSpins = true;
				}
				_iQuickHitSymbols = 0;
				SwitchToSubstate(-1);
			}
		}

		private void ExitTransOut(float fTime)
		{
			CheckPayoutStatus();
		}
		
		/// <summary>
		/// Re-opens clicking after each reveal.
		/// </summary>
		private void EnterPickemWaitForUserInputSubstate(float fTime)
		{
			bRevealing = false;
		}
		
		/// <summary>
		/// Insta-spin mode picks automatically on every update while waiting.
		/// </summary>
		private void UpdatePickemWaitForUserInputSubstate()
		{
			if (bInstaSpinsEnabled)
			{
				PickemButtonClicked(new ButtonEvent());
			}
		}
		
		/// <summary>
		/// Reveal timeline: burst, ambient particles and pick sound play at once. A 250 ms timer
		/// lights the firework. At +250 the winner sound plays, the next checkmark lights and the
		/// prize box fades in. The dummy action finishes at +750.
		/// </summary>
		private void EnterPickemRevealSelectionSubstate(float fTime)
		{
			_sprite_PickemBurst.KillParticles();
			_sprite_PickemAmbient.KillParticles();
			
			_sprite_PickemBurst.QueueStartAnimation(fTime);
			_sprite_PickemAmbient.QueueStartAnimation(fTime);
			_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_PickEm_Pick);
			
			// Sound and box appear 250 ms after the pick.
			fTime += 250f;

			int type = currentPrize.iPrizeType;

			HydraTime.StartTimer(250f, false, -1, TurnOnFireworkBurstLayer);

			int iPrizeOffset;
			PhantomSample psWinner;

			// A wild lights the next checkmark of every type, using sample 5, and shows the first
			// wild box.
			if(type == (int)QuickHitUltraPaysSunDragonPrizeTypes.WILD)
			{
				// Wild
				// Turn on every type of checkmark layer
				for(int i = 0; i <= 5; ++i)
				{
					// The count was incremented on click, so subtracting 1 gives the checkmark
					// index: a type picked three times lights entry 2. Counts past three light
					// nothing more.
					int iNumberOfTimesSelected = _dict_PickemPrizeTypeToNumberOfTimesSelected[i] - 1;
					if(iNumberOfTimesSelected <= 2)
					{
						_sprite_PickEmTopLayout.GetAEComp().SetLayerDisabled(_dict_PickemPrizeTypeToCheckMarkLayers[i][iNumberOfTimesSelected], false);
					}
				}

				iPrizeOffset = 0;
				psWinner = _assetMap_Game.samples_PickEm_Winner[5];
			}
			else
			{
				// Turn on the appropriate layer
				int iNumberOfTimesSelected = _dict_PickemPrizeTypeToNumberOfTimesSelected[type] - 1;
				if(iNumberOfTimesSelected <= 2)
				{
					_sprite_PickEmTopLayout.GetAEComp().SetLayerDisabled(_dict_PickemPrizeTypeToCheckMarkLayers[type][iNumberOfTimesSelected], false);
				}
				// The newest box of this type is the one just created.
				iPrizeOffset = _sprites_PickemTypeToWaysBoxes[type].Count - 1;
				psWinner = _assetMap_Game.samples_PickEm_Winner[type];
			}

			_sprite_SoundHandler.QueuePlaySound(fTime, psWinner);
			_sprites_PickemTypeToWaysBoxes[type][iPrizeOffset].QueueFade(fTime, 0, 1, 0);
			_sprites_PickemTypeToWaysBoxes[type][iPrizeOffset].QueueStartAnimation(fTime);
			
			// The reveal ends 500 ms after the box appears.
			fTime += 500f;
			_sprite_PickemBonusDummyAction.QueueDummyAction(fTime, 0f);
		}
		
		/// <summary>
		/// Lights the burst on the winning or losing composition and turns off the flashing burst
		/// on the same layer.
		/// </summary>
		private void EnableFireworkBurstLayer(bool bIsWinningPrizeType)
		{
			if(bIsWinningPrizeType)
			{
				_sprite_WinningPickemBurstFirework.GetAEComp().SetLayerDisabled(_iCurrentFireworkBurstLayerToEnable, false);
			}
			else
			{
				_sprite_LosingPickemBurstFirework.GetAEComp().SetLayerDisabled(_iCurrentFireworkBurstLayerToEnable, false);
			}
			// Disable the flashing version of the burst
			_sprite_PickemFireworkFlashing.GetAEComp().SetLayerDisabled(_iCurrentFireworkBurstLayerToEnable, true);
		}

		/// <summary>
		/// Timer callback: wilds and the winning type show the winning firework, every other type
		/// shows the losing one.
		/// </summary>
		private void TurnOnFireworkBurstLayer()
		{
			// Check the prize type, if it's the same as the winning type, enable the sprite_WinningFirework, otherwise enable the losing prize Firework
			// Set it to a winning check if it's wild
			int type = currentPrize.iPrizeType;
			
			bool bWinning = false;
			if(type == _iWinningPrizeType || type == (int)QuickHitUltraPaysSunDragonPrizeTypes.WILD)
			{
				bWinning = true;
			}

			EnableFireworkBurstLayer(bWinning);
		}

		/// <summary>
		/// After each reveal, goes on to the unselected reveal if the pick'em is complete,
		/// otherwise back to waiting.
		/// </summary>
		private void UpdatePickemRevealSelectionSubstate()
		{
			if(_sprite_PickemBonusDummyAction.ActionsComplete())
			{
				if (bPickemCompleted)
				{
					SwitchToSubstate((int)BonusIDs.PICKEM_REVEAL_UNSELECTED);
				}
				else
				{
					SwitchToSubstate((int)BonusIDs.PICKEM_WAIT_FOR_INPUT);
				}
			}
		}
		
		/// <summary>
		/// Shows the prizes of every unpicked button in index order, taking the next prize from the
		/// list for each. It darkens the board, stops the flashing, prepares the You Won graphic,
		/// and ends 2000 ms later.
		/// </summary>
		private void EnterPickemRevealUnselectedSubstate(float fTime)
		{
			_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_PickEm_Match3);
			
			for (int i = 0; i < _buttons_Pickem.Count; ++i)
			{
				if (!_ints_PickemSelectedButtonIds.Contains(i))
				{
					// One prize per unpicked button is taken, so the list needs at least as many
					// prizes as there are buttons.
					QuickHitUltraPaysSunDragonPrize	prize = _prizes_Pickem.GetNext();
					PhantomRect btnRect = _assetMap_Game.Coords.GetRect(52+i);
					
					PhantomSprite tempSprite;
					// Wild prizes show the wild texture; others show their value as text.
					if(prize.iPrizeType == (int)QuickHitUltraPaysSunDragonPrizeTypes.WILD)
					{
						tempSprite = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_SymWild, btnRect.Center());
						tempSprite.SetScale(0.5f);
					}
					else
					{	
						tempSprite = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_SmallWaysFont, btnRect.Center(), 1.0f, prize.iPrizeValue.ToString(), btnRect.w);
					}
					

					_sprites_PickemUnselectedPrizes.Add(tempSprite);

				}
			}
			
			// The lower overlay dims to 0.8 and the upper to 0.5, both inside the dim rect.
			_sprite_LowestLayerBlackOverlay.QueueFade(fTime, 0f, 0.8f, 0f);
			_sprite_HighestLayerBlackOverlay.QueueFade(fTime, 0f, 0.5f, 0f);
			_sprite_PickemFireworkFlashing.QueueFade(fTime, 1f, 0f, 0f);
			_sprite_PickemFireworkFlashing.QueueStopAnimation(fTime);
			fTime += 2000f;
			
			// Uses the prize drawn in InitPickemBonus, not the picks themselves.
			TurnOnAppropriateLayersForYouWonGraphic(winningPrize.ReelConfiguration, winningPrize.iPrizeValue);

			_sprite_PickemBonusDummyAction.QueueDummyAction(fTime, 0f);
		}

		/// <summary>
		/// Lights the squares for the rows each reel gains over three, then writes the ways value.
		/// Squares fill from index 2 downward: a reel with two extra rows lights indexes 2 and 1,
		/// which for reel 1 are layers 19 and 14. A config more than three rows above
		/// CURTAIN_3_ROWS would need a negative index.
		/// </summary>
		private void TurnOnAppropriateLayersForYouWonGraphic(int[] reelConfig, long numberOfWays)
		{
			// Index of the top square within each reel's list of layers; going DOWN from there fills the extra rows
			int iHighestSquareLayer = 2;

			// Turn off all layers related to the youwon animation
			TurnOffBoxLayersForYouWonGraphic();

			// One entry per reel in the winning configuration.
			for(int iReelNum = 0; iReelNum < reelConfig.Length; iReelNum++)
			{
				// Convert the reel config to numbers that match what we're using for the YouWon, AKA: Something that goes from 0 to number of non-blank rows
				int iReelConfig = reelConfig[iReelNum] - (int)QuickHitUltraPaysSunDragonReelStops.CURTAIN_3_ROWS;

				for(int idxToMoveDown = 0; idxToMoveDown < iReelConfig; idxToMoveDown++)
				{
					_sprite_PickemYouWon.GetAEComp().SetLayerDisabled(_ints_CelYouWonOrangeSquareLayersForEachReel[iReelNum][iHighestSquareLayer - idxToMoveDown], false);
				}
			}

			// Layer 23 is the font sprite created in InitPhantomSprites.
			_sprite_PickemYouWon.GetAEComp().GetLayer(23).GetReplacementSprite().SetText(numberOfWays.ToString());
		}

		/// <summary>
		/// Layers 8 to 22 are all 15 squares, three per reel.
		/// </summary>
		private void TurnOffBoxLayersForYouWonGraphic()
		{
			// Start from the lowest layer and set all layers to disabled
			for(int iLayer = 8; iLayer <= 22; iLayer++)
			{
				_sprite_PickemYouWon.GetAEComp().SetLayerDisabled(iLayer, true);
			}
		}

		/// <summary>
		/// Goes to the You Won scene when the reveal timeline ends.
		/// </summary>
		private void UpdatePickemRevealUnselectedSubstate()
		{
			if(_sprite_PickemBonusDummyAction.ActionsComplete())
			{
				SwitchToSubstate((int)BonusIDs.PICKEM_YOU_WON);
			}
		}
		
		/// <summary>
		/// You Won timeline: fans at once and the background at +400 ms, with the wait loop fading
		/// out and the You Won sample playing. Timers start free-spin music at 5300 ms, the
		/// expansion at 400 and the clipping at 3250. They swap to the free-spin reels at 2833 and
		/// move the curtains at 4833. The You Won graphic runs for its full animation length, and
		/// the background hides and the dummy action completes at +4833.
		/// </summary>
		private void EnterPickemYouWonSubstate(float fTime)
		{
			// Constants for "You Won" cel
			float FREE_SPIN_MUSIC_DELAY = 5300.0f;
			float FADE_IN_DURATION = 400.0f;
			float DISPLAY_TIME = 3250.0f;

			// The You Won graphic fades out and stops when its own animation ends.
			float fTotalDuration = _sprite_PickemYouWon.GetAnimatingComposition().GetAnimationDuration();
			
			float DISPLAY_FREE_SPINS_TRANSITION_DELAY = 2833f;
			float DISPLAY_TOP_LAYOUT_DELAY = DISPLAY_FREE_SPINS_TRANSITION_DELAY;
			float DELAY_FOR_FREE_SPIN_SCENE = 2000.0f;
			
			// The winning prize's value is what the info text shows on layer 3.
			long numberOfFreeSpins = winningPrize.iPrizeValue;
			
			// Reset Clippers
			_rect_BonusScrollClipper.h = _fTotalScreenHeight;
			_rect_BKGExpander.y = _fTotalScreenYPosition;
			_rect_BKGExpander.h = 0f;

			// Play sound, start timer, fade in
			_sprite_TransInFans.QueueStartAnimation(fTime);
			
			_sprite_TransInBKG.QueueFade(fTime + FADE_IN_DURATION, 0, 1, 0);
			
			_assetMap_Game.sample_FG_WaitLoop.SetFadeOut(100.0f);
			_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_FG_YouWonFreeGames);
			
			// Free-spin music starts 5300 ms after entry.
			HydraTime.StartTimer(FREE_SPIN_MUSIC_DELAY, false, -1, pSlotCelebrationManager.StartFreeSpinMusic);
			
			HydraTime.StartTimer(FADE_IN_DURATION, false, -1, StartTransitionExpansion);
			HydraTime.StartTimer(DISPLAY_TIME, false, -1, StartTransitionClipping);

			_sprite_PickemYouWon.QueueFade(fTime, 0f, 1f, 0f);
			_sprite_PickemYouWon.QueueStartAnimation(fTime);
			_sprite_PickemYouWon.QueueFade(fTime + fTotalDuration, 1f, 0f, 0f);
			_sprite_PickemYouWon.QueueStopAnimation(fTime + fTotalDuration);
			
			// fTime becomes entry + 2833 ms.
			fTime += DISPLAY_FREE_SPINS_TRANSITION_DELAY;

			// The reel swap happens behind the top fans.
			HydraTime.StartTimer(DISPLAY_TOP_LAYOUT_DELAY, false, -1, SetupFreeSpinReels);
			_sprite_TransInFansOnTop.QueueStartAnimation(fTime);
			fTime += DELAY_FOR_FREE_SPIN_SCENE;
			// 2833 + 2000 = 4833 ms, when the curtains move and the scene ends.
			DISPLAY_FREE_SPINS_TRANSITION_DELAY += DELAY_FOR_FREE_SPIN_SCENE;
			
			HydraTime.StartTimer(DISPLAY_FREE_SPINS_TRANSITION_DELAY, false, -1, MoveCurtainsForFreeSpins);
			
			// Free-spin info text becomes visible with the spin counters and awarded value.
			_sprite_InfoTextFP.SetFadeLevel(1);
			_sprite_InfoTextFP.GetAEComp().GetLayer(3).GetReplacementSprite().SetText(numberOfFreeSpins.ToString());
			_sprite_InfoTextFP.GetAEComp().GetLayer(1).GetReplacementSprite().SetText(_ifreeSpinCount.ToString());
			_sprite_InfoTextFP.GetAEComp().GetLayer(2).GetReplacementSprite().SetText(_itotalSpin.ToString());
			
			_sprite_TransInBKG.QueueFade(fTime, 1, 0, 0);
			_sprite_PickemBonusDummyAction.QueueDummyAction(fTime, 0f);
		}
		
		/// <summary>
		/// Leaves the pick'em for free spins. It activates the BONUS set with random reels and
		/// hides the pick'em sprites. It releases every per-bonus sprite and clears the per-bonus
		/// collections so the next InitPickemBonus can add its keys again. Then it shows the reel
		/// frame, meter and curtains.
		/// </summary>
		private void SetupFreeSpinReels()
		{
			bPickemCompleted = false;
			// Randomizing also skips ending the old set's payline cycle in SwitchReelSets.
			SwitchReelSets((int)QuickHitUltraPaysSunDragonReelSetTypes.BONUS, true);
			_sprite_PickEmLayout.SetFadeLevel(0);
			_sprite_PickEmLayoutFrame.SetFadeLevel(0);
			_sprite_PickemFireworkFlashing.SetFadeLevel(0f);
			_sprite_PickemFireworkFlashing.StopAnimation();

			_sprite_PickEmTopLayout.SetFadeLevel(0);
			_sprite_PickemInfotext.SetFadeLevel(0);
			_sprite_PickemAmbient.StopAnimation();
			_sprite_LowestLayerBlackOverlay.SetFadeLevel(0);
			_sprite_HighestLayerBlackOverlay.SetFadeLevel(0);
			_sprite_WinningPickemBurstFirework.SetFadeLevel(0);
			_sprite_LosingPickemBurstFirework.SetFadeLevel(0);
			
			// Non-wild boxes own a font sprite in layer 3, which is released before the box.
			foreach (int type in _sprites_PickemTypeToWaysBoxes.Keys)
			{
				foreach (PhantomSprite sprite in _sprites_PickemTypeToWaysBoxes[type])
				{
					// All these types except non-wild sprites use their innards
					if(type != (int)QuickHitUltraPaysSunDragonPrizeTypes.WILD)
						sprite.GetAEComp().GetLayer(3).GetReplacementSprite().nullPointers();
					
					sprite.nullPointers();
					
				}
			}
			// Clearing here is what lets InitPickemBonus call Add for each type next time.
			_sprites_PickemTypeToWaysBoxes.Clear();
			_ints_PickemSelectedButtonIds.Clear();
			
			foreach (PhantomSprite sprite in _sprites_PickemUnselectedPrizes)
			{
				sprite.nullPointers();
			}
			_sprites_PickemUnselectedPrizes.Clear();
			
			// Pick counts start from zero in the next pick'em.
			_dict_PickemPrizeTypeToNumberOfTimesSelected.Clear();

			// Set the visibility of all the visible assets in the FreeSpins Scene
			_sprite_ReelFrame.SetFadeLevel(1f);
			_sprite_ReelFrameDividers.SetFadeLevel(1f);
			_sprite_ReelPlate.SetFadeLevel(1f);
			
			_sprite_JackpotMeter.SetFadeLevel(1f);
			_sprite_JackpotMeterFontTop.SetFadeLevel(1);
			_sprite_JackpotMeterFontBottom.SetFadeLevel(1);

			// Disable the layers and change the opacity of this sprite 
			_sprite_JackpotQuickHits[0].SetFadeLevel(1f);
			_sprite_JackpotQuickHits[1].SetFadeLevel(1f);

			// Checkmarks are hidden so the next pick'em starts blank.
			DisablePickemTopLayoutCheckMarkLayers();

			// Set the curtains
			foreach(PhantomSprite curtain in _sprites_Curtains)
			{
				curtain.SetFadeLevel(1f);
			}

			// Set the curtain dividers
			foreach(PhantomSprite curtainDivider in _sprites_CurtainDividers)
			{
				curtainDivider.SetFadeLevel(1f);
			}
		}
		
		/// <summary>
		/// Animated move to the prize's reel heights, flagged as a free-spin move so it is not
		/// recorded as base, does not block skill stop and shows no flashes.
		/// </summary>
		private void MoveCurtainsForFreeSpins()
		{
			MoveCurtains(CurrentTime, winningPrize.ReelConfiguration, false, true);
		}
		
		/// <summary>
		/// Ends the pick'em when the You Won timeline finishes.
		/// </summary>
		private void UpdatePickemYouWonSubstate()
		{
			if(_sprite_PickemBonusDummyAction.ActionsComplete())
			{
				SwitchToSubstate(-1);
			}
		}

		/// <summary>
		/// Highlights the bonus symbols without adding a line to the reel set. The banner scales
		/// from 1 to 2 while fading in over 500 ms, holds 2000 ms, and then reverses over 500 ms.
		/// The timer sprite completes at +3000 ms.
		/// </summary>
		private void InitRetriggerBonus()
		{
			float fCurrentTime = CurrentTime;
			float FADE_IN_DURATION = 500.0f;

			((QuickHitUltraPaysSunDragonPaylineRenderer)paylineRenderer).CreatePayline(AddWinningLinesForBonus(GetCurrentReelSet(), false));


			_sprite_SoundHandler.QueuePlaySound(fCurrentTime, _assetMap_Game.sample_FG_Retrigger);
			_sprite_Retrigger.QueueFade(fCurrentTime, 0, 1, FADE_IN_DURATION);
			// Scale and fade run together over the same 500 ms.
			_sprite_Retrigger.QueueScale(fCurrentTime, 1, 2, FADE_IN_DURATION);
			fCurrentTime += FADE_IN_DURATION;
			
			float fTextDuration = 2000.0f;
			fCurrentTime += fTextDuration;
			
			// and then once we're done scaling up... wait a while
			// and then fade it out and move on
			_sprite_Retrigger.QueueFade(fCurrentTime, 1, 0, FADE_IN_DURATION);
			_sprite_Retrigger.QueueScale(fCurrentTime, 2, 1, FADE_IN_DURATION);
			fCurrentTime += FADE_IN_DURATION;

			// UpdateRetriggerBonus waits for this action.
			_sprite_RetriggerBonusTimer.QueueDummyAction(fCurrentTime, 0);
		}

		/// <summary>
		/// When the banner ends, adds INT_Freegames_spinCount to the remaining spins and the shown
		/// total, then closes the bonus.
		/// </summary>
		private void UpdateRetriggerBonus()
		{
			if(_sprite_RetriggerBonusTimer.ActionsComplete())
			{
				// AdjustNumberOfFreeSpins with true adds to the count rather than replacing it.
				AdjustNumberOfFreeSpins(INT_Freegames_spinCount, true);
				_itotalSpin += INT_Freegames_spinCount;

				_sprite_InfoTextFP.GetAEComp().GetLayer(2).GetReplacementSprite().SetText(_itotalSpin.ToString());

				CheckPayoutStatus();
			}
		}

		#region Cheat Functions

		/// <summary>
		/// The meter values scale with the bet, so its text is rewritten on each bet change.
		/// </summary>
		public override void SetBetPerLine(long lNewBetPerLineAmount)
		{
			base.SetBetPerLine(lNewBetPerLineAmount);
			UpdateJackpotMeterFontValues();
		}

		// Instaspin Call
		public override void InstaSpinReels(bool bBroadcastSpinStarted)
		{

			// Instant spin: broadcasts the start if asked, spins, counts symbols, then fires the
			// landing and bounce events for each reel of every active set in reel order.
			if(bBroadcastSpinStarted)
			{
				SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine, m_iMaxBetPerLine, GetTotalBetAmount(), GetMaxTotalBetAmount(), IsDoingFreeSpins || !PaidForSpin(), GetTotalFeatureBet(), m_iLinesPerBet));
			}

			SpinActiveReels();
			
			// Must come before the landing loop because HandleAnySymbolLanding reads the symbol
			// lists built here.
			SetupPostSpinVariables();
			for (int i = 0; i < pListReelSets.Size(); ++i)
			{
				if (pListReelSets[i].GetIsActive())
				{
					for (int j = 0; j < pListReelSets[i].GetNumberOfReels(); ++j)
					{
						// Reels land in order 0 to 4, as in a normal spin.
						pListReelSets[i].GetReel(j).InstaSpinHandleReelLandedEvent(j);
						pListReelSets[i].HandleReelLandedEvent(j);
						pListReelSets[i].OnBounceFinished(j);
					}
				}
			}
		}

		/// <summary>
		/// Each landing runs the symbol effects and stops the next reel after the delay they
		/// return; the last reel stops the chain.
		/// </summary>
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);

			int iNextReel = iReelID + 1;
			HydraReelSet set = pListReelSets.At(iSetID);
			bool bLastReel = iNextReel == set.GetNumberOfReels();

			// 100 ms normally, or CURTAIN_MOVE_TIME after an anticipation on reel 2.
			float nextReelStopDelay = HandleAnySymbolLanding(set, iReelID);
			
			if (!bLastReel)
			{
				set.StopReel(iNextReel, nextReelStopDelay); //default no delay -- or one that we specify if we're  doing anticipation stuff for a bonus
			}
		}

		/// <summary>
		/// Plays bonus effects, then quick-hit land particles and sound for this reel. With fewer
		/// than 3 quick-hit symbols, landings on reels 3 and 4 skip the quick-hit effect when reel
		/// 4 has one or only one exists. For example, with one symbol on reel 0 and one on reel 4,
		/// neither reel 3 nor reel 4 plays it.
		/// </summary>
		private float HandleAnySymbolLanding(HydraReelSet reelSet, int iReelID)
		{
			// Handle Bonus animation
			float fNextDelay = HandleBonusSymbolLanding(reelSet, iReelID);
			int desiredIndex = 0;
			
			// Since it's linear from left to right, and we don't care about the reels afterwards
			// this is pretty easy to do. No need to go through the rest of the checks
			if(_iQuickHitSymbols < 3 && iReelID >= 3)
			{
				// Reel 4's count is known at spin end, before reel 4 lands.
				if(_list_QuickHitSymbolHits[4] != 0 || _iQuickHitSymbols == 1)
				{
					return fNextDelay;
				}
			}
			
			// Handle QuickHit Animation
			if(_list_QuickHitSymbolHits[iReelID] != 0)
			{
				// All quick-hit symbols on this reel, in the set's order.
				PhantomArrayList<HydraSymbol> quickHitSymbols =  ((QuickHitUltraPaysSunDragonReelSet)reelSet).GetSymbolsOfType(iReelID, (int)QuickHitUltraPaysSunDragonSymbols.QUICK_PAY_SUN_DRAGON);
					
				for (int idx = 0; idx < quickHitSymbols.Count; ++idx)
				{
					// Appended in landing order across reels; the index in this list is the land
					// sprite's index.
					_list_QuickHitSymbols.Add(quickHitSymbols[idx]);

					desiredIndex = _list_QuickHitSymbols.Count - 1;
					_sprites_QuickHitLand[idx].SetMidPosition(_list_QuickHitSymbols[desiredIndex].GetMidPosition());
					_sprites_QuickHitLand[desiredIndex].QueueStartAnimation(CurrentTime);
				}

				//handle sounds:
				_sprites_QuickHitLand[desiredIndex].QueuePlaySound(CurrentTime, _assetMap_Game.sample_QuickHit);
			}

			// The returned delay comes only from the bonus-symbol check.
			return fNextDelay;
		}
		
		/// <summary>
		/// Plays anticipation only when bonus symbols land on consecutive reels starting at reel 1.
		/// It requires reel id = sounds played + 1 and at most three bonus symbols in all. For
		/// example, reel 1 plays sound 0; reel 2 plays sound 1 and returns CURTAIN_MOVE_TIME so
		/// reel 3 stops late. Otherwise the next reel stops after 100 ms.
		/// </summary>
		private float HandleBonusSymbolLanding(HydraReelSet reelSet, int iReelID)
		{
			float TOTAL_ANTICIPATION_DURATION = CURTAIN_MOVE_TIME;
			//Handle Bonus Stuff
			if(_list_bonusSymbolReels.Contains(iReelID))
			{
				// Samples are chosen per reel set and per sound number.
				if(m_nBonusTriggerSoundsPlayed + 1 == iReelID && _list_bonusSymbolReels.Count <= 3)
				{
					if(!bInstaSpinsEnabled)
					{
						_assetMap_Game.samples_Anticipation[_iCurrentReelSet][m_nBonusTriggerSoundsPlayed].Play();
						_sprites_BonusHit[m_nBonusTriggerSoundsPlayed].StartAnimation();
					}
					
					m_nBonusTriggerSoundsPlayed++;
					
					// Only reel 2 adds the spin-up sound and the longer stop delay.
					if(iReelID == 2)
					{
						_assetMap_Game.sample_Anticipation_SpinUp.Play();
						return TOTAL_ANTICIPATION_DURATION;
					}
				}
			}

			return 100;
		}
		#endregion //Cheat Functions

		/// <summary>
		/// Advances every sprite each frame; queued fades, sounds and dummy actions only progress
		/// here. It also replays the jackpot animation when the spin has 5 or more quick-hit
		/// symbols and the winner is idle, and keeps land particles on their moving symbols.
		/// </summary>
		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();

			// Non pickem
			_sprite_BonusDummyAction.Update();
			// Queued sounds fire only while this sprite is updated.
			_sprite_SoundHandler.Update();
			_sprite_ReelFrameDividers.Update();
			

			// JackpotMeters handle their own looping as needed
			// Just update when they're due
			if(_iQuickHitSymbols >= 5 && _sprite_JackpotWinner.ActionsComplete())
			{
				// Replays until _iQuickHitSymbols drops below 5 at the next spin reset or after
				// the exit timeline.
				DoJackpotAnimations();
			}

			_aeComp_BKG.Update();	
			_sprite_ReelPlate.Update();

			foreach(PhantomSprite spr in _sprites_Infotext)
			{
				spr.Update();
			}

			_sprite_InfoTextFP.Update();

			// JACKPOT METER STUFF
			// Base Sprites
			_sprite_JackpotMeter.Update();
			
			// Motion and Quick Pay Win Sprites
			_sprite_JackpotWinner.Update();

			foreach(PhantomSprite spr in _sprite_JackpotQuickHits)
			{
				spr.Update();
			}

			// Update these last for the numbers
			_sprite_JackpotMeterFontTop.Update();
			_sprite_JackpotMeterFontBottom.Update();

			// Update the curtain sprites
			foreach(PhantomSprite curtain in _sprites_Curtains)
			{
				curtain.Update();
			}
			
			foreach(PhantomSprite curtainDivider in _sprites_CurtainDividers)
			{
				curtainDivider.Update();
			}

			foreach(PhantomSprite curtainReelFlash in _sprites_CurtainReelFlashParticles)
			{
				curtainReelFlash.Update();
			}
			
			_sprite_CurtainBorderFlash.Update();
			_sprite_CurtainDividerFlash.Update();
			
			_sprite_ReelFrame.Update();	

			// Particles follow their symbols each frame, so they move with the reel bounce.
			for(int i = 0; i < _list_QuickHitSymbols.Count; ++i)
			{
				if(!_sprites_QuickHitLand[i].ActionsComplete())
				{
					_sprites_QuickHitLand[i].SetMidPosition(_list_QuickHitSymbols[i].GetMidPosition());
					_sprites_QuickHitLand[i].Update();
				}
			}
			// End Jackpot
			#region Pickem Stuff
			// Pickem Assets
			_sprite_PickemBonusDummyAction.Update();
			// Pick'em sprites are updated every frame even outside the bonus; invisible ones have
			// nothing to show.
			_sprite_BonusScroll.Update();
			_sprite_TransInFans.Update();
			_sprite_TransInFansOnTop.Update();
			_sprite_TransInBKG.Update();// Transition BKG
			
			
			_sprite_PickEmLayout.Update();
			_sprite_PickEmLayoutFrame.Update();
			
			_sprite_PickEmTopLayout.Update(); // Pickem Number Sprites

			// Assets that are completely there from the very beginning
			_sprite_PickemInfotext.Update();

			foreach(HydraPhantomButton btn in _buttons_Pickem)
			{
				btn.Update();
			}
			
			foreach (int type in _sprites_PickemTypeToWaysBoxes.Keys)
			{
				foreach (PhantomSprite sprite in _sprites_PickemTypeToWaysBoxes[type])
				{
					sprite.Update();
				}
			}
			_sprite_LowestLayerBlackOverlay.Update();
			_sprite_HighestLayerBlackOverlay.Update();
			
			foreach(PhantomSprite sprite in _sprites_PickemUnselectedPrizes)
			{
				sprite.Update();
			}
			
			foreach(PhantomSprite psTriggered in _sprites_BonusHit)
			{
				psTriggered.Update();
			}

			_sprite_PickemBurst.Update();
			_sprite_PickemAmbient.Update();
			_sprite_PickemYouWon.Update();
			_sprite_WinningPickemBurstFirework.Update();
			_sprite_LosingPickemBurstFirework.Update();
			_sprite_PickemFireworkFlashing.Update();
			
			
			_sprite_Retrigger.Update();
			_sprite_RetriggerBonusTimer.Update();
			#endregion // Pickem Stuff
		}
		
		#endregion
		
		#region RENDERING
		
		/// <summary>
		/// Draws what sits behind the symbols: background, reel plate, dividers and reel flashes.
		/// Bonus hits, curtain dividers and land particles are then drawn clipped to the reel
		/// frame.
		/// </summary>
		public override void RenderPreSymbolLayer()
		{
			base.RenderPreSymbolLayer();
			
			_aeComp_BKG.Draw();
			_sprite_ReelPlate.Draw();
			_sprite_ReelFrameDividers.Draw();
			
			foreach(PhantomSprite reelFlash in _sprites_CurtainReelFlashParticles)
			{
				reelFlash.Draw();
			}
			
			// Everything from here to UnSetClipRect stays inside the reel frame.
			DrawUtils.SetClipRect(_rect_ReelFrame);
			for (int i = 0; i < _sprites_BonusHit.Length; ++i)
			{
				// Each bonus hit is also clipped to its own reel inside the frame clip.
				DrawUtils.AddClipRect(_rects_BonusSymbolClipRect[i]);
				_sprites_BonusHit[i].Draw();
				DrawUtils.RemoveLastClipRectAdded();
			}
			
			// Set the curtain divider behind and have it make it look 'behind' the symbols in the next phase of the free spins
			foreach(PhantomSprite curtainDivider in _sprites_CurtainDividers)
			{
				curtainDivider.Draw();
			}
			foreach(PhantomSprite line in _sprites_QuickHitLand)
			{
				line.Draw();
			}
			DrawUtils.UnSetClipRect();

		}
		
		/// <summary>
		/// Draws the jackpot meter over the symbols, with the winner clipped to the row picked by
		/// CycleToJackpotMeterInfotextIndex.
		/// </summary>
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();

			// Base Sprites
			_sprite_JackpotMeter.Draw();
			
			DrawUtils.AddClipRect(_rect_JackpotWinner);
			_sprite_JackpotWinner.Draw();
			DrawUtils.RemoveLastClipRectAdded();


			foreach(PhantomSprite spr in _sprite_JackpotQuickHits)
			{
				spr.Draw();
			}

			// Numbers
			_sprite_JackpotMeterFontTop.Draw();
			_sprite_JackpotMeterFontBottom.Draw();
		}
		
		/// <summary>
		/// Draws the pick'em and transition layers over everything else. Before completion every
		/// picked box is drawn on top. After completion losing boxes go under the upper dim, and
		/// the winning type and wilds are drawn above it. This method also advances the clip wipe
		/// and background reveal each frame.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();

			_sprite_PickemAmbient.Draw();

			// Pickem Layers
			_sprite_PickEmLayout.Draw();
			_sprite_PickEmTopLayout.Draw();
			_sprite_PickemFireworkFlashing.Draw();

			// Dim the inside
			DrawUtils.SetClipRect(_rect_DimPickemRect);
			// The lower dim only covers the board area.
			_sprite_LowestLayerBlackOverlay.Draw();
			DrawUtils.UnSetClipRect();

			foreach(PhantomSprite prize in _sprites_PickemUnselectedPrizes)
			{
				prize.Draw();
			}

			// Losing fireworks always sit below the winning ones.
			_sprite_LosingPickemBurstFirework.Draw();
			// Conditional for handling when the winning type sprites will be drawn
			if(!bPickemCompleted)
			{
				_sprite_WinningPickemBurstFirework.Draw();
				_sprite_PickEmLayoutFrame.Draw();
			
				_sprite_PickemInfotext.Draw();
				_sprite_PickemBurst.Draw();
				
				foreach (int type in _sprites_PickemTypeToWaysBoxes.Keys)
				{
					foreach (PhantomSprite sprite in _sprites_PickemTypeToWaysBoxes[type])
					{
						sprite.Draw();
					}
				}
			}
			else
			{
				// Draw the losing ones first, and then draw the winning ones on top
				foreach (int type in _sprites_PickemTypeToWaysBoxes.Keys)
				{
					// Losing types are drawn first so the dim overlay covers them.
					if(type != _iWinningPrizeType && type != (int)QuickHitUltraPaysSunDragonPrizeTypes.WILD)
					{
						foreach (PhantomSprite sprite in _sprites_PickemTypeToWaysBoxes[type])
						{
							sprite.Draw();
						}
					}
				}

				// We just need the standard dim overlay to indicate the losing ones are losing now
				DrawUtils.SetClipRect(_rect_DimPickemRect);
				// Dims the losing boxes but not the winners drawn after it.
				_sprite_HighestLayerBlackOverlay.Draw();
				DrawUtils.UnSetClipRect();

				_sprite_WinningPickemBurstFirework.Draw();
				_sprite_PickEmLayoutFrame.Draw();
				_sprite_PickemInfotext.Draw();
				_sprite_PickemBurst.Draw();

				// Assumes the winning type has an entry in the dictionary, which InitPickemBonus
				// creates for every type.
				foreach(PhantomSprite sprite in _sprites_PickemTypeToWaysBoxes[_iWinningPrizeType])
				{
					sprite.Draw();
				}

				foreach(PhantomSprite sprite in _sprites_PickemTypeToWaysBoxes[(int)QuickHitUltraPaysSunDragonPrizeTypes.WILD])
				{
					sprite.Draw();
				}
			}
			

			// Pickem Transition
			_sprite_Retrigger.Draw();

			// Draw Pickem BKG Separately
			if(_bIsTransitionAdjusting)
			{
				// Shrinks the clipper by the total height every 1100 ms: a 55 ms frame removes 5%
				// of it.
				float CurrTime = CurrentTime;
				float fDeltaTime = CurrTime - _fPreviousTime;
				
				_rect_BonusScrollClipper.h -= fDeltaTime / 1100f * _fTotalScreenHeight;
				
				_fPreviousTime = CurrTime;
				
				// Once the height reaches 0 the wipe stops along with the background animation.
				if(_rect_BonusScrollClipper.h <= 0)
				{
					_bIsTransitionAdjusting = false;
					_sprite_TransInBKG.StopAnimation();
				}
			}
			
			if(_bIsTransitionExpanding)
			{
				float CurrTime = CurrentTime;
				float fDeltaTime = CurrTime - _fPreviousTime;
				
				// The top edge moves 0.99 per 1100 ms, and the height is recomputed so the bottom
				// edge stays at 0.99.
				_rect_BKGExpander.y -= fDeltaTime / 1100f * 0.99f;
				_rect_BKGExpander.h = 0.99f - _rect_BKGExpander.y;

				// Once y reaches 0, the rect snaps to cover the whole area.
				if(_rect_BKGExpander.y <= 0)
				{
					_bIsTransitionExpanding = false;
					_rect_BKGExpander.y = 0;
					_rect_BKGExpander.h = 1.0f;
				}
				_fPreviousTime = CurrTime;
				
				// While expanding, the background is clipped by the expander instead of the scroll
				// clipper.
				DrawUtils.SetClipRect(_rect_BKGExpander);
				_sprite_TransInBKG.Draw();
				DrawUtils.UnSetClipRect();
			}
			else
			{
				DrawUtils.SetClipRect(_rect_BonusScrollClipper);
				_sprite_TransInBKG.Draw();
				DrawUtils.UnSetClipRect();
			}
			
			_sprite_TransInFans.Draw();
			
			// The scroll is always clipped by the wipe rect, so the wipe hides it as it shrinks.
			DrawUtils.SetClipRect(_rect_BonusScrollClipper);
			_sprite_BonusScroll.Draw();
			DrawUtils.UnSetClipRect();
			
			_sprite_TransInFansOnTop.Draw();
			_sprite_PickemYouWon.Draw();
		}
		
		/// <summary>
		/// Draws paylines and curtains clipped to the reel frame so curtains cover paylines, then
		/// the divider flash (also clipped), the frame, the border flash and the info texts on top.
		/// </summary>
		public override void RenderPaylineLayer()
		{
			DrawUtils.SetClipRect(_rect_ReelFrame);
			base.RenderPaylineLayer();
			
			// Curtain stuff
			foreach(PhantomSprite curtain in _sprites_Curtains)
			{
				// Curtains drawn after paylines hide lines on covered rows.
				curtain.Draw();
			}
			DrawUtils.UnSetClipRect();

			// Set Clip for the divider flash so that it's not over the outer border of the reels
			DrawUtils.SetClipRect(_rect_ReelFrame);
			_sprite_CurtainDividerFlash.Draw();
			DrawUtils.UnSetClipRect();

			// The frame is drawn unclipped over the curtains.
			_sprite_ReelFrame.Draw();

			_sprite_CurtainBorderFlash.Draw();

			// Draw the infotext over the paylines
			foreach(PhantomSprite spr in _sprites_Infotext)
			{
				spr.Draw();
			}

			// The free-spin info text is drawn every frame; its fade level decides whether it
			// shows.
			_sprite_InfoTextFP.Draw();
		}
		#endregion	//	RENDERING
		
		#region	Cheat Tools

		/// <summary>
		/// Adds the custom cheats and the free-spin trigger, sets the curtain list, builds both
		/// pick'em cheat windows, then adds navigation buttons.
		/// </summary>
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			// cheat commands
			pCheatWindow.AddCustomCheat("Kill Free Spins", CheatKillFreeSpins, true);
			pCheatWindow.AddCustomCheat("Kill Bankroll", CheatKillBankRoll, true);
			pCheatWindow.AddCustomCheat("Quick Hit", CheatTriggerQuickHit, false);
			
			_bCheatCyclingCurtainConfigs = false;
			_iCHEATCurrentCyclingCurtainConfig = 0;
			pCheatWindow.AddCustomCheat("Cycle Curtains: " + _iCHEATCurrentCyclingCurtainConfig, CheatCycleCurtains, false);
			// Keeps the button index so GetCurtainConfig can rewrite its label.
			_iCheatCycleCurtainButtonId = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iCheatCycleCurtainButtonId, _bCheatCyclingCurtainConfigs);
			
			// Needs the reel sets, so InitReelSets must have run.
			GenerateFreeSpinsCheatingTrigger();
			
			// Initialize the base curtain config cheats
			_ints_BaseCurtainConfigs = new [] {33333, 34443, 43434, 34543, 44444, 43534, 55555, 35553, 53535, 54545, 45554, 35653, 45654, 45354, 63636, 36663, 46664, 64646, 56665, 65656, 66666, 33456, 36543, 34653, 63453};
			
			// Initialize pickems
			InitPickemMenu();
			
			//add pickem buttons
			CheatPickemAddNavigationButtons(-1);
		}

		private void InitPickemMenu()
		{
			InitCurtainPickem();
			InitWaysPickemCheats();
		}
		
		/// <summary>
		/// For each reel set and reel, picks a stop that lands BONUS_DRAGON at position 5. The
		/// outer array has two slots, so NUM_REEL_SETS must not exceed 2.
		/// </summary>
		private void GenerateFreeSpinsCheatingTrigger()
		{
			int[][][] freeSpins = new int[2][][];
			
			HydraReelSet reelSetFS;
			for (int i=0; i<(int)QuickHitUltraPaysSunDragonReelSetTypes.NUM_REEL_SETS; ++i)
			{
				freeSpins[i] = new int[5][];
				reelSetFS = pListReelSets.At(i);
				
				for (int j=0; j<5; ++j)
				{
					freeSpins[i][j] = new[]{reelSetFS.GetReel(j).GetRandomReelStopForDesiredLandingSymbolInPosition((int)QuickHitUltraPaysSunDragonSymbols.BONUS_DRAGON, 5)};
				}
			}
			pCheatWindow.ActivateFreeSpinCheat(freeSpins);
		}
		
		/// <summary>
		/// Forces BONUS_DRAGON at position 5 on reels 1 to 3 of the base set with random stops
		/// elsewhere; it does nothing during free spins or a free-spin test.
		/// </summary>
		private void CheatTriggerFreeSpins(ButtonEvent e)
		{
			if(IsDoingFreeSpins || bTestFreeSpins)
			{
				return;
			}

			int[][] reelStops = new int[5][];
			reelStops[0] = new int[1];
			reelStops[1] = new int[1];
			reelStops[2] = new int[1];
			reelStops[3] = new int[1];
			reelStops[4] = new int[1];

			HydraReelSet reelSet = pListReelSets.At((int)QuickHitUltraPaysSunDragonReelSetTypes.BASE_1);
			reelStops[0][0] = reelSet.GetReel(0).GetRandomReelStop();
			// Three consecutive bonus reels meet the 3-symbol trigger in
			// AddPrePayBonusRoundsToQueue.
			reelStops[1][0] = reelSet.GetReel(1).GetRandomReelStopForDesiredLandingSymbolInPosition((int)QuickHitUltraPaysSunDragonSymbols.BONUS_DRAGON, 5);
			reelStops[2][0] = reelSet.GetReel(2).GetRandomReelStopForDesiredLandingSymbolInPosition((int)QuickHitUltraPaysSunDragonSymbols.BONUS_DRAGON, 5);
			reelStops[3][0] = reelSet.GetReel(3).GetRandomReelStopForDesiredLandingSymbolInPosition((int)QuickHitUltraPaysSunDragonSymbols.BONUS_DRAGON, 5);
			reelStops[4][0] = reelSet.GetReel(4).GetRandomReelStop();

			for (int i=0; i < reelSet.GetNumberOfReels(); ++i)
			{
				reelSet.GetReel(i).SetReelPosition(reelStops[i][0]);
			}

			// Registers the chosen stops so the next spin lands there.
			pListReelSets.At((int)QuickHitUltraPaysSunDragonReelSetTypes.BASE_1).CheatAllReels(reelStops);
			pListReelSets.At((int)QuickHitUltraPaysSunDragonReelSetTypes.BASE_1).SetReelsToCheat();						
		}
		
		/// <summary>
		/// Forces a QUICK_PAY_SUN_DRAGON at position 6 on every base reel, giving five quick-hit
		/// symbols, which reach the jackpot count.
		/// </summary>
		private void CheatTriggerQuickHit(ButtonEvent e)
		{
			if(IsDoingFreeSpins || bTestFreeSpins)
			{
				return;
			}
			
			int[][] reelStops = new int[5][];
			reelStops[0] = new int[1];
			reelStops[1] = new int[1];
			reelStops[2] = new int[1];
			reelStops[3] = new int[1];
			reelStops[4] = new int[1];

			HydraReelSet reelSet = pListReelSets.At((int)QuickHitUltraPaysSunDragonReelSetTypes.BASE_1);

			for (int i=0; i < reelSet.GetNumberOfReels(); ++i)
			{
				reelStops[i][0] = reelSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbolInPosition((int)QuickHitUltraPaysSunDragonSymbols.QUICK_PAY_SUN_DRAGON, 6);
				reelSet.GetReel(i).SetReelPosition(reelStops[i][0]);
			}

			pListReelSets.At((int)QuickHitUltraPaysSunDragonReelSetTypes.BASE_1).CheatAllReels(reelStops);
			pListReelSets.At((int)QuickHitUltraPaysSunDragonReelSetTypes.BASE_1).SetReelsToCheat();						
		}
		
		/// <summary>
		/// Toggles curtain cycling and its label colour; turning it off clears the math model's
		/// override.
		/// </summary>
		private void CheatCycleCurtains(ButtonEvent e)
		{
			_bCheatCyclingCurtainConfigs = !_bCheatCyclingCurtainConfigs;
			pCheatWindow.SetCheatTextColor(_iCheatCycleCurtainButtonId, _bCheatCyclingCurtainConfigs);
			
			if(!_bCheatCyclingCurtainConfigs)
			{
				((QuickHitUltraPaysSunDragonMathModel)mathModel)._iCHEATBaseCurtainConfig = -1;//reset it since the stop might not be hit 100% of the time
			}
		}
		
		/// <summary>
		/// Leaves one free spin so the round ends after the next spin.
		/// </summary>
		private void CheatKillFreeSpins(ButtonEvent buttonEvent)
		{
			m_iNumberOfFreeSpins = 1;
		}
		
		/// <summary>
		/// Sets credits to exactly one maximum total bet.
		/// </summary>
		private void CheatKillBankRoll(ButtonEvent buttonEvent)
		{
			m_iCredits = GetMaxTotalBetAmount();
		}
		
		/// <summary>
		/// Cheats one reel to the given strip index while keeping every other reel where it is;
		/// inactive sets are ignored.
		/// </summary>
		private void CheatIndividualReel(HydraReelSet pSet, int iReelStripIndex, int iReel)
		{
			if (pSet.GetIsActive())
			{
				for (int i=0; i<pSet.GetNumberOfReels(); ++i)
				{
					int iNewIndex = (iReel == i) ? iReelStripIndex : pSet.GetReel(i).GetReelPosition();
					
					pSet.GetReel(i).SetReelPosition(iNewIndex);

					pSet.CheatReel(i, iNewIndex);
				}
				
				pSet.SetReelsToCheat();
			}
		}

		/// <summary>
		/// Counts steps from the active window to the target, wrapping from
		/// NEUTRAL_PICKEM_WINDOW_ID to 0, then advances that many steps. For example, from 1 to 3
		/// it counts 2. If the target is not reached within NUMBER_OF_CHEATING_BUTTONS steps,
		/// nothing moves.
		/// </summary>
		private void MoveToPickemWindow(int windowId)
		{
			int currentWindowId = pCheatWindow.GetActiveWindow();

			for(int i = 0; i < (int)QuickHitUltraPaysSunDragonConstants.NUMBER_OF_CHEATING_BUTTONS; i++)
			{
				// When i equals the window ID, then select that cheating window
				if(currentWindowId == windowId)
				{
					pCheatWindow.AdvanceActiveWindow(i);
					break;
				} else if(currentWindowId == (int)QuickHitUltraPaysSunDragonConstants.NEUTRAL_PICKEM_WINDOW_ID)
				{
					// Keep count and math in the same "frame of reference" for walking through them all...
					// or just set it back to 0 and check that
					currentWindowId = 0;
				}
				else
				{
					currentWindowId++;
				}
			}
		}

		/// <summary>
		/// Builds the curtain cheat window: two inactive titles, one button per config, then Reset.
		/// The text array needs room for all configs plus three, or Reset overwrites the last
		/// config label.
		/// </summary>
		private void InitCurtainPickem()
		{
			// We need a new set of strings for the curtain configs
			_sCurtainCheatText = new string[(int)QuickHitUltraPaysSunDragonConstants.NUMBER_OF_CURTAINS_FOR_PICKEM];

			// Set the title to prompt the user to select the curtain config
			_sCurtainCheatText[0] = "Base Curtains";
			_sCurtainCheatText[1] = "Select Reel Config";

			// Config labels start at index 2, after the two titles.
			for(int i = 0; i < _ints_BaseCurtainConfigs.Length; i++)
			{
				_sCurtainCheatText[i + 2] = _ints_BaseCurtainConfigs[i].ToString();
			}

			_sCurtainCheatText[(int)QuickHitUltraPaysSunDragonConstants.NUMBER_OF_CURTAINS_FOR_PICKEM - 1] = "Reset";

			// Reset is always the last button.
			CHEAT_CURTAIN_RESET_BUTTON_ID = (int)QuickHitUltraPaysSunDragonConstants.NUMBER_OF_CURTAINS_FOR_PICKEM - 1;

			// Add the buttons to the cheat menu
			pCheatWindow.AddPickemCheatWindow();
			_iBaseGameCurtainPickemSelectedConfig = -1;

			// Set the curtain configuration
			for(int i = 0; i < _sCurtainCheatText.Length; i++)
			{
				// If it's 'base' or 'select' cheat/title, make it inactive, but enable it for the start
				if(i <= CHEAT_LAST_TITLE_BUTTON_ID)
				{
					pCheatWindow.AddPickemCheatButton(_sCurtainCheatText[i], CurtainPickem, (int)QuickHitUltraPaysSunDragonConstants.PICKEM_WINDOW_ID_BASE_CURTAINS, false);
					pCheatWindow.SetPickemButtonActive((int)QuickHitUltraPaysSunDragonConstants.PICKEM_WINDOW_ID_BASE_CURTAINS, i, false);
				}
				else if(i < CHEAT_CURTAIN_RESET_BUTTON_ID)
				{
					pCheatWindow.AddPickemCheatButton(_sCurtainCheatText[i], CurtainPickem, (int)QuickHitUltraPaysSunDragonConstants.PICKEM_WINDOW_ID_BASE_CURTAINS, false);
					pCheatWindow.SetPickemButtonActive((int)QuickHitUltraPaysSunDragonConstants.PICKEM_WINDOW_ID_BASE_CURTAINS, i, true);
				}
				else
				{
					pCheatWindow.AddPickemCheatButton(_sCurtainCheatText[i], CurtainReset, (int)QuickHitUltraPaysSunDragonConstants.PICKEM_WINDOW_ID_BASE_CURTAINS, false);
					pCheatWindow.SetPickemButtonActive((int)QuickHitUltraPaysSunDragonConstants.PICKEM_WINDOW_ID_BASE_CURTAINS, i, true);
				}
			}
		}

		/// <summary>
		/// Maps a button to its config by skipping the two titles: event 2 is config 0. It
		/// re-enables all config buttons, disables the one chosen, and leaves the commit to Set.
		/// </summary>
		private void CurtainPickem(ButtonEvent e)
		{
			int iCurtainIdx = e.eventID - (CHEAT_LAST_TITLE_BUTTON_ID + 1);

			ToggleCurtainCheatButtons(true);
			pCheatWindow.SetPickemButtonActive((int)QuickHitUltraPaysSunDragonConstants.PICKEM_WINDOW_ID_BASE_CURTAINS, e.eventID, false);

			// Set the baseconfig to the value we've determined via indexing the strings...
			// You can SAFELY do this here, because the only time this is called is from a dynamically created cheat
			_iBaseGameCurtainPickemSelectedConfig = _ints_BaseCurtainConfigs[iCurtainIdx];
		}

		/// <summary>
		/// Clears both the pending choice and the math model override.
		/// </summary>
		private void CurtainReset(ButtonEvent e)
		{
			ToggleCurtainCheatButtons(true);
			_iBaseGameCurtainPickemSelectedConfig = -1;
			((QuickHitUltraPaysSunDragonMathModel)mathModel)._iCHEATBaseCurtainConfig = -1;
		}

		/// <summary>
		/// Only buttons strictly between the titles and Reset are toggled.
		/// </summary>
		private void ToggleCurtainCheatButtons(bool bCurtainEnabled)
		{
			for(int i = 0; i <= _sCurtainCheatText.Length; i++)
			{
				if(i > CHEAT_LAST_TITLE_BUTTON_ID && i < CHEAT_CURTAIN_RESET_BUTTON_ID)
				{
					pCheatWindow.SetPickemButtonActive((int)QuickHitUltraPaysSunDragonConstants.PICKEM_WINDOW_ID_BASE_CURTAINS, i, bCurtainEnabled);
				}
			}
		}

		/// <summary>
		/// Builds the ways cheat window. Because the 28 initial labels must match the array length,
		/// NUMBER_OF_BUTTONS_FOR_WAYS_CHEATING is 28. The layout is: titles 0 and 1, buckets 2 to
		/// 17, ways picks 18 to 25 with 21 and 23 blank, Wild at 26 and Reset at 27.
		/// </summary>
		private void InitWaysPickemCheats()
		{
			// Set Text
			_sWaysPickemCheatText = new string[(int)QuickHitUltraPaysSunDragonConstants.NUMBER_OF_BUTTONS_FOR_WAYS_CHEATING]{"Pickem", "Select Bucket", "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Wild", "Reset"};
			
			// Add the buttons to the cheat menu
			pCheatWindow.AddPickemCheatWindow();

			// Initialize the Loop state for this bucket
			_iCHEATWaysPickemBucketSelected = -1;
			// No bucket, no completed list and no pending cheat use at start.
			_bCHEATPickemCheatCompleted = false;
			_bCHEATUseCheatPicks = false;
			_prizes_CHEATPickemPrizeList = new PhantomPrizeList<QuickHitUltraPaysSunDragonPrize>();
			_prizes_CHEATBucketPrizes = new PhantomPrizeList<QuickHitUltraPaysSunDragonPrize>();
			
			// One counter per non-wild prize type, all starting at 0.
			_dict_CHEATWaysTypeToNumberOfTimesSelected = new Dictionary<int, int>();
			_dict_CHEATWaysTypeToNumberOfTimesSelected.Add((int)QuickHitUltraPaysSunDragonPrizeTypes.GOLDEN_SUN, 0);
			_dict_CHEATWaysTypeToNumberOfTimesSelected.Add((int)QuickHitUltraPaysSunDragonPrizeTypes.HOT_MOJO, 0);
			_dict_CHEATWaysTypeToNumberOfTimesSelected.Add((int)QuickHitUltraPaysSunDragonPrizeTypes.MIGHTY_MOONBOW, 0);
			_dict_CHEATWaysTypeToNumberOfTimesSelected.Add((int)QuickHitUltraPaysSunDragonPrizeTypes.GUARDIAN_PEARL, 0);
			_dict_CHEATWaysTypeToNumberOfTimesSelected.Add((int)QuickHitUltraPaysSunDragonPrizeTypes.BLESSED_JADE, 0);
			_dict_CHEATWaysTypeToNumberOfTimesSelected.Add((int)QuickHitUltraPaysSunDragonPrizeTypes.SACRED_DRAGON, 0);

			CHEAT_WAYS_PICKEM_RESET_BUTTON_ID = (int)QuickHitUltraPaysSunDragonConstants.NUMBER_OF_BUTTONS_FOR_WAYS_CHEATING - 1;
			// 28 - 11 = 17, the last bucket button.
			CHEAT_WAYS_PICKEM_LAST_BUCKET_BUTTON_ID = (int)QuickHitUltraPaysSunDragonConstants.NUMBER_OF_BUTTONS_FOR_WAYS_CHEATING - 11;

			// 28 - 10 = 18, the first ways pick button.
			CHEAT_WAYS_PICKEM_FIRST_WAYS_BUTTON_ID = (int)QuickHitUltraPaysSunDragonConstants.NUMBER_OF_BUTTONS_FOR_WAYS_CHEATING - 10;
			// Buttons 21 and 23 carry no prize and are skipped everywhere.
			CHEAT_WAYS_PICKEM_LAST_WAYS_BUTTON_ID_TO_SKIP_1 = 21;
			CHEAT_WAYS_PICKEM_LAST_WAYS_BUTTON_ID_TO_SKIP_2 = 23;
			// 28 - 2 = 26, the Wild button.
			CHEAT_WAYS_PICKEM_LAST_WAYS_BUTTON_ID = (int)QuickHitUltraPaysSunDragonConstants.NUMBER_OF_BUTTONS_FOR_WAYS_CHEATING - 2;

			for(int i = 0; i < _sWaysPickemCheatText.Length; i++)
			{
				if(i <= CHEAT_LAST_TITLE_BUTTON_ID)
				{
					pCheatWindow.AddPickemCheatButton(_sWaysPickemCheatText[i], WaysPickemBucketPicked, (int)QuickHitUltraPaysSunDragonConstants.PICKEM_WINDOW_ID_WAYS_BUCKET, false);
					pCheatWindow.SetPickemButtonActive((int)QuickHitUltraPaysSunDragonConstants.PICKEM_WINDOW_ID_WAYS_BUCKET, i, false);
				}
				else if(i <= CHEAT_WAYS_PICKEM_LAST_BUCKET_BUTTON_ID)
				{
					pCheatWindow.AddPickemCheatButton(_sWaysPickemCheatText[i], WaysPickemBucketPicked, (int)QuickHitUltraPaysSunDragonConstants.PICKEM_WINDOW_ID_WAYS_BUCKET, false);
					pCheatWindow.SetPickemButtonActive((int)QuickHitUltraPaysSunDragonConstants.PICKEM_WINDOW_ID_WAYS_BUCKET, i, true);
				}
				else if(i < CHEAT_WAYS_PICKEM_RESET_BUTTON_ID)
				{
					pCheatWindow.AddPickemCheatButton(_sWaysPickemCheatText[i], WaysPickemPicksSelected, (int)QuickHitUltraPaysSunDragonConstants.PICKEM_WINDOW_ID_WAYS_BUCKET, false);
					pCheatWindow.SetPickemButtonActive((int)QuickHitUltraPaysSunDragonConstants.PICKEM_WINDOW_ID_WAYS_BUCKET, i, false);
				}
				else
				{
					pCheatWindow.AddPickemCheatButton(_sWaysPickemCheatText[i], WaysPickemReset, (int)QuickHitUltraPaysSunDragonConstants.PICKEM_WINDOW_ID_WAYS_BUCKET, false);
					pCheatWindow.SetPickemButtonActive((int)QuickHitUltraPaysSunDragonConstants.PICKEM_WINDOW_ID_WAYS_BUCKET, i, true);
				}
			}
		}

		/// <summary>
		/// Resets the window, maps the button to a bucket (event 2 is bucket 0), and loads that
		/// bucket's prizes from the math model. It labels ways buttons 18, 19, 20, 22, 24 and 25
		/// with the first six prize values in order, then enables them.
		/// </summary>
		private void WaysPickemBucketPicked(ButtonEvent e)
		{
			WaysPickemReset(e);
			_iCHEATWaysPickemBucketSelected = e.eventID - (CHEAT_LAST_TITLE_BUTTON_ID + 1);
			pCheatWindow.SetPickemButtonActive((int)QuickHitUltraPaysSunDragonConstants.PICKEM_WINDOW_ID_WAYS_BUCKET, e.eventID, false);

			_prizes_CHEATBucketPrizes = ((QuickHitUltraPaysSunDragonMathModel)mathModel).GetPickemBucketPrizes(_iCHEATWaysPickemBucketSelected);

			int iPrizeOffset = 0;
			for(int i = CHEAT_WAYS_PICKEM_FIRST_WAYS_BUTTON_ID; i < CHEAT_WAYS_PICKEM_LAST_WAYS_BUTTON_ID; ++i)
			{
				if(i != CHEAT_WAYS_PICKEM_LAST_WAYS_BUTTON_ID_TO_SKIP_1 && i != CHEAT_WAYS_PICKEM_LAST_WAYS_BUTTON_ID_TO_SKIP_2)
				{
					// Bucket prizes are read by position, so a bucket needs at least six.
					QuickHitUltraPaysSunDragonPrize prizeToUse = _prizes_CHEATBucketPrizes.prizes[iPrizeOffset++];
					pCheatWindow.SetPickemButtonText((int)QuickHitUltraPaysSunDragonConstants.PICKEM_WINDOW_ID_WAYS_BUCKET, i, prizeToUse.iPrizeValue.ToString());
				}
			}

			ToggleWaysPickemPicksCheatButtons(true, false);
		}

		/// <summary>
		/// Appends one chosen prize to the cheat pick order. Skipped buttons are compensated: 22
		/// maps to 22 - 18 - 1 = 3, 25 to 5, and the Wild button 26 to 6, which becomes -1. The
		/// prize index doubles as the type key in the counters. When a type reaches three, the
		/// winning prize is fixed and the list is padded to the board size.
		/// </summary>
		private void WaysPickemPicksSelected(ButtonEvent e)
		{
			int iEventID = e.eventID;

			// Compensate the skipped button ids
			int iOffset = 0;
			// Between the two skipped buttons one is subtracted; after the second, two.
			if(iEventID > CHEAT_WAYS_PICKEM_LAST_WAYS_BUTTON_ID_TO_SKIP_1 && iEventID < CHEAT_WAYS_PICKEM_LAST_WAYS_BUTTON_ID_TO_SKIP_2)
			{
				iOffset = 1;
			}
			else if(iEventID > CHEAT_WAYS_PICKEM_LAST_WAYS_BUTTON_ID_TO_SKIP_2)
			{
				iOffset = 2;
			}
			
			// Selecting from the button IDs
			int iPrizeToCheck = e.eventID - CHEAT_WAYS_PICKEM_FIRST_WAYS_BUTTON_ID - iOffset;
			
			// Wild Prize corresponds to -1
			if(iPrizeToCheck == 6)
			{
				iPrizeToCheck = -1;
			}

			int iLastPrizeChecked = -1;

			QuickHitUltraPaysSunDragonPrize prize;

			if(iPrizeToCheck != -1)
			{
				prize = _prizes_CHEATBucketPrizes.prizes[iPrizeToCheck].Clone();
				pCheatWindow.AddPickemPickedText(_prizes_CHEATBucketPrizes.prizes[iPrizeToCheck].iPrizeValue.ToString());
				
				// Update the prize association dictionary of Types to the number of times the player selected that prize
				_dict_CHEATWaysTypeToNumberOfTimesSelected[iPrizeToCheck]++;
				// Three picks of one type finish the cheat list.
				if(_dict_CHEATWaysTypeToNumberOfTimesSelected[iPrizeToCheck] == (int)QuickHitUltraPaysSunDragonConstants.THREE_IN_A_ROW)
				{
					// cheat mode over
					_bCHEATPickemCheatCompleted = true;
				}
			} else
			{
				// A wild placeholder prize with no reel configuration; the Wild button is disabled
				// once used.
				prize = new QuickHitUltraPaysSunDragonPrize(null, (long)QuickHitUltraPaysSunDragonPrizeTypes.WILD, -1);
				pCheatWindow.SetPickemButtonActive((int)QuickHitUltraPaysSunDragonConstants.PICKEM_WINDOW_ID_WAYS_BUCKET, e.eventID, false);
				pCheatWindow.AddPickemPickedText(_sWaysPickemCheatText[e.eventID]);

				// Handle all the prize tracking for wilds
				for(int i = 0; i < 6; ++i)
				{
					// Update the prize association dictionary of Types to the number of times the player selected that prize
					_dict_CHEATWaysTypeToNumberOfTimesSelected[i]++;
					// A wild counts for all six types, as in the real pick'em.
					if(_dict_CHEATWaysTypeToNumberOfTimesSelected[i] == (int)QuickHitUltraPaysSunDragonConstants.THREE_IN_A_ROW)
					{
						// cheat mode over
						if(i > iLastPrizeChecked)
						{
							// Keeps the highest type index that reached three, which becomes the
							// winner.
							iLastPrizeChecked = i;
						}

						_bCHEATPickemCheatCompleted = true;
					}
				}
			}

			// Prizes are stored in pick order, matching the order the real pick'em consumes them.
			_prizes_CHEATPickemPrizeList.Add(prize);

			// Handle the emptying in the front of the bonus
			if(_bCHEATPickemCheatCompleted)
			{
				// After a wild completes the list, the winner is a clone of the completed type's
				// bucket prize.
				if(iPrizeToCheck == -1)
				{
					_prize_CHEATPickemWinningPrize = _prizes_CHEATBucketPrizes.prizes[iLastPrizeChecked].Clone();
				}
				else
				{
					_prize_CHEATPickemWinningPrize = prize;
				}
				

				// Disable the pick buttons on the cheat menu
				ToggleWaysPickemPicksCheatButtons(false, false);

				// Pad the list out so we don't have index errors later
				for(int i = _prizes_CHEATPickemPrizeList.prizes.Count; i < (int)QuickHitUltraPaysSunDragonConstants.NUMBER_OF_PICKEM_BUTTONS; ++i)
				{
					// Filler prizes of type GOLDEN_SUN with all reels at three rows, so the
					// unselected reveal can take one prize per remaining button.
					_prizes_CHEATPickemPrizeList.Add(new QuickHitUltraPaysSunDragonPrize(new [] {(int)QuickHitUltraPaysSunDragonReelStops.CURTAIN_3_ROWS, (int)QuickHitUltraPaysSunDragonReelStops.CURTAIN_3_ROWS, (int)QuickHitUltraPaysSunDragonReelStops.CURTAIN_3_ROWS, (int)QuickHitUltraPaysSunDragonReelStops.CURTAIN_3_ROWS, (int)QuickHitUltraPaysSunDragonReelStops.CURTAIN_3_ROWS}, 576L, (int)QuickHitUltraPaysSunDragonPrizeTypes.GOLDEN_SUN));
				}
			}
		}

		/// <summary>
		/// Full reset including the cheat prize lists and counters.
		/// </summary>
		private void WaysPickemReset(ButtonEvent e)
		{
			ResetAllWaysPickemInfoExceptPrizeLists();
			ClearCheatPickemSelections();
		}

		/// <summary>
		/// Re-enables buckets, disables and clears the pick buttons, clears the bucket override in
		/// the math model and the picked text, but keeps the prize lists.
		/// </summary>
		private void ResetAllWaysPickemInfoExceptPrizeLists()
		{
			// Enable the buttons for selection and disable the rest of the cheat buttons
			ToggleWaysPickemBucketCheatButtons(true);

			// Clears the labels too, so a new bucket starts blank.
			ToggleWaysPickemPicksCheatButtons(false, true);
			
			// Reset left over values that tell it to cheat
			_iCHEATWaysPickemBucketSelected = -1;
			((QuickHitUltraPaysSunDragonMathModel)mathModel)._iCHEATWaysPickemBucket = _iCHEATWaysPickemBucketSelected;

			_bCHEATPickemCheatCompleted = false;

			// Reset Picked text
			pCheatWindow.ResetTextOnWindow((int)QuickHitUltraPaysSunDragonConstants.PICKEM_WINDOW_ID_WAYS_BUCKET);
		}

		/// <summary>
		/// Toggles bucket buttons 2 to 17.
		/// </summary>
		private void ToggleWaysPickemBucketCheatButtons(bool bCurtainEnabled)
		{
			for(int i = CHEAT_LAST_TITLE_BUTTON_ID + 1; i <= CHEAT_WAYS_PICKEM_LAST_BUCKET_BUTTON_ID; i++)
			{
				pCheatWindow.SetPickemButtonActive((int)QuickHitUltraPaysSunDragonConstants.PICKEM_WINDOW_ID_WAYS_BUCKET, i, bCurtainEnabled);
			}
		}

		/// <summary>
		/// Toggles pick buttons 18 to 26 except 21 and 23; when clearing text, the Wild button
		/// keeps its label.
		/// </summary>
		private void ToggleWaysPickemPicksCheatButtons(bool bCurtainEnabled, bool bShouldClearText)
		{
			for(int i = CHEAT_WAYS_PICKEM_LAST_BUCKET_BUTTON_ID + 1; i <= CHEAT_WAYS_PICKEM_LAST_WAYS_BUTTON_ID; i++)
			{
				if(i != CHEAT_WAYS_PICKEM_LAST_WAYS_BUTTON_ID_TO_SKIP_1 && i != CHEAT_WAYS_PICKEM_LAST_WAYS_BUTTON_ID_TO_SKIP_2)
				{
					pCheatWindow.SetPickemButtonActive((int)QuickHitUltraPaysSunDragonConstants.PICKEM_WINDOW_ID_WAYS_BUCKET, i, bCurtainEnabled);

					if(bShouldClearText && i < CHEAT_WAYS_PICKEM_LAST_WAYS_BUTTON_ID)
					{
						pCheatWindow.SetPickemButtonText((int)QuickHitUltraPaysSunDragonConstants.PICKEM_WINDOW_ID_WAYS_BUCKET, i, string.Empty);
					}
				}
			}
		}

		/// <summary>
		/// Zeroes the six type counters and empties both cheat prize lists.
		/// </summary>
		private void ClearCheatPickemSelections()
		{
			for(int i = 0; i < 6; i++)
			{
				_dict_CHEATWaysTypeToNumberOfTimesSelected[i] = 0;
			}

			_prizes_CHEATBucketPrizes.Clear();
			_prizes_CHEATPickemPrizeList.Clear();
		}

		// Standard across games for the weapon cheat menu's navigation buttons
		private void CheatPickemAddNavigationButtons(int iWindowID)
		{
			//All the normal buttons for interacting with the cheat menu -- but this adds the capability to add them to the base or weapon window.
			pCheatWindow.AddPickemCheatButton("Prev", Prev, iWindowID, true);
			// Navigation buttons go to window -1, as passed by InitCheatWindow.
			pCheatWindow.AddPickemCheatButton("Next", Next, iWindowID, true);
			pCheatWindow.AddPickemCheatButton("Set", Set, iWindowID, true);
		}

		// Overriden version of the set method in HydraPhantomGame
		// handle the cheat "commit" for the types of cheats for this slot
		protected override void Set(ButtonEvent e)
		{
			// Commits the cheat in the active window. The curtain window sends the pending config
			// to the math model. The ways window either arms the finished pick list for the next
			// pick'em or sends the chosen bucket to the math model. Pending values of -1 are
			// ignored.
			base.Set(e);

			int iActiveWindow = pCheatWindow.GetActiveWindow();
			if(iActiveWindow == (int)QuickHitUltraPaysSunDragonConstants.PICKEM_WINDOW_ID_BASE_CURTAINS)
			{
				// Prevent a value setting of -1 overwriting the cheat
				if(_iBaseGameCurtainPickemSelectedConfig > -1)
				{
					((QuickHitUltraPaysSunDragonMathModel)mathModel)._iCHEATBaseCurtainConfig = _iBaseGameCurtainPickemSelectedConfig;
					// Disable the editing buttons and allow the procedurally generated buttons to be selected again
					_iBaseGameCurtainPickemSelectedConfig = -1;
					ToggleCurtainCheatButtons(true);
					pCheatWindow.HidePickemCheatMenu();
				}
			}
			else if(iActiveWindow == (int)QuickHitUltraPaysSunDragonConstants.PICKEM_WINDOW_ID_WAYS_BUCKET)
			{
				// We're setting the pickem prize list...
				if(_prizes_CHEATPickemPrizeList.prizes.Count > 0)
				{
					// make sure we've finished the list
					if(_bCHEATPickemCheatCompleted)
					{
						// Consumed and cleared by the next InitPickemBonus.
						_bCHEATUseCheatPicks = true;

						//  RESET ALL THE INFO!
						ResetAllWaysPickemInfoExceptPrizeLists();						
						pCheatWindow.HidePickemCheatMenu();
					}
				}
				// Setting it to one of the buckets
				else
				{
					// Prevent a value setting of -1 overwriting the cheat
					if(_iCHEATWaysPickemBucketSelected > -1)
					{
						((QuickHitUltraPaysSunDragonMathModel)mathModel)._iCHEATWaysPickemBucket = _iCHEATWaysPickemBucketSelected;
						// Disable the editing buttons and allow the procedurally generated buttons to be selected again
						_iCHEATWaysPickemBucketSelected = -1;
						ToggleWaysPickemBucketCheatButtons(true);
						ToggleWaysPickemPicksCheatButtons(false, true);
						pCheatWindow.HidePickemCheatMenu();
					}
				}

			}

		}
		#endregion	//	Cheat Tools
		
		#region UTILITIES
		
		/// <summary>
		/// Clears paylines, ends the old set's payline cycle unless randomizing, moves the active,
		/// visible and broadcast flags to the new set, updates _iCurrentReelSet, and optionally
		/// randomizes the new set.
		/// </summary>
		private void SwitchReelSets(int nNextReelSet, bool bRandomizeReels = false)
		{
			if(paylineRenderer != null)
			{
				((HydraPaylineRendererHD)paylineRenderer).Reset();

				if(!bRandomizeReels)
				{
					pListReelSets[_iCurrentReelSet].EndPaylineCycle(true);
				}
			}
			
			// Only one set is active and visible after a switch.
			pListReelSets[_iCurrentReelSet].SetIsActive(false);
			pListReelSets[_iCurrentReelSet].SetIsVisible(false);
			pListReelSets[_iCurrentReelSet].SetDoBroadcastLineInfo(false);
			
			pListReelSets[nNextReelSet].SetIsActive(true);
			pListReelSets[nNextReelSet].SetIsVisible(true);
			pListReelSets[nNextReelSet].SetDoBroadcastLineInfo(true);
			_iCurrentReelSet = nNextReelSet;
			
			if (bRandomizeReels)
			{
				GetCurrentReelSet().RandomizeReels();
			}
		}
		/// <summary>
		/// Reel set at _iCurrentReelSet.
		/// </summary>
		private HydraReelSet GetCurrentReelSet()
		{
			return (HydraReelSet)pListReelSets.At(_iCurrentReelSet);
		}
		
		/// <summary>
		/// Returns the point set at the start of InitPhantomSprites; it is null before then.
		/// </summary>
		private PhantomPoint GetScreenCenter()
		{
			return _point_CenterScreen;
		}

		/// <summary>
		/// Scans visible rows 1 through the visible count and returns the last row holding the
		/// symbol, or -1 if none does.
		/// </summary>
		private int GetSymbolRow(HydraReelSet pSet, int iReelID, int iSymID)
		{
			int i;
			int numVisibleRows = pSet.GetNumberOfVisibleRowsForReel(iReelID);
			int desiredRow = -1;//return a -1 if you don't find it

			for(i=1; i<=numVisibleRows; ++i)
			{
				if (pSet.GetHydraSymbolImage(iReelID,i).GetIndex() == iSymID)
				{
					desiredRow = i;
				}
			}
			return desiredRow;
		}

		/// <summary>
		/// Same scan as GetSymbolRow, matching any of three symbol IDs and returning the last
		/// matching row or -1.
		/// </summary>
		private int GetBonusSymbolRow(HydraReelSet pSet, int iReelID, int iSymID1, int iSymID2, int iSymID3)
		{
			int i;
			int numVisibleRows = pSet.GetNumberOfVisibleRowsForReel(iReelID);
			int desiredRow = -1;//return a -1 if you don't find it
		
			for(i=1; i<=numVisibleRows; ++i)
			{
				if (pSet.GetHydraSymbolImage(iReelID,i).GetIndex() == iSymID1 || 
					pSet.GetHydraSymbolImage(iReelID,i).GetIndex() == iSymID2 ||
					pSet.GetHydraSymbolImage(iReelID,i).GetIndex() == iSymID3)
				{
					desiredRow = i;
				}
			}
			return desiredRow;
		}

		#endregion	//	UTILITIES

		public override void HandleToggleCheating(SlotEvent e)
		{
			base.HandleToggleCheating(e);

			// Keeps the math model's cheat flag in step with the config; skipped before
			// InitMathModel creates the model.
			if(mathModel != null)
			{
				((QuickHitUltraPaysSunDragonMathModel)mathModel).IsCheatingEnabled = CONFIG_IsCheatingEnabled;
			}
		}
	}
}
