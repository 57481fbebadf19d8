/*
 * Holds the client-side state of the current tournament and turns each server event into property
 * updates followed by a notification. Each entry point stores the event type, copies its fields,
 * invokes the optional finishedCallback and then raises its event, so callbacks run before
 * listeners such as the widget read the new state. Join, update and end share UpdateData for the
 * full payload. StartNewTournament, StartCooldown and StartCalculating set smaller subsets and
 * leave the player and board data untouched. Arrays are rebuilt into fresh arrays, and a missing
 * array in an event keeps the previous one.
 */
namespace RENNOTIA.Client.F88.Tournaments {
    using System;

    public class TournamentsModel : IDisposable, ITournamentsDataModel {
        private const long SECONDS_LEFT_RESET_VALUE = 0;

        public event Action TournamentStartedEvent;
        public event Action TournamentPlayerJoinedEvent;
        public event Action TournamentOngoingEvent;
        public event Action TournamentEndedEvent;
        public event Action TournamentCooldownEvent;
        public event Action TournamentCalculatingEvent;

        #region properties
        public int TournamentID { get; private set; }
        public int GroupID { get; private set; }
        /// <summary>
        /// Identifier the widget uses to register with the timer manager; it is set only through
        /// UpdateTimerToken.
        /// </summary>
        public string TimerToken { get; private set; }
        public long SecondsLeft { get; private set; }
        public long PrizePool { get; private set; }
        public long PlayerContribution { get; private set; }
        /// <summary>
        /// Prize per rank indexed from zero, so rank 1 is element 0; GetPlayerPrize relies on this.
        /// </summary>
        public long[] PrizePoolDevisionByRank { get; private set; }
        public TournamentPlayerData Player { get; private set; }
        public TournamentPlayerData[] Leaderboard { get; private set; }
        public TournamentPlayerData[] Playerboard { get; private set; }
        public string CurrentEventType { get; private set; }
        public string Theme { get; private set; }
        public string PrizePoolTitle { get; private set; }
        public long PrizePoolBody { get; private set; }

        private IF88Client Client { get { return F88Client.Instance; } }
        /// <summary>
        /// Yields null when the client, its config data or its tournaments section is missing.
        /// </summary>
        public TournamentsConfigData ConfigData { get { return (Client == null) || (Client.ConfigData == null) || (Client.ConfigData.Tournaments == null) ? null : Client.ConfigData.Tournaments; } } 
        #endregion

        #region API

        public void Dispose() {

        }

        public void UpdateTimerToken(string token) {
            TimerToken = token;
        }

        /// <summary>
        /// Player, both boards and PlayerContribution keep their values from the previous
        /// tournament until an event handled by UpdateData arrives, and a null distribution keeps
        /// the previous per-rank array.
        /// </summary>
        public void StartNewTournament(TournamentStartEventData tournamentData, Action finishedCallback) {
            CurrentEventType = tournamentData.EventType;
            Theme = tournamentData.Theme;
            TournamentID = tournamentData.TournamentID;
            GroupID = tournamentData.GroupID;
            SecondsLeft = tournamentData.SecondsLeft;
            PrizePool = tournamentData.PrizePool;
            PrizePoolTitle = null;

            if (tournamentData.PrizepoolDestribution != null) {
                PrizePoolDevisionByRank = new long[tournamentData.PrizepoolDestribution.Length];
                for (var i = 0; i < tournamentData.PrizepoolDestribution.Length; i++) {
                    PrizePoolDevisionByRank[i] = tournamentData.PrizepoolDestribution[i];
                }
            }

            if (finishedCallback != null)
                finishedCallback();

            if (TournamentStartedEvent != null)
                TournamentStartedEvent();
        }

        /// <summary>
        /// Unlike the other entry points there is no callback parameter; listeners are notified
        /// through TournamentOngoingEvent.
        /// </summary>
        public void JoinPlayerToTournament(TournamentPlayerJoinedEventData tournamentData) {
            CurrentEventType = tournamentData.EventType;
            UpdateData(tournamentData);

            if (TournamentOngoingEvent != null)
                TournamentOngoingEvent();
        }

        public void UpdateTournamentData(TournamentOngoingEventData tournamentData, Action finishedCallback) {
            CurrentEventType = tournamentData.EventType;
            UpdateData(tournamentData);

            if (finishedCallback != null)
                finishedCallback();

            if (TournamentOngoingEvent != null)
                TournamentOngoingEvent();
        }

