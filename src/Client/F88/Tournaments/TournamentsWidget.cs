/*
 * Drives the tournament widget's animator, labels, prize pool and two leaderboards from an
 * ITournamentsDataModel. Setup pushes the model's current data, picks the starting view from
 * CurrentEventType, applies the opened or closed state and then subscribes to the model's events,
 * each of which switches the view, most after refreshing data. SetView fires animator triggers and
 * records _currentView, which GetStatus turns into the status string passed to the WidgetClicked,
 * OnTournamentStarted and OnWidgetStateSet callbacks. Animation events report which board and
 * which open state are showing, and _blockUpdate with Update limits leaderboard refreshes to
 * roughly one per second.
 */
namespace RENNOTIA.Client.F88.Tournaments {
    using System;
    using System.Collections;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.UI;

    public class TournamentsWidget : F88MonoBehaviour {
        private enum eViewType {
            Cooldown,
            Start,
            Ongoing,
            Calculating,
        };

        /// <summary>
        /// Names sent by animation events through the animator controller; OnWidgetOpenCloseEnd and
        /// OnPlayerboardModeChanged compare the incoming state against them.
        /// </summary>
        private const string ANIMATION_EVENT_LEADERBOARD_STATE = "leaderboardState";
        private const string ANIMATION_EVENT_CURRENTBOARD_STATE = "currentboardState";
        private const string ANIMATION_EVENT_WIDGET_OPENED_STATE = "widgetOpened";
        private const string ANIMATION_EVENT_WIDGET_CLOSED_STATE = "widgetClosed";
        private const string PREFIX_PLAYER_RANK = "#{0}";
        private const string DEFAULT_PLAYER_RANK_ZERO = "0";
        private const string DEFAULT_TIMER_ZERO = "00:00:00";
        /// <summary>
        /// Values stored in _currentView; GetStatus maps them to outgoing status strings.
        /// </summary>
        private const string STATUS_CALCULATING = "calculating";
        private const string STATUS_COOL_DOWN = "cool_down";
        private const string STATUS_START = "start";
        private const string STATUS_ONGOING = "ongoing";
        private const string VALUE_DEFAULT = "default";
        /// <summary>
        /// Seconds during which a further leaderboard refresh is skipped after one has run.
        /// </summary>
        private const float DEFAULT_DATA_UPDATE_COOLDOWN = 1.0f;
        /// <summary>
        /// Gap before the calculating view is applied when the widget opens on an ended tournament.
        /// </summary>
        private const float DELAY_GAP_BETWEEN_VIEW_SET = 0.2f;
        private const string ERROR_ANIMATOR_NULL = "[TournamentsWidget] SetView - Error: Animator is not set.";

        #region serialized_fields
        [SerializeField]
        private Text _tournamentTimerTextLabel;

        [SerializeField]
        private Text _cooldownTimerTextLabel;

        [SerializeField]
        private Text _openTabBtnPlayerRank;

        [SerializeField]
        private TournamentsPrizePoolVC _prizepool;

        [SerializeField]
        private TournamentsLeaderboardVC _leaderboard;

        [SerializeField]
        private TournamentsLeaderboardVC _playerboard;

        [SerializeField]
        private F88AnimatorController _animtorController;

        [SerializeField]
        private Animator _animator;
        #endregion

        #region public_fields
        /// <summary>
        /// Receives the current status and the clicked button's name.
        /// </summary>
        public Action<string, string> WidgetClicked;
        public Action<string> OnTournamentStarted;
        /// <summary>
        /// Receives the current status and whether the widget is open.
        /// </summary>
        public Action<string, bool> OnWidgetStateSet;
        #endregion

