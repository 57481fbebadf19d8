/*
 * Supplies tournament analytics properties read from the Tournaments feature controller and its
 * Model at lookup time. The provider is enabled only when the tournament config exists and is
 * enabled. Rank, bracket id and theme fall back to 0, null and "default" when the Model is
 * missing. The timer value is the remaining time of the TimerManager timer named by the Model's
 * TimerToken.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88.Analytics
{
    public class TournamentsDataProvider : BaseDataProvider
    {
        /// <summary>
        /// tour_rank and current_ranking both report GetRank. Value-returning getters are wrapped
        /// in lambdas for boxing.
        /// </summary>
        private readonly Dictionary<string, Func<object>> _dataDictionary = new Dictionary<string, Func<object>>
        {
            { "tour_id", () => GetTournamentId() },
            { "tour_status", GetStatus },
            { "tour_rank", () => GetRank() },
            { "timer", GetTimer },
            {"tournament_bracket_id", () => GetBracketID() },
            {"current_ranking", () => GetRank() },
            { "theme", GetTheme },
        };

        protected override object GetValue(string key)
        {
            return _dataDictionary[key]();
        }

        protected override bool ContainsKey(string key)
        {
            return _dataDictionary != null && _dataDictionary.ContainsKey(key);
        }

        protected override bool IsEnabled()
        {
            return F88Client.Instance.ConfigData != null && F88Client.Instance.ConfigData.Tournaments != null && F88Client.Instance.ConfigData.Tournaments.Enabled;
        }
        
        private static int? GetTournamentId()
        {
            return F88Client.Instance.FeatureControllers.Tournaments.GetTournamentId();
        }

        private static string GetStatus()
        {
            return F88Client.Instance.FeatureControllers.Tournaments.CurrentWidgetStatus;
        }

        private static int GetRank()
        {
            // Rank is 0 when either the Model or its Player is missing.
            var player = F88Client.Instance.FeatureControllers.Tournaments.Model != null ?
                    F88Client.Instance.FeatureControllers.Tournaments.Model.Player : null;

            return player != null ? player.Rank : 0;
        }

        private static string GetTimer()
        {
            // The Model's TimerToken selects which timer's remaining time is reported, as a
            // string.
            var key = F88Client.Instance.FeatureControllers.Tournaments.Model.TimerToken;
            return F88Client.Instance.TimerManager.GetTimerTimeLeft(key);
        }

        private static int? GetBracketID()
        {
            int? id = null;
            // The typed null int? gives the conditional a false branch when no Model is loaded.
            return F88Client.Instance.FeatureControllers.Tournaments.Model != null ? F88Client.Instance.FeatureControllers.Tournaments.Model.GroupID : id;
        }

        private static string GetTheme()
        {
            // Without a Model the theme is reported as "default".
            return F88Client.Instance.FeatureControllers.Tournaments.Model != null ? F88Client.Instance.FeatureControllers.Tournaments.Model.Theme : "default";
        }
    }
}
