/*
 * Configures one slot game that has a main reel set and a free-spin reel set. It builds the
 * symbols, reels and sprites from a game-specific asset map and math model, updates and draws
 * those sprites every frame, and watches each reel as it lands to count bonus symbols and start
 * anticipation. From that count and the visible wilds it queues bonus steps: the free-spins enter
 * and exit transitions, a wild-multiplier display and a retrigger. InitBonus and UpdateBonus run
 * each step through the current bonus ID, and hidden timer sprites decide when each step calls
 * CheckPayoutStatus. _iBonusSymbolTracker and _iTotalMultiplier hold the state for one spin, and
 * ResetSpinBasedVariables clears both. The init overrides depend on each other in order: the asset
 * map, then the math model, then the symbols, then the reel sets, with sprites created before the
 * intro starts.
 */
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.TheSilentPack
{
  /// <summary>
  /// These attributes turn off IL2CPP's generated null, array-bounds and divide-by-zero checks for
  /// this class, so every array index and reference used in its methods must already be valid when
  /// reached.
  /// </summary>
  [Il2CppSetOption (Option.NullChecks, false)]
  [Il2CppSetOption (Option.ArrayBoundsChecks, false)]
  [Il2CppSetOption (Option.DivideByZeroChecks, false)]
  public class TheSilentPackSlotGame : OriginalIPSlotGame2015HD
  {
    private TheSilentPackAssetMap _assetMap_Game;
    private HydraSymbol[][] _symbols_Game;
    /// <summary>
    /// Product of the per-reel wild multipliers for the current spin, returned to the reel sets
    /// through GetMultiplierForPayout. Only ResetSpinBasedVariables sets it back to 1. For example,
    /// wilds worth 2 and 4 on two middle reels give 1 * 2 * 4 = 8.
    /// </summary>
    private int _iTotalMultiplier = 1;
    /// <summary>
    /// Indexed by reel ID, and only the reels from 1 to NUM_REELS-2 are written. A value of 1 means
    /// that reel gets no multiplier overlay, and FinishWildMultiplierBonus sets a shown reel back
    /// to 1.
    /// </summary>
    private int[] _iMultiplierForReel = new int[5] { 1, 1, 1, 1, 1 };

    /// <summary>
    /// Midpoint of the symbol reel area, used as the anchor for every full-screen composition and
    /// background sprite.
    /// </summary>
    private PhantomPoint _point_WorldMid;

    /// <summary>
    /// Set to null once the intro ends, so its Update and Draw calls are guarded by null checks.
    /// </summary>
    private PhantomSprite _sprite_Intro;
    /// <summary>
    /// The timer sprites are never drawn. Each one gets a QueueDummyAction lasting the length of an
    /// animation, and its ActionsComplete() tells the matching Update method when that step may
    /// move on.
    /// </summary>
    private PhantomSprite _sprite_IntroTimer;
    private PhantomSprite _sprite_TransInEnterBonusTimer;
    private PhantomSprite _sprite_TransInExitBonusTimer;
    private PhantomSprite _sprite_TransOutEnterBonusTimer;
    private PhantomSprite _sprite_TransOutExitBonusTimer;
    private PhantomSprite _sprite_WildMultiplierBonusTimer;
    private PhantomSprite _sprite_RetriggerBonusTimer;

    /// <summary>
    /// Queue for timed sound playback and stops. Finishing the wild-multiplier or retrigger bonus
    /// clears it, which drops any sounds still pending.
    /// </summary>
    private PhantomSprite _sprite_Sounds;

    /// <summary>
    /// The four sprites in this group are updated and drawn only while free spins are not running.
    /// The matching FG group below is used only during free spins.
    /// </summary>
    private PhantomSprite _sprite_BGReelBackground;
    private PhantomSprite _sprite_BGReelFrame;
    private PhantomSprite _sprite_BGBackground;
    private PhantomSprite _sprite_BGAmbientAnimation;

    private PhantomSprite _sprite_FGReelBackground;
    private PhantomSprite _sprite_FGReelFrame;
    private PhantomSprite _sprite_FGBackground;
    private PhantomSprite _sprite_FGAmbientAnimation;

    /// <summary>
    /// One particle sprite shared by every anticipated reel. DoReelAnticipation moves it to the
    /// centre of the reel being anticipated.
    /// </summary>
    private PhantomSprite _sprite_Anticipation;

    /// <summary>
    /// The free-spins entry sequence has three stages: enter, then idle, then exit. Enter and idle
    /// run in InitFreeSpinsTransInABonus, and exit runs in InitFreeSpinsTransInBBonus.
    /// </summary>
    private PhantomSprite _sprite_TransInEnter;
    private PhantomSprite _sprite_TransInIdle;
    private PhantomSprite _sprite_TransInExit;

    /// <summary>
    /// The exit sequence for free spins runs enter and idle in InitFreeSpinsTransOutABonus and exit
    /// in InitFreeSpinsTransOutBBonus. All three contain the tally text.
    /// </summary>
    private PhantomSprite _sprite_TransOutEnter;
    private PhantomSprite _sprite_TransOutExit;
    private PhantomSprite _sprite_TransOutIdle;

    /// <summary>
    /// One font sprite placed into all three outro compositions. Because the same object is shared,
    /// one SetText call changes the text in every one of them.
    /// </summary>
    private PhantomSprite _sprite_TallyText;

    private PhantomSprite _sprite_Retrigger;

    /// <summary>
    /// One sprite per reel, indexed by reel ID. The first array is the base-game wild overlay and
    /// the second is the free-spins overlay.
    /// </summary>
    private PhantomSprite[] _sprites_WildPay;
    private PhantomSprite[] _sprites_FGWildPay;

    /// <summary>
    /// Kept after queuing so that AddPayoutEventAndTheBonusLineToQueue can write the final total
    /// into its line once free spins end.
    /// </summary>
    private BonusInformation _bonusInformation_freeSpins;

    /// <summary>
    /// True from InitGameIntro until UpdateGameIntro finishes the intro. UpdateGameObjects checks
    /// it every frame.
    /// </summary>
    private bool _bShouldUpdateIntro = false;
    /// <summary>
    /// Set when a base spin triggers free spins and cleared in InitFreeSpinsTransInABonus. While it
    /// is set, SubmitPayout and AdvanceGameToShowingPayouts do nothing.
    /// </summary>
    private bool _bWillDoFreeSpins = false;

    /// <summary>
    /// These two flags let HandleBonusInput know which bonus timer a click should cut short.
    /// </summary>
    private bool _bDoingWildMultiplierBonus = false;
    private bool _bDoingRetriggerBonus = false;

    /// <summary>
    /// Cleared and then possibly set each time pre-pay bonuses are queued. When set, it stops
    /// AddPostPayBonusRoundsToQueue from queuing the exit transition even if no free spins remain.
    /// </summary>
    private bool _bHasRetriggered = false;

    /// <summary>
    /// Number of reels on which a bonus symbol has landed this spin, counted at most once per reel
    /// in HandleReelLandedEvent. It indexes the trigger sounds and sets the initial and retrigger
    /// free-spin counts.
    /// </summary>
    private int _iBonusSymbolTracker = 0;

    /// <summary>
    /// These durations are read from the compositions in InitPhantomSprites. They set both the
    /// timer lengths and the delay before each enter-to-idle crossfade.
    /// </summary>
    private float _fTransInEnterAnimationDuration;
    private float _fTransInExitAnimationDuration;
    private float _fTransOutEnterAnimationDuration;
    private float _fTransOutExitAnimationDuration;
    private float _fFGWildPayAnimationDuration;
    private float _fRetriggerAnimationDuration;

    /// <summary>
    /// Computed in InitFreeSpinsTransOutABonus as the free-spin win plus _lTotalBaseGameWinAmount.
    /// That value is shown in the tally text and later in the payout line.
    /// </summary>
    private long _lFreeSpinsTallyAmount; // Not a free spin bonus tally but the sum of both the Base and FS Rounds
    /// <summary>
    /// Captured in InitFreeSpinsTransInABonus, before free spins add to the total.
    /// </summary>
    private long _lTotalBaseGameWinAmount;

    public TheSilentPackSlotGame ()
    {
    }

    #region PhantomGame

    /// <summary>
    /// The dictionary indexer throws KeyNotFoundException if the first game-specific bundle name is
    /// not a key in pLoadedBundles. Everything else in this class reads its assets from the map
    /// built here.
    /// </summary>
    public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
    {
      base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
      _assetMap_Game = new TheSilentPackAssetMap(pLoadedBundles[SlotInfo.GameSpecificBundles[0]], stageWidth, stageHeight);
    }

    /// <summary>
    /// Replaces the base math model with this game's model. It reads _assetMap_Game, so
    /// InitAssetBundles has to have run first.
    /// </summary>
    public override void InitMathModel()
    {
      base.InitMathModel();

      mathModel = new TheSilentPackMathModel();
      mathModel.SetMathLoader(_assetMap_Game.mathLoader_Game);
      mathModel.InitMathVars();
    }

    /// <summary>
    /// Builds one symbol array per pay mode. The main mode uses the main tile maps and every other
    /// mode uses the free tile maps, while all modes share one tile rect for symbol size.
    /// </summary>
    protected override void InitSymbolLists()
    {
      base.InitSymbolLists();

      // Two slots, indexed by pay mode, which the loop below fills.
      _symbols_Game = new HydraSymbol[2][];
      
      for (int iMode = 0; iMode < Constants.MAX_PAYMODES; ++iMode)
      {
        bool bIsMain = iMode == (int)PayMode.Main;
        PhantomRect symbolRect = _assetMap_Game.Coords.GetRect(TheSilentPackAssetMap.RECT_SYMBOL_TILE);

        _symbols_Game[iMode] = new HydraSymbol[TheSilentPackMathModel.NUM_SYMS];
        
        for (int iSymbol = 0; iSymbol < _symbols_Game[iMode].Length; ++iSymbol)
        {
          AnimatingTileMap animTileMap = bIsMain ? _assetMap_Game.animTileMaps_Main[iSymbol] : _assetMap_Game.animTileMaps_Free[iSymbol];

          // BONUS and SYM_A get no tile map. Their animations come from the compositions attached
          // below instead.
          animTileMap = (iSymbol == TheSilentPackMathModel.BONUS || iSymbol == TheSilentPackMathModel.SYM_A) ? null : animTileMap;

          HydraSymbol symbol = new HydraSymbol(iSymbol, animTileMap, symbolRect.w, symbolRect.h);

          symbol.SetSymbolPay(mathModel.GetHydraSymbolPays(iSymbol));

          // BONUS is marked as scatter and bonus but not wild. It is the symbol that
          // HandleReelLandedEvent counts and that GetNumberOfSymbols checks to trigger and
          // retrigger free spins.
          if (iSymbol == TheSilentPackMathModel.BONUS)
          {
            symbol.SetAECompAsSymbolAnimation(_assetMap_Game.aeComp_Sym_Bns_Land_AECompData);
            symbol.SetWildBehavior(false, false);
            symbol.SetIsScatterSymbol(true);
            symbol.SetIsBonusSymbol(true);
            symbol.SetRenderBehavior(true, true);
          }

          // Only SYM_WILD gets wild behaviour.
          // CheckIfWildMultiplierBonusShouldHappenAndSetupMultipliers and HandleShowWinningLine
          // both look it up by this ID.
          if (iSymbol == TheSilentPackMathModel.SYM_WILD)
          {
            symbol.SetWildBehavior(true, true);
          }

          if (iSymbol == TheSilentPackMathModel.SYM_A)
          {
            symbol.SetAECompAsSymbolAnimation(_assetMap_Game.aeComp_Sym_A_Pay_AECompData);
          }

          _symbols_Game[iMode][iSymbol] = symbol;
        }
      }
    }

    /// <summary>
    /// Builds one reel set per pay mode, each with its own symbols and reel probabilities. Passing
    /// null paylines and colours leaves the defaults in place.
    /// </summary>
    protected override void InitReelSets()
    {
      base.InitReelSets();

      for (int iSet = 0; iSet < Constants.MAX_PAYMODES; ++iSet)
      {
        // Passing in nulls for the paylines and colors as we want to use the default paylines and colors in OriginalIPHDSlotGame.cs
        InitReelSet(iSet, m_iBetPerLine, _symbols_Game[iSet], null, null, (mathModel as TheSilentPackMathModel).GetReelProbsForSet(iSet));
      }
    }

    /// <summary>
    /// Reel rect IDs run in sequence from RECT_REEL_01. For example, reel 0 maps to RECT_REEL_01
    /// and reel 2 maps to RECT_REEL_01 + 2.
    /// </summary>
    private PhantomRect GetRectForReel(int iReelID)
    {
      return _assetMap_Game.Coords.GetRect(TheSilentPackAssetMap.RECT_REEL_01 + iReelID);
    }

    public override float GetPaylineCycleInterval()
    {
      return TheSilentPackMathModel.SPIN_TIME_PER_PAYLINE;
    }

    /// <summary>
    /// Builds a HydraReelSet and hooks in this class's reel-landed handler and payout multiplier.
    /// Only the main set starts active, visible and broadcasting line info, and SwitchReelSets
    /// changes that later.
    /// </summary>
    protected override void InitReelSet(int iReelSetID, long lBetPerLine, HydraSymbol[] symbols, int[][] iPaylines, PhantomColor[] colors_Payline, int[][] iReelProbs)
    {
      base.InitReelSet(iReelSetID, lBetPerLine, symbols, iPaylines, colors_Payline, iReelProbs);

      HydraReelSet reelSet = new HydraReelSet(ShowAsCash);
      bool bIsActiveSet = iReelSetID == (int)PayMode.Main;

      // Every reel stop calls back into HandleReelLandedEvent, which counts bonus symbols and
      // chains the next reel's stop.
      reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
      reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);

      reelSet.SetReelSetID(iReelSetID);
      reelSet.AttachPaylineShapes(iPaylines);
      reelSet.AttachPaylineColors(colors_Payline);
      reelSet.SetBetPerLine(lBetPerLine);
      reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
      reelSet.SetNumberOfReels(TheSilentPackMathModel.NUM_REELS);
      reelSet.SetUseConstantPaylineCycleRate(false);

      for (int iReelID = 0; iReelID < TheSilentPackMathModel.NUM_REELS; ++iReelID)
      {
        HydraSlotReel reel = new HydraSlotReel(iReelID, symbols, iReelProbs[iReelID], TheSilentPackMathModel.REEL_HEIGHT, GetRectForReel(iReelID), true);

        // Reels 0 to 3 use the first stop sound and any later reel uses the second.
        reel.SetReelStopSound(iReelID <= 3 ? _assetMap_Game.sample_TSPReelStop1 : _assetMap_Game.sample_TSPReelStop2);
        reelSet.Add(reel);
      }

      reelSet.AttachPaylineRenderer(GetPaylineRenderer());
      reelSet.SetIsActive(bIsActiveSet);
      reelSet.SetIsVisible(bIsActiveSet);
      reelSet.SetDoBroadcastLineInfo(bIsActiveSet);

      reelSet.Init();

      reelSet.SetIsAnywayPayGame(true, false, true);

      // Reel sets are added in the order InitReelSets calls this method, which is pay mode 0
      // first.
      pListReelSets.Add(reelSet);
    }

    /// <summary>
    /// The reel set calls this through the delegate attached in InitReelSet.
    /// </summary>
    public override int GetMultiplierForPayout()
    {
      return _iTotalMultiplier;
    }

    /// <summary>
    /// Builds the HD payline renderer from the base asset map's drawables, with a line thickness of
    /// 8.
    /// </summary>
    private HydraPaylineRenderer GetPaylineRenderer()
    {
      HydraPaylineRendererHD pPaylineRenderer = new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
      pPaylineRenderer.SetPaylineThickness(8f);

      return pPaylineRenderer;
    }

    /// <summary>
    /// Sets up the countup thresholds and durations and the sounds for each celebration index from
    /// 1 to 9.
    /// </summary>
    public override void InitCelebrations()
    {
      base.InitCelebrations();

      // These thresholds are paired by index with WinDurationsForCountups below, and both arrays
      // have 18 entries, so a change to one needs the same change to the other.
      int[] WinAmountsForCountups = new int[] {   0,
                                                  4,
                                                  9,
                                                  19,
                                                  29,
                                                  39,
                                                  119,
                                                  199,
                                                  299,
                                                  399,
                                                  499,
                                                  599,
                                                  999,
                                                  1399,
                                                  1699,
                                                  1999,
                                                  3999,
                                                  249999
                                                };
      // Countup durations that match the thresholds above entry for entry. For example, threshold
      // 39 pairs with 6400.0f and threshold 249999 pairs with 38400.0f.
      float[] WinDurationsForCountups = new float[]  {  500.0f,
                                                        500.0f,
                                                        1000.0f,
                                                        1000.0f,
                                                        1000.0f,
                                                        6400.0f,
                                                        6400.0f,
                                                        9600.0f,
                                                        9600.0f,
                                                        12800.0f,
                                                        12800.0f,
                                                        19200.0f,
                                                        19200.0f,
                                                        25600.0f,
                                                        25600.0f,
                                                        32000.0f,
                                                        32000.0f,
                                                        38400.0f
                                                    };

      // The First Values (f.e. pSample_TSPMicroPay) are played at the start of the countup; the optional 2nd value will be played on countup completion.
      // All Winning Samples get stopped when the next countup begins playing. PhantomSamplePlayer does support the ability to play multiple samples
      // simultaneously, so adding new sounds to the handcrafted lists below can cause unintended stops to occur if PhantomSamples are re-used.
      OriginalIPSlotCelebrationsSample celebrationSampleMicro = new OriginalIPSlotCelebrationsSample(new PhantomSample[1] { _assetMap_Game.sample_TSPMicroPay }, null, false);
      OriginalIPSlotCelebrationsSample celebrationSampleSmall = new OriginalIPSlotCelebrationsSample(_assetMap_Game.samples_TSPSmallPays, null, false);
      OriginalIPSlotCelebrationsSample celebrationSampleMedium = new OriginalIPSlotCelebrationsSample(_assetMap_Game.samples_TSPCounterLoops, new PhantomSample[1] { _assetMap_Game.sample_TSPStinger }, true);
      OriginalIPSlotCelebrationsSample celebrationSampleSmallJackpot = new OriginalIPSlotCelebrationsSample(new PhantomSample[] { _assetMap_Game.sample_TSPSmallJack }, new PhantomSample[] { _assetMap_Game.sample_TSPSmallStinger }, true);
      OriginalIPSlotCelebrationsSample celebrationSampleLargeJackpot = new OriginalIPSlotCelebrationsSample(new PhantomSample[] { _assetMap_Game.sample_TSPLargeJack }, new PhantomSample[] { _assetMap_Game.sample_TSPLargeStinger }, true);

      // The cast assumes the celebration manager is an OriginalIPSlotCelebrations2015HD, since a
      // null result here would fail at the next call.
      OriginalIPSlotCelebrations2015HD pLocalCelebrations = pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD;
      pLocalCelebrations.InitFreeSpinSamples(_assetMap_Game.sample_TSPBonusLoop, _assetMap_Game.sample_TSPBonusBangUp, _assetMap_Game.sample_TSPBonusBangUpStinger);
      pLocalCelebrations.AddCelebrationSample(1, celebrationSampleMicro);
      pLocalCelebrations.AddCelebrationSample(2, celebrationSampleSmall);
      pLocalCelebrations.AddCelebrationSample(3, celebrationSampleMedium); // Note: All counter loops (sizes 3-5 aka: XL, XXL & XXXL, respectively) use the same samples
      pLocalCelebrations.AddCelebrationSample(4, celebrationSampleMedium);
      pLocalCelebrations.AddCelebrationSample(5, celebrationSampleMedium);
      // Indexes 6 and 7 share the small jackpot sample, and indexes 8 and 9 share the large one.
      pLocalCelebrations.AddCelebrationSample(6, celebrationSampleSmallJackpot);
      pLocalCelebrations.AddCelebrationSample(7, celebrationSampleSmallJackpot);
      pLocalCelebrations.AddCelebrationSample(8, celebrationSampleLargeJackpot);
      pLocalCelebrations.AddCelebrationSample(9, celebrationSampleLargeJackpot);
      pLocalCelebrations.AddCelebrationVoiceSamples(assetMap_OIPBase.pSample_CelebrationVoice[1]); // Voice.mp3 / Loop.mp3 (counter specific sounds are inside the PhantomSample)
      pLocalCelebrations.SetWinAmountsAndCountupDurations(WinAmountsForCountups, WinDurationsForCountups);
      // Keeps the bang-up index from shifting with the bet level.
      pLocalCelebrations.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);
      pLocalCelebrations.SetWinMeterCelebrationsActive(false); // WinMeter celebrations would skip the bangup sequence, so disable them.
    }

    #endregion // PhantomGame

    #region Paychart

    /// <summary>
    /// Paycharts are loaded on demand from this game's paychart folder.
    /// </summary>
    protected override HydraPaychart GetNewHydraPaychart()
    {
      return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
    }

    /// <summary>
    /// Places the payglass at this game's own rect once the base paychart exists.
    /// </summary>
    public override void InitPaycharts()
    {
      base.InitPaycharts();
      m_pPaychartObject.SetPayglassDrawRect(_assetMap_Game.Coords.GetRect(TheSilentPackAssetMap.RECT_PAYGLASS));
    }
    
    #endregion // Paychart

    #region Collectables

    public override bool CollectablesEnabled()
    {
      return true;
    }

    /// <summary>
    /// The main and free reel sets both use win ID 20. Only the tier differs: -1 for main and 5 for
    /// free.
    /// </summary>
    protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
    {
      base.SetupCollectablesInfo(collectableInfo);
      // tierID for COIN is -1
      //             reelSetID,   winID,    tierID
      collectableInfo.SetReelSetInfo((int)PayMode.Main, 20, -1);
      collectableInfo.SetReelSetInfo((int)PayMode.Free, 20, 5);
    }

    #endregion // Collectables

    #region Game-Specific Variables/Calculations

    /// <summary>
    /// The bet counts every payline, so the number of paylines bet always equals the line count.
    /// </summary>
    public override void InitPreAssetVariables()
    {
      base.InitPreAssetVariables();

      m_iNumberOfPaylines = TheSilentPackMathModel.NUM_LINES;
      m_iPaylinesBetCount = m_iNumberOfPaylines;
      m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
    }

    /// <summary>
    /// Returns lines times the bet per line and does not use includeFeatureBet. For example, 20
    /// lines at 5 per line gives 100.
    /// </summary>
    public override long GetTotalBetAmount(bool includeFeatureBet)
    {
      return TheSilentPackMathModel.NUM_LINES * m_iBetPerLine;
    }

    /// <summary>
    /// Same formula as GetTotalBetAmount, but with the highest allowed bet per line.
    /// </summary>
    public override long GetMaxTotalBetAmount(bool includeFeatureBet)
    {
      return TheSilentPackMathModel.NUM_LINES * GetMaxBetPerLine();
    }

    #endregion // Game-Specific Variables/Calculations

    #region Phantom Sprites

    /// <summary>
    /// Reads the animation durations, then builds every sprite. Most compositions are changed in
    /// place by swapping chosen layers for particle or text sprites before being wrapped in a
    /// sprite.
    /// </summary>
    public override void InitPhantomSprites()
    {
      base.InitPhantomSprites();

      // The tally text is given the width of layer 8 in the outro-enter composition.
      float fFBMessageWidth = _assetMap_Game.aeComp_FG_Outro_Enter_AECompData.GetLayer(8).GetWidth();
      _fTransInEnterAnimationDuration = _assetMap_Game.aeComp_FG_Intro_Enter_AECompData.GetAnimationDuration();
      _fTransInExitAnimationDuration = _assetMap_Game.aeComp_FG_Intro_Exit_AECompData.GetAnimationDuration();
      _fTransOutEnterAnimationDuration = _assetMap_Game.aeComp_FG_Outro_Enter_AECompData.GetAnimationDuration();
      _fTransOutExitAnimationDuration = _assetMap_Game.aeComp_FG_Outro_Exit_AECompData.GetAnimationDuration();
      _fFGWildPayAnimationDuration = _assetMap_Game.aeComp_FG_Sym_Wild_Pay_AECompData.GetAnimationDuration();
      _fRetriggerAnimationDuration = _assetMap_Game.aeComp_FG_Retrigger_AECompData.GetAnimationDuration();

      // The existing comment marks this as the actual world size. Every full-screen sprite below
      // is centred on this point.
      _point_WorldMid = _assetMap_Game.Coords.GetMidPoint(TheSilentPackAssetMap.POINT_SYMBOLREELAREA); // Actual world size
      
      _sprite_IntroTimer = new PhantomSprite(); // A Timer object used in the Update function, not to be drawn

      _sprite_Sounds = new PhantomSprite(); // A Timer object used in the Update function, not to be drawn

      _sprite_TransInEnterBonusTimer = new PhantomSprite(); // A Timer object used in the Update function, not to be drawn
      _sprite_TransInExitBonusTimer = new PhantomSprite(); // A Timer object used in the Update function, not to be drawn

      _sprite_TransOutEnterBonusTimer = new PhantomSprite(); // A Timer object used in the Update function, not to be drawn
      _sprite_TransOutExitBonusTimer = new PhantomSprite(); // A Timer object used in the Update function, not to be drawn

      _sprite_WildMultiplierBonusTimer = new PhantomSprite(); // A Timer object used in the Update function, not to be drawn

      _sprite_RetriggerBonusTimer = new PhantomSprite(); // A Timer object used in the Update function, not to be drawn

      // Swaps two layers of the intro composition for particle sprites and lets the attached
      // layers animate together with the composition.
      AnimatingAEComposition aeCompForConstruction = _assetMap_Game.aeComp_IntroMovie_AECompData;
      aeCompForConstruction.ReplaceLayerWithPhantomSprite(TheSilentPackAssetMap.IM_INDEX_INDWIND_3, PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_ATTACH_IM_01EFX, new PhantomPoint(), 1.0f, true, true), false);
      aeCompForConstruction.ReplaceLayerWithPhantomSprite(TheSilentPackAssetMap.IM_INDEX_INDWIND_7, PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_ATTACH_IM_02EFX, new PhantomPoint(), 1.0f, true, true), false);
      // The same call comes after each set of layer swaps below, so the attached particle sprites
      // run alongside their composition.
      aeCompForConstruction.SetAttachedLayersToAnimateSimultaneously(true);
      _sprite_Intro = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeCompForConstruction, _point_WorldMid, 1.0f);

      _sprite_BGReelBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_BG_ReelBkg_AECompData, _point_WorldMid, 1.0f);
      _sprite_BGReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_BG_ReelFrame_AECompData, _point_WorldMid, 1.0f);
      _sprite_BGBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_BG_Bkg_AECompData, _point_WorldMid, 1.0f);

      _sprite_BGAmbientAnimation = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_BG_Bkg_Ambient, _point_WorldMid, 1.0f);
      _sprite_BGAmbientAnimation.StartAnimation();
      
      _sprite_FGReelBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_FG_ReelBkg_AECompData, _point_WorldMid, 1.0f);
      _sprite_FGReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_FG_ReelFrame_AECompData, _point_WorldMid, 1.0f);
      _sprite_FGBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_FG_Bkg_AECompData, _point_WorldMid, 1.0f);

      _sprite_FGAmbientAnimation = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_FG_Bkg_Ambient, _point_WorldMid, 1.0f);
      _sprite_FGAmbientAnimation.StartAnimation();

      _sprite_Anticipation = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_Anticipation);

      // Starts empty. InitFreeSpinsTransOutABonus fills it with the formatted tally.
      _sprite_TallyText = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game.font_Tally, new PhantomPoint(), 1.0f, string.Empty, fFBMessageWidth);

      aeCompForConstruction = _assetMap_Game.aeComp_FG_Intro_Enter_AECompData;
      aeCompForConstruction.ReplaceLayerWithPhantomSprite(TheSilentPackAssetMap.FG_INTRO_ENTER_INDEX_TEXT, PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_ATTACH_IntroEnter_02EFX, new PhantomPoint(), 1.0f, true, true), false);
      aeCompForConstruction.ReplaceLayerWithPhantomSprite(TheSilentPackAssetMap.FG_INTRO_ENTER_INDEX_LIGHTING, PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_ATTACH_IntroEnter_01EFX, new PhantomPoint(), 1.0f, true, true), false);
      aeCompForConstruction.SetAttachedLayersToAnimateSimultaneously(true);
      // The transition sprites are created with 0.0f as their last argument, unlike the 1.0f used
      // for the backgrounds. The Init methods for the bonus steps set fade level 1 before starting
      // them.
      _sprite_TransInEnter = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeCompForConstruction, _point_WorldMid, 0.0f);

      aeCompForConstruction = _assetMap_Game.aeComp_FG_Intro_Idle_AECompData;
      aeCompForConstruction.ReplaceLayerWithPhantomSprite(TheSilentPackAssetMap.FG_INTRO_IDLE_INDEX_TEXT, PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_ATTACH_IntroIdle_02EFX, new PhantomPoint(), 1.0f, true, true), false);
      aeCompForConstruction.ReplaceLayerWithPhantomSprite(TheSilentPackAssetMap.FG_INTRO_IDLE_INDEX_LIGHTING, PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_ATTACH_IntroIdle_01EFX, new PhantomPoint(), 1.0f, true, true), false);
      aeCompForConstruction.SetAttachedLayersToAnimateSimultaneously(true);
      _sprite_TransInIdle = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeCompForConstruction, _point_WorldMid, 0.0f);

      aeCompForConstruction = _assetMap_Game.aeComp_FG_Intro_Exit_AECompData;
      aeCompForConstruction.ReplaceLayerWithPhantomSprite(TheSilentPackAssetMap.FG_INTRO_EXIT_INDEX_TEXT, PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_ATTACH_IntroExit_02EFX, new PhantomPoint(), 1.0f, true, true), false);
      aeCompForConstruction.ReplaceLayerWithPhantomSprite(TheSilentPackAssetMap.FG_INTRO_EXIT_INDEX_LIGHTING, PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_ATTACH_IntroExit_01EFX, new PhantomPoint(), 1.0f, true, true), false);
      aeCompForConstruction.SetAttachedLayersToAnimateSimultaneously(true);
      _sprite_TransInExit = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeCompForConstruction, _point_WorldMid, 0.0f);

      aeCompForConstruction = _assetMap_Game.aeComp_FG_Outro_Enter_AECompData;
      aeCompForConstruction.ReplaceLayerWithPhantomSprite(TheSilentPackAssetMap.FG_OUTRO_ENTER_INDEX_TEXT, PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_ATTACH_OutroEnter_02EFX, new PhantomPoint(), 1.0f, true, true), false);
      aeCompForConstruction.ReplaceLayerWithPhantomSprite(TheSilentPackAssetMap.FG_OUTRO_ENTER_INDEX_LIGHTING, PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_ATTACH_OutroEnter_01EFX, new PhantomPoint(), 1.0f, true, true), false);
      // The same _sprite_TallyText object also goes into the outro idle and exit compositions.
      aeCompForConstruction.ReplaceLayerWithPhantomSprite(TheSilentPackAssetMap.FG_OUTRO_ENTER_INDEX_SPACING, _sprite_TallyText, false);
      aeCompForConstruction.SetAttachedLayersToAnimateSimultaneously(true);
      _sprite_TransOutEnter = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeCompForConstruction, _point_WorldMid, 0.0f);

      aeCompForConstruction = _assetMap_Game.aeComp_FG_Outro_Idle_AECompData;
      aeCompForConstruction.ReplaceLayerWithPhantomSprite(TheSilentPackAssetMap.FG_OUTRO_IDLE_INDEX_TEXT, PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_ATTACH_OutroIdle_02EFX, new PhantomPoint(), 1.0f, true, true), false);
      aeCompForConstruction.ReplaceLayerWithPhantomSprite(TheSilentPackAssetMap.FG_OUTRO_IDLE_INDEX_LIGHTING, PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_ATTACH_OutroIdle_01EFX, new PhantomPoint(), 1.0f, true, true), false);
      aeCompForConstruction.ReplaceLayerWithPhantomSprite(TheSilentPackAssetMap.FG_OUTRO_IDLE_INDEX_SPACING, _sprite_TallyText, false);
      aeCompForConstruction.SetAttachedLayersToAnimateSimultaneously(true);
      _sprite_TransOutIdle = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeCompForConstruction, _point_WorldMid, 0.0f);

      aeCompForConstruction = _assetMap_Game.aeComp_FG_Outro_Exit_AECompData;
      aeCompForConstruction.ReplaceLayerWithPhantomSprite(TheSilentPackAssetMap.FG_OUTRO_EXIT_INDEX_TEXT, PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_ATTACH_OutroExit_02EFX, new PhantomPoint(), 1.0f, true, true), false);
      aeCompForConstruction.ReplaceLayerWithPhantomSprite(TheSilentPackAssetMap.FG_OUTRO_EXIT_INDEX_LIGHTING, PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_ATTACH_OutroExit_01EFX, new PhantomPoint(), 1.0f, true, true), false);
      aeCompForConstruction.ReplaceLayerWithPhantomSprite(TheSilentPackAssetMap.FG_OUTRO_EXIT_INDEX_SPACING, _sprite_TallyText, false);
      aeCompForConstruction.SetAttachedLayersToAnimateSimultaneously(true);
      _sprite_TransOutExit = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeCompForConstruction, _point_WorldMid, 0.0f);

      // The retrigger composition gets particle sprites on its background and laser layers, and is
      // faded in by InitRetriggerBonus.
      aeCompForConstruction = _assetMap_Game.aeComp_FG_Retrigger_AECompData;
      aeCompForConstruction.ReplaceLayerWithPhantomSprite(TheSilentPackAssetMap.FG_RETRIGGER_INDEX_BACKGROUND, PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_Retrigger_01, new PhantomPoint(), 1.0f, true, true), false);
      aeCompForConstruction.ReplaceLayerWithPhantomSprite(TheSilentPackAssetMap.FG_RETRIGGER_INDEX_LASER, PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_Retrigger_02, new PhantomPoint(), 1.0f, true, true), false);
      aeCompForConstruction.SetAttachedLayersToAnimateSimultaneously(true);
      _sprite_Retrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeCompForConstruction, _point_WorldMid, 0.0f);

      // 1D Sprite arrays: 1 per reel
      _sprites_WildPay = new PhantomSprite[TheSilentPackMathModel.NUM_REELS];
      _sprites_FGWildPay = new PhantomSprite[TheSilentPackMathModel.NUM_REELS];
      for (int iReel = 0; iReel < TheSilentPackMathModel.NUM_REELS; ++iReel)
      {
        // Each reel's overlay sprite is built from its own Clone() call, while the transition
        // sprites above use the asset map's compositions directly.
        _sprites_WildPay[iReel] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_Sym_Wild_Pay_AECompData.Clone());
        _sprites_FGWildPay[iReel] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_FG_Sym_Wild_Pay_AECompData.Clone());
      }
    }

    #endregion // Phantom Sprites

    #region Game Lifecycle

    /// <summary>
    /// Starts the intro right away, which needs _sprite_Intro from InitPhantomSprites.
    /// </summary>
    public override void InitPostAssetVariables()
    {
      base.InitPostAssetVariables();

      InitGameIntro();
    }

    /// <summary>
    /// Runs every frame. It updates all timers, transition sprites and both wild-overlay arrays
    /// regardless of mode, but updates only the current mode's background set.
    /// </summary>
    public override void UpdateGameObjects()
    {
      base.UpdateGameObjects();

      // UpdateGameIntro() contains alot of embedded QueueStuff() calls and is a temporary/one-time check, 
      // so it lives in the game-specific slot which is a cleaner implementation.
      if (_bShouldUpdateIntro)
      {
        UpdateGameIntro();
      }

      // Timers - Used to manage state after the delayed events are executed - i.e. We must init the state of some PhantomSprites long before we
      // know when/if they will be needed, so use a Timer to manage resetting their state after the initial QueueStuff() calls have been played out.
      // DO NOT Call nullPointers() on these as they are purely used to Update the timing of state logic and are never drawn.
      _sprite_IntroTimer.Update();
      _sprite_Sounds.Update();
      _sprite_TransInEnterBonusTimer.Update();
      _sprite_TransInExitBonusTimer.Update();
      _sprite_TransOutEnterBonusTimer.Update();
      _sprite_TransOutExitBonusTimer.Update();
      _sprite_WildMultiplierBonusTimer.Update();
      _sprite_RetriggerBonusTimer.Update();

      // Particle sprites need this Update to move their queued actions along, even when they are
      // not visible.
      _sprite_Anticipation.Update(); // Particles

      _sprite_TransInEnter.Update();
      _sprite_TransInIdle.Update();
      _sprite_TransInExit.Update();

      _sprite_TransOutEnter.Update();
      _sprite_TransOutIdle.Update();
      _sprite_TransOutExit.Update();

      _sprite_Retrigger.Update(); // Particles

      if (_sprite_Intro != null) // Intro sequence --> Remains drawn over the entire screen and animates over the Background Art, so we Call the Update()
      {
        _sprite_Intro.Update(); // AECompSprite
      }

      // Only the background set for the current mode moves forward, so the idle set holds its
      // state until free spins switch over.
      if (!IsDoingFreeSpins)
      {
        _sprite_BGReelFrame.Update();
        _sprite_BGReelBackground.Update(); // Ambient Art / Backdrop

        _sprite_BGBackground.Update(); // AECompSprite
        _sprite_BGAmbientAnimation.Update(); // A PhantomSpritePartciles type
      }
      else
      {
        _sprite_FGReelFrame.Update();
        _sprite_FGReelBackground.Update(); // Ambient Art / Backdrop
        
        _sprite_FGBackground.Update(); // AECompSprite
        _sprite_FGAmbientAnimation.Update(); // A PhantomSpritePartciles type
      }

      // Both overlay arrays keep updating so that queued fades finish even after the mode changes.
      for (int iReel = 0; iReel < TheSilentPackMathModel.NUM_REELS; ++iReel)
      {
        _sprites_WildPay[iReel].Update();
        _sprites_FGWildPay[iReel].Update();
      }
    }

    #region Array Utility Functions

    /// <summary>
    /// Draws the elements from iIStart to the end index, including both ends. An iIEnd of -1 means
    /// the last element, so with 5 sprites a start of 0 draws indexes 0 to 4, and iIEnd 2 draws 0
    /// to 2.
    /// </summary>
    private void Draw1DSpriteArray(PhantomSprite[] sprites, int iIStart, int iIEnd = -1)
    {
      int iLocalArrayI = 0;
      int iLocalArrayIEnd = iIEnd == -1 ? (sprites.Length - 1) : iIEnd;
      for (iLocalArrayI = iIStart; iLocalArrayI <= iLocalArrayIEnd; ++iLocalArrayI)
      {
        sprites[iLocalArrayI].Draw();
      }
    }

    /// <summary>
    /// Uses the same inclusive range as Draw1DSpriteArray. The queue is cleared first so that a
    /// queued fade-in or start cannot bring a sprite back after it has been stopped and faded to 0.
    /// </summary>
    private void Kill1DSpriteArrayAEComps(PhantomSprite[] sprites, int iIStart, int iIEnd = -1)
    {
      int iLocalArrayI = 0;
      int iLocalArrayIEnd = iIEnd == -1 ? (sprites.Length - 1) : iIEnd;
      for (iLocalArrayI = iIStart; iLocalArrayI <= iLocalArrayIEnd; ++iLocalArrayI)
      {
        sprites[iLocalArrayI].ClearActionsQueue();
        sprites[iLocalArrayI].StopAnimation();
        sprites[iLocalArrayI].SetFadeLevel(0.0f);
      }
    }

    #endregion // Array Utility Functions

    /// <summary>
    /// The backmost game pass: the background and its ambient particles for the current mode.
    /// </summary>
    public override void RenderReelPlateLayer()
    {
      base.RenderReelPlateLayer();
      if (!IsDoingFreeSpins)
      {
        _sprite_BGBackground.Draw();
        _sprite_BGAmbientAnimation.Draw();
      }
      else
      {
        _sprite_FGBackground.Draw();
        _sprite_FGAmbientAnimation.Draw();
      }
    }

    /// <summary>
    /// Draws the reel background for the current mode in the pass before symbols.
    /// </summary>
    public override void RenderPreSymbolLayer()
    {
      base.RenderPreSymbolLayer();
      if (!IsDoingFreeSpins)
      {
        _sprite_BGReelBackground.Draw();
      }
      else
      {
        _sprite_FGReelBackground.Draw();
      }
    }

    /// <summary>
    /// The wild overlays are drawn before the reel frame in this pass, so the frame covers their
    /// edges. Anticipation particles are drawn last.
    /// </summary>
    public override void RenderSymbolOverlayLayer()
    {
      base.RenderSymbolOverlayLayer();

      if (!IsDoingFreeSpins)
      {
        Draw1DSpriteArray(_sprites_WildPay, 0);
        _sprite_BGReelFrame.Draw();
      }
      else
      {
        Draw1DSpriteArray(_sprites_FGWildPay, 0);
        _sprite_FGReelFrame.Draw();
      }

      _sprite_Anticipation.Draw();
    }

    /// <summary>
    /// Draws the intro while it exists, plus the retrigger and entry transition sprites. Sprites at
    /// fade level 0 are drawn here every frame too.
    /// </summary>
    public override void RenderGameOverlay()
    {
      base.RenderGameOverlay();

      if (_sprite_Intro != null) // Intro sequence --> Drawn over the entire screen and animates over the Background Art
      {
        _sprite_Intro.Draw();
      }

      _sprite_Retrigger.Draw();

      _sprite_TransInEnter.Draw();
      _sprite_TransInIdle.Draw();
      _sprite_TransInExit.Draw();
    }

    /// <summary>
    /// The exit transitions, which include the tally text, are drawn in the celebrations-overlay
    /// pass, not the game-overlay pass.
    /// </summary>
    public override void RenderCelebrationsOverlayLayer()
    {
      base.RenderCelebrationsOverlayLayer();

      _sprite_TransOutEnter.Draw();
      _sprite_TransOutIdle.Draw();
      _sprite_TransOutExit.Draw();
    }

    #endregion // Game Lifecycle

    #region Cheats

    /// <summary>
    /// Pick-em window 0 holds buttons that force a symbol. Window 1 holds one multiplier button per
    /// reel for NUM_REELS-2 reels, each starting green, followed by Prev and Next and a cheat that
    /// cuts free spins down to 1.
    /// </summary>
    protected override void InitCheatWindow()
    {
      base.InitCheatWindow();
      GenerateFreeSpinsCheat();
      pCheatWindow.AddPickemCheatWindow();
      pCheatWindow.AddPickemCheatButton("A Symbols", (ButtonEvent e) => CheatSymbol(TheSilentPackMathModel.SYM_A), 0, false);
      pCheatWindow.AddPickemCheatButton("Wild Symbols", (ButtonEvent e) => CheatSymbol(TheSilentPackMathModel.SYM_WILD), 0, false);
      pCheatWindow.AddPickemCheatButton("Bonus Symbols", (ButtonEvent e) => CheatSymbol(TheSilentPackMathModel.BONUS), 0, false);
      pCheatWindow.AddPickemCheatWindow();

      // There is one button per reel for NUM_REELS-2 reels, matching the reel IDs from 1 to
      // NUM_REELS-2 that carry wild multipliers.
      for (int iReel = 0; iReel < (TheSilentPackMathModel.NUM_REELS - 2); ++iReel)
      {
        pCheatWindow.AddPickemCheatButton("Reel " + (iReel + 1) + ": Random", CheatFSMultiplier, 1);
        pCheatWindow.ToggleButtonGreen(1, iReel);
      }

      pCheatWindow.AddPickemCheatButton("Prev", Prev, -1, true);
      pCheatWindow.AddPickemCheatButton("Next", Next, -1, true);
      pCheatWindow.AddCustomCheat("Set Free Spins To 1", CheatKillFreeSpins, true);
    }

    /// <summary>
    /// Steps the cheat multiplier for one reel. A press on button n changes reel n+1. Each press
    /// adds 1, and moving past FourXWild wraps back to OneXWild with the label reset to Random.
    /// </summary>
    private void CheatFSMultiplier(ButtonEvent e)
    {
      int iReel = e.eventID + 1;
      int iNewWild = (mathModel as TheSilentPackMathModel).iCheatFSWildMultipliers[iReel] + 1;

      // The green toggle is flipped at both TwoXWild and the wrap, so a button is green only while
      // its reel is on OneXWild, shown as Random.
      if (iNewWild > (int)PickType.FourXWild)
      {
        iNewWild = (int)PickType.OneXWild;

        pCheatWindow.SetPickemButtonText(1, e.eventID, "Reel " + iReel + ": Random");
        pCheatWindow.ToggleButtonGreen(1, e.eventID);
      }
      else
      {
        if (iNewWild == (int)PickType.TwoXWild)
        {
          pCheatWindow.ToggleButtonGreen(1, e.eventID);
        }

        pCheatWindow.SetPickemButtonText(1, e.eventID, "Reel " + iReel + ": " + iNewWild + "X");
      }

      (mathModel as TheSilentPackMathModel).iCheatFSWildMultipliers[iReel] = iNewWild;
    }

    /// <summary>
    /// Ends the payline cycle on the active reel set before the base handles the drag, passing true
    /// in free spins and false otherwise.
    /// </summary>
    protected override void HandleDraggingReels(PhantomPoint mousePos)
    {
      if (!IsDoingFreeSpins)
      {
        GetReelSet(GetAppropriateReelSetID()).EndPaylineCycle(false);
      }
      else
      {
        GetReelSet(GetAppropriateReelSetID()).EndPaylineCycle(true);
      }

      base.HandleDraggingReels(mousePos);
    }

    /// <summary>
    /// Picks, for each pay mode and each reel, one random stop that lands a BONUS.
    /// ResetSpinBasedVariables calls it again every spin, so the cheat stops change each time.
    /// </summary>
    private void GenerateFreeSpinsCheat()
    {
      int iReel = 0;
      int[][][] finalStopForDesiredFeaturedCheat = new int[(int)PayMode.Total][][];

      for (int iMode = (int)PayMode.Main; iMode < (int)PayMode.Total; ++iMode)
      {
        finalStopForDesiredFeaturedCheat[iMode] = new int[TheSilentPackMathModel.NUM_REELS][];

        for (iReel = 0; iReel < TheSilentPackMathModel.NUM_REELS; ++iReel)
        {
          finalStopForDesiredFeaturedCheat[iMode][iReel] = new int[1];
          finalStopForDesiredFeaturedCheat[iMode][iReel][0] = GetReelSet(iMode).GetReel(iReel).GetRandomReelStopForDesiredLandingSymbol(TheSilentPackMathModel.BONUS);
        }
      }

      pCheatWindow.ActivateFreeSpinCheat(finalStopForDesiredFeaturedCheat);
    }

    #region Cheat PickEm Buttons

    /// <summary>
    /// Forces every reel of the active set to a random stop that shows iSymbolID. Each reel is
    /// moved at once and the same stops are also queued as cheat landings.
    /// </summary>
    private void CheatSymbol(int iSymbolID)
    {
      int iReel = 0;
      int[][] landingStopsForSpecificPayout;
      HydraReelSet activeReelSet = GetReelSet(GetAppropriateReelSetID());

      landingStopsForSpecificPayout = new int[TheSilentPackMathModel.NUM_REELS][];

      for (iReel = 0; iReel < activeReelSet.GetNumberOfReels(); ++iReel)
      {
        landingStopsForSpecificPayout[iReel] = new int[1];
        landingStopsForSpecificPayout[iReel][0] = activeReelSet.GetReel(iReel).GetRandomReelStopForDesiredLandingSymbol(iSymbolID);
        activeReelSet.GetReel(iReel).SetReelPosition(landingStopsForSpecificPayout[iReel][0]);
      }

      activeReelSet.CheatAllReels(landingStopsForSpecificPayout);
      activeReelSet.SetReelsToCheat();
    }

    /// <summary>
    /// Works only during free spins with more than one spin left, leaving exactly one.
    /// </summary>
    private void CheatKillFreeSpins(ButtonEvent e)
    {
      if (IsDoingFreeSpins && m_iNumberOfFreeSpins > 1)
      {
        SetNumberOfFreeSpins(1);
      }
    }

    #endregion // Cheat PickEm Buttons

    #endregion // Cheats

    #region Game Events

    #region Input

    /// <summary>
    /// Hides the base and free-spin wild overlays on every reel.
    /// </summary>
    private void KillPayAnimations()
    {
      Kill1DSpriteArrayAEComps(_sprites_WildPay, 0);
      Kill1DSpriteArrayAEComps(_sprites_FGWildPay, 0);
    }

    /// <summary>
    /// A mouse-up empties the queue of the running bonus's timer. That timer is the pending wait
    /// UpdateWildMultiplierBonus or UpdateRetriggerBonus checks with ActionsComplete(), so a click
    /// can end the bonus early.
    /// </summary>
    public override void HandleBonusInput()
    {
      base.HandleBonusInput();

      if (PhantomUtil.IsMouseButtonUp())
      {
        if (_bDoingWildMultiplierBonus)
        {
          _sprite_WildMultiplierBonusTimer.ClearActionsQueue();
        }
        else if (_bDoingRetriggerBonus)
        {
          _sprite_RetriggerBonusTimer.ClearActionsQueue();
        }
      }
    }

    #endregion // Input

    #region Slot Lifecycle

    /// <summary>
    /// Clears the spin's bonus count, multiplier, anticipation state and overlays, and draws new
    /// free-spin cheat stops.
    /// </summary>
    protected override void ResetSpinBasedVariables()
    {
      base.ResetSpinBasedVariables();
      GenerateFreeSpinsCheat();
      _iBonusSymbolTracker = 0;
      _iTotalMultiplier = 1;
      m_bDoingAnticipation = false;
      KillPayAnimations();
    }

    /// <summary>
    /// Hides the wild overlays whenever the winning lines are cleared.
    /// </summary>
    public override void ClearWinningLines()
    {
      base.ClearWinningLines();

      KillPayAnimations();
    }

    #region Slam-Stop Behaviors

    /// <summary>
    /// Runs as each reel stops. It decides whether to scan the reel for BONUS, starts anticipation
    /// once enough bonuses have landed, and chains the stop of the next reel.
    /// </summary>
    public override void HandleReelLandedEvent(int iReelSetID, int iReelID)
    {
      base.HandleReelLandedEvent(iReelSetID, iReelID);
      float fTimeMS = PhantomUtil.PhantomGetTimeMS();
      int iSymbolID;
      int iRow;

      HydraReelSet reelSet = GetReelSet(iReelSetID);

      // The limits swap between modes. In the base game iReelMaxFree is 2 and iReelMaxMain is 3;
      // in free spins they are 3 and 2. iReelMinMain is NUM_REELS minus iReelMaxMain.
      int iReelMaxFree = IsDoingFreeSpins ? 3 : 2;
      int iReelMaxMain = IsDoingFreeSpins ? 2 : 3;
      int iReelMinMain = TheSilentPackMathModel.NUM_REELS - iReelMaxMain;

      bool bIsLastStopped = (iReelID + 1) >= TheSilentPackMathModel.NUM_REELS;
      

      // The reels up to iReelMaxFree are always scanned, and a later reel is scanned only when
      // enough bonuses have landed. In a 5-reel base game, reel 3 needs one bonus so far (3 - 1 <=
      // 2) and reel 4 needs two. In free spins, reel 4 needs one.
      if (iReelID <= iReelMaxFree || (iReelID - _iBonusSymbolTracker) <= iReelMinMain)
      {
        // SLOT_MIN_ROW up to REEL_HEIGHT, with both ends included.
        for (iRow = PhantomConstants.SLOT_MIN_ROW; iRow < (TheSilentPackMathModel.REEL_HEIGHT + 1); ++iRow) // Conversion rows are 1 indexed in this instance
        {
          iSymbolID = reelSet.GetSymbolImageIndex(iReelID, iRow);

          if (iSymbolID == TheSilentPackMathModel.BONUS)
          {
            reelSet.GetHydraSymbolImage(iReelID, iRow).StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
            // The trigger sound is chosen by the count before it goes up, so the first bonus plays
            // sample 0 and the second plays sample 1.
            _sprite_Sounds.QueuePlaySound(fTimeMS, _assetMap_Game.samples_TSPBonusTrigs[_iBonusSymbolTracker]);
            // Holds the end of the spin until the landing animation of this bonus has finished.
            DelayEndOfSpin = fTimeMS + _assetMap_Game.aeComp_Sym_Bns_Land_AECompData.GetAnimationDuration();
            ++_iBonusSymbolTracker;

            // Only the first BONUS on a reel is counted, so the tracker goes up by at most one per
            // reel.
            break;
          }
        }
      }

      // Anticipates the next reel once the count reaches iReelMaxMain - 1: two bonuses in the base
      // game or one in free spins. For example, bonuses on reels 0 and 2 anticipate reel 3 when
      // reel 2 stops.
      if (_iBonusSymbolTracker >= (iReelMaxMain - 1) && !bIsLastStopped) 
      {
        DoReelAnticipation((iReelID + 1), fTimeMS + 175.0f); // 1 Frame Time Buffer on the Anticipation state logic block is semi-important to avoid it overlapping the Bn4 landing anim
      }

      // Once the last reel stops, anticipation, its particles and its sound all end.
      if (bIsLastStopped)
      {
        m_bDoingAnticipation = false;
        _sprite_Anticipation.KillParticles();
        _sprite_Sounds.QueueStopSound(fTimeMS, _assetMap_Game.sample_TSPAnticipation);
      }

      // Only speed up on &/or after the last possible scatter/bonus trigger occupied position
      if (!bIsLastStopped && !m_bDoingAnticipation) // The sounds skip-stop sounds only play if we are anticipating the scatter/bonus sym at the end (i.e. If we are don't do skip-stop on consecutive gaps)
      {
        // Without anticipation the next reel is stopped at once with a 0 argument.
        // DoReelAnticipation runs first and sets m_bDoingAnticipation, so an anticipated reel gets
        // its longer stop instead.
        reelSet.StopReel((iReelID + 1), 0);
      }
    }

    /// <summary>
    /// Does nothing during a skill stop, which leaves m_bDoingAnticipation false so
    /// HandleReelLandedEvent stops the next reel at once instead.
    /// </summary>
    private void DoReelAnticipation(int iReelID, float fTime)
    {
      if (m_bDoingSkillStop)
      {
        return;
      }

      m_bDoingAnticipation = true;

      // The particle is moved, restarted and started at the same time fTime, so it shows only over
      // the reel being anticipated.
      _sprite_Anticipation.QueueMove(fTime, _sprite_Anticipation.GetMidPosition(), GetRectForReel(iReelID).Center());
      _sprite_Anticipation.QueueKillParticles(fTime);
      _sprite_Anticipation.QueueStartAnimation(fTime);

      // Passes 3000.0f where the normal stop passes 0.
      GetReelSet(GetAppropriateReelSetID()).StopReel(iReelID, 3000.0f);

      _sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.sample_TSPAnticipation);
    }

    #endregion // Slam-Stop Behaviors

    /// <summary>
    /// Before the base payout, replaces the landing animation on every visible BONUS symbol of the
    /// active set with the pay composition.
    /// </summary>
    public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
    {
      int iReelID = 0;
      int iRow = 0;
      HydraReelSet reelSet = GetReelSet(GetAppropriateReelSetID());

      // Let's use the proper pay animation for our BN4 symbol if it's visible
      for (iReelID = 0; iReelID < TheSilentPackMathModel.NUM_REELS; ++iReelID)
      {
        for (iRow = PhantomConstants.SLOT_MIN_ROW; iRow < (TheSilentPackMathModel.REEL_HEIGHT + 1); ++iRow) // Conversion rows are 1 indexed in this instance
        {
          if (reelSet.GetSymbolImageIndex(iReelID, iRow) == TheSilentPackMathModel.BONUS)
          {
            HydraSymbol _symBns = reelSet.GetHydraSymbolImage(iReelID, iRow);
            _symBns.ClearListOfAECompsAsSymbolsAnimations();
            _symBns.SetSymbolAsDirty();
            _symBns.SetAECompAsSymbolAnimation(_assetMap_Game.aeComp_Sym_Bns_Pay_AECompData);
          }
        }
      }

      base.SetSlotToPayout(bDoPaylinePayouts, bDoScatterPayouts, bDoBonusOnlyPayout);
    }

    /// <summary>
    /// While a base spin has triggered free spins, neither the submit here nor
    /// AdvanceGameToShowingPayouts reaches the base. Both resume once InitFreeSpinsTransInABonus
    /// clears the flag.
    /// </summary>
    protected override void SubmitPayout(long lWinAmount, RENNOTIA.Foundation.Slot.Interpreter.InterpreterSpinData spinData = null, bool bForceSubmit = false)
    {
      if (!_bWillDoFreeSpins)
      {
        base.SubmitPayout(lWinAmount, spinData);
      }
    }

    public override void AdvanceGameToShowingPayouts()
    {
      if (!_bWillDoFreeSpins)
      {
        base.AdvanceGameToShowingPayouts();
      }
    }

    /// <summary>
    /// For a line of specific symbols, places the wild overlay of each reel on that reel's winning
    /// wild and fades it in, after hiding every overlay.
    /// </summary>
    protected override void HandleShowWinningLine(SlotEvent e)
    {
      base.HandleShowWinningLine(e);

      float fTimeMS = PhantomUtil.PhantomGetTimeMS();
      SlotEventShowWinningLine eventHandler = e as SlotEventShowWinningLine;

      WinningLineInfo currentWinningLine = eventHandler.winningLines.At(eventHandler.currentShowingIndex);
      HydraReelSet reelSet = GetReelSet(currentWinningLine.iReelSet);
      PhantomSprite wildMultiplierAnim = null;

      // Clears the overlays from the line shown before, so only the current line's wilds animate.
      KillPayAnimations();

      if (currentWinningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
      {
        for (int iSymbol = 0; iSymbol < currentWinningLine.winningSymbolCount; ++iSymbol)
        {
          int iReel = currentWinningLine.symbolsOfInterest[iSymbol].reel;
          int iRow = currentWinningLine.symbolsOfInterest[iSymbol].row;
          HydraSymbol symbol = reelSet.GetHydraSymbolImage(iReel, iRow);
          int iSymIndex = symbol.GetIndex();

          if (iSymIndex == TheSilentPackMathModel.SYM_WILD) 
          {
            // Uses the free-spin overlay during free spins and the base overlay otherwise. There
            // is one sprite per reel, so with two wilds on one reel the later one sets the
            // position.
            wildMultiplierAnim = IsDoingFreeSpins ? _sprites_FGWildPay[iReel] : _sprites_WildPay[iReel];
          }

          if (wildMultiplierAnim != null)
          {
            wildMultiplierAnim.SetMidPosition(symbol.GetMidPosition());
            wildMultiplierAnim.QueueFade(fTimeMS, 0.0f, 1.0f);
            wildMultiplierAnim.QueueStartAnimation(fTimeMS);

            // Reset so that a symbol that is not wild later in the loop does not reuse this
            // overlay.
            wildMultiplierAnim = null;
          }
        }
      }
    }

    #region Paychart Interactions

    /// <summary>
    /// Each paychart action plays the shared button sound after the base handles it.
    /// </summary>
    public override void HandleOpenPaycharts()
    {
      base.HandleOpenPaycharts();
      assetMap_OIPBase.pSample_ButtonPressed.Play();
    }

    public override void HandleClosePaycharts(SlotEvent e)
    {
      base.HandleClosePaycharts(e);
      assetMap_OIPBase.pSample_ButtonPressed.Play();
    }

    public override void HandleNextPaychart(SlotEvent e)
    {
      base.HandleNextPaychart(e);
      assetMap_OIPBase.pSample_ButtonPressed.Play();
    }

    public override void HandlePreviousPaychart(SlotEvent e)
    {
      base.HandlePreviousPaychart(e);
      assetMap_OIPBase.pSample_ButtonPressed.Play();
    }

    #endregion // Paychart Interactions

    #region Music Sample Getters

    public override PhantomSample GetIntroMusic()
    {
      return _assetMap_Game.sample_TSPIntro;
    }

    public override PhantomSample GetStoryboardMusicSample()
    {
      return _assetMap_Game.sample_TSPStoryboard;
    }

    public override PhantomSample GetAmbientStoryboardMusicSample()
    {
      return _assetMap_Game.sample_TSPStoryboardAmb;
    }

    #endregion // Music Sample Getters

    #region Free Spins Transition Timings (Override to specifiy it)

    /// <summary>
    /// Both free-spin exit timings are zero. The visible exit runs through the TransOutA and
    /// TransOutB bonus steps instead.
    /// </summary>
    protected override float GetTransitionOutOfFreeSpinModeDuration()
    {
      return 0;
    }

    protected override float GetTransitionOutOfFreeSpinsFadeDuration()
    {
      return 0;
    }

    #endregion // Free Spins Transition Timings

    #endregion // Slot Lifecycle

    #endregion // Game Events

    #region GameRules

    /// <summary>
    /// Reel set ID for the current mode: the free set during free spins, otherwise the main set.
    /// </summary>
    private int GetAppropriateReelSetID()
    {
      return IsDoingFreeSpins ? (int)PayMode.Free : (int)PayMode.Main;
    }

    #region Game Intro

    /// <summary>
    /// Turns off input, starts the intro animation and sets a timer to the length of the intro
    /// music. UpdateGameIntro ends the intro when that timer finishes.
    /// </summary>
    private void InitGameIntro()
    {
      float fTimeMS = PhantomUtil.PhantomGetTimeMS();
      float fSongDurationMS = GetIntroMusic().GetSampleLength();

      // Input stays off until UpdateGameIntro sends SlotEventEnableInput.
      SlotEventDispatcher.Broadcast(new SlotEventDisableInput());

      _sprite_Intro.QueueStartAnimation(fTimeMS);

      _sprite_IntroTimer.QueueDummyAction(fTimeMS, fSongDurationMS);

      _bShouldUpdateIntro = true;
    }

    /// <summary>
    /// Ends the intro when the music timer finishes, on a mouse-up, or at once when insta-spins is
    /// on. A click uses a 150 ms music fade instead of fInitialAmbientFadeInTime.
    /// </summary>
    private void UpdateGameIntro()
    {
      bool bForceSkipped = PhantomUtil.IsMouseButtonUp();
      float fFadeDurationMS = fInitialAmbientFadeInTime;

      if (_sprite_IntroTimer.ActionsComplete() || bForceSkipped || bInstaSpinsEnabled)
      {
        if (bForceSkipped) // Faster fade-in /w hard cut to base-game track for the skip btn only
        {
          fFadeDurationMS = 150;
        }

        StartAmbientAndStoryboardMusic(fFadeDurationMS);

        // Clears the delayed fade-in queue so it does not fight the fade that was just started.
        pSprite_SoundFadeInAmbientController.ClearActionsQueue(); // Stop the delayed fadeIn timing

        SlotEventDispatcher.Broadcast(new SlotEventEnableInput());

        GetIntroMusic().SetFadeOut(150);

        _sprite_Intro.SetFadeLevel(0.0f);
        // The intro sprite is released and set to null here, which is why its Update and Draw
        // calls check for null.
        _sprite_Intro.nullPointers();
        _sprite_Intro = null;

        _assetMap_Game.aeComp_IntroMovie_AECompData = null; // This is important as the PhantomAssetBundle expects the user to call nullPointers() on all PhantomSprites it references, and _sprite_Intro is not dispensable in all instances as animations would stop rendering.

        _bShouldUpdateIntro = false;
      }
    }

    #endregion // Game Intro

    #region Bonuses

    /// <summary>
    /// During free spins, queues the retrigger step when at least two BONUS symbols show, then
    /// queues the wild-multiplier step when a winning wild sits on a middle reel.
    /// </summary>
    protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
    {
      base.AddPrePayBonusRoundsToQueue(theQueue);

      // Cleared on every call, so a retrigger from an earlier spin cannot block the exit
      // transition.
      _bHasRetriggered = false;

      // The retrigger check needs only two bonus symbols, while AddPostPayBonusRoundsToQueue needs
      // three to trigger free spins from the base game.
      if (IsDoingFreeSpins)
      {
        // The Internal BonusTaskType z RETRIGGER is a multipurpose name, it essentialy means "Free Spins Trigger Symbol Anim Bonus" which includes
        // both new round triggers as well as retriggers as the BN4 symbol acts as a Bonus symbol, we we keep the institute name but use Retrigger
        // as it is called in our games parlance.
        if (GetNumberOfSymbols(GetAppropriateReelSetID(), TheSilentPackMathModel.BONUS, true) >= 2) 
        {
          _bHasRetriggered = true;
          AddRetriggerBonusToQueue(theQueue);
        }

        // Wild Multiplier Anim Logic is in this common area because it Preloads up to 3 sequential values that are stored on the slot game child class
        if (CheckIfWildMultiplierBonusShouldHappenAndSetupMultipliers())
        {
          // Queued after any retrigger step.
          AddWildMultiplierBonusToQueue(theQueue);
        }
      }
    }

    /// <summary>
    /// Returns true when some winning line is of specific symbols and a wild shows on a reel from 1
    /// to NUM_REELS-2. Each such reel records its multiplier and multiplies it into
    /// _iTotalMultiplier. It returns true even if every multiplier found is 1.
    /// </summary>
    private bool CheckIfWildMultiplierBonusShouldHappenAndSetupMultipliers()
    {
      int iPaylineID = 0;
      int iReelID = 0;
      int iSymbolRow = 0;
      bool bDoesWildExistOnAPayline = false;
      bool bWildMultiplierBonusShouldOccur = false;

      // Always reads the free reel set, since this is reached only during free spins.
      HydraReelSet reelSet = GetReelSet((int)PayMode.Free);
      // Works out the winning lines for the current board without showing them, only to see
      // whether any line of specific symbols exists.
      PhantomArrayList<WinningLineInfo> dummyPaylines = reelSet.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);

      // 1st <required> Check if a WILD symbol even exists on any payline first; if there is at least one WILD symbol on a Payline (we can assume it's wild because we don't have any other special/non-regular symbols that are winning paylines (besides the 2x & 4x W which are physical WILD symbols on reel strip 0) we need to look thru the array of WILDs that we have <logic from above> and evaluate how many are WILD x 2 and how many are WILD x 4
      for (iPaylineID = 0; iPaylineID < dummyPaylines.Size(); ++iPaylineID)
      {
        // The first line of specific symbols is enough to start the wild scan.
        if (dummyPaylines[iPaylineID].winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
        {
          bDoesWildExistOnAPayline = true;
          break;
        }
      }

      if (bDoesWildExistOnAPayline)
      {
        // 2nd Check where the Wild symbol is and if it is where we expected it to be, as this helps us confirm we are referring to the right symbol (We search through all 4 slot-rows of the reelset, because we have weird transition logic in checkTaskQueue() (which is fired off before any win-tally proc happens and which payline shows are displayed/animating) that can sometimes mean a prev. round's win-lines are still winning etc. and it may not be reset yet)
        for (iReelID = 1; iReelID < (TheSilentPackMathModel.NUM_REELS - 1); ++iReelID) // Reels 1  thru 3 (Tile Reels 2-4)
        {
          // Each middle reel is scanned from SLOT_MIN_ROW up to REEL_HEIGHT, with both ends
          // included.
          for (iSymbolRow = PhantomConstants.SLOT_MIN_ROW; iSymbolRow < (TheSilentPackMathModel.REEL_HEIGHT + 1); ++iSymbolRow)
          {
            if (reelSet.GetSymbolImageIndex(iReelID, iSymbolRow) == TheSilentPackMathModel.SYM_WILD)
            {
              bWildMultiplierBonusShouldOccur = true; // We have found a Wild Symbol, so we set this var so that we know we need to have a Wild Mult Anim Bonus

              // The multiplier comes from the math model for this reel. A reel without a wild
              // keeps whatever value it had.
              _iMultiplierForReel[iReelID] = (mathModel as TheSilentPackMathModel).GetWildMultiplier(IsDoingFreeSpins, iReelID); // Reel ID converted to Tile ID within the called function

              // Multiplies into the running total, so wilds worth 2 and 2 give 4 and wilds worth 2
              // and 4 give 8.
              _iTotalMultiplier *= _iMultiplierForReel[iReelID];
              break;
            }
          }
        }
      }

      // The existing comment on the break above notes that only the first wild per reel counts.
      return bWildMultiplierBonusShouldOccur;
    }

    /// <summary>
    /// Queues the free-spins entry when three or more BONUS symbols show in the base game, and the
    /// exit when free spins run out with no retrigger.
    /// </summary>
    protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
    {
      base.AddPostPayBonusRoundsToQueue(theQueue);
      // The count is taken on the active reel set for the current mode.
      int iBonusCount = GetNumberOfSymbols(GetAppropriateReelSetID(), TheSilentPackMathModel.BONUS, true);

      #region Handle All FS Queues

      // Entering Free Spins

      // Wild Multiplier and Retrigger Bonuses are added in the AddPrePayBonusRoundsToQueue() function

      if (!IsDoingFreeSpins && iBonusCount >= 3) // Indeterminate as of yet because this function is called before Win Tally assembly and spin submit-logging
      {
        // Tells SubmitPayout and AdvanceGameToShowingPayouts to hold off until
        // InitFreeSpinsTransInABonus.
        _bWillDoFreeSpins = true;
        AddFreeSpinsTransInABonusToQueue(theQueue);
        AddFreeSpinsBonusToQueue(theQueue);
        AddFreeSpinsTransOutBBonusToQueue(theQueue);
      }
      // Exiting Free Spins
      else if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !_bHasRetriggered) // Indeterminate as of yet because this function is called before Win Tally assembly and spin submit logging
      {
        // Queued only on the spin where the count has reached 0 and no retrigger happened.
        AddFreeSpinsTransOutABonusToQueue(theQueue);
      }

      #endregion // Handle All FS Queues
    }

    /// <summary>
    /// Makes the free reel set active, ends the main set's payline cycle and randomizes the free
    /// reels.
    /// </summary>
    public override void CalibrateFreeSpins()
    {
      base.CalibrateFreeSpins();

      HydraReelSet mainReelSet = GetReelSet((int)PayMode.Main);
      HydraReelSet freeSpinReelSet = GetReelSet((int)PayMode.Free);

      // The free set turns on before the main set turns off.
      SwitchReelSets(mainReelSet, freeSpinReelSet);
      mainReelSet.EndPaylineCycle(true);
      freeSpinReelSet.RandomizeReels();
    }

    /// <summary>
    /// The reverse of CalibrateFreeSpins: the main set turns back on and the free set's payline
    /// cycle ends. The free reels are not randomized.
    /// </summary>
    public override void CalibrateNormalSpins()
    {
      base.CalibrateNormalSpins();

      HydraReelSet mainReelSet = GetReelSet((int)PayMode.Main);
      HydraReelSet freeSpinReelSet = GetReelSet((int)PayMode.Free);

      SwitchReelSets(freeSpinReelSet, mainReelSet);
      freeSpinReelSet.EndPaylineCycle(true);
    }

    /// <summary>
    /// Turns the new set on and then the old one off. Only one set is then active, visible and
    /// broadcasting line info.
    /// </summary>
    private void SwitchReelSets(HydraReelSet reelSet_Old, HydraReelSet reelSet_New)
    {
      reelSet_New.SetIsActive(true);
      reelSet_New.SetIsVisible(true);
      reelSet_New.SetDoBroadcastLineInfo(true);

      reelSet_Old.SetIsActive(false);
      reelSet_Old.SetIsVisible(false);
      reelSet_Old.SetDoBroadcastLineInfo(false);
    }

    /// <summary>
    /// The first entry step, with iUniqueID 1. Its line holds the BONUS symbols on the main reels.
    /// </summary>
    private void AddFreeSpinsTransInABonusToQueue(PhantomArrayList<BonusInformation> theQueue)
    {
      BonusInformation bonusInfo = new BonusInformation();
      bonusInfo.eTaskType = BonusRoundTasks.BONUS;
      bonusInfo.iUniqueID = 1;
      bonusInfo.fTimeToTransitionOutOf = 0;

      bonusInfo.line.winningLineType = WinningLineTypes.BONUS;
      // false here means this line may be added to the main set's winning lines, depending on
      // bNeedsToShowPaylineInfo.
      SetWinningLinesForBonus(bonusInfo, false);
      AddBonusToQueue(bonusInfo, theQueue);
    }

    /// <summary>
    /// The second entry step, with iUniqueID 2. AddFreeSpinsBonusToQueue places it in the
    /// free-spins task's own queue, not the outer one.
    /// </summary>
    private void AddFreeSpinsTransInBBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
    {
      BonusInformation bonusInfo = new BonusInformation();
      bonusInfo.eTaskType = BonusRoundTasks.BONUS;
      bonusInfo.iUniqueID = 2;
      bonusInfo.fTimeToShowTriggered = 0;
      bonusInfo.fTimeToTransitionOutOf = 0;

      AddBonusToQueue(bonusInfo, theQueue);
    }

    /// <summary>
    /// Builds the free-spins task, with iUniqueID 5, and keeps it in a field so its line can show
    /// the final total after the round.
    /// </summary>
    private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
    {
      _bonusInformation_freeSpins = new BonusInformation();
      _bonusInformation_freeSpins.bNeedsToShowPaylineInfo = true; // bonus win tally payline will show on the base-games reels simultaneously with the bonus triggered start of the free spins rounds
      _bonusInformation_freeSpins.bNeedToShowTriggeredText = true;
      _bonusInformation_freeSpins.eTaskType = BonusRoundTasks.FREE_SPINS;
      _bonusInformation_freeSpins.iUniqueID = 5;
      _bonusInformation_freeSpins.fTimeToShowTriggered = 0;
      _bonusInformation_freeSpins.fTimeToTransitionOutOf = 0;
      _bonusInformation_freeSpins.m_bUsePayoutTaskQueue = true; // Overridden member setting the new inner queue's "dynamic" behavior
      // The initial spin count comes from the math model, based on how many reels landed a bonus
      // this spin.
      _bonusInformation_freeSpins.iFreeSpinCount = (mathModel as TheSilentPackMathModel).GetNumberOfInitialFreeSpins(_iBonusSymbolTracker);
      _bonusInformation_freeSpins.line.winningLineType = WinningLineTypes.BONUS;

      // Placed in the inner queue, so the exit animation of the entry runs as part of the
      // free-spins task.
      AddFreeSpinsTransInBBonusToQueue(_bonusInformation_freeSpins.m_TaskQueue);
      // true keeps this line off the main set's winning lines until
      // AddPayoutEventAndTheBonusLineToQueue adds it later.
      SetWinningLinesForBonus(_bonusInformation_freeSpins, true);
      AddBonusToQueue(_bonusInformation_freeSpins, theQueue);
    }

    /// <summary>
    /// The first exit step, with iUniqueID 3. It shows the tally and waits for a click.
    /// </summary>
    private void AddFreeSpinsTransOutABonusToQueue(PhantomArrayList<BonusInformation> theQueue)
    {
      BonusInformation bonusInfo = new BonusInformation();
      bonusInfo.eTaskType = BonusRoundTasks.BONUS;
      bonusInfo.iUniqueID = 3;
      bonusInfo.fTimeToShowTriggered = 0;
      bonusInfo.fTimeToTransitionOutOf = 0;
      AddBonusToQueue(bonusInfo, theQueue);
    }

    /// <summary>
    /// The second exit step, with iUniqueID 4. AddPostPayBonusRoundsToQueue queues it when free
    /// spins are triggered, after the free-spins task.
    /// </summary>
    private void AddFreeSpinsTransOutBBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
    {
      BonusInformation bonusInfo = new BonusInformation();
      bonusInfo.eTaskType = BonusRoundTasks.BONUS;
      bonusInfo.iUniqueID = 4;
      bonusInfo.fTimeToShowTriggered = 0;
      bonusInfo.fTimeToTransitionOutOf = 0;
      AddBonusToQueue(bonusInfo, theQueue);
    }

    /// <summary>
    /// The wild-multiplier display step, with iUniqueID 0.
    /// </summary>
    private void AddWildMultiplierBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
    {
      BonusInformation bonusInfo = new BonusInformation();
      bonusInfo.eTaskType = BonusRoundTasks.BONUS;
      bonusInfo.iUniqueID = 0;
      bonusInfo.fTimeToTransitionOutOf = 0;
      bonusInfo.fTimeToShowTriggered = 0;
      bonusInfo.line.winningLineType = WinningLineTypes.BONUS;

      AddBonusToQueue(bonusInfo, theQueue);
    }

    /// <summary>
    /// The retrigger step, with iUniqueID 6.
    /// </summary>
    private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
    {
      BonusInformation bonusInfo = new BonusInformation();
      bonusInfo.eTaskType = BonusRoundTasks.BONUS;
      bonusInfo.iUniqueID = 6;
      bonusInfo.fTimeToShowTriggered = 0;
      bonusInfo.fTimeToTransitionOutOf = 0;
      bonusInfo.line.winningLineType = WinningLineTypes.BONUS;
    
      AddBonusToQueue(bonusInfo, theQueue);
    }

    /// <summary>
    /// Fills a bonus line from the main reel set, recording the first BONUS found on each reel. For
    /// example, bonuses on reels 0, 2 and 4 give three symbols of interest and a winningSymbolCount
    /// of 3.
    /// </summary>
    private void SetWinningLinesForBonus(BonusInformation bonusInformation, bool bIsFreeSpinsPayline)
    {
      int iReel = 0;
      int iRow = 0;
      PhantomArrayList<HydraSymbol> listOfWinningSyms = new PhantomArrayList<HydraSymbol>();
      HydraSymbol symBonus;

      HydraReelSet mainReelSet = GetReelSet((int)PayMode.Main);

      // Always reads the main reel set, whichever mode is active.
      for (iReel = 0; iReel < mainReelSet.GetNumberOfReels(); ++iReel)
      {
        for (iRow = PhantomConstants.SLOT_MIN_ROW; iRow < (TheSilentPackMathModel.REEL_HEIGHT + 1); ++iRow) // Rows are 1 indexed at this level of the conversion pipeline
        {
          symBonus = mainReelSet.GetHydraSymbolImage(iReel, iRow);

          if (symBonus.GetIndex() == TheSilentPackMathModel.BONUS)
          {
            bonusInformation.line.AddSymbolOfInterest(iReel, iRow);
            bonusInformation.line.SetWinningHydraSymbol(symBonus);
            listOfWinningSyms.Add(symBonus);

            // Keeps a reel from adding more than one symbol.
            break;
          }
        }
      }

      bonusInformation.line.winningSymbolCount = listOfWinningSyms.Size();
      bonusInformation.line.SetSymbolsInPayline(listOfWinningSyms);
      bonusInformation.line.iReelSet = mainReelSet.GetReelSetID();

      // Added to the main set's lines only when the bonus asks for payline info and it is not the
      // free-spins line.
      if (bonusInformation.bNeedsToShowPaylineInfo && !bIsFreeSpinsPayline)
      {
        mainReelSet.AddWinningLine(bonusInformation.line);
      }
    }

    /// <summary>
    /// The first entry step stops the ambient and storyboard music over 150 ms and skips the base
    /// handling. Every other bonus uses the base.
    /// </summary>
    public override void InitBonusTriggered()
    {
      int iBonusID = GetCurrentBonusID();

      if (iBonusID == (int)Bonuses.FreeSpinsTransInA)
      {
        // Stop the Ambient and Musical Tracks before the bonus sequence plays
        StopAmbientAndStoryboardMusic(150);
      }
      else
      {
        base.InitBonusTriggered();
      }
    }

    /// <summary>
    /// The first entry step plays this game's bonus sample; any other bonus gets the base sample.
    /// </summary>
    public override PhantomSample GetTriggeredFeatureSample(int triggeringSymbol)
    {
      if (GetCurrentBonusID() == (int)Bonuses.FreeSpinsTransInA)
      {
        return _assetMap_Game.sample_TSPBonus;
      }

      return base.GetTriggeredFeatureSample(triggeringSymbol);
    }

    /// <summary>
    /// Runs the Init method for the current bonus ID. An ID not listed here does nothing.
    /// </summary>
    public override void InitBonus()
    {
      switch (GetCurrentBonusID())
      {
        case (int)Bonuses.FreeSpinsTransInA:
          InitFreeSpinsTransInABonus();
          break;
        case (int)Bonuses.FreeSpinsTransInB:
          InitFreeSpinsTransInBBonus();
          break;
        case (int)Bonuses.FreeSpinsTransOutA:
          InitFreeSpinsTransOutABonus();
          break;
        case (int)Bonuses.FreeSpinsTransOutB:
          InitFreeSpinsTransOutBBonus();
          break;
        case (int)Bonuses.WildMultiplier:
          InitWildMultiplierBonus();
          break;
        case (int)Bonuses.Retrigger:
          InitRetriggerBonus();
          break;
      }
    }

    /// <summary>
    /// Runs the Update method for the current bonus ID each frame. Each Update calls
    /// CheckPayoutStatus once its step is done.
    /// </summary>
    public override void UpdateBonus()
    {
      switch (GetCurrentBonusID())
      {
        case (int)Bonuses.FreeSpinsTransInA:
          UpdateFreeSpinsTransInABonus();
          break;
        case (int)Bonuses.FreeSpinsTransInB:
          UpdateFreeSpinsTransInBBonus();
          break;
        case (int)Bonuses.FreeSpinsTransOutA:
          UpdateFreeSpinsTransOutABonus();
          break;
        case (int)Bonuses.FreeSpinsTransOutB:
          UpdateFreeSpinsTransOutBBonus();
          break;
        case (int)Bonuses.WildMultiplier:
          UpdateWildMultiplierBonus();
          break;
        case (int)Bonuses.Retrigger:
          UpdateRetriggerBonus();
          break;
      }
    }

    #region Trigger Free Spins Workflow

    /// <summary>
    /// Starts the enter animation at full opacity. After its duration it crossfades to the idle
    /// loop, while the intro and enter sounds play and a timer matches the enter duration.
    /// </summary>
    private void InitFreeSpinsTransInABonus()
    {
      // UI Trans In + SFX/Music and then InitFreeSpinsTransInBBonus()

      float fTimeMS = PhantomUtil.PhantomGetTimeMS();

      // Clearing this lets the submit and payout overrides reach the base again from this point
      // on.
      _bWillDoFreeSpins = false;

      // Called before the base win is captured and before any free spin is played.
      SetFreeSpinWinOffset();

      _lTotalBaseGameWinAmount = GetTotalWinAmount(); // We grab it here because the celebration will not have started yet but the scatter totals will have been counted in the Base Round by now

      _sprite_TransInEnter.SetFadeLevel(1.0f);
      _sprite_TransInEnter.StartAnimation();
      // The enter fades out and the idle fades in and starts at the same time, fTimeMS plus the
      // enter duration.
      _sprite_TransInEnter.QueueFade(fTimeMS + _fTransInEnterAnimationDuration, 1.0f, 0.0f);

      _sprite_TransInIdle.QueueFade(fTimeMS + _fTransInEnterAnimationDuration, 0.0f, 1.0f);
      _sprite_TransInIdle.QueueStartAnimation(fTimeMS + _fTransInEnterAnimationDuration);

      _sprite_Sounds.QueuePlaySound(fTimeMS, _assetMap_Game.sample_TSPBonusIntro, true);
      _sprite_Sounds.QueuePlaySound(fTimeMS, _assetMap_Game.sample_TSPFG_Intro_Enter);

      // UpdateFreeSpinsTransInABonus will not accept a click until this timer finishes.
      _sprite_TransInEnterBonusTimer.QueueDummyAction(fTimeMS, _fTransInEnterAnimationDuration);
    }

    /// <summary>
    /// Moves on only after the enter animation has finished and the mouse is released, or at once
    /// when insta-spins is on.
    /// </summary>
    private void UpdateFreeSpinsTransInABonus()
    {
      float fTimeMS = PhantomUtil.PhantomGetTimeMS();
      if ((_sprite_TransInEnterBonusTimer.ActionsComplete() && PhantomUtil.IsMouseButtonUp()) || bInstaSpinsEnabled)
      {
        _sprite_Sounds.QueueStopSound(fTimeMS, _assetMap_Game.sample_TSPBonusIntro);
        _sprite_Sounds.QueuePlaySound(fTimeMS, assetMap_OIPBase.pSample_ClickToStart);
        // Moves to the next queued step, the second entry step inside the free-spins task.
        CheckPayoutStatus();
      }
    }

    /// <summary>
    /// Starts the free-spin music, hides the idle and plays the exit animation, with a timer set to
    /// its duration.
    /// </summary>
    private void InitFreeSpinsTransInBBonus()
    {
      float fTimeMS = PhantomUtil.PhantomGetTimeMS();
      
      pSlotCelebrationManager.StartFreeSpinMusic();

      _sprite_Sounds.QueuePlaySound(fTimeMS, _assetMap_Game.sample_TSPFG_Intro_Exit);
      
      // Some checks to make sure things are toggled right, likely don't need.
      _sprite_TransInIdle.SetFadeLevel(0.0f);

      // The exit animation is shown at full opacity and started right away, with no queued delay.
      _sprite_TransInExit.SetFadeLevel(1.0f);
      _sprite_TransInExit.StartAnimation();

      _sprite_TransInExitBonusTimer.QueueDummyAction(fTimeMS, _fTransInExitAnimationDuration);
    }

    /// <summary>
    /// Moves on by itself when the exit animation finishes, with no click needed, and hides it
    /// first.
    /// </summary>
    private void UpdateFreeSpinsTransInBBonus()
    {
      if (_sprite_TransInExitBonusTimer.ActionsComplete())
      {
        _sprite_TransInExit.SetFadeLevel(0.0f);
        CheckPayoutStatus();
      }
    }

    #endregion // Trigger Free Spins Workflow

    #region End Free Spins Workflow

    /// <summary>
    /// Computes the tally and puts it in the tally text. It plays the outro enter animation with a
    /// crossfade to idle, stops the free-spin music and starts a timer. The particles on the text
    /// and lighting layers are killed before each start.
    /// </summary>
    private void InitFreeSpinsTransOutABonus()
    {
      // Calculate the tally messaging of the total FreeSpins win and stop featureTimeVO
      float fTimeMS = PhantomUtil.PhantomGetTimeMS();

      // Despite the variable name, this is the free reel set, whose payline cycle ends here.
      HydraReelSet mainReelSet = GetReelSet((int)PayMode.Free);
      // For example, a base win of 500 and a free-spin win of 2000 give a tally of 2500.
      _lFreeSpinsTallyAmount = m_i64FreeSpinWinAmount + _lTotalBaseGameWinAmount;
      mainReelSet.EndPaylineCycle(true);

      _sprite_TransOutEnter.SetFadeLevel(1.0f);
      // Kills any particles left from an earlier run of this composition before starting it again.
      _sprite_TransOutEnter.GetAEComp().GetLayer(TheSilentPackAssetMap.FG_OUTRO_ENTER_INDEX_TEXT).GetReplacementSprite().KillParticles();
      _sprite_TransOutEnter.GetAEComp().GetLayer(TheSilentPackAssetMap.FG_OUTRO_ENTER_INDEX_LIGHTING).GetReplacementSprite().KillParticles();
      _sprite_TransOutEnter.StartAnimation();
      _sprite_TransOutEnter.QueueFade(fTimeMS + _fTransOutEnterAnimationDuration, 1.0f, 0.0f);

      _sprite_TransOutIdle.QueueFade(fTimeMS + _fTransOutEnterAnimationDuration, 0.0f, 1.0f);
      _sprite_TransOutIdle.GetAEComp().GetLayer(TheSilentPackAssetMap.FG_OUTRO_IDLE_INDEX_TEXT).GetReplacementSprite().KillParticles();
      _sprite_TransOutIdle.GetAEComp().GetLayer(TheSilentPackAssetMap.FG_OUTRO_IDLE_INDEX_LIGHTING).GetReplacementSprite().KillParticles();
      _sprite_TransOutIdle.QueueStartAnimation(fTimeMS + _fTransOutEnterAnimationDuration);

      KillPayAnimations();

      // Free-spin music fades out over 150 ms while the outro sound starts.
      pSlotCelebrationManager.StopFreeSpinMusic(150);
      _sprite_Sounds.QueuePlaySound(fTimeMS, _assetMap_Game.sample_TSPBonusOutro);

      // The boolean for bet per line of 100 or more is passed to the formatter. Because the tally
      // sprite is shared, this text also appears in the idle and exit outros.
      _sprite_TallyText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(_lFreeSpinsTallyAmount, true, m_iBetPerLine >= 100, false, 1, ShowAsCash)); // Raw Value = TotalFG + TotalBG

      // UpdateFreeSpinsTransOutABonus waits for this timer before it accepts a click.
      _sprite_TransOutEnterBonusTimer.QueueDummyAction(fTimeMS, _fTransOutEnterAnimationDuration);
    }

    /// <summary>
    /// Moves on after the enter animation and a mouse release, or at once when insta-spins is on,
    /// then stops the outro sound.
    /// </summary>
    private void UpdateFreeSpinsTransOutABonus()
    {
      float fTimeMS = PhantomUtil.PhantomGetTimeMS();
      if ((_sprite_TransOutEnterBonusTimer.ActionsComplete() && PhantomUtil.IsMouseButtonUp()) || bInstaSpinsEnabled)
      {
        _sprite_Sounds.QueuePlaySound(fTimeMS, assetMap_OIPBase.pSample_ClickToStart);
        _sprite_Sounds.QueueStopSound(fTimeMS, _assetMap_Game.sample_TSPBonusOutro);
        CheckPayoutStatus();
      }
    }

    /// <summary>
    /// Hides the idle, plays the exit animation with fresh particles, and sets a timer to its
    /// duration.
    /// </summary>
    private void InitFreeSpinsTransOutBBonus()
    {
      float fTimeMS = PhantomUtil.PhantomGetTimeMS();
      
      _sprite_Sounds.QueuePlaySound(fTimeMS, _assetMap_Game.sample_TSPFG_Outro_Exit);
      
      // The idle loop is hidden right away so that only the exit animation shows.
      _sprite_TransOutIdle.SetFadeLevel(0.0f);
      
      _sprite_TransOutExit.SetFadeLevel(1.0f);
      _sprite_TransOutExit.GetAEComp().GetLayer(TheSilentPackAssetMap.FG_OUTRO_EXIT_INDEX_TEXT).GetReplacementSprite().KillParticles();
      _sprite_TransOutExit.GetAEComp().GetLayer(TheSilentPackAssetMap.FG_OUTRO_EXIT_INDEX_LIGHTING).GetReplacementSprite().KillParticles();
      _sprite_TransOutExit.StartAnimation();

      _sprite_TransOutExitBonusTimer.QueueDummyAction(fTimeMS, _fTransOutExitAnimationDuration);
    }

    /// <summary>
    /// When the exit animation finishes, hides it, brings back the ambient music and queues the
    /// payout before moving on.
    /// </summary>
    private void UpdateFreeSpinsTransOutBBonus()
    {
      if (_sprite_TransOutExitBonusTimer.ActionsComplete())
      {
        _sprite_TransOutExit.SetFadeLevel(0.0f);
        StartAmbientAndStoryboardMusic(fInitialAmbientFadeInTime);

        // Runs before CheckPayoutStatus so the payout task is already in the base queue when the
        // queue moves on.
        AddPayoutEventAndTheBonusLineToQueue();
        CheckPayoutStatus();
      }
    }

    /// <summary>
    /// Writes the total win, base plus free spins, into the free-spins line. It queues a payout
    /// task with no payline, scatter or bonus-only events, and makes this line the only winning
    /// line on the main set.
    /// </summary>
    private void AddPayoutEventAndTheBonusLineToQueue()
    {

      // 1st Queue - Make a fake/temp payout row so that we get the bonus win tally message as soon as the round exits
      // Set the win amount for the (visual) payoutline as it won't have been calculated if we do this in the beginning of the bonus round
      _bonusInformation_freeSpins.line.creditsWon = _lFreeSpinsTallyAmount; // Raw Value = TotalFG + TotalBG
      _bonusInformation_freeSpins.line.text = "Free Spins Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(_bonusInformation_freeSpins.line.creditsWon, true, m_iBetPerLine >= 100, false, 1, ShowAsCash); // Raw Value = TotalFG + TotalBG
      // A payout task with all three event flags false, added to m_BonusQueue.
      BonusInformation bonusInfo = new BonusInformation();
      bonusInfo.eTaskType = BonusRoundTasks.PAYOUT;
      bonusInfo.bAddPaylinePayoutsEvent = false;
      bonusInfo.bAddScatterPayoutsEvent = false;
      bonusInfo.bAddBonusOnlyPayoutEvent = false;
      AddBonusToQueue(bonusInfo, m_BonusQueue); // Add it to the Base

      // 2nd Queue - Payout the go 
      GetReelSet((int)PayMode.Main).ClearWinningLines();
      // Clearing first leaves this free-spins line as the only winning line shown on the main
      // reels.
      GetReelSet((int)PayMode.Main).AddWinningLine(_bonusInformation_freeSpins.line);
    }

    #endregion // End Free Spins Workflow

    #region Wild Multiplier Bonus Workflow

    /// <summary>
    /// For each middle reel with a multiplier other than 1 and a visible wild, sets which free-spin
    /// overlay layers show, places the overlay on the wild and fades it in. A timer then runs for
    /// the length of the overlay animation.
    /// </summary>
    private void InitWildMultiplierBonus()
    {
      int iReelID = 0;
      int iRow = 0;
      float fTimeMS = PhantomUtil.PhantomGetTimeMS();

      HydraReelSet activeReelSet = GetReelSet(GetAppropriateReelSetID());

      // Lets HandleBonusInput end this bonus early with a click.
      _bDoingWildMultiplierBonus = true;

      _sprite_Sounds.QueuePlaySound(fTimeMS, _assetMap_Game.sample_TSPWildMult); 

      for (iReelID = 1; iReelID < TheSilentPackMathModel.NUM_REELS - 1; ++iReelID) // Loop reels 2-4 to find W symbols
      {
        // Every row is checked, so with two wilds on one reel the overlay ends on the lower one.
        for (iRow = PhantomConstants.SLOT_MIN_ROW; iRow < (TheSilentPackMathModel.REEL_HEIGHT + 1); ++iRow) // We start/end at 1 instead of 0 since we are converting the vars straight from the reel set without a translation operation here
        {
          // Reels with a multiplier of 1 are skipped because their overlay would add nothing.
          if (_iMultiplierForReel[iReelID] != 1 && activeReelSet.GetSymbolImageIndex(iReelID, iRow) == TheSilentPackMathModel.SYM_WILD) // > 1 WILD, and 1X vs 1X is just a waste of time
          {
            // The layers named 1X are turned off when the multiplier is FourXWild, and those named
            // 2X when it is TwoXWild. For any other value all four layers stay on.
            _sprites_FGWildPay[iReelID].GetAEComp().SetLayerDisabled(TheSilentPackAssetMap.FG_SYM_WILD_PAY_1_INDEX_1X, _iMultiplierForReel[iReelID] == (int)PickType.FourXWild);
            _sprites_FGWildPay[iReelID].GetAEComp().SetLayerDisabled(TheSilentPackAssetMap.FG_SYM_WILD_PAY_1_INDEX_SPARKS_1X, _iMultiplierForReel[iReelID] == (int)PickType.FourXWild);
            _sprites_FGWildPay[iReelID].GetAEComp().SetLayerDisabled(TheSilentPackAssetMap.FG_SYM_WILD_PAY_1_INDEX_2X, _iMultiplierForReel[iReelID] == (int)PickType.TwoXWild);
            _sprites_FGWildPay[iReelID].GetAEComp().SetLayerDisabled(TheSilentPackAssetMap.FG_SYM_WILD_PAY_1_INDEX_SPARKS_2X, _iMultiplierForReel[iReelID] == (int)PickType.TwoXWild);
            _sprites_FGWildPay[iReelID].SetMidPosition(activeReelSet.GetSymbolMidPosition(iReelID, iRow));
            _sprites_FGWildPay[iReelID].QueueFade(fTimeMS, 0.0f, 1.0f);
            _sprites_FGWildPay[iReelID].QueueStartAnimation(fTimeMS);
          }
        }
      }

      // The timer uses the free-spin overlay duration read in InitPhantomSprites.
      _sprite_WildMultiplierBonusTimer.QueueDummyAction(fTimeMS, _fFGWildPayAnimationDuration);
    }

    /// <summary>
    /// Stops the multiplier sound and hides each shown overlay, setting its reel's multiplier back
    /// to 1. _iTotalMultiplier is not changed here; only ResetSpinBasedVariables resets it.
    /// </summary>
    private void FinishWildMultiplierBonus()
    {
      int iReelID = 0;
      int iRow = 0;
      float fTimeMS = PhantomUtil.PhantomGetTimeMS();

      HydraReelSet activeReelSet = GetReelSet(GetAppropriateReelSetID());
      
      // Clears every queued sound before the stop, including any still waiting from other steps.
      _sprite_Sounds.ClearActionsQueue();
      _sprite_Sounds.QueueStopSound(fTimeMS, _assetMap_Game.sample_TSPWildMult);

      for (iReelID = 1; iReelID < TheSilentPackMathModel.NUM_REELS - 1; ++iReelID) // Loop reels 2-4 to find W symbols
      {
        for (iRow = PhantomConstants.SLOT_MIN_ROW; iRow < (TheSilentPackMathModel.REEL_HEIGHT + 1); ++iRow) // We start/end at 1 instead of 0 since we are converting the vars straight from the reel set without a translation operation here
        {
          // Matches the condition in InitWildMultiplierBonus, so only overlays that were shown get
          // reset.
          if (activeReelSet.GetSymbolImageIndex(iReelID, iRow) == TheSilentPackMathModel.SYM_WILD && _iMultiplierForReel[iReelID] != 1)
          {
            _sprites_FGWildPay[iReelID].ClearActionsQueue();
            _sprites_FGWildPay[iReelID].StopAnimation();
            _sprites_FGWildPay[iReelID].SetFadeLevel(0.0f);
            _iMultiplierForReel[iReelID] = 1;
          }
        }
      }
    }

    /// <summary>
    /// When the timer finishes, or a click has emptied it, finishes the bonus, clears its flag and
    /// moves on.
    /// </summary>
    private void UpdateWildMultiplierBonus()
    {
      if (_sprite_WildMultiplierBonusTimer.ActionsComplete())
      {
        FinishWildMultiplierBonus();
        _bDoingWildMultiplierBonus = false;
        CheckPayoutStatus();
      }
    }

    #endregion // Wild Multiplier Bonus Workflow

    #region Retrigger Bonus Workflow

    /// <summary>
    /// Fades in and starts the retrigger animation, plays its sound, adds spins and starts a timer
    /// set to the animation's duration.
    /// </summary>
    private void InitRetriggerBonus()
    {
      float fTimeMS = PhantomUtil.PhantomGetTimeMS();

      _bDoingRetriggerBonus = true;
      
      _sprite_Retrigger.QueueFade(fTimeMS, 0.0f, 1.0f);
      _sprite_Retrigger.QueueStartAnimation(fTimeMS);
      _sprite_Sounds.QueuePlaySound(fTimeMS, _assetMap_Game.sample_TSPRetrigger);

      // The extra spins come from the math model, based on this spin's bonus symbol count, and are
      // added to the remaining count.
      AdjustNumberOfFreeSpins((mathModel as TheSilentPackMathModel).GetNumberOfRetriggerFreeSpins(_iBonusSymbolTracker), true);

      _sprite_RetriggerBonusTimer.QueueDummyAction(fTimeMS, _fRetriggerAnimationDuration);
    }

    /// <summary>
    /// Stops the retrigger sound and animation and hides the retrigger sprite. The sound queue is
    /// cleared first, as in FinishWildMultiplierBonus.
    /// </summary>
    private void FinishRetriggerBonus()
    {
      float fTimeMS = PhantomUtil.PhantomGetTimeMS();

      _sprite_Sounds.ClearActionsQueue();
      _sprite_Sounds.QueueStopSound(fTimeMS, _assetMap_Game.sample_TSPRetrigger);
      _sprite_Retrigger.ClearActionsQueue();
      _sprite_Retrigger.StopAnimation();
      _sprite_Retrigger.SetFadeLevel(0.0f);
    }

    /// <summary>
    /// When the timer finishes, or a click has emptied it, finishes the retrigger, clears its flag
    /// and moves on.
    /// </summary>
    private void UpdateRetriggerBonus()
    {
      if (_sprite_RetriggerBonusTimer.ActionsComplete())
      {
        FinishRetriggerBonus();
        _bDoingRetriggerBonus = false;
        CheckPayoutStatus();
      }
    }

    #endregion // Retrigger Bonus Workflow

    #endregion // Bonuses

    #endregion // GameRules
  }
}
