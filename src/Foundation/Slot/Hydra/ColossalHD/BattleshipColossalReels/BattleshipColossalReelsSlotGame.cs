/*
 * Configures a colossal-reels slot game on top of HydraColossalSlotGameHD. It turns on
 * collectables and post-spin data, registers collectable reel-set entries and reel filters, builds
 * the celebration manager and the math model, and loads the game's asset map from the loaded
 * bundles. InitAssetBundles creates pAssetMap_BCR, and both InitCelebrations and InitMathModel
 * read it, so the bundles must be initialised before either of those runs. The class also declares
 * state for its free-spin and battle-board pick bonus: substate callbacks, sprites, sound pickers,
 * prize queues, reveal lists, scaling tables and cheat counters. Fields without an initializer
 * start as null, zero or false.
 */
using System.Collections;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
{
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public partial class BattleshipColossalReelsSlotGame : HydraColossalSlotGameHD
    {
        /// <summary>
        /// Asset map for this game. It stays null until InitAssetBundles assigns it, and the
        /// celebration and math setup both read from it.
        /// </summary>
        public BattleshipColossalReelsAssetMap pAssetMap_BCR;

        /// <summary>
        /// Returns true unconditionally, so this game reports collectables as enabled regardless of
        /// any state.
        /// </summary>
        public override bool CollectablesEnabled()
        {
            return true;
        }

        /// <summary>
        /// Reports post-spin data support as true for every instance, with no condition.
        /// </summary>
        public override bool HasPostSpinDataSupport
        {
            get
            {
                return true;
            }
        }

        override protected void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            // The base setup runs first, so the reel-set entries and filters below are applied on
            // top of whatever the base configuration has already registered.
            base.SetupCollectablesInfo(collectableInfo);

            // Only reel sets 0 and 2 receive entries here. Both use 20 for the second argument and
            // differ only in the third, -1 versus 102.
            collectableInfo.SetReelSetInfo(0, 20, -1);

            collectableInfo.SetReelSetInfo(2, 20, 102);

            // The loop runs i = 5 through 9, five indices. Each index gets filter value 63 for
            // both reel set 0 and reel set 2, which makes ten ReelFilterAdd calls in total.
            for (int i = 5; i < 10; i++)
            {
                pSlotCollectablesManager.filterTableController.ReelFilterAdd(0, i, 63);
                pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, i, 63);
            }
        }

        public override void InitCelebrations()
        {
            // The manager is created before any configuration call, since every following line
            // configures this same instance. ShowAsCash is handed to the constructor.
            pSlotCelebrationManager = new BattleshipColossalReelsCelebrationsHD(ShowAsCash);
            pSlotCelebrationManager.SetDoesBangupLoop(true);
            pSlotCelebrationManager.SetThreshold(1, 25);
            pSlotCelebrationManager.InitBaseSamples(pAssetMap_BCR.pSamplesBangup, pAssetMap_BCR.pSamplesStingers);
            (pSlotCelebrationManager as BattleshipColossalReelsCelebrationsHD).SetupAssets(pAssetMap_BCR);
            // The free-spin samples come from the game's asset map, and the third argument is
            // passed as null.
            pSlotCelebrationManager.InitFreeSpinSamples(pAssetMap_BCR.pSample_BUGLE_BOY_MASTER, pAssetMap_BCR.pSample_BUGLE_BOY_BANGUP, null);
        }

        public override void InitMathModel()
        {
            // Base initialisation runs first, and the next line then replaces whatever mathModel
            // the base assigned with this game's own model.
            base.InitMathModel();
            mathModel = new BattleshipColossalReelsMathModel();
            // The loader is set from the asset map's math data before InitMathVars runs, because
            // the variables are initialised only after the loader is attached.
            mathModel.SetMathLoader(pAssetMap_BCR.pMath);
            mathModel.InitMathVars();
        }

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            // Base bundle setup runs before this game's own asset map is built.
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

            // The Dictionary indexer throws KeyNotFoundException when no bundle is stored under
            // exactly this key. The stage width and height are passed on unchanged to the asset
            // map.
            pAssetMap_BCR = new BattleshipColossalReelsAssetMap(pLoadedBundles["BattleshipColossalReels.unity3d"], stageWidth, stageHeight);
        }

