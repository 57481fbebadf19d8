/*
 * Runs a five-reel, 40-payline slot game with a base reel set and a free-spin reel set, and
 * supplies the game-specific parts of the HydraBladeSlotGameHD flow through overridden init,
 * update, render and bonus-queue hooks. As each reel lands, HandleReelLandedEvent counts bonus
 * symbols to drive fire effects and a zoomed, slowed anticipation stop on the next reel. In the
 * base game, HandleCoinLanding also tallies per-reel coin symbols for a wheel bonus. After the
 * spin, AddPrePayBonusRoundsToQueue queues a transition, a pick bonus and free spins, or a
 * retrigger during free spins, plus the wheel bonus when base-game coins landed. The pick bonus
 * sets the free-spin payout multiplier; it and the wheel run as substate machines stepped from
 * UpdateBonus through iBonusSubstate, gated by actions queued on pSprite_GameTimer. A cheat window
 * section writes forced reel stops, wheel stops, clump flags and pick scripts into the math model.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.ReelRichesFortuneAge
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public partial class ReelRichesFortuneAgeSlotGame : HydraBladeSlotGameHD
    {
        /// <summary>
        /// Shared numeric literals used as fade levels, scales and normalised screen coordinates,
        /// where 0.5 is the middle of the stage on either axis.
        /// </summary>
        private const float _FLOAT0 = 0f;
        private const float _FLOAT1 = 1f;
        private const float _FLOAT_HALF = 0.5f;

        /// <summary>
        /// Normalised midpoint of the stage, passed as the initial position to most sprites created
        /// here and as the move target for the jackpot winner overlays.
        /// </summary>
        private PhantomPoint _CENTER = new PhantomPoint(.5f, .5f);

        #region Game Constants
        /// <summary>
        /// Times are in milliseconds, matching PhantomUtil.PhantomGetTimeMS. fAnticipationDuration
        /// is the extra stop delay for an anticipation reel and is also reused as the delay before
        /// SwitchBackToBaseGame; fAnticipationReelScale is the zoom an anticipation reel grows to
        /// over fAnticipationReelZoomDuration.
        /// </summary>
        protected const float fAnticipationDuration = 2000f;
        protected const float fAnticipationReelScale = 1.1f;
        protected const float fAnticipationReelZoomDuration = 500f;
        /// <summary>
        /// Stop delay between ordinary reels; it is also reused as the fade time for the free-spin
        /// and picking music.
        /// </summary>
        protected const float fReelStopDuration = 250f;

        protected const float fAmbientShortFadeOutDuration = 500f;
        #endregion

        #region Symbols / Pays
        /// <summary>
        /// One array of 18 symbols per reel set, built in InitSymbolLists; the base-game set alone
        /// gives extra symbols wild and render behaviour and uses unclipped drawing for ids 12 to
        /// 17.
        /// </summary>
        private HydraSymbol[] pSymbols_Main;
        private HydraSymbol[] pSymbols_Free;
        #endregion

        #region Asset Maps
        private ReelRichesFortuneAgeAssetMap assetMap_ReelRichesFortuneAge;
        #endregion

        #region Jackpot Wheel

        /// <summary>
        /// Lookup object for per-reel data such as colours, tally-box layers and midpoints, coin
        /// symbol ids and wheel wedge layout; it must exist before the sprites and the wheel that
        /// read it.
        /// </summary>
        private ReelRichesFortuneAgeBonusWheelInfo pBonusWheelInfo;

        #endregion

        #region Game Variables
        private ReelRichesFortuneAgeAmbientSound pAmbientMusicController;

        private PhantomSprite pSprite_BkgBaseGameFrame;
        private PhantomSprite pSprite_BkgBGBackground;
        private PhantomSprite pSprite_BkgFreeGame;
        private PhantomSprite pSprite_ReelBGReel;
        private PhantomSprite pSprite_ReelFGReel;

        /// <summary>
        /// Never drawn. Its fade level becomes the alpha of every symbol render transform in
        /// SetRenderTransformForSymbolDrawing, so FadeReelSet fades the symbols by fading this
        /// sprite.
        /// </summary>
        private PhantomSprite pSprite_SymbolFadeControl = new PhantomSprite();



        /// <summary>
        /// Copies of the reel art that ResetAllReelFireInners flashes over the reels when a bonus
        /// trigger can no longer be reached; one is used in the base game and the other in free
        /// spins.
        /// </summary>
        private PhantomSprite pSprite_BGAnticipationBlockoff;
        private PhantomSprite pSprite_FSAnticipationBlockoff;

        /// <summary>
        /// Single-reel frames positioned over the anticipation reel. They are drawn from
        /// RenderAfterSecondSymbolsLayer, so they sit above the symbol layers.
        /// </summary>
        private PhantomSprite pSprite_ReelBGSingleReel;
        private PhantomSprite pSprite_ReelFGSingleReel;

        private PhantomSprite pSprite_ReelFireBox;
        /// <summary>
        /// pSprite_AvailableReelFireInners holds four particle variants per reel, one per visible
        /// row. ShowReelFireInner copies the variant for the bonus symbol's row into
        /// pSprite_ReelFireInners, which is the one updated and drawn.
        /// </summary>
        private PhantomSprite[] pSprite_ReelFireInners;
        private PhantomSprite[][] pSprite_AvailableReelFireInners;
        private PhantomSprite[] pSprite_ReelFireInnerBkgs;
        /// <summary>
        /// Never drawn. Each one's scale is copied into the x and y scale of its reel's symbol
        /// render transform, which is how the anticipation zoom enlarges a single reel's symbols.
        /// </summary>
        private PhantomSprite[] pSprite_ReelScaleControls;

        private PhantomSprite pSprite_Overlay_TallyBoxHighlight;
        private PhantomSprite pSprite_Overlay_TallyBoxPayHighlight;
        private PhantomSprite[] pSprite_JackpotPays;

        private PhantomSprite pSprite_MultiplierText;

        private PhantomSprite pSprite_LuckyPickTransitionCover;
        private PhantomSprite pSprite_Overlay_LuckyPickTransition;
        private PhantomSprite pSprite_Overlay_BonusWheelTransition;
        private PhantomSprite pSprite_Overlay_Retrigger;
        private PhantomSprite pSprite_RetriggerTally;
        private PhantomSprite pSprite_TransitionCoins;

        /// <summary>
        /// Invisible timing sprite. Bonus steps queue dummy actions and sounds on it, and the
        /// update methods advance a substate only once ActionsComplete reports its queue is empty;
        /// clearing the queue skips the wait.
        /// </summary>
        private PhantomSprite pSprite_GameTimer = new PhantomSprite();

        /// <summary>
        /// Sprites spawned during the wheel bonus; coin sprites go in the first list and bounce,
        /// jackpot and winner effects in the second. Both are emptied when a wheel finishes.
        /// </summary>
        private List<PhantomSprite> pList_CoinOverlays;
        private List<PhantomSprite> pList_WheelActionOverlays;
        

        /// <summary>
        /// Bonus symbols counted this spin. HandleBonusHit only counts a symbol while a trigger can
        /// still be reached, and the value picks the trigger pay entry and the number of free spins
        /// awarded.
        /// </summary>
        private int iBonusSymbolCount;
        /// <summary>
        /// Step number shared by the free-spin transition, the retrigger, the pick bonus and the
        /// wheel bonus; each Init method resets it before its Update method reads it.
        /// </summary>
        private int iBonusSubstate;

        #region Cheating Variables
        /// <summary>
        /// iClumpToggle cycles 0, 1 and 2 (inactive, force on, force off); the button id is kept so
        /// the label can be rewritten.
        /// </summary>
        private int iClumpToggleButtonID;
        private int iClumpToggle;

        /// <summary>
        /// The pick script is the list of prize ids chosen so far; the available list holds how
        /// many of each prize id remain.
        /// </summary>
        private List<int> iCheatPickemScript;
        private List<int> iCheatPicksAvailable;

        /// <summary>
        /// Forced wedge per wheel, indexed by wheel id, where -1 means no forced stop; the button
        /// ids map each wheel to its cheat button label.
        /// </summary>
        private int[] iCheatWheelStops;
        private int[] iCheatWheelStopButonIDs;

        #endregion

        private float currentFadeLevel;

        /// <summary>
        /// Reel currently getting the anticipation treatment, or -1 when none has started this
        /// spin.
        /// </summary>
        private int iCurrentAnticipationReelId = -1;
        /// <summary>
        /// Index into pSample_CoinTriggers. It starts at -1 so the first increment selects entry 0,
        /// and it advances once per counted bonus hit and once per reel that lands coins.
        /// </summary>
        private int iCoinTriggerSampleIdx = -1;
        private bool bReelFireInners;
        /// <summary>
        /// Reels whose fire effect was re-shown when returning from free spins; FadeReelSet fades
        /// those effects together with the reel set during the wheel bonus.
        /// </summary>
        private bool[] bBonusTriggeredReelFireInners = new bool[5];
        /// <summary>
        /// Set when the last reel supplies a counted bonus symbol, which makes
        /// AddPrePayBonusRoundsToQueue add a short dummy bonus so that symbol's animation can
        /// finish.
        /// </summary>
        private bool bIsReel5Bonus;

        private HydraPickemBonus pPickemBonus;
        private IPickemBonusMediaController mcPickemBonus;
        /// <summary>
        /// Multiplier chosen by the pick bonus. It is 1 until the pick finishes, and
        /// GetMultiplierForPayout applies it only during free spins.
        /// </summary>
        private int iPickemFinalMultiplier;

        private ReelRichesFortuneAgeBonusWheel pBonusWheel;
        /// <summary>
        /// Coins of the reel's own coin symbol landed on each reel this spin; the wheel bonus spins
        /// one wheel for each reel with a non-zero entry, with a frame size equal to that count.
        /// </summary>
        private int[] iNumCoinsLandedOnReels = new int[5];
        /// <summary>
        /// Row of every coin counted by HandleCoinLanding, across all reels, passed to the math
        /// model when choosing a wheel stop. After an upgrade wedge it is replaced by the single
        /// frame position of that wedge.
        /// </summary>
        private List<int> iRowsContainingCoins = new List<int>();
        /// <summary>
        /// Frame positions, counted from 1, whose wedge was a jackpot on the wheel just resolved;
        /// substate 7 shows one winner overlay for each.
        /// </summary>
        private List<int> iBonusWheelJackpotWedgeLocations = new List<int>();
        private int iCurrentReel;
        private int iCurrentWheelStop;
        /// <summary>
        /// Number of wedges the wheel frame covers, equal to the coin count on the reel, or 1 for
        /// an upgrade spin.
        /// </summary>
        private int iBonusWheelFrameSize;
        private int iBonusWheelCurrentId;
        /// <summary>
        /// Wheel id an upgrade wedge points to, or -1. The upgrade fields make substate 2 spin that
        /// wheel next instead of moving on to the following reel.
        /// </summary>
        private int iBonusWheelUpgradeReelId;
        private int iBonusWheelUpgradeFromFrameWedge;
        private long lBonusWheelWinCredits;

        private int iRetriggerCount;
        #endregion

        /// <summary>
        /// Labels for the seven pick prize buttons. CheatAddPick indexes this array and the
        /// prize-count list with the button's event id, so the entry order must match those prize
        /// ids.
        /// </summary>
        private string[] strCheatPickemButtonText = new string[]
        {
            "YELLOW_GEM",
            "GREEN_GEM",
            "RED_GEM",
            "BLUE_GEM",
            "PURPLE_GEM",
            "Multiplier Xup",
            "Spins Xup",
        };

        #region Initial Basic Game Implementation
        public ReelRichesFortuneAgeSlotGame() { }

        /// <summary>
        /// The same intro sample is restarted in wheel substate 2 each time a wheel is about to
        /// spin.
        /// </summary>
        public override PhantomSample GetIntroMusic()
        {
            return assetMap_ReelRichesFortuneAge.pSample_RORProgSpinMusicIntro;
        }

        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
            // Forty paylines are bet on, although GetTotalBetAmount prices a spin at 88 times the
            // bet per line.
            m_iNumberOfPaylines = 40;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
        }

        /// <summary>
        /// Builds the game's asset map from the bundle named here; the dictionary lookup throws if
        /// that bundle was not loaded. Every later init step reads assetMap_ReelRichesFortuneAge,
        /// so this must run first.
        /// </summary>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            assetMap_ReelRichesFortuneAge = new ReelRichesFortuneAgeAssetMap(pLoadedBundles["ReelRichesFortuneAge.unity3d"], stageWidth, stageHeight);
        }

        /// <summary>
        /// The math model reads its tables through the asset map's loader, so it needs
        /// InitAssetBundles to have run.
        /// </summary>
        public override void InitMathModel()
        {
            base.InitMathModel();
            mathModel = new ReelRichesFortuneAgeMathModel();
            mathModel.SetMathLoader(assetMap_ReelRichesFortuneAge.mathLoader);
            mathModel.InitMathVars();
        }

        /// <summary>
        /// Builds a base-game and a free-spin copy of each of the 18 symbols, sized from coordinate
        /// rect 14, with the pay table taken from the math model.
        /// </summary>
        protected override void InitSymbolLists()
        {
            PhantomRect symbolRect = assetMap_ReelRichesFortuneAge.coordLoader.GetRect(14);
            pSymbols_Main = new HydraSymbol[18];
            pSymbols_Free = new HydraSymbol[18];

            for (int i = 0; i < 18; i++)
            {
                HydraSymbol tmpSymbol;

                // In the base-game set only, ids 12 to 17 are built unclipped so their animations
                // may draw beyond the symbol cell.
                if (i >= 12 && i <= 17)
                {
                    tmpSymbol = new HydraSymbolUnclipped(i, new AnimatingTileMap(), symbolRect.w, symbolRect.h, false, default(PhantomRect));
                }
                else
                {
                    tmpSymbol = new HydraSymbol(i, new AnimatingTileMap(), symbolRect.w, symbolRect.h);
                }
                tmpSymbol.SetAECompAsSymbolAnimation(assetMap_ReelRichesFortuneAge.pAE_Symbols[i]);
                // The coin symbol gets an all-zero line pay table; its scatter pays are computed
                // separately in InitFSTransIn and DoFreeSpinBonusScatterPayout from the math
                // model's pay entries.
                if (i == ReelRichesFortuneAgeMathModel.iSYM_COIN) tmpSymbol.SetSymbolPay(new int[5] { 0, 0, 0, 0, 0 });
                else tmpSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                
                if (i == ReelRichesFortuneAgeMathModel.iSYM_RULER) tmpSymbol.SetAECompAsSymbolAnimation(assetMap_ReelRichesFortuneAge.ae_SymbolRulerHead);

                pSymbols_Main[i] = tmpSymbol;

                // The free-spin copy is always a plain clipped symbol, so symbols of one set can
                // be changed without touching the other.
                tmpSymbol = new HydraSymbol(i, new AnimatingTileMap(), symbolRect.w, symbolRect.h);
                tmpSymbol.SetAECompAsSymbolAnimation(assetMap_ReelRichesFortuneAge.pAE_Symbols[i]);
                if (i == ReelRichesFortuneAgeMathModel.iSYM_COIN) tmpSymbol.SetSymbolPay(new int[5] { 0, 0, 0, 0, 0 });
                else tmpSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                if (i == ReelRichesFortuneAgeMathModel.iSYM_RULER) tmpSymbol.SetAECompAsSymbolAnimation(assetMap_ReelRichesFortuneAge.ae_SymbolRulerHead);

                pSymbols_Free[i] = tmpSymbol;
            }

            pSymbols_Main[ReelRichesFortuneAgeMathModel.iSYM_WW].SetWildBehavior(true, true);

            // The coin is flagged as the bonus symbol in both sets. IsBonusSymbol is what
            // HandleBonusHit, SetTriggerBonusPayline, SwitchBackToBaseGame and
            // DoFreeSpinBonusScatterPayout test for.
            pSymbols_Main[ReelRichesFortuneAgeMathModel.iSYM_COIN].SetIsBonusSymbol(true);
            pSymbols_Main[ReelRichesFortuneAgeMathModel.iSYM_COIN].SetWildBehavior(false, false);
            pSymbols_Main[ReelRichesFortuneAgeMathModel.iSYM_COIN].SetRenderBehavior(true, true);

            // Symbols S1 to S6 act as wilds only in the base-game set; the free-spin set gives
            // wild behaviour to iSYM_WW alone.
            for (int i = ReelRichesFortuneAgeMathModel.iSYM_S1; i <= ReelRichesFortuneAgeMathModel.iSYM_S6; i++)
            {
                pSymbols_Main[i].SetWildBehavior(true, true);
                pSymbols_Main[i].SetRenderBehavior(true, true);
            }

            pSymbols_Free[ReelRichesFortuneAgeMathModel.iSYM_WW].SetWildBehavior(true, true);

            pSymbols_Free[ReelRichesFortuneAgeMathModel.iSYM_COIN].SetIsBonusSymbol(true);
            pSymbols_Free[ReelRichesFortuneAgeMathModel.iSYM_COIN].SetWildBehavior(false, false);
            pSymbols_Free[ReelRichesFortuneAgeMathModel.iSYM_COIN].SetRenderBehavior(true, true);
        }

        protected override void InitPaylineConfigData()
        {
            pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_40_Lines_Blade"));
        }

        /// <summary>
        /// Reel set 0 is the base game and set 1 the free spins; both are created inactive by
        /// InitReelSet, and only the base-game set is switched on here.
        /// </summary>
        protected override void InitReelSets()
        {
            InitReelSet(0, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((ReelRichesFortuneAgeMathModel)mathModel).GetReelProbsForSet(0));
            InitReelSet(1, m_iBetPerLine, pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((ReelRichesFortuneAgeMathModel)mathModel).GetReelProbsForSet(1));
            ToggleReelSet(0, true);
        }

        /// <summary>
        /// Wires one reel set to this game's callbacks for landed reels, payout multiplier and
        /// post-symbol drawing, then adds five reels using each reel's rect from GetRectForReel and
        /// the reel's probability strip.
        /// </summary>
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            int i;
            ReelRichesFortuneAgeReelSet reelSet = new ReelRichesFortuneAgeReelSet();
            reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            reelSet.SetReelSetID(iSetID);
            reelSet.AttachPaylineShapes(paylines);
            reelSet.AttachPaylineColors(paylineColors);
            reelSet.SetBetPerLine(betPerLine);
            reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            reelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
            reelSet.AttachPaylineRenderer(GetPaylineRenderer(iSetID));
            reelSet.AttachRenderAfterSecondSymbolsLayerDelegate(RenderAfterSecondSymbolsLayer);
            // Every set starts hidden, inactive and silent; ToggleReelSet is the only place in
            // this class that switches all three on together.
            reelSet.SetIsActive(false);
            reelSet.SetIsVisible(false);
            reelSet.SetDoBroadcastLineInfo(false);

            for (i = 0; i < 5; i++)
            {
                HydraSlotReel reel = new HydraSlotReel(i, symbols, reelProbs[i], 4, GetRectForReel(i), true);
                reel.SetMinimumScalePosition(GetRectForReel(i).Center());
                reel.SetUseDirectSymbolSizeOption(true);
                reelSet.Add(reel);
            }
            // Only the base-game set takes its fading from the render transform, so the alpha
            // written from pSprite_SymbolFadeControl fades base-game symbols during the wheel
            // bonus.
            if(iSetID == REEL_SET_MAIN) reelSet.SetFadingControlledByRenderTransform(true);
            reelSet.Init();
            pListReelSets.Add(reelSet);
        }

        /// <summary>
        /// Coordinate slot 0 is rect 1. Slot 1 is the same rect moved to its bottom edge with zero
        /// height, so with y = 0.2 and h = 0.5 it becomes y = 0.7 and h = 0. The first Clone keeps
        /// slot 0 unchanged when the rect is then modified.
        /// </summary>
        protected override void InitCoords()
        {
            base.InitCoords();
            PhantomRect WinningSymbolsRect = assetMap_ReelRichesFortuneAge.coordLoader.GetRect(1);
            pList_HydraBladeCoords[0] = WinningSymbolsRect.Clone();
            WinningSymbolsRect.y += WinningSymbolsRect.h;
            WinningSymbolsRect.h = 0;
            pList_HydraBladeCoords[1] = WinningSymbolsRect.Clone();
            InitScalingVariables();
        }

        /// <summary>
        /// Slot 17 is read by InitCelebrations for the big-win font and countup rect, so this must
        /// run before it.
        /// </summary>
        protected override void InitCelebrationCoords()
        {
            base.InitCelebrationCoords();
            pList_HydraBladeCoords[17] = assetMap_ReelRichesFortuneAge.coordLoader.GetRect(93);
        }

        /// <summary>
        /// Each 'as' cast gives null unless the manager derives from HydraBladeSlotCelebrationsHD,
        /// so ReelRichesFortuneAgeCelebrations must keep that base for these calls to work.
        /// </summary>
        public override void InitCelebrations()
        {
            pSlotCelebrationManager = new ReelRichesFortuneAgeCelebrations(ShowAsCash, bCountupFreeSpinsInstantly);

            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).SetBangups(pAssetMap_Blade.pSamples_BladeBangUps);
            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).SetStingers(pAssetMap_Blade.pSamples_BladeStingers);

            pSlotCelebrationManager.AddMainParticleSystem(pAssetMap_Blade.pParticle_CoinSpray, 3);
            pSlotCelebrationManager.AddMainParticleSystem(pAssetMap_Blade.pParticle_Jewels, 4);

            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).SetUsingWinMeter(true);
            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).InitBigWinBeams(pAssetMap_Blade.pParticle_BladeHoG);
            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).InitBigWinFaderSprite(assetMap_HydraBase.pTexture_coloredBox, .75f);
            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).SetBigWinFont(pAssetMap_Blade.pFont_BigWinFont, pList_HydraBladeCoords[17]);
            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).SetBigWinFontScale(.85f);
            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).InitBigWinMeterGlowAndFlash(pAssetMap_Blade.pParticle_BladeWinMeter);
            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).AddBigWinMeterBackgroundTextureAndCountupRect(pAssetMap_Blade.pTexture_BigWinMeter, pList_HydraBladeCoords[16], pList_HydraBladeCoords[17]);

            // SetBigWinSounds takes the first three coin samples, so the blade asset map must
            // supply at least three.
            PhantomSample[] sounds = pAssetMap_Blade.pSample_Coins;
            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).SetBigWinSounds(sounds[0], sounds[1], sounds[2]);
            pSlotCelebrationManager.InitFreeSpinSamples(assetMap_ReelRichesFortuneAge.pSample_FortuneAgeMusicLoop, null, null);
        }

        /// <summary>
        /// Creates every sprite this game draws. pBonusWheelInfo is built first because the
        /// tally-box colours, font midpoints and wheel data below come from it.
        /// </summary>
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();
            pBonusWheelInfo = new ReelRichesFortuneAgeBonusWheelInfo(assetMap_ReelRichesFortuneAge, (ReelRichesFortuneAgeMathModel)mathModel);

            pSprite_BlackBox = new PhantomSprite();
            pSprite_BlackBox.CreateFromPhantomTexture(assetMap_HydraBase.pTexture_coloredBox);
            pSprite_BlackBox.SetScale(_FLOAT1);
            pSprite_BlackBox.SetDesiredDimensions(_FLOAT1, _FLOAT1);
            pSprite_BlackBox.SetFadeLevel(_FLOAT0);
            pSprite_BlackBox.SetMidPositionXY(_FLOAT_HALF, _FLOAT_HALF);

            // Recolours each reel's tally-box layer in the background composition before the
            // background sprite is made from it.
            for (int i = 0; i < 5; i++)
            {
                assetMap_ReelRichesFortuneAge.ae_Bkg_BG_Background.GetLayer(pBonusWheelInfo.GetTallyBoxLayerId(i)).SetColorForLayer(pBonusWheelInfo.GetColorForReel(i));
            }

            pSprite_BkgBGBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ReelRichesFortuneAge.ae_Bkg_BG_Background, _CENTER, _FLOAT1);
            pSprite_BkgBaseGameFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ReelRichesFortuneAge.ae_Bkg_BaseGame_Frame, _CENTER, _FLOAT1);
            pSprite_BkgFreeGame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ReelRichesFortuneAge.ae_Bkg_FreeGame, _CENTER, _FLOAT0);

            //Replace FS text with particle builds
            PhantomSprite AnimTextSprite = PhantomSpriteFactory.CreateParticleSprite(assetMap_ReelRichesFortuneAge.pParticle_FG_AllWinsAt, _CENTER, _FLOAT1, true, true);

            // Outside insta mode, layer 2 of the free-game background is replaced by the particle
            // text and set to animate together with the composition.
            if (!bInstaSpinsEnabled) {
                pSprite_BkgFreeGame.GetAEComp().ReplaceLayerWithPhantomSprite(2, AnimTextSprite, false);
                pSprite_BkgFreeGame.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            }

            pSprite_ReelBGReel = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ReelRichesFortuneAge.ae_Reel_BGReel, _CENTER, _FLOAT1);
            pSprite_ReelFGReel = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ReelRichesFortuneAge.ae_Reel_FGReel, _CENTER, _FLOAT0);

            pSprite_ReelBGSingleReel = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ReelRichesFortuneAge.ae_Reel_BGSingleReel, _CENTER, _FLOAT0);
            pSprite_ReelFGSingleReel = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ReelRichesFortuneAge.ae_Reel_FGSingleReel, _CENTER, _FLOAT0);

            pSprite_ReelFireBox = PhantomSpriteFactory.CreateParticleSprite(assetMap_ReelRichesFortuneAge.pParticle_FireBox, _CENTER, _FLOAT0, true, true);

            pSprite_LuckyPickTransitionCover = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ReelRichesFortuneAge.ae_Bkg_LuckyPick, _CENTER, _FLOAT0);
            pSprite_Overlay_LuckyPickTransition = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ReelRichesFortuneAge.ae_Overlay_LuckyPickTransition, _CENTER, _FLOAT0);
            pSprite_Overlay_BonusWheelTransition = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ReelRichesFortuneAge.ae_Overlay_BonusWheelTransition, _CENTER, _FLOAT0);
            pSprite_Overlay_TallyBoxHighlight = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ReelRichesFortuneAge.ae_Overlay_TallyBox_Highlight, _CENTER, _FLOAT0);

            // The anticipation blockoffs are built from clones of the reel compositions so their
            // animation runs apart from the reel sprites.
            pSprite_BGAnticipationBlockoff = PhantomSpriteFactory.CreateAnimatingAECompSprite((assetMap_ReelRichesFortuneAge.ae_Reel_BGReel.Clone()), _CENTER, _FLOAT0);
            pSprite_FSAnticipationBlockoff = PhantomSpriteFactory.CreateAnimatingAECompSprite((assetMap_ReelRichesFortuneAge.ae_Reel_FGReel.Clone()), _CENTER, _FLOAT0);


            pSprite_ReelScaleControls = new PhantomSprite[5];
            pSprite_ReelFireInners = new PhantomSprite[5];
            pSprite_AvailableReelFireInners = new PhantomSprite[5][];
            pSprite_ReelFireInnerBkgs = new PhantomSprite[5];
            // For each reel, builds the fire background and four fire particle variants, one per
            // visible row, and starts with variant 0 active.
            for (int i = 0; i < 5; i++)
            {
                pSprite_ReelScaleControls[i] = new PhantomSprite();
                pSprite_ReelFireInnerBkgs[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ReelRichesFortuneAge.ae_Overlay_FireReelInner.Clone(), _CENTER, _FLOAT0);

                pSprite_AvailableReelFireInners[i] = new PhantomSprite[4];
                for (int j = 0; j < 4; j++)
                {
                    pSprite_AvailableReelFireInners[i][j] = PhantomSpriteFactory.CreateParticleSprite(assetMap_ReelRichesFortuneAge.pParticle_FireReelInners[j].Clone(), _CENTER, _FLOAT0, true, true);
                }
                pSprite_ReelFireInners[i] = pSprite_AvailableReelFireInners[i][0];
            }

            // One font sprite per wheel shows that wheel's jackpot amount at its tally box,
            // limited to the width of rect 15; the text is filled by UpdateJackpotPrizes.
            pSprite_JackpotPays = new PhantomSprite[5];
            float fontWidth = assetMap_ReelRichesFortuneAge.coordLoader.GetRect(15).w;
            for (int i = 0; i < 5; i++)
            {
                pSprite_JackpotPays[i] = PhantomSpriteFactory.CreateFontSprite(assetMap_ReelRichesFortuneAge.pMainTallyFont, pBonusWheelInfo.GetTallyBoxFontMidPoint(i), _FLOAT1, string.Empty, fontWidth);
            }

            pSprite_Overlay_TallyBoxPayHighlight = PhantomSpriteFactory.CreateFontSprite(assetMap_ReelRichesFortuneAge.pMainTallyFont, _CENTER, _FLOAT1, string.Empty, fontWidth);
            pSprite_MultiplierText = PhantomSpriteFactory.CreateFontSprite(assetMap_ReelRichesFortuneAge.pFGWinMultiplierFont, assetMap_ReelRichesFortuneAge.coordLoader.GetMidPoint(75), _FLOAT0, string.Empty, _FLOAT1);
            pList_CoinOverlays = new List<PhantomSprite>();
            pList_WheelActionOverlays = new List<PhantomSprite>();

            pSprite_Overlay_Retrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ReelRichesFortuneAge.ae_Overlay_Retrigger, _CENTER, _FLOAT0);
            //Replace burst with particle build
            PhantomSprite retriggerBurst = PhantomSpriteFactory.CreateParticleSprite(assetMap_ReelRichesFortuneAge.pParticle_RetriggerExplosion, _CENTER, _FLOAT1, true, true);

            // Layer 0 of the retrigger overlay is swapped for the particle burst and animates with
            // the rest of the composition.
            pSprite_Overlay_Retrigger.GetAEComp().ReplaceLayerWithPhantomSprite(0, retriggerBurst, false);
            pSprite_Overlay_Retrigger.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            pSprite_RetriggerTally = PhantomSpriteFactory.CreateFontSprite(assetMap_ReelRichesFortuneAge.pMainTallyFont, assetMap_ReelRichesFortuneAge.coordLoader.GetMidPoint(76), 0f, string.Empty, 1f);

            pSprite_TransitionCoins = PhantomSpriteFactory.CreateParticleSprite(assetMap_ReelRichesFortuneAge.pParticle_TransitionCoins, _CENTER, _FLOAT0, true, true);
        }

        protected override HydraPaychart GetNewHydraPaychart()
        {
            return new HydraOnDemandPaychart("ReelRichesFortuneAge");
        }

        public override void InitPaycharts()
        {
            base.InitPaycharts();
            m_pPaychartObject.SetPayglassDrawRect(assetMap_ReelRichesFortuneAge.coordLoader.GetRect(13));
        }

        /// <summary>
        /// The ambient controller is built here, after assets load; UpdateJackpotPrizes needs both
        /// the math model and the jackpot font sprites, so it runs at this point.
        /// </summary>
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
            pAmbientMusicController = new ReelRichesFortuneAgeAmbientSound(assetMap_ReelRichesFortuneAge.pSample_ROR_ContinuousBaseGameLoop, fAnticipationDuration, fAnticipationDuration, 4000f);
            UpdateJackpotPrizes();
        }

        /// <summary>
        /// Creates 18 pick buttons whose event ids are 0 to 17 and whose rects come from
        /// GetPickemButtonRect. The media controller receives the same lookup, and the wheel needs
        /// the math model and pBonusWheelInfo to exist.
        /// </summary>
        public override void InitAllOtherAssets()
        {
            base.InitAllOtherAssets();

            int i;
            //Pickem Init
            HydraPhantomButtonPalette pPalette = new HydraPhantomButtonPalette();
            for (i = 0; i < 18; i++)
            {
                PhantomRect tmpRect = GetPickemButtonRect(i);
                HydraPhantomButton tmpButton = new HydraPhantomButton(tmpRect, tmpRect.Center(), null, null, null, null);
                tmpButton.SetEventID(i);
                pPalette.AddButton(tmpButton, false);
            }

            mcPickemBonus = new ReelRichesFortuneAgeMediaController(assetMap_ReelRichesFortuneAge, (ReelRichesFortuneAgeMathModel)mathModel, GetPickemButtonRect);
            pPickemBonus = new HydraPickemBonus(mcPickemBonus, pPalette, false, false);

            //Bonus Wheel Init
            pBonusWheel = new ReelRichesFortuneAgeBonusWheel(assetMap_ReelRichesFortuneAge, (ReelRichesFortuneAgeMathModel)mathModel, pBonusWheelInfo, bInstaSpinsEnabled);
        }

        /// <summary>
        /// Stops this game's ambient loop along with the base class's sounds.
        /// </summary>
        protected override void StopAllAmbientSounds()
        {
            base.StopAllAmbientSounds();
            pAmbientMusicController.Cleanup();
        }

        public override void HandleShowPaycharts(SlotEvent e)
        {
            base.HandleShowPaycharts(e);
        }

        public override void HandleNextPaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_helpNext[1].Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_helpPrevious[1].Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
        }

        /// <summary>
        /// A spin costs 88 times the bet per line whatever includeFeatureBet is; a bet per line of
        /// 5 gives 440. The trigger, scatter and wheel pays below are scaled by this total.
        /// </summary>
        public override long GetTotalBetAmount(bool includeFeatureBet)
        {
            return 88L * m_iBetPerLine;
        }

        /// <summary>
        /// Same 88 multiple, applied to the largest allowed bet per line.
        /// </summary>
        public override long GetMaxTotalBetAmount(bool includeFeatureBet)
        {
            return 88L * GetMaxBetPerLine();
        }

        /// <summary>
        /// Chooses the pick or wheel setup by the queued bonus id; other ids need no setup here.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();
            switch (GetCurrentBonusID())
            {
                case ReelRichesFortuneAgeAssetMap.iBONUS_PICKEM:
                    InitPickem();
                    break;
                case ReelRichesFortuneAgeAssetMap.iBONUS_WHEEL:
                    InitBonusWheel();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Advances the running bonus each frame. Case 2 is the short wait queued by
        /// AddDummyActionToQueue and ends at once through CheckPayoutStatus. Game layers update
        /// while any bonus runs.
        /// </summary>
        public override void UpdateBonus()
        {
            base.UpdateBonus();
            switch (GetCurrentBonusID())
            {
                case ReelRichesFortuneAgeAssetMap.iBONUS_PICKEM:
                    UpdatePickem();
                    break;
                case ReelRichesFortuneAgeAssetMap.iBONUS_WHEEL:
                    // The wheel bonus pays through the celebration manager, so its accumulator is
                    // advanced every frame before the wheel step runs.
                    pSlotCelebrationManager.UpdateAccumulator();
                    UpdateBonusWheel();
                    break;
                case 2:
                    CheckPayoutStatus();
                    break;
            }

            UpdateGameLayers();
        }

        /// <summary>
        /// Swaps the active reel set to free spins and shows the free-game art, hiding the jackpot
        /// amounts and showing the multiplier and retrigger tallies. SwitchBackToBaseGame reverses
        /// each of these settings.
        /// </summary>
        public override void FadeToFreeSpinReelPlate(float fDuration)
        {
            base.FadeToFreeSpinReelPlate(fDuration);
            ToggleReelSet(REEL_SET_MAIN, false);
            ToggleReelSet(REEL_SET_FREE_SPIN, true);
            pSprite_BkgBGBackground.SetFadeLevel(_FLOAT0);
            pSprite_BkgBaseGameFrame.SetFadeLevel(_FLOAT0);
            pSprite_BkgFreeGame.SetFadeLevel(_FLOAT1);
            pSprite_BkgFreeGame.StartAnimation();
            pSprite_ReelBGReel.SetFadeLevel(_FLOAT0);
            pSprite_ReelFGReel.SetFadeLevel(_FLOAT1);
            for (int i = 0; i < 5; i++)
            {
                pSprite_JackpotPays[i].SetFadeLevel(_FLOAT0);
            }
            pSprite_MultiplierText.SetFadeLevel(_FLOAT1);
            pSprite_RetriggerTally.SetFadeLevel(_FLOAT1);
        }

        /// <summary>
        /// Called by the reel sets through the delegate set in InitReelSet. In the base game it is
        /// 1; in free spins a pick result of 3 makes every line pay three times.
        /// </summary>
        public override int GetMultiplierForPayout()
        {
            return IsDoingFreeSpins ? iPickemFinalMultiplier : 1;
        }

        /// <summary>
        /// Clears the per-spin bonus count, anticipation reel and sample index, and stops any fire
        /// effects still showing.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            iBonusSymbolCount = 0;
            iCurrentAnticipationReelId = -1;
            iCoinTriggerSampleIdx = -1;
            bIsReel5Bonus = false;
            if (bReelFireInners)
            {
                ResetAllReelFireInners(false);
            }
            // Coin tallies, coin rows and triggered-reel flags are cleared only outside free
            // spins; during free spins they keep the values from the spin that started them, since
            // HandleCoinLanding does not run there.
            if (!IsDoingFreeSpins)
            {
                iRowsContainingCoins = new List<int>();
                for (int i = 0; i < iNumCoinsLandedOnReels.Length; i++)
                    iNumCoinsLandedOnReels[i] = 0;
                for (int i = 0; i < 5; i++)
                    bBonusTriggeredReelFireInners[i] = false;
            }
        }

        /// <summary>
        /// In free spins, the coin scatter line is added to the free-spin set before the base class
        /// works out the payout, so it is included in that payout.
        /// </summary>
        public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
        {
            if (IsDoingFreeSpins)
            {
                DoFreeSpinBonusScatterPayout();
            }
            base.SetSlotToPayout(bDoPaylinePayouts, bDoScatterPayouts, bDoBonusOnlyPayout);
        }

        /// <summary>
        /// The displayed jackpots are prize times bet per line, so they are recomputed after each
        /// bet change.
        /// </summary>
        public override void SetBetPerLine(long lNewBetPerLineAmount)
        {
            base.SetBetPerLine(lNewBetPerLineAmount);
            UpdateJackpotPrizes();
        }

        /// <summary>
        /// Milliseconds between paylines: 1000 normally, 5 in insta mode. GetPaylineRenderer halves
        /// it for the free-spin set.
        /// </summary>
        public override float GetPaylineCycleInterval()
        {
            return (bInstaSpinsEnabled) ? 5f : 1000f;
        }

        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return 0f;
        }

        /// <summary>
        /// Scans only the first four reels; a reel counts once if any of its visible rows holds a
        /// coin. Row positions wrap, so a final stop of 98 on a 100-stop strip gives row 3 at stop
        /// (98 + 3) mod 100 = 1. Two or more such reels start the fire box at stage centre.
        /// </summary>
        public override void SetupPostSpinVariables()
        {
            base.SetupPostSpinVariables();
            HydraReelSet currReelSet = pListReelSets.At(GetAppropriateReelSet());
            HydraSlotReel reel;
            int i, j, fireboxTrigger = 0;
            for (i = 0; i < 4; i++)
            {
                reel = currReelSet.GetReel(i);

                for (j = 1; j <= reel.iVisibleRowCount; j++)
                {
                    int reelStop = HydraUtil.Mod((currReelSet.GetReel(i).iFinalReelStop + j), reel.iMaxReelStop);
                    if (reel.GetSymbolIDAtReelStop(reelStop) == ReelRichesFortuneAgeMathModel.iSYM_COIN)
                    {
                        fireboxTrigger += 1;
                        break;
                    }
                }
            }

            if (fireboxTrigger >= 2)
            {
                float time = PhantomUtil.PhantomGetTimeMS();
                pSprite_ReelFireBox.SetMidPosition(_CENTER);
                pSprite_ReelFireBox.QueueStartAnimation(time);
                pSprite_ReelFireBox.QueueFadeFromCurrent(time, 0f, 0f);
            }
        }

        /// <summary>
        /// Clears the base-game payline drawing at the start of normal spins.
        /// </summary>
        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();
            pListReelSets.At(REEL_SET_MAIN).GetPaylineRenderer().Reset();
        }

        /// <summary>
        /// Runs for each reel as it lands and stops the next one, which is how the reels stop in
        /// sequence.
        /// </summary>
        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            float time = PhantomUtil.PhantomGetTimeMS();
            HydraReelSet hydraReelSet;
            hydraReelSet = GetReelSet(reelSetID);

            if (!bInstaSpinsEnabled) {
                pAssetMap_Blade.pSample_ReelStop.Play();
            }
            // HandleBonusHit runs first so iBonusSymbolCount already includes this reel when the
            // checks below read it.
            float bonusLandingAnimationDuration = HandleBonusHit(reelSetID, reelID);

            // If one bonus on every remaining reel could still not reach three, the fire effects
            // end with a blockoff flash. With none counted after reel 2 lands, 0 + (4 - 2) = 2, so
            // they end.
            if (iBonusSymbolCount + (4 - reelID) < 3 && bReelFireInners)
            {
                ResetAllReelFireInners(true);
            }

            // The reel that just landed was the anticipation reel, so its zoom, fire sound,
            // single-reel frame and fire box are reset at once.
            if (m_bDoingAnticipation)
            {
                ((pListReelSets.At(GetAppropriateReelSet()) as ReelRichesFortuneAgeReelSet)).ResetRenderReelLast();
                pSprite_ReelScaleControls[iCurrentAnticipationReelId].QueueStopSound(time, assetMap_ReelRichesFortuneAge.pSample_RR_AnticipationWithFire);
                pSprite_ReelScaleControls[iCurrentAnticipationReelId].ClearActionsQueue();
                pSprite_ReelScaleControls[iCurrentAnticipationReelId].SetScale(_FLOAT1);
                if (IsDoingFreeSpins)
                {
                    pSprite_ReelFGSingleReel.QueueScale(time, fAnticipationReelScale, _FLOAT1, 0f);
                    pSprite_ReelFGSingleReel.QueueFade(time, _FLOAT1, _FLOAT0, 0f);
                }
                else
                {
                    pSprite_ReelBGSingleReel.QueueScale(time, fAnticipationReelScale, _FLOAT1, 0f);
                    pSprite_ReelBGSingleReel.QueueFade(time, _FLOAT1, _FLOAT0, 0f);
                }
                pSprite_ReelFireBox.QueueScale(time, fAnticipationReelScale, _FLOAT1, 0f);
                pSprite_ReelFireBox.QueueFade(time, _FLOAT1, _FLOAT0, 0f);
            }

            if (!IsDoingFreeSpins)
            {
                HandleCoinLanding(reelID);
            }

            // Every reel but the last stops the next one. With two or more bonus symbols counted,
            // the next reel becomes the anticipation reel and is delayed by 2000 ms plus this
            // reel's bonus animation; a 1500 ms animation gives 3500 ms.
            if (reelID < (hydraReelSet.GetNumberOfReels() - 1))
            {
                if (iBonusSymbolCount >= 2)
                {
                    // The base-game ambient loop is paused only when the first anticipation reel
                    // of a spin begins.
                    if (!IsDoingFreeSpins && iCurrentAnticipationReelId == -1)
                    {
                        pAmbientMusicController.PauseAmbientSound(fAmbientShortFadeOutDuration);
                    }


                    iCurrentAnticipationReelId = reelID + 1;

                    // The zoom waits 400 ms when this reel is still playing a bonus animation, so
                    // the two effects do not start together.
                    float reelSlowDownTime = (time + (bonusLandingAnimationDuration > 0 ? 400f : 0));
                    ((pListReelSets.At(GetAppropriateReelSet()) as ReelRichesFortuneAgeReelSet)).SetRenderReelLast(iCurrentAnticipationReelId);
                    if (IsDoingFreeSpins)
                    {
                        pSprite_ReelFGSingleReel.SetMidPosition(GetRectForReel(iCurrentAnticipationReelId).Center());
                        pSprite_ReelFGSingleReel.QueueFade(reelSlowDownTime, _FLOAT0, _FLOAT1, 0f);
                        pSprite_ReelFGSingleReel.QueueScale(reelSlowDownTime, _FLOAT1, fAnticipationReelScale, fAnticipationReelZoomDuration);
                    }
                    else
                    {
                        pSprite_ReelBGSingleReel.SetMidPosition(GetRectForReel(iCurrentAnticipationReelId).Center());
                        pSprite_ReelBGSingleReel.QueueFade(reelSlowDownTime, _FLOAT0, _FLOAT1, 0f);
                        pSprite_ReelBGSingleReel.QueueScale(reelSlowDownTime, _FLOAT1, fAnticipationReelScale, fAnticipationReelZoomDuration);

                    }

                    pSprite_ReelFireBox.SetMidPositionXY(GetRectForReel(iCurrentAnticipationReelId).Center().x, _FLOAT_HALF);
                    pSprite_ReelFireBox.QueueFade(reelSlowDownTime, _FLOAT0, _FLOAT1, 0f);
                    pSprite_ReelFireBox.QueueScale(reelSlowDownTime, _FLOAT1, fAnticipationReelScale, fAnticipationReelZoomDuration);

                    pSprite_ReelScaleControls[iCurrentAnticipationReelId].QueueScale(reelSlowDownTime, _FLOAT1, fAnticipationReelScale, fAnticipationReelZoomDuration);
                    pSprite_ReelScaleControls[iCurrentAnticipationReelId].QueuePlaySound(reelSlowDownTime, assetMap_ReelRichesFortuneAge.pSample_RR_AnticipationWithFire);

                    m_bDoingAnticipation = true;

                    float slowReelDuration = fAnticipationDuration + bonusLandingAnimationDuration;
                    hydraReelSet.StopReel(iCurrentAnticipationReelId, slowReelDuration);
                }
                else
                {
                    hydraReelSet.StopReel((reelID + 1), fReelStopDuration);
                }
            }
            //Anticipation Stuff
            if (reelID == 4 && m_bDoingAnticipation)
            {
                if (IsDoingFreeSpins)
                {
                    pSprite_ReelFGSingleReel.ClearActionsQueue();
                    pSprite_ReelFGSingleReel.SetFadeLevel(0f);
                }
                else {
                    pSprite_ReelBGSingleReel.ClearActionsQueue();
                    pSprite_ReelBGSingleReel.SetFadeLevel(0f);
                }

                pSprite_ReelFireBox.ClearActionsQueue();
                pSprite_ReelFireBox.StopAnimation();
                pSprite_ReelFireBox.KillParticles();

                pSprite_ReelScaleControls[iCurrentAnticipationReelId].ClearActionsQueue();
                pSprite_ReelScaleControls[iCurrentAnticipationReelId].SetScale(_FLOAT1);

                ((pListReelSets.At(GetAppropriateReelSet()) as ReelRichesFortuneAgeReelSet)).ResetRenderReelLast();

                m_bDoingAnticipation = false;
            }
        }

        /// <summary>
        /// During the wheel payout wait (substate 9), a mouse press empties the timer queue, so
        /// substate 9 runs on the next update and awards any credits still counting up.
        /// </summary>
        public override void HandleBonusInput()
        {
            int currentBonus = GetCurrentBonusID();

            if (currentBonus == ReelRichesFortuneAgeAssetMap.iBONUS_WHEEL)
            {
                if (iBonusSubstate == 9 && PhantomUtil.IsMouseButtonDown())
                {
                    pSprite_GameTimer.ClearActionsQueue();
                }
            }
        }

        /// <summary>
        /// In the shown line, symbols with index 12 switch to the grey coin composition. Indexes 13
        /// to 17 show the text-only wild and queue an action that, after one payline cycle
        /// interval, puts back their normal composition.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            base.HandleShowWinningLine(e);
            SlotEventShowWinningLine receivedEvent = e as SlotEventShowWinningLine;
            WinningLineInfo line = receivedEvent.winningLines.At(receivedEvent.currentShowingIndex);
            bool bCoinsInLine = false;
            for (int i = 0; i < line.winningSymbolCount; i++)
            {
                HydraSymbol tmpSym = line.GetSymbolsInPayline().At(i);
                if (tmpSym.GetIndex() == 12)
                {
                    tmpSym.ClearListOfAECompsAsSymbolsAnimations();
                    tmpSym.SetAECompAsSymbolAnimation(assetMap_ReelRichesFortuneAge.ae_Sym_GreyCoin);
                    tmpSym.SetSymbolAsDirty();
                    bCoinsInLine = true;
                }

                if (tmpSym.GetIndex() >= 13 && tmpSym.GetIndex() <= 17)
                {
                    tmpSym.SetAECompAsSymbolAnimation(assetMap_ReelRichesFortuneAge.ae_Sym_Wild_TextOnly);
                    tmpSym.SetSymbolAsDirty();
                    ReelRichesFortuneAgeCoinResetAction resetCoin = new ReelRichesFortuneAgeCoinResetAction(PhantomUtil.PhantomGetTimeMS(), GetPaylineCycleInterval(), assetMap_ReelRichesFortuneAge.pAE_Symbols[tmpSym.GetIndex()]);
                    tmpSym.AddHydraActionToQueue(resetCoin);
                }
            }

            //Need to redraw payline if coins from Base Match
            if (bCoinsInLine)
            {
                HydraReelSet tmpReelSet = pListReelSets.At(GetAppropriateReelSet());
                tmpReelSet.GetPaylineRenderer().Reset();
                tmpReelSet.GetPaylineRenderer().CreatePayline(line);
            }
        }

        public override bool CollectablesEnabled()
        {
            return true;
        }
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);
            // Collectables settings for each reel set are passed through as given.
            collectableInfo.SetReelSetInfo(REEL_SET_MAIN, 20, -1);
            collectableInfo.SetReelSetInfo(REEL_SET_FREE_SPIN, 20, 92);
        }
        #endregion

        #region Render and Update
        /// <summary>
        /// The per-reel scale controls, the fade control and the timer are never drawn, but they
        /// must be updated every frame so their queued scales, fades, sounds and dummy actions
        /// advance.
        /// </summary>
        public override void UpdateGame()
        {
            base.UpdateGame();

            for (int i = 0; i < 5; i++)
            {
                pSprite_ReelScaleControls[i].Update();
            }

            pSprite_ReelBGSingleReel.Update();
            pSprite_ReelFGSingleReel.Update();

            pAmbientMusicController.Update();
            pSprite_SymbolFadeControl.Update();
            pSprite_GameTimer.Update();
        }

        public override void UpdateReelPlateLayer()
        {
            pSprite_BkgBGBackground.Update();
            pSprite_BkgBaseGameFrame.Update();
            pSprite_BkgFreeGame.Update();
            pSprite_BlackBox.Update();

            for (int i = 0; i < 5; i++)
            {
                pSprite_JackpotPays[i].Update();
            }
            pSprite_Overlay_TallyBoxHighlight.Update();
            pSprite_Overlay_TallyBoxPayHighlight.Update();
            pSprite_MultiplierText.Update();
            pSprite_RetriggerTally.Update();
        }

        /// <summary>
        /// In insta mode only the backgrounds and black box are drawn; the tally amounts,
        /// highlights, multiplier and retrigger tally are skipped.
        /// </summary>
        public override void RenderReelPlateLayer()
        {
            pSprite_BkgBGBackground.Draw();
            pSprite_BkgBaseGameFrame.Draw();
            pSprite_BkgFreeGame.Draw();
            pSprite_BlackBox.Draw();
            if(bInstaSpinsEnabled) {
                return;
            }
            for (int i = 0; i < 5; i++)
            {
                pSprite_JackpotPays[i].Draw();
            }
            pSprite_Overlay_TallyBoxHighlight.Draw();
            pSprite_Overlay_TallyBoxPayHighlight.Draw();

            pSprite_MultiplierText.Draw();
            pSprite_RetriggerTally.Draw();
        }

        public override void UpdatePreSymbolLayer()
        {
            base.UpdatePreSymbolLayer();
            if(bInstaSpinsEnabled) {
                return;
            }
            pSprite_ReelBGReel.Update();
            pSprite_ReelFGReel.Update();
            for (int i = 0; i < 5; i++)
            {
                pSprite_ReelFireInnerBkgs[i].Update();
                pSprite_ReelFireInners[i].Update();
            }

            pSprite_BGAnticipationBlockoff.Update();
            pSprite_FSAnticipationBlockoff.Update();
        }

        /// <summary>
        /// Each reel's fire effects are drawn inside that reel's clip rect so the particles do not
        /// spill onto neighbouring reels.
        /// </summary>
        public override void RenderPreSymbolLayer()
        {
            base.RenderPreSymbolLayer();
            if(bInstaSpinsEnabled) {
                return;
            }
            pSprite_ReelBGReel.Draw();
            pSprite_ReelFGReel.Draw();

            for (int i = 0; i < 5; i++)
            {
                DrawUtils.SetClipRect(GetRectForReel(i));
                pSprite_ReelFireInnerBkgs[i].Draw();
                pSprite_ReelFireInners[i].Draw();
                DrawUtils.UnSetClipRect();
            }

            pSprite_BGAnticipationBlockoff.Draw();
            pSprite_FSAnticipationBlockoff.Draw();
        }

        public override void UpdateSymbolOverlayLayer()
        {
            if(!bInstaSpinsEnabled) {
                pSprite_ReelFireBox.Update();
            }

        }

        public override void RenderSymbolOverlayLayer()
        {
            if(!bInstaSpinsEnabled) {
                pSprite_ReelFireBox.Draw();
            }
            pSprite_ReelFireBox.Draw();
        }

        /// <summary>
        /// The pick bonus, transitions and wheel still update in insta mode so their state
        /// advances; only the coin and wheel overlays are skipped.
        /// </summary>
        public override void UpdateGameOverlayLayer()
        {
            base.UpdateGameOverlayLayer();
            pPickemBonus.Update();
            pSprite_LuckyPickTransitionCover.Update();
            pSprite_Overlay_LuckyPickTransition.Update();
            pSprite_Overlay_BonusWheelTransition.Update();
            pBonusWheel.UpdateGraphics();
            if(bInstaSpinsEnabled) {
                return;
            }
            for (int i = 0; i < pList_CoinOverlays.Count; i++)
            {
                pList_CoinOverlays[i].Update();
            }

            for (int i = 0; i < pList_WheelActionOverlays.Count; i++)
            {
                pList_WheelActionOverlays[i].Update();
            }

            pSprite_Overlay_Retrigger.Update();
            pSprite_TransitionCoins.Update();
        }

        /// <summary>
        /// In insta mode nothing from the pick bonus, wheel or overlays is drawn, even though
        /// UpdateGameOverlayLayer keeps updating most of them.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            if(bInstaSpinsEnabled) {
                return;
            }
            pPickemBonus.Draw();
            pSprite_LuckyPickTransitionCover.Draw();
            pSprite_Overlay_LuckyPickTransition.Draw();
            pSprite_Overlay_BonusWheelTransition.Draw();
            pBonusWheel.DrawGraphics();

            for (int i = 0; i < pList_CoinOverlays.Count; i++)
            {
                pList_CoinOverlays[i].Draw();
            }

            for (int i = 0; i < pList_WheelActionOverlays.Count; i++)
            {
                pList_WheelActionOverlays[i].Draw();
            }

            pSprite_Overlay_Retrigger.Draw();
            pSprite_TransitionCoins.Draw();
        }

        /// <summary>
        /// Called by the reel sets after their second symbol layer, so the single-reel anticipation
        /// frame sits above the symbols.
        /// </summary>
        private void RenderAfterSecondSymbolsLayer()
        {
            if(bInstaSpinsEnabled) {
                return;
            }
            pSprite_ReelBGSingleReel.Draw();
            pSprite_ReelFGSingleReel.Draw();
        }

        /// <summary>
        /// The ambient loop starts only in the base game outside insta mode.
        /// </summary>
        public override void StartStoryboardMusic(float fFadeInTime)
        {
            FadeOutIntro(fFadeInTime);
            if (!IsDoingFreeSpins && !bInstaSpinsEnabled)
            {
                pAmbientMusicController.PlayAmbientSound(false);
            }
        }

        public override void StopStoryboardMusic(float fFadeOutTime)
        {

        }


        /// <summary>
        /// Builds a fresh transform for each reel of each active set from the global reel-frame
        /// scale, that reel's scale control and the symbol fade level. An anticipation reel at full
        /// zoom gets x and y scale 1.1, and a fully faded control gives alpha 0.
        /// </summary>
        protected override void SetRenderTransformForSymbolDrawing()
        {
            for (int j = 0; j < 2; j++)
            {
                if (pListReelSets.At(j).GetIsActive())
                {
                    for (int i = 0; i < 5; i++)
                    {
                        RenderTransform renderTransform = new RenderTransform();
                        renderTransform.globalScale = GetGlobalReelframeScale();
                        renderTransform.xScale = pSprite_ReelScaleControls[i].GetScale();
                        renderTransform.yScale = pSprite_ReelScaleControls[i].GetScale();
                        renderTransform.color.a = pSprite_SymbolFadeControl.GetFadeLevel();

                        pListReelSets.At(j).GetReel(i).SetRenderTransformOnSymbols(renderTransform);
                    }
                }
            }
        }
        #endregion

        #region Bonus Round Special Handling
        public override void InitBonusTriggered()
        {
            if (GetCurrentBonusID() == 93)
            {
                TransInClearWinningLines();
            }
        }

        /// <summary>
        /// Pays the trigger before free spins: the coin pay entry for count - 1 times the total
        /// bet. With three bonus symbols and an entry of 5 at a 440 bet, 2200 is added to the
        /// free-spin offset and counted up.
        /// </summary>
        protected override void InitFSTransIn()
        {
            base.InitFSTransIn();
            long triggerPay = ((ReelRichesFortuneAgeMathModel)mathModel).GetHydraSymbolPays(ReelRichesFortuneAgeMathModel.iSYM_COIN)[iBonusSymbolCount - 1] * GetTotalBetAmount(true);
            iFreeSpinWinOffset += triggerPay;

            (pSlotCelebrationManager as ReelRichesFortuneAgeCelebrations).DoPrePayCountup(iFreeSpinWinOffset, 0, PhantomUtil.PhantomGetTimeMS());

            //Trigger Pay ##########
            string triggerText = "Trigger Pay " + HydraUtil.GetFormattedNumberStringFromPennies(triggerPay, true, (m_iBetPerLine >= 100L), false, 0, true);
            SlotEventDispatcher.Broadcast(new SlotEventSetDashText(triggerText));

            // Substate 0 waits for the bells; in insta mode nothing is queued on the timer, so
            // UpdateFSTransIn goes on as soon as the timer has no pending actions.
            iBonusSubstate = 0;
            if(!bInstaSpinsEnabled) {
                pAssetMap_Blade.pSample_Bells.Play();
            }
            float sampleLength = pAssetMap_Blade.pSample_Bells.GetSampleLength();
            if(!bInstaSpinsEnabled) {
                pSprite_GameTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), sampleLength);
            }
        }

        /// <summary>
        /// Once the wait ends, the retrigger tally is reset to zero before the free spins begin.
        /// </summary>
        protected override void UpdateFSTransIn()
        {
            switch (iBonusSubstate)
            {
                case 0:
                    if (pSprite_GameTimer.ActionsComplete())
                    {
                        iRetriggerCount = 0;
                        pSprite_RetriggerTally.SetText(iRetriggerCount.ToString());
                        (pSlotCelebrationManager as ReelRichesFortuneAgeCelebrations).UpdateAccumulator();
                        CheckPayoutStatus();
                    }
                    break;
            }
        }

        /// <summary>
        /// Stops the free-spin music and covers the screen with the coin transition. Outside insta
        /// mode, SwitchBackToBaseGame runs after 2000 ms while the timer holds for 4000 ms, so the
        /// art changes under the cover before UpdateFSTransOut removes it.
        /// </summary>
        protected override void InitFSTransOut()
        {
            float time = PhantomUtil.PhantomGetTimeMS();
            pSlotCelebrationManager.StopFreeSpinMusic(fReelStopDuration);
            if(!bInstaSpinsEnabled) {
                assetMap_ReelRichesFortuneAge.pSample_FortuneAgeMusicEnding.Play();
                assetMap_ReelRichesFortuneAge.pSample_TransCoins.Play();
            }
            pSprite_TransitionCoins.QueueFade(time, 0f, 1f, 0f);
            pSprite_TransitionCoins.QueueStartAnimation(time);

            if(!bInstaSpinsEnabled) {
                HydraTime.StartTimer(fAnticipationDuration, false, -1, SwitchBackToBaseGame);
                pSprite_GameTimer.QueueDummyAction(time, 4000f);
            } else {
                SwitchBackToBaseGame();
            }
        }

        protected override void UpdateFSTransOut()
        {
            if (pSprite_GameTimer.ActionsComplete())
            {
                float time = PhantomUtil.PhantomGetTimeMS();
                pSprite_TransitionCoins.QueueFade(time, 1f, 0f, 0f);
                pSprite_TransitionCoins.QueueStopAnimation(time);
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Shows the current retrigger tally and waits for the bells minus 500 ms before the
        /// retrigger text appears.
        /// </summary>
        protected override void InitFSRetrigger()
        {
            pSprite_RetriggerTally.SetText(iRetriggerCount.ToString());
            iBonusSubstate = 0;
            if(!bInstaSpinsEnabled) {
                pAssetMap_Blade.pSample_Bells.Play();
                float sampleLength = pAssetMap_Blade.pSample_Bells.GetSampleLength();
                pSprite_GameTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), (sampleLength - 500f));
            }
        }

        /// <summary>
        /// Substate 0 plays the retrigger overlay for its length. Substate 1 hides it, adds one to
        /// the tally and waits 1000 ms. Substate 2 drops the bonus line from the free-spin set and
        /// finishes.
        /// </summary>
        protected override void UpdateFSRetrigger()
        {
            if (pSprite_GameTimer.ActionsComplete())
            {
                float time = PhantomUtil.PhantomGetTimeMS();
                switch (iBonusSubstate)
                {
                    case 0:
                        float aeDurationRetrigger = assetMap_ReelRichesFortuneAge.ae_Overlay_Retrigger.GetAnimationDuration(-1, -1, -1f);
                        pSprite_Overlay_Retrigger.QueueFade(time, 0f, 1f, 0f);
                        pSprite_Overlay_Retrigger.QueueStartAnimation(time);
                        pSprite_Overlay_Retrigger.QueuePlaySound(time, assetMap_ReelRichesFortuneAge.pSample_FA_RetriggerText);
                        iBonusSubstate = 1;
                        if(!bInstaSpinsEnabled) {
                            pSprite_GameTimer.QueueDummyAction(time, aeDurationRetrigger);
                        }
                        break;
                    case 1:
                        pSprite_Overlay_Retrigger.QueueFade(time, 1f, 0f, 0f);
                        pSprite_Overlay_Retrigger.QueueStopAnimation(time);
                        iRetriggerCount++;
                        pSprite_RetriggerTally.SetText(iRetriggerCount.ToString());
                        iBonusSubstate = 2;
                        if(!bInstaSpinsEnabled) {
                            pSprite_GameTimer.QueueDummyAction(time, 1000f);
                        }
                        break;
                    case 2:
                        RemoveCurrentRetriggerWinningLine(REEL_SET_FREE_SPIN);
                        CheckPayoutStatus();
                        break;
                }
            }
        }

        /// <summary>
        /// Queue order matters: the optional dummy wait for a last-reel bonus, then the transition,
        /// pick and free spins in the base game, or a retrigger in free spins. The wheel is queued
        /// last, only in the base game with coins landed, so one spin can queue both free spins and
        /// the wheel.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            if (GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet()) >= ReelRichesFortuneAgeMathModel.iFS_SYMBOLS_REQUIRED)
            {
                if (bIsReel5Bonus && !bInstaSpinsEnabled)
                {
                    AddDummyActionToQueue(theQueue);
                }

                if (!IsDoingFreeSpins)
                {
                    AddTransInBonusToQueue(theQueue);
                    AddPickemBonusToQueue(theQueue);
                    AddFreeSpinsBonusToQueue(theQueue);
                }
                else
                {
                    AddRetriggerBonusToQueue(theQueue);
                    bHasRetriggered = true;
                }
            }
            if (!IsDoingFreeSpins && AnyCoinsOnReels())
            {
                AddBonusWheelToQueue(theQueue);
            }
        }

        /// <summary>
        /// When the free spins run out and any retrigger is pending, another pick round is queued
        /// instead of the exit transition. InitPickem takes one off the tally and its substate 4
        /// adds the retrigger spins, so retriggers are played out at the end of each batch.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0)
            {
                if (iRetriggerCount > 0 ||bHasRetriggered)
                {
                    AddPickemBonusToQueue(theQueue);
                }
                else
                {
                    AddTransOutBonusToQueue(theQueue);
                }
            }
        }

        /// <summary>
        /// The summary line pays the free-spin total plus iFreeSpinWinOffset, which holds the
        /// trigger pay. It marks the coin positions on reel set 0 and is added to reel set 0.
        /// </summary>
        protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
        {
            line.creditsWon = m_i64FreeSpinWinAmount + iFreeSpinWinOffset;
            line.text = GetFreeSpinsPaidText(line.creditsWon);
            line.winningLineType = WinningLineTypes.BONUS;
            SetTriggerBonusPayline(line, 0);
            pListReelSets.At(0).AddWinningLine(line);
        }
        /// <summary>
        /// The math model maps the counted bonus symbols to the initial and the retrigger spin
        /// counts.
        /// </summary>
        protected override int GetNumberOfFreeSpinsAwarded()
        {
            return ((ReelRichesFortuneAgeMathModel)mathModel).GetNumberOfInitialFreeSpins(iBonusSymbolCount);
        }

        protected override int GetNumberOfRetriggerSpinsAwarded()
        {
            return ((ReelRichesFortuneAgeMathModel)mathModel).GetNumberOfRetriggerFreeSpins(iBonusSymbolCount);
        }

        /// <summary>
        /// Unlike the pick and wheel entries, the retrigger shows payline info and triggered text,
        /// using the bonus-specific timings, and is tied to the current reel set's winning lines.
        /// </summary>
        protected override void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation binfo = new BonusInformation();

            binfo.bHideHUDItems = false;
            binfo.bNeedsToShowPaylineInfo = true;
            binfo.bNeedToShowTriggeredText = true;
            binfo.eTaskType = BonusRoundTasks.BONUS;
            binfo.iUniqueID = 95;
            binfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(binfo.iUniqueID);
            binfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(binfo.iUniqueID);
            binfo.m_bUsePayoutTaskQueue = false;
            binfo.line.winningLineType = WinningLineTypes.BONUS;
            SetWinningLinesForBonus(binfo, GetAppropriateReelSet());
            AddBonusToQueue(binfo, theQueue);
        }
        /// <summary>
        /// A win pauses the base-game ambient loop before the base class celebrates.
        /// </summary>
        protected override void HandleWinningSpin(long lWinAmount)
        {
            if (!IsDoingFreeSpins)
            {
                pAmbientMusicController.PauseAmbientSound(fAmbientShortFadeOutDuration);
            }
            base.HandleWinningSpin(lWinAmount);
        }

        /// <summary>
        /// A losing base spin resumes the ambient loop unless coins landed, since the wheel bonus
        /// that follows handles music itself.
        /// </summary>
        protected override void HandleLosingSpin()
        {
            if (!IsDoingFreeSpins && !AnyCoinsOnReels() && !bInstaSpinsEnabled)
            {
                pAmbientMusicController.PlayAmbientSound(true);
            }
            base.HandleLosingSpin();
        }
        #endregion

        #region Cheat Functions
        /// <summary>
        /// The free-spin cheat forces coins on reels 0, 2 and 4 with random stops on reels 1 and 3;
        /// only the first set of stops is filled. Each button id is read right after its
        /// AddCustomCheat call, so the order of those calls fixes which label each id updates.
        /// </summary>
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            int i;

            int[][][] reelStops = HydraUtil.CreateActiveReelStops(3, 5);

            reelStops[0][0][0] = CheatGetRandomStopForSymbol(0, 0, ReelRichesFortuneAgeMathModel.iSYM_COIN);
            reelStops[0][1][0] = CheatGetRandomStopForSymbol(0, 1, -1);
            reelStops[0][2][0] = CheatGetRandomStopForSymbol(0, 2, ReelRichesFortuneAgeMathModel.iSYM_COIN);
            reelStops[0][3][0] = CheatGetRandomStopForSymbol(0, 3, -1);
            reelStops[0][4][0] = CheatGetRandomStopForSymbol(0, 4, ReelRichesFortuneAgeMathModel.iSYM_COIN);
            

            pCheatWindow.ActivateFreeSpinCheat(reelStops);

            pCheatWindow.AddCustomCheat("Find Coins", CheatFindCoins, true);
            pCheatWindow.AddCustomCheat("Clumps: Inactive", CheatClumpsToggle, false);
            iClumpToggleButtonID = pCheatWindow.GetLastCustomButtonIndex();

            iCheatWheelStops = new int[5];
            iCheatWheelStopButonIDs = new int[5];
            for(i = 0; i < 5; i++) { iCheatWheelStops[i] = -1; }

            pCheatWindow.AddCustomCheat("Mini: Inactive", CheatMiniWheel, false);
            iCheatWheelStopButonIDs[0] = pCheatWindow.GetLastCustomButtonIndex();

            pCheatWindow.AddCustomCheat("Minor: Inactive", CheatMinorWheel, false);
            iCheatWheelStopButonIDs[1] = pCheatWindow.GetLastCustomButtonIndex();

            pCheatWindow.AddCustomCheat("Major: Inactive", CheatMajorWheel, false);
            iCheatWheelStopButonIDs[2] = pCheatWindow.GetLastCustomButtonIndex();

            pCheatWindow.AddCustomCheat("OPEN/CLOSE CHEAT", CheatDummyFunc, false);
            pCheatWindow.AddCustomCheat("================", CheatDummyFunc, false);

            pCheatWindow.AddCustomCheat("Grand: Inactive", CheatGrandWheel, false);
            iCheatWheelStopButonIDs[3] = pCheatWindow.GetLastCustomButtonIndex();

            pCheatWindow.AddCustomCheat("Mega: Inactive", CheatMegaWheel, false);
            iCheatWheelStopButonIDs[4] = pCheatWindow.GetLastCustomButtonIndex();

            pCheatWindow.AddCustomCheat("Kill FS/Reset Wheels", CheatKillFS, true);
            pCheatWindow.AddCustomCheat("Kill Bankroll", CheatKillBankRoll, false);

            iCheatPickemScript = new List<int>();
            iCheatPicksAvailable = ((ReelRichesFortuneAgeMathModel)mathModel).GetPickemPrizeDistribution();

            pCheatWindow.AddPickemCheatWindow();
            pCheatWindow.AddPickemCheatButton(strCheatPickemButtonText[0], CheatAddPick, 0, false);
            pCheatWindow.AddPickemCheatButton(strCheatPickemButtonText[1], CheatAddPick, 0, false);
            pCheatWindow.AddPickemCheatButton(strCheatPickemButtonText[2], CheatAddPick, 0, false);
            pCheatWindow.AddPickemCheatButton(strCheatPickemButtonText[3], CheatAddPick, 0, false);
            pCheatWindow.AddPickemCheatButton(strCheatPickemButtonText[4], CheatAddPick, 0, false);
            pCheatWindow.AddPickemCheatButton(strCheatPickemButtonText[5], CheatAddPick, 0, false);
            pCheatWindow.AddPickemCheatButton(strCheatPickemButtonText[6], CheatAddPick, 0, false);
            pCheatWindow.AddPickemCheatButton("Set Prize List", CheatSetPickScript, 0, true);
            pCheatWindow.AddPickemCheatButton("Clear Prize List", CheatClearPickScript, 0, true);
            pCheatWindow.AddPickemCheatButton("Remove Last Pick", CheatRemoveLastPick, 0, true);

            // Paints the initial clump and wheel button labels and colours from the state set
            // above.
            CheatRefreshButtons();

        }

        /// <summary>
        /// Each press moves to the next mode: 1 forces clumps on, 2 forces them off, and a third
        /// press clears the forcing and wraps back to 0.
        /// </summary>
        private void CheatClumpsToggle(ButtonEvent e)
        {
            string cheatDescription = string.Empty;
            iClumpToggle++;
            switch(iClumpToggle)
            {
                case 1:
                    ((ReelRichesFortuneAgeMathModel)mathModel).CheatProgTrigger = true;
                    ((ReelRichesFortuneAgeMathModel)mathModel).CheatProgs_ON = true;
                    cheatDescription = "Clumps: Force ON";
                    break;
                case 2:
                    ((ReelRichesFortuneAgeMathModel)mathModel).CheatProgTrigger = true;
                    ((ReelRichesFortuneAgeMathModel)mathModel).CheatProgs_ON = false;
                    cheatDescription = "Clumps: Force OFF";
                    break;
                default:
                    ((ReelRichesFortuneAgeMathModel)mathModel).CheatProgTrigger = false;
                    cheatDescription = "Clumps: Inactive";
                    iClumpToggle = 0;
                    break;

            }
            pCheatWindow.SetCheatText(iClumpToggleButtonID, cheatDescription);
            CheatRefreshButtons();
        }

        #region Pickem Cheats
        /// <summary>
        /// A permitted pick lowers that prize's remaining count, adds it to the script and lists
        /// its label in the window.
        /// </summary>
        private void CheatAddPick(ButtonEvent e)
        {
            if (IsOkayToKeepCheatPicking(e.eventID))
            {
                iCheatPicksAvailable[e.eventID]--;
                iCheatPickemScript.Add(e.eventID);
                pCheatWindow.AddPickemPickedText(strCheatPickemButtonText[e.eventID]);
            }
        }

        /// <summary>
        /// A pick is allowed while this prize has been taken at most three times so far, so each
        /// prize can appear at most four times. It is also allowed only while none of the first
        /// five prize counts in the working list has reached zero.
        /// </summary>
        private bool IsOkayToKeepCheatPicking(int iPrizeID)
        {
            if ((((ReelRichesFortuneAgeMathModel)mathModel).GetPickemPrizeDistribution()[iPrizeID] - iCheatPicksAvailable[iPrizeID] <= 3) && (iCheatPicksAvailable.IndexOf(0) < 0 || iCheatPicksAvailable.IndexOf(0) >= 5))
                return true;
            else return false;
        }

        /// <summary>
        /// When the math model accepts the partial script, every prize still remaining is appended
        /// in id order, as many times as it remains; remaining counts of 1, 0 and 2 append ids 0, 2
        /// and 2. The full list is handed to the math model and the cheat state is reset.
        /// </summary>
        private void CheatSetPickScript(ButtonEvent e)
        {
            int j = 0;
            int index = -1;
            ReelRichesFortuneAgeMathModel localMathModel = (ReelRichesFortuneAgeMathModel) mathModel;
            if (localMathModel.IsPrizeScriptValid(iCheatPickemScript.ToArray()))
            {
                foreach(int i in iCheatPicksAvailable)
                {
                    index++;
                    for (j = 0; j < i; j++)
                    {
                        iCheatPickemScript.Add(index);
                    }
                }
                localMathModel.CheatPickedPrizeList = iCheatPickemScript.ToArray();
                ResetPickemCheats();
                pCheatWindow.SetCheatText(e.eventID, "Valid Script! Go!");
            }
            else
            {
                pCheatWindow.SetCheatText(e.eventID, "Set Prize List");
            }
        }

        private void CheatClearPickScript(ButtonEvent e)
        {
            iCheatPickemScript = new List<int>();
            iCheatPicksAvailable = ((ReelRichesFortuneAgeMathModel)mathModel).GetPickemPrizeDistribution();
            pCheatWindow.ResetTextOnWindow(0);
        }

        /// <summary>
        /// Undoes the last pick by returning one to that prize's remaining count.
        /// </summary>
        private void CheatRemoveLastPick(ButtonEvent e)
        {
            if (iCheatPickemScript.Count > 0)
            {
                iCheatPicksAvailable[iCheatPickemScript[iCheatPickemScript.Count - 1]] += 1;
                iCheatPickemScript.RemoveAt(iCheatPickemScript.Count - 1);
                pCheatWindow.RemovePickemPickedText(-1);
            }
        }

        private void ResetPickemCheats()
        {
            CheatClearPickScript(null);
            pCheatWindow.ResetTextOnWindow(0);
        }
        #endregion

        #region General Cheats
        /// <summary>
        /// If reel 0 of the current set carries symbol 12, every reel is forced to land it.
        /// Otherwise each reel is forced to land its own coin symbol from pBonusWheelInfo.
        /// </summary>
        private void CheatFindCoins(ButtonEvent e)
        {
            HydraSlotReel tmpReel;
            HydraReelSet tmpReelSet = pListReelSets.At(GetAppropriateReelSet());

            int j;
            int[][] cheatStripStops = new int[5][];
            for(j = 0; j < 5; j++)
            {
                cheatStripStops[j] = new int[1]; 
            }

            bool getMainStrip = true;
            tmpReel = tmpReelSet.GetReel(0);
            for (j = 0; j < tmpReel.iReelStrip.Length; j++)
            {
                if (tmpReel.GetSymbolIDAtReelStop(j) == 12)
                {
                    getMainStrip = false;
                    break;
                }
            }

            for (int i = 0; i < 5; i++)
            {
                if(!getMainStrip)
                {
                    cheatStripStops[i][0] = GetRandomStopForSymbol(GetAppropriateReelSet(), i, 12);
                }
                else cheatStripStops[i][0] = GetRandomStopForSymbol(GetAppropriateReelSet(), i, pBonusWheelInfo.GetCoinSymbolIdForReel(i));

                tmpReelSet.GetReel(i).SetReelPosition(cheatStripStops[i][0]);
            }
            tmpReelSet.CheatAllReels(cheatStripStops);
            tmpReelSet.SetReelsToCheat();
        }

        /// <summary>
        /// A symbol id of -1 picks any random stop; otherwise a random stop that lands the
        /// requested symbol.
        /// </summary>
        private int GetRandomStopForSymbol(int reelSetId, int reelId, int symbolId)
        {
            HydraReelSet localReelSet = pListReelSets.At(reelSetId);
            int uiStopToUse;
            if (symbolId != -1)
            {
                uiStopToUse = localReelSet.GetReel(reelId).GetRandomReelStopForDesiredLandingSymbol(symbolId);
            }
            else uiStopToUse = localReelSet.GetReel(reelId).GetRandomReelStop();
            return uiStopToUse;
        }


        private void CheatMiniWheel(ButtonEvent e)
        {
            CheatWheelStop(0);
        }
        private void CheatMinorWheel(ButtonEvent e)
        {
            CheatWheelStop(1);
        }
        private void CheatMajorWheel(ButtonEvent e)
        {
            CheatWheelStop(2);
        }
        private void CheatGrandWheel(ButtonEvent e)
        {
            CheatWheelStop(3);
        }
        private void CheatMegaWheel(ButtonEvent e)
        {
            CheatWheelStop(4);
        }
        /// <summary>
        /// Each press steps the forced wedge from -1 through 0 to N - 1 and back to -1. With 12
        /// wedges, a press at 11 returns it to inactive.
        /// </summary>
        private void CheatWheelStop(int reelId)
        {
            iCheatWheelStops[reelId]++;
            if (iCheatWheelStops[reelId] >= pBonusWheelInfo.GetNumberOfWedgesOnWheel())
            {
                iCheatWheelStops[reelId] = -1;
            }
            CheatRefreshButtons();
        }
        private void CheatDummyFunc(ButtonEvent e)
        {
            //DO NOTHING DOES NOT TOGGLE
        }

        /// <summary>
        /// Leaves one free spin so the current free spins end on the next spin, and clears every
        /// forced wheel stop.
        /// </summary>
        private void CheatKillFS(ButtonEvent e)
        {
            if (IsDoingFreeSpins && m_iNumberOfFreeSpins > 1)
            {
                SetNumberOfFreeSpins(1);
            }
            for(int i = 0; i < 5; i++) { iCheatWheelStops[i] = -1; }
            CheatRefreshButtons();
        }

        /// <summary>
        /// Sets the credits to the maximum total bet, enough for one spin at the highest bet.
        /// </summary>
        private void CheatKillBankRoll(ButtonEvent e)
        {
            m_iCredits = GetMaxTotalBetAmount(true);
        }

        

        /// <summary>
        /// Reads the base-game reel set whatever reelSetId is passed; used for the free-spin cheat
        /// stops built in InitCheatWindow.
        /// </summary>
        private int CheatGetRandomStopForSymbol(int reelSetId, int reelId, int symbolId)
        {
            HydraReelSet localReelSet = pListReelSets.At(REEL_SET_MAIN);
            int uiStopToUse;
            if (symbolId != -1)
            {
                uiStopToUse = localReelSet.GetReel(reelId).GetRandomReelStopForDesiredLandingSymbol(symbolId);
            }
            else uiStopToUse = localReelSet.GetReel(reelId).GetRandomReelStop();
            return uiStopToUse;
        }

        /// <summary>
        /// Wheel buttons show "inactive" or the forced wedge and its prize text, and a cheat
        /// button's text colour reflects whether it is active.
        /// </summary>
        private void CheatRefreshButtons()
        {
            string[] wheelNames = { "Mini", "Minor", "Major", "Grand", "Mega" };

            if (iClumpToggle == 0)
            {
                pCheatWindow.SetCheatTextColor(iClumpToggleButtonID, false);
            }
            else pCheatWindow.SetCheatTextColor(iClumpToggleButtonID, true);

            for (int i = 0; i < 5; i++)
            {
                if (iCheatWheelStops[i] == -1)
                {
                    pCheatWindow.SetCheatText(iCheatWheelStopButonIDs[i], wheelNames[i] + ": inactive");
                    pCheatWindow.SetCheatTextColor(iCheatWheelStopButonIDs[i], false);
                }
                else
                {
                    pCheatWindow.SetCheatText(iCheatWheelStopButonIDs[i], wheelNames[i] + ": (" + iCheatWheelStops[i] + ") " + pBonusWheelInfo.GetWheelStopPrizeText(i, iCheatWheelStops[i]));
                    pCheatWindow.SetCheatTextColor(iCheatWheelStopButonIDs[i], true);
                }
            }


        }

        #endregion
        #endregion

        #region Utilities
        private void ToggleReelSet(int iSetID, bool isEnabled)
        {
            HydraReelSet hrs = pListReelSets.At(iSetID);
            hrs.SetIsActive(isEnabled);
            hrs.SetIsVisible(isEnabled);
            hrs.SetDoBroadcastLineInfo(isEnabled);
        }

        /// <summary>
        /// Each reel set gets its own renderer. The free-spin set cycles at half the interval, so
        /// with the normal 1000 ms it uses 500 ms, and symbols scale for 40% of the interval: 400
        /// ms or 200 ms.
        /// </summary>
        private HydraPaylineRenderer GetPaylineRenderer(int reelSetId)
        {
            float paylineCycleInterval = GetPaylineCycleInterval();

            if (reelSetId == 1)
                paylineCycleInterval /= 2;

            HydraSymbolScalingPaylineRenderer rend = new HydraSymbolScalingPaylineRenderer(GetGlobalReelframeScale, null, GetWinningSymbolMaxScale(), paylineCycleInterval * 0.4f, pPoint_ReelframeMinCenter, null, null, null, GetMaxShadowOffset());
            rend.SetShouldAllClonedSymbolsAnimate(true);
            rend.SetPaylineCycleRate(paylineCycleInterval);
            return rend;
        }

        private PhantomPoint GetMaxShadowOffset()
        {
            return new PhantomPoint(0f, 0f);
        }

        /// <summary>
        /// Reel ids 0 to 4 map to coordinate rects 11 down to 7; any other id gives a fresh default
        /// rect.
        /// </summary>
        private PhantomRect GetRectForReel(int iReelID)
        {
            PhantomRect prRect = new PhantomRect();

            switch (iReelID)
            {
                case 0:
                    prRect = assetMap_ReelRichesFortuneAge.coordLoader.GetRect(11);
                    break;
                case 1:
                    prRect = assetMap_ReelRichesFortuneAge.coordLoader.GetRect(10);
                    break;
                case 2:
                    prRect = assetMap_ReelRichesFortuneAge.coordLoader.GetRect(9);
                    break;
                case 3:
                    prRect = assetMap_ReelRichesFortuneAge.coordLoader.GetRect(8);
                    break;
                case 4:
                    prRect = assetMap_ReelRichesFortuneAge.coordLoader.GetRect(7);
                    break;

            }

            return prRect;
        }

        /// <summary>
        /// Checks the landed reel's visible rows from the top and counts at most one bonus symbol,
        /// and only if a trigger is still reachable. With three needed, a symbol on reel 3 with
        /// none counted gives 0 + 1 + 1 = 2 and is ignored. Returns the bonus animation length, or
        /// 0.
        /// </summary>
        private float HandleBonusHit(int reelSetId, int reelId)
        {
            HydraReelSet currReelSet = pListReelSets.At(reelSetId);
            HydraSlotReel reel = currReelSet.GetReel(reelId);
            int i;
            float bonusAnimationLength = 0;

            for (i = 1; i < currReelSet.GetNumberOfVisibleRowsForReel(reelId) + 1; i++)
            {
                HydraSymbol readSymbol = currReelSet.GetHydraSymbolImage(reelId, i);
                int reelsLeft = (4 - reelId);
                if (readSymbol.IsBonusSymbol() && (iBonusSymbolCount + 1 + reelsLeft) >= ReelRichesFortuneAgeMathModel.iFS_SYMBOLS_REQUIRED)
                {
                    float time = PhantomUtil.PhantomGetTimeMS();
                    PhantomPoint tmpMidPoint = reel.GetSymbolMidPosition(i);
                    iBonusSymbolCount += 1;
                    bonusAnimationLength = assetMap_ReelRichesFortuneAge.ae_Sym_Bonus.GetAnimationDuration(-1, -1, -1f);

                    ShowReelFireInner(time, reelId, i, tmpMidPoint);
                    if (!bInstaSpinsEnabled) {
                        pSprite_GameTimer.QueuePlaySound(time, assetMap_ReelRichesFortuneAge.pSample_RR_TriggerFire);
                        ReelRichesFortuneAgeBonusHitAction bonusAction = new ReelRichesFortuneAgeBonusHitAction(time, bonusAnimationLength, assetMap_ReelRichesFortuneAge.ae_Sym_Bonus);
                        readSymbol.AddHydraActionToQueue(bonusAction);
                    }
                    iCoinTriggerSampleIdx += 1;
                    if (!bInstaSpinsEnabled) {
                        pSprite_GameTimer.QueuePlaySound(time, assetMap_ReelRichesFortuneAge.pSample_CoinTriggers[iCoinTriggerSampleIdx]);
                    }
                    if (reelId == 4) bIsReel5Bonus = true;
                    break;
                }

            }
            return bonusAnimationLength;
        }

        /// <summary>
        /// Puts every bonus symbol in rows 1 to 4 of all five reels into the line, so a reel with
        /// two coins adds both.
        /// </summary>
        private void SetTriggerBonusPayline(WinningLineInfo line, int reelSetId)
        {
            PhantomArrayList<HydraSymbol> symbolsInWinningLine = new PhantomArrayList<HydraSymbol>();
            line.payboxColor = new PhantomColor(0.98f, 0f, 0.482f, 1f);
            line.AddWinningSymbol(ReelRichesFortuneAgeMathModel.iSYM_COIN);
            for (int j = 0; j < 5; j++)
            {
                for (int i = 1; i <= 4; i++)
                {
                    HydraSymbol sym = pListReelSets.At(reelSetId).GetHydraSymbolImage(j, i);
                    if (sym.IsBonusSymbol())
                    {
                        line.AddSymbolOfInterest(j, i);
                        line.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(j, i));
                        symbolsInWinningLine.Add(pListReelSets.At(reelSetId).GetHydraSymbolImage(j, i));
                    }
                }
            }
            line.SetSymbolsInPayline(symbolsInWinningLine);
            line.winningSymbolCount = symbolsInWinningLine.Size();
        }
        #endregion

        #region PickemPick
        /// <summary>
        /// Each tally shows the wheel's jackpot prize times the bet per line; the formatting flag
        /// changes once the bet per line reaches 100.
        /// </summary>
        private void UpdateJackpotPrizes()
        {
            for(int i = 0; i < 5; i++)
            {
                long tmpPrize = ((ReelRichesFortuneAgeMathModel)mathModel).GetJackpotPrize(i);
                pSprite_JackpotPays[i].SetText(HydraUtil.GetFormattedNumberStringFromPennies(tmpPrize * m_iBetPerLine, true, (m_iBetPerLine >= 100L), false, 0, true));
            }
        }

        /// <summary>
        /// Button ids 0 to 17 map to coordinate rects 20 to 37, that is id + 20.
        /// </summary>
        private PhantomRect GetPickemButtonRect(int buttonID)
        {
            int[] iCELL_REFS = { 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37 };
            return assetMap_ReelRichesFortuneAge.coordLoader.GetRect(iCELL_REFS[buttonID]);
        }

        /// <summary>
        /// The pick and wheel bonuses show no triggered text and have no built-in delays; their
        /// pacing comes from their own substates.
        /// </summary>
        private void AddPickemBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation binfo = new BonusInformation();

            binfo.bHideHUDItems = false;
            binfo.bNeedsToShowPaylineInfo = false;
            binfo.bNeedToShowTriggeredText = false;
            binfo.eTaskType = BonusRoundTasks.BONUS;
            binfo.iUniqueID = ReelRichesFortuneAgeAssetMap.iBONUS_PICKEM;
            binfo.fTimeToShowTriggered = 0;
            binfo.fTimeToTransitionOutOf = 0;

            AddBonusToQueue(binfo, theQueue);
        }

        private void AddBonusWheelToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation binfo = new BonusInformation();

            binfo.bHideHUDItems = false;
            binfo.bNeedsToShowPaylineInfo = false;
            binfo.bNeedToShowTriggeredText = false;
            binfo.eTaskType = BonusRoundTasks.BONUS;
            binfo.iUniqueID = ReelRichesFortuneAgeAssetMap.iBONUS_WHEEL;
            binfo.fTimeToShowTriggered = 0;
            binfo.fTimeToTransitionOutOf = 0;

            AddBonusToQueue(binfo, theQueue);
        }


        #endregion

        #region Pickem Process
        /// <summary>
        /// Starts the pick transition, fades the cover in 500 ms later and starts the picking
        /// music. The multiplier goes back to 1 until the pick ends. A pick during free spins
        /// spends one retrigger from the tally.
        /// </summary>
        private void InitPickem()
        {
            float time = PhantomUtil.PhantomGetTimeMS();
            
            float aeLuckyPickTransition = pSprite_Overlay_LuckyPickTransition.GetAEComp().GetAnimationDuration(-1, -1, -1f);

            pSprite_Overlay_LuckyPickTransition.QueueFade(time, 0f, 1f, 0f);
            pSprite_Overlay_LuckyPickTransition.QueueStartAnimation(time);

            float luckyPickCoverDelay = 500f;
            pSprite_LuckyPickTransitionCover.QueueFade((time + luckyPickCoverDelay), 0f, 1f, 0f);

            if(!bInstaSpinsEnabled) {
                assetMap_ReelRichesFortuneAge.pSample_RR_TriggerFire.Play();
                pSprite_GameTimer.QueuePlaySound(time, assetMap_ReelRichesFortuneAge.pSample_FortuneAgePickingMusicLoop, true);
            }

            iPickemFinalMultiplier = 1;
            iBonusSubstate = 1;

            if (IsDoingFreeSpins)
            {
                pSlotCelebrationManager.StopFreeSpinMusic(100f);
                pListReelSets.At(REEL_SET_FREE_SPIN).EndPaylineCycle();
                iRetriggerCount -= 1;
                pSprite_RetriggerTally.SetText(iRetriggerCount.ToString());
            }
            else
            {
                pAmbientMusicController.PauseAmbientSound(fAmbientShortFadeOutDuration);
            }

            if(!bInstaSpinsEnabled) {
                pSprite_GameTimer.QueueDummyAction(time, aeLuckyPickTransition);
            }
        }

        /// <summary>
        /// Substate 1 hides the reels and opens the pick board. Substate 2 runs picks until done,
        /// or at once in insta mode, and reads the multiplier. Substate 3 ends a base-game pick;
        /// substate 4 ends a retrigger pick by adding spins and re-showing the free-spin reels
        /// hidden in substate 1.
        /// </summary>
        private void UpdatePickem()
        {
            if (pSprite_GameTimer.ActionsComplete())
            {
                float time = PhantomUtil.PhantomGetTimeMS();
                switch (iBonusSubstate)
                {
                    case 1:
                        pListReelSets.At(GetAppropriateReelSet()).SetIsActive(false);
                        pListReelSets.At(GetAppropriateReelSet()).SetIsVisible(false);
                        ResetAllReelFireInners(false);

                        pPickemBonus.ResetState();
                        pPickemBonus.UpdateBonus();
                        pSprite_LuckyPickTransitionCover.QueueFade(time, 1f, 0f, 0f);
                        pSprite_Overlay_LuckyPickTransition.QueueFade((time + 100f), 1f, 0f, 0f);
                        iBonusSubstate = 2;
                        break;
                    case 2:
                        pPickemBonus.UpdateBonus();
                        if (pPickemBonus.IsFinished() || bInstaSpinsEnabled)
                        {
                            iPickemFinalMultiplier = ((ReelRichesFortuneAgeMathModel)mathModel).GetPickemFinalMultiplier();
                            if(!bInstaSpinsEnabled) {
                                pSprite_GameTimer.QueueFadeOutSound(time, fReelStopDuration, assetMap_ReelRichesFortuneAge.pSample_FortuneAgePickingMusicLoop, false);
                                pSprite_MultiplierText.SetText(iPickemFinalMultiplier.ToString());
                                pSprite_GameTimer.QueueFadeOutSound(time, fReelStopDuration, assetMap_ReelRichesFortuneAge.pSample_FortuneAgePickingMusicLoop, false);
                                pSlotCelebrationManager.StartFreeSpinMusic();
                            }
                            if (IsDoingFreeSpins)
                            {
                                iBonusSubstate = 4;
                            }
                            else
                            {
                                iBonusSubstate = 3;
                            }
                            if(!bInstaSpinsEnabled) {
                                pSprite_GameTimer.QueueDummyAction(time, 10f);
                            }
                        }
                        break;
                    case 3:
                        (pSlotCelebrationManager as ReelRichesFortuneAgeCelebrations).ResetWinOffset();
                        mcPickemBonus.DeInit();
                        CheckPayoutStatus();
                        break;
                    case 4:
                        AdjustNumberOfFreeSpins(GetNumberOfRetriggerSpinsAwarded(), true);
                        ToggleReelSet(REEL_SET_FREE_SPIN, true);
                        mcPickemBonus.DeInit();
                        CheckPayoutStatus();
                        break;
                }

            }
        }
        #endregion

        #region Wheel Process
        /// <summary>
        /// Prepares the wheel bonus: no reel visited yet, no upgrade pending. Any line wins from
        /// this spin are counted up first and shown on the dash.
        /// </summary>
        private void InitBonusWheel()
        {
            iCurrentReel = -1;
            iBonusWheelUpgradeReelId = -1;
            iBonusSubstate = 0;
            pAmbientMusicController.PauseAmbientSound(fAmbientShortFadeOutDuration);

            m_i64BonusWinAmount = 0;
            (pSlotCelebrationManager as ReelRichesFortuneAgeCelebrations).ResetWinOffset();
            pSlotCelebrationManager.ResetWinAmount();

            long prePayLineWin = GetPrePayPaylineCredits();
            (pSlotCelebrationManager as ReelRichesFortuneAgeCelebrations).DoPrePayCountup(prePayLineWin, 0f, PhantomUtil.PhantomGetTimeMS());

            if (prePayLineWin > 0)
            {
                string triggerText = "Line Pays: " + HydraUtil.GetFormattedNumberStringFromPennies(prePayLineWin, true, (m_iBetPerLine >= 100L), false, 0, true);
                SlotEventDispatcher.Broadcast(new SlotEventSetDashText(triggerText));
            }
        }

        /// <summary>
        /// Each substate runs only once the timer queue is empty, and steps that must wait queue a
        /// dummy action. Wheels are visited reel by reel, with upgrade spins inserted between them.
        /// </summary>
        private void UpdateBonusWheel()
        {
            if (pSprite_GameTimer.ActionsComplete())
            {
                float aeLength;

                float time = PhantomUtil.PhantomGetTimeMS();
                switch (iBonusSubstate)
                {
                    // Waits, polling every 100 ms, until every base-game symbol animation has
                    // finished.
                    case 0:
                        if (AreAllSymbolsDoneAnimating(REEL_SET_MAIN))
                        {
                            iBonusSubstate = 1;
                        }
                        else if(!bInstaSpinsEnabled) {
                            pSprite_GameTimer.QueueDummyAction(time, 100f);
                        }
                        break;
                    // Moves to the next reel with coins; iCurrentReel starts at -1, so reel 0 is
                    // checked first. With coins on reels 1 and 3, the first visit stops at 1, the
                    // next at 3, and a third goes to the wrap-up in substate 11.
                    case 1:
                        bool bAnyCoinsOnReels = false;
                        while (iCurrentReel < 4)
                        {
                            iCurrentReel += 1;
                            if (iNumCoinsLandedOnReels[iCurrentReel] > 0)
                            {
                                bAnyCoinsOnReels = true;
                                iBonusSubstate = 2;
                                break;
                            }
                        }

                        if (!bAnyCoinsOnReels)
                        {
                            iBonusSubstate = 11;
                        }
                        break;
                    // After an upgrade wedge, one coin flies from that frame position to the first
                    // trigger point and the upgraded wheel spins with a frame of one. Otherwise
                    // this reel's coins fly out and the frame size equals their count.
                    // iCurrentReel is not changed, so reel visits continue afterwards.
                    case 2:
                        if (iBonusWheelUpgradeReelId != -1)
                        {
                            PhantomPoint coinToFrameMidPoint = pBonusWheelInfo.GetCoinToFrameMidPoint(iBonusWheelFrameSize, iBonusWheelUpgradeFromFrameWedge);
                            PhantomPoint coinTriggerMidPoint = pBonusWheelInfo.GetCoinTriggerMidPoint(1);
                            aeLength = StartCoinTriggerAnimation(iBonusWheelUpgradeReelId, coinToFrameMidPoint, coinTriggerMidPoint);
                            iBonusWheelCurrentId = iBonusWheelUpgradeReelId;
                            iBonusWheelFrameSize = 1;
                        }
                        else
                        {
                            aeLength = StartCoinsAnimationOnReel(iCurrentReel);
                            iBonusWheelCurrentId = iCurrentReel;
                            iBonusWheelFrameSize = iNumCoinsLandedOnReels[iCurrentReel];
                        }
                        assetMap_ReelRichesFortuneAge.pSample_RORProgSpinMusicIntro.Stop();
                        assetMap_ReelRichesFortuneAge.pSample_RORProgSpinMusicIntro.Play();
                        if(!bInstaSpinsEnabled) {
                            // The coins-move sound is timed to start 1000 ms before the coin
                            // animations end.
                            pSprite_GameTimer.QueuePlaySound((time + aeLength) - 1000f, assetMap_ReelRichesFortuneAge.pSample_CoinsMoveOutToReel);
                        }
                        iBonusSubstate = 3;
                        if(!bInstaSpinsEnabled) {
                            pSprite_GameTimer.QueueDummyAction(time, aeLength);
                        }
                        break;
                    // Plays the transition tinted for this wheel, then waits its length minus 500
                    // ms so the wheel spin overlaps its end.
                    case 3:
                        pSprite_Overlay_BonusWheelTransition.QueueFade(time, 0f, 1f, 0f);
                        pSprite_Overlay_BonusWheelTransition.QueueStartAnimation(time);
                        pSprite_Overlay_BonusWheelTransition.SetColor(pBonusWheelInfo.GetColorForReel(iBonusWheelCurrentId));

                        aeLength = pSprite_Overlay_BonusWheelTransition.GetAEComp().GetAnimationDuration(-1, -1, -1f);

                        iBonusSubstate = 4;
                        if(!bInstaSpinsEnabled) {
                            pSprite_GameTimer.QueueDummyAction(time, (aeLength - 500f));
                        }
                        break;
                    // Asks the math model for the stop, passing the coin rows and the forced wedge
                    // (-1 for none), then spins the wheel while fading out the reels.
                    case 4:
                        iCurrentWheelStop = ((ReelRichesFortuneAgeMathModel)mathModel).GetNextWheelStop(iBonusWheelCurrentId, iRowsContainingCoins, iCheatWheelStops[iBonusWheelCurrentId]);

                        SlotEventDispatcher.Broadcast(new SlotEventSetDashText(string.Empty));
                        pBonusWheel.SpinWheel(iBonusWheelCurrentId, iCurrentWheelStop, 500f, iBonusWheelFrameSize);
                        assetMap_ReelRichesFortuneAge.pSample_RORProgSpinMusic1.Play();
                        FadeReelSet(time, false, 500f);
                        pSprite_Overlay_BonusWheelTransition.QueueFade(time, 1f, 0f, 500f);
                        pSprite_Overlay_BonusWheelTransition.QueueStopAnimation(time + 500f);

                        AnimatingAEComposition coinAnim = pBonusWheelInfo.GetFrameAppearAEForCoins(iBonusWheelFrameSize);
                        PhantomSprite coinSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(coinAnim, _CENTER, 0f);
                        AnimatingAEComposition coinGlow = pBonusWheelInfo.GetFrameGlowAEForCoins(iBonusWheelFrameSize);
                        PhantomSprite coinGlowSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(coinGlow, _CENTER, 0f);

                        // Coins start moving to the frame 800 ms in. The wedge sound plays 700 ms
                        // before they arrive: a 1200 ms move puts it at 800 + 500 = 1300 ms. The
                        // frame appear animation then hands over to the frame glow.
                        float currentTime = time + 800;
                        aeLength = MoveCoinsToBonusWheelFrame(currentTime);

                        float delay = (aeLength > 700 ? aeLength - 700 : 0);
                        if(!bInstaSpinsEnabled) {
                            pSprite_GameTimer.QueuePlaySound(currentTime + delay, assetMap_ReelRichesFortuneAge.pSample_WedgeActivate);
                        }
                        currentTime += aeLength;
                        float coinGlowLength = coinSprite.GetAEComp().GetAnimationDuration(-1, -1, -1f);
                        FadeJackpotInfo(currentTime, false, 500f);

                        coinSprite.QueueFade(currentTime, 0f, 1f, 0);
                        coinSprite.QueueStartAnimation(currentTime);
                        currentTime += coinGlowLength;
                        coinSprite.QueueFade(currentTime, 1f, 0f, 0);
                        coinGlowSprite.QueueFade(currentTime, 0f, 1f, 0f);
                        coinGlowSprite.QueueStartAnimation(currentTime);
                        pList_CoinOverlays.Add(coinSprite);
                        pList_CoinOverlays.Add(coinGlowSprite);

                        iBonusSubstate = 5;
                        if(!bInstaSpinsEnabled) {
                            pSprite_GameTimer.QueueDummyAction(time, 100f);
                        }

                        break;
                    // Polls every 100 ms until the wheel reports it has stopped.
                    case 5:
                        if (pBonusWheel.IsWheelStopped())
                        {
                            iBonusSubstate = 6;
                        }
                        else if(!bInstaSpinsEnabled) {
                            pSprite_GameTimer.QueueDummyAction(time, 100f);
                        }
                        break;
                    // Walks the frame from the stop wedge, moving to the next wedge for each
                    // further position; frame size 3 at stop 7 reads 7, next(7), and the one
                    // after. Upgrade wedges record their target and position; other wedges add
                    // prize times bet per line and note any jackpot positions.
                    case 6:
                        long prize = 0;
                        lBonusWheelWinCredits = 0;
                        iBonusWheelJackpotWedgeLocations.Clear();
                        iBonusWheelUpgradeReelId = -1;
                        PhantomSprite tmpSprite = pList_CoinOverlays[pList_CoinOverlays.Count - 1];
                        tmpSprite.QueueStopAnimation(time);
                        for (int i = 1, wedge = iCurrentWheelStop; i <= iBonusWheelFrameSize; i++)
                        {
                            if (i != 1) wedge = pBonusWheelInfo.GetNextWheelStop(wedge);
                            int upgradeReelId = pBonusWheelInfo.GetWheelStopUpgradeNextJackpot(iBonusWheelCurrentId, wedge);
                            if (upgradeReelId != -1)
                            {
                                iBonusWheelUpgradeReelId = upgradeReelId;
                                iBonusWheelUpgradeFromFrameWedge = i;
                                iRowsContainingCoins.Clear();
                                iRowsContainingCoins.Add(iBonusWheelUpgradeFromFrameWedge);
                            }
                            else
                            {
                                prize = ((ReelRichesFortuneAgeMathModel)mathModel).GetPrizeForWheelStop(iBonusWheelCurrentId, wedge);
                                lBonusWheelWinCredits += (prize * m_iBetPerLine);
                                if (pBonusWheelInfo.IsWheelStopAJackpot(iBonusWheelCurrentId, wedge))
                                {
                                    iBonusWheelJackpotWedgeLocations.Add(i);
                                }
                            }

                        }

                        if (lBonusWheelWinCredits > 0)
                        {
                            string triggerText = "Wheel Bonus Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(lBonusWheelWinCredits, true, (m_iBetPerLine >= 100L), false, 0, true);
                            SlotEventDispatcher.Broadcast(new SlotEventSetDashText(triggerText));
                        }

                        if (iBonusWheelJackpotWedgeLocations.Count > 0)
                        {
                            iBonusSubstate = 7;
                            PhantomSprite particleSprite = PhantomSpriteFactory.CreateParticleSprite(assetMap_ReelRichesFortuneAge.pParticle_WheelFrameJackpots[iBonusWheelFrameSize - 1], _CENTER, 0f, true, true);
                            aeLength = particleSprite.GetPhantomParticleSystem().GetEstimatedDuration();
                            particleSprite.QueueFade(time, 0f, 1f, 0f);
                            particleSprite.QueueStartAnimation(time);
                            particleSprite.QueueFade(time + aeLength, 1f, 0f, 0f);
                            particleSprite.QueueStopAnimation(time + aeLength);
                            pList_WheelActionOverlays.Add(particleSprite);
                        }
                        else
                        {
                            iBonusSubstate = 8;
                        }
                        if(!bInstaSpinsEnabled) {
                            pSprite_GameTimer.QueueFadeOutSound(time, 200f, assetMap_ReelRichesFortuneAge.pSample_RORProgSpinMusic1, false);
                        }
                        // Only one result sound plays: a jackpot sound first, otherwise the
                        // upgrade sound, otherwise the credit sound, and the timer waits for it.
                        if (iBonusWheelJackpotWedgeLocations.Count > 0)
                        {
                            aeLength = 10f;
                            assetMap_ReelRichesFortuneAge.pSample_RORWinProgressives[iBonusWheelCurrentId].Play();
                        }
                        else if (iBonusWheelUpgradeReelId != -1)
                        {
                            aeLength = assetMap_ReelRichesFortuneAge.pSample_RR_CoinUpgrade.GetSampleLength();
                            assetMap_ReelRichesFortuneAge.pSample_RR_CoinUpgrade.Play();
                        }
                        else
                        {
                            aeLength = assetMap_ReelRichesFortuneAge.pSample_RORWinCredits.GetSampleLength();
                            assetMap_ReelRichesFortuneAge.pSample_RORWinCredits.Play();
                        }
                        if(!bInstaSpinsEnabled) {
                            pSprite_GameTimer.QueueDummyAction(time, aeLength);
                        }
                        break;
                    // Shows one winner overlay per jackpot position, one after another, each
                    // moving from its frame position to stage centre in 300 ms. Two jackpots with
                    // a 1500 ms overlay make the timer wait 3000 ms.
                    case 7:
                        aeLength = 0;
                        float currTime = time;
                        foreach (int jackpotIndex in iBonusWheelJackpotWedgeLocations)
                        {
                            float jackpotDuration = assetMap_ReelRichesFortuneAge.ae_Overlay_Winner.GetAnimationDuration(-1, -1, -1f);
                            PhantomSprite jackpotFont = PhantomSpriteFactory.CreateFontSprite(assetMap_ReelRichesFortuneAge.pWinnerFont, _CENTER, 1f, string.Empty, 1f);
                            jackpotFont.SetDrawWithinWidth(assetMap_ReelRichesFortuneAge.coordLoader.GetRect(92).w);
                            PhantomPoint jackpotCenter = pBonusWheelInfo.GetCoinToFrameMidPoint(iBonusWheelFrameSize, jackpotIndex);
                            PhantomSprite winnerOverlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ReelRichesFortuneAge.ae_Overlay_Winner, jackpotCenter, 0f);

                            long jackpotPrize = ((ReelRichesFortuneAgeMathModel)mathModel).GetJackpotPrize(iBonusWheelCurrentId);
                            jackpotFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(jackpotPrize * m_iBetPerLine, true, (m_iBetPerLine >= 100L), true, 0, true));
                            winnerOverlay.GetAEComp().SetColorForLayer(4, pBonusWheelInfo.GetColorForReel(iBonusWheelCurrentId));
                            winnerOverlay.GetAEComp().ReplaceLayerWithPhantomSprite(5, jackpotFont, false);
                            winnerOverlay.QueueFade(currTime, 0f, 1f, 0f);
                            winnerOverlay.QueueStartAnimation(currTime);
                            winnerOverlay.QueueMove(currTime, _CENTER, 300f);
                            winnerOverlay.QueueFade(currTime + jackpotDuration, 1f, 0f, 0f);
                            winnerOverlay.QueueStopAnimation(currTime + jackpotDuration);
                            pList_WheelActionOverlays.Add(winnerOverlay);
                            currTime += jackpotDuration;
                        }
                        iBonusSubstate = 8;
                        if(!bInstaSpinsEnabled) {
                            pSprite_GameTimer.QueueDummyAction(time, currTime - time);
                        }
                        break;
                    // Adds this wheel's credits to the bonus total and starts a payout that
                    // includes the pre-pay offset, then waits for the countup.
                    case 8:
                        if (lBonusWheelWinCredits > 0)
                        {
                            m_i64BonusWinAmount += lBonusWheelWinCredits;
                            long prePayOffset = (pSlotCelebrationManager as ReelRichesFortuneAgeCelebrations).GetPrePayOffset();
                            SlotEventDispatcher.Broadcast(new SlotEventStartPayouts(lBonusWheelWinCredits + prePayOffset, GetTotalBetAmount(true), m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin()));
                            aeLength = (pSlotCelebrationManager as ReelRichesFortuneAgeCelebrations).GetBaseClassCountupDuration(GetTotalBetAmount(true), lBonusWheelWinCredits);
                        }
                        else aeLength = 10f;

                        iBonusSubstate = 9;
                        if(!bInstaSpinsEnabled) {
                            pSprite_GameTimer.QueueDummyAction(time, aeLength);
                        }
                        break;
                    // Ends the payout, restores the reels and tally boxes, and clears the overlay
                    // lists. A pending upgrade goes through substate 10 to spin the upgraded
                    // wheel; otherwise substate 1 looks for the next reel.
                    case 9:
                        if (pSlotCelebrationManager.IsWinAmountAdjusting())
                        {
                            pSlotCelebrationManager.AwardRemainingCredits();
                        }
                        SlotEventDispatcher.Broadcast(new SlotEventFinishedPayout(-1, 10000, GetTotalBetAmount(true), m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin(), SlotMathSeedProvider.GetLastSeedUsed()));
                        FadeReelSet(time, true, 500f);
                        FadeJackpotInfo(time, true, 500f);
                        pBonusWheel.FadeOutActiveWheel(500f);
                        pList_CoinOverlays.Clear();
                        pList_WheelActionOverlays.Clear();

                        if (iBonusWheelUpgradeReelId != -1)
                        {
                            iBonusSubstate = 10;
                            if(!bInstaSpinsEnabled) {
                                pSprite_GameTimer.QueueDummyAction(time, 10);
                            }
                        }
                        else
                        {
                            iBonusSubstate = 1;
                            if(!bInstaSpinsEnabled) {
                                pSprite_GameTimer.QueueDummyAction(time, 500f);
                            }
                        }
                        break;
                    case 10:
                        iBonusSubstate = 2;
                        if(!bInstaSpinsEnabled) {
                            pSprite_GameTimer.QueueDummyAction(time, 10f);
                        }
                        break;
                    // The free-spin win is read before the wheel line is added, so it reflects
                    // only bonus lines already on the base-game set. A threshold of 1 or less
                    // skips the next countup.
                    case 11:
                        pSlotCelebrationManager.ResetWinAmount();
                        long currentFreeSpinWin = GetCurrentFreeSpinsWinAmount();
                        AddWheelWinningLineToBaseReelSet();
                        int payoutThreshold = (pSlotCelebrationManager as ReelRichesFortuneAgeCelebrations).GetBaseClassPayoutThreshold(GetTotalBetAmount(true), currentFreeSpinWin);
                        if (payoutThreshold <= 1)
                        {
                            (pSlotCelebrationManager as ReelRichesFortuneAgeCelebrations).SkipNextCountup();
                        }
                        CheckPayoutStatus();
                        break;

                }
            }
        }

        /// <summary>
        /// Adds one line to the base-game set holding the total of every wheel paid in this bonus.
        /// </summary>
        private void AddWheelWinningLineToBaseReelSet()
        {
            WinningLineInfo newLine = new WinningLineInfo();
            newLine.creditsWon = m_i64BonusWinAmount;
            newLine.text = "Wheel Bonus Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(m_i64BonusWinAmount, true, (m_iBetPerLine >= 100L), false, 0, true);
            newLine.winningLineType = WinningLineTypes.BONUS;
            newLine.payboxColor = new PhantomColor(0.98f, 0f, 0.482f, 1f);
            newLine.AddWinningSymbol(ReelRichesFortuneAgeMathModel.iSYM_COIN);
            ((pListReelSets.At(REEL_SET_MAIN)) as ReelRichesFortuneAgeReelSet).AddWinningLine(newLine);
        }

        #endregion

        #region Reelfire Processing
        /// <summary>
        /// With needBlockoff, the blockoff fades in over 500 ms and drops out 10 ms after that, and
        /// the fire effects stop when it is fully shown. The flag is cleared even in insta mode,
        /// where no fire actions are queued.
        /// </summary>
        private void ResetAllReelFireInners(bool needBlockoff)
        {
            float time = PhantomUtil.PhantomGetTimeMS();

            float blockoffDelay = 0;
            if (needBlockoff)
            {
                blockoffDelay = 500f;
                if (IsDoingFreeSpins)
                {
                    pSprite_FSAnticipationBlockoff.QueueFade(time, 0f, 1f, blockoffDelay);
                    pSprite_FSAnticipationBlockoff.QueueFade(time + blockoffDelay + 10, 1f, 0f, 0f);
                }
                else
                {
                    pSprite_BGAnticipationBlockoff.QueueFade(time, 0f, 1f, blockoffDelay);
                    pSprite_BGAnticipationBlockoff.QueueFade(time + blockoffDelay + 10, 1f, 0f, 0f);
                }
            }

            for (int i = 0; i < 5; i++)
            {
                if(!bInstaSpinsEnabled) {
                    pSprite_ReelFireInnerBkgs[i].QueueStopAnimation(time + blockoffDelay);
                    pSprite_ReelFireInnerBkgs[i].QueueFadeFromCurrent(time + blockoffDelay, 0f, 0f);
                    pSprite_ReelFireInners[i].QueueStopAnimation(time + blockoffDelay);
                    pSprite_ReelFireInners[i].QueueFadeFromCurrent(time + blockoffDelay, 0f, 0f);
                }
            }

            bReelFireInners = false;
        }

        /// <summary>
        /// rowId counts from 1, so rows 1 to 4 select variants 0 to 3. The background sits on the
        /// bonus symbol; the particle is centred on the reel horizontally and on the stage
        /// vertically.
        /// </summary>
        private void ShowReelFireInner(float time, int reelId, int rowId, PhantomPoint bonusMidpoint)
        {
            pSprite_ReelFireInnerBkgs[reelId].SetMidPosition(bonusMidpoint);
            pSprite_ReelFireInnerBkgs[reelId].QueueFade(time, 0f, 1f, 0f);
            pSprite_ReelFireInnerBkgs[reelId].QueueStartAnimation(time);
            pSprite_ReelFireInners[reelId] = pSprite_AvailableReelFireInners[reelId][rowId - 1];
            pSprite_ReelFireInners[reelId].SetMidPositionXY(GetRectForReel(reelId).Center().x, .5f);
            pSprite_ReelFireInners[reelId].QueueFade(time, 0f, 1f, 0f);
            pSprite_ReelFireInners[reelId].QueueStartAnimation(time);
            bReelFireInners = true;
        }

        #endregion

        #region Wheel Helpers
        /// <summary>
        /// Counts this reel's own coin symbol across the visible rows, recording each coin's row
        /// and the reel's total. When the bottom visible row is a coin, the symbol just below it
        /// also gets a render action if it is a coin.
        /// </summary>
        private void HandleCoinLanding(int reelId)
        {
            HydraReelSet currReelSet = pListReelSets.At(REEL_SET_MAIN);
            float time = PhantomUtil.PhantomGetTimeMS();
            int i;
            HydraSymbol currSym;
            bool bLastSymbolIsCoin = false;
            for (i = 1; i < currReelSet.GetNumberOfVisibleRowsForReel(reelId) + 1; i++)
            {
                currSym = currReelSet.GetHydraSymbolImage(reelId, i);
                if (currSym.GetIndex() == pBonusWheelInfo.GetCoinSymbolIdForReel(reelId))
                {
                    float aeAnimationDuration = assetMap_ReelRichesFortuneAge.ae_Sym_Coins[reelId].GetAnimationDuration(-1, -1, -1f);
                    if(!bInstaSpinsEnabled) {
                        ReelRichesFortuneAgeCoinHitAction coinAction = new ReelRichesFortuneAgeCoinHitAction(time, aeAnimationDuration, assetMap_ReelRichesFortuneAge.ae_Sym_Coins[reelId]);
                        currSym.AddHydraActionToQueue(coinAction);
                        if (i == currReelSet.GetNumberOfVisibleRowsForReel(reelId))
                        {
                            bLastSymbolIsCoin = true;
                        }
                    }
                    iRowsContainingCoins.Add(i);
                    iNumCoinsLandedOnReels[reelId] += 1;
                }
            }

            if (bLastSymbolIsCoin)
            {
                i = (currReelSet.GetNumberOfVisibleRowsForReel(reelId) + 1);
                currSym = currReelSet.GetHydraSymbolImage(reelId, i);
                if (currSym.GetIndex() == pBonusWheelInfo.GetCoinSymbolIdForReel(reelId))
                {
                    float aeAnimationDuration2 = assetMap_ReelRichesFortuneAge.ae_Sym_Coins[reelId].GetAnimationDuration(-1, -1, -1f);
                    ReelRichesFortuneAgeCoinRenderAction coinRender = new ReelRichesFortuneAgeCoinRenderAction(time, aeAnimationDuration2);
                    currSym.AddHydraActionToQueue(coinRender);
                }
            }
            // One coin sound per coin on this reel, 111 ms apart, all using one sample index
            // advanced once for the reel; three coins play at t, t + 111 and t + 222.
            for (i = 0; i < iNumCoinsLandedOnReels[reelId]; i++)
            {
                if (i == 0)
                {
                    iCoinTriggerSampleIdx += 1;
                }
                if(!bInstaSpinsEnabled) {
                    pSprite_GameTimer.QueuePlaySound(time, assetMap_ReelRichesFortuneAge.pSample_CoinTriggers[iCoinTriggerSampleIdx]);
                    time += 111;
                }
            }

        }

        private bool AnyCoinsOnReels()
        {
            int i;
            bool found = false;
            for (i = 0; i < 5; i++)
            {
                if (iNumCoinsLandedOnReels[i] > 0)
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// Numbers this reel's coins from 1 and sends coin n to trigger point n. Returns the value
        /// from the last coin's animation, or 0 when the reel has no coins.
        /// </summary>
        private float StartCoinsAnimationOnReel(int reelId)
        {
            HydraReelSet currReelSet = pListReelSets.At(REEL_SET_MAIN);
            int i;
            HydraSymbol currSym;
            int coinCounter = 0;
            float maxDuration = 0;
            for (i = 1; i < currReelSet.GetNumberOfVisibleRowsForReel(reelId) + 1; i++)
            {
                currSym = currReelSet.GetHydraSymbolImage(reelId, i);
                if (currSym.GetIndex() == pBonusWheelInfo.GetCoinSymbolIdForReel(reelId))
                {
                    coinCounter++;
                    PhantomPoint coinMidpoint = currSym.GetMidPosition();
                    PhantomPoint moveCoinMidPoint = pBonusWheelInfo.GetCoinTriggerMidPoint(coinCounter);

                    maxDuration = StartCoinTriggerAnimation(reelId, coinMidpoint, moveCoinMidPoint);
                }
            }

            return maxDuration;
        }

        /// <summary>
        /// The coin spins along to the end point over its composition length, then vanishes as the
        /// bounce appears there. The returned value is length + (length + 500), so an 800 ms
        /// animation gives 2100. The coin sprite joins the coin list, which
        /// MoveCoinsToBonusWheelFrame later moves.
        /// </summary>
        private float StartCoinTriggerAnimation(int reelId, PhantomPoint startPoint, PhantomPoint endPoint)
        {
            float time = PhantomUtil.PhantomGetTimeMS();

            float aeCoinTriggerLength = 0;
            float totalTime = 0;

            PhantomSprite coinSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ReelRichesFortuneAge.ae_Overlay_CoinSpin.Clone(), startPoint, 1f);
            coinSprite.SetColor(pBonusWheelInfo.GetColorForReel(reelId));
            aeCoinTriggerLength = coinSprite.GetAEComp().GetAnimationDuration(-1, -1, -1f);
            coinSprite.QueueStartAnimation(time);
            coinSprite.QueueMove(time, endPoint, aeCoinTriggerLength);
            coinSprite.QueueFade(time + aeCoinTriggerLength, 1f, 0f, 0f);
            coinSprite.QueueStopAnimation(time + aeCoinTriggerLength);

            AnimatingAEComposition coinBounce = pBonusWheelInfo.GetCoinBounceAEForReel(reelId);
            PhantomSprite coinBounceSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(coinBounce.Clone(), endPoint, 0f);
            coinBounceSprite.QueueFade(time + aeCoinTriggerLength, 0f, 1f, 0f);
            coinBounceSprite.QueueStartAnimation(time + aeCoinTriggerLength);
            totalTime = aeCoinTriggerLength + 500;

            pList_CoinOverlays.Add(coinSprite);
            pList_WheelActionOverlays.Add(coinBounceSprite);
            return aeCoinTriggerLength + totalTime;
        }

        /// <summary>
        /// Hides the bounce effects, then sends the nth coin overlay to frame position n, so the
        /// list order must match coin order. Returns the duration of the last coin's move.
        /// </summary>
        private float MoveCoinsToBonusWheelFrame(float startTime)
        {
            float duration = 0f;
            foreach (PhantomSprite sprite in pList_WheelActionOverlays)
            {
                sprite.QueueStopAnimation(startTime);
                sprite.QueueFade(startTime, 1f, 0f, 0f);
            }
            int count = 0;
            foreach (PhantomSprite sprite in pList_CoinOverlays)
            {
                count += 1;
                PhantomPoint frameEndPoint = pBonusWheelInfo.GetCoinToFrameMidPoint(iBonusWheelFrameSize, count);
                duration = sprite.GetAEComp().GetAnimationDuration(-1, -1, -1f);
                sprite.QueueFade(startTime, 0f, 1f, 0f);
                sprite.QueueStartAnimation(startTime);
                sprite.QueueMoveFromCurrentPosition(startTime, frameEndPoint, duration);
                sprite.QueueStopAnimation(startTime + duration);
                sprite.QueueFade(startTime + duration, 1f, 0f, 0f);
            }
            return duration;
        }

        /// <summary>
        /// Returns true at the first check in insta mode; otherwise false if any visible base-game
        /// symbol on any reel is still animating.
        /// </summary>
        private bool AreAllSymbolsDoneAnimating(int reelSetId)
        {
            if(bInstaSpinsEnabled) {
                // never wait
                return true;
            }
            HydraReelSet reelSet = pListReelSets.At(reelSetId);
            int i, j;
            bool allSymbolsDone = true;
            for (i = 0; i < 5; i++)
            {
                for (j = 1; j < reelSet.GetNumberOfVisibleRowsForReel(i) + 1; j++)
                {
                    HydraSymbol sym = reelSet.GetHydraSymbolImage(i, j);
                    if (sym.AECompSymbolAnimationsAreAnimating())
                    {
                        allSymbolsDone = false;
                        break;
                    }
                }
            }
            return allSymbolsDone;
        }

        /// <summary>
        /// Fades the reel background, the symbols through the fade control, and the frame together.
        /// Fire effects on reels flagged when returning from free spins change level at once when
        /// the fade ends.
        /// </summary>
        private void FadeReelSet(float startTime, bool fadeIn, float duration)
        {
            float startFade = fadeIn ? 0f : 1f;
            float endFade = fadeIn ? 1f : 0f;
            pSprite_ReelBGReel.QueueFade(startTime, startFade, endFade, duration);
            pSprite_SymbolFadeControl.QueueFade(startTime, startFade, endFade, duration);
            pSprite_BkgBaseGameFrame.QueueFade(startTime, startFade, endFade, duration);
            for (int i = 0; i < 5; i++)
            {
                if (bBonusTriggeredReelFireInners[i])
                {
                    pSprite_ReelFireInnerBkgs[i].QueueFade(startTime + duration, startFade, endFade, 0f);
                    pSprite_ReelFireInners[i].QueueFade(startTime + duration, startFade, endFade, 0f);
                }
            }
        }
        /// <summary>
        /// Fading out dims the other wheels' jackpot amounts to 0.3 and raises the black box to
        /// 0.7. It lights the current wheel's tally box, enabling only its highlight layer, and
        /// copies its jackpot text into the pay highlight. Fading in reverses these.
        /// </summary>
        private void FadeJackpotInfo(float startTime, bool fadeIn, float duration)
        {
            float startFade = fadeIn ? 0.3f : 1f;
            float endFade = fadeIn ? 1f : 0.3f;

            if (fadeIn)
            {
                pSprite_BlackBox.QueueFade(startTime, 0.7f, 0f, duration);
                pSprite_Overlay_TallyBoxHighlight.QueueFade(startTime, 1f, 0f, duration);
                pSprite_Overlay_TallyBoxPayHighlight.QueueFade(startTime, 1f, 0f, duration);
            }
            else
            {
                pSprite_BlackBox.QueueFade(startTime, 0f, 0.7f, duration);

                pSprite_Overlay_TallyBoxHighlight.SetMidPosition(pBonusWheelInfo.GetHighLightTallyBoxMidPoint(iBonusWheelCurrentId));
                pSprite_Overlay_TallyBoxHighlight.GetAEComp().SetColorForLayer(0, pBonusWheelInfo.GetColorForReel(iBonusWheelCurrentId));
                pSprite_Overlay_TallyBoxHighlight.SetFadeLevel(0f);
                int[] highlightTallyBoxLayerIds = pBonusWheelInfo.GetHighlightTallyBoxLayerIds();
                for (int i = 0; i < highlightTallyBoxLayerIds.Length; i++)
                {
                    if (i == iBonusWheelCurrentId)
                    {
                        pSprite_Overlay_TallyBoxHighlight.GetAEComp().SetLayerDisabled(highlightTallyBoxLayerIds[i], false);
                    }
                    else pSprite_Overlay_TallyBoxHighlight.GetAEComp().SetLayerDisabled(highlightTallyBoxLayerIds[i], true);
                }
                pSprite_Overlay_TallyBoxHighlight.QueueFade(startTime, 0f, 1f, duration);

                pSprite_Overlay_TallyBoxPayHighlight.SetMidPosition(pBonusWheelInfo.GetTallyBoxFontMidPoint(iBonusWheelCurrentId));
                pSprite_Overlay_TallyBoxPayHighlight.SetText(pSprite_JackpotPays[iBonusWheelCurrentId].GetText());
                pSprite_Overlay_TallyBoxPayHighlight.QueueFade(startTime, 0f, 1f, duration);

            }

            for (int i = 0; i < 5; i++)
            {
                if (i != iBonusWheelCurrentId)
                {
                    pSprite_JackpotPays[i].QueueFade(startTime, startFade, endFade, duration);
                }
            }

        }

        /// <summary>
        /// Removes only the first bonus-type line of the given set.
        /// </summary>
        private void RemoveCurrentRetriggerWinningLine(int reelSetID)
        {
            PhantomArrayList<WinningLineInfo> currentWinningLines = pListReelSets[reelSetID].GetCurrentWinningLines();
            for(int i = 0; i < currentWinningLines.Size(); i++)
            {
                WinningLineInfo line = currentWinningLines.At(i);
                if(line.winningLineType == WinningLineTypes.BONUS)
                {
                    currentWinningLines.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Pays the coin scatter in free spins: the coin pay entry for count - 1 times total bet
        /// times the pick multiplier. Three coins, entry 5, bet 440 and multiplier 2 give 4400.
        /// Only the first bonus symbol on each reel is highlighted.
        /// </summary>
        private void DoFreeSpinBonusScatterPayout()
        {
            int totalNumBonusTriggers = GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet());
            HydraReelSet fgReelSet = pListReelSets.At(REEL_SET_FREE_SPIN);
            if (totalNumBonusTriggers >= ReelRichesFortuneAgeMathModel.iFS_SYMBOLS_REQUIRED)
            {
                PhantomArrayList<HydraSymbol> symbolsInWinningLine = new PhantomArrayList<HydraSymbol>();
                WinningLineInfo newLine = new WinningLineInfo();
                newLine.creditsWon = mathModel.GetHydraSymbolPays(ReelRichesFortuneAgeMathModel.iSYM_COIN)[totalNumBonusTriggers - 1] * GetTotalBetAmount(true) * iPickemFinalMultiplier;
                newLine.text = fgReelSet.GetLinePayTextForPayline(-1, newLine.creditsWon, iPickemFinalMultiplier);
                newLine.winningLineType = WinningLineTypes.BONUS;
                newLine.payboxColor = new PhantomColor(0.98f, 0f, 0.482f, 1f);
                newLine.AddWinningSymbol(ReelRichesFortuneAgeMathModel.iSYM_COIN);
                for (int j = 0; j < 5; j++)
                {
                    for (int i = 1; i <= 4; i++)
                    {
                        HydraSymbol sym = fgReelSet.GetHydraSymbolImage(j, i);
                        if (sym.IsBonusSymbol())
                        {
                            newLine.AddSymbolOfInterest(j, i);
                            symbolsInWinningLine.Add(sym);
                            break;
                        }
                    }
                }
                newLine.SetSymbolsInPayline(symbolsInWinningLine);
                newLine.winningSymbolCount = symbolsInWinningLine.Size();
                fgReelSet.AddWinningLine(newLine);
            }
        }

        /// <summary>
        /// Restores the base-game art and reel set, then re-shows a fire effect on each base-game
        /// reel at its first bonus symbol and flags those reels for FadeReelSet.
        /// </summary>
        private void SwitchBackToBaseGame()
        {
            ToggleReelSet(REEL_SET_MAIN, true);
            ToggleReelSet(REEL_SET_FREE_SPIN, false);
            pSprite_BkgBGBackground.SetFadeLevel(_FLOAT1);
            pSprite_BkgBaseGameFrame.SetFadeLevel(_FLOAT1);
            pSprite_BkgFreeGame.StopAnimation();
            pSprite_BkgFreeGame.SetFadeLevel(_FLOAT0);
            pSprite_ReelBGReel.SetFadeLevel(_FLOAT1);
            pSprite_ReelFGReel.SetFadeLevel(_FLOAT0);
            for (int i = 0; i < 5; i++)
            {
                pSprite_JackpotPays[i].SetFadeLevel(_FLOAT1);
            }
            pSprite_MultiplierText.SetFadeLevel(_FLOAT0);
            pSprite_RetriggerTally.SetFadeLevel(_FLOAT0);

            ResetAllReelFireInners(false);
            HydraReelSet hydraReelSet = pListReelSets.At(REEL_SET_MAIN);
            int i2;
            int j;
            HydraSymbol hydraSymbol;
            float time = PhantomUtil.PhantomGetTimeMS();
            for (i2 = 0; i2 < 5; i2++)
            {
                for (j = 1; j <= 4; j++)
                {
                    hydraSymbol = hydraReelSet.GetHydraSymbolImage(i2, j);
                    if (hydraSymbol.IsBonusSymbol())
                    {
                        ShowReelFireInner(time, i2, j, hydraSymbol.GetMidPosition());
                        bBonusTriggeredReelFireInners[i2] = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// This entry uses bonus id 2, which UpdateBonus finishes at once, so the only delay is the
        /// triggered time set here from the bonus symbol animation.
        /// </summary>
        private void AddDummyActionToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation descriptor = new BonusInformation();

            descriptor.bHideHUDItems = false;
            descriptor.bNeedsToShowPaylineInfo = false;
            descriptor.bNeedToShowTriggeredText = false;
            descriptor.eTaskType = BonusRoundTasks.BONUS;
            descriptor.iUniqueID = 2;
            descriptor.fTimeToShowTriggered = assetMap_ReelRichesFortuneAge.ae_Sym_Bonus.GetAnimationDuration(-1, -1, -1f);
            descriptor.fTimeToTransitionOutOf = 0f;
            descriptor.m_bUsePayoutTaskQueue = false;

            AddBonusToQueue(descriptor, theQueue);
        }

        /// <summary>
        /// Sums the credits of the line wins the current reel set reports for this spin, so the
        /// wheel bonus can count them up before any wheel.
        /// </summary>
        private long GetPrePayPaylineCredits()
        {
            HydraReelSet hydraReelSet = pListReelSets.At(GetAppropriateReelSet());
            PhantomArrayList<WinningLineInfo> phantomArrayList = hydraReelSet.GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
            long prePayAmount = 0L;
            for (int i = 0; i < phantomArrayList.Size(); i++)
            {
                WinningLineInfo winningLineInfo = phantomArrayList.At(i);
                prePayAmount += winningLineInfo.creditsWon;
            }
            return prePayAmount;
        }

        /// <summary>
        /// Returns the credits of the first bonus-type line on the base-game set, or 0 when there
        /// is none.
        /// </summary>
        private long GetCurrentFreeSpinsWinAmount()
        {
            long currentFreeSpinWin = 0;
            int i;
            PhantomArrayList<WinningLineInfo> currentWin = pListReelSets.At(REEL_SET_MAIN).GetCurrentWinningLines();
            for (i = 0; i < currentWin.Size(); i++)
            {
                WinningLineInfo tmpLine = currentWin.At(i);
                if(tmpLine.winningLineType == WinningLineTypes.BONUS)
                {
                    currentFreeSpinWin = tmpLine.creditsWon;
                    break;
                }

            }
            return currentFreeSpinWin;
        }
        #endregion

        /// <summary>
        /// Copies the global cheating flag into the math model; the null check covers a toggle
        /// before InitMathModel has run.
        /// </summary>
        public override void HandleToggleCheating(SlotEvent e)
        {
            base.HandleToggleCheating(e);
            if (mathModel != null)
            {
                (mathModel as ReelRichesFortuneAgeMathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
            }
        }
    }
}
