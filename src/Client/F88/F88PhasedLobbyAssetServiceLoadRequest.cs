/*
 * Lobby load request that first yields the main lobby prefab and then the inherited lobby items.
 * The prefab name is LobbyPhaseFormat formatted with the current lobby level, so "Lobby_{0}" at
 * level 3 gives "Lobby_3".
 */
using RENNOTIA.Foundation.AssetService;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88
{
  public class F88PhasedLobbyAssetServiceLoadRequest : F88LobbyAssetServiceLoadRequest
  {
    public string LobbyPhaseFormat;

    public override IEnumerable<ISGAssetServiceLoadRequestItem> Items
    {
      get
      {
        // main prefab based on lobby phase
        yield return new Item(
          string.Format(LobbyPhaseFormat, Client.LobbyManager.CurrentLobbyData.LobbyLevel),
          true
        );

        foreach (var item in base.Items)
        {
          yield return item;
        }
      }
    }
  }
}