        /// <summary>
        /// Final standings are stored through UpdateData before TournamentEndedEvent is raised.
        /// </summary>
        public void EndTournament(TournamentEndedEventData tournamentData, Action finishedCallback) {
            CurrentEventType = tournamentData.EventType;
            UpdateData(tournamentData);

            if (finishedCallback != null)
                finishedCallback();

            if (TournamentEndedEvent != null)
                TournamentEndedEvent();
        }

        /// <summary>
        /// TournamentID, GroupID, PrizePool and the boards keep their last values; a null
        /// PrizePoolTitle in the event leaves the pool text on PrizePool.
        /// </summary>
        public void StartCooldown(TournamentCooldownEventData tournamentData, Action finishedCallback) {
            CurrentEventType = tournamentData.EventType;
            Theme = tournamentData.Theme;
            SecondsLeft = tournamentData.SecondsLeft;
            PrizePoolTitle = tournamentData.PrizePoolTitle;
            PrizePoolBody = tournamentData.PrizePoolBody;

            if (finishedCallback != null)
                finishedCallback();

            if (TournamentCooldownEvent != null)
                TournamentCooldownEvent();
        }

        /// <summary>
        /// Only SecondsLeft is reset to 0, and the event fires immediately with no callback step.
        /// </summary>
        public void StartCalculating() {
            SecondsLeft = SECONDS_LEFT_RESET_VALUE;
            if (TournamentCalculatingEvent != null)
                TournamentCalculatingEvent();
        }
        #endregion

        #region private methods

        public bool ShouldCreateWidget() {
            // True only when tournaments are configured and enabled and the client is in the Slot
            // game state.
            return ConfigData != null && ConfigData.Enabled && Client.IsCurrentState(eGameState.Slot);
        }

        public long GetPlayerPrize() {
            long playerPrize = 0;
            // Ranks start at 1, and the guards require 1 <= Rank <= array length. Example: with
            // three prizes, rank 3 reads element 2, while rank 0 or 4 returns 0.
            if (Player != null && PrizePoolDevisionByRank != null && PrizePoolDevisionByRank.Length >= Player.Rank && Player.Rank - 1 >= 0) {
                playerPrize = PrizePoolDevisionByRank[Player.Rank - 1].NoCents();
            }

            return playerPrize;
        }

        public bool HasPlayersInfo() {
            // Both boards need at least one entry; the widget uses this to choose the Ongoing or
            // Start view for an ended tournament.
            return Leaderboard != null && Leaderboard.Length > 0 && Playerboard != null && Playerboard.Length > 0;
        }

        public long GetPrizePoolStartText() {
            // Once a cooldown has set a non-null title, its body wins over the pool. The title
            // is cleared when a new tournament starts.
            return PrizePoolTitle != null ? PrizePoolBody : PrizePool;
        }

        private void UpdateData(TournamentOngoingEventData tournamentData) {
            SecondsLeft = tournamentData.SecondsLeft;
            Theme = tournamentData.Theme;
            TournamentID = tournamentData.TournamentID;
            GroupID = tournamentData.GroupID;
            PrizePool = tournamentData.PrizePool;
            PlayerContribution = tournamentData.Contribution;

            // prizepool devision
            if (tournamentData.PrizepoolDestribution != null) {
                PrizePoolDevisionByRank = new long[tournamentData.PrizepoolDestribution.Length];
                for (var i = 0; i < tournamentData.PrizepoolDestribution.Length; i++) {
                    PrizePoolDevisionByRank[i] = tournamentData.PrizepoolDestribution[i];
                }
            }

            // player data
            Player = tournamentData.Player == null ? null : new TournamentPlayerData(tournamentData.Player);

            // leaderboard
            if (tournamentData.Leaderboard != null) {
                // The new array has the source length; null source entries stay null at the same
                // index, so positions line up with the source and the leaderboard view hides those
                // rows.
                Leaderboard = new TournamentPlayerData[tournamentData.Leaderboard.Length];
                for(var i = 0; i < tournamentData.Leaderboard.Length; i++) {
                    if (tournamentData.Leaderboard[i] == null)
                        continue;

                    Leaderboard[i] = new TournamentPlayerData(tournamentData.Leaderboard[i]);
                }
            }

            // playerboard
            if (tournamentData.Playersboard != null) {
                Playerboard = new TournamentPlayerData[tournamentData.Playersboard.Length];
                for(var i = 0; i < tournamentData.Playersboard.Length; i++) {
                    if (tournamentData.Playersboard[i] == null)
                        continue;

                    Playerboard[i] = new TournamentPlayerData(tournamentData.Playersboard[i]);
                }
            }
        }
        #endregion

        public int GetTournamentId() {
            return TournamentID;
        }
    }
}
