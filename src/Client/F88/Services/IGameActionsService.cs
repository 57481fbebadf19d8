/*
 * Navigation contract: dismiss a popup, or go to a slot, lobby, link or market; slot and lobby
 * moves accept extra event key-value pairs.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.F88.Services
{
    public interface IGameActionsService
    {
        void DismissPopup();
        void GoToSlot(int slotID, string origin, string impressionId = null, Dictionary<string, object> additionEventPairs = null);
        void GoToLobby(int nextLobbyID, int gameID, Dictionary<string, object> additionEventPairs, bool appLaunch = false, bool forceExit = true);
        void GoToLink(string link, string redirectType = "");
        void GoToMarket();
    }
}
