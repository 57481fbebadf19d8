/*
 * Builds a winner message from an in-app message payload. The top-level ids and the prize default
 * to 0 when missing. Each winner entry then becomes a TournamentPlayerData, with empty strings or
 * zeros for missing keys. The local player's rank is found by matching player_id against the
 * signed-in player.
 */
using Newtonsoft.Json.Linq;
using RENNOTIA.Client;
using RENNOTIA.Client.F88.Tournaments;

public class TournamentsIAMMessageParser
{
	private const string KEY_WINNERS = "winners";

	private const string KEY_PRIZE = "prize";

	private const string KEY_PLAYER_SCORE = "score";
	private const string KEY_PLAYER_NAME = "first_name";
	private const string KEY_FACEBOOK_ID = "user_id";
	private const string KEY_PLAYER_ID = "player_id";

	private const string KEY_TOURNAMENT_ID = "tournament_id";
	private const string KEY_BRACKET_ID = "bracket_id";

	private const string KEY_POSITION = "position";

	public TournamentsIAMMessageParser()
    {
    }

	/// <summary>
	/// Returns null when either the winners array or the prize key is missing, even though the
	/// prize was already defaulted to 0 above; an empty winners array still gives a message with an
	/// empty list.
	/// </summary>
	public TournamentsIAMWinnerMessage ParseWinnerMessage(JObject payload)
    {
        TournamentsIAMWinnerMessage winnerMessage = new TournamentsIAMWinnerMessage();
		winnerMessage.TournamentID = payload.SelectToken(KEY_TOURNAMENT_ID) != null ? (long)payload.SelectToken(KEY_TOURNAMENT_ID) : 0;
		winnerMessage.BracketID = payload.SelectToken(KEY_BRACKET_ID) != null ? (long)payload.SelectToken(KEY_BRACKET_ID) : 0;
		winnerMessage.Prize = payload.SelectToken(KEY_PRIZE) != null ? (long)payload.SelectToken(KEY_PRIZE) : 0;

		// Get Winners
		JArray jWinners = (JArray)payload.SelectToken(KEY_WINNERS);
		if (jWinners == null || payload.SelectToken(KEY_PRIZE) == null)
            return null;
                
        winnerMessage.WinnerDataList = new TournamentPlayerData[jWinners.Count];
        // Rank is the local player's 1-based index in the winners array, not their position field,
        // and stays 0 when they are absent; with winners [A, me, C] it is 2.
        winnerMessage.Rank = 0;

        for (int i = 0; i < jWinners.Count; i++)
        {
            TournamentPlayerData playerData = new TournamentPlayerData()
            {
				PlayerID = jWinners[i].SelectToken(KEY_PLAYER_ID) != null ? (int)jWinners[i].SelectToken(KEY_PLAYER_ID) : 0,
				UserID = jWinners[i].SelectToken(KEY_FACEBOOK_ID) != null ? (string)jWinners[i].SelectToken(KEY_FACEBOOK_ID) : string.Empty,
				FirstName = jWinners[i].SelectToken(KEY_PLAYER_NAME) != null ? (string)jWinners[i].SelectToken(KEY_PLAYER_NAME) : string.Empty,
				Rank = jWinners[i].SelectToken(KEY_POSITION) != null ? (int)jWinners[i].SelectToken(KEY_POSITION) : 0,
				Score = jWinners[i].SelectToken(KEY_PLAYER_SCORE) != null ? (long)jWinners[i].SelectToken(KEY_PLAYER_SCORE) : 0
            };

            winnerMessage.WinnerDataList[i] = playerData;

            if (playerData.PlayerID == F88Client.Instance.F88Player.ID)
            {
                winnerMessage.Rank = i + 1;
            }
        }

        return winnerMessage;
    }
}

/// <summary>
/// Result of ParseWinnerMessage; Rank is 0 when the local player is not among the winners.
/// </summary>
public class TournamentsIAMWinnerMessage
{
    public TournamentPlayerData[] WinnerDataList;
    public long BracketID;
    public long TournamentID;
    public long Prize;
    public int Rank;
}
