/*
 * Runs a five-reel, three-row, 40-line slot game with a credit wheel, a free-spin wheel and five
 * three-reel game-in-game (GIG) reelsets layered over it. Start-up builds everything in dependency
 * order: the asset map comes first, then the math model, payline configs, reelsets 0–6 (added so
 * each set's ID equals its list index), and finally the wheel bonus, which needs the reel frame
 * rect and GIG bonus made in InitReelSets. On every spin, HandleReelLandedEvent counts GIG symbols
 * and bonus symbols 13/14 reel by reel, plays anticipation, and chains the stop of the next reel.
 * After the spin, the queue methods turn those per-spin counters into numbered bonus rounds.
 * InitBonus and UpdateBonus dispatch those rounds by ID, and each handler ends with
 * CheckPayoutStatus. Free spins switch the active reelset from 0 to 1 and back.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HotShotProgressiveDualWheelHD
{
    using System.Collections.Generic;

    using HydraContractedInterpreter;

    using RENNOTIA.Foundation.Phantom.UI;
    using RENNOTIA.Foundation.Slot.Interpreter;
    using RENNOTIA.Foundation.Slot.Stub;

    /// <summary>
    /// Tells IL2CPP to leave out its divide-by-zero, null and array-bounds checks for this class.
    /// Indexes such as reelID into iGIGSymbolList, pSample_ReelSpin or pSprites_FlameBehindLogos
    /// therefore have to be in range before they are used here.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    public class HotShotProgressiveDualWheelHDSlotGame : HydraReelSlotGame
    {
        /// <summary>
        /// Fade levels used by the sprite calls: 0 means hidden and 1 means fully shown.
        /// </summary>
        private const float _FLOAT0 = 0f;
        private const float _FLOAT1 = 1f;

        /// <summary>
        /// Half of the normalized stage; it builds _CENTER.
        /// </summary>
        private const float _FLOAT_HALF = 0.5f;

        /// <summary>
        /// Level that base and free-spin symbols are dimmed to while a wheel or GIG bonus plays;
        /// they fade from 1 to this value and back over 1000 ms.
        /// </summary>
        private const float _SYMBOL_FADE = 0.2f;

        /// <summary>
        /// A win counts as big when it reaches 20 times the total bet. With a total bet of 40, that
        /// is 800 or more.
        /// </summary>
        private const long _BIG_WIN_THRESHOLD = 20;

        /// <summary>
        /// Upper limit for the running free-spin total kept in iNumOfFreeSpinsRetriggered;
        /// retriggers stop being queued once it is reached.
        /// </summary>
        private const int _FS_MAX = 100;

        /// <summary>
        /// Mid position passed to every full-stage AEComp sprite and used to reset the credits-won
        /// plate after it scrolls.
        /// </summary>
        private readonly PhantomPoint _CENTER = new PhantomPoint(0.5f, 0.5f);

        /* main symbols for base, FS and Retrigger reels */
        private HydraSymbol[] pSymbols_Main;

        /* symbols used for GIG */
        private HydraSymbol[] pSymbols_GIG;

        /* asset Map */
        private HotShotProgressiveDualWheelHDAssetMap assetMap_HSDW;

        /* bonus modules */
        private HotShotProgressiveDualWheelHDGIGBonus HSDW_GIGBonus;
        /// <summary>
        /// Plays both the credit wheel (bonus ID 1) and the free-spin trans-in wheel (ID 4); it is
        /// built in InitPostAssetVariables.
        /// </summary>
        private HotShotProgressiveDualWheelHDWheelBonus HSDW_WheelBonus;

        /* sprites */
        private PhantomSprite pSprite_PLT_FRM;
        /// <summary>
        /// Plate behind the five progressive meter texts; it is updated and drawn with the reel
        /// plate layer.
        /// </summary>
        private PhantomSprite pSprite_PLT_ProgMeter;
        /// <summary>
        /// Credits-won plate shown at the end of free spins. It carries pSprite_CreditsWonFS in
        /// AEComp layer 10, so the number moves with the plate animation.
        /// </summary>
        private PhantomSprite pSprite_PLT_CreditsWonFS;
        /// <summary>
        /// Text for the total free-spin win; it is filled in InitBonusTransOut.
        /// </summary>
        private PhantomSprite pSprite_CreditsWonFS;

        /// <summary>
        /// Begins as an empty sprite, so Update, Draw and StopAnimation have an object before the
        /// first GIG anticipation. After that, each GIG anticipation replaces it with a fresh
        /// particle sprite.
        /// </summary>
        private PhantomSprite pSprite_ReelAnticipation;
        /// <summary>
        /// Shown in bonus ID 3; it is hidden again by ResetSpinBasedVariables at the start of each
        /// spin.
        /// </summary>
        private PhantomSprite pSprite_FiveOfAKind;
        /// <summary>
        /// Shown in bonus ID 6 when free spins are retriggered.
        /// </summary>
        private PhantomSprite pSprite_Retrigger;

        /* control symbol fading and firestar* effects */
        private PhantomSprite pSprite_SymbolFadeControl = new PhantomSprite();

        /* time to play anticipation sound on last reel */
        private PhantomSprite pSprite_SoundController;

        /// <summary>
        /// Its queued dummy action is the end marker that the five-of-a-kind, trans-out and
        /// retrigger update methods poll through ActionsComplete before they call
        /// CheckPayoutStatus.
        /// </summary>
        private PhantomSprite pSprite_DummyTimer = new PhantomSprite();

        /// <summary>
        /// One text per progressive meter (five in all); the text is rewritten on every render from
        /// lProgMeterMultipers times the total bet.
        /// </summary>
        private PhantomSprite[] pSprites_ProgFontMeters;

        /// <summary>
        /// One flame per reel, shown when that reel's GIG symbol lands with a landing sound.
        /// </summary>
        private PhantomSprite[] pSprites_FlameBehindLogos;

        /* payline configs for all reelsets */
        private PaylineConfigData[] pPaylineConfigDataArray;

        /* progMeter stuff */
        private PhantomPoint[] pPoints_ProgMeter;

        /// <summary>
        /// GIG symbol images collected during this spin, at most one per reel because
        /// CheckForGigSymbolLanded adds only when the reel holds exactly one. Three or more entries
        /// trigger the GIG bonus. The list is cleared each spin and again at trans-out.
        /// </summary>
        private List<HydraSymbol> hydraSymbols_GIGsymbols;

        /// <summary>
        /// Clip rect of base reelset 0. It places the wheel points and clips the credits-won plate
        /// while it scrolls.
        /// </summary>
        private PhantomRect pRect_ReelFrame;

        /* commonly used sources */
        private RandomWithoutRepeat pStoryboardMusicSelector;

        /// <summary>
        /// Set when a retrigger is queued, so AddPostPayBonusRoundsToQueue does not also queue the
        /// trans-out on that spin.
        /// </summary>
        private bool bHasRetriggered;
        /// <summary>
        /// Index into pSample_ReelSpin of the track now playing; StopStoryboardMusic fades that
        /// same track.
        /// </summary>
        private int iCurrentReelSpinTrack;
        /// <summary>
        /// Counts of symbol 13 and symbol 14 landed so far this spin. Three of one kind triggers
        /// the credit wheel; three in total of mixed kinds triggers free spins.
        /// </summary>
        private int iNumOfSymbolsBonusYellowLanded;
        private int iNumOfSymbolsBonusFireLanded;

        /// <summary>
        /// Free spins won from the trans-in wheel; each retrigger awards this amount again.
        /// </summary>
        private int iNumOfFreeSpinsInitial = 0;
        /// <summary>
        /// Running total of free spins granted this session, capped at _FS_MAX by
        /// GetNumberOfRetriggerSpinsAwarded.
        /// </summary>
        private int iNumOfFreeSpinsRetriggered = 0;

        /// <summary>
        /// GIG symbol ID that counts on each reel, indexed by reel ID: reel 0 uses 8 and reel 4
        /// uses 12.
        /// </summary>
        private int[] iGIGSymbolList;

        /// <summary>
        /// Id returned by HydraTime.StartTimer for the pending free-spin music start, so bonuses
        /// that interrupt free spins can StopTimer it; -1 before any timer has started.
        /// </summary>
        private int iTimerID_StartFSMusic = -1;

        /// <summary>
        /// Progressive meter amounts as multiples of the total bet, shared by reference with the
        /// GIG bonus.
        /// </summary>
        private long[] lProgMeterMultipers;

        /// <summary>
        /// Length of one paybox animation, used as the payline cycle interval when insta spins are
        /// off.
        /// </summary>
        private float fPaylineInterval;
        /// <summary>
        /// Width of coordinate rect 19; it limits the meter texts and is handed to the GIG bonus.
        /// </summary>
        private float fTextWidth_Reel;

        /// <summary>
        /// Wedge indices chosen in the cheat window, cycled from 0 to 15 by UpdateWheelWedgeCount
        /// and copied to the math model by EnableWheelCheat.
        /// </summary>
        private int iCheatWheelCredit;
        private int iCheatWheelFS;
        private int iCheatWheelMulti;

        public HotShotProgressiveDualWheelHDSlotGame()
            : base()
        {
        }

        /* boot up game business */
        public override PhantomSample GetIntroMusic()
        {
            // Depends on InitAssetBundles having created assetMap_HSDW; before that, the field is
            // null.
            return assetMap_HSDW.pSample_Intro;
        }

        public override bool CollectablesEnabled() { return true; }

        /// <summary>
        /// Registers the visible reel layout for the collectables system and adds a symbol filter
        /// for every GIG reel.
        /// </summary>
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);
            // Base and free-spin reelsets are five reels of three rows, so 5 × 3 gives 15 visible
            // positions.
            int BASE_REEL_SET_VISIBLE_ROWS = 15;

            collectableInfo.SetReelSetInfo(0, BASE_REEL_SET_VISIBLE_ROWS, -1);
            collectableInfo.SetReelSetInfo(1, BASE_REEL_SET_VISIBLE_ROWS, 0);

            // The loop covers reels 0–2 because every GIG reelset (IDs 2 to 6) has three reels;
            // each one gets the same filter value.
            for (int reelId = 0; reelId < 3; reelId++)
            {
                int symbolFilter = 0x3F;
                pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, reelId, symbolFilter);
                pSlotCollectablesManager.filterTableController.ReelFilterAdd(3, reelId, symbolFilter);
                pSlotCollectablesManager.filterTableController.ReelFilterAdd(4, reelId, symbolFilter);
                pSlotCollectablesManager.filterTableController.ReelFilterAdd(6, reelId, symbolFilter);
                pSlotCollectablesManager.filterTableController.ReelFilterAdd(5, reelId, symbolFilter);
            }
        }

        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();

            // All 40 lines are always bet; InitPaylineRenderer sets the same values again after
            // the base renderer is initialised.
            m_iNumberOfPaylines = 40;
            m_iPaylinesBetCount = 40;

            m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;

            // Switches the game to the legacy interpreter path; InitInterpreterData then supplies
            // the contracted interpreter.
            this.UseLegacyInterpreter = true;
        }

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

            // The dictionary indexer throws KeyNotFoundException if this bundle was not loaded, so
            // the bundle must be in pLoadedBundles before start-up reaches here.
            assetMap_HSDW = new HotShotProgressiveDualWheelHDAssetMap(pLoadedBundles["HotShotProgressiveDualWheelHD.unity3d"], stageWidth, stageHeight);
        }

        public override void InitMathModel()
        {
            base.InitMathModel();

            // The math model is replaced with the game's own type; the many casts to
            // HotShotProgressiveDualWheelHDMathModel below rely on this assignment.
            mathModel = new HotShotProgressiveDualWheelHDMathModel();

            // The loader has to be attached before InitMathVars, which reads the math data through
            // it.
            this.mathModel.SetMathLoader(assetMap_HSDW.mathLoader);
            this.mathModel.InitMathVars();

            // load paylines
            for (int iPaylineIndex = 0; iPaylineIndex < 7; iPaylineIndex++)
            {
                ((HydraPhantomMathModel)this.mathModel).AddPaylineConfig(assetMap_HSDW.paylines[iPaylineIndex]);
            }

            UsesPayoutEvaluator = true;
        }

        public override void InitInterpreterData()
        {
            // The generator is built from the math model created in InitMathModel, so that method
            // must run first.
            var sequenceGenerator = new HotShotProgressiveDualWheelHDFrameSequenceGenerator(this.mathModel as HotShotProgressiveDualWheelHDMathModel);
            this.Interpreter = new ContractedSlotGameInterpreter(sequenceGenerator);
        }

        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            // create wheel frames
            spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_HSDW.pAEComp_PLT_BG, this._CENTER, _FLOAT1);
            // The free-spin plate is created fully faded out and only the base plate shows at
            // start-up.
            spriteFreeSpinReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_HSDW.pAEComp_PLT_FG, this._CENTER, _FLOAT1);
            spriteFreeSpinReelPlate.SetFadeLevel(0f);

            // Frame plate drawn above the flames in RenderReelPlateLayer.
            pSprite_PLT_FRM = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_HSDW.pAEComp_PLT_FRM, this._CENTER, _FLOAT1);

            pSprite_PLT_ProgMeter = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_HSDW.pAEComp_PLT_Winstack, this._CENTER, _FLOAT1);

            // create progressive font strings
            int[] aFontCoordRectMap = new int[5] { 19, 20, 21, 22, 23 };
            int[] aFlameCoordRectMap = new int[5] { 24, 25, 26, 27, 28 };

            this.pSprites_ProgFontMeters = new PhantomSprite[5];
            this.pPoints_ProgMeter = new PhantomPoint[5];
            this.pSprites_FlameBehindLogos = new PhantomSprite[5];

            for (int iSlotRowId = 0; iSlotRowId < 5; iSlotRowId++)
            {
                pPoints_ProgMeter[iSlotRowId] = assetMap_HSDW.coordLoader.GetMidPoint(aFontCoordRectMap[iSlotRowId]);

                // Starts with empty text; RenderGameLogoAndInfoBanners sets the amount on every
                // frame.
                this.pSprites_ProgFontMeters[iSlotRowId] = PhantomSpriteFactory.CreateFontSprite(this.assetMap_HSDW.pFont_Green, this.pPoints_ProgMeter[iSlotRowId], _FLOAT1, string.Empty, _FLOAT1);
                // fTextWidth_Reel is assigned in InitReelSets, so at this point it holds whatever
                // value it had before that assignment.
                this.pSprites_ProgFontMeters[iSlotRowId].SetDrawWithinWidth(fTextWidth_Reel);

                // Each flame gets its own clone of the meter-fire particle so the reels animate
                // independently. They start at fade 0 and CheckForGigSymbolLanded fades one in.
                pSprites_FlameBehindLogos[iSlotRowId] = PhantomSpriteFactory.CreateParticleSprite(
                    assetMap_HSDW.pPart_MeterFire.Clone(),
                    this.assetMap_HSDW.coordLoader.GetMidPoint(aFlameCoordRectMap[iSlotRowId]),
                    _FLOAT0,
                    true,
                    true);
            }

            pSprite_ReelAnticipation = new PhantomSprite();

            pSprite_FiveOfAKind = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_HSDW.pAEComp_FiveOfAKind, this._CENTER, _FLOAT0);

            pSprite_Retrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_HSDW.pAEComp_Retrigger, this._CENTER, _FLOAT0);

            /* creditswon */
            pSprite_PLT_CreditsWonFS = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_HSDW.pAEComp_PLT_CredtisWonBlue, this._CENTER, _FLOAT0);
            // Stretched slightly on Y when it is drawn.
            pSprite_PLT_CreditsWonFS.SetYScale(1.01f);
            pSprite_CreditsWonFS = PhantomSpriteFactory.CreateFontSprite(assetMap_HSDW.pFont_CELMeter, new PhantomPoint(), _FLOAT1, string.Empty, _FLOAT1);
            // The win text is kept within the width of coordinate rect 30.
            pSprite_CreditsWonFS.SetDrawWithinWidth(assetMap_HSDW.coordLoader.GetRect(30).w);
            // Layer 10 of the plate comp is replaced by the text sprite, so the text follows the
            // plate's scroll frames.
            pSprite_PLT_CreditsWonFS.GetAEComp().ReplaceLayerWithPhantomSprite(10, pSprite_CreditsWonFS, false);
            pSprite_SoundController = new PhantomSprite();
        }

        protected override void InitSymbolLists()
        {
            // Rect 7 gives the base and free-spin symbol size, and rect 18 the smaller GIG symbol
            // size.
            PhantomRect symbolRect_base = assetMap_HSDW.coordLoader.GetRect(7);
            PhantomRect symbolRect_GIG = assetMap_HSDW.coordLoader.GetRect(18);

            /* create the main symbols */
            pSymbols_Main = new HydraSymbol[15];
            // Fifteen main symbols (IDs 0–14) are shared by reelsets 0 and 1, and 51 GIG symbols
            // by reelsets 2–6.
            pSymbols_GIG = new HydraSymbol[51];

            int iSymbolIndex = 0;

            // Symbol index equals its ID, so the IDs checked elsewhere (8–12 for GIG, 13/14 for
            // bonus, 0 in five-of-a-kind) refer to these slots.
            for (iSymbolIndex = 0; iSymbolIndex < 15; iSymbolIndex++)
            {
                HydraSymbol thisSymbol = new HydraSymbol(iSymbolIndex, assetMap_HSDW.pAnims_MainSymbols[iSymbolIndex], symbolRect_base.w, symbolRect_base.h);
                pSymbols_Main[iSymbolIndex] = thisSymbol;
            }

            for (iSymbolIndex = 0; iSymbolIndex < 51; iSymbolIndex++)
            {
                HydraSymbol thisSymbol = new HydraSymbol(iSymbolIndex, assetMap_HSDW.pAnims_GIGSymbols[iSymbolIndex], symbolRect_GIG.w, symbolRect_GIG.h);
                pSymbols_GIG[iSymbolIndex] = thisSymbol;
            }

            // Symbols 13 and 14 are the bonus symbols that SetWinningLinesForBonus picks out and
            // that CheckForBonusSymbolLanded counts.
            pSymbols_Main[13].SetIsBonusSymbol(true);
            pSymbols_Main[14].SetIsBonusSymbol(true);

            // Symbol 0 gets the wild animation; IsThereAtLeastOneFiveOfAKindPayline counts symbol
            // 0 as matching any winning symbol.
            pSymbols_Main[0].SetAECompAsSymbolAnimation(assetMap_HSDW.pAEComp_SYM_Wild);
            pSymbols_Main[3].SetAECompAsSymbolAnimation(assetMap_HSDW.pAEComp_SYM_7);
            pSymbols_Main[2].SetAECompAsSymbolAnimation(assetMap_HSDW.pAEComp_SYM_77);
            pSymbols_Main[1].SetAECompAsSymbolAnimation(assetMap_HSDW.pAEComp_SYM_777);

            // meter symbols
            pSymbols_Main[13].SetAECompAsSymbolAnimation(assetMap_HSDW.pAEComp_SYM_Bonus_A);
            pSymbols_Main[14].SetAECompAsSymbolAnimation(assetMap_HSDW.pAEComp_SYM_Bonus_B);

            // set duration of their animations
            pSymbols_Main[0].SetAnimationDuration(2000f);
            pSymbols_Main[3].SetAnimationDuration(2000f);
            pSymbols_Main[2].SetAnimationDuration(2000f);
            pSymbols_Main[1].SetAnimationDuration(2000f);
            pSymbols_Main[13].SetAnimationDuration(2000f);
            pSymbols_Main[14].SetAnimationDuration(2000f);

            // set bell sound
            pSymbols_Main[6].SetWinningSound(assetMap_HSDW.pSample_SymbolBell);

            // list of all GIG symbols
            iGIGSymbolList = new int[5] { 8, 9, 10, 11, 12 };
        }

        public override void InitPaylineRenderer()
        {
            base.InitPaylineRenderer();

            // Applied after base.InitPaylineRenderer so the base values are replaced with the
            // 40-line layout.
            m_iNumberOfPaylines = 40;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
        }

        protected override void InitPaylineConfigData()
        {
            base.InitPaylineConfigData();

            // initialize PaylineConfigDataArray
            // for some reason this list has to be made this way,
            // or else there will be an error about calling
            // GetTextAssetData from a constructor
            pPaylineConfigDataArray = new PaylineConfigData[7]
                {
                    // reelset 0 - base game
                    new PaylineConfigData(assetMap_HSDW.GetTextAssetData("HotShotProgressivePaylineConfig_Base")),
                    // reelset 1 - free spins
                    new PaylineConfigData(assetMap_HSDW.GetTextAssetData("HotShotProgressivePaylineConfig_Base")),
                    //GIGs!
                    new PaylineConfigData(assetMap_HSDW.GetTextAssetData("HotShotProgressivePaylineConfig_BlazingSevens")),
                    new PaylineConfigData(assetMap_HSDW.GetTextAssetData("HotShotProgressivePaylineConfig_DiamondLine")),
                    new PaylineConfigData(assetMap_HSDW.GetTextAssetData("HotShotProgressivePaylineConfig_DoubleJP")),
                    new PaylineConfigData(assetMap_HSDW.GetTextAssetData("HotShotProgressivePaylineConfig_TripleJP")),
                    new PaylineConfigData(assetMap_HSDW.GetTextAssetData("HotShotProgressivePaylineConfig_B7X"))
                };
        }

        protected override void InitReelSets()
        {
            // Must be set before the GIG bonus below is constructed, because the width is passed
            // into it.
            fTextWidth_Reel = assetMap_HSDW.coordLoader.GetRect(19).w;

            // Reelsets 0 and 1 must be added first and in order, because InitReelSet appends to
            // pListReelSets and later code reads sets back with At(setID).
            InitReelSet(0, m_iBetPerLine, pSymbols_Main, this.pPaylineConfigDataArray[0].GetPaylineShapes(), this.pPaylineConfigDataArray[0].GetPaylineColors(), (this.mathModel as HotShotProgressiveDualWheelHDMathModel).GetReelProbsForSet(0));
            InitReelSet(1, m_iBetPerLine, pSymbols_Main, this.pPaylineConfigDataArray[1].GetPaylineShapes(), this.pPaylineConfigDataArray[1].GetPaylineColors(), (this.mathModel as HotShotProgressiveDualWheelHDMathModel).GetReelProbsForSet(1));

            // pre-init this flag so we do not have
            // to check this every time
            ToggleReelSet(0, true);

            // Taken after set 0 exists; InitPostAssetVariables needs this rect for the wheel, so
            // InitReelSets must run before it.
            pRect_ReelFrame = pListReelSets.At(0).GetClipRect();

            // The GIG bonus is built before the GIG reelsets because each NewGameInGame below
            // binds its SpinCompleteGIG and HandleGigReelLanded methods.
            HSDW_GIGBonus = new HotShotProgressiveDualWheelHDGIGBonus(
                    assetMap_HSDW.pAEComp_GIG_Frame,
                    assetMap_HSDW.pAEComp_GIG_Logo,
                    assetMap_HSDW.pAEComp_GIG_Pays,
                    assetMap_HSDW.pAEComp_GIG_WinBox,
                    assetMap_HSDW.pFont_Yellow,
                    assetMap_HSDW.pFont_Green,
                    assetMap_HSDW.coordLoader.GetRect(1),
                    assetMap_HSDW.pTexture_PayLine,
                    assetMap_HSDW.pTexture_PayLineDiamond,
                    assetMap_HSDW.pSample_GIG,
                    assetMap_HSDW.pSample_GIG_VoiceOver,
                    bInstaSpinsEnabled,
                    fTextWidth_Reel,
                    assetMap_HSDW.coordLoader.GetRect(34).w,
                    assetMap_HSDW.coordLoader.GetRect(33).w,
                    assetMap_HSDW.pPart_FireGIG,
                    assetMap_HSDW.pTexture_GIG_StaticSymbols,
                    this.ShowAsCash);

            // Five GIG games, each wrapping a three-reel reelset. InitGameInGameSet(2) to (6) add
            // sets 2–6 in ID order, all with the same callbacks and settings.
            NewGameInGame[] GIG_Reels = new NewGameInGame[5];

            GIG_Reels[0] = new NewGameInGame(
                    this.InitGameInGameSet(2), 
                    mathModel,
                    new System.Action(HSDW_GIGBonus.SpinCompleteGIG),
                    bInstaSpinsEnabled,
                    1000f,
                    new System.Func<HydraSlotReel, float>(HSDW_GIGBonus.HandleGigReelLanded));

            GIG_Reels[1] = new NewGameInGame(
                    this.InitGameInGameSet(3),
                    mathModel,
                    new System.Action(HSDW_GIGBonus.SpinCompleteGIG),
                    bInstaSpinsEnabled,
                    1000f,
                    new System.Func<HydraSlotReel, float>(HSDW_GIGBonus.HandleGigReelLanded));

            GIG_Reels[2] = new NewGameInGame(
                    this.InitGameInGameSet(4), 
                    mathModel,
                    new System.Action(HSDW_GIGBonus.SpinCompleteGIG),
                    bInstaSpinsEnabled,
                    1000f,
                    new System.Func<HydraSlotReel, float>(HSDW_GIGBonus.HandleGigReelLanded));

            GIG_Reels[3] = new NewGameInGame(
                    this.InitGameInGameSet(5), 
                    mathModel,
                    new System.Action(HSDW_GIGBonus.SpinCompleteGIG),
                    bInstaSpinsEnabled,
                    1000f,
                    new System.Func<HydraSlotReel, float>(HSDW_GIGBonus.HandleGigReelLanded));

            GIG_Reels[4] = new NewGameInGame(
                    this.InitGameInGameSet(6), 
                    mathModel,
                    new System.Action(HSDW_GIGBonus.SpinCompleteGIG),
                    bInstaSpinsEnabled,
                    1000f,
                    new System.Func<HydraSlotReel, float>(HSDW_GIGBonus.HandleGigReelLanded));

            // The GIG bonus receives the reels after they are built; Rect_SymSize uses rect 18,
            // the same size as the GIG symbols.
            HSDW_GIGBonus.GIG_Reels = GIG_Reels;

            HSDW_GIGBonus.Rect_SymSize = assetMap_HSDW.coordLoader.GetRect(18);
        }

        /// <summary>
        /// Switches active, visible and line-broadcast together so the three flags of a set always
        /// stay the same.
        /// </summary>
        private void ToggleReelSet(int iSetID, bool isEnabled)
        {
            pListReelSets.At(iSetID).SetIsActive(isEnabled);
            pListReelSets.At(iSetID).SetIsVisible(isEnabled);
            pListReelSets.At(iSetID).SetDoBroadcastLineInfo(isEnabled);
        }

        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            int iReelID;

            // IDs 0 and 1 are the base and free-spin sets; every higher ID is a GIG set.
            bool bIsBaseOrFS = iSetID <= 1;

            // Base and free-spin sets have five reels and GIG sets three; both kinds have three
            // rows.
            int iNumberOfReels = bIsBaseOrFS ? 5 : 3;
            int iNumberOfRows = bIsBaseOrFS ? 3 : 3;

            HydraReelSet pReelSet = new HydraReelSet(ShowAsCash);

            // Landed-reel events and payout multipliers are routed back to this class, which
            // drives anticipation, symbol counting and the free-spin multiplier.
            pReelSet.AttachHandleReelLandedEventDelegate(new HydraReelSet.DelegateHandleReelLandedEvent(this.HandleReelLandedEvent));
            pReelSet.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(this.GetMultiplierForPayout));

            pReelSet.SetReelSetID(iSetID);
            pReelSet.AttachPaylineShapes(paylines);
            pReelSet.AttachPaylineColors(paylineColors);
            pReelSet.SetBetPerLine(betPerLine);
            pReelSet.SetPaylinesBetCount(this.m_iPaylinesBetCount);

            // Base and free-spin sets get the dual-wheel renderer with payboxes; GIG sets get a
            // plain renderer built from nulls.
            pReelSet.AttachPaylineRenderer(bIsBaseOrFS ? this.GetPaylineRendererDualWheel() : new HydraPaylineRenderer(null, null));

            // Every set starts switched off; ToggleReelSet or the GIG bonus turns them on when
            // needed.
            pReelSet.SetIsActive(false);
            pReelSet.SetIsVisible(false);
            pReelSet.SetDoBroadcastLineInfo(false);

            for (iReelID = 0; iReelID < iNumberOfReels; iReelID++)
            {
                // reelProbs must have an entry for each reel. GIG reels take their rects from
                // GetRectForReelGIG, which only covers reels 0–2.
                HydraSlotReel pReel = new HydraSlotReel(iReelID, symbols, reelProbs[iReelID], iNumberOfRows, bIsBaseOrFS ? GetRectForReel(iReelID) : GetRectForReelGIG(iReelID), true);

                if (bIsBaseOrFS)
                {
                    // One stop sound per base reel, so pSample_ReelStop must have at least five
                    // entries.
                    pReel.SetReelStopSound(assetMap_HSDW.pSample_ReelStop[iReelID]);
                }
                else
                {
                    // GIG reels do not bounce
                    pReel.SetBounceEnabled(false);

                    // different reelstop sounds
                    pReel.SetReelStopSound(assetMap_HSDW.pSample_GIGReelStop);

                    // different speed profile
                    pReel.SetStandardReelSpinSpeed(0.25f);
                }

                pReelSet.Add(pReel);
            }

            // the symbol fading is done via pSprite_SymbolFadeControl.GetRenderTransform()
            // so base game and FS symbols will render with this RT, set during Unity's
            // render frame. GIG still use PaylineRenderer
            if (bIsBaseOrFS)
            {
                // Only base and free-spin sets share this transform, so QueueFade on
                // pSprite_SymbolFadeControl dims all their symbols together, while GIG symbols
                // stay unaffected.
                pReelSet.SetRenderTransformForSymbols(this.pSprite_SymbolFadeControl.GetRenderTransform());
                pReelSet.SetFadingControlledByRenderTransform(true);
            }

            // Init runs after every reel is added and the symbol transform is set.
            pReelSet.Init();

            pReelSet.SetMathModel(this.mathModel as HotShotProgressiveDualWheelHDMathModel);
            pReelSet.UsesPayoutEvaluator = true;

            // Appended at the end, so a set's position in the list equals its ID only if sets are
            // added in the order 0 to 6.
            pListReelSets.Add(pReelSet);
        }

        private HydraPaylineRenderer GetPaylineRendererDualWheel()
        {
            // The paybox sprites are sized to the width of reel 0.
            HydraPaylineRenderer pRenderer = new HotShotProgressiveDualWheelHDPaylineRenderer(null, this.assetMap_HydraBase.payboxDrawable);
            (pRenderer as HotShotProgressiveDualWheelHDPaylineRenderer).SetPayboxAssets(assetMap_HSDW.pFont_Blue, assetMap_HSDW.pAEComp_PayboxYellow, assetMap_HSDW.pAEComp_PayboxFire, assetMap_HSDW.pTexture_SYM_WintextGlow, GetRectForReel(0).w);
            return pRenderer;
        }

        /// <summary>
        /// Builds GIG set iSetID using the payline config and reel probabilities for that ID, then
        /// reads it back by index, which relies on sets 0 to iSetID-1 having been added first.
        /// </summary>
        private HydraReelSet InitGameInGameSet(int iSetID)
        {
            this.InitReelSet(
                            iSetID,
                            this.m_iBetPerLine,
                            this.pSymbols_GIG,
                            this.pPaylineConfigDataArray[iSetID].GetPaylineShapes(),
                            this.pPaylineConfigDataArray[iSetID].GetPaylineColors(),
                            (this.mathModel as HotShotProgressiveDualWheelHDMathModel).GetReelProbsForSet(iSetID));
            return this.pListReelSets.At(iSetID);
        }

        public override void InitPaycharts()
        {
            this.m_pPaychartObject = new HydraPaychart();

            // Seven paychart pages, read from pAEComp_Paycharts in order.
            for (int iChartIndex = 0; iChartIndex < 7; iChartIndex++)
            {
                this.m_pPaychartObject.AddPaychartPageSprite(PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_HSDW.pAEComp_Paycharts[iChartIndex], this._CENTER, _FLOAT1));
            }
        }

        public override void InitCelebrations()
        {
            pSlotCelebrationManager = new HotShotProgressiveDualWheelHDSlotCelebrations(this.ShowAsCash);

            // A counter-loop sample and a stinger play during win bang-ups; free spins have their
            // own loop, bang-up and stinger.
            pSlotCelebrationManager.SetUsesCounterloop(true);

            pSlotCelebrationManager.SetCounterLoopAndStinger(
                assetMap_HSDW.pSample_Bangup,
                assetMap_HSDW.pSample_Stinger);
            pSlotCelebrationManager.InitFreeSpinSamples(
                assetMap_HSDW.pSample_FS_Loop,
                assetMap_HSDW.pSample_FS_Bangup,
                assetMap_HSDW.pSample_FS_Stinger);
            pSlotCelebrationManager.InitWinFonts(
                assetMap_HSDW.pFont_CELMeter,
                null,
                assetMap_HSDW.coordLoader.GetRect(29),
                assetMap_HSDW.coordLoader.GetRect(29));
            // Celebration level 1 starts at 20 × bet, the same multiple that BigWinThresholdMet
            // tests.
            pSlotCelebrationManager.SetThreshold(1, _BIG_WIN_THRESHOLD);

            (pSlotCelebrationManager as HotShotProgressiveDualWheelHDSlotCelebrations).SetBigWinAssets(assetMap_HSDW.pAEComp_BigWin, assetMap_HSDW.pSample_BigWin, assetMap_HSDW.pPart_FireBigWin);

            // The celebration's win amount text starts hidden.
            pSlotCelebrationManager.SetWinAmountFadeLevel(_FLOAT0);
        }

        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();

            // Created here, so ResetSpinBasedVariables and HandleReelLandedEvent must not run
            // before InitPostAssetVariables.
            hydraSymbols_GIGsymbols = new List<HydraSymbol>();

            // Uses pRect_ReelFrame and the wheel strips and points built below, so the reelsets
            // and math model must already exist.
            HSDW_WheelBonus = new HotShotProgressiveDualWheelHDWheelBonus(
                    assetMap_HSDW.pAEComp_WheelAssets,
                    assetMap_HSDW.pAEComp_WheelAssetsMulti,
                    GetWheelPoints(),
                    assetMap_HSDW.pAEComp_PLT_CredtisWonRed,
                    pRect_ReelFrame,
                    assetMap_HSDW.pFont_CELMeter,
                    assetMap_HSDW.pFont_FS_Awarded,
                    assetMap_HSDW.pSample_Wheel,
                    this.GetWheelStrips(),
                    assetMap_HSDW.pTexture_WheelShadow,
                    bInstaSpinsEnabled,
                    assetMap_HSDW.coordLoader.GetRect(30).w,
                    this.ShowAsCash);

            // Meter values for a total bet of 40: 400, 2000, 4000, 40000 and 400000.
            lProgMeterMultipers = new long[5];
            lProgMeterMultipers[0] = 10;
            lProgMeterMultipers[1] = 50;
            lProgMeterMultipers[2] = 100;
            lProgMeterMultipers[3] = 1000;
            lProgMeterMultipers[4] = 10000;

            // The GIG bonus holds the same array object, so both show the same multiples.
            HSDW_GIGBonus.ProgMeterMultipers = lProgMeterMultipers;

            /* this is to share the big win/counterloop management */
            HSDW_GIGBonus.SlotCelebrationManager = pSlotCelebrationManager as HotShotProgressiveDualWheelHDSlotCelebrations;

            // Chooses reel-spin tracks by index into pSample_ReelSpin, so StartStoryboardMusic
            // does not play the same track twice in a row.
            pStoryboardMusicSelector = new RandomWithoutRepeat(0, assetMap_HSDW.pSample_ReelSpin.Length);

            // One payline cycle lasts one full play of the yellow paybox animation.
            fPaylineInterval = assetMap_HSDW.pAEComp_PayboxYellow.GetAnimationDuration(-1, -1, -1f);
        }

        /// <summary>
        /// Strip order is credit wheel, free-spin wheel, then multiplier wheel, matching the order
        /// of prize types from GetWinningWheelWedges.
        /// </summary>
        private int[][] GetWheelStrips()
        {
            int[][] result = new int[3][];
            result[0] = (this.mathModel as HotShotProgressiveDualWheelHDMathModel).GetCreditWheelLayout();
            result[1] = (this.mathModel as HotShotProgressiveDualWheelHDMathModel).GetFreeSpinWheelLayout();
            // The third strip has 16 wedges, the same count that UpdateWheelWedgeCount cycles
            // through.
            result[2] = new int[16] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            return result;
        }

        /// <summary>
        /// Builds six wheel positions. Points 0 and 2 are the mids of rects 32 and 31; points 1 and
        /// 3 start from those and move left and right by rect 32's width; points 4 and 5 are points
        /// 0 and 2 pushed down by the reel frame height.
        /// </summary>
        private PhantomPoint[] GetWheelPoints()
        {
            PhantomPoint[] result = new PhantomPoint[6];

            float fWedgeOffcenter = this.assetMap_HSDW.coordLoader.GetRect(32).w;

            result[0] = this.assetMap_HSDW.coordLoader.GetMidPoint(32);
            result[2] = this.assetMap_HSDW.coordLoader.GetMidPoint(31);
            result[1] = result[0];
            result[3] = result[2];

            // If rect 32 is 100 wide with mid x 500, point 1 lands at x 400; point 3 moves right
            // of rect 31's mid by the same 100.
            result[1].x -= fWedgeOffcenter;
            result[3].x += fWedgeOffcenter;

            result[4] = result[0];
            result[5] = result[2];

            // move them down after init
            result[4].y += pRect_ReelFrame.h;
            result[5].y += pRect_ReelFrame.h;

            return result;
        }

        /* STORYBOARD MUSIC */
        public override void StartStoryboardMusic(float fFadeInTime)
        {
            // Free spins have their own loop from the celebration manager, so no reel-spin track
            // starts during them.
            if (IsDoingFreeSpins)
            {
                return;
            }

            // Records the chosen track so StopStoryboardMusic fades the same sample.
            iCurrentReelSpinTrack = pStoryboardMusicSelector.GetNextIndex();
            this.assetMap_HSDW.pSample_ReelSpin[iCurrentReelSpinTrack].Play();
            // The intro music fades out over 500 ms as the spin track starts.
            this.FadeOutIntro(500f);
        }

        public override void StopStoryboardMusic(float fFadeOutTime)
        {
            // A fade is only set when the track exists and is still playing.
            if (this.assetMap_HSDW.pSample_ReelSpin[this.iCurrentReelSpinTrack] != null
                && this.assetMap_HSDW.pSample_ReelSpin[this.iCurrentReelSpinTrack].IsPlaying())
            {
                this.assetMap_HSDW.pSample_ReelSpin[this.iCurrentReelSpinTrack].SetFadeOut(fFadeOutTime);
            }
        }

        /* PAYCHART MUSIC */
        public override void HandleShowPaycharts(SlotEvent e)
        {
            // Paychart navigation only plays the click sound; page changes happen in the base
            // class.
            this.assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleNextPaychart(SlotEvent e)
        {
            this.assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e)
        {
            this.assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            this.assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        /* game-play business methods */
        public override void InstaSpinReels(bool bBroadcastSpinStarted)
        {
            // Instant spin: it optionally broadcasts spin-started, spins the active sets, then
            // lands every reel at once instead of waiting for reels to stop.
            if (bBroadcastSpinStarted)
            {
                SlotEventDispatcher.Broadcast(
                        new SlotEventSpinStarted(
                                this.m_iPaylinesBetCount,
                                this.m_iNumberOfPaylines,
                                this.m_iBetPerLine,
                                this.m_iMaxBetPerLine,
                                this.GetTotalBetAmount(true),
                                this.GetMaxTotalBetAmount(true),
                                this.IsDoingFreeSpins || !this.PaidForSpin(),
                                this.GetTotalFeatureBet(),
                                this.m_iLinesPerBet));
            }
            this.SpinActiveReels();

            // Every reel of every active set goes through landed handling in reel order, so the
            // symbol counting sees reels in the same order as a normal spin.
            for (int iSetID = 0; iSetID < this.pListReelSets.Size(); iSetID++)
            {
                if (this.pListReelSets[iSetID].GetIsActive())
                {
                    for (int iReelID = 0; iReelID < this.pListReelSets[iSetID].GetNumberOfReels(); iReelID++)
                    {
                        this.pListReelSets[iSetID].HandleReelLandedEvent(iReelID);

                        // this is used to lay down the symbols with their BOUNCE offsets
                        this.pListReelSets[iSetID].GetReel(iReelID).InstaSpinHandleReelLandedEvent(iReelID);
                    }
                }
            }

            // Post-spin setup runs only after all reels are landed.
            this.SetupPostSpinVariables();
        }

        /// <summary>
        /// Runs as each reel lands. It updates the GIG and bonus counts, stops any anticipation
        /// sound, then stops the next reel after fTimeToStopNextReel ms. Each landing therefore
        /// chains the next stop, 250 ms apart by default and longer with anticipation.
        /// </summary>
        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            HydraReelSet pReelSet = this.GetReelSet(reelSetID);
            float fTimeToStopNextReel = 250f;

            this.CheckForGigSymbolLanded(reelSetID, reelID);
            this.CheckForBonusSymbolLanded(reelSetID, reelID);
            this.StopReelAnticipationSound();

            // True only when exactly two GIG symbols have landed (the count is above 1 and below
            // 3) and a later reel remains. For example, GIGs on reels 0 and 1 give reel 2
            // anticipation with particle 0, sound 0 and a 2000 ms delay.
            bool  bReelAnticipationForGIGs = this.hydraSymbols_GIGsymbols.Count > 1 && reelID < 4 && this.hydraSymbols_GIGsymbols.Count < 3;

            if (bReelAnticipationForGIGs)
            {
                // add anticipation visual effect
                if (!bInstaSpinsEnabled)
                {
                    // A new clone each time replaces the earlier sprite, placed on the next reel's
                    // centre.
                    this.pSprite_ReelAnticipation = PhantomSpriteFactory.CreateParticleSprite(
                            this.assetMap_HSDW.pPart_Anticipation[this.GetReelAnticipationParticleIndex(reelID + 1)].Clone(),
                            new PhantomPoint(),
                            _FLOAT1,
                            true,
                            true);
                    this.pSprite_ReelAnticipation.SetMidPosition(this.GetRectForReel(reelID + 1).Center());
                    this.pSprite_ReelAnticipation.SetFadeLevel(_FLOAT1);
                    this.pSprite_ReelAnticipation.StartAnimation();
                }

                // With insta spins the sound function returns 0, so the next reel stops at once.
                fTimeToStopNextReel = this.PlayReelAnticpationSound(reelID + 1);
            }

            /* when 2 bonuses have landed, and the third one will land on the next reel */
            if (this.iNumOfSymbolsBonusFireLanded + this.iNumOfSymbolsBonusYellowLanded == 2 && reelID == 2)
            {
                // add anticipation visual effect
                if (!bInstaSpinsEnabled)
                {
                    this.pSprite_ReelAnticipation.SetMidPosition(this.GetRectForReel(reelID + 1).Center());
                    this.pSprite_ReelAnticipation.SetFadeLevel(_FLOAT1);
                    this.pSprite_ReelAnticipation.StartAnimation();
                }

                fTimeToStopNextReel = this.PlayReelAnticpationSound(reelID);
            }

            // The last reel has no next reel to stop.
            if (reelID < pReelSet.GetNumberOfReels() - 1)
            {
                pReelSet.StopReel(reelID + 1, fTimeToStopNextReel);
            }
        }

        /// <summary>
        /// Maps reels 2, 3 and 4 to particle indices 0, 1 and 2; any other reel falls back to 0.
        /// </summary>
        private int GetReelAnticipationParticleIndex(int reelID)
        {
            int result = 0;

            if (reelID == 2)
            {
                result = 0;
            }
            else if (reelID == 3)
            {
                result = 1;
            }
            else if (reelID == 4)
            {
                result = 2;
            }

            return result;
        }

        /// <summary>
        /// Plays the anticipation sound for the given reel and returns how long to wait, in ms,
        /// before stopping it: 2000 for reel 2, 2630 for reel 3, the sample length for reel 4, and
        /// 0 for any other reel or when insta spins are on.
        /// </summary>
        private float PlayReelAnticpationSound(int reelID)
        {
            float result = _FLOAT0;

            if (!bInstaSpinsEnabled)
            {
                if (reelID == 2)
                {
                    this.assetMap_HSDW.pSample_ReelAnticipate[0].Play();
                    result = 2000;
                }
                else if (reelID == 3)
                {
                    this.assetMap_HSDW.pSample_ReelAnticipate[1].Play();
                    result = 2630;
                }
                else if (reelID == 4)
                {
                    this.assetMap_HSDW.pSample_ReelAnticipate[2].Play();
                    result = this.assetMap_HSDW.pSample_ReelAnticipate[2].GetSampleLength();
                }
            }

            return result;
        }

        /// <summary>
        /// While winning lines cycle, the GIG win box is shown only when the line being shown pays
        /// a GIG symbol.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            SlotEventShowWinningLine broadcastEvent = e as SlotEventShowWinningLine;
            // currentShowingIndex picks the line being highlighted from the event's list.
            WinningLineInfo pLineInfo = broadcastEvent.winningLines.At(broadcastEvent.currentShowingIndex);

            if (this.IsGIGSymbol(pLineInfo.GetWinningSymbol()))
            {
                this.HSDW_GIGBonus.ShowWinBox();
            }
            else
            {
                this.HSDW_GIGBonus.HideWinBox();
            }
        }

        private bool IsGIGSymbol(int symbolID)
        {
            // IDs 8 to 12 are the same set as iGIGSymbolList.
            return symbolID == 8 || symbolID == 9 || symbolID == 10 || symbolID == 11 || symbolID == 12 ? true : false;
        }

        public override float GetPaylineCycleInterval()
        {
            // Insta spins cycle lines every 5 ms; otherwise each line stays up for one paybox
            // animation.
            return this.bInstaSpinsEnabled ? 5 : fPaylineInterval;
        }

        /* Bonus business! */
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();

            // The per-spin counters must be cleared before reels land, since landed handling only
            // adds to them.
            this.hydraSymbols_GIGsymbols.Clear();
            this.iNumOfSymbolsBonusYellowLanded = 0;
            this.iNumOfSymbolsBonusFireLanded = 0;

            // The GIG bonus is told whether free spins are running when it resets.
            this.HSDW_GIGBonus.Reset(IsDoingFreeSpins);

            this.bHasRetriggered = false;

            // Removes any pending five-of-a-kind stop or fade and hides the sprite.
            this.pSprite_FiveOfAKind.ClearActionsQueue();
            this.pSprite_FiveOfAKind.SetFadeLevel(_FLOAT0);
            this.pSprite_FiveOfAKind.StopAnimation();
        }

        public override void ClearOverlaysAndSetSymbolTypes()
        {
            (pListReelSets.At(this.GetAppropriateReelSet()).GetPaylineRenderer() as HotShotProgressiveDualWheelHDPaylineRenderer).WinThresholdForFireBox = this.GetTotalBetAmount(true) * 10;

            // Hides the anticipation particle left from the previous spin.
            if (!bInstaSpinsEnabled)
            {
                this.pSprite_ReelAnticipation.StopAnimation();
                this.pSprite_ReelAnticipation.SetFadeLevel(_FLOAT0);
            }
        }

        private void StopReelAnticipationSound()
        {
            // Stops every anticipation sample so a sound started for an earlier reel does not
            // carry over.
            for (int iSampleIndex = 0; iSampleIndex < this.assetMap_HSDW.pSample_ReelAnticipate.Length; iSampleIndex++)
            {
                this.assetMap_HSDW.pSample_ReelAnticipate[iSampleIndex].Stop();
            }
        }

        /// <summary>
        /// Decides the bonus rounds that play before pay, in this order: credit wheel, GIG,
        /// five-of-a-kind, then either a retrigger or a trans-in followed by free spins.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            bool bAlreadyProcessedBigWin = false;

            // prep the Wheel if triggered
            if (this.WillTriggerWheelCredit())
            {
                this.AddWheelBonusToQueue(theQueue);
                // Records whether the current win plus the credit wedge prize times total bet is
                // big. With a bet of 40, a win of 200 and a prize of 20: 200 + 800 = 1000 ≥ 800,
                // so the five-of-a-kind round is skipped.
                bAlreadyProcessedBigWin = this.BigWinThresholdMet(this.GetDummyTotalWinAmount() + (this.mathModel as HotShotProgressiveDualWheelHDMathModel).GetWedgeForCreditWheel().iPrizeValue * this.GetTotalBetAmount(true));
            }

            if (this.WillTriggerGameInGame())
            {
                this.AddGameInGameBonusToQueue(theQueue);
            }

            // Five-of-a-kind plays only when insta spins are off, the win is not already big, and
            // no free spins are being won.
            if (!bInstaSpinsEnabled && this.IsThereAtLeastOneFiveOfAKindPayline() && !bAlreadyProcessedBigWin && !this.WillTriggerFreeSpins() && !this.WillTriggerBigWin())
            {
                this.AddFiveOfAKindBonusToQueue(theQueue);
            }

            // if we are to retrigger, add the animation here
            if (this.WillTriggerFreeSpins())
            {
                // the guard to prevent getting any more spins than '_FS_MAX
                if (this.IsDoingFreeSpins)
                {
                    // Retriggers stop being queued once the running total reaches 100;
                    // GetNumberOfRetriggerSpinsAwarded clips the last award.
                    if (this.iNumOfFreeSpinsRetriggered < _FS_MAX)
                    {
                        this.bHasRetriggered = true;

                        this.AddRetriggerBonusToQueue(theQueue);
                    }
                }
                else
                {
                    // The trans-in wheel has to be queued ahead of the free-spin round, because it
                    // sets iNumOfFreeSpinsInitial, which TriggerFreeSpins reads.
                    this.AddTransInBonusToQueue(theQueue);

                    // always show the free spins animation and the aux overlay (number of free spins)
                    this.AddFreeSpinsBonusToQueue(theQueue);
                }
            }
        }

        /// <summary>
        /// The trans-out is queued only on the final free spin, when no spins remain and none were
        /// added on this spin.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);

            if (this.IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bHasRetriggered)
            {
                this.AddTransOutBonusToQueue(theQueue);
            }
        }

        // bonusIDs are added to the left when adding any bonus
        // to the queue. Local indexes only from 0..getlastface
        // index 0 = Free Spins (FS)
        // index 1 = Wheel Credit
        // index 2 = Game in Game (GIG)
        // 3,4,5 are special transition events, which cannot
        //   use the regular Queue backlog used by START/END
        //   animation
        // index 3 = OfAKind
        // index 4 = trans_ins
        // index 5 = trans_out
        // index 6 = retrigger	(also known as trigger)

        // initialize bonus for FS, includes showing dialog implementation
        // left this since this is the nicest way to show this.
        private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Free-spin bonus ID 0. It shows its triggered text for 2000 ms (5 ms with insta
            // spins) and marks the bonus symbols as its line.
            BonusInformation pBonus = new BonusInformation();

            pBonus.bHideHUDItems = false;
            pBonus.bNeedsToShowPaylineInfo = true;
            pBonus.bNeedToShowTriggeredText = true;
            pBonus.eTaskType = BonusRoundTasks.FREE_SPINS;
            pBonus.iUniqueID = 0; // 0 or 1 or 2 or whatever
            pBonus.fTimeToShowTriggered = this.GetTimeToShowTriggeredForBonus(pBonus.iUniqueID);
            pBonus.fTimeToTransitionOutOf = this.GetTimeToTransitionOutOfForBonus(pBonus.iUniqueID);
            pBonus.m_bUsePayoutTaskQueue = true;

            this.SetWinningLinesForBonus(pBonus, this.GetAppropriateReelSet());

            this.AddBonusToQueue(pBonus, theQueue);
        }

        /// <summary>
        /// Every other bonus uses the generic BONUS task; its triggered time is 0 because only ID 0
        /// gets a non-zero time.
        /// </summary>
        private BonusInformation CreateNewBonus(int bonusID)
        {
            BonusInformation pBonus = new BonusInformation();

            pBonus.eTaskType = BonusRoundTasks.BONUS;
            pBonus.iUniqueID = bonusID;
            pBonus.fTimeToShowTriggered = this.GetTimeToShowTriggeredForBonus(pBonus.iUniqueID);
            pBonus.fTimeToTransitionOutOf = this.GetTimeToTransitionOutOfForBonus(pBonus.iUniqueID);
            pBonus.bNeedsToShowPaylineInfo = true;
            pBonus.m_bUsePayoutTaskQueue = true;

            return pBonus;
        }

        private void AddGameInGameBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // GIG is bonus ID 2. Its line marks the GIG symbols (IDs 8–12) rather than bonus
            // symbols, and the credits come from the GIG bonus itself.
            BonusInformation pBonus = this.CreateNewBonus(2);

            // add winning lines just to create some inertia, winnings themselves
            // are given via custom implementation
            this.SetWinningLinesForBonus(pBonus, this.GetAppropriateReelSet(), true);

            this.AddBonusToQueue(pBonus, theQueue);
        }

        private void AddWheelBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Wheel is bonus ID 1 and marks the bonus symbols 13/14 as its line.
            BonusInformation pBonus = this.CreateNewBonus(1);

            this.SetWinningLinesForBonus(pBonus, this.GetAppropriateReelSet());

            this.AddBonusToQueue(pBonus, theQueue);
        }

        /// <summary>
        /// IDs 3 to 6 (five-of-a-kind, trans-in, trans-out, retrigger) are queued without marking
        /// any symbols.
        /// </summary>
        private void AddFiveOfAKindBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            this.AddBonusToQueue(this.CreateNewBonus(3), theQueue);
        }

        private void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            this.AddBonusToQueue(this.CreateNewBonus(4), theQueue);
        }

        private void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            this.AddBonusToQueue(this.CreateNewBonus(5), theQueue);
        }

        protected virtual void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            this.AddBonusToQueue(this.CreateNewBonus(6), theQueue);
        }

        /// <summary>
        /// Counts reel reelID only when it shows exactly one copy of that reel's own GIG symbol,
        /// then stores the symbol image at its row. For example, symbol 10 once on reel 2 adds one
        /// entry.
        /// </summary>
        private void CheckForGigSymbolLanded(int reelSetID, int reelID)
        {
            if (this.pListReelSets.At(reelSetID).GetNumberOfSymbolsOnReel(reelID, this.iGIGSymbolList[reelID]) == 1)
            {
                int row = this.pListReelSets.At(reelSetID).GetSymbolRowOnReel(reelID, this.iGIGSymbolList[reelID]);
                this.hydraSymbols_GIGsymbols.Add(this.pListReelSets.At(reelSetID).GetHydraSymbolImage(reelID, row));

                // bonus landed, do anticipation particle effects
                if (!this.bInstaSpinsEnabled && this.ShouldPlayGIGLandingSound(reelID, this.hydraSymbols_GIGsymbols.Count))
                {
                    this.pSprites_FlameBehindLogos[reelID].SetFadeLevel(_FLOAT1);
                    this.pSprites_FlameBehindLogos[reelID].StartAnimation();

                    this.assetMap_HSDW.pSample_ThumpGIGLanding[this.hydraSymbols_GIGsymbols.Count - 1].Play();
                }
            }
        }

        /*special case when 3rd GIG symbol appears on reel 3, sound should play later*/
        /*special case when 4th and 5th GIG symbols appear on reels 3 and 5, second sound should play later*/
        private bool ShouldPlayGIGLandingSound(int iReelID, int numOfGIGSymbolsSoFar)
        {
            // special case for 3
            if (iReelID == 3 && numOfGIGSymbolsSoFar == 1)
            {
                return false;
            }

            // special case for 4
            if ((iReelID == 4 && numOfGIGSymbolsSoFar <= 2))
            {
                return false;
            }

            return true;
        }

        private bool WillTriggerGameInGame()
        {
            // Three or more GIG symbols in one spin trigger the GIG bonus.
            return this.hydraSymbols_GIGsymbols.Count >= 3;
        }

        /// <summary>
        /// Adds the counts of symbols 13 and 14 on this reel. The thump plays only when the total
        /// equals reelID: one bonus by reel 1, two by reel 2, three by reel 3. The third thump also
        /// queues the bonus-hit sound.
        /// </summary>
        private void CheckForBonusSymbolLanded(int reelSetID, int reelID)
        {
            int iNumOfBonusHitTotal;

            iNumOfSymbolsBonusYellowLanded += this.GetNumberOfSymbolsOnReel(reelSetID, reelID, 13);
            iNumOfSymbolsBonusFireLanded += this.GetNumberOfSymbolsOnReel(reelSetID, reelID, 14);

            iNumOfBonusHitTotal = iNumOfSymbolsBonusYellowLanded + iNumOfSymbolsBonusFireLanded;

            if (!this.bInstaSpinsEnabled && reelID > 0 && iNumOfBonusHitTotal == reelID)
            {
                this.assetMap_HSDW.pSample_ThumpBonusLanding[reelID].Play();

                if (reelID == 3)
                {
                    // Queued at now plus the thump's length, so the bonus-hit sound starts after
                    // the thump ends; pSprite_SoundController is updated every frame in
                    // UpdateGameObjects.
                    this.pSprite_SoundController.QueuePlaySound(
                        PhantomUtil.PhantomGetTimeMS() + this.assetMap_HSDW.pSample_ThumpBonusLanding[reelID].GetSampleLength(),
                        this.assetMap_HSDW.pSample_BonusHit_3);
                }
            }
        }

        private bool WillTriggerFreeSpins()
        {
            // Free spins need three or more bonus symbols in total but not three of one kind. For
            // example, two 13s and one 14 give free spins, while three 13s give the credit wheel.
            return !WillTriggerWheelCredit() && !(this.iNumOfSymbolsBonusYellowLanded + this.iNumOfSymbolsBonusFireLanded < 3);
        }

        private bool WillTriggerWheelCredit()
        {
            // Exactly three of one bonus kind triggers the credit wheel.
            return this.iNumOfSymbolsBonusYellowLanded == 3 || this.iNumOfSymbolsBonusFireLanded == 3;
        }

        private bool WillTriggerBigWin()
        {
            // Big wins are never reported during free spins.
            if (this.IsDoingFreeSpins)
            {
                return false;
            }

            return this.BigWinThresholdMet(this.GetDummyTotalWinAmount());
        }

        private bool BigWinThresholdMet(long winAmount)
        {
            // For example, a bet of 40 makes the threshold 40 × 20 = 800.
            return winAmount >= this.GetTotalBetAmount(true) * _BIG_WIN_THRESHOLD;
        }

        /// <summary>
        /// Finds the first dummy payline with five winning symbols that does not pay a GIG symbol,
        /// and decides from that line alone. Its symbols are counted when they equal the winning
        /// symbol or are symbol 0. For example, 3,3,0,3,3 paying symbol 3 counts five and returns
        /// true.
        /// </summary>
        private bool IsThereAtLeastOneFiveOfAKindPayline()
        {
            PhantomArrayList<WinningLineInfo> paylines = this.pListReelSets.At(this.GetAppropriateReelSet()).GetDummyPaylines(0, 0, this.IsDoingFreeSpins);
            int iPaylineID;
            int symCounter = 0;
            for (iPaylineID = 0; iPaylineID < paylines.Size(); iPaylineID++)
            {
                if (paylines[iPaylineID].winningSymbolCount == 5 && !this.IsGIGSymbol(paylines[iPaylineID].GetWinningSymbol()))
                {
                    int winningSymbol = paylines[iPaylineID].GetWinningSymbol();
                    PhantomArrayList<HydraSymbol> symbolList = paylines[iPaylineID].GetSymbolsInPayline();
                    for (int j = 0; j < symbolList.Count; j++)
                    {
                        if ((symbolList.At(j).GetIndex() == winningSymbol) || (symbolList.At(j).GetIndex() == 0))
                        {
                            symCounter += 1;
                        }
                    }
                    // Returns on the first qualifying line, so later five-symbol lines are never
                    // checked.
                    return symCounter == 5;
                }
            }

            return false;
        }

        /// <summary>
        /// Starts the bonus round for the current bonus ID, using the same IDs as the queue
        /// methods; ID 0 (free spins) has no branch here.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();

            if (GetCurrentBonusID() == 2)
            {
                // GIG
                this.InitBonusGIG();
            }
            else if (GetCurrentBonusID() == 1)
            {
                // WheelCredit and WheelFreeSpins for TransIN
                this.InitBonusWheel();
            }
            else if (GetCurrentBonusID() == 3)
            {
                // OfAKind for animation
                this.InitBonusFiveOfAKind();
            }
            else if (GetCurrentBonusID() == 4)
            {
                // TransIn is basically a Wheel spin that distributes FreeSpins
                this.InitBonusTransIn();
            }
            else if (GetCurrentBonusID() == 5)
            {
                // TransOut is an airport role tumble Dialogue
                this.InitBonusTransOut();
            }
            else if (GetCurrentBonusID() == 6)
            {
                // Retrigger is the Free Spins animation
                this.InitBonusRetrigger();
            }
        }

        public override void UpdateBonus()
        {
            base.UpdateBonus();

            // Game layers update on every frame of any bonus, before the bonus's own update.
            this.UpdateGameLayers();

            if (GetCurrentBonusID() == 2)
            {
                // GIG
                this.UpdateBonusGIG();
            }
            else if (GetCurrentBonusID() == 1)
            {
                // WheelCredit and WheelFreeSpins for TransIN
                this.UpdateBonusWheel();
            }
            else if (GetCurrentBonusID() == 3)
            {
                // OfAKind for animation
                this.UpdateBonusFiveOfAKind();
            }
            else if (GetCurrentBonusID() == 4)
            {
                // TransIn is basically a Wheel spin that distributes FreeSpins
                this.UpdateBonusTransIn();
            }
            else if (GetCurrentBonusID() == 5)
            {
                // TransOut is an airport role tumble Dialogue
                this.UpdateBonusTransOut();
            }
            else if (GetCurrentBonusID() == 6)
            {
                // Retrigger is the Free Spins animation
                this.UpdateBonusRetrigger();
            }
        }

        /// <summary>
        /// Starts the GIG. During free spins it cancels the pending music timer and fades free-spin
        /// music out over 1500 ms. It then hands the collected GIG images to the GIG bonus and
        /// deactivates the main reelset.
        /// </summary>
        private void InitBonusGIG()
        {
            if (this.IsDoingFreeSpins)
            {
                HydraTime.StopTimer(this.iTimerID_StartFSMusic);

                // stop music right away
                this.pSlotCelebrationManager.StopFreeSpinMusic(1500f);
            }

            float fTime = PhantomUtil.PhantomGetTimeMS();

            // Clears any payline drawing on the main reelset before the GIG takes over the screen.
            this.pListReelSets.At(this.GetAppropriateReelSet()).GetPaylineRenderer().Reset();
            this.HSDW_GIGBonus.InitBonus(this.hydraSymbols_GIGsymbols, this.GetTotalBetAmount(true));
            this.GetReelSet(this.GetAppropriateReelSet()).SetIsActive(false);

            // The symbol dim to 0.2 over 1000 ms starts after one play of the intro sample.
            fTime += this.assetMap_HSDW.pSample_Intro.GetSampleLength();

            if (!this.bInstaSpinsEnabled)
            {
                this.pSprite_SymbolFadeControl.QueueFade(fTime, _FLOAT1, _SYMBOL_FADE, 1000);
            }
        }

        /// <summary>
        /// Runs the GIG each frame. When it finishes, it restores the symbols, takes the GIG total
        /// as the bonus win, restarts free-spin music if free spins are running, reactivates the
        /// main reelset and hands back to payout.
        /// </summary>
        private void UpdateBonusGIG()
        {
            this.HSDW_GIGBonus.pausedBetweenSpin = this.IsPausedBetweenFreeSpins();

            // When the active GIG reelset (ID 2 plus the current GIG index) is being cheated, its
            // frames are re-interpreted through the contracted interpreter, with the modification
            // opened and closed around it.
            if (!this.IsPausedBetweenFreeSpins() && this.pListReelSets.At(2 + this.HSDW_GIGBonus.iCurrentActiveGIG).GetIsCheating())
            {
                // Cheat gig reel frames
                InterruptData data = new InterruptData();
                data.type = 2 + HSDW_GIGBonus.iCurrentActiveGIG;
                (this.Interpreter as ContractedSlotGameInterpreter).InitializeFrameSequenceModification(data, this.mathModel);
                var interpretedFrames = (this.Interpreter as ContractedSlotGameInterpreter).ModifyFrameSequenceForSpin(data, this.mathModel);
                InterpreterSpinData interpreterSpinData = null;
                InterpretFrames(interpretedFrames, interpreterSpinData);
                (this.Interpreter as ContractedSlotGameInterpreter).DeinitializeFrameSequenceModification(data, this.mathModel);
            }

            this.HSDW_GIGBonus.UpdateBonus();

            if (this.HSDW_GIGBonus.IsFinished())
            {
                if (!this.bInstaSpinsEnabled)
                {
                    this.pSprite_SymbolFadeControl.QueueFade(
                            PhantomUtil.PhantomGetTimeMS(),
                            _SYMBOL_FADE,
                            _FLOAT1,
                            1000);
                }

                // the win as aggregated by the bonus mode
                this.m_i64BonusWinAmount = this.HSDW_GIGBonus.TotalWinAmount;

                this.HSDW_GIGBonus.DeInit();

                if (!this.bInstaSpinsEnabled && this.IsDoingFreeSpins)
                {
                    // Free-spin music restarts on an empty sample first; the timer later swaps in
                    // the real loop through StartFreeSpinMusicReset, after one play of GIG sample
                    // 2.
                    this.pSlotCelebrationManager.SetFreeSpinsMusic(new PhantomSample());
                    this.pSlotCelebrationManager.StartFreeSpinMusic();

                    iTimerID_StartFSMusic = HydraTime.StartTimer(
                        this.assetMap_HSDW.pSample_GIG[2].GetSampleLength(),
                        false,
                        iTimerID_StartFSMusic,
                        StartFreeSpinMusicReset);
                }

                // The main reelset was switched off in InitBonusGIG and must be active again
                // before payout continues.
                this.GetReelSet(this.GetAppropriateReelSet()).SetIsActive(true);

                (this.Interpreter as ContractedSlotGameInterpreter).DeinitializeFrameSequenceModification(new InterruptData(), this.mathModel);
                this.CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Starts the credit wheel (the first argument is true here and false for the trans-in).
        /// During free spins it first stops the pending music timer and the current music, then
        /// dims the symbols.
        /// </summary>
        private void InitBonusWheel()
        {
            if (this.IsDoingFreeSpins)
            {
                HydraTime.StopTimer(iTimerID_StartFSMusic);

                // stop music right away
                this.pSlotCelebrationManager.StopFreeSpinMusic(1500f);
            }

            this.HSDW_WheelBonus.InitBonus(
                    true,
                    this.GetWinningWheelWedges(),
                    this.GetTotalBetAmount(true),
                    this.m_iBetPerLine,
                    (this.mathModel as HotShotProgressiveDualWheelHDMathModel).GetMultWheelLayout());
            if (!bInstaSpinsEnabled)
            {
                this.pSprite_SymbolFadeControl.QueueFade(
                        PhantomUtil.PhantomGetTimeMS(),
                        _FLOAT1,
                        _SYMBOL_FADE,
                        1000);
            }
        }

        /// <summary>
        /// When the wheel finishes, symbols fade back to full; this happens even with insta spins.
        /// The wheel total becomes the bonus win, and free-spin music resumes with a 1500 ms
        /// fade-in.
        /// </summary>
        private void UpdateBonusWheel()
        {
            this.HSDW_WheelBonus.UpdateBonus();

            if (this.HSDW_WheelBonus.IsFinished())
            {
                this.pSprite_SymbolFadeControl.QueueFade(
                        PhantomUtil.PhantomGetTimeMS(),
                        _SYMBOL_FADE,
                        _FLOAT1,
                        1000);

                // the win as aggregated by the bonus mode
                this.m_i64BonusWinAmount = this.HSDW_WheelBonus.TotalWinAmount;

                this.HSDW_WheelBonus.DeInit();

                if (!this.bInstaSpinsEnabled && this.IsDoingFreeSpins)
                {
                    this.pSlotCelebrationManager.SetFreeSpinMusicFadeInDuration(1500f);
                    this.pSlotCelebrationManager.StartFreeSpinMusic();
                }

                this.CheckPayoutStatus();
            }
        }

        /* helper to get wheel strips for quick init */
        private int[] GetWinningWheelWedges()
        {
            (this.mathModel as HotShotProgressiveDualWheelHDMathModel).SetupCreditWheelSpin();
            (this.mathModel as HotShotProgressiveDualWheelHDMathModel).SetupFreeSpinsWheelSpin();

            return new int[3]
                {
                    (this.mathModel as HotShotProgressiveDualWheelHDMathModel).GetWedgeForCreditWheel().iPrizeType,
                    (this.mathModel as HotShotProgressiveDualWheelHDMathModel).GetWedgeForFSWheel().iPrizeType,
                    (this.mathModel as HotShotProgressiveDualWheelHDMathModel).GetWedgeForMultWheel().iPrizeType
                };
        }

        /* Five Of A Kind for Every GAME */
        private void InitBonusFiveOfAKind()
        {
            // The dummy action and the animation's stop and fade are only queued when insta spins
            // are off; UpdateBonusFiveOfAKind waits on the dummy timer.
            float fTime = PhantomUtil.PhantomGetTimeMS();

            if (!this.bInstaSpinsEnabled)
            {
                this.pSprite_FiveOfAKind.SetFadeLevel(_FLOAT1);
                this.pSprite_FiveOfAKind.StartAnimation();

                this.pSprite_DummyTimer.QueueDummyAction(fTime, 0f);

                // Stop and fade-out are both scheduled at the end of one full play of the
                // animation.
                fTime += this.pSprite_FiveOfAKind.GetAEComp().GetAnimationDuration(-1, -1, -1f);
                this.pSprite_FiveOfAKind.QueueStopAnimation(fTime);
                this.pSprite_FiveOfAKind.QueueFadeFromCurrent(fTime, 0f, 0f);
            }
        }

        private void UpdateBonusFiveOfAKind()
        {
            if (this.pSprite_DummyTimer.ActionsComplete())
            {
                this.CheckPayoutStatus();
            }
        }

        /* TRANS IN is a special Wheel Spin, without WheelCredits */
        private void InitBonusTransIn()
        {
            // The trans-in is the same wheel without the credit wheel; it decides the free-spin
            // count and multiplier.
            this.HSDW_WheelBonus.InitBonus(
                    false,
                    this.GetWinningWheelWedges(),
                    this.GetTotalBetAmount(true),
                    this.m_iBetPerLine,
                    (this.mathModel as HotShotProgressiveDualWheelHDMathModel).GetMultWheelLayout());
            if (!bInstaSpinsEnabled)
            {
                this.pSprite_SymbolFadeControl.QueueFade(
                        PhantomUtil.PhantomGetTimeMS(),
                        _FLOAT1,
                        _SYMBOL_FADE,
                        1000);
            }
        }

        private void UpdateBonusTransIn()
        {
            this.HSDW_WheelBonus.UpdateBonus();

            if (this.HSDW_WheelBonus.IsFinished())
            {
                if (!this.bInstaSpinsEnabled)
                {
                    this.pSprite_SymbolFadeControl.QueueFade(
                            PhantomUtil.PhantomGetTimeMS(),
                            _SYMBOL_FADE,
                            _FLOAT1,
                            1000);
                }

                // The wheel results must be stored before DeInit. TriggerFreeSpins reads the
                // count, and GetMultiplierForPayout returns the multiplier for every free spin.
                this.iNumOfFreeSpinsInitial = this.HSDW_WheelBonus.NumFreeSpins;
                this.m_iFreeSpinMultiplier = this.HSDW_WheelBonus.FSMulitplier;

                this.HSDW_WheelBonus.DeInit();

                if (!this.bInstaSpinsEnabled)
                {
                    // The intro plays first. The loop is set with no fade-in and starts by timer
                    // when the intro ends, and the timer id is kept so a bonus can cancel it.
                    this.assetMap_HSDW.pSample_FS_Intro.Play();

                    this.pSlotCelebrationManager.SetFreeSpinMusicFadeInDuration(0);
                    this.pSlotCelebrationManager.SetFreeSpinsMusic(this.assetMap_HSDW.pSample_FS_Loop);

                    iTimerID_StartFSMusic = HydraTime.StartTimer(
                        this.assetMap_HSDW.pSample_FS_Intro.GetSampleLength(),
                        false,
                        iTimerID_StartFSMusic,
                        StartFreeSpinMusic);
                }

                // Switches from the base reelset to the free-spin reelset and resets the retrigger
                // total.
                this.CalibrateFreeSpinsInternal();

                this.CheckPayoutStatus();
            }
        }

        /* TRANS OUT is the end of the Free Spin animation */
        private void InitBonusTransOut()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            HydraTime.StopTimer(iTimerID_StartFSMusic);

            this.hydraSymbols_GIGsymbols.Clear();

            this.HSDW_GIGBonus.Reset(false);

            if (!this.bInstaSpinsEnabled)
            {
                this.pSlotCelebrationManager.FadeOutFreeSpinMusic(0, 15);

                this.assetMap_HSDW.pSample_FS_TotalWon.Play();

                // Formats the free-spin total for the plate; the third argument depends on whether
                // the total bet is at least 100.
                pSprite_CreditsWonFS.SetText(
                    HydraUtil.GetFormattedNumberStringFromPennies(
                        this.m_i64FreeSpinWinAmount,
                        true,
                        this.GetTotalBetAmount(true) >= 100,
                        false,
                        1,
                        this.ShowAsCash));

                pSprite_PLT_CreditsWonFS.GetAEComp().SetPlaybackInfo(0, 30, _FLOAT1 * 30, false, 0, 30, 30);
                pSprite_PLT_CreditsWonFS.QueueFade(fTime, 0f, 1f, 500);
                pSprite_PLT_CreditsWonFS.StartAnimation();

                fTime += 3000f;

                HydraTime.StartTimer(3000f, false, -1, StopFreeSpinMusic);
                HydraTime.StartTimer(3000f, false, -1, this.ScroolDown_PLT_CreditsWonFS);
            }
            else
            {
                // With insta spins the plate is not shown, and the switch back to normal spins
                // happens at once.
                this.ScroolDown_PLT_CreditsWonFS();
            }

            if (!this.bInstaSpinsEnabled)
            {
                this.pSprite_PLT_CreditsWonFS.QueuePlaySound(fTime, this.assetMap_HSDW.pSample_FS_Outro);

                fTime += 1000f;

                this.pSprite_DummyTimer.QueueDummyAction(fTime, 0f);
            }
        }

        /// <summary>
        /// Plays frames 30–59 of the plate and switches back to the base reelset. The reelset
        /// switch runs on both the timed path and the insta path.
        /// </summary>
        private void ScroolDown_PLT_CreditsWonFS()
        {
            if (!this.bInstaSpinsEnabled)
            {
                this.pSprite_PLT_CreditsWonFS.GetAEComp().SetPlaybackInfo(30, 59, _FLOAT1 * 30, false, 0, 59, 59);
                this.pSprite_PLT_CreditsWonFS.StartAnimation();
            }

            // go back to normal
            this.CalibrateNormalSpinsInternal();
        }

        /// <summary>
        /// After the dummy timer finishes, the plate is stopped, hidden and re-centred so its next
        /// use starts in place.
        /// </summary>
        private void UpdateBonusTransOut()
        {
            if (this.pSprite_DummyTimer.ActionsComplete())
            {
                if (!this.bInstaSpinsEnabled)
                {
                    this.pSprite_PLT_CreditsWonFS.StopAnimation();
                    this.pSprite_PLT_CreditsWonFS.SetFadeLevel(0f);
                    this.pSprite_PLT_CreditsWonFS.SetMidPosition(this._CENTER);
                }

                this.CheckPayoutStatus();
            }
        }

        /* RETRIGGER PLAYS THE FS_DIALOG AGAIN */
        private void InitBonusRetrigger()
        {
            // Adds the free spins for the retrigger before the animation starts, capped by the
            // 100-spin limit.
            this.AdjustNumberOfFreeSpins(this.GetNumberOfRetriggerSpinsAwarded(), true);

            float fTime = PhantomUtil.PhantomGetTimeMS();

            if (!this.bInstaSpinsEnabled)
            {
                this.assetMap_HSDW.pSample_FS_Retrigger.Play();

                this.pSprite_Retrigger.SetFadeLevel(_FLOAT1);
                this.pSprite_Retrigger.StartAnimation();

                // The dummy timer ends after one play of the retrigger animation.
                fTime += this.pSprite_Retrigger.GetAEComp().GetAnimationDuration(-1, -1, -1f);

                this.pSprite_DummyTimer.QueueDummyAction(fTime, 0f);
            }
        }

        private void UpdateBonusRetrigger()
        {
            // Once the animation time has passed, the retrigger sprite is hidden and payout
            // continues.
            if (this.pSprite_DummyTimer.ActionsComplete())
            {
                if (!this.bInstaSpinsEnabled)
                {
                    this.pSprite_Retrigger.SetFadeLevel(_FLOAT0);
                }

                this.CheckPayoutStatus();
            }
        }

        /*bonus input handler*/
        public override void HandleBonusInput()
        {
            if (GetCurrentBonusID() == 2)
            {
                // GIG
                if (PhantomUtil.IsMouseButtonUp())
                {
                    this.HSDW_GIGBonus.AwardRemainingCredits();
                }
            }
            else if (GetCurrentBonusID() == 1
                || GetCurrentBonusID() == 4)
            {
                if (PhantomUtil.IsMouseButtonUp())
                {
                    this.HSDW_WheelBonus.HandleInput();
                }
            }
        }

        public override void TriggerFreeSpins()
        {
            base.TriggerFreeSpins();

            // The free-spin count comes from the trans-in wheel result.
            this.SetNumberOfFreeSpins(this.iNumOfFreeSpinsInitial);
        }

        public override int GetMultiplierForPayout()
        {
            // GIG wins are paid without a multiplier, even during free spins.
            if (GetCurrentBonusID() == 2)
            {
                return 1;
            }

            return IsDoingFreeSpins ? this.m_iFreeSpinMultiplier : 1;
        }

        /// <summary>
        /// Each retrigger awards the initial spin count again, limited so the total never passes
        /// 100. For example, with 10 initial spins and a total of 20, the total becomes 30 and 10
        /// are awarded. With 10 initial spins and a total of 95, 105 would pass 100, so 5 are
        /// awarded and the total becomes 100.
        /// </summary>
        private int GetNumberOfRetriggerSpinsAwarded()
        {
            if (this.iNumOfFreeSpinsRetriggered + this.iNumOfFreeSpinsInitial > _FS_MAX)
            {
                int result = _FS_MAX - this.iNumOfFreeSpinsRetriggered;
                this.iNumOfFreeSpinsRetriggered = _FS_MAX;
                return result;
            }

            this.iNumOfFreeSpinsRetriggered += this.iNumOfFreeSpinsInitial;
            return this.iNumOfFreeSpinsInitial;
        }

        private void CalibrateFreeSpinsInternal()
        {
            // stuff that needs to be called once
            this.iNumOfFreeSpinsRetriggered = this.iNumOfFreeSpinsInitial;

            this.ToggleReelSet(0, false);
            this.ToggleReelSet(1, true);

            // base reelset doesn't have a randomize anim, so query
            // the regular reelset
            this.pListReelSets[1].RandomizeReels();
        }

        /// <summary>
        /// Returns to the base game: it ends payline cycling on the free-spin set, clears the base
        /// set's renderer, and swaps which set is active.
        /// </summary>
        public void CalibrateNormalSpinsInternal()
        {
            this.pListReelSets.At(1).EndPaylineCycle();
            this.pListReelSets.At(0).GetPaylineRenderer().Reset();

            this.ToggleReelSet(0, true);
            this.ToggleReelSet(1, false);
        }

        private void StartFreeSpinMusicReset()
        {
            // Puts the real loop back in place of the empty sample set at the end of a GIG and
            // plays it with a 1500 ms fade.
            this.pSlotCelebrationManager.SetFreeSpinsMusic(this.assetMap_HSDW.pSample_FS_Loop);
            (this.pSlotCelebrationManager as HotShotProgressiveDualWheelHDSlotCelebrations).PlayFreeSpinMusic(1500f);
        }

        private void StartFreeSpinMusic()
        {
            this.pSlotCelebrationManager.StartFreeSpinMusic();
        }

        private void StopFreeSpinMusic()
        {
            this.pSlotCelebrationManager.StopFreeSpinMusic(0);
        }

        /* update and render sprites */
        public override void UpdateGameObjects()
        {
            base.UpdateGameObjects();

            this.pSprite_SymbolFadeControl.Update();
            this.pSprite_DummyTimer.Update();
            this.pSprite_ReelAnticipation.Update();
            this.pSprite_SoundController.Update();
        }

        /* layers */
        public override void UpdateReelPlateLayer()
        {
            base.UpdateReelPlateLayer();

            // Draw order for the plate layer: frame, then the flames, then the meter plate on top;
            // updates follow the same order.
            this.pSprite_PLT_FRM.Update();

            for (int iSpriteID = 0; iSpriteID < this.pSprites_FlameBehindLogos.Length; iSpriteID++)
            {
                this.pSprites_FlameBehindLogos[iSpriteID].Update();
            }
            this.pSprite_PLT_ProgMeter.Update();
        }

        public override void RenderReelPlateLayer()
        {
            base.RenderReelPlateLayer();

            this.pSprite_PLT_FRM.Draw();

            for (int iSpriteID = 0; iSpriteID < this.pSprites_FlameBehindLogos.Length; iSpriteID++)
            {
                this.pSprites_FlameBehindLogos[iSpriteID].Draw();
            }

            this.pSprite_PLT_ProgMeter.Draw();
        }

        public override void UpdateSymbolOverlayLayer()
        {
            base.UpdateSymbolOverlayLayer();

            // The GIG bonus updates and draws in the symbol overlay layer, above the reels.
            this.HSDW_GIGBonus.Update();
        }

        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();

            this.HSDW_GIGBonus.Draw();
        }

        public override void UpdateGameLogoAndInfoBanners()
        {
            for (int iSpriteID = 0; iSpriteID < this.pSprites_ProgFontMeters.Length; iSpriteID++)
            {
                this.pSprites_ProgFontMeters[iSpriteID].Update();
            }
        }

        public override void RenderGameLogoAndInfoBanners()
        {
            base.RenderGameLogoAndInfoBanners();

            for (int iSpriteID = 0; iSpriteID < this.pSprites_ProgFontMeters.Length; iSpriteID++)
            {
                // Meter text is rebuilt on every draw from its multiple times the current total
                // bet, so a bet change shows on the next frame; the third argument depends on bet
                // per line being at least 100.
                this.pSprites_ProgFontMeters[iSpriteID].SetText(
                    HydraUtil.GetFormattedNumberStringFromPennies(
                        this.lProgMeterMultipers[iSpriteID] * this.GetTotalBetAmount(true),
                        true,
                        this.m_iBetPerLine >= 100,
                        false,
                        1,
                        this.ShowAsCash));
                this.pSprites_ProgFontMeters[iSpriteID].Draw();
            }
        }

        public override void RenderBonusRound()
        {
            base.RenderBonusRound();

            // During a bonus the game layers are drawn after the base bonus render.
            RenderGameLayers();
        }

        public override void UpdateGameOverlayLayer()
        {
            // Overlay sprites update here whether or not a bonus is active.
            this.HSDW_WheelBonus.Update();

            this.pSprite_FiveOfAKind.Update();
            this.pSprite_Retrigger.Update();

            this.pSprite_PLT_CreditsWonFS.Update();
        }

        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            // The anticipation particle is drawn first, under the wheel and the celebration
            // sprites.
            pSprite_ReelAnticipation.Draw();

            // render it here for Wheel bonus only!
            // during other states the backlog for that will do the rendering
            this.HSDW_WheelBonus.Draw();

            this.pSprite_FiveOfAKind.Draw();
            this.pSprite_Retrigger.Draw();

            // The credits-won plate is clipped to the reel frame, so while it scrolls only the
            // part inside the reels is drawn.
            DrawUtils.SetClipRect(this.pRect_ReelFrame);
            this.pSprite_PLT_CreditsWonFS.Draw();
            DrawUtils.UnSetClipRect();
        }

        /// <summary>
        /// Base reels take rects 6 down to 2 as the reel ID goes from 0 to 4; any other ID gets an
        /// empty rect.
        /// </summary>
        private PhantomRect GetRectForReel(int iReelID)
        {
            PhantomRect result = new PhantomRect();

            switch (iReelID)
            {
            case 0:
                result = this.assetMap_HSDW.coordLoader.GetRect(6);
                break;
            case 1:
                result = this.assetMap_HSDW.coordLoader.GetRect(5);
                break;
            case 2:
                result = this.assetMap_HSDW.coordLoader.GetRect(4);
                break;
            case 3:
                result = this.assetMap_HSDW.coordLoader.GetRect(3);
                break;
            case 4:
                result = this.assetMap_HSDW.coordLoader.GetRect(2);
                break;
            }

            return result;
        }

        /// <summary>
        /// GIG reels 0, 1 and 2 take rects 17, 15 and 13; any other ID gets an empty rect.
        /// </summary>
        private PhantomRect GetRectForReelGIG(int iReelID)
        {
            PhantomRect result = new PhantomRect();

            switch (iReelID)
            {
            case 0:
                result = this.assetMap_HSDW.coordLoader.GetRect(17);
                break;
            case 1:
                result = this.assetMap_HSDW.coordLoader.GetRect(15);
                break;
            case 2:
                result = this.assetMap_HSDW.coordLoader.GetRect(13);
                break;
            }

            return result;
        }

        protected virtual int GetAppropriateReelSet()
        {
            // Reelset 1 during free spins, otherwise reelset 0; bonus lines, cheats and
            // five-of-a-kind checks all read the set returned here.
            if (this.IsDoingFreeSpins)
            {
                return 1;
            }
            return 0;
        }

        private float GetTimeToShowTriggeredForBonus(int iBonusID)
        {
            float fResult = _FLOAT0;

            // Only the free-spin bonus (ID 0) waits before continuing: 2000 ms, or 5 ms with insta
            // spins.
            if (iBonusID == 0)
            {
                fResult = this.bInstaSpinsEnabled ? 5 : 2000;
            }

            return fResult;
        }

        private float GetTimeToTransitionOutOfForBonus(int iBonusID)
        {
            return 0f;
        }

        /// <summary>
        /// Builds one winning line from every visible bonus symbol (or GIG symbol when
        /// bCheckforGIGsymbol is set) on the given reelset, stores it on the bonus, and registers
        /// it with the reelset when the bonus shows payline info.
        /// </summary>
        protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery, bool bCheckforGIGsymbol = false)
        {
            PhantomArrayList<HydraSymbol> pList = new PhantomArrayList<HydraSymbol>();
            HydraSymbol pSymbol = null;
            int iActiveReelSet = iSetIDToQuery;

            WinningLineInfo winningLineInfo = new WinningLineInfo();

            winningLineInfo.winningLineType = pBonusInfo.line.winningLineType;

            for (int iReelID = 0; iReelID < this.pListReelSets[iActiveReelSet].GetNumberOfReels(); iReelID++)
            {
                // Rows are numbered from 1, so with three visible rows the loop reads rows 1, 2
                // and 3.
                for (int iSlotRowID = 1; iSlotRowID < this.pListReelSets[iActiveReelSet].GetNumberOfVisibleRowsForReel(iReelID) + 1; iSlotRowID++)
                {
                    pSymbol = this.pListReelSets[iActiveReelSet].GetHydraSymbolImage(iReelID, iSlotRowID);

                    // GIG lines match IDs 8–12; other lines match symbols flagged as bonus symbols
                    // (13 and 14).
                    if (bCheckforGIGsymbol ? this.IsGIGSymbol(pSymbol.GetIndex()) : pSymbol.IsBonusSymbol())
                    {
                        // add this symbol to list of symbol positions of interest
                        winningLineInfo.AddSymbolOfInterest(iReelID, iSlotRowID);
                        winningLineInfo.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(iReelID, iSlotRowID));

                        // set the HydraSymbol pointer since we could be queried by symbol index
                        // can only happen once per line
                        // need this otherwise payout won't be checked
                        winningLineInfo.SetWinningHydraSymbol(pSymbol);

                        // needed by base on various functions
                        winningLineInfo.AddWinningSymbol(pSymbol.GetIndex());

                        pList.Add(pSymbol);
                    }
                }
            }

            // number of winning symbols, needed for sounds etc
            winningLineInfo.winningSymbolCount = pList.Size();

            // add the hydrasymbols itself so we can query them via index
            winningLineInfo.SetSymbolsInPayline(pList);

            // this should only run on WIN lines
            if (pBonusInfo.bNeedsToShowPaylineInfo)
            {
                this.pListReelSets[iActiveReelSet].AddWinningLine(winningLineInfo);
            }

            pBonusInfo.line = winningLineInfo;
        }

        /* cheating */
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            // Free-spin cheat stops: reels 1–3 land a random bonus symbol each, while reels 0 and
            // 4 stop at 0.
            int[][][] aCheatStoplist = HydraUtil.CreateActiveReelStops(3, 5);

            int[] freeSpinBonusIDs = this.CheatGetRandomFreeSpinBonusOrder();

            // Redraws while all three picks are the same symbol, since three of one kind would
            // trigger the credit wheel instead of free spins.
            while (freeSpinBonusIDs[0] == freeSpinBonusIDs[1] && freeSpinBonusIDs[1] == freeSpinBonusIDs[2])
            {
                freeSpinBonusIDs = this.CheatGetRandomFreeSpinBonusOrder();
            }

            aCheatStoplist[0][0][0] = 0;
            aCheatStoplist[0][1][0] = this.GetRandomReelStopForSymbol(1, freeSpinBonusIDs[0]);
            aCheatStoplist[0][2][0] = this.GetRandomReelStopForSymbol(2, freeSpinBonusIDs[1]);
            aCheatStoplist[0][3][0] = this.GetRandomReelStopForSymbol(3, freeSpinBonusIDs[2]);
            aCheatStoplist[0][4][0] = 0;

            pCheatWindow.ActivateFreeSpinCheat(aCheatStoplist);

            // manual cheats
            pCheatWindow.AddCustomCheat("Kill Free Spins", Cheat_KillFreeSpins, true);
            pCheatWindow.AddCustomCheat("Kill Bankroll", CheatKillBankRoll, false);
            pCheatWindow.AddCustomCheat("Trigger Wheel", CheatTriggerWheel, false);
            pCheatWindow.AddCustomCheat("Trigger GIG", CheatTriggerGIG, false);

            pCheatWindow.AddCustomCheat("Cheat Wheel Credit", CheatWheelCredit, false);
            pCheatWindow.AddCustomCheat("Cheat Wheel FS", CheatWheelFS, false);
            pCheatWindow.AddCustomCheat("Cheat Wheel Multi", CheatWheelFSMulti, false);

            pCheatWindow.AddCustomCheat("Cheat Disable Wheel Cheat", CheatDisableWheelCheat, false);

            pCheatWindow.AddCustomCheat("Cheat GIG", CheatGIG, false);
        }

        private int[] CheatGetRandomFreeSpinBonusOrder()
        {
            int[] bonusSymbolIDs = new int[] { 13, 14 };

            int[] result = new int[3];
            // Each of the three positions independently picks symbol 13 or 14.
            result[0] = bonusSymbolIDs[SDRandomSingleton.Instance.IntRange(0, bonusSymbolIDs.Length)];
            result[1] = bonusSymbolIDs[SDRandomSingleton.Instance.IntRange(0, bonusSymbolIDs.Length)];
            result[2] = bonusSymbolIDs[SDRandomSingleton.Instance.IntRange(0, bonusSymbolIDs.Length)];
            return result;
        }

        private int GetRandomReelStopForSymbol(int reel, int symbolID)
        {
            // Asks the current reelset's reel for a random stop where the wanted symbol lands.
            int result = this.pListReelSets.At(this.GetAppropriateReelSet()).GetReel(reel).GetRandomReelStopForDesiredLandingSymbol(symbolID);
            return result;
        }

        private void Cheat_KillFreeSpins(ButtonEvent e)
        {
            // Leaves one free spin, so the current round ends after the next spin.
            this.SetNumberOfFreeSpins(1);
        }

        private void CheatKillBankRoll(ButtonEvent e)
        {
            // Sets credits to the maximum total bet.
            m_iCredits = this.GetMaxTotalBetAmount(true);
        }

        private void CheatTriggerWheel(ButtonEvent e)
        {
            // order, so we control order of events if we cheat multiple at once
            int[][] aCheatStoplistBase = HydraUtil.CreateReelStops(5);

            HydraReelSet pReelSet = this.pListReelSets.At(this.GetAppropriateReelSet());

            // One bonus kind is picked for reels 1–3, giving three of one kind and so the credit
            // wheel.
            int iSymbolID = SDRandomSingleton.Instance.IntRange(0, 2) == 1 ? 13 : 14;

            aCheatStoplistBase[0][0] = 0;
            aCheatStoplistBase[1][0] = this.GetRandomReelStopForSymbol(1, iSymbolID);
            aCheatStoplistBase[2][0] = this.GetRandomReelStopForSymbol(2, iSymbolID);
            aCheatStoplistBase[3][0] = this.GetRandomReelStopForSymbol(3, iSymbolID);
            // Reel 0 stops at 0 and reel 4 at 9; only reels 1–3 are set to carry the bonus symbol.
            aCheatStoplistBase[4][0] = 9;

            // Each reel is positioned first, then the whole stop list is given to the reelset and
            // it is marked for cheating.
            for (int iReelID = 0; iReelID < pReelSet.GetNumberOfReels(); iReelID++)
            {
                pReelSet.GetReel(iReelID).SetReelPosition(aCheatStoplistBase[iReelID][0]);
            }

            this.pListReelSets.At(this.GetAppropriateReelSet()).CheatAllReels(aCheatStoplistBase);
            this.pListReelSets.At(this.GetAppropriateReelSet()).SetReelsToCheat();
        }

        private void CheatGIG(ButtonEvent e)
        {
            this.CheatTriggerGIG(e);
            // Forces the GIG reels themselves to show a win, on top of triggering the GIG.
            this.HSDW_GIGBonus.CheatShowGIGs = true;
        }

        private void CheatTriggerGIG(ButtonEvent e)
        {
            // order, so we control order of events if we cheat multiple at once
            int[][] aCheatStoplistBase = HydraUtil.CreateReelStops(5);

            HydraReelSet pReelSet = pListReelSets.At(this.GetAppropriateReelSet());

            // Each reel lands its own GIG symbol, so all five count and the GIG is triggered.
            aCheatStoplistBase[0][0] = this.GetRandomReelStopForSymbol(0, this.iGIGSymbolList[0]);
            aCheatStoplistBase[1][0] = this.GetRandomReelStopForSymbol(1, this.iGIGSymbolList[1]);
            aCheatStoplistBase[2][0] = this.GetRandomReelStopForSymbol(2, this.iGIGSymbolList[2]);
            aCheatStoplistBase[3][0] = this.GetRandomReelStopForSymbol(3, this.iGIGSymbolList[3]);
            aCheatStoplistBase[4][0] = this.GetRandomReelStopForSymbol(4, this.iGIGSymbolList[4]);

            for (int iReelID = 0; iReelID < pReelSet.GetNumberOfReels(); iReelID++)
            {
                pReelSet.GetReel(iReelID).SetReelPosition(aCheatStoplistBase[iReelID][0]);
            }

            this.pListReelSets.At(this.GetAppropriateReelSet()).CheatAllReels(aCheatStoplistBase);
            this.pListReelSets.At(this.GetAppropriateReelSet()).SetReelsToCheat();
        }

        /// <summary>
        /// Turns off the wheel cheat and refreshes the cheat window labels.
        /// </summary>
        private void CheatDisableWheelCheat(ButtonEvent e)
        {
            (this.mathModel as HotShotProgressiveDualWheelHDMathModel).cheatingWheel = false;
            this.UpdateWheelCheatLabel();
            this.UpdateWheelCheatWedges();
        }

        /// <summary>
        /// Copies the three chosen wedge indices into the math model with the cheat switched on, so
        /// the next wheel spins land on them.
        /// </summary>
        private void EnableWheelCheat()
        {
            (this.mathModel as HotShotProgressiveDualWheelHDMathModel).cheatingWheel = true;
            (this.mathModel as HotShotProgressiveDualWheelHDMathModel).cheatCredWedge = this.iCheatWheelCredit;
            (this.mathModel as HotShotProgressiveDualWheelHDMathModel).cheatMultWedge = this.iCheatWheelMulti;
            (this.mathModel as HotShotProgressiveDualWheelHDMathModel).cheatFSWedge = this.iCheatWheelFS;

            this.UpdateWheelCheatLabel();
            this.UpdateWheelCheatWedges();
        }

        private void UpdateWheelCheatLabel()
        {
            // Label slot 10 shows whether the wheel cheat is on; slots 7–9 show the chosen wedges.
            pCheatWindow.SetCheatText(10, "Cheating Wheel " + ((this.mathModel as HotShotProgressiveDualWheelHDMathModel).cheatingWheel ? "ON" : "OFF"));
            pCheatWindow.SetCheatTextColor(10, (this.mathModel as HotShotProgressiveDualWheelHDMathModel).cheatingWheel);
        }

        private void UpdateWheelCheatWedges()
        {
            pCheatWindow.SetCheatText(7, "CREDIT WHEEL ID = " + this.iCheatWheelCredit);
            pCheatWindow.SetCheatTextColor(7, (this.mathModel as HotShotProgressiveDualWheelHDMathModel).cheatingWheel);
            pCheatWindow.SetCheatText(8, "FS WHEEL ID = " + this.iCheatWheelFS);
            pCheatWindow.SetCheatTextColor(8, (this.mathModel as HotShotProgressiveDualWheelHDMathModel).cheatingWheel);
            pCheatWindow.SetCheatText(9, "FS MULTI ID = " + this.iCheatWheelMulti);
            pCheatWindow.SetCheatTextColor(9, (this.mathModel as HotShotProgressiveDualWheelHDMathModel).cheatingWheel);
        }

        /// <summary>
        /// Each press moves the credit, free-spin or multiplier wedge up by one and turns the wheel
        /// cheat on.
        /// </summary>
        private void CheatWheelCredit(ButtonEvent e)
        {
            this.iCheatWheelCredit = this.UpdateWheelWedgeCount(this.iCheatWheelCredit);
            this.EnableWheelCheat();
        }

        private void CheatWheelFS(ButtonEvent e)
        {
            this.iCheatWheelFS = this.UpdateWheelWedgeCount(this.iCheatWheelFS);
            this.EnableWheelCheat();
        }

        private void CheatWheelFSMulti(ButtonEvent e)
        {
            this.iCheatWheelMulti = this.UpdateWheelWedgeCount(this.iCheatWheelMulti);
            this.EnableWheelCheat();
        }

        private int UpdateWheelWedgeCount(int wedgeID)
        {
            // Moves to the next wedge and wraps 15 back to 0, covering 16 wedges.
            return wedgeID + 1 == 16 ? 0 : wedgeID + 1;
        }
    }
}
