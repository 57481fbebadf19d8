/*
 * Lobby load request that first yields the main lobby prefab, named from LobbyPhaseFormat, and
 * then every item of the lobby request. When the format contains "Phase_{0}", the phase number
 * comes from the serialized mapping indexed by lobby level. The transition index is used when the
 * lobby manager says to load a phase transition, and the normal index otherwise.
 */
using RENNOTIA.Foundation.AssetService;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
  public class F88MultiPhasedLobbyAssetServiceLoadRequest : F88LobbyAssetServiceLoadRequest
  {
    private const string PHASE_PREFAB_ADDON_TEXT = "Phase_{0}";

    public string LobbyPhaseFormat;

    [SerializeField]
    private List<LobbyDataMapping> _lobbyDataMappingList;

    public override IEnumerable<ISGAssetServiceLoadRequestItem> Items
    {
      get
      {
        // main prefab based on lobby phase
        yield return new Item(
          LobbyPhaseFormat.Contains(PHASE_PREFAB_ADDON_TEXT) ? string.Format(LobbyPhaseFormat,GetLobbyPhaseByMapping()) : LobbyPhaseFormat,
          true
        );

        foreach (var item in base.Items)
        {
          yield return item;
        }
      }
    }

    private int GetLobbyPhaseByMapping()
    {
      var idx = Client.LobbyManager.CurrentLobbyData.LobbyLevel;

      if (idx >= 0 && idx < _lobbyDataMappingList.Count)
      {
        return Client.LobbyManager.ShouldLoadPhaseTransition() ? _lobbyDataMappingList[idx].LobbyTransitionIndex : _lobbyDataMappingList[idx].LobbyNormalIndex;
      }
      // Levels outside the mapping fall back to the level itself; for example, level 5 with three
      // mappings gives phase 5.
      return idx;
    }

    [System.Serializable]
    public class LobbyDataMapping
    {
      public int LobbyTransitionIndex;
      public int LobbyNormalIndex;
    }
  }
}
