/*
 * Reads the four prefab names of a jackpot theme, for slot and lobby views and their containers,
 * from a theme token. Each key is looked up with SelectToken, and a missing key is stored as an
 * empty string, so a partial theme still fills every field.
 */
using Newtonsoft.Json.Linq;

namespace RENNOTIA.Client.F88.Jackpots {
    public class JackpotTheme {
        public readonly string SlotPrefabName;
        public readonly string LobbyPrefabName;
        public readonly string LobbyContainerPrefabName;
        public readonly string SlotContainerPrefabName;

        /// <summary>
        /// The token itself must be non-null; the game-load and ongoing parsers build a theme only
        /// after checking that its key exists.
        /// </summary>
        public JackpotTheme(JToken themeData) {
            JToken slotPrefabName = themeData.SelectToken(JackpotEventFactory.KEY_THEME_SLOT_PREFAB_NAME);
            SlotPrefabName = slotPrefabName != null ? slotPrefabName.ToString() : string.Empty;

            JToken lobbyPrefabName = themeData.SelectToken(JackpotEventFactory.KEY_THEME_LOBBY_PREFAB_NAME);
            LobbyPrefabName = lobbyPrefabName != null ? lobbyPrefabName.ToString() : string.Empty;

            JToken lobbyContainerPrefabName = themeData.SelectToken(JackpotEventFactory.KEY_THEME_LOBBY_CONTAINER_PREFAB_NAME);
            LobbyContainerPrefabName = lobbyContainerPrefabName != null ? lobbyContainerPrefabName.ToString() : string.Empty;

            JToken slotContainerPrefabName = themeData.SelectToken(JackpotEventFactory.KEY_THEME_SLOT_CONTAINER_PREFAB_NAME);
            SlotContainerPrefabName = slotContainerPrefabName != null ? slotContainerPrefabName.ToString() : string.Empty;
        }
    }
}