        #region private_fields
        private ITournamentsDataModel _model;
        private bool _isWidgetOpened;
        /// <summary>
        /// Set by animation events; true when the leaderboard rather than the current ranking is
        /// showing, and used to restore that board when the Ongoing view is set again.
        /// </summary>
        private bool _isCurrentBoardLeaders;
        /// <summary>
        /// Empty until the first SetView, so GetStatus reports default until then.
        /// </summary>
        private string _currentView;
        private float _updateBlockCounter;
        /// <summary>
        /// Set by UpdateLeaderboards and cleared by Update once DEFAULT_DATA_UPDATE_COOLDOWN
        /// seconds have passed.
        /// </summary>
        private bool _blockUpdate;
        /// <summary>
        /// Trigger names are hashed once per instance, so SetTrigger works with ids instead of
        /// strings.
        /// </summary>
        private readonly int ANIMATOR_TRIGGER_BOT_COOLDOWN = Animator.StringToHash("Bot_Cooldown");
        private readonly int ANIMATOR_TRIGGER_START_SCREEN = Animator.StringToHash("StartScreen");
        private readonly int ANIMATOR_TRIGGER_LEADER_BOARD = Animator.StringToHash("Leaderboard");
        private readonly int ANIMATOR_TRIGGER_CURRENT_BOARD = Animator.StringToHash("Current");
        private readonly int ANIMATOR_TRIGGER_TOP_COOLDOWN = Animator.StringToHash("Top_Cooldown");
        private readonly int ANIMATOR_TRIGGER_CALCULATING = Animator.StringToHash("Calculating");
        private readonly int ANIMATOR_TRIGGER_ONGOING = Animator.StringToHash("Ongoing");
        private readonly int ANIMATOR_TRIGGER_OPEN_CLOSE = Animator.StringToHash("OpenClose");
        private readonly int ANIMATOR_TRIGGER_CLOSED = Animator.StringToHash("Closed");
        private readonly int ANIMATOR_TRIGGER_OPENED = Animator.StringToHash("Opened");
        #endregion

        #region public_methods

        /// <summary>
        /// UpdateTournamentData starts the refresh throttle, SetupInitialViewType runs
        /// SetInitialState through its callback, possibly after a delay for an ended tournament,
        /// and the events are subscribed last.
        /// </summary>
        public void Setup(ITournamentsDataModel model, bool openedAtStart) {

            _model = model;
            _isCurrentBoardLeaders = false;
            _isWidgetOpened = openedAtStart;
            _currentView = string.Empty;

            // Uses the cooldown title and body when the model has a title, otherwise the pool
            // amount.
            _prizepool.UpdatePrizePool(_model.GetPrizePoolStartText(), _model.PrizePoolTitle);
            UpdateTournamentData(true);
            SetupInitialViewType(_model.CurrentEventType, () => {
                SetInitialState(openedAtStart);
            });

            RegisterEventHandlers();
        }

        private void OnDestroy() {
            UnregisterEventHandlers();
            if (_model.TimerToken != null) {
                Client.TimerManager.UnregisterTimer(_model.TimerToken, UpdateTimerLabel);
            }
        }

        private void RegisterEventHandlers() {
            _model.TournamentStartedEvent += SetTournamentStartMode;
            _model.TournamentPlayerJoinedEvent += SetTournamentJoinedMode;
            _model.TournamentOngoingEvent += SetTournamentUpdateMode;
            _model.TournamentEndedEvent += SetTournamentTimeEndedMode;
            _model.TournamentCooldownEvent += SetTournamentCooldownMode;
            _model.TournamentCalculatingEvent += SetTournamentCalculatingMode;

            _animtorController.Register(ANIMATION_EVENT_LEADERBOARD_STATE, OnPlayerboardModeChanged);
            _animtorController.Register(ANIMATION_EVENT_CURRENTBOARD_STATE, OnPlayerboardModeChanged);
            _animtorController.Register(ANIMATION_EVENT_WIDGET_OPENED_STATE, OnWidgetOpenCloseEnd);
            _animtorController.Register(ANIMATION_EVENT_WIDGET_CLOSED_STATE, OnWidgetOpenCloseEnd);
        }

