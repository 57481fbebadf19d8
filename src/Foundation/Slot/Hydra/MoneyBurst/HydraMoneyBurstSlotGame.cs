/*
 * Runs a five-reel slot whose first two reels are each stacked from two sub reels and whose last
 * three are single reels, spread over three reel sets: set 0 for the base game, sets 1 and 2 for
 * free spins. Reel-landed delegates chain each reel's stop into the next and drive the
 * anticipation effects. A bit mask records whether four matching sub-reel symbols, bonus symbols
 * on reels 2 to 4, or both started the feature. That mask picks the free-spin set and the locked
 * sub-reel symbols, and it shapes the queued bonus steps. Each bonus step is timed by a dummy
 * sprite's action queue, which UpdateBonus polls.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.MoneyBurst
{
  /// <summary>
  /// Subclasses must supply GetSymbolCount and GetBonusSymbolIndex. The anticipation, ambient,
  /// retrigger and trigger-sound hooks here do nothing or return null unless overridden.
  /// </summary>
  public abstract class HydraMoneyBurstSlotGame : HydraReelSlotGame
  {
    /// <summary>
    /// Unique IDs put on the BonusInformation entries this class queues. InitBonus and UpdateBonus
    /// dispatch on these seven values, 91 to 97.
    /// </summary>
    protected const int BONUS_ID_BIG_WIN_ANIMATION = 91;

    protected const int BONUS_ID_FREE_SPINS = 92;

    protected const int BONUS_ID_TRANSITION_IN = 93;

    protected const int BONUS_ID_TRANSITION_IN_B = 94;

    protected const int BONUS_ID_TRANSITION_OUT = 95;

    protected const int BONUS_ID_RETRIGGER = 96;

    protected const int BONUS_ID_TALLY = 97;

    /// <summary>
    /// Bit flags OR-ed into iBonusTriggerStyle: 1 for the sub-reel match, 2 for bonus symbols. The
    /// value 3 is both bits together.
    /// </summary>
    private const int TRIGGER_STYLE_SUBREELS = 1;

    private const int TRIGGER_STYLE_BONUS_SYMBOLS = 2;

    private const int TRIGGER_STYLE_BOTH = 3;

    /// <summary>
    /// Bit mask of TRIGGER_STYLE flags. It is reset to 0 only by a base-game spin reset, so it
    /// lasts through the free spins and keeps choosing the free-spin reel set, the locked symbols
    /// and the spin award.
    /// </summary>
    protected int iBonusTriggerStyle;

    /// <summary>
    /// Number of reels, not symbols, that have shown at least one bonus symbol so far this spin.
    /// HandlePossibilityOfBonusSymbolLanding adds one per such reel, and the spin reset clears it.
    /// </summary>
    protected int iNumberOfBonusSymbolsLanded;

    /// <summary>
    /// Set when a retrigger is queued on this spin. AddPostPayBonusRoundsToQueue then does not
    /// queue the tally and exit even when the spin count has hit zero.
    /// </summary>
    protected bool bHasRetriggered;

    protected HydraMoneyBurstAssetMap assetMap_MoneyBurst;

    protected PhantomSprite pSprite_BaseReelFrame;

    protected PhantomSprite pSprite_FSReelFrame;

    protected PhantomSprite pSprite_BurstLines;

    protected PhantomSprite pSprite_BaseTeeth;

    protected PhantomSprite pSprite_FSTeeth;

    protected PhantomSprite pSprite_WhiteRectangle;

    /// <summary>
    /// Separate timer sprite whose queued dummy actions pace the one-line-at-a-time payline reveal
    /// in UpdateHeatMeterState.
    /// </summary>
    protected PhantomSprite pSprite_PaylineTimer;

    protected PhantomSprite pSprite_LargeReelAnticipation;

    protected bool bHasPaylineTimerStarted;

    /// <summary>
    /// False while the payline reveal is running. While it is false, UpdatePaylineLayer keeps
    /// calling UpdateHeatMeterState and StartPaylineCycling ignores calls.
    /// </summary>
    protected bool bFinishedShowingPaylineGroups;

    /// <summary>
    /// Index of the next dummy payline to reveal.
    /// </summary>
    protected int currentPaylineShown;

    /// <summary>
    /// Index into the win-line sound array. It wraps from 16 back to 0 and also decides which lines
    /// get the longer pause.
    /// </summary>
    protected int currentPaylineSound;

    /// <summary>
    /// Count of long pauses taken so far, capped at 5. Each long pause is 30 shorter than the one
    /// before it.
    /// </summary>
    protected int currentPaylineSet;

    /// <summary>
    /// Transition layout rects as fractions of the stage, filled by InitTransitionCoords and handed
    /// to the transition object.
    /// </summary>
    protected PhantomRect[] pRects_TransitionCoordsDestination;

    protected PhantomRect[] pRects_TransitionCoordsSource;

    protected HydraMoneyBurstTransition pFSTransition;

    /// <summary>
    /// Holds the last delegate returned by GetHandlerFunctionForReelSet. An unknown set ID
    /// therefore gets back the previous value.
    /// </summary>
    public HydraReelSet.DelegateHandleReelLandedEvent handler;

    public HydraSlotReel.DelegateHandleReelLandedEvent handlerForStackedReel;

    /// <summary>
    /// Timer for bonus steps. Each Init step queues a dummy action that ends with its animation,
    /// and the matching Update step waits for ActionsComplete. RenderGameOverlay updates this
    /// sprite every frame, which is what lets the queue advance.
    /// </summary>
    protected PhantomSprite pSprite_DummyTimer = new PhantomSprite();

    protected PhantomSprite pSprite_FSBonusReelsInPlay = new PhantomSprite();

    /// <summary>
    /// One sprite array per stacked reel (reels 0 and 1), sized in InitPhantomSprites.
    /// </summary>
    protected PhantomSprite[][] pSprites_SubReelAnticipations = new PhantomSprite[2][];

    /// <summary>
    /// Dummy paylines gathered by SetupHeatMeter for the reveal sequence.
    /// </summary>
    protected PhantomArrayList<WinningLineInfo> currentWinningLinesFound = new PhantomArrayList<WinningLineInfo>();

    /// <summary>
    /// Locked-symbol state indexed [reel][row], 5 by 5. Only reels 0 and 1, rows 1 and 2, are
    /// filled, by SetUpFSLockedSymbolOnSubReels. ClearLockedSymbolsStuff empties every slot.
    /// </summary>
    protected PhantomSprite[][] pSprites_FSLockedSymbols = new PhantomSprite[5][];

    protected HydraSymbol[][] pSymbols_FSLocked = new HydraSymbol[5][];

    protected bool[][] bIsLockedSubSymbol = new bool[5][];

    /// <summary>
    /// Reel count used by the landing chain and the bonus scans. Reels 0 and 1 are stacked, and
    /// reels 2 up to this count minus one are single.
    /// </summary>
    protected int iNumberOfReels = 5;

    /// <summary>
    /// Static, so the value is shared by every game instance. Dispose sets both flags back to true.
    /// </summary>
    public static bool CONFIG_bDisplayButtonMouseOvers = true;

    public static bool CONFIG_bDisplayDenomButton = true;

    private int _iTriggerCycle;

    protected abstract int GetBonusSymbolIndex();

    protected abstract int GetSymbolCount();

    /// <summary>
    /// Symbol index the four-locked cheat will use next. It is advanced after each use and set back
    /// to 0 by the reset cheat.
    /// </summary>
    protected int iTriggerCycle
    {
      get { return _iTriggerCycle; }
      set { _iTriggerCycle = value; }
    }

    /// <summary>
    /// Runs before assets load. It fixes 60 paylines, bets all of them at two lines per bet, sets
    /// the default bet per line, and sets the first reel spin duration to 500.
    /// </summary>
    public override void InitPreAssetVariables()
    {
      base.InitPreAssetVariables();
      SetFirstReelSpinDuration(500.0f);
      iBonusTriggerStyle = 0;
      m_iNumberOfPaylines = 60;
      m_iLinesPerBet = 2;
      m_iPaylinesBetCount = m_iNumberOfPaylines;
      m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
    }

    /// <summary>
    /// The dictionary must hold a bundle keyed HydraMoneyBurst.unity3d; a missing key makes the
    /// indexer throw KeyNotFoundException.
    /// </summary>
    public override void InitAssetBundles(System.Collections.Generic.Dictionary<string, PhantomAssetBundle>
      pLoadedBundles, int stageWidth, int stageHeight)
    {
      base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
      assetMap_MoneyBurst = new HydraMoneyBurstAssetMap(pLoadedBundles["HydraMoneyBurst.unity3d"],
        stageWidth, stageHeight);
    }

    /// <summary>
    /// Same work as InitAssetBundles with a caller-chosen bundle name. It calls the base version
    /// directly, so any override of InitAssetBundles is bypassed.
    /// </summary>
    protected void HackInitAssetBundles(System.Collections.Generic.Dictionary<string, PhantomAssetBundle>
      pLoadedBundles, string bundleName, int stageWidth, int stageHeight)
    {
      base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
      assetMap_MoneyBurst = new HydraMoneyBurstAssetMap(pLoadedBundles[bundleName], stageWidth, stageHeight);
    }

    /// <summary>
    /// Must run after the reel sets exist, because it sizes and places the anticipation sprites
    /// from reel-set geometry. Every sprite that can appear later starts at fade level 0.
    /// </summary>
    public override void InitPhantomSprites()
    {
      base.InitPhantomSprites();
      for (int i = 0; i < pSprites_SubReelAnticipations.Length; i++)
      {
        // Sized as visible rows plus one so the sprite index matches the 1-based row numbers. With
        // two visible rows there are three slots, and slot 0 is built but never drawn by
        // RenderAnticipationLayer.
        pSprites_SubReelAnticipations[i] = new PhantomSprite[(pListReelSets.At(
            GetAppropriateReelSet()) as HydraStackedReelsReelSet).GetNumberOfVisibleRowsForReel(
            i) + 1];
        for (int j = 0; j < pSprites_SubReelAnticipations[i].Length; j++)
        {
          pSprites_SubReelAnticipations[i][j] = new PhantomSprite();
          pSprites_SubReelAnticipations[i][j].CreateFromAnimatingTileMap(
            assetMap_MoneyBurst.animTileMap_AnticipationSmall);
          pSprites_SubReelAnticipations[i][j].SetMidPosition(pListReelSets.At(
              GetAppropriateReelSet()).GetSymbolMidPosition(i, j));
          pSprites_SubReelAnticipations[i][j].SetFadeLevel(0.0f);
        }
      }

      pSprite_LargeReelAnticipation = new PhantomSprite();
      pSprite_LargeReelAnticipation.CreateFromAnimatingTileMap(
        assetMap_MoneyBurst.animTileMap_AnticipationLarge);
      // Placed once, at the centre of reel 4's clip rect on set 0.
      pSprite_LargeReelAnticipation.SetMidPosition(
        (pListReelSets.At(0) as HydraStackedReelsReelSet).GetClipRectForReel(
          4).Center());
      pSprite_LargeReelAnticipation.SetFadeLevel(0.0f);
      pSprite_PaylineTimer = new PhantomSprite();
      pSprite_BaseReelFrame = new PhantomSprite();
      pSprite_BaseReelFrame.CreateFromPhantomTexture(assetMap_MoneyBurst.pTexture_BaseReelFrame);
      pSprite_BaseReelFrame.SetMidPosition(
        assetMap_MoneyBurst.cl_HydraMoneyBurst.GetNewMidPoint(2));
      pSprite_FSReelFrame = new PhantomSprite();
      pSprite_FSReelFrame.CreateFromPhantomTexture(assetMap_MoneyBurst.pTexture_FSReelFrame);
      pSprite_FSReelFrame.SetMidPosition(
        assetMap_MoneyBurst.cl_HydraMoneyBurst.GetNewMidPoint(1));
      pSprite_FSReelFrame.SetFadeLevel(0);
      pSprite_BurstLines = new PhantomSprite();
      pSprite_BurstLines.CreateFromPhantomTexture(assetMap_MoneyBurst.pTexture_BurstLines);
      pSprite_BurstLines.SetMidPosition(
        assetMap_MoneyBurst.cl_HydraMoneyBurst.GetNewMidPoint("BurstLines"));
      pSprite_BaseTeeth = new PhantomSprite();
      pSprite_BaseTeeth.CreateFromPhantomTexture(assetMap_MoneyBurst.pTexture_BaseTeeth);
      pSprite_BaseTeeth.SetMidPosition(
        assetMap_MoneyBurst.cl_HydraMoneyBurst.GetNewMidPoint("BaseTeeth"));
      pSprite_FSTeeth = new PhantomSprite();
      pSprite_FSTeeth.CreateFromPhantomTexture(assetMap_MoneyBurst.pTexture_FSTeeth);
      pSprite_FSTeeth.SetMidPosition(
        assetMap_MoneyBurst.cl_HydraMoneyBurst.GetNewMidPoint("FSTeeth"));
      pSprite_FSTeeth.SetFadeLevel(0.0f);
      pSprite_WhiteRectangle = new PhantomSprite();
      pSprite_WhiteRectangle.CreateFromAnimatingTileMap(assetMap_MoneyBurst.animTileMap_WhiteRectangle);
      pSprite_WhiteRectangle.SetFadeLevel(0.0f);
      // The animation starts now while the sprite stays hidden at fade 0. HandleShowWinningLine
      // moves it and shows it.
      pSprite_WhiteRectangle.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
      pSprite_FSBonusReelsInPlay.CreateFromPhantomTexture(assetMap_MoneyBurst.pTexture_BonusReelsInPlay);
      pSprite_FSBonusReelsInPlay.SetMidPosition(
        assetMap_MoneyBurst.cl_HydraMoneyBurst.GetNewMidPoint(41));
      pSprite_FSBonusReelsInPlay.SetFadeLevel(0.0f);
    }

    /// <summary>
    /// Also fills the transition rects that InitTransitionObject later passes to the transition.
    /// </summary>
    protected override void InitCoords()
    {
      base.InitCoords();
      InitTransitionCoords();
    }

    /// <summary>
    /// Allocates the 5 by 5 locked-symbol arrays with nothing locked, then creates the transition
    /// object. Line changing is disabled, so all 60 lines stay bet.
    /// </summary>
    public override void InitPostAssetVariables()
    {
      base.InitPostAssetVariables();
      bAllowLineChanging = false;
      for (int i = 0; i < 5; i++)
      {
        bIsLockedSubSymbol[i] = new bool[5];
        pSymbols_FSLocked[i] = new HydraSymbol[5];
        pSprites_FSLockedSymbols[i] = new PhantomSprite[5];
        for (int j = 0; j < 5; j++)
        {
          bIsLockedSubSymbol[i][j] = false;
          pSymbols_FSLocked[i][j] = null;
          pSprites_FSLockedSymbols[i][j] = null;
        }
      }

      InitTransitionObject();
    }

    protected override void InitCheatWindow()
    {
      base.InitCheatWindow();
      // Debug buttons in the cheat window. Each button calls one of the three Trigger methods
      // below.
      pCheatWindow.AddCustomCheat("Four Locked Symbols",
        TriggerFourLocked,
        false);
      pCheatWindow.AddCustomCheat("3 Bonus Symbols",
        TriggerThreeBonusSymbols, true);
      pCheatWindow.AddCustomCheat("Reset FS Trigs",
        TriggerResetFSTriggers, false);
    }

    /// <summary>
    /// Builds a stop table in which every sub reel of reels 0 and 1 lands on iSymbolType and reels
    /// 2 onward keep their current position. It hands the table to the reel set as a cheat, aiming
    /// at the four-of-a-kind that SetSmallReelBonusTriggeredTypes looks for.
    /// </summary>
    private void SetupFourLockedCheatReels(int iSymbolType, bool bIsTop)
    {
      var setId = GetAppropriateReelSet();
      int j;
      int k;
      HydraReelSet reelSet = pListReelSets.At(setId);
      // Jagged table: two stops for each stacked reel and one stop for each single reel.
      var stops = new int[reelSet.GetNumberOfReels()][];
      for (j = 0; j < reelSet.GetNumberOfReels(); j++)
      {
        if (j < 2)
        {
          HydraStackedSlotReel stackedSlotReel =
            reelSet.GetReel(j) as HydraStackedSlotReel;
          stops[j] = new int[stackedSlotReel.GetNumberOfStackedReels()];
          for (k = 0; k < stackedSlotReel.GetNumberOfStackedReels(); k++)
          {
            stops[j][k] =
              stackedSlotReel.GetSubReel(k).GetRandomReelStopForDesiredLandingSymbol(
                iSymbolType);
            stackedSlotReel.GetSubReel(k).SetReelPosition(stops[j][k]);
          }
        }
        else
        {
          stops[j] = new int[1];
          stops[j][0] = reelSet.GetReel(j).GetReelPosition();
          reelSet.GetReel(j).SetReelPosition(stops[j][0]);
        }
      }

      (reelSet as HydraStackedReelsReelSet).CheatAllReels(stops);
      (reelSet as HydraStackedReelsReelSet).SetReelsToCheat();
    }

    /// <summary>
    /// Does nothing during free spins. Otherwise it uses the current cycle symbol and then advances
    /// the cycle.
    /// </summary>
    protected virtual void TriggerFourLocked(ButtonEvent e)
    {
      if (IsDoingFreeSpins)
      {
        return;
      }

      SetupFourLockedCheatReels(iTriggerCycle, true);
      // Advances modulo GetSymbolCount and skips the bonus symbol index. Example: with 10 symbols,
      // bonus index 9 and cycle 8, the value goes to 9, is skipped, and ends at 0. At least one
      // index other than the bonus index must exist, or the loop never exits.
      do
      {
        iTriggerCycle = (iTriggerCycle + 1) % GetSymbolCount();
      } while (iTriggerCycle == GetBonusSymbolIndex());
    }

    /// <summary>
    /// Forces a bonus symbol onto each reel from 2 to the last while the stacked reels keep their
    /// positions. This meets the bonus-symbol test in
    /// GetNumberOfBonusSymbolsOnLargerReelsThatTriggerBonus.
    /// </summary>
    private void TriggerThreeBonusSymbols(ButtonEvent e)
    {
      var setId = GetAppropriateReelSet();
      int j;
      int k;
      HydraReelSet reelSet = pListReelSets.At(setId);
      var stops = new int[reelSet.GetNumberOfReels()][];
      for (j = 0; j < reelSet.GetNumberOfReels(); j++)
      {
        if (j < 2)
        {
          HydraStackedSlotReel stackedSlotReel =
            reelSet.GetReel(j) as HydraStackedSlotReel;
          stops[j] = new int[stackedSlotReel.GetNumberOfStackedReels()];
          for (k = 0; k < stackedSlotReel.GetNumberOfStackedReels(); k++)
          {
            stops[j][k] = stackedSlotReel.GetSubReel(k).GetReelPosition();
            stackedSlotReel.GetSubReel(k).SetReelPosition(stops[j][k]);
          }
        }
        else
        {
          stops[j] = new int[1];
          stops[j][0] =
            reelSet.GetReel(j).GetRandomReelStopForDesiredLandingSymbol(
              GetBonusSymbolIndex());
          reelSet.GetReel(j).SetReelPosition(stops[j][0]);
        }
      }

      (reelSet as HydraStackedReelsReelSet).CheatAllReels(stops);
      (reelSet as HydraStackedReelsReelSet).SetReelsToCheat();
    }

    /// <summary>
    /// Randomizes the current set, clears its cheat state and restarts the cycle at symbol 0.
    /// </summary>
    private void TriggerResetFSTriggers(ButtonEvent e)
    {
      HydraReelSet reelSet = pListReelSets.At(GetAppropriateReelSet());
      reelSet.RandomizeReels();
      reelSet.ResetCheatVariables();
      iTriggerCycle = 0;
    }

    /// <summary>
    /// Uses the rects built by InitTransitionCoords, so that method must have run first.
    /// </summary>
    protected virtual void InitTransitionObject()
    {
      pFSTransition = new HydraMoneyBurstTransition();
      pFSTransition.InitAssets(assetMap_MoneyBurst, pRects_TransitionCoordsSource,
        pRects_TransitionCoordsDestination);
    }

    /// <summary>
    /// Replaces the first two base coordinates with rects from this game's layout.
    /// </summary>
    protected override void InitBaseGameCoords()
    {
      base.InitBaseGameCoords();
      pList_HydraBaseCoords[0] =
        assetMap_MoneyBurst.cl_HydraMoneyBurst.GetNewRect(0);
      pList_HydraBaseCoords[1] = assetMap_MoneyBurst.cl_HydraMoneyBurst.GetNewRect(
        42);
    }

    public override void InitPaycharts()
    {
      m_pPaychartObject = new HydraPaychart();
      m_pPaychartObject.SetPayglassDrawRect(GetReelPlateDrawRect());
      PhantomTexture[]
        pTexture_PaychartNavigationButtons_Previous =
          assetMap_MoneyBurst.pTexture_PaychartNavigationButtons_Previous;
      PhantomTexture[]
        pTexture_PaychartNavigationButtons_ReturnToGame =
          assetMap_MoneyBurst.pTexture_PaychartNavigationButtons_ReturnToGame;
      PhantomTexture[]
        pTexture_PaychartNavigationButtons_Next =
          assetMap_MoneyBurst.pTexture_PaychartNavigationButtons_Next;
      // These arrays are the asset map's own array objects. Setting the hover entry (index 1) to
      // null changes the shared arrays, not copies.
      if (!CONFIG_bDisplayButtonMouseOvers)
      {
        pTexture_PaychartNavigationButtons_Previous[1] = null;
        pTexture_PaychartNavigationButtons_ReturnToGame[1] = null;
        pTexture_PaychartNavigationButtons_Next[1] = null;
      }

      m_pPaychartObject.ActivateNavigationButton(0,
        pTexture_PaychartNavigationButtons_Previous,
        assetMap_MoneyBurst.cl_HydraMoneyBurst.GetNewRect(46),
        assetMap_MoneyBurst.cl_HydraMoneyBurst.GetNewRect(46).Center(),
        assetMap_MoneyBurst.pSample_helpPrevious);
      m_pPaychartObject.ActivateNavigationButton(1,
        pTexture_PaychartNavigationButtons_ReturnToGame,
        assetMap_MoneyBurst.cl_HydraMoneyBurst.GetNewRect(47),
        assetMap_MoneyBurst.cl_HydraMoneyBurst.GetNewRect(47).Center(),
        assetMap_MoneyBurst.pSample_helpReturnToGame);
      m_pPaychartObject.ActivateNavigationButton(2,
        pTexture_PaychartNavigationButtons_Next,
        assetMap_MoneyBurst.cl_HydraMoneyBurst.GetNewRect(48),
        assetMap_MoneyBurst.cl_HydraMoneyBurst.GetNewRect(48).Center(), assetMap_MoneyBurst.pSample_helpNext);
      m_pPaychartObject.SetPaychartOpenSound(assetMap_MoneyBurst.pSample_help);
    }

    /// <summary>
    /// Factory hook. InitCelebrations casts the result to HydraMoneyBurstSlotCelebrations, so an
    /// override must return that type; otherwise the as-casts give null and the calls throw.
    /// </summary>
    protected virtual HydraSlotCelebrations GetNewCelebrationsInstance()
    {
      return new HydraMoneyBurstSlotCelebrations(ShowAsCash);
    }

    public override void InitCelebrations()
    {
      base.InitCelebrations();
      pSlotCelebrationManager = GetNewCelebrationsInstance();
      if (HydraReelSlotGame.CONFIG_UsingInGameDashboard)
      {
        pSlotCelebrationManager.InitWinFonts(
          assetMap_MoneyBurst.pFont_WinMeter,
          assetMap_MoneyBurst.pFont_WinMeter,
          assetMap_MoneyBurst.cl_HydraMoneyBurst.GetRect("WinMeterFontRect"),
          assetMap_MoneyBurst.cl_HydraMoneyBurst.GetRect("WinMeterFontRect"));
      }

      (pSlotCelebrationManager as HydraMoneyBurstSlotCelebrations).InitMoneyBurstCelebrationCoords(
        assetMap_MoneyBurst.cl_HydraMoneyBurst);
      (pSlotCelebrationManager as HydraMoneyBurstSlotCelebrations).AddTallyMeter(
        assetMap_MoneyBurst.pAnim_BigWin,
        HydraReelSlotGame.CONFIG_UsingInGameDashboard ? assetMap_MoneyBurst.pTexture_BigWinMeter : null,
        HydraReelSlotGame.CONFIG_UsingInGameDashboard ? assetMap_MoneyBurst.pFont_BigWinAndTally : null);
      (pSlotCelebrationManager as HydraMoneyBurstSlotCelebrations).SetBigWinSounds(
        assetMap_MoneyBurst.pSample_BigWin);
      (pSlotCelebrationManager as HydraMoneyBurstSlotCelebrations).InitFireworks(
        assetMap_MoneyBurst);
      // With insta spins on, this flips the celebration display setting from whatever it currently
      // is.
      if (bInstaSpinsEnabled)
      {
        pSlotCelebrationManager.SetShowCelebrations(
          !pSlotCelebrationManager.GetShowCelebrations());
      }
    }

    /// <summary>
    /// Builds one reel set per ID. Reels 0 and 1 become stacked reels of two sub reels, and reels 2
    /// up to iNumberOfReels are single reels. It then attaches the landed handler, paylines,
    /// renderer and message settings, initialises the set and appends it, so set IDs must arrive in
    /// order 0, 1, 2.
    /// </summary>
    protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][]
      paylines, PhantomColor[] paylineColors, int[][] reelProbs)
    {
      base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
      var reelSet = new HydraStackedReelsReelSet(true);
      reelSet.SetNumberOfReels(iNumberOfReels);
      reelSet.AttachHandleReelLandedEventDelegate(
        GetHandlerFunctionForReelSet(iSetID));
      reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
      reelSet.SetReelSetID(iSetID);
      reelSet.AttachPaylineShapes(paylines);
      reelSet.AttachPaylineColors(paylineColors);
      reelSet.SetBetPerLine(betPerLine);
      reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
      // Each stacked reel gets two sub reels drawn in rows 1 and 2. Both sub reels report landings
      // to the same per-reel handler.
      for (var j = 0; j < 2; j++)
      {
        var sDraw = GetClipRectForReelOnSet(iSetID, j, 1);
        var sDraw2 = GetClipRectForReelOnSet(iSetID, j, 2);
        var subReel1 = new HydraSlotReel(0, symbols, reelProbs[j], 1, sDraw, true);
        var subReel2 = new HydraSlotReel(1, symbols, reelProbs[j], 1, sDraw2, true);
        // Sub reels on set 2 get no stop sound. InitFSTransInB and InitFSTransOut also switch
        // sub-reel stop sounds off and back on.
        if (iSetID != 2)
        {
          subReel1.SetReelStopSound(GetSubReelStopSound());
          subReel2.SetReelStopSound(GetSubReelStopSound());
        }

        subReel1.AttachHandleReelLandedEventDelegate(
          GetHandlerFunctionForStackedReel(j));
        subReel2.AttachHandleReelLandedEventDelegate(
          GetHandlerFunctionForStackedReel(j));
        var x2 = sDraw.x;
        var y2 = sDraw.y;
        var width = sDraw.w;
        // The stacked rect runs from the top of row 1 to the bottom of row 2. For example, row 1
        // at y 0.2 with height 0.1 and row 2 at y 0.32 gives a height of 0.12 + 0.1 = 0.22.
        var height = (sDraw2.y - sDraw.y) + sDraw.h;
        var stackedSlotReelDrawRect = new PhantomRect(x2, y2, width, height);
        var stackedSlotReel =
          new HydraStackedSlotReel(j, symbols, reelProbs[j], 2, stackedSlotReelDrawRect);
        stackedSlotReel.SetNumberOfStackedReels(2);
        stackedSlotReel.AttachSlotReel(0, subReel1);
        stackedSlotReel.AttachSlotReel(1, subReel2);
        stackedSlotReel.SetMappingForAttachedReels();
        reelSet.Add(stackedSlotReel);
        reelSet.SetReelIsStacked(j);
      }

      for (var i = 2; i < iNumberOfReels; i++)
      {
        var reel = new HydraSlotReel(i, symbols, reelProbs[i], 4,
          GetClipRectForReelOnSet(iSetID, i, 1), true);
        reel.SetReelStopSound(GetLargeReelStopSound());
        reelSet.Add(reel);
      }

      var renderer = new HydraPaylineRenderer(
        assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
      renderer.SetPaylineThickness(9.0f);
      renderer.SetHighlighterThickness(9.0f);
      reelSet.AttachPaylineRenderer(renderer);
      // The free-spin sets 1 and 2 start inactive, hidden and silent for line info.
      // CalibrateFreeSpins switches one of them on.
      if (iSetID == 1 || iSetID == 2)
      {
        reelSet.SetIsActive(false);
        reelSet.SetIsVisible(false);
        reelSet.SetDoBroadcastLineInfo(false);
        reelSet.SetEncouragementMessage("Bonus Reels in Play!");
      }
      else
      {
        reelSet.SetIsActive(true);
        reelSet.SetIsVisible(true);
        reelSet.SetDoBroadcastLineInfo(true);
        reelSet.SetEncouragementMessage(string.Empty);
      }

      if (HydraReelSlotGame.CONFIG_UsingInGameDashboard)
      {
        reelSet.SetMessageFont(assetMap_MoneyBurst.pFont_MessageBar);
        reelSet.SetMessageDrawWithinWidth(
          assetMap_MoneyBurst.cl_HydraMoneyBurst.GetNewRect("MessageBarFontRect").w);
        reelSet.SetDashboardMessageRect(
          assetMap_MoneyBurst.cl_HydraMoneyBurst.GetNewRect("MessageBarFontRect"));
      }

      reelSet.Init();
      pListReelSets.Add(reelSet);
    }

    protected virtual PhantomSample GetSubReelStopSound()
    {
      return assetMap_MoneyBurst.pSample_ReelStop;
    }

    protected virtual PhantomSample GetLargeReelStopSound()
    {
      return assetMap_MoneyBurst.pSample_ReelStop;
    }

    /// <summary>
    /// Maps a reel and row to a layout rect. Reels 0 and 1 use row 1 or 2, and reels 2 to 4 ignore
    /// the row. Any other reel or row returns an empty new PhantomRect.
    /// </summary>
    protected virtual PhantomRect GetClipRectForReelOnSet(int reelSetID, int reelID, int
      rowID)
    {
      var result = new PhantomRect();
      switch (reelID)
      {
        case 0:
        {
          switch (rowID)
          {
            case 1:
            {
              result = assetMap_MoneyBurst.cl_HydraMoneyBurst.GetNewRect(3);
              break;
            }

            case 2:
            {
              result = assetMap_MoneyBurst.cl_HydraMoneyBurst.GetNewRect(5);
              break;
            }
          }

          break;
        }

        case 1:
        {
          switch (rowID)
          {
            case 1:
            {
              result = assetMap_MoneyBurst.cl_HydraMoneyBurst.GetNewRect(4);
              break;
            }

            case 2:
            {
              result = assetMap_MoneyBurst.cl_HydraMoneyBurst.GetNewRect(6);
              break;
            }
          }

          break;
        }

        case 2:
        {
          result = assetMap_MoneyBurst.cl_HydraMoneyBurst.GetNewRect(7);
          break;
        }

        case 3:
        {
          result = assetMap_MoneyBurst.cl_HydraMoneyBurst.GetNewRect(8);
          break;
        }

        case 4:
        {
          result = assetMap_MoneyBurst.cl_HydraMoneyBurst.GetNewRect(9);
          break;
        }
      }

      return result;
    }

    /// <summary>
    /// Returns the sub-reel landed handler for reel 0 or 1 and stores it in handlerForStackedReel.
    /// Any other ID returns whatever was stored last, or null if nothing was.
    /// </summary>
    public HydraSlotReel.DelegateHandleReelLandedEvent GetHandlerFunctionForStackedReel(int
      iReelID)
    {
      switch (iReelID)
      {
        case 0:
        {
          handlerForStackedReel =
            HandleReelLandedEventForFirstReel;
          break;
        }

        case 1:
        {
          handlerForStackedReel =
            HandleReelLandedEventForSecondReel;
          break;
        }
      }

      return handlerForStackedReel;
    }

    /// <summary>
    /// Sets 1 and 2 share the free-set handler. Any other ID returns the previously stored
    /// delegate.
    /// </summary>
    public HydraReelSet.DelegateHandleReelLandedEvent
      GetHandlerFunctionForReelSet(int reelSetID)
    {
      switch (reelSetID)
      {
        case 0:
        {
          handler = HandleReelLandedEventForMainSet;
          break;
        }

        case 1:
        {
          handler = HandleReelLandedEventForFreeSet;
          break;
        }

        case 2:
        {
          handler = HandleReelLandedEventForFreeSet;
          break;
        }
      }

      return handler;
    }

    /// <summary>
    /// Called when a sub reel of reel 0 lands. It stops the same-numbered sub reel of reel 1 with a
    /// delay of 0, so the two stacked reels stop row by row together.
    /// </summary>
    public virtual void HandleReelLandedEventForFirstReel(int iSubReelId)
    {
      var nextSubreel = iSubReelId + 1;
      var stopDelay = bIsLockedSubSymbol[0][nextSubreel] ? 0.0f : 0.0f;
      (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).StopStackedReel(1,
        iSubReelId, stopDelay);
    }

    /// <summary>
    /// Called when a sub reel of reel 1 lands. It drives the sub-reel anticipation and trigger
    /// sound, and starts reel 2 stopping once the lower sub reel is down.
    /// </summary>
    public virtual void HandleReelLandedEventForSecondReel(int iSubReelId)
    {
      var nextSubreel = iSubReelId + 1;
      // In free spins, if the next sub reel holds a locked symbol: when sub reel 0 just landed,
      // reel 2 is stopped at once, and the anticipation checks are skipped in every case.
      if (IsDoingFreeSpins && bIsLockedSubSymbol[1][nextSubreel])
      {
        if (iSubReelId == 0)
        {
          (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).StopReel(
            2, 0);
        }

        return;
      }

      var numberOfidenticalSymbols = 0;
      // Counts matches across rows 1 and 2 of reels 0 and 1 in reading order. A count of 3 means
      // reel 0's two rows and reel 1's row 1 agree.
      numberOfidenticalSymbols =
        GetNumberOfIdenticalSymbolsOnFirstTwoReels(GetAppropriateReelSet(), 1,
          2);
      if (!IsDoingFreeSpins)
      {
        // After sub reel 0 lands, a count above 2 plays the effect on row 2 of reel 1 and plays
        // the small-reel sound. It also reissues the stop of sub reel 1 with
        // GetSmallReelAnticipationSpinDuration (2500).
        if (numberOfidenticalSymbols > 2 && iSubReelId == 0)
        {
          PlaySubreelAnticipationGraphics(1,
            iSubReelId + 1);
          PlayAnticipationSound(1);
          (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).StopStackedReel(
            1,
            iSubReelId + 1, GetSmallReelAnticipationSpinDuration());
        }

        // After sub reel 1 lands, a count above 3 means all four positions match, and the
        // trigger-sound hook runs.
        if (numberOfidenticalSymbols > 3 && nextSubreel == 2)
        {
          PlaySubReelBonusTriggeredSounds();
        }
      }

      // Reel 2 starts stopping only after sub reel 1 (row 2) lands, which carries the stop chain
      // on to the single reels.
      if (nextSubreel == 2)
      {
        (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).StopReel(
          2, 0);
      }

      // Anticipation graphics are cleared once reel 1 has fully stopped.
      if ((pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).IsReelDoneSpinning(
          1))
      {
        ResetSubreelAnticipationGraphics();
      }
    }

    protected virtual void PlaySubReelBonusTriggeredSounds()
    {
      // Do Nothing
    }

    /// <summary>
    /// iSubReelID is the sub reel about to stop, so nextSubreel is its row number in the 1-based
    /// sprite array. Example: sub reel 1 maps to slot 2.
    /// </summary>
    protected virtual void PlaySubreelAnticipationGraphics(int iReelID, int iSubReelID)
    {
      var nextSubreel = iSubReelID + 1;
      var fTime = PhantomUtil.PhantomGetTimeMS();
      if (!bInstaSpinsEnabled)
      {
        pSprites_SubReelAnticipations[iReelID][nextSubreel].QueueFade(fTime, 0.0f,
          1.0f, 0.0f);
        pSprites_SubReelAnticipations[iReelID][nextSubreel].QueueStartAnimation(
          fTime);
      }
    }

    /// <summary>
    /// Clears each sprite's queue first, so a pending fade-in cannot bring it back. Then it stops
    /// and hides every slot, including slot 0, and stops the anticipation sounds.
    /// </summary>
    protected virtual void ResetSubreelAnticipationGraphics()
    {
      PhantomSprite
            [][]
              pSprites_SubReelAnticipations =
                this.pSprites_SubReelAnticipations;
      var fTime = PhantomUtil.PhantomGetTimeMS();
      for (var i = 0; i < pSprites_SubReelAnticipations.Length; i++)
      {
        for (var j = 0; j < pSprites_SubReelAnticipations[i].Length; j++)
        {
          if (!bInstaSpinsEnabled)
          {
            pSprites_SubReelAnticipations[i][j].ClearActionsQueue();
            pSprites_SubReelAnticipations[i][j].QueueStopAnimation(fTime);
            pSprites_SubReelAnticipations[i][j].QueueFade(fTime, 0.0f, 0.0f, 0.0f);
          }
        }
      }

      StopAnticipationSound();
    }

    protected virtual float GetSmallReelAnticipationSpinDuration()
    {
      return 2500.0f;
    }

    /// <summary>
    /// Runs after each reel of a set lands. It ends any running anticipation, asks the next reel to
    /// stop with no delay, and checks for bonus symbols while a trigger can still happen.
    /// </summary>
    public override void HandleReelLandedEvent(int iSetID, int iReelID)
    {
      base.HandleReelLandedEvent(iSetID, iReelID);
      var stopDelay = 0.0f;
      if (m_bDoingAnticipation)
      {
        StopReelAnticipation(iSetID, iReelID);
      }

      if (iReelID < (iNumberOfReels - 1))
      {
        (pListReelSets.At(iSetID) as HydraStackedReelsReelSet).StopReel(iReelID + 1, stopDelay);
      }

      // Checks for bonus symbols only while remaining reels plus bonus reels so far exceed 2. With
      // 5 reels and none landed, reel 2 gives 5-2+0=3 and is checked, while reel 3 gives 2 and is
      // skipped; reel 4 is checked only once two bonus reels have landed (1+2=3).
      if ((iNumberOfReels - iReelID + iNumberOfBonusSymbolsLanded) > 2)
      {
        HandlePossibilityOfBonusSymbolLanding(iSetID, iReelID);
      }
    }

    protected virtual bool GameDoesAdjacentBonusTriggers()
    {
      return false;
    }

    /// <summary>
    /// Counts this reel if it shows a bonus, then anticipates the next reel once two reels have
    /// shown one.
    /// </summary>
    protected virtual void HandlePossibilityOfBonusSymbolLanding(int iSetID, int iReelID)
    {
      if (GetNumberOfBonusSymbolsOnReel(iSetID, iReelID) > 0)
      {
        PlayBonusLanding(iSetID, iReelID);
        iNumberOfBonusSymbolsLanded++;
      }

      // Without adjacency, the next reel always gets anticipation; for example, bonuses on reels 2
      // and 3 anticipate reel 4. With adjacency, the next reel is anticipated only when the count
      // equals iReelID + 1, meaning every reel from 0 up to this one had a bonus.
      if (iNumberOfBonusSymbolsLanded > 1)
      {
        if (GameDoesAdjacentBonusTriggers())
        {
          if ((iReelID + 1) == iNumberOfBonusSymbolsLanded)
          {
            DoReelAnticipation(iSetID, iReelID + 1);
          }
        }
        else
        {
          DoReelAnticipation(iSetID, iReelID + 1);
        }
      }
    }

    protected virtual void HandleReelLandedEventForMainSet(int iSetID, int iReelID)
    {
      HandleReelLandedEvent(iSetID, iReelID);
    }

    protected virtual void HandleReelLandedEventForFreeSet(int iSetID, int iReelID)
    {
      HandleReelLandedEvent(iSetID, iReelID);
    }

    protected virtual void PlayBonusLanding(int iSetID, int iReelID)
    {
    }

    /// <summary>
    /// Scans rows 1 up to the reel's visible row count. Rows are 1-based here.
    /// </summary>
    protected virtual int GetNumberOfBonusSymbolsOnReel(int iSetID, int iReelID)
    {
      var totalNumberOfBonusSymbols = 0;
      int j;
      for (j = 1;
           j <= (pListReelSets.At(iSetID) as HydraStackedReelsReelSet).GetNumberOfVisibleRowsForReel(
             iReelID);
           j++)
      {
        HydraSymbol symbol =
          (pListReelSets.At(iSetID) as HydraStackedReelsReelSet).GetHydraSymbolImage(
            iReelID, j);
        if (symbol.IsBonusSymbol())
        {
          totalNumberOfBonusSymbols++;
        }
      }

      return totalNumberOfBonusSymbols;
    }

    protected virtual int GetTotalNumberOfBonusSymbolsOnReels(int iSetID)
    {
      var totalNumberOfBonusSymbols = 0;
      int j;
      for (j = 0; j < iNumberOfReels; j++)
      {
        totalNumberOfBonusSymbols += GetNumberOfBonusSymbolsOnReel(iSetID,
          j);
      }

      return totalNumberOfBonusSymbols;
    }

    /// <summary>
    /// Covers all reels by passing iNumberOfReels as the exclusive end.
    /// </summary>
    protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(int iSetID)
    {
      var numberOfBonusSymbols = 0;
      numberOfBonusSymbols =
        GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iSetID,
          iNumberOfReels);
      return numberOfBonusSymbols;
    }

    /// <summary>
    /// Sums bonus symbols on reels 0 to iCurReelID-1. In adjacent mode it stops after the first
    /// reel where the running total is not j+1, and that reel's symbols are still included.
    /// Example: reel 0 with 1 and reel 1 with 0 give 1 at j=1, so the loop stops with 1.
    /// </summary>
    protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(int iSetID,
      int iCurReelID)
    {
      var numberOfBonusSymbols = 0;
      int j;
      for (j = 0; j < iCurReelID; j++)
      {
        numberOfBonusSymbols += GetNumberOfBonusSymbolsOnReel(iSetID, j);
        if (GameDoesAdjacentBonusTriggers())
        {
          if ((j + 1) != numberOfBonusSymbols)
          {
            break;
          }
        }
      }

      return numberOfBonusSymbols;
    }

    /// <summary>
    /// Does nothing with insta spins, a skill stop, or a reel past the last. Example: a call for
    /// reel 5 after reel 4 returns at once. Otherwise it sets m_bDoingAnticipation, so the next
    /// landing calls StopReelAnticipation and PostSpinCleanup clears the flag.
    /// </summary>
    protected virtual void DoReelAnticipation(int iSetID, int iReelID)
    {
      if (bInstaSpinsEnabled || m_bDoingSkillStop || iReelID > (iNumberOfReels - 1))
      {
        return;
      }

      m_bDoingAnticipation = true;
      PlayLargeReelAnticipationGraphics();
      (pListReelSets.At(iSetID) as HydraStackedReelsReelSet).StopReel(iReelID,
        GetAnticipationStopDelay());
      PlayAnticipationSound(iReelID);
    }

    protected virtual void PlayLargeReelAnticipationGraphics()
    {
      var fTime = PhantomUtil.PhantomGetTimeMS();
      if (!bInstaSpinsEnabled)
      {
        pSprite_LargeReelAnticipation.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
        pSprite_LargeReelAnticipation.QueueStartAnimation(fTime);
      }
    }

    protected virtual float GetAnticipationStopDelay()
    {
      return 1500.0f;
    }

    /// <summary>
    /// The queue is cleared even with insta spins on. The stop and fade-out are queued only when
    /// insta spins are off.
    /// </summary>
    protected virtual void StopReelAnticipation(int iSetID, int iReelID)
    {
      var fTime = PhantomUtil.PhantomGetTimeMS();
      pSprite_LargeReelAnticipation.ClearActionsQueue();
      if (!bInstaSpinsEnabled)
      {
        pSprite_LargeReelAnticipation.QueueStopAnimation(fTime);
        pSprite_LargeReelAnticipation.QueueFade(fTime, 1.0f, 0.0f, 0.0f);
      }

      StopAnticipationSound();
    }

    protected virtual void RenderPreAnticipationLayer()
    {
    }

    /// <summary>
    /// Starts at row 1, so slot 0 of each sub-reel array is never drawn. The large anticipation
    /// sprite is drawn after the small ones.
    /// </summary>
    protected virtual void RenderAnticipationLayer()
    {
      for (var i = 0; i < pSprites_SubReelAnticipations.Length; i++)
      {
        for (var j = 1; j < pSprites_SubReelAnticipations[i].Length; j++)
        {
          pSprites_SubReelAnticipations[i][j].Update();
          pSprites_SubReelAnticipations[i][j].Draw();
        }
      }

      pSprite_LargeReelAnticipation.Update();
      pSprite_LargeReelAnticipation.Draw();
    }

    /// <summary>
    /// Both the base and free-spin frames and teeth are drawn every frame. Which one shows depends
    /// only on the fade levels set by FadeToNormalReelFrame and FadeToFSReelFrame.
    /// </summary>
    public override void RenderReelPlateLayer()
    {
      base.RenderReelPlateLayer();
      pSprite_BaseReelFrame.Update();
      pSprite_BaseReelFrame.Draw();
      pSprite_FSReelFrame.Update();
      pSprite_FSReelFrame.Draw();
      pSprite_BurstLines.Update();
      pSprite_BurstLines.Draw();
      pSprite_WhiteRectangle.Update();
      pSprite_WhiteRectangle.Draw();
      pSprite_BaseTeeth.Update();
      pSprite_BaseTeeth.Draw();
      pSprite_FSTeeth.Update();
      pSprite_FSTeeth.Draw();
      pSprite_FSBonusReelsInPlay.Update();
      pSprite_FSBonusReelsInPlay.Draw();
    }

    /// <summary>
    /// Every locked sprite is updated, but it is drawn only during free spins and while marked
    /// locked. Within that, the fade level from TurnOnLockedReelsSprites or
    /// TurnOffLockedReelsSprites decides whether it shows. Anticipation is drawn after this, over
    /// the symbols.
    /// </summary>
    public override void RenderSymbolOverlayLayer()
    {
      base.RenderSymbolOverlayLayer();
      for (var i = 0; i < 2; i++)
      {
        for (var j = 0; j < 5; j++)
        {
          if (pSprites_FSLockedSymbols[i][j] != null)
          {
            pSprites_FSLockedSymbols[i][j].Update();
            if (IsDoingFreeSpins && bIsLockedSubSymbol[i][j])
            {
              pSprites_FSLockedSymbols[i][j].Draw();
            }
          }
        }
      }

      RenderPreAnticipationLayer();
      RenderAnticipationLayer();
    }

    /// <summary>
    /// Hides the white rectangle once payline cycling ends. The null check covers a call made
    /// before InitPhantomSprites.
    /// </summary>
    protected override void EndPaylineCycling()
    {
      base.EndPaylineCycling();
      if (pSprite_WhiteRectangle != null)
      {
        pSprite_WhiteRectangle.SetFadeLevel(0.0f);
      }
    }

    /// <summary>
    /// Must stay paired with RemoveSlotEventListeners, which removes the same handler.
    /// </summary>
    public override void AddSlotEventListeners()
    {
      base.AddSlotEventListeners();
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.START_PAYOUTS,
        HandleStartPayouts);
    }

    public override void RemoveSlotEventListeners()
    {
      base.RemoveSlotEventListeners();
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.START_PAYOUTS,
        HandleStartPayouts);
    }

    /// <summary>
    /// Starts the payline reveal when payouts begin. With insta spins on, the reveal is skipped and
    /// bFinishedShowingPaylineGroups keeps the value set at the spin reset.
    /// </summary>
    protected virtual void HandleStartPayouts(SlotEvent e)
    {
      if (!bInstaSpinsEnabled)
      {
        SetupHeatMeter();
      }
    }

    /// <summary>
    /// A payline index of zero or more moves the white rectangle onto that payline's burst bar and
    /// shows it. A negative index hides it. The method then restarts the animation of every wild on
    /// paying dummy lines.
    /// </summary>
    protected override void HandleShowWinningLine(SlotEvent e)
    {
      var bonusLine =
        (e as SlotEventShowWinningLine).winningLines.At(
            (e as SlotEventShowWinningLine).currentShowingIndex).
          paylineIndex;
      if (bonusLine >= 0)
      {
        pSprite_WhiteRectangle.SetMidPosition(
          GetWhiteRectangleMidPosition(bonusLine));
        pSprite_WhiteRectangle.SetFadeLevel(1.0f);
      }
      else
      {
        pSprite_WhiteRectangle.SetFadeLevel(0.0f);
      }

      PhantomArrayList<WinningLineInfo> dummyPaylines =
        (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).
        GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine,
          IsDoingFreeSpins);
      for (var i = 0; i < dummyPaylines.Size(); i++)
      {
        WinningLineInfo paylineBeingChecked = dummyPaylines.At(i);
        if (paylineBeingChecked.ContainsAPayingWildSymbol())
        {
          for (var j = 0; j < paylineBeingChecked.winningSymbolCount; j++)
          {
            if (paylineBeingChecked.GetSymbolsInPayline().At(j).SymbolIsWild())
            {
              paylineBeingChecked.GetSymbolsInPayline().At(j).StartAnimation(
                WinningLineTypes.NORMAL_PAYLINE,
                false);
            }
          }
        }
      }
    }

    /// <summary>
    /// Steps down from the burst-lines rect in bar-height units with half a bar of gap. Payline p
    /// is centred at source y plus the small fixed offset plus (p+1)*1.5h, plus h/2. Example: h
    /// 0.04 and p 0 give 0.06 + 0.02 below the offset start.
    /// </summary>
    protected virtual PhantomPoint GetWhiteRectangleMidPosition(int payline)
    {
      var sourceRect = new PhantomRect();
      var drawRect = new PhantomRect();
      sourceRect =
        assetMap_MoneyBurst.cl_HydraMoneyBurst.GetNewRect("BurstLines");
      var h = assetMap_MoneyBurst.pTexture_BurstBar.GetHeight();
      drawRect = new PhantomRect(sourceRect.x, sourceRect.y, sourceRect.w, h);
      drawRect.y += 0.00078125f;
      var offsetFromNextPoint = h / 2.0f;
      drawRect.y += drawRect.h + offsetFromNextPoint;
      for (var i = 0; i < payline; i++)
      {
        drawRect.y += drawRect.h + offsetFromNextPoint;
      }

      return drawRect.Center();
    }

    protected virtual PhantomSample GetSmallReelAnticipationSound()
    {
      return GetAnticipationSound();
    }

    protected virtual PhantomSample GetAnticipationSound()
    {
      return null;
    }

    /// <summary>
    /// Reels 0 and 1 get the small-reel sound and later reels get the large one. By default both
    /// getters return null, so nothing plays.
    /// </summary>
    protected virtual void PlayAnticipationSound(int iReelID)
    {
      PhantomSample sound;
      if (iReelID > 1)
      {
        sound = GetAnticipationSound();
      }
      else
      {
        sound = GetSmallReelAnticipationSound();
      }

      if (sound != null)
      {
        sound.Play();
      }
    }

    /// <summary>
    /// Stops both the large and small anticipation sounds whenever they are non-null.
    /// </summary>
    protected virtual void StopAnticipationSound()
    {
      if (GetAnticipationSound() != null)
      {
        GetAnticipationSound().Stop();
      }

      if (GetSmallReelAnticipationSound() != null)
      {
        GetSmallReelAnticipationSound().Stop();
      }
    }

    protected virtual void StopAllAnticipations()
    {
      StopAllAnticipationSounds();
    }

    protected virtual void StopAllAnticipationSounds()
    {
    }

    /// <summary>
    /// Per-spin reset. The reveal is marked done so payline cycling is not blocked before payouts
    /// begin. In free spins the locked sprites are shown again until SetLockedSymbolTypes hides
    /// them; in the base game the trigger mask is cleared. The bonus-reel count, long-pause counter
    /// and retrigger flag reset on every spin.
    /// </summary>
    protected override void ResetSpinBasedVariables()
    {
      base.ResetSpinBasedVariables();
      bFinishedShowingPaylineGroups = true;
      if (IsDoingFreeSpins)
      {
        TurnOnLockedReelsSprites();
      }
      else
      {
        iBonusTriggerStyle = 0;
      }

      iNumberOfBonusSymbolsLanded = 0;
      currentPaylineSet = 0;
      bHasRetriggered = false;
      pSprite_WhiteRectangle.SetFadeLevel(0.0f);
    }

    /// <summary>
    /// In the base game only, fades in the ambient audio (unless insta spins are on) and runs the
    /// sub-reel trigger check against set 0.
    /// </summary>
    public override void SetAllReelsToSpin()
    {
      base.SetAllReelsToSpin();
      if (!IsDoingFreeSpins)
      {
        if (!bInstaSpinsEnabled)
        {
          AmbientMusicFadeIn(250.0f);
        }

        SetSmallReelBonusTriggeredTypes();
      }
    }

    /// <summary>
    /// Resolves a spin at once. It optionally broadcasts the spin-started event, spins the active
    /// reels, and runs the sub-reel trigger check outside free spins. It then fires the landed
    /// handling for every reel of every active set in order before the post-spin setup.
    /// </summary>
    public override void InstaSpinReels(bool bBroadcastSpinStarted)
    {
      int i;
      var iNumberOfSymbolsConsideredForPayout = 0;
      if (bBroadcastSpinStarted)
      {
        SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(
          m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine,
          m_iMaxBetPerLine, GetTotalBetAmount(true),
          GetMaxTotalBetAmount(true),
          IsDoingFreeSpins || !PaidForSpin(), GetTotalFeatureBet(),
          m_iLinesPerBet));
      }

      SpinActiveReels();
      if (!IsDoingFreeSpins)
      {
        SetSmallReelBonusTriggeredTypes();
      }

      for (i = 0; i < pListReelSets.Size(); i++)
      {
        if ((pListReelSets.At(i) as HydraStackedReelsReelSet).GetIsActive())
        {
          for (iNumberOfSymbolsConsideredForPayout = 0;
               iNumberOfSymbolsConsideredForPayout <
               (pListReelSets.At(i) as HydraStackedReelsReelSet).GetNumberOfReels();
               iNumberOfSymbolsConsideredForPayout++)
          {
            (pListReelSets.At(i) as HydraStackedReelsReelSet).HandleReelLandedEvent(
              iNumberOfSymbolsConsideredForPayout);
          }
        }
      }

      SetupPostSpinVariables();
    }

    /// <summary>
    /// Ends any anticipation left running after the spin and clears its flag.
    /// </summary>
    protected override void PostSpinCleanup()
    {
      base.PostSpinCleanup();
      if (m_bDoingAnticipation)
      {
        StopAllAnticipations();
        m_bDoingAnticipation = false;
      }
    }

    /// <summary>
    /// Set 0 in the base game. In free spins, (mask | 1) == 1 holds only for masks 0 or 1, so set 2
    /// is used when only the sub reels triggered and set 1 whenever the bonus-symbol bit is set
    /// (mask 2 or 3).
    /// </summary>
    protected virtual int GetAppropriateReelSet()
    {
      if (IsDoingFreeSpins)
      {
        if (!DidOnlySubreelsTriggerFreeSpinBonus())
        {
          return 1;
        }

        return 2;
      }

      return 0;
    }

    /// <summary>
    /// Builds one SPECIFIC_SYMBOLS line holding the symbols that caused the trigger. The line is
    /// always stored on pBonusInfo.line and is added to the reel set only when the bonus asks for
    /// payline info.
    /// </summary>
    protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int
      iSetIDToQuery)
    {
      var symbolsToAddToPayline = new PhantomArrayList<HydraSymbol>();
      HydraSymbol symbolBeingChecked = null;
      var iSetID = iSetIDToQuery;
      int i, j;
      var newWinningLine = new WinningLineInfo();
      newWinningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
      // The four sub-reel positions (reels 0 and 1, rows 1 and 2) are added only for a base-game
      // sub-reel trigger.
      if (DidSubreelsTriggerFreeSpinBonus() && !IsDoingFreeSpins)
      {
        for (i = 0; i <= 1; i++)
        {
          for (j = 1; j <= 2;
               j++)
          {
            symbolBeingChecked =
              (pListReelSets.At(iSetID) as HydraStackedReelsReelSet).
              GetHydraSymbolImage(i, j);
            newWinningLine.AddSymbolOfInterest(i, j);
            newWinningLine.SetWinningHydraSymbol(symbolBeingChecked);
            symbolsToAddToPayline.Add(symbolBeingChecked);
          }
        }
      }

      if (DidBonusSymbolsTriggerFreeSpinBonus())
      {
        for (i = 2;
             i < (pListReelSets.At(iSetID) as HydraStackedReelsReelSet).
             GetNumberOfReels();
             i++)
        {
          var numberOfBonusSymbolsOnReelsTriggeringFSBonus =
            GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(
              iSetID, i);
          for (j = 1;
               j < ((pListReelSets.At(iSetID) as HydraStackedReelsReelSet).
                 GetNumberOfVisibleRowsForReel(i) + 1);
               j++)
          {
            symbolBeingChecked =
              (pListReelSets.At(iSetID) as HydraStackedReelsReelSet).
              GetHydraSymbolImage(i, j);
            if (symbolBeingChecked.IsBonusSymbol())
            {
              // In adjacent mode, a bonus on reel i counts only when reels 0 to i-1 held exactly i
              // bonus symbols under the adjacency scan. Example: i = 3 needs a running count of 3.
              if (!GameDoesAdjacentBonusTriggers() ||
                  numberOfBonusSymbolsOnReelsTriggeringFSBonus == i)
              {
                newWinningLine.AddSymbolOfInterest(i, j);
                newWinningLine.SetWinningHydraSymbol(symbolBeingChecked);
                symbolsToAddToPayline.Add(symbolBeingChecked);
              }
            }
          }
        }
      }

      newWinningLine.winningSymbolCount = symbolsToAddToPayline.Size();
      newWinningLine.SetSymbolsInPayline(symbolsToAddToPayline);
      newWinningLine.payboxColor = new PhantomColor(0.99215686f, 0.54901963f, 0.0f, 1.0f);
      if (pBonusInfo.bNeedsToShowPaylineInfo)
      {
        (pListReelSets.At(iSetID) as HydraStackedReelsReelSet).AddWinningLine(newWinningLine);
      }

      pBonusInfo.line = newWinningLine;
    }

    /// <summary>
    /// During free spins, puts the locked symbols back onto the reels after the base clear, and
    /// hides their overlay sprites.
    /// </summary>
    public override void ClearOverlaysAndSetSymbolTypes()
    {
      base.ClearOverlaysAndSetSymbolTypes();
      if (IsDoingFreeSpins)
      {
        SetLockedSymbolTypes();
      }
    }

    /// <summary>
    /// Base game: on a trigger, queues transition-in and then free spins. In free spins, a
    /// bonus-symbol trigger queues a retrigger. The big-win step is queued last on every spin.
    /// </summary>
    protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation>
      theQueue)
    {
      base.AddPrePayBonusRoundsToQueue(theQueue);
      if (!IsDoingFreeSpins)
      {
        if (DidTriggerFreeSpinBonus())
        {
          // The sub-reel bit is set at spin start. The bonus-symbol bit is set here, when the
          // landed reels are known.
          if (DidBonusSymbolsTriggerFreeSpinBonus())
          {
            TurnOnBonusSymbolsTriggeredFreeSpinBonus();
          }

          AddTransInBonusToQueue(theQueue);
          AddFreeSpinsBonusToQueue(theQueue);
        }
      }
      else
      {
        if (DidBonusSymbolsTriggerFreeSpinBonus())
        {
          AddRetriggerBonusToQueue(theQueue);
          bHasRetriggered = true;
        }
      }

      AddBigWinAnimationBonusToQueue(theQueue);
    }

    protected virtual void AddBigWinAnimationBonusToQueue(PhantomArrayList<BonusInformation>
      theQueue)
    {
      BonusInformation bonusToAdd = new BonusInformation();
      bonusToAdd.bHideHUDItems = false;
      bonusToAdd.bNeedsToShowPaylineInfo = false;
      bonusToAdd.bNeedToShowTriggeredText = false;
      bonusToAdd.eTaskType = BonusRoundTasks.BONUS;
      bonusToAdd.iUniqueID = BONUS_ID_BIG_WIN_ANIMATION;
      bonusToAdd.fTimeToShowTriggered = 0.0f;
      bonusToAdd.fTimeToTransitionOutOf = 0.0f;
      bonusToAdd.m_bUsePayoutTaskQueue = false;
      AddBonusToQueue(bonusToAdd, theQueue);
    }

    /// <summary>
    /// On the last free spin (count 0) with no retrigger this spin, queues the tally followed by
    /// the transition out.
    /// </summary>
    protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation>
      theQueue)
    {
      base.AddPostPayBonusRoundsToQueue(theQueue);
      if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bHasRetriggered)
      {
        AddTallyBonusToQueue(theQueue);
        AddTransOutBonusToQueue(theQueue);
      }
    }

    /// <summary>
    /// Times are in milliseconds, and insta spins cut most of them to 5. Transition-in B waits
    /// 2000; the free spins, tally, transition-in and retrigger steps wait 0; every other ID waits
    /// 3000.
    /// </summary>
    protected virtual float GetTimeToShowTriggeredForBonus(int iBonusID)
    {
      if (iBonusID == BONUS_ID_FREE_SPINS || iBonusID
          == BONUS_ID_TALLY ||
          iBonusID == BONUS_ID_TRANSITION_IN || iBonusID
          == BONUS_ID_RETRIGGER)
      {
        return 0.0f;
      }
      else if (iBonusID == BONUS_ID_TRANSITION_IN_B)
      {
        return bInstaSpinsEnabled ? 5.0f : 2000.0f;
      }

      return bInstaSpinsEnabled ? 5.0f : 3000.0f;
    }

    /// <summary>
    /// Free spins, transition-out and transition-in B leave at once. Every other ID takes 3000.
    /// </summary>
    protected virtual float GetTimeToTransitionOutOfForBonus(int iBonusID)
    {
      if (iBonusID == BONUS_ID_FREE_SPINS ||
          iBonusID == BONUS_ID_TRANSITION_OUT ||
          iBonusID == BONUS_ID_TRANSITION_IN_B)
      {
        return 0.0f;
      }

      return 3000.0f;
    }

    /// <summary>
    /// Asks the math model for the initial spin count keyed by the trigger mask (1, 2 or 3). The
    /// set ID is passed but the mask alone decides.
    /// </summary>
    protected virtual int GetNumberOfFreeSpinsAwarded(int iSetID)
    {
      return mathModel.GetNumberOfInitialFreeSpins(iBonusTriggerStyle);
    }

    /// <summary>
    /// The retrigger count is read with a fixed key of 0.
    /// </summary>
    protected virtual int GetNumberOfRetriggerSpinsAwarded()
    {
      return mathModel.GetNumberOfRetriggerFreeSpins(0);
    }

    /// <summary>
    /// Transition-in shows triggered text without payline info. Its line is filled from the current
    /// set, which is still set 0 at this point.
    /// </summary>
    protected virtual void AddTransInBonusToQueue(PhantomArrayList<BonusInformation>
      theQueue)
    {
      var bonusToAdd = new BonusInformation();
      bonusToAdd.bHideHUDItems = false;
      bonusToAdd.bNeedsToShowPaylineInfo = false;
      bonusToAdd.bNeedToShowTriggeredText = true;
      bonusToAdd.eTaskType = BonusRoundTasks.BONUS;
      bonusToAdd.iUniqueID = BONUS_ID_TRANSITION_IN;
      bonusToAdd.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusToAdd.
        iUniqueID);
      bonusToAdd.fTimeToTransitionOutOf =
        GetTimeToTransitionOutOfForBonus(bonusToAdd.iUniqueID);
      bonusToAdd.m_bUsePayoutTaskQueue = false;
      bonusToAdd.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
      SetWinningLinesForBonus(bonusToAdd, GetAppropriateReelSet());
      AddBonusToQueue(bonusToAdd, theQueue);
    }

    /// <summary>
    /// The free-spins entry carries transition-in B in its own task queue and uses
    /// m_bUsePayoutTaskQueue, so B runs as part of this step. Its line is added to the reel set
    /// because bNeedsToShowPaylineInfo is true.
    /// </summary>
    protected virtual void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation>
      theQueue)
    {
      var bonusToAdd = new BonusInformation();
      bonusToAdd.bHideHUDItems = false;
      bonusToAdd.bNeedsToShowPaylineInfo = true;
      bonusToAdd.bNeedToShowTriggeredText = true;
      bonusToAdd.eTaskType = BonusRoundTasks.FREE_SPINS;
      bonusToAdd.iUniqueID = BONUS_ID_FREE_SPINS;
      bonusToAdd.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusToAdd.
        iUniqueID);
      bonusToAdd.fTimeToTransitionOutOf =
        GetTimeToTransitionOutOfForBonus(bonusToAdd.iUniqueID);
      bonusToAdd.m_bUsePayoutTaskQueue = true;
      bonusToAdd.iFreeSpinCount =
        GetNumberOfFreeSpinsAwarded(GetAppropriateReelSet());
      bonusToAdd.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
      AddTransInBBonusToQueue(bonusToAdd.m_TaskQueue);
      SetWinningLinesForBonus(bonusToAdd, GetAppropriateReelSet());
      AddBonusToQueue(bonusToAdd, theQueue);
    }

    protected virtual void AddTransInBBonusToQueue(PhantomArrayList<BonusInformation>
      theQueue)
    {
      var bonusToAdd = new BonusInformation();
      bonusToAdd.bHideHUDItems = false;
      bonusToAdd.bNeedsToShowPaylineInfo = false;
      bonusToAdd.bNeedToShowTriggeredText = false;
      bonusToAdd.eTaskType = BonusRoundTasks.BONUS;
      bonusToAdd.iUniqueID = BONUS_ID_TRANSITION_IN_B;
      bonusToAdd.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusToAdd.
        iUniqueID);
      bonusToAdd.fTimeToTransitionOutOf =
        GetTimeToTransitionOutOfForBonus(bonusToAdd.iUniqueID);
      bonusToAdd.m_bUsePayoutTaskQueue = false;
      bonusToAdd.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
      AddBonusToQueue(bonusToAdd, theQueue);
    }

    protected virtual void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation>
      theQueue)
    {
      var bonusToAdd = new BonusInformation();
      bonusToAdd.bHideHUDItems = false;
      bonusToAdd.bNeedsToShowPaylineInfo = false;
      bonusToAdd.bNeedToShowTriggeredText = true;
      bonusToAdd.eTaskType = BonusRoundTasks.BONUS;
      bonusToAdd.iUniqueID = BONUS_ID_RETRIGGER;
      bonusToAdd.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusToAdd.
        iUniqueID);
      bonusToAdd.fTimeToTransitionOutOf = 0.0f;
      bonusToAdd.m_bUsePayoutTaskQueue = false;
      bonusToAdd.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
      SetWinningLinesForBonus(bonusToAdd, GetAppropriateReelSet());
      AddBonusToQueue(bonusToAdd, theQueue);
    }

    protected virtual void AddTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
    {
      var bonusToAdd = new BonusInformation();
      bonusToAdd.bHideHUDItems = false;
      bonusToAdd.bNeedsToShowPaylineInfo = false;
      bonusToAdd.bNeedToShowTriggeredText = false;
      bonusToAdd.eTaskType = BonusRoundTasks.BONUS;
      bonusToAdd.iUniqueID = BONUS_ID_TALLY;
      bonusToAdd.fTimeToShowTriggered = 0.0f;
      bonusToAdd.fTimeToTransitionOutOf = 0.0f;
      bonusToAdd.m_bUsePayoutTaskQueue = false;
      bonusToAdd.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
      AddBonusToQueue(bonusToAdd, theQueue);
    }

    protected virtual void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation>
      theQueue)
    {
      var bonusToAdd = new BonusInformation();
      bonusToAdd.bHideHUDItems = false;
      bonusToAdd.bNeedsToShowPaylineInfo = false;
      bonusToAdd.bNeedToShowTriggeredText = false;
      bonusToAdd.eTaskType = BonusRoundTasks.BONUS;
      bonusToAdd.iUniqueID = BONUS_ID_TRANSITION_OUT;
      bonusToAdd.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusToAdd.
        iUniqueID);
      bonusToAdd.fTimeToTransitionOutOf =
        GetTimeToTransitionOutOfForBonus(bonusToAdd.iUniqueID);
      bonusToAdd.m_bUsePayoutTaskQueue = false;
      bonusToAdd.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
      AddBonusToQueue(bonusToAdd, theQueue);
    }

    /// <summary>
    /// For transition-in and retrigger, the trigger line is also drawn as a payline on the current
    /// set, unless insta spins are on.
    /// </summary>
    protected override void SetTriggeredBonusSymbolsToAnimate(WinningLineInfo line)
    {
      base.SetTriggeredBonusSymbolsToAnimate(line);
      if (GetCurrentBonusID() == BONUS_ID_TRANSITION_IN ||
          GetCurrentBonusID() == BONUS_ID_RETRIGGER)
      {
        if (!bInstaSpinsEnabled)
        {
          (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).CreatePayline(line);
        }
      }
    }

    /// <summary>
    /// Dispatches to the Init step for the current bonus ID. UpdateBonus mirrors this list.
    /// </summary>
    public override void InitBonus()
    {
      base.InitBonus();
      if (GetCurrentBonusID() == BONUS_ID_TRANSITION_IN)
      {
        InitFSTransIn();
      }
      else if (GetCurrentBonusID() == BONUS_ID_TRANSITION_IN_B)
      {
        InitFSTransInB();
      }
      else if (GetCurrentBonusID() == BONUS_ID_RETRIGGER)
      {
        InitFSRetrigger();
      }
      else if (GetCurrentBonusID() == BONUS_ID_TRANSITION_OUT)
      {
        InitFSTransOut();
      }
      else if (GetCurrentBonusID() == BONUS_ID_TALLY)
      {
        InitFSTallyBonus();
      }
      else if (GetCurrentBonusID() == BONUS_ID_BIG_WIN_ANIMATION)
      {
        InitBigWinBonus();
      }
    }

    protected virtual void InitFSTransIn()
    {
      var fTime = PhantomUtil.PhantomGetTimeMS();
      // StartTransInClosing returns a duration that is added to now, so the dummy action ends with
      // the closing transition. This call runs even with insta spins on.
      fTime += pFSTransition.StartTransInClosing(fTime,
        GetNumberOfFreeSpinsAwarded(GetAppropriateReelSet()), iBonusTriggerStyle);
      if (!bInstaSpinsEnabled)
      {
        pSprite_DummyTimer.QueueDummyAction(fTime, 1.0f);
      }

      // Resets the offset first, then adds the bonus win so far. The tally later shows the
      // free-spin win plus this offset.
      SetFreeSpinWinOffset();
      iFreeSpinWinOffset += m_i64BonusWinAmount;
      if (!bInstaSpinsEnabled)
      {
        AmbientMusicFadeOut();
      }
    }

    protected virtual void InitFSTransInB()
    {
      var fTime = PhantomUtil.PhantomGetTimeMS();
      int i, j;
      if (!bInstaSpinsEnabled)
      {
        fTime += pFSTransition.StartTransInOpening(fTime);
      }

      // For a sub-reel trigger, the sub-reel stop sounds on the free set are silenced.
      // InitFSTransOut restores them.
      if (DidSubreelsTriggerFreeSpinBonus())
      {
        for (i = 0; i < 2; i++)
        {
          HydraStackedSlotReel reelBeingChecked =
            (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).GetReel(i) as
            HydraStackedSlotReel;
          for (j = 0;
               j < reelBeingChecked.GetNumberOfStackedReels();
               j++)
          {
            reelBeingChecked.GetSubReel(j).SetReelStopSound(null);
          }
        }
      }

      if (!bInstaSpinsEnabled)
      {
        pSprite_DummyTimer.QueueDummyAction(fTime, 1.0f);
      }
    }

    protected virtual void InitFSRetrigger()
    {
      var fTime = PhantomUtil.PhantomGetTimeMS();
      // Spins are added before any animation, so the count is right even with insta spins on.
      // PlayFSRetrigger returns its input unchanged by default.
      AdjustNumberOfFreeSpins(GetNumberOfRetriggerSpinsAwarded(), true);
      if (!bInstaSpinsEnabled)
      {
        fTime = PlayFSRetrigger(fTime);
        pSprite_DummyTimer.QueueDummyAction(fTime, 1.0f);
      }
    }

    protected virtual float PlayFSRetrigger(float fTime)
    {
      return fTime;
    }

    protected virtual void InitFSTransOut()
    {
      var fTime = PhantomUtil.PhantomGetTimeMS();
      if (!bInstaSpinsEnabled)
      {
        fTime += pFSTransition.StartTransOutOpening(fTime);
      }

      if (DidSubreelsTriggerFreeSpinBonus())
      {
        for (var i = 0; i < 2; i++)
        {
          HydraStackedSlotReel reelBeingChecked =
            (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).
            GetReel(i) as HydraStackedSlotReel;
          for (var j = 0;
               j < reelBeingChecked.GetNumberOfStackedReels();
               j++)
          {
            reelBeingChecked.GetSubReel(j).SetReelStopSound(
              GetSubReelStopSound());
          }
        }
      }

      // The bonus ID argument is 92, the same value as BONUS_ID_FREE_SPINS.
      SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsEnded(
        m_i64FreeSpinWinAmount, m_eCurrentDenomination, bDreamWorld,
        92));
      // Locked symbols are cleared here, so the next free-spin round starts with none.
      ClearLockedSymbolsStuff();
      if (!bInstaSpinsEnabled)
      {
        pSprite_DummyTimer.QueueDummyAction(fTime, 1.0f);
      }
    }

    protected virtual void InitFSTallyBonus()
    {
      var fTime = PhantomUtil.PhantomGetTimeMS();
      if (!bInstaSpinsEnabled)
      {
        // Formats the free-spin win plus the offset from InitFSTransIn as an abbreviated money
        // string for the closing transition.
        var wineMeterFontString =
          PhantomUtil.GetAbbreviatedMoneyStringFromPennies(
            m_i64FreeSpinWinAmount + iFreeSpinWinOffset,
            (m_iBetPerLine >= 100), false, 1);
        fTime += pFSTransition.StartTransOutClosing(fTime,
          wineMeterFontString);
        pSprite_DummyTimer.QueueDummyAction(fTime, 1.0f);
      }
    }

    /// <summary>
    /// Picks a celebration level from the bet and this spin's win, adding free-spin winnings
    /// outside free spins. A level above 0 runs the big-win animation and waits for its end time;
    /// otherwise the timer is only given a short action starting now.
    /// </summary>
    protected virtual void InitBigWinBonus()
    {
      var fTime = PhantomUtil.PhantomGetTimeMS();
      var celebrationLevel = 0;
      long totalCelebrationAmount = GetDummyTotalWinAmount();
      if (!IsDoingFreeSpins)
      {
        totalCelebrationAmount += m_i64FreeSpinWinAmount;
      }

      celebrationLevel =
        (pSlotCelebrationManager as HydraMoneyBurstSlotCelebrations).GetPayoutLevel(
          GetTotalBetAmount(true), totalCelebrationAmount);
      if (celebrationLevel > 0)
      {
        if (!bInstaSpinsEnabled)
        {
          fTime = (pSlotCelebrationManager as HydraMoneyBurstSlotCelebrations).StartBigWinAnimation();
          if (!IsDoingFreeSpins)
          {
            AmbientMusicFadeOut();
          }

          pSprite_DummyTimer.QueueDummyAction(fTime, 1.0f);
        }
      }
      else
      {
        if (!bInstaSpinsEnabled)
        {
          pSprite_DummyTimer.QueueDummyAction(fTime, 1.0f);
        }
      }
    }

    /// <summary>
    /// Starts the one-by-one payline reveal. It hides payboxes, gathers the dummy paylines and
    /// animates any wilds on them. The first reveal step is queued 250 ahead. With no paylines, the
    /// reveal is marked done and payboxes return at once.
    /// </summary>
    protected virtual void SetupHeatMeter()
    {
      var fTime = PhantomUtil.PhantomGetTimeMS();
      int j, k;
      bFinishedShowingPaylineGroups = false;
      (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).SetDisplayPayboxes(false);
      currentWinningLinesFound =
        (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).
        GetDummyPaylines(
            GetTotalBetAmount(true), m_iBetPerLine,
            IsDoingFreeSpins);
      if (currentWinningLinesFound.Size() == 0)
      {
        bFinishedShowingPaylineGroups = true;
        (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).SetDisplayPayboxes(true);
      }

      var winningPayline = new PhantomArrayList<HydraSymbol>();
      for (j = 0; j < currentWinningLinesFound.Size(); j++)
      {
        winningPayline = currentWinningLinesFound.At(j).GetSymbolsInPayline();
        for (k = 0; k < currentWinningLinesFound.At(j).winningSymbolCount;
             k++)
        {
          if (winningPayline.At(k) != null &&
              winningPayline.At(k).SymbolIsWild() && !bInstaSpinsEnabled)
          {
            winningPayline.At(k).StartAnimation(
              WinningLineTypes.NORMAL_PAYLINE, false);
          }
        }
      }

      currentPaylineShown = 0;
      if (!bInstaSpinsEnabled)
      {
        pSprite_PaylineTimer.QueueDummyAction(fTime, 250.0f);
      }

      bHasPaylineTimerStarted = false;
    }

    public override void InitFreeSpinsTriggered()
    {
      base.InitFreeSpinsTriggered();
      // The per-spin bonus-reel count is cleared when free spins are triggered.
      iNumberOfBonusSymbolsLanded = 0;
    }

    /// <summary>
    /// Once the duration has passed since m_fStateUpdateTimer (10 here, 5 with insta spins), ends
    /// free-spin mode, switches the reel sets back to the base game and rechecks payout status.
    /// </summary>
    public override void UpdateTransitionOutOfFreeSpinMode()
    {
      var freeSpinModeDuration = GetTransitionOutOfFreeSpinModeDuration();
      if (bInstaSpinsEnabled)
      {
        freeSpinModeDuration = 5.0f;
      }

      if ((PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer) > freeSpinModeDuration)
      {
        IsDoingFreeSpins = false;
        AdjustFreeSpinStats();
        ClearWinningLines();
        CalibrateNormalSpins();
        pSlotCelebrationManager.ResetWinAmount();
        m_bPaidOutThisSpin = false;
        CheckPayoutStatus();
      }
    }

    public override void UpdateBonus()
    {
      base.UpdateBonus();
      if (GetCurrentBonusID() == BONUS_ID_TRANSITION_IN)
      {
        UpdateFSTransIn();
      }
      else if (GetCurrentBonusID() == BONUS_ID_TRANSITION_IN_B)
      {
        UpdateFSTRansInB();
      }
      else if (GetCurrentBonusID() == BONUS_ID_RETRIGGER)
      {
        UpdateFSRetrigger();
      }
      else if (GetCurrentBonusID() == BONUS_ID_TRANSITION_OUT)
      {
        UpdateFSTransOut();
      }
      else if (GetCurrentBonusID() == BONUS_ID_TALLY)
      {
        UpdateFSTallyBonus();
      }
      else if (GetCurrentBonusID() == BONUS_ID_BIG_WIN_ANIMATION)
      {
        UpdateBigWinBonus();
      }
    }

    protected virtual void UpdateFSTransIn()
    {
      if (pSprite_DummyTimer.ActionsComplete())
      {
        CheckPayoutStatus();
      }
    }

    protected virtual void UpdateFSTRansInB()
    {
      if (pSprite_DummyTimer.ActionsComplete())
      {
        if (!bInstaSpinsEnabled)
        {
          pSlotCelebrationManager.StartFreeSpinMusic();
        }

        CheckPayoutStatus();
      }
    }

    protected virtual void UpdateFSRetrigger()
    {
      if (pSprite_DummyTimer.ActionsComplete())
      {
        CheckPayoutStatus();
      }
    }

    /// <summary>
    /// After the tally, fades back to the base plate and shows set 0. It hides whichever free set
    /// was used, chosen by the same mask test as GetAppropriateReelSet.
    /// </summary>
    protected virtual void UpdateFSTallyBonus()
    {
      if (pSprite_DummyTimer.ActionsComplete())
      {
        FadeBackToBaseReelPlate(GetTransitionOutOfFreeSpinsFadeDuration());
        (pListReelSets.At(0) as HydraStackedReelsReelSet).SetIsVisible(
          true);
        (pListReelSets.At(0) as HydraStackedReelsReelSet).SetDoBroadcastLineInfo(
          true);
        if (!DidOnlySubreelsTriggerFreeSpinBonus())
        {
          pSprite_FSBonusReelsInPlay.SetFadeLevel(0.0f);
          (pListReelSets.At(1) as
            HydraStackedReelsReelSet).EndPaylineCycle(true);
          pListReelSets.At(1).SetIsVisible(false);
          pListReelSets.At(1).SetDoBroadcastLineInfo(false);
        }
        else
        {
          (pListReelSets.At(2) as
            HydraStackedReelsReelSet).EndPaylineCycle(true);
          pListReelSets.At(2).SetIsVisible(false);
          pListReelSets.At(2).SetDoBroadcastLineInfo(false);
        }

        CheckPayoutStatus();
      }
    }

    protected virtual void UpdateFSTransOut()
    {
      if (pSprite_DummyTimer.ActionsComplete())
      {
        CheckPayoutStatus();
      }
    }

    protected virtual void UpdateFSTransOutB()
    {
      if (pSprite_DummyTimer.ActionsComplete())
      {
        CheckPayoutStatus();
      }
    }

    protected virtual void UpdateBigWinBonus()
    {
      if (pSprite_DummyTimer.ActionsComplete())
      {
        CheckPayoutStatus();
      }
    }

    /// <summary>
    /// Advances the payline reveal. Insta spins end it at once. A mouse press skips straight to
    /// cycling. Otherwise, each time the timer empties, it draws the next line with a sound and a
    /// pause, or starts cycling after the last line.
    /// </summary>
    protected virtual void UpdateHeatMeterState()
    {
      pSprite_PaylineTimer.Update();
      if (bInstaSpinsEnabled)
      {
        bFinishedShowingPaylineGroups = true;
        return;
      }

      if (PhantomUtil.IsMouseButtonDown())
      {
        bFinishedShowingPaylineGroups = true;
        (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).SetDisplayPayboxes(true);
        StartPaylineCycling(GetAppropriateReelSet());
        if (IsDoingFreeSpins)
        {
          FadeInBonusMusicIfInBigWin();
        }
      }
      else
      {
        if (pSprite_PaylineTimer.ActionsComplete())
        {
          if (currentPaylineShown < currentWinningLinesFound.Size())
          {
            // Only lines whose type equals the enum's zero value are drawn with a sound and pause.
            // Lines of other types just advance the index.
            if (currentWinningLinesFound.At(currentPaylineShown).winningLineType == 0)
            {
              (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).
              CreatePayline(currentWinningLinesFound.At(currentPaylineShown));
              pSprite_PaylineTimer.QueuePlaySound(
                PhantomUtil.PhantomGetTimeMS(), GetCurrentWinlineSound());
              if (currentPaylineShown < currentWinningLinesFound.Size() - 1)
              {
                // GetCurrentWinlineSound has already advanced the counter, so every fourth line
                // gets the long pause, 200 - 30*set, and the others get 25. Example: the long
                // pauses run 200, 170, 140, 110, 80 and then stay at 50.
                if ((currentPaylineSound % 4) == 0)
                {
                  pSprite_PaylineTimer.QueueDummyAction(
                    PhantomUtil.PhantomGetTimeMS(), 200 - (
                      currentPaylineSet * 30));
                  if (currentPaylineSet < 5)
                  {
                    currentPaylineSet++;
                  }
                }
                else
                {
                  pSprite_PaylineTimer.QueueDummyAction(
                    PhantomUtil.PhantomGetTimeMS(), 25.0f);
                }
              }
            }

            currentPaylineShown++;
          }
          else
          {
            bFinishedShowingPaylineGroups = true;
            (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).SetDisplayPayboxes(
              true);
            StartPaylineCycling(GetAppropriateReelSet());
            if (IsDoingFreeSpins)
            {
              FadeInBonusMusicIfInBigWin();
            }
          }
        }
      }
    }

    /// <summary>
    /// Starts the free-spin music only when this spin's win reaches a celebration level above 0.
    /// </summary>
    public virtual void FadeInBonusMusicIfInBigWin()
    {
      var celebrationLevel = 0;
      long totalCelebrationAmount = GetDummyTotalWinAmount();
      if (!IsDoingFreeSpins)
      {
        totalCelebrationAmount += m_i64FreeSpinWinAmount;
      }

      celebrationLevel =
        (pSlotCelebrationManager as HydraMoneyBurstSlotCelebrations).GetPayoutLevel(
          GetTotalBetAmount(true), totalCelebrationAmount);
      if (celebrationLevel > 0)
      {
        if (!bInstaSpinsEnabled)
        {
          (pSlotCelebrationManager as HydraMoneyBurstSlotCelebrations).StartFreeSpinMusic();
        }
      }
    }

    public virtual PhantomSample[] GetWinlineSoundArray()
    {
      return assetMap_MoneyBurst.pSample_BonusWinLine;
    }

    /// <summary>
    /// Returns the current sound and advances the index, wrapping at 16. The array from
    /// GetWinlineSoundArray must hold at least 16 entries.
    /// </summary>
    public virtual PhantomSample GetCurrentWinlineSound()
    {
      var currentSound = GetWinlineSoundArray()[currentPaylineSound];
      currentPaylineSound++;
      if (currentPaylineSound >= 16)
      {
        currentPaylineSound = 0;
      }

      return currentSound;
    }

    public override void RenderBonusRound()
    {
      RenderReelStuff();
    }

    /// <summary>
    /// Draw order, back to front. Celebrations come last, and RenderCelebrations draws the
    /// transition over them.
    /// </summary>
    protected virtual void RenderReelStuff()
    {
      RenderReelPlateLayer();
      RenderCelebrationWinMeters();
      RenderGameLogoAndInfoBanners();
      RenderPreSymbolLayer();
      RenderSymbolsLayer();
      RenderSymbolOverlayLayer();
      RenderPaylineLayer();
      RenderPaylineOverlayLayer();
      RenderCreditAndBetInformation();
      RenderDashboardInformationText();
      RenderGameOverlay();
      RenderCelebrations();
    }

    /// <summary>
    /// Updating the dummy timer here is what moves its queued actions forward, so the Update steps
    /// of the bonuses can complete.
    /// </summary>
    public override void RenderGameOverlay()
    {
      base.RenderGameOverlay();
      pSprite_DummyTimer.Update();
    }

    protected override void RenderCelebrations()
    {
      base.RenderCelebrations();
      RenderTransition();
    }

    protected virtual void RenderTransition()
    {
      pFSTransition.Draw();
    }

    /// <summary>
    /// Advances the transition animation every frame.
    /// </summary>
    public override void UpdateGame()
    {
      base.UpdateGame();
      pFSTransition.Update();
    }

    /// <summary>
    /// Walks reel 0 and then reel 1, rows iStartRowID to iEndRowInclusiveID, comparing each symbol
    /// with the first one found and returning at the first mismatch. A wild first symbol is
    /// replaced by the next matching one, so later checks compare against a real symbol. Example:
    /// A, A, B gives 2; four matches give 4.
    /// </summary>
    protected virtual int GetNumberOfIdenticalSymbolsOnFirstTwoReels(int iSetID, int
      iStartRowID, int iEndRowInclusiveID)
    {
      int i, j;
      HydraSymbol firstSymbolBeingChecked = null;
      HydraSymbol symbolBeingChecked;
      var numberOfIdenticalSymbols = 1;
      for (i = 0; i < 2; i++)
      {
        for (j = iStartRowID; j <= iEndRowInclusiveID; j++)
        {
          if (firstSymbolBeingChecked == null)
          {
            firstSymbolBeingChecked =
              (pListReelSets.At(iSetID) as HydraStackedReelsReelSet).
              GetHydraSymbolImage(i, j);
          }
          else
          {
            symbolBeingChecked =
              pListReelSets.At(iSetID).GetHydraSymbolImage(i, j);
            if (firstSymbolBeingChecked.GetIndex() == symbolBeingChecked.GetIndex() ||
                IsAWildPresent(firstSymbolBeingChecked, symbolBeingChecked, i,
                  j))
            {
              numberOfIdenticalSymbols++;
              if (firstSymbolBeingChecked.SymbolIsWild())
              {
                firstSymbolBeingChecked = symbolBeingChecked;
              }
            }
            else
            {
              return numberOfIdenticalSymbols;
            }
          }
        }
      }

      return numberOfIdenticalSymbols;
    }

    /// <summary>
    /// A pair matches through a wild when one symbol is wild and the other accepts wilds.
    /// </summary>
    private bool IsAWildPresent(HydraSymbol leftHandSymbol, HydraSymbol rightHandSymbol, int
      iRightHandReelID, int iRightHandRowID)
    {
      var wildIsPresent = (leftHandSymbol.SymbolIsWild() &&
                           rightHandSymbol.WildsCountAsThis()) ||
                          (leftHandSymbol.WildsCountAsThis() &&
                           rightHandSymbol.SymbolIsWild());
      return wildIsPresent;
    }

    /// <summary>
    /// Deactivates and hides set 0, then randomizes and activates the free set chosen by the
    /// trigger mask and sets up its locked symbols. The bonus-reels banner is shown only for set 1.
    /// </summary>
    public override void CalibrateFreeSpins()
    {
      base.CalibrateFreeSpins();
      pListReelSets.At(0).SetIsActive(false);
      pListReelSets.At(0).SetIsVisible(false);
      pListReelSets.At(0).SetDoBroadcastLineInfo(
        false);
      if (!DidOnlySubreelsTriggerFreeSpinBonus())
      {
        (pListReelSets.At(1) as HydraStackedReelsReelSet).RandomizeReels();
      }
      else
      {
        (pListReelSets.At(2) as HydraStackedReelsReelSet).RandomizeReels();
      }

      if (!DidOnlySubreelsTriggerFreeSpinBonus())
      {
        pListReelSets.At(1).SetIsActive(true);
        pListReelSets.At(1).SetIsVisible(true);
        pListReelSets.At(1).SetDoBroadcastLineInfo(true);
        SetupFSLockedSymbolsOnSet(1);
        pSprite_FSBonusReelsInPlay.SetFadeLevel(1.0f);
      }
      else
      {
        pListReelSets.At(2).SetIsActive(true);
        pListReelSets.At(2).SetIsVisible(true);
        pListReelSets.At(2).SetDoBroadcastLineInfo(true);
        SetupFSLockedSymbolsOnSet(2);
      }
    }

    /// <summary>
    /// Locks rows 1 and 2 of reels 0 and 1, and only when the sub-reel bit is set.
    /// </summary>
    protected virtual void SetupFSLockedSymbolsOnSet(int iSetID)
    {
      int i, j;
      for (i = 0; i < 2; i++)
      {
        for (j = 1; j < 5; j++)
        {
          if (DidSubreelsTriggerFreeSpinBonus() && j < 3)
          {
            SetUpFSLockedSymbolOnSubReels(iSetID, i, j);
          }
        }
      }
    }

    /// <summary>
    /// Copies the symbol index from set 0 onto the free set and clones it. It builds a sprite from
    /// frame 0 of the clone at the symbol's position, stores a second clone, and marks the slot
    /// locked.
    /// </summary>
    protected virtual void SetUpFSLockedSymbolOnSubReels(int iSetID, int iReelID, int
      iRowID)
    {
      SetSymbolType(iSetID, iReelID, iRowID,
        pListReelSets.At(0).GetHydraSymbolImage(
          iReelID,
          iRowID).GetIndex());
      HydraSymbol pSymbolUnderLock =
        pListReelSets.At(iSetID).GetHydraSymbolImage(iReelID, iRowID).
        Clone(false);
      var pSprite_LockedSymbol = new PhantomSprite();
      pSprite_LockedSymbol.CreateFromAnimatingComposition(
        pSymbolUnderLock.GetAnimatingComposition().Clone());
      pSprite_LockedSymbol.SetCurrentTile(0);
      pSprite_LockedSymbol.SetMidPosition(pSymbolUnderLock.GetMidPosition());
      pSprites_FSLockedSymbols[iReelID][iRowID] = pSprite_LockedSymbol;
      pSymbols_FSLocked[iReelID][iRowID] = pSymbolUnderLock.Clone(false);
      bIsLockedSubSymbol[iReelID][iRowID] = true;
    }

    /// <summary>
    /// Reactivates set 0 and deactivates the free set picked by the mask. Visibility of the sets is
    /// switched in UpdateFSTallyBonus.
    /// </summary>
    public override void CalibrateNormalSpins()
    {
      base.CalibrateNormalSpins();
      pListReelSets.At(0).SetIsActive(true);
      if (!DidOnlySubreelsTriggerFreeSpinBonus())
      {
        pListReelSets.At(1).SetIsActive(false);
      }
      else
      {
        pListReelSets.At(2).SetIsActive(false);
      }
    }

    protected virtual void ClearLockedSymbolsStuff()
    {
      int i, j;
      for (i = 0; i < 5; i++)
      {
        for (j = 0; j < 5; j++)
        {
          bIsLockedSubSymbol[i][j] = false;
          pSymbols_FSLocked[i][j] = null;
          pSprites_FSLockedSymbols[i][j] = null;
        }
      }
    }

    /// <summary>
    /// Counts consecutive reels from 2 to 4 that show a bonus, stopping at the first reel without
    /// one. Example: bonuses on 2 and 3 give 2, while bonuses on 2 and 4 only give 1.
    /// </summary>
    protected virtual int GetNumberOfBonusSymbolsOnLargerReelsThatTriggerBonus()
    {
      var numberOfBonusSymbols = 0;
      for (var i = 2; i < 5; i++)
      {
        var numberOfBonusSymbolsOnReel =
          GetNumberOfBonusSymbolsOnReel(GetAppropriateReelSet(), i);
        if (numberOfBonusSymbolsOnReel > 0)
        {
          numberOfBonusSymbols++;
        }
        else
        {
          break;
        }
      }

      return numberOfBonusSymbols;
    }

    /// <summary>
    /// Only ever sets the sub-reel bit, when all four sub-reel positions on set 0 match. The spin
    /// reset is what clears it.
    /// </summary>
    private void SetSmallReelBonusTriggeredTypes()
    {
      if (GetNumberOfIdenticalSymbolsOnFirstTwoReels(0, 1, 2) >
          3)
      {
        TurnOnReelTriggeredFreeSpinBonus();
      }
    }

    protected void TurnOnReelTriggeredFreeSpinBonus()
    {
      // OR keeps any bit already set, so both trigger kinds combine to 3.
      iBonusTriggerStyle |=
        TRIGGER_STYLE_SUBREELS;
    }

    private void TurnOnBonusSymbolsTriggeredFreeSpinBonus()
    {
      iBonusTriggerStyle |=
        TRIGGER_STYLE_BONUS_SYMBOLS;
    }

    protected bool DidSubreelsTriggerFreeSpinBonus()
    {
      return (iBonusTriggerStyle &
              TRIGGER_STYLE_SUBREELS) ==
             TRIGGER_STYLE_SUBREELS;
    }

    protected bool DidOnlySubreelsTriggerFreeSpinBonus()
    {
      // Holds only when the mask is 0 or 1: for 0, 0|1=1; for 2, 2|1=3.
      return (iBonusTriggerStyle |
              TRIGGER_STYLE_SUBREELS) ==
             TRIGGER_STYLE_SUBREELS;
    }

    protected bool DidSubreelsAndBonusSymbolsTriggerFreeSpinBonus()
    {
      return (iBonusTriggerStyle &
              TRIGGER_STYLE_BOTH) ==
             TRIGGER_STYLE_BOTH;
    }

    /// <summary>
    /// Evaluated live from the current symbols of GetAppropriateReelSet, not stored. It is true
    /// only when reels 2, 3 and 4 all show a bonus.
    /// </summary>
    protected bool DidBonusSymbolsTriggerFreeSpinBonus()
    {
      return GetNumberOfBonusSymbolsOnLargerReelsThatTriggerBonus() > 2;
    }

    protected bool DidTriggerFreeSpinBonus()
    {
      return DidSubreelsTriggerFreeSpinBonus() ||
             DidBonusSymbolsTriggerFreeSpinBonus();
    }

    /// <summary>
    /// Destination rects fill entries 0 to 15, and source rects fill only entries 0 to 8. Each
    /// source matches its destination except for y (entries 0, 1, 2, 7, 8) or x (entries 3 to 6),
    /// which place the start outside the 0-to-1 stage range.
    /// </summary>
    protected virtual void InitTransitionCoords()
    {
      pRects_TransitionCoordsDestination = new PhantomRect[16];
      pRects_TransitionCoordsDestination[0] =
        new PhantomRect(0.35390624f, 0.175f, 0.29296875f,
          0.5208333f);
      pRects_TransitionCoordsDestination[1] =
        new PhantomRect(0.33046874f, 0.16388889f,
          0.33828124f, 0.5388889f);
      pRects_TransitionCoordsDestination[2] =
        new PhantomRect(0.3015625f,
          0.083333336f, 0.396875f, 0.70416665f);
      pRects_TransitionCoordsDestination[7] =
        new PhantomRect(0.3015625f,
          0.08194444f, 0.396875f, 0.70416665f);
      pRects_TransitionCoordsDestination[8] =
        new PhantomRect(
          0.3015625f, 0.29027778f, 0.396875f, 0.70416665f);
      pRects_TransitionCoordsDestination[3] =
        new PhantomRect(0.496875f,
          0.375f, 0.378125f, 0.475f);
      pRects_TransitionCoordsDestination[4] =
        new PhantomRect(0.125f,
          0.016666668f, 0.3734375f, 0.47777778f);
      pRects_TransitionCoordsDestination[5] =
        new PhantomRect(0.4875f, 0.016666668f, 0.3875f, 0.43055555f);
      pRects_TransitionCoordsDestination[6] = new
        PhantomRect(0.125f, 0.43333334f, 0.3890625f, 0.41666666f);
      pRects_TransitionCoordsDestination[9] =
        new PhantomRect(
          0.44140625f, 0.18611111f, 0.109375f, 0.08055556f);
      pRects_TransitionCoordsDestination[10] = new
        PhantomRect(0.3796875f, 0.26805556f, 0.23671874f,
          0.06666667f
        );
      pRects_TransitionCoordsDestination[11] = new
        PhantomRect(0.35859376f, 0.33888888f, 0.28359374f,
          0.06666667f
        );
      pRects_TransitionCoordsDestination[12] = new
        PhantomRect(0.35859376f, 0.40555555f, 0.28359374f,
          0.06666667f
        );
      pRects_TransitionCoordsDestination[13] = new
        PhantomRect(0.3796875f, 0.47361112f, 0.23671874f,
          0.06666667f
        );
      pRects_TransitionCoordsDestination[14] = new
        PhantomRect(0.3796875f, 0.5416667f, 0.23671874f,
          0.06666667f
        );
      pRects_TransitionCoordsDestination[15] = new
        PhantomRect(0.43203124f, 0.6097222f, 0.1390625f,
          0.06666667f);

      pRects_TransitionCoordsSource = new PhantomRect[16];
      pRects_TransitionCoordsSource[0] = new
        PhantomRect(0.35390624f, 1.0222223f
        , 0.29296875f, 0.5208333f);
      pRects_TransitionCoordsSource[1] = new
        PhantomRect(0.33046874f, 1.0111111f
        , 0.33828124f, 0.5388889f);
      pRects_TransitionCoordsSource[2] = new
        PhantomRect(0.3015625f, 0.9305556f,
          0.396875f, 0.70416665f);
      pRects_TransitionCoordsSource[7] = new
        PhantomRect(0.3015625f, 0.9291667f,
          0.396875f, 0.70416665f);
      pRects_TransitionCoordsSource[8] = new
        PhantomRect(
          0.3015625f, 1.1375f, 0.396875f, 0.70416665f);
      pRects_TransitionCoordsSource[3] = new
        PhantomRect(0.965625f,
          0.375f, 0.378125f, 0.475f);
      pRects_TransitionCoordsSource[4] = new
        PhantomRect(
          -0.34375f, 0.016666668f, 0.3734375f, 0.47777778f);
      pRects_TransitionCoordsSource[5] = new
        PhantomRect(
          0.95625f, 0.016666668f, 0.3875f, 0.43055555f);
      pRects_TransitionCoordsSource[6]
      =
        new PhantomRect(-0.34375f, 0.43333334f,
          0.3890625f, 0.41666666f);
    }

    /// <summary>
    /// Reapplies each locked symbol's index on the current set, then hides the overlay sprites now
    /// that the reels show the same symbols.
    /// </summary>
    protected virtual void SetLockedSymbolTypes()
    {
      int i, j;
      for (i = 0; i < 2; i++)
      {
        for (j = 1; j < 5; j++)
        {
          if (bIsLockedSubSymbol[i][j] && pSymbols_FSLocked[i][j] != null)
          {
            SetSymbolType(GetAppropriateReelSet(), i, j,
              pSymbols_FSLocked[i][j].GetIndex());
          }
        }
      }

      TurnOffLockedReelsSprites();
    }

    /// <summary>
    /// Scans rows from 1 up, skipping empty slots.
    /// </summary>
    protected virtual void TurnOnLockedReelsSprites()
    {
      int i, j;
      for (i = 0; i < pSprites_FSLockedSymbols.Length; i++)
      {
        for (j = 1; j < pSprites_FSLockedSymbols[i].Length; j++)
        {
          if (pSprites_FSLockedSymbols[i][j] != null)
          {
            pSprites_FSLockedSymbols[i][j].SetFadeLevel(1.0f);
          }
        }
      }
    }

    protected virtual void TurnOffLockedReelsSprites()
    {
      int i, j;
      for (i = 0; i < pSprites_FSLockedSymbols.Length; i++)
      {
        for (j = 1; j < pSprites_FSLockedSymbols[i].Length; j++)
        {
          if (pSprites_FSLockedSymbols[i][j] != null)
          {
            pSprites_FSLockedSymbols[i][j].SetFadeLevel(0.0f);
          }
        }
      }
    }

    /// <summary>
    /// Both transition-out durations are 10.
    /// </summary>
    protected override float GetTransitionOutOfFreeSpinsFadeDuration()
    {
      return 10.0f;
    }

    protected override float GetTransitionOutOfFreeSpinModeDuration()
    {
      return 10.0f;
    }

    /// <summary>
    /// Acts only during the tally bonus. It ignores fDuration and fades the plates and frames over
    /// 1.
    /// </summary>
    public override void FadeBackToBaseReelPlate(float fDuration)
    {
      var fTime = PhantomUtil.PhantomGetTimeMS();
      if (GetCurrentBonusID() == BONUS_ID_TALLY)
      {
        spriteReelPlate.QueueFade(fTime, 0.0f, 1.0f, 1.0f);
        spriteFreeSpinReelPlate.QueueFade(fTime, 1.0f, 0.0f, 1.0f);
        FadeToNormalReelFrame(fTime, 1.0f);
      }
    }

    public override void FadeToFreeSpinReelPlate(float fDuration)
    {
      base.FadeToFreeSpinReelPlate(fDuration);
      var fTime = PhantomUtil.PhantomGetTimeMS();
      FadeToFSReelFrame(fTime, fDuration);
    }

    /// <summary>
    /// During payouts, runs the reveal until it finishes, then advances the winning lines each
    /// cycle interval or as soon as all lines have been shown.
    /// </summary>
    public override void UpdatePaylineLayer()
    {
      if (bInstaSpinsEnabled)
      {
        return;
      }

      if (m_eGameState == GameStates.SHOWING_PAYOUTS)
      {
        if (!bFinishedShowingPaylineGroups)
        {
          UpdateHeatMeterState();
        }
        else
        {
          if ((PhantomUtil.PhantomGetTimeMS() - m_fPaylineChangedTimer) > m_fPaylineCycleRate ||
              HasShownAllWinningPaylines() || bInstaSpinsEnabled)
          {
            AdvanceWinningLines();
            m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
          }
        }
      }
    }

    /// <summary>
    /// Ignored until the payline reveal has finished.
    /// </summary>
    protected override void StartPaylineCycling(int iSetID)
    {
      if (bFinishedShowingPaylineGroups)
      {
        pListReelSets.At(iSetID).SetPaylinesToCycle(
          GetPaylineCycleInterval());
      }
    }

    public override float GetPaylineCycleInterval()
    {
      // Cycle interval: 10 with insta spins on, 500 otherwise.
      return bInstaSpinsEnabled ? 10.0f : 500.0f;
    }

    /// <summary>
    /// The ambient effects sound fades in only if it is not already playing. The music also fades
    /// in again while a fade is in progress. Both are looped at their own volumes (15 and 100).
    /// </summary>
    protected virtual void AmbientMusicFadeIn(float fFadeDuration)
    {
      var fTime = PhantomUtil.PhantomGetTimeMS();
      if (GetAmbientSFX() != null && !GetAmbientSFX().IsPlaying() &&
          !bInstaSpinsEnabled)
      {
        pSprite_DummyTimer.QueueFadeInSound(fTime, fFadeDuration,
          GetAmbientSFX(), true,
          GetAmbientSFXFadeInVolume());
      }

      if (GetAmbientMusic() != null)
      {
        if (!GetAmbientMusic().IsPlaying() || GetAmbientMusic().IsFading())
        {
          if (!bInstaSpinsEnabled)
          {
            pSprite_DummyTimer.QueueFadeInSound(fTime, fFadeDuration,
              GetAmbientMusic(), true,
              GetAmbientMusicFadeInVolume());
          }
        }
      }
    }

    protected virtual int GetAmbientMusicFadeInVolume()
    {
      return 100;
    }

    protected virtual int GetAmbientSFXFadeInVolume()
    {
      return 15;
    }

    /// <summary>
    /// Fades out any playing ambient audio over 150 on the dummy timer.
    /// </summary>
    protected virtual void AmbientMusicFadeOut()
    {
      var fTime = PhantomUtil.PhantomGetTimeMS();
      if (GetAmbientSFX() != null && GetAmbientSFX().IsPlaying() && !bInstaSpinsEnabled)
      {
        pSprite_DummyTimer.QueueFadeOutSound(fTime, 150.0f, GetAmbientSFX(), true);
      }

      if (GetAmbientMusic() != null && GetAmbientMusic().IsPlaying() && !bInstaSpinsEnabled)
      {
        pSprite_DummyTimer.QueueFadeOutSound(fTime, 150.0f, GetAmbientMusic(), true);
      }
    }

    public virtual PhantomSample GetAmbientSFX()
    {
      return null;
    }

    public virtual PhantomSample GetAmbientMusic()
    {
      return null;
    }

    /// <summary>
    /// Cross-fades from the free-spin frame and teeth to the base ones. With insta spins on, it
    /// starts now and lasts 1.
    /// </summary>
    public virtual void FadeToNormalReelFrame(float fTime, float fDuration)
    {
      if (bInstaSpinsEnabled)
      {
        fTime = PhantomUtil.PhantomGetTimeMS();
        fDuration = 1.0f;
      }

      pSprite_BaseReelFrame.QueueFade(fTime, 0.0f, 1.0f, fDuration);
      pSprite_FSReelFrame.QueueFade(fTime, 1.0f, 0.0f, fDuration);
      pSprite_BaseTeeth.QueueFade(fTime, 0.0f, 1.0f, fDuration);
      pSprite_FSTeeth.QueueFade(fTime, 1.0f, 0.0f, fDuration);
    }

    /// <summary>
    /// The reverse cross-fade, from base to free-spin, with the same insta-spin override.
    /// </summary>
    public virtual void FadeToFSReelFrame(float fTime, float fDuration)
    {
      if (bInstaSpinsEnabled)
      {
        fTime = PhantomUtil.PhantomGetTimeMS();
        fDuration = 1.0f;
      }

      pSprite_BaseReelFrame.QueueFade(fTime, 1.0f, 0.0f, fDuration);
      pSprite_FSReelFrame.QueueFade(fTime, 0.0f, 1.0f, fDuration);
      pSprite_BaseTeeth.QueueFade(fTime, 1.0f, 0.0f, fDuration);
      pSprite_FSTeeth.QueueFade(fTime, 0.0f, 1.0f, fDuration);
    }

    /// <summary>
    /// Stops the ambient audio before base disposal, then sets the shared static config flags back
    /// to their defaults.
    /// </summary>
    protected override void Dispose()
    {
      if (GetAmbientSFX() != null)
      {
        GetAmbientSFX().Stop();
      }

      if (GetAmbientMusic() != null)
      {
        GetAmbientMusic().Stop();
      }

      base.Dispose();
      CONFIG_bDisplayButtonMouseOvers = true;
      CONFIG_bDisplayDenomButton = true;
    }
  }
}
