/*
 * Tournament data contract: one event per phase (started, player joined, ongoing, ended, cooldown,
 * calculating), config, IDs, a timer token and seconds left, prize pool figures including a
 * per-rank split, and the player's own record beside two boards of player records.
 */
using System;

namespace RENNOTIA.Client.F88.Tournaments
{
    public interface ITournamentsDataModel
    {
        event Action TournamentStartedEvent;
        event Action TournamentPlayerJoinedEvent;
        event Action TournamentOngoingEvent;
        event Action TournamentEndedEvent;
        event Action TournamentCooldownEvent;
        event Action TournamentCalculatingEvent;

        TournamentsConfigData ConfigData { get; }
        int TournamentID { get; }
        int GroupID { get; }
        string TimerToken { get; }
        long SecondsLeft { get; }
        long PrizePool { get; }
        long PlayerContribution { get; }
        long[] PrizePoolDevisionByRank { get; }
        string CurrentEventType { get; }
        string Theme { get; }
        string PrizePoolTitle { get; }
        long PrizePoolBody { get; }

        long GetPlayerPrize();
        bool HasPlayersInfo();
        long GetPrizePoolStartText();

        TournamentPlayerData Player { get; }
        TournamentPlayerData[] Leaderboard { get; }
        TournamentPlayerData[] Playerboard { get; }
    }
}
