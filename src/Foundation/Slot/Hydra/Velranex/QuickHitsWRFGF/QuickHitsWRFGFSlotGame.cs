using System;
using System.Collections;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitsWRFGF
{
	// Toggling off safe guards for checking if game asset exists, 
	// for array index out of bounds, and divide by zero outcomes
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]

	public class QuickHitsWRFGFSlotGame : HydraReelSlotGame
	{
		// Reel set indices
		private enum ReelSetIds
		{
			MAIN = 0,
			MULTIPLIER = 1,
			QH_FEVER = 2,
			LOCKED_WILDS = 3,
			COUNT = 4
		}

		// Free spin rounds that can be won in the pickem game
		private enum FreeSpinRounds
		{
			QH_FEVER_ROUND = 0,
			LOCKED_WILDS_ROUND = 1,
			_3X_ROUND = 2,
			_2X_ROUND = 3,
			COUNT = 4
		}

		// Symbol indices
		private enum SymbolTypes
		{
			WILD = 0,
			LUCKY_7 = 1,
			SLOT_MACHINE = 2,
			GOLDIE = 3,
			BLACKJACK = 4,
			BAR_X3 = 5,
			QUICK_HIT_BONUS = 8,
			GOLDEN_M = 9,
			QUICK_HIT = 10,
			WILD_REDUX = 11,
			COUNT = 12
		}

		// Coordinate rectangle indices
		private enum LayoutRects
		{
			REEL_PLATE = 0,
			SYMBOL_WIDTH = 1,
			REEL_1 = 2,
			REEL_2 = 3,
			REEL_3 = 4,
			REEL_4 = 5,
			REEL_5 = 6,
			NUM_REMAINING = 7,
			CHEST_R1C1 = 24,
			CHEST_R6C3 = 41,
			TOTAL_RECTS = 42
		}

		// Bonus identifiers
		private enum BonusStates
		{
			FIVE_KIND = 100,
			PICKEM = 101,
			FREE_SPINS = 102,
			FREE_SPIN_TRANS_IN = 103,
			FREE_SPIN_TRANS_OUT = 104,
			TALLY_SCREEN = 105,
			BONUS_STATE_LAST_RESORT = 106
		}

		// Tally screen rack up states
		private enum TallyStates
		{
			START_RACK_UP = 0,
			HANDLE_RACK_UP = 1,
			END_RACK_UP = 2
		}

		// Collectables filters
		private enum CollectableFilters
		{
			NONE_ALLOWED = 0,
			ONLY_ALLOWED = 1,
			BONUS = 102
		}

		private const int COLLECTABLE_SYMBOL_COUNT = 15;

		// QH Fever constants
		private const int FIRST_CLUMP_ENTRY = 1;
		private const int CLUMP_ANTICIPATION_COUNT = 5;
		private const int FIRST_REQUIREMENT = 2;
		private const int SECOND_REQUIREMENT = 3;
		private const int MAX_PASS_SOUNDS = 3;

		// Public members	
		
		// Private members
		private QuickHitsWRFGFAssetMap pAssetMap;
		private HydraVelranexAssetMap pAssetMap_VelranexBase;

		private HydraSymbol[] pSymbols;
		private HydraSymbol[] pLockingSymbols;
		private HydraSymbol[] pFeverSymbols;

		private PhantomRect[] pReelsRects;

		private float fBaseReelDelay = 150f;
		private int nVisibleRows = 3;

		private PhantomSprite pSprite_fiveOfAKindAEComp;
		private PhantomSprite pSprite_BonusTimer;
		private PhantomSprite pReelFrame;
		private RandomWithoutRepeat pStoryBoardSelector;

		// Pickem members
		private PhantomArrayList<PhantomRect> pickemRects = new PhantomArrayList<PhantomRect>();
		private PhantomPoint[] midPoints = new PhantomPoint[42];
		private PhantomRect[] rects = new PhantomRect[42];

		private CoordLoader pCoordLoader;
		private PhantomSprite pFreeSpinReelFrameSprite;
		private PhantomSprite[] bonusSprites = new PhantomSprite[3];
		private HydraSymbol[] bonusSymbols = new HydraSymbol[3];

		private int m_eSubGameState;

		private QuickHitsWRFGFPickemMediaController controller;
		private HydraPickemBonus pickemBonus;

		private PhantomPrizeList<PhantomPrize> phantomPrizesCheats = new PhantomPrizeList<PhantomPrize>();

		private int iPrizePicked = -1;
		private int winningRound;

		// VRTS Cheats Stuff
		private const int TWO_X_CHEAT = 0;
		private const int THREE_X_CHEAT = 1;
		private const int LOCKING_CHEAT = 2;
		private const int FEVER_CHEAT = 3;

		private const int WINDOW_PICKS = 0;

		private string[] sCheatText = { "QH Fever", "Locking Wilds", "3x Mult", "2x Mult" };

		private bool bSetable = false;
		private bool bSet = false;

		// Tally Screen
		private bool isTransitionFromTallyScreen = false;
		private PhantomSprite pSprite_TallyScreenBackdrop;
		private PhantomSprite tallyScreenEnter;
		private PhantomSprite tallyScreenLoop;
		private PhantomSprite tallyScreenExit;
		private PhantomSprite tallyFontSprite;
		private CreditAccumulator tallyAccumulator;
		private PhantomSprite freeSpinOutParticleSprite;
		private float fTallyBackdropMaxFade = 0.5f;

		// Timing and sound helpers
		private PhantomSprite dummySoundSprite = new PhantomSprite();
		private PhantomSprite dummyTimerSprite = new PhantomSprite();

		//////////////////////////
		// QuickHit Fever Theme //
		//////////////////////////

		private int nBonusSymbolsLanded = 0;
		private int nQuickHitSymbolsLanded = 0;
		private float[] fFSIntroTuneDurations;

		//////////////////////////////////
		// QuickHit Fever - Side Symbols
		//////////////////////////////////
		private PhantomSprite fsAnimTimer;

		/// <summary>
		/// The following data members indices are dependent on five reels with 50% fever
		/// and similarly 28% locking wilds.  For simplicity's sake, just hard code the members for now
		/// but if variations should occur, the game will need to be update to handle that
		/// </summary>
		private int[] iClumpIndicesBeginning;
		private int[] iClumpIndicesEnding;
		private PhantomSprite[] pSprites_ClumpAnticipation;
		// QH Pass Sounds Index
		private int nSoundIndexForQHPassBy;

		private Dictionary<int, PhantomSample> freeSpinRoundMusic = new Dictionary<int, PhantomSample>();
		private Dictionary<int, PhantomSample> freeSpinBangup = new Dictionary<int, PhantomSample>();

		PhantomArrayList<SlotSymbolPosition> lockingWildLocations = new PhantomArrayList<SlotSymbolPosition>();
		private PhantomSprite[] lockedWildSprites = new PhantomSprite[15];

		private float fClumpSpinOffDuration = 750f;

		public QuickHitsWRFGFSlotGame()
			: base()
		{

		}

		public override void Awake()
		{
			base.Awake();

			// This hack only applies to this game only
			UsePhantomSpriteMeshRenderablePixelHack = true;
		}

		/// <summary>
		/// Helper method to initialize asset variables that are required to be initialized before InitAssetBundles
		/// Alleviates the need for game developer to create multiple overridden Awake methods just to init variables
		/// before InitAssetBundles but has to resort back to something not as neat otherwise just to auto execute prior
		/// to InitAssetBundles
		/// </summary>
		public override void InitPreAssetVariables()
		{
			// Every payline is bet, so the bet count equals the payline count.
			m_iNumberOfPaylines = 30;
            m_iPaylinesBetCount = m_iNumberOfPaylines;

			pSprite_BonusTimer = new PhantomSprite();
			fsAnimTimer = new PhantomSprite();
			
			base.InitPreAssetVariables();
		}

		/// <summary>
		/// Helper method to initialize asset variables that are required to be initialized after InitAssetBundles
		/// The HydraReelSlotGame already implements InitPostAssetVariables and initializes some variables there, so if
		/// game developer overrides it, ensure to call base.InitPostAssetVariables().
		/// </summary>
		public override void InitPostAssetVariables()
		{
            pStoryBoardSelector = new RandomWithoutRepeat(0, 4);
			fFSIntroTuneDurations = new float[(int)FreeSpinRounds.COUNT];

            // The music waits for 60% of each round's trans-in sample. QH fever uses a fixed delay
            // instead.
            fFSIntroTuneDurations[(int)FreeSpinRounds._2X_ROUND]
                = 0.6f * pAssetMap.pSample_QHB_FG_2X_TransIn.GetSampleLength();
            fFSIntroTuneDurations[(int)FreeSpinRounds._3X_ROUND]
                = 0.6f * pAssetMap.pSample_QHB_FG_3X_TransIn.GetSampleLength();
            fFSIntroTuneDurations[(int)FreeSpinRounds.LOCKED_WILDS_ROUND]
                = 0.6f * pAssetMap.pSample_QHB_TransIn_LockingWild.GetSampleLength();
            fFSIntroTuneDurations[(int)FreeSpinRounds.QH_FEVER_ROUND]
                = 2280f;

			// Initialize Side Symbols data that allows scrolling to stop one row below the stop condition to prevent
			// QH Side Symbols from disappearing
			HydraReelSet qhFeverReelSetForClumpIndicesCalculations = this.pListReelSets.At((int)ReelSetIds.QH_FEVER);
			int iNumberOfReels = qhFeverReelSetForClumpIndicesCalculations.GetNumberOfReels();

			iClumpIndicesBeginning = new int[iNumberOfReels];
			// These tables assume the QH fever set has exactly five reels. Indices 0 to 4 are
			// written directly, so a set with fewer reels would fail here. They hold reel strip
			// positions that bound each reel's clump window, and they are read by the anticipation
			// checks.
			iClumpIndicesBeginning[0] = 0; iClumpIndicesBeginning[1] = 19; iClumpIndicesBeginning[2] = 21; iClumpIndicesBeginning[3] = 17; iClumpIndicesBeginning[4] = 0;
			iClumpIndicesEnding = new int[iNumberOfReels];
			iClumpIndicesEnding[0] = 0; iClumpIndicesEnding[1] = 2; iClumpIndicesEnding[2] = 8; iClumpIndicesEnding[3] = 4; iClumpIndicesEnding[4] = 0;

			base.InitPostAssetVariables();
		}

		/// <summary>
		/// Purpose of this method is for game devs to declare all variables that need to be initialized on
		/// Awake that depends on asset bundles to be loaded
		/// </summary>
		/// <param name="pLoadedBundles">Dictionary of all loaded ios or android asset bundles</param>
		/// <param name="stageWidth">Width of the stage</param>
		/// <param name="stageHeight">Height of the stage</param>
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			// Both bundles must be present under these exact names, or the dictionary lookup
			// throws.
			pAssetMap = new QuickHitsWRFGFAssetMap(pLoadedBundles["QuickHitsWildRedFreeGamesFever.unity3d"], stageWidth, stageHeight);
			pAssetMap_VelranexBase = new HydraVelranexAssetMap(pLoadedBundles["VelranexProView.unity3d"], stageWidth, stageHeight);
		}

		/// <summary>
		/// Purpose of this method is to create different potential game objects like sprites, timers, etc
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			spriteReelPlate.CreateFromAnimatingAEComposition(pAssetMap.pAEComp_Backgrounds_BaseBackground_AECompData);
			spriteReelPlate.SetMidPosition(pAssetMap.pCoords.GetMidPoint(0));

			pSprite_fiveOfAKindAEComp = new PhantomSprite();
			pSprite_fiveOfAKindAEComp.CreateFromAnimatingAEComposition(pAssetMap.pAEComp_TransitionandCelebrationScreens_5ofakind_AECompData);
			pSprite_fiveOfAKindAEComp.SetMidPositionXY(0.5f, 0.5f);

			pReelFrame = new PhantomSprite();
			pReelFrame.CreateFromAnimatingAEComposition(pAssetMap.pAEComp_QHFeverLayout_BaseReelPlate_AECompData);
			pReelFrame.SetMidPositionXY(0.5f, 0.5f);

			//////////////////
			// Free Spin Objects
			
			// Regular Game Reel Plate
			#region Freespinreeplate
			pFreeSpinReelFrameSprite = new PhantomSprite();
			pFreeSpinReelFrameSprite.CreateFromAnimatingAEComposition(pAssetMap.pAEComp_QHFeverLayout_BaseReelPlate_AECompData);
			pFreeSpinReelFrameSprite.SetMidPositionXY(0.5f, 0.5f);
			pFreeSpinReelFrameSprite.SetFadeLevel(0f);
			#endregion
			
			////////////////////////////////
			// Locked Wilds
			#region Locked wild sprite
			freeSpinOutParticleSprite = new PhantomSprite();
			freeSpinOutParticleSprite.CreateFromParticleSystem(pAssetMap.pParticle_LockingWildTransfer);
			freeSpinOutParticleSprite.SetMidPositionXY(0.5f, 0.5f);
			#endregion
			////////////////////////////////////////

			////////////////////////////////////////
			// Pick On Different Object
			#region Pick 3 differnet objects to win
			// Shaking animation
			for (int i = 0; i < bonusSprites.Length; i++)
			{
				bonusSprites[i] = new PhantomSprite();
				bonusSprites[i].CreateFromAnimatingAEComposition(pAssetMap.pAEComp_SymbolAnimations_QuickHitFeverShake_AECompData);
				bonusSprites[i].SetFadeLevel(0);
			}
			#endregion
			/////////////////////////////////

			InitializePickem();
			///////////////////////////////////////
			// Tally Screen
			#region Tally screen
			InitializeTallyScreen();
			#endregion
			////////////////////////////////////
			#region Anticipation Initialization
			// Initialize Anticipation Object(s) for Qh Fever
			pSprites_ClumpAnticipation = new PhantomSprite[CLUMP_ANTICIPATION_COUNT];
			for (int i = 0; i < pSprites_ClumpAnticipation.Length; i++)
			{

				pSprites_ClumpAnticipation[i] = PhantomSpriteFactory.CreateParticleSprite(
					pAssetMap.pParticle_QuickHitAnticipation.Clone(), pReelsRects[i].Center(), 0f);
			}
			#endregion
		}

		public override void InitPhantomSamples()
		{
			base.InitPhantomSamples();
			freeSpinRoundMusic.Add(0, pAssetMap.pSample_QHB_FG_QuickHitFever_Loop);
			freeSpinRoundMusic.Add(1, pAssetMap.pSample_QHB_FG_LockingWilds_Loop);
			freeSpinRoundMusic.Add(2, pAssetMap.pSample_QHB_FG_2X3X_Loop);
			freeSpinRoundMusic.Add(3, pAssetMap.pSample_QHB_FG_2X3X_Loop);

			freeSpinBangup.Add(0, pAssetMap.pSample_QHB_FG_QuickHitFever_Credit_Sync);
			freeSpinBangup.Add(1, pAssetMap.pSample_QHB_FG_LockingWild_Credit_Sync);
			freeSpinBangup.Add(2, pAssetMap.pSample_QHB_FG_2X3X_Credit_Sync);
			freeSpinBangup.Add(3, pAssetMap.pSample_QHB_FG_2X3X_Credit_Sync);
		}

		/// <summary>
		/// This method specifically instantiates a QuickHits math model
		/// </summary>
		public override void InitMathModel()
		{
			mathModel = new QuickHitsWRFGFMathModel();
			mathModel.SetMathLoader(pAssetMap.pMath);
			mathModel.InitMathVars();
		}

		/// <summary>
		/// This method initializes all the different types of symbol lists that
		/// pertain to a QuickHits game
		/// </summary>
		protected override void InitSymbolLists()
		{
			// each symbol object takes in the width and height of a leader symbol
			pSymbols = new HydraSymbol[(int)SymbolTypes.COUNT];
			pFeverSymbols = new HydraSymbol[(int)SymbolTypes.COUNT];
			pLockingSymbols = new HydraSymbol[(int)SymbolTypes.COUNT];

			int i;
			CoordLoader pCoords = pAssetMap.pCoords;
			PhantomRect r = pCoords.GetRect((int)LayoutRects.SYMBOL_WIDTH);
			AnimatingAEComposition leaderAEComp = pAssetMap.pAEComps_Symbols[(int)SymbolTypes.WILD];
			leaderAEComp.CreateRelativeClipRect(r);

			for (i = 0; i < (int)SymbolTypes.COUNT; i++)
			{

				// Every index up to COUNT gets a symbol, including values no enum member names.
				pSymbols[i] = new HydraSymbol(i, null, r.w, r.h);
				if (i != (int)SymbolTypes.WILD_REDUX)
				{
					// Animations for the regular set
					pSymbols[i].SetAECompAsSymbolAnimation(pAssetMap.pAEComps_Symbols[i]);
				}
				else if (i == (int)SymbolTypes.WILD)
				{
					pSymbols[i].SetAECompAsSymbolAnimation(leaderAEComp);
				}
				else
				{
					// Attach the leader golden m for all reels when leader is present
					pSymbols[i].SetAECompAsSymbolAnimation(pAssetMap.pAEComps_Symbols[(int)SymbolTypes.WILD]);
				}

				pSymbols[i].SetSymbolPay(mathModel.GetHydraSymbolPays(i));

				// Animations for the QH Fever set
				pFeverSymbols[i] = new HydraSymbol(i, null, r.w, r.h);
				if (i == (int)SymbolTypes.QUICK_HIT)
				{
					// Special animation played for this Quickhit Symbol since they played in a different set
					pFeverSymbols[i].SetAECompAsSymbolAnimation(pAssetMap.pAEComp_Symbol_QuickHitFever);
					pFeverSymbols[i].SetIsAdjustable(false);
				}
				else if (i == (int)SymbolTypes.WILD_REDUX)
				{
					pFeverSymbols[i].SetAECompAsSymbolAnimation(leaderAEComp);
				}
				else
				{
					// Special Animations for QH Fever only
					pFeverSymbols[i].SetAECompAsSymbolAnimation(pAssetMap.pAEComps_Symbols[i]);
				}
				pFeverSymbols[i].SetSymbolPay(mathModel.GetHydraSymbolPays(i));

				// Animations for the Locking Wild Set
				pLockingSymbols[i] = new HydraSymbol(i, null, r.w, r.h);
				if (i == (int)SymbolTypes.WILD)
				{
					pLockingSymbols[i].SetAECompAsSymbolAnimation(pAssetMap.pAEComps_Symbols[(int)SymbolTypes.GOLDEN_M]);
				}
				else if (i == (int)SymbolTypes.WILD_REDUX)
				{
					pLockingSymbols[i].SetAECompAsSymbolAnimation(pAssetMap.pAEComps_Symbols[(int)SymbolTypes.GOLDEN_M]);
				}
				else
				{
					pLockingSymbols[i].SetAECompAsSymbolAnimation(pAssetMap.pAEComps_Symbols[i]);
				}
				pLockingSymbols[i].SetSymbolPay(mathModel.GetHydraSymbolPays(i));
			}

			SetSymbolPays(pSymbols);
			SetSymbolPays(pFeverSymbols);
			SetSymbolPays(pLockingSymbols);

			base.InitSymbolLists();
		}

		private void SetSymbolPays(HydraSymbol[] symbols)
		{
			// For Goldie and Slot Machine
			int[] arr = { 0, 0, 10, 50, 100 };
			// Lucky 7, slot machine and goldie share one pay table, so a line that mixes any of
			// the three pays the same.
			symbols[(int)SymbolTypes.LUCKY_7].AddAnyPaySymbol((int)SymbolTypes.SLOT_MACHINE);
			symbols[(int)SymbolTypes.LUCKY_7].AddAnyPaySymbol((int)SymbolTypes.GOLDIE);
			symbols[(int)SymbolTypes.LUCKY_7].SetAnySymbolPay(arr);

			// for Goldie and 7
			symbols[(int)SymbolTypes.SLOT_MACHINE].AddAnyPaySymbol((int)SymbolTypes.LUCKY_7);
			symbols[(int)SymbolTypes.SLOT_MACHINE].AddAnyPaySymbol((int)SymbolTypes.GOLDIE);
			symbols[(int)SymbolTypes.SLOT_MACHINE].SetAnySymbolPay(arr);

			// for Slot Machine and 7
			symbols[(int)SymbolTypes.GOLDIE].AddAnyPaySymbol((int)SymbolTypes.SLOT_MACHINE);
			symbols[(int)SymbolTypes.GOLDIE].AddAnyPaySymbol((int)SymbolTypes.LUCKY_7);
			symbols[(int)SymbolTypes.GOLDIE].SetAnySymbolPay(arr);

			// Blackjack and Bar x3
			int[] arr_1 = { 0, 0, 2, 5, 25 };
			symbols[(int)SymbolTypes.BLACKJACK].AddAnyPaySymbol((int)SymbolTypes.BAR_X3);
			symbols[(int)SymbolTypes.BLACKJACK].SetAnySymbolPay(arr_1);

			// Bar x3 and Blackjack
			symbols[(int)SymbolTypes.BAR_X3].AddAnyPaySymbol((int)SymbolTypes.BLACKJACK);
			symbols[(int)SymbolTypes.BAR_X3].SetAnySymbolPay(arr_1);

			// Setup special behavior for wilds and bonus symbol
			symbols[(int)SymbolTypes.WILD].SetWildBehavior(true, true);

			symbols[(int)SymbolTypes.QUICK_HIT_BONUS].SetIsBonusSymbol(true);
			symbols[(int)SymbolTypes.QUICK_HIT_BONUS].SetWildBehavior(false, false);
            symbols[(int)SymbolTypes.QUICK_HIT].SetWildBehavior(false, false);
			symbols[(int)SymbolTypes.QUICK_HIT].SetIsScatterSymbol(true);
            symbols[(int)SymbolTypes.GOLDEN_M].SetWildBehavior(true, true);
            symbols[(int)SymbolTypes.WILD_REDUX].SetWildBehavior(true, true);
		 }

		/// <summary>
		/// This method initializes all variables that pertain to the coords used for this game
		/// </summary>
		protected override void InitCoords()
		{
			// The number of reels is taken from the payline shape width. The five rects below
			// assume it is 5.
			pReelsRects = new PhantomRect[pAssetMap.pPaylineConfig.GetPaylineShapes()[0].Length];
			pReelsRects[0] = pAssetMap.pCoords.GetRect((int)LayoutRects.REEL_1);
			pReelsRects[1] = pAssetMap.pCoords.GetRect((int)LayoutRects.REEL_2);
			pReelsRects[2] = pAssetMap.pCoords.GetRect((int)LayoutRects.REEL_3);
			pReelsRects[3] = pAssetMap.pCoords.GetRect((int)LayoutRects.REEL_4);
			pReelsRects[4] = pAssetMap.pCoords.GetRect((int)LayoutRects.REEL_5);

			base.InitCoords();
		}

		protected override void InitBaseGameCoords()
		{
			// base game coords contains one more coord data for use in HydraSlotGame
			base.InitBaseGameCoords();

			// reassign the member in pList_HydraBaseCoords member of position 0 to be the reel plate rectangle
			// so HydraSlotGame can use the data
			pList_HydraBaseCoords.ReplaceAt(0, pAssetMap.pCoords.GetRect((int)LayoutRects.REEL_PLATE));
			LoadingCoordinateRectangles();
		}

		private void LoadingCoordinateRectangles()
		{
			pCoordLoader = pAssetMap.pCoords;
			// The rect and midpoint arrays are sized 42 to match TOTAL_RECTS.
			for (int i = 0; i < (int)LayoutRects.TOTAL_RECTS; i++)
			{
				rects[i] = pCoordLoader.GetRect(i);
				midPoints[i] = rects[i].Center();
			}
			CreatingRectsForPickObjects();
		}

		private void CreatingRectsForPickObjects()
		{
			// Chest rects 24 to 41 inclusive give 18 pick buttons, with event IDs 0 to 17 in the
			// same order.
			for (int i = (int)LayoutRects.CHEST_R1C1; i <= (int)LayoutRects.CHEST_R6C3; i++)
			{
				pickemRects.Add(pCoordLoader.GetRect(i));
			}
		}

		/// <summary>
		/// This method initializes all the reel set objects for this game
		/// </summary>
		#region Initiailize Reel Setsz
		protected override void InitReelSets()
		{
			int i;
			HydraPhantomMathModel phantommathmodel = mathModel as HydraPhantomMathModel;

			// Quick hit pays are replaced with the scatter table after InitSymbolLists set the
			// regular ones, so this must run later.
			pSymbols[(int)SymbolTypes.QUICK_HIT].SetSymbolPay((mathModel as
				QuickHitsWRFGFMathModel).GetQuickHitScatterPays());
			pFeverSymbols[(int)SymbolTypes.QUICK_HIT].SetSymbolPay((mathModel as
				QuickHitsWRFGFMathModel).GetQuickHitScatterPays());
			pLockingSymbols[(int)SymbolTypes.QUICK_HIT].SetSymbolPay((mathModel as
				QuickHitsWRFGFMathModel).GetQuickHitScatterPays());

			for (i = 0; i < (int)ReelSetIds.COUNT; i++)
			{
				// QH fever and locking wilds use their own symbol arrays with different art. All
				// other sets share the regular symbols.
				if (i == (int)ReelSetIds.QH_FEVER)
				{
                    InitReelSet(i, m_iBetPerLine, pFeverSymbols, pAssetMap.pPaylineConfig.GetPaylineShapes(),
                    pAssetMap.pPaylineConfig.GetPaylineColors(), phantommathmodel.GetReelProbsForSet(i));
				}
				else if (i == (int)ReelSetIds.LOCKED_WILDS)
				{
                    InitReelSet(i, m_iBetPerLine, pLockingSymbols, pAssetMap.pPaylineConfig.GetPaylineShapes(),
                    pAssetMap.pPaylineConfig.GetPaylineColors(), phantommathmodel.GetReelProbsForSet(i));
				}
				else
				{
                    InitReelSet(i, m_iBetPerLine, pSymbols, pAssetMap.pPaylineConfig.GetPaylineShapes(),
                    pAssetMap.pPaylineConfig.GetPaylineColors(), phantommathmodel.GetReelProbsForSet(i));
				}
			}

            pListReelSets.At((int)ReelSetIds.MAIN).SetIsActive(true);
			pListReelSets.At((int)ReelSetIds.MAIN).SetIsVisible(true);
            pListReelSets.At((int)ReelSetIds.MAIN).SetDoBroadcastLineInfo(true);
		}

		protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors,
			int[][] reelProbs)
		{
			HydraReelSet pReelSet = new HydraReelSet(true);
			pReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			pReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			pReelSet.SetReelSetID(reelSetID);
			pReelSet.AttachPaylineShapes(paylines);
			pReelSet.AttachPaylineColors(paylineColors);
			pReelSet.SetBetPerLine(m_iBetPerLine);
            pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			pReelSet.AttachPaylineRenderer(new HydraPaylineRenderer(null, null));

			// Set up reels
			HydraSlotReel pReel;
			int i;
			// The reel count comes from the length of the first payline shape. The last reel gets
			// its own stop sound.
			for (i = 0; i < paylines[0].Length; i++)
			{
				// rect of the reel is a coord on the controller sprite
				pReel = new HydraSlotReel(i, symbols, reelProbs[i], nVisibleRows, pReelsRects[i], true);

				pReelSet.Add(pReel); // add the reel to the reel set....

				// Attach the proper sample to be played when each reel stops
				if (paylines[0].Length == (i + 1))
				{
					// set the 5th reel's reel stop sample
					pReel.SetReelStopSound(pAssetMap.pSample_Set3_BG_ReelStop5);
				}
				else
				{
					// set the 1st thru the 4th reel's reel stop sample
					pReel.SetReelStopSound(pAssetMap.pSample_Set3_BG_ReelStop1_4);
				}

				pReel.SetUseDirectSymbolSizeOption(true);
			}

			// for each individual reel, animations are pre-packed on a per symbol level

			pReelSet.SetIsActive(false);
			pReelSet.SetIsVisible(false);
			pReelSet.SetDoBroadcastLineInfo(false);
			pReelSet.Init();
			pListReelSets.Add(pReelSet);
		}
		#endregion
		/// <summary>
		/// This method initializes the paycharts for this game
		/// </summary>
		public override void InitPaycharts()
		{
			m_pPaychartObject = new HydraPaychart();
			m_pPaychartObject.SetPayglassDrawRect(GetReelPlateDrawRect());

			int iLen = pAssetMap.pAEComps_PayScreens.Length;
			for (int i = 0; i < iLen; i++)
			{
				PhantomSprite pSprite = new PhantomSprite();
				pSprite.CreateFromAnimatingAEComposition(pAssetMap.pAEComps_PayScreens[i]);
				m_pPaychartObject.AddPaychartPageSprite(pSprite);
			}
		}

		/// <summary>
		/// This method initializes the logic for celebrations that takes place in this game, whether it's custom
		/// or the playing of Velranex's LVT animation sequence
		/// </summary>
		public override void InitCelebrations()
		{
			pSlotCelebrationManager = new QuickHitsWRFGFSlotCelebrations(ShowAsCash, pAssetMap_VelranexBase, pAssetMap);
			pSlotCelebrationManager.SetFreeSpinMusicFadeInDuration(200f);
		}

		private void InitializePickem()
		{
			HydraPhantomButtonPalette pPickemButtonsPalette = new HydraPhantomButtonPalette();

			int iButtonIndex = 0;
			foreach (PhantomRect pickemRect in pickemRects)
			{
				HydraPhantomButton pPickemButton = new HydraPhantomButton(pickemRect, pickemRect.Center(), null,
				   null, null, null);
				pPickemButton.SetEnabled(true);
				pPickemButton.SetEventID(iButtonIndex++);
				pPickemButtonsPalette.AddButton(pPickemButton);
			}

			controller = new QuickHitsWRFGFPickemMediaController(spriteReelPlate, pFreeSpinReelFrameSprite, pAssetMap,
				midPoints, pReelFrame, pListReelSets, pickemRects);

			pickemBonus = new HydraPickemBonus(controller, pPickemButtonsPalette, false, false);
		}

		private void InitializeTallyScreen()
		{
			// Backdrop sprite
			pSprite_TallyScreenBackdrop = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox,
				pAssetMap.pCoords.GetMidPoint(0), 0f);
			// The backdrop is a small box scaled 50x to cover the screen. Its fade is capped at
			// fTallyBackdropMaxFade.
			pSprite_TallyScreenBackdrop.SetScale(50f);

			// Enter 
			tallyScreenEnter = new PhantomSprite();
			tallyScreenEnter.CreateFromAnimatingAEComposition
				(pAssetMap.pAEComp_TransitionandCelebrationScreens_TallyScreenEnter_AECompData);
			tallyScreenEnter.SetMidPosition(pAssetMap.pCoords.GetMidPoint(0));
			tallyScreenEnter.SetFadeLevel(0);

			//Loop
			tallyScreenLoop = new PhantomSprite();
			tallyScreenLoop.CreateFromAnimatingAEComposition
				(pAssetMap.pAEComp_TransitionandCelebrationScreens_TallyScreenEndless_AECompData);
			tallyScreenLoop.SetMidPosition(pAssetMap.pCoords.GetMidPoint(0));
			tallyScreenLoop.SetFadeLevel(0);

			// Exit
			tallyScreenExit = new PhantomSprite();
			tallyScreenExit.CreateFromAnimatingAEComposition
				(pAssetMap.pAEComp_TransitionandCelebrationScreens_TallyScreenExit_AECompData);
			tallyScreenExit.SetMidPosition(pAssetMap.pCoords.GetMidPoint(0));
			tallyScreenExit.SetFadeLevel(0);

			// Totaling sprite
			tallyFontSprite = new PhantomSprite();
			tallyFontSprite.CreateFromText(string.Empty, pAssetMap.pFont_TallyFont);
			tallyFontSprite.SetMidPosition(midPoints[(int)LayoutRects.NUM_REMAINING]);
			tallyFontSprite.SetDrawWithinWidth(rects[(int)LayoutRects.NUM_REMAINING].w);
			tallyFontSprite.SetFadeLevel(0);

			// The accumulator writes straight into the tally font sprite as it counts.
			tallyAccumulator = new CreditAccumulator(tallyFontSprite);
			tallyAccumulator.SetUsesAbbreviatedMoneyString(true);
		}

		private HydraReelSet GetActiveReelSet()
		{
			foreach (HydraReelSet reelSet in pListReelSets)
			{
				if (reelSet.GetIsActive())
					return reelSet;
			}

			// At least one reel set is expected to be active at all times. If none is, this fails
			// loudly rather than evaluating an inactive set.
			throw new Exception("None of the reel sets are active");
		}
		/// <summary>
		/// This method returns the music that is supposed to play when the game first loads
		/// </summary>
		/// <returns>music</returns>
		public override PhantomSample GetIntroMusic()
		{
			return pAssetMap.pSample_GameIntro;
		}

		private bool IsFiveOfAKind(int numberOfWinningSymbols, WinningLineTypes winningLineType, PhantomArrayList<HydraSymbol> symbols)
		{
			// Only a normal payline win of exactly 5 symbols counts. Scatter and bonus wins never
			// do.
			if (winningLineType == WinningLineTypes.NORMAL_PAYLINE && numberOfWinningSymbols == 5)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// This method is triggered when a reel lands, at which all sorts of custom quickhits logic can be invoked
		/// </summary>
		/// <param name="reelSetID">ID of the current reel set</param>
		/// <param name="reelID">ID of the current reel</param>
		public override void HandleReelLandedEvent(int reelSetID, int reelID)
		{
			HydraReelSet pCurrentSet = pListReelSets.At(reelSetID);
			HydraSlotReel pCurrentReel = pListReelSets[reelSetID].GetHydraSlotReel(reelID);

			int nQuickHitBonusesLandedOnReel
				= GetNumberOfSymbolsOnReel(reelSetID, reelID, (int)SymbolTypes.QUICK_HIT_BONUS);
			int nQuickHitsLandedOnReel
				= GetNumberOfSymbolsOnReel(reelSetID, reelID, (int)SymbolTypes.QUICK_HIT);

			// Check to see if bonus symbol landed and play symbol animation and 
			// quickhits anticipation for bonus symbol
			if (nQuickHitBonusesLandedOnReel > 0 && IsItPossibleForBonusToOccur(reelID))
			{
				// A bonus symbol only counts on reel N when exactly N-1 bonuses have already
				// counted on earlier reels. Reel 0 would need -1, so it never counts, and reels 1,
				// 2 and 3 must each have counted in turn. A bonus on reel 2 with none on reel 1 is
				// therefore ignored.
				nBonusSymbolsLanded++;
				HydraSymbol bonusSymbol = GetBonusSymbol(pCurrentReel);

				if (reelID == 1)
					pAssetMap.pSample_QHB_Ant1.Play();
				if (reelID == 2)
					pAssetMap.pSample_QHB_Ant2.Play();
				if (reelID == 3)
					pAssetMap.pSample_QHB_Ant3.Play();

				// Need to start the animation on the symbol itself because the reels do not need
				// to have animations boxed in them to just show the individual symbol
				bonusSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);

				// Need to keep track of this animation because in quick spins mode, this needs to still timeout
				// appropriately
				fsAnimTimer.ClearActionsQueue();
				// In insta-spin mode the timer is left empty, so it counts as complete and nothing
				// waits on the bonus animation.
				if (!bInstaSpinsEnabled)
					fsAnimTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS() + bonusSymbol.GetAnimationDuration(), 1f);

				// Obtain reel coords
				PhantomPoint pPointOfBonusSymbol = GetBonusSymbolMidPosition(pCurrentReel, bonusSymbol);
				// Only reels 1 to 3 pass the bonus gate above, so reelID-1 is 0, 1 or 2, which
				// matches the three shaking sprites and symbol slots.
				bonusSprites[reelID - 1].SetMidPosition(pPointOfBonusSymbol);
				bonusSymbols[reelID - 1] = bonusSymbol;
			}
			// Start to add new Locked Wild Symbols if present during Locking Wilds Free Spins Round
			else if (reelSetID == (int)ReelSetIds.LOCKED_WILDS)
			{
				// Add to list of Existing locked wilds and play locked wild anim and sound
				AddLockingSymboLocation(reelSetID, reelID);
			}


			// Check to see if Quickhit symbol(s) landed if applicable
			if (nQuickHitsLandedOnReel > 0
				&& IsItPossibleForQuickHitsToPay(reelSetID, reelID)
				&& CountQuickHitSymbol(reelSetID, reelID))
			{
				nQuickHitSymbolsLanded += nQuickHitsLandedOnReel;

				// Check to see if it possible that Quickhit will pay and if so, play the anticipation
				// sound with the current quickhit state
				pAssetMap.pSample_QHB_QuickHitAnt.Play();

			}

			// The reels stop as a chain. Each landing stops the next reel 150 later, and the last
			// reel stops nothing.
			bool isLastReel = (reelID + 1) == pCurrentSet.GetNumberOfReels();
			float fDelay = fBaseReelDelay;

			if (!isLastReel)
			{
				// stop the next reel
				pCurrentSet.StopReel(reelID + 1, fDelay);
			}
		}

		/// <summary>
		/// Method to determine if the current reel ID for the Quick Hits reel set
		/// can contain a bonus symbol
		/// </summary>
		/// <param name="nReelId"></param>
		/// <returns></returns>
		private bool IsItPossibleForBonusToOccur(int nReelId)
		{
			// Increment the bonus count by one because of 0 based index
			return (nBonusSymbolsLanded == (nReelId - 1));
		}

		/// <summary>
		/// Method to determine if the current reel ID for the Quick Hits reel set
		/// can contain a  Quickhit Symbol so that it can pay
		/// </summary>
		/// <param name="nReelSetId"></param>
		/// <param name="nReelId"></param>
		/// <returns></returns>
		private bool IsItPossibleForQuickHitsToPay(int nReelSetId, int nReelId)
		{
			// Get the current amount of quick hits that landed on this current reel
			int nCurrentQuickHitsOnReel = pListReelSets.At(nReelSetId).GetNumberOfSymbolsOnReel
				(nReelId, (int)SymbolTypes.QUICK_HIT);

			// The quick hit total includes the reel that just landed. By reel 3 at least 2 must
			// have landed in total, and by reel 4 at least 3. For example, one on reel 1 plus one
			// on reel 3 gives 2 and passes. Reels 0, 1, 2 and any later reel always pass.
			switch (nReelId)
			{
				case 3:
					return (nCurrentQuickHitsOnReel + nQuickHitSymbolsLanded) >= FIRST_REQUIREMENT;
				case 4:
					return (nCurrentQuickHitsOnReel + nQuickHitSymbolsLanded) >= SECOND_REQUIREMENT;
				default:
					return true;
			}
		}

		/// <summary>
		/// Method to get the coordinates of the bonus symbol to play the shaking animation
		/// </summary>
		/// <param name="reel"></param>
		/// <param name="symbol"></param>
		/// <returns></returns>
		private PhantomPoint GetBonusSymbolMidPosition(HydraSlotReel reel, HydraSymbol symbol)
		{
			for (int i = 1; i <= nVisibleRows; i++)
			{
				HydraSymbol currSymbol = reel.GetReelSymbol(i);
				if (currSymbol == symbol)
					return reel.GetSymbolMidPosition(i);
			}

			// Rows are searched 1 to nVisibleRows, which is 1 based. The symbol passed in must be
			// one of those visible images.
			throw new Exception("Should not get here when searching for bonus symbol");
		}

		/// <summary>
		/// Count the number of Quick Hit symbols that are there in this request, for now this
		/// only applies if the quick hit symbol is in Free Games during Locking Wild Round
		/// </summary>
		/// <param name="reelSetID"></param>
		/// <param name="reelID"></param>
		/// <returns></returns>
		private bool CountQuickHitSymbol(int reelSetID, int reelID)
		{
			bool count = true;

			// Currently this case only applies during normal QH fever and/or 3x/2x round, not locked wilds round
			if (reelSetID != (int)ReelSetIds.LOCKED_WILDS)
			{
				count = true;
			}
			else
			{
				// Count any quick hit symbols that have landed in locking wilds,
				// in particular if a locked wild has landed, nullify the amount it can count for
				// use as anticipation
				HydraSlotReel hydraSlotReel = pListReelSets[reelSetID].GetHydraSlotReel(reelID);
				for (int symbolIndex = 1; symbolIndex <= nVisibleRows; symbolIndex++)
				{
					HydraSymbol symbol = hydraSlotReel.GetReelSymbol(symbolIndex);
					if (symbol.GetIndex() == (int)SymbolTypes.QUICK_HIT)
					{
						SlotSymbolPosition locationForWild = new SlotSymbolPosition(reelID, symbolIndex);
						// During the locking wilds round, a quick hit that sits on a position
						// already locked as a wild does not count toward anticipation. The reel
						// counts as soon as any quick hit on it is not locked. It stays true when
						// no quick hit is found at all, but the caller already requires at least
						// one.
						if (lockingWildLocations.Contains(locationForWild))
						{
							count = false;
						}
						else
						{
							count = true;
							break;
						}
					}
				}
			}

			return count;
		}

		/// <summary>
		/// Add Locking Symbols to a list that will need to be tracked for reset
		/// on each re-spin
		/// </summary>
		/// <param name="reelSetID"></param>
		/// <param name="reelID"></param>
		private void AddLockingSymboLocation(int reelSetID, int reelID)
		{
			HydraSlotReel hydraSlotReel = pListReelSets[reelSetID].GetHydraSlotReel(reelID);

			// Play anim for each and track them constantly
			for (int symbolIndex = 1; symbolIndex <= nVisibleRows; symbolIndex++)
			{
				HydraSymbol symbol = hydraSlotReel.GetReelSymbol(symbolIndex);
				if (symbol.SymbolIsWild())
				{
					SlotSymbolPosition wildPosition = new SlotSymbolPosition(reelID, symbolIndex);
					// Add if it isn't in there
					if (!lockingWildLocations.Contains(wildPosition))
					{
						symbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
						pAssetMap.pSample_QHF_LockedWild.Play();
						lockingWildLocations.Add(wildPosition);

						// Reel set 3 uses the ONLY_ALLOWED collectables filter, so each newly
						// locked position is added as a tracked row. The matching removal happens
						// when free spins end.
						pSlotCollectablesManager.filterTableController.RowFilterAdd(3, reelID, symbolIndex);
					}
					else
					{
						// A wild already locked on an earlier spin has its animation switched off,
						// so only new locks animate and play the lock sound.
						symbol.SetAnimationEnabled(false);
					}
				}
			}
		}

		#region Methods Regarding Locked Wilds
		/// <summary>
		/// Retrieving bonus symbol for quick hit shaking effect
		/// </summary>
		/// <param name="reel"></param>
		/// <returns></returns>
		private HydraSymbol GetBonusSymbol(HydraSlotReel reel)
		{
			HydraSymbol foundSymbol = null;

			for (int i = 1; i <= nVisibleRows; i++)
			{
				HydraSymbol currSymbol = reel.GetReelSymbol(i);
				// The check requires a bonus symbol that is not also a scatter, so the quick hit
				// scatter is never picked as the shaking bonus. Null is returned when no bonus is
				// visible.
				if (currSymbol.IsBonusSymbol() && !currSymbol.IsScatterSymbol())
				{
					foundSymbol = currSymbol;
					return foundSymbol;
				}
			}

			return foundSymbol;
		}
		#endregion

		/// <summary>
		/// Change the Storyboard depending on win or loss and free vs regular games
		/// </summary>
		public override void StartStoryboardMusic(float fFadeInTime)
		{
            // A storyboard tune is drawn from the selector on every call, including during free
            // spins, when it is not faded in.
            m_pSampleStoryBoardMusic = pAssetMap.pSamples_reelSpins[pStoryBoardSelector.GetNextIndex()];
		  
			
			// Only attempt to play music when not doing free spins
			if (!IsDoingFreeSpins && m_pSampleStoryBoardMusic != null)
			{
				m_pSampleStoryBoardMusic.SetFadeIn(fFadeInTime);
			}
			FadeOutIntro(fFadeInTime);

		}

		/// <summary>
		/// Stop playing the storyboard music
		/// </summary>
		public override void StopStoryboardMusic(float fFadeOutTime)
		{
			// A fade-out is requested only for a tune that is still playing.
			if (m_pSampleStoryBoardMusic != null && m_pSampleStoryBoardMusic.IsPlaying())
			{
				m_pSampleStoryBoardMusic.SetFadeOut(fFadeOutTime);
			}
		}

		/// <summary>
		/// Event received when player clicks on the 'info' button to bring up the paycharts
		/// </summary>
		/// <param name="e">EventArgs given from the event</param>
		public override void HandleShowPaycharts(SlotEvent e)
		{
			base.HandleShowPaycharts(e);
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		/// <summary>
		/// Event received when player clicks on the 'next' arrow to progress to the next paytable
		/// </summary>
		/// <param name="e">EventArgs given from the event</param>
		public override void HandleNextPaychart(SlotEvent e)
		{
			base.HandleNextPaychart(e);
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		/// <summary>
		/// Event received when player clicks on the 'previous' arrow to retreat to the previous paytable
		/// </summary>
		/// <param name="e">EventArgs given from the event</param>
		public override void HandlePreviousPaychart(SlotEvent e)
		{
			base.HandlePreviousPaychart(e);
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		/// <summary>
		/// Event received when player clicks on the 'X' to go back to the game
		/// </summary>
		/// <param name="e">EventArgs given from the event</param>
		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		/// <summary>
		/// Let the system know collectables is enabled or not depending on the game policy for collecting
		/// </summary>
		public override bool CollectablesEnabled()
		{
			return true;
		}

		/// <summary>
		/// Debug setup to test different aspects of collectables including special rules for locking wilds
		/// </summary>
		/// <param name="collectableInfo"></param>
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			collectableInfo.SetReelSetInfo(0, COLLECTABLE_SYMBOL_COUNT, -1); // no special filter
			collectableInfo.SetReelSetInfo(1, COLLECTABLE_SYMBOL_COUNT, (int)CollectableFilters.BONUS); // filter against bonus defined in quickhits game
			collectableInfo.SetReelSetInfo(2, COLLECTABLE_SYMBOL_COUNT, (int)CollectableFilters.NONE_ALLOWED); // don't track symbols in locking wild section
			collectableInfo.SetReelSetInfo(3, COLLECTABLE_SYMBOL_COUNT, (int)CollectableFilters.ONLY_ALLOWED); // only track locked wilds in this section
		}

		/// <summary>
		/// This method handles updating the logic for anything that needs to be updated during this game
		/// </summary>
		public override void UpdateGame()
		{
			base.UpdateGame();

			dummySoundSprite.Update();
			dummyTimerSprite.Update();

			// Update the PhantomSprite pickem game
			if(pickemBonus != null)
				pickemBonus.Update();

			pFreeSpinReelFrameSprite.Update();

			// Update tally screen objects
			pSprite_TallyScreenBackdrop.Update();
			tallyScreenEnter.Update();
			tallyScreenLoop.Update();
			tallyScreenExit.Update();
			freeSpinOutParticleSprite.Update();
			// Tally font for rackup
			tallyFontSprite.Update();

			// Sprites power up for locking wilds
			UpdateSprites(lockedWildSprites);
			// Look into anticipation for QH Fever
			UpdateSprites(pSprites_ClumpAnticipation);
			// The main reel set is restored only after the trans-out timer finishes, so the free
			// spin set stays on screen through the fades.
			if (isTransitionFromTallyScreen && dummyTimerSprite.ActionsComplete())
			{
				SetActiveReelSetToMain();

				CheckToPlayFiveOfAKind();

				isTransitionFromTallyScreen = false;
				// The accumulator is reset last, so the next tally screen counts up from zero.
				tallyAccumulator.Reset();
			}
		}

		private void UpdateSprites(IEnumerable<PhantomSprite> sprites)
		{
			foreach (PhantomSprite sprite in sprites)
			{
				if (sprite != null)
					sprite.Update();
			}
		}

		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();

			pSprite_fiveOfAKindAEComp.Update();
			pSprite_BonusTimer.Update();
			fsAnimTimer.Update();
			pReelFrame.Update();

			// Pass through this secondary loop that manages the 2x, 3x sprite, and anticipation object
			// for quick fever
			foreach (PhantomSprite qhFeverAnticipation in pSprites_ClumpAnticipation)
			{
				qhFeverAnticipation.Update();
			}
		}

		/// <summary>
		/// This method goes through and draws all the necessary symbol overlay layer objects during this game
		/// </summary>
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();

			pSprite_fiveOfAKindAEComp.Draw();
			DrawSprites(lockedWildSprites);
			DrawSprites(pSprites_ClumpAnticipation);
		}

		/// <summary>
		/// This method draws everything else before the symbol overlay layer
		/// </summary>
		public override void RenderPreSymbolLayer()
		{
			// For controller bg animations
			pReelFrame.Draw();
			base.RenderPreSymbolLayer();
		}

		/// <summary>
		/// Reset any logic for game between spins
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			nBonusSymbolsLanded = 0;
			nQuickHitSymbolsLanded = 0;

			// The bonus-forcing stops are rebuilt on every spin.
			GenerateCheatToTriggerFreeSpins();

			// Locked wild overlays are hidden at the start of every spin. UpdateLockingWildSymbols
			// shows them again after the reels land.
			foreach (PhantomSprite sprite in lockedWildSprites)
			{
				if (sprite != null)
					sprite.SetFadeLevel(1f);
			}

			// Queues left over from the previous spin are dropped, so the arrows can fire again.
			foreach (PhantomSprite sprite in pSprites_ClumpAnticipation)
			{
				sprite.ClearActionsQueue();
			}
		}

		/// <summary>
		/// When a spin occurs, do anything that makes sense if the user spins the reels
		/// </summary>
		public override void SetAllReelsToSpin()
		{
			base.SetAllReelsToSpin();
			// The clump guard runs only while the QH fever set is the active one.
			HydraReelSet qhFeverSet = pListReelSets.At((int)ReelSetIds.QH_FEVER);
			if (qhFeverSet.GetIsActive())
				PreventAnyAnticipationsOnStartOfSpin(qhFeverSet);
		}

		public override void UpdateSpinningReelsState()
		{
			base.UpdateSpinningReelsState();

			// Quickhits Anticipation needs to be updated on each spin
			HydraReelSet qhFeverSet = pListReelSets.At((int)ReelSetIds.QH_FEVER);
			// Anticipation is checked every frame while fever reels spin, and only during free
			// spins.
			if (IsDoingFreeSpins && qhFeverSet.GetIsActive())
				DoQuickHitAnticipationWork(qhFeverSet);
		}

		/// <summary>
		/// Method that checks for each reel and the behavior anticipation on the reels that
		/// contain the 2 and/or 3 Quickhits Clump Symbol
		/// </summary>
		/// <param name="qhFeverReelSet"></param>
		private void DoQuickHitAnticipationWork(HydraReelSet qhFeverReelSet)
		{
			int i, reelPosCurr;

			// start at 1, since 2x3x clump is not in 1st reel, so we can ignore
			int iIndex = FIRST_CLUMP_ENTRY;
			int iLastPosition = qhFeverReelSet.GetNumberOfReels() - 1; // 5th reel is never need for anticipation, 
																	  // so we can ignore

			float fTimeNow = PhantomUtil.PhantomGetTimeMS();

			for (i = iIndex; i < iLastPosition; i++)
			{
				// check to see if this reel is coming up
				reelPosCurr = qhFeverReelSet.GetReel(i).GetReelPosition();

				PhantomSprite anticipArrowSprite;
				bool bSoundPlayedOnce = false;

				// A spinning reel is inside its clump window when its position lies between the
				// ending and beginning index, inclusive. For reel 1 that is positions 2 through
				// 19. The loop only visits reels 1 to 3, so the 0..0 windows on the first and last
				// reel never matter here.
				if (reelPosCurr <= iClumpIndicesBeginning[i] && reelPosCurr >= iClumpIndicesEnding[i]
					&& qhFeverReelSet.GetReel(i).IsSpinning())
				{
					anticipArrowSprite = pSprites_ClumpAnticipation[i];

					// The arrow only restarts once its previous fade and animation queue has
					// drained. This keeps one pass of a clump from restarting the effect every
					// frame.
					if (anticipArrowSprite.ActionsComplete())
					{
						// Play Sound with the clump effect, but only to avoid any clashes with the reel stopping sound
						if (!bInstaSpinsEnabled)
						{
							anticipArrowSprite.QueueFade(fTimeNow, 0f, 1f, 0f);
							anticipArrowSprite.QueueStartAnimation(fTimeNow);
						}
						bSoundPlayedOnce = true;
					}

					if (bSoundPlayedOnce)
						pAssetMap.pSample_QHPasses[nSoundIndexForQHPassBy++ % MAX_PASS_SOUNDS].Play();
				}
			}
		}

		/// <summary>
		/// This prevents any unnecessary sounds or visual anticipation to trigger when the quick fever
		/// set has not finished spinning down and the user spins again, in particular,
		/// if the card is present towards the beginning, since the slot reels spin down slower
		/// </summary>
		/// <param name="qhReelSet"></param>
		private void PreventAnyAnticipationsOnStartOfSpin(HydraReelSet qhReelSet)
		{
			PhantomSprite anticipArrowSprite;
			float fTimeNow = PhantomUtil.PhantomGetTimeMS();

			for (int i = 0; i < qhReelSet.GetNumberOfReels(); i++)
			{
				if (AreAnyClumpsPresentOnReel(qhReelSet.GetReel(i), i))
				{
					anticipArrowSprite = pSprites_ClumpAnticipation[i];
					if (!bInstaSpinsEnabled)
					{
						// These dummy actions keep ActionsComplete false for 750 ms. While that
						// holds, a clump that is still in view as a new spin starts cannot
						// retrigger the arrow and pass sound. This method checks every reel,
						// including reels 0 and 4, whose windows match only position 0.
						anticipArrowSprite.QueueDummyAction(fTimeNow + fClumpSpinOffDuration, 1f);
						anticipArrowSprite.QueueDummyAction(fTimeNow + fClumpSpinOffDuration, 1f);
					}
				}
			}
		}

		/// <summary>
		/// This method checks whether a clump is present is the current reel data
		/// </summary>
		/// <param name="qhReel"></param>
		/// <param name="iReelId"></param>
		/// <returns></returns>
		private bool AreAnyClumpsPresentOnReel(HydraSlotReel qhReel, int iReelId)
		{
			int nCurrentReelPosition = qhReel.GetReelPosition();

			// The range is inclusive at both ends and uses the hard coded tables, so it assumes
			// the fever reel strips those tables were built for.
			return (nCurrentReelPosition <= iClumpIndicesBeginning[iReelId]
				&& (nCurrentReelPosition >= iClumpIndicesEnding[iReelId]));
		}

		/// <summary>
		/// This method specifically inserts any pre pay bonuses that may exist to trigger
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// To exhaust any scenarios where the user stops a spin very quickly because excitement mode
			// is still playing his may cause a problem where the queue is empty, having a default bonus
			// just to handle exhausts those scenarios
			if (!fsAnimTimer.ActionsComplete())
				AddWaitBonusToQueue(theQueue);

			InitializeBonusForMainReelSet(theQueue);
			// Locked wilds are re-applied before the five of a kind check, so the check sees the
			// forced wild symbols.
			UpdateLockingWildSymbols();

			// Having 5 of a kind above all else would be the only one that has priority to play since 
			// in the first instance of it happening, the visual symbols will not have settled for the 
			// next win to casacde, so playing a five of a kind would cause a visual issue
			if (CheckToPlayFiveOfAKind())
				AddFiveOfaKindBonus(theQueue);
		}

		/// <summary>
		/// Adding a wait bonus that lets the bonus symbol animation finish before continuing
		/// </summary>
		/// <param name="theQueue"></param>
		private void AddWaitBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation waitBonus = new BonusInformation();
			waitBonus.fTimeToShowTriggered = 0f;
			waitBonus.fTimeToTransitionOutOf = 0f;
			waitBonus.iUniqueID = (int)BonusStates.BONUS_STATE_LAST_RESORT;

			AddBonusToQueue(waitBonus, theQueue);
		}

		/// <summary>
		/// This method forces any new locked wilds created to stay 
		/// </summary>
		private void UpdateLockingWildSymbols()
		{
			HydraReelSet lockedWildSet = pListReelSets.At((int)ReelSetIds.LOCKED_WILDS);
			if (IsDoingFreeSpins && lockedWildSet.GetIsActive())
			{
				for (int i = 0; i < lockingWildLocations.Size(); i++)
				{
					SlotSymbolPosition wildPosition = lockingWildLocations.At(i);

					int reelId = wildPosition.reel;
					int rowIndex = wildPosition.row;

					// The sprite slots are indexed by position in the locked list, not by reel and
					// row. There are 15 slots for the 5 x 3 grid, and positions in the list are
					// unique. A slot that already exists is just made visible again.
					if (lockedWildSprites[i] == null)
					{
						PhantomSprite newSprite = new PhantomSprite();

						newSprite.CreateFromAnimatingAEComposition(pAssetMap.pAEComps_Symbols[
							(int)SymbolTypes.GOLDEN_M].Clone());
						newSprite.SetMidPosition(lockedWildSet.GetSymbolMidPosition(reelId, rowIndex));
						newSprite.SetFadeLevel(0);

						lockedWildSprites[i] = newSprite;
					}
					else
					{
						lockedWildSprites[i].SetFadeLevel(0);
					}

					// Rewriting the landed symbol to WILD_REDUX with the golden M art keeps the
					// position wild in the evaluated result, whatever the reel strip actually
					// stopped on.
					lockedWildSet.SetSymbolType(reelId, rowIndex, (int)SymbolTypes.WILD_REDUX);

					HydraSymbol wildSymbol = lockedWildSet.GetHydraSymbolImage(reelId, rowIndex);
					wildSymbol.ClearListOfAECompsAsSymbolsAnimations();
					wildSymbol.SetAECompAsSymbolAnimation(pAssetMap.pAEComps_Symbols[(int)SymbolTypes.GOLDEN_M]);
					wildSymbol.SetRenderBehavior(false, true);
				}
			}
		}

		/// <summary>
		/// Adding five of a kind scenario to the clean up sequence of a game, whether it's
		/// an on demand casacde or a free spin
		/// </summary>
		/// <param name="theQueue"></param>
		private void AddFiveOfaKindBonus(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation fiveKind = new BonusInformation();
			fiveKind.fTimeToTransitionOutOf = 0f;
			fiveKind.fTimeToShowTriggered = 0f;
			fiveKind.bHideHUDItems = false;
			fiveKind.iUniqueID = (int)BonusStates.FIVE_KIND;

			AddBonusToQueue(fiveKind, theQueue);
		}

		/// <summary>
		/// This method check the current main symbol to check if their are three bonus symbols that would
		/// trigger the pickem game and 10 free games
		/// </summary>
		private void InitializeBonusForMainReelSet(PhantomArrayList<BonusInformation> theQueue)
		{
			HydraReelSet mainSet = pListReelSets.At((int)ReelSetIds.MAIN);
			if (!bTestBaseGameOnly && mainSet.GetIsActive() && mainSet.GetTotalNumberOfSymbolsOnReels((int)SymbolTypes.QUICK_HIT_BONUS,
				true) >= 3)
			{
				controller.SetBonusSprites(bonusSprites);

				controller.SetBonusSymbols(bonusSymbols);

				AddPickemBonusToQueue(theQueue);
				AddFreeSpinsBonusToQueue(theQueue);
			}
		}

		private void AddPickemBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pickem = new BonusInformation();
			pickem.bNeedsToShowPaylineInfo = true;
			pickem.bNeedToShowTriggeredText = true;
			pickem.eTaskType = BonusRoundTasks.BONUS;
			// The triggered display holds for 5 in insta-spin mode and 50 otherwise.
			pickem.fTimeToShowTriggered = bInstaSpinsEnabled ? 5f : 50f;
			pickem.fTimeToTransitionOutOf = 0f; // has no transition out
			pickem.iUniqueID = (int)BonusStates.PICKEM;

			// Need to see what bonus symbols are there to show
			HydraReelSet mainSet = pListReelSets.At(0);
			PhantomArrayList<HydraSymbol> bonusSymbols = new PhantomArrayList<HydraSymbol>();

			HydraReelSetIterator reelSetCycler = new HydraReelSetIterator(mainSet, false);
			while (reelSetCycler.GetNext())
			{
				if (reelSetCycler.pSymbol.GetIndex() == (int)SymbolTypes.QUICK_HIT_BONUS)
					bonusSymbols.Add(reelSetCycler.pSymbol);
			}

			// create dummy winning line info to display the correct bonuses that won the pickem game
			WinningLineInfo bonusInfo = new WinningLineInfo();
			bonusInfo.SetSymbolsInPayline(bonusSymbols);
			bonusInfo.winningSymbolCount = bonusSymbols.Count;
			bonusInfo.winningLineType = WinningLineTypes.SCATTER;
			// This win is the scatter pay for the number of bonus symbols found, times the total
			// bet. For example, a pay of 2 with a total bet of 30 gives 60 credits.
			bonusInfo.creditsWon = pSymbols[(int)SymbolTypes.QUICK_HIT_BONUS].GetSymbolPay(bonusSymbols.Count)
				* GetTotalBetAmount(true);

			bonusInfo.text = mainSet.GetLinePayTextForPayline(-1, 
                bonusInfo.creditsWon, GetMultiplierForPayout());
			
            mainSet.AddWinningLine(bonusInfo);

			theQueue.Add(pickem);
		}

		private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation freeSpins = new BonusInformation();

			freeSpins.bNeedsToShowPaylineInfo = true;
			freeSpins.bNeedToShowTriggeredText = true;
			freeSpins.eTaskType = BonusRoundTasks.FREE_SPINS;
			freeSpins.fTimeToShowTriggered = 0f;
			freeSpins.fTimeToTransitionOutOf = 0f; // has no transition out
			// The initial free spin count is looked up for 3 bonus symbols, which is the trigger
			// count checked above.
			freeSpins.iFreeSpinCount = mathModel.GetNumberOfInitialFreeSpins(3);
			freeSpins.iUniqueID = (int)BonusStates.FREE_SPINS;
			freeSpins.m_bUsePayoutTaskQueue = true;
			freeSpins.line.winningLineType = WinningLineTypes.BONUS;

			SetWinningLinesForBonus(freeSpins, (int)ReelSetIds.MAIN);
			AddTransInFreeSpinToQueue(freeSpins.m_TaskQueue);
			AddBonusToQueue(freeSpins, theQueue);
		}

		private void AddTransInFreeSpinToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation animatedFreeSpins = new BonusInformation();
			animatedFreeSpins.bNeedsToShowPaylineInfo = false;
			animatedFreeSpins.bNeedToShowTriggeredText = true;
			animatedFreeSpins.eTaskType = BonusRoundTasks.BONUS;
			animatedFreeSpins.fTimeToShowTriggered = 0f;
			// The trans-in holds for 4000 normally and for 1 in insta-spin mode.
			animatedFreeSpins.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 1f : 4000f;
			animatedFreeSpins.iUniqueID = (int)BonusStates.FREE_SPIN_TRANS_IN;

			AddBonusToQueue(animatedFreeSpins, theQueue);
		}

		/// <summary>
		/// This data is loaded for HydraPlayerStats class so that the QH Fever bonus to run properly
		/// </summary>
		private void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetID)
		{
			PhantomArrayList<HydraSymbol> winningSymbols = new PhantomArrayList<HydraSymbol>();

			HydraSymbol symbol = null;

			// Get the reel set to inspect
			HydraReelSet pMainReelSet = pListReelSets.At(iSetID);

			int i, j;

			WinningLineInfo payoutInfo = new WinningLineInfo();

			payoutInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;


			// Iterate through reels first
			for (i = 0; i < pMainReelSet.GetNumberOfReels(); i++)
			{
				for (j = 1; j <= pMainReelSet.GetNumberOfVisibleRowsForReel(i); j++)
				{
					symbol = pMainReelSet.GetHydraSymbolImage(i, j);

					if (symbol.IsBonusSymbol())
					{
						payoutInfo.AddSymbolOfInterest(i, j);
						payoutInfo.SetWinningHydraSymbol(symbol);
						winningSymbols.Add(symbol);
						// Only the first bonus symbol on each reel is taken, so a reel adds at
						// most one symbol of interest.
						break;
					}
				}
			}

			payoutInfo.winningSymbolCount = winningSymbols.Size();
			payoutInfo.SetSymbolsInPayline(winningSymbols);

			if (pBonusInfo.bNeedsToShowPaylineInfo)
				pMainReelSet.AddWinningLine(payoutInfo);

			pBonusInfo.line = payoutInfo;
		}

		/// <summary>
		/// This method initializes all setup functionality right before a bonus round is going to be
		/// triggered
		/// </summary>
		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();

			if (GetCurrentBonusID() == (int)BonusStates.PICKEM)
			{
				float fTimeNow = PhantomUtil.PhantomGetTimeMS();
				dummySoundSprite.QueueFadeInSound(fTimeNow, 0f, pAssetMap.pSample_Set3_AlarmBell, false);
			}
		}

		/// <summary>
		/// This method is triggered when the bonus is about to start and will initialize various initial data for
		/// the bonus
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();

			switch (GetCurrentBonusID())
			{
				case (int)BonusStates.FIVE_KIND:
					float fTimeNow = PhantomUtil.PhantomGetTimeMS();

					if (!bInstaSpinsEnabled)
					{
						pSprite_fiveOfAKindAEComp.QueuePlaySound(fTimeNow, pAssetMap.pSample_QHB_5aK);
						pSprite_fiveOfAKindAEComp.QueueStartAnimation(fTimeNow);
						pSprite_BonusTimer.QueueDummyAction(fTimeNow + pSprite_fiveOfAKindAEComp.GetAnimatingComposition().
							GetAnimationDuration(), 1f);
						pSprite_fiveOfAKindAEComp.QueueFade(fTimeNow, 0f, 1f, 0f);
					}

					break;
				case (int)BonusStates.PICKEM:
					InitPickemBonus();
					break;
				case (int)BonusStates.FREE_SPIN_TRANS_IN:
					InitTransInBonus();
					break;
				case (int)BonusStates.FREE_SPIN_TRANS_OUT:
					InitTransOutBonus();
					break;
				case (int)BonusStates.TALLY_SCREEN:
					InitTallyScreen();
					break;
			}
		}

		/// <summary>
		/// The main logic update loop that handles what to do for current bonus on every update cycle
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateBonus();

			switch (GetCurrentBonusID())
			{
				case (int)BonusStates.BONUS_STATE_LAST_RESORT:
					// The wait ends when the bonus symbol animation timer runs out or when the
					// player releases the mouse.
					if (fsAnimTimer.ActionsComplete() || PhantomUtil.IsMouseButtonUp())
						CheckPayoutStatus();
					break;
				case (int)BonusStates.FIVE_KIND:
					// The five of a kind overlay fades out only after the timer set to its
					// animation length has run out. In insta-spin mode nothing was queued, so it
					// finishes at once.
					if (pSprite_BonusTimer.ActionsComplete())
					{
						float fTimeNow = PhantomUtil.PhantomGetTimeMS();
						pSprite_fiveOfAKindAEComp.QueueFade(fTimeNow, 1f, 0f, 0f);
						CheckPayoutStatus();
					}
					break;
				case (int)BonusStates.PICKEM:
					// In insta-spin mode the pick game is never updated. It is torn down and
					// finished at once.
					if (!pickemBonus.IsFinished() && !bInstaSpinsEnabled)
					pickemBonus.UpdateBonus();
					else
					{
						// Pattern that follows the clean up of a pickem game
						pickemBonus.DeInit();
						pickemBonus.ResetState();
						controller.DeInit();

						// Mandatory call to wrap up bonus and initiate the transition in to free spins
						CheckPayoutStatus();
					}
					break;
				case (int)BonusStates.FREE_SPIN_TRANS_IN:
					UpdateTransInBonus();
					break;
				case (int)BonusStates.TALLY_SCREEN:
					UpdateTallyScreen();
					break;
				case (int)BonusStates.FREE_SPIN_TRANS_OUT:
					CheckPayoutStatus();
					break;
			}
		}

		/// <summary>
		/// Retrieving the multiplier for a regular payouts
		/// </summary>
		/// <returns></returns>
		public override int GetMultiplierForPayout()
		{
			int multiplier = base.GetMultiplierForPayout();
			if (IsDoingFreeSpins)
			{
				// During free spins the base multiplier is replaced. The 3x round gives 3, the 2x
				// round gives 2, and every other round, including -1, gives 1.
				switch (winningRound)
				{
					case (int)FreeSpinRounds._3X_ROUND:
						multiplier = 3;
						break;
					case (int)FreeSpinRounds._2X_ROUND:
						multiplier = 2;
						break;
					default:
						multiplier = 1;
						break;
				}
			}
			return multiplier;
		}
		#region TallyScreen Init and Update  
		private void InitTallyScreen()
		{
			float fTimeNow = PhantomUtil.PhantomGetTimeMS();

			// Reset sub-game state
			m_eSubGameState = (int)TallyStates.START_RACK_UP;

			// Initial screen fade in
			if (!bInstaSpinsEnabled)
			{
				dummySoundSprite.QueueFadeInSound(fTimeNow, 50f, pAssetMap.pSample_QHB_TransOut, false);
				pSprite_TallyScreenBackdrop.QueueFade(fTimeNow, 0f, fTallyBackdropMaxFade, 100f);
				tallyScreenEnter.QueueFade(fTimeNow, 0f, 1f, 0f);
				tallyScreenEnter.QueueStartAnimation(fTimeNow);

				// The looping screen and the tally text start 500 after the enter animation, at
				// the same moment the enter animation fades out.
				fTimeNow += 500f;

				tallyScreenLoop.QueueFade(fTimeNow, 0f, 1f, 0f);
				tallyScreenLoop.QueueStartAnimation(fTimeNow);

				tallyScreenEnter.QueueFade(fTimeNow, 1f, 0f, 0f);
				//Tally font 
				tallyFontSprite.QueueFade(fTimeNow, 0f, 1f, 0f);
				// The last flag switches the number format when the bet per line is at least 100.
				tallyFontSprite.SetText(HydraUtil.GetFormattedNumberStringFromPennies(0, true, m_iBetPerLine >= 100, true));

				pSlotCelebrationManager.StopFreeSpinMusic();
				// START_RACK_UP waits on this 500 hold before beginning the count.
				dummyTimerSprite.QueueDummyAction(fTimeNow, 500f);
			}
		}

		private void UpdateTallyScreen()
		{
			float fTimeNow = PhantomUtil.PhantomGetTimeMS();

			tallyAccumulator.Update((SlotMachineDenominations)m_eCurrentDenomination, ShowAsCash, m_iBetPerLine);

			tallyFontSprite.SetText(HydraUtil.GetFormattedNumberStringFromPennies(
				tallyAccumulator.GetCurrentValue(), true, m_iBetPerLine >= 100, true));
			tallyFontSprite.Update();

			if (m_eSubGameState == (int)TallyStates.START_RACK_UP)
			{
				if (dummyTimerSprite.ActionsComplete())
				{
					EndPaylineCycling();

					// Get the total win
					long lWinAmount = m_i64FreeSpinWinAmount + pSymbols[(int)SymbolTypes.QUICK_HIT_BONUS].GetSymbolPay(3)
						* GetTotalBetAmount(true);
					// The count-up runs for the length of the final rack-up loop sample, so the
					// numbers and the sound end together.
					tallyAccumulator.Add(lWinAmount, pAssetMap.pSample_QHB_FinalRackUp_Loop.GetSampleLength(), fTimeNow);

					// End the sound immediately and wait some time
					dummySoundSprite.QueueFadeInSound(fTimeNow, 0f, pAssetMap.pSample_QHB_FinalRackUp_Loop, false);
					dummyTimerSprite.QueueDummyAction(fTimeNow, pAssetMap.pSample_QHB_FinalRackUp_Loop.GetSampleLength());

					// Advance state
					m_eSubGameState = (int)TallyStates.HANDLE_RACK_UP;
				}
			}
			else if (m_eSubGameState == (int)TallyStates.HANDLE_RACK_UP)
			{
				// The rack-up ends when the count finishes, when a click skips it, or always in
				// insta-spin mode. Skipping awards the remaining credits at once.
				if (!tallyAccumulator.IsAdjusting() || PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
				{
					bool wasAdjusting = false;
					// Finish rackup
					if (tallyAccumulator.IsAdjusting())
					{
						tallyAccumulator.AwardRemainingCredits();
						wasAdjusting = true;
					}

					//Rack up Stop
					if (PhantomUtil.IsMouseButtonUp())
					{
						dummySoundSprite.ClearActionsQueue();
						dummySoundSprite.QueueFadeOutSound(fTimeNow, 1500f, pAssetMap.pSample_QHB_TransOut, false);
					}


					// Advance state
					m_eSubGameState = (int)TallyStates.END_RACK_UP;

					// A skipped count fades out the loop, while a count that finished naturally
					// plays the stop sting and holds 1000 so the value can settle.
					if (wasAdjusting)
					{
						if (!bInstaSpinsEnabled)
						{
							// Small delay as it shows final values
							dummyTimerSprite.QueueDummyAction(fTimeNow, 0f);
							// fade out the rackup sound
							dummySoundSprite.QueueFadeOutSound(fTimeNow, 50f, pAssetMap.pSample_QHB_FinalRackUp_Loop, false);
						}
					}
					else
					{
						// fade in the rack up stop loop
						if (!bInstaSpinsEnabled)
						{
							dummySoundSprite.QueueFadeInSound(fTimeNow, 0f, pAssetMap.pSample_QHB_FinalRackUp_Stop, false);
							dummyTimerSprite.QueueDummyAction(fTimeNow, 1000f); // give a little delay to see values settle
						}
					}
				}
			}
			else if (m_eSubGameState == (int)TallyStates.END_RACK_UP)
			{
				// The payout check waits for the hold queued above before leaving the tally.
				if (dummyTimerSprite.ActionsComplete())
				{
					// Mandatory call to handle transition
					CheckPayoutStatus();
				}
			}
		}
		#endregion

		private void InitTransOutBonus()
		{
			float fTimeNow = PhantomUtil.PhantomGetTimeMS();

			///////////////////////////////
			#region Alert Finishing Free Spins house keeping neccessary to make this game resume to regular game behavior
			// Give signal to outside wrapper that Free Spins are over, so that the game does not act funny or
			// go through a weird loading process
			if (bInstaSpinsEnabled)
			{
				// In insta-spin mode the end-of-bonus broadcast is sent at once and every fade
				// below is skipped.
				SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(m_i64FreeSpinWinAmount, m_eCurrentDenomination,
							bDreamWorld, IsDoingFreeSpins, winningRound + 10));
			}
			#endregion
			////////////////////////
			else
			{
				// start transition
				fTimeNow += 500f;

				float fFadeDuration = 200f;
				// Attach particle system that cells the free spin frame withe locking wilds
				freeSpinOutParticleSprite.QueueStartAnimation(fTimeNow);


				// fade in the tally screen and fade out the main one
				pSprite_TallyScreenBackdrop.QueueFade(fTimeNow, fTallyBackdropMaxFade, 0f, fFadeDuration);
				tallyScreenEnter.QueueFade(fTimeNow, 1f, 0f, fFadeDuration);
				tallyScreenLoop.QueueFade(fTimeNow, 1f, 0f, fFadeDuration);
				tallyScreenExit.QueueFade(fTimeNow, 0f, 1f, fFadeDuration);
				tallyFontSprite.QueueFade(fTimeNow, 1f, 0f, fFadeDuration);
				tallyScreenExit.QueueFade(fTimeNow, 1f, 0f, fFadeDuration);

				// Since the above animations just queued will take some time, just add some delay padding
				// so that we make sure that is completed
				fTimeNow += 500f;
			}


			// After this reset, winningRound is -1, which matches no round. GetMultiplierForPayout
			// falls back to 1, and the trans-in switch maps it to no reel set.
			ResetWinningRound();

			if (!bInstaSpinsEnabled)
				dummyTimerSprite.QueueDummyAction(fTimeNow, 0f); // dummy action just to handle cases depending on how long the particle last for

			// Sweep all lock wild symbols counting
			for (int i = 0; i < lockedWildSprites.Length; i++)
			{
				// Clearing the slots forces fresh sprites the next time a locking wilds round
				// locks positions.
				lockedWildSprites[i] = null;
			}

			// Convert any special symbols into non special choices in the locking wild reel when the free spin
			// game ends
			if (winningRound == (int)FreeSpinRounds.LOCKED_WILDS_ROUND)
			{
				HydraReelSet lockedWildSet = pListReelSets.At((int)ReelSetIds.LOCKED_WILDS);
				for (int i = 0; i < lockingWildLocations.Size(); i++)
				{
					SlotSymbolPosition wildPosition = lockingWildLocations.At(i);

					int reelId = wildPosition.reel;
					int rowIndex = wildPosition.row;

					lockedWildSet.SetSymbolType(reelId, rowIndex, (int)SymbolTypes.WILD_REDUX);

					HydraSymbol wildSymbol = lockedWildSet.GetHydraSymbolImage(reelId, rowIndex);
					wildSymbol.ClearListOfAECompsAsSymbolsAnimations();
					wildSymbol.SetAECompAsSymbolAnimation(pAssetMap.pAEComps_Symbols[(int)SymbolTypes.GOLDEN_M]);
				}
			}

			// Collectable rows are removed while the location list still holds them. The list is
			// cleared only afterwards, because the removal loop reads it.
			ClearCollectablesOnLockingWilds();
			lockingWildLocations.Clear();

			if (!bInstaSpinsEnabled)
			{
				pFreeSpinReelFrameSprite.QueueFade(fTimeNow, 1f, 0f, 0f);

				// Remove activity on the lcoked wilds frame
				pReelFrame.QueueChangeAnimatingTilemap(fTimeNow, pAssetMap.pAEComp_QHFeverLayout_BaseReelPlate_AECompData);

				// Change back the base game such as the base reel frame
				spriteReelPlate.QueueChangeAnimatingTilemap(fTimeNow, pAssetMap.pAEComp_Backgrounds_BaseBackground_AECompData);
				// Since after tear down , the free spin indicators are gone, have the screenplate fade in
				spriteReelPlate.QueueFade(fTimeNow, 0f, 1f, 0f);
			}

			// UpdateGame watches this flag. Once dummyTimerSprite drains, it switches back to the
			// main reel set and clears the tally.
			isTransitionFromTallyScreen = true;
		}

		/// <summary>
		/// Resetting winning round variable to clear all potentials states
		/// </summary>
		private void ResetWinningRound()
		{
			winningRound = -1;
		}

		/// <summary>
		/// Resetting all collectables still in the collectables system so that they won't be drawn
		/// </summary>
		private void ClearCollectablesOnLockingWilds()
		{
			for (int i = 0; i < lockingWildLocations.Count; i++)
			{
				pSlotCollectablesManager.filterTableController.
					RowFilterRemove(3, lockingWildLocations.At(i).reel,
					lockingWildLocations.At(i).row);
			}
		}

		/// <summary>
		/// Helper method to terminate the bonus and switch back to the active base game reel set
		/// </summary>
		private void SetActiveReelSetToMain()
		{
			// MAIN is made active first, then every other set is switched off. Exactly one set
			// stays active.
			int reelSetID = (int)ReelSetIds.MAIN;

			//reconfigure visible reels for non-bonus play
			HydraReelSet pMainReelSet = pListReelSets.At((int)ReelSetIds.MAIN);
			pMainReelSet.SetIsActive(true);
			pMainReelSet.SetIsVisible(true);
			pMainReelSet.SetDoBroadcastLineInfo(true);

			// Iterate through all Reel Sets
			for (reelSetID = (int)ReelSetIds.MAIN; reelSetID < pListReelSets.Size(); reelSetID++)
			{
				// We don't want to stop the current reelset
				if (reelSetID == (int)ReelSetIds.MAIN)
					continue;

				pListReelSets.At(reelSetID).SetIsActive(false); // stop game logic
				pListReelSets.At(reelSetID).SetIsVisible(false); // stop rendering
				pListReelSets.At(reelSetID).SetDoBroadcastLineInfo(false); // stop broadcast of line info
			}
		}

		private void UpdateTransInBonus()
		{
			// The free spin music is chosen by winningRound. It must be 0 to 3 here, because both
			// dictionaries only hold keys 0 to 3.
			if (pSprite_BonusTimer.ActionsComplete())
			{
				// Mandator call to wrap up the pre bonus logic
				CheckPayoutStatus();
				// Start the free spins music depends on the round
				(pSlotCelebrationManager as QuickHitsWRFGFSlotCelebrations).InitFreeSpinSamples(freeSpinRoundMusic[winningRound],
					freeSpinBangup[winningRound], pAssetMap.pSample_QHB_FG_Credit_Stop);
				(pSlotCelebrationManager as QuickHitsWRFGFSlotCelebrations).FreeSpinMusicDelay = fFSIntroTuneDurations[winningRound];
				pSlotCelebrationManager.StartFreeSpinMusic();
			}
		}

		private void InitTransInBonus()
		{
			HydraReelSet currentSet = pListReelSets.At((int)ReelSetIds.MAIN);

			// Flip the reel sets
			currentSet.SetIsActive(false);
			currentSet.SetIsVisible(false);
			currentSet.SetDoBroadcastLineInfo(false);

			// The won round decides which reel set replaces the main one. Both the 2x and 3x
			// rounds use the multiplier set, since the payout multiplier differs and the strips do
			// not.
			switch (winningRound)
			{
				case (int)FreeSpinRounds.LOCKED_WILDS_ROUND:
					currentSet = pListReelSets.At((int)ReelSetIds.LOCKED_WILDS);
					break;
				case (int)FreeSpinRounds.QH_FEVER_ROUND:
					currentSet = pListReelSets.At((int)ReelSetIds.QH_FEVER);
					break;
				case (int)FreeSpinRounds._2X_ROUND:
				case (int)FreeSpinRounds._3X_ROUND:
					currentSet = pListReelSets.At((int)ReelSetIds.MULTIPLIER);
					break;
			}

			// This helps do trigger the anticipation on the first spin
			currentSet.SetIsActive(true);
			currentSet.SetIsVisible(true);
			currentSet.SetDoBroadcastLineInfo(true);
		}

		/// <summary>
		/// Bonus round rendering at foreground layer
		/// </summary>
		public override void RenderBonusRound()
		{
			RenderGameLayers();
		}

		/// <summary>
		/// Draw anything that should be drawn on top of the overlay(over the reels)
		/// </summary>
		public override void RenderGameOverlay()
		{
			if(pickemBonus != null)
				pickemBonus.Draw();

			pSprite_TallyScreenBackdrop.Draw();
            tallyScreenEnter.Draw();
			tallyScreenLoop.Draw();
			tallyScreenExit.Draw();
			tallyFontSprite.Draw();
			freeSpinOutParticleSprite.Draw();
		}

		protected override void EndPaylineCycling()
		{
			base.EndPaylineCycling();

			// The alarm bell queued at the pickem trigger is cut off when payline cycling ends.
			if (pAssetMap.pSample_Set3_AlarmBell.IsPlaying())
			{
				// End the bonus symbol sample as soon as possible if it is playing
				float fTimeNow = PhantomUtil.PhantomGetTimeMS();
				dummySoundSprite.QueueFadeOutSound(fTimeNow, 0f, pAssetMap.pSample_Set3_AlarmBell, false);
			}

		}

		private void DrawSprites(IEnumerable<PhantomSprite> sprites)
		{
			foreach (PhantomSprite sprite in sprites)
			{
				if (sprite != null)
					sprite.Draw();
			}
		}

		/// <summary>
		/// Objects to be rendered inbetween the indicator graphics and the symbol renderer
		/// </summary>
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			// So the coin animations for controller will draw right above the main reel plate, but still
			// below all the symbols and indicators
			pFreeSpinReelFrameSprite.Draw();
		}

		private bool CheckToPlayFiveOfAKind()
		{
			// The five of a kind test looks at dummy paylines of whichever set is active at the
			// time.
			HydraReelSet activeReel = GetActiveReelSet();
			PhantomArrayList<WinningLineInfo> winningPaylines = activeReel.GetDummyPaylines(GetTotalBetAmount(false), 
				m_iBetPerLine, IsDoingFreeSpins);

			bool playFiveOfAKind = false;
			foreach (WinningLineInfo mainInfo in winningPaylines)
			{
				PhantomArrayList<HydraSymbol> symbolsInPayline = mainInfo.GetSymbolsInPayline();
				int winningSymbolCount = mainInfo.winningSymbolCount;
				WinningLineTypes winningLineType = mainInfo.winningLineType;

				playFiveOfAKind = IsFiveOfAKind(winningSymbolCount, winningLineType, symbolsInPayline);
				if (playFiveOfAKind)
					break;
			}
			return playFiveOfAKind;
		}

		/// <summary>
		/// Method to hold additional bonus rounds to enter after payouts
		/// </summary>
		/// <param name="theQueue"></param>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// The tally and trans-out are queued only after the last free spin has paid, in that
			// order.
			if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0)
			{
				AddTallyScreen(theQueue);
				AddFreeSpinTransOutToQueue(theQueue);
			}
		}

		/// <summary>
		/// Method to add tally screen transition to the interruptions to initiate once payouts
		/// are complete with Free Spins Bonus
		/// </summary>
		/// <param name="theQueue"></param>
		private void AddTallyScreen(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation tallyScreen = new BonusInformation();
			tallyScreen.bNeedsToShowPaylineInfo = false;
			tallyScreen.bNeedToShowTriggeredText = true;
			tallyScreen.eTaskType = BonusRoundTasks.BONUS;
			tallyScreen.fTimeToShowTriggered = bInstaSpinsEnabled ? 1f : 1000f;
			tallyScreen.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 1f : 3000f;
			tallyScreen.iUniqueID = (int)BonusStates.TALLY_SCREEN;

			AddBonusToQueue(tallyScreen, theQueue);
		}

		/// <summary>
		/// Method to add trans out to the interruptions to initiate once done with Tally Screen
		/// </summary>
		/// <param name="theQueue"></param>
		private void AddFreeSpinTransOutToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation transOut = new BonusInformation();
			transOut.bNeedsToShowPaylineInfo = false;
			transOut.bNeedToShowTriggeredText = true;
			transOut.eTaskType = BonusRoundTasks.BONUS;
			transOut.fTimeToShowTriggered = 0f;
			transOut.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 1f : 3000f;
			transOut.iUniqueID = (int)BonusStates.FREE_SPIN_TRANS_OUT;

			AddBonusToQueue(transOut, theQueue);
		}

		private void InitPickemBonus()
		{
			PhantomPrizeList<PhantomPrize> prizes = (mathModel as QuickHitsWRFGFMathModel).GetPickemPrizeList();

			controller.NumberofPicks = (mathModel as QuickHitsWRFGFMathModel).iPicked;
			controller.phantomPrizes = prizes;

			int picked = (mathModel as QuickHitsWRFGFMathModel).iPicked;
			// iPicked counts from 1, so the prize at iPicked-1 decides the round. Its value must
			// be one of the four FreeSpinRounds.
			winningRound = (int)prizes.prizes[picked - 1].iPrizeValue;
			iPrizePicked = -1;

			// A cheat list that has been set is dropped after one use, so the next pickem is
			// random again.
			if (bSet)
			{
				phantomPrizesCheats.prizes.Clear();
				bSet = false;
			}

			// Get the pay for the scatter
			HydraReelSet mainSet = pListReelSets.At(0);
			// The scatter pay is recorded as the free spin win offset up front, so the running
			// free spin total already includes it.
			iFreeSpinWinOffset = pSymbols[(int)SymbolTypes.QUICK_HIT_BONUS].GetSymbolPay
				(mainSet.GetTotalNumberOfSymbolsOnReels((int)SymbolTypes.QUICK_HIT_BONUS, false)) * GetTotalBetAmount(true);
			(pSlotCelebrationManager as QuickHitsWRFGFSlotCelebrations).SetFreeSpinOffsetEarly(iFreeSpinWinOffset);
		}

		#region VRTS Cheat Window For Pickem bonus
		/// <summary>
		/// Cheat window initialization that gives the user to play around with different states within 
		/// the free spins that are triggered by the pickem game
		/// </summary>
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			//Clear the list
			phantomPrizesCheats.prizes.Clear();
			//Init the window and showing it
			pCheatWindow.AddPickemCheatWindow();

			//InitPickEmTextWindow
			pCheatWindow.AddPickemCheatWindow();

			for (int i = 0; i < sCheatText.Length; i++)
			{
				pCheatWindow.AddPickemCheatButton(sCheatText[i], PickemAdd, TWO_X_CHEAT);
			}

			pCheatWindow.AddPickemCheatButton("Remove", Remove, -1, true);

			pCheatWindow.AddPickemCheatButton("Set", Set, -1, true);

			pCheatWindow.AddPickemCheatButton("Go", Go, -1, true);

			//InitPickEmReelStops
			int[][][] arrActiveReelStopsData = HydraUtil.CreateActiveReelStops(2, 5);
			// The trailing notes give the reel and row each stop is meant to show.
			arrActiveReelStopsData[0][0][0] = 13; // main reel #1 symbol position #1 shows QF
			arrActiveReelStopsData[0][1][0] = 14; // main reel #2 symbol position #1 shows QF
			arrActiveReelStopsData[0][2][0] = 23; // main reel #3 symbol position #1 shows QF
			arrActiveReelStopsData[0][3][0] = 21; // main reel #4 symbol position #1 shows QF
			arrActiveReelStopsData[0][4][0] = 24; // main reel #5 symbol position #1 shows QF

			pCheatWindow.ActivateFreeSpinCheat(arrActiveReelStopsData);
		}

		/// <summary>
		/// Method which initializes all the events for the cheat window in the Pickem Bonus
		/// </summary>
		/// <param name="e">A parameter that has information about the various chests and events to be executed</param>
		private void PickemAdd(ButtonEvent e)
		{
			int id = e.eventID;
			//Check to see if the window is at the !0 index(master list)
			if (pCheatWindow.GetActiveWindow() == 0 && iPrizePicked == -1)
			{
				//string to input for the ui
				string pickedText = sCheatText[id];

				//find all the value that is equal to the id of the button
				int count = phantomPrizesCheats.prizes.FindAll(x => x.iPrizeValue == id).Count;

				//if count is (3 - 1) > 0;  3 is the default
				if (count < 3)
				{
					//Add to the temp list
					PhantomPrize prize = new PhantomPrize(id);
					phantomPrizesCheats.prizes.Add(prize);

					pCheatWindow.AddPickemPickedText(pickedText);
					bSetable = false;
				}

				// A count of 2 before the add means this button has just made a third identical
				// prize. That matches the win and allows Set.
				if (count == 2)
				{
					//Record the value picked
					iPrizePicked = id;

					pCheatWindow.ToggleButtonGreen(pCheatWindow.GetActiveWindow(), id);
					bSetable = true;
				}
			}
		}

		protected override void Remove(ButtonEvent e)
		{
			//Check to see if the window is at the !0 index(master list)
			if (pCheatWindow.GetActiveWindow() == 0)
			{
				//If count is greater than 0
				if (0 < phantomPrizesCheats.prizes.Count)
				{
					//Remove the value of the picked 3 of a kind button
					iPrizePicked = -1;

					//Last element id
					int id = (int)phantomPrizesCheats.prizes[phantomPrizesCheats.prizes.Count - 1].iPrizeValue;

					int count = phantomPrizesCheats.prizes.FindAll(x => x.iPrizeValue == id).Count;

					if (0 < count)
					{
						//Remove the last element from the list
						phantomPrizesCheats.prizes.RemoveAt(phantomPrizesCheats.prizes.Count - 1);
						pCheatWindow.RemovePickemPickedText();
					}

					// A count of 3 before removal means the completed triple was broken, so its
					// button is switched back.
					if (count == 3)
					{
						//Set it to gray to indicate not active
						pCheatWindow.ToggleButtonGreen(pCheatWindow.GetActiveWindow(), id);
					}
				}
			}
			else // if the reels were stopped...
			{
				bSetable = false;
				pCheatWindow.RemovePickemPickedText();
			}
		}

		protected void Go(ButtonEvent e)
		{
			// Go does nothing until Set has stored a cheat list.
			if (bSet)
			{
				GenerateCheatToTriggerFreeSpins();
				pCheatWindow.HandleStartFreeSpins(e);
			}
		}

		protected override void Set(ButtonEvent e)
		{
			//Send the temp list to be used in the pData within the pickemumbrella panel.
			if (bSetable)
			{
				(mathModel as QuickHitsWRFGFMathModel).SetCheatList(phantomPrizesCheats);

				bSetable = false;
				bSet = true;
				pCheatWindow.ToggleButtonGreen(WINDOW_PICKS, iPrizePicked);

				ResetCheats();
			}
		}

		private void ResetCheats()
		{
			pCheatWindow.ResetTextOnWindow(WINDOW_PICKS);
		}
		#endregion

		private void GenerateCheatToTriggerFreeSpins()
		{
			int iReelSet;
			int nReel;
			HydraReelSet iReelSetToParse;
			HydraSlotReel pReel;

			int[][][] arrDesiredReelStops = new int[(int)ReelSetIds.COUNT][][];

			for (iReelSet = 0; iReelSet < arrDesiredReelStops.Length; iReelSet++)
			{
				iReelSetToParse = pListReelSets.At(iReelSet);
				arrDesiredReelStops[iReelSet] = new int[iReelSetToParse.GetNumberOfReels()][];

				for (nReel = 0; nReel < arrDesiredReelStops[iReelSet].Length; nReel++)
				{
					// Retrieving the qualified reel stop for a bonus for each reel in this reel set
					pReel = iReelSetToParse.GetReel(nReel);
					arrDesiredReelStops[iReelSet][nReel] = new int[1];
					// Each reel of every set gets one stop that lands a QUICK_HIT_BONUS symbol.
					// This is regenerated on every spin reset, so the stops follow the current
					// strips.
					arrDesiredReelStops[iReelSet][nReel][0] =
						pReel.GetRandomReelStopForDesiredLandingSymbol((int)SymbolTypes.QUICK_HIT_BONUS);
				}
			}

			// Register all the reel stops for each major reel set
			pCheatWindow.ActivateFreeSpinCheat(arrDesiredReelStops);
		}
	}
}
