/*
 * Runs a five-reel, four-row slot game with a base reel set (0), a free-spins reel set (1) and a
 * train feature that carries wild, locked wild and wild bonus symbols onto the reels. The Init
 * overrides build assets, symbols, reel sets and sprites, and UpdateGameObjects and the Render
 * overrides then move and draw them each frame. Trains come from the math model either before the
 * reels stop (the precog path) or after a special symbol lands (a queued pre-pay bonus). Stopped
 * carts drop symbols into per-cell overlay grids that ClearTrainsOverlaysAndSetSymbolTypes turns
 * into reel symbol types, and queued bonus stages call CheckPayoutStatus when they finish.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using DarkTonic;
using Com.Scheduler;
using Unity.IL2CPP.CompilerServices;
using Mathf = UnityEngine.Mathf;
using RENNOTIA.Core.Sessions;
using RENNOTIA.Core.ServerEvents;
using RENNOTIA.Core.GameMath;
using RENNOTIA.Core.GameMath.Slot;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.MonopolyReelRailroads {
    /// <summary>
    /// IL2CPP builds skip divide-by-zero, null and array-bounds checks in this class. The
    /// fixed-size arrays below (5 for rows or reels, 15 for symbols) must only be indexed inside
    /// their ranges, and null fields must be set before they are used.
    /// </summary>
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class MonopolyReelRailroadsSlotGame : OriginalIPSlotGame2015HD {
        #region PhantomSprites
        /// <summary>
        /// Built in InitAssetBundles from the loaded bundle. Most later Init steps read
        /// coordinates, samples, sprites and pools from it, so InitAssetBundles has to run first.
        /// The numeric ids passed to Coords.GetRect and GetMidPoint below are coordinate ids in
        /// this map.
        /// </summary>
        private MonopolyReelRailroadsAssetMap _assetMap_Game;
        /// <summary>
        /// Long-lived scene sprites. RenderGameOverlay draws the transition sprites every frame,
        /// and they show only when their fade level is raised. The chugging-loop controller is not
        /// drawn at all; its fade level is turned into the free-spins chugging loop volume in
        /// UpdateGameObjects.
        /// </summary>
        private PhantomSprite _sprite_BaseGameBackground, _sprite_FreeSpinsBackground, _sprite_FreeSpinsBackgroundGround, _sprite_ReelFrame, _sprite_Intro, _sprite_AmbientAnimation, _sprite_RailroadSigns, _sprite_FeatureAnticipation,_sprite_FreeSpinsTransInParticle, _sprite_FreeSpinsTransInEnter, _sprite_FreeSpinsTransInExit, _sprite_FreeSpinsTransOutEnter, _sprite_FreeSpinsTransOutIdle, _sprite_FreeSpinsTransOutExit, _sprite_FreeSpinsIntroValue, _sprite_FreeSpinsTallyOutro, _sprite_FreeSpinsRetrigger, _sprite_FreeSpinsRetriggerValue, _sprite_PreCogLights, _sprite_TrainChuggingLoopController;
        /// <summary>
        /// True from SetAmbientAnimationsToStart until InitTransOutExitFreeSpinsBonus. While it is
        /// set, UpdateGameObjects calls PerformFGAmbientActions to keep the free-spins background
        /// looping.
        /// </summary>
        private bool _bShouldDoFGAnimatic;
        private PhantomSprite _sprite_FGTree;
        /// <summary>
        /// Picks cloud sprite variants, both in InitPhantomSprites and each time a cloud finishes
        /// its crossing in PerformFGAmbientActions.
        /// </summary>
        private RandomWithoutRepeat _random_CloudType;
        /// <summary>
        /// Free-spins background pieces: two clouds, two mountains, three carts and two rails. Each
        /// one is driven only by queued actions that PerformFGAmbientActions restarts when they
        /// complete.
        /// </summary>
        private PhantomSprite[] _sprites_FGClouds = new PhantomSprite[2], _sprites_FGMountains = new PhantomSprite[2], _sprites_FGCarts = new PhantomSprite[3], _sprites_FGRails = new PhantomSprite[2];
        /// <summary>
        /// Three scroll anchors filled in InitPhantomSprites: [0] is coordinate 16, [1] is the
        /// screen anchor (midpoint 0) and [2] is coordinate 17. A mountain or rail piece moves from
        /// anchor i to anchor i + 1, so only start indexes 0 and 1 are valid.
        /// </summary>
        private PhantomPoint[] _points_FGMountainRail;
        /// <summary>
        /// Per background cart, [0] is its off-screen start point and [1] is its resting point.
        /// Bounces in PerformBounceOnCarts leave from and return to [1].
        /// </summary>
        private PhantomPoint[][] _points_FGCarts = new PhantomPoint[3][];
        /// <summary>
        /// Start anchors for the two mountain pieces and the two rail pieces. Trace: piece 0 starts
        /// at anchor 1 and piece 1 at anchor 0. On the first move piece 0 goes 1→2 and piece 1 goes
        /// 0→1. Both indexes then toggle with (i + 1) % 2, so at every move boundary one piece sits
        /// on the centre anchor. SetAmbientAnimationsToStart restores these starting values.
        /// </summary>
        private int[] _iIndexOfMountain = new int[]{ 1,0 }, _iIndexOfRail = new int[]{ 1,0 };//1 sees 0, 0 sees 1 
        /// <summary>
        /// Particle sprite placed on the special symbol when it lands in DoSpecialSymbolAnimations.
        /// It runs for _fDropOffDuration.
        /// </summary>
        private PhantomSprite _sprite_WhistleLandAnimation;
        #endregion

        #region Flags
        /// <summary>
        /// Spin and feature state. _bShouldTriggerTrainsFeature is set when a special symbol lands
        /// and is consumed by AddPrePayBonusRoundsToQueue. _bIsSpecialBonusGoing covers the
        /// post-land train bonus until its end timer completes. _bDoingPrecog drives
        /// UpdateReelShake until the first cart drops a symbol. _bHasRetriggered stops the
        /// free-spins outro from being queued on a retrigger spin.
        /// </summary>
        private bool _bIsPlayingIntro, _bShouldTriggerTrainsFeature, _bIsSpecialBonusGoing, _bHasRetriggered, _bHasMidPositionBeenSet, _bShouldUpdateVolumeController, _bOverlaysSetupOnceForOnReelFeature, _bDoingPrecog, _bShouldEndSpecialTrainsFeature, _bHasDoneEndofTrainsFeatureOnce, _bDoesReelSetHaveSpecialSymbol;
        /// <summary>
        /// Indexed by symbol image id 0–14. InitSymbolLists fills both arrays with the same pays
        /// from the math model but with different tile maps, so an id pays the same in the base and
        /// free games.
        /// </summary>
        private HydraSymbol[] _symbols_BaseGame = new HydraSymbol[15];
        private HydraSymbol[] _symbols_FreeGame = new HydraSymbol[15];
        /// <summary>
        /// The reel symbol image the special symbol landed on, set by DoSpecialSymbolAnimations or
        /// SetupOversizedOverlays. Fade actions queued on it dim it while the special pay or
        /// overlay art is shown.
        /// </summary>
        private HydraSymbol _symbol_Special;
        private SlotSymbolPosition _slotSymbolPosition_Special;
        /// <summary>
        /// Bonus entries recorded by SetWinningLinesForFreeSpinsBonus. UpdateSpecialTrainsBonus
        /// uses them to rebuild the bonus symbol lists after trains change the reels. Both are
        /// reset to null in ResetSpinBasedVariables.
        /// </summary>
        private BonusInformation _bonusInformation_ToAddSymbols, _bonusInformation_FreeSpins;
        /// <summary>
        /// Five rects each, one per reel in reel order, filled in InitPhantomSprites. Both
        /// ReelsetMovers share these same two lists.
        /// </summary>
        private List<PhantomRect> _rects_OffScreenReelRects, _rects_OnScreenReelRects;
        /// <summary>
        /// One mover per reel set. UpdateGameObjects updates only the mover for the current mode.
        /// </summary>
        private ReelsetMover _mover_BaseGame, _mover_FreeGame;
        /// <summary>
        /// Number of bonus or wild bonus symbols counted this spin. HandleReelLandedEvent adds one
        /// for each such symbol as its reel lands. ConstructTrains adds train-delivered wild
        /// bonuses that land on cells not already showing LP_BONUS. The count drives anticipation,
        /// land sounds, the free-spin trigger and the number of spins awarded, and it is reset to 0
        /// each spin.
        /// </summary>
        private int _iBonusTriggersLanded;
        #endregion

        #region Special Symbol Stuff
        /// <summary>
        /// Coordinate rect ids for reel indexes 0–4 (reel 0 uses 38, reel 4 uses 34). InitReelSet
        /// takes reel clip rects from them, and _fDropOffX is the x of rect 38, the first reel.
        /// </summary>
        private readonly int[] _iReelRectCoordIDs = new int[]{ 38,37,36,35,34 };
        /// <summary>
        /// Off-screen counterparts of _iReelRectCoordIDs in the same reel order. They serve as the
        /// ReelsetMover start rects.
        /// </summary>
        private readonly int[] _iReelRectCoordOffScreenIDs = new int[]{ 8,7,6,5,4 };
        /// <summary>
        /// Row levers, indexes 1–4 only. A lever rotates to 90 degrees while its row has a train
        /// (PerformLeverActions), and it follows the shake offset.
        /// </summary>
        private PhantomSprite[] _sprites_Levers = new PhantomSprite[5];
        /// <summary>
        /// Not drawn. Its queued moves (from Shake) or a dummy action (from InitSpecialTrainsBonus)
        /// act as a clock. UpdateReelShake reads its offset from the screen anchor, and
        /// UpdateTrainAnimations keeps carts still until its actions complete.
        /// </summary>
        private PhantomSprite _sprite_Shaker = new PhantomSprite();
        private PhantomSprite[] _sprites_ReelFrameLevers = new PhantomSprite[2];
        /// <summary>
        /// Clock for the intro. InitGameIntro queues a dummy action lasting the intro music, and
        /// UpdateGameIntro ends the intro when that action completes.
        /// </summary>
        private PhantomSprite _sprite_IntroTimer = new PhantomSprite();
        /// <summary>
        /// Not drawn. It schedules timed sound starts, stops and fades through queued actions, and
        /// CancelTrainsFeatureAnimations clears its queue to drop sounds that are still pending.
        /// </summary>
        private PhantomSprite _sprite_SoundDummy = new PhantomSprite();
        #endregion

        #region Special Overlay Stuff
        /// <summary>
        /// [row][reel] holders for symbol sprites dropped by carts, with one grid per carried type.
        /// A slot stays filled until ClearTrainsOverlaysAndSetSymbolTypes (or
        /// ReturnStickyWildsToPool, for locked wilds) returns the sprite to its pool and sets the
        /// slot to null. The Update and Draw loops skip null slots.
        /// </summary>
        private PhantomSprite[][] _sprites_SymbolOverlayWild = new PhantomSprite[5][];
        private PhantomSprite[][] _sprites_SymbolOverlayBonusWild = new PhantomSprite[5][];
        private PhantomSprite[][] _sprites_SymbolOverlayStickyWild = new PhantomSprite[5][];
        /// <summary>
        /// One particle sprite per [row][reel] cell. SetupTrainDropoffSymbolAnimation starts and
        /// stops it around each drop-off.
        /// </summary>
        private PhantomSprite[][] _sprites_DropOffParticles = new PhantomSprite[5][];
        /// <summary>
        /// Created in InitPostAssetVariables. It queues bonus stages and forwards
        /// InitBonusTriggered, InitBonus and UpdateBonus, by bonus id, to the callbacks registered
        /// here.
        /// </summary>
        private MonopolyReelRailroadsBonusManager _bonusManager;
        /// <summary>
        /// [reel][row] flags for cells that hold a locked wild. They are set when a lock animation
        /// plays or a cell converts, read each spin to re-show the locked wild art, and cleared by
        /// ResetStickyWildChecks when free spins end.
        /// </summary>
        private bool[][] _bHasStickyWilds = new bool[5][];
        #endregion

        #region Special NodeList Stuff
        /// <summary>
        /// The train on each row, filled by ConstructTrains. Element 0 is the engine and the rest
        /// are carts in spawn order. Carts are removed as they leave the screen, so an empty list
        /// means the row has no train left.
        /// </summary>
        private List<MonopolyReelRailroadsGameCart>[] _gameCarts_Trains = new List<MonopolyReelRailroadsGameCart>[5];
        /// <summary>
        /// Per-row engine width minus cart width (rects 56–59 against rect 47). ConstructTrains
        /// adds it so the engine spawns and stops flush against the first cart.
        /// </summary>
        private float[] _fDifferenceInWidthEngineCart = new float[5];

        /// <summary>
        /// Scratch flags used only inside PerformLeverActions. Several train entries naming the
        /// same row set one flag, so that row's lever rotates once; each flag is cleared as it is
        /// read.
        /// </summary>
        private bool[] _bAreTrainsOnThisRow = new bool[5];
        /// <summary>
        /// Derived in InitPostAssetVariables. _fSingleCartTime is how long a cart takes to cover
        /// its own width at the train speed of one screen width per 2000 ms; a 192-wide cart on a
        /// 1920-wide screen gives 192 × 2000 / 1920 = 200 ms. The two distance fields are vertical
        /// offsets from a cart's centre to its carried symbol and to the hop point used at
        /// drop-off.
        /// </summary>
        private float _fDistanceBetweenCartAndSymbol, _fScreenWidth, _fCartWidth, _fSingleCartTime, _fDropOffX, _fDistanceBetweenCartAndOffset2;
        /// <summary>
        /// Per-row clocks for rows 1–4. All carts in a row share one timer, so carts that stop
        /// while it runs wait for the same _fDropOffDuration window before moving on.
        /// </summary>
        private PhantomSprite[] _sprites_TrainDropOffTimers = new PhantomSprite[5];
        /// <summary>
        /// Holds the end of the post-land train bonus for the longest land animation queued in
        /// UpdateSpecialTrainsBonus.
        /// </summary>
        private PhantomSprite _sprite_EndOfTrainsFeatureTimer = new PhantomSprite();
        private PhantomRect _rect_Screen;
        /// <summary>
        /// _fDropOffDuration (233.33 ms) equals the 100 ms hop plus the 133.33 ms move in
        /// DropOffCartSymbolToOverlay, and it is added to the feature end times.
        /// _fLandAnimationDelay holds the longest land animation of the spin and is used to push
        /// DelayEndOfSpin.
        /// </summary>
        private float _fDistanceToTravelForTrain, _fDropOffDuration, _fTrainsAnimationDuration, _fLandAnimationDelay;
        #endregion

        #region Free Spins Stuff
        /// <summary>
        /// Toggled from the cheat window. When false, no free spins are queued and
        /// UpdateSpecialTrainsBonus skips rebuilding the bonus lines.
        /// </summary>
        private bool _bIsFreeSpinsEnabled = true;
        #endregion

        #region CheatWindow Stuff
        /// <summary>
        /// Button indexes returned by the cheat window. They are kept so the toggle text colour can
        /// be refreshed later.
        /// </summary>
        private int _iCheatTogglePrecogIndex, _iCheatToggleEnableFreeSpinsIndex;
        private bool _bIsCheatingPrecog;
        #endregion
        public override bool HasPostSpinDataSupport {
            get {
                return true;
            }
        }
        /// <summary>
        /// The top of the dashboard is taken as the height of coordinate rect 1.
        /// </summary>
        public override float GetYCoordForTheTopOfDashboard() {
            return _assetMap_Game.Coords.GetRect(1).h;
        }
        public override PhantomSample GetIntroMusic() {
            return _assetMap_Game.sample_MTIntro;
        }
        public override PhantomSample GetStoryboardMusicSample() {
            return _assetMap_Game.sample_MTStoryboard;
        }
        public override PhantomSample GetAmbientStoryboardMusicSample() {
            return _assetMap_Game.sample_MTStoryboardAmb;
        }
        /// <summary>
        /// The dictionary must hold this game's bundle under the exact key shown. A missing key
        /// makes the indexer throw KeyNotFoundException before any game asset exists.
        /// </summary>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight) {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            _assetMap_Game = new MonopolyReelRailroadsAssetMap(pLoadedBundles["MonopolyReelRailroads.unity3d"], stageWidth, stageHeight);
        }
        /// <summary>
        /// Needs _assetMap_Game from InitAssetBundles, because the math loader comes from it.
        /// InitMathVars runs only after the loader is attached.
        /// </summary>
        public override void InitMathModel() {
            base.InitMathModel();
            mathModel = new MonopolyReelRailroadsMathModel();
            mathModel.SetMathLoader(_assetMap_Game._mathLoader);
            mathModel.InitMathVars();
        }
        /// <summary>
        /// InitGameIntro uses _sprite_Intro and _mover_BaseGame, so InitPhantomSprites has to have
        /// run before this.
        /// </summary>
        protected override void Init() {
            base.Init();
            InitGameIntro();
        }
        /// <summary>
        /// All 50 paylines are always bet. The cloud picker is created here, before
        /// InitPhantomSprites draws from it.
        /// </summary>
        public override void InitPreAssetVariables() {
            base.InitPreAssetVariables();
            m_iNumberOfPaylines = 50;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            m_iFeatureBet = 10L;
            _random_CloudType = new RandomWithoutRepeat(0, 4);
        }        
        public override void InitPaylineRenderer() {
            base.InitPaylineRenderer();
            pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_50_Lines_5x4"));
        }
        /// <summary>
        /// Builds 15 symbols per reel set, all sized to coordinate rect 39 and sharing pays from
        /// the math model; each symbol's array index equals its id. The flags below are set
        /// identically on both sets. Ids 0, 12, 13 and 14 act as wilds, and 11 and 14 are bonus and
        /// scatter symbols, so id 14 counts both as a wild and toward the bonus.
        /// </summary>
        protected override void InitSymbolLists() {
            base.InitSymbolLists();
            int iIndex;
            HydraSymbol pSymbolsToAdd;
            PhantomRect rectSymbolSize = _assetMap_Game.Coords.GetRect(39);
            for (iIndex=0;iIndex<15;iIndex++) {
                pSymbolsToAdd = new HydraSymbol(iIndex,_assetMap_Game.animTileMaps_BaseSymbols[iIndex],rectSymbolSize.w,rectSymbolSize.h);

                pSymbolsToAdd.SetSymbolPay(mathModel.GetHydraSymbolPays(iIndex));
                _symbols_BaseGame[iIndex]=pSymbolsToAdd;

                pSymbolsToAdd = new HydraSymbol(iIndex,_assetMap_Game.animTileMaps_FreeSymbols[iIndex],rectSymbolSize.w,rectSymbolSize.h);
                pSymbolsToAdd.SetSymbolPay(mathModel.GetHydraSymbolPays(iIndex));
                _symbols_FreeGame[iIndex]=pSymbolsToAdd;
            }
            
            _symbols_BaseGame[0].SetWildBehavior(true,true);
            _symbols_BaseGame[11].SetIsBonusSymbol(true);
            _symbols_BaseGame[11].SetIsScatterSymbol(true);
            _symbols_BaseGame[11].SetRenderBehavior(true,true);
            _symbols_BaseGame[12].SetRenderBehavior(true,true);
            _symbols_BaseGame[12].SetWildBehavior(true,true);
            _symbols_BaseGame[14].SetIsBonusSymbol(true);
            _symbols_BaseGame[14].SetIsScatterSymbol(true);
            _symbols_BaseGame[14].SetWildBehavior(true,true);
            _symbols_BaseGame[14].SetRenderBehavior(true, true);
            _symbols_BaseGame[13].SetWildBehavior(true,true);

            _symbols_FreeGame[0].SetWildBehavior(true,true);
            _symbols_FreeGame[11].SetIsBonusSymbol(true);
            _symbols_FreeGame[11].SetIsScatterSymbol(true);
            _symbols_FreeGame[11].SetRenderBehavior(true,true);
            _symbols_FreeGame[12].SetRenderBehavior(true,true);
            _symbols_FreeGame[12].SetWildBehavior(true,true);
            _symbols_FreeGame[14].SetIsBonusSymbol(true);
            _symbols_FreeGame[14].SetIsScatterSymbol(true);
            _symbols_FreeGame[14].SetWildBehavior(true,true);
            _symbols_FreeGame[14].SetRenderBehavior(true,true);
            _symbols_FreeGame[13].SetWildBehavior(true,true);

        }
        /// <summary>
        /// Creates the game sprites, the overlay grids, the background animation pieces and the two
        /// ReelsetMovers. It depends on _random_CloudType from InitPreAssetVariables, and on both
        /// reel sets already existing for GetReelSet(0) and GetReelSet(1).
        /// </summary>
        public override void InitPhantomSprites() {
            base.InitPhantomSprites();
            int iIndex = 0;
            int iBoxID;
            // Screen anchor (midpoint 0). Full-screen sprites are centred on it, and it is also
            // the middle scroll anchor in _points_FGMountainRail.
            PhantomPoint pPointTE = _assetMap_Game.Coords.GetMidPoint(0);

            _sprite_TrainChuggingLoopController = new PhantomSprite();
            _sprite_TrainChuggingLoopController.SetFadeLevel(0f);
            _sprite_BaseGameBackground = _assetMap_Game.CreateSpriteBaseBackground(pPointTE);
            _sprite_FreeSpinsBackground = _assetMap_Game.CreateSpriteFreeSpinsBackground(pPointTE);
            _sprite_FreeSpinsBackgroundGround = _assetMap_Game.CreateSpriteFreeSpinsBackgroundGround(pPointTE);
            _sprite_ReelFrame = _assetMap_Game.CreateSpriteReelFrame(_assetMap_Game.Coords.GetMidPoint(10));
            _sprite_Intro = _assetMap_Game.CreateSpriteIntro(pPointTE);
            _sprite_AmbientAnimation = _assetMap_Game.CreateSpriteAmbientAnimation(pPointTE);
            _sprite_RailroadSigns = _assetMap_Game.CreateSpriteRailroadSigns(_assetMap_Game.Coords.GetMidPoint(15));
            _sprite_FeatureAnticipation = _assetMap_Game.CreateSpriteFreeSpinsBonusAnticipation();
            _sprite_PreCogLights = _assetMap_Game.CreateReelFramePreCogLightsSprite(pPointTE);
            //FreeSpins Transition Stuff
            _sprite_FreeSpinsTransInParticle = _assetMap_Game.CreateSpriteTransInIdleParticle(pPointTE);
            _sprite_FreeSpinsTransInEnter = _assetMap_Game.CreateSpriteBonusTransInEnter(pPointTE);
            _sprite_FreeSpinsTransInExit = _assetMap_Game.CreateSpriteBonusTransInExit(pPointTE);
            _sprite_FreeSpinsTransOutEnter = _assetMap_Game.CreateSpriteBonusTransOutEnter(pPointTE);
            _sprite_FreeSpinsTransOutIdle = _assetMap_Game.CreateSpriteBonusTransOutIdle(pPointTE);
            _sprite_FreeSpinsTransOutExit = _assetMap_Game.CreateSpriteBonusTransOutExit(pPointTE);
            // get free spins value sprites
            _sprite_FreeSpinsIntroValue = _assetMap_Game.GetSpriteFreeSpinsValue(1);
            _sprite_FreeSpinsRetriggerValue = _assetMap_Game.GetSpriteRetriggerValue(0);
            _sprite_FreeSpinsTallyOutro = _assetMap_Game.CreateSpriteTallyFont();
            _sprite_FreeSpinsRetrigger = _assetMap_Game.CreateSpriteFreeSpinsRetrigger(pPointTE);
            // Layer 11 of the retrigger composition is replaced with the value sprite.
            // InitFreeSpinsRetriggerBonusTriggered swaps in the sprite for the real count later.
            _sprite_FreeSpinsRetrigger.GetAEComp().ReplaceLayerWithPhantomSprite(11, _sprite_FreeSpinsRetriggerValue);

            AnimatingAEComposition pComp_FreeSpinsTransInEnter = _sprite_FreeSpinsTransInEnter.GetAEComp();
            AnimatingAEComposition pComp_FreeSpinsTransInExit = _sprite_FreeSpinsTransInExit.GetAEComp();
            AnimatingAEComposition pComp_FreeSpinsTransOutEnter = _sprite_FreeSpinsTransOutEnter.GetAEComp();
            AnimatingAEComposition pComp_FreeSpinsTransOutIdle = _sprite_FreeSpinsTransOutIdle.GetAEComp();
            AnimatingAEComposition pComp_FreeSpinsTransOutExit = _sprite_FreeSpinsTransOutExit.GetAEComp();

            // The tally text is limited to the draw width of layer 24, the layer it replaces in
            // all three outro compositions, so long win amounts fit that slot.
            float fLength = pComp_FreeSpinsTransOutEnter.GetLayer(24).GetDrawWidth();
            _sprite_FreeSpinsTallyOutro.SetDrawWithinWidth(fLength);

            pComp_FreeSpinsTransInEnter.ReplaceLayerWithPhantomSprite(20, _sprite_FreeSpinsIntroValue);
            pComp_FreeSpinsTransInExit.ReplaceLayerWithPhantomSprite(20, _sprite_FreeSpinsIntroValue);
            pComp_FreeSpinsTransOutEnter.ReplaceLayerWithPhantomSprite(24, _sprite_FreeSpinsTallyOutro);
            pComp_FreeSpinsTransOutIdle.ReplaceLayerWithPhantomSprite(24, _sprite_FreeSpinsTallyOutro);
            pComp_FreeSpinsTransOutExit.ReplaceLayerWithPhantomSprite(24, _sprite_FreeSpinsTallyOutro);

            // other overlay
            _sprite_Shaker.SetMidPosition(pPointTE);
            _rects_OffScreenReelRects = new List<PhantomRect>();
            _rects_OnScreenReelRects = new List<PhantomRect>();

            // Only rows 1–4 are allocated. The reel rect lists are filled on the first row pass
            // only, so each list ends up with exactly 5 rects in reel order.
            for (iIndex=1; iIndex<=4; iIndex++) {
                _sprites_SymbolOverlayWild[iIndex] = new PhantomSprite[5];
                _sprites_SymbolOverlayStickyWild[iIndex] = new PhantomSprite[5];
                _sprites_SymbolOverlayBonusWild[iIndex] = new PhantomSprite[5];
                _sprites_DropOffParticles[iIndex] = new PhantomSprite[5];
                // Row levers start at off-screen coordinates 14, 13, 12 and 11 for rows 1–4.
                // MoveReelSetIntoPosition later moves them to 53, 52, 51 and 50.
                _sprites_Levers[iIndex] = _assetMap_Game.GetLeverSprite(_assetMap_Game.Coords.GetMidPoint(14 - (iIndex - 1)));

                for (iBoxID = 0; iBoxID < 5; iBoxID++) {
                    if (iIndex == 1) {
                        _rects_OffScreenReelRects.Add(_assetMap_Game.Coords.GetRect(_iReelRectCoordOffScreenIDs[iBoxID]));
                        _rects_OnScreenReelRects.Add(_assetMap_Game.Coords.GetRect(_iReelRectCoordIDs[iBoxID]));
                    }
                    _sprites_SymbolOverlayWild[iIndex][iBoxID] = null;
                    _sprites_SymbolOverlayStickyWild[iIndex][iBoxID] = null;
                    _sprites_SymbolOverlayBonusWild[iIndex][iBoxID] = null;
                    _sprites_DropOffParticles[iIndex][iBoxID] = _assetMap_Game.CreateSpriteSymbolWildTransferParticle();
                }
            }
            _sprite_WhistleLandAnimation = _assetMap_Game.CreateSpriteSymbolWildTransferParticle();
            // Each reel gets all five row slots, but only rows 1–4 are ever set.
            for (iBoxID = 0; iBoxID < 5; iBoxID++) {
                _bHasStickyWilds[iBoxID] = new bool[5];
                for (iIndex = 1; iIndex <= 4; iIndex++) {
                    _bHasStickyWilds[iBoxID][iIndex] = false;
                }
            }

            // Frame lever 1 is created flipped. The two levers start at coordinates 2 and 3 and
            // later move to 32 and 33.
            for (iBoxID=0; iBoxID < 2; iBoxID ++) {
                _sprites_ReelFrameLevers[iBoxID] = _assetMap_Game.CreateReelFramePrecogLever(_assetMap_Game.Coords.GetMidPoint(2 + iBoxID), iBoxID == 1);//1 flips the lever
            }

            // bg animation init
            for(iBoxID = 0; iBoxID < 2; iBoxID++) {
                _sprites_FGClouds[iBoxID] = _assetMap_Game.GetSpriteFGClouds(_random_CloudType.GetNextIndex());
            }
            //init custom points for mountains and rails, add pPointTE to middle custom point
            _points_FGMountainRail = new PhantomPoint[] { _assetMap_Game.Coords.GetMidPoint(16), pPointTE, _assetMap_Game.Coords.GetMidPoint(17) };
            
            for(iBoxID = 0; iBoxID < 2; iBoxID++) {
                _sprites_FGMountains[iBoxID] = _assetMap_Game.CreateSpriteFGBKGMountain(_points_FGMountainRail[_iIndexOfMountain[iBoxID]]);
            }

            _sprite_FGTree = _assetMap_Game.CreateSpriteFGBKGTree();
            
            //carts init custom Cart Path points based on existing Coords
            for(iBoxID = 0; iBoxID < 3; iBoxID++){
                // Cart path endpoints: cart 0 runs 29→26, cart 1 runs 28→25 and cart 2 runs 27→24.
                // Each cart sprite starts at its first point.
                iIndex = iBoxID == 0 ? 29 : iBoxID == 2 ? 27 : 28;
                int iEndIndex = iBoxID == 0 ? 26 : iBoxID == 2 ? 24 : 25;
                _points_FGCarts[iBoxID] = new PhantomPoint[]{ _assetMap_Game.Coords.GetMidPoint(iIndex), _assetMap_Game.Coords.GetMidPoint(iEndIndex) };
                _sprites_FGCarts[iBoxID] = _assetMap_Game.CreateSpriteFGBKGTrainCarts(iBoxID, _points_FGCarts[iBoxID][0]);
            }
            //init custom points for Rails
            for(iBoxID = 0; iBoxID < 2; iBoxID++) {
                _sprites_FGRails[iBoxID] = _assetMap_Game.CreateSpriteFGBKGRail(_points_FGMountainRail[_iIndexOfRail[iBoxID]]);
            }

            // Both movers share the same off-screen and on-screen rect lists, so both reel sets
            // slide along the same path.
            _mover_BaseGame = new ReelsetMover(GetReelSet(0), _rects_OffScreenReelRects, _rects_OnScreenReelRects);
            _mover_FreeGame = new ReelsetMover(GetReelSet(1), _rects_OffScreenReelRects, _rects_OnScreenReelRects);

            _sprite_AmbientAnimation.StartAnimation();

        }
        /// <summary>
        /// Sets the celebration tiers: 18 win thresholds paired with 18 count-up durations, plus
        /// the samples for each celebration type. After the leading 0, each threshold is
        /// floor(multiplier × 50 − 1). For example, 0.125 gives floor(5.25) = 5, 1 gives 49, and
        /// 6250 gives 312499.
        /// </summary>
        public override void InitCelebrations() {
            base.InitCelebrations();

            int iNumberOfSavedCounterUpdates = 50;
            int[] winAmounts = new int[] {
                0,
                Mathf.FloorToInt(0.125f * iNumberOfSavedCounterUpdates - 1),
                Mathf.FloorToInt(0.25f * iNumberOfSavedCounterUpdates - 1),
                Mathf.FloorToInt(0.5f * iNumberOfSavedCounterUpdates - 1),
                Mathf.FloorToInt(0.75f * iNumberOfSavedCounterUpdates - 1),
                Mathf.FloorToInt(1f * iNumberOfSavedCounterUpdates - 1),
                Mathf.FloorToInt(3f * iNumberOfSavedCounterUpdates - 1),
                Mathf.FloorToInt(5f * iNumberOfSavedCounterUpdates - 1),
                Mathf.FloorToInt(7.5f * iNumberOfSavedCounterUpdates - 1),
                Mathf.FloorToInt(10f * iNumberOfSavedCounterUpdates - 1),
                Mathf.FloorToInt(12.5f * iNumberOfSavedCounterUpdates - 1),
                Mathf.FloorToInt(15f * iNumberOfSavedCounterUpdates - 1),
                Mathf.FloorToInt(25f * iNumberOfSavedCounterUpdates - 1),
                Mathf.FloorToInt(35f * iNumberOfSavedCounterUpdates - 1),
                Mathf.FloorToInt(42.5f * iNumberOfSavedCounterUpdates - 1),
                Mathf.FloorToInt(50f * iNumberOfSavedCounterUpdates - 1),
                Mathf.FloorToInt(100f * iNumberOfSavedCounterUpdates - 1),
                Mathf.FloorToInt(6250f * iNumberOfSavedCounterUpdates - 1)
            };

            float[] countUpDurations = new float[] {
                500f,
                500f,
                615f,
                615f,
                615f,
                2000f,
                4000f,
                6000f,
                8000f,
                10000.5f,
                12000f,
                24000f,
                36000f,
                48000f,
                72000f,
                55740f,
                74320f,
                92900f
            };

            OriginalIPSlotCelebrationsSample pCelebrationSample_MicroWin = new OriginalIPSlotCelebrationsSample(new PhantomSample[] { _assetMap_Game.sample_MTMicroPay }, null, false);
            OriginalIPSlotCelebrationsSample pCelebrationSample_LittleWin = new OriginalIPSlotCelebrationsSample(_assetMap_Game.samples_SmallPays, null, false);
            OriginalIPSlotCelebrationsSample pCelebrationSample_Win = new OriginalIPSlotCelebrationsSample(_assetMap_Game.samples_CounterLoops, new PhantomSample[] { _assetMap_Game.sample_MTStinger }, true);
            OriginalIPSlotCelebrationsSample pCelebrationSample_SmallJackpotWin = new OriginalIPSlotCelebrationsSample(new PhantomSample[] { _assetMap_Game.sample_MTSmallJack }, new PhantomSample[] { _assetMap_Game.sample_MTSmallStinger }, true);
            OriginalIPSlotCelebrationsSample pCelebrationSample_LargeJackpotWin = new OriginalIPSlotCelebrationsSample(new PhantomSample[] { _assetMap_Game.sample_MTLargeJack }, new PhantomSample[] { _assetMap_Game.sample_MTLargeStinger }, true);

            // HUGE, EPIC and MONSTER wins share the counter-loop sample with its stinger. Small
            // and big jackpots share one sample, and huge and mega jackpots share another.
            OriginalIPSlotCelebrations2015HD pCelebrationManager = ((OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager);
            pCelebrationManager.InitFreeSpinSamples(_assetMap_Game.sample_MTBonusLoop, _assetMap_Game.sample_MTBonusBangup, _assetMap_Game.sample_MTBonusBangupStinger);
            pCelebrationManager.AddCelebrationSample((int)CELEBRATION_TYPES.REGULAR, pCelebrationSample_MicroWin);
            pCelebrationManager.AddCelebrationSample((int)CELEBRATION_TYPES.BIG_WIN, pCelebrationSample_LittleWin);
            pCelebrationManager.AddCelebrationSample((int)CELEBRATION_TYPES.HUGE_WIN, pCelebrationSample_Win);
            pCelebrationManager.AddCelebrationSample((int)CELEBRATION_TYPES.EPIC_WIN, pCelebrationSample_Win);
            pCelebrationManager.AddCelebrationSample((int)CELEBRATION_TYPES.MONSTER_WIN, pCelebrationSample_Win);
            pCelebrationManager.AddCelebrationSample((int)CELEBRATION_TYPES.SMALL_JACKPOT, pCelebrationSample_SmallJackpotWin);
            pCelebrationManager.AddCelebrationSample((int)CELEBRATION_TYPES.BIG_JACKPOT, pCelebrationSample_SmallJackpotWin);
            pCelebrationManager.AddCelebrationSample((int)CELEBRATION_TYPES.HUGE_JACKPOT, pCelebrationSample_LargeJackpotWin);
            pCelebrationManager.AddCelebrationSample((int)CELEBRATION_TYPES.MEGA_JACKPOT, pCelebrationSample_LargeJackpotWin);

            PhantomSample[] voiceSamples = new PhantomSample[]{ _assetMap_Game.sample_MTGoodWin, _assetMap_Game.sample_MTExcellentWin, _assetMap_Game.sample_MTAmazingWin, _assetMap_Game.sample_MTIncredibleWin };
            pCelebrationManager.AddCelebrationVoiceSamples(voiceSamples);
            pCelebrationManager.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);
            pCelebrationManager.SetWinAmountsAndCountupDurations(winAmounts, countUpDurations);
            pCelebrationManager.FreeSpinVolumeDuringCountup = 0f;
            pCelebrationManager.fFreeSpinsCounterFadeInDuration = 300f;
            pCelebrationManager.fFreeSpinsMusicFadeOutDuration = 300f;
        }
        /// <summary>
        /// Reel set 0 uses the base symbols and reel strips, and reel set 1 uses the free symbols
        /// and strips. Both share the payline shapes and colours.
        /// </summary>
        protected override void InitReelSets() {
            base.InitReelSets();

            InitReelSet(0, m_iBetPerLine, _symbols_BaseGame, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((MonopolyReelRailroadsMathModel)mathModel).GetReelProbsForSet(0));
            InitReelSet(1, m_iBetPerLine, _symbols_FreeGame, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((MonopolyReelRailroadsMathModel)mathModel).GetReelProbsForSet(1));
        }
        /// <summary>
        /// Builds one reel set of 5 reels with 4 rows each, clipped to the rects from
        /// _iReelRectCoordIDs, and wires the landing and bounce callbacks back to this class. Only
        /// the base set starts active, visible and broadcasting line info. CalibrateFreeSpins and
        /// CalibrateNormalSpins swap these flags later.
        /// </summary>
        protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs) {
            base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
            int iReelID;
            bool bIsActive = reelSetID == (int)GAMESET_IDS.BASE;
            PhantomRect rectTemp;
            HydraReelSet pReelSet = new HydraReelSet(ShowAsCash);

            pReelSet.SetNumberOfReels(5);
            pReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            pReelSet.AttachOnBounceFinishedDelegate(OnBounceFinished);
            pReelSet.SetReelSetID(reelSetID);
            pReelSet.SetBetPerLine(betPerLine);
            pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            pReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            pReelSet.AttachPaylineShapes(paylines);
            pReelSet.AttachPaylineColors(paylineColors);
            pReelSet.SetMathModel(mathModel);

            HydraSlotReel pReel;
            for(iReelID = 0; iReelID < 5; iReelID++) {
                rectTemp = _assetMap_Game.Coords.GetRect(_iReelRectCoordIDs[iReelID]);
                pReel = new HydraSlotReel(iReelID, symbols, reelProbs[iReelID],4,rectTemp,true);
                pReel.SetReelStopSound(_assetMap_Game.sample_MTReelStop);
                pReelSet.Add(pReel);
            }

            pReelSet.AttachPaylineRenderer(CreatePaylineRenderer());
            pReelSet.SetIsActive(bIsActive);
            pReelSet.SetIsVisible(bIsActive);
            pReelSet.SetDoBroadcastLineInfo(bIsActive);
            pReelSet.Init();

            pListReelSets.Add(pReelSet);
        }
        /// <summary>
        /// Called as each reel lands. It counts bonus symbols and chains the stop of the next reel.
        /// Landed-mode ClearTrainsOverlaysAndSetSymbolTypes runs first, so train-delivered symbols
        /// count. Anticipation fires only when the next reel is even (2 or 4) and enough bonuses
        /// have landed: 2 in the base game, 1 in free spins. Example: in the base game with bonuses
        /// on reels 0 and 1, the next reel is 2 and the count is 2 ≥ 2, so reel 2 stops after 1500
        /// ms with anticipation.
        /// </summary>
        public override void HandleReelLandedEvent(int iSetID, int iReelID) {
            base.HandleReelLandedEvent(iSetID, iReelID);
            HydraReelSet reelSet = GetReelSet(iSetID);
            bool bLastReelIsLanding = iReelID == reelSet.GetNumberOfReels() - 1;
            int nextReelStop = iReelID + 1;
            int iBonusesTriggerFromMath = !IsDoingFreeSpins ? 2 : 1;
            int iSymbolImageID;
            PhantomSample hurryUpSound = _assetMap_Game.sample_MTAnticipation;

            for(int iRow = 1; iRow <= 4; iRow++) {
                ClearTrainsOverlaysAndSetSymbolTypes(iReelID, iRow, false, true);
                iSymbolImageID = GetAppropriateReelSet().GetSymbolImageIndex(iReelID, iRow);
                if(iSymbolImageID == (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_BONUS || iSymbolImageID == (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_WILD_BONUS) {
                    _iBonusTriggersLanded++;
                }
            }
            // Any anticipation sound and particles from the previous reel are stopped before a new
            // anticipation can start.
            if(hurryUpSound.IsPlaying()) {
                hurryUpSound.Stop();
            }
            if(_assetMap_Game.sample_MTFeatureAnticipation.IsPlaying()) {
                _assetMap_Game.sample_MTFeatureAnticipation.Stop();
            }
            _sprite_FeatureAnticipation.KillParticles();
            if(!bLastReelIsLanding) {
                if(nextReelStop % 2 == 0 && _iBonusTriggersLanded >= iBonusesTriggerFromMath) {
                    StartAnticipation(nextReelStop, hurryUpSound);
                    reelSet.StopReel(nextReelStop, 1500f);
                } else {
                    reelSet.StopReel(nextReelStop, 0f);
                }
            }
        }

        /// <summary>
        /// Runs after a reel's bounce ends. Bounce-mode ClearTrainsOverlaysAndSetSymbolTypes hides
        /// the sticky wild overlays and sets locked wild types, then HandleAnySymbolLanding plays
        /// that reel's land animations.
        /// </summary>
        public override void OnBounceFinished(int iReelSetID, int iReelID) {
            base.OnBounceFinished(iReelSetID, iReelID);
            HydraReelSet pReelSet = GetReelSet(iReelSetID);
            for(int iRow = 1; iRow <= 4; iRow++) {
                ClearTrainsOverlaysAndSetSymbolTypes(iReelID, iRow, false);
            }
            HandleAnySymbolLanding(pReelSet, iReelID);
        }
        public override bool CollectablesEnabled() {
            return true;
        }
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableSlotInfo) {
            base.SetupCollectablesInfo(collectableSlotInfo);
            collectableSlotInfo.SetReelSetInfo(0, 20, -1);
            collectableSlotInfo.SetReelSetInfo(1, 20, 2);
        }
        /// <summary>
        /// Frame levers are drawn in the pre-symbol layer, so reel symbols render over them.
        /// </summary>
        public override void RenderPreSymbolLayer() {
            base.RenderPreSymbolLayer();
            for(int iIndex = 0; iIndex < 2; iIndex++) {
                _sprites_ReelFrameLevers[iIndex].Draw();
            }
        }
        /// <summary>
        /// Draw order sets the layering. Drop-off particles, carried-symbol overlays and symbol
        /// animations sit under the reel frame, and the precog lights and anticipation are drawn
        /// last, on top.
        /// </summary>
        public override void RenderSymbolOverlayLayer() {
            base.RenderSymbolOverlayLayer();
            for(int iIndex = 1; iIndex <= 4; iIndex++) {
                for(int iReel = 0; iReel < 5; iReel++) {
                    _sprites_DropOffParticles[iIndex][iReel].Draw();
                }
            }
            DrawSymbolSpriteOverlays();
            _assetMap_Game.DrawSymbolAnimations();
            _sprite_WhistleLandAnimation.Draw();
            _sprite_ReelFrame.Draw();
            _sprite_PreCogLights.Draw();
            _sprite_FeatureAnticipation.Draw();
        }
        /// <summary>
        /// Train carts are drawn above the payline layer, so moving carts cover paylines and
        /// symbols.
        /// </summary>
        public override void RenderPaylineOverlayLayer() {
            base.RenderPaylineOverlayLayer();

            for(int iRow = 1; iRow <= 4; iRow++) {
                for(int iTrainCart = 0; iTrainCart < _gameCarts_Trains[iRow].Count; iTrainCart++) {
                    _gameCarts_Trains[iRow][iTrainCart].Draw();
                }
            }
            if(m_eRenderState != RenderStates.SHOWING_PAYCHARTS) { // we don't want to show this when the paycharts are showing
                for(int iIndex = 1; iIndex <= 4; iIndex++) {
                    _sprites_Levers[iIndex].Draw();
                }
                _sprite_RailroadSigns.Draw();
            }
        }
        /// <summary>
        /// Per-frame update. Train drop-off timers update before UpdateTrainAnimations, so a timer
        /// that finishes this frame releases its carts now. UpdateTrainToOverlayTransfer runs after
        /// cart movement, so a cart that stops this frame drops its symbol in the same frame.
        /// Outside free spins, the base background and base mover update; in free spins, the free
        /// backgrounds, the retrigger sprite and the free mover update.
        /// </summary>
        public override void UpdateGameObjects() {
            base.UpdateGameObjects();
            int iIndex = 0;

            if(_bIsPlayingIntro) {
                _sprite_IntroTimer.Update();
                UpdateGameIntro();
            }

            if(_sprite_Intro != null) {
                _sprite_Intro.Update();
            }
            _sprite_ReelFrame.Update();
            //for changing backgrounds and for using the mover in the free games
            if(!IsDoingFreeSpins) {
                _sprite_BaseGameBackground.Update();
                _sprite_AmbientAnimation.Update();
                _mover_BaseGame.Update();
            } else {
                _sprite_FreeSpinsBackground.Update();
                _sprite_FreeSpinsBackgroundGround.Update();
                _sprite_FreeSpinsRetrigger.Update();
                _mover_FreeGame.Update();
                // Volume is the controller's fade level scaled to 0–100. A fade of 0.4 gives 40,
                // and any result at or below 0 is set to 0.
                if(_bShouldUpdateVolumeController) {
                    _assetMap_Game.sample_MTFeatureTrainChuggingLoop.SetVolume(_sprite_TrainChuggingLoopController.GetFadeLevel() * 100f <= 0f ? 0 : _sprite_TrainChuggingLoopController.GetFadeLevel() * 100f);
                } //set volume to the train sprite fade level
            }
            _assetMap_Game.UpdateSymbolAnimationsAndOverlays();
            _sprite_TrainChuggingLoopController.Update();
            _sprite_PreCogLights.Update();
            _sprite_RailroadSigns.Update();
            _sprite_FeatureAnticipation.Update();
            _sprite_FreeSpinsTransInParticle.Update();
            _sprite_FreeSpinsTransInEnter.Update();
            _sprite_FreeSpinsTransInExit.Update();
            _sprite_FreeSpinsTransOutEnter.Update();
            _sprite_FreeSpinsTransOutIdle.Update();
            _sprite_FreeSpinsTransOutExit.Update();
            _sprite_SoundDummy.Update();
            _sprite_EndOfTrainsFeatureTimer.Update();
            _sprite_FGTree.Update();
            _sprite_WhistleLandAnimation.Update();
            for(iIndex = 0; iIndex < 2; iIndex++) {
                _sprites_FGClouds[iIndex].Update();
            }
            for(iIndex = 0; iIndex < 2; iIndex++) {
                _sprites_FGMountains[iIndex].Update();
            }
            for(iIndex = 0; iIndex < 3; iIndex++) {
                _sprites_FGCarts[iIndex].Update();
            }
            for(iIndex = 0; iIndex < 2; iIndex++) {
                _sprites_FGRails[iIndex].Update();
            }
            for(iIndex = 1; iIndex <= 4; iIndex++) {
                _sprites_Levers[iIndex].Update();
            }
            for(iIndex = 0; iIndex < 2; iIndex++) {
                _sprites_ReelFrameLevers[iIndex].Update();
            }
            UpdateTrainDropOffTimers();
            UpdateTrainAnimations();
            UpdateTrainToOverlayTransfer(_bIsSpecialBonusGoing);
            UpdateSymbolSpriteOverlays();
            if(_bDoingPrecog) {
                UpdateReelShake();
            }
            _sprite_Shaker.Update();
            //update BG
            if(_bShouldDoFGAnimatic) {
                PerformFGAmbientActions();
            }
        }
        /// <summary>
        /// Keeps the free-spins background looping by restarting each piece once its queued actions
        /// finish. A finished cloud is replaced by a new random variant crossing 18→19 in 20000 ms.
        /// Mountains and rails step to their next anchor (5000 ms and 300 ms). The tree crosses
        /// 20→21 after a random 8–15 s wait, and carts 1 and 2 bounce again; cart 0 does not
        /// bounce.
        /// </summary>
        private void PerformFGAmbientActions() {
            int iIndex;
            float fTime = PhantomUtil.PhantomGetTimeMS();

            for(iIndex = 0; iIndex < 2; iIndex++) {
                if(_sprites_FGClouds[iIndex].ActionsComplete()) {
                    _sprites_FGClouds[iIndex] = _assetMap_Game.GetSpriteFGClouds(_random_CloudType.GetNextIndex());
                    _sprites_FGClouds[iIndex].QueueMove(fTime, _assetMap_Game.Coords.GetMidPoint(18), _assetMap_Game.Coords.GetMidPoint(19), 20000f);
                }
            }
            for(iIndex = 0; iIndex < 2; iIndex++) {
                if(_sprites_FGMountains[iIndex].ActionsComplete()) {
                    _sprites_FGMountains[iIndex].QueueMove(fTime, _points_FGMountainRail[_iIndexOfMountain[iIndex]], _points_FGMountainRail[_iIndexOfMountain[iIndex] + 1], 5000f);
                    _iIndexOfMountain[iIndex] = (_iIndexOfMountain[iIndex] + 1) % 2;
                }
            }
            for(iIndex = 0; iIndex < 2; iIndex++) {
                if(_sprites_FGRails[iIndex].ActionsComplete()) {
                    _sprites_FGRails[iIndex].QueueMove(fTime, _points_FGMountainRail[_iIndexOfRail[iIndex]], _points_FGMountainRail[_iIndexOfRail[iIndex] + 1], 300f);
                    _iIndexOfRail[iIndex] = (_iIndexOfRail[iIndex] + 1) % 2;
                }
            }
            if(_sprite_FGTree.ActionsComplete()) {
                _sprite_FGTree.QueueMove(fTime + UnityEngine.Random.Range(8000f, 15000f), _assetMap_Game.Coords.GetMidPoint(20), _assetMap_Game.Coords.GetMidPoint(21), 333.33f);
            }
            for(iIndex = 1; iIndex <= 2; iIndex++) {
                if(_sprites_FGCarts[iIndex].ActionsComplete()) {
                    PerformBounceOnCarts(fTime, iIndex);
                }
            }
        }
        /// <summary>
        /// Free-spins layers are drawn back to front: sky, clouds, mountains, ground, tree, carts,
        /// rails.
        /// </summary>
        public override void RenderReelPlateLayer() {
            base.RenderReelPlateLayer();
            if(!IsDoingFreeSpins) {
                _sprite_BaseGameBackground.Draw();
                _sprite_AmbientAnimation.Draw();
            } else {
                _sprite_FreeSpinsBackground.Draw();
                for(int iIndex = 0; iIndex < 2; iIndex++) { // clouds
                    _sprites_FGClouds[iIndex].Draw();
                }
                for(int iIndex = 0; iIndex < 2; iIndex++) { // mountain
                    _sprites_FGMountains[iIndex].Draw();
                }
                _sprite_FreeSpinsBackgroundGround.Draw();
                _sprite_FGTree.Draw();
                for(int iIndex = 0; iIndex < 3; iIndex++) { //carts
                    _sprites_FGCarts[iIndex].Draw();
                }
                for(int iIndex = 0; iIndex < 2; iIndex++) { //rails
                    _sprites_FGRails[iIndex].Draw();
                }
            }
        }
        
        public override void InitPaycharts() {
            base.InitPaycharts();
            m_pPaychartObject.SetPayglassDrawRect(_assetMap_Game.Coords.GetRect(0));
            m_pPaychartObject.SetPaychartOpenSound(null); //sound is played in HandleShowPaycharts
        }

        protected override HydraPaychart GetNewHydraPaychart() {
            return new HydraOnDemandPaychart("MonopolyReelRailroads");
        }

        /// <summary>
        /// This handler and the three below each play the button-pressed sample after the base
        /// handler.
        /// </summary>
        public override void HandleShowPaycharts(SlotEvent e) {
            base.HandleShowPaycharts(e);
            assetMap_OIPBase.pSample_ButtonPressed.Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent e) {
            base.HandleReturnToGamePaychart(e);
            assetMap_OIPBase.pSample_ButtonPressed.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e) {
            base.HandlePreviousPaychart(e);
            assetMap_OIPBase.pSample_ButtonPressed.Play();
        }

        public override void HandleNextPaychart(SlotEvent e) {
            base.HandleNextPaychart(e);
            assetMap_OIPBase.pSample_ButtonPressed.Play();
        }
        /// <summary>
        /// Font sprites are released before the base disposal runs.
        /// </summary>
        protected override void Dispose() {
            _assetMap_Game.NullFontSprites();
            base.Dispose();
        }
        /// <summary>
        /// Skipped while the intro plays. UpdateGameIntro clears _bIsPlayingIntro before calling
        /// this, so the music then starts.
        /// </summary>
        protected override void StartAmbientAndStoryboardMusic(float fFadeInTime) {
            if(!_bIsPlayingIntro) {
                base.StartAmbientAndStoryboardMusic(fFadeInTime);
            }
        }
        /// <summary>
        /// Runs after the assets load. It creates the bonus manager with this class's queue and
        /// line callbacks, the cart lists and drop-off timers for rows 1–4, and the train geometry
        /// used by ConstructTrains and the cart update methods.
        /// </summary>
        public override void InitPostAssetVariables() {
            base.InitPostAssetVariables();
            int iIndex;
            HydraReelSet baseGameReelSet = GetReelSet(0);
            _bonusManager = new MonopolyReelRailroadsBonusManager(AddBonusToQueue, SetWinningLinesForFreeSpinsBonus, baseGameReelSet);

            for(iIndex = 1; iIndex <= 4; iIndex++) {
                _gameCarts_Trains[iIndex] = new List<MonopolyReelRailroadsGameCart>();
                _sprites_TrainDropOffTimers[iIndex] = new PhantomSprite();
                _fDifferenceInWidthEngineCart[iIndex] = _assetMap_Game.Coords.GetRect(56 + (iIndex - 1)).w - _assetMap_Game.Coords.GetRect(47).w;
            }
            _fDropOffDuration = 233.33f; 
            _fDistanceBetweenCartAndSymbol = _assetMap_Game.Coords.GetMidPoint(46).y - _assetMap_Game.Coords.GetMidPoint(48).y;
            _fDistanceBetweenCartAndOffset2 = _assetMap_Game.Coords.GetMidPoint(46).y - _assetMap_Game.Coords.GetMidPoint(49).y;
            _fScreenWidth = _assetMap_Game.Coords.GetRect(0).w;
            _fCartWidth = _assetMap_Game.Coords.GetRect(47).w;
            _fSingleCartTime = _fCartWidth * 2000f / _fScreenWidth;
            _fDropOffX = _assetMap_Game.Coords.GetRect(38).x;
            _rect_Screen = _assetMap_Game.Coords.GetRect(0);
        }
        
        public override void RenderGameOverlay() {
            base.RenderGameOverlay();
            if(_sprite_Intro != null) {
                _sprite_Intro.Draw();
            }
            _sprite_FreeSpinsRetrigger.Draw();
            _sprite_FreeSpinsTransInEnter.Draw();
            _sprite_FreeSpinsTransInExit.Draw();
            _sprite_FreeSpinsTransOutEnter.Draw();
            _sprite_FreeSpinsTransOutIdle.Draw();
            _sprite_FreeSpinsTransOutExit.Draw();
            _sprite_FreeSpinsTransInParticle.Draw();
        }

        protected override void PostSpinCleanup() {
            base.PostSpinCleanup();
            _assetMap_Game.KillBonusLandAnimations();
        }
        /// <summary>
        /// Per-spin reset. Overlays and pay animations are cleared, and the bonus count and
        /// retrigger flag go back to their start values. Sticky wild land art is re-shown at full
        /// fade on flagged cells. In free spins, locked wilds from earlier spins are turned back
        /// into their reel-strip symbols.
        /// </summary>
        protected override void ResetSpinBasedVariables() {
            base.ResetSpinBasedVariables();
            _bDoesReelSetHaveSpecialSymbol = false;
            FadeOutOverlays();
            _assetMap_Game.KillSymbolPayAnimations();
            _iBonusTriggersLanded = 0;
            _bHasRetriggered = false;
            SetStickyWildReelOverlaysVisibility();
            if(IsDoingFreeSpins) {
                ResetStickyWildSymbols();
            }
            _fLandAnimationDelay = 0f;
            for(int iIndex = 1; iIndex <= 4; iIndex++) {
                _sprites_TrainDropOffTimers[iIndex].ClearActionsQueue();
            }
            _bonusInformation_ToAddSymbols = null;
            _bonusInformation_FreeSpins = null;
            // With cheats enabled, the free-spin cheat stops are rebuilt each spin from the
            // current reel strips.
            if(PhantomGame.CONFIG_IsCheatingEnabled) {
                CheatInitFreeSpins();
            }
            // Sprite positions taken from the base reel set are set on the first spin only, once
            // the reels have moved into place after the intro.
            if(!_bHasMidPositionBeenSet) {
                _bHasMidPositionBeenSet = true;
                SetMidPositionsOnSpritesAfterReelsetHasMoved();
            }
        }
        /// <summary>
        /// Queues on the special symbol the fade action with the mirrored argument order of the one
        /// that dimmed it in DoSpecialSymbolAnimations.
        /// </summary>
        protected override void EndPaylineCycling() {
            base.EndPaylineCycling();
            _assetMap_Game.KillSymbolPayAnimations();
            if(_symbol_Special != null) {
                _symbol_Special.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(PhantomUtil.PhantomGetTimeMS(), 0.0f, 0f, 1f, 0f));
            }
        }
        public override float GetPaylineCycleInterval() {
            return 1500f;
        }
        /// <summary>
        /// Adds custom cheats and a pick window. The train-row buttons are labelled 0–3 and pass
        /// their button index (eventID) straight to the math model. The bonus wilds button is index
        /// 4, which is why it is toggled green with 4.
        /// </summary>
        protected override void InitCheatWindow() {
            base.InitCheatWindow();
            CheatInitFreeSpins();
            pCheatWindow.AddCustomCheat("Set Free Spins to 1", CheatSetFreeSpinsToOne);
            pCheatWindow.AddCustomCheat("Toggle Cheat Precog", CheatPrecog);
            _iCheatTogglePrecogIndex = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(_iCheatTogglePrecogIndex, _bIsCheatingPrecog);
            pCheatWindow.AddCustomCheat("Enable Free Spins", CheatFreeSpins);
            _iCheatToggleEnableFreeSpinsIndex = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(_iCheatToggleEnableFreeSpinsIndex, _bIsFreeSpinsEnabled);
            pCheatWindow.AddCustomCheat("On Reel Feature", delegate (ButtonEvent e) { CheatSymbolsOnReels((int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_SPECIAL); });
            pCheatWindow.AddCustomCheat("Bonus Symbols", delegate (ButtonEvent e) { CheatSymbolsOnReels((int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_BONUS); });
            pCheatWindow.AddCustomCheat("Wild Symbols", delegate (ButtonEvent e) { CheatSymbolsOnReels((int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_WILD); });
            pCheatWindow.AddPickemCheatWindow();
            for(int iRow = 0; iRow < 4; iRow++) {
                pCheatWindow.AddPickemCheatButton("Cheat Train Row " + iRow, CheatTrainRow, pCheatWindow.GetActiveWindow(), false); 
                pCheatWindow.ToggleButtonGreen(pCheatWindow.GetActiveWindow(), iRow);
            }
            pCheatWindow.AddPickemCheatButton("Bonus Wilds", CheatBonusWilds, pCheatWindow.GetActiveWindow(), false);
            pCheatWindow.ToggleButtonGreen(pCheatWindow.GetActiveWindow(), 4);
        }
        /// <summary>
        /// Each pick button informs the math model, then toggles its own green state by eventID.
        /// </summary>
        private void CheatBonusWilds(ButtonEvent e) {
            ((MonopolyReelRailroadsMathModel)mathModel).CheatTrainBonusWilds();
            pCheatWindow.ToggleButtonGreen(pCheatWindow.GetActiveWindow(), e.eventID);
        }
        private void CheatTrainRow(ButtonEvent e) {
            ((MonopolyReelRailroadsMathModel)mathModel).CheatTrainRow(e.eventID);
            pCheatWindow.ToggleButtonGreen(pCheatWindow.GetActiveWindow(), e.eventID);
        }
        /// <summary>
        /// Plays the pay animation for each symbol on the line being shown. Payline lines are
        /// walked by reel (iIndex), with the row read from the payline shape. Bonus lines use the
        /// reel and row stored in symbolsOfInterest, and plain bonus pays take pay sprites 0, 1, 2
        /// in turn through iIndexSpecial. Wild bonus and special sprites are placed by
        /// SetOversizedPayLocation and skip the mid-position set. Only plain and locked wilds also
        /// start a particle sprite.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent slotEvent) {
            base.HandleShowWinningLine(slotEvent);
            int iIndex;
            int iIndexSpecial = 0;
            bool bShouldPositionBeChanged;
            HydraSymbol pHydraSymbol;
            PhantomPoint pMidPosition;
            PhantomSprite pSpriteUnlockedBonusWild = null;
            PhantomSprite pSpriteToAnimate = null;
            SlotEventShowWinningLine pEvent = (SlotEventShowWinningLine)slotEvent;
            WinningLineInfo pWinningLine = pEvent.winningLines.At(pEvent.currentShowingIndex);
            _assetMap_Game.KillSymbolPayAnimations();
            // The special overlay is re-shown for every line. Below, it is hidden again only for a
            // line containing the special symbol, where the special pay animation is shown
            // instead.
            if(_bDoesReelSetHaveSpecialSymbol) { _assetMap_Game.GetSpriteSymbolSpecialOverlay().SetFadeLevel(1f); }

            if(pWinningLine.winningLineType == WinningLineTypes.PAYLINE) {
                for(iIndex = 0; iIndex<pWinningLine.winningSymbolCount; iIndex++) {
                    bShouldPositionBeChanged = true;
                    pHydraSymbol = pWinningLine.GetSymbolsInPayline().At(iIndex);
                    int id = pHydraSymbol.GetIndex();
                    pMidPosition = pHydraSymbol.GetMidPosition();
                    switch(id) {
                        case (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_WILD:
                            pSpriteUnlockedBonusWild = _assetMap_Game.GetSpriteSymbolBGWildPayAEComp(iIndex);
                            pSpriteToAnimate = _assetMap_Game.GetSpriteSymbolBGWildPayParticle(iIndex);
                            break;
                        case (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_WILD_LOCKED:
                            pSpriteUnlockedBonusWild = _assetMap_Game.GetSpriteSymbolFGWildLockedPayAEComps(iIndex);
                            pSpriteToAnimate = _assetMap_Game.GetSpriteSymbolFGWildLockedPayParticle(iIndex);
                            break;
                        case (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_WILD_BONUS:
                            bShouldPositionBeChanged = false;
                            pSpriteUnlockedBonusWild = _assetMap_Game.GetSpriteSymbolBonusWildPayAEComp(iIndex, GetAppropriateReelSet().GetPaylineShape(pWinningLine.paylineIndex)[iIndex]);
                            _assetMap_Game.SetOversizedPayLocation(pSpriteUnlockedBonusWild, iIndex, GetAppropriateReelSet().GetPaylineShape(pWinningLine.paylineIndex)[iIndex]);
                            break;
                        case (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_SPECIAL:
                            _assetMap_Game.GetSpriteSymbolSpecialOverlay().SetFadeLevel(0f);
                            pSpriteUnlockedBonusWild = _assetMap_Game.GetSpriteSymbolSpecialPayAEComp();
                            _assetMap_Game.SetOversizedPayLocation(pSpriteUnlockedBonusWild, iIndex, GetAppropriateReelSet().GetPaylineShape(pWinningLine.paylineIndex)[iIndex]);
                            break;
                    }
                    if(pSpriteToAnimate != null) {
                        pSpriteToAnimate.SetMidPosition(pMidPosition);
                        pSpriteToAnimate.StartAnimation();
                        pSpriteToAnimate = null;
                    }
                    if(pSpriteUnlockedBonusWild != null) {
                        if(bShouldPositionBeChanged) {
                            pSpriteUnlockedBonusWild.SetMidPosition(pMidPosition);
                        }
                        pSpriteUnlockedBonusWild.SetFadeLevel(1f);
                        pSpriteUnlockedBonusWild.StartAnimation();
                        pSpriteUnlockedBonusWild = null;
                    }
                }
            } else {
                for(iIndex = 0; iIndex < pWinningLine.winningSymbolCount; iIndex++) {
                    pHydraSymbol = pWinningLine.GetSymbolsInPayline().At(iIndex);
                    int id = pHydraSymbol.GetIndex();
                    pMidPosition = pHydraSymbol.GetMidPosition();
                    bShouldPositionBeChanged = true;
                    switch(id) {
                        case (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_BONUS:
                            pSpriteUnlockedBonusWild = _assetMap_Game.GetSpriteSymbolBonusPayAEComp(iIndexSpecial++);
                            _assetMap_Game.SetOversizedPayLocation(pSpriteUnlockedBonusWild, pWinningLine.symbolsOfInterest[iIndex].reel, pWinningLine.symbolsOfInterest[iIndex].row);
                            break;
                        case (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_WILD_BONUS:
                            bShouldPositionBeChanged = false;
                            pSpriteUnlockedBonusWild = _assetMap_Game.GetSpriteSymbolBonusWildPayAEComp(pWinningLine.symbolsOfInterest[iIndex].reel, pWinningLine.symbolsOfInterest[iIndex].row);
                            _assetMap_Game.SetOversizedPayLocation(pSpriteUnlockedBonusWild, pWinningLine.symbolsOfInterest[iIndex].reel, pWinningLine.symbolsOfInterest[iIndex].row);
                            break;
                    }
                    if(pSpriteUnlockedBonusWild != null) {
                        if(bShouldPositionBeChanged) {
                            pSpriteUnlockedBonusWild.SetMidPosition(pMidPosition);
                        }
                        pSpriteUnlockedBonusWild.SetFadeLevel(1f);
                        pSpriteUnlockedBonusWild.StartAnimation();
                        pSpriteUnlockedBonusWild = null;
                    }
                }
            }
        }
        /// <summary>
        /// Queues the bonuses that play before payout, with the train bonus first.
        /// InitSpecialTrainsBonus runs ConstructTrains here, before the threshold test, so wild
        /// bonuses the trains will deliver onto non-bonus cells already count. Example: in the base
        /// game, 2 landed bonus symbols plus 1 train wild bonus give 3 ≥ 3 and trigger free spins.
        /// In free spins, a count of 2 gives a retrigger.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> bonusInformation_Queue) {
            base.AddPrePayBonusRoundsToQueue(bonusInformation_Queue);
            BonusInformation pBonusInformationTemp;
            int iBonusTriggers = !IsDoingFreeSpins ? 3 : 2;
            if(_bShouldTriggerTrainsFeature) {
                MonopolyReelRailroadsMathModel pMathModel = (MonopolyReelRailroadsMathModel)mathModel;
                List<MonopolyReelRailroadsMathCarts> trainCarts = pMathModel.GetTrainsForFeature(IsDoingFreeSpins, true);
                if(trainCarts.Count > 0) {
                    _bonusManager.AddGenericBonusToQueue(bonusInformation_Queue, (int)MonopolyReelRailroadsBonusManager.BONUS_TYPES.SPECIAL_TRAIN_CART, 0f, 0f, null, UpdateSpecialTrainsBonus);
                    InitSpecialTrainsBonus(trainCarts);
                }
            }
            if(_iBonusTriggersLanded >= iBonusTriggers && _bIsFreeSpinsEnabled) {
                if(!IsDoingFreeSpins) {
                    // Queue order in the base game: the trans-in enter stage (queued with 3000 ms,
                    // or 0 with insta spins); then the free spins, with the trans-in exit stage
                    // inside their own task queue; then the trans-out exit stage after the free
                    // spins.
                    _bonusManager.AddTransInEnterBonusToQueue(bonusInformation_Queue, (int)MonopolyReelRailroadsBonusManager.BONUS_TYPES.TRANSITION_IN_ENTER, bInstaSpinsEnabled ? 0f : 3000f, 0f, InitTransInEnterFreeSpinsBonus, UpdateTransInEnterFreeSpinsBonus, InitTransInEnterFreeSpinsBonusTriggered);
                    pBonusInformationTemp = _bonusManager.AddFreeSpinsBonusToQueue(bonusInformation_Queue, (int)MonopolyReelRailroadsBonusManager.BONUS_TYPES.FREE_SPINS, mathModel.GetNumberOfInitialFreeSpins(_iBonusTriggersLanded));
                    pBonusInformationTemp.line.winningLineType = WinningLineTypes.BONUS;
                    _bonusManager.AddGenericBonusToQueue(pBonusInformationTemp.m_TaskQueue, (int)MonopolyReelRailroadsBonusManager.BONUS_TYPES.TRANSITION_IN_EXIT, 0f, 0f, InitTransInExitFreeSpinsBonus, UpdateTransInExitFreeSpinsBonus);
                    _bonusManager.AddGenericBonusToQueue(bonusInformation_Queue, (int)MonopolyReelRailroadsBonusManager.BONUS_TYPES.TRANSITION_OUT_EXIT, 0f, 0f, InitTransOutExitFreeSpinsBonus, UpdateTransOutExitFreeSpinsBonus);
                } else {
                    AddFreeSpinsRetriggerBonus(bonusInformation_Queue);
                }
            }
        }
        /// <summary>
        /// The outro is queued only when no free spins are left, and not when this spin
        /// retriggered.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> bonusInformation_Queue) {
            base.AddPostPayBonusRoundsToQueue(bonusInformation_Queue);
            if(IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !_bHasRetriggered) {
                _bonusManager.AddGenericBonusToQueue(bonusInformation_Queue, (int)MonopolyReelRailroadsBonusManager.BONUS_TYPES.TRANSITION_OUT_ENTER, 0f, 0f, InitTransOutEnterFreeSpinsBonus, UpdateTransOutEnterFreeSpinsBonus);
            }
        }

        /// <summary>
        /// Both of these return 0; the way out of free spins is played by the trans-out bonus
        /// stages instead.
        /// </summary>
        protected override float GetTransitionOutOfFreeSpinModeDuration() {
            return 0f;
        }
        protected override float GetTransitionOutOfFreeSpinsFadeDuration() {
            return 0f;
        }

        /// <summary>
        /// Switches to the free reel set. The base set is hidden, deactivated and has its payline
        /// cycle ended. The free set gets random stops before it becomes active and visible.
        /// </summary>
        public override void CalibrateFreeSpins() {
            base.CalibrateFreeSpins();
            HydraReelSet reelSetBase = GetReelSet((int)GAMESET_IDS.BASE);
            HydraReelSet reelSetFree = GetReelSet((int)GAMESET_IDS.FREE);

            reelSetBase.SetIsActive(false);
            reelSetBase.SetIsVisible(false);
            reelSetBase.SetDoBroadcastLineInfo(false);
            reelSetBase.EndPaylineCycle(false);

            reelSetFree.RandomizeReels();
            reelSetFree.SetIsActive(true);
            reelSetFree.SetIsVisible(true);
            reelSetFree.SetDoBroadcastLineInfo(true);
        }
        public override void CalibrateNormalSpins() {
            base.CalibrateNormalSpins();

            HydraReelSet reelSetBase = GetReelSet((int)GAMESET_IDS.BASE);
            HydraReelSet reelSetFree = GetReelSet((int)GAMESET_IDS.FREE);

            reelSetBase.SetIsActive(true);
            reelSetBase.SetIsVisible(true);
            reelSetBase.SetDoBroadcastLineInfo(true);

            reelSetFree.SetIsActive(false);
            reelSetFree.SetIsVisible(false);
            reelSetFree.SetDoBroadcastLineInfo(false);
            reelSetFree.EndPaylineCycle(true);
        }

        /// <summary>
        /// This override and the two below forward the current bonus id to the bonus manager, which
        /// calls the Init or Update callbacks registered when that bonus was queued.
        /// </summary>
        public override void InitBonusTriggered() {
            base.InitBonusTriggered();
            _bonusManager.InitBonusTriggered(GetCurrentBonusID());
        }

        public override void InitBonus() {
            base.InitBonus();
            _bonusManager.InitBonus(GetCurrentBonusID());
        }

        public override void UpdateBonus() {
            base.UpdateBonus();
            _bonusManager.UpdateBonus(GetCurrentBonusID());
        }

        /// <summary>
        /// On a skill stop the train feature jumps to its end state; passing true leaves the
        /// whistle pay sprite running.
        /// </summary>
        public override void DoSkillStop() {
            base.DoSkillStop();
            if(m_bDoingSkillStop) {
                CancelTrainsFeatureAnimations(true);
            }
        }
        /// <summary>
        /// Precog is checked here only for normal spins; with insta spins, SpinActiveReels runs the
        /// check instead.
        /// </summary>
        public override void SetupPostSpinVariables() {//calling mathmodel here for cheating since postspindata is requested from server after display of symbols
            base.SetupPostSpinVariables();
            if(!bInstaSpinsEnabled) {
                CheckForAndTriggerPrecogFeature();
            }
        }
        /// <summary>
        /// Asks the math model whether precog fires. If it does, this plays the shake, builds the
        /// trains and delays reel 0's stop until the shake, trains and drop-off are done. Example:
        /// a 2290 ms shake plus 3600 ms of trains plus the 233.33 ms drop-off stops reel 0 after
        /// 6123.33 ms. The precog cheat toggle and its text colour are reset to off when precog
        /// fires.
        /// </summary>
        private void CheckForAndTriggerPrecogFeature() {
            MonopolyReelRailroadsMathModel pMathModel = (MonopolyReelRailroadsMathModel)mathModel;
            if(pMathModel.ShouldPrecogTrigger()) {
                _bIsCheatingPrecog = false;
                pCheatWindow.SetCheatTextColor(_iCheatTogglePrecogIndex, _bIsCheatingPrecog);
                HydraReelSet pReelSet = GetAppropriateReelSet();
                PhantomSample pPrecogFeatureSound = _assetMap_Game.sample_MTFeaturePrecog;
                float fShakeDuration = 2290f;
                float fTime = HydraTime.Time;
                if(!bInstaSpinsEnabled) {
                    pPrecogFeatureSound.Play();
                }
                _bDoingPrecog = true;
                if(!bInstaSpinsEnabled) {
                    Shake(_sprite_Shaker, fShakeDuration, 50f, 0.005f, 0.005f);
                }
                List<MonopolyReelRailroadsMathCarts> trainCarts = pMathModel.GetTrainsForFeature(IsDoingFreeSpins, false);
                // Trains are built before PerformLeverActions, so the total train time returned
                // here can schedule the end cues for levers, sounds and lights.
                _fTrainsAnimationDuration = ConstructTrains(trainCarts);
                PerformLeverActions(fTime, _fTrainsAnimationDuration, trainCarts, fShakeDuration);
                pReelSet.StopReel(0, fShakeDuration + _fTrainsAnimationDuration + _fDropOffDuration);
            }
        }
        /// <summary>
        /// With insta spins, the precog trains are built and then cancelled at once. This drops
        /// their carried symbols straight onto their cells without animation.
        /// </summary>
        public override void SpinActiveReels() {
            base.SpinActiveReels();
            if(bInstaSpinsEnabled) {
                CheckForAndTriggerPrecogFeature();
                CancelTrainsFeatureAnimations();
            }
        }
        /// <summary>
        /// A click, or insta spins, ends the post-land train bonus early. UpdateSpecialTrainsBonus
        /// then cancels the animations and skips to the end state.
        /// </summary>
        public override void HandleBonusInput() {
            base.HandleBonusInput();
            if(_bIsSpecialBonusGoing) {
                if(PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled) {
                    _bShouldEndSpecialTrainsFeature = true;
                }
            }
        }
        /// <summary>
        /// Sticky wild land art is hidden before the base payout starts.
        /// </summary>
        public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout) {
            SetStickyWildReelOverlaysVisibility(0f);
            base.SetSlotToPayout(bDoPaylinePayouts, bDoScatterPayouts, bDoBonusOnlyPayout);
        }
        /// <summary>
        /// Overlays are rebuilt for the win display, and the free-spins chug volume stops following
        /// its controller.
        /// </summary>
        protected override void HandleWinningSpin(long lWinAmount) {
            SetupOversizedOverlays();
            _bShouldUpdateVolumeController = false;
            base.HandleWinningSpin(lWinAmount);
        }
        /// <summary>
        /// Queues a chain of short moves that jitter the sprite around its rest point and end back
        /// at it. The jerk count is fShakeDuration / fMovementDuration, truncated. Count − 1 moves
        /// go to random up, down, left or right offsets, then a final move returns to rest.
        /// Example: 2290 / 50 = 45.8 → 45, so 44 random moves plus the return, 2250 ms in all. Each
        /// move starts from the previous target, so the path is continuous.
        /// </summary>
        public void Shake(PhantomSprite sprite, float fShakeDuration, float fMovementDuration, float fHorizontalMovementPercentage, float fVerticalMovementPercentage) {
            int iJerkCount = (int)(fShakeDuration / fMovementDuration);

            PhantomPoint pPoint;
            PhantomPoint pPointRestPosition = sprite.GetMidPosition();
            PhantomPoint pLastPoint = pPointRestPosition;
            float fTime = PhantomUtil.PhantomGetTimeMS();
            RandomWithoutRepeat random = new RandomWithoutRepeat(0, 4);

            //start one early, because of the repeat moving back to the same spot.
            for(int iJerk = 0; iJerk < iJerkCount - 1; iJerk++) {
                pPoint = new PhantomPoint(pPointRestPosition.x, pPointRestPosition.y);
                switch(random.GetNextIndex()) {
                    case 0:
                        pPoint.y += fVerticalMovementPercentage;
                        break;
                    case 1:
                        pPoint.y -= fVerticalMovementPercentage;
                        break;
                    case 2:
                        pPoint.x += fHorizontalMovementPercentage;
                        break;
                    case 3:
                        pPoint.x -= fHorizontalMovementPercentage;
                        break;
                }
                sprite.QueueMove(fTime, pLastPoint, pPoint, fMovementDuration);
                pLastPoint = pPoint;
                fTime += fMovementDuration;
            }
            sprite.QueueMove(fTime, pLastPoint, pPointRestPosition, fMovementDuration);
        }
        /// <summary>
        /// Applies the shaker's offset from the screen anchor to everything that shakes with the
        /// frame: reel clip rects, locked wild land art, row and frame levers, the reel frame and
        /// the precog lights. The railroad signs land at coordinate 54 plus the same offset,
        /// because pPointTemp = shakePos − (anchor − point 54). CancelTrainsFeatureAnimations puts
        /// all of these back at rest.
        /// </summary>
        private void UpdateReelShake() {
            int iReel, iRow, iLeversToMove;
            HydraSlotReel pReel;
            PhantomPoint mainPos = _assetMap_Game.Coords.GetMidPoint(0);
            PhantomPoint shakePos = _sprite_Shaker.GetMidPosition();
            PhantomPoint unsharedMidPoint = _assetMap_Game.Coords.GetMidPoint(54);
            PhantomPoint newPoint;
            float fHorizShake = mainPos.x - unsharedMidPoint.x;
            float fVertShake = mainPos.y - unsharedMidPoint.y;
            float fVertOffset = shakePos.y - mainPos.y;
            float fHorizOffset = shakePos.x - mainPos.x;
            PhantomPoint pPointTemp = new PhantomPoint(shakePos.x - fHorizShake, shakePos.y - fVertShake);
            PhantomRect rectTemp;
            PhantomSprite pSpriteTemp;
            HydraReelSet reelSet = GetReelSet((int)GAMESET_IDS.BASE);

            for(iReel = 0; iReel < 5; iReel++) {
                pReel = GetAppropriateReelSet().GetReel(iReel);
                rectTemp = _assetMap_Game.Coords.GetRect(_iReelRectCoordIDs[iReel]);
                rectTemp.x += fHorizOffset;
                rectTemp.y += fVertOffset;
                pReel.SetClipRect(rectTemp);
                pReel.SetSecondaryClipRect(rectTemp);
                for(iRow = 1; iRow <= 4; iRow++) {
                    newPoint = reelSet.GetSymbolMidPosition(iReel, iRow);
                    newPoint.x += fHorizOffset;
                    newPoint.y += fVertOffset;
                    pSpriteTemp = _assetMap_Game.GetSpriteSymbolFGWildLockedLandAEComp(iReel, iRow);
                    pSpriteTemp.SetMidPosition(newPoint);
                    pSpriteTemp = _assetMap_Game.GetSpriteSymbolFGWildLockedLandSpikeAEComp(iReel, iRow);
                    pSpriteTemp.SetMidPosition(newPoint);
                }
            }
            for(iLeversToMove = 1; iLeversToMove <= 4; iLeversToMove++) {
                newPoint = _assetMap_Game.Coords.GetMidPoint(53 - (iLeversToMove - 1));
                newPoint.x += fHorizOffset;
                newPoint.y += fVertOffset;
                _sprites_Levers[iLeversToMove].SetMidPosition(newPoint);
            }
            for(iLeversToMove = 0; iLeversToMove < 2; iLeversToMove++) {
                newPoint = _assetMap_Game.Coords.GetMidPoint(32 + iLeversToMove);
                newPoint.x += fHorizOffset;
                newPoint.y += fVertOffset;
                _sprites_ReelFrameLevers[iLeversToMove].SetMidPosition(newPoint);
            }
            _sprite_ReelFrame.SetMidPosition(shakePos);
            _sprite_PreCogLights.SetMidPosition(shakePos);
            _sprite_RailroadSigns.SetMidPosition(pPointTemp);//sits on top of the reelframe
        }
        /// <summary>
        /// Runs when the trans-in stage triggers. It stops the ambient music, plays the trigger
        /// sample and starts pay animations on the bonus and wild bonus cells.
        /// </summary>
        private void InitTransInEnterFreeSpinsBonusTriggered() {
            StopAmbientAndStoryboardMusic(150f);
            _assetMap_Game.sample_MTBonusTriggered.Play();
            StartBonusTriggerAnimations();
        }
        /// <summary>
        /// Shows the free-spins intro. The value sprite index is spins / 5 − 1, so 10 spins gives
        /// index 1 and 15 gives 2; that sprite replaces layer 20 in both the enter and exit
        /// compositions. The 3000 ms dummy action keeps UpdateTransInEnterFreeSpinsBonus from
        /// accepting a click until it ends. With insta spins nothing is queued, so the stage can
        /// end at once.
        /// </summary>
        private void InitTransInEnterFreeSpinsBonus() {
            float fTime = HydraTime.Time;
            float fIntroDuration = _sprite_FreeSpinsTransInEnter.GetAEComp().GetAnimationDuration(-1, -1, -1f);

            if(!bInstaSpinsEnabled) {
                _assetMap_Game.sample_MTBonusIntroTransIn.Play();
                _sprite_FreeSpinsTransInEnter.SetFadeLevel(1f);
                _sprite_FreeSpinsTransInEnter.StartAnimation();
                _sprite_FreeSpinsTransInParticle.QueueStartAnimation(fTime + fIntroDuration);
                _sprite_SoundDummy.QueuePlaySound(fTime + fIntroDuration, _assetMap_Game.sample_MTBonusIntroCrossingBellLoop, true);
                _sprite_SoundDummy.QueuePlaySound(fTime, _assetMap_Game.sample_MTBonusIntro, true);
            }
            _assetMap_Game.KillSymbolPayAnimations();
            _assetMap_Game.KillBonusLandAnimations();
            _sprite_FreeSpinsIntroValue = _assetMap_Game.GetSpriteFreeSpinsValue(mathModel.GetNumberOfInitialFreeSpins(_iBonusTriggersLanded) / 5 - 1);
            _sprite_FreeSpinsTransInEnter.GetAEComp().ReplaceLayerWithPhantomSprite(20, _sprite_FreeSpinsIntroValue);
            _sprite_FreeSpinsTransInExit.GetAEComp().ReplaceLayerWithPhantomSprite(20, _sprite_FreeSpinsIntroValue);
            if(!bInstaSpinsEnabled) {
                _sprite_FreeSpinsTransInEnter.QueueDummyAction(fTime, 3000f);
            }
        }
        /// <summary>
        /// Starts free spins. The chugging loop starts at volume 0 so the controller fade can drive
        /// it later. The free reel set is snapped off screen, and DoFreeSpinsTrainActions brings it
        /// in after the exit animation. The dummy action lasts the exit animation plus 2000 ms:
        /// carts run for 1000 ms from the exit's end, then the reels take 1000 ms to move in, so
        /// the stage ends when they are in place.
        /// </summary>
        private void InitTransInExitFreeSpinsBonus() {
            float fTime = HydraTime.Time;

            pSlotCelebrationManager.StartFreeSpinMusic();
            _sprite_TrainChuggingLoopController.SetFadeLevel(0f);
            _assetMap_Game.sample_MTFeatureTrainChuggingLoop.Loop(0f);
            FadeOutOverlays();
            if(!bInstaSpinsEnabled) {
                _assetMap_Game.sample_MTBonusIntroTransOut.Play();
                _sprite_FreeSpinsTransInParticle.StopAnimation();
                _assetMap_Game.sample_MTBonusIntroCrossingBellLoop.Stop();
                _sprite_FreeSpinsTransInEnter.SetFadeLevel(0f);
                _sprite_FreeSpinsTransInExit.SetFadeLevel(1f);
                _sprite_FreeSpinsTransInExit.StartAnimation();
                _sprite_FreeSpinsTransInExit.QueueFade(fTime + _sprite_FreeSpinsTransInExit.GetAEComp().GetAnimationDuration(-1, -1, -1f), 1f, 0f);
            }
            SetReelSetAtPosition(_mover_FreeGame, false);
            SetAmbientAnimationsToStart(fTime);
            DoFreeSpinsTrainActions(fTime + _sprite_FreeSpinsTransInExit.GetAEComp().GetAnimationDuration(-1, -1, -1f));
            if(!bInstaSpinsEnabled) {
                _sprite_FreeSpinsTransInExit.QueueDummyAction(fTime, _sprite_FreeSpinsTransInExit.GetAEComp().GetAnimationDuration(-1, -1, -1f) + 1000f + 1000f);
            }
        }
        /// <summary>
        /// Resets the mountain and rail pieces to their start anchors (1 and 0). Staggers the two
        /// clouds by 10000 ms on their 20000 ms crossing, then turns on the background loop.
        /// </summary>
        private void SetAmbientAnimationsToStart(float fTime) {
            int iIndex = 0;

            for(iIndex = 0; iIndex < 2; iIndex++) {
                _iIndexOfMountain[iIndex] = iIndex == 0 ? 1 : 0;
                _sprites_FGMountains[iIndex].SetMidPosition(_points_FGMountainRail[_iIndexOfMountain[iIndex]]);
            }
            for(iIndex = 0; iIndex < 2; iIndex++) {
                _iIndexOfRail[iIndex] = iIndex == 0 ? 1 : 0;
                _sprites_FGRails[iIndex].SetMidPosition(_points_FGMountainRail[_iIndexOfRail[iIndex]]);
            }

            for(iIndex = 0; iIndex < 2; iIndex++) {
                _sprites_FGClouds[iIndex].QueueMove(fTime + (iIndex * 10000f), _assetMap_Game.Coords.GetMidPoint(18), _assetMap_Game.Coords.GetMidPoint(19), 20000f);
            }
            _bShouldDoFGAnimatic = true;
        }
        /// <summary>
        /// Slides all three carts in over 1000 ms from fTime. Carts 1 and 2 start bouncing after
        /// that plus a random 2000–5000 ms, with cart 2 another 166.67 ms later. The free reels
        /// move in once the carts arrive, with row 0 hidden until UpdateTransInExitFreeSpinsBonus
        /// shows it.
        /// </summary>
        private void DoFreeSpinsTrainActions(float fTime) {
            int iIndex;
            float fDelayToStart = UnityEngine.Random.Range(2000f, 5000f);

            for(iIndex = 0; iIndex < 3; iIndex++) {
                _sprites_FGCarts[iIndex].SetMidPosition(_points_FGCarts[iIndex][0]);
                _sprites_FGCarts[iIndex].QueueMove(fTime, _points_FGCarts[iIndex][0], _points_FGCarts[iIndex][1], 1000f);
                if(iIndex > 0) {
                    float fOffset = (iIndex - 1) * 166.67f;
                    PerformBounceOnCarts(fTime + 1000f + fDelayToStart + fOffset, iIndex);
                }
            }
            MoveReelSetIntoPosition(_mover_FreeGame, fTime + 1000f);
            SetRowZeroVisibility((int)GAMESET_IDS.FREE, false);
        }
        /// <summary>
        /// One bounce: cart iIndex (1 or 2) moves to coordinate 31 or 30 and back, 166.67 ms each
        /// way. A 2000 ms dummy starting at fTime + 333.34 then keeps ActionsComplete false, so
        /// PerformFGAmbientActions waits before the next bounce.
        /// </summary>
        private void PerformBounceOnCarts(float fTime, int iIndex) {
            _sprites_FGCarts[iIndex].QueueMove(fTime, _points_FGCarts[iIndex][1], _assetMap_Game.Coords.GetMidPoint(31 - (iIndex - 1)), 166.67f);
            _sprites_FGCarts[iIndex].QueueMove(fTime, _assetMap_Game.Coords.GetMidPoint(31 - (iIndex - 1)), _points_FGCarts[iIndex][1], 166.67f);
            _sprites_FGCarts[iIndex].QueueDummyAction(fTime + 333.34f, 2000f);
        }
        /// <summary>
        /// Starts the free-spins outro. The enter composition plays, then cross-fades into the idle
        /// composition; the steam loop starts 1600 ms in, and the tally shows the total free-spin
        /// win. Free-spin music and the chug loop stop, and the chug controller is left at fade 1.
        /// Locked wild overlays go back to their pool.
        /// </summary>
        private void InitTransOutEnterFreeSpinsBonus() {
            float fTime = HydraTime.Time;
            float fIntroDuration = _sprite_FreeSpinsTransOutEnter.GetAEComp().GetAnimationDuration(-1, -1, -1f);
            if(!bInstaSpinsEnabled) {
                _assetMap_Game.sample_MTBonusOutroTransIn.Play();
                _sprite_FreeSpinsTransOutEnter.SetFadeLevel(1f);
                _sprite_FreeSpinsTransOutEnter.StartAnimation();
                _sprite_FreeSpinsTransOutEnter.QueueFade(fTime + fIntroDuration, 1f, 0f, 0f);
                _sprite_FreeSpinsTransOutIdle.QueueFade(fTime + fIntroDuration, 0f, 1f, 0f);
                _sprite_FreeSpinsTransOutIdle.QueueStartAnimation(fTime + fIntroDuration);
                _sprite_SoundDummy.QueuePlaySound(fTime + 1600f, _assetMap_Game.sample_MTBonusOutroSteamEngineLoop, true);
            }
            HydraReelSet reelSet = GetReelSet((int)GAMESET_IDS.FREE);
            reelSet.EndPaylineCycle(true);
            _assetMap_Game.KillSymbolPayAnimations();
            _assetMap_Game.KillBonusLandAnimations();
            pSlotCelebrationManager.StopFreeSpinMusic(150f);
            _sprite_TrainChuggingLoopController.SetFadeLevel(1f);
            _assetMap_Game.sample_MTFeatureTrainChuggingLoop.SetVolume(100f);
            _assetMap_Game.sample_MTFeatureTrainChuggingLoop.Stop();
            _assetMap_Game.sample_MTBonusOutro.Play();
            _sprite_FreeSpinsTallyOutro.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));
            if(!bInstaSpinsEnabled) {
                _sprite_FreeSpinsTransOutEnter.QueueDummyAction(fTime, 3000f); 
            }
            ReturnStickyWildsToPool();
        }
        private void ReturnStickyWildsToPool() {
            for(int iRow = 1; iRow <= 4; iRow++) {
                for(int iReel = 0; iReel < 5; iReel++) {
                    if(_sprites_SymbolOverlayStickyWild[iRow][iReel] != null) {
                        _assetMap_Game.ReturnStickyWildStuckToPool(_sprites_SymbolOverlayStickyWild[iRow][iReel]);
                        _sprites_SymbolOverlayStickyWild[iRow][iReel] = null;
                    }
                }
            }
        }
        /// <summary>
        /// Leaves free spins: overlays and sticky wild flags are cleared, and the background loop
        /// stops.
        /// </summary>
        private void InitTransOutExitFreeSpinsBonus() {
            float fTime = HydraTime.Time;

            FadeOutOverlays();
            ResetStickyWildChecks();
            if(!bInstaSpinsEnabled) {
                _assetMap_Game.sample_MTBonusOutroTransOut.Play();
                _assetMap_Game.sample_MTBonusOutroSteamEngineLoop.Stop();
                _sprite_FreeSpinsTransOutExit.SetFadeLevel(1f);
                _sprite_FreeSpinsTransOutEnter.SetFadeLevel(0f);
                _sprite_FreeSpinsTransOutExit.StartAnimation();
                //sometimes the outExit can be called immediately after outEnter, so to combat the fades look wrong, hard set everything that needs to be faded
                _sprite_FreeSpinsTransOutIdle.ClearActionsQueue();
                _sprite_FreeSpinsTransOutIdle.StopAnimation();
                _sprite_FreeSpinsTransOutIdle.SetFadeLevel(0f);
            }
            _bShouldDoFGAnimatic = false;
            if(!bInstaSpinsEnabled) {
                _sprite_FreeSpinsTransOutExit.QueueDummyAction(fTime, _sprite_FreeSpinsTransOutExit.GetAEComp().GetAnimationDuration(-1, -1, -1f));
            }
        }
        /// <summary>
        /// This callback and the three below poll their sprite's ActionsComplete each frame and
        /// call CheckPayoutStatus when it is done. The two enter stages also need a mouse-up or
        /// insta spins.
        /// </summary>
        private void UpdateTransInEnterFreeSpinsBonus() {
            if(_sprite_FreeSpinsTransInEnter.ActionsComplete()) {
                if(PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled) {
                    _assetMap_Game.sample_MTBonusIntro.Stop();
                    assetMap_OIPBase.pSample_ClickToStart.Play();
                    CheckPayoutStatus();
                }
            }
        }
        private void UpdateTransInExitFreeSpinsBonus() {
            if(_sprite_FreeSpinsTransInExit.ActionsComplete()) {
                _sprite_FreeSpinsTransInExit.SetFadeLevel(0f);
                // Row 0 of the free set was hidden while the reels moved in; it is shown once the
                // stage ends.
                SetRowZeroVisibility((int)GAMESET_IDS.FREE, true);
                CheckPayoutStatus();
            }
        }
        private void UpdateTransOutEnterFreeSpinsBonus() {
            if(_sprite_FreeSpinsTransOutEnter.ActionsComplete()) {
                if(PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled) {
                    assetMap_OIPBase.pSample_ClickToStart.Play();
                    _assetMap_Game.sample_MTBonusOutro.Stop();
                    CheckPayoutStatus();
                }
            }
        }
        private void UpdateTransOutExitFreeSpinsBonus() {
            if(_sprite_FreeSpinsTransOutExit.ActionsComplete()) {
                _sprite_FreeSpinsTransOutExit.SetFadeLevel(0f);
                _sprite_FreeSpinsTransOutExit.ClearActionsQueue();
                _sprite_FreeSpinsTransOutExit.KillParticles();
                StartAmbientAndStoryboardMusic(fInitialAmbientFadeInTime);
                CheckPayoutStatus();
            }
        }
        /// <summary>
        /// Queues the retrigger (3000 ms, or 0 with insta spins). _bHasRetriggered keeps
        /// AddPostPayBonusRoundsToQueue from queuing the outro on this spin, and the bonus line is
        /// filled from the free reel set.
        /// </summary>
        private void AddFreeSpinsRetriggerBonus(PhantomArrayList<BonusInformation> bonusInformation_Queue) {
            BonusInformation pBonusInformationTemp = _bonusManager.AddGenericBonusToQueue(bonusInformation_Queue, (int)MonopolyReelRailroadsBonusManager.BONUS_TYPES.RETRIGGER, bInstaSpinsEnabled ? 0f : 3000f, 0f, null, UpdateFreeSpinsRetriggered, InitFreeSpinsRetriggerBonusTriggered);
            pBonusInformationTemp.line.winningLineType = WinningLineTypes.BONUS;
            _bHasRetriggered = true;
            SetWinningLinesForFreeSpinsBonus(pBonusInformationTemp, GetReelSet(1));
        }   
        /// <summary>
        /// The awarded count comes from the math model for the bonuses landed, and the value sprite
        /// index is count / 5 − 1, so 10 gives 1. The spins are added even with insta spins, when
        /// the animation is skipped.
        /// </summary>
        private void InitFreeSpinsRetriggerBonusTriggered() {
            float fTime = HydraTime.Time;
            if(!bInstaSpinsEnabled) {
                _sprite_FreeSpinsRetriggerValue = _assetMap_Game.GetSpriteRetriggerValue(mathModel.GetNumberOfRetriggerFreeSpins(_iBonusTriggersLanded) / 5 - 1);
                _sprite_FreeSpinsRetrigger.GetAEComp().ReplaceLayerWithPhantomSprite(11, _sprite_FreeSpinsRetriggerValue);
                _sprite_FreeSpinsRetrigger.SetFadeLevel(1f);
                _sprite_FreeSpinsRetrigger.StartAnimation();
                _assetMap_Game.sample_MTBonusTriggered.Play();
            }
            StartBonusTriggerAnimations();
            AdjustNumberOfFreeSpins(mathModel.GetNumberOfRetriggerFreeSpins(_iBonusTriggersLanded), true);
            if(!bInstaSpinsEnabled) {
                _sprite_FreeSpinsRetrigger.QueueDummyAction(fTime, _sprite_FreeSpinsRetrigger.GetAEComp().GetAnimationDuration(-1, -1, -1f));
            }
        }
        /// <summary>
        /// Ends the retrigger stage once the retrigger animation's dummy action has finished.
        /// </summary>
        private void UpdateFreeSpinsRetriggered() {
            if(_sprite_FreeSpinsRetrigger.ActionsComplete()) {
                _sprite_FreeSpinsRetrigger.SetFadeLevel(0f);
                _assetMap_Game.sample_MTBonusTriggered.SetFadeOut(150f);
                CheckPayoutStatus();
            }
        }
        /// <summary>
        /// Starts the post-land train bonus. The whistle pay animation plays first, and the lever
        /// and sound cues are queued to start when it ends. A dummy action of the same length on
        /// the shaker keeps carts still until then, because UpdateTrainAnimations waits on the
        /// shaker. No shake duration is passed, so the end cues fall at whistle end + train time +
        /// drop-off.
        /// </summary>
        private void InitSpecialTrainsBonus(List<MonopolyReelRailroadsMathCarts> trainCarts) {
            PhantomSprite pSpriteWhistle = _assetMap_Game.GetSpriteSymbolSpecialPayAEComp();
            float pTime = PhantomUtil.PhantomGetTimeMS();
            float fDurationToWhistleStart = pSpriteWhistle.GetAEComp().GetAnimationDuration(-1, -1, -1f);
            pSpriteWhistle.StartAnimation();
            _assetMap_Game.sample_MTSymbolSteamWhistle.Play();
            PerformLeverActions(pTime + fDurationToWhistleStart, ConstructTrains(trainCarts), trainCarts);
            _sprite_Shaker.QueueDummyAction(pTime, fDurationToWhistleStart);
            _bShouldTriggerTrainsFeature = false;
            _bIsSpecialBonusGoing = true;
            _bShouldEndSpecialTrainsFeature = false;
            _bHasDoneEndofTrainsFeatureOnce = false;
            _bOverlaysSetupOnceForOnReelFeature = false;
        }
        /// <summary>
        /// Polls the post-land train bonus each frame. It is finished when every row's cart list is
        /// empty, or when a click set _bShouldEndSpecialTrainsFeature, which first cancels the
        /// remaining animations. On the first finished frame each cell is converted in special
        /// mode. Wild bonus and locked wild land animations start (or jump to frame 44 when
        /// skipped), and bonus lines are rebuilt from the new symbols. The end timer then waits for
        /// the longest land animation before CheckPayoutStatus.
        /// </summary>
        private void UpdateSpecialTrainsBonus() {
            float fCurrentTime;
            int iRow, iReel;
            bool bIsFinished = true;
            //check how many trains are left if more than 0, disable input and hide overlay stuff
            for(iRow = 1; iRow <= 4; iRow++) {
                if(_gameCarts_Trains[iRow].Count > 0) {
                    bIsFinished = false;
                }
            }
            if(_bShouldEndSpecialTrainsFeature) {
                bIsFinished = true;
                CancelTrainsFeatureAnimations();
            }
            if(bIsFinished) {
                if(!_bHasDoneEndofTrainsFeatureOnce) {
                    _bHasDoneEndofTrainsFeatureOnce = true;
                    HydraReelSet reelSet = GetAppropriateReelSet();
                    int iSymbolID;
                    PhantomSprite pSprite;
                    fCurrentTime = PhantomUtil.PhantomGetTimeMS();
                    float fAnimationDuration = 0;
                    bool bHasLockedWild = false;
                    for(iReel = 0; iReel < 5; iReel++) {
                        for(iRow = 1; iRow <= 4; iRow++) {
                            ClearTrainsOverlaysAndSetSymbolTypes(iReel, iRow, true);
                            iSymbolID = reelSet.GetSymbolImageIndex(iReel, iRow);
                            // Normal end: the land animations play in full. The branch below
                            // handles an end that was skipped by click or insta spins.
                            if(!_bShouldEndSpecialTrainsFeature) {//calling this normally
                                if(iSymbolID == (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_WILD_BONUS) {
                                    pSprite = _assetMap_Game.GetSpriteSymbolBonusWildLandAEComp(iReel, iRow);
                                    pSprite.SetMidPosition(reelSet.GetSymbolMidPosition(iReel, iRow));
                                    pSprite.QueueFade(fCurrentTime, 0f, 1f, 0f);
                                    pSprite.QueueStartAnimation(fCurrentTime);
                                    fAnimationDuration = fAnimationDuration > _assetMap_Game.GetBonusWildLandAnimationDuration() ? fAnimationDuration : _assetMap_Game.GetBonusWildLandAnimationDuration();
                                } else if(iSymbolID == (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_WILD_LOCKED && _sprites_SymbolOverlayStickyWild[iRow][iReel] != null && _assetMap_Game.GetSpriteSymbolFGWildLockedLandAEComp(iReel, iRow).GetFadeLevel() == 0f) {
                                    _sprites_SymbolOverlayStickyWild[iRow][iReel].SetFadeLevel(0f);
                                    pSprite = _assetMap_Game.GetSpriteSymbolFGWildLockedLandAEComp(iReel, iRow);
                                    pSprite.SetFadeLevel(1f);
                                    pSprite.StartAnimation();
                                    pSprite = _assetMap_Game.GetSpriteSymbolFGWildLockedLandSpikeAEComp(iReel, iRow);
                                    pSprite.SetFadeLevel(1f);
                                    pSprite.StartAnimation();
                                    pSprite = _assetMap_Game.GetSpriteSymbolFGWildLockedLandParticles(iReel, iRow);
                                    pSprite.StartAnimation();
                                    fAnimationDuration = fAnimationDuration > _assetMap_Game.GetLockedWildLandAniamtionDuration() ? fAnimationDuration : _assetMap_Game.GetLockedWildLandAniamtionDuration();
                                    pSprite.QueueStopAnimation(fCurrentTime + fAnimationDuration);
                                    if(!bHasLockedWild) {
                                        bHasLockedWild = true;
                                        _assetMap_Game.samples_MTSymbolWildTieLock[0].Play();
                                    }
                                    _bHasStickyWilds[iReel][iRow] = true;
                                }
                            } else if(_bShouldEndSpecialTrainsFeature && iSymbolID == (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_WILD_LOCKED && _sprites_SymbolOverlayStickyWild[iRow][iReel] != null && _assetMap_Game.GetSpriteSymbolFGWildLockedLandAEComp(iReel, iRow).GetFadeLevel() == 0f) {
                                //calling this so skipping it
                                _sprites_SymbolOverlayStickyWild[iRow][iReel].SetFadeLevel(0f);
                                pSprite = _assetMap_Game.GetSpriteSymbolFGWildLockedLandAEComp(iReel, iRow);
                                pSprite.SetFadeLevel(1f);
                                // Jumps straight to frame 44, the same frame
                                // SetStickyWildReelOverlaysVisibility shows, instead of playing
                                // the lock animation.
                                pSprite.GetAEComp().SetCurrentFrame(44);
                                pSprite = _assetMap_Game.GetSpriteSymbolFGWildLockedLandSpikeAEComp(iReel, iRow);
                                pSprite.SetFadeLevel(1f);
                                pSprite.GetAEComp().SetCurrentFrame(44);
                                pSprite = _assetMap_Game.GetSpriteSymbolFGWildLockedLandParticles(iReel, iRow);
                                pSprite.ClearActionsQueue();
                                pSprite.StopAnimation();
                                _assetMap_Game.samples_MTSymbolWildTieLock[0].Stop();
                                _bHasStickyWilds[iReel][iRow] = true;
                            }
                        }
                    }
                    ReturnStickyWildsToPool();
                    if(_bIsFreeSpinsEnabled) { // debug option
                        // Bonus lines are rebuilt after the conversions, because trains may have
                        // turned cells into LP_WILD_BONUS.
                        if(_bonusInformation_ToAddSymbols != null) {
                            SetLinesForBonus(_bonusInformation_ToAddSymbols, GetAppropriateReelSet());
                        }
                        if(_bonusInformation_FreeSpins != null) {
                            SetLinesForBonus(_bonusInformation_FreeSpins, GetAppropriateReelSet());
                        }
                    }
                    _sprite_EndOfTrainsFeatureTimer.QueueDummyAction(fCurrentTime, fAnimationDuration);
                }
                // Checked every frame after the one-time conversion; the bonus ends only when the
                // end timer's dummy action has run out.
                if(_sprite_EndOfTrainsFeatureTimer.ActionsComplete()) {
                    _assetMap_Game.KillBonusLandAnimations();
                    _bIsSpecialBonusGoing = false;
                    CheckPayoutStatus();
                }
            }
        }
        /// <summary>
        /// Builds one forced stop per reel for both reel sets, each chosen so LP_BONUS lands on
        /// that reel, and hands them to the free-spin cheat.
        /// </summary>
        private void CheatInitFreeSpins() {
            int iReel;
            int iReelSet;
            int[][][] cheats = new int[2][][];

            for(iReelSet = 0; iReelSet < 2; iReelSet++) {
                cheats[iReelSet] = new int[5][];
                for(iReel = 0; iReel < 5; iReel++) {
                    cheats[iReelSet][iReel] = new int[1];
                    cheats[iReelSet][iReel][0] = GetReelSet(iReelSet).GetReel(iReel).GetRandomReelStopForDesiredLandingSymbol((int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_BONUS);
                }
            }
            pCheatWindow.ActivateFreeSpinCheat(cheats);
        }
        /// <summary>
        /// Forces every reel of the current set to a random stop that lands iSymbolID. It sets each
        /// reel's position now and registers the same stops as the reel set's cheat.
        /// </summary>
        private void CheatSymbolsOnReels(int iSymbolID) {
            HydraReelSet reelSet;

            HydraSlotReel reel;
            int iReel;

            int[][] cheats = new int[5][];
            reelSet = GetAppropriateReelSet();

            for(iReel = 0; iReel < 5; iReel++) {
                reel = reelSet.GetReel(iReel);

                cheats[iReel] = new int[1];
                cheats[iReel][0] = reel.GetRandomReelStopForDesiredLandingSymbol(iSymbolID);
                reelSet.GetReel(iReel).SetReelPosition(cheats[iReel][0]);
            }
            reelSet.CheatAllReels(cheats);
            reelSet.SetReelsToCheat();
        }
        private void CheatSetFreeSpinsToOne(ButtonEvent e) {
            if(IsDoingFreeSpins) {
                SetNumberOfFreeSpins(1);
            }
        }
        private void CheatPrecog(ButtonEvent e) {
            _bIsCheatingPrecog = !_bIsCheatingPrecog;
            pCheatWindow.SetCheatTextColor(_iCheatTogglePrecogIndex, _bIsCheatingPrecog);
            ((MonopolyReelRailroadsMathModel)mathModel).CheatPrecog(_bIsCheatingPrecog);
        }
        private void CheatFreeSpins(ButtonEvent e) {
            _bIsFreeSpinsEnabled = !_bIsFreeSpinsEnabled;
            pCheatWindow.SetCheatTextColor(_iCheatToggleEnableFreeSpinsIndex, _bIsFreeSpinsEnabled);
        }
        /// <summary>
        /// Jumps the train feature to its end state. Sounds and the shaker stop, and everything
        /// UpdateReelShake moved goes back to rest. Each cart over reels 0–4 drops its symbol
        /// straight onto its cell; a cart that never reached the screen first takes its symbol from
        /// the pool. Carried symbols and non-engine carts return to their pools, the row lists are
        /// cleared, and levers, frame levers and precog lights reset.
        /// </summary>
        private void CancelTrainsFeatureAnimations(bool bIsCalledBySkillStopping = false) {
            int iIndex, iReel, iTrackIndex, iRow;
            HydraReelSet reelSet = GetAppropriateReelSet();
            HydraSlotReel reel;
            PhantomRect reelClipRect;
            PhantomPoint pLeverPosition = _assetMap_Game.Coords.GetMidPoint(0);
            PhantomPoint pFramePosition;
            PhantomSprite pSprite;

            PhantomSprite pSpriteWhistle = _assetMap_Game.GetSpriteSymbolSpecialPayAEComp();
            // A skill stop leaves the whistle pay sprite alone.
            if(!bIsCalledBySkillStopping) {
                pSpriteWhistle.ClearActionsQueue();
                pSpriteWhistle.SetFadeLevel(0f);
                pSpriteWhistle.StopAnimation();
            }
            _assetMap_Game.sample_MTSymbolSteamWhistle.Stop();
            if(_assetMap_Game.sample_MTFeaturePrecog.IsPlaying()) {
                _assetMap_Game.sample_MTFeaturePrecog.Stop();
            }
            if(_assetMap_Game.sample_MTFeatureTrainActivateSteam.IsPlaying()) {
                _assetMap_Game.sample_MTFeatureTrainActivateSteam.Stop();
            }
            _sprite_SoundDummy.ClearActionsQueue();
            // If the chug loop is playing in the base game it is stopped; in every other case its
            // volume controller is cleared and set to 0.
            if(_assetMap_Game.sample_MTFeatureTrainChuggingLoop.IsPlaying() && !IsDoingFreeSpins) {
                _assetMap_Game.sample_MTFeatureTrainChuggingLoop.Stop();
            } else {
                _sprite_TrainChuggingLoopController.ClearActionsQueue();
                _sprite_TrainChuggingLoopController.SetFadeLevel(0f);
            }
            if(_assetMap_Game.sample_MTFeatureCrossingArmsMove.IsPlaying()) {
                _assetMap_Game.sample_MTFeatureCrossingArmsMove.Stop();
            }
            if(_assetMap_Game.sample_MTFeatureSmallArmMoveDown.IsPlaying()) {
                _assetMap_Game.sample_MTFeatureSmallArmMoveDown.Stop();
            }
            if(_assetMap_Game.sample_MTFeatureSmallArmMoveUp.IsPlaying()) {
                _assetMap_Game.sample_MTFeatureSmallArmMoveUp.Stop();
            }
            if(_assetMap_Game.sample_MTBonusIntroCrossingBellLoop.IsPlaying()) {
                _assetMap_Game.sample_MTBonusIntroCrossingBellLoop.Stop();
            }
            for(iIndex = 0; iIndex < 4; iIndex++) {
                if(_assetMap_Game.samples_MTFeatureTrains[iIndex].IsPlaying()) {
                    _assetMap_Game.samples_MTFeatureTrains[iIndex].Stop();
                }
            }
            _sprite_Shaker.ClearActionsQueue();
            _sprite_Shaker.SetMidPosition(pLeverPosition);
            for(iReel = 0; iReel < 5; iReel++) {
                reel = reelSet.GetReel(iReel);
                reelClipRect = _assetMap_Game.Coords.GetRect(_iReelRectCoordIDs[iReel]);
                reel.SetClipRect(reelClipRect);
                reel.SetSecondaryClipRect(reelClipRect);
                for(iIndex = 1; iIndex <= 4; iIndex++) {
                    pSprite = _assetMap_Game.GetSpriteSymbolFGWildLockedLandAEComp(iReel, iIndex);
                    pSprite.SetMidPosition(reelSet.GetSymbolMidPosition(iReel, iIndex));
                    pSprite = _assetMap_Game.GetSpriteSymbolFGWildLockedLandSpikeAEComp(iReel, iIndex);
                    pSprite.SetMidPosition(reelSet.GetSymbolMidPosition(iReel, iIndex));
                }
            }
            //reset lever pos
            for(iIndex = 1; iIndex <= 4; iIndex++) {
                pFramePosition = _assetMap_Game.Coords.GetMidPoint(53 - (iIndex - 1));
                _sprites_Levers[iIndex].SetMidPosition(pFramePosition);
            }
            for(iIndex = 0; iIndex < 2; iIndex++) {
                pFramePosition = _assetMap_Game.Coords.GetMidPoint(32 + iIndex);
                _sprites_ReelFrameLevers[iIndex].SetMidPosition(pFramePosition);
            }

            _sprite_ReelFrame.SetMidPosition(pLeverPosition);
            _sprite_PreCogLights.SetMidPosition(pLeverPosition);
            _sprite_RailroadSigns.SetMidPosition(_assetMap_Game.Coords.GetMidPoint(54));
            for(iIndex = 1; iIndex <= 4; iIndex++) {
                for(iTrackIndex = 0; iTrackIndex<_gameCarts_Trains[iIndex].Count; iTrackIndex++) {
                    iReel = _gameCarts_Trains[iIndex][iTrackIndex].iReel;
                    if(iReel >= 0 && iReel < 5) {
                        if(_gameCarts_Trains[iIndex][iTrackIndex].sprite_Symbol == null && !_gameCarts_Trains[iIndex][iTrackIndex].bIsCartStopped && !_gameCarts_Trains[iIndex][iTrackIndex].bHasCartRestarted) {
                            _gameCarts_Trains[iIndex][iTrackIndex].sprite_Symbol = _assetMap_Game.GetCarriedSymbolFromPool(_gameCarts_Trains[iIndex][iTrackIndex].iSymbol);
                        }
                        if(_gameCarts_Trains[iIndex][iTrackIndex].sprite_Symbol != null) {
                            DropOffCartSymbolToOverlay(iIndex, iTrackIndex, _bIsSpecialBonusGoing, true);
                        }
                    }
                    // DropOffCartSymbolToOverlay sets sprite_Symbol to null, so this return only
                    // affects carts outside reels 0–4 that still hold a symbol.
                    if(_gameCarts_Trains[iIndex][iTrackIndex].sprite_Symbol != null) {
                        _assetMap_Game.ReturnCarriedSymbolToPool(_gameCarts_Trains[iIndex][iTrackIndex].sprite_Symbol, _gameCarts_Trains[iIndex][iTrackIndex].iSymbol);
                        _gameCarts_Trains[iIndex][iTrackIndex].sprite_Symbol = null;
                    }
                    // Engines are created with new in AssignTrainCartPoolSprites rather than taken
                    // from the pool, so only the other carts go back to it.
                    if(_gameCarts_Trains[iIndex][iTrackIndex].poolItem_Cart != null && _gameCarts_Trains[iIndex][iTrackIndex].poolItem_Cart.iCartType != (int)MonopolyReelRailroadsAssetMap.CONNECTABLE_TYPES.ENGINE) {
                        _assetMap_Game.ReturnTrainCartToPool(_gameCarts_Trains[iIndex][iTrackIndex].poolItem_Cart);
                        _gameCarts_Trains[iIndex][iTrackIndex].poolItem_Cart = null;
                    }
                }
                _gameCarts_Trains[iIndex].Clear();
            }
            //reseting levers
            for(iIndex = 1; iIndex <= 4; iIndex++) {
                // Levers return to 0 degrees with their pending rotations dropped.
                _sprites_Levers[iIndex].ClearActionsQueue();
                _sprites_Levers[iIndex].SetRotation(0f);
            }
            for(iIndex = 0; iIndex < 2; iIndex++) {
                _sprites_ReelFrameLevers[iIndex].ClearActionsQueue();
                _sprites_ReelFrameLevers[iIndex].StopAnimation();
                _sprites_ReelFrameLevers[iIndex].SetCurrentTile(0);
                // Frame lever playback is un-flipped, so the next PerformLeverActions starts from
                // the normal direction.
                if(_sprites_ReelFrameLevers[iIndex].IsAnimationPlaybackFlipped()) {
                    _sprites_ReelFrameLevers[iIndex].FlipAnimationPlayback();
                }
            }
            _sprite_PreCogLights.ClearActionsQueue();
            _sprite_PreCogLights.StopAnimation();
        }
        /// <summary>
        /// Turns train results on one cell into reel symbol types and clears their overlays. The
        /// caller picks the mode: landed mode from HandleReelLandedEvent, bounce mode from
        /// OnBounceFinished, special mode during the post-land train bonus. Wild and wild bonus
        /// overlays are consumed only in landed or special mode. A wild on LP_BONUS becomes
        /// LP_WILD_BONUS, and an LP_SPECIAL cell keeps its type in special mode.
        /// </summary>
        private void ClearTrainsOverlaysAndSetSymbolTypes(int iReel, int iRow, bool bTriggeredBySpecial, bool bIsCalledFromHandleReelLanded = false) {
            HydraReelSet reelSet = GetAppropriateReelSet();
            PhantomSprite pSprite;
            if(_sprites_SymbolOverlayWild[iRow][iReel] != null) {//clear old overlays
                if(bIsCalledFromHandleReelLanded || bTriggeredBySpecial) {
                    _assetMap_Game.ReturnCarriedSymbolToPool(_sprites_SymbolOverlayWild[iRow][iReel], (int)MonopolyReelRailroadsAssetMap.CONNECTABLE_TYPES.WILD);
                    _sprites_SymbolOverlayWild[iRow][iReel] = null;
                    if(reelSet.GetSymbolImageIndex(iReel, iRow) == (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_BONUS) {
                        reelSet.SetSymbolType(iReel, iRow, (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_WILD_BONUS);
                        pSprite = _assetMap_Game.GetSpriteSymbolBonusWildOverlay(iReel, iRow);
                        pSprite.SetMidPosition(reelSet.GetSymbolMidPosition(iReel, iRow));
                        _assetMap_Game.SetOversizedOverlayLocation(pSprite, iReel, iRow);
                        pSprite.SetFadeLevel(1f);
                    } else if(!(reelSet.GetSymbolImageIndex(iReel, iRow) == (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_SPECIAL && bTriggeredBySpecial)) {
                        reelSet.SetSymbolType(iReel, iRow, (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_WILD);
                    }
                }
            }
            pSprite = _assetMap_Game.GetSpriteSymbolFGWildLockedLandAEComp(iReel, iRow);
            if(_sprites_SymbolOverlayStickyWild[iRow][iReel] != null || pSprite.GetFadeLevel() > 0f) {//clear old overlays, the fade level check is to clear out any sticky wilds that have fade level(not overlays have fade level), need both checks
                if(!bTriggeredBySpecial && _sprites_SymbolOverlayStickyWild[iRow][iReel] != null && !bIsCalledFromHandleReelLanded) {
                    _sprites_SymbolOverlayStickyWild[iRow][iReel].SetFadeLevel(0f);
                }
                // A bonus cell under a locked wild becomes LP_WILD_BONUS and is flagged sticky.
                // The wild bonus overlay art is placed only outside landed mode.
                if(reelSet.GetSymbolImageIndex(iReel, iRow) == (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_BONUS || (reelSet.GetSymbolImageIndex(iReel, iRow) == (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_WILD_BONUS && !bIsCalledFromHandleReelLanded)) {//changes to wild bonus
                    if(_sprites_SymbolOverlayStickyWild[iRow][iReel] != null) {
                        _sprites_SymbolOverlayStickyWild[iRow][iReel].SetFadeLevel(0f);
                    }
                    reelSet.SetSymbolType(iReel, iRow, (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_WILD_BONUS);
                    if(!bIsCalledFromHandleReelLanded) {
                        pSprite = _assetMap_Game.GetSpriteSymbolBonusWildOverlay(iReel, iRow);
                        pSprite.SetMidPosition(reelSet.GetSymbolMidPosition(iReel, iRow));
                        _assetMap_Game.SetOversizedOverlayLocation(pSprite, iReel, iRow);
                        pSprite.SetFadeLevel(1f);
                    }
                    pSprite = _assetMap_Game.GetSpriteSymbolFGWildLockedLandAEComp(iReel, iRow);
                    pSprite.SetFadeLevel(0f);
                    _bHasStickyWilds[iReel][iRow] = true;
                } else if(reelSet.GetSymbolImageIndex(iReel, iRow) != (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_SPECIAL) {
                    // In landed mode, a cell flagged sticky from an earlier spin has its overlay
                    // returned to the pool, its land art hidden and its type set to
                    // LP_WILD_LOCKED.
                    if(!bTriggeredBySpecial && bIsCalledFromHandleReelLanded && _bHasStickyWilds[iReel][iRow]) {//reset sticky wilds
                        _assetMap_Game.ReturnStickyWildStuckToPool(_sprites_SymbolOverlayStickyWild[iRow][iReel]);
                        _sprites_SymbolOverlayStickyWild[iRow][iReel] = null;
                        pSprite = _assetMap_Game.GetSpriteSymbolFGWildLockedLandAEComp(iReel, iRow);
                        pSprite.SetFadeLevel(0f);
                        reelSet.SetSymbolType(iReel, iRow, (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_WILD_LOCKED);
                    } 
                    // Outside landed mode, every non-special cell that reaches this point becomes
                    // LP_WILD_LOCKED.
                    if(!bIsCalledFromHandleReelLanded) {
                        reelSet.SetSymbolType(iReel, iRow, (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_WILD_LOCKED);
                    }
                } else if(reelSet.GetSymbolImageIndex(iReel, iRow) == (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_SPECIAL) {
                    // A special symbol keeps its type: its locked land art is hidden, but the cell
                    // is still flagged sticky.
                    pSprite = _assetMap_Game.GetSpriteSymbolFGWildLockedLandAEComp(iReel, iRow);
                    pSprite.SetFadeLevel(0f);
                    _bHasStickyWilds[iReel][iRow] = true;
                }
                if(!_bHasStickyWilds[iReel][iRow] && bTriggeredBySpecial && !bIsCalledFromHandleReelLanded) {
                    pSprite = _assetMap_Game.GetSpriteSymbolFGWildLockedLandAEComp(iReel, iRow);
                    pSprite.SetFadeLevel(0f);
                }
            }
            // A dropped wild bonus is consumed in landed or special mode. The cell becomes
            // LP_WILD_BONUS, and the carried sprite is swapped for the fixed wild bonus overlay.
            if(_sprites_SymbolOverlayBonusWild[iRow][iReel] != null) {
                if(bIsCalledFromHandleReelLanded || bTriggeredBySpecial) {
                    _assetMap_Game.ReturnCarriedSymbolToPool(_sprites_SymbolOverlayBonusWild[iRow][iReel], (int)MonopolyReelRailroadsAssetMap.CONNECTABLE_TYPES.WILD_BONUS);
                    reelSet.SetSymbolType(iReel, iRow, (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_WILD_BONUS);
                    pSprite = _assetMap_Game.GetSpriteSymbolBonusWildOverlay(iReel, iRow);
                    pSprite.SetMidPosition(reelSet.GetSymbolMidPosition(iReel, iRow));
                    _assetMap_Game.SetOversizedOverlayLocation(pSprite, iReel, iRow);
                    pSprite.SetFadeLevel(1f);
                    _sprites_SymbolOverlayBonusWild[iRow][iReel] = null;
                }
            }
        }
        /// <summary>
        /// Per-frame cart step, held until the shaker's actions finish (the precog shake or the
        /// whistle wait). On the first such frame of a post-land bonus, the special symbol gets the
        /// same fade action EndPaylineCycling uses, the whistle sprite is hidden and overlays are
        /// placed. Carts leaving the screen are queued and removed after the row loop, so the list
        /// is not changed while it is indexed.
        /// </summary>
        private void UpdateTrainAnimations() {
            if(_sprite_Shaker.ActionsComplete()) {
                if(_bIsSpecialBonusGoing && !_bOverlaysSetupOnceForOnReelFeature) {
                    _symbol_Special.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(PhantomUtil.PhantomGetTimeMS(), 0.0f, 0f, 1f, 0f));
                    PhantomSprite pPhantomSprite = _assetMap_Game.GetSpriteSymbolSpecialPayAEComp();
                    pPhantomSprite.SetFadeLevel(0f);
                    SetupOversizedOverlays(true);
                    _bOverlaysSetupOnceForOnReelFeature = true;
                }
                int iIndex, iTrainCart;
                Queue<MonopolyReelRailroadsGameCart> pCartsToRemoveFromQueue = new Queue<MonopolyReelRailroadsGameCart>();
                for(iIndex = 1; iIndex <= 4; iIndex++) {
                    for(iTrainCart = 0; iTrainCart < _gameCarts_Trains[iIndex].Count; iTrainCart++) {
                        MoveTrainCart(iIndex, iTrainCart);
                        AssignTrainCartPoolSprites(iIndex, iTrainCart);
                        UpdateVisibleTrainCarts(iIndex, iTrainCart, pCartsToRemoveFromQueue);
                    }
                    while(pCartsToRemoveFromQueue.Count > 0) {
                        _gameCarts_Trains[iIndex].Remove(pCartsToRemoveFromQueue.Dequeue());
                    }
                }
            }
        }
        /// <summary>
        /// Moves one cart by one screen width per 2000 ms of frame time; a 1920-wide screen at
        /// 16.67 ms per frame gives 16 units. If the step would pass fStopPositionX,
        /// SetTrainToStoppedAndUpdateTimers snaps the cart there. The cart stays held until both
        /// bIsCartStopped and bHasCartRestarted are set, then carries on toward its final position.
        /// </summary>
        private void MoveTrainCart(int iCurrentTrainRow, int iCurrentTrainCart) {
            _fDistanceToTravelForTrain = _rect_Screen.w * HydraTime.DeltaTime / 2000f;
            if(_gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].bIsDirectionFacingLeft) {
                if(_gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].rect_Position.x - _fDistanceToTravelForTrain < _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].fStopPositionX) {
                    if(!_gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].bIsCartStopped || !_gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].bHasCartRestarted) {
                        SetTrainToStoppedAndUpdateTimers(iCurrentTrainRow, iCurrentTrainCart);
                        return; //train has stopped, so don't let it move
                    }
                }
                _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].rect_Position.x -= _fDistanceToTravelForTrain;
            } else { //not moving to the left
                if(_gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].rect_Position.x + _fDistanceToTravelForTrain > _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].fStopPositionX) {
                    if(!_gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].bIsCartStopped || !_gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].bHasCartRestarted) {
                        SetTrainToStoppedAndUpdateTimers(iCurrentTrainRow, iCurrentTrainCart);
                        return; //train has stopped, so don't let it move
                    }
                }
                _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].rect_Position.x += _fDistanceToTravelForTrain;
            }
        }
        /// <summary>
        /// Holds a cart at its stop x. If the row timer is idle when a cart first arrives, the cart
        /// starts a _fDropOffDuration timer. Once the timer has finished, a stopped cart is marked
        /// restarted and can move on. Carts that stop while the timer runs simply wait, so all
        /// carts in a row leave after the same window.
        /// </summary>
        private void SetTrainToStoppedAndUpdateTimers(int iCurrentTrainRow, int iCurrentTrainCart) {
            float fCurrentTime = HydraTime.Time;
            if(_sprites_TrainDropOffTimers[iCurrentTrainRow].ActionsComplete()) {
                if(!_gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].bIsCartStopped) {
                    _sprites_TrainDropOffTimers[iCurrentTrainRow].QueueDummyAction(fCurrentTime, _fDropOffDuration);
                } else if(!_gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].bHasCartRestarted) {//cart has just stopped, clear overlays and store new symbols
                    if(_bIsSpecialBonusGoing && iCurrentTrainCart >= 0 && iCurrentTrainCart <= 4) {//stops the overlay from being clipped by the anticipation animation
                        ClearTrainsOverlaysAndSetSymbolTypes(iCurrentTrainCart, iCurrentTrainRow, _bIsSpecialBonusGoing);
                    }
                    _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].bHasCartRestarted = true;
                }
            }
            _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].rect_Position.x = _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].fStopPositionX;
            _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].bIsCartStopped = true;
        }
        /// <summary>
        /// Gives a cart its sprites the first time its rect touches the screen, so off-screen carts
        /// hold no pooled sprites. Index 0 is the engine, created new and flipped for right-facing
        /// trains. EMPTY_CART carts take a plain cart from the pool. Other carts take a holder plus
        /// the carried symbol at 0.6 scale, which DropOffCartSymbolToOverlay grows back to 1.0.
        /// </summary>
        private void AssignTrainCartPoolSprites(int iCurrentTrainRow, int iCurrentTrainCart) {
            if(_gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].poolItem_Cart == null && _rect_Screen.IntersectsWithRect(_gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].rect_Position)) {
                if(iCurrentTrainCart == 0) {
                    _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].poolItem_Cart = new MonopolyReelRailroadsCartPoolItem();
                    _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].poolItem_Cart.iCartType = (int)MonopolyReelRailroadsAssetMap.CONNECTABLE_TYPES.ENGINE;
                    _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].poolItem_Cart.sprite_TrainCart = _assetMap_Game.GetSpriteTrainEngineAndAttachParticles(iCurrentTrainRow - 1, !(_gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].bIsDirectionFacingLeft));
                    _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].poolItem_Cart.sprite_TrainCart.StartAnimation();
                } else if(_gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].iSymbol == (int)MonopolyReelRailroadsAssetMap.CONNECTABLE_TYPES.EMPTY_CART) {
                    _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].poolItem_Cart = _assetMap_Game.GetNextTrainCartFromPool();
                } else {
                    _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].poolItem_Cart = _assetMap_Game.GetTrainCartHolderFromPool();
                    _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].sprite_Symbol = _assetMap_Game.GetCarriedSymbolFromPool(_gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].iSymbol);
                    _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].sprite_Symbol.SetScale(0.6f);
                }
            }
        }
        /// <summary>
        /// Places the cart sprite at its rect centre and updates it. Once the cart is past
        /// fFinalPositionX, its pooled parts go back and it is queued for removal; the engine is
        /// not pooled, and a right-facing engine has its flip cleared instead. The carried symbol
        /// is drawn at the cart centre shifted by _fDistanceBetweenCartAndSymbol.
        /// </summary>
        private void UpdateVisibleTrainCarts(int iCurrentTrainRow, int iCurrentTrainCart, Queue<MonopolyReelRailroadsGameCart> gameCart_Queue) {
            if(_gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].poolItem_Cart != null) {
                _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].poolItem_Cart.sprite_TrainCart.SetMidPosition(_gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].rect_Position.Center());
                _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].poolItem_Cart.sprite_TrainCart.Update();
                if(IsTrainCartOffScreen(iCurrentTrainRow, iCurrentTrainCart)) {
                    if(_gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].poolItem_Cart.iCartType != (int)MonopolyReelRailroadsAssetMap.CONNECTABLE_TYPES.ENGINE) {
                        if(_gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].sprite_Symbol != null) {
                            _assetMap_Game.ReturnCarriedSymbolToPool(_gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].sprite_Symbol, _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].iSymbol);
                            _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].sprite_Symbol = null;
                        }
                        _assetMap_Game.ReturnTrainCartToPool(_gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].poolItem_Cart);
                    } else {
                        if(!_gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].bIsDirectionFacingLeft) {
                            _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].poolItem_Cart.sprite_TrainCart.SetHorizontalFlip(false);
                        }
                    }
                    gameCart_Queue.Enqueue(_gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart]);
                }
            }
            if(_gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].sprite_Symbol != null) {
                PhantomPoint pSpritePosition = _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].rect_Position.Center();
                pSpritePosition.y -= _fDistanceBetweenCartAndSymbol;
                _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].sprite_Symbol.SetMidPosition(pSpritePosition);
                _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].sprite_Symbol.Update();
            }
        }
        /// <summary>
        /// Off screen means past fFinalPositionX in the direction of travel.
        /// </summary>
        private bool IsTrainCartOffScreen(int iCurrentTrainRow, int iCurrentTrainCart) {
            return (_gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].bIsDirectionFacingLeft && _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].rect_Position.x < _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].fFinalPositionX) ||
                   (!_gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].bIsDirectionFacingLeft && _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].rect_Position.x > _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].fFinalPositionX);
        }
        /// <summary>
        /// A cart drops its symbol once it is stopped, still holds the symbol and sits over reels
        /// 0–4. DropOffCartSymbolToOverlay clears sprite_Symbol, so this holds at most once per
        /// cart.
        /// </summary>
        private bool ShouldTrainCartTransferSymbols(int iCurrentTrainRow, int iCurrentTrainCart) {
            return _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].bIsCartStopped && _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].sprite_Symbol != null && _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].iReel >= 0 && _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].iReel < 5;
        }
        /// <summary>
        /// Acts only in special mode. A drop onto LP_BONUS hides that reel's bonus overlay (index
        /// reel / 2, so reel 3 uses overlay 1). A wild bonus dropped onto LP_SPECIAL hides the
        /// special overlay.
        /// </summary>
        private void FadeOutOverlaysAtDropOff(bool bIsTriggeredBySpecial, int iSymbolDroppedOff, int iReel, int iRow) {
            int symbolName = GetAppropriateReelSet().GetSymbolImageIndex(iReel, iRow);
            if(bIsTriggeredBySpecial) {
                if(symbolName == (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_BONUS) {
                    _assetMap_Game.GetSpriteSymbolBonusOverlay(iReel / 2).SetFadeLevel(0f);
                } else if(symbolName == (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_SPECIAL && iSymbolDroppedOff == (int)MonopolyReelRailroadsAssetMap.CONNECTABLE_TYPES.WILD_BONUS) {
                    _assetMap_Game.GetSpriteSymbolSpecialOverlay().SetFadeLevel(0f);
                }
            }
        }
        /// <summary>
        /// Moves a carried symbol from its cart to its cell and records it in the overlay grid for
        /// its type. Normally it hops 100 ms to the offset point, then moves 133.33 ms to the
        /// symbol centre while scaling 0.6→1.0, 233.33 ms in all. When the feature is cancelled, it
        /// is placed at once. The first drop clears _bDoingPrecog, which stops UpdateReelShake.
        /// </summary>
        private void DropOffCartSymbolToOverlay(int iCurrentTrainRow, int iCurrentTrainCart, bool bIsTriggeredBySpecial, bool bIsFeatureBeingCancelled = false) {
            float fCurrentTime = HydraTime.Time;
            int iSymbolStoppedAt = _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].iReel;
            int iSymbolDroppedOff = _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].iSymbol;
            HydraReelSet pReelSet = GetAppropriateReelSet();
            PhantomSprite pSprite = _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].sprite_Symbol;
            _bDoingPrecog = false;
            PhantomPoint pEndPoint = _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].rect_Position.Center();
            pEndPoint.y -= _fDistanceBetweenCartAndOffset2;
            PhantomPoint pMidPoint = pReelSet.GetSymbolMidPosition(iSymbolStoppedAt, iCurrentTrainRow);
            FadeOutOverlaysAtDropOff(bIsTriggeredBySpecial, iSymbolDroppedOff, iSymbolStoppedAt, iCurrentTrainRow);
            _gameCarts_Trains[iCurrentTrainRow][iCurrentTrainCart].sprite_Symbol = null;
            if(bIsFeatureBeingCancelled) {
                pSprite.ClearActionsQueue();
                pSprite.SetScale(1.0f);
                pSprite.SetMidPosition(pMidPoint);
            } else {
                pSprite.QueueMove(fCurrentTime, pSprite.GetMidPosition(), pEndPoint, 100f);
                pSprite.QueueMove(fCurrentTime + 100f, pEndPoint, pMidPoint, 133.33f);
                pSprite.QueueScale(fCurrentTime + 100f, 0.6f, 1.0f, 133.33f);
            }

            // Each row has its own train sample, at index row − 1.
            _assetMap_Game.samples_MTFeatureTrains[iCurrentTrainRow - 1].Play();
            switch(iSymbolDroppedOff) {
                case (int)MonopolyReelRailroadsAssetMap.CONNECTABLE_TYPES.WILD:
                    _sprites_SymbolOverlayWild[iCurrentTrainRow][iSymbolStoppedAt] = pSprite;
                    break;
                case (int)MonopolyReelRailroadsAssetMap.CONNECTABLE_TYPES.WILD_LOCKED:
                    _sprites_SymbolOverlayStickyWild[iCurrentTrainRow][iSymbolStoppedAt] = pSprite;
                    break;
                case (int)MonopolyReelRailroadsAssetMap.CONNECTABLE_TYPES.WILD_BONUS:
                    _sprites_SymbolOverlayBonusWild[iCurrentTrainRow][iSymbolStoppedAt] = pSprite;
                    break;
            }
            //extra animations
            SetupTrainDropoffSymbolAnimation(_sprites_DropOffParticles, iCurrentTrainRow, iSymbolStoppedAt, fCurrentTime);
        }
        private void SetupTrainDropoffSymbolAnimation(PhantomSprite[][] sprites_Particles, int iCurrentTrainRow, int iReel, float fTime) {
            sprites_Particles[iCurrentTrainRow][iReel].QueueStartAnimation(fTime);
            sprites_Particles[iCurrentTrainRow][iReel].QueueStopAnimation(fTime + _fDropOffDuration);
        }
        /// <summary>
        /// Turns the math model's trains into cart objects and returns the longest train time. The
        /// first train's direction is random, then it alternates per train. Going left, cart i
        /// stops at _fDropOffX + (i − stop) × cart width, so the stop-index cart lands on reel 0
        /// and the next four on reels 1–4. Example: 8 carts with stop index 2 puts carts 2–6 over
        /// reels 0–4, while carts 0, 1 and 7 get reels −2, −1 and 5 and drop nothing.
        /// </summary>
        private float ConstructTrains(List<MonopolyReelRailroadsMathCarts> trainCarts) {
            int iTrainIndex, iIndex, iTrainLength, iDroppedSymbol, iStopIndex, iRow, k;
            float fTime = 0f;
            float fTotalTrainTime = 0f;
            float fDidCartsSpawnedRight;
            PhantomRect spawnRect = new PhantomRect();
            MonopolyReelRailroadsGameCart trainCartToConstruct;
            bool bIsDirectionFacingLeft = true;
            System.Random random = new System.Random();
            if(random.Next(0, 2) == 0) {
                bIsDirectionFacingLeft = false;
            }
            for(iTrainIndex = 0; iTrainIndex < trainCarts.Count; iTrainIndex++) {
                iRow = trainCarts[iTrainIndex].iRow;
                // Wild bonuses this train will place on reels 0–4 add to the bonus count, unless
                // the cell already shows LP_BONUS. This reads iTrainSymbols at stop index + 0 to
                // 4, so a train needs at least five symbols from its stop index.
                if(trainCarts[iTrainIndex].iBonusSymbolsLandingFromTrain > 0) {
                    for(k = 0; k < 5; k++) {
                        if(trainCarts[iTrainIndex].iTrainSymbols[trainCarts[iTrainIndex].iTrainStopIndex + k] == (int)MonopolyReelRailroadsAssetMap.CONNECTABLE_TYPES.WILD_BONUS) {
                            if (GetAppropriateReelSet().GetSymbolImageIndex(k,iRow) != (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_BONUS) {
                                _iBonusTriggersLanded++;
                            }
                        }
                    }
                }
                iStopIndex = trainCarts[iTrainIndex].iTrainStopIndex;
                iTrainLength = trainCarts[iTrainIndex].iTrainSymbols.Length;
                // Both the engine's spawn rect and its final x depend on the row and direction.
                // The carts below are laid out from a clone of this rect, one cart width at a
                // time.
                spawnRect = GetConstructTrainEngineStartLocation(iRow, bIsDirectionFacingLeft);
                fDidCartsSpawnedRight = GetConstructTrainCartFinalXLocation(iRow, bIsDirectionFacingLeft);
                //spawn engine
                trainCartToConstruct = new MonopolyReelRailroadsGameCart();
                if(!bIsDirectionFacingLeft) {
                    trainCartToConstruct.fStopPositionX = _fDropOffX + (iTrainLength - iStopIndex) * _fCartWidth + _fDifferenceInWidthEngineCart[iRow];
                    trainCartToConstruct.fFinalPositionX = fDidCartsSpawnedRight + _fDifferenceInWidthEngineCart[iRow];
                } else {
                    trainCartToConstruct.fStopPositionX = _fDropOffX - (iStopIndex + 1) * _fCartWidth - _fDifferenceInWidthEngineCart[iRow];
                    trainCartToConstruct.fFinalPositionX = fDidCartsSpawnedRight - _fDifferenceInWidthEngineCart[iRow];
                }
                trainCartToConstruct.rect_Position = spawnRect;
                trainCartToConstruct.bIsDirectionFacingLeft = bIsDirectionFacingLeft;
                _gameCarts_Trains[iRow].Add(trainCartToConstruct);
                //spawn cart
                for(iIndex = 0; iIndex < iTrainLength; iIndex++) {
                    trainCartToConstruct = new MonopolyReelRailroadsGameCart();
                    spawnRect = spawnRect.Clone();
                    if(!bIsDirectionFacingLeft) {
                        // The first cart is shifted by the engine width difference, so it sits
                        // flush against the wider engine.
                        if(iIndex == 0) {
                            spawnRect.x -= _fDifferenceInWidthEngineCart[iRow];
                        }
                        iDroppedSymbol = iTrainLength - iIndex - 1 - iStopIndex;
                        spawnRect.x -= spawnRect.w;
                        trainCartToConstruct.iSymbol = trainCarts[iTrainIndex].iTrainSymbols[iTrainLength - iIndex - 1];
                        trainCartToConstruct.fStopPositionX = _fDropOffX + (iTrainLength - iIndex - 1 - iStopIndex) * _fCartWidth;
                    } else {
                        if(iIndex == 0) {
                            spawnRect.x += _fDifferenceInWidthEngineCart[iRow];
                        }
                        iDroppedSymbol = iIndex - iStopIndex;
                        spawnRect.x += spawnRect.w;
                        trainCartToConstruct.iSymbol = trainCarts[iTrainIndex].iTrainSymbols[iIndex];
                        trainCartToConstruct.fStopPositionX = _fDropOffX + (iIndex - iStopIndex) * _fCartWidth;
                    }
                    if(iDroppedSymbol < 5 || iDroppedSymbol >= 0) {
                        trainCartToConstruct.iReel = iDroppedSymbol;
                    }
                    trainCartToConstruct.rect_Position = spawnRect;
                    trainCartToConstruct.fFinalPositionX = fDidCartsSpawnedRight;
                    trainCartToConstruct.bIsDirectionFacingLeft = bIsDirectionFacingLeft;
                    _gameCarts_Trains[iRow].Add(trainCartToConstruct);
                }
                // A train's time is 2000 ms plus one _fSingleCartTime per cart; 8 carts at 200 ms
                // give 3600 ms.
                fTime = 2000f + iTrainLength * _fSingleCartTime;
                bIsDirectionFacingLeft = !bIsDirectionFacingLeft;
                if(fTime > fTotalTrainTime) {
                    fTotalTrainTime = fTime;
                }
            }
            return fTotalTrainTime;
        }
        /// <summary>
        /// Right-facing trains start at rects 47, 45, 43 and 41 for rows 1–4, and left-facing
        /// trains at 46, 44, 42 and 40. Other rows get an empty rect.
        /// </summary>
        private PhantomRect GetConstructTrainEngineStartLocation(int iCurrentRow, bool bIsDirectionFacingLeft) {//having all the starting stuff makes the formula for getting the distance easier
            PhantomRect rect = new PhantomRect();
            switch(iCurrentRow) {
                case 1:
                    if(!bIsDirectionFacingLeft) {
                        rect = _assetMap_Game.Coords.GetRect(47);
                    } else {
                        rect = _assetMap_Game.Coords.GetRect(46);
                    }
                    break;
                case 2:
                    if(!bIsDirectionFacingLeft) {
                        rect = _assetMap_Game.Coords.GetRect(45);
                    } else {
                        rect = _assetMap_Game.Coords.GetRect(44);
                    }
                    break;
                case 3:
                    if(!bIsDirectionFacingLeft) {
                        rect = _assetMap_Game.Coords.GetRect(43);
                    } else {
                        rect = _assetMap_Game.Coords.GetRect(42);
                    }
                    break;
                case 4:
                    if(!bIsDirectionFacingLeft) {
                        rect = _assetMap_Game.Coords.GetRect(41);
                    } else {
                        rect = _assetMap_Game.Coords.GetRect(40);
                    }
                    break;
            }
            return rect;
        }
        /// <summary>
        /// The final x is the start x of the opposite direction on the same row, so a train leaves
        /// on the side where a train going the other way would enter. Rows outside 1–4 return 0.
        /// </summary>
        private float GetConstructTrainCartFinalXLocation(int iCurrentRow, bool bIsDirectionFacingLeft) {
            float fOffset = 0f;
            switch(iCurrentRow) {
                case 1:
                    if(!bIsDirectionFacingLeft) {
                        fOffset = _assetMap_Game.Coords.GetRect(46).x;
                    } else {
                        fOffset = _assetMap_Game.Coords.GetRect(47).x;
                    }
                    break;
                case 2:
                    if(!bIsDirectionFacingLeft) {
                        fOffset = _assetMap_Game.Coords.GetRect(44).x;
                    } else {
                        fOffset = _assetMap_Game.Coords.GetRect(45).x;
                    }
                    break;
                case 3:
                    if(!bIsDirectionFacingLeft) {
                        fOffset = _assetMap_Game.Coords.GetRect(42).x;
                    } else {
                        fOffset = _assetMap_Game.Coords.GetRect(43).x;
                    }
                    break;
                case 4:
                    if(!bIsDirectionFacingLeft) {
                        fOffset = _assetMap_Game.Coords.GetRect(40).x;
                    } else {
                        fOffset = _assetMap_Game.Coords.GetRect(41).x;
                    }
                    break;
            }
            return fOffset;
        }
        /// <summary>
        /// Drops the symbols of every cart that is ready this frame, then updates the drop-off
        /// particles.
        /// </summary>
        private void UpdateTrainToOverlayTransfer(bool bIsTriggeredBySpecial) {
            for(int iCurrentTrainRow = 1; iCurrentTrainRow <= 4; iCurrentTrainRow++) {
                for(int iCurrentTrainCart = 0; iCurrentTrainCart < _gameCarts_Trains[iCurrentTrainRow].Count; iCurrentTrainCart++) {
                    if(ShouldTrainCartTransferSymbols(iCurrentTrainRow, iCurrentTrainCart)) {
                        DropOffCartSymbolToOverlay(iCurrentTrainRow, iCurrentTrainCart, bIsTriggeredBySpecial);
                    }
                }
            }
            UpdateTransferSpriteOverlayAnimations();
        }
        private void UpdateTransferSpriteOverlayAnimations() {
            for(int iCurrentRow = 1; iCurrentRow <= 4; iCurrentRow++) {
                for(int iIndex = 0; iIndex < 5; iIndex++) {
                    _sprites_DropOffParticles[iCurrentRow][iIndex].Update();
                }
            }
        }
        /// <summary>
        /// Re-shows the locked wild land and spike art on flagged cells at the given fade, parked
        /// on frame 44. SetSlotToPayout calls this with 0 to hide it.
        /// </summary>
        private void SetStickyWildReelOverlaysVisibility(float fFadeLevel = 1f) {
            for(int iRow = 1; iRow <= 4; iRow++) {
                for(int iReel = 0; iReel<5; iReel++) {
                    if(_bHasStickyWilds[iReel][iRow]) {
                        PhantomSprite pSpriteLand = _assetMap_Game.GetSpriteSymbolFGWildLockedLandAEComp(iReel, iRow);
                        pSpriteLand.SetFadeLevel(fFadeLevel);
                        pSpriteLand.GetAEComp().SetCurrentFrame(44);
                        pSpriteLand = _assetMap_Game.GetSpriteSymbolFGWildLockedLandSpikeAEComp(iReel, iRow);
                        pSpriteLand.SetFadeLevel(fFadeLevel);
                        pSpriteLand.GetAEComp().SetCurrentFrame(44);
                    }
                }
            }
        }
        /// <summary>
        /// In free spins, turns cells showing LP_WILD_LOCKED back into the strip symbol at that
        /// position. The strip index is iNextReelStop + row, wrapped at iMaxReelStop: with 50 stops
        /// and next stop 48, row 3 gives 51 → 1, while row 1 gives 49 unchanged.
        /// </summary>
        private void ResetStickyWildSymbols() {
            int iReel, iRow, iSymbolShouldReset;
            HydraReelSet reelSetFG = GetReelSet((int)GAMESET_IDS.FREE);
            for(iReel = 0; iReel < 5; iReel++) {
                for(iRow = 1; iRow <= 4; iRow++) {
                    if(reelSetFG.GetSymbolImageIndex(iReel, iRow) == (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_WILD_LOCKED) {
                        iSymbolShouldReset = reelSetFG.GetReel(iReel).iMaxReelStop - 1 < reelSetFG.GetReel(iReel).iNextReelStop + iRow ? reelSetFG.GetReel(iReel).iNextReelStop + iRow - reelSetFG.GetReel(iReel).iMaxReelStop : reelSetFG.GetReel(iReel).iNextReelStop + iRow;
                        reelSetFG.SetSymbolType(iReel, iRow, ((MonopolyReelRailroadsMathModel)mathModel).GetOriginalSymbolIDAtReelStop(iReel, iSymbolShouldReset));
                    }
                }
            }
        }
        private void UpdateSymbolSpriteOverlays() {
            PhantomSprite pSprite;
            for(int iRow = 1; iRow <= 4; iRow++) {
                for(int iReel = 0; iReel < 5; iReel++) {
                    pSprite = _sprites_SymbolOverlayWild[iRow][iReel];
                    if(pSprite != null) {
                        pSprite.Update();
                    }
                    pSprite = _sprites_SymbolOverlayStickyWild[iRow][iReel];
                    if(pSprite != null) {
                        pSprite.Update();
                    }
                    pSprite = _sprites_SymbolOverlayBonusWild[iRow][iReel];
                    if(pSprite != null) {
                        pSprite.Update();
                    }
                }
            }
        }
        private void DrawSymbolSpriteOverlays() {
            PhantomSprite pSprite;
            for(int iRow = 1; iRow <= 4; iRow++) {
                for(int iReel = 0; iReel < 5; iReel++) {
                    pSprite = _sprites_SymbolOverlayWild[iRow][iReel];
                    if(pSprite != null) {
                        pSprite.Draw();
                    }
                    pSprite = _sprites_SymbolOverlayStickyWild[iRow][iReel];
                    if(pSprite != null) {
                        pSprite.Draw();
                    }
                    pSprite = _sprites_SymbolOverlayBonusWild[iRow][iReel];
                    if(pSprite != null) {
                        pSprite.Draw();
                    }
                }
            }
        }
        private void UpdateTrainDropOffTimers() {
            for(int iCurrentRow = 1; iCurrentRow <= 4; iCurrentRow++) {
                _sprites_TrainDropOffTimers[iCurrentRow].Update();
            }
        }
        /// <summary>
        /// Plays land effects for one reel after its bounce. A bonus or wild bonus animates only if
        /// enough bonuses landed earlier. In the base game that needs count − 1 ≥ reel / 2 (reels
        /// 0–1 need 0, reels 2–3 need 1, reel 4 needs 2). In free spins it needs 1 on reel 4 and 0
        /// elsewhere. Example: in the base game, a second bonus on reel 2 gives 1 ≥ 1, so it
        /// animates and plays samples_BonusTrigs[1].
        /// </summary>
        private void HandleAnySymbolLanding(HydraReelSet reelSet, int iReelID) {
            int iRow;
            int iBonusesTriggerFromMath = !IsDoingFreeSpins ? iReelID / 2 : iReelID == 4 ? 1 : 0;
            float fTime = HydraTime.Time;
            PhantomSprite pSprite;
            int symbolName;
            float fDelayLandAnimationDuration;
            bool bIsNormalBonus;
            bool bLockedWildSoundPlayed = false;
            for(iRow = 1; iRow <= 4; iRow++) {
                symbolName = reelSet.GetSymbolImageIndex(iReelID, iRow);
                if(symbolName == (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_BONUS || symbolName == (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_WILD_BONUS) {
                    if(_iBonusTriggersLanded - 1 >= iBonusesTriggerFromMath) {
                        bIsNormalBonus = (symbolName == (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_BONUS);
                        fDelayLandAnimationDuration = bIsNormalBonus ? _assetMap_Game.GetBonusLandAnimationDuration() : _assetMap_Game.GetBonusWildLandAnimationDuration();
                        // DelayEndOfSpin is pushed out to cover the longest land animation started
                        // so far this spin.
                        _fLandAnimationDelay = fDelayLandAnimationDuration > _fLandAnimationDelay ? fDelayLandAnimationDuration : _fLandAnimationDelay;
                        pSprite = bIsNormalBonus ? _assetMap_Game.GetSpriteSymbolBonusLandAEComp(iReelID / 2) : _assetMap_Game.GetSpriteSymbolBonusWildLandAEComp(iReelID, iRow);
                        pSprite.SetMidPosition(reelSet.GetSymbolMidPosition(iReelID, iRow));
                        pSprite.QueueFade(fTime, 0f, 1f, 0f);
                        pSprite.QueueStartAnimation(fTime);
                        DelayEndOfSpin = fTime + _fLandAnimationDelay;
                        _assetMap_Game.samples_BonusTrigs[_iBonusTriggersLanded - 1].Play();
                    }
                } else if(symbolName == (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_WILD_LOCKED && _sprites_SymbolOverlayStickyWild[iRow][iReelID] != null && _assetMap_Game.GetSpriteSymbolFGWildLockedLandAEComp(iReelID, iRow).GetFadeLevel() == 0f) { 
                    //if fade level is greater than zero this means it wasn't on the reel when stopping so don't proceed with animation
                    _sprites_SymbolOverlayStickyWild[iRow][iReelID].SetFadeLevel(0f);
                    // A dropped locked wild shows its lock animation only if its overlay exists
                    // and the land art is still hidden. The lock sound plays once per reel and is
                    // chosen by reel id.
                    pSprite = _assetMap_Game.GetSpriteSymbolFGWildLockedLandAEComp(iReelID,iRow);
                    pSprite.SetFadeLevel(1f);
                    pSprite.QueueStartAnimation(fTime);
                    pSprite = _assetMap_Game.GetSpriteSymbolFGWildLockedLandSpikeAEComp(iReelID,iRow);
                    pSprite.SetFadeLevel(1f);
                    pSprite.QueueStartAnimation(fTime);
                    pSprite = _assetMap_Game.GetSpriteSymbolFGWildLockedLandParticles(iReelID, iRow);
                    pSprite.QueueStartAnimation(fTime);
                    _fLandAnimationDelay = _assetMap_Game.GetLockedWildLandAniamtionDuration();
                    pSprite.QueueStopAnimation(fTime + _fLandAnimationDelay);
                    if(!bLockedWildSoundPlayed) {
                        bLockedWildSoundPlayed = true;
                        _sprite_SoundDummy.QueuePlaySound(fTime,_assetMap_Game.samples_MTSymbolWildTieLock[iReelID]);
                    }
                    _bHasStickyWilds[iReelID][iRow] = true;
                    DelayEndOfSpin = fTime + _fLandAnimationDelay;
                }
            }
            // The special symbol is checked last, after the other land effects on this reel.
            DoSpecialSymbolAnimations(iReelID);
        }
        private HydraPaylineRenderer CreatePaylineRenderer() {
            HydraPaylineRendererHD pPaylineRenderer = new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
            pPaylineRenderer.SetPaylineThickness(8f);
            return pPaylineRenderer;
        }
        /// <summary>
        /// Starts the game intro with input disabled. The base reels are put off screen and slide
        /// in over 1000 ms, starting 800 ms before the intro animation ends. Row 0 is hidden, and
        /// the intro timer lasts as long as the intro music.
        /// </summary>
        private void InitGameIntro() {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            float fLengthOfIntroAnimation = _sprite_Intro.GetAEComp().GetAnimationDuration(-1, -1, -1f);
            float fIntroMusicLength = _assetMap_Game.sample_MTIntro.GetSampleLength();
            SlotEventDispatcher.Broadcast(new SlotEventDisableInput());
            _sprite_Intro.QueueStartAnimation(fTime);
            _mover_BaseGame.ResetReelsetToStart();
            MoveReelSetIntoPosition(_mover_BaseGame, fTime + fLengthOfIntroAnimation - 800f);
            SetRowZeroVisibility((int)GAMESET_IDS.BASE, false);
            _sprite_IntroTimer.QueueDummyAction(fTime, fIntroMusicLength);
            _bIsPlayingIntro = true;
        }
        /// <summary>
        /// Ends the intro when the timer finishes or on a mouse-up. A click snaps the reels into
        /// place and uses a 150 ms ambient fade instead of the default. Afterwards _sprite_Intro is
        /// null, which the null checks in UpdateGameObjects and RenderGameOverlay handle.
        /// </summary>
        private void UpdateGameIntro() {
            bool bStillClicking = PhantomUtil.IsMouseButtonUp();
            float fInitialAmbientFadeTime = fInitialAmbientFadeInTime;
            if(_sprite_IntroTimer.ActionsComplete() || bStillClicking) {
                _bIsPlayingIntro = false;
                if(bStillClicking) {
                    fInitialAmbientFadeTime = 150f;
                    SetReelSetAtPosition(_mover_BaseGame);
                }
                SetRowZeroVisibility((int)GAMESET_IDS.BASE, true);
                StartAmbientAndStoryboardMusic(fInitialAmbientFadeTime);
                pSprite_SoundFadeInAmbientController.ClearActionsQueue();
                SlotEventDispatcher.Broadcast(new SlotEventEnableInput());
                GetIntroMusic().SetFadeOut(150f);
                _sprite_Intro.SetFadeLevel(0f);
                _sprite_Intro.nullPointers();
                _sprite_Intro = null;
                _assetMap_Game.ClearIntroMovie();
            }
        }
        /// <summary>
        /// Positions the locked wild land, wild bonus pay and drop-off particle sprites on each
        /// visible cell, using base reel set positions after its move-in.
        /// </summary>
        private void SetMidPositionsOnSpritesAfterReelsetHasMoved() {
            int iRow, iReel;
            HydraReelSet reelSet = GetReelSet((int)GAMESET_IDS.BASE);
            for(iReel = 0; iReel < 5; iReel++) {
                for(iRow = 1; iRow <= 4; iRow++) {
                    _assetMap_Game.SetMidPositionOnFGLockedWildLandAndBonusWildPayAnimations(iReel, iRow, reelSet.GetSymbolMidPosition(iReel, iRow));
                    _sprites_DropOffParticles[iRow][iReel].SetMidPosition(reelSet.GetSymbolMidPosition(iReel, iRow));
                }
            }
        }
        /// <summary>
        /// Callers hide row 0 while a reel set slides in and show it once the set has arrived.
        /// </summary>
        private void SetRowZeroVisibility(int iReelSetID, bool bIsVisible) {
            int iReelID = 0;
            HydraReelSet pReelSet = GetReelSet(iReelSetID);
            for(iReelID = 0; iReelID < 5; iReelID++) {
                pReelSet.GetHydraSymbolImage(iReelID, 0).SetVisibility(bIsVisible);
            }
        }
        /// <summary>
        /// Slides a reel set and its frame pieces from their off-screen coordinates to their final
        /// ones over 1000 ms, starting at fTime. SetReelSetAtPosition uses the same coordinate
        /// pairs without animation.
        /// </summary>
        private void MoveReelSetIntoPosition(ReelsetMover mover, float fTime) {
            int iIndex = 0;
            mover.Start(fTime, 1000f);
            _sprite_ReelFrame.QueueMove(fTime, _assetMap_Game.Coords.GetMidPoint(10), _assetMap_Game.Coords.GetMidPoint(0), 1000f);
            _sprite_RailroadSigns.QueueMove(fTime, _assetMap_Game.Coords.GetMidPoint(15), _assetMap_Game.Coords.GetMidPoint(54), 1000f);
            for(iIndex = 1; iIndex <= 4; iIndex++) {
                _sprites_Levers[iIndex].QueueMove(fTime, _assetMap_Game.Coords.GetMidPoint(14 - (iIndex - 1)), _assetMap_Game.Coords.GetMidPoint(53 - (iIndex - 1)), 1000f);
            }
            for(iIndex = 0; iIndex < 2; iIndex++) {
                _sprites_ReelFrameLevers[iIndex].QueueMove(fTime, _assetMap_Game.Coords.GetMidPoint(2 + iIndex), _assetMap_Game.Coords.GetMidPoint(32 + iIndex), 1000f);
            }
        }
        /// <summary>
        /// Cancels any slide in progress. It places the reel set and frame pieces at their final
        /// coordinates, or at their off-screen start coordinates when bIsFinalPosition is false.
        /// </summary>
        private void SetReelSetAtPosition(ReelsetMover mover, bool bIsFinalPosition = true) {
            int iIndex = 0;
            float fTime = PhantomUtil.PhantomGetTimeMS();
            mover.Reset();
            if(bIsFinalPosition) {
                mover.Start(fTime, 0f);
            } else {
                mover.ResetReelsetToStart();
            }
            _sprite_ReelFrame.ClearActionsQueue();
            _sprite_ReelFrame.SetMidPosition(_assetMap_Game.Coords.GetMidPoint(bIsFinalPosition ? 0 : 10));
            _sprite_RailroadSigns.ClearActionsQueue();
            _sprite_RailroadSigns.SetMidPosition(_assetMap_Game.Coords.GetMidPoint(bIsFinalPosition ? 54 : 15));
            for(iIndex = 1; iIndex <= 4; iIndex++) {
                _sprites_Levers[iIndex].ClearActionsQueue();
                _sprites_Levers[iIndex].SetMidPosition(_assetMap_Game.Coords.GetMidPoint(bIsFinalPosition ? 53 - (iIndex - 1) : 14 - (iIndex - 1)));
            }
            for(iIndex = 0; iIndex < 2; iIndex++) {
                _sprites_ReelFrameLevers[iIndex].ClearActionsQueue();
                _sprites_ReelFrameLevers[iIndex].SetMidPosition(_assetMap_Game.Coords.GetMidPoint(bIsFinalPosition ? 32 + iIndex : 2 + iIndex));
            }
        }
        private PhantomPoint GetReelMidPosition(int iReelID) {
            return _assetMap_Game.Coords.GetRect(_iReelRectCoordIDs[iReelID]).Center();
        }
        /// <summary>
        /// Fills the bonus line from the reel set. It records a trans-in or retrigger entry in
        /// _bonusInformation_ToAddSymbols and the free spins entry in _bonusInformation_FreeSpins,
        /// for the later rebuild in UpdateSpecialTrainsBonus.
        /// </summary>
        private void SetWinningLinesForFreeSpinsBonus(BonusInformation bonusInformation, HydraReelSet reelSet) {
            SetLinesForBonus(bonusInformation, reelSet);
            bonusInformation.line.iReelSet = reelSet.GetReelSetID();
            if(bonusInformation.iUniqueID == (int)MonopolyReelRailroadsBonusManager.BONUS_TYPES.TRANSITION_IN_ENTER || bonusInformation.iUniqueID == (int)MonopolyReelRailroadsBonusManager.BONUS_TYPES.RETRIGGER) {
                _bonusInformation_ToAddSymbols = bonusInformation;
            } else if(bonusInformation.iUniqueID == (int)MonopolyReelRailroadsBonusManager.BONUS_TYPES.FREE_SPINS) {
                _bonusInformation_FreeSpins = bonusInformation;
            }
            if(bonusInformation.bNeedsToShowPaylineInfo) {
                reelSet.AddWinningLine(bonusInformation.line);
            }
        }
        /// <summary>
        /// The free reel set during free spins, the base set otherwise. Most per-spin logic reads
        /// symbols through it.
        /// </summary>
        private HydraReelSet GetAppropriateReelSet() {
            return !IsDoingFreeSpins ? GetReelSet((int)GAMESET_IDS.BASE) : GetReelSet((int)GAMESET_IDS.FREE);
        }
        private void StartAnticipation(int iReelID, PhantomSample sample_Anticipation) {
            sample_Anticipation.Play();
            _sprite_FeatureAnticipation.SetMidPosition(GetReelMidPosition(iReelID));
            _sprite_FeatureAnticipation.StartAnimation();
        }
        /// <summary>
        /// Starts pay animations on the LP_BONUS cells, taking pay sprites 0, 1, 2 in turn, and on
        /// the LP_WILD_BONUS cells of the current reel set.
        /// </summary>
        private void StartBonusTriggerAnimations() {
            HydraReelSet reelSet = GetAppropriateReelSet();
            int iReel, iRow, iSymbolImageID;
            int iIndexBonus = 0;
            for(iReel = 0; iReel < 5; iReel++) {
                for(iRow = 1; iRow <= 4; iRow++) {
                    iSymbolImageID = reelSet.GetSymbolImageIndex(iReel, iRow);
                    bool bShouldChangePosition = true;
                    PhantomSprite pPhantomSprite = null;
                    if(iSymbolImageID == (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_BONUS) {
                        pPhantomSprite = _assetMap_Game.GetSpriteSymbolBonusPayAEComp(iIndexBonus++);
                        _assetMap_Game.SetOversizedPayLocation(pPhantomSprite, iReel, iRow);
                    } else if(iSymbolImageID == (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_WILD_BONUS) {
                        bShouldChangePosition = false;
                        pPhantomSprite = _assetMap_Game.GetSpriteSymbolBonusWildPayAEComp(iReel, iRow);
                        _assetMap_Game.SetOversizedPayLocation(pPhantomSprite, iReel, iRow);
                    }
                    if(pPhantomSprite != null) {
                        if(bShouldChangePosition) {
                            pPhantomSprite.SetMidPosition(reelSet.GetSymbolMidPosition(iReel, iRow));
                        }
                        pPhantomSprite.SetFadeLevel(1f);
                        pPhantomSprite.StartAnimation();
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds a bonus line from every LP_BONUS or LP_WILD_BONUS cell, reel by reel with the
        /// top row first. symbolsOfInterest and the symbol list are filled in the same order, which
        /// HandleShowWinningLine relies on when it indexes both with the same iIndex.
        /// </summary>
        private void SetLinesForBonus(BonusInformation bonusInformation, HydraReelSet reelSet) {
            int iReel = 0;
            int iRow = 0;
            int id;
            PhantomArrayList<HydraSymbol> pWinningSymbols = new PhantomArrayList<HydraSymbol>();

            bonusInformation.line.symbolsOfInterest.Clear();
            for(iReel = 0; iReel < 5; iReel++) {
                for(iRow = 1; iRow <= 4; iRow++) {
                    HydraSymbol pCurrentSymbol = reelSet.GetHydraSymbolImage(iReel, iRow);
                    id = pCurrentSymbol.GetIndex();
                    if(id == (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_BONUS || id == (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_WILD_BONUS) {
                        bonusInformation.line.AddSymbolOfInterest(iReel, iRow);
                        bonusInformation.line.SetWinningHydraSymbol(pCurrentSymbol);
                        pWinningSymbols.Add(pCurrentSymbol);
                    }
                }
            }
            bonusInformation.line.winningSymbolCount = pWinningSymbols.Size();
            bonusInformation.line.SetSymbolsInPayline(pWinningSymbols);
        }
        /// <summary>
        /// Schedules the feature's lever, sound and light cues. Start cues fire at fTime, and end
        /// cues at fTime + fShakeDuration + fTrainsAnimationDuration + _fDropOffDuration; for the
        /// precog example that is 2290 + 3600 + 233.33 = 6123.33 ms later. In free spins the chug
        /// loop is not started here; its volume controller fades 0→1 in 150 ms and back over 1000
        /// ms.
        /// </summary>
        private void PerformLeverActions(float fTime, float fTrainsAnimationDuration, List<MonopolyReelRailroadsMathCarts> trainCarts, float fShakeDuration = 0f) {
            _sprite_SoundDummy.QueuePlaySound(fTime, _assetMap_Game.sample_MTBonusIntroCrossingBellLoop, true);
            _sprite_SoundDummy.QueueStopSound(fTime + fShakeDuration + fTrainsAnimationDuration + _fDropOffDuration, _assetMap_Game.sample_MTBonusIntroCrossingBellLoop);
            _sprite_SoundDummy.QueuePlaySound(fTime + fShakeDuration, _assetMap_Game.sample_MTFeatureTrainActivateSteam);
            if(!IsDoingFreeSpins) {
                _sprite_SoundDummy.QueuePlaySound(fTime + fShakeDuration, _assetMap_Game.sample_MTFeatureTrainChuggingLoop, true);
                _sprite_SoundDummy.QueueFadeOutSound(fTime + fShakeDuration + fTrainsAnimationDuration + _fDropOffDuration, 1000f, _assetMap_Game.sample_MTFeatureTrainChuggingLoop, false);
            } else {
                _bShouldUpdateVolumeController = true;
                _sprite_TrainChuggingLoopController.QueueFade(fTime+fShakeDuration, 0f, 1f, 150f);
                _sprite_TrainChuggingLoopController.QueueFade(fTime + fShakeDuration + fTrainsAnimationDuration + _fDropOffDuration, 1f, 0f, 1000f);
            }
            _sprite_SoundDummy.QueuePlaySound(fTime, _assetMap_Game.sample_MTFeatureCrossingArmsMove);
            _sprite_SoundDummy.QueuePlaySound(fTime + fShakeDuration + fTrainsAnimationDuration + _fDropOffDuration, _assetMap_Game.sample_MTFeatureCrossingArmsMove);
            _sprite_SoundDummy.QueuePlaySound(fTime, _assetMap_Game.sample_MTFeatureSmallArmMoveDown);
            _sprite_SoundDummy.QueuePlaySound(fTime + fShakeDuration + fTrainsAnimationDuration + _fDropOffDuration, _assetMap_Game.sample_MTFeatureSmallArmMoveUp);
            // Only rows with a train rotate their lever, 0→90 degrees over 333.33 ms, and back at
            // the end time.
            for(int iIndex1 = 0; iIndex1 < trainCarts.Count; iIndex1++) {
                _bAreTrainsOnThisRow[trainCarts[iIndex1].iRow] = true;
            }
            for(int iIndex = 1; iIndex <= 4; iIndex++) {
                if(_bAreTrainsOnThisRow[iIndex]) {
                    _bAreTrainsOnThisRow[iIndex] = false;
                    _sprites_Levers[iIndex].QueueRotation(fTime, 333.33f, 0f, 90f);
                    _sprites_Levers[iIndex].QueueRotation(fTime + fShakeDuration + fTrainsAnimationDuration + _fDropOffDuration, 333.33f, 90f, 0f);
                }
            }
            for(int iIndex = 0; iIndex < 2; iIndex++) {
                _sprites_ReelFrameLevers[iIndex].QueueStartAnimation(fTime);
                // Frame levers play forward, then flip playback 3000 ms later; the same pair is
                // queued again at the end time.
                _sprites_ReelFrameLevers[iIndex].QueueFlipAnimationPlayback(fTime + 3000f);
                _sprites_ReelFrameLevers[iIndex].QueueStartAnimation(fTime + fShakeDuration + fTrainsAnimationDuration + _fDropOffDuration);
                _sprites_ReelFrameLevers[iIndex].QueueFlipAnimationPlayback(fTime + fShakeDuration + fTrainsAnimationDuration + _fDropOffDuration + 3000f);
            }
            _sprite_PreCogLights.QueueStartAnimation(fTime);
            _sprite_PreCogLights.QueueStopAnimation(fTime + fShakeDuration + fTrainsAnimationDuration + _fDropOffDuration);
        }
        /// <summary>
        /// Looks for LP_SPECIAL on the landed reel, top row first, and handles only the first one
        /// found. It sets the train trigger, dims the reel symbol, places the whistle pay sprite
        /// and plays the land effect.
        /// </summary>
        private void DoSpecialSymbolAnimations(int iReelID) {
            int iRow;
            HydraReelSet reelSet = GetAppropriateReelSet();
            float fTime = PhantomUtil.PhantomGetTimeMS();
            PhantomSprite pPhantomSprite = _assetMap_Game.GetSpriteSymbolSpecialPayAEComp();
            for(iRow = 1; iRow <= 4; iRow++) {
                if(reelSet.GetSymbolImageIndex(iReelID, iRow) == (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_SPECIAL) {
                    _bShouldTriggerTrainsFeature = true;
                    pPhantomSprite.SetMidPosition(reelSet.GetSymbolMidPosition(iReelID, iRow));
                    _assetMap_Game.SetOversizedPayLocation(pPhantomSprite, iReelID, iRow);
                    _slotSymbolPosition_Special = new SlotSymbolPosition(iReelID, iRow);
                    _symbol_Special = GetAppropriateReelSet().GetHydraSymbolImage(_slotSymbolPosition_Special.reel, _slotSymbolPosition_Special.row);
                    _symbol_Special.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(fTime, 0f, 1f, 0f, 0f));// this is what dims the symbol on the reel
                    _sprite_WhistleLandAnimation.SetMidPosition(reelSet.GetSymbolMidPosition(iReelID, iRow));
                    _sprite_WhistleLandAnimation.QueueStartAnimation(fTime);
                    _sprite_WhistleLandAnimation.QueueStopAnimation(fTime + _fDropOffDuration);
                    pPhantomSprite.SetFadeLevel(1f); //in case payline payout is cut by special line appearing
                    _assetMap_Game.sample_MTSymbolSteamWhistleLand.Play();
                    break;
                }
            }
        }
        /// <summary>
        /// Places the oversized overlay art for special, bonus and wild bonus symbols across rows
        /// 0–5, including rows outside the window. Bonus overlays are shared per reel pair (reel /
        /// 2). When called for the train feature, the special symbol is not reassigned or dimmed
        /// again.
        /// </summary>
        private void SetupOversizedOverlays(bool bIsCalledForTrainsFeature = false) {
            int iRow, iReel;
            HydraReelSet reelSet = GetAppropriateReelSet();
            HydraSymbol pHydraSymbol;
            float fTime = PhantomUtil.PhantomGetTimeMS();
            for(iReel = 0; iReel < 5; iReel++) {
                for(iRow = 0; iRow < 6; iRow++) {
                    pHydraSymbol = reelSet.GetHydraSymbolImage(iReel, iRow);
                    PhantomSprite pPhantomSprite;
                    switch(pHydraSymbol.GetIndex()) {
                        case (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_SPECIAL:
                            pPhantomSprite = _assetMap_Game.GetSpriteSymbolSpecialOverlay();
                            pPhantomSprite.SetMidPosition(reelSet.GetSymbolMidPosition(iReel, iRow));
                            _assetMap_Game.SetOversizedOverlayLocation(pPhantomSprite, iReel, iRow);
                            pPhantomSprite.SetFadeLevel(1f);
                            if(!bIsCalledForTrainsFeature) {//prevents it from being called more than once
                                _symbol_Special = pHydraSymbol;
                                _symbol_Special.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(fTime, 0.0f, 1f, 0f, 0f));// this is what dims the symbol on the reel
                                _bDoesReelSetHaveSpecialSymbol = true;
                            }
                            break;
                        case (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_BONUS:
                            pPhantomSprite = _assetMap_Game.GetSpriteSymbolBonusOverlay(iReel / 2);
                            pPhantomSprite.SetMidPosition(pHydraSymbol.GetMidPosition());
                            _assetMap_Game.SetOversizedOverlayLocation(pPhantomSprite, iReel, iRow);
                            pPhantomSprite.SetFadeLevel(1f);
                            break;
                        case (int)MonopolyReelRailroadsAssetMap.SYMBOL_NAMES.LP_WILD_BONUS:
                            pPhantomSprite = _assetMap_Game.GetSpriteSymbolBonusWildOverlay(iReel, iRow);
                            pPhantomSprite.SetMidPosition(pHydraSymbol.GetMidPosition());
                            _assetMap_Game.SetOversizedOverlayLocation(pPhantomSprite, iReel, iRow);
                            pPhantomSprite.SetFadeLevel(1f);
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Hides all overlay art: the special overlay, the three bonus overlays and the wild bonus
        /// overlay of every reel on rows 1–4.
        /// </summary>
        private void FadeOutOverlays() {
            _bDoesReelSetHaveSpecialSymbol = false;
            _assetMap_Game.GetSpriteSymbolSpecialOverlay().SetFadeLevel(0f);
            int iReelID = 0;
            for(iReelID = 0; iReelID < 3; iReelID++) {
                _assetMap_Game.GetSpriteSymbolBonusOverlay(iReelID).SetFadeLevel(0f);
            }
            for(iReelID = 0; iReelID < 5; iReelID++) {
                for(int iRow = 1; iRow <= 4; iRow++) {
                    _assetMap_Game.GetSpriteSymbolBonusWildOverlay(iReelID, iRow).SetFadeLevel(0f);
                }
            }
        }
        /// <summary>
        /// Clears the sticky flag on every reel for rows 1–4; called when leaving free spins.
        /// </summary>
        private void ResetStickyWildChecks() {
            for(int iReel = 0; iReel < 5; iReel++) {
                for(int iRow = 1; iRow <= 4; iRow++) {
                    _bHasStickyWilds[iReel][iRow] = false;
                }
            }
        }
    }
}