        private void UnregisterEventHandlers() {

            if (_model != null) {
                _model.TournamentStartedEvent -= SetTournamentStartMode;
                _model.TournamentPlayerJoinedEvent -= SetTournamentJoinedMode;
                _model.TournamentOngoingEvent -= SetTournamentUpdateMode;
                _model.TournamentEndedEvent -= SetTournamentTimeEndedMode;
                _model.TournamentCooldownEvent -= SetTournamentCooldownMode;
                _model.TournamentCalculatingEvent -= SetTournamentCalculatingMode;
            }

            _animtorController.Unregister(ANIMATION_EVENT_LEADERBOARD_STATE, OnPlayerboardModeChanged);
            _animtorController.Unregister(ANIMATION_EVENT_CURRENTBOARD_STATE, OnPlayerboardModeChanged);
            _animtorController.Unregister(ANIMATION_EVENT_WIDGET_OPENED_STATE, OnWidgetOpenCloseEnd);
            _animtorController.Unregister(ANIMATION_EVENT_WIDGET_CLOSED_STATE, OnWidgetOpenCloseEnd);
        }

        /// <summary>
        /// While blocked, time accumulates, and once it reaches one second the block lifts.
        /// Example: a refresh at t=0 blocks an update at t=0.5, which is skipped, and an update at
        /// t=1.1 refreshes again.
        /// </summary>
        private void Update() {
            if (!_blockUpdate) {
                _updateBlockCounter = 0;
                return;
            }

            _updateBlockCounter += Time.deltaTime;

            if (_updateBlockCounter >= DEFAULT_DATA_UPDATE_COOLDOWN) {
                _updateBlockCounter = 0;
                _blockUpdate = false;
            }
        }

        /// <summary>
        /// Passing false skips the throttled board refresh, so the board clearing inside
        /// SetView(Start) is not blocked by a refresh made here. The widget opens automatically
        /// only when configured to and currently closed.
        /// </summary>
        public void SetTournamentStartMode() {
            UpdateTournamentData(false);
            SetView(eViewType.Start);

            if (_model.ConfigData.AutoOpenOnStartEvent && !_isWidgetOpened) {
                _animator.SetTrigger(ANIMATOR_TRIGGER_OPEN_CLOSE);
            }
        }

        public void SetTournamentJoinedMode() {
            UpdateTournamentData(true);
            SetView(eViewType.Ongoing);
        }

        public void SetTournamentUpdateMode() {
            UpdateTournamentData(true);
            SetView(eViewType.Ongoing);
        }

        /// <summary>
        /// Stores the final data, then shows the same zeroed calculating view as the model's
        /// calculating event.
        /// </summary>
        public void SetTournamentTimeEndedMode() {
            UpdateTournamentData(true);
            SetTournamentCalculatingMode();
        }

        /// <summary>
        /// Only the timer is rebound; the prize pool and boards keep their last content.
        /// </summary>
        public void SetTournamentCooldownMode() {
            SetupTimer();
            SetView(eViewType.Cooldown);
        }

        public void SetTournamentCalculatingMode() {

            // Unregistering first stops timer ticks from writing to the labels that are zeroed
            // next.
            if (_model.TimerToken != null) {
                Client.TimerManager.UnregisterTimer(_model.TimerToken, UpdateTimerLabel);
            }

            UpdateTimerLabel(null, DEFAULT_TIMER_ZERO);
            SetView(eViewType.Calculating);
        }

        public void OnButtonClicked(string buttonName) {
            if (WidgetClicked != null) {
                WidgetClicked(GetStatus(), buttonName);
            }
        }

        private void UpdateTournamentData(bool updateLeaderboard) {
            // The prize pool gets the pool amount as slot 0 and the distribution as rank slots;
            // the rank label shows #0 when the model has no player.
            _prizepool.SetSwitchDelayTime(_model.ConfigData.PrizePoolSwitchDelay, _model.ConfigData.EnablePrizePoolSwitch);
            _prizepool.UpdatePrizePool(_model.PrizePool, null);
            _prizepool.UpdatePrizePoolDevision(_model.PrizePoolDevisionByRank);
            _openTabBtnPlayerRank.text = string.Format(PREFIX_PLAYER_RANK, _model.Player != null ? _model.Player.Rank.ToString() : DEFAULT_PLAYER_RANK_ZERO);

            if (updateLeaderboard) {
                UpdateLeaderboards(false);
            }

            SetupTimer();
        }

