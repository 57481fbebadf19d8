/*
 * Runs a five-reel, three-row, 30-line slot on the Hydra base class, with reel set 0 for the base
 * game and reel set 1 for free spins. As each reel lands, HandleReelLandedEvent plays a stop
 * sound, updates per-symbol trackers of "full" reels (all three visible rows one symbol id 0-4,
 * wilds allowed) through IsReelFull, may add anticipation delay, and then stops the next reel.
 * After the spin, AddPrePayBonusRoundsToQueue reads those trackers and the count of symbol 10 to
 * queue free spins (91, 92, 95), a retrigger (93) or a block pay (96). InitBonus and UpdateBonus
 * then drive each bonus, and UpdateGame plus the render overrides tick and draw the overlay
 * sprites those bonuses create. ResetSpinBasedVariables clears the trackers before each spin.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Mixteca
{
    /// <summary>
    /// These attributes turn off IL2CPP's null, array-bounds and divide-by-zero checks for the
    /// whole class. The fixed ranges used below must therefore hold: symbol ids 0-10, reels 0-4 and
    /// visible rows 1-3.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class MixtecaSlotGame : HydraReelSlotGame
{
        /// <summary>
        /// Shared fade and scale values. 0 means hidden and 1 means fully shown; the half value is
        /// used for the dimmer's fade level and for the normalised screen mid point.
        /// </summary>
        const float _FLOAT0 = 0f;
        const float _FLOAT1 = 1f;
        const float _FLOAT_HALF = 0.5f;

        #region Member Variables
        /// <summary>
        /// Duration in ms of the first leg of a block-pay slide, from the symbol's own column to
        /// just past its target column. ShowMixtecaBonus also uses it for the slide back.
        /// </summary>
        private const float _iMoveTime = 845f;
        /// <summary>
        /// Duration in ms of the short settle move from the overshoot point back onto the target
        /// column, queued straight after the main slide.
        /// </summary>
        private const float _iMoveBounceTime = 245f;
        /// <summary>
        /// Base delay in ms before ClearSprites drops the block-pay overlays. ShowMixtecaBonus adds
        /// twice the show offset to it, so a slid layout waits 5500 + 2 × 1345 = 8190 ms.
        /// </summary>
        private const float _fBlockPayTime = (5500);

        /// <summary>
        /// Symbol id (0-4) whose full-reel count passed 2. CheckForMixtecaBonus sets it, and
        /// ShowMixtecaBonus and the block-pay helpers index the trackers with it, so it must be a
        /// key there whenever bonus 96 runs. It is -1 between spins.
        /// </summary>
        private int _iBonusTriggeredSymbol;
        /// <summary>
        /// HydraTime timer handle, reused across calls so that restarting the music timer replaces
        /// the earlier one; -1 means none yet.
        /// </summary>
        int _iFreeSpinMusicTimerId;
        /// <summary>
        /// Timer handle for the delayed ClearSprites call after a block pay, reused the same way;
        /// -1 means none yet.
        /// </summary>
        int _iClearSpriteTimerId;

        // Symbols
        PhantomPoint _pMidPoint;
        /// <summary>
        /// One HydraSymbol per id 0-10 for each reel set. Because the two arrays hold separate
        /// instances, the base and free-spin sets can hold different animation comps and state.
        /// </summary>
        private HydraSymbol[] _pSymbols_Main;
        private HydraSymbol[] _pSymbols_Free;
        /// <summary>
        /// Never drawn. Its action queue serves only as a timer: code queues a dummy action and
        /// polls ActionsComplete to know when a wait has ended.
        /// </summary>
        PhantomSprite _sprite_DummyTimer;

        //Tracking
        private int[] _iPreviousFullReel;
        /// <summary>
        /// Reel index of the most recent reel that IsReelFull accepted in this spin, or -1. In the
        /// base game, anticipation runs only when the reel that just landed equals this value.
        /// </summary>
        private int _iTopPreviousFullReel;
        /// <summary>
        /// Maps symbol id to the reels, in landing order, that were full of that symbol.
        /// DoReelAnticipation uses it to place frames, and the block-pay code uses it to find the
        /// qualifying reels.
        /// </summary>
        private Dictionary<int, List<int>> _lFullReelsTracker;
        /// <summary>
        /// Maps symbol id to how many reels were full of it. A count above 2 triggers the block
        /// pay, and the count (3, 4 or 5) selects the block size and the pay table column.
        /// </summary>
        private Dictionary<int, int> _fullReelTrackerBySymbolId;

        //List
        private List<PhantomSprite> _pSpriteListSliding;
        /// <summary>
        /// Black boxes and the dimmer shown during block pay and the free-spin intro. During free
        /// spins they are drawn under the block sprites; in the base game they are drawn in the
        /// game overlay.
        /// </summary>
        private List<PhantomSprite> _pSpriteListBlockOut;
        /// <summary>
        /// Only the anticipation frames in this list are updated and drawn, so adding a frame here
        /// is what makes it visible. The list is cleared at each spin reset and when a block pay
        /// starts.
        /// </summary>
        private List<PhantomSprite> _pReelAnticipationSpriteListUpdate;
        /// <summary>
        /// One reusable anticipation frame per reel (0-4), each cloned from the same comp so that
        /// each can animate and be coloured on its own.
        /// </summary>
        PhantomSprite[] _pReelAnticipationSpriteList;

        private MixtecaAssetMap _assetMap_Mixteca;
        public HydraVelranexAssetMap _assetMap_VelranexBase;

        /// <summary>
        /// Per-line clones of bonus swirl animations for bonus symbols on reels 1-3. It is rebuilt
        /// each time a winning line is shown.
        /// </summary>
        private List<PhantomSprite> _pSprite_list_Bonus_Swirl;

        // [X]
        PhantomSprite _pSprite_8FreeGames = null;
        PhantomSprite _pSprite_8FreeGames_Cycle = null;
        PhantomSprite _pSprite_PressToStart = null;
        /// <summary>
        /// Never drawn. It acts as a scheduler for queued sounds (three-stack, hyper-spin, slide
        /// and intro music), so stopping or overriding those sounds goes through this sprite.
        /// </summary>
        PhantomSprite _pSprite_AnticipationSound = null;
        PhantomSprite _pSpriteBlock = null;
        PhantomSprite _pSpriteBlockParticle = null;
        PhantomSprite _pSpriteBlockSymbol = null;
        PhantomSprite _pSpriteCreditStar = null;

        /// <summary>
        /// Clip rectangle for the block particle. ShowMixtecaBonus recentres it on the block, sized
        /// for the bonus reel count.
        /// </summary>
        PhantomRect _pBlockParticleRect = default(PhantomRect);
        /// <summary>
        /// Full-size coloured box faded to half opacity to darken the reels behind the free-spin
        /// intro and behind block pays.
        /// </summary>
        PhantomSprite _pSpriteDimmer = null;

        /// <summary>
        /// Set while a block pay is on screen; it stops normal symbol blinking in
        /// HandleShowWinningLine. ClearSprites and the spin reset set it back to false.
        /// </summary>
        bool _bDoingBlockPay = false;

        /// <summary>
        /// Running total of bonus symbols (id 10) landed so far this spin. It picks which reel-stop
        /// sample plays.
        /// </summary>
        private int _iBonusSymbolCount = 0;
        /// <summary>
        /// Sub-state of the free-spin intro run by InitFS and UpdateFS: 97 counting the scatter
        /// pay, 99 waiting for the player, 100 finishing; -1 before the first intro.
        /// </summary>
        private int _iSubState;
        #endregion

        #region Constructor
        public MixtecaSlotGame() : base()
        {

        }
        #endregion
        public override PhantomSample GetIntroMusic()
        {
            return _assetMap_Mixteca._pSample_M_GameIntro;
        }
        #region Init functions

        /// <summary>
        /// Runs before any assets load, so only plain state is created here. The sprite arrays and
        /// lists must exist before InitPhantomSprites and the update loop touch them.
        /// </summary>
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();

            // Eleven slots, one per symbol id 0-10, even though IsReelFull only writes ids 0-4.
            _iPreviousFullReel = new int[11];
            _iTopPreviousFullReel = -1;
            _iSubState = -1;
            _iFreeSpinMusicTimerId = -1;
            _iClearSpriteTimerId = -1;

            _bDoingBlockPay = false;
            _pMidPoint = new PhantomPoint(_FLOAT_HALF, _FLOAT_HALF);
            _sprite_DummyTimer = new PhantomSprite();
            _lFullReelsTracker = new Dictionary<int, List<int>>();
            _fullReelTrackerBySymbolId = new Dictionary<int, int>();
            _pSpriteListBlockOut = new List<PhantomSprite>();
            _pReelAnticipationSpriteListUpdate = new List<PhantomSprite>();
            _pSpriteListSliding = new List<PhantomSprite>();
            // Five slots, one anticipation frame per reel; InitPhantomSprites fills them.
            _pReelAnticipationSpriteList = new PhantomSprite[5];
            _pSprite_AnticipationSound = new PhantomSprite();
            _pSprite_list_Bonus_Swirl = new List<PhantomSprite>();

            m_iNumberOfPaylines = 30;
            m_iPaylinesBetCount = 30;
            m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;

            // Sets every previous-full-reel entry to -1, so the first full reel of a spin starts a
            // new run.
            UpdatePreviousFullReel();
        }

        /// <summary>
        /// The Dictionary indexer throws KeyNotFoundException if either named bundle is missing, so
        /// both bundles must be loaded before this runs.
        /// </summary>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

            _assetMap_Mixteca = new MixtecaAssetMap(pLoadedBundles["Mixteca.unity3d"], stageWidth, stageHeight);
            _assetMap_VelranexBase = new HydraVelranexAssetMap(pLoadedBundles["VelranexProView.unity3d"], stageWidth, stageHeight);
        }

        /// <summary>
        /// Needs _assetMap_Mixteca from InitAssetBundles for its math loader. The MixtecaMathModel
        /// built here is later cast back for reel probabilities, block pay tables and cheats.
        /// </summary>
        public override void InitMathModel()
        {
            base.InitMathModel();

            mathModel = new MixtecaMathModel();
            mathModel.SetMathLoader(_assetMap_Mixteca.mathLoader);
            mathModel.InitMathVars();
        }

        /// <summary>
        /// Builds both symbol arrays from the math model's pays and the asset map's animations, so
        /// InitMathModel must already have run. Every symbol uses the size of coordinate rect 20.
        /// </summary>
        protected override void InitSymbolLists()
        {
            PhantomRect pMidRect = _assetMap_Mixteca.Coords.GetRect(20);
            _pSymbols_Main = new HydraSymbol[11];
            _pSymbols_Free = new HydraSymbol[11];

            int iIndex = 0;
            for (iIndex = 0; iIndex < 11; iIndex++)
            {
                HydraSymbol pMainSymbol = new HydraSymbol(iIndex, new AnimatingTileMap(), pMidRect.w, pMidRect.h);
                pMainSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(iIndex));
                pMainSymbol.SetAECompAsSymbolAnimation(_assetMap_Mixteca._animatinAEComp_MainSymbols[iIndex]);
                _pSymbols_Main[iIndex] = pMainSymbol;


                HydraSymbol pFreeSymbol = new HydraSymbol(iIndex, new AnimatingTileMap(), pMidRect.w, pMidRect.h);
                pFreeSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(iIndex));
                pFreeSymbol.SetAECompAsSymbolAnimation(_assetMap_Mixteca._animatinAEComp_FreeSymbols[iIndex]);
                _pSymbols_Free[iIndex] = pFreeSymbol;

            }

            // Ids 0 and 10 replace the animation comp set in the loop. Id 0 becomes wild and id 10
            // becomes bonus and scatter; the reel checks and bonus counts rely on exactly these
            // ids.
            _pSymbols_Main[0].SetAECompAsSymbolAnimation(_assetMap_Mixteca._aeComp_SYM_WILDFrame);
            _pSymbols_Main[10].SetAECompAsSymbolAnimation(_assetMap_Mixteca._aeComp_SYM_BONUS_SWIRL);

            _pSymbols_Main[0].SetWildBehavior(true, true);
            _pSymbols_Main[10].SetIsBonusSymbol(true);
            _pSymbols_Main[10].SetIsScatterSymbol(true);

            _pSymbols_Free[0].SetAECompAsSymbolAnimation(_assetMap_Mixteca._aeComp_SYM_WILDFrame);
            _pSymbols_Free[10].SetAECompAsSymbolAnimation(_assetMap_Mixteca._aeComp_SYM_BONUS_SWIRL);

            _pSymbols_Free[0].SetWildBehavior(true, true);
            _pSymbols_Free[10].SetIsBonusSymbol(true);
            _pSymbols_Free[10].SetIsScatterSymbol(true);
        }

        /// <summary>
        /// The reel plate starts fully visible; every other overlay starts at fade 0 and becomes
        /// visible only through queued fades.
        /// </summary>
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            /// REEL PLATE ANIMATING SPRITE
            spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Mixteca._aeComp_BKG_BG, _pMidPoint, 1f);
            spriteFreeSpinReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Mixteca._aeComp_BKG_FS, _pMidPoint, 0f);
            _pSprite_8FreeGames = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Mixteca._aeComp_CEL_8FreeGames, _pMidPoint, 0f);
            _pSprite_8FreeGames_Cycle = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Mixteca._aeComp_CEL_8FreeGames_Cycle, _pMidPoint, 0f);
            _pSprite_PressToStart = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Mixteca.Texture_Press_To_Start, _assetMap_Mixteca.Coords.GetMidPoint(7), 0f);

            for (int iCounter = 0; iCounter < 5; iCounter++)
            {
                // Each reel's frame gets its own clone of the anticipation comp, so frames on
                // different reels can be coloured and faded independently.
                PhantomSprite newSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Mixteca._aeComp_BKG_Antic_Frame.Clone(), _pMidPoint, 0f);
                _pReelAnticipationSpriteList[iCounter] = newSprite;
            }

            _pBlockParticleRect = _assetMap_Mixteca.Coords.GetRect(8);
            _pSpriteDimmer = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, _pMidPoint, _FLOAT0);
            _pSpriteDimmer.SetDesiredDimensions(_FLOAT1, _FLOAT1);
        }

        /// <summary>
        /// Paychart content is loaded on demand under the game name.
        /// </summary>
        protected override HydraPaychart GetNewHydraPaychart()
        {
            return new HydraOnDemandPaychart("Mixteca");
        }

        /// <summary>
        /// The opened paychart is drawn inside coordinate rect 1 and has no open sound of its own;
        /// the handlers below play a button click instead.
        /// </summary>
        public override void InitPaycharts()
        {
            base.InitPaycharts();

            PhantomRect pMiddleOrigDrawRect = _assetMap_Mixteca.Coords.GetRect(1);
            HydraPaychart pOpenedPaychart = m_pPaychartObject;

            pOpenedPaychart.SetPayglassDrawRect(pMiddleOrigDrawRect);
            pOpenedPaychart.SetPaychartOpenSound(null);
        }

        /// <summary>
        /// The four paychart handlers only play the shared click sound and do not call the base
        /// handlers.
        /// </summary>
        public override void HandleShowPaycharts(SlotEvent e)
        {
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleNextPaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        /// <summary>
        /// Loads the 30-line shapes and colours from a named text asset into pPaylineConfigData,
        /// which InitReelSets reads next.
        /// </summary>
        public override void InitPaylineRenderer()
        {
            base.InitPaylineRenderer();

            PaylineConfigDataDef hAssetData_PaylineConfig = _assetMap_Mixteca.GetTextAssetData("PaylineConfiguration_30_Lines_Mixteca");
            pPaylineConfigData = new PaylineConfigData(hAssetData_PaylineConfig);
        }

        /// <summary>
        /// Set 0 (main symbols) and set 1 (free symbols) share paylines but take reel probabilities
        /// from the math model by set id. Only set 0 is switched on at start, since InitReelSet
        /// leaves every set off.
        /// </summary>
        protected override void InitReelSets()
        {
            InitReelSet(0, m_iBetPerLine, _pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((MixtecaMathModel)mathModel).GetReelProbsForSet(0));
            InitReelSet(1, m_iBetPerLine, _pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((MixtecaMathModel)mathModel).GetReelProbsForSet(1));

            ToggleReelSet(0, true);
        }

        /// <summary>
        /// Turns the set's activity, visibility and line broadcasting on or off together.
        /// </summary>
        private void ToggleReelSet(int iSetID, bool isEnabled)
        {
            pListReelSets.At(iSetID).SetIsActive(isEnabled);
            pListReelSets.At(iSetID).SetIsVisible(isEnabled);
            pListReelSets.At(iSetID).SetDoBroadcastLineInfo(isEnabled);
        }

        /// <summary>
        /// Each new set is wired to this class's reel-landed handler and payout multiplier, then
        /// created switched off. Callers turn on the set they want.
        /// </summary>
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            float fPaylineThickness = 9f;

            int iReelID;
            HydraReelSet pSet = new HydraReelSet(ShowAsCash);
            pSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            pSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            pSet.SetReelSetID(iSetID);
            pSet.AttachPaylineShapes(paylines);
            pSet.AttachPaylineColors(paylineColors);
            pSet.SetBetPerLine(betPerLine);
            pSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            MixtecaPaylineRenderer paylineRenderer = new MixtecaPaylineRenderer(assetMap_HydraBase.paylineDrawable, null);
            paylineRenderer.SetPaylineThickness(fPaylineThickness);
            paylineRenderer.SetHighlighterThickness(fPaylineThickness);
            pSet.AttachPaylineRenderer(paylineRenderer);

            //We only want reel set 0 to be on.
            pSet.SetIsActive(false);
            pSet.SetIsVisible(false);
            pSet.SetDoBroadcastLineInfo(false);

            for (iReelID = 0; iReelID < 5; iReelID++)
            {
                // Each reel shows 3 rows. Bounce is turned off so that a reel stops at once, and
                // HandleReelLandedEvent then chains the next stop itself.
                HydraSlotReel reel = new HydraSlotReel(iReelID, symbols, reelProbs[iReelID], 3, GetRectForReel(iReelID), true);
                reel.SetBounceEnabled(false);
                reel.SetUseDirectSymbolSizeOption(true);
                pSet.Add(reel);
            }
            // Init must run after all five reels are added and before the set joins pListReelSets.
            pSet.Init();
            pListReelSets.Add(pSet);
        }

        public override bool CollectablesEnabled()
        {
            return true;
        }

        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);
            collectableInfo.SetReelSetInfo(0, 15, -1);
            collectableInfo.SetReelSetInfo(1, 15, 92);
        }

        /// <summary>
        /// Cycling winning lines every 5 ms under insta-spins skips the display almost at once;
        /// otherwise each line shows for 3 s.
        /// </summary>
        public override float GetPaylineCycleInterval()
        {
            return (bInstaSpinsEnabled == true) ? 5f : 3000f;
        }

        /// <summary>
        /// The base class draws the line first; this then adds blinking and swirl effects for the
        /// line at currentShowingIndex. Clearing the swirl list first keeps only the current line's
        /// swirls alive.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            base.HandleShowWinningLine(e);
            float _fTime = PhantomUtil.PhantomGetTimeMS();

            // [o] Special winning line rendering:
            SlotEventShowWinningLine args = e as SlotEventShowWinningLine;
            _pSprite_list_Bonus_Swirl.Clear();

            WinningLineInfo line = args.winningLines.At(args.currentShowingIndex);
            for (int i = 0; i < line.winningSymbolCount; i++)
            {
                HydraSymbol symbol = line.GetSymbolsInPayline().At(i);
                symbol.SetSymbolAsDirty();
                // Symbols that are neither wild nor bonus blink, but not during a block pay. Royal
                // ids 5-9 blink comp layer 2, and the rest blink layer 1.
                if (!symbol.SymbolIsWild() && !symbol.IsBonusSymbol() && _bDoingBlockPay == false)
                {
                    PhantomSprite animSymbol = symbol.GetAECompSymbolAnimations().At(0);
                    int iBlinkIndex = IsRoyalSymbol(symbol) ? 2 : 1;
                    BlinkSymbol(animSymbol, _fTime, iBlinkIndex, line);
                }
                else if (symbol.IsBonusSymbol() &&
                    symbol.SymbolPosition.reel > 0 &&
                    symbol.SymbolPosition.reel < 4)
                {
                    symbol.GetAECompSymbolAnimations().At(1).SetVisible(false);
                    PhantomSprite pSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(symbol.GetAECompSymbolAnimations().At(1).GetAEComp().Clone(), symbol.GetMidPosition(), _FLOAT1);
                    pSprite.QueueFade(_fTime, _FLOAT0, _FLOAT1, _FLOAT0);
                    pSprite.QueueStartAnimation(_fTime);
                    _pSprite_list_Bonus_Swirl.Add(pSprite);
                }
            }
        }

        /// <summary>
        /// Clears the sprite's queue, then toggles the layer six times at 450 ms steps. Starting at
        /// t, the layer is off at t+450, on at t+900, and so on, and ends back on at t+2700.
        /// </summary>
        private void BlinkSymbol(PhantomSprite pSprite, float fTime, int iBlinkLayerID, WinningLineInfo pLine)
        {
            pSprite.ClearActionsQueue();

            // [X] Hacked blinking
            fTime += 450f;
            pSprite.QueueDisableAECompLayer(fTime, iBlinkLayerID, true);

            fTime += 450f;
            pSprite.QueueDisableAECompLayer(fTime, iBlinkLayerID, false);

            fTime += 450f;
            pSprite.QueueDisableAECompLayer(fTime, iBlinkLayerID, true);

            fTime += 450f;
            pSprite.QueueDisableAECompLayer(fTime, iBlinkLayerID, false);

            fTime += 450f;
            pSprite.QueueDisableAECompLayer(fTime, iBlinkLayerID, true);

            fTime += 450f;
            pSprite.QueueDisableAECompLayer(fTime, iBlinkLayerID, false);
        }

        /// <summary>
        /// Ids 5 through 9 count as royal. For example, 7 returns true and 4 returns false.
        /// </summary>
        private bool IsRoyalSymbol(HydraSymbol pSymbol)
        {
            int iSymbolId = pSymbol.GetIndex();
            if (iSymbolId >= 5 &&
                iSymbolId <= 9)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Win amounts and count-up times are paired by index, so the two arrays must stay the same
        /// length (18 each). Main particle systems and their looping are set up for celebration
        /// levels 1-3.
        /// </summary>
        public override void InitCelebrations()
        {
            MixtecaCelebrations pCelebManager = new MixtecaCelebrations(ShowAsCash);

            int[] iWinAmounts = new int[] { 0, 9, 17, 25, 33, 41, 65, 97, 129, 161, 201, 241, 281, 520, 800, 1250, 1500, 1750 };
            float[] fCountupTimes = new float[] { 310f, 770f, 1030f, 1880f, 2300f, 3340f, 4290f, 6280f, 6625f, 7130f, 8350f, 9730f, 12920f, 14800f, 18248f, 19800f, 29800f, 44800f };

            pCelebManager.SetPlayTrailingAudioForBangups(true);
            pCelebManager.SetWinAmountsAndCountupDurations(iWinAmounts, fCountupTimes);

            pCelebManager.SetThreshold(0, 1e-20f);
            pCelebManager.SetThreshold(1, 25f);
            pCelebManager.SetThreshold(2, 50f);
            pCelebManager.SetThreshold(3, 3.402823e+31f);

            pCelebManager.AddMainParticleSystem(_assetMap_Mixteca._pParticle_Coins, 1);
            pCelebManager.AddMainParticleSystem(_assetMap_Mixteca._pParticle_CoinsAndGems, 2);
            pCelebManager.AddMainParticleSystem(_assetMap_Mixteca._pParticle_CoinsAndGems, 3);

            pCelebManager.InitFreeSpinSamples(_assetMap_Mixteca._pSample_feature_music, null, null);
            pCelebManager.SetFreeSpinMusicFadeInDuration(125f);
            pCelebManager.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);
            pCelebManager.SetMainAreaParticleSystemToLoopWithDelay(1, true, 2500f);
            pCelebManager.SetMainAreaParticleSystemToLoopWithDelay(2, true, 2500f);
            pCelebManager.SetMainAreaParticleSystemToLoopWithDelay(3, true, 2500f);

            pCelebManager.InitBaseSamples(_assetMap_Mixteca._pBangups, null);
            pCelebManager.SetBangupFadeOutDuration(500f);
            pSlotCelebrationManager = pCelebManager;
        }
        /// <summary>
        /// Stops the hyper-spin sample that DoReelAnticipation may have queued on the sound sprite,
        /// so a skill stop silences the anticipation loop.
        /// </summary>
        public override void DoSkillStop()
        {
            base.DoSkillStop();
            _pSprite_AnticipationSound.QueueStopSound(PhantomUtil.PhantomGetTimeMS(), _assetMap_Mixteca._pSample_hyper_spin_2_2);
        }
        #endregion

        #region Game Flow Functions

        public override void SetupPostSpinVariables()
        {
            base.SetupPostSpinVariables();
        }

        /// <summary>
        /// Runs before each spin. It clears all full-reel tracking, the bonus trigger and the
        /// overlay lists, so nothing from the last spin affects reel landing.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            _iTopPreviousFullReel = -1;
            UpdatePreviousFullReel();
            _lFullReelsTracker.Clear();
            _fullReelTrackerBySymbolId.Clear();
            _pSpriteListSliding.Clear();
            _pSpriteListBlockOut.Clear();
            _pReelAnticipationSpriteListUpdate.Clear();
            _iBonusTriggeredSymbol = -1;
            _iBonusSymbolCount = 0;
            _bDoingBlockPay = false;
            _pSprite_list_Bonus_Swirl.Clear();
			
            if (IsDoingFreeSpins)
            {
                pSlotCelebrationManager.FadeOutFreeSpinMusic(50f, 100);
            }
			
            // The block sprites are not set back to null, so UpdateGame and
            // RenderSymbolOverlayLayer keep calling them. Clearing their queues and fading them to
            // 0 hides them instead.
            if (_pSpriteBlock != null)
            {
                _pSpriteBlock.ClearActionsQueue();
                _pSpriteBlock.SetFadeLevel(_FLOAT0);
            }
            if (_pSpriteBlockParticle != null)
            {
                _pSpriteBlockParticle.ClearActionsQueue();
                _pSpriteBlockParticle.SetFadeLevel(_FLOAT0);
            }
            if (_pSpriteBlockSymbol != null)
            {
                _pSpriteBlockSymbol.ClearActionsQueue();
                _pSpriteBlockSymbol.SetFadeLevel(_FLOAT0);
            }
            if (_pSpriteCreditStar != null)
            {
                _pSpriteCreditStar.ClearActionsQueue();
                _pSpriteCreditStar.SetFadeLevel(_FLOAT0);
            }
        }

        private void UpdatePreviousFullReel()
        {
            for (int iReelId = 0; iReelId < 11; iReelId++)
            {
                _iPreviousFullReel[iReelId] = -1;
            }
        }

        /// <summary>
        /// Called for each reel as it lands. It updates the full-reel state, works out the delay
        /// before the next reel stops, plays a stop sound, and stops reel+1. The last reel stops
        /// nothing more.
        /// </summary>
        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            // [o] Winning line things
            HydraReelSet pSet = GetReelSet(reelSetID);
            HydraSlotReel pSlotReel = pSet.GetReel(reelID);

            float fDelayTime = 50;
            // IsReelFull runs before the anticipation check, so _iTopPreviousFullReel already
            // includes this reel. For example, if base-game reels 0 and 1 are full of symbol 3,
            // landing reel 1 makes the top index 1 and anticipation runs for reel 1.
            bool isReelFull = IsReelFull(pSlotReel, reelID);
            // In free spins, anticipation is checked on every reel. In the base game, it is
            // checked only when this reel just extended a full run.
            if (IsDoingFreeSpins)
            {
                fDelayTime += DoReelAnticipation(reelID);
            }
            else
            {
                if (_iTopPreviousFullReel == reelID)
                {
                    fDelayTime += DoReelAnticipation(reelID);
                }
            }

            int iBonusSymbolsCount = GetNumberOfBonusSymbolsOnReel(reelSetID, reelID);
            if (iBonusSymbolsCount > 0)
            {
                _iBonusSymbolCount += iBonusSymbolsCount;
                // The sample follows the running total for the spin: 1, 2 and 3 bonus symbols each
                // get their own sample, and a fourth or later gets the plain stop sample. Two
                // bonus symbols on one reel jump the total by 2.
                switch (_iBonusSymbolCount)
                {
                    case 1:
                        _assetMap_Mixteca._pSample_reel_stop_1.Play();
                        break;
                    case 2:
                        _assetMap_Mixteca._pSample_reel_stop_2.Play();
                        break;
                    case 3:
                        _assetMap_Mixteca._pSample_reel_stop_3.Play();
                        break;
                    default:
                        _assetMap_Mixteca._pSample_reel_stop.Play();
                        break;
                }
            }
            else
            {
                _assetMap_Mixteca._pSample_reel_stop.Play();
            }


            if (reelID < pSet.GetNumberOfReels() - 1)
            {
                pSet.StopReel(reelID + 1, fDelayTime);
            }
        }

        /// <summary>
        /// Decides whether a landed reel is full of one symbol id 0-4 and updates the trackers. It
        /// returns true when the reel was counted. In the base game a run must continue from the
        /// symbol's previous full reel or start fresh; free spins accept any full reel.
        /// </summary>
        private bool IsReelFull(HydraSlotReel pSlotReel, int iReelId)
        {
            bool doesReelHaveClump = CheckReelHasClump(pSlotReel);
            int symbolIndex = GetClumpSymbolImageIndex(pSlotReel);

            // CheckReelHasClump already rejects ids above 4. The check on the symbol index also
            // covers a reel of three wilds, where GetClumpSymbolImageIndex returns row 3's index.
            if (symbolIndex >= 0 &&
                symbolIndex < 5 &&
                doesReelHaveClump == true)
            {
                if (IsDoingFreeSpins == true ||
                    _iPreviousFullReel[symbolIndex] + 1 == iReelId ||
                    _iPreviousFullReel[symbolIndex] == -1)
                {
                    // A fresh base-game run (previous entry -1, so -1 + 1 differs from this reel
                    // unless it is reel 0) wipes all tracking, unless some symbol already has 3 or
                    // more full reels. For example, reels 0-1 full of 3 then reel 2 full of 4
                    // resets to track only 4. This check also sets _iBonusTriggeredSymbol as a
                    // side effect.
                    if (!IsDoingFreeSpins && _iPreviousFullReel[symbolIndex] + 1 != iReelId && !CheckForMixtecaBonus())
                    {
                        UpdatePreviousFullReel();
                        _fullReelTrackerBySymbolId.Clear();
                        _lFullReelsTracker.Clear();
                    }

                    if (_iPreviousFullReel[symbolIndex] == -1)
                    {
                        _iPreviousFullReel[symbolIndex] = iReelId;
                    }

                    //Count and add the reels for each symbolIndex
                    if (_fullReelTrackerBySymbolId.ContainsKey(symbolIndex))
                    {
                        _fullReelTrackerBySymbolId[symbolIndex]++;
                    }
                    else
                    {
                        _fullReelTrackerBySymbolId[symbolIndex] = 1;
                    }

                    if (_lFullReelsTracker.ContainsKey(symbolIndex))
                    {
                        _lFullReelsTracker[symbolIndex].Add(iReelId);
                    }
                    else
                    {
                        _lFullReelsTracker[symbolIndex] = new List<int>();
                        _lFullReelsTracker[symbolIndex].Add(iReelId);
                    }
                    // [X] Add to Three stack
                    if (iReelId == 4)
                    {
                        var ftrackerKeys = _fullReelTrackerBySymbolId;
                        var keys = new List<int>(ftrackerKeys.Keys);
                        for (var i = 0; i < keys.Count; i++)
                        {
                            if (ftrackerKeys[keys[i]] > 2 && symbolIndex == keys[i])
                            {
                                _pSprite_AnticipationSound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), _assetMap_Mixteca._pSample_three_stack_sound);
                                break;
                            }
                        }
                    }

                    _iPreviousFullReel[symbolIndex] = iReelId;
                    _iTopPreviousFullReel = iReelId;
                    return true;
                }
            }
            // A base-game reel 0 or 1 that is not counted breaks every possible run, so all
            // tracking resets. From reel 2 on, the trackers are kept, so a run of 3 already built
            // survives later misses.
            if (!IsDoingFreeSpins && iReelId < 2)
            {
                UpdatePreviousFullReel();
                _fullReelTrackerBySymbolId.Clear();
                _lFullReelsTracker.Clear();
            }
            return false;
        }

        /// <summary>
        /// True when visible rows 1-3 hold ids no higher than 4 and every pair of rows either
        /// matches or has a wild in it. For example, rows 3, wild, 3 pass; rows 3, 4, 3 fail at the
        /// first pair.
        /// </summary>
        private bool CheckReelHasClump(HydraSlotReel pSlotReel)
        {
            if (pSlotReel.GetSymbolImageIndex(1) > 4
                || pSlotReel.GetSymbolImageIndex(2) > 4
                || pSlotReel.GetSymbolImageIndex(3) > 4)
            {
                return false;
            }
            if (pSlotReel.GetSymbolImageIndex(1) != pSlotReel.GetSymbolImageIndex(2) &&
                !pSlotReel.GetHydraSymbolOnRow(1).SymbolIsWild() &&
                !pSlotReel.GetHydraSymbolOnRow(2).SymbolIsWild())
            {
                return false;
            }
            if (pSlotReel.GetSymbolImageIndex(1) != pSlotReel.GetSymbolImageIndex(3) &&
                !pSlotReel.GetHydraSymbolOnRow(1).SymbolIsWild() &&
                !pSlotReel.GetHydraSymbolOnRow(3).SymbolIsWild())
            {
                return false;
            }
            if (pSlotReel.GetSymbolImageIndex(2) != pSlotReel.GetSymbolImageIndex(3) &&
                !pSlotReel.GetHydraSymbolOnRow(2).SymbolIsWild() &&
                !pSlotReel.GetHydraSymbolOnRow(3).SymbolIsWild())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the id of the first non-wild row from the top. If rows 1 and 2 are wild, it
        /// returns row 3's id, even when row 3 is wild too.
        /// </summary>
        private int GetClumpSymbolImageIndex(HydraSlotReel pSlotReel)
        {
            if (!pSlotReel.GetHydraSymbolOnRow(1).SymbolIsWild())
            {
                return pSlotReel.GetSymbolImageIndex(1);
            }
            else if (!pSlotReel.GetHydraSymbolOnRow(2).SymbolIsWild())
            {
                return pSlotReel.GetSymbolImageIndex(2);
            }
            return pSlotReel.GetSymbolImageIndex(3);
        }

        /// <summary>
        /// Row 0 is a buffer above the window, so counting runs over rows 1 to the visible row
        /// count.
        /// </summary>
        protected virtual int GetNumberOfBonusSymbolsOnReel(int iSetID, int iReelID)
        {
            int iCount = 0;

            // Ignore buffers
            for (int iRowId = 1; iRowId < pListReelSets[iSetID].GetNumberOfVisibleRowsForReel(iReelID) + 1; iRowId++)
            {
                HydraSymbol pHydraImage = pListReelSets[iSetID].GetHydraSymbolImage(iReelID, iRowId);
                if (pHydraImage.IsBonusSymbol())
                    iCount++;
            }
            return iCount;
        }

        /// <summary>
        /// Lights coloured frames on every reel of any symbol already full on 2 or more reels, and
        /// queues the three-stack and hyper-spin sounds. It returns extra delay in ms for the next
        /// reel: 2081 when frames were shown, else 0.
        /// </summary>
        private float DoReelAnticipation(int iReelLandedId)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (bInstaSpinsEnabled == false)
            {
                _pSprite_AnticipationSound.QueueStopSound(fTime, _assetMap_Mixteca._pSample_hyper_spin_2_2);
                fTime += _assetMap_Mixteca._pSample_reel_stop.GetSampleLength();
            }
            float time = 0;
            // [X] 3 stack last reel don't play anticipation
            if (iReelLandedId == 4)
            {
                return time;
            }

            var keys = new List<int>(_lFullReelsTracker.Keys);
            if (bInstaSpinsEnabled == false)
            {
                for (int iCountSymbol = 0; iCountSymbol < keys.Count; iCountSymbol++)
                {
                    var key = keys[iCountSymbol];
                    var ids = _lFullReelsTracker[key];
                    // Each symbol with at least two full reels gets its frames on those reels.
                    // Frames show at once and hide after 55% of the three-stack sample. The
                    // three-stack sound plays now and, without a skill stop, hyper-spin starts at
                    // 85% of it.
                    if (ids.Count > 1)
                    {
                        fTime = PhantomUtil.PhantomGetTimeMS();
                        // During a skill stop no frames are shown and the returned delay stays 0,
                        // but the three-stack sound is still queued.
                        if (m_bDoingSkillStop == false)
                        {
                            for (int iCounter = 0; iCounter < ids.Count; iCounter++)
                            {
                                _pReelAnticipationSpriteList[ids[iCounter]].SetMidPosition(GetRectForReel(ids[iCounter]).Center());
                                _pReelAnticipationSpriteList[ids[iCounter]].SetColor(GetAnticipationColorBySymbol(keys[iCountSymbol]));
                                _pReelAnticipationSpriteList[ids[iCounter]].QueueFade(fTime, _FLOAT0, _FLOAT1, _FLOAT0);
                                _pReelAnticipationSpriteList[ids[iCounter]].QueueFade(fTime + _assetMap_Mixteca._pSample_three_stack_sound.GetSampleLength() * .55f, _FLOAT1, _FLOAT0, _FLOAT0);
                                _pReelAnticipationSpriteListUpdate.Add(_pReelAnticipationSpriteList[ids[iCounter]]);
                                time = 2081f;
                            }
                        }
                        _pSprite_AnticipationSound.QueuePlaySound(fTime, _assetMap_Mixteca._pSample_three_stack_sound);
                        if (m_bDoingSkillStop == false)
                        {
                            _pSprite_AnticipationSound.QueuePlaySound(fTime + _assetMap_Mixteca._pSample_three_stack_sound.GetSampleLength() * .85f, _assetMap_Mixteca._pSample_hyper_spin_2_2);
                        }
                    }
                }
            }


            return time;
        }

        /// <summary>
        /// Frame and block colour by symbol id. The alpha argument is 0 for each case, and any id
        /// other than 2-4, including 0, falls back to the same colour as id 1.
        /// </summary>
        private PhantomColor GetAnticipationColorBySymbol(int iSymbolId)
        {
            PhantomColor pColor;
            switch (iSymbolId)
            {
                case 1:
                    pColor = new PhantomColor(243f / 255f, 220f / 255f, 30f / 255f, 0f);
                    break;
                case 2:
                    pColor = new PhantomColor(242f / 255f, 78f / 255f, 241f / 255f, 0f);
                    break;
                case 4:
                    pColor = new PhantomColor(255f / 255f, 7f / 255f, 7f / 255f, 0f);
                    break;
                case 3:
                    pColor = new PhantomColor(0f / 255f, 197f / 255f, 219f / 255f, 0f);
                    break;
                default:
                    pColor = new PhantomColor(243f / 255f, 220f / 255f, 30f / 255f, 0f);
                    break;
            }
            return pColor;
        }
        #endregion

        #region Cheat functions
        /// <summary>
        /// Adds a free-spin cheat that lands bonus symbol 10 on reels 1-3 of each set, with reels 0
        /// and 4 at stop 0. It also adds buttons to end free spins and to cycle the clump choices
        /// passed to the math model.
        /// </summary>
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            int[][][] iFreeSpinArray = new int[2][][];
            for (int csetid = 0; csetid < 2; csetid++)
            {
                iFreeSpinArray[csetid] = new int[5][];
                for (int creelid = 0; creelid < 5; creelid++)
                {
                    iFreeSpinArray[csetid][creelid] = new int[1];
                }
            }

            HydraReelSet pFreeSpinSet = pListReelSets.At(0);
            iFreeSpinArray[0][0][0] = 0;
            iFreeSpinArray[0][1][0] = pFreeSpinSet.GetReel(1).GetRandomReelStopForDesiredLandingSymbol(10);
            iFreeSpinArray[0][2][0] = pFreeSpinSet.GetReel(2).GetRandomReelStopForDesiredLandingSymbol(10);
            iFreeSpinArray[0][3][0] = pFreeSpinSet.GetReel(3).GetRandomReelStopForDesiredLandingSymbol(10);
            iFreeSpinArray[0][4][0] = 0;
            pFreeSpinSet = pListReelSets.At(1);
            iFreeSpinArray[1][0][0] = 0;
            iFreeSpinArray[1][1][0] = pFreeSpinSet.GetReel(1).GetRandomReelStopForDesiredLandingSymbol(10);
            iFreeSpinArray[1][2][0] = pFreeSpinSet.GetReel(2).GetRandomReelStopForDesiredLandingSymbol(10);
            iFreeSpinArray[1][3][0] = pFreeSpinSet.GetReel(3).GetRandomReelStopForDesiredLandingSymbol(10);
            iFreeSpinArray[1][4][0] = 0;
            pCheatWindow.ActivateFreeSpinCheat(iFreeSpinArray);

            pCheatWindow.AddCustomCheat("Kill Free Spins", Cheat_KillFreeSpins);

            pCheatWindow.AddCustomCheat("Clump A: -1", Cheat_Clump0);
            // Each button's index is stored so that its handler can rewrite that button's label
            // with the current value.
            iClump0Index = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Clump B: -1", Cheat_Clump1);
            iClump1Index = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Clump Layout: -1 ", Cheat_ClumpLayout);
            iClumpLayoutIndex = pCheatWindow.GetLastCustomButtonIndex(); ;
        }

        /// <summary>
        /// Setting the remaining count to 1 makes the current free spin the last.
        /// </summary>
        private void Cheat_KillFreeSpins(ButtonEvent e)
        {
            SetNumberOfFreeSpins(1);
        }

        private int iClump0 = -1;
        private int iClump1 = -1;
        private int iClumpLayout = -1;
        private int iClump0Index = 0;
        private int iClump1Index = 0;
        private int iClumpLayoutIndex = 0;
        /// <summary>
        /// Steps from -1 straight to 1, then up to 9, then back to -1, so 0 is never sent. The new
        /// value goes to the math model together with the other two clump settings.
        /// </summary>
        private void Cheat_Clump0(ButtonEvent e)
        {
            iClump0 = iClump0 == -1 ? 0 : iClump0;
            iClump0 += 1;

            if (iClump0 >= 10)
                iClump0 = -1;

            ((MixtecaMathModel)mathModel).SetCheatClumps(iClump0, iClump1, iClumpLayout);
            pCheatWindow.SetCheatText(iClump0Index, "Clump A: " + iClump0);
        }

        private void Cheat_Clump1(ButtonEvent e)
        {
            iClump1 = iClump1 == -1 ? 0 : iClump1;
            iClump1 += 1;
            if (iClump1 >= 10)
                iClump1 = -1;

            ((MixtecaMathModel)mathModel).SetCheatClumps(iClump0, iClump1, iClumpLayout);
            pCheatWindow.SetCheatText(iClump1Index, "Clump B: " + iClump1);
        }

        /// <summary>
        /// Cycles -1, 0, 1 … 31, then back to -1.
        /// </summary>
        private void Cheat_ClumpLayout(ButtonEvent e)
        {
            iClumpLayout++;
            if (iClumpLayout > 31)
                iClumpLayout = -1;

            ((MixtecaMathModel)mathModel).SetCheatClumps(iClump0, iClump1, iClumpLayout);
            pCheatWindow.SetCheatText(iClumpLayoutIndex, "Clump Layout: " + iClumpLayout);
        }
        #endregion

        #region Bonus Functions

        private void StartFreeSpinMusic()
        {
            pSlotCelebrationManager.StartFreeSpinMusic();
        }

        /// <summary>
        /// Only bonus 91 reacts at trigger time: it moves the winning lines on and plays the
        /// feature trigger sample.
        /// </summary>
        public override void InitBonusTriggered()
        {
            base.InitBonusTriggered();

            int iBonusId = GetCurrentBonusID();
            switch (iBonusId)
            {
                case 91:
                    AdvanceWinningLines();
                    _assetMap_Mixteca._pSample_feature_trigger.Play();
                    break;
                default:
                    // [X] Do Nothing.
                    break;
            }
        }

        /// <summary>
        /// 91 starts the free-spin intro. 93 (retrigger) plays the trigger sample and waits its
        /// length minus 250 ms on the dummy timer. 96 starts the block pay display.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();

            int iBonusId = GetCurrentBonusID();
            switch (iBonusId)
            {
                case 91:
                    InitFS();
                    break;
                case 93:
                    AdvanceWinningLines();
                    _assetMap_Mixteca._pSample_feature_trigger.Play();
                    _sprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), _assetMap_Mixteca._pSample_feature_trigger.GetSampleLength() - 250f);
                    break;
                case 96:
                    ShowMixtecaBonus();
                    break;
                default:
                    // [X] Do Nothing.
                    break;
            }
        }

        /// <summary>
        /// Called each frame while a bonus runs. 93 and 96 wait for the dummy timer before
        /// finishing, and 93 then adds the awarded spins. Any id not listed finishes at once
        /// through CheckPayoutStatus.
        /// </summary>
        public override void UpdateBonus()
        {
            base.UpdateBonus();

            int iBonusId = GetCurrentBonusID();
            switch (iBonusId)
            {
                case 91:
                    UpdateFS();
                    break;
                case 93:
                    if (_sprite_DummyTimer.ActionsComplete())
                    {
                        AdvanceWinningLines();
                        AdjustNumberOfFreeSpins(GetNumberOfFreeSpinsAwarded(), true);
                        CheckPayoutStatus();
                    }
                    break;
                case 96:
                    if (_sprite_DummyTimer.ActionsComplete())
                    {
                        CheckPayoutStatus();
                    }
                    break;
                default:
                    CheckPayoutStatus();
                    break;
            }
        }

        /// <summary>
        /// Shows any scatter-only pay as a count-up before the free-spin intro. The dummy timer is
        /// queued for the count-up length plus 50 ms, which UpdateFS waits on in sub-state 97.
        /// </summary>
        private void InitFS()
        {
            AdvanceWinningLines();

            PhantomArrayList<WinningLineInfo> theLines = GetAppropriateReelSet().GetDummyScatterOnlyPaylines(GetTotalBetAmount(true), m_iBetPerLine);
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (theLines.Size() > 0)
            {
                long winCredits = 0;
                // Each pass overwrites winCredits, so the shown amount is that of the last scatter
                // line.
                for (int iLine = 0; iLine < theLines.Size(); iLine++)
                {
                    winCredits = theLines.At(iLine).creditsWon;
                }

                if (bInstaSpinsEnabled == false)
                {
                    string pScatterPayText = "Scatter Pay " + HydraUtil.GetFormattedNumberStringFromPennies(winCredits, true, m_iBetPerLine >= 100, false, 1, ShowAsCash);
                    SlotEventDispatcher.Broadcast(new SlotEventSetDashText(pScatterPayText));

                    float fCountupTickDuration = ((MixtecaCelebrations)pSlotCelebrationManager).GetCountupDurationPublic(GetTotalBetAmount(true), winCredits);
                    ((MixtecaCelebrations)pSlotCelebrationManager).PlayBangUpPaying();
                    pSlotCelebrationManager.DoPrePayCountup(winCredits, fCountupTickDuration, fTime);
                    _sprite_DummyTimer.QueueDummyAction(fTime, fCountupTickDuration + 50f);
                }
            }
            _iSubState = 97;
        }

        /// <summary>
        /// Advances the intro one step per frame: 97 waits for the count-up (a click skips it), 99
        /// waits for the player, and 100 finishes the bonus. Under insta-spins nothing is queued,
        /// so states 97 and 99 pass through at once.
        /// </summary>
        private void UpdateFS()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (_iSubState == 97)
            {
                pSlotCelebrationManager.UpdateAccumulator();
                AdvanceWinningLines();
                // A click during the count-up cancels the timer and awards the rest of the
                // credits, so the next check sees the timer complete.
                if (PhantomUtil.IsMouseButtonUp())
                {
                    if (_iSubState == 97)
                    {
                        _sprite_DummyTimer.ClearActionsQueue();
                        pSlotCelebrationManager.StopCreditCounterLoop();
                        pSlotCelebrationManager.AwardRemainingCredits();
                    }
                }

                if (_sprite_DummyTimer.ActionsComplete())
                {
                    float fDuration = _assetMap_Mixteca._pSample_feature_music_intro.GetSampleLength();
                    
                    if (bInstaSpinsEnabled == false)
                    {
                        _pSprite_AnticipationSound.QueuePlaySound(fTime, _assetMap_Mixteca._pSample_feature_music_intro);
                        // The free-spin music starts from a timer when the intro sample ends, and
                        // the dimmer joins the block-out list so that it gets updated and drawn.
                        // After the 8-games animation, its looping version and the press-to-start
                        // text fade in, and the dummy timer then gives a 50 ms guard.
                        _iFreeSpinMusicTimerId = HydraTime.StartTimer(fDuration, false, _iFreeSpinMusicTimerId, StartFreeSpinMusic);
                        _pSprite_8FreeGames.QueueFade(fTime, _FLOAT0, _FLOAT1, _FLOAT0);

                        _pSpriteDimmer.QueueFade(fTime, _FLOAT0, _FLOAT_HALF, 500);
                        _pSpriteListBlockOut.Add(_pSpriteDimmer);

                        _pSprite_8FreeGames.QueueStartAnimation(fTime);

                        fTime += _pSprite_8FreeGames.GetAEComp().GetAnimationDuration();

                        _pSprite_8FreeGames.QueueFade(fTime, _FLOAT1, _FLOAT0, _FLOAT0);
                        _pSprite_PressToStart.QueueFade(fTime, _FLOAT0, _FLOAT1, _FLOAT0);
                        _pSprite_8FreeGames_Cycle.QueueFade(fTime, _FLOAT0, _FLOAT1, _FLOAT0);
                        _pSprite_8FreeGames_Cycle.StartAnimation();
                        _sprite_DummyTimer.QueueDummyAction(fTime, 50);
                    }
                    _iSubState = 99;
                }
            }
            else if (_iSubState == 99)
            {
                if (_sprite_DummyTimer.ActionsComplete())
                {
                    // After the guard, a click or insta-spins fades the prompt, stops the loop,
                    // and queues the dimmer fade-out, then moves to state 100 and turns input back
                    // on.
                    if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled == true)
                    {
                        _iSubState = 100;
                        _pSprite_PressToStart.QueueFade(fTime, _FLOAT1, _FLOAT0, 500f);
                        _pSprite_8FreeGames_Cycle.QueueStopAnimation(fTime);
                        _pSprite_8FreeGames_Cycle.QueueFade(fTime + 500, _FLOAT1, _FLOAT0, 500f);
                        _pSpriteDimmer.QueueFade(fTime + 500, _FLOAT_HALF, _FLOAT0, 500);
                        if (bInstaSpinsEnabled == false)
                        {
                            SlotEventDispatcher.Broadcast(new SlotEventEnableInput());
                            _pSprite_8FreeGames.QueueFade(fTime, _FLOAT1, _FLOAT0, _FLOAT0);
                        }

                    }
                }
            }
            else if (_iSubState == 100)
            {
                // Clearing the block-out list here also stops the dimmer from being updated and
                // drawn from this frame on.
                pSlotCelebrationManager.ResetWinOffset();
                _pSpriteListBlockOut.Clear();
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Runs the block-pay bonus (96) for _iBonusTriggeredSymbol. It finds the qualifying reels,
        /// picks the columns the block covers, slides symbols into those columns during free spins,
        /// then shows the block, particles, symbol and credit star with the pay amount on a fixed
        /// timeline.
        /// </summary>
        private void ShowMixtecaBonus()
        {
            int firstFullReelWithSameSymbolType = -1;
            int lastFullReelWithSameSymbolType = -1;
            int centerReel = -1;
            int iCounter;

            bool bSpriteMoved = false;
            bool bCloseReel = false;

            _bDoingBlockPay = true;
            _pReelAnticipationSpriteListUpdate.Clear();

            for (iCounter = 0; iCounter < 5; iCounter++)
            {
                HydraSlotReel pSlotReel = GetAppropriateReelSet().GetReel(iCounter);
                bool doesReelHaveClump = CheckReelHasClump(pSlotReel);
                int symbolIndex = GetClumpSymbolImageIndex(pSlotReel);

                // A reel qualifies when it is in the symbol's tracker list and, as it sits now, is
                // still full of that symbol.
                if (_lFullReelsTracker[_iBonusTriggeredSymbol].Contains(iCounter)
                    && symbolIndex == _iBonusTriggeredSymbol
                    && doesReelHaveClump == true)
                {
                    if (firstFullReelWithSameSymbolType < 0)
                    {
                        firstFullReelWithSameSymbolType = iCounter;
                    }
                    lastFullReelWithSameSymbolType = iCounter;
                }
            }

            // Integer midpoint of the first and last qualifying reels. For example, reels 2, 3 and
            // 4 give 3, so columns 2-4 are kept.
            centerReel = (firstFullReelWithSameSymbolType + lastFullReelWithSameSymbolType) / 2;

            int[] columnsToKeep = new int[_fullReelTrackerBySymbolId[_iBonusTriggeredSymbol]];
            PhantomPoint pCenteredPoint = new PhantomPoint(_FLOAT_HALF, _FLOAT_HALF);

            if (_fullReelTrackerBySymbolId[_iBonusTriggeredSymbol] == 3)
            {
                // In free spins the three reels need not be adjacent. Reels 0, 1 and 3 give a
                // midpoint of 1; because they straddle reel 2, the centre moves to 2 and columns
                // 1-3 are kept.
                if (firstFullReelWithSameSymbolType < 2 && lastFullReelWithSameSymbolType > 2)
                {
                    centerReel = 2;
                }
                columnsToKeep[0] = centerReel - 1;
                columnsToKeep[1] = centerReel;
                columnsToKeep[2] = centerReel + 1;
                pCenteredPoint = GetAppropriateReelSet().GetHydraSymbolImage(centerReel, 2).GetMidPosition();
            }
            else if (_fullReelTrackerBySymbolId[_iBonusTriggeredSymbol] == 4)
            {
                columnsToKeep[0] = centerReel - 1;
                columnsToKeep[1] = centerReel;
                columnsToKeep[2] = centerReel + 1;
                columnsToKeep[3] = centerReel + 2;
                PhantomPoint leftReelPoint = GetAppropriateReelSet().GetHydraSymbolImage(centerReel, 2).GetMidPosition();
                PhantomPoint rightReelPoint = GetAppropriateReelSet().GetHydraSymbolImage(centerReel + 1, 2).GetMidPosition();
                pCenteredPoint = new PhantomPoint((leftReelPoint.x + rightReelPoint.x) / 2, leftReelPoint.y);
            }
            else if (_fullReelTrackerBySymbolId[_iBonusTriggeredSymbol] == 5)
            {
                pCenteredPoint = GetAppropriateReelSet().GetHydraSymbolImage(2, 2).GetMidPosition();
                bCloseReel = true;
            }

            float fTime = PhantomUtil.PhantomGetTimeMS();
            pSlotCelebrationManager.FadeOutFreeSpinMusicWithDelay(fTime, 50, 20, true);

            int iKeepIndex = 0;
            // The block, particle, symbol and credit-star sprites are created fresh for each block
            // pay and stay hidden at fade 0 until their queued fades play.
            _pSpriteBlock = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetBlockByBonusSize(_fullReelTrackerBySymbolId[_iBonusTriggeredSymbol], _iBonusTriggeredSymbol), pCenteredPoint, _FLOAT0);
            _pSpriteBlockParticle = PhantomSpriteFactory.CreateParticleSprite(GetBlockParticleByBonusSize(_fullReelTrackerBySymbolId[_iBonusTriggeredSymbol], _iBonusTriggeredSymbol), pCenteredPoint, _FLOAT0);
            _pSpriteBlockSymbol = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Mixteca.GetSymbolAeCompByBonusSize(_fullReelTrackerBySymbolId[_iBonusTriggeredSymbol], _iBonusTriggeredSymbol), pCenteredPoint, _FLOAT0);
            _pSpriteCreditStar = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Mixteca._aeComp_CEL_CreditStar, pCenteredPoint, _FLOAT0);
            _pBlockParticleRect = GetBlockPayReelRect(pCenteredPoint, _fullReelTrackerBySymbolId[_iBonusTriggeredSymbol]);

            if (bInstaSpinsEnabled == false)
            {
                UpdateCreditStarAeCompBySymbol( _pSpriteCreditStar);
            }

            // Symbol 2's particle is mirrored horizontally.
            if (_iBonusTriggeredSymbol == 2)
            {
                _pSpriteBlockParticle.SetXScale(-_FLOAT1);
            }
            // Symbols slide only in free spins with fewer than five reels; in the base game the
            // block shows over the reels as they are.
            if (!bCloseReel)
            {
                if (IsDoingFreeSpins == true)
                {
                    for (iCounter = 0; iCounter < 5; iCounter++)
                    {
                        HydraSlotReel pSlotReel = GetAppropriateReelSet().GetReel(iCounter);

                        bool bShiftReel = false;
                        bool doesReelHaveClump = CheckReelHasClump(pSlotReel);
                        int symbolIndex = GetClumpSymbolImageIndex(pSlotReel);

                        if (_lFullReelsTracker[_iBonusTriggeredSymbol].Contains(iCounter)
                            && symbolIndex == _iBonusTriggeredSymbol
                            && doesReelHaveClump == true)
                        {
                            // Each qualifying reel is matched in order to the next column to keep.
                            // For each of its three rows, a clone of the symbol's animation, plus
                            // its wild overlay if wild, is made at the symbol's place.
                            int iRowId;
                            for (iRowId = 1; iRowId <= 3; iRowId++)
                            {
                                float fMoveOffset = fTime;
                                PhantomPoint fromPoint = GetAppropriateReelSet().GetHydraSymbolImage(iCounter, iRowId).GetMidPosition();
                                PhantomPoint destinationPoint = GetAppropriateReelSet().GetHydraSymbolImage(columnsToKeep[iKeepIndex], iRowId).GetMidPosition();

                                if (fromPoint.x != destinationPoint.x)
                                {
                                    bSpriteMoved = true;
                                    bShiftReel = true;
                                }

                                PhantomSprite pNewSprite = GetAppropriateReelSet().GetHydraSymbolImage(iCounter, iRowId).GetAECompSymbolAnimations().At(0).Clone();
                                pNewSprite.SetMidPosition(GetAppropriateReelSet().GetHydraSymbolImage(iCounter, iRowId).GetMidPosition());
                                PhantomSprite pNewWildSprite = null;
                                if (GetAppropriateReelSet().GetHydraSymbolImage(iCounter, iRowId).SymbolIsWild())
                                {
                                    pNewWildSprite = GetAppropriateReelSet().GetHydraSymbolImage(iCounter, iRowId).GetAECompSymbolAnimations().At(1).Clone();
                                    pNewWildSprite.SetMidPosition(GetAppropriateReelSet().GetHydraSymbolImage(iCounter, iRowId).GetMidPosition());
                                }

                                if (bInstaSpinsEnabled == false)
                                {
                                    // A shifted reel overshoots the target by GetBounceMove,
                                    // settles, then slides back 6845 ms after the start and fades
                                    // out 895 ms later. Slide sounds are queued once any reel has
                                    // moved.
                                    if (bShiftReel == true)
                                    {
                                        PhantomPoint pBounceMove = GetBounceMove(iCounter, columnsToKeep[iKeepIndex], iRowId);
                                        pNewSprite.QueueMove(fTime, fromPoint, pBounceMove, _iMoveTime, PhantomSpriteInterpolationCurveTypes.SWAPPED_EXPONENTIAL, 2f);
                                        pNewSprite.QueueMove(fTime + _iMoveTime, pBounceMove, destinationPoint, _iMoveBounceTime);
                                        if (pNewWildSprite != null)
                                        {
                                            pNewWildSprite.QueueMove(fTime, fromPoint, pBounceMove, _iMoveTime, PhantomSpriteInterpolationCurveTypes.SWAPPED_EXPONENTIAL, 2f);
                                            pNewWildSprite.QueueMove(fTime + _iMoveTime, pBounceMove, destinationPoint, _iMoveBounceTime);
                                        }
                                        PlaySlideSound(fMoveOffset, _assetMap_Mixteca._pSample_fx_mixteca_block_move_intro, bSpriteMoved);

                                        fMoveOffset += 6845;
                                        pNewSprite.QueueMove(fMoveOffset, destinationPoint, fromPoint, _iMoveTime);
                                        if (pNewWildSprite != null)
                                        {
                                            pNewWildSprite.QueueMove(fMoveOffset, destinationPoint, fromPoint, _iMoveTime);
                                        }
                                        PlaySlideSound(fMoveOffset, _assetMap_Mixteca._pSample_fx_mixteca_block_move_outro, bSpriteMoved);

                                        fMoveOffset += 895;

                                        pNewSprite.QueueFade(fMoveOffset, _FLOAT1, _FLOAT0, _FLOAT0);
                                        if (pNewWildSprite != null)
                                        {
                                            pNewWildSprite.QueueFade(fMoveOffset, _FLOAT1, _FLOAT0, _FLOAT0);
                                        }
                                    }
                                    else
                                    {
                                        // A reel already in place shows its clone at once and
                                        // hides it 6595 ms later.
                                        pNewSprite.SetMidPosition(destinationPoint);
                                        pNewSprite.QueueFade(fMoveOffset, _FLOAT0, _FLOAT1, _FLOAT0);

                                        fMoveOffset += 6845 - 250;
                                        if (pNewWildSprite != null)
                                        {
                                            pNewWildSprite.SetMidPosition(destinationPoint);
                                            pNewWildSprite.QueueFade(fMoveOffset, _FLOAT0, _FLOAT1, _FLOAT0);
                                        }
                                    }

                                    pNewSprite.QueueFade(fMoveOffset, _FLOAT1, _FLOAT0, _FLOAT0);
                                    if (pNewWildSprite != null)
                                    {
                                        pNewWildSprite.QueueFade(fMoveOffset, _FLOAT1, _FLOAT0, _FLOAT0);
                                    }

                                    _pSpriteListSliding.Add(pNewSprite);
                                    if (pNewWildSprite != null)
                                    {
                                        _pSpriteListSliding.Add(pNewWildSprite);
                                    }
                                }
                            }
                            // A black box covers each shifted reel's full unclipped area, so the
                            // real symbols underneath are hidden while the clones slide.
                            if (bShiftReel)
                            {
                                PhantomSprite pSprite = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, _pMidPoint, _FLOAT0);
                                pSprite.QueueFade(fTime, _FLOAT0, _FLOAT1, 250);
                                PhantomRect unclipedRect = GetUnclippedRectForReel(iCounter);
                                pSprite.SetDesiredDimensions(unclipedRect.w, unclipedRect.h);
                                pSprite.SetMidPosition(unclipedRect.Center());

                                _pSpriteListBlockOut.Add(pSprite);
                            }
                            iKeepIndex++;
                        }
                    }
                    // Only when some reel slid do the dimmer and the anticipation frames on the
                    // kept columns show. Here the frames flash for 250 ms starting 1095 ms from
                    // now.
                    if (bSpriteMoved == true)
                    {
                        if (IsDoingFreeSpins == true)
                        {
                            _pSpriteDimmer.QueueFade(fTime, _FLOAT0, _FLOAT_HALF, 750);
                            _pSpriteListBlockOut.Add(_pSpriteDimmer);
                        }
                        for (iCounter = 0; iCounter < _fullReelTrackerBySymbolId[_iBonusTriggeredSymbol]; iCounter++)
                        {
                            _pReelAnticipationSpriteList[iCounter].ClearActionsQueue();
                            float offsetForImmediateAnticipation = (bCloseReel == true || bSpriteMoved == false) ? _FLOAT0 : 1095f;

                            //Time to offset reel's anticipation effect
                            float fTimeOffSet = PhantomUtil.PhantomGetTimeMS();
                            fTimeOffSet += offsetForImmediateAnticipation;
                            _pReelAnticipationSpriteList[iCounter].SetMidPosition(GetRectForReel(columnsToKeep[iCounter]).Center());
                            _pReelAnticipationSpriteList[iCounter].SetColor(GetAnticipationColorBySymbol(_iBonusTriggeredSymbol));
                            _pReelAnticipationSpriteList[iCounter].QueueFade(fTimeOffSet, _FLOAT0, _FLOAT1, _FLOAT0);
                            _pReelAnticipationSpriteList[iCounter].QueueFade(fTimeOffSet + 250, _FLOAT1, _FLOAT0, _FLOAT0);
                            _pReelAnticipationSpriteListUpdate.Add(_pReelAnticipationSpriteList[iCounter]);
                        }
                    }

                }
            }
            // The block appears 1345 ms later when symbols slid, giving the slides time to land;
            // otherwise it appears at once.
            float fShowBlockPayOffset = bCloseReel == true || bSpriteMoved == false ? 0f : 1345f;
            PhantomSprite pTallyText = PhantomSpriteFactory.CreateFontSprite(_assetMap_Mixteca._pFont_BlockPayTally, _pMidPoint, _FLOAT1, "");
            long iCreditsWon = GetBlockPayCreditsBySymbolIdandReels(_iBonusTriggeredSymbol, _fullReelTrackerBySymbolId[_iBonusTriggeredSymbol]);
            string sBlockPayText = HydraUtil.GetFormattedNumberStringFromPennies(iCreditsWon, true, m_iBetPerLine >= 100, false, 1, ShowAsCash);

            if (bInstaSpinsEnabled == false)
            {
                // [X] Change text
                pTallyText.SetText(sBlockPayText);
                // The credit amount is drawn as a font sprite that replaces layer 10 of the
                // credit-star comp, limited to the width of the bonus-size rect.
                pTallyText.SetDrawWithinWidth(_assetMap_Mixteca.GetRectByBonusSize(_fullReelTrackerBySymbolId[_iBonusTriggeredSymbol]).w);
                _pSpriteCreditStar.GetAEComp().ReplaceLayerWithPhantomSprite(10, pTallyText, false);// [!] Hacked for now.
                fTime += fShowBlockPayOffset;

                _pSpriteBlock.QueueFade(fTime, _FLOAT0, _FLOAT1, 550);
                _pSpriteBlockParticle.QueueFade(fTime, _FLOAT0, _FLOAT1, 250);
                _pSpriteBlockSymbol.QueueFade(fTime, _FLOAT0, _FLOAT1, 100);

                _pSpriteBlock.QueuePlaySound(fTime, _assetMap_Mixteca._pSample_block_pay_sound);
                _pSpriteBlock.QueueStartAnimation(fTime);
                _pSpriteBlockParticle.QueueStartAnimation(fTime);
                _pSpriteBlockSymbol.QueueStartAnimation(fTime);

                // The timeline runs from the block's start: the star shows at +1600, fades at
                // +3050, and the block fades at +5250. Without slides, the dummy timer completes
                // about 4250 ms in, which lets UpdateBonus finish the bonus; ClearSprites runs
                // after 5500 ms.
                fTime += 1600;
                _pSpriteCreditStar.QueueFade(fTime, _FLOAT0, _FLOAT1, _FLOAT0);
                _pSpriteCreditStar.QueueStartAnimation(fTime);
                fTime += 1450;

                _pSpriteCreditStar.QueueFade(fTime, _FLOAT1, _FLOAT0, 500);

                fTime += 2200;

                _pSpriteBlock.QueueFade(fTime, _FLOAT1, _FLOAT0, 500);
                _pSpriteBlockParticle.QueueFade(fTime, _FLOAT1, _FLOAT0, 500);
                _pSpriteBlockSymbol.QueueFade(fTime, _FLOAT1, _FLOAT0, 500);

                fTime += fShowBlockPayOffset;

                if (IsDoingFreeSpins == true)
                {
                    _pSpriteDimmer.QueueFade(fTime, _FLOAT_HALF, _FLOAT0, _FLOAT0);
                }
                _iClearSpriteTimerId = HydraTime.StartTimer((2 * fShowBlockPayOffset) + _fBlockPayTime, false, _iClearSpriteTimerId, ClearSprites);
                _sprite_DummyTimer.QueueDummyAction(fTime - fShowBlockPayOffset - 1100f, 100);

            }
        }

        /// <summary>
        /// Returns the target row's mid point pushed past the target by 1.2% of the middle reel's x
        /// position, in the direction of travel, for the overshoot before settling.
        /// </summary>
        private PhantomPoint GetBounceMove(int FromReelId, int ToReelId, int iRowId)
        {
            PhantomPoint pPoint = GetAppropriateReelSet().GetHydraSymbolImage(ToReelId, iRowId).GetMidPosition();
            float fBounce = GetAppropriateReelSet().GetSymbolMidPosition(2, iRowId).x * .012f;
            pPoint.x = FromReelId < ToReelId ? pPoint.x + fBounce : pPoint.x - fBounce;
            return pPoint;
        }

        /// <summary>
        /// Timer callback that ends the block pay: it drops the slide and block-out overlays and
        /// lets symbols blink again.
        /// </summary>
        private void ClearSprites()
        {
            _pSpriteListBlockOut.Clear();
            _pSpriteListSliding.Clear();
            _bDoingBlockPay = false;
        }

        private void IncreaseFSMusic()
        {
            pSlotCelebrationManager.FadeInFreeSpinMusic(_FLOAT0);
        }

        /// <summary>
        /// Shows exactly one of comp layers 0-3 by symbol: 1→3, 2→0, 3→1, 4→2. Symbol 0 leaves all
        /// four hidden.
        /// </summary>
        private void UpdateCreditStarAeCompBySymbol(PhantomSprite pSprite)
        {
            for (int layer = 0; layer <= 3; layer++)
            {
                pSprite.GetAEComp().SetLayerDisabled(layer, true);
            }

            switch (_iBonusTriggeredSymbol)
            {
                case 1:
                    pSprite.GetAEComp().SetLayerDisabled(3, false);
                    break;
                case 2:
                    pSprite.GetAEComp().SetLayerDisabled(0, false);
                    break;
                case 3:
                    pSprite.GetAEComp().SetLayerDisabled(1, false);
                    break;
                case 4:
                    pSprite.GetAEComp().SetLayerDisabled(2, false);
                    break;
            }
        }

        /// <summary>
        /// Adds a winning line (payline index -3) with all three rows of each qualifying reel,
        /// paying the block-pay amount. For example, three reels give 9 symbols.
        /// HandleShowWinningLine then shows it through the normal line cycle.
        /// </summary>
        private void AddWinningLineForBlockPay(BonusInformation pBonusInfo)
        {
            long iCredits = GetBlockPayCreditsBySymbolIdandReels(_iBonusTriggeredSymbol, _fullReelTrackerBySymbolId[_iBonusTriggeredSymbol]);
            WinningLineInfo pWinningLine = new WinningLineInfo();
            PhantomArrayList<HydraSymbol> pSymbolsInPayline = new PhantomArrayList<HydraSymbol>();
            for (int iCounter = 0; iCounter < 5; iCounter++)
            {
                HydraSlotReel reel = GetAppropriateReelSet().GetReel(iCounter);
                bool doesReelHaveClump = CheckReelHasClump(reel);
                int symbolIndex = GetClumpSymbolImageIndex(reel);

                if (_lFullReelsTracker[_iBonusTriggeredSymbol].Contains(iCounter)
                    && symbolIndex == _iBonusTriggeredSymbol
                    && doesReelHaveClump == true)
                {
                    int iRowId;
                    for (iRowId = 1; iRowId <= 3; iRowId++)
                    {
                        HydraSymbol pSymbol = GetAppropriateReelSet().GetHydraSymbolImage(iCounter, iRowId);

                        pWinningLine.AddSymbolOfInterest(iCounter, iRowId);
                        pWinningLine.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(iCounter, iRowId));
                        pWinningLine.SetWinningHydraSymbol(pSymbol);
                        pSymbolsInPayline.Add(pSymbol);
                    }
                }
            }

            // A negative payline index keeps this line apart from the 30 real paylines.
            pWinningLine.paylineIndex = -3;
            pWinningLine.SetSymbolsInPayline(pSymbolsInPayline);
            pWinningLine.winningSymbolCount = pSymbolsInPayline.Size();
            pWinningLine.text = GetBonusPaidText(iCredits);
            pWinningLine.winningLineType = WinningLineTypes.NORMAL_PAYLINE;
            pWinningLine.creditsWon = iCredits;

            GetAppropriateReelSet().AddWinningLine(pWinningLine);
        }

        /// <summary>
        /// Queues the slide sound only while some symbol is moving.
        /// </summary>
        private void PlaySlideSound(float fTime, PhantomSample pSample, bool bIsMoving)
        {
            if (bIsMoving == true)
            {
                _pSprite_AnticipationSound.QueuePlaySound(fTime, pSample);
            }
        }

        /// <summary>
        /// The returned comp is the shared asset itself, so the colours set here remain on it for
        /// later uses. Layer 0 and one size-specific layer take the symbol's anticipation colour;
        /// any size other than 3-5 gets the 3-reel block uncoloured.
        /// </summary>
        private AnimatingAEComposition GetBlockByBonusSize(int ibonusSize, int symbolIndex)
        {
            PhantomColor color = GetAnticipationColorBySymbol(symbolIndex);
            AnimatingAEComposition newComp;
            switch (ibonusSize)
            {
                case 3:
                    newComp = _assetMap_Mixteca._aeComp_BLOCK_3Reel;
                    newComp.SetColorForLayer(0, color);
                    newComp.SetColorForLayer(24, color);

                    break;
                case 4:
                    newComp = _assetMap_Mixteca._aeComp_BLOCK_4Reel;
                    newComp.SetColorForLayer(0, color);
                    newComp.SetColorForLayer(28, color);
                    break;
                case 5:
                    newComp = _assetMap_Mixteca._aeComp_BLOCK_5Reel;
                    newComp.SetColorForLayer(0, color);
                    newComp.SetColorForLayer(33, color);
                    break;
                default:
                    newComp = _assetMap_Mixteca._aeComp_BLOCK_3Reel;
                    break;
            }
            return newComp;
        }

        /// <summary>
        /// Symbols 2 and 3 use the plain particle variant for the block size and all other symbols
        /// use the centre variant. Sizes other than 4 or 5 use the 3-reel particles.
        /// </summary>
        private PhantomParticleSystem GetBlockParticleByBonusSize(int ibonusSize, int symbolIndex)
        {
            PhantomParticleSystem hParticleSystem;
            switch (ibonusSize)
            {
                case 3:
                    hParticleSystem = (_iBonusTriggeredSymbol == 2 || _iBonusTriggeredSymbol == 3) ? _assetMap_Mixteca._pParticle_Block_3Reel : _assetMap_Mixteca._pParticle_Block_3ReelCenter;
                    break;
                case 4:
                    hParticleSystem = (_iBonusTriggeredSymbol == 2 || _iBonusTriggeredSymbol == 3) ? _assetMap_Mixteca._pParticle_Block_4Reel : _assetMap_Mixteca._pParticle_Block_4ReelCenter;
                    break;
                case 5:
                    hParticleSystem = (_iBonusTriggeredSymbol == 2 || _iBonusTriggeredSymbol == 3) ? _assetMap_Mixteca._pParticle_Block_5Reel : _assetMap_Mixteca._pParticle_Block_5ReelCenter;
                    break;
                default:
                    hParticleSystem = (_iBonusTriggeredSymbol == 2 || _iBonusTriggeredSymbol == 3) ? _assetMap_Mixteca._pParticle_Block_3Reel : _assetMap_Mixteca._pParticle_Block_3ReelCenter;
                    break;
            }
            return hParticleSystem;
        }

        /// <summary>
        /// Looks up the math model's block-pay table by [symbol][full reel count] and multiplies by
        /// the total bet. For example, a table value of 5 with a total bet of 30 pays 150.
        /// </summary>
        public long GetBlockPayCreditsBySymbolIdandReels(int iSymbolIndex, int iReelsCount)
        {
            return ((MixtecaMathModel)mathModel).GetBlockPayArray()[iSymbolIndex][iReelsCount] * GetTotalBetAmount(true);
        }

        public long GetJackPotCreditsBySymbolIdandReels(int iSymbolIndex, int iReelsCount)
        {
            return 100L;
        }
        #endregion

        #region CalibrateGame functions.
        /// <summary>
        /// Returns to the base layout: set 0 active, visible and broadcasting; set 1 with its
        /// payline cycle ended and hidden. Free-spin music stops and per-spin bonus effects reset.
        /// </summary>
        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();
            GetReelSet(0).SetIsActive(true);
            GetReelSet(1).EndPaylineCycle(true);
            GetReelSet(1).SetIsActive(false);

            GetReelSet(0).SetIsVisible(true);
            GetReelSet(1).SetIsVisible(false);

            GetReelSet(0).SetDoBroadcastLineInfo(true);
            pSlotCelebrationManager.StopFreeSpinMusic(250f);

            _iBonusSymbolCount = 0;
            _pSprite_list_Bonus_Swirl.Clear();
        }

        /// <summary>
        /// Switches to the free-spin layout. Set 1 is randomised before it is shown and set 0 is
        /// hidden, and input is turned back on.
        /// </summary>
        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();
            SetFreeSpinWinOffset();
            modifyActiveStatusReelSet(0, false);
            GetReelSet(1).RandomizeReels();
            modifyActiveStatusReelSet(1, true);
            GetReelSet(1).SetDoBroadcastLineInfo(true);
            SlotEventDispatcher.Broadcast(new SlotEventEnableInput());

            _iBonusSymbolCount = 0;
            _pSprite_list_Bonus_Swirl.Clear();
        }
        public void modifyActiveStatusReelSet(int set, bool status)
        {
            GetReelSet(set).SetIsActive(status);
            GetReelSet(set).SetIsVisible(status);
        }
        #endregion

        #region Get Rects
        /// <summary>
        /// Maps reels 0-4 to coordinate rects 10-14, the reel areas before clipping, used for the
        /// block-out boxes. Any other id gets an empty rect.
        /// </summary>
        private PhantomRect GetUnclippedRectForReel(int iReelID)
        {
            PhantomRect value = new PhantomRect();
            switch (iReelID)
            {
                case 0:
                    value = _assetMap_Mixteca.Coords.GetRect(10);
                    break;
                case 1:
                    value = _assetMap_Mixteca.Coords.GetRect(11);
                    break;
                case 2:
                    value = _assetMap_Mixteca.Coords.GetRect(12);
                    break;
                case 3:
                    value = _assetMap_Mixteca.Coords.GetRect(13);
                    break;
                case 4:
                    value = _assetMap_Mixteca.Coords.GetRect(14);
                    break;
            };
            return value;
        }

        /// <summary>
        /// Maps reels 0-4 to coordinate rects 15-19, used for reel building and for placing
        /// anticipation frames. Any other id gets an empty rect.
        /// </summary>
        private PhantomRect GetRectForReel(int iReelID)
        {
            PhantomRect value = new PhantomRect();
            switch (iReelID)
            {
                case 0:
                    value = _assetMap_Mixteca.Coords.GetRect(15);
                    break;
                case 1:
                    value = _assetMap_Mixteca.Coords.GetRect(16);
                    break;
                case 2:
                    value = _assetMap_Mixteca.Coords.GetRect(17);
                    break;
                case 3:
                    value = _assetMap_Mixteca.Coords.GetRect(18);
                    break;
                case 4:
                    value = _assetMap_Mixteca.Coords.GetRect(19);
                    break;
            };
            return value;
        }

        /// <summary>
        /// Builds a rect centred on the block's mid point and sized for the 3-, 4- or 5-reel block,
        /// to clip the block particles.
        /// </summary>
        private PhantomRect GetBlockPayReelRect(PhantomPoint pMidPoint, int iBonusSize)
        {
            PhantomRect pCrazy67UnclippedRect = _assetMap_Mixteca.GetRectByBonusSize(iBonusSize);
            PhantomRect value = PhantomUtil.CreateRectFromCenterCoord(pMidPoint.x, pMidPoint.y, pCrazy67UnclippedRect.w, pCrazy67UnclippedRect.h);
            return value;
        }

        /// <summary>
        /// A clip rect centred on the middle reel, with the width of coordinate rect 2 and the
        /// height of reel 0's rect, so sliding clones are not drawn outside the reel window.
        /// </summary>
        private PhantomRect GetHackedReelFrameRect()
        {
            PhantomRect pMiddleReel = _assetMap_Mixteca.Coords.GetRect(17);
            PhantomRect value = PhantomUtil.CreateRectFromCenterCoord(pMiddleReel.Center().x,
                                                                      pMiddleReel.Center().y,
                                                                      _assetMap_Mixteca.Coords.GetRect(2).w,
                                                                      _assetMap_Mixteca.Coords.GetRect(15).h);
            return value;
        }
        #endregion

        #region get functions
        /// <summary>
        /// Both the initial free spins and each retrigger award this count.
        /// </summary>
        protected int GetNumberOfFreeSpinsAwarded()
        {
            return 8;
        }
        #endregion

        #region Render & Update functions

        /// <summary>
        /// The clip rect is pushed only when requested and popped after drawing, so the clip stack
        /// stays balanced.
        /// </summary>
        private void RenderSymbolOverlaysLists(List<PhantomSprite> pSpriteList, bool bIsClipped = false)
        {
            if (bIsClipped == true)
            {
                DrawUtils.AddClipRect(GetHackedReelFrameRect());
            }
            for (int i = 0; i < pSpriteList.Count; i++)
            {
                pSpriteList[i].Draw();
            }
            if (bIsClipped == true)
            {
                DrawUtils.RemoveLastClipRectAdded();
            }
        }

        private void UpdateSymbolOverlaysLists(List<PhantomSprite> pSpriteList)
        {
            for (int i = 0; i < pSpriteList.Count; i++)
            {
                pSpriteList[i].Update();
            }
        }

        /// <summary>
        /// Queued fades, moves, sounds and timers advance only when Update is called, so every
        /// overlay sprite and list that code queues on must be ticked here each frame.
        /// </summary>
        public override void UpdateGame()
        {
            base.UpdateGame();
            _sprite_DummyTimer.Update();
            UpdateSymbolOverlaysLists(_pSpriteListBlockOut);
            UpdateSymbolOverlaysLists(_pSpriteListSliding);
            if (_pSpriteBlock != null)
            {
                _pSpriteBlock.Update();
            }
            if (_pSpriteBlockParticle != null)
            {
                _pSpriteBlockParticle.Update();
            }
            if (_pSpriteBlockSymbol != null)
            {
                _pSpriteBlockSymbol.Update();
            }
            if (_pSpriteCreditStar != null)
            {
                _pSpriteCreditStar.Update();
            }
            UpdateSymbolOverlaysLists(_pSprite_list_Bonus_Swirl);
            UpdateSymbolOverlaysLists(_pReelAnticipationSpriteListUpdate);
            _pSprite_AnticipationSound.Update();
            _pSprite_8FreeGames.Update();
            _pSprite_8FreeGames_Cycle.Update();
            _pSprite_PressToStart.Update();
        }

        /// <summary>
        /// Layers draw in this order, with later ones on top. The symbol overlay layer therefore
        /// draws above the symbols but below the dashboard, game overlay and celebrations.
        /// </summary>
        protected override void RenderGameLayers()
        {
            RenderReelPlateLayer();
            RenderCelebrationWinMeters();
            RenderGameLogoAndInfoBanners();
            RenderPreSymbolLayer();
            RenderPaylineLayer();
            RenderPaylineOverlayLayer();
            RenderSymbolsLayer();
            RenderSymbolOverlayLayer();
            RenderCreditAndBetInformation();
            RenderDashboardInformationText();
            RenderGameOverlay();
            RenderCelebrations();
            RenderChangeBetWarningInterface();
            RenderBorderLayer();
        }

        /// <summary>
        /// In free spins the block-out boxes draw here, under the clipped slides and the block
        /// sprites. The block particle is clipped to the block rect, and swirls and anticipation
        /// frames draw last.
        /// </summary>
        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();
            if (IsDoingFreeSpins)
            {
                RenderSymbolOverlaysLists(_pSpriteListBlockOut, false);
            }
            RenderSymbolOverlaysLists(_pSpriteListSliding, true);
            if (_pSpriteBlock != null)
            {
                _pSpriteBlock.Draw();
            }
            if (_pSpriteBlockParticle != null)
            {
                DrawUtils.AddClipRect(_pBlockParticleRect);
                _pSpriteBlockParticle.Draw();
                DrawUtils.RemoveLastClipRectAdded();
            }
            if (_pSpriteBlockSymbol != null)
            {
                _pSpriteBlockSymbol.Draw();
            }
            if (_pSpriteCreditStar != null)
            {
                _pSpriteCreditStar.Draw();
            }
            RenderSymbolOverlaysLists(_pSprite_list_Bonus_Swirl, false);
            RenderSymbolOverlaysLists(_pReelAnticipationSpriteListUpdate, false);
        }

        public override void RenderReelPlateLayer()
        {
            base.RenderReelPlateLayer();
        }

        /// <summary>
        /// The whole game scene is drawn first, then the base bonus rendering on top.
        /// </summary>
        public override void RenderBonusRound()
        {
            RenderGameLayers();
            base.RenderBonusRound();
        }

        /// <summary>
        /// Press-to-start draws first, then the base-game block-out boxes, then the 8-games
        /// animations on top of them.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            _pSprite_PressToStart.Draw();
            if (!IsDoingFreeSpins)
            {
                RenderSymbolOverlaysLists(_pSpriteListBlockOut, false);
            }
            _pSprite_8FreeGames.Draw();
            _pSprite_8FreeGames_Cycle.Draw();
        }

        #endregion

        #region Bonus Queue Functions

        /// <summary>
        /// Queues the block pay (96), with no triggered text and line info shown, and adds its
        /// winning line to the current reel set at once.
        /// </summary>
        private void AddMixtecaBonus(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pBonusInfo = new BonusInformation();
            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = true;
            pBonusInfo.bNeedToShowTriggeredText = false;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = 96;
            pBonusInfo.fTimeToShowTriggered = GetTriggeredTime(96);
            pBonusInfo.fTimeToTransitionOutOf = 0f;
            pBonusInfo.line.winningLineType = WinningLineTypes.BONUS;
            AddWinningLineForBlockPay(pBonusInfo);
            AddBonusToQueue(pBonusInfo, theQueue);
        }

        /// <summary>
        /// Returns whether any symbol has more than 2 full reels and records that symbol. If
        /// several qualify, the last key checked is kept.
        /// </summary>
        private bool CheckForMixtecaBonus()
        {
            bool bFound = false;
            List<int> keys = new List<int>(_fullReelTrackerBySymbolId.Keys);
            for (int i = 0; i < keys.Count; i++)
            {
                if (_fullReelTrackerBySymbolId[keys[i]] > 2)
                {
                    _iBonusTriggeredSymbol = keys[i];
                    bFound = true;
                }
            }
            return bFound;
        }

        /// <summary>
        /// Queued in order: in the base game, the free-spin trigger when two or more bonus symbols
        /// land (unless only the base game is under test); in free spins, a retrigger for two or
        /// more; then a block pay if one was built.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            if (!IsDoingFreeSpins && !bTestBaseGameOnly)
            {
                AddBonus_TransIn(theQueue);
            }
            if (IsDoingFreeSpins && GetTotalNumberOfSymbolsOnAllReelSets(10, true) >= 2)
            {
                AddRetriggerBonusToQueue(theQueue);
            }
            if (CheckForMixtecaBonus())
            {
                AddMixtecaBonus(theQueue);
            }
        }

        /// <summary>
        /// After pay, the tally screen (94) is queued on the last free spin, unless two or more
        /// bonus symbols landed, which queues a retrigger instead.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);
            if (IsDoingFreeSpins && !FreeSpinsRemain() && GetTotalNumberOfSymbolsOnAllReelSets(10, true) < 2)
            {
                AddBonus_TallyScreen(theQueue);
            }
        }

        /// <summary>
        /// Two or more bonus symbols queue transition in (91), free spins (92) and transition out
        /// (95), in that order.
        /// </summary>
        private void AddBonus_TransIn(PhantomArrayList<BonusInformation> theQueue)
        {
            if (GetTotalNumberOfSymbolsOnAllReelSets(10, true) >= 2)
            {
                AddTransInBonusToQueue(theQueue);
                AddBonus_FreeSpins(theQueue, GetTotalNumberOfSymbolsOnAllReelSets(10, true));
                AddBonus_TransOut(theQueue);
            }
        }

        private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pBonusInfo = new BonusInformation();
            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = true;
            pBonusInfo.bNeedToShowTriggeredText = true;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = 93;
            pBonusInfo.fTimeToShowTriggered = GetTriggeredTime(93);
            pBonusInfo.fTimeToTransitionOutOf = 0f;
            pBonusInfo.m_bUsePayoutTaskQueue = false;
            // The retrigger adds the award to its own free-spin count; UpdateBonus then adds the
            // same award through AdjustNumberOfFreeSpins.
            pBonusInfo.iFreeSpinCount += GetNumberOfFreeSpinsAwarded();
            AddBonusToQueue(pBonusInfo, theQueue);
        }

        private void AddBonus_TallyScreen(PhantomArrayList<BonusInformation> theQueue)
        {
            AddBonusHelper(theQueue, 94);
        }

        /// <summary>
        /// Input is turned off when the trigger is queued. UpdateFS turns it back on when the
        /// player leaves the intro.
        /// </summary>
        private void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            SlotEventDispatcher.Broadcast(new SlotEventDisableInput());
            BonusInformation pBonusInfo = SetupNewBonus(91);
            pBonusInfo.fTimeToShowTriggered = GetTriggeredTime(91);
            pBonusInfo.bNeedsToShowPaylineInfo = true;
            theQueue.PushBack(pBonusInfo);
        }

        private void AddBonus_TransOut(PhantomArrayList<BonusInformation> theQueue)
        {
            AddBonusHelper(theQueue, 95);
        }

        private void AddBonusHelper(PhantomArrayList<BonusInformation> theQueue, int val)
        {
            BonusInformation pBonusInfo = SetupNewBonus(val);
            theQueue.PushBack(pBonusInfo);
        }

        /// <summary>
        /// Default bonus entry: no HUD hiding, no line info or triggered text, a 5 ms exit, no
        /// payout queue, and a specific-symbols line type. Callers override fields as needed.
        /// </summary>
        private BonusInformation SetupNewBonus(int iUniqueID)
        {
            BonusInformation pBonusInfo = new BonusInformation();
            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = false;
            pBonusInfo.bNeedToShowTriggeredText = false;
            pBonusInfo.fTimeToShowTriggered = GetTriggeredTime(iUniqueID);
            pBonusInfo.fTimeToTransitionOutOf = 5f;
            pBonusInfo.m_bUsePayoutTaskQueue = false;
            pBonusInfo.iUniqueID = iUniqueID;
            pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            return pBonusInfo;
        }

        /// <summary>
        /// The free-spin entry carries the 8-spin award, uses the payout task queue, and gets a
        /// line built from the landed bonus symbols.
        /// </summary>
        private void AddBonus_FreeSpins(PhantomArrayList<BonusInformation> theQueue, int pBonusSymbolCount)
        {
            BonusInformation pBonusInfo = SetupNewBonus(92);
            pBonusInfo.bNeedsToShowPaylineInfo = true;
            pBonusInfo.bNeedToShowTriggeredText = true;
            pBonusInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
            pBonusInfo.fTimeToShowTriggered = GetTriggeredTime(92);
            pBonusInfo.fTimeToTransitionOutOf = 0f;
            pBonusInfo.m_bUsePayoutTaskQueue = true;
            pBonusInfo.iFreeSpinCount = GetNumberOfFreeSpinsAwarded();
            SetWinningLinesForBonus(pBonusInfo);
            theQueue.PushBack(pBonusInfo);
        }

        /// <summary>
        /// Display time for each bonus id in ms. 91 waits for the trigger sample unless insta-spins
        /// are on; ids not listed get 5.
        /// </summary>
        private float GetTriggeredTime(int iUniqueID)
        {
            switch (iUniqueID)
            {
                case 91:
                    return bInstaSpinsEnabled ? 5f : _assetMap_Mixteca._pSample_feature_trigger.GetSampleLength();
                case 92:
                    return 1500f;
                case 94:
                    return 1f;
                case 93:
                    return 0f;
                case 95:
                    return 1f;
                case 96:
                    return bInstaSpinsEnabled ? 5f : 250f;
                default:
                    return 5f;
            }
        }

        /// <summary>
        /// Collects bonus symbols in iterator order and stops once as many have been found as are
        /// counted on the reels. The line is added to the reel set only when the bonus shows line
        /// info, but it is always stored on the bonus.
        /// </summary>
        private void SetWinningLinesForBonus(BonusInformation pBonusInfo)
        {
            PhantomArrayList<HydraSymbol> pSymbolsInPayline = new PhantomArrayList<HydraSymbol>();
            int iFoundCount = 0;
            WinningLineInfo pWinningLine = new WinningLineInfo();
            HydraReelSetIterator pIterator = new HydraReelSetIterator(GetAppropriateReelSet(), false);
            while (pIterator.GetNext())
            {
                if (pIterator.pSymbol.IsBonusSymbol())
                {
                    iFoundCount++;
                    pWinningLine.AddSymbolOfInterest(pIterator.iReelID, pIterator.iRowID);
                    pWinningLine.SetWinningHydraSymbol(pIterator.pSymbol);
                    pSymbolsInPayline.Add(pIterator.pSymbol);
                    if (iFoundCount == GetTotalNumberOfSymbolsOnAllReelSets(10, true))
                    {
                        break;
                    }
                }
            }
            pWinningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            pWinningLine.winningSymbolCount = pSymbolsInPayline.Size();
            pWinningLine.SetSymbolsInPayline(pSymbolsInPayline);
            if (pBonusInfo.bNeedsToShowPaylineInfo)
            {
                pIterator.pSet.AddWinningLine(pWinningLine);
            }
            pBonusInfo.line = pWinningLine;
        }

        public HydraReelSet GetAppropriateReelSet()
        {
            return GetReelSet(GetAppropriateReelSetID());
        }

        /// <summary>
        /// Free spins use reel set 1; otherwise set 0.
        /// </summary>
        protected virtual int GetAppropriateReelSetID()
        {
            if (IsDoingFreeSpins)
            {
                return 1;
            }
            return 0;
        }

        #endregion
    }
}
