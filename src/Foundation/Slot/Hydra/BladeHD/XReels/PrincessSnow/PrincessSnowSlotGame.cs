/*
 * Runs a five-reel slot game with two reel sets: set 0 for base play and set 1 for free spins.
 * Each set has 16 symbols, and some reels are stacked from several sub-reels. After each spin,
 * PostSpinCleanup swaps mystery symbols 14 and 15 for revealed symbols, then scans for bonus
 * symbol 13. When three or more bonus symbols land, the bonus queue runs a transition in, the free
 * spins and a transition out, or a retrigger when the spin was itself a free spin. InitBonus and
 * UpdateBonus dispatch on the current bonus ID. Timed effects are queued on sprites, which
 * UpdateGame ticks every frame and the Render methods draw in layer order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.XReels.PrincessSnow
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks,false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks,false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks,false)]
    public class PrincessSnowSlotGame : HydraBladeXReelsSlotGame
    {
        #region PROPERTIES
        //PRIVATE
        private PrincessSnowAssetMap _assetMap_Game;
        /// <summary>
        /// Indexed as [reel set][symbol index], with 16 symbols per set. The same index is the
        /// symbol ID tested elsewhere, such as 13 for bonus and 14 or 15 for mystery.
        /// </summary>
        private HydraSymbol[][] _symbols_Game;
        //BACKGROUND SPRITES
        private RenderTransform _renderTransform_Background;
        private RenderTransform _renderTransform_Symbols;
        //BONUS LANDING SPRITES
        private PhantomSprite[][] _sprites_BonusLand;
        private PhantomSprite[][] _sprites_BonusSymbols;
        //UI SPRITES
        private PhantomSprite _sprites_BKG;
        private PhantomSprite _sprite_Transition;
        /// <summary>
        /// Used only as a timer through queued dummy actions. The clump reveal and both transitions
        /// all wait on its ActionsComplete, so they must not overlap.
        /// </summary>
        private PhantomSprite _sprite_Action;
        //UI TIMER SPRITES
        private PhantomSprite _sprite_FreeSpinsAwarded;
        private PhantomSprite _sprite_Retrigger;
        private PhantomSprite _sprite_BonusGaruntee;
        //UI FONTS
        private PhantomSprite _spriteFont_FreeSpinsAwarded;
        private PhantomSprite _spriteFont_Retrigger;
        //HELPER TIMER SPRITES
        private PhantomSprite _sprite_TransitionTimer;
        private PhantomSprite _sprite_SoundHandler;
        private PhantomSprite _sprite_DummyTimer;
        //USER INTERFACE BUTTONS
        private PhantomColor color_BaseReelPlate;
        private PhantomColor color_FreeReelPlate;
        private HydraPhantomButton _button_PressToStart;
        private HydraPhantomButton _button_SkipTally;
        //FLAGS
        private bool _bCheatClumpSymbol;
        private bool _bCheatTestV2;
        /// <summary>
        /// Set while the free-spin count on the awarded banner is still counting up in
        /// UpdateTransitionIn.
        /// </summary>
        private bool _bTally;
        private bool _bSpoofCountUp;
        private bool _bSwapTransition;
        /// <summary>
        /// Set by InitRetrigger. While set, UpdatePayingOutState holds the paying-out state until
        /// the win meter stops adjusting.
        /// </summary>
        private bool _bRetrigger;
        //COUNTERS
        private int _iNumberOfScattersLanded;
        private int _iTallyCount;
        private int _iCurrentReelSpinSoundTrack;
        /// <summary>
        /// Zero-based cheat pick. InitClumpSymbols reveals this value plus one, and -1 means no
        /// pick.
        /// </summary>
        private int _iCheatMysterySymbol;
        //TIMERS
        private float _fTallyStart;
        private float _fTallyDuration;
        //CLASS VARIABLES
        private WinningLineInfo _winningLine_BonusSymbols;
        /// <summary>
        /// Its next index selects the track in pSamples_BladeReelspin that plays during base-game
        /// spins.
        /// </summary>
        private RandomWithoutRepeat _StoryboardMusicSelector;
        private AnimatingAEComposition _aeComp_ClumpRevealBlue;
        private AnimatingAEComposition _aeComp_ClumpRevealRed;
        private List<HydraSymbol> _symbols_ClumpsBlue;
        private List<HydraSymbol> _symbols_ClumpsRed;
        private List<HydraSymbol> _list_BonusSymbolsHit;
        //PUBLIC
        public bool bMathTestCashOut;
        #endregion

        #region CONTRUCTOR 

        //- DECLARE ALL VARIABLES ---------------------------------------------
        private void InitDeclareVariable()
        {
            //CLASSES
            _StoryboardMusicSelector = new RandomWithoutRepeat(0, 9);
            //UI SPRITES
            _sprites_BKG = new PhantomSprite();
            _sprite_Transition = new PhantomSprite();
            _sprite_Action = new PhantomSprite();
            _sprite_FreeSpinsAwarded = new PhantomSprite();
            _sprite_Retrigger = new PhantomSprite();
            _sprite_BonusGaruntee = new PhantomSprite();
            //UI FONTS
            _spriteFont_FreeSpinsAwarded = new PhantomSprite();
            _spriteFont_Retrigger = new PhantomSprite();
            //HELPER TIMERS
            _sprite_TransitionTimer = new PhantomSprite();
            _sprite_SoundHandler = new PhantomSprite();
            _sprite_DummyTimer = new PhantomSprite();
            //FLAGS
            _bCheatClumpSymbol = false;
            _bCheatTestV2 = false;
            _bTally = false;
            _bSpoofCountUp = false;
            _bSwapTransition = false;
            _bRetrigger = false;
            //COUNTERS 
            _iNumberOfScattersLanded = 0;
            _iTallyCount = 0;
            _iCurrentReelSpinSoundTrack = 0;
            _iCheatMysterySymbol = 0;
            //TIME COUNTERS
            _fTallyStart = 0f;
            _fTallyDuration = 0f;
        }

        /// <summary>
        /// Uses the height of coordinate rect 0 as the y position where the dashboard starts.
        /// </summary>
        public override float GetYCoordForTheTopOfDashboard()
        {
            return assetMap_XReels.Coords.GetRect(0).h;
        }

        /// <summary>
        /// Plays nothing during free spins, where free-game music is handled by the celebration
        /// manager. The chosen track index is kept so StopStoryboardMusic can fade out the same
        /// sample.
        /// </summary>
        public override void StartStoryboardMusic(float fFadeInTime)
        {
            if (!IsDoingFreeSpins)
            {
                _iCurrentReelSpinSoundTrack = _StoryboardMusicSelector.GetNextIndex();
                assetMap_Blade.pSamples_BladeReelspin[_iCurrentReelSpinSoundTrack].Play();
                FadeOutIntro(500f);
            }
        }

        public override void StopStoryboardMusic(float fFadeOutTime)
        {
            // Fades out only the track picked by the last StartStoryboardMusic, and only while it
            // is still playing.
            if (assetMap_Blade.pSamples_BladeReelspin[_iCurrentReelSpinSoundTrack] != null && assetMap_Blade.pSamples_BladeReelspin[_iCurrentReelSpinSoundTrack].IsPlaying(0))
            {
                assetMap_Blade.pSamples_BladeReelspin[_iCurrentReelSpinSoundTrack].SetFadeOut(fFadeOutTime, -1f, 8);
            }
        }

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            // Must run before any other initializer here reads _assetMap_Game.
            // InitPostAssetVariables, InitSymbolLists, InitPhantomSprites and the reel sets all
            // read it.
            _assetMap_Game = new PrincessSnowAssetMap(pLoadedBundles["PrincessSnow.unity3d"], stageWidth, stageHeight);
        }

        //- INIT VARIABLES ----------------------------------------------------
        //INIT PRE ASSETS
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
            //SLOTBASE VARIABLES
            m_iNumberOfPaylines = 48;
            // Sets 48 lines and a feature bet of 2, and bets on every payline. The colors below
            // must exist before InitPhantomSprites and SwitchReelSets tint the background layers
            // with them.
            m_iFeatureBet = 2L;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
            //DECLARE COLORS
            color_BaseReelPlate = new PhantomColor( 43f / 255f, 136f / 255f,     255f / 255f,     1f);
            color_FreeReelPlate = new PhantomColor(157f / 255f, 244f / 255f,       0f / 255f,     1f);
            //CALL CLASS
            InitDeclareVariable();
        }

        //INIT POST ASSETS
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
            PhantomRect rect_TopScreen = assetMap_XReels.Coords.GetRect(0);
            m_pSampleIntro = _assetMap_Game.sample_Intro;
            // Both buttons cover the whole top-screen rect, so a touch anywhere there counts. They
            // start disabled, and the free-spin transition turns them on and off in turn.
            _button_PressToStart = new HydraPhantomButton(rect_TopScreen, rect_TopScreen.Center(), null, null, null, null);
            _button_PressToStart.SetEnabled(false);
            _button_PressToStart.buttonEventHandler = HandleStartTransition;
            _button_SkipTally = new HydraPhantomButton(rect_TopScreen, rect_TopScreen.Center(), null, null, null, null);
            _button_SkipTally.SetEnabled(false);
            _button_SkipTally.buttonEventHandler = HandleSkipTally;
            _sprite_DummyTimer = new PhantomSprite();
            _sprite_SoundHandler = new PhantomSprite();
            _symbols_ClumpsBlue = new List<HydraSymbol>();
            _symbols_ClumpsRed = new List<HydraSymbol>();
            _list_BonusSymbolsHit = new List<HydraSymbol>();
            _renderTransform_Background = new RenderTransform();
            _renderTransform_Symbols = new RenderTransform();
        }

        protected override void InitPaylineConfigData()
        {
            base.InitPaylineConfigData();
            pPaylineConfigData = _assetMap_Game.paylineConfigData_Game;
        }

        public override void InitMathModel()
        {
            base.InitMathModel();
            mathModel = _assetMap_Game.mathModel;
            // Loads the payline data here as well as in InitPaylineConfigData, so it is set
            // whichever of the two runs last.
            pPaylineConfigData = _assetMap_Game.paylineConfigData_Game;
        }

        /// <summary>
        /// Builds the symbol sets that InitReelSets and CreatePaylineRenderer index, so it must run
        /// before either. The pays for each index come from the math model, so both sets pay the
        /// same per symbol.
        /// </summary>
        protected override void InitSymbolLists()
        {
            base.InitSymbolLists();
            int index, symbol_SetIndex;
            PhantomRect rect_SpinningSymbol = assetMap_XReels.Coords.GetRect(2);

            _symbols_Game = new HydraSymbol[2][];
            for (symbol_SetIndex = 0; symbol_SetIndex < _symbols_Game.Length; symbol_SetIndex += 1)
            {
                _symbols_Game[symbol_SetIndex] = new HydraSymbol[16];
                for (index = 0; index < _symbols_Game[symbol_SetIndex].Length; index += 1)
                {
                    _symbols_Game[symbol_SetIndex][index] = new HydraSymbolUnclipped(index, _assetMap_Game.animTileMaps_Symbols[symbol_SetIndex][index], rect_SpinningSymbol.w, rect_SpinningSymbol.h, false, new PhantomRect());
                    _symbols_Game[symbol_SetIndex][index].SetSymbolPay(mathModel.GetHydraSymbolPays(index));
                    _symbols_Game[symbol_SetIndex][index].SetUsesMultiplierWithMaxPay(false);
                }
            }
            // Index 0 is wild in both sets, 14 is wild with a different second flag, and 13 is the
            // bonus symbol. Index 13, and index 1 in set 0, take their animation durations from
            // their AE compositions.
            _symbols_Game[0][0].SetWildBehavior(true, false);
            _symbols_Game[0][0].SetRenderBehavior(true, true);
            _symbols_Game[0][14].SetWildBehavior(true, true);
            _symbols_Game[1][14].SetWildBehavior(true, true);
            _symbols_Game[0][15].SetRenderBehavior(true, true);
            _symbols_Game[1][15].SetRenderBehavior(true, true);
            _symbols_Game[1][0].SetWildBehavior(true, false);
            _symbols_Game[1][0].SetRenderBehavior(true, true);
            _symbols_Game[0][13].SetWildBehavior(false, false);
            _symbols_Game[0][13].SetIsBonusSymbol(true);
            _symbols_Game[0][13].SetRenderBehavior(true, true);
            _symbols_Game[0][13].SetAnimationDuration(_assetMap_Game.aeComps_Symbols[0][13].GetAnimationDuration(-1, -1, -1f));
            _symbols_Game[1][13].SetWildBehavior(false, false);
            _symbols_Game[1][13].SetIsBonusSymbol(true);
            _symbols_Game[1][13].SetRenderBehavior(true, true);
            _symbols_Game[1][13].SetAnimationDuration(_assetMap_Game.aeComps_Symbols[1][13].GetAnimationDuration(-1, -1, -1f));
            _symbols_Game[0][1].SetAnimationDuration(_assetMap_Game.aeComps_Symbols[0][1].GetAnimationDuration(-1, -1, -1f));
            _assetMap_Game.aeComps_Symbols[0][1].CreateRelativeClipRect(rect_SpinningSymbol);
        }

        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();
            int index;
            PhantomPoint point_TopScreenMid = assetMap_XReels.Coords.GetMidPoint(0);
            _sprites_BKG = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.GetAeComposition("Bkg_BG_AECompData").Clone(), point_TopScreenMid, 1f);
            // Tints all 16 background AE layers with the base-game plate color. SwitchReelSets
            // later shifts the same 16 layers.
            for (index = 0; index < 16; index += 1)
            {
                _sprites_BKG.GetAEComp().SetColorForLayer(index, color_BaseReelPlate);
            }
            _sprite_Transition = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_XReels.aeComp_Transition, assetMap_XReels.Coords.GetMidPoint(1), 0f);
            _sprite_TransitionTimer = new PhantomSprite();
            _sprite_Action = new PhantomSprite();
            _aeComp_ClumpRevealBlue = _assetMap_Game.GetAeComposition("Sym_Mystery_Reveal_BlueAnim_AECompData");
            _aeComp_ClumpRevealRed = _assetMap_Game.GetAeComposition("Sym_Mystery_Reveal_RedAnim_AECompData");
            _spriteFont_FreeSpinsAwarded = PhantomSpriteFactory.CreateFontSprite(assetMap_XReels.font_FreeSpinsFont, new PhantomPoint(), 1f, string.Empty, 1f);
            _spriteFont_Retrigger = PhantomSpriteFactory.CreateFontSprite(assetMap_XReels.font_FreeSpinsFont, new PhantomPoint(), 1f, string.Empty, 1f);
            _sprite_FreeSpinsAwarded = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_XReels.aeComp_FreeSpinsAwarded, point_TopScreenMid, 0f);
            // Puts the count font into layer 5 of the awarded banner and into layer 4 of the
            // retrigger banner, so the number drawn by SetText shows inside each animation.
            _sprite_FreeSpinsAwarded.GetAEComp().ReplaceLayerWithPhantomSprite(5, _spriteFont_FreeSpinsAwarded, false);
            _sprite_FreeSpinsAwarded.GetAEComp().SetLoopFlag(true, -1f);
            _sprite_Retrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_XReels.aeComp_Retrigger, point_TopScreenMid, 0f);
            _sprite_Retrigger.GetAEComp().ReplaceLayerWithPhantomSprite(4, _spriteFont_Retrigger, false);
            _sprite_BonusGaruntee = PhantomSpriteFactory.CreateTextureSprite(assetMap_Blade.pTexture_BonusGuarantee, assetMap_XReels.Coords.GetMidPoint(1), 0f);
            _sprite_BonusGaruntee.SetScale(2f);
            // One array of overlay sprites per reel, with one sprite per visible row.
            // HandleReelAnticipation fades them, and ResetSpinBasedVariables hides them again.
            _sprites_BonusLand = new PhantomSprite[5][];
            _sprites_BonusSymbols = new PhantomSprite[5][];
            PhantomPoint pMidPoint = new PhantomPoint(0.5f, 0.5f);
            for (index = 0; index < _sprites_BonusLand.Length; index += 1)
            {
                _sprites_BonusLand[index] = new PhantomSprite[PrincessSnowSlotEnums.NUM_OF_VISIBLE_ROWS[index]];
                _sprites_BonusSymbols[index] = new PhantomSprite[PrincessSnowSlotEnums.NUM_OF_VISIBLE_ROWS[index]];
				
                for (int row = 0; row < _sprites_BonusLand[index].Length; row += 1)
                {
                    _sprites_BonusLand[index][row] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.texture_BonusLandingTexture, pMidPoint, 0f);
                    _sprites_BonusSymbols[index][row] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.texture_BonusSymbol, pMidPoint, 0f);
                }
            }
        }

        //REELSETS
        protected override void InitReelSets()
        {
            base.InitReelSets();
            // Builds set 0 for base play and set 1 for free spins. Each set uses its own symbol
            // array and its own reel strip probabilities from the math model.
            for (int setID = 0; setID < 2; setID += 1)
            {
                InitReelSet(setID, m_iBetPerLine, _symbols_Game[setID], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as PrincessSnowMathModel).GetReelProbsForSet(setID));
            }
        }

        protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
            int reel, sub_Reel; 
            int Index_VisibleRows = 0;
            // Only set 0 starts active, visible and broadcasting line info. Set 1 is marked as the
            // free-spin set and waits for SwitchReelSets.
            bool bActiveReelSet = reelSetID == 0;
            PhantomRect rect_VisibleWindow;
            PrincessSnowReelSet princessReelSet = new PrincessSnowReelSet(ShowAsCash);
            princessReelSet.SetNumberOfReels(5);
            princessReelSet.AttachPaylineShapes(paylines);
            princessReelSet.AttachPaylineColors(paylineColors);
            princessReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            princessReelSet.SetReelSetID(reelSetID);
            princessReelSet.SetBetPerLine(betPerLine);
            princessReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            princessReelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
            princessReelSet.SetDoingFreeSpin(!(bActiveReelSet));
            princessReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            princessReelSet.AttachPaylineRenderer(CreatePaylineRenderer(reelSetID));
            // Index_VisibleRows steps once per sub-reel and once per unstacked reel.
            // COORDS_ReelRects is therefore read as one rect per spinning column, in order across
            // all reels.
            for (reel = 0; reel < PrincessSnowSlotEnums.NUM_OF_STACKED_REELS.Length; reel += 1)
            {
                rect_VisibleWindow = assetMap_XReels.Coords.GetRect(HydraBladeXReelsSlotEnums.COORDS_ReelRects[Index_VisibleRows]);

                HydraSlotReel hydraSlotReel;
                if (PrincessSnowSlotEnums.NUM_OF_STACKED_REELS[reel] > 1)
                {
                    princessReelSet.SetReelIsStacked(reel);
                    hydraSlotReel = new HydraStackedSlotReel(reel, symbols, reelProbs[reel], PrincessSnowSlotEnums.NUM_OF_VISIBLE_ROWS[reel], rect_VisibleWindow);
                    PhantomRect pStackedSlotReelClipRect;
                    HydraStackedSlotReel asStackedSlotReel = hydraSlotReel as HydraStackedSlotReel;
                    pStackedSlotReelClipRect = rect_VisibleWindow.Clone();
                    asStackedSlotReel.SetNumberOfStackedReels(PrincessSnowSlotEnums.NUM_OF_STACKED_REELS[reel]);
                    // Splits the reel's visible rows evenly, using integer division. For example,
                    // 6 rows over 2 stacked sub-reels gives 3 rows to each sub-reel.
                    int rowsPerSubReel = PrincessSnowSlotEnums.NUM_OF_VISIBLE_ROWS[reel] / PrincessSnowSlotEnums.NUM_OF_STACKED_REELS[reel];
                    for (sub_Reel = 0; sub_Reel < PrincessSnowSlotEnums.NUM_OF_STACKED_REELS[reel]; sub_Reel += 1)
                    {
                        rect_VisibleWindow = assetMap_XReels.Coords.GetRect(HydraBladeXReelsSlotEnums.COORDS_ReelRects[Index_VisibleRows]);
                        // Grows the clip rect down to the bottom of each later sub-reel rect, so
                        // one rect covers every sub-reel. For example, a clip with y 100 and h 200
                        // ends at 300, and a next rect with y 310 and h 200 adds 310 - 300 + 200 =
                        // 210, giving h 410 and an end at 510. On the first pass the rect is the
                        // clip itself, so nothing is added.
                        if (!rect_VisibleWindow.IsSame(pStackedSlotReelClipRect))
                        {
                            pStackedSlotReelClipRect.h += rect_VisibleWindow.y - (pStackedSlotReelClipRect.y + pStackedSlotReelClipRect.h) + rect_VisibleWindow.h;
                        }
                        HydraSlotReel subSlotReel = new HydraSlotReel(sub_Reel, symbols, reelProbs[reel], rowsPerSubReel, rect_VisibleWindow, bRenderSymOrderOrig: true);
                        subSlotReel.SetBounceEnabled(true);
                        subSlotReel.SetDoesReelWindUpBeforeSpinning(false);
                        subSlotReel.SetStandardReelSpinSpeed(0.0032000002f);
                        subSlotReel.SetUseDirectSymbolSizeOption(true);
                        asStackedSlotReel.AttachSlotReel(sub_Reel, subSlotReel);
                        asStackedSlotReel.SetUseDirectSymbolSizeOption(true);
                        Index_VisibleRows += 1;
                    }
                    hydraSlotReel.SetClipRect(pStackedSlotReelClipRect);
                }
                else
                {
                    hydraSlotReel = new HydraSlotReel(reel, symbols, reelProbs[reel], PrincessSnowSlotEnums.NUM_OF_VISIBLE_ROWS[reel], rect_VisibleWindow, bRenderSymOrderOrig: true);
                    hydraSlotReel.SetStandardReelSpinSpeed(0.0032000002f);
                    Index_VisibleRows += 1;
                }
                hydraSlotReel.SetBounceEnabled(true);
                hydraSlotReel.SetDoesReelWindUpBeforeSpinning(false);
                hydraSlotReel.SetReelLocked(false);
                hydraSlotReel.SetRenderSymbolsOrder(false);
                princessReelSet.Add(hydraSlotReel);
            }
            princessReelSet.SetIsActive(bActiveReelSet);
            princessReelSet.SetIsVisible(bActiveReelSet);
            princessReelSet.SetDoBroadcastLineInfo(bActiveReelSet);
            princessReelSet.SetMathModel((mathModel as HydraPhantomMathModel));
            // The set evaluates its own pays without the payout evaluator. Line multipliers come
            // from ShouldUseMultiplierForPayout and GetMultiplierForPayout.
            princessReelSet.UsesPayoutEvaluator = false;
            princessReelSet.paylineUsesMultiplierForPayout = ShouldUseMultiplierForPayout;
            princessReelSet.getMultiplierForPayout = GetMultiplierForPayout;
            princessReelSet.SetDelayBetweenStackedReels(10f);
            princessReelSet.Init();
            pListReelSets.Add(princessReelSet);
        }

        protected override void SwitchReelSets(float fTime, int iNextReelSet)
        {
            // Returning to set 0 fades out the free-game music and tints the plate with the base
            // color. Going to free spins tints it with the free color and randomizes the free
            // set's reels, so they do not show their last stops.
            if (iNextReelSet == 0)
            {
                (pSlotCelebrationManager as PrincessSnowSlotCelebrations).StopFreeGameMusic(3000f);
                for (int colorLayer = 0; colorLayer < 16; colorLayer += 1)
                {
                    _sprites_BKG.QueueColorShiftOnAECompLayer(fTime, color_BaseReelPlate, color_BaseReelPlate, 0f, colorLayer);
                }
            }
            else
            {
                for (int colorLayer = 0; colorLayer < 16; colorLayer += 1)
                {
                    _sprites_BKG.QueueColorShiftOnAECompLayer(fTime, color_FreeReelPlate, color_FreeReelPlate, 0f, colorLayer);
                }
                pListReelSets[iNextReelSet].RandomizeReels();
            }
            // Swaps active, visible and line-broadcast state from the old set to the new one, and
            // points paylineRenderer at the new set's renderer. _iActiveReelSet is updated last
            // because the lines before it still address the outgoing set through it.
            ResetActiveMultipliers(fTime);
            pListReelSets[_iActiveReelSet].SetIsActive(false);
            pListReelSets[_iActiveReelSet].SetIsVisible(false);
            pListReelSets[_iActiveReelSet].SetDoBroadcastLineInfo(false);
            pListReelSets[iNextReelSet].SetIsActive(true);
            pListReelSets[iNextReelSet].SetIsVisible(true);
            pListReelSets[iNextReelSet].SetDoBroadcastLineInfo(true);
            paylineRenderer = pListReelSets[iNextReelSet].GetPaylineRenderer();
            _iActiveReelSet = iNextReelSet;
        }

        public override int GetMultiplierForPayout()
        {
            // Reads the multiplier row iMultipliers[1] at the payline row being evaluated. For
            // example, a value of 3 at that row multiplies the line by 3, while 0 or a negative
            // row gives 1.
            int multiplierForPayout = 1;
            if (iPaylineRow >= 0 && iMultipliers[1][iPaylineRow] != 0)
            {
                multiplierForPayout = iMultipliers[1][iPaylineRow];
            }
            return multiplierForPayout;
        }

        //REELSETS - PAYLINE RENDERERS
        private HydraPaylineRenderer CreatePaylineRenderer(int iReelSetID)
        {
            bool bActiveReelSet = iReelSetID == 0;
            // The offset is half the set's payline cycle rate: 750 for set 0, which cycles at
            // 1500, and 500 for set 1, which cycles at 1000.
            float fReelFrameOffSet = ((!(bActiveReelSet)) ? 1000f : 1500f) * 0.5f;
            PhantomPoint pMidOffSet = new PhantomPoint(0.5f, 0.5f);
            PrincessSnowPaylineRenderer princessPaylineRenderer = new PrincessSnowPaylineRenderer(GetReeFrameScale, GetMaxSymbolScale(), fReelFrameOffSet, pMidOffSet, assetMap_XReels.texture_PaylineShadow, assetMap_XReels.texture_PaylineShadow, GetMaxShadowOffset(), _assetMap_Game.aeComps_Symbols[iReelSetID], !bActiveReelSet);
            // Bonus symbol 13 in both sets gets its own shadow, outline and void textures instead
            // of the shared payline shadow.
            princessPaylineRenderer.SetCustomShadowTextureForSymbol(_symbols_Game[0][13], _assetMap_Game.texture_BonusSymbolShadow);
            princessPaylineRenderer.SetCustomShadowTextureForSymbol(_symbols_Game[1][13], _assetMap_Game.texture_BonusSymbolShadow);
            princessPaylineRenderer.SetCustomOutlineTextureForSymbol(_symbols_Game[0][13], _assetMap_Game.texture_BonusSymbolOutline);
            princessPaylineRenderer.SetCustomOutlineTextureForSymbol(_symbols_Game[1][13], _assetMap_Game.texture_BonusSymbolOutline);
            princessPaylineRenderer.SetCustomVoidTextureForSymbol(_symbols_Game[0][13], _assetMap_Game.texture_BonusSymbolOutline);
            princessPaylineRenderer.SetCustomVoidTextureForSymbol(_symbols_Game[1][13], _assetMap_Game.texture_BonusSymbolOutline);
            princessPaylineRenderer.SetRenderSymbolsOrder(false);
            princessPaylineRenderer.SpecificSymbolAnimateOnces = false;
            // Only the first set 0 renderer becomes the starting paylineRenderer. SwitchReelSets
            // replaces it from then on.
            if (paylineRenderer == null && bActiveReelSet)
            {
                paylineRenderer = princessPaylineRenderer;
            }
            return princessPaylineRenderer;
        }

        private PhantomPoint GetMaxShadowOffset()
        {
            return new PhantomPoint(0f, 0f);
        }

        private float GetReeFrameScale()
        {
            return 1f;
        }

        protected override float GetMaxSymbolScale()
        {
            return 1.03f;
        }

        //COLLECTABLES
        public override bool CollectablesEnabled()
        {
            return true;
        }
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);
            // Adds up the visible rows over all reels, counting a stacked reel's rows once, and
            // gives both reel sets that total.
            int totalVisibleRows = 0;
            for (int i = 0; i < PrincessSnowSlotEnums.NUM_OF_VISIBLE_ROWS.Length; i++)
            {
                totalVisibleRows += PrincessSnowSlotEnums.NUM_OF_VISIBLE_ROWS[i];
            }
            collectableInfo.SetReelSetInfo(0, totalVisibleRows, -1);
            collectableInfo.SetReelSetInfo(1, totalVisibleRows, 0);
        }

        //CELEBRATIONS 
        public override void InitCelebrations()
        {
            PrincessSnowSlotCelebrations slotCelebrationManager = new PrincessSnowSlotCelebrations(ShowAsCash, true);
            slotCelebrationManager.SetBangups(assetMap_Blade.pSamples_BladeBangUps);
            slotCelebrationManager.SetStingers(assetMap_Blade.pSamples_BladeStingers);
            slotCelebrationManager.AddMainParticleSystem(assetMap_Blade.pParticle_CoinSpray, 3);
            slotCelebrationManager.AddMainParticleSystem(assetMap_Blade.pParticle_Jewels, 4);
            slotCelebrationManager.SetUsingWinMeter(true);
            slotCelebrationManager.InitBigWinBeams(assetMap_Blade.pParticle_BladeHoG);
            slotCelebrationManager.InitBigWinFaderSprite(assetMap_HydraBase.pTexture_coloredBox, 0.75f);
            slotCelebrationManager.SetBigWinFont(assetMap_Blade.pFont_BigWinFont, assetMap_Blade.pCoords.GetRect(0));
            slotCelebrationManager.InitBigWinMeterGlowAndFlash(assetMap_Blade.pParticle_BladeWinMeter);
            slotCelebrationManager.AddBigWinMeterBackgroundTextureAndCountupRect(assetMap_Blade.pTexture_BigWinMeter, assetMap_Blade.pCoords.GetRect(0), assetMap_Blade.pCoords.GetRect(0));
            slotCelebrationManager.SetBigWinSounds(assetMap_Blade.pSample_Coins[0], assetMap_Blade.pSample_Coins[1], assetMap_Blade.pSample_Coins[2]);
            slotCelebrationManager.InitFreeGameMusic(_assetMap_Game.sample_FreeSpinMusic);
            pSlotCelebrationManager = slotCelebrationManager;
        }

        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();
            SetBasePaylineCycleRate(1000f);
        }

        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();
            SetBasePaylineCycleRate(1500f);
        }

        public override float GetPaylineCycleInterval()
        {
            return m_fPaylineCycleRate;
        }

        #endregion

        #region CORE
        //INSTASPIN
        public override void InstaSpinReels(bool bBroadcastSpinStarted)
        {
            if (bBroadcastSpinStarted)
            {
                // The spin is flagged as free when in free spins or when it was not paid for.
                SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine, m_iMaxBetPerLine, GetTotalBetAmount(true), GetMaxTotalBetAmount(true), IsDoingFreeSpins || PaidForSpin() == false, GetTotalFeatureBet(), m_iLinesPerBet));
            }
            //----------------------------------------------------------------------
            // Test Bonus Round with Cashout. 
            // Only used to run Math Verification Tests.
            //----------------------------------------------------------------------
            if (IsDoingFreeSpins == false && iHighestMultiplier > 0 && bMathTestCashOut)
            {
                int iMultiplier = GetCashoutMultiplier(iHighestMultiplier);
                if (iMultiplier > 0)
                {
                    m_i64BonusWinAmount = (GetTotalBetAmount(true) * iMultiplier);
                    SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(m_i64BonusWinAmount, m_eCurrentDenomination, bDreamWorld, false, 200));
                    SlotEventDispatcher.Broadcast(new SlotEventSpecialAward(m_i64BonusWinAmount));
                }
            }
            SpinActiveReels();
            // Lands every reel at once. Stacked reels land each sub-reel by its sub-reel index,
            // and then the set handles the landing and bounce for the whole reel, in the same
            // order a normal stop would follow.
            for (int reelSetID = 0; reelSetID < pListReelSets.Size(); reelSetID += 1)
            {
                if (pListReelSets[reelSetID].GetIsActive())
                {
                    HydraStackedSlotReel asStackedSlotReel;
                    for (int reel = 0; reel < pListReelSets[reelSetID].GetNumberOfReels(); reel += 1)
                    {
                        asStackedSlotReel = pListReelSets[reelSetID].GetReel(reel) as HydraStackedSlotReel;
                        if (asStackedSlotReel != null)
                        {
                            for (int sub_Reel = 0; sub_Reel < asStackedSlotReel.GetNumberOfStackedReels(); sub_Reel += 1)
                            {
                                asStackedSlotReel.GetSubReel(sub_Reel).InstaSpinHandleReelLandedEvent(sub_Reel);
                            }
                        }
                        else
                        {
                            pListReelSets[reelSetID].GetReel(reel).InstaSpinHandleReelLandedEvent(reel);
                        }
                        pListReelSets[reelSetID].HandleReelLandedEvent(reel);
                        pListReelSets[reelSetID].OnBounceFinished(reel);
                    }
                }
            }
            // Runs after all reels report landed, so post-spin steps see the final symbols.
            SetupPostSpinVariables();
        }
        
        //MULTIPLIERS
        protected override int GetStackedSymbolCount()
        {
            // Rows per sub-reel on reel 0, from the same division InitReelSet uses.
            return PrincessSnowSlotEnums.NUM_OF_VISIBLE_ROWS[0] / PrincessSnowSlotEnums.NUM_OF_STACKED_REELS[0];
        }

        protected override int GetMultiplierForNextSpin(int iSymbolID)
        {
            return (mathModel as PrincessSnowMathModel).GetMultiplierForNextSpin(iSymbolID);
        }
        
        protected override int GetMultiplierCount()
        {
            // Uses 1 multiplier place under the test cheat toggled by CheatTestV2, and 4
            // otherwise.
            return (_bCheatTestV2) ? 1 : 4;
        }
        
        /// <summary>
        /// Sums the math model's cashout value over places holding more than 1, looked up at value
        /// minus 1. For example, places [2, 1, 3, 0] add the lookups at 1 and 2, while places at 0
        /// or 1 add nothing.
        /// </summary>
        protected override int GetCashoutMultiplier(int iHighestMultiplier)
        {
            int iMultiplier = 0;
            for (int place = 0; place < GetMultiplierCount(); place += 1)
            {
                int multiplierValue = iMultipliers[0][place];
                if (multiplierValue > 1)
                {
                    iMultiplier += (mathModel as PrincessSnowMathModel).GetCashoutMultiplier(multiplierValue - 1);
                }
            }
            return iMultiplier;
        }

        protected override long GetBonusGuarantee()
        {
            return (mathModel as PrincessSnowMathModel).GetBonusGuarantee();
        }

        //PAYING OUT
        public override void UpdatePayingOutState()
        {
            // During a retrigger, the win meter may still be counting. Marking the lines as not
            // all shown keeps the base state from leaving payouts until the count ends.
            if (_bRetrigger)
            {
                if (pSlotCelebrationManager.IsWinAmountAdjusting())
                {
                    m_bShownAllWinningPaylines = false;
                }
                else
                {
                    _bRetrigger = false;
                }
            }
            base.UpdatePayingOutState();
        }        

        protected override float GetPostPayDelayTime()
        {
            return 0f;
        }

        //PAYCHART
        public override void InitPaycharts()
        {
            base.InitPaycharts();
            m_pPaychartObject.SetPayglassDrawRect(assetMap_XReels.Coords.GetRect(1));
            m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_help);
        }

        protected override HydraPaychart GetNewHydraPaychart()
        {
            return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
        }

        public override void UpdatePaylineLayer()
        {
            // Instant spins skip cycling entirely.
            if (bInstaSpinsEnabled)
            {
                return;
            }
            if (m_eGameState == GameStates.SHOWING_PAYOUTS || m_eGameState == GameStates.DOING_BONUS)
            {
                bool bWinningLinesShown = HasShownAllWinningPaylines();
                // Steps when the cycle interval has passed, or when all winning lines have been
                // shown outside grouped display. A pending grouped display takes up one step by
                // clearing GroupPayline, and only later steps advance the line and restart the
                // timer.
                if (Time - m_fPaylineChangedTimer > m_fPaylineCycleRate || (bWinningLinesShown && !GroupPayline) || bInstaSpinsEnabled)
                {
                    if (GroupPayline)
                    {
                        GroupPayline = false;
                    }
                    else
                    {
                        AdvanceWinningLines();
                        m_fPaylineChangedTimer = Time;
                    }
                }
            }
        }

        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return 150f;
        }

        protected override float GetTransitionOutOfFreeSpinsFadeDuration()
        {
            return 100f;
        }
        #endregion

        #region BONUS
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);
            // Bonus 4, the mystery clump reveal, is queued on every spin. A base-game trigger adds
            // 1 (transition in), 0 (the free spins with their line and spin count) and 2
            // (transition out). A trigger during free spins adds only 3 (retrigger).
            AddBonusIDToQueue(4, theQueue);
            if (ShouldBonusTrigger())
            {
                if (!(IsDoingFreeSpins))
                {
                    AddBonusIDToQueue(1, theQueue);
                    BonusInformation bonusInformation = AddBonusIDToQueue(0, theQueue);
                    bonusInformation.line = _winningLine_BonusSymbols;
                    bonusInformation.iFreeSpinCount = GetFreeSpinCount();
                    bonusInformation.eTaskType = BonusRoundTasks.FREE_SPINS;
                    // Copies the awarded count into m_iNumberOfFreeSpins now, because the
                    // transition-in tally reads it before the free spins start.
                    m_iNumberOfFreeSpins = bonusInformation.iFreeSpinCount;
                    AddBonusIDToQueue(2, theQueue);
                }
                else
                {
                    AddBonusIDToQueue(3, theQueue);
                }
            }
        }

        /// <summary>
        /// Builds a plain BONUS entry with no HUD hiding, triggered text or delays. It pushes the
        /// entry to the front of the queue rather than the back.
        /// </summary>
        private BonusInformation AddBonusIDToQueueBonusGaruntee(int iBonusID, PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.bHideHUDItems = false;
            bonusInformation.bNeedsToShowPaylineInfo = false;
            bonusInformation.bNeedToShowTriggeredText = false;
            bonusInformation.m_bUsePayoutTaskQueue = true;
            bonusInformation.fTimeToShowTriggered = 0f;
            bonusInformation.fTimeToTransitionOutOf = 0f;
            bonusInformation.eTaskType = BonusRoundTasks.BONUS;
            bonusInformation.iUniqueID = iBonusID;
            theQueue.PushFront(bonusInformation);
            return bonusInformation;
        }

        public override void InitBonus()
        {
            base.InitBonus();
            // Bonus 4 needs no init here because PostSpinCleanup already started the reveal. Bonus
            // 0 is left to the base class.
            switch (GetCurrentBonusID())
            {
                case 1:
                    InitTransitionIn();
                    break;
                case 2:
                    InitTransitionOut();
                    break;
                case 4:
                    break;
                case 3:
                    InitRetrigger();
                    break;
                default:
                    break;
            }
        }

        public override void UpdateBonus()
        {
            base.UpdateBonus();
            switch (GetCurrentBonusID())
            {
                case 1:
                    UpdateTransitionIn();
                    break;
                case 2:
                    UpdateTransitionOut();
                    break;
                case 4:
                    UpdateClumpSymbols();
                    break;
                case 3:
                    UpdateRetrigger();
                    break;
                default:
                    break;
            }

        }

        public override void RenderBonusRound()
        {
            base.RenderBonusRound();
            int currentBonusID = GetCurrentBonusID();
        }

        /// <summary>
        /// Turns every visible mystery symbol into its revealed symbol: 14 becomes revealSymbols[0]
        /// and goes to the blue list, and 15 becomes revealSymbols[1] and goes to the red list. The
        /// stored symbols keep their reel and row so RenderSymbolsLayer can draw the reveal over
        /// them.
        /// </summary>
        private void InitClumpSymbols()
        {
            int reel;
            int visibleRow_Index;
            int mysterySymbolCount = 0;
            bool bRevealClumpFlag = false;
            // An armed cheat reveals its pick plus one for both colors. Reset then clears the
            // pick, so the cheat applies to one spin only.
            int[] revealSymbols = (PhantomGame.CONFIG_IsCheatingEnabled && _bCheatClumpSymbol) ? new int[2] { _iCheatMysterySymbol + 1, _iCheatMysterySymbol + 1 } : (mathModel as PrincessSnowMathModel).GetRevealSymbols();
            Reset(null);
            HydraReelSet activeReelSet = GetActiveReelSet();
            for (reel = 0; reel < activeReelSet.GetNumberOfReels(); reel++)
            {
                HydraSlotReel hydraSlotReel = activeReelSet.GetHydraSlotReel(reel);
                mysterySymbolCount = hydraSlotReel.GetSymbolCountOnReel(14, false);
                mysterySymbolCount += hydraSlotReel.GetSymbolCountOnReel(15, false);
                if (mysterySymbolCount > 0)
                    bRevealClumpFlag = true;
                while (mysterySymbolCount > 0)
                {
                    // Reel symbol rows are read with an offset of one, so visible row 0 is reel
                    // symbol 1. Each pass swaps every mystery symbol it finds and lowers the count
                    // until none are left.
                    for (visibleRow_Index = 0; visibleRow_Index < hydraSlotReel.GetNumberOfVisibleRows(); visibleRow_Index++)
                    {
                        HydraSymbol reelSymbol = hydraSlotReel.GetReelSymbol(visibleRow_Index + 1);
                        if (reelSymbol.GetIndex() == 14)
                        {
                            mysterySymbolCount--;
                            hydraSlotReel.SetSymbolType(visibleRow_Index + 1, revealSymbols[0]);
                            reelSymbol.SymbolPosition.reel = reel;
                            reelSymbol.SymbolPosition.row = visibleRow_Index + 1;
                            _symbols_ClumpsBlue.Add(reelSymbol);
                        }
                        else if (reelSymbol.GetIndex() == 15)
                        {
                            mysterySymbolCount--;
                            hydraSlotReel.SetSymbolType(visibleRow_Index + 1, revealSymbols[1]);
                            reelSymbol.SymbolPosition.reel = reel;
                            reelSymbol.SymbolPosition.row = visibleRow_Index + 1;
                            _symbols_ClumpsRed.Add(reelSymbol);
                        }
                    }
                }
            }
            if (bRevealClumpFlag)
            {
                // Queues a 1000 ms wait on _sprite_Action, so the reveal lasts at least that long
                // even if its animations finish sooner. Only a color with symbols starts its
                // animation.
                float revealDuration = 1000f;
                if (_symbols_ClumpsBlue.Count != 0)
                {
                    _aeComp_ClumpRevealBlue.StartAnimating();
                }
                if (_symbols_ClumpsRed.Count != 0)
                {
                    _aeComp_ClumpRevealRed.StartAnimating();
                }
                _sprite_Action.QueueDummyAction(Time, revealDuration);
            }
        }

        private void UpdateClumpSymbols()
        {
            // Both reveal animations advance only here. Once both have stopped and the wait has
            // passed, the lists are cleared, which stops RenderSymbolsLayer from drawing them, and
            // payout moves on with a fresh payline timer.
            _aeComp_ClumpRevealBlue.Update();
            _aeComp_ClumpRevealRed.Update();
            if (!_aeComp_ClumpRevealBlue.IsAnimating() && !_aeComp_ClumpRevealRed.IsAnimating() && _sprite_Action.ActionsComplete())
            {
                _symbols_ClumpsBlue.Clear();
                _symbols_ClumpsRed.Clear();
                CheckPayoutStatus();
                m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
            }
        }

        private bool ShouldBonusTrigger()
        {
            // Needs at least three bonus symbols on the line built by GetBonusSymbolsForPayline.
            return (_winningLine_BonusSymbols == null || _winningLine_BonusSymbols.winningSymbolCount < 3) ? false : true;
        }

        protected int GetFreeSpinCount()
        {
            // Indexes the math model table by count minus one. For example, 3 bonus symbols read
            // entry 2.
            return (mathModel as PrincessSnowMathModel).GetNumberOfInitialFreeSpins(_winningLine_BonusSymbols.winningSymbolCount - 1);
        }

        protected int GetRetriggerFreeSpinCount()
        {
            int _winning_BonusSymbol_count = _winningLine_BonusSymbols.winningSymbolCount - 1;
            return (mathModel as PrincessSnowMathModel).GetNumberOfRetriggerFreeSpins((_winning_BonusSymbol_count));
        }

        protected void InitRetrigger()
        {
            float fTime = Time;
            // The retrigger banner fades in over 250 ms after a 2500 ms wait and fades out 2500 ms
            // later. The timer sets the banner's count at the moment it appears.
            float duration = 2500f;
            float animationDuration = 250f;
            ClearBonusOverlays();
            GetActiveReelSet().SetPaylinesToCycle(0f);
            fTime += duration;
            HydraTime.StartTimer(2500f, false, -1, SetRetriggerFreeSpinAwarded);
            _sprite_Retrigger.QueueFade(fTime, 0f, 1f, animationDuration);
            _sprite_Retrigger.QueuePlaySound(fTime, assetMap_Blade.pSample_Bells);
            fTime += duration;
            _sprite_Retrigger.QueueFade(fTime, 1f, 0f, animationDuration);
            _bRetrigger = true;
        }

        protected void SetRetriggerFreeSpinAwarded()
        {
            int freeSpinCount = GetRetriggerFreeSpinCount();
            // Adds the awarded spins to the remaining free spins and shows that amount on the
            // banner.
            m_iNumberOfFreeSpins += freeSpinCount;
            _spriteFont_Retrigger.SetText(freeSpinCount.ToString());
        }

        protected void UpdateRetrigger()
        {
            _sprite_Retrigger.Update();
            // When the banner's fades are done, the scatter line added by
            // GetBonusSymbolsForPayline is removed so it is not cycled as a payline, and payout
            // resumes.
            if (_sprite_Retrigger.ActionsComplete())
            {
                RemoveCurrentFSTriggerWinningLine(GetActiveReelSet().GetReelSetID(), WinningLineTypes.SPECIFIC_SYMBOLS);
                CheckPayoutStatus();
            }
        }

        private void RemoveCurrentFSTriggerWinningLine(int iSetID, WinningLineTypes winningType)
        {
            PhantomArrayList<WinningLineInfo> currentWinningLines = pListReelSets[iSetID].GetCurrentWinningLines();
            for (int index = 0; index < currentWinningLines.Size(); index++)
            {
                WinningLineInfo winningLine = currentWinningLines.At(index);
                if (winningLine.winningLineType == winningType)
                {
                    // Removes only the first line of that type, then stops.
                    currentWinningLines.RemoveAt(index);
                    break;
                }
            }
        }

        private void StartTransition(float fTime)
        {
            // The reel sets swap at 45% of the transition animation and the bonus step ends at its
            // full length. For example, a 2000 ms animation swaps at 900 ms and ends at 2000 ms.
            float transitionDelay = assetMap_XReels.aeComp_Transition.GetAnimationDuration(-1, -1, -1f) * 0.45f;
            float transitionDuration = assetMap_XReels.aeComp_Transition.GetAnimationDuration(-1, -1, -1f);
            _bSwapTransition = true;
            _sprite_Transition.QueueFade(fTime, 0f, 1f, 0f);
            _sprite_Transition.QueueStartAnimation(fTime);
            _sprite_TransitionTimer.QueueDummyAction(fTime, transitionDelay);
            _sprite_Action.QueueDummyAction(fTime, transitionDuration);
        }

        private bool UpdateTransition(float fTime)
        {
            _sprite_TransitionTimer.Update();
            // The swap runs once per transition, guarded by _bSwapTransition, and runs at once
            // under instant spins. Leaving set 0 also hides the awarded banner.
            if ((_bSwapTransition && _sprite_TransitionTimer.ActionsComplete()) || (_bSwapTransition && bInstaSpinsEnabled))
            {
                _bSwapTransition = false;
                if (_iActiveReelSet == 0)
                {
                    _sprite_FreeSpinsAwarded.StopAnimation();
                    _sprite_FreeSpinsAwarded.SetFadeLevel(0f);
                    SwitchReelSets(fTime, 1);
                }
                else
                {
                    SwitchReelSets(fTime, 0);
                }
            }
            // Returns false from the moment the full transition duration has passed, after calling
            // CheckPayoutStatus. Until then it returns true.
            if (_sprite_Action.ActionsComplete())
            {
                CheckPayoutStatus();
                return false;
            }
            return true;
        }

        protected override void SetTriggeredBonusSymbolsToAnimate(WinningLineInfo line)
        {
            // Triggered bonus symbols animate only in base play.
            if (_iActiveReelSet == 0)
            {
                base.SetTriggeredBonusSymbolsToAnimate(line);
            }
        }

        protected void InitTransitionIn()
        {
            float fTime = Time;
            // The timeline is: bells now, then half the bell length, then the spoof countup
            // duration, and after that StartTransitionIn's own 500 ms and 1000 ms offsets.
            // _bSpoofCountUp starts cleared, so the pre-countup branch in UpdateTransitionIn only
            // runs if it is set again.
            float spoofFreeSpinOffsetCountupDuration = (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).GetSpoofFreeSpinOffsetCountupDuration(GetTotalBetAmount(true), iFreeSpinWinOffset);
            EndPaylineCycling();
            _sprite_SoundHandler.QueuePlaySound(fTime, assetMap_Blade.pSample_Bells);
            fTime += assetMap_Blade.pSample_Bells.GetSampleLength() * 0.5f;
            ClearBonusOverlays();
            GetActiveReelSet().SetPaylinesToCycle(m_fPaylineCycleRate);
            _sprite_SoundHandler.QueueDummyAction(fTime, 0f);
            fTime += spoofFreeSpinOffsetCountupDuration;
            StartTransitionIn(fTime);
            _bTally = true;
            _bSpoofCountUp = false;
        }

        private void StartTransitionIn(float fTime)
        {
            float duration = 500f;
            float animationDuration = 250f;
            _sprite_FreeSpinsAwarded.ClearActionsQueue();
            _spriteFont_FreeSpinsAwarded.SetText("0");
            fTime += duration;
            _sprite_FreeSpinsAwarded.QueueFade(fTime, 0f, 1f, animationDuration);
            _sprite_FreeSpinsAwarded.QueueStartAnimation(fTime);
            fTime += duration;
            _fTallyStart = fTime;
            // The tally lasts a quarter of the tick sound's length per spin. For example, 10 spins
            // with a 400 ms tick take 1000 ms. It starts 1000 ms after fTime, when the banner has
            // faded in.
            _fTallyDuration = (float)m_iNumberOfFreeSpins * assetMap_HydraBase.pSample_menuup.GetAssetDuration() * 0.25f;
            _button_SkipTally.SetEnabled(true);
            assetMap_HydraBase.pSample_menuup.Stop();
        }
        protected void UpdateTransitionIn()
        {
            UpdatePaylineLayer();
            pSlotCelebrationManager.Update();
            pSlotCelebrationManager.UpdateAccumulator();
            _button_SkipTally.Update();
            _button_PressToStart.Update();
            _sprite_FreeSpinsAwarded.Update();
            if (_bTally)
            {
                // Shows the linear count truncated to an integer, ticking once per whole spin. For
                // example, 10 spins over 1000 ms show 3 at 350 ms. When the time is up it shows
                // the exact total, disables skip and waits for the start button.
                if (_fTallyStart <= Time)
                {
                    if (_fTallyStart + _fTallyDuration > Time)
                    {
                        float fTallyCount = UpdateTally(m_iNumberOfFreeSpins, _fTallyStart, _fTallyDuration);
                        if ((int)fTallyCount != _iTallyCount)
                        {
                            _iTallyCount = (int)fTallyCount;
                            assetMap_HydraBase.pSample_menuup.PlayOneShot();
                            _spriteFont_FreeSpinsAwarded.SetText(_iTallyCount.ToString());
                        }
                    }
                    else
                    {
                        _bTally = false;
                        assetMap_HydraBase.pSample_menuup.PlayOneShot();
                        _spriteFont_FreeSpinsAwarded.SetText(m_iNumberOfFreeSpins.ToString());
                        _button_PressToStart.SetEnabled(true);
                        _button_SkipTally.SetEnabled(false);
                    }
                }
                else if (_sprite_SoundHandler.ActionsComplete() && _bSpoofCountUp)
                {
                    (pSlotCelebrationManager as PrincessSnowSlotCelebrations).DoFreeSpinPreCountUp(iFreeSpinWinOffset, GetTotalBetAmount(), Time);
                    _bSpoofCountUp = false;
                }
            }
            else
            {
                // After the tally, the transition runs only once the start button has been
                // pressed, which disables it. Instant spins press it automatically.
                if (!(_button_PressToStart.GetEnabled()))
                {
                    UpdateTransition(Time);
                }
                if (bInstaSpinsEnabled && _button_PressToStart.GetEnabled())
                {
                    HandleStartTransition(null);
                }
            }
        }

        private void HandleStartTransition(ButtonEvent e = null)
        {
            _button_PressToStart.SetEnabled(false);
            _assetMap_Game.sample_Intro.Stop();
            _assetMap_Game.sample_Intro.Play();
            (pSlotCelebrationManager as PrincessSnowSlotCelebrations).StartFreeGameMusic(0f, 1000f);
            StartTransition(Time);
        }

        /// <summary>
        /// Gives 0 before the start time, and otherwise scales iValue by elapsed over duration. A
        /// zero duration is never passed in, because the caller only calls this while the end time
        /// is still ahead.
        /// </summary>
        private float UpdateTally(int iValue, float fTallyStart, float fTallyDuration)
        {
            float deltaTime = Time - fTallyStart;
            if (deltaTime < 0f)
            {
                return 0f;
            }
            return (float)iValue * (deltaTime / fTallyDuration);
        }

        private void HandleSkipTally(ButtonEvent e = null)
        {
            // A first skip while the win meter is still counting restarts the banner timeline from
            // now and ends the countup with the remaining credits paid. Once the banner is fully
            // shown, a skip sets a zero-length tally, so the next update jumps straight to the
            // final count.
            if (pSlotCelebrationManager.IsWinAmountAdjusting())
            {
                StartTransitionIn(Time);
                pSlotCelebrationManager.StopCelebrations();
                pSlotCelebrationManager.AwardRemainingCredits();
            }
            else if (_sprite_FreeSpinsAwarded.GetFadeLevel() >= 1f)
            {
                _button_SkipTally.SetEnabled(false);
                _fTallyStart = Time;
                _fTallyDuration = 0f;
            }
        }

        protected void InitTransitionOut()
        {
            float fTime = Time;
            EndPaylineCycling();
            StartTransition(fTime);
        }

        protected void UpdateTransitionOut()
        {
            bool bFinishedOutTransition = UpdateTransition(Time);
            if (!(bFinishedOutTransition))
            {
                // Runs after the out-transition has finished, so the guarantee banner appears on
                // the base reels.
                ShowBonusGaruntee();
            }
        }

        private void ShowBonusGaruntee()
        {
            if (IsBonusGarunteed)
            {
                float fTime = Time;
                float duration = 2500f;
                float animationDuration = 250f;
                // Fades in over 250 ms with its sound, then starts fading out at 2250 ms so it is
                // fully gone at 2500 ms.
                _sprite_BonusGaruntee.QueueFade(fTime, 0f, 1f, animationDuration);
                _sprite_BonusGaruntee.QueuePlaySound(fTime, _assetMap_Game.sample_BonusGaruntee);
                fTime += duration;
                _sprite_BonusGaruntee.QueueFade(fTime - animationDuration, 1f, 0f, animationDuration);
            }
        }

        private WinningLineInfo GetBonusSymbolsForPayline()
        {
            HydraReelSet reelSet = GetActiveReelSet();
            // Uses the symbol count as a quick check, then scans visible rows 1 to N for symbols
            // flagged as bonus. It builds a zero-credit SPECIFIC_SYMBOLS line from the matches, or
            // returns null for fewer than three.
            if (reelSet.GetTotalNumberOfSymbolsOnReels(13, true) < 3)
            {
                return null;
            }
            WinningLineInfo winningLineInfo = new WinningLineInfo();
            PhantomArrayList<HydraSymbol> symbolsInPayline = new PhantomArrayList<HydraSymbol>();
            for (int reel = 0; reel < reelSet.GetNumberOfReels(); reel++)
            {
                for (int row = 1; row < reelSet.GetNumberOfVisibleRowsForReel(reel) + 1; row += 1)
                {
                    HydraSymbol hydraSymbolImage = reelSet.GetHydraSymbolImage(reel, row);
                    if (hydraSymbolImage.IsBonusSymbol())
                    {
                        winningLineInfo.AddSymbolOfInterest(reel, row);
                        winningLineInfo.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(reel, row));
                        winningLineInfo.SetWinningHydraSymbol(hydraSymbolImage);
                        symbolsInPayline.Add(hydraSymbolImage);
                    }
                }
            }
            if (symbolsInPayline.Size() < 3)
            {
                return null;
            }
            winningLineInfo.winningSymbolCount = symbolsInPayline.Size();
            winningLineInfo.SetSymbolsInPayline(symbolsInPayline);
            winningLineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            winningLineInfo.iReelSet = reelSet.GetReelSetID();
            winningLineInfo.creditsWon = 0L;
            // Only in free spins is the line added to the set's winning lines, labelled as a
            // retrigger. In base play it reaches the free-spin bonus only through
            // BonusInformation.line.
            if (reelSet.GetReelSetID() == 1)
            {
                winningLineInfo.text = "Scatter Retrigger";
                reelSet.AddWinningLine(winningLineInfo);
            }
            return winningLineInfo;
        }

        #endregion

        #region PRIVATE HELPER
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            ClearBonusOverlays();
            // Hides every bonus landing overlay and clears the scatter count, so anticipation in
            // the next spin starts from zero.
            for (int reel = 0; reel < _sprites_BonusLand.Length; reel += 1)
            {
                for (int row = 0; row < _sprites_BonusLand[reel].Length; row++)
                {
                    _sprites_BonusLand[reel][row].SetFadeLevel(0f);
                    _sprites_BonusSymbols[reel][row].SetFadeLevel(0f);
                }
            }
            _iNumberOfScattersLanded = 0;
            _bRetrigger = false;
        }

        /// <summary>
        /// Detaches the landing overlays that HandleReelAnticipation attached to symbols, then
        /// forgets those symbols.
        /// </summary>
        private void ClearBonusOverlays()
        {
            for (int i = 0; i < _list_BonusSymbolsHit.Count; i++)
            {
                _list_BonusSymbolsHit[i].ClearOverlayAnimationSprites();
            }
            _list_BonusSymbolsHit.Clear();
        }

        protected override void PostSpinCleanup()
        {
            // The reveal runs first, so the bonus scan and the base cleanup see the revealed
            // symbols instead of mystery ones.
            InitClumpSymbols();
            _winningLine_BonusSymbols = GetBonusSymbolsForPayline();
            base.PostSpinCleanup();
        }
        #endregion

        #region CHEATING
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            pCheatWindow.AddCustomCheat("Celebration 1", ChetTriggerCelebrationLevelOne, false);
            pCheatWindow.AddCustomCheat("Celebration 2", ChetTriggerCelebrationLevelTwo, false);
            GenerateFreeSpinsCheatingTrigger();
            CheatInitPickemMenu();
        }

        private void CheatInitPickemMenu()
        {
            CheatPickemAddClumpSymbolButtons();
            CheatPickemAddNavigationButtons();
        }

        private void CheatPickemAddClumpSymbolButtons()
        {
            _iCheatMysterySymbol = -1;
            // Slots 0 and 13 to 15 are left null and get no button, so only symbols 1 to 12 can be
            // picked.
            string[] symbolNames = new string[16];
            symbolNames[1] = "Princess";
            symbolNames[2] = "Villain";
            symbolNames[3] = "Dwarves";
            symbolNames[4] = "Pie";
            symbolNames[5] = "Tools";
            symbolNames[6] = "Acorn";
            symbolNames[7] = "Ace";
            symbolNames[8] = "King";
            symbolNames[9] = "Queen";
            symbolNames[10] = "Jack";
            symbolNames[11] = "Ten";
            symbolNames[12] = "Nine";
            pCheatWindow.AddPickemCheatWindow();
            for (int i = 0; i < symbolNames.Length; i++)
            {
                if (symbolNames[i] != null)
                {
                    pCheatWindow.AddPickemCheatButton(symbolNames[i], CheatClumpSymbol, 0, false);
                }
            }
        }

        private void CheatClumpSymbol(ButtonEvent e)
        {
            int activeWindow = pCheatWindow.GetActiveWindow();
            // Resetting first re-enables the previously picked button before the new pick is
            // stored and its button is disabled.
            Reset(e);
            _iCheatMysterySymbol = e.eventID;
            pCheatWindow.SetPickemButtonActive(activeWindow, _iCheatMysterySymbol, false);
        }

        private void CheatPickemAddNavigationButtons()
        {
            pCheatWindow.AddPickemCheatButton("Prev", Prev, -1, true);
            pCheatWindow.AddPickemCheatButton("Next", Next, -1, true);
            pCheatWindow.AddPickemCheatButton("Set", Set, -1, true);
            pCheatWindow.AddPickemCheatButton("Reset", Reset, -1, true);
        }

        protected override void Set(ButtonEvent e = null)
        {
            int activeWindow = pCheatWindow.GetActiveWindow();
            // Only pickem window 0 has an action: it arms the clump cheat. Reset likewise acts
            // only in window 0 and only when a pick exists.
            if (activeWindow != 0)
            {
            }
            else
            {
                _bCheatClumpSymbol = true;
            }
            pCheatWindow.HidePickemCheatMenu();
        }

        protected void Reset(ButtonEvent e = null)
        {
            int activeWindow = pCheatWindow.GetActiveWindow();
            if (activeWindow != 0)
            {
            }
            else
            {
                if (_iCheatMysterySymbol >= 0)
                {
                    _bCheatClumpSymbol = false;
                    pCheatWindow.SetPickemButtonActive(activeWindow, _iCheatMysterySymbol, true);
                    _iCheatMysterySymbol = -1;
                }
            }
        }

        private void GenerateFreeSpinsCheatingTrigger()
        {
            int reel, sub_reel;
            HydraReelSet hydraReelSet;
            HydraStackedSlotReel asStackedSlotReel;
            HydraSlotReel hydraSlotReel;
            int[][][] triggerStops = new int[2][][];
            // For each set, reel and sub-reel, picks a random stop that lands bonus symbol 13, so
            // the cheat window can force a free-spin trigger in either set.
            for (int setID = 0; setID < triggerStops.Length; setID += 1)
            {
                triggerStops[setID] = new int[5][];
                hydraReelSet = GetReelSet(setID);
                for (reel = 0; reel < triggerStops[setID].Length; reel += 1)
                {
                    triggerStops[setID][reel] = new int[PrincessSnowSlotEnums.NUM_OF_STACKED_REELS[reel]];
                    hydraSlotReel = hydraReelSet.GetReel(reel);
                    asStackedSlotReel = (hydraSlotReel as HydraStackedSlotReel);
                    for (sub_reel = 0; sub_reel < triggerStops[setID][reel].Length; sub_reel += 1)
                    {
                        if (asStackedSlotReel != null)
                        {
                            hydraSlotReel = asStackedSlotReel.GetSubReel(sub_reel);
                        }
                        triggerStops[setID][reel][sub_reel] = hydraSlotReel.GetRandomReelStopForDesiredLandingSymbol(13);
                    }
                }
            }
            pCheatWindow.ActivateFreeSpinCheat(triggerStops);
        }

        private void CheatSetSpinStops(int[] iStops)
        {
            int reel;
            int[][] cheatStops = new int[5][];
            HydraReelSet hydraReelSet = GetActiveReelSet();
            {
                HydraStackedSlotReel asStackedSlotReel;
                int sub_reel;
                HydraSlotReel hydraSlotReel;
                for (reel = 0; reel < cheatStops.Length; reel++)
                {
                    cheatStops[reel] = new int[PrincessSnowSlotEnums.NUM_OF_STACKED_REELS[reel]];
                    hydraSlotReel = hydraReelSet.GetReel(reel);
                    asStackedSlotReel = (hydraSlotReel as HydraStackedSlotReel);
                    for (sub_reel = 0; sub_reel < cheatStops[reel].Length; sub_reel++)
                    {
                        if (asStackedSlotReel != null)
                        {
                            hydraSlotReel = asStackedSlotReel.GetSubReel(sub_reel);
                        }
                        // Every sub-reel of a reel gets that reel's single stop value.
                        cheatStops[reel][sub_reel] = iStops[reel];
                    }
                }
            }
            hydraReelSet.CheatAllReels(cheatStops);
            hydraReelSet.SetReelsToCheat();
        }

        private void CheatTriggerBigWin(ButtonEvent e)
        {
            _iCheatMysterySymbol = 0;
            _bCheatClumpSymbol = true;
            int[] spinStops = new int[5]{ 7, 17, 15, 15, 14};
            CheatSetSpinStops(spinStops);
        }

        private void ChetTriggerCelebrationLevelOne(ButtonEvent e)
        {
            // Arms a reveal of symbol 3 (pick 2 plus one) and forces the fixed stops on the active
            // set for the next spin.
            _iCheatMysterySymbol = 2;
            _bCheatClumpSymbol = true;
            int[] spinStops = new int[5]{ 7, 17, 15, 15, 14 };
            CheatSetSpinStops(spinStops);
        }

        private void ChetTriggerCelebrationLevelTwo(ButtonEvent e)
        {
            _iCheatMysterySymbol = 0;
            _bCheatClumpSymbol = true;
            int[] spinStops = new int[5] { 7, 17, 15, 15, 14 };
            CheatSetSpinStops(spinStops);
        }

        private void CheatTestV2(ButtonEvent e = null)
        {
            // Switches the multiplier count between 1 and 4 and rebuilds the base sprites.
            _bCheatTestV2 = !_bCheatTestV2;
            base.InitPhantomSprites();
        }
        #endregion

        #region HANDLE REEL STOP
        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            HydraReelSet activeReelSet = GetActiveReelSet();
            // Each landed reel stops the next one after the delay from HandleReelAnticipation. The
            // last reel, where the next ID equals the reel count, stops nothing.
            int iNextReelID = iReelID + 1;
            float fStopDelay = HandleReelAnticipation(activeReelSet, iReelID);
            if (iNextReelID != activeReelSet.GetNumberOfReels())
            {
                activeReelSet.StopReel(iNextReelID, fStopDelay);
            }
        }

        protected override float HandleReelAnticipation(HydraReelSet reelSet, int iReelID)
        {
            float fTime = Time;
            float antStart = base.HandleReelAnticipation(reelSet, iReelID);
            float musicDelay = 200f;
            float bonusSymbolAnimationDelay = 200f;
            float bonusSymbolDuration = 150f;
            bool playReelStopSound = true;
            if (!IsAnticipating)
            {
                // Without anticipation, the next reel waits a fixed 150 ms.
                antStart = 150f;
            }
            if (reelSet.GetNumberOfSymbolsOnReel(iReelID, 13) != 0)
            {
                _iNumberOfScattersLanded += 1;
                // The sum is at least 3 exactly when the bonus-reel count is at least the reel
                // index. For example, reel 0 with 1 gives 4, and reel 2 with 1 gives 2, which
                // plays nothing.
                int andTiltNum = _iNumberOfScattersLanded + 3 - iReelID;
                if (andTiltNum >= 3)
                {
                    playReelStopSound = false;
                    // The trigger sound is picked by how many bonus reels have landed so far, and
                    // it replaces the normal reel stop sound.
                    int musicIndex = _iNumberOfScattersLanded - 1;
                    _sprite_SoundHandler.QueuePlaySound(fTime + musicDelay, assetMap_Blade.pSamples_BladeBonusTrigs[musicIndex]);
                    HydraSlotReel hydraSlotReel = reelSet.GetReel(iReelID);
                    for (int row = 0; row < hydraSlotReel.GetNumberOfVisibleRows(); row++)
                    {
                        if (!bIsDoingKillStop() && hydraSlotReel.GetReelSymbol(row + 1).GetIndex() == 13)
                        {
                            // fTime keeps growing across rows, so each further bonus symbol on the
                            // reel starts 550 ms later: 200 delay, 200 glow fade-in, then 150
                            // before the symbol overlay fades. Sprites use the zero-based row,
                            // while reel symbols use row plus one.
                            fTime += musicDelay;
                            _sprites_BonusLand[iReelID][row].QueueFade(fTime, 0f, 1f, bonusSymbolAnimationDelay);
                            _sprites_BonusSymbols[iReelID][row].QueueFade(fTime, 0f, 1f, 0f);
                            fTime += bonusSymbolAnimationDelay;
                            _sprites_BonusLand[iReelID][row].QueueFade(fTime, 0.8f, 0f, bonusSymbolDuration);
                            fTime += bonusSymbolDuration;
                            _sprites_BonusSymbols[iReelID][row].QueueFade(fTime, 0.8f, 0f, bonusSymbolDuration);
                            _list_BonusSymbolsHit.Add(hydraSlotReel.GetReelSymbol(row + 1));
                            _list_BonusSymbolsHit[_list_BonusSymbolsHit.Count - 1].AddOverlayAnimationSprite(_sprites_BonusLand[iReelID][row]);
                            _list_BonusSymbolsHit[_list_BonusSymbolsHit.Count - 1].AddOverlayAnimationSprite(_sprites_BonusSymbols[iReelID][row]);
                        }
                    }
                }
            }
            if (playReelStopSound)
            {
                //PLAY REEL STOP SOUND EFFECT
                assetMap_Blade.pSample_ReelStop.Play();
            }
            return antStart;
        }

        private bool bIsDoingKillStop()
        {
            // Checks skill stop during free spins. HandleReelAnticipation skips the landing
            // overlays when this is true.
            return m_bDoingSkillStop && IsDoingFreeSpins;
        }
        #endregion

        #region UPDATE
        public override void UpdateGame()
        {
            // Queued fades, sounds and timers on these sprites advance only through these Update
            // calls.
            for (int reel = 0; reel < _sprites_BonusLand.Length; reel++)
            {
                for (int row = 0; row < _sprites_BonusLand[reel].Length; row++)
                {
                    _sprites_BonusLand[reel][row].Update();
                    _sprites_BonusSymbols[reel][row].Update();
                }
            }
            base.UpdateGame();
            _sprites_BKG.Update();
            _sprite_DummyTimer.Update();
            _sprite_SoundHandler.Update();
            _sprite_BonusGaruntee.Update();
            _sprite_Transition.Update();
            _sprite_Action.Update();
            _sprite_FreeSpinsAwarded.Update();
            _sprite_Retrigger.Update();
        }
        #endregion

        #region RENDER
        public override void RenderReelPlateLayer()
        {
            // Draws the background first, then a blank tile under every row slot of each reel and
            // sub-reel, clipped to its own reel. The loop runs to the visible row count inclusive,
            // one slot more than the visible rows.
            _sprites_BKG.Draw();
            base.RenderReelPlateLayer();
            int reel, sub_reel;
            HydraSlotReel dst;
            PhantomPoint pDrawPoint;
            PhantomTexture texture_BlankSymbol = _assetMap_Game.texture_BlankSymbol;
            HydraStackedReelsReelSet pReelSet = GetActiveReelSet() as HydraStackedReelsReelSet;
            for (reel = 0; reel < pReelSet.GetNumberOfReels(); reel += 1)
            {
                if (pReelSet.IsReelStacked(reel))
                {
                    HydraStackedSlotReel asStackedSlotReel = pReelSet.GetReel(reel) as HydraStackedSlotReel;
                    for (sub_reel = 0; sub_reel < asStackedSlotReel.GetNumberOfStackedReels(); sub_reel += 1)
                    {
                        dst = asStackedSlotReel.GetSubReel(sub_reel);
                        for (int row = 0; row <= dst.GetNumberOfVisibleRows(); row += 1)
                        {
                            pDrawPoint = dst.GetSymbolMidPosition(row);
                            DrawUtils.AddClipRect(dst.GetClipRect());
                            texture_BlankSymbol.DrawMidXY(pDrawPoint.x, pDrawPoint.y, _renderTransform_Background);
                            DrawUtils.RemoveLastClipRectAdded();
                        }
                    }
                }
                else
                {
                    dst = pReelSet.GetReel(reel);
                    for (int row = 0; row <= dst.GetNumberOfVisibleRows(); row += 1)
                    {
                        pDrawPoint = dst.GetSymbolMidPosition(row);
                        DrawUtils.AddClipRect(dst.GetClipRect());
                        texture_BlankSymbol.DrawMidXY(pDrawPoint.x, pDrawPoint.y, _renderTransform_Background);
                        DrawUtils.RemoveLastClipRectAdded();
                    }
                }
            }
        }

        public override void RenderPreSymbolLayer()
        {
            base.RenderPreSymbolLayer();
        }

        public override void RenderSymbolsLayer()
        {
            base.RenderSymbolsLayer();
            PhantomPoint symbolMidPosition;
            PhantomRect clipRect;
            int i;
            HydraStackedReelsReelSet hydraStackedReelsReelSet = GetActiveReelSet() as HydraStackedReelsReelSet;
            // Draws the blue and then the red reveal at each swapped symbol while the lists are
            // filled. On stacked reels each reveal is clipped to the sub-reel that holds its row,
            // and otherwise to the whole reel.
            for (i = _symbols_ClumpsBlue.Count - 1; i >= 0; i--)
            {
                int reel = _symbols_ClumpsBlue[i].SymbolPosition.reel;
                symbolMidPosition = _symbols_ClumpsBlue[i].GetMidPosition();
                clipRect = hydraStackedReelsReelSet.GetReel(reel).GetClipRect();
                if (hydraStackedReelsReelSet.IsReelStacked(reel))
                {
                    var asStackedSlotReel = hydraStackedReelsReelSet.GetReel(reel) as HydraStackedSlotReel;
                    clipRect = asStackedSlotReel.GetSubReel(asStackedSlotReel.GetWhichStackedReelToUse(_symbols_ClumpsBlue[i].SymbolPosition.row)).GetClipRect();
                }
                DrawUtils.AddClipRect(clipRect);
                _aeComp_ClumpRevealBlue.Draw(symbolMidPosition.x, symbolMidPosition.y, _renderTransform_Symbols);
                DrawUtils.RemoveLastClipRectAdded();
            }
            for (i = _symbols_ClumpsRed.Count - 1; i >= 0; i--)
            {
                int reel = _symbols_ClumpsRed[i].SymbolPosition.reel;
                symbolMidPosition = _symbols_ClumpsRed[i].GetMidPosition();
                clipRect = hydraStackedReelsReelSet.GetReel(reel).GetClipRect();
                if (hydraStackedReelsReelSet.IsReelStacked(reel))
                {
                    var asStackedSlotReel = hydraStackedReelsReelSet.GetReel(reel) as HydraStackedSlotReel;
                    clipRect = asStackedSlotReel.GetSubReel(asStackedSlotReel.GetWhichStackedReelToUse(_symbols_ClumpsRed[i].SymbolPosition.row)).GetClipRect();
                }
                DrawUtils.AddClipRect(clipRect);
                _aeComp_ClumpRevealRed.Draw(symbolMidPosition.x, symbolMidPosition.y, _renderTransform_Symbols);
                DrawUtils.RemoveLastClipRectAdded();
            }
        }

        public override void RenderPaylineOverlayLayer()
        {
            base.RenderPaylineOverlayLayer();
        }

        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            // Bonus symbol overlays are drawn under the landing glows. The banners come next and
            // the transition last, so it covers everything.
            for (int reel = 0; reel < _sprites_BonusLand.Length; reel += 1)
            {
                for (int row = 0; row < _sprites_BonusLand[reel].Length; row += 1)
                {
                    _sprites_BonusSymbols[reel][row].Draw();
                    _sprites_BonusLand[reel][row].Draw();
                }
            }
            _sprite_FreeSpinsAwarded.Draw();
            _sprite_Retrigger.Draw();
            _sprite_BonusGaruntee.Draw();
            _sprite_Transition.Draw();
        }
        #endregion
    }
}
