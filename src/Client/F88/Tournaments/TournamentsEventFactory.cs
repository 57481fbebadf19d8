/*
 * Turns raw feature events into typed tournament event objects. ParseEvent picks a concrete class
 * from the event type string, and each class reads its fields from the JSON payload through its
 * constructor chain. The start, joined, ongoing and ended events share the base start fields, and
 * joined and ended reuse the ongoing parser for the contribution and the boards. Required fields
 * use direct casts that throw when a key is missing, which the controller catches per event;
 * optional fields are checked for presence first.
 */
using Newtonsoft.Json.Linq;

namespace RENNOTIA.Client.F88.Tournaments
{
    public static class TournamentsEventFactory
    {
        /// <summary>
        /// These strings are compared exactly against FeatureEvent.EventType, and the controller
        /// switches on the same constants.
        /// </summary>
        public const string EVENT_TOURNAMENT_START = "tournament.start";
		public const string EVENT_TOURNAMENT_JOINED = "tournament.join";
		public const string EVENT_TOURNAMENT_ONGOING = "tournament.ongoing";
		public const string EVENT_TOURNAMENT_END = "tournament.ended";
        public const string EVENT_TOURNAMENT_COOLDOWN = "tournament.cool_down";
        public const string EVENT_TOURNAMENT_WINNER = "tournament.winner";

        /// <summary>
        /// Payload keys; several differ from the members they fill, such as bracket_id for GroupID
        /// and position for Rank.
        /// </summary>
        public const string KEY_THEME = "theme";
        public const string KEY_TOURNAMENT_ID = "id";
        public const string KEY_SECONDS_LEFT = "seconds_left";
		public const string KEY_PRIZE_POOL = "prize_pool";
		public const string KEY_GROUP_ID = "bracket_id";
		public const string KEY_DURATION = "duration";
		public const string KEY_FIRST_IMPRESSION = "first_impression";
        public const string KEY_PLAYER_CONTRIBUTION = "contribution";
		public const string KEY_PRIZEPOOL_DESTRIBUTION = "prize_pool_distribution";
        // Player
		public const string KEY_PLAYER = "player";
        public const string KEY_PLAYER_ID = "player_id";
        public const string KEY_FACEBOOK_ID = "user_id";
        public const string KEY_PLAYER_NAME = "first_name";
        public const string KEY_PLAYER_RANK = "position";
        public const string KEY_PLAYER_SCORE = "score";
        public const string KEY_LEADERBOARD = "leaders";
        public const string KEY_PLAYERBOARD = "players";

        public const string KEY_PRIZE_POOL_TITLE = "title";
        public const string KEY_PRIZE_POOL_BODY = "body";

        // Default values
        public const int DEFAULT_RANK_VALUE = 0;

        /// <summary>
        /// Returns null for a null event or a type with no case, and the caller treats null as a
        /// failure; the constructors themselves may throw on malformed payloads.
        /// </summary>
        public static BaseTournamentsEventData ParseEvent(FeatureEvent featureEvent)
        {
            if (featureEvent == null)
            {
                return null;
            }

            BaseTournamentsEventData eventResult = null;
            switch (featureEvent.EventType)
            {
				case EVENT_TOURNAMENT_START:
					eventResult = new TournamentStartEventData(featureEvent);
                    break;

				case EVENT_TOURNAMENT_JOINED:
					eventResult = new TournamentPlayerJoinedEventData(featureEvent);
                    break;

				case EVENT_TOURNAMENT_ONGOING:
					eventResult = new TournamentOngoingEventData(featureEvent);
                    break;

				case EVENT_TOURNAMENT_END:
					eventResult = new TournamentEndedEventData(featureEvent);
                    break;

                case EVENT_TOURNAMENT_COOLDOWN:
					eventResult = new TournamentCooldownEventData(featureEvent);
                    break;
                
                case EVENT_TOURNAMENT_WINNER:
					eventResult = new TournamentWinnerEventData(featureEvent);
					break;
            }

            return eventResult;
        }
    }

    /// <summary>
    /// Base of every event class; SecondsLeft is filled by the subclasses and stays 0 for winner
    /// events.
    /// </summary>
    public abstract class BaseTournamentsEventData
    {
        public string EventType;
        public string Theme;
        public long SecondsLeft;

