/*
 * Runs a five-reel, three-row, 30-line slot game on top of HydraReelSlotGame. It builds one base
 * reel set and one free-spin reel set from the same 12 symbol types: symbol 0 is the wild and
 * symbol 11 is the bonus/scatter. Only one set is active at a time, and GetAppropriateReelSetID
 * picks it from IsDoingFreeSpins. During a spin, the reel-landed callback counts reels showing a
 * bonus symbol, chains each reel stop to the next, starts anticipation audio and moves a wild-reel
 * frame. After the spin, bonus rounds with IDs 91 to 98 are queued before or after payout and run
 * through InitBonus and UpdateBonus, and each one polls a timer sprite before calling
 * CheckPayoutStatus. IL2CPP builds of the class skip null, array-bounds and divide-by-zero checks,
 * so every array index used here must already be in range.
 */
using System;
using System.Collections.Generic;
using Slot;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BonsaiGarden
{
    using Unity.IL2CPP.CompilerServices;
    /// <summary>
    ///  SlotGame for Bonsai Garden.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks,false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks,false)]
    [Il2CppSetOption(Option.DivideByZeroChecks,false)]
    public class BonsaiGardenSlotGame : HydraReelSlotGame 
    {
        #region Variables
        /// <summary>
        /// Built in InitAssetBundles. InitMathModel, InitSymbolLists, InitPhantomSprites and
        /// InitCelebrations all read it, so those hooks must run after the bundles are loaded.
        /// </summary>
        BonsaiGardenAssetMap                            _assetMap_Game;
        /// <summary>
        /// Two parallel 12-entry tables, indexed by symbol type, used by reel set 0 and reel set 1.
        /// The wild, bonus and scatter flags are set on both tables.
        /// </summary>
        HydraSymbol[]                                   _symbols_BaseGameSymbols;
        HydraSymbol[]                                   _symbols_FreeGameSymbols;
        /// <summary>
        /// Frame drawn over the reel the math model reports as wild. ReplaceWildReelFrame moves it
        /// on each spin, and it starts animating when the last reel lands.
        /// </summary>
        PhantomSprite                                   _sprite_WildReelFrame;
        /// <summary>
        /// Never drawn. It is used only to queue a dummy action whose completion the free-spin
        /// Update*Bonus methods poll before calling CheckPayoutStatus.
        /// </summary>
        PhantomSprite                                   _sprite_DummyBonusTimer;
        /// <summary>
        /// Holds the queued wind-up sound and its fade-out. DoSkillStop clears its queue so that a
        /// fade-out queued earlier does not fire after the sound has already been faded.
        /// </summary>
        PhantomSprite                                   _sprite_AnticipationDummyTimer;
        PhantomSprite                                   _sprite_ReelPlateBkgBaseGame;
        PhantomSprite                                   _sprite_ReelPlateBkgFreeGame;
        /// <summary>
        /// Points at either the base or the free-spin background, whichever RenderPreSymbolLayer
        /// should draw. It is swapped during the free-spin transitions.
        /// </summary>
        PhantomSprite                                   _sprite_ReelPlateBkgToShow;
        PhantomSprite                                   _sprite_ReelFrame;
        /// <summary>
        /// Outer index is the symbol type (0 to 11). Inner index is the slot 0 to 4, which is
        /// either the position in a payline or the reel number for scatters.
        /// </summary>
        PhantomSprite[][]                               _sprites_BGSymbolAnimations;
        PhantomSprite[][]                               _sprites_FGSymbolAnimations;
        /// <summary>
        /// Five slots holding references borrowed from the BG or FG animation tables for the line
        /// now on show. A null slot means nothing is animating there.
        /// </summary>
        PhantomSprite[]                                 _sprites_CurrentPaylineSymbolAnimations;
        PhantomSprite                                   _sprite_BonusTriggeredBanner;
        PhantomSprite                                   _sprite_BonusTriggeredCountText;
        /// <summary>
        /// Index 0 is shown when exactly one spin is retriggered, and index 1 when more than one
        /// is.
        /// </summary>
        PhantomSprite[]                                 _sprites_RetriggerBanner;
        PhantomSprite                                   _sprite_RetriggerCountText;
        PhantomSprite                                   _sprite_TallyBanner;
        PhantomSprite                                   _sprite_TallyWinText;
        PhantomSprite                                   _sprite_PaylineWinAmountText;
        PhantomSprite                                   _sprite_FS_TransitionScreen;
        /// <summary>
        /// Timer-only sprite for the big-win bonus (96). It is separate from
        /// _sprite_DummyBonusTimer.
        /// </summary>
        PhantomSprite                                   _sprite_DummyTimer;
        /// <summary>
        /// Timer-only sprite for the delay bonus (98). Its queue is not cleared before a new action
        /// is added.
        /// </summary>
        PhantomSprite                                   _sprite_DelayDummyBonusTimer;
        /// <summary>
        /// One clip rectangle per animation slot, rebuilt around the symbol each time a line is
        /// shown, so an animation larger than its cell is cut to the cell.
        /// </summary>
        PhantomRect[]                                   _rects_PaylineSymbolClipRects;
        /// <summary>
        /// Position animation sprites are created at and parked at again when reset.
        /// </summary>
        PhantomPoint                                    _point_SymbolsAnimationsInitialPosition;
        PhantomPoint	                                _point_MidPoint;

        /// <summary>
        /// Picks a reel-spin music track index for each base-game spin.
        /// </summary>
        private RandomWithoutRepeat _storyboardMusicSelector;
        /// <summary>
        /// Index into samples_ReelSpin chosen by the last StartStoryboardMusic call.
        /// StopStoryboardMusic reuses it, including during free spins, when no new track is chosen.
        /// </summary>
        int                                             _iCurrentReelSpinTrack;
        /// <summary>
        /// Number of reels, not symbols, that landed with at least one bonus symbol this spin.
        /// HandlePossibilityOfBonusSymbolLanding adds one per reel, however many bonus symbols that
        /// reel shows.
        /// </summary>
        int                                             _iNumberOfBonusSymbolsLanded;
        /// <summary>
        /// Reel index returned by the math model's GetWildReel, refreshed in ReplaceWildReelFrame
        /// at spin start.
        /// </summary>
        int                                             _iWildReelID;
        int                                             _iWildCheatBuutonIndex;
        /// <summary>
        /// Forced wild reel for the cheat. -1 means off, and 0 to 4 select a reel.
        /// </summary>
        int                                             _iCheatWildReel;
        /// <summary>
        /// Free spins awarded in the current free-spin session. It starts at 5 on trans-in, grows
        /// with each retrigger and is held at 50 at most. It is not reset per spin.
        /// </summary>
        int                                             _iRetriggerAwarded;
        /// <summary>
        /// Set when a retrigger bonus is queued this spin. It makes AddPostPayBonusRoundsToQueue
        /// show the retrigger line instead of ending free spins.
        /// </summary>
        bool                                            _bHasRetriggered;
        /// <summary>
        /// Set once two bonus reels have landed, and read by StartAnticipationSound.
        /// </summary>
        bool                                            _bIsAnticpationNeeded;
        /// <summary>
        /// Set after the last line of the first pass through the winning lines, so later passes
        /// replay animations silently.
        /// </summary>
        bool                                            _bIsPayLinesRepeating;
        /// <summary>
        /// Set when the line being shown is the last in the list. Once set, the next shown line
        /// marks the cycle as repeating.
        /// </summary>
        bool                                            _bIsLastPayLine;
        /// <summary>
        /// Credits of the top line after DoResortWinningLines, or 0 when there is no line win. It
        /// gates symbol sounds and the free-spin delay bonus.
        /// </summary>
        long                                            _lHighestPay_PayLine;

        /// <summary>
        /// Multiplier on the total bet. A win of at least 20 times the total bet, and at least 500,
        /// is a big win.
        /// </summary>
        private const long _BIG_WIN_THRESHOLD = 20;
        /// <summary>
        /// Symbol type whose sound played last. A following top-paying line of the same type stays
        /// silent. -1 means none.
        /// </summary>
        int                                             _iPreviousWinningSymbolTypeIndex;
        /// <summary>
        /// Makes the free-spin scatter sound play only once per spin.
        /// </summary>
        bool                                            _bIsScatterRepeating;
        /// <summary>
        /// Spins granted by the latest retrigger, shown as the count in ShowRetriggerPayLine. It is
        /// reset to 0 each spin.
        /// </summary>
        int                                             _iRetriggerCount;
        /// <summary>
        /// Set by DoSkillStop for the current spin so that later reel landings do not restart the
        /// anticipation sound.
        /// </summary>
        bool                                            _bIsSkillStopDone;
        #endregion

        #region Constructor
        /// <summary>
        /// Bonsai Garden SlotGame constructor.
        /// </summary>
        public BonsaiGardenSlotGame() : base() { }
        #endregion

        #region Slot game init Handlers
        /// <summary>
        /// Initializes the pre asset variables.
        /// </summary>
        public override void InitPreAssetVariables()
        {
            // Base defaults are applied first and then overridden here: 30 paylines, all of them
            // bet, at the configured default bet per line.
            base.InitPreAssetVariables();
            m_iFeatureBet = 0;
            m_iNumberOfPaylines = 30;     
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
            // Per-game state that must exist before the first spin. The previous symbol type
            // starts at -1 so the first winning line always qualifies for its sound.
            _storyboardMusicSelector = new RandomWithoutRepeat(0, 9);
            _iPreviousWinningSymbolTypeIndex = -1;
            _iRetriggerCount = 0;
        }

        /// <summary>
        /// Initialize the Asset Bundles.
        /// </summary>
        /// <param name="pLoadedBundles"></param>
        /// <param name="stageWidth"></param>
        /// <param name="stageHeight"></param>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            // The dictionary indexer throws KeyNotFoundException if this bundle key was not
            // loaded.
            _assetMap_Game = new BonsaiGardenAssetMap(pLoadedBundles["BonsaiGarden.unity3d"], stageWidth, stageHeight);
        }

        /// <summary>
        /// Initializing the MathModel.
        /// </summary>
        public override void InitMathModel()      
        {
			// Must come after InitAssetBundles, because the math loader is taken from the asset
			// map.
			mathModel = new BonsaiGardenMathModel();
            mathModel.SetMathLoader(_assetMap_Game.mathLoader_CosmicPiggy);
            mathModel.InitMathVars();
        }

        /// <summary>
        /// Initialize the PaylineRenderer.
        /// </summary>
        public override void InitPaylineRenderer()
        {
            pPaylineConfiguration = new BonsaiGardenPaylineConfiguration();
        }

        /// <summary>
        /// Create HydraSymbol from Bundles.
        /// </summary>
        protected override void InitSymbolLists()
        {
            // Creates 12 symbols for each table, all sized from coord 6. Each symbol gets its pays
            // from the math model, so mathModel must already exist.
            int                 i = 0;            
            int                 iNumberOfSymbolsToMake = 12;
            _symbols_BaseGameSymbols                   = new HydraSymbol[iNumberOfSymbolsToMake];
            _symbols_FreeGameSymbols = new HydraSymbol[iNumberOfSymbolsToMake];
            PhantomRect         dim = GetRectForCoord(6);

            HydraSymbol pSymbol;
            for (i = 0; i < iNumberOfSymbolsToMake; i++)
            {
                pSymbol = new HydraSymbol(i, _assetMap_Game.animTileMaps_BaseGameSymbols[i], dim.w, dim.h);
                // Both tables share the same pay arrays from the math model, except bonus symbol
                // 11 in free spins, which is overridden below.
                pSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                _symbols_BaseGameSymbols[i] = pSymbol;

                pSymbol = new HydraSymbol(i, _assetMap_Game.animTileMaps_FreeGameSymbols[i], dim.w, dim.h);
                pSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                _symbols_FreeGameSymbols[i] = pSymbol;
            }

            // symbol 0 is Wild
            _symbols_BaseGameSymbols[0].SetWildBehavior(true, true);
            // symbol 11 is Bonus
            _symbols_BaseGameSymbols[11].SetIsBonusSymbol(true);
            // symbol 11 is Scatter
            _symbols_BaseGameSymbols[11].SetIsScatterSymbol(true);
            // Only the base-game bonus symbol gets this 2300 animation duration.
            _symbols_BaseGameSymbols[11].SetAnimationDuration(2300);

            // same rules apply to free spins.
            _symbols_FreeGameSymbols[0].SetWildBehavior(true, true);
            _symbols_FreeGameSymbols[11].SetIsBonusSymbol(true);
            _symbols_FreeGameSymbols[11].SetIsScatterSymbol(true);
            // Replaces the free-spin bonus symbol's pays with five zeros.
            _symbols_FreeGameSymbols[11].SetSymbolPay(new int[5]);
        }

        /// <summary>
        /// Create ReelSets from Bundles.
        /// </summary>
        protected override void InitReelSets()
        {
            // Creating ReelSet For Base Game.
            InitReelSet(
                0,
                m_iBetPerLine,
                _symbols_BaseGameSymbols,
                pPaylineConfiguration.GetPaylineShapes(),
                pPaylineConfiguration.GetPaylineColors(),
                (mathModel as BonsaiGardenMathModel).GetReelProbsForSet(0)
                );

            // Creating ReelSet for Free Spins.
            InitReelSet(
                1,
                m_iBetPerLine,
                _symbols_FreeGameSymbols,
                pPaylineConfiguration.GetPaylineShapes(),
                pPaylineConfiguration.GetPaylineColors(),
                (mathModel as BonsaiGardenMathModel).GetReelProbsForSet(1)
                );

            // setting the state of the ReelSets
            SetReelState(pListReelSets.At(0), true);
        }

        /// <summary>
        /// Initializes a reel set.
        /// </summary>
        /// <param name="iSetID"></param>
        /// <param name="betPerLine"></param>
        /// <param name="symbols"></param>
        /// <param name="paylines"></param>
        /// <param name="paylineColors"></param>
        /// <param name="reelProbs"></param>
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            // Builds one reel set of 5 reels with 3 visible rows each. The set starts inactive and
            // hidden, then is appended to pListReelSets, so the order of InitReelSet calls fixes
            // the set IDs 0 and 1 that GetAppropriateReelSetID relies on.
            BonsaiGardenReelSet pSet;            
            
            // This is just creating a reel set
            int i = 0;
            // The reel set formats win text as cash or credits according to ShowAsCash.
            pSet = new BonsaiGardenReelSet(ShowAsCash);

            // Routes each reel landing back to this class, and asks this class for the payout
            // multiplier (larger in free spins).
            pSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            pSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);

            pSet.SetReelSetID(iSetID);
            pSet.AttachPaylineShapes(paylines);
            pSet.AttachPaylineColors(paylineColors);
            pSet.SetBetPerLine(betPerLine);
            pSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            // Payline cycling uses a non-constant rate.
            pSet.SetUseConstantPaylineCycleRate(false);

            // here we are creating the array of reels
            // for this game, there are 5 reels that hold 3 symbols each, with an extended rect above and below game grid
            HydraSlotReel pReel;
            for (i = 0; i < 5; i++)
            {
                // The true flag and GetRectForReel give each reel an extended rect. Reel i maps to
                // coord i+1, the same mapping GetCoordIndexForWildReel uses for the wild frame.
                pReel = new HydraSlotReel(i, symbols, reelProbs[i], 3, GetRectForReel(i), true);
                pReel.SetBounceEnabled(false);
                // Same speed for every reel of both sets, with no bounce on stop.
                pReel.SetStandardReelSpinSpeed(0.00455f);
                pSet.Add(pReel);
            }

            // set it so the reel set that was just created is deactivated
            // we need to trigger if it's the free spins or not.
            SetReelState(pSet, false);

            // applying some custom sorting logic on the list of winning lines to display.
            if (!bInstaSpinsEnabled)
            {
                // With insta spins on, the custom ordering is skipped, and _lHighestPay_PayLine is
                // then never updated from here.
                pSet.resortWinningLines = DoResortWinningLines;
            }

            // Init runs before the set joins pListReelSets.
            pSet.Init();

            pListReelSets.Add(pSet);
        }

        /// <summary>
        /// Re-sorts the winning lines by credits won, then by winning symbol type, so the highest paying lines are shown first.
        /// </summary>
        /// <param name="pList_Lines">Payload of winning lines that has been obtained from a reel set.</param>
        /// <returns></returns>
        private PhantomArrayList<WinningLineInfo> DoResortWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines)
        {
            // Starts from the base ordering, then reorders in two passes: descending creditsWon,
            // then, among equal credits, ascending first winning symbol type. It also records the
            // top line's credits in _lHighestPay_PayLine.
            pList_Lines = ResortWinningLines(pList_Lines);

            for (int i = 0; i < pList_Lines.Size(); i++)
            {
                for (int j = i + 1; j < pList_Lines.Size(); j++)
                {
                    // Insert at i followed by RemoveAt(j+1) moves element j in front of i. The
                    // original moved from j to j+1 when it was inserted. Example: credits [5, 20,
                    // 10]. At i=0, 20 moves up to give [20, 5, 10]. At i=1, 10 moves up to give
                    // [20, 10, 5].
                    if (pList_Lines.At(i).creditsWon < pList_Lines.At(j).creditsWon)
                    {
                        pList_Lines.Insert(i, pList_Lines[j]);
                        pList_Lines.RemoveAt(j+1);
                    }
                }
            }

            for (int i = 0; i < pList_Lines.Size(); i++)
            {
                long lCredits = pList_Lines.At(i).creditsWon;
                for (int j = i + 1; j < pList_Lines.Size(); j++)
                {
                    long lternateCredits = pList_Lines.At(j).creditsWon;
                    if (lCredits == lternateCredits)
                    {
                        // Ties are broken on the first winning symbol type, lower type first.
                        // Lines with no winning symbol types are left where they are.
                        if (pList_Lines.At(i).winningSymbolTypes.Count > 0 &&
                            pList_Lines.At(j).winningSymbolTypes.Count > 0 &&
                            pList_Lines.At(i).winningSymbolTypes[0] > pList_Lines.At(j).winningSymbolTypes[0])
                        {
                            pList_Lines.Insert(i, pList_Lines[j]);
                            pList_Lines.RemoveAt(j + 1);
                        }
                    }
                }
            }
            
            if(pList_Lines.Count>0)
            {
                // An empty list leaves _lHighestPay_PayLine at its per-spin reset value of 0.
                _lHighestPay_PayLine = pList_Lines.At(0).creditsWon;
            }
            return pList_Lines;
        }

        /// <summary>
        /// Returns the multiplier for the payout.
        /// Typically the multiplier is 1 unless during free spins where the game will return a larger multiplier.
        /// </summary>
        /// <returns>1 in base game, the value specified for base spins</returns>
        public override int GetMultiplierForPayout()
        {
            // The multiplier is chosen per call from the current mode, so a line evaluated in free
            // spins uses the math model's free-spin multiplier.
            if (IsDoingFreeSpins)
                return (mathModel as BonsaiGardenMathModel).GetFSMultiplier();
            else
                return base.GetMultiplierForPayout();
        }
        #endregion

        #region Restore Handlers
        /// <summary>
        /// returns the intro style music specific to this game.
        /// </summary>		
        public override PhantomSample GetIntroMusic() 
        {
            // Same sample that InitPhantomSprites plays on load and that StartStoryboardMusic
            // fades out.
            return _assetMap_Game.sample_CP_GAMEINTRO;
        }
        
        #endregion

        #region Visual Handlers
        /// <summary>
        /// Initializes phantom sprites.
        /// </summary>
        public override void InitPhantomSprites()
        {            
            // Creates every sprite this class draws or uses as a timer. Overlay banners and text
            // start with fade 0 (the last factory argument) and are faded in by the bonus rounds.
            base.InitPhantomSprites();
            _point_MidPoint = new PhantomPoint(0.5f, 0.5f);
            // Animations rest at this point while unused, and ResetPrevPaylineSymbolsAnimation
            // returns them here.
            _point_SymbolsAnimationsInitialPosition = new PhantomPoint(-0.5f, 0.5f);

            spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_BG_Bkg, _point_MidPoint, 1f);
            _sprite_ReelPlateBkgBaseGame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_ReelFrameBkgBaseGame, _point_MidPoint, 1f);
            _sprite_ReelPlateBkgFreeGame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_ReelFrameBkgFreeGame, _point_MidPoint, 1f);
            // The base-game background is shown first. The transitions swap this reference.
            _sprite_ReelPlateBkgToShow = _sprite_ReelPlateBkgBaseGame;
            _sprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_ReelFrame, _assetMap_Game.Coords.GetMidPoint(7), 1f);
            // The wild frame is created invisible. ReplaceWildReelFrame fades it in at the wild
            // reel on the first non-insta spin.
            _sprite_WildReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_WildReelFrame, _point_MidPoint, 0);
            _sprite_DummyBonusTimer = new PhantomSprite();
            _sprite_AnticipationDummyTimer = new PhantomSprite();

            // Five slots, one per reel, since a payline or scatter display covers at most one
            // symbol per reel here.
            _sprites_CurrentPaylineSymbolAnimations = new PhantomSprite[5];
            _rects_PaylineSymbolClipRects = new PhantomRect[5];

            // Needs _point_SymbolsAnimationsInitialPosition, which is set above.
            AssignSymbolAnimations();
            _assetMap_Game.sample_CP_GAMEINTRO.Play();

            // Free Spins
            _sprite_BonusTriggeredBanner = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_BonusTriggeredBanner, _assetMap_Game.Coords.GetMidPoint(0), 0);
            _sprite_BonusTriggeredCountText = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_OverlaysFont, _assetMap_Game.Coords.GetMidPoint(9), 0, string.Empty, 1);
            // Fixed at "5" because a base-game trigger always awards 5 spins in
            // GetNumberOfFreeSpinsAwarded.
            _sprite_BonusTriggeredCountText.SetText("5");
            // Singular and plural retrigger banners, both at coord 8. InitFSRetrigger picks one by
            // the awarded count.
            _sprites_RetriggerBanner = new PhantomSprite[2];
            _sprites_RetriggerBanner[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComps_RetriggerBanner[0], _assetMap_Game.Coords.GetMidPoint(8), 0);
            _sprites_RetriggerBanner[1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComps_RetriggerBanner[1], _assetMap_Game.Coords.GetMidPoint(8), 0);
            _sprite_RetriggerCountText = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_OverlaysFont, _assetMap_Game.Coords.GetMidPoint(10), 0, string.Empty, 1);

            _sprite_TallyBanner = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_TallyBanner, _assetMap_Game.Coords.GetMidPoint(0), 0);
            _sprite_TallyWinText = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_OverlaysFont, _assetMap_Game.Coords.GetMidPoint(9), 0, string.Empty, 1);
            _sprite_PaylineWinAmountText = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_PaylineWinsFont, _point_MidPoint, 0, string.Empty, 1);
            _sprite_FS_TransitionScreen = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_FS_IntroScreen, _point_MidPoint, 0);
            // Timer-only sprites that are never drawn. UpdateGameObjects updates them every frame.
            _sprite_DummyTimer = new PhantomSprite();
            _sprite_DelayDummyBonusTimer = new PhantomSprite();
        }

        /// <summary>
        /// Initialize the PostAssetVariables.
        /// </summary>
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();

            // -1 turns the forced-wild cheat off, and 0 starts the free-spin award total for a
            // fresh session.
            _iCheatWildReel = -1;       
            _iRetriggerAwarded = 0;
        }

        /// <summary>
        /// Resets the spin based variables.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            // Per-spin state. _iRetriggerAwarded and _iCurrentReelSpinTrack are left out on
            // purpose, because they must survive across spins.
            _iNumberOfBonusSymbolsLanded = 0;
            _bIsAnticpationNeeded = false;
            _bHasRetriggered = false;
            _bIsLastPayLine = false;
            _bIsPayLinesRepeating = false;
            _iPreviousWinningSymbolTypeIndex = -1;
            _lHighestPay_PayLine = 0;
            _bIsScatterRepeating = false;
            // The retrigger count is cleared so a spin without a retrigger shows no stale count.
            _iRetriggerCount = 0;
            _bIsSkillStopDone = false;
        }

        /// <summary>
        /// Function called when spinning reels.
        /// </summary>
        public override void SpinActiveReels()
        {
            // Calling the base layer.
            base.SpinActiveReels();

            // The wild reel is read after the base spin call. With insta spins the frame is not
            // moved.
            if (!bInstaSpinsEnabled)
            {
                ReplaceWildReelFrame();
            }
        }

        /// <summary>
        /// Initialize the slot celebration manager.
        /// </summary>
        public override void InitCelebrations()
        {
            base.InitCelebrations();
            // Celebrations use this game's bang-up and stinger samples. The bang-up level is not
            // allowed to change with bet level.
            pSlotCelebrationManager = new BonsaiGardenSlotCelebrations(ShowAsCash);
            pSlotCelebrationManager.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);
            pSlotCelebrationManager.InitBaseSamples(_assetMap_Game.samples_Bangups, _assetMap_Game.samples_Stingers);
            pSlotCelebrationManager.InitWinFonts(
                _assetMap_Game._font_OverlaysFont,
                null,           // Pass null in order to use _asssetMap._font_OverlaysFont
                _assetMap_Game.Coords.GetRect(11),
                _assetMap_Game.Coords.GetRect(11)
                );

            // Threshold 1 uses the same multiplier as BigWinThresholdMet, so the celebration tier
            // and the big-win bonus agree on the 20x boundary.
            pSlotCelebrationManager.SetThreshold(1, _BIG_WIN_THRESHOLD);

            (pSlotCelebrationManager as BonsaiGardenSlotCelebrations).SetBigWinAssets(_assetMap_Game.aeComp_BigWin, _assetMap_Game.sample_wintune_with_fireworks);

            // The win amount text is not faded.
            pSlotCelebrationManager.SetWinAmountFadeLevel(0);

            const int iNoWin = 0;
            const int iSmallWins = 10;
            const int iMediumWins = 100;
            const int iLargeWins = 1000;

            // Win tiers paired by index with the durations below. A tier-10 win uses 1828, and a
            // tier-1000 win uses 11500.
            int[] wins = new int[]  {   iNoWin
                                        ,iSmallWins
                                        ,iMediumWins
                                        ,iLargeWins
                                     };

            // Count-up durations matching each tier above, in the same order.
            float[] durations = new float[] { 337f
                                                ,1828f
                                                ,4868f
                                                ,11500f
                                            };

            pSlotCelebrationManager.SetWinAmountsAndCountupDurations(wins, durations);

            // Free Spin Samples            
            pSlotCelebrationManager.InitFreeSpinSamples(_assetMap_Game.sample_FREESPIN_MUSIC, _assetMap_Game.sample_FS_ROLLUP_LOOP, _assetMap_Game.sample_FS_ROLLUP_SNAP);
        }
        #endregion

        #region Free Spins Handlers
        /// <summary>
        /// Represents callback from HydraSlotReel when control has been given back to the player - it has landed a symbol.
        /// </summary>
        /// <param name="iReelSetID">The set instance ID of the provided reelset</param>
        /// <param name="iReelID"></param>
        public override void HandleReelLandedEvent(int iReelSetID, int iReelID)
        {
            // Called for every reel that lands. In order, it counts bonus symbols and plays
            // landing sounds, stops the next reel with a short or long wait, or, on the last reel,
            // starts the wild frame and clears the cheat, and then may queue anticipation audio.
            if (!bInstaSpinsEnabled)
            {
                HandlePossibilityOfBonusSymbolLanding(iReelSetID, iReelID);
                // reel stop sample
                _assetMap_Game.sample_RSTOP2.Play();     
            }

            // Once two bonus reels have landed in the base game, the next reel gets the longer
            // 1150 stop value instead of 80, unless the next reel is the wild reel. Example: bonus
            // symbols on reels 0 and 1 with the wild on reel 3 give reel 2 the value 1150, and
            // reel 3 gets 80. With insta spins the counter never rises, so the 80 path is always
            // taken.
            if (_iNumberOfBonusSymbolsLanded >= 2 && iReelID < 4 && iReelID != _iWildReelID - 1 && !IsDoingFreeSpins)
            {
               
                pListReelSets.At(iReelSetID).StopReel(iReelID + 1, 1150);
            }
            else if (iReelID < 4)
            {
                // Make the next reel stop
                pListReelSets.At(iReelSetID).StopReel(iReelID + 1, 80);
            }
            else if (!bInstaSpinsEnabled)
            {
                // Handling the wild reel frame.                
                _sprite_WildReelFrame.StartAnimation();
                // Resetting the cheat to -1.
                _iCheatWildReel = -1;       
                // Refreshing the cheat button with new text.
                RefreshWildCheat();
            }

            // Skill stop suppresses anticipation for the rest of the spin.
            if(_iNumberOfBonusSymbolsLanded >= 2 && !IsDoingFreeSpins && !bInstaSpinsEnabled && !_bIsSkillStopDone)
            {
                _bIsAnticpationNeeded = true;
                // Handling of anticipation sound.
                StartAnticipationSound(iReelSetID, iReelID);
            }
        }

        /// <summary>
        /// Starts the storyboard music.
        /// </summary>
        /// <param name="fFadeInTime"></param>
        public override void StartStoryboardMusic(float fFadeInTime)
        {
            if (!IsDoingFreeSpins)
            {
                // Each base spin picks a track. Free spins keep their own music from the
                // celebration manager.
                _iCurrentReelSpinTrack = _storyboardMusicSelector.GetNextIndex();
                _assetMap_Game.samples_ReelSpin[_iCurrentReelSpinTrack].Play();
                
                // Stopping the intro Music.
                FadeOutIntro(500);              
            }
        }

        /// <summary>
        /// Stops the storyboard music.
        /// </summary>
        /// <param name="fFadeOutTime"></param>
        public override void StopStoryboardMusic(float fFadeOutTime)
        {
            // Fades the track picked by the last base spin, only if it is still playing.
            if (_assetMap_Game.samples_ReelSpin[_iCurrentReelSpinTrack] != null)
            {
                if (_assetMap_Game.samples_ReelSpin[_iCurrentReelSpinTrack].IsPlaying(0))
                    _assetMap_Game.samples_ReelSpin[_iCurrentReelSpinTrack].SetFadeOut(fFadeOutTime, -1f, 8);
            }
        }

        /// <summary>
        /// Line Awards within the reel game are shown up one by one, and a winning line is played.
        /// </summary>
        /// <param name="e"></param>
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            // Clears the previous line's animations and amount before the line at
            // currentShowingIndex is shown. Standard lines animate per payline position, while
            // scatter and bonus lines animate per reel.
            if (!bInstaSpinsEnabled)
            {
                ResetPrevPaylineSymbolsAnimation();
                ResetPrevPaylineWinAmountText();
            }

            SlotEventShowWinningLine eWinLine = e as SlotEventShowWinningLine;
            WinningLineInfo pWinning = eWinLine.winningLines.At(eWinLine.currentShowingIndex);

            // When the last line is reached, the next SetPaylineSymbolsToAnimate marks cycling as
            // repeating.
            if(eWinLine.winningLines.Count - 1 == eWinLine.currentShowingIndex)//Is last Payline
            {
                _bIsLastPayLine = true;
            }

            if (!bInstaSpinsEnabled)
            {
                // With insta spins no animation is started, but _bIsLastPayLine is still tracked.
                if (pWinning.winningLineType == WinningLineTypes.STANDARD)
                {
                    SetPaylineSymbolsToAnimate(pWinning);
                }
                else if (pWinning.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS || pWinning.winningLineType == WinningLineTypes.BONUS)
                {
                    SetScatterSymbolsToAnimate(pWinning);
                }
            }
        }

        /// <summary>
        /// End paylines.
        /// </summary>
        protected override void EndPaylineCycling()
        {
            // The base cleanup runs first, then this game's animations and amount text are hidden.
            base.EndPaylineCycling();
            if (!bInstaSpinsEnabled)
            {
                ResetPrevPaylineSymbolsAnimation();
                ResetPrevPaylineWinAmountText();
            }
        }

        /// <summary>
        /// DoSkillStop()
        /// </summary>
        public override void DoSkillStop()
        {
            // Marks the skill stop so HandleReelLandedEvent stops starting anticipation. A wind-up
            // already playing is faded over 100 and its queued fade-out is dropped.
            base.DoSkillStop();

            _bIsSkillStopDone = true;
            if (_assetMap_Game.sample_WIND_UP2.IsPlaying())
            {
                _assetMap_Game.sample_WIND_UP2.SetFadeOut(100);
                _sprite_AnticipationDummyTimer.ClearActionsQueue();
            }
        }

        /// <summary>
        /// Updates opened or closed state of the reels based on user input, and snaps them shut when appropriate.
        /// </summary>
        /// <param name="mousePos"></param>
        protected override void HandleDraggingReels(PhantomPoint mousePos) 
        {
            // Dragging is ignored until every winning line has been shown and the base-game bonus
            // animation in slot 0 has finished.
            if (_sprites_BGSymbolAnimations[11][0] != null)
            {
                if (!GetAppropriateReelSet().HasShownAllWinningPaylines() || _sprites_BGSymbolAnimations[11][0].GetAEComp().IsAnimating())
                    return;
            }

            base.HandleDraggingReels(mousePos);

            // Any line animation still showing is cleared after the base drag handling.
            ResetPrevPaylineSymbolsAnimation();
        }

        /// <summary>
        /// Returns the appropriate reel set.
        /// </summary>
        /// <returns></returns>
        private HydraReelSet GetAppropriateReelSet()
        {
            // Set 1 in free spins, set 0 otherwise.
            return pListReelSets.At(GetAppropriateReelSetID());
        }
        #endregion

        #region Cheat Handlers
        /// <summary>
        /// Initializes the CheatWindow.
        /// </summary>
        protected override void InitCheatWindow()
        {
            // Adds a free-spin cheat for both reel sets that puts a bonus symbol on every reel,
            // and three custom buttons: end free spins, cycle the forced wild reel, and force a
            // wild line.
            base.InitCheatWindow();

            int i = 0;
            int j = 0;
            // create the tap level and free spins cheat arrays with associated bounds.
            int[][][] FSCheat = HydraUtil.CreateActiveReelStops(2, 5);

            // set the free spin level values
            for(j = 0; j < 2; j++)
            {
                // Each reel of each set gets a stop that lands symbol 11 in a random visible row.
                for (i = 0; i < 5; i++)
                {
                    // first level of array is tap level, second is id of the reel, thrid is the actual reel stop
                    FSCheat[j][i][0] = GetBonusReelStop(j, i);
                }   
            }

            // Activate the cheat with the reel arrays.
            pCheatWindow.ActivateFreeSpinCheat(FSCheat);

            // Adding Custom Cheats.
            pCheatWindow.AddCustomCheat("Kill Free Spins", Cheat_KillFreeSpins, true);
            // The button index is captured right after adding, so RefreshWildCheat can retitle
            // this button later.
            pCheatWindow.AddCustomCheat("Force Wild Reel: Off", ForceWildReel, true);
            _iWildCheatBuutonIndex = pCheatWindow.GetLastCustomButtonIndex();
            RefreshWildCheat();
            pCheatWindow.AddCustomCheat("TriggerWildPayline", TriggerWildSymbolsPayline, true);
        }

        /// <summary>
        /// Get Bonus Reel Stop.
        /// </summary>
        /// <param name="iReelSetIndex"></param>
        /// <param name="ReelIndex"></param>
        /// <returns></returns>
        private int GetBonusReelStop(int iReelSetIndex, int ReelIndex)
        {
            // UnityEngine.Random.Range with int bounds excludes the maximum, so the bonus symbol
            // lands in row 1 or row 2.
            int iBonusReelStop = pListReelSets.At(iReelSetIndex).GetReel(ReelIndex).GetRandomReelStopForDesiredLandingSymbolInPosition(11, UnityEngine.Random.Range(1, 3));

            return iBonusReelStop;
        }

        /// <summary>
        /// Kills the Free Spins
        /// </summary>
        /// <param name="e"></param>
        private void Cheat_KillFreeSpins(ButtonEvent e)
        {
            // if doing free spins, bang a button to skip the free spins and go straight to the payout status.
            if (AreAnyReelsSpinning())
                SetNumberOfFreeSpins(0);
            else
                SetNumberOfFreeSpins(1);
        }

        /// <summary>
        /// GHL-10659. Forces the wild reel to the indicated position
        /// </summary>
        /// <param name="e"></param>
        private void ForceWildReel(ButtonEvent e)
        {
            // forward the force wild spin cheat
            _iCheatWildReel++;
            // Steps through -1, 0, 1, 2, 3, 4 and back to -1. Values 0 to 4 are the reel indices
            // and -1 is off. The math model is told on every press.
            int iNumReels = 4;
            if(_iCheatWildReel > iNumReels)
            {
                _iCheatWildReel = -1;
            } 
            
            (mathModel as BonsaiGardenMathModel).SetCheatWildReel(_iCheatWildReel);

            RefreshWildCheat();
        }

        // Reflect the new forced wild cheat that was triggered
        private void RefreshWildCheat()
        {
            // Shows "Off" for -1, otherwise the forced reel index.
            pCheatWindow.SetCheatText(_iWildCheatBuutonIndex, "Force Wild Reel: " + (_iCheatWildReel == -1 ? "Off" : _iCheatWildReel.ToString()));
        }

        /// <summary>
        /// Cheats a wild symbol payline.
        /// </summary>
        /// <param name="e"></param>
        private void TriggerWildSymbolsPayline(ButtonEvent e)
        {
            // Pins the forced wild to the model's current wild reel. It then builds reel stops
            // that put symbol 0 in row 1 of all five reels of the active set, arms them and
            // requests a repeat bet so the cheated spin starts at once.
            int         i = 0;            
            int[][][]	cheat = HydraUtil.CreateActiveReelStops(2, 5);

            (mathModel as BonsaiGardenMathModel).SetCheatWildReel((mathModel as BonsaiGardenMathModel).GetWildReel());
            RefreshWildCheat();

            for (i = 0; i < 5; i++)
            {
                // Only the active set's row of the 2x5 stop array is filled and used.
                cheat[GetAppropriateReelSetID()][i][0] = pListReelSets.At(GetAppropriateReelSetID()).GetReel(i).GetRandomReelStopForDesiredLandingSymbolInPosition(0, 1);
            }

            pListReelSets.At(GetAppropriateReelSetID()).CheatAllReels(cheat[GetAppropriateReelSetID()]);
            pListReelSets.At(GetAppropriateReelSetID()).SetReelsToCheat();
            // The broadcast starts the spin that consumes the armed stops.
            SlotEventDispatcher.Broadcast(new SlotEventRequestRepeatBetExternal());
        }
        #endregion

        #region Payout
        /// <summary>
        /// Adds the bonus rounds like free spins to the payment Queue.
        /// </summary>
        /// <param name="theQueue"></param>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // The base game queues trans-in (91) and then the free-spin award (92). In free spins
            // a trigger queues retrigger (93) only while fewer than 50 spins have been awarded. A
            // big win (96) is checked separately, and it never fires in free spins.
            if (IsFreeSpinTriggerConditionsMet())
            {
                if (!IsDoingFreeSpins)
                {
                    AddTransInBonusToQueue(theQueue);
                    AddFreeSpinsBonusToQueue(theQueue);
                }
                else if(_iRetriggerAwarded < 50)
                {
                    // Set before queuing so AddPostPayBonusRoundsToQueue on the same spin shows
                    // the retrigger line and does not end free spins.
                    _bHasRetriggered = true;
                    AddRetriggerBonusToQueue(theQueue);               
                }
            }

            // Big wins are not queued under insta spins.
            if (IsBigWinTriggerConditionMet() && !bInstaSpinsEnabled)
            {
                AddBigWinnerToQueue(theQueue);
            }
        }

        /// <summary>
        /// Adds Bonus Rounds To Queue Post Payout
        /// </summary>
        /// <param name="theQueue"></param>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Up to three post-pay rounds. When no spins are left and none were retriggered,
            // trans-out (95) and then tally (94) are queued. A retrigger queues its line (97).
            // With no retrigger and no line pay, the delay round (98) is queued, which can follow
            // 95 and 94 on the final spin.
            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !_bHasRetriggered)
            {
                AddTransOutBonusToQueue(theQueue);
                AddTallyBonusToQueue(theQueue);
            }
            
            if (IsDoingFreeSpins && _bHasRetriggered)
            {
                AddRetriggerPayLineToQueue(theQueue);
            }

            // _lHighestPay_PayLine is 0 when no line paid, so the delay round fills the pause a
            // line display would otherwise give.
            if (IsDoingFreeSpins && !_bHasRetriggered && _lHighestPay_PayLine == 0)
            {
                AddDelayDummyBonusToQueue(theQueue);
            }
        }

        /// <summary>
        /// Adds TransIn Free Spin to the queue.
        /// </summary>
        /// <param name="theQueue"></param>
        private void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Bonus 91. It does not show a payline, but it builds the bonus-symbol line so
            // InitFSTransIn can broadcast it.
            BonusInformation        pBonus = new BonusInformation();
            pBonus.bHideHUDItems = false;
            pBonus.bNeedsToShowPaylineInfo = false;
            pBonus.bNeedToShowTriggeredText = true;
            pBonus.eTaskType = BonusRoundTasks.BONUS;

            // set the appropriate details for this round in particular
            pBonus.iUniqueID = 91;
            pBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonus.iUniqueID);
            pBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonus.iUniqueID);
            // Runs outside the payout task queue, while the free-spin award (92) uses it.
            pBonus.m_bUsePayoutTaskQueue = false;

            // create an empty line info so that we can enable flashing.
            pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            // bNeedsToShowPaylineInfo is false here, so the line is stored on the bonus but not
            // added to the reel set.
            SetWinningLinesForBonus(pBonus, GetAppropriateReelSetID());

            AddBonusToQueue(pBonus, theQueue);
        }

        /// <summary>
        /// Adds Free spins Bonus To Queue.
        /// </summary>
        /// <param name="theQueue"></param>
        private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Bonus 92. It carries the spin count from GetNumberOfFreeSpinsAwarded and adds the
            // bonus-symbol line to the active reel set.
            BonusInformation  pBonus = new BonusInformation();
            pBonus.bHideHUDItems = false;
            pBonus.bNeedsToShowPaylineInfo = true;
            pBonus.bNeedToShowTriggeredText = true;
            pBonus.eTaskType = BonusRoundTasks.FREE_SPINS;

            // set the appropriate details for this round in particular
            pBonus.iUniqueID = 92;
            pBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonus.iUniqueID);
            pBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonus.iUniqueID);
            pBonus.m_bUsePayoutTaskQueue = true;
            // In the base game this is always 5.
            pBonus.iFreeSpinCount = GetNumberOfFreeSpinsAwarded(GetAppropriateReelSetID());

            pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            SetWinningLinesForBonus(pBonus, GetAppropriateReelSetID());
            AddBonusToQueue(pBonus, theQueue);
        }

        /// <summary>
        /// Add Retrigger Bonus To Queue.
        /// </summary>
        /// <param name="theQueue"></param>
        private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Bonus 93. No line is built, because InitFSRetrigger and the later retrigger line
            // (97) handle the display.
            BonusInformation          pBonus = new BonusInformation();
            pBonus.bHideHUDItems = false;
            pBonus.bNeedsToShowPaylineInfo = false;
            pBonus.bNeedToShowTriggeredText = true;
            pBonus.eTaskType = BonusRoundTasks.BONUS;

            // set the appropriate details for this round in particular
            pBonus.iUniqueID = 93;
            pBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonus.iUniqueID);
            pBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonus.iUniqueID);
            pBonus.m_bUsePayoutTaskQueue = false;

            // create an empty line info so that we can enable flashing.
            pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(pBonus, theQueue);
        }       

        /// <summary>
        /// Add Tally Bonus To Queue
        /// </summary>
        /// <param name="theQueue"></param>
        private void AddTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Bonus 94. It shows the total free-spin win, restores the base reels and stops the
            // free-spin music.
            BonusInformation pBonus = new BonusInformation();
            pBonus.bHideHUDItems = false;
            pBonus.bNeedsToShowPaylineInfo = false;
            pBonus.bNeedToShowTriggeredText = false;
            pBonus.eTaskType = BonusRoundTasks.BONUS;

            // set the appropriate details for this round in particular
            pBonus.iUniqueID = 94;
            pBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonus.iUniqueID);
            pBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonus.iUniqueID);
            pBonus.m_bUsePayoutTaskQueue = false;

            // create an empty line info so that we can enable flashing.
            pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(pBonus, theQueue);
        }

        /// <summary>
        /// Adds transOut bonus To Queue
        /// </summary>
        /// <param name="theQueue"></param>
        private void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Bonus 95. It waits 2000 and then plays the congratulations sample.
            BonusInformation pBonus = new BonusInformation();
            pBonus.bHideHUDItems = false;
            pBonus.bNeedsToShowPaylineInfo = false;
            pBonus.bNeedToShowTriggeredText = false;
            pBonus.eTaskType = BonusRoundTasks.BONUS;

            // set the appropriate details for this round in particular
            pBonus.iUniqueID = 95;
            pBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonus.iUniqueID);
            pBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonus.iUniqueID);
            pBonus.m_bUsePayoutTaskQueue = false;

            // create an empty line info so that we can enable flashing.
            pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(pBonus, theQueue);
        }

        /// <summary>
        /// Add Earned Spin Payline or retrigger PayLine
        /// </summary>
        /// <param name="theQueue"></param>
        private void AddRetriggerPayLineToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Bonus 97. It broadcasts a synthetic line announcing the extra spins.
            BonusInformation pBonus = new BonusInformation();
            pBonus.bHideHUDItems = false;
            pBonus.bNeedsToShowPaylineInfo = false;
            pBonus.bNeedToShowTriggeredText = false;
            pBonus.eTaskType = BonusRoundTasks.BONUS;

            // set the appropriate details for this round in particular
            pBonus.iUniqueID = 97;
            pBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonus.iUniqueID);
            pBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonus.iUniqueID);
            pBonus.m_bUsePayoutTaskQueue = false;

            // create an empty line info so that we can enable flashing.
            pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(pBonus, theQueue);
        }

        /// <summary>
        /// Adds delay dummy bonus.
        /// </summary>
        /// <param name="theQueue"></param>
        private void AddDelayDummyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Bonus 98. It only waits 1000 before payout resumes.
            BonusInformation pBonus = new BonusInformation();
            pBonus.bHideHUDItems = false;
            pBonus.bNeedsToShowPaylineInfo = false;
            pBonus.bNeedToShowTriggeredText = false;
            pBonus.eTaskType = BonusRoundTasks.BONUS;

            // set the appropriate details for this round in particular
            pBonus.iUniqueID = 98;
            pBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonus.iUniqueID);
            pBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonus.iUniqueID);
            pBonus.m_bUsePayoutTaskQueue = false;

            // create an empty line info so that we can enable flashing.
            pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(pBonus, theQueue);
        }

        /// <summary>
        /// Sets the Winning Lines for bonus.
        /// </summary>
        /// <param name="pBonusInfo"></param>
        /// <param name="iSetIDToQuery"></param>
        private void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
        {
            // Scans the visible rows of every reel in the given set and collects each bonus symbol
            // into a fresh line of the bonus's type. The line gets an orange paybox, is added to
            // the reel set only when the bonus shows payline info, and always replaces
            // pBonusInfo.line.
            PhantomArrayList<HydraSymbol>       pWinningSymbols = new PhantomArrayList<HydraSymbol>();
            HydraSymbol                 pSymbol = null;
            int                         i, j;
            WinningLineInfo             pWinningLine = new WinningLineInfo();
            pWinningLine.winningLineType = pBonusInfo.line.winningLineType;

            for (i = 0; i < pListReelSets[iSetIDToQuery].GetNumberOfReels(); i++)
            {
                // Rows are 1 to the visible count inclusive. Row 0 and the row after the last are
                // the extended rows outside the 3-row grid.
                for (j = 1; j < pListReelSets[iSetIDToQuery].GetNumberOfVisibleRowsForReel(i)+1; j++)
                {
                    pSymbol = pListReelSets[iSetIDToQuery].GetHydraSymbolImage(i, j);

                    if (pSymbol.IsBonusSymbol())
                    {
                        pWinningLine.AddSymbolOfInterest(i, j);
                        pWinningLine.SetWinningHydraSymbol(pSymbol);
                        pWinningSymbols.Add(pSymbol);
                    }
                }
            }

            pWinningLine.winningSymbolCount = pWinningSymbols.Size();
            pWinningLine.SetSymbolsInPayline(pWinningSymbols);
            // 255 / 255 is integer division and gives 1, so the alpha is full.
            pWinningLine.payboxColor = new PhantomColor((float)253 / 255, (float)140 / 255, (float)0 / 255, 255 / 255);
            
            if (pBonusInfo.bNeedsToShowPaylineInfo)
                pListReelSets[iSetIDToQuery].AddWinningLine(pWinningLine);

            // InitFSTransIn later reads this line back from the first task in the queue.
            pBonusInfo.line = pWinningLine;
        }

        /// <summary>
        /// Gets the Total number of Bonus symbols 
        /// </summary>
        /// <param name="iSetID"></param>
        /// <returns></returns>
        private int GetTotalNumberOfBonusSymbolsOnReels(int iSetID)
        {
            // Sum over all reels of the visible bonus symbols. The trigger and the free-spin award
            // both use it.
            int i = 0;
            int iNumOfBonusSymbols = 0;

            for (i = 0; i < pListReelSets[iSetID].GetNumberOfReels(); i++)
            {
                iNumOfBonusSymbols += GetNumberOfBonusSymbolsOnReel(iSetID, i);
            }

            return iNumOfBonusSymbols;
        }

        /// <summary>
        /// Gets number of Bonus symbols on reel
        /// </summary>
        /// <param name="iSetID"></param>
        /// <param name="iReelID"></param>
        /// <returns></returns>
        private int GetNumberOfBonusSymbolsOnReel(int iSetID, int iReelID)
        {
            int i = 0;
            int iNumberOfBonusSymbols = 0;

            // Counts only rows 1 to 3 of the reel, skipping the extended rows.
            for (i = 1; i < pListReelSets[iSetID].GetNumberOfVisibleRowsForReel(iReelID)+1; i++)
            {
                HydraSymbol pSymbol = pListReelSets[iSetID].GetHydraSymbolImage(iReelID, i);

                if (pSymbol.IsBonusSymbol())
                {
                    iNumberOfBonusSymbols++;
                }
            }

            return iNumberOfBonusSymbols;
        }

        /// <summary>
        /// Gets Time to show triggered for bonus.
        /// </summary>
        /// <param name="iBonusID"></param>
        /// <returns></returns>
        private float GetTimeToShowTriggeredForBonus(int iBonusID)
        {
            // Every listed ID and the default return 10.
            switch (iBonusID)
            {
                case 91:
                    return 10;
                case 92:
                    return 10;
                case 95:
                    return 10;
                case 93:
                    return 10;
                case 94:
                    return 10;
                case 96:
                    return 10;
                case 97:
                    return 10;
                case 98:
                    return 10;
                default:
                    return 10;
            }
        }

        /// <summary>
        /// Gets Time to transition out of for bonus.
        /// </summary>
        /// <param name="iBonusID"></param>
        /// <returns></returns>
        private float GetTimeToTransitionOutOfForBonus(int iBonusID)
        {
            switch (iBonusID)
            {
                case 92:
                    return 10;
                case 91:
                    return 10;
                case 95:
                    return 10;
                case 93:
                    return 10;
                case 94:
                    return 10;
                case 96:
                    return 10;
                case 97:
                    return 10;
                case 98:
                    return 10;
                default:
                    // Only IDs not listed reach this branch: 10 with insta spins, otherwise 3000.
                    return bInstaSpinsEnabled ? 10 : 3000;
            }
        }

        /// <summary>
        /// Gets number of free spins awarded.
        /// </summary>
        /// <param name="iReelSetID"></param>
        /// <returns></returns>
        private int GetNumberOfFreeSpinsAwarded(int iReelSetID)
        {            
            // Decided by the current mode, not by the parameter. The base game awards 5. Free
            // spins award one spin per visible bonus symbol, so 2 bonus symbols retrigger 2 spins.
            // Other set IDs award 0.
            int iNumberOfFreeSpinsAwarded =0 ;
            if (GetAppropriateReelSetID() == 0)
            {
                iNumberOfFreeSpinsAwarded = 5;
            }   
            else if (GetAppropriateReelSetID() == 1)
            {
                iNumberOfFreeSpinsAwarded = GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSetID());
            }

            return iNumberOfFreeSpinsAwarded;
        }

        /// <summary>
        /// Checks weatherFree spin trigger conditions are met or not
        /// </summary>
        /// <returns></returns>
        private bool IsFreeSpinTriggerConditionsMet()
        {
            // The base game needs 3 or more visible bonus symbols. In free spins a single bonus
            // symbol is enough to retrigger.
            bool bIsTriggered = false;

            if (GetAppropriateReelSetID() == 0)
            {
                if (GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSetID()) > 2)
                {
                    bIsTriggered = true;
                }
            }
            else if (GetAppropriateReelSetID() == 1)
            {
                if (GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSetID()) > 0)
                {
                    bIsTriggered = true;
                }
            }

            return bIsTriggered;
        }
        #endregion

        #region Bonus Rounds
        /// <summary>
        /// Initializes the current bonus round.
        /// </summary>
        public override void InitBonus()
        {
            // Dispatches to the per-bonus setup by ID after the base setup. Bonus 92 has no branch
            // here.
            base.InitBonus();

            if (GetCurrentBonusID() == 91)
            {
                InitFSTransIn();
            }
            else if (GetCurrentBonusID() == 93)
            {
                InitFSRetrigger();
            }
            else if (GetCurrentBonusID() == 95)
            {
                InitFSTransOut();
            }
            else if (GetCurrentBonusID() == 94)
            {
                InitFSTallyBonus();
            }
            else if (GetCurrentBonusID() == 96)
            {
                InitBonusBigWin();
            }
            else if (GetCurrentBonusID() == 97)
            {
                InitRetriggerPayline();
            }
            else if (GetCurrentBonusID() == 98)
            {
                InitDelayDummyBonus();
            }
        }

        /// <summary>
        /// Updates the current bonus round.
        /// </summary>
        public override void UpdateBonus()
        {
            // Dispatches to the per-bonus update by ID. Each update polls its timer and calls
            // CheckPayoutStatus when it finishes.
            base.UpdateBonus();

            if (GetCurrentBonusID() == 91)
            {
                UpdateFSTransIn();
            }
            else if (GetCurrentBonusID() == 93)
            {
                UpdateFSRetrigger();
            }
            else if (GetCurrentBonusID() == 95)
            {
                UpdateFSTransOut();
            }
            else if (GetCurrentBonusID() == 94)
            {
                UpdateFSTallyBonus();
            }
            else if (GetCurrentBonusID() == 96)
            {
                UpdateBonusBigWin();
            }
            else if (GetCurrentBonusID() == 97)
            {
                UpdateRetriggerPayline();
            }
             else if (GetCurrentBonusID() == 98)
            {
                UpdateDelayDummyBonus();
            }
        }

        /// <summary>
        /// Initialize Free Spins TransIn.
        /// </summary>
        private void InitFSTransIn()
        {
            // Counts the 5 initial spins toward the 50-spin session cap.
            _iRetriggerAwarded = 5;

            // Re-shows the bonus-symbol line built by AddTransInBonusToQueue, taken from the first
            // task in the relevant queue.
            SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(new PhantomArrayList<WinningLineInfo>() { GetRelevantTaskQueue().First().line }, 0, false));

            SetFreeSpinWinOffset();

            if (!bInstaSpinsEnabled)
            {
                // Start the queued events for Free Spins Trans In...
                // to queue something, just tell hydra when it should happen in the timeline.

                // Here, we tell it the BonusTriggeredBanner should fade in over 200ms, starting in 2000ms of the timeline.
                float fTimeIndex = PhantomUtil.PhantomGetTimeMS();
                // Timeline from now, called t: at t+2000 the banner and count fade in over 200
                // with the congratulations sample; at t+4000 the transition screen appears and
                // starts with its intro sample; at t+4500 the banner fades out.
                fTimeIndex = fTimeIndex + 2000;
                _sprite_BonusTriggeredBanner.QueueFade(fTimeIndex, 0, 1, 200);
                _sprite_BonusTriggeredCountText.QueueFade(fTimeIndex, 0, 1, 200);
                _sprite_BonusTriggeredBanner.QueuePlaySound(fTimeIndex, _assetMap_Game.sample_CONGRATULATIONS);

                fTimeIndex = fTimeIndex + 2000;

                // Fade in fs transition screen in 10 ms, play animation and play sample
                _sprite_FS_TransitionScreen.QueueFade(fTimeIndex, 0, 1, 10);
                _sprite_FS_TransitionScreen.QueueStartAnimation(fTimeIndex);
                _sprite_FS_TransitionScreen.QueuePlaySound(fTimeIndex, _assetMap_Game.sample_FREESPIN_INTRO);

                fTimeIndex = fTimeIndex + 500;

                // Fade out FreeSpin Banner
                _sprite_BonusTriggeredBanner.QueueFade(fTimeIndex, 1, 0, 10);
                _sprite_BonusTriggeredCountText.QueueFade(fTimeIndex, 1, 0, 10);

                // At 4500 the reels are swapped to the free-spin set behind the transition screen.
                // The dummy timer below ends about 2000 later, when UpdateFSTransIn hides the
                // screen.
                HydraTime.StartTimer(4500, false, -1, OnTimerCompleteinFSTransIn);

                // Clearing first drops any action left from an earlier round, so ActionsComplete
                // reflects only this one.
                _sprite_DummyBonusTimer.ClearActionsQueue();
                //This is dummy timer to check payout status
                _sprite_DummyBonusTimer.QueueDummyAction(fTimeIndex, 2000);
            }
            else
            {
                // Insta spins swap to the free-spin reels at once, with no banners, music or
                // timer.
                SetReelState(pListReelSets.At(0), false);
                SetReelState(pListReelSets.At(1), true);

                _sprite_ReelPlateBkgToShow = _sprite_ReelPlateBkgFreeGame;
                pListReelSets.At(1).RandomizeReels();
            }
        }

        /// <summary>
        /// On Timer Complete after FreeSpin Intro.
        /// </summary>
        void OnTimerCompleteinFSTransIn()
        {
            // we want to remove active payline based text if there is any
            ResetPrevPaylineSymbolsAnimation();
            // Hides base-game line animations and the wild frame before the free-spin set takes
            // over.
            ResetPrevPaylineWinAmountText();

            // The wild frame stays hidden until the next spin's ReplaceWildReelFrame fades it back
            // in.
            _sprite_WildReelFrame.SetFadeLevel(0);

            // show and enable only the free spins set
            SetReelState(pListReelSets.At(0), false);
            SetReelState(pListReelSets.At(1), true);

            _sprite_ReelPlateBkgToShow = _sprite_ReelPlateBkgFreeGame;

            // because we may be coming out of the free spin mode, we need to remove the last position this reelset had.
            pListReelSets.At(1).RandomizeReels();

            // Free-spin music starts here. OnTimerCompleteTallyBonus stops it.
            pSlotCelebrationManager.StartFreeSpinMusic();
        }

        /// <summary>
        /// Update Free Spin TransIn.
        /// </summary>
        private void UpdateFSTransIn()
        {
            // Once the dummy action has finished, the transition screen is hidden and stopped
            // before payout continues.
            if (_sprite_DummyBonusTimer.ActionsComplete())
            {
                _sprite_FS_TransitionScreen.SetFadeLevel(0);
                _sprite_FS_TransitionScreen.StopAnimation();
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Initialize FS Retrigger.
        /// </summary>
        private void InitFSRetrigger()
        {
            // Awards one spin per visible bonus symbol, trimmed so the session total never passes
            // 50. It queues the singular or plural banner with the count for 2000 and then fades
            // it out. _iRetriggerCount keeps the spins actually added, for the retrigger line.
            float fTimeIndex = PhantomUtil.PhantomGetTimeMS();
            int iAwardedFreeSpins = GetNumberOfFreeSpinsAwarded(GetAppropriateReelSetID());

            // At exactly 50 nothing is added, and _iRetriggerCount stays 0.
            if (_iRetriggerAwarded == 50)
            {

            } else if (_iRetriggerAwarded + iAwardedFreeSpins > 50)
            {
                // Example: 48 already awarded and 4 bonus symbols would make 52, so only 2 are
                // added and the total becomes 50.
                iAwardedFreeSpins = 50 - _iRetriggerAwarded;
                _iRetriggerAwarded = _iRetriggerAwarded + iAwardedFreeSpins;
                AdjustNumberOfFreeSpins(iAwardedFreeSpins, true);
                _assetMap_Game.sample_FS_RETRIGGER.Play();

                // The count after trimming is what the retrigger line reports.
                _iRetriggerCount = iAwardedFreeSpins;

                if (!bInstaSpinsEnabled)
                {
                    // Queue RetriggerSpins
                    if (iAwardedFreeSpins == 1)
                    {
                        // Singular banner for one spin, plural banner for more.
                        _sprites_RetriggerBanner[0].QueueFade(fTimeIndex, 0, 1, 200);
                    }
                    else
                    {
                        _sprites_RetriggerBanner[1].QueueFade(fTimeIndex, 0, 1, 200);
                    }

                    _sprite_RetriggerCountText.QueueChangeText(fTimeIndex, iAwardedFreeSpins.ToString());
                    _sprite_RetriggerCountText.QueueFade(fTimeIndex, 0, 1, 200);
                    fTimeIndex = fTimeIndex + 2000;

                    // Fade Out RetriggerSpins
                    _sprites_RetriggerBanner[0].QueueFade(fTimeIndex, _sprites_RetriggerBanner[0].GetFadeLevel(), 0, 200);
                    // Both banners fade from their current level, so the one that was never faded
                    // in goes from 0 to 0.
                    _sprites_RetriggerBanner[1].QueueFade(fTimeIndex, _sprites_RetriggerBanner[1].GetFadeLevel(), 0, 200);
                    _sprite_RetriggerCountText.QueueFade(fTimeIndex, 1, 0, 200);
                }
            } else
            {
                _iRetriggerAwarded = _iRetriggerAwarded + iAwardedFreeSpins;
                AdjustNumberOfFreeSpins(iAwardedFreeSpins, true);
                _iRetriggerCount = iAwardedFreeSpins;
                if (!bInstaSpinsEnabled)
                {
                    _assetMap_Game.sample_FS_RETRIGGER.Play();

                    // Queue RetriggerSpins
                    if (iAwardedFreeSpins == 1)
                    {
                        _sprites_RetriggerBanner[0].QueueFade(fTimeIndex, 0, 1, 200);
                    }
                    else
                    {
                        _sprites_RetriggerBanner[1].QueueFade(fTimeIndex, 0, 1, 200);
                    }

                    _sprite_RetriggerCountText.QueueChangeText(fTimeIndex, iAwardedFreeSpins.ToString());
                    _sprite_RetriggerCountText.QueueFade(fTimeIndex, 0, 1, 200);
                    fTimeIndex = fTimeIndex + 2000;

                    // Fade Out RetriggerSpins
                    _sprites_RetriggerBanner[0].QueueFade(fTimeIndex, _sprites_RetriggerBanner[0].GetFadeLevel(), 0, 200);
                    _sprites_RetriggerBanner[1].QueueFade(fTimeIndex, _sprites_RetriggerBanner[1].GetFadeLevel(), 0, 200);
                    _sprite_RetriggerCountText.QueueFade(fTimeIndex, 1, 0, 200);
                }
            }
            
            // Keeps the session total at 50 at most.
            if (_iRetriggerAwarded > 50)
            {
                _iRetriggerAwarded = 50;
            }

            // The timer action starts at the banner fade-out time, or at now when no banner was
            // queued. With insta spins it stays empty.
            _sprite_DummyBonusTimer.ClearActionsQueue();

            // This is dummy timer to check payout status
            if (!bInstaSpinsEnabled)
                _sprite_DummyBonusTimer.QueueDummyAction(fTimeIndex, 200);
        }

        /// <summary>
        /// Update Free Spin Retrigger.
        /// </summary>
        private void UpdateFSRetrigger()
        {
            // Payout continues once the retrigger banner timing has elapsed.
            if (_sprite_DummyBonusTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Initialize Free Spin TransOut.
        /// </summary>
        private void InitFSTransOut()
        {   
            // Only a 2000 wait before the congratulations sample. Nothing is queued with insta
            // spins.
            float fTimeIndex = PhantomUtil.PhantomGetTimeMS();

            _sprite_DummyBonusTimer.ClearActionsQueue();
            // This is dummy timer to check payout status.
            if (!bInstaSpinsEnabled)
                _sprite_DummyBonusTimer.QueueDummyAction(fTimeIndex, 2000);
        }

        /// <summary>
        /// Update Free Spin TransOut.
        /// </summary>
        private void UpdateFSTransOut()
        {
            // The congratulations sample plays when the wait ends, just before payout continues.
            if (_sprite_DummyBonusTimer.ActionsComplete())
            {
                _assetMap_Game.sample_CONGRATULATIONS.Play();
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Initialize Free Spin TallyBonus.
        /// </summary>
        private void InitFSTallyBonus()
        {
            // Shows the formatted free-spin total on the tally banner. At t+2000 it runs the intro
            // transition comp with its playback flipped and the outro sample. At 3500 it restores
            // the base reels, and payout resumes when the dummy action queued at t+2500 ends.
            float fTimeIndex = PhantomUtil.PhantomGetTimeMS();

            if (!bInstaSpinsEnabled)
            {
                // The formatting is based on m_i64FreeSpinWinAmount, with the third argument true
                // when the bet per line is 100 or more.
                string iWinAmount = HydraUtil.GetFormattedNumberStringFromPennies(
                    m_i64FreeSpinWinAmount, 
                    true, 
                    m_iBetPerLine >= 100, 
                    false, 
                    1, 
                    ShowAsCash
                    );
                _sprite_TallyBanner.QueueFade(fTimeIndex, 0, 1, 200);
                _sprite_TallyWinText.QueueChangeText(fTimeIndex, iWinAmount);
                _sprite_TallyWinText.QueueFade(fTimeIndex, 0, 1, 200);

                // Banner and text appear at once. The transition begins 2000 later.
                fTimeIndex = fTimeIndex + 2000;

                _sprite_FS_TransitionScreen.QueueFade(fTimeIndex, 0, 1, 10);
                // The playback flip is queued before the start and again at +5000.
                _sprite_FS_TransitionScreen.QueueFlipAnimationPlayback(fTimeIndex);
                _sprite_FS_TransitionScreen.QueueStartAnimation(fTimeIndex + 10);
                _sprite_FS_TransitionScreen.QueueFlipAnimationPlayback(fTimeIndex + 5000);
                _sprite_FS_TransitionScreen.QueuePlaySound(fTimeIndex + 10, _assetMap_Game.sample_FREESPIN_OUTRO);

                fTimeIndex = fTimeIndex + 500;

                // At 3500 the banner is removed and the reels swap back to the base set while the
                // transition screen covers them.
                HydraTime.StartTimer(3500, false, -1, OnTimerCompleteTallyBonus);
                _sprite_DummyBonusTimer.ClearActionsQueue();
                // This is dummy timer to check payout status.
                _sprite_DummyBonusTimer.QueueDummyAction(fTimeIndex, 2000);
            }
            else
            {
                // Insta spins swap back to the base reels immediately.
                SetReelState(pListReelSets.At(0), true);
                SetReelState(pListReelSets.At(1), false);

                _sprite_ReelPlateBkgToShow = _sprite_ReelPlateBkgBaseGame;
            }
        }

        /// <summary>
        /// On Timer Complete TallyBonus.
        /// </summary>
        void OnTimerCompleteTallyBonus()
        {
            // Mirror of OnTimerCompleteinFSTransIn: hides the tally overlay and line visuals, then
            // activates set 0 and the base background.
            _sprite_TallyBanner.SetFadeLevel(0);
            _sprite_TallyWinText.SetFadeLevel(0);

            ResetPrevPaylineWinAmountText();
            ResetPrevPaylineSymbolsAnimation();

            _sprite_WildReelFrame.SetFadeLevel(0);

            SetReelState(pListReelSets.At(0), true);
            SetReelState(pListReelSets.At(1), false);

            _sprite_ReelPlateBkgToShow = _sprite_ReelPlateBkgBaseGame;

            // Free-spin music fades over 150.
            pSlotCelebrationManager.StopFreeSpinMusic(150);
        }

        /// <summary>
        /// Update Free Spin Tally Bonus.
        /// </summary>
        private void UpdateFSTallyBonus()
        {
            // Hides the transition screen once the dummy action ends, then resumes payout.
            if (_sprite_DummyBonusTimer.ActionsComplete())
            {
                _sprite_FS_TransitionScreen.SetFadeLevel(0);
                _sprite_FS_TransitionScreen.StopAnimation();
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Initialize Delay Dummy Bonus
        /// </summary>
        private void InitDelayDummyBonus()
        {
            // Queues a 1000 dummy action on its own timer sprite.
            float fTimeIndex = PhantomUtil.PhantomGetTimeMS();
            _sprite_DelayDummyBonusTimer.QueueDummyAction(fTimeIndex, 1000);
        }

        /// <summary>
        /// Update Delay dummy Bonus
        /// </summary>
        private void UpdateDelayDummyBonus()
        {
            // Payout resumes after the 1000 pause.
            if (_sprite_DelayDummyBonusTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Gets Transition Out Of Free Spin Duration.
        /// </summary>
        /// <returns></returns>
        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            // 10 with insta spins, 100 otherwise.
            return bInstaSpinsEnabled ? 10 : 100;
        }
        #endregion

        #region Adjustments
        /// <summary>
        /// Calibrate Normal Spins.
        /// </summary>
        public override void CalibrateNormalSpins()
        {
           // Adds nothing to the base behaviour.
           base.CalibrateNormalSpins();
        }
        #endregion

        #region Retrigger PayLine
        /// <summary>
        /// Initialize RetriggerPayline.
        /// </summary>
        private void InitRetriggerPayline()
        {
            // Shows the synthetic retrigger line and holds payout for 1700. With insta spins the
            // cleared queue holds nothing and no line is shown.
            float fTimeIndex = PhantomUtil.PhantomGetTimeMS();
            _sprite_DummyBonusTimer.ClearActionsQueue();
            if (!bInstaSpinsEnabled)
            {
                // Uses the count left by InitFSRetrigger on the same spin.
                ShowRetriggerPayLine(_iRetriggerCount);
                // This is dummy timer to check payout status.
                _sprite_DummyBonusTimer.QueueDummyAction(fTimeIndex, 1700);
            }
        }

        /// <summary>
        /// Update RetriggerPayline.
        /// </summary>
        private void UpdateRetriggerPayline()
        {
            // Payout continues once the 1700 hold ends.
            if (_sprite_DummyBonusTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }
        #endregion

        #region Paychart Handling
        /// <summary>
        /// Gets the new hydra paychart for derived class to have.
        /// </summary>
        /// <returns></returns>
        protected override HydraPaychart GetNewHydraPaychart()
        {
            // Paychart pages are loaded from the game's paychart folder.
            return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
        }

        /// <summary>
        /// Initialize the paycharts.
        /// </summary>
        public override void InitPaycharts()
        {
            // instantiate appropriate paychart object
            m_pPaychartObject = GetNewHydraPaychart();

            // there is a rect reserved for the paglass. That's what defines this rect
            m_pPaychartObject.SetPayglassDrawRect(_assetMap_Game.Coords.GetRect(0));
        }

        /// <summary>
        /// Handles the show paycharts.
        /// </summary>
        /// <param name="e"></param>
        public override void HandleShowPaycharts(SlotEvent e)
        {
            // Only plays the click sound. The base handler is not called.
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        /// <summary>
        /// Refreshes the current paychart with the next one.
        /// </summary>
        /// <param name="e"></param>
        public override void HandleNextPaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        /// <summary>
        /// Goes back to the previous paychart.
        /// </summary>
        /// <param name="e"></param>
        public override void HandlePreviousPaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        /// <summary>
        /// Handlers the Return from paychart.
        /// </summary>
        /// <param name="e"></param>
        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }
        #endregion

        #region Update Phantom Objects
        /// <summary>
        /// Updates the symbol overlay layer.
        /// </summary>
        public override void UpdateSymbolOverlayLayer() 
        {
            // Advances the line animations in use, the wild frame and the amount text, after the
            // base overlay update.
            base.UpdateSymbolOverlayLayer();

            int index = 0;
            for (index = 0; index < _sprites_CurrentPaylineSymbolAnimations.Length; index++)
            {
                if (_sprites_CurrentPaylineSymbolAnimations[index] != null)
                {
                    _sprites_CurrentPaylineSymbolAnimations[index].Update();
                }
            }

            // The wild frame and amount text are updated every frame even when hidden.
            _sprite_WildReelFrame.Update();
            _sprite_PaylineWinAmountText.Update();
        }

        /// <summary>
        /// Renders the symbol overlay layer.
        /// </summary>
        public override void RenderSymbolOverlayLayer()
        {
            // Draw order sets the layering: clipped line animations over the symbols, then the
            // reel frame, the wild frame and finally the win amount on top.
            base.RenderSymbolOverlayLayer();

            int index = 0;
            // Looping on 5 reels.
            for (index = 0; index < _sprites_CurrentPaylineSymbolAnimations.Length; index++)
            {
                if (_sprites_CurrentPaylineSymbolAnimations[index] != null)
                {
                    // Each animation is clipped to its own symbol cell, and the clip is cleared
                    // after each draw.
                    DrawUtils.SetClipRect(_rects_PaylineSymbolClipRects[index]);
                    _sprites_CurrentPaylineSymbolAnimations[index].Draw();
                    DrawUtils.UnSetClipRect();
                }
            }
            // The reel frame is drawn over the line animations, so they appear inside it.
            _sprite_ReelFrame.Draw();
            _sprite_WildReelFrame.Draw();
            _sprite_PaylineWinAmountText.Draw();
        }

        /// <summary>
        /// Renders the pre symbol layer.
        /// </summary>
        public override void RenderPreSymbolLayer()
        {
            base.RenderPreSymbolLayer();
            // Draws whichever background the transitions selected, under the symbols.
            _sprite_ReelPlateBkgToShow.Draw();
        }

        /// <summary>
        /// Renders the game overlay.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            // Overlay banners and the transition screen are drawn above all reel layers, and the
            // transition screen is drawn last.
            _sprite_BonusTriggeredBanner.Draw();
            _sprite_BonusTriggeredCountText.Draw();
            _sprites_RetriggerBanner[0].Draw();
            _sprites_RetriggerBanner[1].Draw();
            _sprite_RetriggerCountText.Draw();
            _sprite_TallyBanner.Draw();
            _sprite_TallyWinText.Draw();
            _sprite_FS_TransitionScreen.Draw();
        }

        /// <summary>
        /// Updates the game objects.
        /// </summary>
        public override void UpdateGameObjects()
        {
            base.UpdateGameObjects();
             // The timer-only sprites are updated here alongside the visible ones. The
             // Update*Bonus methods poll their ActionsComplete.
             _sprite_DummyBonusTimer.Update();
             _sprite_AnticipationDummyTimer.Update();
             _sprite_BonusTriggeredBanner.Update();
             _sprite_BonusTriggeredCountText.Update();
            _sprites_RetriggerBanner[0].Update();
            _sprites_RetriggerBanner[1].Update();
             _sprite_RetriggerCountText.Update();
             _sprite_TallyBanner.Update();
             _sprite_TallyWinText.Update();
             _sprite_FS_TransitionScreen.Update();
             _sprite_DummyTimer.Update();
             _sprite_DelayDummyBonusTimer.Update();
        }

        /// <summary>
        /// Renders the Bonus Round.
        /// </summary>
        public override void RenderBonusRound()
        {
            base.RenderBonusRound();
            // During bonus rounds the overlay layer is updated here before the game layers are
            // drawn.
            UpdateSymbolOverlayLayer();
            RenderGameLayers();
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Sets the reel State.
        /// </summary>
        /// <param name="pSet"></param>
        /// <param name="bIsActive"></param>
        private void SetReelState(HydraReelSet pSet, bool bIsActive)
        {
            // Active, visible and line broadcasting always change together, so a hidden set never
            // reports winning lines.
            pSet.SetIsActive(bIsActive);
            pSet.SetIsVisible(bIsActive);
            pSet.SetDoBroadcastLineInfo(bIsActive);
        }

        /// <summary>
        /// Gets the index of coordinate for wild reel.
        /// </summary>
        /// <param name="WildIndex"></param>
        /// <returns></returns>
        private int GetCoordIndexForWildReel(int WildIndex)
        {
            // Maps wild reel i to coord i+1, the same coord GetRectForReel uses for reel i. Any
            // other value, including 0, goes to coord 1.
            switch (WildIndex)
            {
                case 1:
                    return 2;
                case 2:
                    return 3;
                case 3:
                    return 4;
                case 4:
                    return 5;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Gets rect for reel.
        /// </summary>
        /// <param name="iReelID"></param>
        /// <returns></returns>
        private PhantomRect GetRectForReel(int iReelID)
        {
            // Reel 0 to 4 maps to coord 1 to 5. Any other ID gets an empty rect.
            switch (iReelID)
            {
                case 0:
                    return GetRectForCoord(1);
                case 1:
                    return GetRectForCoord(2);
                case 2:
                    return GetRectForCoord(3);
                case 3:
                    return GetRectForCoord(4);
                case 4:
                    return GetRectForCoord(5);
                default:
                    return new PhantomRect(0,0,0,0);
            }
        }

        /// <summary>
        /// Gets rect for coord.
        /// </summary>
        /// <param name="iCoordID"></param>
        /// <returns></returns>
        private PhantomRect GetRectForCoord(int iCoordID)
        {
            // Returns a new rect for the coord, which callers keep per reel or per symbol.
            return _assetMap_Game.Coords.GetNewRect(iCoordID);
        }

        /// <summary>
        /// Gets appropriate reelSetId based on whether we are doing freespins or not
        /// </summary>
        /// <returns></returns>
        private int GetAppropriateReelSetID()
        {
            // Every lookup of "current" set, including cheats and bonus-symbol counts, goes
            // through this, so free-spin state alone picks set 1.
            if (IsDoingFreeSpins)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Replaces Wild Reel Frame.
        /// </summary>
        private void ReplaceWildReelFrame()
        {
            // Fades the frame out over 100, moves it to the new wild reel when a 100 timer fires,
            // then stops its animation and fades it back in over 100. The animation restarts when
            // the last reel lands.
            _iWildReelID = (mathModel as BonsaiGardenMathModel).GetWildReel();
            float fTimeIndex = PhantomUtil.PhantomGetTimeMS();

            // The fade-out starts from the current level, so the first spin after a hide goes from
            // 0 to 0.
            _sprite_WildReelFrame.QueueFade(fTimeIndex, _sprite_WildReelFrame.GetFadeLevel(), 0, 100);
            HydraTime.StartTimer(100, false, -1, OnTimerCompleteForWilReelFrame);

            fTimeIndex = fTimeIndex + 100;

            // The stop and fade-in are queued at +100, the same time the move timer fires.
            _sprite_WildReelFrame.QueueStopAnimation(fTimeIndex);
            _sprite_WildReelFrame.QueueFade(fTimeIndex, 0, 1, 100);
        }


        /// <summary>
        /// On Timer Complete for WilReelFrame.
        /// </summary>
        void OnTimerCompleteForWilReelFrame()
        {
            // Positions the frame using the wild reel captured at spin start.
            _sprite_WildReelFrame.SetMidPosition(_assetMap_Game.Coords.GetMidPoint(GetCoordIndexForWildReel(_iWildReelID)));
        }

        /// <summary>
        /// Handling of possibility bonus symbol landing.
        /// </summary>
        /// <param name="iReelSetID"></param>
        /// <param name="iReelID"></param>
        private void HandlePossibilityOfBonusSymbolLanding(int iReelSetID, int iReelID)
        {
            // Counts this reel once if it shows any bonus symbol. Sounds play only in the base
            // game without insta spins.
            if (GetNumberOfBonusSymbolsOnReel(iReelSetID, iReelID) > 0)
            {
                // Incremented before the sound choice, so PlayBonusLandingSounds sees the count
                // including this reel.
                _iNumberOfBonusSymbolsLanded++;

                if (!IsDoingFreeSpins && !bInstaSpinsEnabled)
                {
                    PlayBonusLandingSounds(iReelSetID, iReelID);
                }
            }
        }

        /// <summary>
        /// Play Bonus landing Sounds.
        /// </summary>
        /// <param name="iReelSetID"></param>
        /// <param name="iReelID"></param>
        private void PlayBonusLandingSounds(int iReelSetID, int iReelID)
        {
            // Picks a landing sample from the reel index and the number of bonus reels so far. No
            // sample plays on the wild reel. Example: bonus symbols on reels 0, 2 and 3 play TOP1,
            // TOP2 and TOP3. A first bonus symbol on reel 3 plays TOP5.
            if (iReelID != _iWildReelID)
            {
                if (iReelID == 0)
                {
                    if (_iNumberOfBonusSymbolsLanded == 1)
                    {
                        _assetMap_Game.sample_TOP1.Play();
                    }
                }
                else if (iReelID == 1)
                {
                    if (_iNumberOfBonusSymbolsLanded == 1)
                    {
                        _assetMap_Game.sample_TOP1.Play();
                    }
                    else if (_iNumberOfBonusSymbolsLanded == 2)
                    {
                        _assetMap_Game.sample_TOP2.Play();
                    }
                }
                else if (iReelID == 2)
                {
                    if (_iNumberOfBonusSymbolsLanded == 1)
                    {
                        _assetMap_Game.sample_TOP1.Play();
                    }
                    else if (_iNumberOfBonusSymbolsLanded == 2)
                    {
                        _assetMap_Game.sample_TOP2.Play();
                    }
                    else if (_iNumberOfBonusSymbolsLanded == 3)
                    {
                        _assetMap_Game.sample_TOP3.Play();
                    }
                }
                else if (iReelID == 3)
                {
                    if (_iNumberOfBonusSymbolsLanded == 1)
                    {
                        _assetMap_Game.sample_TOP5.Play();
                    }
                    else if (_iNumberOfBonusSymbolsLanded == 2)
                    {
                        // When reel 4 is the wild reel, a second bonus reel on reel 3 plays TOP5
                        // instead of TOP2.
                        if (_iWildReelID == iReelID + 1)
                        {
                            _assetMap_Game.sample_TOP5.Play();
                        }
                        else
                        {
                            _assetMap_Game.sample_TOP2.Play();
                        }
                    }
                    else if (_iNumberOfBonusSymbolsLanded == 3)
                    {
                        _assetMap_Game.sample_TOP3.Play();
                    }
                    else if (_iNumberOfBonusSymbolsLanded == 4)
                    {
                        _assetMap_Game.sample_TOP4.Play();
                    }
                } 
                else if (iReelID == 4)
                {
                    
                    // Reel 4 plays TOP5 for a first or second bonus reel. The separate if then
                    // covers counts 3 and 4.
                    if (_iNumberOfBonusSymbolsLanded == 1 || _iNumberOfBonusSymbolsLanded == 2)
                    {
                        _assetMap_Game.sample_TOP5.Play();
                    }
                    if (_iNumberOfBonusSymbolsLanded == 3)
                    {
                        _assetMap_Game.sample_TOP3.Play();
                    }
                    else if (_iNumberOfBonusSymbolsLanded == 4)
                    {
                        _assetMap_Game.sample_TOP4.Play();
                    }
                    
                }
            }
        }

        /// <summary>
        /// Start Anticipation Sound
        /// </summary>
        /// <param name="iReelSetID"></param>
        /// <param name="iReelID"></param>
        private void StartAnticipationSound(int iReelSetID, int iReelID)
        {
            // Plays the wind-up on the anticipation timer and queues its 100 fade-out 1350 later.
            // It is skipped for the last reel and when the next reel is the wild reel, matching
            // the long-stop rule in HandleReelLandedEvent.
            float fTimeIndex = PhantomUtil.PhantomGetTimeMS();

            if (iReelID < 4 && iReelID != _iWildReelID - 1 && _bIsAnticpationNeeded)
            {
                _sprite_AnticipationDummyTimer.QueuePlaySound(fTimeIndex, _assetMap_Game.sample_WIND_UP2);

                // The fade-out is queued on the timer sprite, so DoSkillStop can cancel it by
                // clearing the queue.
                fTimeIndex += 1350;

                _sprite_AnticipationDummyTimer.QueueFadeOutSound(fTimeIndex, 100, _assetMap_Game.sample_WIND_UP2, false);               
            }
        }

        /// <summary>
        /// Assigns Symbol Animations specific to paylines.
        /// </summary>
        private void AssignSymbolAnimations()
        {
            // Fills both 12-row animation tables. Types 0, 1 and 3 come ready-made from the asset
            // map. Every other type gets five fresh sprites, one per slot, created at the parking
            // point with fade 0.
            int iIndexSymbol = 0;
            int iIndexPayLine = 0;

            _sprites_BGSymbolAnimations = new PhantomSprite[12][];
            _sprites_FGSymbolAnimations = new PhantomSprite[12][];

            _sprites_BGSymbolAnimations[0] = new PhantomSprite[5];
            // The asset map's array replaces the one allocated just above.
            _sprites_BGSymbolAnimations[0] = _assetMap_Game.GetWildSymbolAnimations();


            _sprites_BGSymbolAnimations[1] = new PhantomSprite[5];
            _sprites_BGSymbolAnimations[1] = _assetMap_Game.GetSymbolAAnimations();

            _sprites_BGSymbolAnimations[3] = new PhantomSprite[5];
            _sprites_BGSymbolAnimations[3] = _assetMap_Game.GetSymbolCAnimations();



            _sprites_FGSymbolAnimations[0] = new PhantomSprite[5];
            _sprites_FGSymbolAnimations[0] = _assetMap_Game.GetFGWildSymbolAnimations();

            _sprites_FGSymbolAnimations[1] = new PhantomSprite[5];
            _sprites_FGSymbolAnimations[1] = _assetMap_Game.GetFGSymbolAAnimations();

            _sprites_FGSymbolAnimations[3] = new PhantomSprite[5];
            _sprites_FGSymbolAnimations[3] = _assetMap_Game.GetFGSymbolCAnimations();

            // Starts at 2 and skips 3, since 0, 1 and 3 are already filled.
            for (iIndexSymbol = 2; iIndexSymbol < 12; iIndexSymbol++)
            {
                if (iIndexSymbol != 3)
                {
                    _sprites_BGSymbolAnimations[iIndexSymbol] = new PhantomSprite[5];
                    _sprites_FGSymbolAnimations[iIndexSymbol] = new PhantomSprite[5];

                    for (iIndexPayLine = 0; iIndexPayLine < 5; iIndexPayLine++)
                    {
                        // Five copies per type let the same symbol animate at several positions of
                        // one line at once.
                        _sprites_BGSymbolAnimations[iIndexSymbol][iIndexPayLine] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComps_BGSymbolAnimations[iIndexSymbol], _point_SymbolsAnimationsInitialPosition, 0);
                        _sprites_FGSymbolAnimations[iIndexSymbol][iIndexPayLine] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComps_FGSymbolAnimations[iIndexSymbol], _point_SymbolsAnimationsInitialPosition, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Sets Payline symbols to animate based on windinfo.
        /// </summary>
        /// <param name="winningLine"></param>
        private void SetPaylineSymbolsToAnimate(WinningLineInfo winningLine)
        {
            // Animates each winning symbol of a standard line in slot i, where i is its position
            // in the line, using the base or free-spin table by active set. On the first pass it
            // may queue one symbol sound, then puts the win amount on the first paying symbol.
            int i = 0;
            float fTimeIndex = PhantomUtil.PhantomGetTimeMS();
            HydraReelSet pReelSet = pListReelSets.At(GetAppropriateReelSetID());
            HydraSymbol pSymbol;
            System.Collections.Generic.List<SlotSymbolPosition> winningPositions = winningLine.GetSlotSymbolPositionsForWinningSymbols();
            // For each symbols in winning payline
            for (i = 0; i < winningLine.winningSymbolCount; i++ )
            {
                // Positions come from the line, so slot i follows the line order rather than the
                // reel number.
                pSymbol = pReelSet.GetHydraSymbolImage(winningPositions[i].reel, winningPositions[i].row);

                //Assigning for proper reelset.
                if (GetAppropriateReelSetID() == 0)
                {
                    // The symbol's type selects the table row, and the position selects one of its
                    // five copies.
                    _sprites_CurrentPaylineSymbolAnimations[i] = _sprites_BGSymbolAnimations[pSymbol.GetIndex()][i];
                }
                else
                {
                    _sprites_CurrentPaylineSymbolAnimations[i] = _sprites_FGSymbolAnimations[pSymbol.GetIndex()][i];
                }

                // The clip rect is centred on the symbol and sized to it.
                _rects_PaylineSymbolClipRects[i] = _rects_PaylineSymbolClipRects[i].CreateRectFromCenterCoord(pSymbol.GetMidPosition().x, pSymbol.GetMidPosition().y, pSymbol.GetSymbolWidth(), pSymbol.GetSymbolHeight());
                
                _sprites_CurrentPaylineSymbolAnimations[i].SetMidPosition(pSymbol.GetMidPosition());
                _sprites_CurrentPaylineSymbolAnimations[i].SetFadeLevel(1);
                _sprites_CurrentPaylineSymbolAnimations[i].StartAnimation();

                // Sounds play only on the first pass through the lines.
                if (!_bIsPayLinesRepeating)
                {
                    if (i == 0 && _lHighestPay_PayLine == winningLine.creditsWon)
                    {
                        int iIndex = pSymbol.GetIndex();
                        // A wild leading the line takes the sound of the line's first winning
                        // symbol type.
                        if (iIndex == 0)
                            iIndex = winningLine.winningSymbolTypes[0];

                        //Sample need to be only when previous payline is not a repeat of current payline 
                        if (_iPreviousWinningSymbolTypeIndex != iIndex)
                        {
                            // Example: two top lines paying 50, both of type 4. The first plays
                            // sample 4, and the second matches the previous type and stays silent.
                            _iPreviousWinningSymbolTypeIndex = iIndex;

                            // The last sample is reserved for the free-spin scatter in
                            // SetScatterSymbolsToAnimate, so that index is never played here.
                            if(iIndex < _assetMap_Game.samples_SymbolAnimations.Length-1)//because symbol A and symbol A_wild has same animation
                            _sprites_CurrentPaylineSymbolAnimations[i].QueuePlaySound(fTimeIndex, _assetMap_Game.samples_SymbolAnimations[iIndex]);
                        }
                    }
                    // Reaching the last line ends the first pass. Later cycles skip sounds.
                    if(_bIsLastPayLine)
                    {
                        _bIsPayLinesRepeating = true;
                    }
                }
            }

            // The amount is placed on the first paying symbol and kept within its width.
            _sprite_PaylineWinAmountText.SetText(pListReelSets.At(GetAppropriateReelSetID()).getLinePayCreditsWonText(winningLine.creditsWon));
            _sprite_PaylineWinAmountText.SetDrawWithinWidth(winningLine.GetPayingSymbolsInPayline()[0].GetSymbolWidth());
            _sprite_PaylineWinAmountText.SetMidPosition(winningLine.GetPayingSymbolsInPayline()[0].GetMidPosition());
            _sprite_PaylineWinAmountText.SetFadeLevel(1);

        }


        /// <summary>
        /// Animates every visible symbol 11 in rows 1 to 3 of the five reels, one animation slot
        /// per reel. It plays the retrigger sample in the base game after three or more bonus
        /// reels, or the reserved scatter sample once per free spin when no line paid. The amount
        /// text appears only for a paying line.
        /// </summary>
        private void SetScatterSymbolsToAnimate(WinningLineInfo winningLine)
        {
            int index = 0;

            HydraSlotReel pReel;
            HydraSymbol pSymbol;
            PhantomPoint pOriginalSymbolPosition = new PhantomPoint(0, 0);
            for (index = 0; index < 5; index++)
            {
                pReel = pListReelSets.At(GetAppropriateReelSetID()).GetReel(index);
                for (int i = 1; i < 4; i++)
                {
                    // Rows 1 to 3 are the visible rows, and positions come from the reel, not from
                    // the line.
                    pSymbol = pReel.GetHydraSymbolOnRow(i);
                    pOriginalSymbolPosition = pReel.GetSymbolMidPosition(i);
                    // Only type 11 is matched here, so other specific-symbol lines get no
                    // animation.
                    if (pSymbol.GetIndex() == 11)
                    {
                        //Assigning propor reel set.
                        if (GetAppropriateReelSetID() == 0)
                        {
                            _sprites_CurrentPaylineSymbolAnimations[index] = _sprites_BGSymbolAnimations[pSymbol.GetIndex()][index];
                        }
                        else
                        {
                            _sprites_CurrentPaylineSymbolAnimations[index] = _sprites_FGSymbolAnimations[pSymbol.GetIndex()][index];
                        }


                        _rects_PaylineSymbolClipRects[index] = _rects_PaylineSymbolClipRects[index].CreateRectFromCenterCoord(pOriginalSymbolPosition.x, pOriginalSymbolPosition.y, pSymbol.GetSymbolWidth(), pSymbol.GetSymbolHeight());
                        _sprites_CurrentPaylineSymbolAnimations[index].SetMidPosition(pOriginalSymbolPosition);
                        _sprites_CurrentPaylineSymbolAnimations[index].SetFadeLevel(1);
                        _sprites_CurrentPaylineSymbolAnimations[index].StartAnimation();

                        //Playing the sound that plays on scatter-payline
                        if (!IsDoingFreeSpins && _iNumberOfBonusSymbolsLanded > 2)
                        {
                            // Base game with more than two bonus reels: every animated scatter
                            // queues the retrigger sample.
                            float fTimeIndex = PhantomUtil.PhantomGetTimeMS();
                            _sprites_CurrentPaylineSymbolAnimations[index].QueuePlaySound(fTimeIndex, _assetMap_Game.sample_FS_RETRIGGER);
                        }

                        // In free spins with no line pay, the first scatter plays the last sample
                        // and sets the flag, so no later scatter or cycle repeats it.
                        if (IsDoingFreeSpins && !_bIsScatterRepeating && _lHighestPay_PayLine == 0 && pSymbol.GetIndex() == 11)
                        {
                            //Playing the sample that plays on scatter-payline during freespins.
                            float fTimeIndex = PhantomUtil.PhantomGetTimeMS();
                            _sprites_CurrentPaylineSymbolAnimations[index].QueuePlaySound(fTimeIndex, _assetMap_Game.samples_SymbolAnimations[_assetMap_Game.samples_SymbolAnimations.Length - 1]);
                            _bIsScatterRepeating = true;
                        }
                    }
                }
            }

            // Bonus lines with no credits show no amount.
            if (winningLine.creditsWon != 0)
            {
                _sprite_PaylineWinAmountText.SetText(pListReelSets.At(GetAppropriateReelSetID()).getLinePayCreditsWonText(winningLine.creditsWon));
                _sprite_PaylineWinAmountText.SetDrawWithinWidth(winningLine.GetPayingSymbolsInPayline()[0].GetSymbolWidth());
                _sprite_PaylineWinAmountText.SetMidPosition(winningLine.GetPayingSymbolsInPayline()[0].GetMidPosition());
                _sprite_PaylineWinAmountText.SetFadeLevel(1);
            }
        }

        /// <summary>
        /// Reset payline symbols animation.
        /// </summary>
        private void ResetPrevPaylineSymbolsAnimation()
        {
            // Stops, parks and hides each borrowed animation, then empties its slot. The five
            // sprites in the tables are reused, so they must be returned to rest before another
            // line borrows them.
            int        index = 0;

            for (index = 0; index < 5; index++)
            {
                if (_sprites_CurrentPaylineSymbolAnimations[index] != null)
                {
                    _sprites_CurrentPaylineSymbolAnimations[index].StopAnimation();
                    _sprites_CurrentPaylineSymbolAnimations[index].SetMidPosition(_point_SymbolsAnimationsInitialPosition);
                    _sprites_CurrentPaylineSymbolAnimations[index].SetFadeLevel(0);
                    // An empty slot is skipped by the update and render passes.
                    _sprites_CurrentPaylineSymbolAnimations[index] = null;
                }
            }
        }

        /// <summary>
        /// Reset Paylines Amount Text.
        /// </summary>
        private void ResetPrevPaylineWinAmountText()
        {
            // Cleared, centred and hidden until a new line sets it.
            _sprite_PaylineWinAmountText.SetText(string.Empty);
            _sprite_PaylineWinAmountText.SetMidPosition(_point_MidPoint);
            _sprite_PaylineWinAmountText.SetFadeLevel(0);
        }

        /// <summary>
        /// Shows Retrigged PayLine.
        /// </summary>
        /// <param name="RetriggerCount"></param>
        private void ShowRetriggerPayLine(int RetriggerCount)
        {
            // Builds a zero-credit line with no payline index from every visible bonus symbol on
            // the active set and broadcasts it with the "You Won N Extra Spin(s)" text. A
            // retrigger needs at least one bonus symbol, so the list is never empty here.
            int        index = 0;
            int        i = 1;
            HydraSlotReel pReel;
            HydraSymbol pSymbol;

            PhantomArrayList<HydraSymbol> pWinningSymbols = new PhantomArrayList<HydraSymbol>();
            WinningLineInfo             pWinningLine = new WinningLineInfo();
            pWinningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            // -1 marks the line as not belonging to any payline.
            pWinningLine.paylineIndex = -1;
            pWinningLine.creditsWon = 0;
            pWinningLine.ClearWinningSymbols();
            
            for (index = 0; index < 5; index++)
            {
                pReel = pListReelSets.At(GetAppropriateReelSetID()).GetReel(index);
                for (i = 1; i < 4; i++)
                {
                    pSymbol = pReel.GetHydraSymbolOnRow(i);
                    // Both checks select the bonus symbol, since type 11 is the one flagged as
                    // bonus.
                    if (pSymbol.GetIndex() == 11 || pSymbol.IsBonusSymbol())
                    {
                        pWinningLine.AddSymbolOfInterest(index, i);
                        pWinningLine.AddSlotSymbolPositionForWinningSymbol(pSymbol.SymbolPosition);
                        pWinningSymbols.Add(pSymbol);
                    }
                }
            }

            // The first symbol found, in reel then row order, becomes the line's representative
            // symbol.
            pWinningLine.SetWinningHydraSymbol(pWinningSymbols[0]);
            pWinningLine.SetSymbolsInPayline(pWinningSymbols);
            pWinningLine.winningSymbolCount = pWinningSymbols.Size();
            // Singular text for one spin, plural for more. RetriggerCount 0 would read "0 Extra
            // Spin".
            pWinningLine.text = "You Won " + RetriggerCount + " Extra Spin";
            if (RetriggerCount > 1)
            {
                pWinningLine.text = "You Won " + RetriggerCount + " Extra Spins";
            }

            // Red paybox (alpha 255 / 255 is integer 1), unlike the orange trigger line.
            pWinningLine.payboxColor = new PhantomColor((float)255 / 255, (float)0 / 255, (float)0 / 255, 255 / 255);
            SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(new PhantomArrayList<WinningLineInfo>() { pWinningLine }, 0, false));
        }
        #endregion

        #region BigWin
        /// <summary>
        /// Checks weather BigWin Trigger Condition has met or not
        /// </summary>
        /// <returns></returns>
        private bool IsBigWinTriggerConditionMet()
        {
            // Never in free spins. Otherwise the base's dummy total win amount is tested against
            // the threshold.
            if (IsDoingFreeSpins)
            {
                return false;
            }

            return BigWinThresholdMet(GetDummyTotalWinAmount());
        }

        /// <summary>
        /// Checks weather winAmount is more than _BIG_WIN_THRESHOLD
        /// </summary>
        /// <param name="winAmount"></param>
        /// <returns></returns>
        private bool BigWinThresholdMet(long winAmount)
        {
            // Both tests must pass. Total bet 30 with a win of 600 gives 600 >= 600 and >= 500, so
            // it is a big win. Total bet 10 with a win of 300 passes 300 >= 200 but fails the 500
            // floor.
            return (winAmount >= (GetTotalBetAmount(true) * _BIG_WIN_THRESHOLD)) && winAmount >= 500;
        }

        /// <summary>
        /// Add BigWinner To Queue
        /// </summary>
        /// <param name="theQueue"></param>
        private void AddBigWinnerToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // The big win is queued as bonus 96.
            BonusInformation pBonus = CreateNewBonus(96);
            AddBonusToQueue(pBonus, theQueue);
        }

        /// <summary>
        /// Creates new bonus.
        /// </summary>
        /// <param name="bonusID"></param>
        /// <returns></returns>
        private BonusInformation CreateNewBonus(int bonusID)
        {
            // Generic bonus with the timings for its ID, payline info shown and the payout task
            // queue used. Other flags keep their defaults.
            BonusInformation pBonus = new BonusInformation();
            pBonus.eTaskType = BonusRoundTasks.BONUS;

            // set the appropriate details for this round in particular
            pBonus.iUniqueID = bonusID;
            pBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonus.iUniqueID);
            pBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonus.iUniqueID);
            pBonus.bNeedsToShowPaylineInfo = true;
            pBonus.m_bUsePayoutTaskQueue = true;

            return pBonus;
        }

		/// <summary>
		/// Holds payout for 200 on its own timer, or queues nothing with insta spins.
		/// </summary>
		private void InitBonusBigWin()
		{
            float fTimeIndex = PhantomUtil.PhantomGetTimeMS();
			// This is dummy timer to check payout status.
            if (!bInstaSpinsEnabled)
                _sprite_DummyTimer.QueueDummyAction(fTimeIndex, 200);
		}

		/// <summary>
		/// Payout continues when the 200 hold ends.
		/// </summary>
		private void UpdateBonusBigWin()
		{
			if (_sprite_DummyTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}
		#endregion

        #region Collectables
        /// <summary>
        /// Is Collectables Enabled
        /// </summary>
        /// <returns></returns>
        public override bool CollectablesEnabled()
        {
            // Collectables are on for this game.
            return true;
        }

        /// <summary>
        /// Sets the Collectable game Payout.
        /// </summary>
        /// <param name="collectableInfo"></param>
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            // Registers both reel sets, 0 and 1, after the base setup.
            base.SetupCollectablesInfo(collectableInfo);

            // We use -1 symbol to indicate multipliers are being used
            collectableInfo.SetReelSetInfo(0, 15, -1);

            collectableInfo.SetReelSetInfo(1, 15, 92);
        }
        #endregion
    }
}
