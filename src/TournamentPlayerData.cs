/// <summary>
/// One tournament participant on a board or winner list; the copy constructor duplicates all five
/// fields and leaves the defaults when given null.
/// </summary>
public class TournamentPlayerData
{
    public int PlayerID;
    public string UserID;
    public string FirstName;
    public long Score;
    public int Rank;

    public TournamentPlayerData()
    {
    }

    public TournamentPlayerData(TournamentPlayerData other)
    {
        if (other == null)
            return;

        PlayerID = other.PlayerID;
        UserID = other.UserID;
        FirstName = other.FirstName;
        Rank = other.Rank;
        Score = other.Score;
    }
}
