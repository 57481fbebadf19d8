using UnityEngine;

namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// F88 reload lobby.
    /// </summary>
    public class F88ReloadLobbyEvent : ScriptableObject
    {
    }
}
