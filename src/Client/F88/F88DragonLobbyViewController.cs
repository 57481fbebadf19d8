/*
 * Lobby view whose only change is an empty collectible setup, so no lobby collectibles are
 * prepared.
 */
using UnityEngine;
using RENNOTIA.Client.F88;

namespace RENNOTIA.Client.F88
{
    public class F88DragonLobbyViewController : F88LobbyViewController
    {
        public override void SetupLobbyCollectibles()
        {
            // This is intentional...
        }
    }
}