        /// <summary>
        /// While throttled, the call is dropped, not queued, so data that arrives within a second
        /// of a refresh reaches the boards only with the next unblocked refresh. clearData passes
        /// empty arrays, which hides every row and destroys rows beyond the first three.
        /// </summary>
        private void UpdateLeaderboards(bool clearData) {
            if (_blockUpdate) {
                return;
            }

            _blockUpdate = true;
            // The row prefab is chosen by theme name; the leaderboard passes true and the player
            // board false as the typeLeaderboard flag.
            _leaderboard.Setup(clearData ? new TournamentPlayerData[0] : _model.Leaderboard, F88Extensions.Formato("TournamentPlayer_{0}", _model.ConfigData.ThemeName), true);
            _playerboard.Setup(clearData ? new TournamentPlayerData[0] : _model.Playerboard, F88Extensions.Formato("TournamentPlayer_{0}", _model.ConfigData.ThemeName), false);
        }

        private void SetView(eViewType viewtype, Action onComplete = null) {

            // Without an animator the error is logged and onComplete still runs, so the chain
            // started by Setup continues.
            if (_animator == null) {
                var exception = new Exception(ERROR_ANIMATOR_NULL);
                Client.CrittercismService.LogHandledException(exception);
                if (onComplete != null)
                    onComplete();
                return;
            }

            switch (viewtype) {
                case eViewType.Calculating:
                    _currentView = STATUS_CALCULATING;
                    _animator.SetTrigger(ANIMATOR_TRIGGER_CALCULATING);
                    break;
                case eViewType.Cooldown:
                    _currentView = STATUS_COOL_DOWN;
                    _animator.SetTrigger(ANIMATOR_TRIGGER_TOP_COOLDOWN);
                    _animator.SetTrigger(ANIMATOR_TRIGGER_BOT_COOLDOWN);
                    break;
                case eViewType.Ongoing:
                    _currentView = STATUS_ONGOING;
                    _animator.SetTrigger(ANIMATOR_TRIGGER_ONGOING);
                    // Restores whichever board the animator last reported through
                    // OnPlayerboardModeChanged.
                    var trigger = _isCurrentBoardLeaders ? ANIMATOR_TRIGGER_LEADER_BOARD : ANIMATOR_TRIGGER_CURRENT_BOARD;
                    _animator.SetTrigger(trigger);
                    break;
                case eViewType.Start:
                    // Empties both boards, subject to the one-second throttle, and shows rank 0
                    // without the # prefix until data arrives.
                    UpdateLeaderboards(true);
                    _openTabBtnPlayerRank.text = DEFAULT_PLAYER_RANK_ZERO;
                    _currentView = STATUS_START;
                    _animator.SetTrigger(ANIMATOR_TRIGGER_ONGOING);
                    _animator.SetTrigger(ANIMATOR_TRIGGER_START_SCREEN);

                    if (OnTournamentStarted != null) {
                        OnTournamentStarted(GetStatus());
                    }
                    break;
                default:
                    break;
            }

            if (onComplete != null)
                onComplete();
        }

        /// <summary>
        /// Runs viewAction after delay seconds of scaled time.
        /// </summary>
        private IEnumerator SetViewInDelay(Action viewAction, float delay) {
            yield return new WaitForSeconds(delay);

            if (viewAction != null) {
                viewAction();
            } 
        }

        private void SetInitialState(bool openOnStart) {

            if (_animator == null) {
                var exception = new Exception(ERROR_ANIMATOR_NULL);
                Client.CrittercismService.LogHandledException(exception);
                return;
            }

            // OnWidgetStateSet is raised before the triggers, with the value Setup stored from
            // openedAtStart; when starting closed, OpenClose is fired after Closed.
            var trigger = openOnStart ? ANIMATOR_TRIGGER_OPENED : ANIMATOR_TRIGGER_CLOSED;

            if (OnWidgetStateSet != null) {
                OnWidgetStateSet(GetStatus(), _isWidgetOpened);
            }

            _animator.SetTrigger(trigger);

            if (!openOnStart) {
                _animator.SetTrigger(ANIMATOR_TRIGGER_OPEN_CLOSE);
            }
        }

