/*
 * Enumerations for the client's top-level game states, the source of an action, and a lobby's
 * availability.
 */
namespace RENNOTIA.Client.F88
{
    public enum eGameState
    {
        RestartGame,
        Configuration,
        Login,
        Lobby,
        Slot
    }

    public enum eActionSourceType
    {
        User,
        Service,
        Server,
        Analytics
    }

    public enum LobbyState
    {
        Closed,
        Open,
        Locked,
        ComingSoon
    }
}
