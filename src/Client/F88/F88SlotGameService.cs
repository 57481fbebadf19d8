/*
 * Connects a slot machine interface to the client's player, store, popup and analytics systems. It
 * listens to slot events, keeps the player's credits and bet state in step with the slot, and
 * reports click, download, load and spin events. A spin flows from OnDoSubmitSpin through
 * broadcastSubmitSpin to a server request. Its completion or exception lands in
 * onSpinSubmitReponse or handleSpinSubmitFailed, and every outcome ends in finalizeSpin, which
 * waits for popups before releasing the slot's callback. Shared fields such as _isSubmittingSpin
 * and _lastBetIndex tie the handlers together, and a cash-out requested during a submission is
 * deferred until that release.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Utilities;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using UnityEngine.Events;

#endregion

namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// Subclasses the shared slot service and attaches all of its handlers in the constructor. The
    /// finalizer detaches the same set, so any handler added in one of the initialize methods needs
    /// a matching removal in its deinitialize counterpart.
    /// </summary>
    public class F88SlotGameService : SGSlotGameService, IF88SlotGameService, ISGSlotGameService
    {
        #region Constants

        /// <summary>
        /// Combined with a slot ID in IsSlotAvailable to name the asset map that the client
        /// manifest must contain before the slot counts as available.
        /// </summary>
        public const string ASSET_MAP_FORMAT = "AssetMap_{0}";

        public const string SLOT_GATE = "SlotGateMantle_{0}";
        public const string FORMAT_ASSET_HIDDEN_SLOT_GATE = "HiddenSlot_{0}";
        public const string FORMAT_ASSET_SLOT_GATE = "Slot_{0}";
        public const string FORMAT_SLOT_GATE_PARENT = "Slot{0}";

        public const string ASSET_GENERIC_SLOT_GATE = "GenericSlotGate";
        public const string ASSET_DEFAULT_SLOT_GATE_HIDDEN = "GenericHiddenSlotGate";

        #endregion

        #region Error Constants

        /// <summary>
        /// Value of the error_type and error_category fields sent when the server rejects a spin as
        /// invalid.
        /// </summary>
        private const string ERROR_BAD_SPIN = "bad_spin";

        #endregion

        #region Exceptions

        /// <summary>
        /// Marks a spin the server received and rejected. finalizeSpin checks for this type to skip
        /// the credit refund, and handleSpinSubmitFailed uses it to take the silent path instead of
        /// the retry popups.
        /// </summary>
        public class F88BadSpinException : SGException
        {
            public F88BadSpinException(string message) : base(message)
            {
            }
        }

        #endregion


        #region Slot Stage Constants

        /// <summary>
        /// Formatted with the missing line bet when GetTotalBetAmountGivenLineBet cannot add a key
        /// because the slot is not idle; the resulting exception is only logged, never thrown.
        /// </summary>
        private const string ERROR_LINE_BET_DICTIONARY_MISSING_KEY_ERROR =
            "Error : line bet dictionary missing the key {0} and connot be updated.";

        /// <summary>
        /// Bottom offsets passed by SetStagePosition to SetDrawRegionGivenDashboardPercentages,
        /// picked by orientation and by whether the paytable is showing; only the landscape slot
        /// view has a non-zero value.
        /// </summary>
        private const float DEFAULT_SLOTGAME_Y_POSITION_CHANGE_FROM_BOTTOM = 0.2f;
        private const float DEFAULT_PAYTABLE_Y_POSITION_CHANGE_FROM_BOTTOM = 0.0f;
        private const float DEFAULT_SLOTGAME_Y_POSITION_CHANGE_FROM_BOTTOM_PORTRAIT = 0f;
        private const float DEFAULT_PAYTABLE_Y_POSITION_CHANGE_FROM_BOTTOM_PORTRAIT = 0f;

        /// <summary>
        /// Top offsets chosen the same way; every combination except the landscape slot view moves
        /// the top edge, for example 0.0833 for the portrait paytable.
        /// </summary>
        private const float DEFAULT_SLOTGAME_Y_POSITION_CHANGE_FROM_TOP = 0.0f;
        private const float DEFAULT_PAYTABLE_Y_POSITION_CHANGE_FROM_TOP = 0.064f;
        private const float DEFAULT_SLOTGAME_Y_POSITION_CHANGE_FROM_TOP_PORTRAIT = 0.065f;
        private const float DEFAULT_PAYTABLE_Y_POSITION_CHANGE_FROM_TOP_PORTRAIT = 0.0833f;


        #endregion

        #region Messages

        /// <summary>
        /// Player-prefs key holding the out-of-coins counter that onInsufficientFunds compares
        /// against the first-time-buyer offer interval; it reads as 1 when absent.
        /// </summary>
        private const string FIRST_TIME_BUYERS_OOC_INTERVAL_KEY = "SpecialOfferIntervalCount";
        private const string FORMAT_SLOT_GATE_ASSET_NAME = "Slot_{0}";
        /// <summary>
        /// Passed to Interface.SetSFXVolume once, in the constructor.
        /// </summary>
        private const float SOUND_SFX_VOLUME = 25f;

        #endregion

        #region Time

        /// <summary>
        /// Timer names for CountingService: each is started at one step of the click, download,
        /// load or spin sequence, and later analytics events read elapsed time from it to fill
        /// loading_time and slot_loading_sequence_time.
        /// </summary>
        private const string TIME_FROM_SPIN_STARTED = "FromSpinStarted";
        private const string TIME_FROM_SLOT_CLICKED = "FromSlotClicked";
        private const string TIME_FROM_SLOT_DOWNLOAD_STARTED = "FromSlotDownloadStart";
        private const string TIME_FROM_SLOT_DOWNLOAD_COMPLETED = "FromSlotDownloadCompleted";
        private const string TIME_FROM_SLOT_LOAD_STARTED = "FromSlotLoadStart";
        private const string TIME_FROM_SLOT_LOAD_COMPLETED = "FromSlotLoadCompleted";
        /// <summary>
        /// Name of the analytics event sent by OnSpecialAward when a special award is redeemed.
        /// </summary>
        private const string EVENT_REDEEM_COIN_SOURCE = "CoinSourceRedeem";


        #endregion

        string _slotType = string.Empty;

        /// <summary>
        /// Multiplier for IsBigWin: a win counts as big when it is at least TotalBet times this
        /// value, so with the default 10 and a total bet of 50 a win of 500 qualifies and 499 does
        /// not.
        /// </summary>
        public long BigWinThreshold = 10;
        /// <summary>
        /// Set when a spin request is broadcast and cleared only after finalizeSpin's popups
        /// finish; while it is true, CashOutSlot defers itself into _onSpinSubmitEnded.
        /// </summary>
        bool _isSubmittingSpin = false;
        /// <summary>
        /// Single pending continuation run when a submission ends; a second deferred cash-out
        /// overwrites the first, and CashOutSlot clears it once it goes ahead.
        /// </summary>
        UnityAction _onSpinSubmitEnded;
        /// <summary>
        /// Slot callback saved across asynchronous steps: OnRetrySubmitSpin resubmits with it, and
        /// handleCompletedShowingPopupsEvent invokes it with _onSubmittedIsSuccess.
        /// </summary>
        UnityAction<bool> _onSubmittedSavedAction;
        /// <summary>
        /// Result recorded by finalizeSpin and held until the popups finish, then handed to the
        /// saved callback.
        /// </summary>
        bool _onSubmittedIsSuccess;

        /// <summary>
        /// Index into Interface.BetAmounts of the bet at the last spin start, or -1 after a load
        /// starts until a bet is known; sendSpinStartedAnalyticsEvent subtracts it to report
        /// bet_change.
        /// </summary>
        private int _lastBetIndex = 0;
        /// <summary>
        /// Counts free spins started; sendSpinStartedAnalyticsEvent increments it, and the
        /// RedshiftEnabled branches of the spin started, completed and failed events reset it to 0.
        /// </summary>
        private int _freeSpinsCounter = 0;
        /// <summary>
        /// Slot ID taken from launch-to-slot feature data; CashOutSlot resets it to 0.
        /// </summary>
        private int _launchToSlotID = 0;

        /// <summary>
        /// Maps each line bet to the total bet the interface reports for it. It is rebuilt on slot
        /// load and after a level-up changes the bet list, and it is null until the first load, so
        /// MaxBet and GetTotalBetAmountGivenLineBet need a loaded slot.
        /// </summary>
        private Dictionary<long, long> _lineBetToTotalAmountDictionary = null;
        /// <summary>
        /// Counts retry popups for the current submission: handleSpinSubmitFailed switches to the
        /// restart popup once it reaches 3, and finalizeSpin resets it to 0.
        /// </summary>
        private int _retryCounter = 0;
        public static int betSteps;

        private System.Action _onSlotCashoutSuccess;
        /// <summary>
        /// Server-supplied queue of forced reel stops; the head is applied at each spin start and
        /// removed only after a successful submission.
        /// </summary>
        List<F88ScriptedSpinData> _queuedScriptedSpins;
        /// <summary>
        /// Wall-clock time captured when a spin submission begins;
        /// setSpinSubmitCompleteAnalyticsEvent subtracts it to get SpinLatencyTime in milliseconds.
        /// </summary>
        private DateTime _spinLatencyStartTime;

        /// <summary>
        /// Time.time of the previous free spin start and completion, used to report the gap between
        /// consecutive free spins; both start at 0, so the first reading measures from the start of
        /// Time.time.
        /// </summary>
        private float _freeSpinStartTime = 0;
        private float _freeSpinCompletedTime = 0;
        /// <summary>
        /// Set by handlePlayerLevelUp so that onSpinFinished rebuilds the line bet dictionary once
        /// the current spin has ended rather than during it.
        /// </summary>
        bool _updatedLineBets = false;

        #region Events

        /// <summary>
        /// Raised from onSpinStarted and onSpinFinished for paid spins only; free spins return
        /// before either is raised, and SpinSubmittedEvent fires before SpinFinishedEvent with the
        /// bet and payout of the spin.
        /// </summary>
        public event System.Action SpinStartedEvent;
        public event System.Action SpinFinishedEvent;
        public event System.Action<IF88SpinInfo> SpinSubmittedEvent;
        /// <summary>
        /// Forwards the interface's paychart visibility flag unchanged.
        /// </summary>
        public event System.Action<bool> PayTableShowEvent;

        #endregion

        #region Properties / Getters / Setters

        protected IF88Client Client { get; set; }

        /// <summary>
        /// Total bet mapped to the last entry of the line bet dictionary in enumeration order;
        /// Last() throws while the dictionary is still null before the first slot load.
        /// </summary>
        public long MaxBet
        {
            get
            {
                return _lineBetToTotalAmountDictionary.Last().Value;
            }
        }

        public int LastBetIndex
        {
            get { return _lastBetIndex; }
        }

        public int FreeSpinCounter
        {
            get { return _freeSpinsCounter; }
        }

        public int LaunchToSlotID
        {
            get { return _launchToSlotID; }
            set { _launchToSlotID = value; }
        }

        #endregion

        #region Constructors / Destructors

        /// <summary>
        /// Wires the service in a fixed order: the collectables manager is created, then the
        /// analytics, scripted-spin and slot handler groups are attached. On events shared by
        /// several groups (OnSpinStarted, OnSpinSubmitted, OnDoSubmitSpin, OnInsufficentFunds) the
        /// analytics listener is therefore registered first and the slot-interface listener last.
        /// </summary>
        public F88SlotGameService(IF88Client client) : base(client)
        {
            this.Client = client;

            //set sfx volume for all slots.
            Interface.SetSFXVolume(SOUND_SFX_VOLUME);

            // The collectables manager is a ScriptableObject created in code and assigned to the
            // shared interface before any handlers are attached.
            Interface.CollectablesManager =
                UnityEngine.ScriptableObject.CreateInstance<F88SlotCollectablesManager>();

            initializeAnalytics();
            initializeScriptedSpins();
            initializeSlotInterface();

            // Paychart open and close move the stage, load completion primes the spin timer, and
            // cash-out responses release the stored cash-out callback.
            Interface.OnShowPaycharts.AddListener(OnShowPaycharts);
            Interface.OnClosePaycharts.AddListener(OnClosePaycharts);
            Interface.OnFinishedLoading.AddListener(onSlotLoaded);
            Interface.OnCashoutResponse.AddListener(OnCashoutResponse);
            ((ISGBroadcaster)this.Client).Add<F88LaunchToSlotFeatureData>(HandleLaunchToSlotDataReceived, uint.MaxValue);
        }

        /// <summary>
        /// Runs as a finalizer, so the listeners are detached only when the garbage collector
        /// finalizes this object, on its finalizer thread, not at any point the game controls.
        /// </summary>
        ~F88SlotGameService()
        {
            deinitializeAnalytics();
            deinitializeScriptedSpins();
            deinitializeSlotInterface();

            Interface.OnShowPaycharts.RemoveListener(OnShowPaycharts);
            Interface.OnClosePaycharts.RemoveListener(OnClosePaycharts);
            Interface.OnFinishedLoading.RemoveListener(onSlotLoaded);
            Interface.OnCashoutResponse.RemoveListener(OnCashoutResponse);
            ((ISGBroadcaster)this.Client).Remove<F88LaunchToSlotFeatureData>(HandleLaunchToSlotDataReceived);
        }

        #endregion

        #region Service / System Methods

        /// <summary>
        /// Attaches the spin, funds, award, paychart and bet handlers plus the player credit,
        /// level-up and clear-data listeners; deinitializeSlotInterface must remove exactly the
        /// same delegates for detachment to take effect.
        /// </summary>
        private void initializeSlotInterface()
        {
            Interface.OnDoSubmitSpin.AddListener(broadcastSubmitSpin);
            Interface.OnSpinStarted.AddListener(onSpinStarted);
            Interface.OnSpinSubmitted.AddListener(onSpinFinished);
            Interface.OnInsufficentFunds.AddListener(onInsufficientFunds);
            Interface.OnSpecialAward.AddListener(OnSpecialAward);
            Interface.OnSpecialAwardAcknowledged.AddListener(OnSpecialAwardAcknowledged);
            Interface.OnIsViewingPaychartsUpdated.AddListener(handleViewingPaychartsUpdated);
            // Credit changes from anywhere in the client are pushed into the slot through
            // updatePlayerCredits.
            this.Client.F88Player.OnCreditChanged.AddListener(updatePlayerCredits);
            ((ISGBroadcaster)this.Client).Add<F88LevelupFeatureData>(handlePlayerLevelUp, 0u);
            ((ISGBroadcaster)this.Client).Add<RestartGameState.ClearDataEvent>(OnClearData, 0u);
            Interface.OnTotalBetUpdated.AddListener(HandleTotalBetUpdated);
        }

        /// <summary>
        /// Besides removing the listeners, clears the public spin events so that external
        /// subscribers are dropped as well.
        /// </summary>
        private void deinitializeSlotInterface()
        {
            Interface.OnDoSubmitSpin.RemoveListener(broadcastSubmitSpin);
            Interface.OnSpinStarted.RemoveListener(onSpinStarted);
            Interface.OnSpinSubmitted.RemoveListener(onSpinFinished);
            Interface.OnInsufficentFunds.RemoveListener(onInsufficientFunds);
            Interface.OnSpecialAward.RemoveListener(OnSpecialAward);
            Interface.OnSpecialAwardAcknowledged.RemoveListener(OnSpecialAwardAcknowledged);
            Interface.OnIsViewingPaychartsUpdated.RemoveListener(handleViewingPaychartsUpdated);
            this.Client.F88Player.OnCreditChanged.RemoveListener(updatePlayerCredits);
            ((ISGBroadcaster)this.Client).Remove<F88LevelupFeatureData>(handlePlayerLevelUp);
            ((ISGBroadcaster)this.Client).Remove<RestartGameState.ClearDataEvent>(OnClearData);
            Interface.OnTotalBetUpdated.RemoveListener(HandleTotalBetUpdated);

            SpinStartedEvent = null;
            SpinFinishedEvent = null;
            SpinSubmittedEvent = null;
            
        }

        /// <summary>
        /// A slot counts as available only when the slot metadata service knows its ID and the
        /// client manifest contains its asset map; the metadata check runs first and short-circuits
        /// the manifest lookup.
        /// </summary>
        public bool IsSlotAvailable(int slotID)
        {
            //check the slot info
            string assetMapName = F88Extensions.Formato(ASSET_MAP_FORMAT, slotID);

            bool hasAssets = SlotGameInfoService.Instance.GetSlotData(slotID) != null &&
                             this.Client.Assets.Manifest.HasClientAsset(assetMapName);

            return hasAssets;
        }

        /// <summary>
        /// The state check short-circuits before the cast, so GetCurrentState is only cast to
        /// SlotGameState while the client is in the Slot state.
        /// </summary>
        public bool IsInSlot(int slotID)
        {
            return this.Client.IsCurrentState(eGameState.Slot) &&
                   ((SlotGameState)this.Client.GetCurrentState()).SlotData.ID == slotID;
        }

        /// <summary>
        /// Cash-out always stops auto-spinning first. If a spin submission is in flight, it stores
        /// a closure that repeats this call with the same arguments, and
        /// handleCompletedShowingPopupsEvent runs that closure after the submission's popups
        /// finish.
        /// </summary>
        public void CashOutSlot(bool forceCashOut, System.Action onCashOutSuccess)
        {
            //stop autospinning
            Interface.StopAutoSpinning();

            //if spin is being submitted, wait for spin to finish before cashing out
            if (_isSubmittingSpin == true)
            {
                _onSpinSubmitEnded = () =>
                {
                    this.CashOutSlot(forceCashOut, onCashOutSuccess);
                };
                return;
            }

            LaunchToSlotID = 0; //reset launch to slot id.

            // From here the cash-out goes ahead: the pending continuation is cleared so it cannot
            // run again, and onCashOutSuccess is kept for OnCashoutResponse.
            _onSpinSubmitEnded = null;
            _onSlotCashoutSuccess = onCashOutSuccess;

            if (forceCashOut == true)
            {
                this.Client.Slots.Interface.ForceCashOut();
            }
            else
            {
                this.Client.Slots.Interface.CashOut();
            }
        }

        /// <summary>
        /// Invokes the saved cash-out callback at most once per CashOutSlot call, then clears it,
        /// so a later cash-out response without a new request calls nothing.
        /// </summary>
        void OnCashoutResponse(SlotEventCashOut data)
        {
            //invoke the save cash out callback  
            if (_onSlotCashoutSuccess != null)
            {
                _onSlotCashoutSuccess();
            }

            _onSlotCashoutSuccess = null;
        }

        /// <summary>
        /// Keeps _lastBetIndex as the bet index from the last spin start. A zero bet sets the -1
        /// marker, and a non-zero bet replaces the index only while it is -1 or when called at spin
        /// start. Example with BetAmounts {100, 200, 500}: after a load sets -1, the first bet
        /// update of 200 stores 1; a later change to 500 leaves 1 until the next spin starts, which
        /// stores 2. A bet not in the list stores -1 through Array.IndexOf.
        /// </summary>
        public void SetPreviousBetIndex(long betAmount, bool spinStart = false)
        {
            if (betAmount == 0)
            {
                _lastBetIndex = -1;
                return;
            }
            if (_lastBetIndex == -1 || spinStart == true)
            {
                _lastBetIndex = Array.IndexOf(Interface.BetAmounts, betAmount);
            }
        }

        /// <summary>
        /// Returns the cached total for a line bet, adding missing keys only while the slot is
        /// idle. During a spin flow it logs a handled exception and returns -1 instead of touching
        /// the dictionary, so callers must treat -1 as unknown.
        /// </summary>
        public long GetTotalBetAmountGivenLineBet(long lineBet)
        {
            if (!_lineBetToTotalAmountDictionary.ContainsKey(lineBet))
            {
                // we can no longer update the line bets as we load a slot
                // as in our dictionary disabled line bets have been removed
                // so all other line bets are out of sync during the spin flows
                if (Interface.SpinState == SGSlotGameSpinState.Idle)
                {
                    _lineBetToTotalAmountDictionary.Add(lineBet, Interface.GetTotalBetAmountGivenLineBet(lineBet));
                }
                else
                {
                    var ex = new Exception(F88Extensions.Formato(ERROR_LINE_BET_DICTIONARY_MISSING_KEY_ERROR, lineBet));
                    // we still add the exception for crittercism to see if we have any large amount of exception occuring.
                    F88Client.Instance.Crittercism.CallLogHandledException(ex);
                    return -1;
                }
            }
            return _lineBetToTotalAmountDictionary[lineBet];
        }

        /// <summary>
        /// Starts the clicked timer that the later download, load and impression events measure
        /// from. It then broadcasts a SlotClicked event and, with RedshiftEnabled, a feature event
        /// whose loading times are 0 because this is the starting point. The slot ID must be known
        /// to SlotGameInfoService, since slotInfo.Name is read without a null check.
        /// </summary>
        public void SendSlotClickedEvent(int slotID, string origin, Dictionary<string, object> additionEventPairs = null)
        {
            this.Client.CountingService.StartNewTimer(TIME_FROM_SLOT_CLICKED);

            SlotGameInfo slotInfo = SlotGameInfoService.Instance.GetSlotData(slotID);

            var analyticsEvent = createBasicAnalyticEvent("SlotClicked", slotID, slotInfo.Name.StandardizeText());
            analyticsEvent.SetProperty("origin", origin);
            analyticsEvent.SetProperty("location", this.Client.AnalyticsService.Location);
            analyticsEvent.SetProperty("previous_location",
                this.Client.AnalyticsService.SlotLoadData.PreviousLocation);
            analyticsEvent.SetProperty("slot_interaction_unique_id",
                this.Client.AnalyticsService.SlotLoadData.InteractionId);
            analyticsEvent.SetProperty("is_jackpot", (this.Client.FeatureControllers.Jackpots.IsJackpotAvailable(slotID)) ? "true" : "false");
            if (F88Extensions.IsNothing(this.Client.AnalyticsService.SlotLoadData.ImpressionId) == false)
            {
                analyticsEvent.SetProperty("impression_id", this.Client.AnalyticsService.SlotLoadData.ImpressionId);
            }

            addBoostAnalytics(analyticsEvent, slotInfo);

            // Caller pairs go into both the broadcast event and the feature data; because
            // Dictionary.Add throws on a duplicate key, callers must not pass slot_loading_time or
            // slot_loading_sequence_time.
            Dictionary<string, object> feature_data =
                new Dictionary<string, object>();
            if (additionEventPairs != null)
            {
                foreach (var pair in additionEventPairs)
                {
                    analyticsEvent.SetProperty(pair.Key, pair.Value);
                    feature_data.Add(pair.Key, pair.Value);
                }
            }

            this.Client.Broadcast(analyticsEvent);

            if (this.Client.AnalyticsService.RedshiftEnabled == true)
            {
                feature_data.Add("slot_loading_time", 0);
                feature_data.Add("slot_loading_sequence_time", 0);
                this.Client.AnalyticsService.SendEvent(Shared.Analytics.SGAnalyticsEventIds.SlotClicked,
                    feature_data);
            }

            // Marks the start for SlotLoadTime; sendOnLoadStartedAnalyticsEvent overwrites this
            // mark when the load begins.
            SlotLoadDeltaTime = Time.time;
        }

        /// <summary>
        /// Ignores null payloads; otherwise keeps the slot ID until CashOutSlot or the setter
        /// replaces it.
        /// </summary>
        private void HandleLaunchToSlotDataReceived(F88LaunchToSlotFeatureData data)
        {
            if (data == null)
            {
                return;
            }
            _launchToSlotID = data.SlotID;
        }

        /// <summary>
        /// Builds the dictionary from the given line bets by asking the interface for each total;
        /// ToDictionary throws on a repeated line bet, so the list must hold distinct values.
        /// </summary>
        private void SetupLineBetDictionary(long[] betAmounts)
        {
            _lineBetToTotalAmountDictionary = betAmounts
                .ToDictionary(v => v, v => Interface.GetTotalBetAmountGivenLineBet(v));
        }

        /// <summary>
        /// On load start the analytics timer restarts and the bet index is set to the -1 marker, so
        /// the first bet update in the new slot records its index.
        /// </summary>
        void OnSlotLoadStarted()
        {
            sendOnLoadStartedAnalyticsEvent(Interface.ActiveSlotID);
            SetPreviousBetIndex(0);
        }

        /// <summary>
        /// Line bet totals come from the loaded slot, so the dictionary is rebuilt from the
        /// player's bet list here, before the load-complete analytics are sent.
        /// </summary>
        void OnSlotLoadFinished()
        {
            SetupLineBetDictionary(this.Client.F88Player.BetAmounts);
            sendOnLoadCompleteAnalyticsEvent();
        }

        /// <summary>
        /// Paychart open and close only switch the stage between the paytable and slot draw
        /// regions.
        /// </summary>
        void OnClosePaycharts()
        {
            SetStagePosition(false);
        }

        void OnShowPaycharts()
        {
            SetStagePosition(true);

        }

        /// <summary>
        /// Collectibles count as active only when the lobby quest has started, the collectible data
        /// for ID -1 is not fully collected, and collectibles are enabled; addSpinEventProperties
        /// reports collectable_amount only in that case.
        /// </summary>
        private bool isCollectiblesActive()
        {
            var isActive = this.Client.LobbyManager.CurrentLobbyQuestStatus ==
                           F88LobbySubManager.CollectibleQuestStatus.QuestStarted;

            isActive = isActive && !this.Client.CollectibleManager.GetCollectibleData(-1).CollectedAll;

            isActive = isActive && this.Client.CollectibleManager.GetCollectibleData(-1).CollectiblesEnabled;

            return isActive;
        }

        void OnClearData(RestartGameState.ClearDataEvent eventData)
        {

        }

        #endregion

        #region Slot events

        /// <summary>
        /// Re-enables slot input by broadcast once the player acknowledges a special award.
        /// </summary>
        void OnSpecialAwardAcknowledged()
        {
            this.Client.Broadcast(new SlotEventEnableInput());
        }

        /// <summary>
        /// Paid spins deduct the total bet from the player's credits locally at spin start, turn
        /// popups off until finalizeSpin, and open the spin latency transaction. finalizeSpin adds
        /// the bet back if the submission fails with anything but a bad-spin rejection. Free spins
        /// skip the deduction, the bet index update, SpinStartedEvent and the popup change.
        /// </summary>
        private void onSpinStarted(SlotEventSpinStarted eventData)
        {
            if (this.Client.Slots.Interface.IsDoingFreeSpins)
            {
                onFreeSpinStarted(eventData);
                return;
            }

            this.Client.F88Player.Credits -= this.Client.Slots.Interface.TotalBet;
            // Called with spinStart true so that the index follows the bet actually spun. The
            // analytics listener for the same event is registered earlier in the constructor; if
            // listeners run in registration order, bet_change is computed against the previous
            // index.
            this.SetPreviousBetIndex(Interface.BetPerLine, true);

            if (SpinStartedEvent != null)
            {
                SpinStartedEvent();
            }

            //Disable popups
            this.Client.PopupManager.PopupsEnabled = false;

            //track perceived latency on spinning
            this.Client.Broadcast(F88CrittercismTransactionEvent.CreateInstance("Spin", TransactionStates.Begin, eActionSourceType.Service, false));
        }

        private void onFreeSpinStarted(SlotEventSpinStarted eventData)
        {
        }

        /// <summary>
        /// Handles the slot's spin-submitted event for paid spins after the reels have stopped: it
        /// applies a pending line bet change, then reports the bet and accumulated payout to
        /// subscribers. It returns early during free spins or while the slot still reports
        /// spinning, so neither event fires in those cases.
        /// </summary>
        void onSpinFinished(bool success)
        {
            if (this.Client.Slots.Interface.IsDoingFreeSpins)
            {
                onFreeSpinFinished();
                return;
            }

            if (this.Client.Slots.Interface.IsSpinning)
            {
                return;
            }

            // Rebuilds from the player's bet list rather than from the level-up data itself, and
            // clears the flag so the rebuild happens once per change.
            if (_updatedLineBets)
            {
                _updatedLineBets = false;
                SetupLineBetDictionary(this.Client.F88Player.BetAmounts);
            }

            SpinInfo spinInfo = new SpinInfo()
            {
                SpinBet = Interface.TotalBet,
                SpinWin = Interface.AccumulatedPayout
            };

            if (SpinSubmittedEvent != null)
            {
                SpinSubmittedEvent(spinInfo);
            }

            if (SpinFinishedEvent != null)
            {
                SpinFinishedEvent();
            }

        }

        private void onFreeSpinFinished()
        {
        }

        /// <summary>
        /// Records the redeem analytics event, plus an inflow event with RedshiftEnabled,
        /// broadcasts a redeem request for the amount, then runs the caller's action; the action
        /// runs right after the request is broadcast, not after any response.
        /// </summary>
        void OnSpecialAward(long amount, UnityAction action)
        {
            var redeemCoinSourceAnalyticsEvent = new F88AnalyticsEvent(EVENT_REDEEM_COIN_SOURCE);
            redeemCoinSourceAnalyticsEvent.SetProperty("value", amount.NoCents());
            redeemCoinSourceAnalyticsEvent.SetProperty("slot_type",
                this.Client.Slots.Interface.Slot.SlotInfo.ID);
            redeemCoinSourceAnalyticsEvent.SetProperty("slot_name",
                this.Client.Slots.Interface.Slot.SlotInfo.Name.StandardizeText());

            this.Client.Broadcast(redeemCoinSourceAnalyticsEvent);


            if (this.Client.AnalyticsService.RedshiftEnabled == true)
            {
                Dictionary<string, object> feature_data =
                    new Dictionary<string, object>();
                feature_data.Add("amount", amount.NoCents());
                feature_data.Add("inflow_outflow", "inflow");
                this.Client.AnalyticsService.SendEvent(Shared.Analytics.SGAnalyticsEventIds.CoinSourceRedeem, feature_data);
            }

            this.Client.Broadcast(new F88RedeemRequest(amount));
            if (action != null)
            {
                action();
            }
        }

        void handleViewingPaychartsUpdated(bool showing)
        {
            if (PayTableShowEvent != null)
            {
                PayTableShowEvent(showing);
            }
        }

        /// <summary>
        /// Pushes the player's new credit total into the slot whenever it changes, but only while a
        /// slot is being played.
        /// </summary>
        void updatePlayerCredits(SGBigNumber credits)
        {
            //if slot is done loading, add money to the slot when played
            if (this.IsPlayingSlot == false)
            {
                return;
            }
                
            this.Client.Slots.Interface.InsertMoney(credits.SafeValueHalfLong);
        }

        /// <summary>
        /// Chooses between the first-time-buyer offer and the out-of-coins store using a counter
        /// kept in player prefs. With an interval of 3 and the counter at its default 1, the first
        /// two out-of-coins events open the regular store and raise the counter to 2 and 3. The
        /// third finds 3 % 3 == 0, and if that store opens, the counter returns to 1. If the offer
        /// data is missing or the store fails to open, the regular store opens and the counter
        /// still advances.
        /// </summary>
        void onInsufficientFunds()
        {
            int ooc_interval_index = F88PlayerPrefs.GetInt(
                FIRST_TIME_BUYERS_OOC_INTERVAL_KEY, 1, false);
            IF88StoreModel ensorData;
            F88StoreService.TryGetStoreData(F88StoreService.FIRST_TIME_BUYERS_SPECIAL_STORE_ID, out ensorData, false);
            if (ensorData != null)
            {
                // An OutOfCoinsInterval of 0 makes the modulo below throw DivideByZeroException.
                int intervalConfig = ensorData.SpecialOfferPopupConfig.OutOfCoinsInterval;
                if (ooc_interval_index % intervalConfig == 0)
                {
                    if (this.Client.StoreManager.OpenStore(StoreTypes.first_time_buyers, "ooc"))
                    {
                        F88PlayerPrefs.SetInt(FIRST_TIME_BUYERS_OOC_INTERVAL_KEY, 1);
                        return;
                    }
                }

            }
            this.Client.StoreManager.OpenStore(StoreTypes.out_of_coins, "ooc");
            ooc_interval_index += 1;
            F88PlayerPrefs.SetInt(FIRST_TIME_BUYERS_OOC_INTERVAL_KEY, ooc_interval_index);
        }

        /// <summary>
        /// Level-up data without bet amounts leaves the bets alone. Otherwise the slot gets the new
        /// list with the bet nearest the current line bet selected, and _updatedLineBets defers the
        /// dictionary rebuild to onSpinFinished.
        /// </summary>
        void handlePlayerLevelUp(F88LevelupFeatureData levelupFeatureData)
        {
            if (levelupFeatureData.BetAmounts == null)
            {
                return;
            }

            // The nearest bet is computed from the old BetPerLine before the new list is
            // installed, so the stake changes as little as the new list allows.
            this.Client.Slots.Interface.SetBetPerLineAmounts(levelupFeatureData.BetAmounts,
                getClosestBetFromList(levelupFeatureData.BetAmounts, this.Client.Slots.Interface.BetPerLine));

            _updatedLineBets = true;
        }

        /// <summary>
        /// Returns the list entry nearest lastBet, or -1 for a null or empty list, and the strict
        /// comparison keeps the earlier entry on ties. Example: {100, 250, 500} with lastBet 300
        /// gives 250, since its distance of 50 beats 200 and 200. {100, 300} with lastBet 200 gives
        /// 100, since both are 100 away.
        /// </summary>
        long getClosestBetFromList(long[] betAmounts, long lastBet)
        {
            if (betAmounts == null || betAmounts.Length <= 0)
            {
                return -1;
            }

            long closest = betAmounts[0];

            if (betAmounts.Length == 1)
            {
                return betAmounts[0];
            }

            for (int i = 1; i < betAmounts.Length; i++)
            {
                long n = betAmounts[i];

                if (Math.Abs(lastBet - n) < Math.Abs(lastBet - closest))
                {
                    closest = n;
                }
            }

            return closest;
        }

        /// <summary>
        /// Because SetPreviousBetIndex is called without spinStart, a bet change only records an
        /// index while it is still -1 after a slot load; later changes wait for the next spin
        /// start.
        /// </summary>
        void HandleTotalBetUpdated(long betAmount)
        {
            //Update the last betting index
            SetPreviousBetIndex(this.Client.Slots.Interface.BetPerLine);
        }

        /// <summary>
        /// Starts a spin submission: it marks the submission in flight, fills the request from the
        /// slot's bet and payout and the player's lifetime spins, and routes completion to
        /// onSpinSubmitReponse and exceptions to handleSpinSubmitFailed, both carrying the slot's
        /// callback. OnRetrySubmitSpin calls this again with the saved callback, so a retry builds
        /// a fresh request from the current interface values.
        /// </summary>
        void broadcastSubmitSpin(UnityAction<bool> onSubmitted)
        {
            _isSubmittingSpin = true;

            F88SpinRequest submitRequest = UnityEngine.ScriptableObject.CreateInstance<F88SpinRequest>();
            submitRequest.Player = this.Client.F88Player.ID;
            submitRequest.Game = this.Client.CollectibleManager.CurrentGameID;
            submitRequest.CreditsBet = Interface.TotalBet;
            submitRequest.CreditsWon = Interface.AccumulatedPayout;
            submitRequest.LineBet = Interface.BetPerLine;
            submitRequest.LifetimeSpins = this.Client.F88Player.TotalLifetimeSpins;
            submitRequest.CollectiblesWon = this.Client.CollectibleManager.GetCurrentSpinCollectibleAmount();

            //send event
            submitRequest.OnException.AddListener((Exception e) => { handleSpinSubmitFailed(e, onSubmitted); });
            // The completion handler receives the request itself so it can read the server
            // response and the lifetime spins that were sent.
            submitRequest.OnComplete.AddListener(() => { onSpinSubmitReponse(submitRequest, onSubmitted); });

            this.Client.Broadcast(submitRequest);
        }

        /// <summary>
        /// Handles a completed request in order: funds check, rate-us check, then response
        /// validation. The first two run even when the response later proves null or invalid. A
        /// null response and a server-rejected spin both go to handleSpinSubmitFailed; only a valid
        /// response closes the latency transaction and finalizes as a success.
        /// </summary>
        void onSpinSubmitReponse(F88SpinRequest request, UnityAction<bool> submitFinishedCallback)
        {
            //check if we don't have enough credits
            if (this.Client.Slots.Interface.TotalBet > this.Client.F88Player.Credits.Value)
            {
                Interface.StopAutoSpinning();
                onInsufficientFunds();
            }

            //rate us check
            var data = this.Client.FeatureManager.RateUsFeatureData;
            // The rate-us popup shows when the version is not excluded, the player level reaches
            // MinLevel and the payout is at least the total bet times MinLevelMultiplier; setting
            // IsExcludedVersion on the shared data stops it showing again. Example: a total bet of
            // 100 and a multiplier of 20 need a payout of at least 2000.
            if (data != null)
            {
                if (data.IsExcludedVersion == false &&
                    this.Client.F88Player.Level.Value >= data.MinLevel &&
                    Interface.AccumulatedPayout >= (Interface.TotalBet * data.MinLevelMultiplier))
                {
                    data.IsExcludedVersion = true;

                    //spawn rate pop up
                    Dictionary<string, object> popupInits =
                        new Dictionary<string, object> { { "Data", data } };
                    this.Client.Broadcast(new F88PopupRequest(F88PopupManager.PopupNames.RateUs.ToString(),
                        popupInits));
                }
            }

            F88SpinResponse response = request.Response as F88SpinResponse;
            if (response == null)
            {
                var e = new Exception("Submit spin response returned null");
                handleSpinSubmitFailed(e, submitFinishedCallback);
                return;
            }

            //check if a bad spin
            if (response.IsValidSpin == false)
            {
                handleSpinSubmitFailed(
                    new F88BadSpinException("Server Rejected Submit Spin! Client lifetime spins: " +
                                            request.LifetimeSpins + ", server lifetime spins: " +
                                            response.Player.TotalLifetimeSpins),
                    submitFinishedCallback);
                return;
            }

            // This End transaction pairs with the Begin broadcast in onSpinStarted; failures close
            // it with Fail in handleSpinSubmitFailed instead.
            this.Client.Broadcast(F88CrittercismTransactionEvent.CreateInstance("Spin", TransactionStates.End, eActionSourceType.Service, false));

            finalizeSpin(true, submitFinishedCallback);
        }

        /// <summary>
        /// Every failure is logged, closes the spin transaction as failed, and stops auto-spinning.
        /// Bad spins are reported as a silent error and finalized at once. Other failures retry
        /// through a popup: with the counter at 0, 1 and 2 the retry popup appears, and the fourth
        /// consecutive failure finds 3 and gets the restart popup instead.
        /// </summary>
        private void handleSpinSubmitFailed(Exception ex, UnityAction<bool> onSubmitted)
        {
            this.Client.Crittercism.CallLogHandledException(ex);
            this.Client.Broadcast(F88CrittercismTransactionEvent.CreateInstance("Spin", TransactionStates.Fail, eActionSourceType.Service, false));

            //stop auto spin and disable buttons
            this.Client.Slots.Interface.StopAutoSpinning();

            //check if exception exists
            if (ex is F88BadSpinException)
            {
                // The bad-spin message embeds the error code and the exception text. It is logged
                // as a second handled exception and sent as a SilentError analytics event, and no
                // error popup is shown here.
                string errorMessage = F88Extensions.Formato("ErrorCode_{0}_Message_{1}_ExceptionMessage_{2}", (int)F88Errors.Code.BAD_SPIN, "Bad Spin occurs, Fail spin silently", ex.Message);
                Exception error = new Exception(
                    errorMessage);
                F88LoggingUtil.DebugLog("F88ErrorPopup", "Show", errorMessage);
                this.Client.Crittercism.CallLogHandledException(error);
                F88AnalyticsEvent silentErrorAnalyticsEvent = new F88AnalyticsEvent("SilentError");
                silentErrorAnalyticsEvent.SetProperty("error_type", ERROR_BAD_SPIN);
                silentErrorAnalyticsEvent.SetProperty("error_id", (int)F88Errors.Code.BAD_SPIN);
                silentErrorAnalyticsEvent.SetProperty("reason_data", ex.Message);
                this.Client.Broadcast(silentErrorAnalyticsEvent);

                if (this.Client.AnalyticsService.RedshiftEnabled == true)
                {
                    Dictionary<string, object> feature_data = new Dictionary<string, object>();
                    feature_data.Add("error_category", ERROR_BAD_SPIN);
                    feature_data.Add("error_reason", (int)F88Errors.Code.BAD_SPIN);
                    feature_data.Add("reason_data", ex.Message);
                    this.Client.AnalyticsService.SendEvent(Shared.Analytics.SGAnalyticsEventIds.SilentError, feature_data);
                }

                finalizeSpin(false, onSubmitted, ex);
            }
            else
            {
                if (_retryCounter >= 3)
                {
                    sendSpinFailedAnalyticsEvent(ex);
                    HandleExceedRetryAttemptsLimit(ex, onSubmitted);
                }
                else
                {
                    sendSpinFailedAnalyticsEvent(ex);
                    HandleRetryAttempt(ex, onSubmitted);
                }
            }
        }

        /// <summary>
        /// Counts the attempt and saves the callback for OnRetrySubmitSpin. The popup's retry
        /// action resubmits, and its other action gives up through HandleExceedRetryAttemptsLimit.
        /// If the popup cannot be shown, the spin is finalized as failed at once so that the slot
        /// still gets its callback.
        /// </summary>
        void HandleRetryAttempt(Exception ex, UnityAction<bool> onSubmitted)
        {
            ++_retryCounter;

            _onSubmittedSavedAction = onSubmitted;
            F88ErrorPopup.ErrorData data = F88Errors.RetryMessage((int)F88Errors.Code.SUBMIT_SPIN, ex.Message,
                OnRetrySubmitSpin, ErrorCode => { HandleExceedRetryAttemptsLimit(ex, onSubmitted); });

            if (F88ErrorPopup.Show(data) == false)
            {
                finalizeSpin(false, onSubmitted, ex);
            }
        }

        /// <summary>
        /// Shows the restart popup, whose action switches to RestartGameState, and finalizes the
        /// spin as failed whether or not the popup appeared.
        /// </summary>
        void HandleExceedRetryAttemptsLimit(Exception ex, UnityAction<bool> onSubmitted)
        {
            F88ErrorPopup.ErrorData data = F88Errors.RestartMessage(
                (int)F88Errors.Code.SUBMIT_SPIN, ex.Message, OnRestartGameAfterError,
                null);

            bool popped = F88ErrorPopup.Show(data);

            finalizeSpin(false, onSubmitted, ex);
        }

        void OnRetrySubmitSpin(int errorCode)
        {
            //to follow the same path as when entering the game
            broadcastSubmitSpin(_onSubmittedSavedAction);
        }

        void OnRestartGameAfterError(int errorCode)
        {
            this.Client.SwitchGameState(new RestartGameState(), true, errorCode);
        }

        /// <summary>
        /// Common end of every submission. It clears the retry count, refunds the bet on failure
        /// unless the server rejected the spin, and resyncs the slot's money with the player's
        /// credits. The callback is not called yet: it is stored, and a one-shot listener waits for
        /// the popup manager to finish showing popups, which onSpinStarted turned off.
        /// </summary>
        void finalizeSpin(bool success, UnityAction<bool> onSubmitted, Exception ex = null)
        {
            _retryCounter = 0;

            //refund the credits if spin failed
            if (success == false)
            {
                //if it is a bad spin exception, the server did process the transaction and rejected it
                if (ex is F88BadSpinException == false)
                {
                    //if spin wasn't successful, refund the spin
                    this.Client.F88Player.Credits += Interface.TotalBet;
                }
                // Runs for every failure, bad spins included, so the slot's money is set to the
                // player's credits after any refund.
                this.Client.Slots.Interface.InsertMoney(this.Client.F88Player.Credits.SafeValueHalfLong);
            }

            _onSubmittedSavedAction = onSubmitted;
            _onSubmittedIsSuccess = success;
            ((ISGBroadcaster)this.Client).Add<F88CompletedShowingPopupsEvent>(
                handleCompletedShowingPopupsEvent,
                uint.MaxValue);
            // Popups are re-enabled before waiting, so anything queued during the spin can show
            // before the slot's callback runs.
            this.Client.PopupManager.PopupsEnabled = true;
            this.Client.PopupManager.WaitForPopups();
        }

        /// <summary>
        /// Removes itself first so it fires once per finalizeSpin, then gives the slot its result
        /// and clears the in-flight flag. Only then does it run a deferred cash-out, so CashOutSlot
        /// sees _isSubmittingSpin as false and goes ahead.
        /// </summary>
        void handleCompletedShowingPopupsEvent(F88CompletedShowingPopupsEvent arg0)
        {
            ((ISGBroadcaster)this.Client).Remove<F88CompletedShowingPopupsEvent>(handleCompletedShowingPopupsEvent);

            if (_onSubmittedSavedAction != null)
                _onSubmittedSavedAction(_onSubmittedIsSuccess);

            _isSubmittingSpin = false;

            if (_onSpinSubmitEnded != null)
            {
                _onSpinSubmitEnded();
            }
        }

        #region Scripted Spins

        /// <summary>
        /// Scripted-spin handlers share OnSpinStarted and OnSpinSubmitted with the other handler
        /// groups, and clearing game data drops the queue.
        /// </summary>
        void initializeScriptedSpins()
        {
            Interface.OnSpinStarted.AddListener(sendScriptedSpinToSlot);
            Interface.OnSpinSubmitted.AddListener(disposeUsedScriptedSpin);
            ((ISGBroadcaster)this.Client).Add<F88ScriptedSpinsFeatureData>(handleScriptedSpinsData, uint.MaxValue);
            ((ISGBroadcaster)this.Client).Add<RestartGameState.ClearDataEvent>(OnClearDataEvent, uint.MaxValue);
        }

        void deinitializeScriptedSpins()
        {
            Interface.OnSpinStarted.RemoveListener(sendScriptedSpinToSlot);
            Interface.OnSpinSubmitted.RemoveListener(disposeUsedScriptedSpin);
            ((ISGBroadcaster)this.Client).Remove<F88ScriptedSpinsFeatureData>(handleScriptedSpinsData);
            ((ISGBroadcaster)this.Client).Remove<RestartGameState.ClearDataEvent>(OnClearDataEvent);
        }

        /// <summary>
        /// Sends the scripted spin to slot.
        /// </summary>
        /// <param name="eventData">Event data.</param>
        void sendScriptedSpinToSlot(SlotEventSpinStarted eventData)
        {
            // Only the head of the queue is used, and it is not removed here;
            // disposeUsedScriptedSpin removes it after a successful submission, so a failed spin
            // replays the same stops on the next spin.
            if (_queuedScriptedSpins == null || _queuedScriptedSpins.Count < 1)
            {
                return;
            }
            broadcastScriptedSpin(_queuedScriptedSpins[0].ReelStops);
        }

        /// <summary>
        /// Wraps the stops in the slot library's list type and broadcasts them as a forced
        /// reel-stop event through the slot event dispatcher.
        /// </summary>
        void broadcastScriptedSpin(int[] reelStops)
        {
            PhantomArrayList<int> stops = new PhantomArrayList<int>(reelStops);
            SlotEventForceReelStops forceStops = new SlotEventForceReelStops(stops);
            SlotEventDispatcher.Broadcast(forceStops);
        }

        void disposeUsedScriptedSpin(bool success)
        {
            if (success == false)
            {
                return;
            }
            if (_queuedScriptedSpins == null || _queuedScriptedSpins.Count < 1)
            {
                return;
            }
            _queuedScriptedSpins.RemoveAt(0);
        }

        /// <summary>
        /// Replaces any existing queue wholesale; a null list turns scripted spins off, because
        /// both handlers return early on null.
        /// </summary>
        void handleScriptedSpinsData(F88ScriptedSpinsFeatureData data)
        {
            _queuedScriptedSpins = data.QueuedSpins;
        }

        void OnClearDataEvent(RestartGameState.ClearDataEvent eventData)
        {
            _queuedScriptedSpins = null;
        }

        #endregion

        #endregion

        #region Analytics

        #region Properties and Getters

        public float SlotDownloadDeltaTime { get; protected set; }
        public float SlotDownloadTime { get; protected set; }

        public float SlotLoadDeltaTime { get; protected set; }
        public float SlotLoadTime { get; protected set; }

        public float SpinDeltaTime { get; protected set; }
        public float SpinTime { get; protected set; }

        public double SpinLatencyTime { get; protected set; }

        public float TimeSinceLastSpin { get; protected set; }

        public bool IsBonusRound { get; protected set; }

        public long BonusCoinsAwarded { get; protected set; }

        public bool IsAutoSpin { get; protected set; }

        public bool IsFreeSpin { get; protected set; }

        public int FreeSpinCount { get; protected set; }

        /// <summary>
        /// False during the free-spin or bonus states; otherwise true when WinAmount is at least
        /// TotalBet times BigWinThreshold, written as a negated less-than.
        /// </summary>
        public bool IsBigWin
        {
            get
            {
                return
                    Interface.State != SGSlotGameState.FreeSpin &&
                    Interface.State != SGSlotGameState.Bonus &&
                    !(Interface.WinAmount < (Interface.TotalBet * this.BigWinThreshold));
            }
        }

        #endregion

        /// <summary>
        /// Chooses the top and bottom offsets by orientation and paytable visibility and hands them
        /// to the interface; with no loaded slot it does nothing. Example: a landscape slot with
        /// the paytable closed uses 0.0 from the top and 0.2 from the dashboard, while a portrait
        /// paytable uses 0.0833 and 0.
        /// </summary>
        public void SetStagePosition(bool isPaytableView = false)
        {
            if (Interface.Slot == null)
            {
                return;
            }

            float y_pos_from_top = 0;
            float y_pos_from_dashboard = 0;

            if (Interface.Slot.UsePortraitOrientation)
            {
                y_pos_from_top = isPaytableView ?
                    DEFAULT_PAYTABLE_Y_POSITION_CHANGE_FROM_TOP_PORTRAIT :
                    DEFAULT_SLOTGAME_Y_POSITION_CHANGE_FROM_TOP_PORTRAIT;
                y_pos_from_dashboard = isPaytableView ?
                    DEFAULT_PAYTABLE_Y_POSITION_CHANGE_FROM_BOTTOM_PORTRAIT : DEFAULT_SLOTGAME_Y_POSITION_CHANGE_FROM_BOTTOM_PORTRAIT;
            }
            else
            {
                y_pos_from_top = isPaytableView ?
                    DEFAULT_PAYTABLE_Y_POSITION_CHANGE_FROM_TOP :
                    DEFAULT_SLOTGAME_Y_POSITION_CHANGE_FROM_TOP;
                y_pos_from_dashboard = isPaytableView ?
                    DEFAULT_PAYTABLE_Y_POSITION_CHANGE_FROM_BOTTOM : DEFAULT_SLOTGAME_Y_POSITION_CHANGE_FROM_BOTTOM;
            }

            Interface.SetDrawRegionGivenDashboardPercentages(y_pos_from_top, y_pos_from_dashboard,
                Interface.Slot.UsePortraitOrientation);
        }

        /// <summary>
        /// Analytics handlers. Load start and finish also reset the bet index and rebuild the line
        /// bet dictionary, so removing this group changes gameplay state, not only reporting.
        /// </summary>
        void initializeAnalytics()
        {
            Interface.OnLoadStarted.AddListener(OnSlotLoadStarted);
            Interface.OnLoaded.AddListener(OnSlotLoadFinished);
            Interface.OnSpinStarted.AddListener(sendSpinStartedAnalyticsEvent);
            Interface.OnPayout.AddListener(updateBonusCoinsAwarded);
            Interface.OnInsufficentFunds.AddListener(sendInsufficentFundsAnalyticsEvent);
            Interface.OnDoSubmitSpin.AddListener(setSpinLatencyDeltaTime);
            Interface.OnSpinSubmitted.AddListener(setSpinSubmitCompleteAnalyticsEvent);
            Interface.OnIsAutoSpinningUpdated.AddListener(isAutoSpinActive);
            Interface.OnBonusStarted.AddListener(sendBonusStartedAnalyticsEvent);
            Interface.OnBonusEnded.AddListener(sendBonusCompletedAnalyticsEvent);
        }

        void deinitializeAnalytics()
        {
            Interface.OnLoadStarted.RemoveListener(OnSlotLoadStarted);
            Interface.OnLoaded.RemoveListener(OnSlotLoadFinished);
            Interface.OnSpinStarted.RemoveListener(sendSpinStartedAnalyticsEvent);
            Interface.OnPayout.RemoveListener(updateBonusCoinsAwarded);
            Interface.OnInsufficentFunds.RemoveListener(sendInsufficentFundsAnalyticsEvent);
            Interface.OnDoSubmitSpin.RemoveListener(setSpinLatencyDeltaTime);
            Interface.OnSpinSubmitted.RemoveListener(setSpinSubmitCompleteAnalyticsEvent);
            Interface.OnIsAutoSpinningUpdated.RemoveListener(isAutoSpinActive);
            Interface.OnBonusStarted.RemoveListener(sendBonusStartedAnalyticsEvent);
            Interface.OnBonusEnded.RemoveListener(sendBonusCompletedAnalyticsEvent);
        }

        #region Methods

        #region `Methods


        /// <summary>
        /// Supplies the F88 interface type as the Interface instance that every handler here
        /// registers on.
        /// </summary>
        protected override void SetInterface()
        {
            Interface = new F88SlotGameInterface();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Starts the download timer, reports the download start with the slot's load context, and
        /// with RedshiftEnabled sends the time since the click. SlotDownloadDeltaTime marks the
        /// start for SlotDownloadTime.
        /// </summary>
        protected override void sendOnDownloadStartedAnalyticsEvent(SlotGameInfo gameInfo)
        {
            this.Client.CountingService.StartNewTimer(TIME_FROM_SLOT_DOWNLOAD_STARTED);

            var analyticsEvent = createBasicAnalyticEvent("SlotDownloadStarted", gameInfo.ID, gameInfo.Name);
            analyticsEvent.SetProperty("origin", this.Client.AnalyticsService.SlotLoadData.Origin);
            analyticsEvent.SetProperty("location", this.Client.AnalyticsService.SlotLoadData.Location);
            analyticsEvent.SetProperty("previous_location",
                this.Client.AnalyticsService.SlotLoadData.PreviousLocation);
            analyticsEvent.SetProperty("slot_interaction_unique_id",
                this.Client.AnalyticsService.SlotLoadData.InteractionId);
            analyticsEvent.SetProperty("is_jackpot", (this.Client.FeatureControllers.Jackpots.IsJackpotAvailable(gameInfo.ID)) ? "true" : "false");
            if (this.Client.AnalyticsService.SlotLoadData.XpBoost != null)
            {
                analyticsEvent.SetProperty("xp_boost", this.Client.AnalyticsService.SlotLoadData.XpBoost);
            }

            this.Client.Broadcast(analyticsEvent);

            if (this.Client.AnalyticsService.RedshiftEnabled == true)
            {
                Dictionary<string, object> feature_data =
                    new Dictionary<string, object>();
                float slotLoadingTime = this.Client.CountingService.GetLoadingTime(TIME_FROM_SLOT_CLICKED, startNewIfNotFound: false);
                feature_data.Add("slot_loading_time", slotLoadingTime);
                feature_data.Add("slot_loading_sequence_time", slotLoadingTime);
                this.Client.AnalyticsService.SendEvent(Shared.Analytics.SGAnalyticsEventIds.SlotDownloadStarted,
                    feature_data);
            }

            SlotDownloadDeltaTime = Time.time;
        }

        /// <summary>
        /// Sends the same context as the download start, but the RedshiftEnabled times are measured
        /// from the download-start timer rather than from the click.
        /// </summary>
        protected override void sendOnDownloadActualStartedAnalyticsEvent(SlotGameInfo gameInfo)
        {
            var analyticsEvent = createBasicAnalyticEvent("SlotDwldStartActual", gameInfo.ID, gameInfo.Name);
            analyticsEvent.SetProperty("origin", this.Client.AnalyticsService.SlotLoadData.Origin);
            analyticsEvent.SetProperty("location", this.Client.AnalyticsService.SlotLoadData.Location);
            analyticsEvent.SetProperty("previous_location",
                this.Client.AnalyticsService.SlotLoadData.PreviousLocation);
            analyticsEvent.SetProperty("slot_interaction_unique_id",
                this.Client.AnalyticsService.SlotLoadData.InteractionId);
            analyticsEvent.SetProperty("is_jackpot", (this.Client.FeatureControllers.Jackpots.IsJackpotAvailable(gameInfo.ID)) ? "true" : "false");
            if (this.Client.AnalyticsService.SlotLoadData.XpBoost != null)
            {
                analyticsEvent.SetProperty("xp_boost", this.Client.AnalyticsService.SlotLoadData.XpBoost);
            }

            this.Client.Broadcast(analyticsEvent);

            if (this.Client.AnalyticsService.RedshiftEnabled == true)
            {
                Dictionary<string, object> feature_data =
                    new Dictionary<string, object>();
                float slotLoadingTime = this.Client.CountingService.GetLoadingTime(TIME_FROM_SLOT_DOWNLOAD_STARTED, startNewIfNotFound: false);
                feature_data.Add("slot_loading_time", slotLoadingTime);
                feature_data.Add("slot_loading_sequence_time", slotLoadingTime);
                this.Client.AnalyticsService.SendEvent(Shared.Analytics.SGAnalyticsEventIds.SlotDwldStartActual,
                    feature_data);
            }
        }

        /// <summary>
        /// loading_time is read from the download-start timer with startNewIfNotFound true, and the
        /// download-complete timer is then started for the load events that follow; the
        /// RedshiftEnabled data adds the click-based time beside it.
        /// </summary>
        protected override void sendOnDownloadCompletedAnalyticsEvent(SlotGameInfo gameInfo)
        {
            var analyticsEvent = createBasicAnalyticEvent("SlotDownloadCompleted", gameInfo.ID, gameInfo.Name);
            float slotLoadingSequenceTime = this.Client.CountingService.GetLoadingTime(TIME_FROM_SLOT_DOWNLOAD_STARTED, startNewIfNotFound: true);
            analyticsEvent.SetProperty("loading_time", slotLoadingSequenceTime);
            analyticsEvent.SetProperty("origin", this.Client.AnalyticsService.SlotLoadData.Origin);
            analyticsEvent.SetProperty("location", this.Client.AnalyticsService.SlotLoadData.Location);
            analyticsEvent.SetProperty("previous_location",
                this.Client.AnalyticsService.SlotLoadData.PreviousLocation);
            analyticsEvent.SetProperty("slot_interaction_unique_id",
                this.Client.AnalyticsService.SlotLoadData.InteractionId);
            analyticsEvent.SetProperty("is_jackpot", (this.Client.FeatureControllers.Jackpots.IsJackpotAvailable(gameInfo.ID)) ? "true" : "false");
            if (this.Client.AnalyticsService.SlotLoadData.XpBoost != null)
            {
                analyticsEvent.SetProperty("xp_boost", this.Client.AnalyticsService.SlotLoadData.XpBoost);
            }

            this.Client.Broadcast(analyticsEvent);
            this.Client.CountingService.StartNewTimer(TIME_FROM_SLOT_DOWNLOAD_COMPLETED);

            if (this.Client.AnalyticsService.RedshiftEnabled == true)
            {
                Dictionary<string, object> feature_data =
                    new Dictionary<string, object>();
                float slotLoadingTime = this.Client.CountingService.GetLoadingTime(TIME_FROM_SLOT_CLICKED, startNewIfNotFound: false);
                feature_data.Add("slot_loading_time", slotLoadingTime);
                feature_data.Add("slot_loading_sequence_time", slotLoadingSequenceTime);
                this.Client.AnalyticsService.SendEvent(Shared.Analytics.SGAnalyticsEventIds.SlotDownloaded,
                    feature_data);
            }
        }

        /// <summary>
        /// Reports the actual completion like SlotDownloadCompleted but does not restart the
        /// download-complete timer. It sets SlotDownloadTime as Time.time minus the mark taken in
        /// the download-start event.
        /// </summary>
        protected override void sendOnDownloadActualCompletedAnalyticsEvent(SlotGameInfo gameInfo)
        {
            var analyticsEvent = createBasicAnalyticEvent("SlotDwldCmpltActual", gameInfo.ID, gameInfo.Name);
            float slotLoadingSequenceTime = this.Client.CountingService.GetLoadingTime(TIME_FROM_SLOT_DOWNLOAD_STARTED, startNewIfNotFound: true);
            analyticsEvent.SetProperty("loading_time", slotLoadingSequenceTime);
            analyticsEvent.SetProperty("origin", this.Client.AnalyticsService.SlotLoadData.Origin);
            analyticsEvent.SetProperty("location", this.Client.AnalyticsService.SlotLoadData.Location);
            analyticsEvent.SetProperty("previous_location",
                this.Client.AnalyticsService.SlotLoadData.PreviousLocation);
            analyticsEvent.SetProperty("slot_interaction_unique_id",
                this.Client.AnalyticsService.SlotLoadData.InteractionId);
            analyticsEvent.SetProperty("is_jackpot", (this.Client.FeatureControllers.Jackpots.IsJackpotAvailable(gameInfo.ID)) ? "true" : "false");
            if (this.Client.AnalyticsService.SlotLoadData.XpBoost != null)
            {
                analyticsEvent.SetProperty("xp_boost", this.Client.AnalyticsService.SlotLoadData.XpBoost);
            }

            this.Client.Broadcast(analyticsEvent);

            if (this.Client.AnalyticsService.RedshiftEnabled == true)
            {
                Dictionary<string, object> feature_data =
                    new Dictionary<string, object>();
                float slotLoadingTime = this.Client.CountingService.GetLoadingTime(TIME_FROM_SLOT_CLICKED, startNewIfNotFound: false);
                feature_data.Add("slot_loading_time", slotLoadingTime);
                feature_data.Add("slot_loading_sequence_time", slotLoadingSequenceTime);
                this.Client.AnalyticsService.SendEvent(Shared.Analytics.SGAnalyticsEventIds.SlotDwldCmpltActual,
                    feature_data);
            }

            SlotDownloadTime = Time.time - SlotDownloadDeltaTime;
        }

        /// <summary>
        /// With RedshiftEnabled it reads the click timer and the download-complete timer, the
        /// latter without passing startNewIfNotFound, which leaves that choice to GetLoadingTime's
        /// default.
        /// </summary>
        protected override void sendOnDownloadCancelledAnalyticsEvent(SlotGameInfo gameInfo)
        {
            var analyticsEvent = createBasicAnalyticEvent("SlotDownloadCancelled", gameInfo.ID, gameInfo.Name);
            analyticsEvent.SetProperty("origin", this.Client.AnalyticsService.SlotLoadData.Origin);
            analyticsEvent.SetProperty("location", this.Client.AnalyticsService.SlotLoadData.Location);
            analyticsEvent.SetProperty("previous_location",
                this.Client.AnalyticsService.SlotLoadData.PreviousLocation);
            analyticsEvent.SetProperty("slot_interaction_unique_id",
                this.Client.AnalyticsService.SlotLoadData.InteractionId);
            analyticsEvent.SetProperty("is_jackpot", (this.Client.FeatureControllers.Jackpots.IsJackpotAvailable(gameInfo.ID)) ? "true" : "false");
            if (this.Client.AnalyticsService.SlotLoadData.XpBoost != null)
            {
                analyticsEvent.SetProperty("xp_boost", this.Client.AnalyticsService.SlotLoadData.XpBoost);
            }

            this.Client.Broadcast(analyticsEvent);


            if (this.Client.AnalyticsService.RedshiftEnabled == true)
            {
                Dictionary<string, object> feature_data =
                    new Dictionary<string, object>();
                float slotLoadingTime = this.Client.CountingService.GetLoadingTime(TIME_FROM_SLOT_CLICKED, startNewIfNotFound: false);
                float slotLoadingSequenceTime = this.Client.CountingService.GetLoadingTime(TIME_FROM_SLOT_DOWNLOAD_COMPLETED);
                feature_data.Add("slot_loading_time", slotLoadingTime);
                feature_data.Add("slot_loading_sequence_time", slotLoadingSequenceTime);
                this.Client.AnalyticsService.SendEvent(Shared.Analytics.SGAnalyticsEventIds.SlotDownloadCancelled,
                    feature_data);
            }
        }

        /// <summary>
        /// Sends only the slot ID and name, with no load context or timing.
        /// </summary>
        protected override void sendOnDownloadFailedAnalyticsEvent(SlotGameInfo gameInfo)
        {
            var analyticsEvent = createBasicAnalyticEvent("SlotDownloadFailed", gameInfo.ID, gameInfo.Name);
            this.Client.Broadcast(analyticsEvent);
        }

        /// <summary>
        /// Accepts a missing ID: null maps to 0, which skips the metadata lookup and reports the
        /// name as the string null. For example, slotID null sends slot_type 0 and slot_name
        /// "null". Spaces in a known name become underscores.
        /// </summary>
        protected void sendOnLoadStartedAnalyticsEvent(int? slotID)
        {
            // Restarting the load timer here makes SlotLoadCompleted's loading_time cover only the
            // load, not the download.
            this.Client.CountingService.StartNewTimer(TIME_FROM_SLOT_LOAD_STARTED);

            int id = slotID.HasValue ? slotID.Value : 0;
            SlotGameInfo slot = (id == 0) ? null : SlotGameInfoService.Instance.GetSlotData(id);
            string slotName = (slot != null) ? slot.Name.Replace(' ', '_') : "null";

            var analyticsEvent =
                createBasicAnalyticEvent("SlotLoadStarted", id, slotName);
            analyticsEvent.SetProperty("origin", this.Client.AnalyticsService.SlotLoadData.Origin);
            analyticsEvent.SetProperty("location", this.Client.AnalyticsService.SlotLoadData.Location);
            analyticsEvent.SetProperty("previous_location",
                this.Client.AnalyticsService.SlotLoadData.PreviousLocation);

            analyticsEvent.SetProperty("slot_interaction_unique_id",
                this.Client.AnalyticsService.SlotLoadData.InteractionId);
            analyticsEvent.SetProperty("is_jackpot", (this.Client.FeatureControllers.Jackpots.IsJackpotAvailable(id)) ? "true" : "false");
            if (this.Client.AnalyticsService.SlotLoadData.XpBoost != null)
            {
                analyticsEvent.SetProperty("xp_boost", this.Client.AnalyticsService.SlotLoadData.XpBoost);
            }
            

            this.Client.Broadcast(analyticsEvent);

            if (this.Client.AnalyticsService.RedshiftEnabled == true)
            {
                Dictionary<string, object> feature_data =
                    new Dictionary<string, object>();
                float slotLoadingTime = this.Client.CountingService.GetLoadingTime(TIME_FROM_SLOT_CLICKED, startNewIfNotFound: false);
                float slotLoadingSequenceTime = this.Client.CountingService.GetLoadingTime(TIME_FROM_SLOT_DOWNLOAD_COMPLETED);
                feature_data.Add("slot_loading_time", slotLoadingTime);
                feature_data.Add("slot_loading_sequence_time", slotLoadingSequenceTime);
                this.Client.AnalyticsService.SendEvent(Shared.Analytics.SGAnalyticsEventIds.SlotLoadStarted,
                    feature_data);
            }


            // Overrides the click mark, so SlotLoadTime measures from load start whenever both
            // events run.
            SlotLoadDeltaTime = Time.time;
        }

        /// <summary>
        /// Reads the slot from Interface, so Interface.Slot must be set. loading_time covers the
        /// span since load start, and the load-complete timer started here is what SlotImpression's
        /// sequence time is read from.
        /// </summary>
        protected void sendOnLoadCompleteAnalyticsEvent()
        {
            var analyticsEvent = createBasicAnalyticEvent("SlotLoadCompleted", Interface.Slot.SlotInfo.ID,
                Interface.Slot.SlotInfo.Name.Replace(' ', '_'));
            float slotLoadingSequenceTime = this.Client.CountingService.GetLoadingTime(TIME_FROM_SLOT_LOAD_STARTED, startNewIfNotFound: true);
            analyticsEvent.SetProperty("loading_time", slotLoadingSequenceTime);
            analyticsEvent.SetProperty("origin", this.Client.AnalyticsService.SlotLoadData.Origin);
            analyticsEvent.SetProperty("location", this.Client.AnalyticsService.SlotLoadData.Location);
            analyticsEvent.SetProperty("previous_location",
                this.Client.AnalyticsService.SlotLoadData.PreviousLocation);
            analyticsEvent.SetProperty("slot_interaction_unique_id",
                this.Client.AnalyticsService.SlotLoadData.InteractionId);
            analyticsEvent.SetProperty("is_jackpot", (this.Client.FeatureControllers.Jackpots.IsJackpotAvailable(Interface.Slot.SlotInfo.ID)) ? "true" : "false");
            if (this.Client.AnalyticsService.SlotLoadData.XpBoost != null)
            {
                analyticsEvent.SetProperty("xp_boost", this.Client.AnalyticsService.SlotLoadData.XpBoost);
            }

            this.Client.Broadcast(analyticsEvent);
            this.Client.CountingService.StartNewTimer(TIME_FROM_SLOT_LOAD_COMPLETED);

            if (this.Client.AnalyticsService.RedshiftEnabled == true)
            {
                Dictionary<string, object> feature_data =
                    new Dictionary<string, object>();
                float slotLoadingTime = this.Client.CountingService.GetLoadingTime(TIME_FROM_SLOT_CLICKED, startNewIfNotFound: false);
                feature_data.Add("slot_loading_time", slotLoadingTime);
                feature_data.Add("slot_loading_sequence_time", slotLoadingSequenceTime);
                this.Client.AnalyticsService.SendEvent(Shared.Analytics.SGAnalyticsEventIds.SlotLoaded,
                    feature_data);
            }


            SlotLoadTime = Time.time - SlotLoadDeltaTime;
        }

        // For Redshift
        public void SendSlotImpressionAnalyticsEvent()
        {
            // loading_time here covers the whole span since the slot was clicked, while the
            // sequence time sent with RedshiftEnabled covers only the span since loading
            // completed; unlike the load events, previous_location is not sent.
            F88AnalyticsEvent analyticsEvent = createBasicAnalyticEvent("SlotImpression", Interface.Slot.SlotInfo.ID, Interface.Slot.SlotInfo.Name.Replace(' ', '_'));
            float slotLoadingTime = this.Client.CountingService.GetLoadingTime(TIME_FROM_SLOT_CLICKED, startNewIfNotFound: true);
            analyticsEvent.SetProperty("loading_time", slotLoadingTime);
            analyticsEvent.SetProperty("origin", this.Client.AnalyticsService.SlotLoadData.Origin);
            analyticsEvent.SetProperty("location", this.Client.AnalyticsService.SlotLoadData.Location);
            analyticsEvent.SetProperty("slot_interaction_unique_id", this.Client.AnalyticsService.SlotLoadData.InteractionId);
            analyticsEvent.SetProperty("is_jackpot", (this.Client.FeatureControllers.Jackpots.IsJackpotAvailable(Interface.Slot.SlotInfo.ID)) ? "true" : "false");
            if (this.Client.AnalyticsService.SlotLoadData.XpBoost != null)
            {
                analyticsEvent.SetProperty("xp_boost", this.Client.AnalyticsService.SlotLoadData.XpBoost);
            }
            this.Client.Broadcast(analyticsEvent);

            if (this.Client.AnalyticsService.RedshiftEnabled == true)
            {
                Dictionary<string, object> feature_data =
                    new Dictionary<string, object>();
                float slotLoadingSequenceTime = this.Client.CountingService.GetLoadingTime(TIME_FROM_SLOT_LOAD_COMPLETED);
                feature_data.Add("slot_loading_time", slotLoadingTime);
                feature_data.Add("slot_loading_sequence_time", slotLoadingSequenceTime);
                this.Client.AnalyticsService.SendEvent(Shared.Analytics.SGAnalyticsEventIds.SlotImpression,
                    feature_data);
            }
        }

        /// <summary>
        /// Free spins report the gap since the previous free spin start and bump the free spin
        /// counter. Paid spins report the time since the previous paid spin start and bet_change,
        /// the bet index now minus _lastBetIndex; for example, BetAmounts {100, 200, 500} moving
        /// from 200 to 500 gives 2 - 1 = 1.
        /// </summary>
        protected void sendSpinStartedAnalyticsEvent(SlotEventSpinStarted eventData)
        {
            if (Interface.IsDoingFreeSpins)
            {
                float time = Time.time - _freeSpinStartTime;

                var analyticsEvent = createBasicAnalyticEvent("SpinFreeStarted", Interface.Slot.SlotInfo.ID,
                    Interface.Slot.SlotInfo.Name.Replace(' ', '_'));
                analyticsEvent.SetProperty("time_since_last_free_spin_started", time);
                AddSlotEventAnalytics(analyticsEvent);
                AddTournamentAnalytics(analyticsEvent);

                this.Client.Broadcast(analyticsEvent);

                _freeSpinStartTime = Time.time;
                _freeSpinsCounter += 1;
            }
            else
            {
                F88AnalyticsEvent analyticsEvent = new F88AnalyticsEvent("SpinStarted");
                analyticsEvent.SetProperty("slot_name", Interface.Slot.SlotInfo.Name.Replace(' ', '_'));
                analyticsEvent.SetProperty("slot_type", Interface.Slot.SlotInfo.ID);
                analyticsEvent.SetProperty("time_since_last_spin_starts",
                    this.Client.CountingService.GetLoadingTime(TIME_FROM_SPIN_STARTED, false));
                analyticsEvent.SetProperty("bet_change",
                    Array.IndexOf(Interface.BetAmounts, Interface.BetPerLine) -
                    _lastBetIndex);

                AddJackpotAnalytics(analyticsEvent);
                AddSlotEventAnalytics(analyticsEvent);
                AddTournamentAnalytics(analyticsEvent);
                // Restarted only after the previous interval has been read, so each SpinStarted
                // reports the span between consecutive paid spin starts.
                this.Client.CountingService.StartNewTimer(TIME_FROM_SPIN_STARTED);

                // External hooks receive the event object before it is broadcast, so properties
                // they set are sent with it.
                if (AnalyticsExtendEvent.SpinStarted != null)
                {
                    AnalyticsExtendEvent.SpinStarted(analyticsEvent);
                }

                this.Client.Broadcast(analyticsEvent);

                if (this.Client.AnalyticsService.RedshiftEnabled == true)
                {
                    Dictionary<string, object> feature_data = GetFeaturesDataForRedshift();
                    feature_data.Add("win_amount",0);
                    this.Client.AnalyticsService.SendEvent(Shared.Analytics.SGAnalyticsEventIds.SpinStarted,
                        feature_data);
                    
                    // Only the RedshiftEnabled branch resets the free spin counter, so with that
                    // flag off the counter keeps growing across paid spins.
                    _freeSpinsCounter = 0;
                }

                // TimeSinceLastSpin is the idle gap since the previous submission completed,
                // because SpinDeltaTime + SpinTime is when setSpinSubmitCompleteAnalyticsEvent
                // ran. Example: a previous spin started at 10 s with SpinTime 2 finished at 12 s,
                // so a new spin at 15 s gives 15 - 12 = 3 s.
                TimeSinceLastSpin = Time.time - (SpinDeltaTime + SpinTime);
                SpinDeltaTime = Time.time;
            }
        }

        /// <summary>
        /// Adds the highest eligible jackpot pool and the current set ID only when jackpots are
        /// configured and enabled, and skips either value when it is empty.
        /// </summary>
        void AddJackpotAnalytics(F88AnalyticsEvent analyticsEvent)
        {
            if (this.Client.ConfigData.JackpotsConfigData != null && this.Client.ConfigData.JackpotsConfigData.Enabled == true)
            {
                string jackpot_eligible_pool = this.Client.FeatureControllers.Jackpots.GetHighestEligibilityPoolName();

                if (F88Extensions.IsNothing(jackpot_eligible_pool) == false)
                {
                    analyticsEvent.SetProperty("jackpot_eligible", jackpot_eligible_pool);
                }

                if (F88Extensions.IsNothing(this.Client.FeatureControllers.Jackpots.CurrentSetId) == false)
                {
                    analyticsEvent.SetProperty("set_id", this.Client.FeatureControllers.Jackpots.CurrentSetId);
                }
            }
        }

        /// <summary>
        /// Tournament fields are optional: tour_id is sent only for a non-zero ID, tour_status only
        /// when set, and tour_countdown only when positive.
        /// </summary>
        void AddTournamentAnalytics(F88AnalyticsEvent analyticsEvent)
        {
            if (this.Client.ConfigData.Tournaments != null && this.Client.ConfigData.Tournaments.Enabled == true)
            {
                var tournaments = this.Client.FeatureControllers.Tournaments;

                int? tournamentId = tournaments.GetTournamentId();
                if (tournamentId.HasValue && tournamentId.Value != 0)
                {
                    analyticsEvent.SetProperty("tour_id", tournaments.GetTournamentId());
                }

                if (tournaments.WidgetStatus != null)
                {
                    analyticsEvent.SetProperty("tour_status", tournaments.WidgetStatus);
                }

                long countdown = tournaments.Countdown;
                if (countdown > 0)
                {
                    analyticsEvent.SetProperty("tour_countdown", countdown);
                }
            }
        }

        /// <summary>
        /// When slot events are enabled, hands the event to the slot events controller, which
        /// writes its objective fields into it.
        /// </summary>
        void AddSlotEventAnalytics(F88AnalyticsEvent analyticsEvent)
        {
            if (this.Client.ConfigData.SlotEvents != null && this.Client.ConfigData.SlotEvents.Enabled == true)
            {
                this.Client.FeatureControllers.SlotEvents.GetObjectiveDataAnalyitics(analyticsEvent);
            }
        }

        /// <summary>
        /// Each spin payload sent with RedshiftEnabled starts from a fresh dictionary holding the
        /// player's lifetime spin count as value, and callers add their own fields to it.
        /// </summary>
        Dictionary<string, object> GetFeaturesDataForRedshift()
        {
            return new Dictionary<string, object> { { "value", this.Client.F88Player.TotalLifetimeSpins } };
        }

        /// <summary>
        /// The returned time is discarded; the call runs with startNewIfNotFound true so the spin
        /// timer exists before the first SpinStarted after the load reads it.
        /// </summary>
        void onSlotLoaded()
        {
            //Set spin time right out after finish loading the slot game to distinguish the time of first spin and the second spin time.
            this.Client.CountingService.GetLoadingTime(TIME_FROM_SPIN_STARTED, startNewIfNotFound: true);
        }

        /// <summary>
        /// Only free spins produce an event here, reporting the gap since the previous free spin
        /// completed; paid spins send nothing.
        /// </summary>
        protected void sendSpinEndedAnalyticsEvent()
        {
            if (Interface.IsDoingFreeSpins)
            {
                float time = Time.time - _freeSpinCompletedTime;

                var analyticsEvent = createBasicAnalyticEvent("SpinFreeCompleted", Interface.Slot.SlotInfo.ID,
                    Interface.Slot.SlotInfo.Name.Replace(' ', '_'));
                analyticsEvent.SetProperty("time_since_last_free_spin_completed", time);
                AddSlotEventAnalytics(analyticsEvent);
                AddTournamentAnalytics(analyticsEvent);

                this.Client.Broadcast(analyticsEvent);

                _freeSpinCompletedTime = Time.time;
            }
        }

        /// <summary>
        /// Runs on every submission result. Latency and SpinTime are always updated, but a failed
        /// submission stops before any event. A successful one sends SpinCompleted with
        /// collectible, jackpot, slot event and tournament fields, then, only for a positive
        /// payout, a SpinBigWin or SpinWin event chosen by IsBigWin.
        /// </summary>
        protected void setSpinSubmitCompleteAnalyticsEvent(bool success)
        {
            // Latency uses DateTime.Now in milliseconds, while SpinTime uses Time.time in seconds.
            SpinLatencyTime = (DateTime.Now - _spinLatencyStartTime).TotalMilliseconds;
            SpinTime = Time.time - SpinDeltaTime;

            if (success == false)
            {
                return;
            }

            var analyticsEvent = createBasicAnalyticEvent("SpinCompleted", Interface.Slot.SlotInfo.ID,
                Interface.Slot.SlotInfo.Name.Replace(' ', '_'));

            analyticsEvent.SetProperty("amount_won", Interface.AccumulatedPayout / 100);

            addSpinEventProperties(analyticsEvent);
            AddSlotEventAnalytics(analyticsEvent);
            AddTournamentAnalytics(analyticsEvent);

            if (AnalyticsExtendEvent.SpinCompleted != null)
            {
                AnalyticsExtendEvent.SpinCompleted(analyticsEvent);
            }

            this.Client.Broadcast(analyticsEvent);

            if (this.Client.AnalyticsService.RedshiftEnabled == true)
            {
                Dictionary<string, object> feature_data = GetFeaturesDataForRedshift();
                this.Client.AnalyticsService.SendEvent(Shared.Analytics.SGAnalyticsEventIds.SpinCompleted, feature_data);
                _freeSpinsCounter = 0;
            }

            if (Interface.AccumulatedPayout <= 0)
            {
                return;
            }

            string eventName = (IsBigWin) ? "SpinBigWin" : "SpinWin";

            var winEvent = createBasicAnalyticEvent(eventName, Interface.Slot.SlotInfo.ID,
                (Interface.Slot.SlotInfo.Name).StandardizeText());

            AddSlotEventAnalytics(winEvent);

            this.Client.Broadcast(winEvent);

            if (this.Client.AnalyticsService.RedshiftEnabled == true)
            {
                Dictionary<string, object> feature_data = GetFeaturesDataForRedshift();
                this.Client.AnalyticsService.SendEvent(Shared.Analytics.SGAnalyticsEventIds.SpinBigWin,
                    feature_data);
            }
        }

        /// <summary>
        /// spin_type prefers free spin over auto spin over regular, so a player who is
        /// auto-spinning during free spins is reported as free_spin.
        /// </summary>
        protected void sendSpinFailedAnalyticsEvent(Exception e)
        {
            var analyticsEvent = new F88AnalyticsEvent("SpinFailed");
            analyticsEvent.SetProperty("slot_name", Interface.Slot.SlotInfo.Name.Replace(' ', '_'));
            analyticsEvent.SetProperty("slot_type", Interface.Slot.SlotInfo.ID);
            analyticsEvent.SetProperty("reason_data", e.Message);

            if (Interface.IsDoingFreeSpins)
            {
                analyticsEvent.SetProperty("spin_type", "free_spin");
            }
            else if (Interface.IsAutoSpinning)
            {
                analyticsEvent.SetProperty("spin_type", "auto_spin");
            }
            else
            {
                analyticsEvent.SetProperty("spin_type", "regular_spin");
            }

            analyticsEvent.SetProperty("collectable_amount",
                this.Client.CollectibleManager.LastSpinCollectibleAmount);

            AddSlotEventAnalytics(analyticsEvent);
            AddTournamentAnalytics(analyticsEvent);

            this.Client.Broadcast(analyticsEvent);

            if (this.Client.AnalyticsService.RedshiftEnabled == true)
            {
                Dictionary<string, object> feature_data = GetFeaturesDataForRedshift();
                feature_data.Add("reason_data", e.Message);
                this.Client.AnalyticsService.SendEvent(Shared.Analytics.SGAnalyticsEventIds.SpinFailed,
                    feature_data);
                _freeSpinsCounter = 0;
            }
        }

        /// <summary>
        /// A negative bankroll reports SpinNegativeBet only. Otherwise SpinOutOfCoins is always
        /// sent, preceded by SpinLowCoins when the bankroll still exceeds the total for the first
        /// entry of Interface.BetAmounts. Example: a bankroll of 300 with that total at 250 sends
        /// both events, while a bankroll of 200 sends only SpinOutOfCoins.
        /// </summary>
        protected virtual void sendInsufficentFundsAnalyticsEvent()
        {
            if (Interface.Bankroll < 0)
            {
                this.Client.Broadcast(createBasicAnalyticEvent("SpinNegativeBet", Interface.Slot.SlotInfo.ID,
                    Interface.Slot.SlotInfo.Name.Replace(' ', '_')));
            }
            else
            {
                //Broadcast low coins event in case remaining coins allow the player to place the minimum bet
                if (Interface.Bankroll - GetTotalBetAmountGivenLineBet(Interface.BetAmounts[0]) > 0)
                {
                    this.Client.Broadcast(createBasicAnalyticEvent("SpinLowCoins", Interface.Slot.SlotInfo.ID,
                        Interface.Slot.SlotInfo.Name.Replace(' ', '_')));
                }

                this.Client.Broadcast(createBasicAnalyticEvent("SpinOutOfCoins", Interface.Slot.SlotInfo.ID,
                    Interface.Slot.SlotInfo.Name.Replace(' ', '_')));
            }
        }

        /// <summary>
        /// Opens the bonus window: from here until the bonus ends, updateBonusCoinsAwarded adds
        /// every payout to BonusCoinsAwarded. The int argument is not used.
        /// </summary>
        protected void sendBonusStartedAnalyticsEvent(int unknown)
        {
            IsBonusRound = true;

            var analyticsEvent = createBasicAnalyticEvent("SpinBonusStarted", Interface.Slot.SlotInfo.ID,
                Interface.Slot.SlotInfo.Name.Replace(' ', '_'));

            AddSlotEventAnalytics(analyticsEvent);
            AddTournamentAnalytics(analyticsEvent);

            this.Client.Broadcast(analyticsEvent);
        }

        /// <summary>
        /// Reports the bonus end, then resets the bonus flag and the award total so that payouts
        /// after the bonus are not counted.
        /// </summary>
        protected void sendBonusCompletedAnalyticsEvent(SlotEventBonusEnded data)
        {
            SGSlotGameInterface slotGame = this.Client.Slots.Interface;

            var analyticsEvent = createBasicAnalyticEvent("SpinBonusCompleted", slotGame.Slot.SlotInfo.ID,
                slotGame.Slot.SlotInfo.Name.Replace(' ', '_'));

            AddSlotEventAnalytics(analyticsEvent);
            AddTournamentAnalytics(analyticsEvent);

            this.Client.Broadcast(analyticsEvent);

            updateBonusEnded();
        }
        #endregion

        #region Methods

        void updateBonusEnded()
        {
            IsBonusRound = false;

            BonusCoinsAwarded = 0;
        }

        void isAutoSpinActive(bool state)
        {
            IsAutoSpin = state;
        }

        /// <summary>
        /// Every slot event built here carries the slot ID as slot_type and the given name as
        /// slot_name; callers decide how the name is normalized.
        /// </summary>
        F88AnalyticsEvent createBasicAnalyticEvent(string eventName, int slotId, string slotName)
        {
            var analyticEvent = new F88AnalyticsEvent(eventName);
            analyticEvent.SetProperty("slot_type", slotId);
            analyticEvent.SetProperty("slot_name", slotName);


            return analyticEvent;
        }

        /// <summary>
        /// Adds xp_boost only when the boost manager returns a multiplier for the slot.
        /// </summary>
        void addBoostAnalytics(F88AnalyticsEvent analyticEvent, SlotGameInfo gameInfo)
        {
            float? slotBoost = this.Client.XpBoostManager.GetXpBoostMultiplier(gameInfo.ID);

            if (slotBoost != null)
            {
                analyticEvent.SetProperty("xp_boost", slotBoost.Value);
            }
        }

        /// <summary>
        /// collectable_amount is added only while collectibles are active, and jackpot fields are
        /// always attempted.
        /// </summary>
        void addSpinEventProperties(F88AnalyticsEvent eventData)
        {
            if (isCollectiblesActive())
            {
                eventData.SetProperty("collectable_amount",
                    this.Client.CollectibleManager.LastSpinCollectibleAmount);
            }

            AddJackpotAnalytics(eventData);
        }

        /// <summary>
        /// Accumulates payout credits only while IsBonusRound is set, so the total covers just the
        /// current bonus.
        /// </summary>
        protected void updateBonusCoinsAwarded(SlotPayout payout)
        {
            if (IsBonusRound)
            {
                BonusCoinsAwarded += payout.Credits;
            }
        }

        /// <summary>
        /// Captures the wall-clock start on OnDoSubmitSpin; the callback argument is ignored.
        /// </summary>
        protected void setSpinLatencyDeltaTime(UnityAction<bool> success)
        {
            _spinLatencyStartTime = DateTime.Now;
        }

        #endregion

        /// <summary>
        /// Static hooks shared by all instances: SpinStarted and SpinCompleted receive the
        /// analytics event just before it is broadcast. They are plain delegate fields, so a plain
        /// assignment replaces any earlier hook.
        /// </summary>
        public static class AnalyticsExtendEvent
        {
            public static System.Action<F88AnalyticsEvent> SpinStarted;
            public static System.Action<F88AnalyticsEvent> SpinCompleted;

        }
        #endregion

        #endregion
    }
}
