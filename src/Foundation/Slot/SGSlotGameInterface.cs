using RENNOTIA.Foundation.Slot;
using UnityEngine;
using UnityEngine.Events;
using System;
using System.Collections;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// This class is the main entry point for slot games.  It contains all logic for interacting with the
    /// generic parts of slot games.  It requires a different controller object passed in to handle all
    /// non-common (generic) logic and user interface interaction.
    /// </summary>
    public class SGSlotGameInterface : SlotGameInterface
    {
        #region Private Fields

        private const long DEFAULT_BET = 10000;

        private static readonly long[] DEFAULT_BET_AMOUNTS_PENNIES = new long[]
        {
            10,
            25,
            50,
            100,
            200,
            500,
            1000,
            1500,
            2000,
            2500,
            5000,
            10000,
            15000,
            20000,
            25000,
            30000,
            50000,
            75000,
            100000,
            150000,
            200000,
            250000,
            300000,
            350000,
            400000,
            450000,
            500000,
            550000,
            600000,
            650000,
            700000,
            750000,
            800000,
            850000,
            900000,
            950000,
            1000000,
            1050000,
            1100000,
            1150000,
            1200000,
            1250000,
            1300000,
            1350000,
            1400000,
            1450000,
            1500000,
            1550000,
            1600000,
            1650000
        };

        private SGSlotGameState _state = SGSlotGameState.Normal;
        private int _iScriptedSpinIndex = 0;
        private List<ScriptedSpin> _scriptedSpins;
        private SGSlotGameSpinState _spinState = SGSlotGameSpinState.Idle;
        private Dictionary<string, PhantomAssetBundle> _assetBundles = null;

        #endregion

        #region Inspector Controlled Properties

        /// <summary>
        /// Name of the math document in use.
        /// </summary>
        public string MathDocName { get; private set; }

        /// <summary>
        /// Whether or not the slot game interface handles input.
        /// </summary>
        public bool InputEnabled { get; protected set; }

        /// <summary>
        /// Shortcut property for making credits account be in cash instead of credits.
        /// </summary>
        /// <value><c>true</c> if display results in cash; otherwise, <c>false</c>.</value>
        public bool DisplayResultsInCash
        {
            set { ShowAsCash = value; }
        }


        #endregion

        #region Public Properties

        /// <summary>
        /// Whether or not the slot game is loaded and ready for user input.
        /// </summary>
        public bool IsLoaded
        {
            get { return this.Slot != null; }
        }

        /// <summary>
        /// Whether or not the slot game is enabled (in addition to is loaded).
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Whether or not the game is visible to the user.
        /// </summary>
        public bool Visible { get; set; }

        /// <summary>
        /// Accumulated winnings from a series of spins.
        /// Note that unlike Bankroll, this value is not initialized to zero,
        /// but is explicitely set to zero at the start of a seies of bets.
        /// </summary>
        public long AccumulatedPayout { get; protected set; }

        /// <summary>
        /// The seed that was used in the previous slot spin.
        /// </summary>
        public string LastSeedUsed { get; protected set; }

        /// <summary>
        /// The save state used in the previous spin.
        /// </summary>
        public string SlotSaveState { get; protected set; }

        /// <summary>
        /// Progress of the load process. Progress: 0 - 1.0
        /// </summary>
        public float LoadProgress { get; protected set; }

        /// <summary>
        /// Cameras present before the slot was loaded. Input over them is not handled by the slot.
        /// </summary>
        public Camera[] NonSlotCameras { get; protected set; }

        /// <summary>
        /// Interaction with game specific code/props/gui/etc. Holds all slot specific game objects, etc.
        /// </summary>
        public SlotGame Slot { get; protected set; }

        /// <summary>
        /// The current slot id. Will be null when no slot is loaded.
        /// </summary>
        public int? ActiveSlotID { get; protected set; }

        /// <summary>
        /// Current state of the state machine.
        /// </summary>
        public SGSlotGameState State
        {
            // Returns the backing field, so while OnStateChanged listeners run the old state is
            // still what this reports.
            get { return _state; }

            private set
            {
                if (value != this.State)
                {
                    // The event fires before the field is written, so listeners receive (new, old)
                    // but reading State inside a listener still gives the old value. Writing the
                    // field first would change what listeners observe.
                    OnStateChanged.Invoke(value, _state);
                    _state = value;
                }
            }
        }

        /// <summary>
        /// The spin state of this game. Very similar to <see cref="SGSlotGameState"/> but
        /// works in conjunction with the state machine state.
        /// </summary>
        public SGSlotGameSpinState SpinState
        {
            get { return _spinState; }

            private set
            {
                if (value != this.SpinState)
                {
                    // Unlike State, the field is written before the event fires, so listeners
                    // reading SpinState see the new value.
                    _spinState = value;
                    OnSpinStateChanged.Invoke(value);
                }
            }
        }

        #endregion

        #region Public Properties With Events

        public override long Bankroll
        {
            protected set
            {
                // Setting the same amount again raises no event; this holds for all the property
                // setters below.
                if (value != base.Bankroll)
                {
                    base.Bankroll = value;
                    OnBankrollUpdated.Invoke(value);
                }
            }
        }

        public override long BetPerLine
        {
            protected set
            {
                if (value != base.BetPerLine)
                {
                    // Save values currently.

                    bool maxBet = IsMaxBet;
                    // Both flags are read before the base value changes so they can be compared
                    // afterwards. Only a flag that actually flipped is broadcast, which avoids
                    // redundant max/min bet notifications on every bet step.
                    bool minBet = IsMinBet;

                    // Set the new values.

                    base.BetPerLine = value;
                    // This fires before the max/min flag events, so listeners of this event still
                    // see the earlier flag events unsent.
                    OnBetPerLineUpdated.Invoke(value);

                    // Determine if the maxBet/minBet values have chanbed. If so, broadcast.

                    if (maxBet != IsMaxBet)
                    {
                        OnIsMaxBetUpdated.Invoke(IsMaxBet);
                    }

                    if (minBet != IsMinBet)
                    {
                        OnIsMinBetUpdated.Invoke(IsMinBet);
                    }
                }
            }
        }

        public override long TotalBet
        {
            protected set
            {
                if (value != base.TotalBet)
                {
                    base.TotalBet = value;
                    OnTotalBetUpdated.Invoke(value);
                }
            }
        }

        public override long WinAmount
        {
            protected set
            {
                if (value != base.WinAmount)
                {
                    base.WinAmount = value;
                    OnWinAmountUpdated.Invoke(value);
                }
            }
        }

        public override int PlayedPaylines
        {
            protected set
            {
                if (value != base.PlayedPaylines)
                {
                    base.PlayedPaylines = value;
                    OnPlayedPaylinesUpdated.Invoke(value);
                }
            }
        }

        public override int TotalPaylines
        {
            protected set
            {
                if (value != base.TotalPaylines)
                {
                    base.TotalPaylines = value;
                    OnTotalPaylinesUpdated.Invoke(value);
                }
            }
        }

        public override bool IsDoingFreeSpins
        {
            protected set
            {
                if (value != base.IsDoingFreeSpins)
                {
                    base.IsDoingFreeSpins = value;

                    // The state machine is recomputed before OnIsDoingFreeSpinsUpdated fires, so
                    // listeners of that event already see the new State.
                    UpdateState();

                    OnIsDoingFreeSpinsUpdated.Invoke(value);
                }
            }
        }

        public override int? FreeSpinsRemaining
        {
            protected set
            {
                // Need to check because the value is null if there are no free spins.
                if (value != base.FreeSpinsRemaining)
                {
                    // Both null and equal counts count as unchanged, so going from null to null
                    // raises nothing, while a change between null and a number does.
                    base.FreeSpinsRemaining = value;
                    OnFreeSpinsRemainingUpdated.Invoke(value);
                }
            }
        }

        public override string LeftMessage
        {
            protected set
            {
                if (value != base.LeftMessage)
                {
                    base.LeftMessage = value;
                    OnLeftMessageUpdated.Invoke(value);
                }
            }
        }

        public override string CenterMessage
        {
            protected set
            {
                if (value != base.CenterMessage)
                {
                    base.CenterMessage = value;
                    OnCenterMessageUpdated.Invoke(value);
                }
            }
        }

        public override string RightMessage
        {
            protected set
            {
                if (value != base.RightMessage)
                {
                    base.RightMessage = value;
                    OnRightMessageUpdated.Invoke(value);
                }
            }
        }

        public override bool DashboardEnabled
        {
            protected set
            {
                if (value != base.DashboardEnabled)
                {
                    base.DashboardEnabled = value;
                    OnDashboardEnabledUpdated.Invoke(value);
                }
            }
        }

        public override bool IsAutoSpinning
        {
            protected set
            {
                if (value != base.IsAutoSpinning)
                {
                    base.IsAutoSpinning = value;

                    // Recomputed before the event fires, as with the free-spin flag, so State is
                    // current inside listeners.
                    UpdateState();

                    OnIsAutoSpinningUpdated.Invoke(value);
                }
            }
        }

        public override int AutoSpinsRemaining
        {
            protected set
            {
                if (value != base.AutoSpinsRemaining)
                {
                    base.AutoSpinsRemaining = value;
                    OnAutoSpinsRemainingUpdated.Invoke(value);
                }
            }
        }

        public override bool IsViewingPaycharts
        {
            protected set
            {
                if (value != base.IsViewingPaycharts)
                {
                    base.IsViewingPaycharts = value;

                    // Recomputed before the event fires; whether Paycharts or PaychartsEnabled is
                    // chosen depends on EnableDuringPaychartViewing at this moment.
                    UpdateState();

                    OnIsViewingPaychartsUpdated.Invoke(value);
                }
            }
        }

        public override bool IsSpinning
        {
            protected set
            {
                if (value != base.IsSpinning)
                {
                    base.IsSpinning = value;
                    // Spin state follows this flag: true moves to Spinning, false moves to
                    // SpinningEnded, never straight back to Idle. Idle is only set after spin
                    // submission.
                    SpinState = value
                        ? SGSlotGameSpinState.Spinning
                        : SGSlotGameSpinState.SpinningEnded;

                    OnIsSpinningUpdated.Invoke(value);
                }
            }
        }

        public override bool IsSpinInProgress
        {
            protected set
            {
                if (value != base.IsSpinInProgress)
                {
                    base.IsSpinInProgress = value;
                    OnIsSpinInProgressUpdated.Invoke(value);
                }
            }
        }

        public override bool IsDoingSkillStop
        {
            protected set
            {
                if (value != base.IsDoingSkillStop)
                {
                    base.IsDoingSkillStop = value;
                    // Starting a skill stop moves to SkillStopping, but ending it leaves the spin
                    // state as it was; a later IsSpinning change is what moves it on.
                    SpinState = value
                        ? SGSlotGameSpinState.SkillStopping
                        : SpinState;

                    OnIsDoingSkillStopUpdated.Invoke(value);
                }
            }
        }

        public override bool UseBonusDashboard
        {
            set
            {
                if (value != base.UseBonusDashboard)
                {
                    base.UseBonusDashboard = value;

                    // Recomputed before the event fires so the Bonus state is already in place for
                    // listeners.
                    UpdateState();

                    OnUseBonusDashboardUpdated.Invoke(value);
                }
            }
        }

        public override bool IsDashboardVisible
        {
            set
            {
                if (value != base.IsDashboardVisible)
                {
                    base.IsDashboardVisible = value;

                    if (OnIsDashboardVisibleUpdated != null)
                        OnIsDashboardVisibleUpdated.Invoke(value);
                }
            }
        }

        #endregion

        #region Public Delegate Events

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires off when the Bankroll variable changes.
        /// </summary>
        public UnityEvent<long> OnBankrollUpdated { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires off when the BetPerLine variable changes.
        /// </summary>
        public UnityEvent<long> OnBetPerLineUpdated { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires off when the TotalBet variable changes.
        /// </summary>
        public UnityEvent<long> OnTotalBetUpdated { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires off when the WinAmount variable changes.
        /// </summary>
        public UnityEvent<long> OnWinAmountUpdated { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires off when the PlayedPaylines variable changes.
        /// </summary>
        public UnityEvent<int> OnPlayedPaylinesUpdated { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires off when the TotalPaylines variable changes.
        /// </summary>
        public UnityEvent<int> OnTotalPaylinesUpdated { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires off when the FreeSpinsRemaining variable changes.
        /// </summary>
        public UnityEvent<int?> OnFreeSpinsRemainingUpdated { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires off when the AutoSpinsRemaining variable changes.
        /// </summary>
        public UnityEvent<int> OnAutoSpinsRemainingUpdated { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Whenever the Slot game enters into a BonusTrigger state and begins playing the bonus.
        /// </summary>
        public UnityEvent<int> OnBonusStarted { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Whenever the Slot game enters into a FreeSpins triggered state and begins playing free spins.
        /// </summary>
        public UnityEvent<int> OnFreeSpinsTriggered { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Triggered when denom has changed
        /// </summary>
        public UnityEvent<int> OnDenomChange { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Triggered when the load progress has been updated.
        /// </summary>
        public UnityEvent<float> OnLoadProgress { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires off when the Message (Left) variable changes.
        /// </summary>
        public UnityEvent<string> OnLeftMessageUpdated { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires off when the Message (Center) variable changes.
        /// </summary>
        public UnityEvent<string> OnCenterMessageUpdated { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires off when the Message (Right) variable changes.
        /// </summary>
        public UnityEvent<string> OnRightMessageUpdated { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Triggered when the slot wants to display a message in the dash.
        /// </summary>
        public UnityEvent<string> OnSetDashText { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires off when the IsDoingFreeSpins variable changes.
        /// </summary>
        public UnityEvent<bool> OnIsDoingFreeSpinsUpdated { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires off when the DashboardEnabled variable changes.
        /// </summary>
        public UnityEvent<bool> OnDashboardEnabledUpdated { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires off when the IsAutoSpinning variable changes.
        /// </summary>
        public UnityEvent<bool> OnIsAutoSpinningUpdated { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires off when the IsViewingPaychart variable changes.
        /// </summary>
        public UnityEvent<bool> OnIsViewingPaychartsUpdated { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires off when the IsSpinning variable changes.
        /// </summary>
        public UnityEvent<bool> OnIsSpinningUpdated { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires off when the IsSpinInProgress variable changes.
        /// </summary>
        public UnityEvent<bool> OnIsSpinInProgressUpdated { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires off when the IsDoingSkillStop variable changes.
        /// </summary>
        public UnityEvent<bool> OnIsDoingSkillStopUpdated { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires off when the UseBonusDashboard variable changes.
        /// </summary>
        public UnityEvent<bool> OnUseBonusDashboardUpdated { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires off when the IsDashboardVisible variable changes.
        /// </summary>
        public UnityEvent<bool> OnIsDashboardVisibleUpdated { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires off when the isMaxBet variable changes.
        /// </summary>
        public UnityEvent<bool> OnIsMaxBetUpdated { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires off when the isMinBet variable changes.
        /// </summary>
        public UnityEvent<bool> OnIsMinBetUpdated { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires off when the spin has been submitted.
        /// </summary>
        public UnityEvent<bool> OnSpinSubmitted { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Triggered when a slot game is about to load and called OnLoadComplete().
        /// Use this to set the orientation.
        /// </summary>
        public UnityEvent<bool> OnSlotOrientationLoading { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Triggered when a slot game is released and OnLoadComplete() should be called.
        /// Use this to set the orientation.
        /// </summary>
        public UnityEvent<bool> OnSlotOrientationReleased { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Triggered when the slot wants to display the balance in the dash in cash.
        /// false to display in credits.
        /// </summary>
        public UnityEvent<bool> OnToggleShowCashCredits { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Triggered when an exception has been raised during loading.
        /// </summary>
        public UnityEvent<Exception> OnLoadException { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Triggered when an exception has been raised during play.
        /// </summary>
        public UnityEvent<Exception> OnPlayingException { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Triggered when a spin should be submitted.
        /// <para>This should be handled by the top level state
        /// and then pass SubmitSpinCompleted as a callback parameter.</para>
        /// </summary>
        public UnityEvent<UnityAction<bool>> OnDoSubmitSpin { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Triggered when the spin has been analyzed.
        /// </summary>
        public UnityEvent<HydraSlotAnalytics> OnSpinAnalyticsRecorded { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires when the game wants to festively display the win for a line.
        /// </summary>
        public UnityEvent<SlotLinePay> OnLinePayout { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires when the game wants to festively display an individual scatter payout.
        /// </summary>
        public UnityEvent<SlotScatterPay> OnScatterPayout { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires when the game wants to festively display the win for a set of lines.
        /// </summary>
        public UnityEvent<SlotPayout> OnPayout { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Fires when the game starts and the type of spin is communicated.
        /// </summary>
        public UnityEvent<SlotEventSpinStarted> OnSpinStarted { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Provides feedback to a cashout attempt.
        /// </summary>
        public UnityEvent<SlotEventCashOut> OnCashoutResponse { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Provides feedback to a vetoed cashout attempt.
        /// </summary>
        public UnityEvent<SlotEventCashOut> OnCashoutVeto { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Provides feedback to a bonus end.
        /// </summary>
        public UnityEvent<SlotEventBonusEnded> OnBonusEnded { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Provides feedback that the game is in an idle state.
        /// </summary>
        public UnityEvent<SlotEventReadyForNewSpin> OnReadyForNewSpin { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Provides feedback to a bonus info request.
        /// </summary>
        public UnityEvent<SlotEventDashInfo> OnDashInfo { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Provides feedback to a free spins start.
        /// </summary>
        public UnityEvent<SlotEventFreeSpinsStarted> OnFreeSpinsStarted { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Provides feedback to a free spins end.
        /// </summary>
        public UnityEvent<SlotEventFreeSpinsEnded> OnFreeSpinsEnded { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Provides feedback to callers to handle information that that a warning for bet change was made.
        /// </summary>
        public UnityEvent<SlotEventChangeBetWarningDecision> OnWarningDecision { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Provides feedback to callers to handle information that a new winning line should be shown by the game.
        /// </summary>
        public UnityEvent<SlotEventShowWinningLine> OnNewWinningLine { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Provides feedback to a special award being issued.
        /// Param is the special award amount.
        /// </summary>
        /// <example>
        ///     public void HandleSpecialAward(long awardAmount, Action Callback)
        ///     {
        ///     // Callback must be called when the special award sequence has finished.
        ///     Callback();
        ///     }
        /// </example>
        public UnityEvent<long, UnityAction> OnSpecialAward { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Provides feedback to a special award being he spin correction.
        /// Param is the delta of the correction amount.
        /// </summary>
        /// <example>
        ///     public void HandleSpinCorrection(long awardAmount, Action Callback)
        ///     {
        ///     // Callback must be called when the special award sequence has finished.
        ///     Callback();
        ///     }
        /// </example>
        public UnityEvent<long, UnityAction> OnSpinCorrection { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Triggered when a spin has ended.
        /// </summary>
        public UnityEvent OnSpinEnded { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Triggered when the user does not have enough funds to play this game at this bet level.
        /// </summary>
        public UnityEvent OnInsufficentFunds { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Triggered when the user has requested a cash out when they are unable to participate in the round.
        /// </summary>
        public UnityEvent OnCashoutRequest { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Triggered when the special award callback has been called.
        /// </summary>
        public UnityEvent OnSpecialAwardAcknowledged { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Triggered when the spin correction callback has been called.
        /// </summary>
        public UnityEvent OnSpinCorrectionAcknowledged { get; private set; }

        /// <summary>
        ///  <para>UNITY EVENT</para>
        /// Triggered when the paychart view state is processed.
        /// </summary>
        public UnityEvent OnShowPaycharts { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Triggered when the paychart close state is processed.
        /// </summary>
        public UnityEvent OnClosePaycharts { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Triggered when the a veto has been processed.
        /// </summary>
        public UnityEvent OnVetoHasBeenCalled { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Triggered when the winning lines should be cleared.
        /// </summary>
        public UnityEvent OnClearWinningLines { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Triggered when the game has finished loading.
        /// </summary>
        public UnityEvent OnFinishedLoading { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Triggered when the game is told by the service that it can handle input.
        /// </summary>
        public UnityEvent OnEnableInput { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Triggered when the game is told by the service that it can NOT handle input.
        /// </summary>
        public UnityEvent OnDisableInput { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Triggered when the slot game has started loading.
        /// </summary>
        public UnityEvent OnLoadStarted { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Triggered when the slot game has fully loaded.
        /// </summary>
        public UnityEvent OnLoaded { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Triggered When the game state changes.
        /// </summary>
        public UnityEvent<SGSlotGameState, SGSlotGameState> OnStateChanged { get; private set; }

        /// <summary>
        /// <para>UNITY EVENT</para>
        /// Triggered when the spin state changes for the game.
        /// </summary>
        public UnityEvent<SGSlotGameSpinState> OnSpinStateChanged { get; private set; }

        #endregion

        #region General Unity Event Containers

        private class BoolEvent : UnityEvent<bool>
        {
        }

        private class IntEvent : UnityEvent<int>
        {
        }

        private class NullableIntEvent : UnityEvent<int?>
        {
        }

        private class FloatEvent : UnityEvent<float>
        {
        }

        private class LongEvent : UnityEvent<long>
        {
        }

        private class StringEvent : UnityEvent<string>
        {
        }

        private class SeedEvent : UnityEvent<SD.Seed>
        {
        }

        private class StateChangeEvent : UnityEvent<SGSlotGameState, SGSlotGameState>
        {
        }

        private class SpinStateChangeEvent : UnityEvent<SGSlotGameSpinState>
        {
        }

        private class LoadExceptionEvent : UnityEvent<Exception>
        {
        }

        private class SubmitSpinEvent : UnityEvent<UnityAction<bool>>
        {
        }

        private class LinePayEvent : UnityEvent<SlotLinePay>
        {
        }

        private class ScatterPayEvent : UnityEvent<SlotScatterPay>
        {
        }

        private class PayoutEvent : UnityEvent<SlotPayout>
        {
        }

        private class SpecialAwardEvent : UnityEvent<long, UnityAction>
        {
        }

        private class SpinCorrectionEvent : UnityEvent<long, UnityAction>
        {
        }

        private class SpinAnalyticsEvent : UnityEvent<HydraSlotAnalytics>
        {
        }

        private class BonusEndedEvent : UnityEvent<SlotEventBonusEnded>
        {
        }

        private class DashInfoEvent : UnityEvent<SlotEventDashInfo>
        {
        }

        private class FreeSpinsStartedEvent : UnityEvent<SlotEventFreeSpinsStarted>
        {
        }

        private class FreeSpinsEndedEvent : UnityEvent<SlotEventFreeSpinsEnded>
        {
        }

        private class WarningDecisionEvent : UnityEvent<SlotEventChangeBetWarningDecision>
        {
        }

        private class ShowWinningLineEvent : UnityEvent<SlotEventShowWinningLine>
        {
        }

        private class SpinStartedEvent : UnityEvent<SlotEventSpinStarted>
        {
        }

        private class CashoutResponseEvent : UnityEvent<SlotEventCashOut>
        {
        }

        private class ReadyForNewSpinEvent : UnityEvent<SlotEventReadyForNewSpin>
        {
        }
        #endregion
        #region Private State Machine Methods

        protected virtual void UpdateState()
        {
            // The checks form a priority order: bonus dashboard beats free spins, which beat
            // paycharts, which beat auto spin. With several flags set at once only the first match
            // wins, so reordering these branches changes which state is reported.
            if (UseBonusDashboard)
            {
                State = SGSlotGameState.Bonus;
            }
            else if (IsDoingFreeSpins)
            {
                State = SGSlotGameState.FreeSpin;
            }
            else if (IsViewingPaycharts)
            {
                // Paychart viewing splits in two depending on whether the game stays usable while
                // the charts are shown.
                State = EnableDuringPaychartViewing
                    ? SGSlotGameState.PaychartsEnabled
                    : SGSlotGameState.Paycharts;
            }
            else if (IsAutoSpinning)
            {
                State = SGSlotGameState.AutoSpin;
            }
            else
            {
                // Normal is reached only when none of the four flags is set.
                State = SGSlotGameState.Normal;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Every public event is created here, so all of them are non-null after construction and
        /// Invoke can be called without null checks. Must run before AddListeners, which subscribes
        /// to two of them.
        /// </summary>
        private void InitializeEvents()
        {
            OnBankrollUpdated = new LongEvent();
            OnBetPerLineUpdated = new LongEvent();
            OnTotalBetUpdated = new LongEvent();
            OnWinAmountUpdated = new LongEvent();
            OnPlayedPaylinesUpdated = new IntEvent();
            OnTotalPaylinesUpdated = new IntEvent();
            OnFreeSpinsRemainingUpdated = new NullableIntEvent();
            OnAutoSpinsRemainingUpdated = new IntEvent();
            OnBonusStarted = new IntEvent();
            OnFreeSpinsTriggered = new IntEvent();
            OnDenomChange = new IntEvent();
            OnLoadProgress = new FloatEvent();
            OnLeftMessageUpdated = new StringEvent();
            OnCenterMessageUpdated = new StringEvent();
            OnRightMessageUpdated = new StringEvent();
            OnSetDashText = new StringEvent();
            OnIsDoingFreeSpinsUpdated = new BoolEvent();
            OnDashboardEnabledUpdated = new BoolEvent();
            OnIsAutoSpinningUpdated = new BoolEvent();
            OnIsViewingPaychartsUpdated = new BoolEvent();
            OnIsSpinningUpdated = new BoolEvent();
            OnIsSpinInProgressUpdated = new BoolEvent();
            OnIsDoingSkillStopUpdated = new BoolEvent();
            OnUseBonusDashboardUpdated = new BoolEvent();
            OnIsDashboardVisibleUpdated = new BoolEvent();
            OnIsMaxBetUpdated = new BoolEvent();
            OnIsMinBetUpdated = new BoolEvent();
            OnSpinSubmitted = new BoolEvent();
            OnSlotOrientationLoading = new BoolEvent();
            OnSlotOrientationReleased = new BoolEvent();
            OnToggleShowCashCredits = new BoolEvent();
            // Load and play exceptions share one event type but are separate instances, so each
            // can be listened to on its own.
            OnLoadException = new LoadExceptionEvent();
            OnPlayingException = new LoadExceptionEvent();
            OnDoSubmitSpin = new SubmitSpinEvent();
            OnSpinAnalyticsRecorded = new SpinAnalyticsEvent();
            OnLinePayout = new LinePayEvent();
            OnScatterPayout = new ScatterPayEvent();
            OnPayout = new PayoutEvent();
            OnSpinStarted = new SpinStartedEvent();
            OnCashoutResponse = new CashoutResponseEvent();
            // Cashout response and cashout veto share the event type but are separate instances.
            OnCashoutVeto = new CashoutResponseEvent();
            OnBonusEnded = new BonusEndedEvent();
            OnReadyForNewSpin = new ReadyForNewSpinEvent();
            OnDashInfo = new DashInfoEvent();
            OnFreeSpinsStarted = new FreeSpinsStartedEvent();
            OnFreeSpinsEnded = new FreeSpinsEndedEvent();
            OnWarningDecision = new WarningDecisionEvent();
            OnNewWinningLine = new ShowWinningLineEvent();
            OnSpecialAward = new SpecialAwardEvent();
            OnSpinCorrection = new SpinCorrectionEvent();
            OnSpinEnded = new UnityEvent();
            OnInsufficentFunds = new UnityEvent();
            OnCashoutRequest = new UnityEvent();
            OnSpecialAwardAcknowledged = new UnityEvent();
            OnSpinCorrectionAcknowledged = new UnityEvent();
            OnShowPaycharts = new UnityEvent();
            OnClosePaycharts = new UnityEvent();
            OnVetoHasBeenCalled = new UnityEvent();
            OnClearWinningLines = new UnityEvent();
            OnFinishedLoading = new UnityEvent();
            OnEnableInput = new UnityEvent();
            OnDisableInput = new UnityEvent();
            OnLoadStarted = new UnityEvent();
            OnLoaded = new UnityEvent();
            OnStateChanged = new StateChangeEvent();
            OnSpinStateChanged = new SpinStateChangeEvent();
        }

        private void AddListeners()
        {
            // Both load and play exceptions are logged by default, in addition to any outside
            // listeners.
            OnLoadException.AddListener(LogException);
            OnPlayingException.AddListener(LogException);
        }

        private void RemoveListeners()
        {
            OnLoadException.RemoveListener(LogException);
            OnPlayingException.RemoveListener(LogException);
        }

        private void LogException(Exception e)
        {
            PhantomLog.Exception(e);
        }

        /// <summary>
        /// Called to initiate a scripted spin. This forces the slot reels to stop at given stops.
        /// THIS IS ONE TIME USE ONLY, USED TO CONTROL THE GAME FOR TESTING AND DEMO PURPOSES.
        /// </summary>
        /// <param name="e">e.</param>
        private void ProcessScriptedSpin(SlotEvent e)
        {
            // Each SPIN_STARTED consumes one scripted entry in list order. Example with 3 entries:
            // spins one, two and three get entries 0, 1 and 2, and the listener is removed after
            // the third.
            int iSpinListSize = _scriptedSpins.Count;
            // Guard for a list that shrank or an index already past the end; the listener is
            // dropped and no reel stops are forced.
            if (_iScriptedSpinIndex >= iSpinListSize)
            {
                RemoveScriptedSpinsListeners();
                return;
            }

            PhantomLog.Debug("Scripted Spin: {0} of {1}", _iScriptedSpinIndex + 1, iSpinListSize);
            // Reel stops are copied into a fresh list so the broadcast event does not hold the
            // scripted entry's own collection.
            PhantomArrayList<int> reelStops = new PhantomArrayList<int>();
            foreach (int iReelStop in _scriptedSpins[_iScriptedSpinIndex].ReelStops)
            {
                reelStops.Add(iReelStop);
            }

            // The index advances before broadcasting so that the next SPIN_STARTED picks the next
            // entry.
            _iScriptedSpinIndex++;
            // After the last entry the listener is removed right away, which also resets the index
            // to 0, so later spins play normally.
            if (_iScriptedSpinIndex >= iSpinListSize)
            {
                RemoveScriptedSpinsListeners();
            }

            // Sent last, after the index and listener bookkeeping are done.
            SlotEventDispatcher.Broadcast(new SlotEventForceReelStops(reelStops));
        }

        /// <summary>
        /// Removes the scripted spin listeners - used for tests.
        /// </summary>
        private void RemoveScriptedSpinsListeners()
        {
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_STARTED, ProcessScriptedSpin);
            // Resetting to 0 lets a new script start from its first entry.
            _iScriptedSpinIndex = 0;
        }

        /// <summary>
        /// Gets the interface from an instance of a GameObject.
        /// </summary>
        /// <returns>The I component.</returns>
        /// <param name="instance">Instance.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        private static T GetIComponent<T>(GameObject instance) where T : class
        {
            // Only interface types are accepted; any other T throws instead of searching.
            if (!typeof(T).IsInterface)
            {
                throw new Exception(@"Type """ + typeof(T).Name + @""" is not an interface!");
            }

            Component[] components = instance.GetComponents<Component>();

            // Returns the first component on the object that implements T, in GetComponents order,
            // or null when none does.
            foreach (Component component in components)
            {
                if (component is T)
                {
                    return component as T;
                }
            }

            return null;
        }

        #endregion

        public SGSlotGameInterface(SlotGame slot = null)
        {
            // Slot may be null here; IsLoaded stays false until DoLoad assigns one.
            this.Slot = slot;
            this.InputEnabled = true;

            // Events must exist before AddListeners subscribes to them.
            InitializeEvents();
            AddListeners();
        }

        #region Public Methods: Slot Machine General Functionality

        /// <summary>
        /// Submit a spin to the server to play a hand.
        /// </summary>
        protected sealed override void SubmitSpin()
        {
            base.SubmitSpin();

            // Marks the spin as submitting until SpinSubmitted resets it to Idle.
            SpinState = SGSlotGameSpinState.Submitting;

            if (OnDoSubmitSpin != null)
            {
                // A listener of OnDoSubmitSpin is expected to call SpinSubmitted through this
                // callback once submission is decided; until then the spin state stays Submitting.
                OnDoSubmitSpin.Invoke(SpinSubmitted);
            }
            else
            {
                SpinSubmitted(true);
            }
        }

        /// <summary>
        /// Callback for SubmitSpin. Pass a bool based on whether or not the spin was submitted.
        /// </summary>
        /// <param name="submitted">If set to <c>true</c> submitted.</param>
        protected sealed override void SpinSubmitted(bool submitted)
        {
            base.SpinSubmitted(submitted);

            OnSpinSubmitted.Invoke(submitted);
            // A series of spins starts with a zero accumulated payout once the submit result is
            // in.
            AccumulatedPayout = 0;

            // Idle and re-enabled input are set whether or not submission succeeded, so a failed
            // submit does not leave input locked.
            SpinState = SGSlotGameSpinState.Idle;
            SlotEventDispatcher.Broadcast(new SlotEventEnableInput());
        }

        /// <summary>
        /// Translate payout event.
        /// </summary>
        /// <param name="payout"></param>
        protected sealed override void HandlePayout(SlotEvent payout)
        {
            SlotEventPayout payEvent = payout as SlotEventPayout;
            // Payouts during free spins are skipped entirely, including the base handling, so
            // total bet, accumulated payout, seed and save state only update from regular spins.
            if (!payEvent.bDoingFreeSpins)
            {
                TotalBet = payEvent.creditsBet;
                // Adds to the running total; it is cleared at the start of each non-free spin and
                // after submission.
                AccumulatedPayout += payEvent.creditsPaid;
                LastSeedUsed = payEvent.LastSeedUsed;
                SlotSaveState = payEvent.SlotSaveState;

                // Local values are stored before the base handling runs.
                base.HandlePayout(payout);

                OnPayout.Invoke(new SlotPayout(payEvent));
            }
        }

        /// <summary>
        /// Translate scatter payout event.
        /// </summary>
        protected sealed override void HandleScatterPayout(SlotEvent payout)
        {
            base.HandleScatterPayout(payout);
            OnScatterPayout.Invoke(new SlotScatterPay(payout as SlotEventScatterPay));
        }

        /// <summary>
        /// Translate line payout event.
        /// </summary>
        protected sealed override void HandleLinePayout(SlotEvent payout)
        {
            base.HandleLinePayout(payout);
            OnLinePayout.Invoke(new SlotLinePay(payout as SlotEventLinePay));
        }

        /// <summary>
        /// Translate insufficent funds event.  This event is triggered when the next spin is going to cost more credits than is currently in the Bankroll.
        /// </summary>
        protected sealed override void HandleInsuffientFunds(SlotEvent cashout)
        {
            base.HandleInsuffientFunds(cashout);
            OnInsufficentFunds.Invoke();
        }

        protected override void HandleCashout(SlotEvent cashout)
        {
            base.HandleCashout(cashout);
            SlotEventCashOut e = cashout as SlotEventCashOut;
            OnCashoutResponse.Invoke(e);
        }

        protected override VetoVote HandleCashoutVeto(SlotEvent cashout)
        {
            VetoVote vote = base.HandleCashoutVeto(cashout);
            SlotEventCashOut e = cashout as SlotEventCashOut;
            OnCashoutVeto.Invoke(e);
            return vote;
        }

        protected sealed override void HandleSpecialAward(SlotEvent award)
        {
            base.HandleSpecialAward(award);
            SlotEventSpecialAward si = award as SlotEventSpecialAward;
            // The handler receives a callback it must call when its award sequence ends; the
            // acknowledgement to the game and OnSpecialAwardAcknowledged only happen then.
            OnSpecialAward.Invoke(si.awardAmount, () =>
            {
                AcknowledgeSpecialAward();
                OnSpecialAwardAcknowledged.Invoke();
            });
        }

        protected override void HandleSpinCorrection(SlotEvent event_CorrectionDelta)
        {
            base.HandleSpinCorrection(event_CorrectionDelta);
            SlotEventSpinCorrection si = event_CorrectionDelta as SlotEventSpinCorrection;
            // As with special awards, the correction is only acknowledged when the handler calls
            // the callback; the amount passed is the credit adjustment delta, which may be
            // negative.
            OnSpinCorrection.Invoke(si.CreditAdjustmentDelta, () =>
            {
                AcknowledgeSpinCorrection();
                OnSpinCorrectionAcknowledged.Invoke();
            });
        }

        #endregion
        #region Public Methods: Other Stuff

        /// <summary>
        /// Load a slot from the given id.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="bankroll">Bankroll.</param>
        /// <param name="bet">Initial bet per line of the slot.</param>
        /// <param name="betAmounts">Available bet per line amounts. The default amounts are used when null.</param>
        /// <param name="mathDocumentName">Name of the math document to use.</param>
        /// <param name="simulation">If set to <see langword="true"/>, the simulation controller is used instead of the game controller.</param>
        /// <param name="simulateInterpreter">If set to <see langword="true"/> uses the interpreter simulation controller instead of the default simulation controller.</param>
        public IEnumerator DoLoad(int id, long bankroll = 10000000000, long bet = DEFAULT_BET,
                long[] betAmounts = null, string mathDocumentName = null, bool simulation = false, bool simulateInterpreter = false)
        {
            // Only one slot can be loaded at a time.
            if (ActiveSlotID != null)
            {
                // A second load is refused while a slot id is held; Unload is the only place shown
                // that clears it.
                OnLoadException.Invoke(new Exception("Cannot Load Two Slots Simultaniously. Currently loaded slot \"" +
                                                     ActiveSlotID + "\"."));
                yield break;
            }

            Metrics metrics = new Metrics();
            metrics.Reset();

            metrics.RecordLobbyTextures();

            OnLoadProgress.Invoke(0f);
            // Yields one frame after each progress report so listeners can redraw.
            yield return null;

            ISGSlotGameController controller = null;
            try
            {
                // Store the current active slot id
                ActiveSlotID = id;

                // Store the cameras present before the slot is created.
                NonSlotCameras = new Camera[Camera.allCamerasCount];
                // Snapshot of cameras present before the slot exists; ShouldSlotHandleInput later
                // treats these as non-slot cameras.
                Camera.allCameras.CopyTo(NonSlotCameras, 0);

                SlotGameInfoService gls = SlotGameInfoService.Instance;
                bool isPortrait = gls.GetIsPortraitGame(id);
                // The argument is true for landscape games, since it is the negation of portrait.
                OnSlotOrientationLoading.Invoke(!isPortrait);

                OnLoadStarted.Invoke();

                // Create the game object and add the slot game component.
                GameObject go = new GameObject("ParentObject");
                PhantomSample.Init();
                // The slot game component is added first, then event listeners, then its settings;
                // the controller component is added only after the slot is configured.
                go.AddComponent(gls.GetSlotGame(id));
                AddSlotEventListeners();

                this.Slot = go.GetComponent<SlotGame>();
                this.Slot.SetCollectablesManager(this.CollectablesManager); // Must set before onLoadComplete() in case bonus is triggered and things are broadcasted.
                this.Slot.ShowAsCash = ShowAsCash;
                this.Slot.IsCasinoDrivenBonusEnabled = IsCasinoDrivenBonusEnabled;
                this.Slot.SubmitSpinEarly = SubmitSpinEarly;
                this.Slot.IsPostSpinDataEnabled = IsPostSpinDataEnabled;

                this.Slot.SlotInfo = gls.GetSlotData(id);
                // Chooses the random number source before the controller component is added.
                if (UseNativeRandom)
                {
                    this.Slot.DontUseMersenneTwister();
                }
                else
                {
                    this.Slot.UseMersenneTwister();
                }

                if (simulation)
                {
                    go.AddComponent(gls.GetSimulationController(id));
                }
                else if (simulateInterpreter)
                {
                    go.AddComponent(gls.GetInterpreterSimulationController(id));
                }
                else
                {
                    go.AddComponent(gls.GetGameController(id));
                }

                // Insert Money
                InsertMoney(bankroll);

                this.Slot.SlotMathSeedProvider = this.SlotSeedProvider;                              // Set seed provider from contoller
                this.Slot.SaveStateProvider = this.SaveStateProvider;                               // Set save state provider from contoller

                // Initial Bet
                SetBetPerLineAmounts(betAmounts != null ? betAmounts : DEFAULT_BET_AMOUNTS_PENNIES, bet);

                // Reset the in-game accumulated payout.
                AccumulatedPayout = 0;

                // Get a temporary interface instance.
                controller = GetIComponent<ISGSlotGameController>(go);
            }
            catch (Exception e)
            {
                OnLoadException.Invoke(e);
                // Unload cleans up a half-built game; it works here because ActiveSlotID is
                // already set and Slot may or may not be.
                Unload();
                yield break;
            }

            // A new dictionary per load; bundles are added as each one finishes.
            _assetBundles = new Dictionary<string, PhantomAssetBundle>();

            List<string> bundleNames = SlotGameInfoService.Instance.GetSlotData(id).AssetBundleNames;

            int bundlesLoaded = 0;
            // Progress leaves one slot before the bundles and one after. Example with 3 bundles:
            // 1/5 = 0.2 now, then 0.4, 0.6 and 0.8 as each loads, and 1.0 after game
            // initialization. With no bundles this reports 0.5.
            OnLoadProgress.Invoke((1f + bundlesLoaded) / (bundleNames.Count + 2));

            yield return null;

            foreach (string bundleName in bundleNames)
            {
                PhantomAssetBundle pBundle;
                try
                {
                    // If mathDocumentName is null and this slot has multiple models,
                    //  use the default model
                    if (mathDocumentName == null &&
                        SlotGameInfoService.Instance.HasMultipleMathModelSupport(id))
                    {
                        mathDocumentName = SlotGameInfoService.Instance.GetDefaultMathDocument(id);
                    }
                    MathDocName = mathDocumentName;
                    pBundle = new PhantomAssetBundle(bundleName, mathDocumentName);
                    pBundle.Load();

                    bundlesLoaded++;
                    metrics.AddBundleSize(pBundle.Filename, pBundle.BundleSize);
                }
                catch (Exception e)
                {
                    OnLoadException.Invoke(e);
                    Unload();
                    yield break;
                }

                OnLoadProgress.Invoke((1f + bundlesLoaded) / (bundleNames.Count + 2));

                yield return null;

                _assetBundles.Add(bundleName, pBundle);
            }

            try
            {
                this.Slot.InitAssetBundles(_assetBundles, (int)this.Slot.StageDimension.x,
                    (int)this.Slot.StageDimension.y);
                this.Slot.InitializeGame();

                // Binary data is released only after the game has been initialized from the
                // bundles; the bundles themselves stay loaded until Unload.
                foreach (var assetBundle in _assetBundles)
                    assetBundle.Value.UnloadBinData();
            }
            catch (Exception e)
            {
                OnLoadException.Invoke(e);
                Unload();
                yield break;
            }

            metrics.RecordGameTextures();

            this.Slot.metrics = metrics;
            OnLoadProgress.Invoke(1f);

            yield return null;

            // The controller must know this interface before OnLoadComplete runs.
            controller.SlotInterface = this;

            controller.OnLoadComplete();

            // Reset runs after the controller has finished loading, before the game is marked
            // enabled and visible.
            Reset();

            this.Enabled = true;
            this.Visible = true;
            OnLoaded.Invoke();

            if (this.Slot.IsCasinoDrivenBonusEnabled)
            {
                // Assigned only after OnLoaded has fired, so OnLoaded listeners do not yet see
                // this manager on the slot.
                this.Slot.CasinoControlledLayerManager = this.CasinoLayerManager;
            }
        }

        public virtual void SetBetPerLineAmounts(long[] denominations, long defaultBet)
        {
            // Stores the amounts locally before passing them on; Slot must not be null here.
            this.DefaultBet = defaultBet;
            this.BetAmounts = denominations;

            Slot.SetBetPerLineAmounts(new PhantomArrayList<long>(denominations), defaultBet);
        }

        public virtual void SetBet(int currentBetIndex)
        {
            // currentBetIndex must lie within BetAmounts, or the array access throws.
            SetBetPerLineAmounts(BetAmounts, BetAmounts[currentBetIndex]);

            // Stepping the bet up and back down routes the new bet through the regular bet-change
            // path.
            IncrementBet();
            DecrementBet();
        }

        /// <summary>
        /// Control method to determine if slot can handle the input.
        /// Checks agains overlapping camera rendering.
        /// </summary>
        public virtual bool ShouldSlotHandleInput()
        {
            // With no camera snapshot (no load yet) the slot always handles input.
            if (NonSlotCameras != null)
            {
                Vector3 in_mousePosition = Input.mousePosition;
                // Pointer positions off the screen are rejected; a y of exactly 0 also counts as
                // outside.
                if (in_mousePosition.x < 0 || in_mousePosition.x >= Screen.width
                    || in_mousePosition.y <= 0 || in_mousePosition.y >= Screen.height)
                    return false;

                foreach (Camera item in NonSlotCameras)
                {
                    // Cameras destroyed since the snapshot compare equal to null and are skipped.
                    if (item == null)
                    {
                        continue;
                    }
                    if (item.pixelRect.Contains(in_mousePosition))
                    {
                        Ray ray = item.ScreenPointToRay(in_mousePosition);
                        // Any 2D collider hit through a pre-slot camera under the pointer means
                        // that camera owns the input, so the slot ignores it.
                        if (Physics2D.Raycast(ray.origin, ray.direction, item.farClipPlane).collider != null)
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Unload the currently running slot.
        /// </summary>
        public void Unload()
        {
            // Event dispatching, movies and samples are stopped before the game object is
            // destroyed.
            SlotEventDispatcher.DeInit ();
            PhantomSprite.UnloadAllMovies ();
            AssetMap.StopAndNullAllSamples ();

            if (this.Slot != null) 
            {
                UnityEngine.Object.Destroy (this.Slot.gameObject);
                this.Slot = null;
            }

            if (ActiveSlotID != null) 
            {
                // The slot id is read for the orientation release before it is cleared below.
                bool isPortrait = SlotGameInfoService.Instance.GetIsPortraitGame (ActiveSlotID.Value);
                OnSlotOrientationReleased.Invoke (!isPortrait);
            }

            ActiveSlotID = null;

            // Null when no load reached the bundle stage; clearing keeps a second Unload from
            // unloading the same bundles again.
            if (_assetBundles != null)
            {
                foreach (PhantomAssetBundle bundle in _assetBundles.Values)
                    bundle.Unload();

                _assetBundles.Clear();
            }

            PhantomSample.DestroyCurrentSounds();
            PhantomSample.Dispose();

            this.Enabled = false;
            this.Visible = false;
        }

        /// <summary>
        ///     Sets the scripted spins. Used for testing only, to show certain reel stops for a given spin number.
        /// </summary>
        /// <param name="scriptedSpins">Scripted spins.</param>
        public void SetScriptedSpins(List<ScriptedSpin> scriptedSpins)
        {
            // The new list replaces the old one at once; the list must not be null, since its
            // count is read below.
            _scriptedSpins = scriptedSpins;

            // An index above 0 means a previous script is partway through; removing its listener
            // also resets the index so the new script starts at its first entry.
            if (_iScriptedSpinIndex > 0)
            {
                RemoveScriptedSpinsListeners();
            }

            // An empty list subscribes nothing, so spins play normally.
            if (scriptedSpins.Count > 0)
            {
                SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED, ProcessScriptedSpin);
            }
        }

        public override void Spin()
        {
            try
            {
                base.Spin();
            }
            catch (Exception e)
            {
                // Exceptions from spinning are reported through OnPlayingException instead of
                // propagating to the caller.
                OnPlayingException.Invoke(e);
            }
        }

        public override void MaxBet()
        {
            base.MaxBet();
        }

        public override void CashOut()
        {
            base.CashOut();
            OnCashoutRequest.Invoke();
        }

        public sealed override void HandleSpinStarted(SlotEvent e)
        {
            base.HandleSpinStarted(e);
            SlotEventSpinStarted spinStartedEvent = e as SlotEventSpinStarted;
            // Free spins keep adding to the accumulated payout; only a regular spin starts it
            // again from zero.
            if (!(spinStartedEvent.bFreeSpin))
            {
                AccumulatedPayout = 0;
            }

            OnSpinStarted.Invoke(spinStartedEvent);
        }

        public override void HandleSpinEnded(SlotEvent e)
        {
            base.HandleSpinEnded(e);
            OnSpinEnded.Invoke();
        }

        public override void HandleReadyForNewSpin(SlotEvent e)
        {
            SlotEventReadyForNewSpin readyEvent = e as SlotEventReadyForNewSpin;

            // Seed and save state are stored before the base handling and the outgoing event, so
            // both already see them.
            this.LastSeedUsed = readyEvent.SpinSeed;
            this.SlotSaveState = readyEvent.SlotSaveState;

            base.HandleReadyForNewSpin(e);
            OnReadyForNewSpin.Invoke(readyEvent);
        }

        public override void HandleRecordSpinAnalytics(SlotEvent e)
        {
            base.HandleRecordSpinAnalytics(e);
            SlotEventRecordSlotAnalytics readyEvent = e as SlotEventRecordSlotAnalytics;
            OnSpinAnalyticsRecorded.Invoke(readyEvent.pAnalytics);
        }

        public sealed override void HandleFreeSpinsTriggered(SlotEvent e)
        {
            base.HandleFreeSpinsTriggered(e);
            SlotEventFreeSpinsTriggered info = e as SlotEventFreeSpinsTriggered;
            OnFreeSpinsTriggered.Invoke(info.uniqueBonusID);
        }

        public sealed override void HandleBonusStarted(SlotEvent e)
        {
            base.HandleBonusStarted(e);
            SlotEventBonusStarted info = e as SlotEventBonusStarted;
            OnBonusStarted.Invoke(info.bonusID);
        }

        public sealed override void HandleBonusEnded(SlotEvent e)
        {
            base.HandleBonusEnded(e);
            SlotEventBonusEnded info = e as SlotEventBonusEnded;
            OnBonusEnded.Invoke(info);
        }

        public sealed override void HandleDashInfo(SlotEvent e)
        {
            base.HandleDashInfo(e);
            // Forwarded only when the base handling flagged the dash info as updated.
            if (dashInfoUpdated)
            {
                SlotEventDashInfo info = e as SlotEventDashInfo;
                OnDashInfo.Invoke(info);
            }
        }

        public sealed override void HandleShowPaycharts(SlotEvent e)
        {
            base.HandleShowPaycharts(e);
            OnShowPaycharts.Invoke();
        }

        public sealed override void HandleClosePaycharts(SlotEvent e)
        {
            base.HandleClosePaycharts(e);
            OnClosePaycharts.Invoke();
        }

        public sealed override void HandleFreeSpinsStarted(SlotEvent e)
        {
            base.HandleFreeSpinsStarted(e);
            SlotEventFreeSpinsStarted info = e as SlotEventFreeSpinsStarted;
            OnFreeSpinsStarted.Invoke(info);
        }

        public sealed override void HandleFreeSpinsEnded(SlotEvent e)
        {
            base.HandleFreeSpinsEnded(e);
            SlotEventFreeSpinsEnded info = e as SlotEventFreeSpinsEnded;
            OnFreeSpinsEnded.Invoke(info);
        }

        public sealed override void HandleWarningDecision(SlotEvent e)
        {
            base.HandleWarningDecision(e);
            SlotEventChangeBetWarningDecision info = e as SlotEventChangeBetWarningDecision;
            OnWarningDecision.Invoke(info);
        }

        public sealed override void HandleVetoHasBeenCalled(SlotEvent e)
        {
            base.HandleVetoHasBeenCalled(e);
            OnVetoHasBeenCalled.Invoke();
        }

        public sealed override void HandleNewWinningLine(SlotEvent e)
        {
            base.HandleNewWinningLine(e);
            SlotEventShowWinningLine ssl = e as SlotEventShowWinningLine;
            OnNewWinningLine.Invoke(ssl);
        }

        public sealed override void HandleDenomChanged(SlotEvent e)
        {
            base.HandleDenomChanged(e);
            SlotEventChangeDenom info = e as SlotEventChangeDenom;
            OnDenomChange.Invoke(info.denom);
        }

        public sealed override void HandleClearWinningLines(SlotEvent e)
        {
            base.HandleClearWinningLines(e);
            OnClearWinningLines.Invoke();
        }

        public sealed override void HandleSetDashText(SlotEvent e)
        {
            base.HandleSetDashText(e);
            SlotEventSetDashText dash = e as SlotEventSetDashText;
            OnSetDashText.Invoke(dash.str_DashText);
        }

        public sealed override void HandleFinishedLoading(SlotEvent e)
        {
            base.HandleFinishedLoading(e);
            OnFinishedLoading.Invoke();
        }

        public sealed override void HandleEnableInput(SlotEvent e)
        {
            base.HandleEnableInput(e);
            // Set before the event fires so listeners read the new input state.
            InputEnabled = true;
            OnEnableInput.Invoke();
        }

        public sealed override void HandleDisableInput(SlotEvent e)
        {
            base.HandleDisableInput(e);
            InputEnabled = false;
            OnDisableInput.Invoke();
        }

        public void UpdateBankrollExternal(long bankroll)
        {
            // Goes through the Bankroll setter, so OnBankrollUpdated fires only when the amount
            // differs.
            this.Bankroll = bankroll;
        }

        /// <summary>
        ///     Gets the total amount needed to place a bet per line of a the game instance's lineBet amount.
        /// </summary>
        /// <returns>The total bet amount given lineBet.</returns>
        /// <param name="lineBet">Line bet.</param>
        public long GetTotalBetAmountGivenLineBet(long lineBet)
        {
            return Slot.GetTotalBetAmountGivenLineBet(lineBet);
        }

        #endregion
    }
}