        public void OnWidgetOpenCloseEnd(string state) {
            // Any state other than widgetOpened, including widgetClosed, counts as closed.
            _isWidgetOpened = state == ANIMATION_EVENT_WIDGET_OPENED_STATE;

            if (OnWidgetStateSet != null) {
                OnWidgetStateSet(GetStatus(), _isWidgetOpened);
            }
        }

        public void OnPlayerboardModeChanged(string state) {
            // Any state other than leaderboardState means the current ranking board is showing.
            _isCurrentBoardLeaders = state == ANIMATION_EVENT_LEADERBOARD_STATE;
        }

        private void BlockLeaderboardsUpdate() {
            // Starts a fresh one-second block on leaderboard refreshes.
            _updateBlockCounter = 0;
            _blockUpdate = true;
        }

        /// <summary>
        /// The token argument is ignored; the tournament and cooldown labels always show the same
        /// text.
        /// </summary>
        private void UpdateTimerLabel(string token, string time) {
            _tournamentTimerTextLabel.text = time;
            _cooldownTimerTextLabel.text = time;
        }

        /// <summary>
        /// Runs after every data refresh, so the handler is removed before being added again for
        /// the current token.
        /// </summary>
        private void SetupTimer() {
            if (_model.TimerToken == null) {
                return;
            }

            Client.TimerManager.UnregisterTimer(_model.TimerToken, UpdateTimerLabel);
            Client.TimerManager.RegisterTimer(_model.TimerToken, UpdateTimerLabel);
        }

        private void SetupInitialViewType(string viewType, Action onComplete) {
            // Event type strings from the model map to views; an unrecognised or empty type sets
            // no view but still runs onComplete.
            if (viewType == "tournament.cool_down") {
                SetView(eViewType.Cooldown, onComplete);
            } else if (viewType == "tournament.ended") {
                // some players
                var viewType1 = _model.HasPlayersInfo() ? eViewType.Ongoing : eViewType.Start;
                // This first view has no callback; onComplete goes only to the delayed Calculating
                // view, so SetInitialState runs after DELAY_GAP_BETWEEN_VIEW_SET seconds.
                SetView(viewType1);

                // calculating after delay as the ongoing animation cause flickering after
                ((ISGMonoBehaviour)Client).StartCoroutine(SetViewInDelay(() => {
                    SetView(eViewType.Calculating, onComplete);
                }, DELAY_GAP_BETWEEN_VIEW_SET));
            } else if (viewType == "tournament.join" || viewType == "tournament.ongoing") {
                SetView(eViewType.Ongoing, onComplete);

                // OnTournamentStarted fires here for join and ongoing, while for start it fires
                // inside SetView.
                if (OnTournamentStarted != null) {
                    OnTournamentStarted(GetStatus());
                }
            } else if (viewType == "tournament.start") {
                SetView(eViewType.Start, onComplete);
            } else if (onComplete != null) {
                onComplete();
            }

            // Every branch ends by rebinding the timer label, including the ended case, whose
            // delayed Calculating view later unregisters it.
            SetupTimer();
        }

        public string GetStatus() {
            var status = string.Empty;

            // Before any view is set, _currentView is empty and the status is default; an ongoing
            // view reports which board is showing, and the start view reports spin_to_enter.
            switch (_currentView) {
                case STATUS_CALCULATING:
                    status = STATUS_CALCULATING;
                    break;
                case STATUS_COOL_DOWN:
                    status = STATUS_COOL_DOWN;
                    break;
                case STATUS_ONGOING:
                    status = _isCurrentBoardLeaders ? "leaderboard" : "current_ranking";
                    break;
                case STATUS_START:
                    status = "spin_to_enter";
                    break;
                default:
                    status = VALUE_DEFAULT;
                    break;
            }

            return status;
        }
        #endregion
    }
}
