/*
 * Sets up a five-set reel slot game on top of HydraReelSlotGame. InitPreAssetVariables fixes the
 * shape: 5 reels, 3 rows, 20 paylines and a feature bet of 30. InitAssetBundles builds
 * assetMap_EpicMonopoly, which InitCoords, InitPostAssetVariables, InitMathModel and the music and
 * paychart getters all read, so it must run before them. InitPostAssetVariables creates
 * boardController, and InitCheatWindow and AllAroundTheBoardLoaded both dereference it, so they
 * need it to have run first. The three All...Loaded callbacks finish setup once their assets
 * arrive. The event listeners react to winning lines and to the end of a payout.
 */
using System.Collections.Generic;
using Phantom;

namespace RENNOTIA.Foundation.Slot.Hydra.EpicMonopoly
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]

	public partial class EpicMonopolySlotGame : HydraReelSlotGame
	{
		/// <summary>
		/// Durations among these constants are in milliseconds, the unit PhantomGetTimeMS returns,
		/// which is why one second is 1000.
		/// </summary>
		protected const float CONST_FLOAT_ZERO = 0.0f;
		protected const float CONST_FLOAT_ONE = 1.0f;
		protected const float CONST_FLOAT_REEL_BOUNCE = 325.0f;
		protected const float CONST_FLOAT_16 = 16.0f;
		protected const float CONST_FLOAT_ONE_SECOND = 1000.0f;
		protected const float CONST_FLOAT_SMALL_SET_STOP_DELAY = 600.0f;
		protected const float CONST_FLOAT_STORYBOARD_FADE_DURATION = 800.0f;
		protected const float CONST_FLOAT_FADE_SOUND_DURATION = 150.0f;
		protected const float CONST_FLOAT_REEL_STOP_DELAY = 50.0f;

		/// <summary>
		/// Stays null until InitAssetBundles runs, and every asset read in this class goes through
		/// it, so any earlier call throws.
		/// </summary>
		protected EpicMonopolyAssetMap assetMap_EpicMonopoly;
		/// <summary>
		/// Created in InitPostAssetVariables with EndBoardBonus as its exit handler. Before that,
		/// InitCheatWindow and AllAroundTheBoardLoaded would dereference null.
		/// </summary>
		protected EpicMonopolyAroundTheBoard boardController;

		private HydraInfotext pInfoText_Base;
		private HydraInfotext pInfoText_Free;

		private HydraPhantomButtonPalette pPalette_EpicChanceButtons;

		/// <summary>
		/// Starts at zero and is not changed by any method shown here.
		/// </summary>
		private int iEpicChanceBonusPrize = 0;
		private ButtonEvent be_EpicChanceWinningCard;

		public bool bTestNoWheel;
		public bool bTestNoMidSpin;

		/// <summary>
		/// Each per-set array here is sized 5, one slot per reel set, matching the five sets
		/// GenerateRandomFreeSpinStops walks.
		/// </summary>
		private HydraReelSet[] dummyReelSets = new HydraReelSet[5];
		private HydraSymbol[] pSymbols_Main = new HydraSymbol[16];
		private HydraSymbol[] pSymbols_Small = new HydraSymbol[16];
		private HydraSymbol[] pSymbols_Free = new HydraSymbol[16];

		protected PhantomSprite[][][] pSprites_TransferSymbols = new PhantomSprite[5][][];
		protected PhantomSprite[] pSprites_ReelFrame = new PhantomSprite[5];
		protected PhantomSprite[] pSprites_TwentyLines = new PhantomSprite[5];
		protected PhantomSprite[] pSprites_ReelFrameBlackBox = new PhantomSprite[5];
		private PhantomSprite[] pSprites_FullReelAnticipation;
		protected PhantomSprite[] pSprites_BonusAwarded = new PhantomSprite[5];
		protected PhantomSprite[][] pSprites_BonusLargeTrigger = new PhantomSprite[5][];
		protected PhantomSprite[][][] pSprites_BonusSmallTrigger = new PhantomSprite[5][][];
		protected PhantomSprite[][] pSprites_FreeSpinsBonusTrigger = new PhantomSprite[5][];
		protected PhantomSprite[][] pSprites_FreeSpinsWildTrigger = new PhantomSprite[5][];
		protected PhantomSprite[][] pSprites_WildLargeTrigger = new PhantomSprite[5][];
		protected PhantomSprite[][][] pSprites_WildSmallTrigger = new PhantomSprite[5][][];
		protected PhantomSprite[] pSprites_WinboxLarge = new PhantomSprite[5];
		protected PhantomSprite[][] pSprites_WinboxSmall = new PhantomSprite[5][];
		protected PhantomSprite[][] pSprites_AnticipationBonusFS = new PhantomSprite[5][];
		protected PhantomSprite[][] pSprites_AnticipationBonusLarge = new PhantomSprite[5][];
		protected PhantomSprite[][][] pSprites_AnticipationBonusSmall = new PhantomSprite[5][][];
		protected PhantomSprite[][] pSprites_MonopolyMoneyMultiplier = new PhantomSprite[5][];
		protected PhantomSprite[][] pSprites_MonopolyMoneyMultiplierNoMultiplier = new PhantomSprite[5][];
		protected PhantomSprite pSprite_TransferMultipliersOverlay = new PhantomSprite();
		protected PhantomSprite pSprite_MrMonopolyMoneyAnims = new PhantomSprite();
		protected PhantomSprite pSprite_MrMonopolyMoneyAnimsNoMultiplier = new PhantomSprite();
		protected PhantomSprite[] pSprites_MultipliersForFeature = new PhantomSprite[5];
		protected PhantomSprite pSprite_SoundTimer = new PhantomSprite();
		protected PhantomSprite pSprite_WheelBorder = new PhantomSprite();
		protected PhantomSprite pSprite_WheelBanner = new PhantomSprite();
		protected PhantomSprite pSprite_WheelPointer = new PhantomSprite();
		protected PhantomSprite pSprite_WheelRotator = new PhantomSprite();
		protected PhantomSprite pSprite_WheelFlasher = new PhantomSprite();
		protected PhantomSprite pSprite_WheelTopReplacement = new PhantomSprite();
		protected PhantomSprite pSprite_WheelBotReplacement = new PhantomSprite();
		protected PhantomSprite pSprite_FakePlate = new PhantomSprite();
		protected PhantomSprite pSprite_FakePlateOnEverything = new PhantomSprite();
		protected PhantomSprite pSprite_FreeSpinsIntro = new PhantomSprite();
		protected PhantomSprite pSprite_Retrigger = new PhantomSprite();
		protected PhantomSprite pSprite_FontForRetrigger = new PhantomSprite();
		protected PhantomSprite pSprite_Tally = new PhantomSprite();
		protected PhantomSprite pSprite_TallyFont = new PhantomSprite();
		private PhantomSprite pSprite_FSMultiplierText = new PhantomSprite ();
		private PhantomSprite pSprite_FSMultiplierFont = new PhantomSprite ();
		protected PhantomSprite pSprite_Logo = new PhantomSprite();
		protected PhantomSprite pSprite_FreeSpinsAwarded = new PhantomSprite();
		protected PhantomSprite pSprite_FreeSpinsAwardedFont = new PhantomSprite();
		protected PhantomSprite pSprite_CreditsWon = new PhantomSprite();
		protected PhantomSprite pSprite_CreditsWonFont = new PhantomSprite();

		//Epic Chance
		private PhantomSprite pSprite_EpicChanceDummyTimer = new PhantomSprite ();
		private PhantomSprite pSprite_EpicChanceBackground = new PhantomSprite();
		private PhantomSprite pSprite_EpicChanceCardsIntro = new PhantomSprite();
		private PhantomSprite pSprite_EpicChancePickACard = new PhantomSprite();
		private PhantomSprite pSprite_EpicChancePickACardADD = new PhantomSprite();
		private PhantomSprite[] pSprites_EpicChanceDisplayingCard = new PhantomSprite [5];
		private PhantomSprite[] pSprites_EpicChanceWinningCard = new PhantomSprite[5];
		private PhantomSprite[] pSprites_EpicChanceLosingCard = new PhantomSprite[5];
		private PhantomSprite[] pSprites_EpicChanceCardPrizes = new PhantomSprite[5];
		private PhantomSprite[] pSprites_EpicChanceCardsFont = new PhantomSprite [5];
		/// <summary>
		/// Starts at 8, a value this class never interprets.
		/// </summary>
		private int iEpicChanceSubstate = 8;

		/// <summary>
		/// Starts at -1, outside the 0..4 range of the five card sprite arrays above.
		/// </summary>
		private int iEpicChanceCurrentWinningPrize = -1;

		/// <summary>
		/// Starts at 1 so that, in AllAroundTheBoardLoaded, the product with iWheelMultiplier
		/// equals the wheel multiplier alone until this value is changed.
		/// </summary>
		private int iEpicChanceBonusMultiplier = 1;
		/// <summary>
		/// Shown in the cheat window through GetCheatCurrentEpicChancePrizeListString.
		/// CheatGetNewEpicChancePrizeList only rebuilds it when it holds exactly five entries.
		/// </summary>
		private PhantomArrayList<int> pList_EpicChancePrizes = new PhantomArrayList<int>();

		protected PhantomPoint pPoint_CoinSprayMain = new PhantomPoint(0.5f, 0.65f);
		protected PhantomPoint pPoint_CoinSprayFree = new PhantomPoint(0.5f, 0.45f);
		protected PhantomPoint pPoint_WorldMid = new PhantomPoint(0.5f, 0.5f);
		//Used for showing which symbol are supposed to be transferred for the beginning of ATB
		protected HydraSymbol[][][] iResultingSpinSymbols = new HydraSymbol[5][][];
		/// <summary>
		/// Indexed as [set][reel][row], like iResultingSpinSymbols, with the inner arrays left to
		/// be filled later.
		/// </summary>
		protected HydraSymbol[][][] iFinalSpinSymbols = new HydraSymbol[5][][];
		protected HydraSymbol[][][] iTransferredSymbols = new HydraSymbol[5][][];

		//Used for knowing which symbol are supposed to be transfered for the continuation of ATB
		protected bool[][] bIsTransferrableSymbol;

		protected bool bOnReelFeatureActive;
		protected bool bSetMultiplierForLandingSymbols;
		protected bool bEpicWildContinueOnMain;

		private int iNumberOfBonusSymbolsLanded = 0;
		private int iNumberOfAroundTheBoardRolls = 0;

		protected bool bCheatFreeSpinsEnabled = true;
		protected int iCheatToggleFreeSpinsEnabledID = -1;
		private int iCheatNoMidSpinBonusesID = -1;
		private int iCheatEpicWildReelsID = -1;
		private int iCheatEpicMonopolyMoneyID = -1;
		private int iCheatEpicWheelID = -1;
		private int iCheatShowCurrentEpicChancePrizeListID = -1;
		private int iCheatShowCurrentATBPrizeListID = -1;

		private int iCheatLeftDiceID = -1;
		private int iCheatRightDiceID = -1;
		private int iCheatLeftDice = 1;
		private int iCheatRightDice = 1;

		private bool bCheatNoMidSpinBonuses = false;
		private bool bCheatEpicWildReels = false;
		private bool bCheatEpicMonopolyMoney = false;
		private bool bCheatEpicWheel = false;
		protected bool bHasRetriggered = false;

		private PhantomSprite pSprite_DummyTimer = new PhantomSprite ();

		private int iCurrentFeatureID;

		private int iSubstateID;

		/// <summary>
		/// Cleared to zero per set in InitPostAssetVariables, together with bDoingAnticipationOnSet
		/// and bHasTriggeredBonus.
		/// </summary>
		private int[] iNumberOfBonusSymbolsLandedOnSet = new int[5];
		private int[] iMultiplierToUse = new int[5];

		/// <summary>
		/// Both stay -1 until InitPreAssetVariables sets them to 5 and 3.
		/// </summary>
		private int iNumberOfReels = -1;
		private int iNumberOfRows = -1;

		private int iMacroSpinsWon;

		protected PhantomRect pRect_Clipper;

		/// <summary>
		/// All 17 slots of the indices and the prizes start at -1, so a slot still holding -1 has
		/// not been written.
		/// </summary>
		private int[] iWheelIndices = new int[17]{-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1};
		private long[] iWheelPrizes = new long[17]{-1L,-1L,-1L,-1L,-1L,-1L,-1L,-1L,-1L,-1L,-1L,-1L,-1L,-1L,-1L,-1L,-1L};
		/// <summary>
		/// Starts at 0, so both the board multiplier sent in AllAroundTheBoardLoaded and every
		/// credit amount in the cheat text come out as 0 until it is set.
		/// </summary>
		private int iWheelMultiplier = 0;
		private int iSpin = 0;
		private int iStoredFreeSpins = 0;


		/// <summary>
		/// Filled in InitCoords: entries 0 to 6 have no offset, and entries 7 to 11 shift slightly
		/// left on x only.
		/// </summary>
		protected PhantomPoint[] pPoint_FlasherOffset = new PhantomPoint[12];

		//Used for keeping track of landed symbols on sets to properly play sound
		private int[] m_nBonusTriggerSoundsPlayedForSet = new int [5];
		private long lTotalWinFromWheelChain = 0L;
		private float fLastThirtyDegrees = 0.0f;
		protected bool[] bDoingAnticipationOnSet = new bool[5];

		private float fRotationVelocity = 0.0f;
		private float fFinalRotation = 0.0f;

		private float fLastFrameTime = 0.0f;
		private float fGameDeltaTime = 0.0f;
		private float fStoredSpinTime = 0.0f;
		private float fStoredDistance = 0.0f;
		protected bool bChosenRotation = false;

		protected bool[] bHasStartedStopping = new bool[5];
		protected bool[] bHasTriggeredBonus = new bool[5];
		protected bool bDoingSetAnticipation = false;

		private PhantomArrayList<BonusInformation> theSavedQueue;

		private int iEpicWildReelsSubstate = 7;
		/// <summary>
		/// Also reset to the same constant in InitPreAssetVariables, so a re-run of setup restores
		/// the base stop delay.
		/// </summary>
		private float fBaseReelStopTime = CONST_FLOAT_REEL_STOP_DELAY;

		private PhantomSprite[][] pSprites_ElectricityBonus_FullReelLightning = new PhantomSprite[5][];
		private PhantomSprite[][] pSprites_ElectricityBonus_FullReelWilds = new PhantomSprite[5][];
		private PhantomSprite pSprite_ElectricityBonus_MiddleToFull = new PhantomSprite();
		private PhantomSprite pSprite_ElectricityBonus_StartToMiddleLoop = new PhantomSprite();
		private PhantomSprite pSprite_ElectricityBonus_Exit = new PhantomSprite();
		private PhantomSprite pSprite_ElectricityBonus_Dummy = new PhantomSprite();

		public EpicMonopolySlotGame()
		{

		}

		/// <summary>
		/// Runs base.Awake first, so the pixel flag below is set after the base setup rather than
		/// being overwritten by it.
		/// </summary>
		public override void Awake()
		{
			base.Awake();

			UsePhantomSpriteMeshRenderablePixelHack = true;
		}

		/// <summary>
		/// Forces reels 0, 2 and 4 of reel set 3 onto a random stop that lands symbol type 11.
		/// Reels 1 and 3 keep their positions, which matches the reel split used by
		/// GenerateRandomFreeSpinStops.
		/// </summary>
		protected virtual void TriggerCheatBonusSymbols(ButtonEvent e)
		{
			HydraReelSet pReelSet = GetReelSet(3);
			pReelSet.GetReel(0).SetReelPosition(pReelSet.GetReel(0).GetRandomReelStopForDesiredLandingSymbol(11));
			pReelSet.GetReel(2).SetReelPosition(pReelSet.GetReel(2).GetRandomReelStopForDesiredLandingSymbol(11));
			pReelSet.GetReel(4).SetReelPosition(pReelSet.GetReel(4).GetRandomReelStopForDesiredLandingSymbol(11));
		}

		/// <summary>
		/// Acts only outside free spins, so during free spins the storyboard music keeps playing
		/// unchanged.
		/// </summary>
		private void HandleFinishedPayout(SlotEvent e)
		{
			float _ms = PhantomUtil.PhantomGetTimeMS();
			if (!IsDoingFreeSpins)
			{
				// Passes 750 and the sample's current volume to SetFade, so the fade starts from
				// whatever level is playing now.
				m_pSampleStoryBoardMusic.SetFade(750.0f, m_pSampleStoryBoardMusic.GetVolume(), 100);
				// Scheduled on pSprite_SoundTimer at 5000 ms past the current time, with 500 as
				// the fade length.
				pSprite_SoundTimer.QueueFadeOutSound(_ms + 5000.0f, 500.0f, m_pSampleStoryBoardMusic, true);
			}
		}

		/// <summary>
		/// Adds the same two handlers that RemoveSlotEventListeners removes. Keep the two lists in
		/// step, or a handler stays registered after teardown.
		/// </summary>
		public override void AddSlotEventListeners()
		{
			base.AddSlotEventListeners();
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, HandleWinningLine);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FINISHED_PAYOUT, HandleFinishedPayout);
		}

		public override void RemoveSlotEventListeners()
		{
			base.RemoveSlotEventListeners();
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, HandleWinningLine);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FINISHED_PAYOUT, HandleFinishedPayout);
		}


		override public bool HasPostSpinDataSupport
		{
			get { return true; }
		}

		/// <summary>
		/// Gives reel sets 0 and 1 their info with different last arguments (-1 and 4). It then
		/// adds the same filter value, 63, to each of reels 0 to 4 on reel sets 2, 3 and 4, which
		/// is 15 calls in all.
		/// </summary>
		protected override void SetupCollectablesInfo (CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo (collectableInfo);
			collectableInfo.SetReelSetInfo (0, 15, -1);
			collectableInfo.SetReelSetInfo (1, 15, 4);

			pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, 0, 63);
			pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, 1, 63);
			pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, 2, 63);
			pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, 3, 63);
			pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, 4, 63);

			pSlotCollectablesManager.filterTableController.ReelFilterAdd(3, 0, 63);
			pSlotCollectablesManager.filterTableController.ReelFilterAdd(3, 1, 63);
			pSlotCollectablesManager.filterTableController.ReelFilterAdd(3, 2, 63);
			pSlotCollectablesManager.filterTableController.ReelFilterAdd(3, 3, 63);
			pSlotCollectablesManager.filterTableController.ReelFilterAdd(3, 4, 63);

			pSlotCollectablesManager.filterTableController.ReelFilterAdd(4, 0, 63);
			pSlotCollectablesManager.filterTableController.ReelFilterAdd(4, 1, 63);
			pSlotCollectablesManager.filterTableController.ReelFilterAdd(4, 2, 63);
			pSlotCollectablesManager.filterTableController.ReelFilterAdd(4, 3, 63);
			pSlotCollectablesManager.filterTableController.ReelFilterAdd(4, 4, 63);
		}

		public override bool CollectablesEnabled()
		{
			return true;
		}

		/// <summary>
		/// True only for symbol types 0 and 11 to 15; every other value, negatives included, gives
		/// false. For example, 12 gives true and 10 gives false.
		/// </summary>
		protected bool IsTransferrableSymbol(int iSymbolType)
		{
			if((iSymbolType == 0) || (iSymbolType == 11) || (iSymbolType == 12) || (iSymbolType == 13) || (iSymbolType == 14) || (iSymbolType == 15))
				return true;
			else
				return false;
		}

		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

			// The Dictionary indexer throws KeyNotFoundException if this bundle name is not among
			// the loaded bundles.
			assetMap_EpicMonopoly = new EpicMonopolyAssetMap(pLoadedBundles["EpicMonopoly.unity3d"], stageWidth, stageHeight);
		}

		/// <summary>
		/// Forwards the bet per line, the celebration manager and the combined multiplier to the
		/// board, then resets the math model's count of times around the board. For example, a
		/// wheel multiplier of 3 and a chance multiplier of 2 send 6.
		/// </summary>
		private void AllAroundTheBoardLoaded()
		{
			boardController.AllAroundTheBoardLoaded();

			boardController.SendBetPerLine(m_iBetPerLine);

			boardController.SendCelebrationsController(pSlotCelebrationManager);

			boardController.SendMultiplier(iWheelMultiplier * iEpicChanceBonusMultiplier);

			(mathModel as EpicMonopolyMathModel).ResetTimesAroundTheBoard();

		}

		/// <summary>
		/// Builds the sprites, infotexts and celebrations before anything else. It re-initialises
		/// the wheel bonus only when the current bonus ID is 0.
		/// </summary>
		private void AllRemovablesLoaded()
		{
			InitRemovablesPhantomSprites();
			InitInfotexts();
			InitCelebrations();

			if (GetCurrentBonusID() == 0)
			{
				ReInitEpicWheelBonus();
			}
		}
		
		/// <summary>
		/// The check on the render state means repeated loads broadcast SlotEventShowPaycharts only
		/// once while the paycharts are showing.
		/// </summary>
		private void AllPaychartsLoaded()
		{
			InitPaycharts();
			
			if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
			{
				SlotEventDispatcher.Broadcast(new SlotEventShowPaycharts());
				m_eRenderState = RenderStates.SHOWING_PAYCHARTS;
			}
		}

		public override PhantomSample GetStoryboardMusicSample()
		{
			return assetMap_EpicMonopoly.pSample_EpicReelSpinLoop;
		}

		public override PhantomSample GetIntroMusic()
		{
			return assetMap_EpicMonopoly.pSample_ChanceMusicEnd;
		}

		/// <summary>
		/// Sets values that need no assets, after base.InitPreAssetVariables, so these overrides
		/// win over the base defaults.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();

			iNumberOfReels = 5;
			iNumberOfRows = 3;

			fBaseReelStopTime = CONST_FLOAT_REEL_STOP_DELAY;

			pPalette_EpicChanceButtons = new HydraPhantomButtonPalette();

			m_iNumberOfPaylines = 20;
			// Keeps the bet line count equal to the payline count, so all 20 lines are always bet.
			// InitPostAssetVariables also turns line changing off.
			m_iPaylinesBetCount = m_iNumberOfPaylines;

			m_iFeatureBet = 30L;
		}

		protected override void InitPaylineConfigData()
		{
			pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_20_Lines"));
		}

		/// <summary>
		/// Each ID is read with GetLastCustomButtonIndex straight after its AddCustomCheat, so
		/// adding a button in between would make the stored ID point at the wrong button.
		/// </summary>
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			// Generating the free-spin stops here needs pListReelSets to be filled with at least
			// five sets of five reels.
			pCheatWindow.ActivateFreeSpinCheat(GenerateRandomFreeSpinStops());

			pCheatWindow.AddCustomCheat("Free Spins Enabled", TriggerCheatToggleFSEnabled, false);
			iCheatToggleFreeSpinsEnabledID = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(iCheatToggleFreeSpinsEnabledID, bCheatFreeSpinsEnabled);

			pCheatWindow.AddCustomCheat("Bonus Symbols", TriggerCheatBonusSymbols, true);

			pCheatWindow.AddCustomCheat("No Mid Spin Bonuses", TriggerCheatNoMidSpinBonuses, false);
			iCheatNoMidSpinBonusesID = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(iCheatNoMidSpinBonusesID, bCheatNoMidSpinBonuses);

			pCheatWindow.AddCustomCheat("Epic Wild Reels", TriggerCheatEpicWildReels, false);
			iCheatEpicWildReelsID = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(iCheatEpicWildReelsID, bCheatEpicWildReels);

			pCheatWindow.AddCustomCheat("Epic Monopoly Money", TriggerCheatEpicMonopolyMoney, false);
			iCheatEpicMonopolyMoneyID = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(iCheatEpicMonopolyMoneyID, bCheatEpicMonopolyMoney);

			pCheatWindow.AddCustomCheat("Wheel Click To Pick", TriggerCheatEpicWheel, false);
			iCheatEpicWheelID = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(iCheatEpicWheelID, bCheatEpicWheel);

			pCheatWindow.AddCustomCheat("New Chance Prizes", CheatGetNewEpicChancePrizeList, true);
			// The label is built once, from the prize list as it stands when the window is set up.
			pCheatWindow.AddCustomCheat(GetCheatCurrentEpicChancePrizeListString(), CheatShowCurrentEpicChancePrizeList, true);
			iCheatShowCurrentEpicChancePrizeListID = pCheatWindow.GetLastCustomButtonIndex();

			// These four buttons take up slots but have no handler.
			pCheatWindow.AddCustomCheat("Do Nothing!!!!!", null, true);
			pCheatWindow.AddCustomCheat("Do Nothing!!!!!", null, true);
			pCheatWindow.AddCustomCheat("Do Nothing!!!!!", null, true);
			pCheatWindow.AddCustomCheat("Do Nothing!!!!!", null, true);

			// Dereferences boardController, so this method must run after InitPostAssetVariables.
			pCheatWindow.AddCustomCheat("New ATB Prizes", boardController.CheatGetNewPrizeList, true);
			pCheatWindow.AddCustomCheat(boardController.GetCheatCurrentPrizeListString(), boardController.CheatShowCurrentPrizeList, true);
			iCheatShowCurrentATBPrizeListID = pCheatWindow.GetLastCustomButtonIndex();


			// The labels start at 1, matching the initial values of iCheatLeftDice and
			// iCheatRightDice.
			pCheatWindow.AddCustomCheat("Left Dice: 1", ChangeDiceRollLeft, true);
			iCheatLeftDiceID = pCheatWindow.GetLastCustomButtonIndex();

			pCheatWindow.AddCustomCheat("Right Dice: 1", ChangeDiceRollRight, true);
			iCheatRightDiceID = pCheatWindow.GetLastCustomButtonIndex();

			pCheatWindow.AddCustomCheat("Submit Dice", HandleSubmitDice, true);
		}

		/// <summary>
		/// Builds stops as [set][reel][0] for five sets of five reels, one stop per reel. Reels 0,
		/// 2 and 4 get a random stop that lands symbol type 11; reels 1 and 3 get a uniform random
		/// stop from IntRange(0, iMaxReelStop).
		/// </summary>
		protected int[][][] GenerateRandomFreeSpinStops()
		{
			int[][][] freeSpinStops = new int[5][][];
			for(int i = 0; i < 5; i++)
			{
				freeSpinStops[i] = new int[5][];
				for(int j = 0; j < 5; j++)
				{
					freeSpinStops[i][j] = new int[1];
					if(j == 0 || j == 2 || j == 4)	//small reels
					{
						freeSpinStops[i][j][0] = pListReelSets.At(i).GetReel(j).GetRandomReelStopForDesiredLandingSymbol(11);
					}
					else
					{
						freeSpinStops[i][j][0] = SDRandomSingleton.Instance.IntRange(0, pListReelSets.At(i).GetReel(j).iMaxReelStop);
					}
				}
			}
			return freeSpinStops;
		}


		/// <summary>
		/// Acts only while bonus ID 1 is current and the list already holds exactly five prizes. It
		/// purges the old prizes before setting up new ones.
		/// </summary>
		private void CheatGetNewEpicChancePrizeList(ButtonEvent e)
		{
			if(GetCurrentBonusID() == 1 && pList_EpicChancePrizes.Size() == 5)
			{
				PurgePreviousPrizes();
				SetupEpicChanceBonusPrizesAndWinAmount();
			}	
		}

		/// <summary>
		/// Has an empty body, so its button does nothing when pressed.
		/// </summary>
		private void CheatShowCurrentEpicChancePrizeList(ButtonEvent e)
		{

		}

		/// <summary>
		/// Joins each prize's text with ", " and adds no separator after the last entry, so two
		/// prizes give "A, B". An empty list gives a fixed placeholder text instead.
		/// </summary>
		private string GetCheatCurrentEpicChancePrizeListString()
		{
			string returnString = string.Empty;
			
			if(pList_EpicChancePrizes.Size() > 0)
			{
				for(int i = 0; i < pList_EpicChancePrizes.Size(); i++)
				{	
					returnString += GetCheatTextForEpicChancePrize(pList_EpicChancePrizes.At(i));
					if(i != pList_EpicChancePrizes.Size() - 1)
					{
						returnString += ", ";
					}
				}	
			}
			else
			{
				returnString = "Chance Prizes Display Here";
			}

			return returnString;
		}

		/// <summary>
		/// The order of checks matters: the multiplier test runs first, then the credits test, then
		/// the two fixed values. A prize that matches no case gives an empty string, which leaves
		/// an empty slot between separators in the joined text.
		/// </summary>
		private string GetCheatTextForEpicChancePrize(int iPrize)
		{	
			if(IsEpicChancePickAgainMultiplierPrize(iPrize))
			{
				return iPrize.ToString() + "x";
			}

			else if(IsEpicChanceCreditsPrize(iPrize))
			{
				// Credits are scaled by the wheel multiplier: 50 with a multiplier of 3 shows
				// "150c", and with the initial multiplier of 0 it shows "0c".
				return (iPrize*iWheelMultiplier).ToString() + "c";
			}

			else if(iPrize == -110)
			{
				return "10r";
			}

			else if(iPrize == -25)
			{
				return "25fs";
			}

			return string.Empty;
		}

		/// <summary>
		/// This toggle and the two below it are mutually exclusive. Turning one on clears the other
		/// two, and turning it off leaves all three off. Each flag change is followed by a colour
		/// update so the window matches the flags.
		/// </summary>
		private void TriggerCheatNoMidSpinBonuses(ButtonEvent e)
		{
			bCheatNoMidSpinBonuses = !bCheatNoMidSpinBonuses;
			pCheatWindow.SetCheatTextColor(iCheatNoMidSpinBonusesID, bCheatNoMidSpinBonuses);

			bCheatEpicWildReels = false;
			pCheatWindow.SetCheatTextColor(iCheatEpicWildReelsID, bCheatEpicWildReels);

			bCheatEpicMonopolyMoney = false;
			pCheatWindow.SetCheatTextColor(iCheatEpicMonopolyMoneyID, bCheatEpicMonopolyMoney);
		}

		private void TriggerCheatEpicWildReels(ButtonEvent e)
		{
			bCheatEpicWildReels = !bCheatEpicWildReels;
			pCheatWindow.SetCheatTextColor(iCheatEpicWildReelsID, bCheatEpicWildReels);

			bCheatEpicMonopolyMoney = false;
			pCheatWindow.SetCheatTextColor(iCheatEpicMonopolyMoneyID, bCheatEpicMonopolyMoney);

			bCheatNoMidSpinBonuses = false;
			pCheatWindow.SetCheatTextColor(iCheatNoMidSpinBonusesID, bCheatNoMidSpinBonuses);
		}

		private void TriggerCheatEpicMonopolyMoney(ButtonEvent e)
		{
			bCheatEpicMonopolyMoney = !bCheatEpicMonopolyMoney;
			pCheatWindow.SetCheatTextColor(iCheatEpicMonopolyMoneyID, bCheatEpicMonopolyMoney);

			bCheatEpicWildReels = false;
			pCheatWindow.SetCheatTextColor(iCheatEpicWildReelsID, bCheatEpicWildReels);

			bCheatNoMidSpinBonuses = false;
			pCheatWindow.SetCheatTextColor(iCheatNoMidSpinBonusesID, bCheatNoMidSpinBonuses);
		}

		/// <summary>
		/// Unlike the three toggles above, this one is independent and clears no other flag.
		/// </summary>
		protected virtual void TriggerCheatToggleFSEnabled(ButtonEvent e)
		{
			bCheatFreeSpinsEnabled = !bCheatFreeSpinsEnabled;
			pCheatWindow.SetCheatTextColor(iCheatToggleFreeSpinsEnabledID, bCheatFreeSpinsEnabled);
		}

		/// <summary>
		/// Sets the free spin count to 1 rather than 0.
		/// </summary>
		protected virtual void TriggerCheatKillFreeSpins(ButtonEvent e)
		{
			m_iNumberOfFreeSpins = 1;
		}

		private void TriggerCheatEpicWheel(ButtonEvent e)
		{
			bCheatEpicWheel = !bCheatEpicWheel;
			pCheatWindow.SetCheatTextColor(iCheatEpicWheelID, bCheatEpicWheel);	
		}

		/// <summary>
		/// Replaces base coordinate 0 with rect 0 from this game's asset map, after base.InitCoords
		/// has filled the list.
		/// </summary>
		protected override void InitCoords()
		{
			base.InitCoords();

			pList_HydraBaseCoords.ReplaceAt(0, assetMap_EpicMonopoly.coords_EpicMonopoly.GetRect(0));

			pPoint_FlasherOffset[0] = new PhantomPoint(0f, 0f);
			pPoint_FlasherOffset[1] = new PhantomPoint(0f, 0f);
			pPoint_FlasherOffset[2] = new PhantomPoint(0f, 0f);
			pPoint_FlasherOffset[3] = new PhantomPoint(0f, 0f);
			pPoint_FlasherOffset[4] = new PhantomPoint(0f, 0f);
			pPoint_FlasherOffset[5] = new PhantomPoint(0f, 0f);
			pPoint_FlasherOffset[6] = new PhantomPoint(0f, 0f);
			pPoint_FlasherOffset[7] = new PhantomPoint(-0.0024414062f, 0f);
			pPoint_FlasherOffset[8] = new PhantomPoint(-0.0024414062f, 0f);
			pPoint_FlasherOffset[9] = new PhantomPoint(-0.0024414062f, 0f);
			pPoint_FlasherOffset[10] = new PhantomPoint(-0.0014648438f, 0f);
			pPoint_FlasherOffset[11] = new PhantomPoint(-0.0009765625f, 0f);
		}

		/// <summary>
		/// Takes reel set 0 as the shape for the transfer table. It resets the per-set
		/// anticipation, trigger and count state for all five sets before building the board
		/// controller.
		/// </summary>
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();

			HydraReelSet pReelSet = pListReelSets.At(0);

			bAllowLineChanging = false;

			for(int k = 0; k < 5; k++)
			{
				bDoingAnticipationOnSet[k] = false;
				bHasTriggeredBonus[k] = false;
				iNumberOfBonusSymbolsLandedOnSet[k] = 0;
			}

			//Transfer Symbol Setup
			bIsTransferrableSymbol = new bool[pReelSet.GetNumberOfReels()][];

			for(int q = 0; q < pReelSet.GetNumberOfReels(); q++)
			{
				//+1 for padding on the bottom, for some reason bounce goes farther than the bottom, even though it looks correct..
				bIsTransferrableSymbol[q] = new bool[pReelSet.GetNumberOfVisibleRowsForReel(q) + 1];

				for(int z = 1; z < pReelSet.GetNumberOfVisibleRowsForReel(q) + 1; z++)
				{
					bIsTransferrableSymbol[q][z] = false;
				}
			}
			//Transfer Symbol Setup End

			PhantomSprite pBlackBox = new PhantomSprite();
			pBlackBox.CreateFromPhantomTexture(assetMap_HydraBase.pTexture_coloredBox);
			pBlackBox.SetColor(new PhantomColor(0f, 0f, 0f, 0.35f));
			// Dividing by 1/32 and by 1/18 multiplies the rect's width by 32 and its height by 18.
			// For example, a rect width of 0.5 gives an x scale of 16.
			pBlackBox.SetXScale(assetMap_EpicMonopoly.coords_EpicMonopoly.GetRect(125).w / (1f / 32f));
			pBlackBox.SetYScale(assetMap_EpicMonopoly.coords_EpicMonopoly.GetRect(125).h / (1f / 18f));

			// ShowAsCash is passed in at construction. Asset map, plate, black box, exit handler
			// and insta-spin setting are all given to the controller before any board loading
			// callback uses it.
			boardController = new EpicMonopolyAroundTheBoard(ShowAsCash);
			boardController.SendBaseMap(assetMap_EpicMonopoly);
			boardController.SendBasePlate(spriteReelPlate);
			boardController.SendBlackBox(pBlackBox);
			boardController.exitEventHandler = EndBoardBonus;
			boardController.SetInstaSpinsEnabled (bInstaSpinsEnabled);
		}

		/// <summary>
		/// Replaces the base math model. The loader is set before InitMathVars runs, and
		/// AllAroundTheBoardLoaded later casts this object back to EpicMonopolyMathModel.
		/// </summary>
		public override void InitMathModel()
		{
			base.InitMathModel();
			mathModel = new EpicMonopolyMathModel();
			mathModel.SetMathLoader(assetMap_EpicMonopoly.mathModel);
			mathModel.InitMathVars();
		}

		protected override HydraPaychart GetNewHydraPaychart()
		{
			return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
		}

		/// <summary>
		/// Rect 52 of this game's coordinates is the area the paychart is drawn into.
		/// </summary>
		public override PhantomRect GetPaychartDrawRect()
		{
			return assetMap_EpicMonopoly.coords_EpicMonopoly.GetRect(52);
		}
	}
}