        public BaseTournamentsEventData(FeatureEvent featureEvent)
        {
            if (featureEvent == null)
                return;

            EventType = featureEvent.EventType;

            var payload = featureEvent.Payload;
            // Theme is optional and stays null when the payload or the key is missing.
            Theme = payload != null && payload.SelectToken(TournamentsEventFactory.KEY_THEME) != null ? (string) payload.SelectToken(TournamentsEventFactory.KEY_THEME) : null;
        }
    }

    public class TournamentBaseStartEventData : BaseTournamentsEventData
    {
		public readonly int TournamentID;
		public readonly int GroupID;
		public readonly long Duration;
        public readonly long PrizePool;
		public readonly long[] PrizepoolDestribution;

		/// <summary>
		/// id, seconds_left, prize_pool, bracket_id and duration are required; the distribution
		/// array is optional, staying null when absent, while an empty array gives a zero-length
		/// one.
		/// </summary>
		public TournamentBaseStartEventData(FeatureEvent featureEvent) : base(featureEvent)
        {
            if (featureEvent == null)
                return;

            JObject payload = featureEvent.Payload;
            TournamentID = (int) payload.SelectToken(TournamentsEventFactory.KEY_TOURNAMENT_ID);
            SecondsLeft = (long) payload.SelectToken(TournamentsEventFactory.KEY_SECONDS_LEFT);
            PrizePool = (long) payload.SelectToken(TournamentsEventFactory.KEY_PRIZE_POOL);
			GroupID = (int) payload.SelectToken(TournamentsEventFactory.KEY_GROUP_ID);
			Duration = (long) payload.SelectToken(TournamentsEventFactory.KEY_DURATION);

			JArray jPrizepool = payload.SelectToken(TournamentsEventFactory.KEY_PRIZEPOOL_DESTRIBUTION) != null ? (JArray)payload.SelectToken(TournamentsEventFactory.KEY_PRIZEPOOL_DESTRIBUTION) : null;
            if (jPrizepool != null)
            {
				PrizepoolDestribution = new long[jPrizepool.Count];
				for (int i = 0; i < jPrizepool.Count; i++)
                {
					PrizepoolDestribution[i] = (long)jPrizepool[i];
                }
            }
        }
    }

    public class TournamentStartEventData : TournamentBaseStartEventData
    {
		public bool FirstImpression;

        /// <summary>
        /// first_impression is required, so a start payload without it fails to parse.
        /// </summary>
        public TournamentStartEventData(FeatureEvent featureEvent) : base(featureEvent)
        {
            if (featureEvent == null)
                return;

            JObject payload = featureEvent.Payload;
			FirstImpression = (bool)payload.SelectToken(TournamentsEventFactory.KEY_FIRST_IMPRESSION);
        }
    }

	// Variables in JSON and data class are identical
	public class TournamentPlayerJoinedEventData : TournamentOngoingEventData
    {        
        /// <summary>
        /// Adds no fields; a joined event is parsed exactly like an ongoing one and differs only in
        /// how the controller handles it.
        /// </summary>
        public TournamentPlayerJoinedEventData(FeatureEvent featureEvent) : base(featureEvent)
        {
        }
    }

	// Variables in JSON and data class are identical
	public class TournamentOngoingEventData : TournamentBaseStartEventData
    {
        public readonly long Contribution;
        public readonly TournamentPlayerData Player;
        public readonly TournamentPlayerData[] Leaderboard;
        public readonly TournamentPlayerData[] Playersboard;

