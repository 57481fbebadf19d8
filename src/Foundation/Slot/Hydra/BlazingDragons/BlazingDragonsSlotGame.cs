/*
 * Drives one slot game: a five-reel base game and free-spin game, ten small GIG reel sets,
 * progressive meters, and the bonus flow that joins them. The init overrides build everything in
 * stages: the math model, symbols, sprites, payline shapes, then reel sets in a fixed order so
 * each set's ID equals its position in pListReelSets. As the reels land, GIG symbols are
 * collected, and the post-pay queue then runs the GIG bonus, a payout, and free spins when the GIG
 * awards any. Shared fields such as iNumOfFreeSpins, bDoesGIGTriggeredFS and
 * winningLines_BeforeGIG carry results between the bonus, calibration, win-total and rendering
 * steps.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BlazingDragons 
{
    using System;
    using System.Collections.Generic;
    using RENNOTIA.Foundation.Slot.Interpreter;
    using RENNOTIA.Foundation.Slot.Contract;
    using RENNOTIA.Foundation.Slot.Enums;
    using Unity.IL2CPP.CompilerServices;

    /// <summary>
    /// Adds the game's own reel sets, bonus queue entries and overlay sprites on top of
    /// HydraReelSlotGame, and hands GIG play to a BlazingDragonsGIGBonus created in InitReelSets.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class BlazingDragonsSlotGame : HydraReelSlotGame
    {
        #region Constants

        private const float _FLOAT_ZERO = 0f;
        private const float _FLOAT_ONE = 1f;
        /// <summary>
        /// Win level at which celebration threshold 1 starts; InitCelebrations sets threshold 0 at
        /// 0 and threshold 1 at this value.
        /// </summary>
        private const long _BIG_WIN_THRESHOLD = 20;

        #endregion

        #region Variable Declarations
        /// <summary>
        /// Created by InitAssetBundles; almost every init, render and sound step reads from it, so
        /// it must exist before they run.
        /// </summary>
        protected BlazingDragonsAssetMap assetMap_BD;
        /// <summary>
        /// Built in InitReelSets, which is its only assignment, so InitPostAssetVariables and any
        /// per-frame call need InitReelSets to have run first.
        /// </summary>
        private BlazingDragonsGIGBonus gigBonus_BD;

        public HydraSymbol[] pSymbols_Main;  //symbol list for normal reel set
        public HydraSymbol[] pSymbols_Free;  //symbol list for FG reel set
        /// <summary>
        /// Holds 51 symbols, one per GIG tilemap, and is shared by all ten GIG reel sets.
        /// </summary>
        private HydraSymbol[] pSymbols_GIG;
        /// <summary>
        /// Holds six symbols built from GIG tilemaps 9 to 14, stored at slots 0 to 5.
        /// </summary>
        public HydraSymbol[] pSymbols_Static_GIG;

        private PhantomSprite pSprite_ReelPlate;
        private PhantomSprite pSprite_Reel;
        private PhantomSprite pSprite_ReelFrame;

        private PhantomSprite pSprite_FSReelPlate;
        private PhantomSprite pSprite_FSReel;
        private PhantomSprite pSprite_FSReelFrame;

        private PhantomSprite pSprite_ReelFrameOverlay;

        private PhantomSprite pSprite_FG_Meter_BGmete;
        private PhantomSprite pSprite_FG_Meter_FSmeter;
        private PhantomSprite pSprite_FG_Remaining;

        private PhantomSprite pSprite_PressToStart;
        private PhantomSprite pSprite_BlackOverlay;

        private PhantomSprite pTexture_BGGradient;
        private PhantomSprite pTexture_FSGradient;

        private PhantomSprite pParticleFG_Infotext;

        /// <summary>
        /// Holds fifteen wild animation sprites indexed by symbol position within a payline;
        /// HandleShowWinningLine plays the one whose index matches a wild's position.
        /// </summary>
        private PhantomSprite[] aeComp_Wild;

        /// <summary>
        /// Holds the GIG symbols that landed this spin, in landing order; its count picks the
        /// landing sound, and it is passed to the GIG bonus in InitBonusGIG.
        /// </summary>
        private List<HydraSymbol> hydraSymbols_GIGsymbols;

        private PhantomSprite pSprites_ProgMeters;
        /// <summary>
        /// Holds five font sprites, one per progressive meter; their text is rebuilt from the math
        /// model on every render.
        /// </summary>
        private PhantomSprite[] pSprites_ProgFontMeters;


        /// <summary>
        /// Holds the screen points for the five font meters, read from coordinates 9 to 13.
        /// </summary>
        private PhantomPoint[] pPoints_ProgMeter;
        private PhantomPoint pPoint_Mid;

        private PhantomColor pColor_BaseGameBgColor;
        private PhantomColor pColor_FreeSpinBgColor;
        private PhantomColor pColor_BaseGameReel;
        private PhantomColor pColor_FreeSpinReel;

        private PhantomColor pColor_BaseGameReelFrame;
        private PhantomColor pColor_FreeSpinReelFrame;


        private PhantomColor[] pBGColorOrange;
        /// <summary>
        /// Each array holds 50 entries of the same color, one per payline, for the base and
        /// free-spin reel sets.
        /// </summary>
        private PhantomColor[] pFGColorGreen;

        /// <summary>
        /// Length of each blink step in BlinkSymbol, in the same time units as PhantomGetTimeMS.
        /// </summary>
        private const float SymbolBlink = 500f;

        /// <summary>
        /// Holds GIG symbol IDs 9 to 14: entries 0 to 4 are the symbols looked for on reels 0 to 4,
        /// and entry 5 is the symbol whose landing marks a dragon reel.
        /// </summary>
        private int[] iGIGSymbolList;

        #region Constants

        private const float _SYMBOL_FADE = 0.2f;

        #endregion

        #region Class Variable Declarations
        /// <summary>
        /// Holds five multipliers (10, 50, 100, 1000, 10000) handed to the GIG bonus in
        /// InitPostAssetVariables.
        /// </summary>
        private long[] lProgMeterMultipers;
        #endregion

        #region Private Variable Declarations
        /// <summary>
        /// Set when a finished GIG awarded free spins; CalibrateNormalSpins uses it to show the
        /// post-free-spin GIG reels, and TransitionOutOfFreeSpins uses it to fade back to the base
        /// reel plate.
        /// </summary>
        private bool bDoesGIGTriggeredFS = false;
        /// <summary>
        /// Free spins won by the last GIG, or 5 after a retrigger; when it is zero or less, the
        /// free-spin calibration, trigger and transition-in steps are skipped.
        /// </summary>
        private int iNumOfFreeSpins;
        /// <summary>
        /// This sprite's render transform drives symbol fading on the base and free-spin reel sets,
        /// so it is updated every frame in UpdateGameObjects.
        /// </summary>
        private PhantomSprite pSprite_SymbolFadeControl;
        private PaylineConfigData[] pPaylineConfigDataArray;
        private BonusInformation gigBonus;
        private BonusInformation freeSpins;
        /// <summary>
        /// Copy of the main reel set's winning lines taken when the GIG starts; CleanupLines
        /// removes lines with the same payline indices from later totals.
        /// </summary>
        private PhantomArrayList<WinningLineInfo> winningLines_BeforeGIG;
        /// <summary>
        /// Symbols that are blinking for the line on show; ResetWinningSymbolsBlinking restores
        /// their fade before the list is cleared.
        /// </summary>
        private List<HydraSymbol> ListOfWiningSymbols;
        #endregion

        #region GIG Specific
        /// <summary>
        /// Indices 0 to 4 hold the plain GIG reel sets and 5 to 9 the dragon ones; the same objects
        /// are handed to gigBonus_BD.GIG_Reels.
        /// </summary>
        private NewGameInGame[] mGIG_Reels;
        /// <summary>
        /// Filled by InitPostFreeSpinGIG from the GIG bonus; entries 0 to 4 say which GIG slot was
        /// active, whether it was a dragon, where it sat and its reel stops.
        /// </summary>
        private BlazingDragonsGIGBonusData[] pGIGBonusData;
        #endregion

        #region Post Free Spin GIG
        /// <summary>
        /// True while the post-free-spin GIG reels are on screen; RenderGameLayers draws and
        /// updates mGIG_Reels only while it is set, and ResetSpinBasedVariables clears it.
        /// </summary>
        private bool bPostFSInit = false;
        private PhantomSprite[] pSprite_GIG_ReelFrame;
        private PhantomSprite[] pSprite_GIG_Reel;
        private PhantomSprite[] pSprite_GIG_DragonReel;
        private PhantomSprite[] pSprite_GIG_DragonReelFrame;
        #endregion
        #endregion

        #region Asset Management

        /// <summary>
        /// Returns the intro sample from the asset map, so it needs InitAssetBundles to have run.
        /// </summary>
        public override PhantomSample GetIntroMusic()
        {
            return assetMap_BD.pSample_GameIntro;
        }
        #endregion
        #region Mathmodel Instantiation

        /// <summary>
        /// Replaces the base model with a BlazingDragonsMathModel, loads its math data, then adds
        /// the first twelve payline configs from the asset map in order before InitMathVars reads
        /// them. UsesPayoutEvaluator marks this game as using the payout evaluator.
        /// </summary>
        public override void InitMathModel()
        {
            base.InitMathModel();
            mathModel = new BlazingDragonsMathModel();
            mathModel.SetMathLoader(assetMap_BD.mathLoader_BD);

            for(int i = 0; i < 12; i++)
            {
                ((HydraPhantomMathModel)mathModel).AddPaylineConfig(assetMap_BD.paylineConfigData[i]);
            }

            mathModel.InitMathVars();
            
            UsesPayoutEvaluator = true;
        }
        #endregion

        #region Interpreter Instantiation

        /// <summary>
        /// The frame sequence generator reads the same math model, so InitMathModel must run first;
        /// the contracted interpreter it builds is used later when UpdateBonusGIG rewrites frame
        /// sequences for cheated GIG spins.
        /// </summary>
        public override void InitInterpreterData()
        {
            var frameSequenceGenerator = new BlazingDragonsFrameSequenceGenerator(((BlazingDragonsMathModel)mathModel));
            this.Interpreter = new ContractedSlotGameInterpreter(frameSequenceGenerator);
        }
        #endregion

        #region Initialization
        /// <summary>Initialize the game variables that do not require assets to be loaded first.
        /// </summary>
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();      
            // Fifty paylines are both the number drawn and the number bet on, so the total bet is
            // fifty times m_iBetPerLine.
            m_iNumberOfPaylines = 50;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
            pBGColorOrange = new PhantomColor[50];
            pFGColorGreen = new PhantomColor[50];
            // Fifteen symbol slots per main and free-spin list; InitSymbolLists fills them once
            // the assets exist.
            pSymbols_Main = new HydraSymbol[15];
            pSymbols_Free = new HydraSymbol[15];
            pSymbols_Static_GIG = new HydraSymbol[6];
            aeComp_Wild = new PhantomSprite[15];
            ListOfWiningSymbols = new List<HydraSymbol>();
            pSprite_ReelPlate = new PhantomSprite();
            pSprite_SymbolFadeControl = new PhantomSprite();
            pPoint_Mid = new PhantomPoint(0.5f, 0.5f);
            pColor_BaseGameBgColor = new PhantomColor(244.0f / 255.0f, 20.0f / 255.0f, 45.0f / 255.0f, 1f);
            pColor_FreeSpinBgColor = new PhantomColor(0f, 188.0f / 255.0f, 112.0f / 255.0f, 1f);
            pColor_BaseGameReel = new PhantomColor(111.0f / 255.0f, 25.0f / 255.0f, 75.0f / 255.0f, 1f);
            pColor_FreeSpinReel = new PhantomColor(39.0f / 255.0f, 52.0f / 255.0f, 97.0f / 255.0f, 1f);
            pColor_BaseGameReelFrame = new PhantomColor(255.0f / 255.0f, 51.0f / 255.0f, 30.0f / 255.0f, 1f);
            pColor_FreeSpinReelFrame = new PhantomColor(0, 221.0f / 255.0f, 117.0f / 255.0f, 1f);
            // GIG bonus entry with unique ID 1; InitBonus, UpdateBonus and HandleShowWinningLine
            // recognize the GIG by this ID. GetTimeToShowTriggeredForBonus(1) returns 0, so it
            // shows no triggered pause.
            gigBonus = new BonusInformation();
            gigBonus.eTaskType = BonusRoundTasks.BONUS;
            gigBonus.iUniqueID = 1;
            gigBonus.fTimeToShowTriggered = this.GetTimeToShowTriggeredForBonus(gigBonus.iUniqueID);
            gigBonus.fTimeToTransitionOutOf = this.GetTimeToTransitionOutOfForBonus(gigBonus.iUniqueID);
            gigBonus.bNeedsToShowPaylineInfo = true;
            gigBonus.m_bUsePayoutTaskQueue = true;
            
            // Free-spin entry with ID 2 and ten spins; after a GIG ends, UpdateBonusGIG passes
            // this object to SetWinningLinesForBonus to build its winning line.
            freeSpins = new BonusInformation();
            freeSpins.bNeedsToShowPaylineInfo = true;
            freeSpins.bNeedToShowTriggeredText = true;
            freeSpins.eTaskType = BonusRoundTasks.FREE_SPINS;
            freeSpins.fTimeToShowTriggered = 0f;
            freeSpins.fTimeToTransitionOutOf = 0f;
            freeSpins.iFreeSpinCount = 10;
            freeSpins.iUniqueID = 2;
            freeSpins.m_bUsePayoutTaskQueue = true;

            winningLines_BeforeGIG = new PhantomArrayList<WinningLineInfo>();
            this.UseLegacyInterpreter = true;
        }

        /// <summary>Initialize the game variables that require assets to be loaded first.
        /// </summary>
        public override void InitPostAssetVariables()
        {
            // Needs gigBonus_BD from InitReelSets and the celebration manager from
            // InitCelebrations, because both are dereferenced here.
            base.InitPostAssetVariables();
            hydraSymbols_GIGsymbols = new List<HydraSymbol>();
            
            lProgMeterMultipers = new long[5];
            lProgMeterMultipers[0] = 10L;
            lProgMeterMultipers[1] = 50L;
            lProgMeterMultipers[2] = 100L;
            lProgMeterMultipers[3] = 1000L;
            lProgMeterMultipers[4] = 10000L;
            gigBonus_BD.ProgMeterMultipers = lProgMeterMultipers;
            gigBonus_BD.SlotCelebrationManager = (BlazingDragonsCelebrations)pSlotCelebrationManager;
        }

        /// <summary>Wrapper around asset loading initilization of the game containing the assetMap_BD object, which is ready to use after this function is called.
        /// </summary>
        /// <param name="stageWidth">The width of the stage</param>
        /// <param name="stageHeight">The height of the stage</param>
        public override void InitAssetBundles(
            Dictionary<string, PhantomAssetBundle> pLoadedBundles,
            int stageWidth, int stageHeight
        )
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            // The bundle key must be present in pLoadedBundles; a missing key makes the dictionary
            // lookup throw.
            assetMap_BD = new BlazingDragonsAssetMap(
                    pLoadedBundles["BlazingDragons.unity3d"],
                    stageWidth,
                    stageHeight
            );
        }
        #region InitSymbolLists
        /// <summary>
        /// Builds the symbol lists for every reel type: main and free symbols use the size of new
        /// rect 8, GIG symbols use rect 19. The symbol ID equals the array index, so the tilemap
        /// order in the asset map sets the IDs.
        /// </summary>
        protected override void InitSymbolLists()
        {
            base.InitSymbolLists();
            int i = 0;
            int q = 0;
            PhantomRect tempRect = assetMap_BD.coordLoader_BD.GetNewRect(8);
            PhantomRect refRect = assetMap_BD.coordLoader_BD.GetRect(19);
            pSymbols_GIG = new HydraSymbol[51];
            for(i = 0; i < 15; i++)
            {
                HydraSymbol tempSymbol = new HydraSymbol(i, assetMap_BD.pAnimTilemaps_Main[i], tempRect.w, tempRect.h);
                pSymbols_Main[i] = tempSymbol;
            }
            for(i = 0; i < 15; i++)
            {
                HydraSymbol tempSymbol = new HydraSymbol(i, assetMap_BD.pAnimTilemaps_Free[i], tempRect.w, tempRect.h);
                pSymbols_Free[i] = tempSymbol;
            }
            for(i = 0; i < 51; i++)
            {
                HydraSymbol tempSymbol = new HydraSymbol(i, assetMap_BD.pAnimTilemaps_GIGSymbols[i], refRect.w, refRect.h);
                pSymbols_GIG[i] = tempSymbol;
            }
            // Copies GIG tilemaps 9 to 14 into static slots 0 to 5, so pSymbols_Static_GIG[q]
            // shows GIG symbol 9 + q.
            for(i = 9; i < 15; i++)
            {
                HydraSymbol tempSymbol = new HydraSymbol(i, assetMap_BD.pAnimTilemaps_GIGSymbols[i], refRect.w, refRect.h);
                pSymbols_Static_GIG[q] = tempSymbol;
                q++;
            }
            // Symbol 0 animates for one wild AE comp cycle, so its animation lines up with the
            // payline cycle interval.
            pSymbols_Main[0].SetAnimationDuration(GetPaylineCycleInterval());
            pSymbols_Free[0].SetAnimationDuration(GetPaylineCycleInterval());
            iGIGSymbolList = new int[6];
            // Symbols 9 to 14 on the main and free reels get a different render behavior from the
            // other symbols; they are the GIG trigger symbols listed in iGIGSymbolList.
            for(q = 0; q < 6; q++)
            {
                pSymbols_Main[9 + q].SetRenderBehavior(true, false);
                pSymbols_Free[9 + q].SetRenderBehavior(true, false);
            }
            for(q = 0; q < 6; q++)
            {
                iGIGSymbolList[q] = 9 + q;
            }
        }

        #endregion

        #region Initialize Phantom Sprites
        /// <summary>
        /// Initializes the Phantom Sprites used throughout the slot game
        /// </summary>
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();
            // The gradients are scaled up four times and drawn additively; only the base gradient
            // starts visible, and the free-spin gradient is faded in by CalibrateFreeSpins.
            pTexture_BGGradient = PhantomSpriteFactory.CreateTextureSprite(assetMap_BD.pTexture_BG_Gradient, pPoint_Mid, 1f);
            pTexture_BGGradient.SetScale(4f);
            pTexture_BGGradient.SetAdditive(true);
            pTexture_FSGradient = PhantomSpriteFactory.CreateTextureSprite(assetMap_BD.pTexture_FS_Gradient, pPoint_Mid, 0f);
            pTexture_FSGradient.SetScale(4f);
            pTexture_FSGradient.SetAdditive(true);
            pSprite_ReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BD.aeComp_ReelPlate, pPoint_Mid, 1f);
            pSprite_Reel = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BD.aeComp_Reel, pPoint_Mid, 1f);
            pSprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BD.aeComp_ReelFrame, pPoint_Mid, 1f);

            // The free-spin plate, reel and frame come from the same AE comps as the base ones but
            // are separate sprites, so each can carry its own tint set just below.
            pSprite_FSReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BD.aeComp_ReelPlate, pPoint_Mid, 1f);
            pSprite_FSReel = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BD.aeComp_Reel, pPoint_Mid, 1f);
            pSprite_FSReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BD.aeComp_ReelFrame, pPoint_Mid, 1f);

            pSprite_ReelFrameOverlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BD.aeComp_ReelFrameOverlay, pPoint_Mid, 1f);

            // spriteReelPlate and spriteFreeSpinReelPlate are the base class's plate references;
            // the free-spin plate starts at fade 0.
            spriteReelPlate = pSprite_ReelPlate;
            spriteReelPlate.SetColor(pColor_BaseGameBgColor);
            pSprite_Reel.SetColor(pColor_BaseGameReel);
            pSprite_ReelFrame.SetColor(pColor_BaseGameReelFrame);

            spriteFreeSpinReelPlate = pSprite_FSReelPlate;
            spriteFreeSpinReelPlate.SetColor(pColor_FreeSpinBgColor);
            spriteFreeSpinReelPlate.SetFadeLevel(0);
            pSprite_FSReel.SetColor(pColor_FreeSpinReel);
            pSprite_FSReelFrame.SetColor(pColor_FreeSpinReelFrame);

            InitSymbolAeCompsAndParticle();

            pSprites_ProgMeters = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BD.aeComp_ProgressiveMeter, pPoint_Mid, 1f);
            PhantomColor[] pColors = new PhantomColor[5]{
                new PhantomColor(152.0f/255.0f, 188.0f/255.0f, 233.0f/255.0f, 1),
                new PhantomColor(35.0f/255.0f, 176.0f/255.0f, 78.0f/255.0f, 1),
                new PhantomColor(60.0f/255.0f, 136.0f/255.0f, 225.0f/255.0f, 1),
                new PhantomColor(218.0f/255.0f, 0f, 0f, 1),
                new PhantomColor(247.0f/255.0f, 98.0f/255.0f, 0f, 1)
                };
            // Tints AE comp layers 5 to 9 with the five colors in order, one per progressive
            // meter.
            for(int i = 0; i < 5; i++)
            {
                pSprites_ProgMeters.GetAEComp().GetLayer(5 + i).SetColorForLayer(pColors[i]);
            }
            pSprites_ProgFontMeters = new PhantomSprite[5];
            pPoints_ProgMeter = new PhantomPoint[5];
            for(int i = 0; i < 5; i++)
            {
                pPoints_ProgMeter[i] = assetMap_BD.coordLoader_BD.GetMidPoint(9 + i);
            }
            for(int i = 0; i < 5; i++)
            {
                // The meters start with empty text; RenderInfoTexts fills them on every draw.
                pSprites_ProgFontMeters[i] = PhantomSpriteFactory.CreateFontSprite(assetMap_BD.pFont_Progressive, pPoints_ProgMeter[i], 1f, string.Empty, 1f);
            }
            // The free-spin meter starts hidden at fade 0; FSRetriggerd and
            // ResetSpinBasedVariables show it.
            pSprite_FG_Meter_FSmeter = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BD.aeComp_FG_Meter_FSmeter, assetMap_BD.coordLoader_BD.GetMidPoint(25), _FLOAT_ZERO);
            pParticleFG_Infotext = new PhantomSprite();
            pParticleFG_Infotext.CreateFromParticleSystem(assetMap_BD.particle_FG_Infotext.Clone());
            pParticleFG_Infotext.SetMidPosition(pPoint_Mid);
            pSprite_FG_Remaining = new PhantomSprite();
            pSprite_FG_Remaining.CreateFromText(string.Empty, assetMap_BD.pFont_FSTally_Green);
            pSprite_FG_Remaining.SetScale(0.8f);
            pSprite_FG_Remaining.SetMidPosition(assetMap_BD.coordLoader_BD.GetMidPoint(27));
            pSprite_PressToStart = new PhantomSprite();
            pSprite_PressToStart = PhantomSpriteFactory.CreateTextureSprite(assetMap_BD.pTexture_PressPlayFeature_Text, assetMap_BD.coordLoader_BD.GetMidPoint(2), 1f);
            // Press-to-start starts at scale 0 so it is hidden until InitFSTranInBonus scales it
            // up.
            pSprite_PressToStart.SetScale(0f);
            pSprite_BlackOverlay = new PhantomSprite();
            pSprite_BlackOverlay = PhantomSpriteFactory.CreateTextureSprite(assetMap_BD.pTexture_BlackOverlay, pPoint_Mid, _FLOAT_ZERO);
            pSprite_BlackOverlay.SetScale(3f);
            // Six of each GIG sprite are made, all hidden; InitPostFreeSpinGIG and
            // ShowPostFreeSpinGIG place and show entries 0 to 4.
            pSprite_GIG_Reel = new PhantomSprite[6];
            pSprite_GIG_ReelFrame = new PhantomSprite[6];
            pSprite_GIG_DragonReel = new PhantomSprite[6];
            pSprite_GIG_DragonReelFrame = new PhantomSprite[6];
            for(int i = 0; i < 6; i++)
            {
                pSprite_GIG_Reel[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BD.aeComp_GIGReel.Clone(), pPoint_Mid, 0f);
                pSprite_GIG_ReelFrame[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BD.aeComp_GIGReelFrame.Clone(), pPoint_Mid, 0f);
                pSprite_GIG_DragonReel[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BD.aeComp_GIGDragonReel.Clone(), pPoint_Mid, 0f);
                pSprite_GIG_DragonReelFrame[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BD.aeComp_GIGDragonReelFrame.Clone(), pPoint_Mid, 0f);
            }
        }
        #endregion
        /// <summary>
        /// Inits the symbol ae comps and particle.
        /// </summary>
        private void InitSymbolAeCompsAndParticle()
        {
            // Builds the fifteen wild animations, each clipped to new rect 3, with AE layers 13
            // and 3 swapped for their own smoke and sun particle sprites.
            int i = 0;
            PhantomRect tempRect = assetMap_BD.coordLoader_BD.GetNewRect(3);
            for(i = 0; i < 15; i++)
            {
                PhantomSprite smokeParticleSlot = new PhantomSprite();
                PhantomSprite sunParticleSlot = new PhantomSprite();
                smokeParticleSlot.CreateFromParticleSystem(assetMap_BD.pParticle_SymWildSmoke.Clone());
                sunParticleSlot.CreateFromParticleSystem(assetMap_BD.pParticle_SymWildSun.Clone());
                aeComp_Wild[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp: assetMap_BD.aeComp_Wild.Clone(),
                        phantomPoint: pPoint_Mid,
                        fDefualtFade: _FLOAT_ZERO
                );
                aeComp_Wild[i].GetAEComp().CreateRelativeClipRect(tempRect);
                aeComp_Wild[i].GetAEComp().ReplaceLayerWithPhantomSprite(13, smokeParticleSlot, false);
                aeComp_Wild[i].GetAEComp().ReplaceLayerWithPhantomSprite(3, sunParticleSlot, false);
            }
        }
        /// <summary>Multiple playlines for Blazing dragons but this one is used to draw the payline areas)
        /// </summary>
        protected override void InitPaylineConfigData()
        {
            // Array index matches reel set ID: 0 is base, 1 free spins, 2 to 6 the three-line GIG
            // sets and 7 to 11 the five-line dragon sets; InitReelSets and InitGameInGameSet index
            // it by set ID.
            base.InitPaylineConfigData();
            pPaylineConfigDataArray = new PaylineConfigData[]{
                new PaylineConfigData(assetMap_BD.GetTextAssetData("PayConfigBlazingDragons50Lines")), //50 Payline BaseGame Reels
                new PaylineConfigData(assetMap_BD.GetTextAssetData("PayConfigBlazingDragons50Lines")), //50 Payline FS Reels
                new PaylineConfigData(assetMap_BD.GetTextAssetData("PayConfigBlazingDragons3Lines")), //3 payline GIG 1 reel
                new PaylineConfigData(assetMap_BD.GetTextAssetData("PayConfigBlazingDragons3Lines")), //3 payline GIG 2 reel
                new PaylineConfigData(assetMap_BD.GetTextAssetData("PayConfigBlazingDragons3Lines")), //3 payline GIG 3 reel
                new PaylineConfigData(assetMap_BD.GetTextAssetData("PayConfigBlazingDragons3Lines")), //3 payline GIG 4 reel
                new PaylineConfigData(assetMap_BD.GetTextAssetData("PayConfigBlazingDragons3Lines")), //3 payline GIG 5 reel
                new PaylineConfigData(assetMap_BD.GetTextAssetData("PayConfigBlazingDragons5Lines")), //5 payline GIG Dragon 1 reel
                new PaylineConfigData(assetMap_BD.GetTextAssetData("PayConfigBlazingDragons5Lines")), //5 payline GIG Dragon 2 reel
                new PaylineConfigData(assetMap_BD.GetTextAssetData("PayConfigBlazingDragons5Lines")), //5 payline GIG Dragon 3 reel
                new PaylineConfigData(assetMap_BD.GetTextAssetData("PayConfigBlazingDragons5Lines")), //5 payline GIG Dragon 4 reel
                new PaylineConfigData(assetMap_BD.GetTextAssetData("PayConfigBlazingDragons5Lines"))  //5 payline GIG Dragon 5 reel
            };
        }
        #region InitReelSets
        /// <summary>Initialize the reel sets of Blazing Dragons (normal, free spin, and gig reels)) and add them to reelSet list.
        /// </summary>
        protected override void InitReelSets()
        {           
            // Fills the fifty payline colors for both main reel sets before they are built, since
            // InitReelSet attaches the arrays.
            for(int i = 0; i < 50; i++)
            {
                pBGColorOrange[i] = new PhantomColor(1.0f, 132.0f / 255.0f, 0f);
                pFGColorGreen[i] = new PhantomColor(0f, 1.0f, 84.0f / 255.0f);
            }
            // Sets 0 and 1 are added first, so they sit at positions 0 and 1 of pListReelSets,
            // which ToggleReelSet and GetAppropriateReelSetID rely on.
            InitReelSet(0, m_iBetPerLine, pSymbols_Main, pPaylineConfigDataArray[0].GetPaylineShapes(), pBGColorOrange, ((BlazingDragonsMathModel)mathModel).GetReelProbsForSet(0), false);
            InitReelSet(1, m_iBetPerLine, pSymbols_Free, pPaylineConfigDataArray[1].GetPaylineShapes(), pFGColorGreen, ((BlazingDragonsMathModel)mathModel).GetReelProbsForSet(1), false);
            // The GIG bonus gets the assets, math model, the total bet at this point, FSRetriggerd
            // as its retrigger callback and this game; it is created before the GIG reel sets
            // because their constructors take its SpinCompleteGIG and HandleGigReelLanded methods.
            gigBonus_BD = new BlazingDragonsGIGBonus(assetMap_BD.aeComp_PayTable, 
                                assetMap_BD.aeComp_PayTable_kind, 
                                assetMap_BD.aeComp_GIGReel, 
                                assetMap_BD.aeComp_GIGReelFrame,
                                assetMap_BD.aeComp_GIGDragonReel,
                                assetMap_BD.aeComp_GIGDragonReelFrame,
                                assetMap_BD.pTexture_GIG_Static_symbols, 
                                assetMap_BD.pFont_Progressive, 
                                assetMap_BD.pFont_FSTally_Red, 
                                assetMap_BD.pFont_FSTally_Green, 
                                1f,
                                assetMap_BD.pTexture_MiniReel_Jackpot, 
                                assetMap_BD.pTexture_MiniReel_Dragon_Jackpot,
                                assetMap_BD.pTexture_MiniMeter_Dragon, 
                                assetMap_BD.pTexture_MiniMeter_DragonSmall, 
                                assetMap_BD.pTexture_MiniReel_PressPlay, 
                                assetMap_BD.pParticle_PayTable, 
                                assetMap_BD.pTexture_GIG_Payline, 
                                assetMap_BD.pSample_GIG, 
                                assetMap_BD.aeComp_GIGMiniMeter, 
                                assetMap_BD.coordLoader_BD, 
                                mathModel, 
                                assetMap_BD.aeComp_FG_Meter_BGmete, 
                                assetMap_BD.pTexture_Freegame_Won, 
                                assetMap_BD.particle_FG_Infotext, 
                                GetTotalBetAmount(true), 
                                new Func<int, bool>(FSRetriggerd), 
                                assetMap_BD.pTexture_BlackOverlay,
                                assetMap_BD.aeComp_ProgressiveMeter, 
                                assetMap_BD.pTexture_GIG_Paytable_WindHighlighter, 
                                assetMap_BD.pTexture_GIG_Paytable_Highlighter, 
                                assetMap_BD.pTexture_GIG_Paytable_DragonHighlighter, 
                                this,
                                bInstaSpinsEnabled);
            ToggleReelSet(0, true);

            // Ten GIG reel sets are built in BonusSetID order; InitGameInGameSet reads
            // pListReelSets at the given ID, so each ID must equal the position at which its set
            // is appended.
            NewGameInGame[] NewGIGs = new NewGameInGame[10];
            mGIG_Reels = new NewGameInGame[10];

            NewGIGs[0] = new NewGameInGame(InitGameInGameSet((int)BonusSetID.GIG_REEL_1_1), (BlazingDragonsMathModel)mathModel, gigBonus_BD.SpinCompleteGIG, bInstaSpinsEnabled, 1000, gigBonus_BD.HandleGigReelLanded);
            NewGIGs[1] = new NewGameInGame(InitGameInGameSet((int)BonusSetID.GIG_REEL_2_1), (BlazingDragonsMathModel)mathModel, gigBonus_BD.SpinCompleteGIG, bInstaSpinsEnabled, 1000, gigBonus_BD.HandleGigReelLanded);
            NewGIGs[2] = new NewGameInGame(InitGameInGameSet((int)BonusSetID.GIG_REEL_3_1), (BlazingDragonsMathModel)mathModel, gigBonus_BD.SpinCompleteGIG, bInstaSpinsEnabled, 1000, gigBonus_BD.HandleGigReelLanded);
            NewGIGs[3] = new NewGameInGame(InitGameInGameSet((int)BonusSetID.GIG_REEL_4_1), (BlazingDragonsMathModel)mathModel, gigBonus_BD.SpinCompleteGIG, bInstaSpinsEnabled, 1000, gigBonus_BD.HandleGigReelLanded);
            NewGIGs[4] = new NewGameInGame(InitGameInGameSet((int)BonusSetID.GIG_REEL_5_1), (BlazingDragonsMathModel)mathModel, gigBonus_BD.SpinCompleteGIG, bInstaSpinsEnabled, 1000, gigBonus_BD.HandleGigReelLanded);
            NewGIGs[5] = new NewGameInGame(InitGameInGameSet((int)BonusSetID.GIG_REEL_1_DRAGON_1), (BlazingDragonsMathModel)mathModel, gigBonus_BD.SpinCompleteGIG, bInstaSpinsEnabled, 1000, gigBonus_BD.HandleGigReelLanded);
            NewGIGs[6] = new NewGameInGame(InitGameInGameSet((int)BonusSetID.GIG_REEL_2_DRAGON_2), (BlazingDragonsMathModel)mathModel, gigBonus_BD.SpinCompleteGIG, bInstaSpinsEnabled, 1000, gigBonus_BD.HandleGigReelLanded);
            NewGIGs[7] = new NewGameInGame(InitGameInGameSet((int)BonusSetID.GIG_REEL_3_DRAGON_3), (BlazingDragonsMathModel)mathModel, gigBonus_BD.SpinCompleteGIG, bInstaSpinsEnabled, 1000, gigBonus_BD.HandleGigReelLanded);
            NewGIGs[8] = new NewGameInGame(InitGameInGameSet((int)BonusSetID.GIG_REEL_4_DRAGON_4), (BlazingDragonsMathModel)mathModel, gigBonus_BD.SpinCompleteGIG, bInstaSpinsEnabled, 1000, gigBonus_BD.HandleGigReelLanded);
            NewGIGs[9] = new NewGameInGame(InitGameInGameSet((int)BonusSetID.GIG_REEL_5_DRAGON_5), (BlazingDragonsMathModel)mathModel, gigBonus_BD.SpinCompleteGIG, bInstaSpinsEnabled, 1000, gigBonus_BD.HandleGigReelLanded);
            mGIG_Reels[0] = NewGIGs[0];
            mGIG_Reels[1] = NewGIGs[1];
            mGIG_Reels[2] = NewGIGs[2];
            mGIG_Reels[3] = NewGIGs[3];
            mGIG_Reels[4] = NewGIGs[4];
            mGIG_Reels[5] = NewGIGs[5];
            mGIG_Reels[6] = NewGIGs[6];
            mGIG_Reels[7] = NewGIGs[7];
            mGIG_Reels[8] = NewGIGs[8];
            mGIG_Reels[9] = NewGIGs[9];
            // Each GIG reel set broadcasts its winning lines, which lets HandleShowWinningLine
            // receive lines from a set other than the main one while the GIG runs.
            for(int i = 0; i < NewGIGs.Length; i++)
                NewGIGs[i].bBroadcastWinningLines = true;
            gigBonus_BD.GIG_Reels = NewGIGs;
            bPostFSInit = false; 
        }

        /// <summary>
        /// Callback from the GIG bonus on a retrigger: adds five free spins, shows the meter and
        /// info particle, and refreshes the remaining text. It returns true on every call.
        /// </summary>
        public bool FSRetriggerd(int iFSReTrigger)
        {
            iNumOfFreeSpins = 5;
            AdjustNumberOfFreeSpins(iNumOfFreeSpins, true);
            pSprite_FG_Meter_FSmeter.SetFadeLevel(1f);
            pParticleFG_Infotext.SetFadeLevel(1f);
            pParticleFG_Infotext.StartAnimation();
            DisplayFSRemainingText();
            return true;
        }

        /// <summary>
        /// Singular wording for counts of 1 or less; for example 7 gives "7  FREE  GAMES
        /// REMAINING" and 1 gives "1  FREE  GAME  REMAINING", both with two leading spaces.
        /// </summary>
        private void DisplayFSRemainingText()
        {
            string remainingText = (m_iNumberOfFreeSpins > 1 ? "  FREE  GAMES  REMAINING" : "  FREE  GAME  REMAINING");
            pSprite_FG_Remaining.SetText(m_iNumberOfFreeSpins.ToString() + remainingText);
            pSprite_FG_Remaining.SetFadeLevel(1f);
        }
        /// <summary>
        /// Used to enable and disable reel sets based on if we are using the normal reelset (0) or the Free Spin reel set (1)
        /// </summary>
        /// <param name="iSetID">I set identifier.</param>
        /// <param name="isEnabled">If set to <c>true</c> is enabled.</param>
        private void ToggleReelSet(int iSetID, bool isEnabled)
        {
            pListReelSets.At(iSetID).SetIsActive(isEnabled);
            pListReelSets.At(iSetID).SetIsVisible(isEnabled);
            pListReelSets.At(iSetID).SetDoBroadcastLineInfo(isEnabled);
        }
        /// <summary>
        /// Initializes the reelsets with backgrounds from _reelRects
        /// </summary>
        /// <param name="iSetID">I set identifier.</param>
        /// <param name="betPerLine">Bet per line.</param>
        /// <param name="symbols">Symbols.</param>
        /// <param name="paylines">Paylines.</param>
        /// <param name="paylineColors">Payline colors.</param>
        /// <param name="reelProbs">Reel probs.</param>
        protected void InitReelSet(
                int iSetID,
                long betPerLine,
                HydraSymbol[] symbols,
                int[][] paylines,
                PhantomColor[] paylineColors,
                int[][] reelProbs,
                bool isGIGReelSet
        )
        {
            // Sets 0 and 1 get five reels with reel-set clip rects; any other ID gets three reels
            // placed by GetRectForReelGIG. GIG sets use BlazingDragonReelSet, the others a
            // HydraReelSet with cell highlights. reelProbs needs at least as many entries as there
            // are reels.
            HydraReelSet pReelSet;
            int i = 0;
            bool isNormalReelSet = iSetID <= 1;
            int reelsInSet = isNormalReelSet ? 5 : 3;
            float fPaylineThickness = 9f;
            if(isGIGReelSet)
            {
                pReelSet = new BlazingDragonReelSet();
            }
            else
            {
                pReelSet = new HydraReelSet(renderSymbolCellHighlights: true);
            }
            pReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            pReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            pReelSet.SetReelSetID(iSetID);
            pReelSet.AttachPaylineShapes(paylines);
            pReelSet.AttachPaylineColors(paylineColors);
            pReelSet.SetBetPerLine(betPerLine);
            pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            pReelSet.UsesPayoutEvaluator = true;
            for(i = 0; i < reelsInSet; i++)
            {
                HydraSlotReel reel = new HydraSlotReel(
                                i,
                                symbols,
                                reelProbs[i],
                                3,
                                isNormalReelSet ? GetClipRectForReelOnSet(iSetID, i) : GetRectForReelGIG(i),
                                true
                        );
                if(isNormalReelSet)
                {
                    // The secondary clip rect spans x 0 to 1 at the reel's own y and height, e.g.
                    // a reel at y 0.2, h 0.5 gets (0, 0.2, 1, 0.5).
                    reel.SetSecondaryClipRect(new PhantomRect(0, GetClipRectForReelOnSet(iSetID, i).y, 1, GetClipRectForReelOnSet(iSetID, i).h));
                }
                pReelSet.Add(reel);
            }

            HydraPaylineRenderer paylineRenderer;
            paylineRenderer = new BlazingDragonsPaylineRenderer(assetMap_HydraBase.paylineDrawable, null);
            paylineRenderer.SetPaylineThickness(fPaylineThickness);
            pReelSet.AttachPaylineRenderer(paylineRenderer);
            // Only set 0 starts active and visible; every other set waits to be switched on by
            // ToggleReelSet or the GIG bonus.
            if(iSetID == 0)
            {
                pReelSet.SetIsActive(true);
                pReelSet.SetIsVisible(true);
                pReelSet.SetDoBroadcastLineInfo(true);
            }
            else
            {
                pReelSet.SetIsActive(false);
                pReelSet.SetIsVisible(false);
                pReelSet.SetDoBroadcastLineInfo(false);
            }

            pReelSet.SetMathModel((BlazingDragonsMathModel)mathModel);
            // On the two main sets, symbol fading follows pSprite_SymbolFadeControl's render
            // transform instead of each symbol's own fade.
            if(isNormalReelSet)
            {
                pReelSet.SetRenderTransformForSymbols(pSprite_SymbolFadeControl.GetRenderTransform());
                pReelSet.SetFadingControlledByRenderTransform(true);
            }
            pReelSet.Init();
            // The set's ID and its list position only agree when sets are added in ID order.
            pListReelSets.Add(pReelSet);
        }
        /// <summary>
        /// Builds one GIG reel set from the shared GIG symbols, the payline config at iSetID and
        /// the model's reel probabilities, then returns the set now at position iSetID.
        /// </summary>
        private HydraReelSet InitGameInGameSet(int iSetID)
        {
            InitReelSet(
                    iSetID: iSetID,
                    betPerLine: m_iBetPerLine,
                    symbols: pSymbols_GIG,
                    paylines: pPaylineConfigDataArray[iSetID].GetPaylineShapes(),
                    paylineColors: pPaylineConfigDataArray[iSetID].GetPaylineColors(),
                    reelProbs: ((BlazingDragonsMathModel)mathModel).GetReelProbsForSet(iSetID),
                    isGIGReelSet: true
            );
            return pListReelSets.At(iSetID);
        }
        /// <summary>
        /// Gets the clip rect of a reel; the normal and free spin reel sets share the same reel positions.
        /// </summary>
        /// <returns>The clip rect for reel on set.</returns>
        /// <param name="iSetID">I set identifier.</param>
        /// <param name="iReelID">I reel identifier.</param>
        private PhantomRect GetClipRectForReelOnSet(int iSetID, int iReelID)
        {
            // Both main sets read the same reel rects, e.g. reel 3 gives the coordinate at
            // REEL_SET_1_REEL_1 + 3, whichever set asks.
            return assetMap_BD.coordLoader_BD.GetRect((int)RelativeCoordID.REEL_SET_1_REEL_1 + iReelID);
        }
        private PhantomRect GetRectForReelGIG(int iReelID)
        {
            // GIG reel rects start at coordinate 16, so reel 2 reads rect 18.
            return assetMap_BD.coordLoader_BD.GetRect(16 + iReelID);
        }
        /// <summary>
        /// Builds an HD renderer with 5-unit lines and payboxes, unlike the 9-unit
        /// BlazingDragonsPaylineRenderer that InitReelSet attaches.
        /// </summary>
        private HydraPaylineRenderer GetPaylineRenderer()
        {
            HydraPaylineRendererHD paylineRenderer;
            paylineRenderer = new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
            paylineRenderer.SetPaylineThickness(5f);
            paylineRenderer.SetDisplayPayboxes(true);
            return paylineRenderer;
        }
        #endregion
        #endregion

        #region Celebrations
        public override void InitCelebrations()
        {
            base.InitCelebrations();
            this.pSlotCelebrationManager = new BlazingDragonsCelebrations(this.ShowAsCash);
            // Bangup timings are set before the thresholds and coin particles; threshold 1 uses
            // _BIG_WIN_THRESHOLD.
            SetMainBangups();
            this.pSlotCelebrationManager.SetThreshold( 0, 0 );
            this.pSlotCelebrationManager.SetThreshold( 1, _BIG_WIN_THRESHOLD );
            this.pSlotCelebrationManager.AddMainParticleSystem(assetMap_BD.particle_Coins, 1);
            this.pSlotCelebrationManager.SetWinAmountFadeLevel(_FLOAT_ZERO);
        }
        #endregion

        /// <summary>
        /// Reels stop in a chain: when reel n below 4 lands it stops reel n + 1, passing 50, so the
        /// five reels land left to right. When reel 4 lands on a spin where the GIG will trigger,
        /// GIG sample 3 plays.
        /// </summary>
        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            base.HandleReelLandedEvent(iSetID, iReelID);
            CheckForGigSymbolLanded(iSetID, iReelID);
            if(iReelID < 4)
                pListReelSets[iSetID].StopReel(iReelID + 1, 50);
            if(WillTriggerGameInGame() && iReelID == 4)
            {
                this.assetMap_BD.pSample_GIG[3].Play();
            }
        }
        public HydraReelSet GetAppropriateReelSet()
        {
            return GetReelSet(GetAppropriateReelSetID());
        }
        /// <summary>
        /// Returns 1 during free spins and 0 otherwise, matching the IDs of the two main reel sets.
        /// </summary>
        protected int GetAppropriateReelSetID()
        {
            if(IsDoingFreeSpins)
                return 1;
            return 0;
        }
        #region Calibrate 
        /// <summary>
        /// After free spins that a GIG started, the GIG bonus is reset and, once per spin
        /// (bPostFSInit guards it), the earlier GIG reels are placed and shown. Then the base set
        /// is switched on and the free-spin set off, and the free-spin meter and text are hidden
        /// outside free spins.
        /// </summary>
        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();
            if(bDoesGIGTriggeredFS)
            {
                gigBonus_BD.Reset(true);
                if(!bPostFSInit)
                {
                    InitPostFreeSpinGIG();
                    bPostFSInit = true;
                    ShowPostFreeSpinGIG();
                }
            }
            bDoesGIGTriggeredFS = false;
            pListReelSets.At(1).EndPaylineCycle();
            pListReelSets.At(0).GetPaylineRenderer().Reset();
            StopSymbolAnimations();
            ToggleReelSet(0, true);
            ToggleReelSet(1, false);
            if(!IsDoingFreeSpins)
            {
                if(pSprite_FG_Meter_FSmeter.GetFadeLevel() == 1f)
                {
                    pSprite_FG_Meter_FSmeter.SetFadeLevel(0f);
                }
                if(pSprite_FG_Remaining.GetFadeLevel() == 1f)
                {
                    pSprite_FG_Remaining.SetFadeLevel(0f);
                }
            }
        }

        /// <summary>
        /// Does nothing, not even the base calibration, when no free spins are held; otherwise
        /// swaps to the free-spin set, shows its gradient and randomizes its reels.
        /// </summary>
        public override void CalibrateFreeSpins()
        {
            if(iNumOfFreeSpins <= 0)
            {
                return;
            }
            base.CalibrateFreeSpins();
            ToggleReelSet(0, false);
            ToggleReelSet(1, true);
            pTexture_FSGradient.SetFadeLevel(1f);
            pListReelSets[1].RandomizeReels();
            this.gigBonus_BD.FadeOutFSText();
        }
        #endregion

        #region Rendering

        /// <summary>
        /// Paylines are drawn after the frame but before the reel sprite, so the reel sprite covers
        /// them; the progressive meters draw last in both modes.
        /// </summary>
        public override void RenderReelPlateLayer()
        {
            if(IsDoingFreeSpins)
            {
                pSprite_FSReelPlate.Draw();
                pTexture_FSGradient.Draw();
                pSprite_FSReelFrame.Draw();
                RenderPaylineLayer();
                pSprite_FSReel.Draw();
            }
            else
            {
                pSprite_ReelPlate.Draw();
                pTexture_BGGradient.Draw();
                pSprite_ReelFrame.Draw();
                pSprite_ReelFrameOverlay.Draw();
                RenderPaylineLayer();
                pSprite_Reel.Draw();
            }
            pSprites_ProgMeters.Draw();
        }

        public override void UpdateSymbolOverlayLayer()
        {
            base.UpdateSymbolOverlayLayer();
            gigBonus_BD.Update();
        }

        /// <summary>
        /// Only wild positions 0 to 4 are drawn; the black overlay and press-to-start draw last so
        /// they cover everything before them.
        /// </summary>
        public override void RenderSymbolOverlayLayer()
        {
            for(int i = 0; i < 5; i++)
                aeComp_Wild[i].Draw();
            gigBonus_BD.Draw();
            pSprite_FG_Meter_FSmeter.Draw();
            pSprite_FG_Remaining.Draw();
            pParticleFG_Infotext.Draw();
            for(int j = 0; j < pSprite_GIG_ReelFrame.Length; j++)
            {
                pSprite_GIG_Reel[j].Draw();
                pSprite_GIG_ReelFrame[j].Draw();
                pSprite_GIG_DragonReel[j].Draw();
                pSprite_GIG_DragonReelFrame[j].Draw();
            }
            pSprite_BlackOverlay.Draw();
            pSprite_PressToStart.Draw();
        }

        /// <summary>
        /// Bonus rounds draw every game layer, so the reels and meters stay visible behind the GIG.
        /// </summary>
        public override void RenderBonusRound()
        {
            base.RenderBonusRound();
            RenderGameLayers();
        }

        /// <summary>
        /// Only the sprites of the current mode are updated, matching what RenderReelPlateLayer
        /// draws.
        /// </summary>
        public override void UpdateReelPlateLayer()
        {
            base.UpdateReelPlateLayer();
            if(IsDoingFreeSpins)
            {
                pTexture_FSGradient.Update();
                pSprite_FSReelPlate.Update();
                pSprite_FSReel.Update();
                pSprite_FSReelFrame.Update();
            }
            else
            {
                pTexture_BGGradient.Update();
                pSprite_ReelPlate.Update();
                pSprite_ReelFrame.Update();
                pSprite_Reel.Update();
                pSprite_ReelFrameOverlay.Update();
            }
            pSprites_ProgMeters.Update();
        }

        public override void UpdateGameObjects()
        {
            base.UpdateGameObjects();
            for(int i = 0; i < 5; i++)
                aeComp_Wild[i].Update();
            pSprite_SymbolFadeControl.Update();
            pSprite_FG_Meter_FSmeter.Update();
            pSprite_FG_Remaining.Update();
            pSprite_BlackOverlay.Update();
            pSprite_PressToStart.Update();
            pParticleFG_Infotext.Update();
            for(int j = 0; j < pSprite_GIG_ReelFrame.Length; j++)
            {
                pSprite_GIG_Reel[j].Update();
                pSprite_GIG_ReelFrame[j].Update();
                pSprite_GIG_DragonReel[j].Update();
                pSprite_GIG_DragonReelFrame[j].Update();
            }
        }

        /// <summary>
        /// Only the five progressive font meters are updated here.
        /// </summary>
        public override void UpdateGameLogoAndInfoBanners()
        {
            for(int i = 0; i < pSprites_ProgFontMeters.Length; i++)
            {
                pSprites_ProgFontMeters[i].Update();
            }
        }

        public override void RenderGameLogoAndInfoBanners()
        {
            base.RenderGameLogoAndInfoBanners();
            RenderInfoTexts();
        }

        public void RenderInfoTexts()
        {
            for(int i = 0; i < pSprites_ProgFontMeters.Length; i++)
            {
                pSprites_ProgFontMeters[i].SetText(HydraUtil.GetFormattedNumberStringFromPennies(((BlazingDragonsMathModel)mathModel).GetJackpotPrizeForGig(i) * m_iBetPerLine, true, m_iBetPerLine >= 100, false, 1, true));
                pSprites_ProgFontMeters[i].Draw();
            }
        }

        protected override void RenderGameLayers()
        {
            RenderReelPlateLayer();
            RenderCelebrationWinMeters();
            RenderGameLogoAndInfoBanners();
            RenderPreSymbolLayer();
            RenderSymbolsLayer();
            RenderSymbolOverlayLayer();
            RenderCreditAndBetInformation();
            RenderDashboardInformationText();
            RenderGameOverlay();
            // The post-free-spin GIG reels are drawn and also updated here, only while bPostFSInit
            // is set.
            if(bPostFSInit)
            {
                for(int i = 0; i < mGIG_Reels.Length; i++)
                {
                    mGIG_Reels[i].RenderReelSetOwnedByGameInGame();
                    mGIG_Reels[i].UpdateReelSetOwnedByGameInGame();
                }
            }
            RenderCelebrations();
            RenderChangeBetWarningInterface();
        }
        #endregion

        #region State Changes
        /// <summary>
        /// Clears this spin's GIG symbols, resets the GIG bonus, hides the post-free-spin GIG reels
        /// and the blink state. During free spins it shows the meter and remaining text while spins
        /// remain, and hides both at zero.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            StopSymbolAnimations();
            hydraSymbols_GIGsymbols.Clear();
            gigBonus_BD.Reset(IsDoingFreeSpins);
            bPostFSInit = false;
            if(IsDoingFreeSpins)
            {
                if(m_iNumberOfFreeSpins > 0)
                {
                    pSprite_FG_Meter_FSmeter.StartAnimation();
                    pSprite_FG_Meter_FSmeter.SetFadeLevel(1f);
                    DisplayFSRemainingText();
                }
                else
                {
                    pSprite_FG_Meter_FSmeter.SetFadeLevel(0f);
                    pSprite_FG_Remaining.SetFadeLevel(0f);
                }
            }
            for(int i = 0; i < pSprite_GIG_ReelFrame.Length; i++)
            {
                pSprite_GIG_Reel[i].SetFadeLevel(0f);
                pSprite_GIG_ReelFrame[i].SetFadeLevel(0f);
                pSprite_GIG_DragonReel[i].SetFadeLevel(0);
                pSprite_GIG_DragonReelFrame[i].SetFadeLevel(0f);
            }
            winningLines_BeforeGIG.Clear();
            ResetWinningSymbolsBlinking();
        }

        /// <summary>
        /// Each winning symbol's queued blink is dropped and its fade set back to 1, so a symbol
        /// cut off mid-blink is not left faded.
        /// </summary>
        private void ResetWinningSymbolsBlinking()
        {
            foreach(HydraSymbol symbol in ListOfWiningSymbols)
            {
                symbol.pSprite_Controller.ClearActionsQueue();
                symbol.pSprite_Controller.SetFadeLevel(1f);
            }
            ListOfWiningSymbols.Clear();
        }
        #endregion

        #region UI Specific
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            // Gives the free-spin cheat fixed stops for reels 0 to 4 of its first entry, then adds
            // the custom cheats and five pickem buttons plus a reset button, all routed to
            // SetCheatForceDragonGIG.
            int[][][] cheatStops = HydraUtil.CreateActiveReelStops(3, 5);
            cheatStops[0][0][0] = 38;
            cheatStops[0][1][0] = 6;
            cheatStops[0][2][0] = 37;
            cheatStops[0][3][0] = 19;
            cheatStops[0][4][0] = 41;
            pCheatWindow.ActivateFreeSpinCheat(cheatStops);
            pCheatWindow.AddCustomCheat("Kill Free Spins", Cheat_KillFreeSpins, true);
            pCheatWindow.AddCustomCheat("Kill Bankroll", CheatKillBankRoll);
            pCheatWindow.AddCustomCheat("Trigger GIG", CheatTriggerGIG);
            pCheatWindow.AddPickemCheatWindow();
            for(int i = 0; i < 5; i++)
            {
                pCheatWindow.AddPickemCheatButton("Reel " + (i + 1).ToString(), SetCheatForceDragonGIG);
            }
            pCheatWindow.AddPickemCheatButton("Reset Dragon GIGs", SetCheatForceDragonGIG);
        }
        /// <summary>
        /// Passes the event ID to the math model for every button; IDs 0 to 4 show "Reel n" with n
        /// = ID + 1, e.g. ID 2 shows "Reel 3", and any other ID clears the window text.
        /// </summary>
        private void SetCheatForceDragonGIG(ButtonEvent e)
        {
            ((BlazingDragonsMathModel)mathModel).CheatForceMixedJackpotGIGOnReel(e.eventID);
            if(e.eventID < 0 || e.eventID >= 5)
            {
                pCheatWindow.ResetTextOnWindow(pCheatWindow.GetActiveWindow());
            }
            else
            {
                pCheatWindow.AddPickemPickedText("Reel " + (e.eventID + 1).ToString());
            }
        }
        /// <summary>
        /// Leaves a single free spin when some remain, so the round ends after the next spin.
        /// </summary>
        private void Cheat_KillFreeSpins(ButtonEvent e)
        {
            if(FreeSpinsRemain())
            {
                SetNumberOfFreeSpins(1);
            }
        }
        /// <summary>
        /// Sets credits to exactly the maximum total bet.
        /// </summary>
        private void CheatKillBankRoll(ButtonEvent e)
        {
            m_iCredits = GetMaxTotalBetAmount(true);
        }
        /// <summary>
        /// For each of the five reels, picks a random stop that lands that reel's GIG symbol
        /// (iGIGSymbolList 0 to 4), moves the reels there and makes those stops the next cheat
        /// result on the current main set.
        /// </summary>
        private void CheatTriggerGIG(ButtonEvent e)
        {
            int iOnReelSet;
            int[][] iTestReelStops = HydraUtil.CreateReelStops(5);
            HydraReelSet reelSet = GetReelSet(GetAppropriateReelSetID());
            iTestReelStops[0][0] = GetRandomReelStopForSymbol(0, iGIGSymbolList[0]);
            iTestReelStops[1][0] = GetRandomReelStopForSymbol(1, iGIGSymbolList[1]);
            iTestReelStops[2][0] = GetRandomReelStopForSymbol(2, iGIGSymbolList[2]);
            iTestReelStops[3][0] = GetRandomReelStopForSymbol(3, iGIGSymbolList[3]);
            iTestReelStops[4][0] = GetRandomReelStopForSymbol(4, iGIGSymbolList[4]);
            for(iOnReelSet = 0; iOnReelSet < reelSet.GetNumberOfReels(); iOnReelSet++)
            {
                reelSet.GetReel(iOnReelSet).SetReelPosition(iTestReelStops[iOnReelSet][0]);
            }
            pListReelSets.At(GetAppropriateReelSetID()).CheatAllReels(iTestReelStops);
            pListReelSets.At(GetAppropriateReelSetID()).SetReelsToCheat();
        }

        /// <summary>
        /// Same as CheatTriggerGIG, except reel iCheatDragon gets a stop for SYM_MULTIDRAGON
        /// instead of its usual GIG symbol.
        /// </summary>
        private void CheatDragonByReel(int iCheatDragon)
        {
            int iOnReelSet;
            int[][] iTestReelStops = HydraUtil.CreateReelStops(5);
            HydraReelSet reelSet = GetReelSet(GetAppropriateReelSetID());
            for(iOnReelSet = 0; iOnReelSet < 5; iOnReelSet++)
            {
                if(iCheatDragon == iOnReelSet)
                {
                    iTestReelStops[iOnReelSet][0] = GetRandomReelStopForSymbol(iOnReelSet, (int)GIGSymbols.SYM_MULTIDRAGON);
                }
                else
                {
                    iTestReelStops[iOnReelSet][0] = GetRandomReelStopForSymbol(iOnReelSet, iGIGSymbolList[iOnReelSet]);
                }
            }
            for(iOnReelSet = 0; iOnReelSet < reelSet.GetNumberOfReels(); iOnReelSet++)
            {
                reelSet.GetReel(iOnReelSet).SetReelPosition(iTestReelStops[iOnReelSet][0]);
            }
            pListReelSets.At(GetAppropriateReelSetID()).CheatAllReels(iTestReelStops);
            pListReelSets.At(GetAppropriateReelSetID()).SetReelsToCheat();
        }

        private int GetRandomReelStopForSymbol(int reel, int symbolID)
        {
            int resultingReelStop = pListReelSets.At(GetAppropriateReelSetID()).GetReel(reel).GetRandomReelStopForDesiredLandingSymbol(symbolID);
            return resultingReelStop;
        }
        /// <summary>
        /// Forces the GIG stops and also sets the GIG bonus's CheatShowGIGs flag.
        /// </summary>
        private void CheatGIG(ButtonEvent e)
        {
            CheatTriggerGIG(e);
            gigBonus_BD.CheatShowGIGs = true;
        }

        protected override HydraPaychart GetNewHydraPaychart()
        {
            return new HydraOnDemandPaychart("BlazingDragons");
        }
        /// <summary>
        /// Builds the paychart and its three navigation buttons: 0 is previous, 1 return to game, 2
        /// next; the payglass draws in coordinate rect 0.
        /// </summary>
        public override void InitPaycharts()
        {
            m_pPaychartObject = GetNewHydraPaychart();
            m_pPaychartObject.ActivateNavigationButton(0, assetMap_HydraBase.pTexture_PaychartNavigationButtons_Previous, pList_HydraPaychartCoords[0], pList_HydraPaychartCoords[0].Center(), assetMap_HydraBase.pSample_helpPrevious);
            m_pPaychartObject.ActivateNavigationButton(1, assetMap_HydraBase.pTexture_PaychartNavigationButtons_ReturnToGame, pList_HydraPaychartCoords[1], pList_HydraPaychartCoords[1].Center(), assetMap_HydraBase.pSample_helpReturnToGame);
            m_pPaychartObject.ActivateNavigationButton(2, assetMap_HydraBase.pTexture_PaychartNavigationButtons_Next, pList_HydraPaychartCoords[2], pList_HydraPaychartCoords[2].Center(), assetMap_HydraBase.pSample_helpNext);
            m_pPaychartObject.SetPayglassDrawRect(assetMap_BD.coordLoader_BD.GetRect(0));
        }
        public override void HandleShowPaycharts(SlotEvent e)
        {
            base.HandleShowPaycharts(e);
            assetMap_HydraBase.pSample_Click.Play();
        }
        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            base.HandleReturnToGamePaychart(e);
            assetMap_HydraBase.pSample_Click.Play();
        }
        public override void HandleNextPaychart(SlotEvent e)
        {
            base.HandleNextPaychart(e);
            assetMap_HydraBase.pSample_Click.Play();
        }
        public override void HandlePreviousPaychart(SlotEvent e)
        {
            base.HandlePreviousPaychart(e);
            assetMap_HydraBase.pSample_Click.Play();
        }
        /// <summary>
        /// Queues a two-on, two-off blink: the sprite fades 1 to 0, 0 to 1, 1 to 0, 0 to 1 at
        /// fTime, +500, +1000 and +1500, e.g. 10000, 10500, 11000, 11500. At each of those times
        /// the payline renderer gets a 500-long fade of 1 to 0, 0 to 1, 0 to 0 and 0 to 1, with its
        /// hack variables cleared first.
        /// </summary>
        private void BlinkSymbol(PhantomSprite sprite, HydraPaylineRenderer pCurrentPaylineRenderer, float fTime)
        {
            sprite.ClearActionsQueue();
            sprite.SetFadeLevel(1f);
            sprite.QueueFade(fTime, 1f, 0f);
            pCurrentPaylineRenderer.ClearHackVariables();
            HydraPaylineRendererActionFade fadeOutWinningMessages = new HydraPaylineRendererActionFade(fTime, SymbolBlink, _FLOAT_ONE, _FLOAT_ZERO, 1f);
            pCurrentPaylineRenderer.AddHydraActionToQueue(fadeOutWinningMessages);
            fTime += SymbolBlink;
            sprite.QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ONE);
            pCurrentPaylineRenderer.ClearHackVariables();
            fadeOutWinningMessages = new HydraPaylineRendererActionFade(fTime, 500f, _FLOAT_ZERO, _FLOAT_ONE, 1f);
            pCurrentPaylineRenderer.AddHydraActionToQueue(fadeOutWinningMessages);
            fTime += 500f;
            sprite.QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO);
            pCurrentPaylineRenderer.ClearHackVariables();
            fadeOutWinningMessages = new HydraPaylineRendererActionFade(fTime, 500f, _FLOAT_ZERO, _FLOAT_ZERO, 1f);
            pCurrentPaylineRenderer.AddHydraActionToQueue(fadeOutWinningMessages);
            fTime += 500f;
            sprite.QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ONE);
            pCurrentPaylineRenderer.ClearHackVariables();
            fadeOutWinningMessages = new HydraPaylineRendererActionFade(fTime, 500f, _FLOAT_ZERO, _FLOAT_ONE, 1f);
            pCurrentPaylineRenderer.AddHydraActionToQueue(fadeOutWinningMessages);
        }

        /// <summary>
        /// Finds the winning run: leading 0 symbols are skipped to find the run's symbol, then
        /// positions are counted while they match it or are 0. For [0,0,5,0,7] the run symbol is 5
        /// and four positions count. A line of only 0 symbols shows nothing. Outside bonus 1,
        /// positions holding 0 play the wild animation and the others blink.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
            HydraPaylineRenderer pCurrentPaylineRenderer = GetAppropriateReelSet().GetPaylineRenderer();
            int mCounter;
            HydraReelSet pSetToPull = GetAppropriateReelSet();
            HydraSymbol tempSymbol;
            SlotEventShowWinningLine eShowWinningLine = (SlotEventShowWinningLine)e;
            WinningLineInfo winLine = eShowWinningLine.winningLines.At(eShowWinningLine.currentShowingIndex);
            PhantomArrayList<HydraSymbol> arrHydraSymbols = winLine.GetSymbolsInPayline();
            ResetWinningSymbolsBlinking();
            mCounter = 0;
            int iterator = 0;
            int iBonusSymbols = 0;
            int iBackUpPos = 0;
            PhantomArrayList<HydraSymbol> hydraSymbols = arrHydraSymbols;
            for(iterator = 0; iterator < hydraSymbols.Size(); iterator++)
            {
                if(hydraSymbols.At(iterator).GetIndex() == 0)
                {
                    iBonusSymbols++;
                }
                else
                {
                    break;
                }
            }
            if(iBonusSymbols >= hydraSymbols.Size())
            {
                iBonusSymbols = 0;
            }
            else
            {
                int iTestIndex = hydraSymbols.At(iBonusSymbols).GetIndex();
                for(iterator = 0; iterator < hydraSymbols.Size(); iterator++)
                {
                    if(hydraSymbols.At(iterator).GetIndex() == iTestIndex || hydraSymbols.At(iterator).GetIndex() == 0)
                    {
                        iBackUpPos++;
                    }
                    else
                    {
                        break;
                    }
                }
                // During the GIG (bonus 1) a line from another reel set is handed to the GIG bonus
                // with the line count and index, and a line won by a GIG symbol stops its symbol
                // animations; the blink loop below does nothing in that bonus.
                if(GetCurrentBonusID() == 1 && winLine.iReelSet != GetAppropriateReelSet().GetReelSetID())
                {
                    gigBonus_BD.HandleShowWinningLineGIG(eShowWinningLine.winningLines.Count, eShowWinningLine.currentShowingIndex);
                    if(IsGIGSymbol(winLine.GetWinningSymbol()))
                    {
                        winLine.StopSymbolAnimations();
                    }
                }
                for(int goodtostuff = 0; goodtostuff < iBackUpPos; goodtostuff++)
                {
                    tempSymbol = arrHydraSymbols.At(goodtostuff);
                    if(GetCurrentBonusID() != 1)
                    {
                        if(tempSymbol.GetIndex() == 0)
                        {
                            PlayPayAnimation(fCurrentTime, aeComp_Wild, goodtostuff, tempSymbol.GetMidPosition(), pSetToPull);
                        }
                        else
                        {        
                             ListOfWiningSymbols.Add(tempSymbol);
                             // ListOfWiningSymbols was cleared at the top, so mCounter is the
                             // index of the symbol just added.
                             BlinkSymbol(ListOfWiningSymbols[mCounter].pSprite_Controller, pCurrentPaylineRenderer, fCurrentTime);
                             mCounter++;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Moves the wild animation at the given position to the symbol's center and restarts it at
        /// fTime.
        /// </summary>
        private void PlayPayAnimation(float fTime, PhantomSprite[] pSprites_ToPlay, int iReel, PhantomPoint pMidPosition, HydraReelSet pSet)
        {
            pSprites_ToPlay[iReel].ClearActionsQueue();
            pSprites_ToPlay[iReel].SetMidPosition(pMidPosition);
            pSprites_ToPlay[iReel].StopAnimation();
            pSprites_ToPlay[iReel].QueueStartAnimation(fTime);
            pSprites_ToPlay[iReel].SetFadeLevel(1f);
        }

        public bool SetMainBangups()
        {
            // The two arrays pair by index: a win reaching anBangupWinThresholds[k] counts up over
            // afBangupTimings[k], e.g. 25 pairs with 1880 and 1000 with 14800. Both hold 18
            // entries. Returns true on every call.
            float[] afBangupTimings = new float[] { 310, 770, 1030, 1880, 2300, 3340, 4290, 6280, 6625, 7130, 8350, 9730, 12920, 14800, 18248, 19800, 29800, 44800 };
            int[] anBangupWinThresholds = new int[] { 0, 9, 17, 25, 33, 41, 65, 97, 129, 161, 220, 281, 520, 1000, 1500, 3000, 4000, 10000000 };
            pSlotCelebrationManager.InitBaseSamples(assetMap_BD.pSamples_Bangups, null);
            pSlotCelebrationManager.SetWinAmountsAndCountupDurations(anBangupWinThresholds, afBangupTimings);
            pSlotCelebrationManager.SetPlayTrailingAudioForBangups(true);
            return true;
        }
        #endregion
        /// <summary>
        /// Dragging the reels hides the wild animations, which would otherwise stay over moved
        /// symbols.
        /// </summary>
        protected override void HandleDraggingReels(PhantomPoint mousePos)
        {
            base.HandleDraggingReels(mousePos);
            StopSymbolAnimations();
        }
        /// <summary>
        /// Hides, clears and stops all fifteen wild animations, not only the five that are drawn.
        /// </summary>
        public void StopSymbolAnimations()
        {
            foreach(PhantomSprite x in aeComp_Wild)
            {
                x.SetFadeLevel(_FLOAT_ZERO);
                x.ClearActionsQueue();
                x.StopAnimation();
            }
        }
        /// <summary>
        /// The payline cycle lasts one wild AE comp animation, so each shown line gets one full
        /// wild animation.
        /// </summary>
        public override float GetPaylineCycleInterval()
        {
            return assetMap_BD.aeComp_Wild.GetAnimationDuration();
        }
        /// <summary>
        /// After a reel lands, checks it for exactly one of its own GIG symbol or of the dragon
        /// symbol (iGIGSymbolList[5]) and records the landed symbol; a dragon tells the GIG bonus
        /// that reel is a dragon reel. The symbol is recorded before the sound choice, so the count
        /// includes this reel.
        /// </summary>
        private void CheckForGigSymbolLanded(int reelSetID, int reelID)
        {
            if(GetReelSet(GetAppropriateReelSetID()).GetNumberOfSymbolsOnReel(reelID, iGIGSymbolList[reelID]) == 1 || GetReelSet(GetAppropriateReelSetID()).GetNumberOfSymbolsOnReel(reelID, iGIGSymbolList[5]) == 1)
            {
                int GIGSymbolRow = GetReelSet(GetAppropriateReelSetID()).GetSymbolRowOnReel(reelID, iGIGSymbolList[reelID]);
                int GIGDragonSymbolRow = GetReelSet(GetAppropriateReelSetID()).GetSymbolRowOnReel(reelID, iGIGSymbolList[5]);
                if(GIGSymbolRow != -1)
                {
                    hydraSymbols_GIGsymbols.Add(GetReelSet(GetAppropriateReelSetID()).GetHydraSymbolImage(reelID, GIGSymbolRow));
                }
                else
                {
                    hydraSymbols_GIGsymbols.Add(GetReelSet(GetAppropriateReelSetID()).GetHydraSymbolImage(reelID, GIGDragonSymbolRow));
                    gigBonus_BD.SetDragonReel(reelID);
                }
                if(ShouldPlayGIGLandingSound(reelID, hydraSymbols_GIGsymbols.Count))
                    assetMap_BD.pSamples_BonusTriggerdGIG[hydraSymbols_GIGsymbols.Count - 1].Play();
                else
                    assetMap_BD.pSample_ReelStop.Play();
            }
            else
            {
                assetMap_BD.pSample_ReelStop.Play();
            }
        }
        /// <summary>
        /// Returns false when reel 3 lands with only one GIG symbol so far or reel 4 with two or
        /// fewer; e.g. reel 4 with a count of 2 plays the plain stop, with 3 it plays the trigger
        /// sound.
        /// </summary>
        private bool ShouldPlayGIGLandingSound(int iReelID, int numOfGIGSymbolsSoFar)
        {
            return !((iReelID == 3 && numOfGIGSymbolsSoFar == 1) || (iReelID == 4 && numOfGIGSymbolsSoFar <= 2));
        }
        private bool WillTriggerGameInGame()
        {
            return ((BlazingDragonsMathModel)mathModel).WillTheGameInGameBonusOccurOnThisSpin();
        }
        /// <summary>
        /// During free spins a retrigger bonus (ID 3) is queued before the payouts on every spin.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);
            if(IsDoingFreeSpins)
            {
                AddRetriggerBonusToQueue(theQueue);
            }
        }

        /// <summary>
        /// When the GIG will trigger, the queue gets the GIG (ID 1), a scatter-only payout, and,
        /// outside free spins, the transition-in screen, the free-spin bonus and a final payout.
        /// The GIG runs first so iNumOfFreeSpins is known when the free-spin entries run;
        /// InitBonusPreFreeSpins and UpdateFSTransInBonus clear the queue when it is zero.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);
            if(WillTriggerGameInGame())
            {   
                AddGameInGameBonusToQueue(theQueue);
                BonusInformation additional_payout = new BonusInformation();
                additional_payout.eTaskType = BonusRoundTasks.PAYOUT;
                additional_payout.bAddPaylinePayoutsEvent = false;
                additional_payout.bAddScatterPayoutsEvent = true;
                additional_payout.bAddBonusOnlyPayoutEvent = false;
                theQueue.Add(additional_payout);
                if(!IsDoingFreeSpins)
                {
                    AddFreeSpinTransInBonusToQueue(theQueue);
                    AddFreeSpinsBonusToQueue(theQueue);
                    AddPostPayFreeSpinPayoutEventToQueue(theQueue);
                }
            }
        }
        protected virtual void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            AddBonusToQueue(CreateFSRetriggerBonus(3), theQueue);
        }

        /// <summary>
        /// Builds a bonus entry with the given ID; for ID 3 both timings come out as 0.
        /// </summary>
        private BonusInformation CreateFSRetriggerBonus(int bonusID)
        {
            BonusInformation newBonus = new BonusInformation();
            newBonus.eTaskType = BonusRoundTasks.BONUS;
            newBonus.iUniqueID = bonusID;
            newBonus.fTimeToShowTriggered = this.GetTimeToShowTriggeredForBonus(newBonus.iUniqueID);
            newBonus.fTimeToTransitionOutOf = this.GetTimeToTransitionOutOfForBonus(newBonus.iUniqueID);
            newBonus.bNeedsToShowPaylineInfo = true;
            newBonus.m_bUsePayoutTaskQueue = true;
            return newBonus;
        }
        private void AddFreeSpinTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation freeSpinsTransIn = new BonusInformation();
            freeSpinsTransIn.bNeedsToShowPaylineInfo = false;
            freeSpinsTransIn.bNeedToShowTriggeredText = true;
            freeSpinsTransIn.eTaskType = BonusRoundTasks.BONUS;
            freeSpinsTransIn.fTimeToShowTriggered = 0f;
            freeSpinsTransIn.fTimeToTransitionOutOf = 0f;
            freeSpinsTransIn.iUniqueID = (int)BonusTypes.FREE_SPIN_TRANSIN;
            AddBonusToQueue(freeSpinsTransIn, theQueue);
        }
        /// <summary>
        /// A fresh free-spin entry like the freeSpins field, plus a BONUS line type so
        /// SetWinningLinesForBonus copies that type.
        /// </summary>
        private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation freeSpins = new BonusInformation();
            freeSpins.bNeedsToShowPaylineInfo = true;
            freeSpins.bNeedToShowTriggeredText = true;
            freeSpins.eTaskType = BonusRoundTasks.FREE_SPINS;
            freeSpins.fTimeToShowTriggered = 0f;
            freeSpins.fTimeToTransitionOutOf = 0f;
            freeSpins.iFreeSpinCount = 10;
            freeSpins.iUniqueID = 2;
            freeSpins.m_bUsePayoutTaskQueue = true;
            freeSpins.line.winningLineType = WinningLineTypes.BONUS;
            AddBonusToQueue(freeSpins, theQueue);
        }

        /// <summary>
        /// Adds the shared gigBonus object straight to the queue, so each GIG trigger reuses that
        /// one instance.
        /// </summary>
        private void AddGameInGameBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            theQueue.Add(gigBonus);
        }
        /// <summary>
        /// Routes by bonus ID: 1 is the GIG, 2 the free-spin entry, 3 the retrigger and 4 the
        /// transition-in screen.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();
            if(GetCurrentBonusID() == 1)
            {
                InitBonusGIG();
            }
            else if(GetCurrentBonusID() == 4)
            {
                InitFSTranInBonus();
            }
            else if(GetCurrentBonusID() == 2)
            {
                InitBonusPreFreeSpins();
            }
            else if(GetCurrentBonusID() == 3)
            {
                InitBonusRetrigger();
            }
        }
        /// <summary>
        /// Updates all game layers on each bonus frame, then the step for the current ID; IDs 2 and
        /// 3 only check payout status.
        /// </summary>
        public override void UpdateBonus()
        {
            base.UpdateBonus();
            UpdateGameLayers();

            if(GetCurrentBonusID() == 1)
            {
                UpdateBonusGIG();
            }
            else if(GetCurrentBonusID() == 4)
            {
                UpdateFSTransInBonus();
            }
            else if(GetCurrentBonusID() == 2)
            {
                CheckPayoutStatus();
            }
            else if(GetCurrentBonusID() == 3)
            {
                UpdateBonusRetrigger();
            }
        }

        /// <summary>
        /// For the GIG the main set's payline cycle is ended and its renderer reset before the base
        /// trigger, so no line stays drawn over the GIG.
        /// </summary>
        public override void TriggerBonus()
        {
            if(GetCurrentBonusID() == 1)
            {
                GetReelSet(GetAppropriateReelSetID()).EndPaylineCycle();
                GetReelSet(GetAppropriateReelSetID()).GetPaylineRenderer().Reset();
            }
            base.TriggerBonus();
        }

        /// <summary>
        /// Outside free spins the main set's lines and win amount are cleared first. The GIG bonus
        /// gets the collected symbols, total bet and mode; the main set is made inactive, and its
        /// current winning lines are copied for CleanupLines.
        /// </summary>
        private void InitBonusGIG()
        {
            if(!IsDoingFreeSpins)
            {
                GetReelSet(GetAppropriateReelSetID()).ClearWinningLines();
                pSlotCelebrationManager.ResetWinAmount();
            }
            gigBonus_BD.InitBonus(hydraSymbols_GIGsymbols, GetTotalBetAmount(true), IsDoingFreeSpins);
            GetReelSet(GetAppropriateReelSetID()).SetIsActive(false);
            winningLines_BeforeGIG = pListReelSets.At(IsDoingFreeSpins ? 1 : 0).GetCurrentWinningLines().CreateCopy();
        }

        /// <summary>
        /// With no free spins won, the whole remaining bonus queue is dropped, so the free-spin
        /// entries never run.
        /// </summary>
        private void InitBonusPreFreeSpins()
        {
            if(iNumOfFreeSpins <= 0)
            {
                bDoesGIGTriggeredFS = false;
                m_BonusQueue.Clear();
            }
        }
        private void InitBonusRetrigger()
        {
        }

        /// <summary>
        /// When spins were won, press-to-start scales up from 0 to 1 and the black overlay fades to
        /// 0.6.
        /// </summary>
        private void InitFSTranInBonus()
        {
            if(iNumOfFreeSpins > 0)
            {
                pSprite_PressToStart.ClearActionsQueue();
                pSprite_PressToStart.QueueScale(PhantomUtil.PhantomGetTimeMS(), 0, 1, 300);
                pSprite_BlackOverlay.ClearActionsQueue();
                pSprite_BlackOverlay.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0, 0.6f, 0);
            }
        }
        /// <summary>
        /// Waits for a mouse release before moving on; with no spins the queue is cleared and it
        /// moves on, and with insta-spins it hides the prompt and moves on without waiting. A mouse
        /// release is checked first, so it wins over the other two cases.
        /// </summary>
        private void UpdateFSTransInBonus()
        {
            if(PhantomUtil.IsMouseButtonUp())
            {
                pSprite_PressToStart.ClearActionsQueue();
                pSprite_PressToStart.SetScale(0);
                pSprite_BlackOverlay.ClearActionsQueue();
                pSprite_BlackOverlay.SetFadeLevel(0);
                CheckPayoutStatus();
            }
            else if(iNumOfFreeSpins <= 0)
            {
                bDoesGIGTriggeredFS = false;
                m_BonusQueue.Clear();
                CheckPayoutStatus();
            }
            else if (bInstaSpinsEnabled)
            {
                pSprite_PressToStart.SetScale(0);
                pSprite_BlackOverlay.SetFadeLevel(0);
                CheckPayoutStatus();
            }
        }
        /// <summary>
        /// Called on every GIG frame. While paused between spins with an active GIG whose reel set
        /// is cheating, the interpreter's frame sequence is rewritten for that set (dragon or plain
        /// index), played, and the change undone. When the GIG finishes, its free-spin count is
        /// stored, a bonus line is built on set 0, the main set is reactivated and payout status is
        /// checked.
        /// </summary>
        private void UpdateBonusGIG()
        {
            gigBonus_BD.pausedBetweenSpin = IsPausedBetweenFreeSpins();
            if(IsPausedBetweenFreeSpins() && gigBonus_BD.iCurrentActiveGIG != -1)
            {
                if(gigBonus_BD.m_DragonSymbol[gigBonus_BD.iCurrentActiveGIG])
                {
                    // The dragon set ID is GIG_REEL_1_DRAGON_1 plus the active GIG index, e.g.
                    // index 2 gives the third dragon set; the plain branch below uses GIG_REEL_1_1
                    // the same way.
                    if(pListReelSets.At((int)BonusSetID.GIG_REEL_1_DRAGON_1 + gigBonus_BD.iCurrentActiveGIG).GetIsCheating())
                    {
                        InterruptData interruptData = new InterruptData();
                        interruptData.type = (int)BonusSetID.GIG_REEL_1_DRAGON_1 + gigBonus_BD.iCurrentActiveGIG;
                        ((ContractedSlotGameInterpreter)this.Interpreter).InitializeFrameSequenceModification(
                            interruptData: interruptData,    
                            mathModel: mathModel
                        );
                        List<Frame> frameSequence = ((ContractedSlotGameInterpreter)this.Interpreter)
                                            .ModifyFrameSequenceForSpin(
                                                    interruptData: interruptData,
                                                    mathModel: mathModel
                                                );
                        InterpreterSpinData spinData = null;
                        InterpretFrames(
                            frameSequence,
                            spinData
                        );
                        ((ContractedSlotGameInterpreter)this.Interpreter).DeinitializeFrameSequenceModification(
                            interruptData: interruptData,
                            mathModel: mathModel
                        );
                    }
                }
                else
                {
                    if(pListReelSets.At((int)BonusSetID.GIG_REEL_1_1 + gigBonus_BD.iCurrentActiveGIG).GetIsCheating())
                    {    
                        InterruptData interruptData = new InterruptData();
                        interruptData.type = (int)BonusSetID.GIG_REEL_1_1 + gigBonus_BD.iCurrentActiveGIG;
                        ((ContractedSlotGameInterpreter)this.Interpreter).InitializeFrameSequenceModification(
                            interruptData: interruptData,    
                            mathModel: mathModel
                        );
                        List<Frame> frameSequence = ((ContractedSlotGameInterpreter)this.Interpreter)
                                            .ModifyFrameSequenceForSpin(
                                                    interruptData: interruptData,
                                                    mathModel: mathModel
                                                );
                        InterpreterSpinData spinData = null;
                        InterpretFrames(
                            frameSequence,
                            spinData
                        );
                        ((ContractedSlotGameInterpreter)this.Interpreter).DeinitializeFrameSequenceModification(
                            interruptData: interruptData,
                            mathModel: mathModel
                        );
                    }
                }
            }
            gigBonus_BD.UpdateBonus(IsDoingFreeSpins);
            // Outside free spins the win amount is reset and the accumulator updated each frame
            // while the GIG runs.
            if(!IsDoingFreeSpins)
            {
                pSlotCelebrationManager.ResetWinAmount();
                pSlotCelebrationManager.UpdateAccumulator();
            }
            if(gigBonus_BD.IsFinished())
            {
                iNumOfFreeSpins = gigBonus_BD.NumFreeSpins;
                gigBonus_BD.DeInit();
                if(iNumOfFreeSpins > 0)
                {
                    this.bDoesGIGTriggeredFS = true;
                }
                gigBonus_BD.ResetActiveReelSets();
                // Builds the bonus line from set 0 using the freeSpins field; since that entry
                // shows payline info, the line is added to set 0.
                SetWinningLinesForBonus(freeSpins, 0);
                GetReelSet(GetAppropriateReelSetID()).SetIsActive(true);
                ((ContractedSlotGameInterpreter)this.Interpreter).DeinitializeFrameSequenceModification(
                    interruptData: new InterruptData(),
                    mathModel: mathModel
                );
                CheckPayoutStatus();
                gigBonus_BD.ResetReelSets();
                EndPaylineCycling();
            }
        }

        private void UpdateBonusRetrigger()
        {
            CheckPayoutStatus();
        }
        /// <summary>
        /// Skips the base trigger when no free spins were won; otherwise the base runs first and
        /// its count is then replaced by iNumOfFreeSpins.
        /// </summary>
        public override void TriggerFreeSpins()
        {
            if(iNumOfFreeSpins <= 0)
            {
                return;
            }
            base.TriggerFreeSpins();
            SetNumberOfFreeSpins(iNumOfFreeSpins);
        }

        /// <summary>
        /// Only bonus ID 2 waits 2000 before leaving its triggered state; every other ID waits 0.
        /// </summary>
        private float GetTimeToShowTriggeredForBonus(int iBonusID)
        {
            float timeToShowTriggered = 0f;
            if(iBonusID == 2)
            {
                timeToShowTriggered = 2000f;
            }
            return timeToShowTriggered;
        }
        private float GetTimeToTransitionOutOfForBonus(int iBonusID)
        {
            return 0f;
        }
        /// <summary>
        /// Scans every visible row of every reel in the given set and adds each bonus symbol, or
        /// each GIG symbol when bCheckforGIGsymbol is set, to one new line. The last match becomes
        /// its winning symbol. With no match the line is empty but is still added when payline info
        /// is shown, and it replaces pBonusInfo.line.
        /// </summary>
        protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery, bool bCheckforGIGsymbol = false)
        {
            PhantomArrayList<HydraSymbol> bonusSymbols = new PhantomArrayList<HydraSymbol>();
            HydraSymbol pHydraSymbolImage = null;
            int bonusSetID = iSetIDToQuery;
            int iReel, iRow;

            WinningLineInfo newWinningLine = new WinningLineInfo();
            newWinningLine.winningLineType = pBonusInfo.line.winningLineType;

            for(iReel = 0; iReel < pListReelSets[bonusSetID].GetNumberOfReels(); iReel++)
            {
                for(iRow = (int)RowPositions.TOP_ROW; iRow < pListReelSets[bonusSetID].GetNumberOfVisibleRowsForReel(iReel) + (int)RowPositions.TOP_ROW; iRow++)
                {
                    pHydraSymbolImage = pListReelSets[bonusSetID].GetHydraSymbolImage(iReel, iRow);
                    if(bCheckforGIGsymbol ? IsGIGSymbol(pHydraSymbolImage.GetIndex()) : pHydraSymbolImage.IsBonusSymbol())
                    {
                        newWinningLine.AddSymbolOfInterest(iReel, iRow);
                        newWinningLine.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(iReel, iRow));
                        newWinningLine.SetWinningHydraSymbol(pHydraSymbolImage);
                        newWinningLine.AddWinningSymbol(pHydraSymbolImage.GetIndex());
                        bonusSymbols.Add(pHydraSymbolImage);
                    }
                }
            }
            newWinningLine.winningSymbolCount = bonusSymbols.Size();
            newWinningLine.SetSymbolsInPayline(bonusSymbols);
            if(pBonusInfo.bNeedsToShowPaylineInfo)
            {
                pListReelSets[bonusSetID].AddWinningLine(newWinningLine);
            }
            pBonusInfo.line = newWinningLine;
        }

        /// <summary>
        /// True for exactly the six GIG symbols named below, dragon included.
        /// </summary>
        private bool IsGIGSymbol(int symbolID)
        {
            return (symbolID == (int)GIGSymbols.SYM_WIND ||
                symbolID == (int)GIGSymbols.SYM_DIAMOND ||
                symbolID == (int)GIGSymbols.SYM_RUBY ||
                symbolID == (int)GIGSymbols.SYM_EMERALD ||
                symbolID == (int)GIGSymbols.SYM_SAPPHIRE ||
                symbolID == (int)GIGSymbols.SYM_MULTIDRAGON);
        }

        /// <summary>
        /// During the GIG a mouse release awards the GIG's remaining credits.
        /// </summary>
        public override void HandleBonusInput()
        {
            if(GetCurrentBonusID() == 1 && PhantomUtil.IsMouseButtonUp())
            {
                gigBonus_BD.AwardRemainingCredits();
            }
        }

        /// <summary>
        /// In credit mode the credits string is built with this game's bet per line; in cash mode
        /// the amount is formatted from pennies.
        /// </summary>
        public override string GetBonusPaidText(long credits)
        {
            if(!ShowAsCash)
            {
                return "GIG Bonus Paid: " + PhantomSlotUtil.GetCreditsString(credits, SlotMachineDenominations.PENNY, ShowAsCash, false, !CONFIG_usingCredits, m_iBetPerLine);
            }
            return "GIG Bonus Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, m_iBetPerLine >= 100, false, 1, true);
        }

        /// <summary>
        /// Sums creditsWon over every active reel set's lines, after CleanupLines removes lines
        /// already counted before the GIG. For example, with pre-GIG paylines 3 and 7 and active
        /// lines on paylines 3 and 5, only payline 5's credits are counted.
        /// </summary>
        public override long GetTotalWinAmount()
        {
            int iMultiReelCounter = 0;
            int iResultSize = 0;
            long lWinAmount = 0;
            for(iResultSize = 0; iResultSize < pListReelSets.Size(); iResultSize++)
            {
                if(pListReelSets[iResultSize].GetIsActive())
                {
                    WinningLineInfo line;
                    PhantomArrayList<WinningLineInfo> currentWinningLines = pListReelSets[iResultSize].GetCurrentWinningLines();
                    CleanupLines(currentWinningLines);
                    for(iMultiReelCounter = 0; iMultiReelCounter < currentWinningLines.Size(); iMultiReelCounter++)
                    {
                        line = (currentWinningLines)[iMultiReelCounter];
                        lWinAmount += line.creditsWon;
                    }
                }
            }
            return lWinAmount;
        }

        /// <summary>
        /// For each pre-GIG line, removes at most one line with the same payline index, searching
        /// from the end; it edits the list it is given, so a pre-GIG list holding an index twice
        /// removes two lines.
        /// </summary>
        private void CleanupLines(PhantomArrayList<WinningLineInfo> lines)
        {
            for(int i = 0; i < winningLines_BeforeGIG.Size(); i++)
            {
                for(int j = lines.Size() - 1; j >= 0; j--)
                {
                    if(lines[j].paylineIndex == winningLines_BeforeGIG[i].paylineIndex)
                    {
                        lines.RemoveAt(j);
                        break;
                    }
                }
            }
        }

        #region Collectables

        public override bool CollectablesEnabled()
        {
            return true;
        }

        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);

            int i, j;
            // Collectables use the symbol set three after LOSING_SYMBOLS for both main reel sets.
            int symbolsetId = (int)BDAnimTileMaps.LOSING_SYMBOLS + 3;

            collectableInfo.SetReelSetInfo((int)BonusSetID.REEL_SET1, symbolsetId, -1);
            collectableInfo.SetReelSetInfo((int)BonusSetID.REEL_FS_SET1, symbolsetId, 1);

            // Loops over the ID range from GIG_REEL_1_1 to GIG_REEL_5_DRAGON_5, so those IDs must
            // be contiguous; every reel of each GIG set gets the MONEY filter.
            for(i = (int)BonusSetID.GIG_REEL_1_1; i <= (int)BonusSetID.GIG_REEL_5_DRAGON_5; i++)
            {
                HydraReelSet ReelSet = pListReelSets[i];
                for(j = 0; j < ReelSet.GetNumberOfReels(); j++)
                {
                    pSlotCollectablesManager.filterTableController.ReelFilterAdd(i, j, (int)Element.MONEY);
                }
            }
        }

        #endregion
        #region Free Spins
        /// <summary>
        /// Sets the transition state, clears free-spin state and lines, fades back to the base
        /// plate only after GIG-started free spins, and starts the state timer; with anti-cheat on,
        /// the free-spin tracked value is removed.
        /// </summary>
        public override void TransitionOutOfFreeSpins()
        {
            this.m_eGameState = GameStates.TRANSITION_OUT_OF_FREE_SPINS;
            ResetFreeSpinSpecificVariables();
            ClearWinningLines();
            if(this.bDoesGIGTriggeredFS)
            {
                FadeBackToBaseReelPlate(GetTransitionOutOfFreeSpinsFadeDuration());
            }
            this.m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
            if(CONFIG_AntiCheatEnabled)
            {
                valueTracker_FreeSpins.RemoveTrackedValue(freeSpinsTrackerHandle);
            }
        }

        protected override float GetTransitionOutOfFreeSpinsFadeDuration()
        {
            return 200f;
        }

        /// <summary>
        /// Insta-spins shorten the move out of free spins from 200 to 10.
        /// </summary>
        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            if (bInstaSpinsEnabled)
                return 10f;
            else
                return 200f;
        }

        /// <summary>
        /// A payout task with all three event flags off, queued after the free-spin bonus.
        /// </summary>
        private void AddPostPayFreeSpinPayoutEventToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation additional_payout = new BonusInformation();
            additional_payout.eTaskType = BonusRoundTasks.PAYOUT;
            additional_payout.bAddPaylinePayoutsEvent = false;
            additional_payout.bAddScatterPayoutsEvent = false;
            additional_payout.bAddBonusOnlyPayoutEvent = false;
            AddBonusToQueue(additional_payout, theQueue);
        }
        /// <summary>
        /// The free-spin line is added to the base set, then lines counted before the GIG are
        /// stripped from every active set before the base handler runs.
        /// </summary>
        protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
        {
            int iBlazingDragonReelSetsCounter;
            PhantomArrayList<WinningLineInfo> currentWinningLines;
            HydraReelSet pBaseGame = GetReelSet((int)BonusSetID.REEL_SET1);
            pBaseGame.AddWinningLine(line);

            for(iBlazingDragonReelSetsCounter = 0; iBlazingDragonReelSetsCounter < pListReelSets.Size(); iBlazingDragonReelSetsCounter++)
            {
                if(pListReelSets[iBlazingDragonReelSetsCounter].GetIsActive())
                {
                    currentWinningLines = pListReelSets[iBlazingDragonReelSetsCounter].GetCurrentWinningLines();
                    CleanupLines(currentWinningLines);
                }
            }
            base.AddFreeSpinWinInfoToRelevantPaylineList(line);
        }
        #endregion

        #region Post Free Spin GIG
        /// <summary>
        /// For each of the five GIG slots that were active, hides the plain set, then moves either
        /// the dragon set (mGIG_Reels[5 + i]) or the plain set (mGIG_Reels[i]) and its sprites to
        /// the recorded center and sets its three reel stops. For example, slot 2 as a dragon uses
        /// mGIG_Reels[7] with dragon sprites at index 2.
        /// </summary>
        protected void InitPostFreeSpinGIG()
        {
            pGIGBonusData = gigBonus_BD.GetGIGBonusData();

            for(int iGIGIndexer = 0; iGIGIndexer < 5; iGIGIndexer++)
            {
                if(pGIGBonusData[iGIGIndexer].GetIsActive())
                {
                    mGIG_Reels[iGIGIndexer].ReelSetForGameInGame.SetIsActive(false);
                    if(pGIGBonusData[iGIGIndexer].GetIsDragon())
                    {
                        mGIG_Reels[5 + iGIGIndexer].RepositionWithCenter(pGIGBonusData[iGIGIndexer].GetSetMidPosition());
                        pSprite_GIG_DragonReel[iGIGIndexer].SetMidPosition(pGIGBonusData[iGIGIndexer].GetSetMidPosition());
                        pSprite_GIG_DragonReelFrame[iGIGIndexer].SetMidPosition(pGIGBonusData[iGIGIndexer].GetSetMidPosition());
                        for(int i = 0; i < 3; i++)
                        {
                            mGIG_Reels[5 + iGIGIndexer].ReelSetForGameInGame.GetHydraSlotReel(i).SetReelPosition(pGIGBonusData[iGIGIndexer].GetReelStop(i));
                        }
                    }
                    else
                    {
                        mGIG_Reels[iGIGIndexer].RepositionWithCenter(pGIGBonusData[iGIGIndexer].GetSetMidPosition());
                        pSprite_GIG_Reel[iGIGIndexer].SetMidPosition(pGIGBonusData[iGIGIndexer].GetSetMidPosition());
                        pSprite_GIG_ReelFrame[iGIGIndexer].SetMidPosition(pGIGBonusData[iGIGIndexer].GetSetMidPosition());
                        for(int i = 0; i < 3; i++)
                        {
                            mGIG_Reels[iGIGIndexer].ReelSetForGameInGame.GetHydraSlotReel(i).SetReelPosition(pGIGBonusData[iGIGIndexer].GetReelStop(i));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses pGIGBonusData from InitPostFreeSpinGIG, so that must run first, as
        /// CalibrateNormalSpins does. For each active slot it shows the matching reel set with its
        /// payline cycle ended and fades in its reel and frame sprites.
        /// </summary>
        protected void ShowPostFreeSpinGIG()
        {
            for(int iPostFSGIGIndex = 0; iPostFSGIGIndex < 5; iPostFSGIGIndex++)
            {
                if(pGIGBonusData[iPostFSGIGIndex].GetIsActive())
                {
                    if(pGIGBonusData[iPostFSGIGIndex].GetIsDragon())
                    {
                        mGIG_Reels[5 + iPostFSGIGIndex].ReelSetForGameInGame.SetIsVisible(true);
                        mGIG_Reels[5 + iPostFSGIGIndex].ReelSetForGameInGame.EndPaylineCycle();
                    }
                    else
                    {
                        mGIG_Reels[iPostFSGIGIndex].ReelSetForGameInGame.SetIsVisible(true);
                        mGIG_Reels[iPostFSGIGIndex].ReelSetForGameInGame.EndPaylineCycle();
                    }
                    if(pGIGBonusData[iPostFSGIGIndex].GetIsDragon())
                    {
                        pSprite_GIG_DragonReel[iPostFSGIGIndex].SetFadeLevel(1f);
                        pSprite_GIG_DragonReelFrame[iPostFSGIGIndex].SetFadeLevel(1f);
                    }
                    else
                    {
                        pSprite_GIG_Reel[iPostFSGIGIndex].SetFadeLevel(1f);
                        pSprite_GIG_ReelFrame[iPostFSGIGIndex].SetFadeLevel(1f);
                    }
                }
            }
        }

        /// <summary>
        /// Sets creditsWon to 0 on every current line of the main set, which keeps the lines but
        /// removes their value from GetTotalWinAmount.
        /// </summary>
        private void CleanWinningLines()
        {
            int iBDLIGClearerCounter;
            PhantomArrayList<WinningLineInfo> currentWinningLines;
            currentWinningLines = GetAppropriateReelSet().GetCurrentWinningLines();
            for(iBDLIGClearerCounter = 0; iBDLIGClearerCounter < currentWinningLines.Size(); iBDLIGClearerCounter++)
            {
                currentWinningLines.At(iBDLIGClearerCounter).creditsWon = 0;
            }
        }
        #endregion Post Free Spin GIG

        #region Toggle Functions

        /// <summary>
        /// Copies CONFIG_IsCheatingEnabled to the math model once one exists.
        /// </summary>
        public override void HandleToggleCheating(SlotEvent e)
        {
            base.HandleToggleCheating(e);
            if(mathModel != null)
            {
                ((BlazingDragonsMathModel)mathModel).IsCheatingEnabled = CONFIG_IsCheatingEnabled;
            }
        }
        #endregion
    }
}
