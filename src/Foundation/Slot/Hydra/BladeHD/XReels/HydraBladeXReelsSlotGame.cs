/*
 * Adds a per-row payout multiplier to a reel slot game, plus a cash-out prompt that guards it.
 * After each spin, PostSpinCleanup works out pending multipliers from the reel set's dummy
 * paylines into row 0 of _iMultipliers. SpinActiveReels then promotes them into row 1, and
 * GetMultiplierForPayout applies row 1 to payouts. While any pending multiplier is above 1, bet
 * changes and cash-outs queue a CASH_OUT_WARNING bonus instead of running at once. The requested
 * action is held in _cashOut_CallBack until the player answers and any cash-out award has finished
 * counting up in UpdateCashout. V1 and V2 asset layouts are chosen by whether GetMultiplierCount()
 * is 1.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.XReels {
  /// <summary>
  /// Subclasses supply the multiplier table, the stack height used for row mapping, the cash-out
  /// multiplier and the free-spin guarantee through the abstract methods below.
  /// </summary>
  public abstract class HydraBladeXReelsSlotGame : HydraReelSlotGame {
    protected HydraBladeXReelsAssetMap assetMap_XReels;
    protected HydraBladeAssetMapHD assetMap_Blade;

    protected PhantomPoint point_CenterScreen;
    protected PhantomSprite sprite_ReelFrame;

    private PhantomSprite _sprite_CashOut;
    private PhantomSprite _sprite_CashOut_Award;
    private PhantomSprite _spriteFont_CashOut;
    /// <summary>
    /// Indexed [row][multiplier index]: row 0 shows the multiplier pending for the next spin, and
    /// row 1 shows the one active for the current spin.
    /// </summary>
    private PhantomSprite[][] _sprite_Multipliers;
    /// <summary>
    /// One bar per multiplier index, drawn and colour-shifted only with V1 assets.
    /// </summary>
    private PhantomSprite[] _sprite_ColorBars;

    private HydraPhantomButton _button_CashOutYes;
    private HydraPhantomButton _button_CashOutNo;

    /// <summary>
    /// Filled in parallel with _list_WinningSymbols so the grouped payline shows each symbol once.
    /// </summary>
    private List<SlotSymbolPosition> _list_WinningSymbolPositions;
    /// <summary>
    /// Row-1 multiplier sprites highlighted for the current payline, each paired by index with its
    /// resting position in _list_PositionsMultipliers.
    /// </summary>
    private List<PhantomSprite> _list_ActivePaylineMultipliers;
    /// <summary>
    /// Resting mid positions, used to interpolate the highlighted multipliers toward the screen
    /// centre and to put them back when cycling ends.
    /// </summary>
    private List<PhantomPoint> _list_PositionsMultipliers;
    private PhantomArrayList<HydraSymbol> _list_WinningSymbols;

    private CashOutDelegate _cashOut_CallBack;

    /// <summary>
    /// Set while a bet-change prompt is open; UpdateCashout waits for it to clear before running
    /// the stored callback.
    /// </summary>
    private bool _bCashOut;
    /// <summary>
    /// Remembered so UpdateCashout can call DoCashOut again with the same argument after the
    /// warning closes.
    /// </summary>
    private bool _bForceCashOut;
    /// <summary>
    /// When true during SHOWING_PAYOUTS, the next repeat or max bet press finishes the cash-out
    /// countup instantly instead of betting.
    /// </summary>
    private bool _bShouldSkillStopDuringCashOut;
    /// <summary>
    /// Set when a cash-out, not a bet change, opened the warning, so UpdateCashout calls DoCashOut
    /// once the award is done.
    /// </summary>
    private bool _bExitToLobby;
    /// <summary>
    /// True from an accepted cash-out award until the celebration stops adjusting the win amount.
    /// </summary>
    private bool _bCashOutTally;
    /// <summary>
    /// Makes UpdatePaylineLayer hold the combined payline for one cycle before advancing to single
    /// lines.
    /// </summary>
    private bool _bGroupPayline;
    private bool _bBonusGaruntee;
    private bool _bIsAnticipating;

    /// <summary>
    /// Total bet captured at spin time, used as the base for the cash-out award and for payout
    /// events.
    /// </summary>
    private long _iLastSpunBet;
    protected int _iActiveReelSet;
    /// <summary>
    /// Multiplier index of the payline currently being paid, or -1 for bonus or empty lines; set by
    /// ShouldUseMultiplierForPayout and read by GetMultiplierForPayout.
    /// </summary>
    private int _iPaylineRow;
    /// <summary>
    /// Largest winning symbol count among anticipated lines, compared against reel IDs to decide
    /// where anticipation ends.
    /// </summary>
    private int _iEndAnticipation;
    /// <summary>
    /// Highest pending multiplier found in the last PostSpinCleanup, fed to GetCashoutMultiplier.
    /// </summary>
    private int _iHighestMultiplier;
    /// <summary>
    /// Same [row][index] layout as _sprite_Multipliers: row 0 is pending and row 1 is active.
    /// Entries start at 0, and reset code only lowers values above 1 to 1.
    /// </summary>
    private int[][] _iMultipliers;

    /// <summary>
    /// Indexed by multiplier index, not by reel: marks which multipliers play fire effects while
    /// the reels stop.
    /// </summary>
    private bool[] _bAnticipationReels;

    protected abstract int GetStackedSymbolCount();
    protected abstract int GetMultiplierForNextSpin(int iSymbolID);
    protected abstract int GetMultiplierCount();
    protected abstract int GetCashoutMultiplier(int iHighestMultiplier);
    protected abstract long GetBonusGuarantee();
    protected abstract float GetMaxSymbolScale();

    protected HydraBladeXReelsSlotGame() {
    }

    protected PhantomSprite Sprite_CashOut {
      get { return this._sprite_CashOut; }
      set { this._sprite_CashOut = value; }
    }

    protected bool GroupPayline {
      get { return this._bGroupPayline; }
      set { this._bGroupPayline = value; }
    }

    public bool IsAnticipating {
      get { return this._bIsAnticipating; }
    }

    protected int iPaylineRow {
      get { return this._iPaylineRow; }
    }

    protected int[][] iMultipliers {
      get { return this._iMultipliers; }
    }

    /// <summary>
    /// With a single multiplier the V2 layout is used, and GetMultiplierIndex always returns 0.
    /// </summary>
    private bool USE_V2_ASSETS {
      get { return GetMultiplierCount() == 1; }
    }

    protected virtual bool IsBonusGarunteed {
      get { return _bBonusGaruntee; }
    }

    public int iHighestMultiplier {
      get { return _iHighestMultiplier; }
    }

    #region example region

    /// <summary>
    /// Both bundle keys must be present; the dictionary indexer throws KeyNotFoundException
    /// otherwise.
    /// </summary>
    public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight) {
      base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

      assetMap_XReels = new HydraBladeXReelsAssetMap(pLoadedBundles["HydraXReels.unity3d"], stageWidth, stageHeight);
      assetMap_Blade = new HydraBladeAssetMapHD(pLoadedBundles["HydraBladeHD.unity3d"], stageWidth, stageHeight);
    }

    /// <summary>
    /// Creates the lists before assets load, because the payline and update paths read them later.
    /// </summary>
    public override void InitPreAssetVariables() {
      base.InitPreAssetVariables();
      this._list_ActivePaylineMultipliers = new List<PhantomSprite>();
      this._list_PositionsMultipliers = new List<PhantomPoint>();
      this._list_WinningSymbols = new PhantomArrayList<HydraSymbol>();
      this._list_WinningSymbolPositions = new List<SlotSymbolPosition>();
    }

    public override void InitCelebrations() {
      base.InitCelebrations();
      // The celebration manager built here is later cast back to HydraBladeSlotCelebrationsHD in
      // AddFreeSpinWinInfoToRelevantPaylineList, so replacing it with another type breaks that
      // cast.
      HydraBladeSlotCelebrationsHD ourCelebration = new HydraBladeSlotCelebrationsHD(ShowAsCash, false);
      ourCelebration.SetBangups(assetMap_Blade.pSamples_BladeBangUps);
      ourCelebration.SetStingers(assetMap_Blade.pSamples_BladeStingers);
      ourCelebration.AddMainParticleSystem(assetMap_Blade.pParticle_CoinSpray, 3);
      ourCelebration.AddMainParticleSystem(assetMap_Blade.pParticle_Jewels, 4);
      ourCelebration.SetUsingWinMeter(true);
      ourCelebration.InitBigWinBeams(assetMap_Blade.pParticle_BladeHoG);
      ourCelebration.InitBigWinFaderSprite(assetMap_HydraBase.pTexture_coloredBox, 0.75f);
      ourCelebration.SetBigWinFont(assetMap_Blade.pFont_BigWinFont, assetMap_Blade.pCoords.GetRect(0));
      ourCelebration.InitBigWinMeterGlowAndFlash(assetMap_Blade.pParticle_BladeWinMeter);
      ourCelebration.AddBigWinMeterBackgroundTextureAndCountupRect(assetMap_Blade.pTexture_BigWinMeter, assetMap_Blade.pCoords.GetRect(0), assetMap_Blade.pCoords.GetRect(0));
      ourCelebration.SetBigWinSounds(assetMap_Blade.pSample_Coins[0], assetMap_Blade.pSample_Coins[1], assetMap_Blade.pSample_Coins[2]);
      this.pSlotCelebrationManager = ourCelebration;
    }

    public override void InitPhantomSprites() {
      base.InitPhantomSprites();

      // Both cash-out compositions start at fade 0 and are faded in only by the warning and the
      // award paths.
      this._sprite_CashOut = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_XReels.aeComp_CashOutBonus, assetMap_XReels.Coords.GetMidPoint(0), 0f);

      this._spriteFont_CashOut = PhantomSpriteFactory.CreateFontSprite(assetMap_XReels.font_FreeSpinsFont, default(PhantomPoint), 1f, string.Empty, 1f);
      this._sprite_CashOut_Award = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_XReels.aeComp_CashOutAwarded, assetMap_XReels.Coords.GetMidPoint(0), 0f);
      // Layer 4 of the award composition becomes the font sprite whose text HandleCashOut sets to
      // the award amount.
      this._sprite_CashOut_Award.GetAEComp().ReplaceLayerWithPhantomSprite(4, this._spriteFont_CashOut, false);

      // Layers 7 and 5 stay hidden until OnClickYes or OnClickNo reveals one; HandleInput and
      // EndCashOut hide them again.
      this._sprite_CashOut.GetAEComp().SetLayerDisabled(7, true);
      this._sprite_CashOut.GetAEComp().SetLayerDisabled(5, true);

      // In V2 the reel frame carries the multiplier visuals: layer 74 holds the pay animation, and
      // layers 72, 75 and 70 are disabled until a multiplier becomes active.
      if (USE_V2_ASSETS) {
        this.sprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_XReels.aeComp_v2_Reelframe, assetMap_XReels.Coords.GetMidPoint(0), 1f);
        this.sprite_ReelFrame.GetAEComp().ReplaceLayerWithPhantomSprite(74, PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_XReels.aeComp_v2_Multi_Pay, default(PhantomPoint), 1f), false);
        this.sprite_ReelFrame.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
        this.sprite_ReelFrame.GetAEComp().SetColorForLayer(74, HydraBladeXReelsSlotEnums.COLOR_v2_Payline);
        this.sprite_ReelFrame.QueueDisableAECompLayer(this.Time, 72, true);
        this.sprite_ReelFrame.QueueDisableAECompLayer(this.Time, 75, true);
        this.sprite_ReelFrame.QueueDisableAECompLayer(this.Time, 70, true);
      } else {
        this.sprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_XReels.aeComp_v1_Reelframe, assetMap_XReels.Coords.GetMidPoint(0), 1f);
      }

      // Two rows, pending and active, each sized by GetMultiplierCount(); the inner arrays are
      // created lazily on the first pass of the loop.
      _sprite_Multipliers = new PhantomSprite[2][];
      _iMultipliers = new int[2][];
      _bAnticipationReels = new bool[GetMultiplierCount()];
      _sprite_ColorBars = new PhantomSprite[GetMultiplierCount()];

      for (int j = 0; j < GetMultiplierCount(); j++) {
        for (int o = 0; o < 2; o++) {
          if (_sprite_Multipliers[o] == null) {
            _sprite_Multipliers[o] = new PhantomSprite[GetMultiplierCount()];
            _iMultipliers[o] = new int[GetMultiplierCount()];
          }

          // Each sprite gets its own font sprite and cloned composition, so the multiplier text
          // can differ per index and row.
          PhantomSprite tempFontSprite = PhantomSpriteFactory.CreateFontSprite(assetMap_XReels.font_Multiplier, default(PhantomPoint), 1f, string.Empty, 1f);
          tempFontSprite.SetScale(0.8f);

          AnimatingAEComposition tempComp = assetMap_XReels.aeComp_v1_FontRects.Clone() as AnimatingAEComposition;

          tempComp.ReplaceLayerWithPhantomSprite(3, tempFontSprite, false);

          if (USE_V2_ASSETS) {
            // In V2 this 0.75 scale replaces the 0.8 set above.
            tempFontSprite.SetScale(0.75f);
            this._sprite_Multipliers[o][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(tempComp, assetMap_XReels.Coords.GetMidPoint(HydraBladeXReelsSlotEnums.COORDS_v2_Multipliers[j]), 0f);
          } else {
            this._sprite_Multipliers[o][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(tempComp, assetMap_XReels.Coords.GetMidPoint(HydraBladeXReelsSlotEnums.COORDS_v1_Multipliers[j]), 0f);
          }
        }

        // Only active-row sprites get effects: looping fire particles in layers 2 and 4 for
        // anticipation, and a pay particle in layer 1 for payline highlights.
        PhantomParticleSystem tempParticle = assetMap_XReels.particle_Mult_Anticipation_BackFire.Clone() as PhantomParticleSystem;
        tempParticle.SetLoopFlag(true);
        _sprite_Multipliers[1][j].GetAEComp().ReplaceLayerWithPhantomSprite(2, PhantomSpriteFactory.CreateParticleSprite(tempParticle, default(PhantomPoint), 1f, true, true), false);

        tempParticle = assetMap_XReels.particle_Mult_Anticipation_FrontFire.Clone() as PhantomParticleSystem;
        tempParticle.SetLoopFlag(true);
        _sprite_Multipliers[1][j].GetAEComp().ReplaceLayerWithPhantomSprite(4, PhantomSpriteFactory.CreateParticleSprite(tempParticle, default(PhantomPoint), 1f, true, true), false);

        _sprite_Multipliers[1][j].GetAEComp().ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateParticleSprite(assetMap_XReels.particle_Mult_Pay_v1.Clone() as PhantomParticleSystem, default(PhantomPoint), 1f, true, true), false);

        _sprite_ColorBars[j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_XReels.aeComp_v1_ColorBars.Clone() as AnimatingAEComposition, assetMap_XReels.Coords.GetMidPoint(HydraBladeXReelsSlotEnums.COORDS_v1_Multipliers[j]), 1f);
        _sprite_ColorBars[j].SetColor(HydraBladeXReelsSlotEnums.COLORS_v1_XReels_OFF_Bars[j]);
        // Bars are still created and updated in V2 but kept invisible.
        _sprite_ColorBars[j].SetVisible(!USE_V2_ASSETS);

        // Parks the active sprite on its last frame so its first visible appearance is not a
        // replay of the intro animation.
        _sprite_Multipliers[1][j].GetAEComp().SetCurrentFrame(_sprite_Multipliers[1][j].GetAEComp().GetEndFrame());
      }
    }

    public override void InitPostAssetVariables() {
      base.InitPostAssetVariables();

      // Centre point that highlighted multipliers are drawn toward while the payline renderer
      // scales symbols.
      point_CenterScreen = assetMap_XReels.Coords.GetMidPoint(0);

      PhantomRect cashOutRect = assetMap_XReels.Coords.GetRect(11);
      PhantomRect cashCancelRect = assetMap_XReels.Coords.GetRect(12);

      // Buttons start disabled and are enabled only by InitCashOutWarning. The click handlers
      // reveal a highlight layer, and the button event handlers carry out the choice.
      _button_CashOutYes = new HydraPhantomButton(cashOutRect, cashOutRect.Center(), null, null, null, null);
      _button_CashOutYes.SetEnabled(false);
      _button_CashOutYes.onClickEventHandler = new HydraPhantomButton.HandleOnClickEvent(OnClickYes);
      _button_CashOutYes.buttonEventHandler = new HydraPhantomButton.HandleButtonEvent(HandleCashOut);

      _button_CashOutNo = new HydraPhantomButton(cashCancelRect, cashCancelRect.Center(), null, null, null, null);
      _button_CashOutNo.SetEnabled(false);
      _button_CashOutNo.onClickEventHandler = new HydraPhantomButton.HandleOnClickEvent(OnClickNo);
      _button_CashOutNo.buttonEventHandler = new HydraPhantomButton.HandleButtonEvent(HandleCancel);

      this._bCashOutTally = false;
      this._bExitToLobby = false;
      this._bShouldSkillStopDuringCashOut = false;
    }

    #endregion

    /// <summary>
    /// Payline highlights and active multipliers are cleared before the old set is hidden, so no
    /// multiplier stays on screen over a reel set that is no longer active. The payline renderer is
    /// then taken from the new set.
    /// </summary>
    protected virtual void SwitchReelSets(float fTime, int iNextReelSet) {
      EndPaylineCycling();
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

    protected HydraReelSet GetActiveReelSet() {
      return pListReelSets[_iActiveReelSet];
    }

    public override float GetYCoordForTheTopOfDashboard() {
      return assetMap_XReels.Coords.GetRect(0).h;
    }

    public override bool OkToShowOrChangePaychart() {
      // Paychart navigation is blocked during any stage of the cash-out flow.
      return base.OkToShowOrChangePaychart() && !_bCashOut && !_bCashOutTally && !_bExitToLobby;
    }

    public override void HandleNextPaychart(SlotEvent e) {
      base.HandleNextPaychart(e);
      assetMap_HydraBase.pSample_helpNext[1].Play();
    }

    public override void HandlePreviousPaychart(SlotEvent e) {
      base.HandlePreviousPaychart(e);
      assetMap_HydraBase.pSample_helpPrevious[1].Play();
    }

    public override void HandleReturnToGamePaychart(SlotEvent e) {
      base.HandleReturnToGamePaychart(e);
      assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
    }

    /// <summary>
    /// Active multipliers are promoted after the base spin starts, so the reels are already moving
    /// as the multiplier graphics change.
    /// </summary>
    public override void SpinActiveReels() {
      base.SpinActiveReels();
      m_nBonusTriggerSoundsPlayed = 0;
      _iLastSpunBet = GetTotalBetAmount(true);
      _bIsAnticipating = false;
      SetActiveMultipliers();
    }

    /// <summary>
    /// Anticipation starts when reel 2 stops, for every flagged multiplier. It ends at reel
    /// _iEndAnticipation or at the last reel. Example: with _iEndAnticipation 4 on a five-reel set,
    /// fires start at reel 2 and stop at reel 4. Returns an extra stop delay of 2000 while
    /// anticipating and 0 otherwise.
    /// </summary>
    protected virtual float HandleReelAnticipation(HydraReelSet reelSet, int iReelID) {
      if (iReelID == 2) {
        for (int i = 0; i < _bAnticipationReels.Length; i++) {
          if (_bAnticipationReels[i]) {
            StartMultiplierAnticipation(i);
            _bIsAnticipating = true;
          }
        }
      }

      if (_bIsAnticipating && iReelID == _iEndAnticipation || iReelID + 1 == GetActiveReelSet().GetNumberOfReels()) {
        StopMultiplierAnticipation();
        _bIsAnticipating = false;
      }

      return _bIsAnticipating ? 2000 : 0;
    }

    /// <summary>
    /// V2 uses only the back fire layer; V1 also animates the front fire layer.
    /// </summary>
    protected virtual void StartMultiplierAnticipation(int iMultiplierID) {
      _sprite_Multipliers[1][iMultiplierID].GetAEComp().GetLayer(2).StartAnimating();

      if (!USE_V2_ASSETS) {
        _sprite_Multipliers[1][iMultiplierID].GetAEComp().GetLayer(4).StartAnimating();
      }
    }

    /// <summary>
    /// Stops every multiplier's fires, not only the flagged ones.
    /// </summary>
    protected virtual void StopMultiplierAnticipation() {
      for (int i = 0; i < GetMultiplierCount(); i++) {
        _sprite_Multipliers[1][i].GetAEComp().GetLayer(2).StopAnimating();

        if (!USE_V2_ASSETS) {
          _sprite_Multipliers[1][i].GetAEComp().GetLayer(4).StopAnimating();
        }
      }
    }

    /// <summary>
    /// Outside free spins, a win with several lines is shown first as one combined COMBINATION
    /// payline. It holds each paying symbol once and highlights the multipliers of all lines
    /// together. A single line falls through to the base behaviour.
    /// </summary>
    protected override void HandleWinningSpin(long lWinAmount) {
      if (!IsDoingFreeSpins && lWinAmount > 0) {
        int i;
        int j;

        // The payout flags and timer below are set by hand, so this path must keep them in step
        // with what the base class would have done.
        PhantomArrayList<WinningLineInfo> pWinningLines = GetActiveReelSet().GetCurrentWinningLines();

        if (pWinningLines.Count > 1) {
          WinningLineInfo groupedWinLine = new WinningLineInfo();
          groupedWinLine.winningLineType = WinningLineTypes.COMBINATION;

          _bGroupPayline = true;

          m_bBroadcastedFinishedPayout = false;
          m_bShownAllWinningPaylines = false;
          m_fPaylineChangedTimer = this.Time;

          AdvanceGameToShowingPayouts();
          _list_WinningSymbols.Clear();
          _list_WinningSymbolPositions.Clear();

          for (i = 0; i < pWinningLines.Count; i++) {

            PhantomArrayList<HydraSymbol> symbols = pWinningLines[i].GetPayingSymbolsInPayline();
            AddMultiplierToPaylineAnimation(pWinningLines[i]);

            for (j = 0; j < symbols.Count; j++) {
              HydraSymbol symbol = symbols[j];

              // Symbols shared by two lines are added once, keeping winningSymbolCount equal to
              // the distinct symbols.
              if (!_list_WinningSymbols.Contains(symbol)) {
                _list_WinningSymbolPositions.Add(symbol.SymbolPosition);
                _list_WinningSymbols.Add(symbol);
              }
            }
          }

          groupedWinLine.SetSymbolsInPayline(_list_WinningSymbols);
          groupedWinLine.winningSymbolCount = _list_WinningSymbols.Size();

          GetActiveReelSet().CreatePayline(groupedWinLine);
        } else {
          base.HandleWinningSpin(lWinAmount);
        }
      } else {
        // Free-spin and zero-win spins never use grouping, and only the first line's multiplier is
        // highlighted.
        _bGroupPayline = false;

        // Quicker fix: only show the first payline, as it would otherwise 
        // double show multipliers
        AddMultiplierToPaylineAnimation(GetActiveReelSet().GetCurrentWinningLines()[0], true);
        base.HandleWinningSpin(lWinAmount);
      }
    }

    /// <summary>
    /// After the base advances, the next line's multiplier replaces the previous highlight; nothing
    /// is added past the last line.
    /// </summary>
    public override void AdvanceWinningLines() {
      base.AdvanceWinningLines();

      int advancedIndex = GetActiveReelSet().GetCurrentWinningLineIndex() + 1;
      if (advancedIndex < GetActiveReelSet().GetCurrentWinningLines().Count) {
        AddMultiplierToPaylineAnimation(GetActiveReelSet().GetCurrentWinningLines()[advancedIndex], true);
      }
    }

    /// <summary>
    /// Maps the line to a multiplier through its first symbol's position and ignores
    /// non-COMBINATION lines or indexes outside 0 to GetMultiplierCount()-1. Only an active
    /// multiplier that is visible (fade above 0) is highlighted. V2 simply animates the reel frame,
    /// while V1 records the sprite and its resting position so UpdateGame can move it.
    /// </summary>
    private void AddMultiplierToPaylineAnimation(WinningLineInfo winningLine_ToAdd, bool bClearPreviousMultipliers = false) {
      SlotSymbolPosition tempSymbolPos = (winningLine_ToAdd.GetSymbolsInPayline()[0]).SymbolPosition;
      int iMultiplierIndex = GetMultiplierIndex(tempSymbolPos.row, tempSymbolPos.reel);

      if (iMultiplierIndex < 0 || iMultiplierIndex >= GetMultiplierCount() || winningLine_ToAdd.winningLineType != WinningLineTypes.COMBINATION) {
        return;
      }

      // Returns each earlier highlight to its recorded resting position before dropping it, so
      // nothing is left displaced.
      if (bClearPreviousMultipliers) {
        for (int i = 0; i < _list_ActivePaylineMultipliers.Count; i++) {
          _list_ActivePaylineMultipliers[i].GetAEComp().GetLayer(1).StopAnimating();
          _list_ActivePaylineMultipliers[i].SetMidPosition(_list_PositionsMultipliers[i]);
        }

        _list_ActivePaylineMultipliers.Clear();
        _list_PositionsMultipliers.Clear();
      }

      if (_sprite_Multipliers[1][iMultiplierIndex].GetFadeLevel() > 0) {
        if (USE_V2_ASSETS) {
          this.sprite_ReelFrame.StartAnimation();
          return;
        }

        // Stops the same multiplier being added twice when several grouped lines share a row.
        if (_list_ActivePaylineMultipliers.Contains(_sprite_Multipliers[1][iMultiplierIndex])) {
          return;
        }

        _list_ActivePaylineMultipliers.Add(_sprite_Multipliers[1][iMultiplierIndex]);
        _list_PositionsMultipliers.Add(_sprite_Multipliers[1][iMultiplierIndex].GetMidPosition());

        _sprite_Multipliers[1][iMultiplierIndex].GetAEComp().GetLayer(1).StartAnimating();
        _sprite_ColorBars[iMultiplierIndex].StopAnimation();
        _sprite_ColorBars[iMultiplierIndex].StartAnimation();
      }
    }

    /// <summary>
    /// The pay particles are stopped and killed, and each sprite is put back where it started,
    /// before the lists are emptied.
    /// </summary>
    protected override void EndPaylineCycling() {
      base.EndPaylineCycling();

      for (int i = 0; i < _list_ActivePaylineMultipliers.Count; i++) {
        _list_ActivePaylineMultipliers[i].GetAEComp().GetLayer(1).GetReplacementSprite().StopAnimation();
        _list_ActivePaylineMultipliers[i].GetAEComp().GetLayer(1).GetReplacementSprite().KillParticles();
        _list_ActivePaylineMultipliers[i].SetMidPosition(_list_PositionsMultipliers[i]);
      }

      _list_ActivePaylineMultipliers.Clear();
      _list_PositionsMultipliers.Clear();
    }

    /// <summary>
    /// Lines advance once per m_fPaylineCycleRate, or at once after all are shown. A grouped
    /// payline uses its first trigger only to clear _bGroupPayline, so single lines start on the
    /// next trigger.
    /// </summary>
    public override void UpdatePaylineLayer() {
      if (bInstaSpinsEnabled) {
        return;
      }

      if (m_eGameState == GameStates.SHOWING_PAYOUTS || m_eGameState == GameStates.DOING_BONUS) {
        if (this.Time - m_fPaylineChangedTimer > m_fPaylineCycleRate || (HasShownAllWinningPaylines() && !_bGroupPayline || bInstaSpinsEnabled)) {
          if (_bGroupPayline) {
            _bGroupPayline = false;
          } else {
            AdvanceWinningLines();
            m_fPaylineChangedTimer = this.Time;
          }
        }
      }
    }

    /// <summary>
    /// Recomputes pending multipliers from the dummy paylines after each spin. A lone
    /// SPECIFIC_SYMBOLS line returns early and keeps the current pending values. Otherwise each
    /// index keeps the largest GetMultiplierForNextSpin among its COMBINATION lines. Example: lines
    /// on index 1 yielding 3 and then 5 leave [0][1] at 5 and _iHighestMultiplier at 5.
    /// </summary>
    protected override void PostSpinCleanup() {
      base.PostSpinCleanup();

      int i;
      int index = 0;
      int iMultiplier = 0;
      var dummyWinningLines = GetActiveReelSet().GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);

      if (dummyWinningLines.Count == 1 && dummyWinningLines[0].winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS) {
        return;
      }

      ResetMultipliers();

      // Stays 0 if no COMBINATION line is found, which makes the forced cash-out path skip its
      // award.
      _iHighestMultiplier = 0;
      for (i = 0; i < dummyWinningLines.Count; i++) {
        if (dummyWinningLines[i].winningLineType == WinningLineTypes.COMBINATION) {
          SlotSymbolPosition tempSymbolPos = (dummyWinningLines[i].GetSymbolsInPayline()[0]).SymbolPosition;
          index = GetMultiplierIndex(tempSymbolPos.row, tempSymbolPos.reel);
          iMultiplier = GetMultiplierForNextSpin(dummyWinningLines[i].GetWinningSymbol());

          // Comparison is against 1 after ResetMultipliers, or 0 on the first run, so a table
          // value of 1 never raises an entry above the reset value.
          if (iMultiplier > _iMultipliers[0][index]) {
            _iMultipliers[0][index] = iMultiplier;

            if (iMultiplier > _iHighestMultiplier) {
              _iHighestMultiplier = iMultiplier;
            }
          }
        }
      }

      SetNextMultipliers();
    }

    /// <summary>
    /// Side effect: records the line's multiplier index in _iPaylineRow for the
    /// GetMultiplierForPayout call that follows. Bonus-symbol and empty lines reset it to -1.
    /// </summary>
    protected virtual bool ShouldUseMultiplierForPayout(PhantomArrayList<HydraSymbol> pList_PaylineSymbols, int iPaylineIndex) {
      if (pList_PaylineSymbols.Count > 0 && !pList_PaylineSymbols[0].IsBonusSymbol()) {
        _iPaylineRow = GetMultiplierIndex(pList_PaylineSymbols[0].SymbolPosition.row, pList_PaylineSymbols[0].SymbolPosition.reel);
        return IsDoingFreeSpins || _iMultipliers[1][_iPaylineRow] != 0;
      }

      _iPaylineRow = -1;
      return false;
    }

    /// <summary>
    /// Active multiplier for the recorded row, with 0 treated as 1, doubled during free spins.
    /// Example: an active 3x in free spins gives 6, and no row gives 2 in free spins and 1
    /// otherwise.
    /// </summary>
    public override int GetMultiplierForPayout() {
      int ourMultiplier = 1;

      if (_iPaylineRow >= 0) {
        if (_iMultipliers[1][_iPaylineRow] != 0) {
          ourMultiplier = _iMultipliers[1][_iPaylineRow];
        }
      }

      if (IsDoingFreeSpins) {
        ourMultiplier *= 2;
      }

      return ourMultiplier;
    }

    /// <summary>
    /// Lowers every pending multiplier above 1 to 1. bResetGraphics also fades its pending sprite
    /// out over 150 after a cash-out.
    /// </summary>
    private void ResetMultipliers(bool bResetGraphics = false) {
      for (int i = 0; i < GetMultiplierCount(); i++) {
        if (_iMultipliers[0][i] > 1) {
          if (bResetGraphics) {
            _sprite_Multipliers[0][i].QueueFade(Time, 1, 0f, 150);
          }

          _iMultipliers[0][i] = 1;
        }
      }
    }

    /// <summary>
    /// The reel frame layers or colour bars are turned off only for indexes that held an active
    /// multiplier.
    /// </summary>
    protected void ResetActiveMultipliers(float fTime) {
      for (int i = 0; i < GetMultiplierCount(); i++) {
        if (_iMultipliers[1][i] > 1) {
          _iMultipliers[1][i] = 1;
          _sprite_Multipliers[1][i].QueueFade(Time, 1, 0f, 50);

          if (USE_V2_ASSETS) {
            this.sprite_ReelFrame.QueueDisableAECompLayer(this.Time, 75, true);
            this.sprite_ReelFrame.QueueDisableAECompLayer(this.Time, 72, true);
            this.sprite_ReelFrame.QueueDisableAECompLayer(this.Time, 70, true);
          } else {
            _sprite_ColorBars[i].QueueColorShift(Time, HydraBladeXReelsSlotEnums.COLORS_v1_XReels_ON_Bars[i], HydraBladeXReelsSlotEnums.COLORS_v1_XReels_OFF_Bars[i], 50);
          }
        }
      }
    }

    /// <summary>
    /// Sets the text and fades in only pending sprites above 1, restarting them from frame 0.
    /// </summary>
    private void SetNextMultipliers() {
      for (int i = 0; i < GetMultiplierCount(); i++) {
        if (_iMultipliers[0][i] > 1) {
          _sprite_Multipliers[0][i].GetAEComp().SetCurrentFrame(0);
          _sprite_Multipliers[0][i].GetAEComp().GetLayer(3).GetReplacementSprite().SetText(_iMultipliers[0][i].ToString() + "x");
          _sprite_Multipliers[0][i].QueueFade(Time, 0, 1, 250);
        }
      }
    }

    /// <summary>
    /// Runs at spin start. Each pending value replaces the active one: the active sprite fades out,
    /// then after one pending animation length its new text appears and the pending sprite is
    /// hidden. The reel frame layers or colour bars follow whether any multiplier is active. This
    /// needs at least one multiplier, because the duration is read from index 0.
    /// </summary>
    private void SetActiveMultipliers() {
      int i = 0;
      float fFadeOutDuration = _sprite_Multipliers[0][i].GetAEComp().GetAnimationDuration();
      float fPartialFadeOutDuration = 0.5f;

      for (i = 0; i < GetMultiplierCount(); i++) {
        _bAnticipationReels[i] = false;

        if (_iMultipliers[0][i] > 1) {
          _sprite_Multipliers[0][i].StartAnimation();

          // When no active multiplier is visible the indicators switch on. When one is showing it
          // fades out over half the pending animation length before the new value appears.
          if (_sprite_Multipliers[1][i].GetFadeLevel() <= 0f) {
            if (USE_V2_ASSETS && sprite_ReelFrame.GetAEComp().IsLayerDisabled(72)) {
              this.sprite_ReelFrame.QueueDisableAECompLayer(this.Time, 72, false);
              this.sprite_ReelFrame.QueueDisableAECompLayer(this.Time, 75, false);
              this.sprite_ReelFrame.QueueDisableAECompLayer(this.Time, 70, false);
            } else {
              _sprite_ColorBars[i].QueueColorShift(Time + fFadeOutDuration, HydraBladeXReelsSlotEnums.COLORS_v1_XReels_OFF_Bars[i], HydraBladeXReelsSlotEnums.COLORS_v1_XReels_ON_Bars[i], fFadeOutDuration);
            }
          } else {
            _sprite_Multipliers[1][i].QueueFade(Time, 1, 0f, fFadeOutDuration * fPartialFadeOutDuration);
          }
        } else if (_sprite_Multipliers[1][i].GetFadeLevel() > 0f) {
          _sprite_Multipliers[1][i].QueueFade(Time, 1, 0f, fFadeOutDuration);

          if (USE_V2_ASSETS) {
            this.sprite_ReelFrame.QueueDisableAECompLayer(this.Time, 72, true);
            this.sprite_ReelFrame.QueueDisableAECompLayer(this.Time, 75, true);
            this.sprite_ReelFrame.QueueDisableAECompLayer(this.Time, 70, true);
          } else {
            _sprite_ColorBars[i].QueueColorShift(Time, HydraBladeXReelsSlotEnums.COLORS_v1_XReels_ON_Bars[i], HydraBladeXReelsSlotEnums.COLORS_v1_XReels_OFF_Bars[i], fFadeOutDuration);
          }
        }

        // Row 0 is copied, not cleared, so the pending values stay readable by
        // SetMultiplierAnticipations and IsMultiplierActive until the next PostSpinCleanup.
        _iMultipliers[1][i] = _iMultipliers[0][i];

        if (_iMultipliers[1][i] > 1) {
          _sprite_Multipliers[1][i].GetAEComp().GetLayer(3).GetReplacementSprite().QueueChangeText(Time + fFadeOutDuration, _iMultipliers[1][i].ToString() + "x");
          _sprite_Multipliers[1][i].QueueFade(Time + fFadeOutDuration, 0f, 1, 0f);
          _sprite_Multipliers[0][i].QueueFade(Time + fFadeOutDuration, 1, 0f, 0f);
        }
      }

      if (!bInstaSpinsEnabled) {
        SetMultiplierAnticipations();
      }
    }

    /// <summary>
    /// Flags a multiplier for anticipation when a dummy payline on its row has a pending value
    /// above 1 and more than two winning symbols. The largest such count becomes the reel where
    /// anticipation ends.
    /// </summary>
    private void SetMultiplierAnticipations() {
      if (IsMultiplierActive()) {
        int index = -1;
        PhantomArrayList<WinningLineInfo> pDummyWinningLines = GetActiveReelSet().GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);

        _iEndAnticipation = -1;
        for (int i = 0; i < pDummyWinningLines.Count; i++) {
          index = GetMultiplierIndex(pDummyWinningLines[i].GetSymbolsInPayline()[0].SymbolPosition.row,
            pDummyWinningLines[i].GetSymbolsInPayline()[0].SymbolPosition.reel);

          if (_iMultipliers[0][index] > 1 && pDummyWinningLines[i].winningSymbolCount > 2) {
            if (_iEndAnticipation < pDummyWinningLines[i].winningSymbolCount) {
              _iEndAnticipation = pDummyWinningLines[i].winningSymbolCount;
            }

            _bAnticipationReels[index] = true;
          }
        }
      }
    }

    /// <summary>
    /// Maps a symbol to its multiplier as row - 1 + reel * GetStackedSymbolCount(). Example: with a
    /// stack height of 3, row 2 on reel 1 gives 2 - 1 + 3 = 4, and row 0 on reel 0 gives -1. V2
    /// always returns 0, and a negative row or reel logs an error and returns -1.
    /// </summary>
    private int GetMultiplierIndex(int iRow = -1, int iReel = -1) {
      int index = -1;

      if (USE_V2_ASSETS) {
        index = 0;
      } else if (iRow >= 0 && iReel >= 0) {
        index = iRow - 1 + (iReel * GetStackedSymbolCount());
      } else {
        PhantomLog.Error("INVALID ROW/REEL FOR MULTIPLIER INDEX " + iRow.ToString() + " " + iReel.ToString());
      }

      return index;
    }

    /// <summary>
    /// The bonus starts with no trigger time and no transition delay.
    /// </summary>
    protected virtual BonusInformation AddBonusIDToQueue(int iBonusID, PhantomArrayList<BonusInformation> theQueue) {
      BonusInformation bonus = new BonusInformation();
      bonus.bHideHUDItems = false;
      bonus.bNeedsToShowPaylineInfo = true;
      bonus.bNeedToShowTriggeredText = true;
      bonus.m_bUsePayoutTaskQueue = true; // this line forces the bonus to be treated like a payout... pretty important :)
      bonus.fTimeToShowTriggered = 0.0f;
      bonus.fTimeToTransitionOutOf = 0;
      bonus.eTaskType = BonusRoundTasks.BONUS;
      bonus.iUniqueID = iBonusID;
      AddBonusToQueue(bonus, theQueue);

      return bonus;
    }

    public override void InitBonus() {
      base.InitBonus();
      int iType = GetCurrentBonusID();

      switch (iType) {
      case (int)SlotEnums.BonusRoundIDs.CASH_OUT_WARNING:
        InitCashOutWarning();
        break;
      default:
        break;
      }
    }

    public override void UpdateBonus() {
      base.UpdateBonus();
      int iType = GetCurrentBonusID();

      switch (iType) {
      case (int)SlotEnums.BonusRoundIDs.CASH_OUT_WARNING:
        UpdateCashOutWarning();
        break;
      default:
        break;
      }
    }

    public override void RenderBonusRound() {
      base.RenderBonusRound();
      RenderGameLayers();
    }

    /// <summary>
    /// Clears the paylines so nothing is drawn over the prompt, then shows it and enables both
    /// answer buttons.
    /// </summary>
    private void InitCashOutWarning() {
      ClearWinningLines();
      _bShouldSkillStopDuringCashOut = false;
      _sprite_CashOut.QueueFade(Time, 0, 1, 250);
      assetMap_HydraBase.pSample_help.Play();
      _button_CashOutNo.SetEnabled(true);
      _button_CashOutYes.SetEnabled(true);
    }

    private void UpdateCashOutWarning() {
      _button_CashOutYes.Update();
      _button_CashOutNo.Update();
    }

    /// <summary>
    /// A button click sets bHaveHandledInputEvent, so the next call only clears the flag and skips
    /// the base input handling. On mouse release during the warning, the press highlights are
    /// hidden again.
    /// </summary>
    public override void HandleInput() {
      if (bHaveHandledInputEvent) {
        bHaveHandledInputEvent = false;
        return;
      }

      if (PhantomUtil.IsMouseButtonUp()) {
        if (GetCurrentBonusID() == (int)SlotEnums.BonusRoundIDs.CASH_OUT_WARNING) {
          _sprite_CashOut.QueueDisableAECompLayer(Time, 7, true);
          _sprite_CashOut.QueueDisableAECompLayer(Time, 5, true);
        }
      }

      base.HandleInput();
    }

    private void OnClickYes(ButtonEvent e) {
      _sprite_CashOut.QueueDisableAECompLayer(Time, 7, false);
      bHaveHandledInputEvent = true;
    }

    private void OnClickNo(ButtonEvent e) {
      _sprite_CashOut.QueueDisableAECompLayer(Time, 5, false);
      bHaveHandledInputEvent = true;
    }

    /// <summary>
    /// Without insta-spins a payout event carries the bet taken at spin time. With insta-spins the
    /// win is added straight to the free-spin total or the credits.
    /// </summary>
    public override void StartCountup(long winAmount) {
      if (!bInstaSpinsEnabled) {
        SlotEventDispatcher.Broadcast(new SlotEventStartPayouts(winAmount, _iLastSpunBet, m_eCurrentDenomination,
          bDreamWorld, IsDoingFreeSpins, PaidForSpin()));
      } else {
        if (IsDoingFreeSpins) {
          m_i64FreeSpinWinAmount += winAmount;
        } else {
          m_iCredits += winAmount;
        }
      }
    }

    /// <summary>
    /// Blocked while a cash-out to lobby is pending. During a cash-out award countup the first
    /// press instantly pays the rest, runs any stored callback and returns false so that no bet
    /// fires.
    /// </summary>
    public override bool OkToFireRepeatBet() {
      if (_bExitToLobby) {
        return false;
      } else {
        // With no callback stored there is nothing to finish, so the skip is cancelled and the
        // press acts normally.
        if (_cashOut_CallBack == null) {
          _bShouldSkillStopDuringCashOut = false;
        }

        if (_bShouldSkillStopDuringCashOut && m_eGameState == GameStates.SHOWING_PAYOUTS) {
          AddInstantRemainingCredits();
          _bShouldSkillStopDuringCashOut = false;
          return false;
        } else {
          return base.OkToFireRepeatBet();
        }
      }
    }

    /// <summary>
    /// Same skip-the-countup rule as OkToFireRepeatBet, without the lobby check.
    /// </summary>
    public override bool OkToFireMaxBet() {
      if (_cashOut_CallBack == null) {
        _bShouldSkillStopDuringCashOut = false;
      }

      if (_bShouldSkillStopDuringCashOut && m_eGameState == GameStates.SHOWING_PAYOUTS) {
        AddInstantRemainingCredits();
        _bShouldSkillStopDuringCashOut = false;
        return false;
      } else {
        return base.OkToFireMaxBet();
      }
    }

    /// <summary>
    /// After the countup is completed instantly, an insufficient-funds event is raised if the
    /// credits no longer cover the total bet. The stored callback runs once and is then cleared.
    /// </summary>
    private void AddInstantRemainingCredits() {
      AwardRemainingCredits();

      if (m_iCredits < GetTotalBetAmount(true) && IsCountupAndSpinCompleted()) {
        SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
      }

      if (_cashOut_CallBack != null) {
        _cashOut_CallBack();
        _cashOut_CallBack = null;
      }
    }

    /// <summary>
    /// Accepting the warning pays _iLastSpunBet times GetCashoutMultiplier(_iHighestMultiplier).
    /// Example: a bet of 50 with a cash-out multiplier of 4 pays 200 as a special award. With no
    /// award, a bet-change callback runs at once, while a lobby exit is left for UpdateCashout.
    /// Pending multipliers are cleared either way.
    /// </summary>
    private void HandleCashOut(ButtonEvent e) {
      float fTimeToFadeOut = 250f;

      this._sprite_CashOut.QueueFade(this.Time, 1f, 0f, fTimeToFadeOut);
      assetMap_HydraBase.pSample_helpNext[1].Play();

      int iMultiplier = GetCashoutMultiplier(_iHighestMultiplier);
      bHaveHandledInputEvent = true;

      if (iMultiplier > 0) {
        _bCashOutTally = true;
        _bShouldSkillStopDuringCashOut = true;
        m_i64BonusWinAmount = _iLastSpunBet * iMultiplier;
        _sprite_CashOut_Award.QueueFade(Time + fTimeToFadeOut, 0f, 1f, fTimeToFadeOut);
        _spriteFont_CashOut.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64BonusWinAmount, true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
        m_eGameState = GameStates.SHOWING_PAYOUTS;
        StartCountup(m_i64BonusWinAmount);
        SlotEventDispatcher.Broadcast(new SlotEventSpecialAward(m_i64BonusWinAmount));
      } else if (!_bExitToLobby) {
        if (_cashOut_CallBack != null) {
          _cashOut_CallBack();
          _cashOut_CallBack = null;
        }
      }

      EndCashOut();
      ResetMultipliers(true);
    }

    /// <summary>
    /// Declining drops both the lobby exit and the stored bet change, so neither runs later.
    /// </summary>
    private void HandleCancel(ButtonEvent e) {
      _bExitToLobby = false;
      _cashOut_CallBack = null;
      _sprite_CashOut.QueueFade(Time, 1f, 0f, 250f);
      assetMap_HydraBase.pSample_helpPrevious[1].Play();
      EndCashOut();
    }

    /// <summary>
    /// CheckPayoutStatus is called with _bCashOut already false, so the game can leave the warning
    /// state.
    /// </summary>
    private void EndCashOut() {
      _bCashOut = false;
      CheckPayoutStatus();

      _button_CashOutYes.SetEnabled(false);
      _button_CashOutNo.SetEnabled(false);
      _sprite_CashOut.QueueDisableAECompLayer(Time, 7, true);
      _sprite_CashOut.QueueDisableAECompLayer(Time, 5, true);
    }

    /// <summary>
    /// Linear tally from 0 to iValue over fTallyDuration, clamped once it ends. Example: value 100,
    /// start 0, duration 1000 and Time 250 give 25.
    /// </summary>
    private float UpdateTally(int iValue, float fTallyStart, float fTallyDuration) {
      float deltaTime = Time - fTallyStart;
      if (Time > fTallyStart + fTallyDuration) {
        return iValue;
      } else {
        return iValue * ((deltaTime) / (fTallyDuration));
      }
    }

    public override void CalibrateNormalSpins() {
      base.CalibrateNormalSpins();
    }

    public override void CalibrateFreeSpins() {
      base.CalibrateFreeSpins();
      _bBonusGaruntee = false;

    }

    /// <summary>
    /// The free-spin total is raised to at least GetBonusGuarantee() times the total bet. Example:
    /// a guarantee of 10 at a bet of 50 lifts a 300 win to 500 and marks it guaranteed. A
    /// guaranteed total is counted up rather than shown instantly.
    /// </summary>
    protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line) {
      long iGaruntee = GetBonusGuarantee() * GetTotalBetAmount(true);

      line.creditsWon = m_i64FreeSpinWinAmount + iFreeSpinWinOffset;

      if (line.creditsWon < iGaruntee) {
        _bBonusGaruntee = true;
        line.creditsWon = iGaruntee;
      }

      line.text = GetFreeSpinsPaidText(line.creditsWon);
      (this.pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).ShouldCountUpFreeSpinsInstantly = !_bBonusGaruntee;
      iFreeSpinWinOffset = 0;
      // The line always goes to reel set 0, whatever set is active.
      this.pListReelSets.At(0).AddWinningLine(line);
    }

    /// <summary>
    /// While a pending multiplier exists, an unforced cash-out first shows the warning and
    /// UpdateCashout calls back here later. A forced cash-out skips the warning but still
    /// broadcasts the award it would have earned before the base cash-out runs.
    /// </summary>
    protected override void DoCashOut(bool bForceCashOut) {
      // A second request while the warning is up is ignored.
      if (GetCurrentBonusID() == (int)SlotEnums.BonusRoundIDs.CASH_OUT_WARNING) {
        return;
      }

      _bForceCashOut = bForceCashOut;

      if (IsMultiplierActive() && !bForceCashOut) {
        _bExitToLobby = true;
        AddBonusIDToQueue((int)SlotEnums.BonusRoundIDs.CASH_OUT_WARNING, GetRelevantTaskQueue());
        CheckPayoutStatus();
      } else {
        if (bForceCashOut && _iHighestMultiplier > 0) {
          int iMultiplier = GetCashoutMultiplier(_iHighestMultiplier);

          if (iMultiplier > 0) {
            m_i64BonusWinAmount = _iLastSpunBet * iMultiplier;
            SlotEventDispatcher.Broadcast(new SlotEventSpecialAward(m_i64BonusWinAmount));
          }
        }

        base.DoCashOut(bForceCashOut);
      }
    }

    public override bool HasSpecialAwardPending() {
      return IsMultiplierActive();
    }

    /// <summary>
    /// At the maximum bet the base runs directly. Otherwise ShowCashOut either runs SetToMaxBet now
    /// and returns false, after which the base also runs, or defers it behind the warning.
    /// </summary>
    public override void DoMaxBet() {
      if (m_iBetPerLine == m_iMaxBetPerLine) {
        base.DoMaxBet();
      } else if (!ShowCashOut(SetToMaxBet)) {
        base.DoMaxBet();
      }
    }

    private void SetToMaxBet() {
      m_iPaylinesBetCount = m_iNumberOfPaylines;
      SetBetPerLine(m_iMaxBetPerLine);
    }

    public override void DoBetOneCredit() {
      ShowCashOut(base.DoBetOneCredit);
    }

    public override void DoBetOneLessCredit() {
      ShowCashOut(base.DoBetOneLessCredit);
    }

    /// <summary>
    /// Returns true when the action is deferred or dropped: the warning is already showing, in
    /// which case this callback is discarded, or a pending multiplier queues the warning. Returns
    /// false after running the callback immediately.
    /// </summary>
    protected bool ShowCashOut(CashOutDelegate cashOut_CallBack) {
      if (GetCurrentBonusID() == (int)SlotEnums.BonusRoundIDs.CASH_OUT_WARNING) {
        return true;
      }

      if (IsMultiplierActive()) {
        _bCashOut = true;
        _cashOut_CallBack = cashOut_CallBack;
        AddBonusIDToQueue((int)SlotEnums.BonusRoundIDs.CASH_OUT_WARNING, GetRelevantTaskQueue());
        CheckPayoutStatus();

        return true;
      } else {
        cashOut_CallBack();

        return false;
      }
    }

    /// <summary>
    /// Looks only at pending values (row 0), so a multiplier already in use on the current spin
    /// does not count.
    /// </summary>
    private bool IsMultiplierActive() {
      for (int i = 0; i < GetMultiplierCount(); i++) {
        if (_iMultipliers[0][i] > 1) {
          return true;
        }
      }

      return false;
    }

    #region regionerating

    /// <summary>
    /// Highlighted multipliers follow the payline renderer's scale, moving between their resting
    /// position and the screen centre. This cast needs the renderer to be a
    /// HydraSymbolScalingPaylineRenderer.
    /// </summary>
    public override void UpdateGame() {
      base.UpdateGame();

      this.sprite_ReelFrame.Update();

      _sprite_CashOut.Update();
      _sprite_CashOut_Award.Update();

      PhantomPoint newMidPoint;
      float currentScale = (paylineRenderer as HydraSymbolScalingPaylineRenderer).GetCurrentScale();
      for (int i = 0; i < _list_ActivePaylineMultipliers.Count; i++) {
        newMidPoint = PhantomUtil.InterpolatePointsGlobally(_list_PositionsMultipliers[i], point_CenterScreen, currentScale);
        _list_ActivePaylineMultipliers[i].SetMidPosition(newMidPoint);
        _list_ActivePaylineMultipliers[i].SetScale(currentScale);
      }

      for (int i = 0; i < GetMultiplierCount(); i++) {
        for (int j = 0; j < 2; j++) {
          _sprite_Multipliers[j][i].Update();
        }

        _sprite_ColorBars[i].Update();
      }

      UpdateCashout();
    }

    /// <summary>
    /// Once the award countup stops adjusting, the award stays on screen for 1000 and then fades
    /// over 250, with a 2000 dummy action as its hold. When those actions finish and no prompt is
    /// open, the deferred lobby exit or bet change runs.
    /// </summary>
    protected virtual void UpdateCashout() {
      if (_bCashOutTally) {
        if (!this.pSlotCelebrationManager.IsWinAmountAdjusting()) {
          float fAwardPopTime = 2000f;
          _bCashOutTally = false;
          _sprite_CashOut_Award.QueueFade(Time + (fAwardPopTime * 0.5f), 1, 0f, 250f);
          _sprite_CashOut_Award.QueueDummyAction(Time, fAwardPopTime);
        }
      } else if (_sprite_CashOut_Award.ActionsComplete() && !_bCashOut) {
        if (_bExitToLobby) {
          DoCashOut(_bForceCashOut);
        } else if (_cashOut_CallBack != null) {
          _cashOut_CallBack();
          _cashOut_CallBack = null;
        }
      }
    }

    #endregion

    #region region RenderingMethods

    /// <summary>
    /// Calls run in draw order.
    /// </summary>
    protected override void RenderGameLayers() {
      RenderReelPlateLayer();
      RenderGameLogoAndInfoBanners();

      RenderPreSymbolLayer();
      RenderSymbolsLayer();
      RenderSymbolOverlayLayer();

      RenderPaylineLayer();
      RenderPaylineOverlayLayer();

      RenderCreditAndBetInformation();
      RenderDashboardInformationText();
      RenderGameOverlay();

      RenderCelebrationWinMeters();
      RenderCelebrations();
      RenderChangeBetWarningInterface();
      RenderBorderLayer();
    }

    #region Reel Plate

    public override void RenderReelPlateLayer() {
      base.RenderReelPlateLayer();

      this.sprite_ReelFrame.Draw();
    }

    #endregion

    #region Symbols Overlay

    public override void RenderSymbolOverlayLayer() {
      base.RenderSymbolOverlayLayer();

      // Pending sprites and bars are drawn in a first pass and all active sprites in a second, so
      // every active multiplier is drawn after every pending one.
      for (int i = 0; i < GetMultiplierCount(); i++) {
        if (!USE_V2_ASSETS) {
          _sprite_ColorBars[i].Draw();
        }

        _sprite_Multipliers[0][i].Draw();
      }

      for (int i = 0; i < GetMultiplierCount(); i++) {
        _sprite_Multipliers[1][i].Draw();
      }
    }

    #endregion

    #region Payline Symbol Overlay
    public override void RenderPaylineOverlayLayer() {
      base.RenderPaylineOverlayLayer();
    }
    #endregion

    #region Game Overlay (Features)

    public override void RenderGameOverlay() {
      base.RenderGameOverlay();
      _sprite_CashOut.Draw();
      _sprite_CashOut_Award.Draw();
    }
    #endregion

    #endregion

    #region Cheats
    protected override void InitCheatWindow() {
      base.InitCheatWindow();

      // Test hooks: one leaves a single free spin remaining, and the other sets credits to exactly
      // the maximum total bet.
      pCheatWindow.AddCustomCheat("Kill Free Spins", CheatKillFreeSpins, applyToAllFreeSpins: true);
      pCheatWindow.AddCustomCheat("Kill Bank Roll", CheatKillBankRoll);
    }

    protected virtual void CheatKillFreeSpins(ButtonEvent e = null) {
      if (IsDoingFreeSpins) {
        this.m_iNumberOfFreeSpins = 1;
      }
    }

    protected virtual void CheatKillBankRoll(ButtonEvent e = null) {
      m_iCredits = GetMaxTotalBetAmount(true);
    }
    #endregion

    #region Interfaces

    /// <summary>
    /// Signature of the deferred bet-change actions held in _cashOut_CallBack.
    /// </summary>
    protected delegate void CashOutDelegate();

    #endregion
  }
}