        /// <summary>
        /// Reads the contribution and two boards, and finds the local player by comparing player_id
        /// with the signed-in player's ID.
        /// </summary>
        public TournamentOngoingEventData(FeatureEvent featureEvent) : base(featureEvent)
        {
            if (featureEvent == null)
                return;

            JObject payload = featureEvent.Payload;
            Contribution = (long)payload.SelectToken(TournamentsEventFactory.KEY_PLAYER_CONTRIBUTION);

            // Leaderboard ranks come from array order and overwrite any position in the payload;
            // the third entry gets Rank 3 even if its position field says 5.
            JArray jLeaderboard = (JArray)payload.SelectToken(TournamentsEventFactory.KEY_LEADERBOARD);
            if (jLeaderboard != null)
            {
                Leaderboard = new TournamentPlayerData[jLeaderboard.Count];
                for (int i = 0; i < jLeaderboard.Count; i++)
                {
                    Leaderboard[i] = GetPlayerFromJson(jLeaderboard[i]);
                    Leaderboard[i].Rank = i + 1;

                    if (Leaderboard[i].PlayerID == F88Client.Instance.F88Player.ID)
                    {
                        // Player is stored as a copy, so later changes to the board entry do not
                        // reach it.
                        Player = new TournamentPlayerData(Leaderboard[i]);
                    }
                }
            }

			JArray jPlayerboard = (JArray)payload.SelectToken(TournamentsEventFactory.KEY_PLAYERBOARD);
            if (jPlayerboard != null)
            {
                Playersboard = new TournamentPlayerData[jPlayerboard.Count];
                for (int i = 0; i < jPlayerboard.Count; i++)
                {
                    Playersboard[i] = GetPlayerFromJson(jPlayerboard[i]);

                    // The players board is searched only when the local player was not on the
                    // leaderboard, and its entries keep the payload position, or 0 when it is
                    // absent.
                    if (Player == null && Playersboard[i].PlayerID == F88Client.Instance.F88Player.ID)
                    {
                        Player = new TournamentPlayerData(Playersboard[i]);
                    }
                }
            }
        }

        /// <summary>
        /// user_id and position are optional; player_id and score are required, and a missing
        /// first_name becomes null. The score is passed through NoCents before it is stored.
        /// </summary>
        public static TournamentPlayerData GetPlayerFromJson(JToken jsonPlayer)
        {
			TournamentPlayerData player = new TournamentPlayerData()
            {
				PlayerID = (int)jsonPlayer.SelectToken(TournamentsEventFactory.KEY_PLAYER_ID),
				UserID = jsonPlayer.SelectToken(TournamentsEventFactory.KEY_FACEBOOK_ID) == null ? null : (string)jsonPlayer.SelectToken(TournamentsEventFactory.KEY_FACEBOOK_ID),
				FirstName = (string)jsonPlayer.SelectToken(TournamentsEventFactory.KEY_PLAYER_NAME),
				Rank = jsonPlayer.SelectToken(TournamentsEventFactory.KEY_PLAYER_RANK) == null ? 0 : (int)jsonPlayer.SelectToken(TournamentsEventFactory.KEY_PLAYER_RANK),
				Score = ((long)jsonPlayer.SelectToken(TournamentsEventFactory.KEY_PLAYER_SCORE)).NoCents()
            };

			return player;
        }
    }

	/// <summary>
	/// Ended events carry the full ongoing payload, so the model gets a final leaderboard and the
	/// local player.
	/// </summary>
	public class TournamentEndedEventData : TournamentOngoingEventData
    {
        public TournamentEndedEventData(FeatureEvent featureEvent) : base(featureEvent)
        {
        }
    }

	/// <summary>
	/// Winner events carry only the type and the optional theme.
	/// </summary>
	public class TournamentWinnerEventData : BaseTournamentsEventData
	{
		public TournamentWinnerEventData(FeatureEvent featureEvent) : base(featureEvent)
		{

		}
	}

    public class TournamentCooldownEventData : BaseTournamentsEventData
    {
        public readonly string PrizePoolTitle;
        public readonly long PrizePoolBody;

        /// <summary>
        /// Reads seconds_left, title and body without presence checks; body is read as a number.
        /// </summary>
        public TournamentCooldownEventData(FeatureEvent featureEvent) : base(featureEvent)
        {
            JObject payload = featureEvent.Payload;
			SecondsLeft = (long)payload.SelectToken(TournamentsEventFactory.KEY_SECONDS_LEFT);
			PrizePoolTitle = (string)payload.SelectToken(TournamentsEventFactory.KEY_PRIZE_POOL_TITLE);
			PrizePoolBody = (long)payload.SelectToken(TournamentsEventFactory.KEY_PRIZE_POOL_BODY);
        }
    }
}
