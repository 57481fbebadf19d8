/*
 * Builds the startup setup for a five-reel slot game derived from HydraReelSlotGame: audio
 * getters, infotext rotation, asset bundle and math model wiring, bonus substate dispatch tables,
 * the symbol sets and the reel sets. The Init overrides depend on each other in order: the asset
 * map must exist before anything reads pAssetMap_GOL, the math model before symbol pays,
 * interpreter data and reel probabilities, and InitSymbolLists before InitReelSets.
 * InitPreAssetVariables maps integer substate keys, cast from both MessageType and the math
 * model's BasicSubstates, to enter, update and exit delegates. The class turns off IL2CPP null,
 * array-bounds and divide-by-zero checks, so in IL2CPP builds a null field or bad index here is
 * not caught by generated checks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RENNOTIA.Foundation.Slot.Game;
using RENNOTIA.Foundation.Mathematics.Random;
using RENNOTIA.Foundation.Slot.MessageSystem;
using RENNOTIA.Foundation.Slot.MessageProtocol;
using RENNOTIA.Foundation.Slot.MessageClient;
using RENNOTIA.Foundation.Monitor.LogSystem;
using RENNOTIA.Foundation.Slot.Interpreter;
using RENNOTIA.Foundation.Slot.AssetLoaders;
using RENNOTIA.Foundation.Slot.GameConstructs;

using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.GameOfLifePayDay {
	[Il2CppSetOptionAttribute(Option.NullChecks, false)]
	[Il2CppSetOptionAttribute(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOptionAttribute(Option.DivideByZeroChecks, false)]
	public partial class GameOfLifePayDaySlotGame : HydraReelSlotGame {
		/// <summary>
		/// Source of every texture, sample, coordinate loader, math loader and composition read in
		/// this class; it is created in InitAssetBundles and stays null until then, so no other
		/// Init method that reads it may run earlier.
		/// </summary>
		private GameOfLifePayDayAssetMap pAssetMap_GOL;
		
		private PhantomSprite pSprite_BaseReelFrameShadow;
		private PhantomSprite pSprite_FGFrameShadow;
		private PhantomSprite pSprite_BaseReelFrame;

		private PhantomSprite[] pSprites_BreakTimeSmTextures;
		private PhantomSprite[] pSprites_BreakTimeLgTextures;
		
		private PhantomSprite pSprites_PegStandLifeTexture;
		private PhantomSprite pSprites_BreakTimeSelectedCharStands;
		private PhantomSprite[] pSprites_BreakTimeCharStands;

		//CAREER METER
		private PhantomSprite pSprite_CareerMeterAEComp;
		private PhantomSprite pSprite_CareerUpgradeOverlay;
		private PhantomSprite pSprite_CareerUpgradeButtonOverlay;
		private PhantomColor[] pColors_CareerMeterColors;
		
		//BREAK TIME
		private PhantomSprite[] pSprites_BTChangeButtonTextures;
		private PhantomSprite[] pSprite_CareerButtons_Anims;
		private PhantomSprite pSprite_SelectedCareerButtons_Anim; 
	
		private Dictionary<int, List<int>> pDict_CareerIdToCareerTitleLayerId;
		
		//CAREER DAY
		private HydraPhantomButton pButton_ChangeCharacterButton;
		private HydraPhantomButton[] pButtons_SelectCharacterButtons;
		
		private PhantomSprite pSprite_DummySound;
		private PhantomSprite pSprite_BlackBackdrop;
		private float fBackDropMaxAlpha;
		
		private PhantomSprite pSprite_PaydaySymbolLand;
		
		//CAREER VARIABLES
		private int iCurrentActiveCareerType;
		private int nCurrentActiveCareerLevel;
		
		//General Stuff
		private PhantomSprite pSprite_Sounds;
		private int iBigWinThreshold = 25;
		
		private PhantomSprite pSprite_BigWin;
		private PhantomSprite pSprite_BigWinFont;
		private CreditAccumulator pAccum_BigWinTally;
		private float fBigWinStartTime;
		private bool bBigWinFinished;		
		private bool bShouldDoBigWin;
		private long lScatterWithMultPay;


		private PhantomSprite pSprite_BonusTimer;
		private PhantomSprite pSprite_ReelCover;
		
		//Base Game Vars
		
		protected HydraInfotext pInfoText_Base;
		
		int iWheelSpinResult;		
		
		//BreakTimeSweepstakes vars
		private long lBreakTimeWinAmt;
		
		//PEGGINI BONUS Vars
		private PhantomSprite pSprite_PegginiIntro_Anim;
		private PhantomSprite pSprite_PegginiLoop_Anim;
		private PhantomSprite pSprite_PegginiOutro_Anim;
		private PhantomSprite pPsrite_PegginiWinFont;
		private CreditAccumulator pAccum_PegginiTally;
		private PhantomSprite pSprite_Peggini_Sounds;
		private long pegginiWinAmount;
		
		//FREEGAME Vars
		private PhantomSprite[] pSprites_BonusSymLand;
		private PhantomSprite[] pSprites_BonusSymTrigger;
		private PhantomSprite pSprite_FGIntroPlaque;
		private PhantomSprite pSprite_FGSpinCounter;
		private PhantomSprite pSprite_FGSpinFont;
		private PhantomSprite pSprite_FGReelPlate;
		
		private PhantomSprite pSprite_FGTally;
		private PhantomSprite pSprite_FGTallyFont;
		
		int iNumFGSymbolsLanded;
		int nNumberOfFreeSpinsLeft;
		private int iNumFGSymsToTrigger = 3;
		private int nNumberOfFreeGamesAwarded = 12;
		
		private int iBreakTimeSignLastFrame = 29;
		
		bool bFinishedShowing;
		
		private bool bPayDaySymbolLanded;
		
		private PhantomSprite[] payDayFonts;
		private PhantomSprite[] pSprite_BreakTimecovers;
		private Dictionary<int, PhantomSprite[]> pDict_BreakTimeWobbleAnimations;

		private long[] lPaydayWinAmounts;
		private PhantomSprite[] pSprite_MovingLetters;
		private PhantomSprite[] pSprite_SymbolParticles;
		private PhantomSprite[] pSprite_ReelParticles;
		
		private PhantomSprite[] pSprite_PayBoxParticles;
		
		private PhantomSprite[] pSprite_LetterPayBoxes;
		private PhantomSprite[] pSprite_PayDayLetterOverlay;
		
		private PhantomSprite pSprite_PayDayFont;
		private PhantomSprite[] pSprite_PayDayColors;
		private PhantomSprite pSprite_PayDayInfoText;
		private PhantomSprite pSprite_PayDayInfoText_FG;
	
		private long paydayAwardsWinAmount;
		private long paydayMysteryAward;
		private PhantomArrayList<HydraSymbol> pList_BreakTimeSymbolsOnReels;
		private bool bPaydayAwardsOpen;
		private bool bAwardingPaydayMysteryPrize;
		
		private int iArrowSymbolRow = 0;
		
		//FIRST CLASS MAIL VARIABLES
		private PhantomSprite pSprite_FirstClassSpotlight;
		private int nSymbolToUpgradeTo;
		private List<int> pList_SymbolsToUpgrade;
		private Dictionary<int, List<int>> pDict_SymbolReelAndRowToBeUpgraded;
		private Dictionary<int, List<int>> pDict_ReelIdToSymbolMidPositions;
		private Dictionary<int, List<PhantomSprite>> pDict_CardFlipAnimations;
		private Dictionary<int, List<PhantomSprite>> pDict_SymbolUpgradeTextures;
		private Dictionary<int, List<PhantomSprite>> pDict_SymbolChangeFlashAnimations;
		private List<PhantomSprite> pList_SymbolTextures;
		private PhantomSprite pSprite_FirstClassEnter;
		private PhantomSprite pSprite_FirstClassLoop;
		private PhantomSprite pSprite_FirstClassExit;
		private PhantomSprite pSprite_FirstClassTicketIn;
		private PhantomSprite pSprite_FirstClassTicketPop;
		private PhantomPoint pPoint_FirstClassTicketOffScreenPoint;
		private int[] pInts_TicketPopLayers;
		private PhantomSprite pSprite_FirstClassTimer;
		private List<bool> pList_ReelsToBecomeWild;
		private int nRowForArrowSymbolToKeepTrackOf;
		/// <summary>
		/// Starts at zero here and is not reset by any method in this class.
		/// </summary>
		private int nNumBreakTimeSymsThatWereChanged = 0;
		private int nSymbolIndex;
		private List<int> pList_ReelsWithUpgradedSymbols;
		private int nCurrentReelIndexForFlashAnimation;
		private int nCurrentReelIndexForSymbolChange;
		private int nNumberOfTimesToStamp;
		private int nNumberOfTimesStampedSoFar;
		
		//FREE THROW VARIABLES
		#region free throw
		private int nCurrentReelToShootAt;
		private float fHoopLeavingDelay;
		private bool bFirstTimeThroughFreeThrows;
		private List<int> pList_FreeThrowReelRects;
		private List<PhantomSprite> pList_HoopEnter;
		private List<PhantomSprite> pList_HoopExit;
		private List<PhantomSprite> pList_FreeThrowMiss;
		private List<PhantomSprite> pList_FreeThrowBarelyMake;
		private List<PhantomSprite> pList_FreeThrowMake;
		private List<PhantomSprite> pList_FreeThrowWildOverlays;
		private List<PhantomSprite> pList_FreeThrowWildOverlayParticles;
		private PhantomSprite pSprite_FreeThrowPlayerDribble;
		private PhantomSprite pSprite_FreeThrowPlayerEnter;
		private PhantomSprite pSprite_FreeThrowPlayerExit;
		private PhantomSprite pSprite_FreeThrowPlayerMove;
		private PhantomSprite pSprite_FreeThrowPlayerShoot;
		private List<PhantomSprite> pList_ChosenHoopAnimationsForBonus;
		private List<int> pList_ChosenHoopSoundsForBonus;
		private long lBreakTimeWinAmtinFreeThrows;
		#endregion
		
		private int iFirstBreakTimeSymbolRow = 0;
		private int iSecondBreakTimeSymbolRow;
		
		//CAREER DAY BONUS Vars
		private long careerDayWinAmount;
		private List<HydraPhantomButton> pList_CareerDayButtons;
		private PhantomSprite pSprite_CardLayout;
		private List<PhantomSprite> pList_CareerDayCardPickedAnimation;
		private List<PhantomSprite> pList_CareerDayCardNotPickedAnimation;
		private int nSelectedButtonId;
		private bool bTransOut;
		private float fLifeTransitionHideTime;
		private float fLifeTransitionSecondHalfDuration;
		private PhantomSprite pSprite_CareerDayFont;
		private int[] pInts_CareerDayFontCoords;
		private PhantomSprite pSprite_CareerDayCharacter1;
		private PhantomSprite pSprite_CareerDayCharacter2;
		private PhantomSprite pSprite_CareerDayTextBubble;
		private PhantomPickemPrizeList pPrizeList_CareerDayPrizes;
		
		//ALLBUNNIES VARIABLES
		private PhantomSprite pSprite_Bunnies;
		private PhantomSprite pSprite_BunniesParents;
		private PhantomSprite pSprite_Clerk;
		private PhantomSprite pSprite_ClerkWalk;
		private PhantomSprite pSprite_HeartMultiplier;
		private PhantomSprite pSprite_MainScreenMultiplierBack;
		private PhantomSprite[] pSprite_MainScreenMultiplierNums;
		
		private int iAllBunniesMaxMultiplier;
		private int iAllBunniesMultiplier;
		private int iAllbunniesCurrentHearLayer;
		private float fScaleHeart;
		
		private StartEndLayer[] AllBunniesStartEndLayers;
		
		//POST FEATURE UPGRADE VARS
		
		private int nNumberOfTimesPayDayValuesIncremented = 0;
		private int nNumberOfIncrementedCareerLevelsInFreeSpins = 0;
		private bool bDoingFreeSpinsUpgrade = false;
		
		//WHEEL VARS

		private PhantomSprite pSprite_WheelAnimation_OneSpace;
		private PhantomSprite pSprite_WheelAnimation_MultipleSpaces;
		private PhantomSprite pSprite_WheelFont;
		private PhantomSprite pSprite_GameBoard;
		private PhantomSprite pSprite_BoardCar;
		private PhantomSprite pSprite_BoardCarHighlight;
		private StartEndLayer[] boardCarStartEndFrames;
		private int iBoardSpaces;
		private int iCurrentSpace = 0;
		private bool bCarPassedLastSpace;
		private int iSpacesToMove;
		private int[] iBoardSpaceBonuses;
		private int numBreakTimeCareers = 4;
		private Dictionary<int, int> pDict_CareerIdToCareerMatchBonusId;
		
		private PhantomSprite pSprite_CardFlip;
		private PhantomSprite pSprite_CareerMatchCardFlip;
		private PhantomSprite pSprite_CareerMatchFont;
		
		private PhantomSprite[] pSprite_CareerMatchCards;
		private PhantomSprite[] pSprite_FeatureMatchCards;
		
		long lCareerMatchAmount;
		
		private HydraSymbol pSymbol_WheelSymbol;
		private int nWheelSymbolRow;
		private bool bWheelChanged;
		
		//BILLBOARD
	
		private PhantomSprite[] pSprite_Billboard;
		private int iNumBillboards;
		private float fBillboardDefaultScale;
		
		//SCREEN TRANSFERS
		private PhantomSprite pSprite_TransferScreen;
		
		//Careers
		//0 - First Class Mail
		//1 - All Bunnies
		//2 - Free Throw
		//3 - Career Day
		//4 - Payday
		
		Dictionary<int, Action<float>> bonusEnterFuncs;
		/// <summary>
		/// Has the same 27 integer keys as bonusEnterFuncs, added in the same order, so every
		/// substate that has an enter handler also has a per-frame update handler.
		/// </summary>
		Dictionary<int, Action> bonusUpdateFuncs;
		/// <summary>
		/// Holds only eight keys, far fewer than the enter and update tables, so most substates
		/// have no exit handler and a lookup for them finds no entry.
		/// </summary>
		Dictionary<int, Action<float>> bonusExitFuncs;
		
		int nCurrentSubstate;
		int nNextSubstate;
		
		private bool _bHasSpunOnce; //need an extra variable in case the backend somehow deems each spin's first three wheel results all the same (unlikely but just in case)
		private const float ANTICIPATION_DELAY = 1500f;
		public bool bAlwaysCashOutDuringSimulation = false;

		//CHEAT VARIABLES
		private int nGreatPegginiCheatId;
		private bool bCheatDoGreatPeggini;
		private int nFirstClassCheatId;
		private bool bCheatDoFirstClass;
		private int nFreeThrowCheatId;
		private int nAllBunniesCheatId;
		private bool bCheatDoFreeThrow;
		private int nCareerDayCheatId;
		private bool bCheatDoCareerDay;
		private bool bCheatAllBunnies;
		private int nChangeReelsCheatID;
		private bool bAllowWatermakrReelsToGaff;
		private int nGreatPegginiBigWinCheatId;
		private bool bCheatDoGreatPegginiBigWin;
		private int nCareerDayBigWinCheatId;
		private bool bCheatDoCareerDayBigWin;
		private bool bUsingFirstClassPickemCheat;
		private bool bUsingBunniesCheat;
		private string[] sFirstClassCheatText;
		private string[] sFreeThrowCheatText;
		private string[] sBunniesCheatText;
		private string[] sSpinNumCheatText;
		private bool bUsingFreeThrowPickemCheat;
		private List<bool> cheat_WildReelList;
		private int nCheatNumberOfWildReels;
		private int iCheatBunnieMultiplier;
		private int icheatNumSpaces;
		private bool bCheatBoardSpin;

		/// <summary>
		/// Four symbol arrays, one for each reel set built in InitReelSets; InitSymbolLists fills
		/// each one with 19 symbols indexed by symbol id.
		/// </summary>
		private HydraSymbol[][] _symbols_Game = new HydraSymbol[4][];
		/// <summary>
		/// Five coordinate IDs, the same count as the reels that InitReelSets walks when it aligns
		/// reel set 2 with reel set 0.
		/// </summary>
		private int[] _iReelRectCoordIDs = new int[]{6, 7, 8, 9, 10};
		
		private bool bFirstTimeThrough = true;
		private bool bFirstTimeThroughRow = true;
		
		/// <summary>
		/// Empty on purpose; all setup is done by the Init overrides, which read assets and the
		/// math model only once those exist.
		/// </summary>
		public GameOfLifePayDaySlotGame ()
		{
		}
		
		/*-VIRTUAL METHODS TO BE IMPLEMENTED BY DERIVED CLASSES-*/
		public override PhantomSample GetIntroMusic()
		{
			// Reads from the asset map, so it returns a valid sample only after InitAssetBundles
			// has run.
			return pAssetMap_GOL.sample_GOI_GameIntro;
		}

		public override PhantomSample GetStoryboardMusicSample()
		{
			// Uses the first entry of the reel spin sample array; an empty array would fail here,
			// and with IL2CPP bounds checks off that fault may not surface as an exception.
			return pAssetMap_GOL.samples_GOL_ReelSpin_[0];
		}
		
		/// <summary>
		/// Builds the base game infotext cycle from three textures, each drawn at midpoint 2 of the
		/// game coordinate loader and faded in and out by ShowInfotext and HideInfotext.
		/// </summary>
		public override void InitInfotexts()
		{
			PhantomSprite sprTemp = new PhantomSprite();
			
			// The constructor arguments are passed through to HydraInfotext as they stand.
			pInfoText_Base = new HydraInfotext(1,3);
			// Ties the infotext's update check to the SPIN_STARTED slot event.
			pInfoText_Base.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_STARTED);
			
			sprTemp = new PhantomSprite();
			sprTemp = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTexture_InfoText1,pAssetMap_GOL.coordLoader_Game.GetMidPoint(2), 0f);
			// Each sprite is registered with its show and hide delegates; the order of these three
			// calls fixes the order of the texts in the cycle.
			pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(sprTemp,new HydraInfotext.TransitionDelegate(ShowInfotext), new HydraInfotext.TransitionDelegate(HideInfotext));
			
			
			sprTemp = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTexture_InfoText2,pAssetMap_GOL.coordLoader_Game.GetMidPoint(2), 0f);
			pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(sprTemp,new HydraInfotext.TransitionDelegate(ShowInfotext), new HydraInfotext.TransitionDelegate(HideInfotext));
			
			
			sprTemp = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTexture_InfoText3, pAssetMap_GOL.coordLoader_Game.GetMidPoint(2), 0f);
			pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(sprTemp,new HydraInfotext.TransitionDelegate(ShowInfotext), new HydraInfotext.TransitionDelegate(HideInfotext));
			
			// Enabled only after all three sprites are added, so the cycle never starts with a
			// partial list.
			pInfoText_Base.SetEnabled(true);
		}
		
		/// <summary>
		/// Fades the given sprite from alpha 0 to 1 over 500 ms, starting at fStartTime, and
		/// returns that duration so the infotext can plan the next step after it.
		/// </summary>
		private float ShowInfotext(PhantomSprite pSprite, float fStartTime, int iInfotextIndex)
		{
			float fInfotextDuration_ms = 500f;
			
			// Clearing the queue first drops any fade still pending from an earlier hide, so two
			// fades never run on the same sprite at once.
			pSprite.ClearActionsQueue();
			pSprite.QueueFade(fStartTime, 0f, 1f, fInfotextDuration_ms);
			
			// The returned value must equal the queued fade length; if only one of them changed,
			// the caller would schedule against the wrong time.
			return fInfotextDuration_ms;
		}
		
		/// <summary>
		/// Mirror of ShowInfotext: clears the queue, then fades alpha from 1 to 0 over the same 500
		/// ms and returns that length.
		/// </summary>
		private float HideInfotext(PhantomSprite pSprite, float fStartTime, int iInfotextIndex)
		{
			float fInfotextDuration_ms = 500f;
			
			pSprite.ClearActionsQueue();
			pSprite.QueueFade(fStartTime, 1f, 0f, fInfotextDuration_ms);
			
			return fInfotextDuration_ms;
		}
		
		/// <summary>
		/// The base class sets up its own bundles first, then this game builds its asset map from
		/// one named bundle in the loaded set.
		/// </summary>
		public override void InitAssetBundles (Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{				
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			
			// The Dictionary indexer throws KeyNotFoundException if that bundle name is missing
			// from pLoadedBundles, so setup stops here rather than running on without assets.
			pAssetMap_GOL = new GameOfLifePayDayAssetMap(pLoadedBundles["GameOfLifePayDay.unity3d"]
				, stageWidth ,stageHeight);
		}
		
		/// <summary>
		/// Replaces the base math model with this game's model, loads it from the asset map's math
		/// loader, and registers the payline configuration before payouts are evaluated.
		/// </summary>
		public override void InitMathModel()
		{
			base.InitMathModel();

			// The math loader must be set before InitMathVars, which sets up its variables from
			// that loader.
			this.mathModel = new GameOfLifePayDayMathModel();
			this.mathModel.SetMathLoader(pAssetMap_GOL.mathLoader_Game);
			this.mathModel.InitMathVars();

			// This payline configuration is also what InitReelSets reads payline shapes and colors
			// from for all four reel sets.
			this.pPaylineConfigData = pAssetMap_GOL.pcd_GameOfLife;
			this.pPaylineConfigData = pAssetMap_GOL.pcd_GameOfLife;
			(this.mathModel as HydraPhantomMathModel).AddPaylineConfig(this.pPaylineConfigData);
			(this.mathModel as HydraPhantomMathModel).AddPaylineConfig(this.pPaylineConfigData);
			(this.mathModel as HydraPhantomMathModel).AddPaylineConfig(this.pPaylineConfigData);
			(this.mathModel as HydraPhantomMathModel).AddPaylineConfig(this.pPaylineConfigData);

			// Turns on payout evaluation for this game.
			this.UsesPayoutEvaluator = true;
		}
		
		/// <summary>
		/// The frame sequence generator is built from the math model cast with as; if InitMathModel
		/// has not installed a GameOfLifePayDayMathModel, the generator receives null.
		/// </summary>
		public override void InitInterpreterData()
		{
			ContractedFrameSequenceGenerator replacedReelSequenceGenerator = new GameOfLifePayDayFrameSequenceGenerator( mathModel as GameOfLifePayDayMathModel );
			// The interpreter keeps this generator, so swapping the math model after this point
			// leaves the interpreter on the old one.
			this.Interpreter = new ContractedSlotGameInterpreter( replacedReelSequenceGenerator );	
		}
		
		/// <summary>
		/// Sets bet and payline counts and builds the three bonus substate dispatch tables plus
		/// first-class and free-throw state, all before any asset is loaded.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			
			// The paylines bet count is copied from the payline count, so both are 17.
			m_iNumberOfPaylines = 17;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			m_iFeatureBet = 18;//this is the main bet in GOL
			lBreakTimeWinAmt = 105;
			
			// Reset here so every setup run begins with no pay day increments counted.
			nNumberOfTimesPayDayValuesIncremented = 0;
			
			// Keys are plain ints, so MessageType and BasicSubstates values share one key space;
			// if two casts gave the same number, Dictionary.Add would throw ArgumentException and
			// setup would stop.
			bonusEnterFuncs = new Dictionary<int, Action<float>>();
			
			// Game board steps: intro, space display, car move, billboard and outro, each keyed by
			// its message type.
			bonusEnterFuncs.Add((int)MessageType.GameOfLife_GameBoardIntro, EnterGameBoardIntroSubstate);
			bonusEnterFuncs.Add((int)MessageType.GameOfLife_GameBoardSpace, EnterGameBoardDisplaySubstate);
			bonusEnterFuncs.Add((int)MessageType.GameOfLife_GameBoardMove, EnterGameBoardMoveCarSubstate);
			bonusEnterFuncs.Add((int)MessageType.GameOfLife_GameBoardBillboard, EnterGameBoardBillboardSubstate);
			bonusEnterFuncs.Add((int)MessageType.GameOfLife_GameBoardOutro, EnterGameBoardOutroSubstate);
			
			bonusEnterFuncs.Add((int)MessageType.GameOfLife_GreatPeggini, EnterPegginiIntroSubstate);
			// The Peggini loop and outro have no message type of their own and use BasicSubstates
			// keys, while the intro uses the GreatPeggini message type.
			bonusEnterFuncs.Add((int)GameOfLifePayDayMathModel.BasicSubstates.PEG_BONUS_LOOP, EnterPegginiAnimateSubstate);
			bonusEnterFuncs.Add((int)GameOfLifePayDayMathModel.BasicSubstates.PEG_BONUS_OUTRO, EnterPegginiOutroSubstate);
			
			// Six first-class mail steps: intro, stamper up, stamper down, card flip start, symbol
			// change and card flip end.
			bonusEnterFuncs.Add((int)MessageType.GameOfLife_FirstClassMail, EnterFirstClassIntroSubstate);
			bonusEnterFuncs.Add((int)MessageType.GameOfLife_FirstClassUpgradeCounter, EnterFirstClassMarkSymbolsToChangeStamperUpSubstate);
			bonusEnterFuncs.Add((int)MessageType.GameOfLife_FirstClassUpgradeCounterReset, EnterFirstClassMarkSymbolsToChangeStamperDownSubstate);
			bonusEnterFuncs.Add((int)MessageType.GameOfLife_FirstClassCardFlip, EnterFirstClassCardFlipStartSubstate);
			bonusEnterFuncs.Add((int)MessageType.GameOfLife_FirstClassUpgrade, EnterFirstClassChangeSymbolsSubstate);
			bonusEnterFuncs.Add((int)MessageType.GameOfLife_FirstClassMailOutro, EnterFirstClassCardFlipEndSubstate);
			
			// Free throw steps; moving the peg uses a BasicSubstates key and the others use
			// message types.
			bonusEnterFuncs.Add((int)MessageType.GameOfLife_FreeThrow, EnterFreeThrowIntroSubstate);
			bonusEnterFuncs.Add((int)MessageType.GameOfLife_FreeThrowShoot, EnterFreeThrowShootingAnimationSubstate);
			bonusEnterFuncs.Add((int)MessageType.GameOfLife_FreeThrowWild, EnterFreeThrowShowWildReelOverlaySubstate);
			bonusEnterFuncs.Add((int)MessageType.GameOfLife_FreeThrowUpgrade, EnterFreeThrowChangeSymbolsSubstate);
			bonusEnterFuncs.Add((int)GameOfLifePayDayMathModel.BasicSubstates.FREE_THROW_MOVE_PEG, EnterFreeThrowMovePegSubstate);
			bonusEnterFuncs.Add((int)MessageType.GameOfLife_FreeThrowOutro, EnterFreeThrowOutroSubstate);
			
			// Career day begins on its picker message, and its later steps (pegs enter, player
			// pick, card flip, transition out) use BasicSubstates keys.
			bonusEnterFuncs.Add((int)MessageType.GameOfLife_CareerDayPicker, EnterCareerDayLifeTransitionSubstate);
			bonusEnterFuncs.Add((int)GameOfLifePayDayMathModel.BasicSubstates.CAREER_DAY_PEGS_ENTER, EnterCareerDayPegsEnterSubstate);
			bonusEnterFuncs.Add((int)GameOfLifePayDayMathModel.BasicSubstates.CAREER_DAY_PLAYER_PICK, EnterCareerDayWaitForPickSubstate);
			bonusEnterFuncs.Add((int)GameOfLifePayDayMathModel.BasicSubstates.CAREER_DAY_FLIP_CARDS, EnterCareerDayAnimatePickSubstate);
			bonusEnterFuncs.Add((int)GameOfLifePayDayMathModel.BasicSubstates.CAREER_DAY_TRANS_OUT, EnterCareerDayTransOutSubstate);

			// Post free spins career upgrade: a start animation, then the career level change.
			bonusEnterFuncs.Add((int)MessageType.GameOfLife_CareerUpgradeStart, EnterPostFreeSpinsCareerUpgradeStartAnimationSubstate);
			bonusEnterFuncs.Add((int)MessageType.GameOfLife_CareerUpgrade, EnterPostFreeSpinsCareerUpgradeChangeCareerLevelSubstate);
			
			//UPDATE
			bonusUpdateFuncs = new Dictionary<int, Action>();
			
			bonusUpdateFuncs.Add((int)MessageType.GameOfLife_GameBoardIntro, UpdateGameBoardIntroSubstate);
			bonusUpdateFuncs.Add((int)MessageType.GameOfLife_GameBoardSpace, UpdateGameBoardDisplaySubstate);
			bonusUpdateFuncs.Add((int)MessageType.GameOfLife_GameBoardMove, UpdateGameBoardMoveCarSubstate);
			bonusUpdateFuncs.Add((int)MessageType.GameOfLife_GameBoardBillboard, UpdateGameBoardBillboardSubstate);
			bonusUpdateFuncs.Add((int)MessageType.GameOfLife_GameBoardOutro, UpdateGameBoardOutroSubstate);
			
			bonusUpdateFuncs.Add((int)MessageType.GameOfLife_GreatPeggini, UpdatePegginiIntroSubstate);
			bonusUpdateFuncs.Add((int)GameOfLifePayDayMathModel.BasicSubstates.PEG_BONUS_LOOP, UpdatePegginiAnimateSubstate);
			bonusUpdateFuncs.Add((int)GameOfLifePayDayMathModel.BasicSubstates.PEG_BONUS_OUTRO, UpdatePegginiOutroSubstate);
			
			bonusUpdateFuncs.Add((int)MessageType.GameOfLife_FirstClassMail, UpdateFirstClassIntroSubstate);
			bonusUpdateFuncs.Add((int)MessageType.GameOfLife_FirstClassUpgradeCounter, UpdateFirstClassMarkSymbolsToChangeStamperUpSubstate);
			bonusUpdateFuncs.Add((int)MessageType.GameOfLife_FirstClassUpgradeCounterReset, UpdateFirstClassMarkSymbolsToChangeStamperDownSubstate);
			bonusUpdateFuncs.Add((int)MessageType.GameOfLife_FirstClassCardFlip, UpdateFirstClassCardFlipStartSubstate);
			bonusUpdateFuncs.Add((int)MessageType.GameOfLife_FirstClassUpgrade, UpdateFirstClassChangeSymbolsSubstate);
			bonusUpdateFuncs.Add((int)MessageType.GameOfLife_FirstClassMailOutro, UpdateFirstClassCardFlipEndSubstate);
			
			bonusUpdateFuncs.Add((int)MessageType.GameOfLife_FreeThrow, UpdateFreeThrowIntroSubstate);
			bonusUpdateFuncs.Add((int)MessageType.GameOfLife_FreeThrowShoot, UpdateFreeThrowShootingAnimationSubstate);
			bonusUpdateFuncs.Add((int)MessageType.GameOfLife_FreeThrowWild, UpdateFreeThrowShowWildReelOverlaySubstate);
			bonusUpdateFuncs.Add((int)MessageType.GameOfLife_FreeThrowUpgrade, UpdateFreeThrowChangeSymbolsSubstate);
			bonusUpdateFuncs.Add((int)GameOfLifePayDayMathModel.BasicSubstates.FREE_THROW_MOVE_PEG, UpdateFreeThrowMovePegSubstate);
			bonusUpdateFuncs.Add((int)MessageType.GameOfLife_FreeThrowOutro, UpdateFreeThrowOutroSubstate);
			
			bonusUpdateFuncs.Add((int)MessageType.GameOfLife_CareerDayPicker, UpdateCareerDayLifeTransitionSubstate);
			bonusUpdateFuncs.Add((int)GameOfLifePayDayMathModel.BasicSubstates.CAREER_DAY_PEGS_ENTER, UpdateCareerDayPegsEnterSubstate);
			bonusUpdateFuncs.Add((int)GameOfLifePayDayMathModel.BasicSubstates.CAREER_DAY_PLAYER_PICK, UpdateCareerDayWaitForPickSubstate);
			bonusUpdateFuncs.Add((int)GameOfLifePayDayMathModel.BasicSubstates.CAREER_DAY_FLIP_CARDS, UpdateCareerDayAnimatePickSubstate);
			bonusUpdateFuncs.Add((int)GameOfLifePayDayMathModel.BasicSubstates.CAREER_DAY_TRANS_OUT, UpdateCareerDayTransOutSubstate);
			
			bonusUpdateFuncs.Add((int)MessageType.GameOfLife_CareerUpgradeStart, UpdatePostFreeSpinsCareerUpgradeStartAnimationSubstate);
			bonusUpdateFuncs.Add((int)MessageType.GameOfLife_CareerUpgrade, UpdatePostFreeSpinsCareerUpgradeChangeCareerLevelSubstate);
			
			//EXIT
			bonusExitFuncs = new Dictionary<int, Action<float>>();
			
			// Of the game board steps only the outro has an exit handler.
			bonusExitFuncs.Add((int)MessageType.GameOfLife_GameBoardOutro, ExitGameBoardOutroSubstate);
			
			bonusExitFuncs.Add((int)MessageType.GameOfLife_GreatPeggini, ExitPegginiIntroSubstate);
			bonusExitFuncs.Add((int)GameOfLifePayDayMathModel.BasicSubstates.PEG_BONUS_LOOP, ExitPegginiAnimateSubstate);
			bonusExitFuncs.Add((int)GameOfLifePayDayMathModel.BasicSubstates.PEG_BONUS_OUTRO, ExitPegginiOutroSubstate);
			
			bonusExitFuncs.Add((int)MessageType.GameOfLife_FirstClassUpgradeCounterReset, ExitFirstClassMarkSymbolsToChangeStamperDownSubstate);
			bonusExitFuncs.Add((int)MessageType.GameOfLife_FirstClassMailOutro, ExitFirstClassCardFlipEndSubstate);
			
			bonusExitFuncs.Add((int)MessageType.GameOfLife_FreeThrowOutro, ExitFreeThrowOutroSubstate);
			
			bonusExitFuncs.Add((int)GameOfLifePayDayMathModel.BasicSubstates.CAREER_DAY_TRANS_OUT, ExitCareerDayTransOutSubstate);
			
			// Made empty here so the first-class substates can add to them without a null check.
			pList_SymbolsToUpgrade = new List<int>();
			
			pDict_SymbolReelAndRowToBeUpgraded = new Dictionary<int, List<int>>();
			
			pPoint_FirstClassTicketOffScreenPoint = new PhantomPoint(-.056152344f, .5f);
			
			// Ten ticket pop layer ids, counting up from 2: i = 0 gives 2 and i = 9 gives 11.
			pInts_TicketPopLayers = new int[10];
			
			for(int i = 0; i < 10; i++)
			{
				pInts_TicketPopLayers[i] = (2+i);
			}

			fHoopLeavingDelay = 300f;

			// The payday awards start closed on every setup run.
			bPaydayAwardsOpen = false;
			
            // Selects the legacy interpreter path in the base class.
            UseLegacyInterpreter = true;
		}
		
		/// <summary>
		/// No setup of its own after assets load; only the base class step runs.
		/// </summary>
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
		}
		
		
		/// <summary>
		/// Builds four sets of 19 symbols; index j is the symbol id, and certain ids get special
		/// behavior or animations.
		/// </summary>
		protected override void InitSymbolLists()
		{
			// The base class builds its symbol lists before this game adds its own.
			base.InitSymbolLists();
			
			//GAME		
			HydraSymbol pNewSymbol;
			
			//Create the game symbols for the weighted reels (these have animations)
			PhantomRect pSymbolRect = pAssetMap_GOL.coordLoader_Game.GetRect(11);
			
			// Declared outside the loops and reset by each for header, so they carry no value from
			// one loop to the next.
			int i = 0;
			int j = 0;
			
			// One pass per reel set; the count 4 must match the length of _symbols_Game and the
			// loop in InitReelSets.
			for(i = 0; i < 4; i++)
			{
				// Each set holds 19 symbols, and the inner loop reads animTileMaps_Symbols[i][j]
				// for every j, so each tile map row needs at least 19 entries.
				this._symbols_Game[i] = new HydraSymbol[19];
				
				for(j = 0; j < 19; j++)
				{
					// A symbol with no tile map is still created, with a null animation source, so
					// every index from 0 to 18 holds a symbol.
					if(pAssetMap_GOL.animTileMaps_Symbols[i][j] != null)
					{
						pNewSymbol = new HydraSymbol(j, pAssetMap_GOL.animTileMaps_Symbols[i][j], pSymbolRect.w,pSymbolRect.h);
					}
					else
					{
						// Uses the same width and height from rect 11 as symbols that have a tile
						// map, so all symbols are the same size.
						pNewSymbol = new HydraSymbol(j, null, pSymbolRect.w, pSymbolRect.h); 
					}
					
					// Symbol 10 is made both bonus and scatter and gets a composition clipped to
					// rect 12, not rect 11 like the other symbols.
					if(j == 10)
					{
						//THIS IS THE BONUS SYMBOL
						pNewSymbol.SetIsBonusSymbol(true);
						// Marked scatter as well as bonus, so it has both roles at once.
						pNewSymbol.SetIsScatterSymbol(true);
						
						PhantomRect pScatterRect = pAssetMap_GOL.coordLoader_Game.GetRect(12);
						
						// The same composition object is handed to symbol 10 in all four sets, and
						// its clip rect is set again on each pass.
						pAssetMap_GOL.pAEComp_SymbolAnimations_BonusSymbol_AECompData.CreateRelativeClipRect(pScatterRect);
	
						pNewSymbol.SetAECompAsSymbolAnimation(pAssetMap_GOL.pAEComp_SymbolAnimations_BonusSymbol_AECompData);
					}
					else if(j == 0)
					{
						//THIS IS THE WILD SYMBOL
						
						pAssetMap_GOL.pAEComp_SymbolAnimations_WildSymbol_AECompData.CreateRelativeClipRect(pSymbolRect);
	
	
						// Symbols 0 and 12 are both given SetWildBehavior(true, true); like symbol
						// 10, each reuses one shared composition object across all four sets.
						pNewSymbol.SetAECompAsSymbolAnimation(pAssetMap_GOL.pAEComp_SymbolAnimations_WildSymbol_AECompData);
						
						//WILD
						pNewSymbol.SetWildBehavior(true, true);
					}
					else if(j == 12)
					{
						//WILD ARROW
						
						pNewSymbol.SetAECompAsSymbolAnimation(pAssetMap_GOL.pAEComp_SymbolAnimations_WildWheelSymbol_AECompData);
						
						//WILD
						pNewSymbol.SetWildBehavior(true, true);
					}
					else if(j == 14)
					{
						//LARGE SINGLE COLORS
						AnimatingAEComposition tempAECompData = pAssetMap_GOL.pAEComp_BreakTime_LifeTexturesSmall_AECompData.Clone();
						
						// For symbols 14 to 17 the small life-texture composition is cloned, and
						// its layer 0 is swapped for large texture j − 14, so symbol 16 gets
						// texture 2.
						PhantomSprite newSprite = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTextures_BreakTime_LargeTexture[0], new PhantomPoint(0,0), 1f);
						
						// Because the swap is made on the clone, the shared small composition
						// stays unchanged and each of these symbols keeps its own texture.
						tempAECompData.ReplaceLayerWithPhantomSprite(0, newSprite, false);
						
						// The four blocks for 14 to 17 differ only in the texture index; any new
						// large-texture symbol needs the same clone-then-replace steps.
						pNewSymbol.SetAECompAsSymbolAnimation(tempAECompData);
					}
					else if(j == 15)
					{
						//LARGE SINGLE COLORS
						AnimatingAEComposition tempAECompData = pAssetMap_GOL.pAEComp_BreakTime_LifeTexturesSmall_AECompData.Clone();
						
						PhantomSprite newSprite = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTextures_BreakTime_LargeTexture[1], new PhantomPoint(0,0), 1f);
						
						tempAECompData.ReplaceLayerWithPhantomSprite(0, newSprite, false);
						
						pNewSymbol.SetAECompAsSymbolAnimation(tempAECompData);
					}
					else if(j == 16)
					{
						//LARGE SINGLE COLORS
						AnimatingAEComposition tempAECompData = pAssetMap_GOL.pAEComp_BreakTime_LifeTexturesSmall_AECompData.Clone();
						
						PhantomSprite newSprite = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTextures_BreakTime_LargeTexture[2], new PhantomPoint(0,0), 1f);
						
						tempAECompData.ReplaceLayerWithPhantomSprite(0, newSprite, false);
						
						pNewSymbol.SetAECompAsSymbolAnimation(tempAECompData);
					}
					else if(j == 17)
					{
						//LARGE SINGLE COLORS
						AnimatingAEComposition tempAECompData = pAssetMap_GOL.pAEComp_BreakTime_LifeTexturesSmall_AECompData.Clone();
						
						PhantomSprite newSprite = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTextures_BreakTime_LargeTexture[3], new PhantomPoint(0,0), 1f);
						
						tempAECompData.ReplaceLayerWithPhantomSprite(0, newSprite, false);
						
						pNewSymbol.SetAECompAsSymbolAnimation(tempAECompData);
					}

					// Pays come from the math model, so InitMathModel must run before this method
					// or mathModel is null.
					pNewSymbol.SetSymbolPay(this.mathModel.GetHydraSymbolPays(j));

					// Stored by id, so later lookups can use the symbol id as the index.
					this._symbols_Game[i][j] = pNewSymbol;
				}
			}
		}

        /// <summary>
        /// Builds four reel sets from the symbol arrays and math model reel probabilities, then
        /// makes sets 0 and 2 active and visible and lines up set 2's reels with set 0.
        /// </summary>
        protected override void InitReelSets()
        {
            // The base class prepares pListReelSets before this game adds its four sets.
            base.InitReelSets();

			int j = 0;
			// Set j uses symbol array j and the reel probabilities for set j, so InitSymbolLists
			// must have filled _symbols_Game first.
			for(j = 0; j < 4; j++)
			{
            	// Every set gets the same payline shapes and colors from pPaylineConfigData, which
            	// InitMathModel assigns.
            	InitReelSet(j, this.m_iBetPerLine, this._symbols_Game[j], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as GameOfLifePayDayMathModel).GetReelProbsForSet(j));
			}
			
            // Reel set 0 is the only set here that broadcasts line info.
            this.pListReelSets[0].SetIsActive(true);
			this.pListReelSets[0].SetIsVisible(true);
			
			this.pListReelSets[0].SetDoBroadcastLineInfo(true);
						
            // Set 2 is active and visible together with set 0 but does not broadcast line info, so
            // line info comes only from set 0.
            this.pListReelSets[2].SetIsActive(true);
			
			this.pListReelSets[2].SetIsVisible(true);
			
			this.pListReelSets[2].SetDoBroadcastLineInfo(false);
			
			// Five reels are copied, the count of entries in _iReelRectCoordIDs.
			for(int i = 0; i < 5; i++)
			{
				// Each reel of set 2 starts at the position of the same reel in set 0, so both
				// visible sets begin aligned.
				this.pListReelSets.At(2).GetReel(i).SetReelPosition(this.pListReelSets.At(0).GetReel(i).GetReelPosition());
			}
        }
		
		
		
	}
}
