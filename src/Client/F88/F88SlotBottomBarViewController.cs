/*
 * The bottom bar of the slot screen. It connects slot interface events, client game-state messages
 * and the spin-start dispatcher to the spin button, win counter, paychart view, bet panel and XP
 * boost display. Start registers every listener, zeroes the win panel, puts the animator in Idle,
 * initialises the spin button and broadcasts that the bar exists; OnDestroy reverses this. The
 * back button is bound only after the slot has loaded and its popups are done, and it is unbound
 * when unloading starts. When unloading completes, the bar destroys itself. Spin starts outside
 * free spins play a fireball sized by the bet and add XP scaled by the active boost.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using RENNOTIA.Shared.Analytics;
using RENNOTIA.Foundation.Slot;
using DG.Tweening;

namespace RENNOTIA.Client.F88
{
  public class F88SlotBottomBarViewController : F88BaseBottomBarViewController
  {
    private const string HOME_BUTTON_NAME = "HomeButton";
    /// <summary>
    /// Timer key shared with F88SlotInfoController, which reads and deletes this timer when its
    /// back button hides the paycharts.
    /// </summary>
    public const string TIME_IN_PAYCHARTS_SCREEN = "TimeInPaychartsScreen";

    [SerializeField]
    private SpinButtonViewController    _spinButton             = null;

    [SerializeField]
    private Transform                   _specialFeature         = null;

    [SerializeField]
    private Transform _spinButtonRect = null;

    [SerializeField]
    private Countable                   _winPanelAmount         = null;

    [SerializeField]
    private Transform m_FireballEffectPosition = null;

    [SerializeField]
    private Transform m_CoinEffectPosition = null;

    [SerializeField]
    private RectTransform m_PayoutView = null;

    [SerializeField]
    private TotalBetToggle _totalBetPanel = null;

    [SerializeField]
    private ButtonCanvasGroup _rightStandButtons = null;

    public Transform SpecialFeatureTransform
    {
      get { return _specialFeature; }
    }

    public Transform    SpinButtonRect
    {
      get { return _spinButtonRect; }
    }

    /// <summary>
    /// Multiplier applied to the total bet when XP is added on spin start; 1 means no boost. Only
    /// activateXpBoost changes it.
    /// </summary>
    private float xpMultiplier = 1.0f;


    protected override void Start()
    {
      base.Start();

      registerListeners ();
      updateValuesManualy();

      SetAnimatorInitiateState ();

      this._spinButton.Init();

      this.Client.Broadcast(new SlotBottomBarCreatedEvent() { Controller = this });
    }

    protected override void OnDestroy()
    {
      this._spinButton.Deinit();
      unRegisterListeners ();
      base.OnDestroy();
    }

    protected override string GetBottomBarOrigin() { return "slot"; }

    /// <summary>
    /// The boost applies only when the last played game ID is a key in the boost dictionary. For
    /// example, multiplier 2 shows "X2" and doubles the XP gained on each spin.
    /// </summary>
    protected override void OnXpBoostStartEvent(F88XpBoostFeatureData data)
    {
      if (data != null && data.Boost != null)
      {
        if (data.Boost.GamesBoostDictionary.ContainsKey(this.Client.F88Player.LastGameId))
        {
            float multiplier = data.Boost.GamesBoostDictionary[this.Client.F88Player.LastGameId].Multiplier;
            activateXpBoost(true, multiplier);                 
        }
      }
    }

    /// <summary>
    /// Resets the multiplier to 1 and hides the boost objects, again only when the last game is in
    /// the boost dictionary.
    /// </summary>
    protected override void OnXpBoostEndEvent(F88XpBoostFeatureData data)
    {
      if (data != null && data.Boost != null)
      {
        if (data.Boost.GamesBoostDictionary.ContainsKey(this.Client.F88Player.LastGameId))
        {
            float multiplier = data.Boost.GamesBoostDictionary[this.Client.F88Player.LastGameId].Multiplier;
            activateXpBoost(false, 1);
        }       
      }
    }

    /// <summary>
    /// Only the bet arrows and the right-side buttons are toggled here.
    /// </summary>
    protected override void ToggleInput(bool toggle)
    {
      this._totalBetPanel.EnableDisableBetArrowToggles(toggle);
      this._rightStandButtons.ToggleInput(toggle);
    }

    public void HandleCheatButtonPressed()
    {
      // Turns cheats on only when the config allows it; this method never turns them off.
      if(this.Client.ConfigData.CanCheat) this.Client.Slots.Interface.CheatsEnabled = true;
    }

    public void DoSpin()
    {
      if(_spinButton == null)
      {
        return;
      }

      _spinButton.DoSpin();
    }

    /// <summary>
    /// Idle set and Paychart cleared is the state before any paychart has been opened.
    /// </summary>
    private void SetAnimatorInitiateState ()
    {
      _animator.SetBool ( BottomBarState.Idle.ToString(), true );
      _animator.SetBool ( BottomBarState.Paychart.ToString(), false );
    }

    private void activateXpBoost(bool isActive, float multiplier)
    {
      xpMultiplier = multiplier;

      foreach(GameObject go in this._xpBoostAditionalGameObjects)
      {
        go.SetActive(isActive);
      }

      // The label reads as in "X1.5" while active and is empty while inactive.
      this._xp_boostText.text = isActive ? string.Format("X{0}", multiplier) : string.Empty;
      this._xpBar.ChangeSprite(_boostedFillImage);
    }

    /// <summary>
    /// Sets the new state's bool without clearing the others, so callers clear Idle and Paychart
    /// first; the new state is then broadcast.
    /// </summary>
    private void stateChange ( BottomBarState state )
    {
      _animator.SetBool ( state.ToString()                  , true );

      SlotBottomBarUpdateEvent e = new SlotBottomBarUpdateEvent();
      e.BottomBarState = state;
      if ( e != null )
        this.Client.Broadcast( e );
    }

    private void updateValuesManualy()
    {
      // Shows a zero win when the bar starts, rather than whatever value the panel held.
      handleTotalWinUpdated ( 0 );
    }

    #region Handle Broadcast Data

    public void HandleBetIndexUpdated ( long index )
    {
      // The long index is narrowed to int before it is passed to the interface.
      this.Client.Slots.Interface.SetBet ( (int)index );
    }

    /*
    Any action that switches between one of the four sections on the left hand side of the screen, should close the XP Tooltip.

    Tapping the following should close the XP Tooltip when it is open (all but the first action will also navigate to another screen):

    Help Button
    Exit Button
    Autospin
    Both spin buttons (home and right)
    */
    public virtual void OnHelpButtonClicked()
    {
      CloseToggleXPTooltip(isImmediately: true);
      this.Client.Slots.Interface.ShowHelp();
      SendInfoButtonClickedAnalyticsEvent();

      // F88SlotInfoController reads and deletes this timer when its back button hides help, and
      // uses it as the time_in_screen analytics value.
      this.Client.CountingService.StartNewTimer(TIME_IN_PAYCHARTS_SCREEN);

    }

    public void ClosePayoutWindow()
    {
      // Hiding the payout view happens only here; leaving the paycharts does not hide it.
      m_PayoutView.gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns to the lobby, but ignores the press while auto spinning, while the spin state is
    /// anything other than Idle, or while paycharts are shown.
    /// </summary>
    public void HandleHomeButtonPressed()
    {
      #region Dont Do Anything When Condition Questions

      // disable the back button if we're auto spinning
      if (this.Client.Slots.Interface.IsAutoSpinning)
      {
        return;
      }

      // also ignore the press while a spin is in progress
      if((this.Client.Slots.Interface.SpinState != RENNOTIA.Foundation.Slot.SGSlotGameSpinState.Idle) || (this.Client.Slots.Interface.IsViewingPaycharts)) //or if we are on paycharts
      {
        return;
      }

      #endregion

      #region Lobby Entry Point

      System.Collections.Generic.Dictionary<string, object> returnToLobbyParams = new System.Collections.Generic.Dictionary<string, object>()
      {
        { "origin" , "slot_backtolobby_button"},
        { "button" , HOME_BUTTON_NAME}
      };

      this.Client.GameActionsService.GoToLobby(this.Client.LobbyManager.GetLobbyID(true), this.Client.F88Player.LastGameId, returnToLobbyParams);

      #endregion
    }

    private void handleTotalWinUpdated(long amount)
    {
      // Integer division by 100 drops the remainder, so 12345 is shown as 123.
      _winPanelAmount.UpdateNumber( amount / 100, 0);
    }

    private void OnSpecialAward(long amount, UnityEngine.Events.UnityAction action )
    {
      // Plays only the coin burst at its marker, and does nothing while the client state is
      // unloading.
      if(this.Client.GetCurrentState().IsUnloading()) return;

      this.Client.ScreenEffects.PlayEffect(
          type: F88ScreenEffects.EffectType.Coin_Explosion,
          position: m_CoinEffectPosition.position
      );
    }

    private void handleViewingPaychartsUpdated ( bool isViewing )
    {
      // Both bools are cleared first so that stateChange leaves exactly one of them set.
      _animator.SetBool ( BottomBarState.Idle.ToString(), false);
      _animator.SetBool (BottomBarState.Paychart.ToString(), false);

      if (isViewing)
      {
        // The payout view is shown when paycharts open; ClosePayoutWindow is what hides it.
        m_PayoutView.gameObject.SetActive (true);
        stateChange ( BottomBarState.Paychart );
      }

      else
      {
        stateChange ( BottomBarState.Idle );
      }
    }

    #region Handle Spin Start Event
    private void onSpinStarted( SlotEvent e )
    {
      // don't play the effect during free spins
      if(this.Client.Slots.Interface.IsDoingFreeSpins)
      {
        return;
      }

      // BinarySearch needs BetAmounts sorted ascending. A match gives its zero-based index, so
      // betIndex is 1-based. If BetPerLine is not in the array, the result is the negative
      // complement of its insertion point; for example, -3 gives betIndex -2.
      var idx = System.Array.BinarySearch(
        this.Client.Slots.Interface.BetAmounts,
        this.Client.Slots.Interface.BetPerLine
      );

      this.Client.ScreenEffects.PlayEffect(
        type: F88ScreenEffects.EffectType.Fireball,
        position: m_FireballEffectPosition.position,
        betIndex: idx + 1,
        betLevel: this.Client.Slots.Interface.BetAmounts.Length
      );

      // XP is the total bet times the multiplier, truncated. A bet of 250 with a 1.5 boost adds
      // 375, while a bet of 5 with the same boost adds 7.
      long xpToAdd = (long)(this.Client.Slots.Interface.TotalBet * xpMultiplier);
      this.Client.F88Player.Xp.Value += xpToAdd;
    }

    /// <summary>
    /// Plays the same fireball without the free-spin check or any XP gain, using a fixed bet level
    /// of 35.
    /// </summary>
    public void TestOnSpinStarted()
    {


      var idx = System.Array.BinarySearch(
        this.Client.Slots.Interface.BetAmounts,
        this.Client.Slots.Interface.BetPerLine
      );

      this.Client.ScreenEffects.PlayEffect(
        type: F88ScreenEffects.EffectType.Fireball,
        position: m_FireballEffectPosition.position,
        betIndex: idx + 1,
        betLevel: 35/*all the slot amount*/
      );
    }
    #endregion

    private void handleEnableInput ()
    {
      // Input stays disabled while a spin is still running; the same check guards the warning
      // decision below.
      if ( this.Client.Slots.Interface.IsSpinning == true )
        return;

      this.ToggleInput(true);
    }

    private void handleWarningDecision ( SlotEventChangeBetWarningDecision data )
    {
      if ( this.Client.Slots.Interface.IsSpinning == true )
        return;

      this.ToggleInput(true);
    }

    /// <summary>
    /// This handler is also bound to the veto event, so a veto disables input as well.
    /// </summary>
    private void handleDisableInput ()
    {
      this.ToggleInput(false);
    }

    #endregion

    private void onInsufficientFundsEvent()
    {
      // Running out of funds stops any auto spin in progress.
      this.Client.Slots.Interface.StopAutoSpinning();
    }

    /// <summary>
    /// Each subscription here has a matching removal in unRegisterListeners, so add both together
    /// when adding a new one. Client messages are added with uint.MaxValue as the second argument.
    /// </summary>
    private void registerListeners ()
    {
      this.Client.Slots.Interface.OnSpecialAward.AddListener ( OnSpecialAward );
      this.Client.Slots.Interface.OnWinAmountUpdated.AddListener ( handleTotalWinUpdated );
      this.Client.Slots.Interface.OnInsufficentFunds.AddListener(onInsufficientFundsEvent);
      this.Client.Slots.Interface.OnIsViewingPaychartsUpdated.AddListener ( handleViewingPaychartsUpdated );
      this.Client.Slots.Interface.OnEnableInput.AddListener ( handleEnableInput );
      this.Client.Slots.Interface.OnWarningDecision.AddListener(handleWarningDecision);
      this.Client.Slots.Interface.OnDisableInput.AddListener ( handleDisableInput );
      this.Client.Slots.Interface.OnVetoHasBeenCalled.AddListener ( handleDisableInput );
      this.Client.Add<LobbyGameState.LoadStarted>(OnLobbyLoadStarted, uint.MaxValue);
      this.Client.Add<SlotGameState.SlotFinishLoadingWithDelay>(HandleSlotLoaded, uint.MaxValue);
      this.Client.Add<SlotGameState.UnloadStarted>(OnSlotUnloadStarted, uint.MaxValue);
      this.Client.Add<SlotGameState.UnloadCompleted>(OnSlotUnloadCompleted, uint.MaxValue);

      // subscribe to spin start event
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED, this.onSpinStarted);
    }

    private void unRegisterListeners()
    {
      this.Client.Slots.Interface.OnSpecialAward.RemoveListener(OnSpecialAward);
      // Teardown also closes the paycharts, passing a new empty slot event.
      this.Client.Slots.Interface.HandleClosePaycharts( new SlotEvent() );
      this.Client.Slots.Interface.OnWinAmountUpdated.RemoveListener( handleTotalWinUpdated );
      this.Client.Slots.Interface.OnInsufficentFunds.RemoveListener(onInsufficientFundsEvent);
      this.Client.Slots.Interface.OnIsViewingPaychartsUpdated.RemoveListener(handleViewingPaychartsUpdated);
      this.Client.Slots.Interface.OnEnableInput.RemoveListener(handleEnableInput);
      this.Client.Slots.Interface.OnWarningDecision.RemoveListener(handleWarningDecision);
      this.Client.Slots.Interface.OnDisableInput.RemoveListener ( handleDisableInput );
      this.Client.Slots.Interface.OnVetoHasBeenCalled.RemoveListener ( handleDisableInput );
      this.Client.Remove<LobbyGameState.LoadStarted>(OnLobbyLoadStarted);
      this.Client.Remove<SlotGameState.SlotFinishLoadingWithDelay>(HandleSlotLoaded);
      this.Client.Remove<SlotGameState.UnloadStarted>(OnSlotUnloadStarted);
      this.Client.Remove<SlotGameState.UnloadCompleted>(OnSlotUnloadCompleted);

      // unsubscribe from spin start event
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_STARTED, this.onSpinStarted);
    }

    /// <summary>
    /// The back button is not bound here. Instead, this adds a listener that waits until the
    /// post-load popups have finished.
    /// </summary>
    private void HandleSlotLoaded(SlotGameState.SlotFinishLoadingWithDelay eventData)
    {
      this.Client.Add<F88CompletedShowingPopupsEvent>(HandleCompleteShowingPopup, uint.MaxValue);
    }

    private void OnSlotUnloadStarted(SlotGameState.UnloadStarted eventData)
    {
      ToggleInput(false);
      // Unbinding the back button here means it cannot start lobby navigation during the unload.
      this.Client.Remove<F88BackButtonPressEvent>(onBackPressed);
    }

    private void OnSlotUnloadCompleted(SlotGameState.UnloadCompleted eventData)
    {
      // Destroying the bar triggers OnDestroy, which unregisters all listeners.
      Destroy(gameObject);
    }

    private void onBackPressed(F88BackButtonPressEvent backButtonPressEvent)
    {
      // The event is cancelled through the client before the press is treated as a home button
      // press, with the same guards.
      this.Client.Cancel(backButtonPressEvent);

      HandleHomeButtonPressed();
    }

    private void HandleCompleteShowingPopup (F88CompletedShowingPopupsEvent data )
    {
      // Removes itself so it runs only once, then binds the back button with int.MaxValue as the
      // second argument.
      this.Client.Remove<F88CompletedShowingPopupsEvent>(HandleCompleteShowingPopup);
      this.Client.Add<F88BackButtonPressEvent>(onBackPressed, int.MaxValue);
    }

    #region Sender Methods
    /// <summary>
    /// Broadcasts a client analytics event carrying the current location and, when Redshift is
    /// enabled, also sends the matching analytics event ID.
    /// </summary>
    private void SendInfoButtonClickedAnalyticsEvent()
    {
      var ev = new F88AnalyticsEvent("BottomBarSlotInfoBttnClicked");
      ev.SetProperty("location", this.Client.AnalyticsService.Location);
      this.Client.Broadcast(ev);

      if(this.Client.AnalyticsService.RedshiftEnabled) this.Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.BottomBarSlotInfoBttnClicked);
    }

    #endregion

    /// <summary>
    /// Broadcast by stateChange each time the bar's state changes.
    /// </summary>
    public class SlotBottomBarUpdateEvent
    {
      public BottomBarState BottomBarState;
    }

    /// <summary>
    /// Broadcast once from Start so that listeners can get a reference to the controller.
    /// </summary>
    public class SlotBottomBarCreatedEvent
    {
      public F88SlotBottomBarViewController Controller;
    }

    /// <summary>
    /// The enum names double as animator bool parameter names through ToString, so renaming a value
    /// means renaming the animator parameter too.
    /// </summary>
    public enum BottomBarState
    {
      Idle,
      Hidden,
      Paychart
    }
  }
}