#region BonusGame

#region DataDeclerations
        /// <summary>
        /// Three maps from an int key to enter, update and exit callbacks. The enter and exit
        /// callbacks take a float argument, and the update callback takes none.
        /// </summary>
        Dictionary<int, System.Action<float>> bonusEnterFuncs;
        Dictionary<int, System.Action> bonusUpdateFuncs;
        Dictionary<int, System.Action<float>> bonusExitFuncs;

        int nCurrentSubstate;

        PhantomSprite pSprite_BonusTimer;
        PhantomSprite pSprite_BattleBoardTransTimer;
        PhantomSprite pSprite_Sounds;

        HydraRandomWithoutRepeat rwor_ReelSpinMusic;
        PhantomSample pSample_CurrentReelSpin;

        PhantomPoint pPoint_ScreenCenter;

        PhantomSprite pSprite_BattleshipLogo;
        Dictionary<int, PhantomSprite[]> pDict_BonusLandingAnimations;
        PhantomRect[] bonusSymbolsClipRects;
        int iNumOfFreeSpinSymbols = 0;

        Dictionary<int, int> pDict_ReelsCoveredInTransferWildOrFullReelWilds;
        bool bLastReelHadBonusSymbol = false;
        PhantomSprite pSprite_BubblesParticle;
        PhantomSprite pSprite_FGBackground;
        PhantomSprite pSprite_BSSpinsTouchToContinue;

        PhantomSprite pSprite_DummyBonusTimer;
        PhantomSprite pSprite_DummySinkShipTimer;
        PhantomSprite pSprite_BonusSounds;
        int iNumberOfSpinsRemaining = 0;
        bool bPlusOneOnLastReel = false;
        bool bPlusFireOnLastReel = false;
        PhantomPoint pFirePoint;
        PhantomPoint pPlusOnePoint;

        Dictionary<int, PhantomSprite[]> pDict_ShipAnimations;
        Dictionary<int, PhantomSprite[]> pDict_FireButtonAnimations;
        int iNumFireButtonAnims;
        bool bFire_Main = false;
        bool bFire_Col = false;
        PhantomSprite pSprite_MissileLaunchMain;
        PhantomSprite pSprite_MissileLaunchCol;
        Dictionary<int, int[]> pDict_ShipStartingFrameNums;
        Dictionary<int, PhantomSprite[]> pDict_BattleShipTally;
        PhantomSprite pPatrolShipFont;
        PhantomSprite pDestoyerShipFont;
        PhantomSprite pBattleshipShipFont;
        PhantomSprite pCarrierShipFont;
        int[] shipHitTotals;
        int[] shipHit;
        PhantomSprite pSprite_RemainingSpinsFont;

        //Select the Ships 
        PhantomSprite[] pSprites_Carrier;
        PhantomSprite[] pSprites_BattleShip;
        PhantomSprite[] pSprites_Destroyer;
        PhantomSprite[] pSprites_PatrolBoat;


        // Mini ship displays
        PhantomSprite pSprite_MiniCarrier_Font;
        PhantomSprite pSprite_MiniBattleship_Font;
        PhantomSprite pSprite_MiniDestroyer_Font;
        PhantomSprite pSprite_MiniPatrolBoat_Font;

        PhantomSprite[] pSprite_SunkAmbienceShips;

        /// <summary>
        /// FIFO queues, so peg positions and prizes come out in the same order they were enqueued.
        /// </summary>
        Queue<int> queueShipPegPos;
        Queue<BattleshipHitPrize> queueBattleshipPrize;

        Queue<BattleshipHitPrize> queueShipToSink;

        PhantomSprite pSprite_PlusOneMain;
        PhantomSprite pSprite_PlusOneMainText;
        PhantomSprite pSprite_PlusOneCol;
        PhantomSprite pSprite_PlusOneColText;

        HydraRandomWithoutRepeat rwor_LaunchSounds;
        HydraRandomWithoutRepeat rwor_MissileHitSounds;
        HydraRandomWithoutRepeat rwor_RetriggerSounds;

        bool bGoingToFreeSpins = false;
        bool bLeavingFreeSpins = false;

        /// <summary>
        /// Held as a long, matching the 64-bit credit amounts used by the battle-board win fields.
        /// </summary>
        long lWinOffset = 0;

        BonusInformation pFreeSpinsBonusInfo;
        int nNumberOfBonusSymbols = 0;
        PhantomArrayList<HydraSymbol> pList_BonusSymbolsOnReels;

        int iShipToSink;
        int iNumShipsToSink = 0;
        bool bHaveCheckedWinGuarantee = false;
        #region BattleBoardVariables

        bool bBattleBoardBonusInProgress = false;
        bool bDoingBattleBoardBonusSpin = false;
        bool bBattleBoardHadToTransOut = false;

        //Buttons
        PhantomSprite pSprite_BattleBoardBackground;
        List<int> pList_BattleBoardBackgroundAttachLayers;

        //Intro
        PhantomSprite pSprite_BattleBoard_PickIntro;
        List<int> pList_BattleBoardIntroPrizeLayersInOrder;

        //Outro
        List<int> pList_BattleBoardSpinsEnter4PrizeLayersInOrder;
        List<int> pList_BattleBoardSpinsEnter5PrizeLayersInOrder;
        List<int> pList_BattleBoardSpinsEnter6PrizeLayersInOrder;
        List<int> pList_BattleBoardSpinsExit4PrizeLayersInOrder;
        List<int> pList_BattleBoardSpinsExit5PrizeLayersInOrder;
        List<int> pList_BattleBoardSpinsExit6PrizeLayersInOrder;

        List<int> pList_BattleBoardOrderOfSelectedPrizes;
        Dictionary<int, int> pDict_BattleBoardPrizeIdToAECompEndFrame;

        PhantomSprite pSprite_BattleBoard_PickATile_Loop;
        PhantomSprite pSprite_BattleBoard_SpinsEnter4;
        PhantomSprite pSprite_BattleBoard_SpinsEnter5;
        PhantomSprite pSprite_BattleBoard_SpinsEnter6;
        PhantomSprite pSprite_BattleBoard_SpinsExit4;
        PhantomSprite pSprite_BattleBoard_SpinsExit5;
        PhantomSprite pSprite_BattleBoard_SpinsExit6;

        List<HydraPhantomButton> pList_BattleBoardButtons;
        Dictionary<int, List<PhantomSprite>> pDict_BattleBoardTileTypeToRevealAnimations;
        List<PhantomSprite> pList_BattleBoardFullReelWildButtonReveal;
        List<PhantomSprite> pList_BattleBoardWildButtonReveal;
        List<PhantomSprite> pList_BattleBoardMultiplierButtonReveal;
        List<PhantomSprite> pList_BattleBoardCreditsButtonReveal;

        //Number Of Picks To SpritesLayers
        Dictionary<int, PhantomSprite> pDict_BattleBoardNumberOfPicksToEnterSprite;
        Dictionary<int, PhantomSprite> pDict_BattleBoardNumberOfPicksToExitSprite;
        Dictionary<int, int> pDict_BattleBoardNumberOfPicksToExitMultiLayer;
        Dictionary<int, int> pDict_BattleBoardPrizeIdToGreyWindowLayerId;

        List<int> pList_BattleBoardPrizeIdsThatShowPlusOnePick;

        //Remaining Picks Stuff
        PhantomSprite pSprite_BattleBoardPicksRemainingFont;
        int nTotalPicksRemaining = 0;
        List<int> pList_BattleBoardButtonsSelected;
        int nTotalMultiplier;
        List<PhantomSprite> pList_BattleBoardPicksRemainExplosionParticle;
        int nPlusOnePicksSelected = 0;

        BattleShipPickemPrize selectedPrize;
        int nSelectedButtonId;
        int nNextSubstate;

        PhantomSprite pSprite_PickPlusOneTexture;

        //Prize Applied
        int nNumberOfPrizesApplied;
        Dictionary<int, List<int>> pDict_BattleBoardNumberOfPrizesToPrizeAwardCoords;
        Dictionary<int, int> pDict_BattleBoardNumberOfPrizesToSpinsExitMultGlowLayer;
        List<int> pList_BattleBoardPrizeAwardCoordsToUse;

        List<List<PhantomSprite>> pList_BattleBoardMainReelTextureLists;
        List<List<PhantomSprite>> pList_BattleBoardColossalReelTextureLists;

        Dictionary<int, float> pDict_BattleBoardNumberOfPrizesSelectedToMainReelsSymbolXScale;
        Dictionary<int, float> pDict_BattleBoardNumberOfPrizesSelectedToMainReelsSymbolYScale;
        Dictionary<int, float> pDict_BattleBoardNumberOfPrizesSelectedToColossalReelsSymbolXScale;
        Dictionary<int, float> pDict_BattleBoardNumberOfPrizesSelectedToColossalReelsSymbolYScale;
        Dictionary<int, float> pDict_BattleBoardNumberOfPrizesSelectedToEnhancementBoxScaleValues;
        List<PhantomSprite> pList_BattleBoardSpinExitsOverlays;
        float fPrizeMovingDelay;

        BattleShipPickemPrize pCurrentEnhancementBeingApplied;

        //Wild
        Dictionary<int, List<int>> pDict_BattleBoardReelIdToRowsCoveredByRandomWilds;
        List<int> pList_BattleBoardFullReelsCoveredByWild;
        Dictionary<int, List<PhantomSprite>> pDict_BattleBoardReelIdToFullReelWildOverlays;
        Dictionary<int, List<PhantomSprite>> pDict_BattleBoardReelIdToRandomWildOverlays;
        /// <summary>
        /// Two-level map: an outer int key selects an inner map, which turns a second int key into
        /// a stored int.
        /// </summary>
        Dictionary<int, Dictionary<int, int>> pDict_ReelIdToRowIdToOriginalSymbolId;

        //Credit
        long lBattleBoardTotalCreditWinAmount = 0;
        long lBattleBoardCreditWinAmountAppliedSoFar = 0;

        //Multiplier
        PhantomSprite pSprite_BattleBoardMultiplierAddedParticle;
        PhantomSprite pSprite_BattleBoardMultiplierAddedGlow;
        bool bMultiplierWasAdded = false;

        // Sound Ids
        Dictionary<int, int> pDict_BattleBoardTileTypeToClickSoundId;
        Dictionary<int, PhantomSample[]> pDict_BattleBoardSoundIdToPhantomSamples;
        PhantomPrizeList<BattleShipPickemPrize> prizeListFromMath;

        //Cheat Values
        Dictionary<int, int> pDict_BattleBoardTileTypeToNumberOfTilesSelected;
        int nTotalPicksAllowed;
        int nTotalPicksMade;

        /// <summary>
        /// Jagged array of sprite arrays, so each outer slot can hold a different number of
        /// sprites.
        /// </summary>
        PhantomSprite[][] pSprite_ParticleTransfer;

        bool bIsBattleBoardCheatEnabled;
        bool bIsBattleBoardFullReelWildCheatEnabled;
        bool bIsBattleBoardPickemCheatEnabled;
        #region keepInCheat
        int iBattleBoardCheatId;
        int iBattleBoardFullReelWildCheatId;
        #endregion
        string[] scheatText;

        bool bSetable;
        bool bSet;

        int nMaxNumberOfMultPicks;
        int nMaxNumberOfRandomWildPicks;
        int nMaxNumberOfFullReelWildPicks;
        int nMaxNumberOfCreditPicks;
        int nCheatTotalPicksAllowed = 0;
        int nCheatTotalPicksMade = 0;
        int nCheatPlusOnePicksAllowed = 0;
        int nCheatPlusOnePicksMade = 0;
        Dictionary<int, int> pDict_CheatBattleBoardIdToCorrespondingId;

        /// <summary>
        /// Each array has three outer slots, and every inner array stays null until it is assigned.
        /// </summary>
        HydraSymbol[][] pMainSymbols = new HydraSymbol[3][];
        HydraSymbol[][] pColSymbols = new HydraSymbol[3][];
        /// <summary>
        /// Starts as an empty list rather than null, so it can be added to at once.
        /// </summary>
        List<int> iCheatPicks = new List<int>();
        #endregion
        #endregion
#endregion
    }
}
