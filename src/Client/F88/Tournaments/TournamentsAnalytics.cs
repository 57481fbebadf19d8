/*
 * Builds analytics events for the tournament feature from the tournament model and sends them.
 * Each report starts from GetNewBaseEvent, which fills the shared properties: location, tournament
 * ID, theme, bracket, prize pool and, when available, the time left, current rank and number of
 * winners. The report then adds its own action and broadcasts the event through the client. When
 * the analytics service's RedshiftEnabled flag is set, each report also sends a matching event ID
 * with its own parameter dictionary. Dispose drops the model, so no report can run after it.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88.Tournaments
{
    /// <summary>
    /// Tournaments analytics events handler.
    /// Collects data from model and reports them to the analytics
    /// </summary>
    public class TournamentsAnalytics : IDisposable
    {
        private const string BASE_EVENT_NAME = "TournamentsEvent";

        public const string PROPERTY_TOURNAMENT_ID = "tour_id";
        private const string PROPERTY_MARK = "mark";
        private const string PROPERTY_ACTION = "action";
        private const string PROPERTY_PARAMETER = "parameter";
        private const string PROPERTY_PREFIX_RANK = "rank_{0}";
        public const string PROPERTY_TOURNAMENT_COUNTDOWN = "tour_countdown";
        public const string PROPERTY_TOURNAMENT_STATUS = "tour_status";
        private const string PROPERTY_TIMER = "timer";
        private const string PROPERTY_THEME = "theme";
        private const string PROPERTY_BRACKET_ID = "bracket_id";
        private const string PROPERTY_CURRENT_RANKING = "current_ranking";
        private const string PROPERTY_WINNERS_NUM = "winners_num";
        private const string PROPERTY_TOURNAMENTS_WINNER = "tournaments_winner";

        private const string VALUE_FEATURE = "feature";
        private const string VALUE_DEFAULT = "default";
        private const string VALUE_DEFAULT_TIME_ZERO_FORMAT = "00:00:00";
        private const string VALUE_NEGATIVE_MARKER = "-";

        //<<Tournament statuses>>
        public const string STATE_SPIN_TO_ENTER = "spin_to_enter";
        public const string STATE_CALCULATING = "calculating";
        public const string STATE_LEADERBOARD = "leaderboard";
        public const string STATE_CURRENT_RANKING = "current_ranking";
        public const string STATE_COOL_DOWN = "cool_down";

        private const string ACTION_TOURNAMENTS_INIT = "tournaments_init";
        private const string ACTION_PANEL_OPENED = "panel_opened";
        private const string ACTION_PANEL_CLOSED = "panel_closed";
        private const string ACTION_PANEL_CLICK = "panel_click";

        private ITournamentsDataModel _model;

        /// <summary>
        /// Starts at 0, so a tournament whose ID is 0 is treated as already reported and never
        /// sends the init event.
        /// </summary>
        private int _lastReportedTournamentStartID;

        #region "Lifecycle"

        public TournamentsAnalytics(ITournamentsDataModel model)
        {
            _model = model;
        }

        private IF88Client Client { get { return F88Client.Instance; } }

        public void Dispose()
        {
            _model = null;
        }

        #endregion

        #region "Reporting"

        public void ReportTournamentStarted(string status)
        {
            // The init event is reported once per tournament ID. A repeated call with the same ID
            // returns before anything is built.
            if (_lastReportedTournamentStartID == _model.TournamentID)
            {
                return;
            }

            _lastReportedTournamentStartID = _model.TournamentID;
            var analyticsEvent = GetNewBaseEvent(status);
            analyticsEvent.SetProperty(PROPERTY_ACTION, ACTION_TOURNAMENTS_INIT);
            analyticsEvent.SetProperty(PROPERTY_TOURNAMENT_ID, _model.TournamentID);
            Client.Broadcast(analyticsEvent);
            // Sent in addition to the broadcast, not instead of it, and only when the service has
            // this flag set.
            if (Client.AnalyticsService.RedshiftEnabled)
            {
                Client.AnalyticsService.SendEvent(RENNOTIA.Shared.Analytics.SGAnalyticsEventIds.TournamentsInit, null);
            }
        }

        public void ReportWidgetPanelState(string status, bool isOpened)
        {
            var analyticsEvent = GetNewBaseEvent(status);
            analyticsEvent.SetProperty(PROPERTY_ACTION, isOpened ? ACTION_PANEL_OPENED : ACTION_PANEL_CLOSED);
            analyticsEvent.SetProperty(PROPERTY_TOURNAMENT_ID, _model.TournamentID);
            Client.Broadcast(analyticsEvent);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                // Opening and closing map to two separate event IDs, matching the "action" value
                // set above.
                var redshiftEventID = isOpened ? RENNOTIA.Shared.Analytics.SGAnalyticsEventIds.TournamentsPanelOpened : RENNOTIA.Shared.Analytics.SGAnalyticsEventIds.TournamentsPanelClosed;
                Client.AnalyticsService.SendEvent(redshiftEventID, null);
            }
        }

        public void ReportWidgetClicked(string status, string buttonName)
        {
            var analyticsEvent = GetNewBaseEvent(status);
            analyticsEvent.SetProperty(PROPERTY_ACTION, ACTION_PANEL_CLICK);
            analyticsEvent.SetProperty("button", buttonName);
            Client.Broadcast(analyticsEvent);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                // The button name goes into both the broadcast event and this dictionary, so both
                // carry the same "button" value.
                Dictionary<string, object> sampleParameters = new Dictionary<string, object>();
                sampleParameters.Add("button", buttonName);
                Client.AnalyticsService.SendEvent(RENNOTIA.Shared.Analytics.SGAnalyticsEventIds.TournamentsPanelClicked, sampleParameters);
            }
        }

        public void ReportTournamentWinner()
        {
            // The cast to object gives the conditional operator a common type with null. A missing
            // player or a rank of 0 leaves out the parameter property.
            var analyticsEvent = GetNewBaseEvent(_model.Player != null && _model.Player.Rank != 0 ? (object)_model.Player.Rank : null);
            analyticsEvent.SetProperty(PROPERTY_ACTION, PROPERTY_TOURNAMENTS_WINNER);
            // This replaces the prize-pool "value" set by GetNewBaseEvent with the player's own
            // prize.
            analyticsEvent.SetProperty("value", _model.GetPlayerPrize());
            var sampleParameters = new Dictionary<string, object>();

            if (_model.Leaderboard != null)
            {
                for (int i = 0; i < _model.Leaderboard.Length; i++)
                {
                    if (_model.Leaderboard[i] == null)
                    {
                        continue;
                    }

                    // Keys are 1-based, and null entries are skipped without renumbering. For
                    // example, a null entry at index 1 produces only "rank_1" and "rank_3".
                    sampleParameters.Add(PROPERTY_PREFIX_RANK.Formato(i + 1), _model.Leaderboard[i].PlayerID);
                    analyticsEvent.SetProperty(PROPERTY_PREFIX_RANK.Formato(i + 1), _model.Leaderboard[i].PlayerID);
                }
            }

            Client.Broadcast(analyticsEvent);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                // "amount" is added only to the dictionary sent with the event ID; the broadcast
                // event carries the prize as "value".
                sampleParameters.Add("amount", _model.GetPlayerPrize());
                Client.AnalyticsService.SendEvent(RENNOTIA.Shared.Analytics.SGAnalyticsEventIds.TournamentWinner, sampleParameters);
            }
        }

        #endregion

        #region "Helpers"

        /// <summary>
        /// Builds a fresh event with the properties shared by every report. The optional properties
        /// are set only when their source data is present.
        /// </summary>
        private F88AnalyticsEvent GetNewBaseEvent(object parameter)
        {
            var result = new F88AnalyticsEvent(BASE_EVENT_NAME);
            result.SetProperty("location", Client.AnalyticsService.Location);

            result.SetProperty(PROPERTY_MARK, VALUE_FEATURE);
            result.SetProperty(PROPERTY_TOURNAMENT_ID, _model.TournamentID);
            // A null theme is reported as "default".
            result.SetProperty(PROPERTY_THEME, _model.Theme ?? VALUE_DEFAULT);
            result.SetProperty(PROPERTY_BRACKET_ID, _model.GroupID);
            result.SetProperty("value", _model.PrizePool.NoCents());

            if (parameter != null)
            {
                result.SetProperty(PROPERTY_PARAMETER, parameter);
            }

            // The timer is read only when the model has a token and the timer manager still knows
            // it.
            if (_model.TimerToken != null && Client.TimerManager.TimerTokenExists(_model.TimerToken))
            {
                var timeLeft = Client.TimerManager.GetTimerTimeLeft(_model.TimerToken);
                // A time-left string that contains "-" is reported as "00:00:00" instead.
                var cleanValue = !timeLeft.Contains(VALUE_NEGATIVE_MARKER) ? timeLeft : VALUE_DEFAULT_TIME_ZERO_FORMAT;
                result.SetProperty(PROPERTY_TIMER, cleanValue);
            }

            if (_model.Player != null)
            {
                result.SetProperty(PROPERTY_CURRENT_RANKING, _model.Player.Rank);
            }

            // The number of winners is the length of the prize-by-rank array, with one prize per
            // paid rank.
            if (_model.PrizePoolDevisionByRank != null)
            {
                result.SetProperty(PROPERTY_WINNERS_NUM, _model.PrizePoolDevisionByRank.Length);
            }

            return result;
        }

        #endregion
    }
}
