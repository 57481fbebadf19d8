/*
 * Runs a five-reel slot game whose main reels trigger a bonus of mini slot games when enough
 * fireball symbols land, and drives the sounds, particles and transitions around it. The main reel
 * set sits at index 0 of pListReelSets, and the eight mini games in fireballGameInGames add their
 * own sets after it. Winning spins get a combined payline of every winning symbol, shown once
 * before the single lines. A queued bonus runs through the state machine in UpdateBonus and
 * RenderBonusRound: the transition in, fireballs flying to the chosen mini games, then, for each
 * mini game in turn, a pay-table reveal, a spin, a win count-up with respins, and a pay-table
 * hide. Cheat-window buttons can force fireball stops, choose which mini games play, and pause the
 * mini-game spins.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Interpreter;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Fireball
{
    /// <summary>
    /// In IL2CPP builds these options turn off the generated null, array-bounds and divide-by-zero
    /// checks for the class, so a bad index or null here is not caught by those checks.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class FireballSlotGame : HydraReelSlotGame
    {
        /// <summary>
        /// The small payline configs handed to each mini game as it is built in InitGameInGameList;
        /// they are set in InitPaylineConfigData, which must run before that.
        /// </summary>
        private PaylineConfigData paylineConfigData_3x3;
        private PaylineConfigData paylineConfigData_4x3;        
        
        private FireballAssetMap assetMap_Game;
        /// <summary>
        /// Slot i holds the mini game whose number is i + 1. gigsToPlay and the math model use
        /// those 1-based numbers, so every lookup subtracts 1.
        /// </summary>
        private FireballGameInGame[] fireballGameInGames = new FireballGameInGame[FireballConstants.MINIGAMES_COUNT];
        
        private HydraSymbol[] symbols_Game = new HydraSymbol[FireballConstants.SYMBOLS_GAME_COUNT];
        private HydraRandomWithoutRepeat randomWithoutRepeat_Storyboard;

        /// <summary>
        /// Positions for the full-screen transition sprite, just above and just below the visible
        /// area. The transition in runs from bottom to top, and the transition out runs the other
        /// way.
        /// </summary>
        private readonly PhantomPoint point_TransitionTop = new PhantomPoint(0.5f, -0.25f);
        private readonly PhantomPoint point_TransitionBottom = new PhantomPoint(0.5f, +1.25f);
        
        /// <summary>
        /// Coordinate-rect IDs for the reels in reverse order: reel 0 is drawn in rect 15, and reel
        /// 4 in rect 11.
        /// </summary>
        private int[] reelRectCoordIDs = new int[] { 15, 14, 13, 12, 11 };
        /// <summary>
        /// Set when a combined payline is pushed to the front of the main set's winning lines.
        /// AdvanceWinningLines clears it after removing that line once the first full cycle ends.
        /// </summary>
        private bool isFirstPaylineCycle;
        /// <summary>
        /// True while the combined payline is the one being shown. HandleShowWinningLine uses it to
        /// stop that line's symbol animations and to skip the particle cleanup when leaving it.
        /// </summary>
        private bool isShowingCombinedPayline;
        /// <summary>
        /// Cheat toggle. While set, StartFireballBonusGigSpinState leaves the bonus in its
        /// pay-table reveal state, so the mini game does not spin.
        /// </summary>
        private bool shouldPreventGigSpins;
        
        private PhantomSprite sprite_ReelFrame;
        private PhantomSprite sprite_BonusBackground;
        private PhantomSprite sprite_FeatureTransition;
        private PhantomSprite sprite_ShootingFireballEmitter;
        private PhantomSprite sprite_GigPayTableProjectile;
        private PhantomSprite sprite_PayTableFire;
        private PhantomSprite[] sprites_ShootingFireballProjectile = new PhantomSprite[FireballConstants.MINIGAMES_COUNT];
        private PhantomSprite[] sprites_FireballExplosions = new PhantomSprite[FireballConstants.MINIGAMES_COUNT];
        
        private WinningLineInfo winningLine_PreviousLine;

        /// <summary>
        /// Per-spin counters used while reels land: the next fireball landing sound, the running
        /// fireball count, and the next wild sound. All three are reset in ResetSpinBasedVariables.
        /// </summary>
        private int samplesIndex = 0;
        private int symbolsCount = 0;
        private int wildchecks = 0;
        /// <summary>
        /// The current bonus state as an int value of FireballConstants.BonusStates, checked each
        /// frame by UpdateBonus, RenderBonusRound and RenderSymbolsLayer.
        /// </summary>
        private int fireballBonusState;
        /// <summary>
        /// Position in gigsToPlay of the mini game being played. GetCurrentGigID turns it into an
        /// index into fireballGameInGames.
        /// </summary>
        private int currentShowingGig;
        private int respinsLeft;
        /// <summary>
        /// The payout of the current mini-game spin. It is set in StartFireballBonusGigSpinState
        /// and shown by the count-up in the win state.
        /// </summary>
        private long gigWinAmount;
        /// <summary>
        /// 1-based numbers of the mini games chosen by the math model for this bonus. The list is
        /// sorted ascending once the fly-in ends, so they play in that order.
        /// </summary>
        private List<int> gigsToPlay;
        /// <summary>
        /// Cheat selections per mini game, flipped by CheatHandlePickGIG and consumed and cleared
        /// by CheatSubmitListToMath.
        /// </summary>
        private bool[] shouldCheatAddingGameInGame = new bool[FireballConstants.MINIGAMES_COUNT];
        private int toggleGigSpinCheatIndex;

        public FireballSlotGame()
        {
        }
        
        public override float GetYCoordForTheTopOfDashboard()
        {
            // The dashboard top is the height of the game's coord rect 2.
            return assetMap_Game.Coords.GetRect(2).h;
        }
        
        public override PhantomSample GetIntroMusic()
        {
            return assetMap_Game.sample_FB_GameIntro;
        }

        public override PhantomSample GetStoryboardMusicSample()
        {
            // The picker is made on first use, once assetMap_Game exists, and covers every index
            // of samples_rs. Later calls keep drawing from the same picker rather than a new one.
            if (randomWithoutRepeat_Storyboard == null)
            {
                randomWithoutRepeat_Storyboard = new HydraRandomWithoutRepeat(0, assetMap_Game.samples_rs.Length);
            }

            return assetMap_Game.samples_rs[randomWithoutRepeat_Storyboard.GetNextIndex()];
        }        
        
        public override void StartStoryboardMusic(float fFadeInTime)
        {
            // The chosen sample is stored before the base call, which then plays it; fFadeInTime
            // is not passed on, and the base gets a fade of 0.
            m_pSampleStoryBoardMusic = GetStoryboardMusicSample();
            base.StartStoryboardMusic(0.0f);
        }

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
           
            // The game's own bundle is looked up by name after the base bundles are set up. Most
            // later init steps read assetMap_Game, so this must come first.
            assetMap_Game = new FireballAssetMap(pLoadedBundles["Fireball.unity3d"], stageWidth, stageHeight);
        }
        
        public override void InitMathModel()
        {
            base.InitMathModel();
            
            // Payline configs are appended in order: first the main game, then one mini config for
            // each of the eight mini games. Their position in this sequence is what the model
            // sees, so the order of these calls must not change.
            mathModel = new FireballMathModel();
            mathModel.SetMathLoader(assetMap_Game.mathLoader_Game);
            (mathModel as HydraPhantomMathModel).AddPaylineConfig(assetMap_Game.paylineConfigData_Game);
            (mathModel as HydraPhantomMathModel).AddPaylineConfig(assetMap_Game.paylineConfigData_Mini_3x3);
            (mathModel as HydraPhantomMathModel).AddPaylineConfig(assetMap_Game.paylineConfigData_Mini_4x3);
            (mathModel as HydraPhantomMathModel).AddPaylineConfig(assetMap_Game.paylineConfigData_Mini_3x3);
            (mathModel as HydraPhantomMathModel).AddPaylineConfig(assetMap_Game.paylineConfigData_Mini_3x3);
            (mathModel as HydraPhantomMathModel).AddPaylineConfig(assetMap_Game.paylineConfigData_Mini_4x3);
            (mathModel as HydraPhantomMathModel).AddPaylineConfig(assetMap_Game.paylineConfigData_Mini_3x3);
            (mathModel as HydraPhantomMathModel).AddPaylineConfig(assetMap_Game.paylineConfigData_Mini_4x3);
            (mathModel as HydraPhantomMathModel).AddPaylineConfig(assetMap_Game.paylineConfigData_Mini_3x3);
            // Runs only after every payline config has been added.
            mathModel.InitMathVars();
            
            UsesPayoutEvaluator = true;
        }
        
        public override void InitInterpreterData()
        {
            // The interpreter builds its frames from this game's math model, so InitMathModel must
            // have run before this.
            FireballFrameSequenceGenerator frameSequenceGeneratorFireball = new FireballFrameSequenceGenerator(mathModel as FireballMathModel);
            Interpreter = new ContractedSlotGameInterpreter(frameSequenceGeneratorFireball);
        }
        
        public override float GetPaylineCycleInterval()
        {
            // Each winning payline stays on screen for 1500 before the next is shown.
            return 1500.0f;
        }
        
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
            
            // The number of paylines and the number bet on are both taken from the PAYLINE_40 enum
            // value.
            m_iNumberOfPaylines = (int)FireballConstants.PaylineIndex.PAYLINE_40;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            UseLegacyInterpreter = true;
        }
        
        protected override void InitPaylineConfigData()
        {
            base.InitPaylineConfigData();
            
            // Besides the main config, the two mini configs are kept for InitGameInGameList.
            pPaylineConfigData = assetMap_Game.paylineConfigData_Game;
            paylineConfigData_3x3 = assetMap_Game.paylineConfigData_Mini_3x3;
            paylineConfigData_4x3 = assetMap_Game.paylineConfigData_Mini_4x3;
        }
        
    protected override void InitSymbolLists()
    {
        base.InitSymbolLists();
        
        // Symbols below index 9 are sized from rect 16 and the rest from rect 17. For example,
        // symbol 3 uses rect 16, and once i reaches 9 the variable is switched to rect 17 for the
        // rest of the loop.
        PhantomRect bigSymbolRect = assetMap_Game.Coords.GetRect(16);
        PhantomRect rowFourSymbolRect = assetMap_Game.Coords.GetRect(17);
        for( int i = 0; i < FireballConstants.SYMBOLS_GAME_COUNT; i++)
        {
            if(i >= 9)
            {
                bigSymbolRect = rowFourSymbolRect;
            }
            HydraSymbol symbol = new HydraSymbol(i, assetMap_Game.animTileMaps_Symbols[i], bigSymbolRect.w, bigSymbolRect.h);

            // Lets the reel set control each symbol's fade level.
            symbol.SetReelSetAlsoControlsFadeLevel(true);
            
            symbols_Game[i] = symbol;
        }

        // Only these five symbols get an AE composition animation. PostSpinCleanup and
        // ReplaceSymbolLayers later put per-cell particle sprites into those compositions, and
        // symbol index 6 is handled by its literal number here and in both of those methods.
        symbols_Game[FireballConstants.SYMBOL_7].SetAECompAsSymbolAnimation(assetMap_Game.GetAECompASymbol());        
        symbols_Game[FireballConstants.SYMBOL_BAR].SetAECompAsSymbolAnimation(assetMap_Game.GetAECompBSymbol());
        symbols_Game[FireballConstants.SYMBOL_BELL].SetAECompAsSymbolAnimation(assetMap_Game.GetAECompCSymbol());
        symbols_Game[6].SetAECompAsSymbolAnimation(assetMap_Game.GetAECompFSymbol());
        symbols_Game[FireballConstants.SYMBOL_ROUND_WILD].SetAECompAsSymbolAnimation(assetMap_Game.GetAECompWildSymbol());
    }

        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            // Sets up the free-spin cheat once here; ResetSpinBasedVariables sets it up again
            // after every spin with fresh random stops.
            CheatInitFreeSpinCheat();
            pCheatWindow.AddCustomCheat("Random Fireball Symbols", CheatHandleFireballSymbols, true);
            pCheatWindow.AddCustomCheat("Toggle Pause Gig Spins", CheatToggleGigSpins, true);
            // The index of the button just added is kept so CheatToggleGigSpins can recolor it.
            toggleGigSpinCheatIndex = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(toggleGigSpinCheatIndex, shouldPreventGigSpins);
            
            pCheatWindow.AddPickemCheatWindow();
            // One pick-list button per mini game; the button index i matches slot i of
            // shouldCheatAddingGameInGame through the event ID read in CheatHandlePickGIG.
            for (int i = 0; i < FireballConstants.MINIGAMES_COUNT; ++i)
            {
                pCheatWindow.AddPickemCheatButton(fireballGameInGames[i].GetName(), CheatHandlePickGIG, pCheatWindow.GetActiveWindow(), false);
                pCheatWindow.ToggleButtonGreen(pCheatWindow.GetActiveWindow(),i);
            }
            
            pCheatWindow.AddPickemCheatButton("Submit List", CheatSubmitListToMath, pCheatWindow.GetActiveWindow(), false);
        }
        
        protected override void PostSpinCleanup()
        {
            base.PostSpinCleanup();
            // Visits each grid cell of the main set, rows 1 through MAIN_GAME_REEL_ROWS. It marks
            // the symbol dirty and, when the symbol has an AE animation, plugs that cell's
            // particle sprites into the first animation's layers, so particles show at the cell
            // where the symbol now sits.
            for(int i = 0; i < FireballConstants.REEL_COUNT; ++i)
            {
                for(int j = 1; j <= FireballConstants.MAIN_GAME_REEL_ROWS; ++j)
                {
                    HydraSymbol symbol = GetReelSet(0).GetHydraSymbolImage(i, j);
                    symbol.SetSymbolAsDirty();
                    int symbol_id = symbol.GetIndex();
                    if(symbol.GetAECompSymbolAnimations().Size() > 0) {
                        PhantomSprite sprite = symbol.GetAECompSymbolAnimations().At(0);
                        ReplaceSymbolLayers( sprite, symbol_id, i, j);            
                    }
                }
            }
        }
           
        protected override void InitReelSets()
        {
            base.InitReelSets();
            // The mini games must exist before the loop below asks them to build their reel sets,
            // so that fireballGameInGames is filled.
            InitGameInGameList();
            int i = 0;
            // Index 0 builds the main reel set. Every later index i asks mini game i - 1 to build
            // its own set from the shared list, the math model and the symbols.
            for(i = 0; i < FireballConstants.MINIGAME_START_INDEX; i++)
            {
                if(i == 0)
                {
                    InitReelSet(i, m_iBetPerLine, symbols_Game, pPaylineConfigData.GetPaylineShapes(), 
                        pPaylineConfigData.GetPaylineColors(), 
                        (mathModel as FireballMathModel).GetReelProbsForSet(i));
                }
                else
                {
                    fireballGameInGames[i - 1].InitReelSet(GetMultiplierForPayout, pListReelSets, mathModel as FireballMathModel, m_iPaylinesBetCount, i, m_iBetPerLine, symbols_Game);
                }
            }
        }

        protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
            
            // Builds the main reel set. Its landed event feeds HandleReelLandedEvent, which starts
            // each next reel's stop, so the reels stop one after another.
            HydraReelSet reelSet = new HydraReelSet(ShowAsCash);
            reelSet.SetNumberOfReels(FireballConstants.REEL_COUNT);
            reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            reelSet.SetReelSetID(reelSetID);
            reelSet.SetBetPerLine(betPerLine);
            reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            reelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
            reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            reelSet.AttachPaylineShapes(paylines);
            reelSet.AttachPaylineColors(paylineColors);
            
            for(int reelID = 0; reelID < FireballConstants.REEL_COUNT; reelID++)
            {
                // Reel reelID is drawn in the coord rect listed at the same position in
                // reelRectCoordIDs.
                PhantomRect reelDrawRect = assetMap_Game.Coords.GetRect(reelRectCoordIDs[reelID]);
                HydraSlotReel reel = new HydraSlotReel(reelID, symbols, reelProbs[reelID],
                FireballConstants.MAIN_GAME_REEL_ROWS, reelDrawRect, true);
                reel.SetReelStopSound(assetMap_Game.sample_reelstop);
                const float startBounce = 0.059722222f;
                const float endBounce = 0.034722224f;
                const float bounceAdjust = 0.013888889f;
                reel.SetBounceHeight(startBounce,  endBounce, bounceAdjust);
                reelSet.Add(reel);
            }
                
            reelSet.AttachPaylineRenderer(CreatePaylineRenderer());
            reelSet.SetIsActive(true);
            reelSet.SetIsVisible(true);
            reelSet.SetDoBroadcastLineInfo(true);
            reelSet.SetMathModel(mathModel as HydraPhantomMathModel);
            reelSet.UsesPayoutEvaluator = true;
            // Init runs after every reel, renderer and setting is attached, and only then is the
            // set added to pListReelSets.
            reelSet.Init();
                
            pListReelSets.Add(reelSet);
        }
        
    public override void InitCelebrations()
    {
        base.InitCelebrations();
        // Bangup samples loop while a win counts up.
        pSlotCelebrationManager = new HydraSlotCelebrations(ShowAsCash);
        pSlotCelebrationManager.InitBaseSamples(assetMap_Game.samples_Bangups, assetMap_Game.samples_Stingers);
        pSlotCelebrationManager.SetDoesBangupLoop(true);
    }

    public override bool CollectablesEnabled()
    {
        return true;
    }

    protected override void SetupCollectablesInfo(CollectablesSlotInfo collectablesSlotInfo)
    {
        base.SetupCollectablesInfo(collectablesSlotInfo);

        collectablesSlotInfo.SetReelSetInfo(0, 20, -1);
        // Mini game numbers run from 1 to MINIGAMES_COUNT, and each gets a reel filter on every
        // one of its reels; slot i - 1 holds the game for number i.
        for (int i = 1; i < FireballConstants.MINIGAMES_COUNT + 1; ++i)
        {
            int reelCount = fireballGameInGames[i - 1].GetReelCount();
            for (int reel = 0; reel < reelCount; ++reel)
                pSlotCollectablesManager.filterTableController.ReelFilterAdd(i, reel, 63);
        }
    }

    protected override void InitBaseGameCoords()
    {
        base.InitBaseGameCoords();
        // Replaces the first base coord rect with the game's coord rect 1.
        pList_HydraBaseCoords.ReplaceAt(0, assetMap_Game.Coords.GetRect(1));
    }

    public override void InitPhantomSprites()
    {
        base.InitPhantomSprites();
        // The reel plate and bonus background are both centered on the reel plate's draw rect.
        spriteReelPlate = assetMap_Game.CreateSpriteBaseBackground(GetReelPlateDrawRect().Center());
        sprite_ReelFrame = assetMap_Game.CreateSpriteReelFrame();
        sprite_BonusBackground = assetMap_Game.CreateSpriteBonusBackground(GetReelPlateDrawRect().Center());
        sprite_FeatureTransition = assetMap_Game.CreateSpriteFeatureTransitionParticle();
        sprite_ShootingFireballEmitter = assetMap_Game.CreateSpriteShootingFireballEmitterParticle();
        sprite_GigPayTableProjectile = assetMap_Game.CreateSpriteGigPayTableProjectile();
        sprite_PayTableFire = assetMap_Game.CreateSpritePayTablesFireParticle();
        
        // Each mini game gets its own projectile and explosion, indexed by i.
        // StartFireballBonusGigTransInState later uses index i as the position in gigsToPlay, not
        // the mini game's number.
        for (int i = 0; i < FireballConstants.MINIGAMES_COUNT; ++i)
        {
            sprites_ShootingFireballProjectile[i] = assetMap_Game.CreateSpriteShootingFireballProjectile();
            sprites_FireballExplosions[i] = assetMap_Game.CreateSpriteFireballExplosion();
            fireballGameInGames[i].InitPhantomSprites();
        }
    }
    
    public override void InitPaycharts()
    {
        base.InitPaycharts();
        // The paychart glass uses coord rect 0, and the open sound is turned off; each paychart
        // button handler below plays the base button click instead.
        m_pPaychartObject.SetPayglassDrawRect(assetMap_Game.Coords.GetRect(0));
        
        m_pPaychartObject.SetPaychartOpenSound(null);
    }
    
    protected override HydraPaychart GetNewHydraPaychart()
    {
        return new HydraOnDemandPaychart("Fireball");
    }
    
    public override void HandleShowPaycharts(SlotEvent e)
    {
        base.HandleShowPaycharts(e);
		assetMap_HydraBase.pSample_ButtonClick.Play();        
    }

    public override void HandleReturnToGamePaychart(SlotEvent e)
    {
        base.HandleReturnToGamePaychart(e);
		assetMap_HydraBase.pSample_ButtonClick.Play();        
    }
    
    public override void HandlePreviousPaychart(SlotEvent e)
    {		
        base.HandlePreviousPaychart(e);
		assetMap_HydraBase.pSample_ButtonClick.Play();        
    }
            
    public override void HandleNextPaychart(SlotEvent e)
    {		
        base.HandleNextPaychart(e);
		assetMap_HydraBase.pSample_ButtonClick.Play();        
    }

    protected override void Dispose()
    {
        // The font sprites are released before the base teardown runs.
        assetMap_Game.NullFontSprites();
        base.Dispose();
    }
    
#region - Game Logic and Event Handling

    public override void RenderReelPlateLayer()
    {
        base.RenderReelPlateLayer();
        // The reel frame is drawn over the reel plate layer.
        sprite_ReelFrame.Draw();
    }

    #region - Payline Handling
    
    protected override void HandleWinningSpin(long lWinAmount)
    {
        // Zero-win spins do nothing here. A win moves the game to showing payouts, and each active
        // reel set first gets the combined line pushed to the front of its winning lines and then
        // starts cycling them.
        if (lWinAmount > 0)
        {
            m_bBroadcastedFinishedPayout = false;
            m_bShownAllWinningPaylines = false;
            AdvanceGameToShowingPayouts();
            
            for (int setID = 0; setID < pListReelSets.Size(); ++setID)
            {
                if (pListReelSets.At(setID).GetIsActive())
                {
                    SetAllWinningSymbolsShown(setID);
                    StartPaylineCycling(setID);        
                }
            }

            PlayWinningSymbolSound();
        }     
    }
    
    public override void AdvanceWinningLines()
    {
        // After the first full cycle, the combined line at index 0 is removed, so later cycles
        // show only the single paylines.
        if (isFirstPaylineCycle && HasShownAllWinningPaylines() == true)
        {
            PhantomArrayList<WinningLineInfo> winningLines = GetReelSet(0).GetCurrentWinningLines();
            if (winningLines != null && winningLines.Size() > 0)
            {
                winningLines.RemoveAt(0);
            }

            isFirstPaylineCycle = false;            
        }
            
        base.AdvanceWinningLines();
    }
    
    protected override void HandleShowWinningLine(SlotEvent slotEvent)
    {
    base.HandleShowWinningLine(slotEvent);
    
    // While reels are being cheated, only the base handling runs.
    if (bIsCheatingReels)
        return;
    
    int j;
    int reel;

    PhantomSprite symbol_A = null;
    PhantomSprite symbol_B = null;

    SlotEventShowWinningLine e = slotEvent as SlotEventShowWinningLine;
    WinningLineInfo currentWinningLine = e.winningLines.At(e.currentShowingIndex);

    // Before showing a new line, the particles started for the previous line are stopped, on at
    // most one cell per reel of the main grid. When the previous line was the combined line, this
    // cleanup is skipped and the flag is cleared.
    if (winningLine_PreviousLine != null)
    {
        if (!isShowingCombinedPayline)
        {
            int count = Math.Min(winningLine_PreviousLine.winningSymbolCount, FireballConstants.MAIN_GAME_REEL_COUNT);

            for (reel = 0; reel < count; ++reel)
            {
                HydraSymbol symbol = winningLine_PreviousLine.GetSymbolsInPayline().At(reel);
                j = symbol.SymbolPosition.row;

                // 7, BAR and BELL share the front and rear particles; symbol index 6 has only one
                // particle sprite. The row comes from the symbol's position, and the reel from its
                // place in the line.
                switch(symbol.GetIndex())
                {
                    case FireballConstants.SYMBOL_7:
                    case FireballConstants.SYMBOL_BAR:
                    case FireballConstants.SYMBOL_BELL:
                        symbol_A = assetMap_Game.GetSpriteSymbolSevenFrontParticle(reel, j);
                        symbol_B = assetMap_Game.GetSpriteSymbolSevenRearParticle(reel, j);
                        break;
                    case 6:
                        symbol_A = assetMap_Game.GetSpriteSymbolFParticle(reel, j);
                        break;
                }

                if (symbol_A != null)
                {
                    symbol_A.ClearActionsQueue();
                    symbol_A.KillParticles();
                }

                if (symbol_B != null)
                {
                    symbol_B.ClearActionsQueue();
                    symbol_B.KillParticles();
                }
            }
        }

        isShowingCombinedPayline = false;
    }

    // The flag is still set only while the combined line is the first line shown, since previous
    // is null then. In that case its symbol animations are stopped.
    if (isShowingCombinedPayline)
    {
        currentWinningLine.StopSymbolAnimations();
    }

    winningLine_PreviousLine = currentWinningLine;
}
    
    #endregion
    
    protected override void ResetSpinBasedVariables()
    {
        base.ResetSpinBasedVariables();
        // Clearing the previous line keeps the next spin's first shown line from stopping
        // particles of an old line.
        winningLine_PreviousLine = null;
        
        if(isFirstPaylineCycle)
        {
            isFirstPaylineCycle = false;
        }

        samplesIndex = 0;
        symbolsCount = 0;
        wildchecks = 0;
        // Stops and clears all three particle sprites on every main-grid cell, so none carry over
        // into the new spin.
        for(int i = 0; i < FireballConstants.MAIN_GAME_REEL_COUNT; i++)
        {
            for(int j = 1; j <= FireballConstants.MAIN_GAME_REEL_ROWS; j++)
            {
                assetMap_Game.GetSpriteSymbolFParticle(i,j).ClearActionsQueue();
                assetMap_Game.GetSpriteSymbolFParticle(i,j).KillParticles();
                assetMap_Game.GetSpriteSymbolSevenFrontParticle(i,j).ClearActionsQueue();
                assetMap_Game.GetSpriteSymbolSevenFrontParticle(i,j).KillParticles();
                assetMap_Game.GetSpriteSymbolSevenRearParticle(i,j).ClearActionsQueue();
                assetMap_Game.GetSpriteSymbolSevenRearParticle(i,j).KillParticles();
            }
        }

        // Picks new random fireball stops for the free-spin cheat after each spin.
        CheatInitFreeSpinCheat();
    }

    public override void UpdateGameObjects()
    {
        base.UpdateGameObjects();
        sprite_ReelFrame.Update();
        sprite_BonusBackground.Update();
        sprite_FeatureTransition.Update();
        sprite_ShootingFireballEmitter.Update();
        sprite_GigPayTableProjectile.Update();
        sprite_PayTableFire.Update();
        // Each mini game is updated with penny denomination and the current bet per line.
        for(int i = 0; i < FireballConstants.MINIGAMES_COUNT; ++i)
        {
            sprites_ShootingFireballProjectile[i].Update();
            sprites_FireballExplosions[i].Update();
            fireballGameInGames[i].UpdateGameObjects(SlotMachineDenominations.PENNY, ShowAsCash, m_iBetPerLine);
        }
    }
    
    public override void HandleReelLandedEvent(int iSetID, int iReelID)
    {
        base.HandleReelLandedEvent(iSetID, iReelID);
        HydraReelSet reelSet = GetReelSet(iSetID);
        // Reel stops are chained: each landing, other than on the last reel, starts the next
        // reel's stop.
        bool isLastReel = (iReelID == reelSet.GetNumberOfReels() - 1);
        int nextReelID = iReelID + 1;
        PhantomSample sample_wind_up = assetMap_Game.sample_wind_up;

        HandleAnySymbolLanding(reelSet, iReelID);

        // Any anticipation wind-up from the previous reel is stopped when this reel lands.
        if(sample_wind_up.IsPlaying())
            sample_wind_up.Stop();

        if(!isLastReel)
        {
            // With exactly two fireballs landed so far, the wind-up plays and the next reel stops
            // after 1500 instead of at once. For example, with one fireball each on reels 0 and 1,
            // reel 2 is delayed; a third fireball makes the count 3, so no more delays follow.
            if(symbolsCount == 2)
            {
                sample_wind_up.Play();
                reelSet.StopReel(nextReelID, 1500.0f);
            }
            else
            {
                reelSet.StopReel(nextReelID, 0);
            }
        }
    }

        private void HandleAnySymbolLanding(HydraReelSet reelSet, int iReelID)
        {
            //Fireball
            int symbols = reelSet.GetNumberOfSymbolsOnReel(iReelID, FireballConstants.SYMBOL_FIREBALL);
            if(symbols > 0)
            {
                symbolsCount += symbols;
                // The next fireball landing sound plays on reels 0 and 1, or when the count keeps
                // up with the reel. For example, on reel 3 a count of 2 plays (2 >= 2), but a
                // count of 1 does not. Each sound played moves to the next entry of samples_fs.
                if(iReelID < 2 || symbolsCount >= iReelID -1)
                {
                    assetMap_Game.samples_fs[samplesIndex].Play();
                    samplesIndex++;
                }

                // The bonus trigger sound plays once the count passes 2, unless it is already
                // playing.
                if(symbolsCount > 2 && !assetMap_Game.sample_bonus_trigger.IsPlaying())
                {
                    assetMap_Game.sample_bonus_trigger.Play();
                }
            }

            //Wild
            symbols = reelSet.GetNumberOfSymbolsOnReel(iReelID, FireballConstants.SYMBOL_ROUND_WILD);
            if(symbols > 0)
            {
                // Works out the paylines the current stops would pay, so the check below can ask
                // which positions they cross.
                reelSet.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
                // Scans rows from the top. The first wild that sits on a winning payline, or any
                // wild on reel 1, plays the next entry of samples_rsi if one is left. The break
                // limits this to one wild sound per reel, and wildchecks still counts past the end
                // of the array.
                for(int j = 1; j <= reelSet.GetNumberOfVisibleRowsForReel(iReelID); j++)
                {
                    if (reelSet.DoesAnyWinningPaylineCrossSymbolPosition(iReelID, j, true) || iReelID == 1)
                    {
                        if(reelSet.GetSymbolImageIndex(iReelID, j) == FireballConstants.SYMBOL_ROUND_WILD)
                        {
                            if(wildchecks < assetMap_Game.samples_rsi.Length)
                                assetMap_Game.samples_rsi[wildchecks].Play();
                            wildchecks++;
                            break;
                        }
                    }
                }
            }
        }

        public override void RenderSymbolsLayer()
        {
            // During the transition out, the mini-game sets are drawn inside DrawBonusTransOut, so
            // only the main set is drawn here.
            if (fireballBonusState == (int)FireballConstants.BonusStates.TRANS_OUT_STATE)
            {
                // Only the main game reels during the transition out
                pListReelSets.At(FireballConstants.REEL_SET_GAME).Render();
            }
            else
            {
                for (int setID = 0; setID < pListReelSets.Size(); ++setID)
                {
                    pListReelSets.At(setID).Render();
                }
            }
        }
        
        #endregion
        
        #region - Bonus Gameplay

        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> bonusInformation)
        {
            base.AddPrePayBonusRoundsToQueue(bonusInformation);
            HydraReelSet reelSet = GetReelSet(FireballConstants.REEL_SET_GAME);
            // The bonus is queued only when the main reels show at least the minimum number of
            // fireball symbols.
            if(reelSet.GetTotalNumberOfSymbolsOnReels(FireballConstants.SYMBOL_FIREBALL, false) >= FireballConstants.MIN_SYMBOLS_ON_REELS_IN_GAME_IN_GAME)
            {
                AddFireballBonusRoundToQueue(bonusInformation);
            }
        }

        public override void InitBonus()
        {
            base.InitBonus();
            // The bonus set-up runs only for the fireball bonus ID.
            if(GetCurrentBonusID() == (int)FireballConstants.RoundID.FIREBALL_BONUS)
            {
                InitFireballBonus();
            }
        }

        public override void UpdateBonus()
        {
            base.UpdateBonus();
            float currentTime = HydraTime.Time;

            if (GetCurrentBonusID() == (int)FireballConstants.RoundID.FIREBALL_BONUS)
            {
                // Each handler below waits for its animation or reel condition and then calls the
                // Start method of the next state. Each Start method sets fireballBonusState and
                // queues that state's animations.
                switch (fireballBonusState)
                {
                    case (int)FireballConstants.BonusStates.TRANS_IN_STATE:
                        UpdateFireballBonusTransInState(currentTime);
                        break;
                    case (int)FireballConstants.BonusStates.GIG_TRANS_IN_STATE:
                        UpdateFireballBonusGigTransInState(currentTime);
                        break;
                    case (int)FireballConstants.BonusStates.GIG_PAYTABLE_TRANS_IN_STATE:
                        UpdateFireballBonusGigPayTransInState();
                        break;
                    case (int)FireballConstants.BonusStates.GIG_SPIN_STATE:
                        UpdateFireballBonusGigSpinState(currentTime);
                        break;
                    case (int)FireballConstants.BonusStates.GIG_WIN_STATE:
                        UpdateFireballBonusGigPayState(currentTime);
                        break;
                    case (int)FireballConstants.BonusStates.GIG_RESPIN_STATE:
                        UpdateFireballBonusGigRespinState(currentTime);
                        break;
                    case (int)FireballConstants.BonusStates.GIG_PAYTABLE_TRANS_OUT_STATE:
                        UpdateFireballBonusGigPayTransOutState(currentTime);
                        break;
                    case (int)FireballConstants.BonusStates.TRANS_OUT_STATE:
                        UpdateFireballBonusTransOutState();
                        break;
                }
            }
        }

        public override void RenderBonusRound()
        {
            base.RenderBonusRound();
            // The game layers are updated first; each state then draws its own scene.
            UpdateGameLayers();

            if (GetCurrentBonusID() == (int)FireballConstants.RoundID.FIREBALL_BONUS)
            {
                switch (fireballBonusState)
                {
                    case (int)FireballConstants.BonusStates.TRANS_IN_STATE:
                        DrawBonusTransIn();
                        break;
                    case (int)FireballConstants.BonusStates.GIG_TRANS_IN_STATE:
                        DrawCommonGigSprites(bShouldDrawEmitter: true, bShouldDrawSymbols: true, bShouldDrawEmitterProjectiles: true);
                        break;
                    case (int)FireballConstants.BonusStates.GIG_PAYTABLE_TRANS_IN_STATE:
                        DrawBonusGigPayTableTransition(bShouldDrawPayTableProjectiles: true);
                        break;
                    case (int)FireballConstants.BonusStates.GIG_SPIN_STATE:
                    case (int)FireballConstants.BonusStates.GIG_WIN_STATE:
                    case (int)FireballConstants.BonusStates.GIG_RESPIN_STATE:
                        DrawCommonGigSprites(bShouldDrawEmitter: true, bShouldDrawSymbols: true, bShouldDrawEmitterProjectiles:true, bShouldDrawPayTable:true);
                        break;
                    case (int)FireballConstants.BonusStates.GIG_PAYTABLE_TRANS_OUT_STATE:
                        DrawBonusGigPayTableTransition(bShouldDrawPayTableProjectiles: false);
                        break;
                    case (int)FireballConstants.BonusStates.TRANS_OUT_STATE:
                        DrawBonusTransOut();
                        break;
                }
            }
        }
    
        /// <summary>
        /// Waits for the full-screen transition in to finish.
        /// </summary>
        private void UpdateFireballBonusTransInState(float fTime)
        {
            if (sprite_FeatureTransition.ActionsComplete())
            {
                StartFireballBonusGigTransInState(fTime);
            }
        }
        private void UpdateFireballBonusGigTransInState(float fTime)
        {
            // Waits on the last mini game in the list, which gets its fly-in last. Sorting after
            // that makes the mini games play in ascending number order, starting at position 0.
            if (fireballGameInGames[gigsToPlay[gigsToPlay.Count - 1] - 1].IsReadyForPayTableTransition())
            {
                currentShowingGig = 0;
                gigsToPlay.Sort();
                StartFireballBonusGigPayTransInState(fTime);
            }
        }
        /// <summary>
        /// The spin starts once the fire sweep over the pay table finishes.
        /// </summary>
        private void UpdateFireballBonusGigPayTransInState()
        {
            if (sprite_PayTableFire.ActionsComplete())
            {
                StartFireballBonusGigSpinState();
            }
        }

        private void UpdateFireballBonusGigSpinState(float fTime)
        {
            int currentGIGID = GetCurrentGigID();
            // Respins are read from the math model for this mini game's number on every frame of
            // the spin state.
            respinsLeft = (mathModel as FireballMathModel).GetNumberOfRespinsForMiniGame(gigsToPlay[currentShowingGig]);
            // When the mini game's reels have stopped and its jackpot delay has passed, a spin
            // with a win moves to the count-up, and one without a win goes straight to hiding the
            // pay table.
            if(!fireballGameInGames[currentGIGID].AreAnyReelsSpinning() && fireballGameInGames[currentGIGID].IsJackpotDelayOver())
            {
                if(gigWinAmount > 0)
                {
                    StartFireballBonusGigPayState(fTime); 
                }
                else
                {
                    StartFireballBonusGigPayTransOutState(fTime);
                }
            }
        }

        private void UpdateFireballBonusGigPayState(float fTime)
        {
            int currentGIGID = GetCurrentGigID();
            // A mouse release, or insta-spins, skips the count-up and awards the rest of the win
            // at once.
            if(PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
            {
                fireballGameInGames[currentGIGID].AwardRemainingCredits(fTime);
            }

            // After the count-up, a respin runs if any are left; otherwise the pay table is
            // hidden.
            if(fireballGameInGames[currentGIGID].IsCountUpCompleted() || bInstaSpinsEnabled)
            {
                if (respinsLeft > 0)
                {
                    StartFireballBonusGigRespinState(); 
                }
                else
                {
                    StartFireballBonusGigPayTransOutState(fTime);
                }
            }
        }

        private void UpdateFireballBonusGigRespinState(float fTime)
        {
            int currentGIGID = GetCurrentGigID();
            if(!fireballGameInGames[currentGIGID].AreAnyReelsSpinning())
            {
                // When the respin's reels stop, one respin is used up and gigWinAmount is added to
                // the bonus total again before returning to the win state for another count-up.
                respinsLeft--;
                m_i64BonusWinAmount += gigWinAmount;
                if(bInstaSpinsEnabled)
                {
                    SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(gigWinAmount, m_eCurrentDenomination, false, false, currentGIGID + 42));
                }
                StartFireballBonusGigPayState(fTime);
            }
        }
        private void UpdateFireballBonusGigPayTransOutState(float fTime)
        {
            // Once the fire sweep has hidden the pay table, moves to the next mini game.
            // currentGIGID was read before the increment, so the hide and deactivate calls act on
            // the game that just finished, while StartFireballBonusGigPayTransInState reads the
            // new one.
            if (sprite_PayTableFire.ActionsComplete())
            {
                int currentGIGID = GetCurrentGigID();
                ++currentShowingGig;
            
                if (currentShowingGig == gigsToPlay.Count)
                    StartFireballBonusTransOutState();
                else
                {
                    StartFireballBonusGigPayTransInState(fTime);
                    fireballGameInGames[currentGIGID].HidePayTable();
                }

                fireballGameInGames[currentGIGID].SetReelSetActive(false);
            }
        }
        
        private void UpdateFireballBonusTransOutState()
        {
            // Returns to the base game once the transition out finishes.
            if (sprite_FeatureTransition.ActionsComplete())
            {
                StartFireballBonusToBaseGameTransition();
            }
        }

        private void StartFireballBonusGigTransInState(float fTime)
        {
            float startTime = fTime;
            const float MOVE_TIME = 800.0f;
            const short GIG_TRANS_IN_STATE = (short)FireballConstants.BonusStates.GIG_TRANS_IN_STATE;
            fireballBonusState = GIG_TRANS_IN_STATE;

            // The main reels are hidden and turned off for the rest of the bonus.
            HydraReelSet baseGame = GetReelSet(0);
            baseGame.SetIsActive(false);
            baseGame.SetIsVisible(false);

            gigsToPlay = (mathModel as FireballMathModel).GetListOfMiniGamesToPlay();
            // For each chosen mini game, the projectile at position i flies from coord rect 2's
            // midpoint to that game's logo over MOVE_TIME, then an explosion plays there and the
            // game fades in. Each launch starts 700 later than the one before. For example, three
            // games launch at t, t+700 and t+1400, and the emitter stops at t+2100. With
            // insta-spins, all fade in at t and no projectiles are queued.
            for (int i = 0; i < gigsToPlay.Count; ++i)
            {
                if (!bInstaSpinsEnabled)
                {
                    sprites_ShootingFireballProjectile[i].QueueStartAnimation(startTime);
                    PhantomPoint destinationPoint = fireballGameInGames[gigsToPlay[i] - 1].GetLogoMidPoint();
                    sprites_ShootingFireballProjectile[i].QueueMove(startTime, assetMap_Game.Coords.GetMidPoint(2), destinationPoint, MOVE_TIME);
                    sprites_ShootingFireballProjectile[i].QueuePlaySound(startTime, assetMap_Game.samples_FireballMove[i]);
                    sprites_ShootingFireballProjectile[i].QueueStopAnimation(startTime + MOVE_TIME);
                    sprites_FireballExplosions[i].SetMidPosition(destinationPoint);
                    sprites_FireballExplosions[i].QueueStartAnimation(startTime + MOVE_TIME);
                    sprites_FireballExplosions[i].QueuePlaySound(startTime + MOVE_TIME, assetMap_Game.samples_Explosion[i]);
                }
                fireballGameInGames[gigsToPlay[i] - 1].FadeInForBonus(startTime);

                if (!bInstaSpinsEnabled)
                {
                    startTime += 700.0f;
                    assetMap_Game.sample_backgroundmusicfireball.SetFadeIn(FireballConstants.FADE_TIME_BG_MUSIC);
                }
            }

            if (!bInstaSpinsEnabled)
            {
                sprite_ShootingFireballEmitter.QueueStopAnimation(startTime);
            }
        }

        private void StartFireballBonusGigPayTransInState(float fTime)
        {
            int currentGIGID = GetCurrentGigID();
            
            const short GIG_PAYTABLE_TRANS_IN_STATE = (short)FireballConstants.BonusStates.GIG_PAYTABLE_TRANS_IN_STATE;
            fireballBonusState = GIG_PAYTABLE_TRANS_IN_STATE;
            
            // A projectile runs from the start point to the end point over
            // FB_GIG_PAYTABLE_TRANSITION_TIME, while the pay table and glow fade in. The fire
            // sweep is then queued to start from that arrival time.
            PhantomPoint projectFireStart = fireballGameInGames[currentGIGID].GetPayTableProjectileStart();
            PhantomPoint projectFireEnd = fireballGameInGames[currentGIGID].GetPayTableProjectileEnd();
            
            if (!bInstaSpinsEnabled)
            {
                sprite_GigPayTableProjectile.SetMidPosition(projectFireStart);
                
                sprite_GigPayTableProjectile.StartAnimation();
                sprite_GigPayTableProjectile.QueuePlaySound(fTime, assetMap_Game.sample_lightning);
                sprite_GigPayTableProjectile.QueueMove(fTime, projectFireStart, projectFireEnd, FireballConstants.FB_GIG_PAYTABLE_TRANSITION_TIME);
                sprite_GigPayTableProjectile.QueueStopAnimation(fTime + FireballConstants.FB_GIG_PAYTABLE_TRANSITION_TIME);
                fireballGameInGames[currentGIGID].FadeInPayTable(fTime);
                fireballGameInGames[currentGIGID].FadeInGlow(fTime);
            }
            StartGigTransitionAnimation(fTime + FireballConstants.FB_GIG_PAYTABLE_TRANSITION_TIME, fireballGameInGames[currentGIGID].GetPayTableTransitionStart(), fireballGameInGames[currentGIGID].GetPayTableTransitionEnd(), assetMap_Game.sample_electric_reveal);
        }
        
        private void StartFireballBonusGigSpinState()
        {
            int currentGIGID = GetCurrentGigID();
            fireballGameInGames[currentGIGID].SetReelSetActive(true);
            // While the pause cheat is set, the state stays at pay-table reveal, so
            // UpdateFireballBonusGigPayTransInState calls this again each frame until the cheat is
            // turned off.
            if(!shouldPreventGigSpins)
            {
                const short GIG_SPIN_STATE = (short)FireballConstants.BonusStates.GIG_SPIN_STATE;
                fireballBonusState = GIG_SPIN_STATE;
                
                // A cheated mini-game reel set makes the interpreter rebuild its frame sequence
                // for that game's number before payouts are worked out.
                if(pListReelSets.At(gigsToPlay[currentShowingGig]).GetIsCheating())
                {
                    InterruptData interruptData = new InterruptData() { type = gigsToPlay[currentShowingGig] };
                    InterpreterSpinData spinData = null;
                    List<Frame> interpretFrames = (Interpreter as ContractedSlotGameInterpreter).ModifyFrameSequenceForSpin(interruptData, mathModel);
                    InterpretFrames(interpretFrames, spinData);
                }

                ClearWinningLinesOnActiveSets();
                DoPaylinePayouts();

                // The spin's total win is multiplied by the number of paylines to give the
                // mini-game payout, which is added to the bonus total at once.
                gigWinAmount = GetTotalWinAmount() * m_iNumberOfPaylines;
                m_i64BonusWinAmount += gigWinAmount;
                if(bInstaSpinsEnabled)
                {
                    SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(gigWinAmount, m_eCurrentDenomination, false, false, currentGIGID + 42));
                }

                fireballGameInGames[currentGIGID].ShowPayline();
                // The mini game is set up before its reels spin. Insta-spins resolve the reels at
                // once instead of animating them.
                fireballGameInGames[currentGIGID].SetupGigToSpin(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
                if (!bInstaSpinsEnabled)
                {
                    SpinActiveReels();
                }
                else
                {
                    InstaSpinReels(false);
                }
            }
        }

        private void StartFireballBonusGigPayState(float fTime)
        {
            int currentGIGID = GetCurrentGigID();
            const short GIG_WIN_STATE = (short)FireballConstants.BonusStates.GIG_WIN_STATE;
            fireballBonusState = GIG_WIN_STATE;
            fireballGameInGames[currentGIGID].ShowWinMeter();
            // The win meter counts up from gigWinAmount; UpdateFireballBonusGigPayState can cut it
            // short.
            fireballGameInGames[currentGIGID].CountupWin(fTime, gigWinAmount);
        }

        private void StartFireballBonusGigPayTransOutState(float fTime)
        {
            int currentGIGID = GetCurrentGigID();
            const short GIG_PAYTABLE_TRANS_OUT_STATE = (short)FireballConstants.BonusStates.GIG_PAYTABLE_TRANS_OUT_STATE;
            fireballBonusState = GIG_PAYTABLE_TRANS_OUT_STATE;
            fireballGameInGames[currentGIGID].FadeOutGlow(fTime);
            // The fire sweep runs in reverse, from the end point back to the start, which hides
            // the pay table.
            StartGigTransitionAnimation(fTime + FireballConstants.FB_GIG_PAYTABLE_TRANSITION_TIME, fireballGameInGames[currentGIGID].GetPayTableTransitionEnd(), fireballGameInGames[currentGIGID].GetPayTableTransitionStart(), assetMap_Game.sample_electric_reveal);
        }

        private void StartFireballBonusGigRespinState()
        {
            int currentGIGID = GetCurrentGigID();
            const short GIG_RESPIN_STATE = (short)FireballConstants.BonusStates.GIG_RESPIN_STATE;
            fireballBonusState = GIG_RESPIN_STATE;
            // A respin reuses the same bet and set-up as the first spin, and reaching the respin
            // state again is left to the win state's check.
            fireballGameInGames[currentGIGID].SetupGigToSpin(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);

            if (!bInstaSpinsEnabled)
            {
                SpinActiveReels();
            }
            else
            {
                InstaSpinReels(false);
            }
        }

        private void StartFireballBonusTransOutState()
        {
            HydraReelSet baseGame = GetReelSet(FireballConstants.REEL_SET_GAME);
            const short TRANS_OUT_STATE = (short)FireballConstants.BonusStates.TRANS_OUT_STATE;
            fireballBonusState = TRANS_OUT_STATE;
            // currentShowingGig equals gigsToPlay.Count here, so minus 1 picks the last mini game
            // played.
            fireballGameInGames[gigsToPlay[currentShowingGig - 1] - 1].HidePayTable();
            assetMap_Game.sample_backgroundmusicfireball.SetFadeOut(FireballConstants.FADE_TIME_BG_MUSIC);
            
            baseGame.SetIsActive(true);
            baseGame.SetIsVisible(true);
            // The transition moves from top to bottom, uncovering the main game from the top down.
            StartTransitionAnimation(HydraTime.Time, point_TransitionTop,
                point_TransitionBottom, assetMap_Game.sample_transout);
        }

        private void StartFireballBonusToBaseGameTransition()
        {
            HydraReelSet gameReelSet = GetReelSet(FireballConstants.REEL_SET_GAME);
            // Works out the main-game paylines for the current stops, which the check below uses.
            PhantomArrayList<WinningLineInfo> paylinesHit = gameReelSet.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);

            // Hides and turns off every mini-game set that is still visible; set index i belongs
            // to fireballGameInGames[i - 1].
            for (int i = FireballConstants.REEL_SET_GAME + 1; i < FireballConstants.MINIGAME_START_INDEX; ++i)
            {
                if (fireballGameInGames[i - 1].IsReelSetVisible())
                {
                    fireballGameInGames[i - 1].SetReelSetVisible(false);
                    fireballGameInGames[i - 1].SetReelSetActive(false);
                }
            }

            fireballBonusState = (int)FireballConstants.BonusStates.IDLE_STATE;
            CheckPayoutStatus();

            // With no bonus win and no main-game paylines, the game is put straight into showing
            // payouts and the main set's lines are cycled, so the bonus trigger line is still
            // shown.
            if (m_i64BonusWinAmount == 0 && paylinesHit.Size() == 0)
            {
                m_eGameState = GameStates.SHOWING_PAYOUTS;
                StartPaylineCycling(0);
            }
        }


        private void DrawBonusTransIn()
        {
            // The clip rect covers the screen below the transition sprite's center. The base game
            // is drawn first unless the rect reaches the very top (y of 0), and the bonus scene is
            // drawn inside the rect.
            PhantomRect clearRect = CreateFeatureTransitionClipRect();

            clearRect = CreateFeatureTransitionClipRect();
            if (clearRect.y != 0)
            {
                RenderGameLayers();
            }

            if (!bInstaSpinsEnabled)
            {
                DrawUtils.AddClipRect(clearRect);
                sprite_BonusBackground.Draw();

                for (int i = 0; i < FireballConstants.MINIGAMES_COUNT; ++i)
                {
                    fireballGameInGames[i].DrawLogo();
                }

                sprite_ShootingFireballEmitter.Draw();
                DrawUtils.RemoveLastClipRectAdded();
                sprite_FeatureTransition.Draw();
            }
        }
        
        private void DrawBonusTransOut()
        {
            // The clip rect shrinks downward as the transition sprite falls, so the base game
            // shows above it and the bonus scene with every mini-game reel set shows below it.
            PhantomRect clearRect = CreateFeatureTransitionClipRect();

            RenderGameLayers();
            DrawUtils.AddClipRect(clearRect);
            sprite_BonusBackground.Draw();
            
            for (int i = 0; i < FireballConstants.MINIGAMES_COUNT; ++i)
            {
                fireballGameInGames[i].DrawLogo();
                fireballGameInGames[i].DrawReelBackground();
            }
            
            // Skip the main game reel set.
            for (int i = FireballConstants.REEL_SET_GAME + 1; i < pListReelSets.Size(); ++i)
            {
                pListReelSets[i].Render();
            }

            for (int i = 0; i < FireballConstants.MINIGAMES_COUNT; ++i)
            {
                fireballGameInGames[i].DrawReelSetOverlay();
            }

            DrawUtils.RemoveLastClipRectAdded();
            sprite_FeatureTransition.Draw();
        }

        private void DrawBonusGigPayTableTransition(bool bShouldDrawPayTableProjectiles)
        {
            int currentGIGID = GetCurrentGigID();
            // The pay table is drawn clipped to the band the fire has swept so far. The fire
            // sprite is drawn after the clip is removed, so it is never cut.
            PhantomRect payTableClipRect = fireballGameInGames[currentGIGID].GetPayTableRect();
            PhantomPoint transitionStart = fireballGameInGames[currentGIGID].GetPayTableTransitionStart();
            PhantomPoint transitionEnd = fireballGameInGames[currentGIGID].GetPayTableTransitionEnd();

            if (!bInstaSpinsEnabled)
            {
                DrawCommonGigSprites(bShouldDrawEmitter:true, bShouldDrawSymbols:true, bShouldDrawPayProjectiles:bShouldDrawPayTableProjectiles, bShouldDrawEmitterProjectiles:true);

                DrawUtils.AddClipRect(CreateGigPayTableClipRect(payTableClipRect, transitionStart, transitionEnd));
                fireballGameInGames[currentGIGID].DrawPayTable();
                DrawUtils.RemoveLastClipRectAdded();
                sprite_PayTableFire.Draw();
            }
        }

        /// <summary>
        /// Draw order sets the layering: background, then logos and reel backgrounds, then symbols,
        /// then reel overlays, then projectiles, then the pay table on top.
        /// </summary>
        private void DrawCommonGigSprites(bool bShouldDrawEmitter, bool bShouldDrawSymbols, bool bShouldDrawPayProjectiles = false, bool bShouldDrawEmitterProjectiles = false, bool bShouldDrawPayTable = false)
        {
            sprite_BonusBackground.Draw();
            for (int i = 0; i < FireballConstants.MINIGAMES_COUNT; ++i)
            {
                fireballGameInGames[i].DrawLogo();
                fireballGameInGames[i].DrawReelBackground();
            }

            if(bShouldDrawSymbols)
            {
                RenderSymbolsLayer();
            }

            for (int i = 0; i < FireballConstants.MINIGAMES_COUNT; ++i)
            {
                fireballGameInGames[i].DrawReelSetOverlay();
            }

            if(bShouldDrawEmitter)
            {
                sprite_ShootingFireballEmitter.Draw();
            }

            if(bShouldDrawPayProjectiles)
            {
                sprite_GigPayTableProjectile.Draw();
            }
            if(bShouldDrawEmitterProjectiles)        
            {
                // Only the first gigsToPlay.Count projectiles and explosions are used, since
                // launches are indexed by list position.
                for(int i = 0; i < gigsToPlay.Count; ++i)
                {
                    sprites_ShootingFireballProjectile[i].Draw();
                    sprites_FireballExplosions[i].Draw();
                }
            }
            
            if(bShouldDrawPayTable)
            {
                int currentGIGID = GetCurrentGigID();
                fireballGameInGames[currentGIGID].DrawPayTable();
            }
        }
        /// <summary>
        /// The band spans the pay table's full width, with x and w taken from the rect. Vertically
        /// it runs between the start point and the fire sprite's current center. If the start point
        /// is below the end, it covers from the fire down to the start; otherwise it covers from
        /// the start down to the fire. Either way, it grows as the fire moves away from the start
        /// and shrinks as the fire returns.
        /// </summary>
        private PhantomRect CreateGigPayTableClipRect(PhantomRect rect_PayTable, PhantomPoint point_Start, PhantomPoint point_End)
        {
            float x = rect_PayTable.w;
            float w = rect_PayTable.x;
            float y, h;
            if (point_Start.y > point_End.y)
            {
                h = point_Start.y - sprite_PayTableFire.GetMidPosition().y;
                y = sprite_PayTableFire.GetMidPosition().y;
            }
            else
            {
                h = sprite_PayTableFire.GetMidPosition().y - point_Start.y;
                y = point_Start.y;
            }
            return new PhantomRect(w, y, x, h);
        }

        private PhantomRect CreateFeatureTransitionClipRect()
        {
            float transitionCenterY = sprite_FeatureTransition.GetMidPosition().y;
            float newY;
            // The sprite's center y is clamped to 0 through 0.999. For example, a center of 0.4
            // gives a rect from y 0.4 with height 0.599, a center of 1.25 gives height 0, and a
            // center of -0.25 gives y 0 with height 0.999.
            if (transitionCenterY >= 1.0f)
            {
                newY = 0.999f;
            }
            else if (transitionCenterY <= 0.0f)
            {
                newY = 0.0f;
            }
            else
            {
                newY = transitionCenterY;
            }
            float height = 0.999f - newY;
            return new PhantomRect(+0.001f, newY, +0.998f, height);
        }

        private void SetAllWinningSymbolsShown(int iReelSetID)
        {   
            HydraReelSet reelSet = GetReelSet(iReelSetID);
            PhantomArrayList<WinningLineInfo> winningLines = reelSet.GetCurrentWinningLines();

            // Only the main set gets a combined line, and only when more than one line wins. Each
            // winning symbol is added once, even when several lines share it.
            if (iReelSetID == FireballConstants.REEL_SET_GAME)
            {
                if (winningLines.Size() > 1)
                {
                    PhantomArrayList<HydraSymbol> winningSymbols = new PhantomArrayList<HydraSymbol>();
                    
                    for (int i = 0; i < winningLines.Size(); ++i)
                    {
                        WinningLineInfo lineInfo = winningLines.At(i);
                        PhantomArrayList<HydraSymbol> symbols = lineInfo.GetSymbolsInPayline();

                        for (int j = 0; j < lineInfo.winningSymbolCount; ++j)
                        {
                            if (!winningSymbols.Contains(symbols.At(j)))
                                winningSymbols.Add(symbols.At(j));
                        }
                    }

                    isFirstPaylineCycle = true;
                    isShowingCombinedPayline = true;

                    WinningLineInfo combinedWinningLine = new WinningLineInfo();
                    combinedWinningLine.paylineIndex = 0;
                    combinedWinningLine.winningSymbolCount = winningSymbols.Size();
                    combinedWinningLine.SetSymbolsInPayline(winningSymbols);
                    combinedWinningLine.iReelSet = iReelSetID;
                
                    // Pushing to the front makes the combined line the first one shown;
                    // AdvanceWinningLines removes it after one cycle.
                    winningLines.PushFront(combinedWinningLine);
                }
            }
        }

        private void AddFireballBonusRoundToQueue(PhantomArrayList<BonusInformation> bonuses)
        {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.iUniqueID = (int)FireballConstants.RoundID.FIREBALL_BONUS;
            // Zero display and transition-out times are set for the bonus; the bonus shows payline
            // info so the fireball line is added to the main set.
            bonusInformation.fTimeToShowTriggered = 0.0f;
            bonusInformation.fTimeToTransitionOutOf = 0.0f;
            bonusInformation.line.winningLineType = WinningLineTypes.BONUS;
            bonusInformation.bNeedsToShowPaylineInfo = true;
            SetWinningLinesForBonus(bonusInformation, GetReelSet(FireballConstants.REEL_SET_GAME), FireballConstants.SYMBOL_FIREBALL );
            AddBonusToQueue(bonusInformation, bonuses);
        }

        private void InitFireballBonus()
        {
            int i;
            
            // The first fireball waits for the trigger sound to reach 2400 ms. For example, at 900
            // ms it waits 1500 ms, and at 3000 ms it starts at once.
            float timeToPlayTo = assetMap_Game.sample_bonus_trigger.GetCurrentPosMS();
            
            const float MAX_FIREBALL_STOP_TIME = 2400.0f;
            
            float timeUntilFirstFireBallStop = timeToPlayTo > MAX_FIREBALL_STOP_TIME ? 0 : MAX_FIREBALL_STOP_TIME - timeToPlayTo;

            float startTime = HydraTime.Time + timeUntilFirstFireBallStop;
            m_i64BonusWinAmount = 0;
            fireballBonusState = (short)FireballConstants.BonusStates.TRANS_IN_STATE;

            // Every mini game is reset before a new bonus, not just the ones that will play.
            for(i = 0; i < FireballConstants.MINIGAMES_COUNT; i++)
            {
                fireballGameInGames[i].ResetDefaultValues();
            }

            sprite_ShootingFireballEmitter.QueueStartAnimation(startTime);
            // The emitter and the bottom-to-top transition in start at the same delayed time.
            StartTransitionAnimation(startTime, point_TransitionBottom, point_TransitionTop, assetMap_Game.sample_transin);
        }

        private void StartTransitionAnimation(float fTime, PhantomPoint point_startPos, PhantomPoint point_endPos, PhantomSample sample)
        {
            if (!bInstaSpinsEnabled)
            {
                const float TRANSITION_TIME = 1750;
                // Clearing the queue first stops actions left from an earlier transition from
                // running along with this one. With insta-spins nothing is queued, so the sprite
                // stays as it was.
                sprite_FeatureTransition.ClearActionsQueue();
                sprite_FeatureTransition.SetMidPosition(point_startPos);
                sprite_FeatureTransition.QueueStartAnimation(fTime);
                sprite_FeatureTransition.QueueMove(fTime, point_startPos, point_endPos, TRANSITION_TIME);
                sprite_FeatureTransition.QueuePlaySound(fTime, sample);
                sprite_FeatureTransition.QueueKillParticles(fTime + TRANSITION_TIME);
            }
        }

        private void StartGigTransitionAnimation(float fTime, PhantomPoint point_startPos, PhantomPoint point_endPos, PhantomSample sample)
        {
            sprite_PayTableFire.SetMidPosition(point_startPos);
            // The fire starts half a transition time before it moves. Callers pass fTime + T, so
            // the fire appears at fTime + T/2, moves from fTime + T to fTime + 2T, and is killed
            // at the end.
            sprite_PayTableFire.QueueStartAnimation(fTime - (FireballConstants.FB_GIG_PAYTABLE_TRANSITION_TIME / 2));
            sprite_PayTableFire.QueueMove(fTime, point_startPos, point_endPos, FireballConstants.FB_GIG_PAYTABLE_TRANSITION_TIME);
            sprite_PayTableFire.QueuePlaySound(fTime, sample);
            sprite_PayTableFire.QueueKillParticles(fTime + FireballConstants.FB_GIG_PAYTABLE_TRANSITION_TIME);
        }

        /*
         * Sets up the winning lines for the given bonus round.
         * This is necessary so that the dashboard payline info is shown.
         */

        private void SetWinningLinesForBonus(BonusInformation bonusInformation, HydraReelSet reelSet, int iSymbolType)
        {
            int reelID;
            int row;

            PhantomArrayList<HydraSymbol> winningSymbols = new PhantomArrayList<HydraSymbol>();

            WinningLineInfo winningLine = new WinningLineInfo();
            
            // Get all of the winning symbols.
            for (reelID = 0; reelID < reelSet.GetNumberOfReels(); reelID++)
            {
                for (row = 1; row <= reelSet.GetNumberOfVisibleRowsForReel(reelID); row++)
                {
                    HydraSymbol currentSymbol = reelSet.GetHydraSymbolImage(reelID, row);
                    if (currentSymbol.GetIndex() == iSymbolType)
                    {
                        winningLine.AddSymbolOfInterest(reelID, row);
                        winningLine.SetWinningHydraSymbol(currentSymbol);
                        winningSymbols.Add(currentSymbol);
                    }
                }
            }
            
            // The line type is copied from bonusInformation.line before that line is replaced at
            // the end of this method.
            winningLine.winningLineType = bonusInformation.line.winningLineType;
            winningLine.winningSymbolCount = winningSymbols.Size();
            winningLine.SetSymbolsInPayline(winningSymbols);
            winningLine.iReelSet = reelSet.GetReelSetID();

            // Set the line to be shown.
            if (bonusInformation.bNeedsToShowPaylineInfo)
            {
                reelSet.AddWinningLine(winningLine);
            }
            
            bonusInformation.line = winningLine;
        }

        private void ReplaceSymbolLayers(PhantomSprite sprite_SymbolAnimation, int iSymbolID, int iReel, int iRow)
        {
            AnimatingAEComposition comp = sprite_SymbolAnimation.GetAEComp();
            switch(iSymbolID)
            {
                case FireballConstants.SYMBOL_7:
                    // For 7, BAR and BELL, layer 2 gets the cell's front particle and layer 0 gets
                    // the rear particle; for symbol index 6, layer 0 gets the F particle.
                    comp.ReplaceLayerWithPhantomSprite(2, assetMap_Game.GetSpriteSymbolSevenFrontParticle(iReel, iRow), false);
                    comp.ReplaceLayerWithPhantomSprite(0, assetMap_Game.GetSpriteSymbolSevenRearParticle(iReel, iRow), false);
                    break;
                case FireballConstants.SYMBOL_BAR:
                    comp.ReplaceLayerWithPhantomSprite(2, assetMap_Game.GetSpriteSymbolSevenFrontParticle(iReel, iRow), false);
                    comp.ReplaceLayerWithPhantomSprite(0, assetMap_Game.GetSpriteSymbolSevenRearParticle(iReel, iRow), false);
                    break;
                case FireballConstants.SYMBOL_BELL:
                    comp.ReplaceLayerWithPhantomSprite(2, assetMap_Game.GetSpriteSymbolSevenFrontParticle(iReel, iRow), false);
                    comp.ReplaceLayerWithPhantomSprite(0, assetMap_Game.GetSpriteSymbolSevenRearParticle(iReel, iRow), false);
                    break;           
                case 6:
                    comp.ReplaceLayerWithPhantomSprite(0, assetMap_Game.GetSpriteSymbolFParticle(iReel, iRow), false);
                    break;
            }
        }

        private HydraPaylineRenderer CreatePaylineRenderer()
        {
            // The payline renderer for Fireball
            AnimatingPaylineRenderer paylineRenderer = new AnimatingPaylineRenderer();
            // Normal paylines use sparkle payboxes and bonus lines use the fire payline; drawing
            // the payline shapes themselves is turned off.
            paylineRenderer.AddPayboxSprite(assetMap_Game.CreateSpritePaylineSparkles(), WinningLineTypes.NORMAL_PAYLINE);
            paylineRenderer.AddPayboxSprite(assetMap_Game.CreateSpriteFirePayline(), WinningLineTypes.BONUS);
            paylineRenderer.SetDisplayPaylines(false);
         
            return paylineRenderer;
        }
        
        private void InitGameInGameList()
        {
            for (int i = 0; i < FireballConstants.MINIGAMES_COUNT; ++i)
            {
                // The switch runs on the 1-based mini game number, so slot i gets the game whose
                // reel-set constant equals i + 1. Each game is given either the 3x3 or the 4x3
                // payline config.
                switch (i + 1)
                {
                    case FireballConstants.REEL_SET_SEVEN_TIMES_PAY:
                        fireballGameInGames[i] = new FireballGameInGameSevenTimesPay(assetMap_Game, 
                            paylineConfigData_3x3, ShowAsCash);
                        break;
                    case FireballConstants.REEL_SET_BLAZING_SEVENS:
                        fireballGameInGames[i] = new FireballGameInGameBlazingSevens(assetMap_Game,
                            paylineConfigData_3x3, ShowAsCash);
                        break;
                    case FireballConstants.REEL_SET_BONUS_FRENZY:
                        fireballGameInGames[i] = new FireballGameInGameBonusFrenzy(assetMap_Game,
                            paylineConfigData_4x3, ShowAsCash);
                        break;
                    case FireballConstants.REEL_SET_DIAMOND_LINE:
                        fireballGameInGames[i] = new FireballGameInGameDiamondLine(assetMap_Game,
                            paylineConfigData_3x3, ShowAsCash);
                        break;
                    case FireballConstants.REEL_SET_DOUBLE_JACKPOT:
                        fireballGameInGames[i] = new FireballGameInGameDoubleJackpot(assetMap_Game,
                            paylineConfigData_3x3, ShowAsCash);
                        break;
                    case FireballConstants.REEL_SET_FIREBALL_FRENZY:
                        fireballGameInGames[i] = new FireballGameInGameFireballFrenzy(assetMap_Game,
                            paylineConfigData_4x3, ShowAsCash);
                        break;
                    case FireballConstants.REEL_SET_TRIPLE_BONUS_FRENZY:
                        fireballGameInGames[i] = new FireballGameInGameTripleBonusFrenzy(assetMap_Game, 
                            paylineConfigData_4x3, ShowAsCash);
                        break;
                    case FireballConstants.REEL_SET_TRIPLE_JACKPOT:
                        fireballGameInGames[i] = new FireballGameInGameTripleJackpot(assetMap_Game,
                            paylineConfigData_3x3, ShowAsCash);
                        break;
                }
            }
        }
        private int GetCurrentGigID()
        {
            // Turns the current position in gigsToPlay into a 0-based index into
            // fireballGameInGames. For example, gigsToPlay of {2, 5} at position 1 gives index 4.
            return gigsToPlay[currentShowingGig] - 1;
        }

        private void CheatHandlePickGIG(ButtonEvent e)
        {
            // The event ID is the button's index in the pick list and also the mini game's slot in
            // shouldCheatAddingGameInGame.
            int dataIndex = e.eventID;
            pCheatWindow.ToggleButtonGreen(pCheatWindow.GetActiveWindow(), dataIndex);
            shouldCheatAddingGameInGame[dataIndex] = !shouldCheatAddingGameInGame[dataIndex];
        }
        
        private void CheatSubmitListToMath(ButtonEvent e)
        {
            List<int> list = new List<int>();
            // Selected slots become 1-based mini game numbers, their buttons are toggled back, and
            // every flag is cleared. For example, selecting slots 0 and 3 sends {1, 4} to the math
            // model.
            for (int i = 0; i < shouldCheatAddingGameInGame.Length; ++i)
            {
                if (shouldCheatAddingGameInGame[i])
                {
                    list.Add(i + 1);
                    pCheatWindow.ToggleButtonGreen(pCheatWindow.GetActiveWindow(), i);
                }
                shouldCheatAddingGameInGame[i] = false;
            }
            (mathModel as FireballMathModel).SetCheatListOfMiniGamesToPlay(list);
        }

        private void CheatInitFreeSpinCheat()
        {
            HydraReelSet reelSet = GetReelSet(0);
            HydraSlotReel reel;
            
            // Only the REEL_SET_INDEX entry is filled, with one random stop per main reel that
            // lands a fireball.
            int[][][] cheatedStops = new int[(int)FireballConstants.FreeSpins.COUNT][][];
            cheatedStops[(int)FireballConstants.FreeSpins.REEL_SET_INDEX] = new int[FireballConstants.MAIN_GAME_REEL_COUNT][];
            int reelID;
            
            for (reelID = 0; reelID < cheatedStops[(int)FireballConstants.FreeSpins.REEL_SET_INDEX].Length; reelID++)
            {
                reel = reelSet.GetReel(reelID);
                cheatedStops[(int)FireballConstants.FreeSpins.REEL_SET_INDEX][reelID] = new int[1];
                cheatedStops[(int)FireballConstants.FreeSpins.REEL_SET_INDEX][reelID][(int)FireballConstants.FreeSpins.REEL_SET_INDEX] = reel.GetRandomReelStopForDesiredLandingSymbol(FireballConstants.SYMBOL_FIREBALL);
            }
 
            pCheatWindow.ActivateFreeSpinCheat(cheatedStops);
        }

        private void CheatHandleFireballSymbols(ButtonEvent e)
        {
            HydraReelSet reelSet = GetReelSet(0);
            HydraSlotReel reel;
            int[][] cheatedStops = new int[FireballConstants.MAIN_GAME_REEL_COUNT][];

            // Picks a fireball-landing stop for each main reel, moves the reel to it, and then
            // sets every reel to land on those stops on the next spin.
            for (int i = 0; i < FireballConstants.MAIN_GAME_REEL_COUNT; i++)
            {
                reel = reelSet.GetReel(i);
                cheatedStops[i] = new int[1];
                cheatedStops[i][0] = reel.GetRandomReelStopForDesiredLandingSymbol(FireballConstants.SYMBOL_FIREBALL);
                reel.SetReelPosition(cheatedStops[i][0]);
            }

            reelSet.CheatAllReels(cheatedStops);
            reelSet.SetReelsToCheat();
        }

        private void CheatToggleGigSpins(ButtonEvent e)
        {
            // The button color follows the flag, so the cheat window shows whether mini-game spins
            // are paused.
            shouldPreventGigSpins = !shouldPreventGigSpins;
            pCheatWindow.SetCheatTextColor(toggleGigSpinCheatIndex, shouldPreventGigSpins);
        }
        
        #endregion
    }
}
