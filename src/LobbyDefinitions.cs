/*
 * Maps a lobby ID to the names of that lobby's assets: its milestone and collectible popups, path
 * step, sub-manager, audio module and phase format. IDs 1 to 6 have names written out by hand. Any
 * other ID falls through to GetAssetData, which builds every name from a fixed pattern and the ID.
 * Each call returns a new LobbyAssetData object.
 */
using RENNOTIA.Client.F88;
public class LobbyDefinitions
{
    /// <summary>
    /// Plain data holder filled by GetLobbyAssetData; TransitionMapping is set only for lobby 3 and
    /// stays null for every other ID.
    /// </summary>
    public class LobbyAssetData
    {
        public string MilestonePopupName;
        public string CollectiblePopupName;
        public string PathStepAssetName;
        public string SubManagerAssetName;
        public string AudioModuleAssetName;

        /// <summary>
        /// For phased lobbies this keeps a {0} phase placeholder, as in Lobby_2_Phase_{0}; for the
        /// others it is a finished name.
        /// </summary>
        public string PhaseFormat;

        public bool IsPhased;

        public LobbyDataMapping[] TransitionMapping;

        /// <summary>
        /// Pairs a transition index with a normal index; the only table of these is the one built
        /// for lobby 3.
        /// </summary>
        public class LobbyDataMapping
        {
            public int LobbyTransitionIndex;
            public int LobbyNormalIndex;

            public LobbyDataMapping (int transitionIndex, int normalIndex)
            {
                LobbyTransitionIndex = transitionIndex;
                LobbyNormalIndex = normalIndex;
            }
        }
    }

    #region constants
    /// <summary>
    /// Patterns used only by GetAssetData for IDs without a case of their own; each {0} is filled
    /// with the lobby ID through F88Extensions.Formato.
    /// </summary>
    private const string LOBBY_ASSET_MILESTONE_POPUP = "Lobby{0}Milestone";
    private const string LOBBY_ASSET_COLLECTIBLE_POPUP = "Lobby{0}CollectibleDone";
    private const string LOBBY_ASSET_PATH_STEP = "PathStepLobby{0}";
    private const string LOBBY_ASSET_SUB_MANAGER = "Lobby{0}SubManager";
    private const string LOBBY_ASSET_AUDIO_MODULE = "Lobby{0}AudioModule";
    /// <summary>
    /// Unlike the phased formats of lobbies 2 and 3, this one has a single placeholder for the ID,
    /// matching IsPhased false.
    /// </summary>
    private const string LOBBY_ASSET_PHASE_FORMAT = "Lobby_{0}";
    #endregion
    /// <summary>
    /// Gets the lobby asset data.
    /// </summary>
    /// <param name="lobbyID">ID of the lobby</param>
    public static LobbyAssetData GetLobbyAssetData(int lobbyID)
    {
        LobbyAssetData lobbyAssetData = new LobbyAssetData();

        // The hand-written names differ from the generated pattern: lobby 1 uses PathStep and
        // HermitMilestone, where the pattern would put its ID into PathStepLobby{0} and
        // Lobby{0}Milestone.
        switch(lobbyID)
        {
            case 1:
                lobbyAssetData.MilestonePopupName = "HermitMilestone";
                lobbyAssetData.CollectiblePopupName = "HermitCollectibleDone";
                lobbyAssetData.PathStepAssetName = "PathStep";
                lobbyAssetData.SubManagerAssetName = "HermitLobbySubManager";
                lobbyAssetData.AudioModuleAssetName = "AudioModule_HermitLobby";
                lobbyAssetData.PhaseFormat = "Lobby_1";
                lobbyAssetData.IsPhased = false;
                break;
            case 2:
                lobbyAssetData.MilestonePopupName = "DragonMilestone";
                lobbyAssetData.CollectiblePopupName = "DragonCollectibleDone";
                lobbyAssetData.PathStepAssetName = "PathStepLobby2";
                lobbyAssetData.SubManagerAssetName = "DragonLobbySubManager";
                lobbyAssetData.AudioModuleAssetName = "AudioModule_DragonLobby";
                // Still a format with a phase placeholder, so formatting it with 3 would give
                // Lobby_2_Phase_3.
                lobbyAssetData.PhaseFormat = "Lobby_2_Phase_{0}";
                lobbyAssetData.IsPhased = true;
                break;
            case 3:
                lobbyAssetData.MilestonePopupName = "QilinMilestone";
                lobbyAssetData.CollectiblePopupName = "QilinCollectibleDone";
                lobbyAssetData.PathStepAssetName = "PathStepLobby3";
                lobbyAssetData.SubManagerAssetName = "QilinLobbySubManager";
                lobbyAssetData.AudioModuleAssetName = "AudioModule_QilinLobby";
                lobbyAssetData.PhaseFormat = "Lobby_3_Phase_{0}";
                lobbyAssetData.IsPhased = true;
                // Six entries, indexed 0 to 5. Entries 2 and 3 hold the same pair (2, 2), and
                // every normal index is 0, 2 or 4; for example, entry 1 pairs transition index 1
                // with normal index 2.
                lobbyAssetData.TransitionMapping = new LobbyAssetData.LobbyDataMapping[6];
                lobbyAssetData.TransitionMapping[0] = new LobbyAssetData.LobbyDataMapping(0, 0);
                lobbyAssetData.TransitionMapping[1] = new LobbyAssetData.LobbyDataMapping(1, 2);
                lobbyAssetData.TransitionMapping[2] = new LobbyAssetData.LobbyDataMapping(2, 2);
                lobbyAssetData.TransitionMapping[3] = new LobbyAssetData.LobbyDataMapping(2, 2);
                lobbyAssetData.TransitionMapping[4] = new LobbyAssetData.LobbyDataMapping(3, 4);
                lobbyAssetData.TransitionMapping[5] = new LobbyAssetData.LobbyDataMapping(4, 4);
                break;
            case 4:
                lobbyAssetData.MilestonePopupName = "ForbiddenMilestone";
                lobbyAssetData.CollectiblePopupName = "ForbiddenCollectibleDone";
                lobbyAssetData.PathStepAssetName = "PathStepLobby4";
                lobbyAssetData.SubManagerAssetName = "ForbiddenLobbySubManager";
                lobbyAssetData.AudioModuleAssetName = "AudioModule_ForbiddenLobby";
                // This name has no placeholder, and the lobby is marked as not phased.
                lobbyAssetData.PhaseFormat = "Lobby_4_Phases";
                lobbyAssetData.IsPhased = false;
                break;
            case 5:
                lobbyAssetData.MilestonePopupName = "ForestMilestone";
                lobbyAssetData.CollectiblePopupName = "ForestCollectibleDone";
                lobbyAssetData.PathStepAssetName = "PathStepLobby5";
                lobbyAssetData.SubManagerAssetName = "ForestLobbySubManager";
                lobbyAssetData.AudioModuleAssetName = "AudioModule_ForestLobby";
                lobbyAssetData.PhaseFormat = "Lobby_5";
                lobbyAssetData.IsPhased = false;
                break;
            case 6:
                lobbyAssetData.MilestonePopupName = "StarryMilestone";
                lobbyAssetData.CollectiblePopupName = "StarryCollectibleDone";
                lobbyAssetData.PathStepAssetName = "PathStepLobby6";
                lobbyAssetData.SubManagerAssetName = "StarryLobbySubManager";
                lobbyAssetData.AudioModuleAssetName = "AudioModule_StarryLobby";
                lobbyAssetData.PhaseFormat = "Lobby_6";
                lobbyAssetData.IsPhased = false;
                break;
            default:
                // Replaces the empty object created above, so 0, negative IDs and IDs above 6 all
                // get generated names.
                lobbyAssetData = GetAssetData(lobbyID);
            break;
        }

        // Not null for any ID, since both the hand-filled cases and GetAssetData return a newly
        // created object.
        return lobbyAssetData;
    }

    /// <summary>
    /// Gets the lobby asset data.
    /// </summary>
    /// <param name="lobbyId">ID of the lobby</param>
    private static LobbyAssetData GetAssetData(int lobbyId)
    {
        // Fills every name field from its pattern and the ID; TransitionMapping is left null and
        // IsPhased is false.
        LobbyAssetData lobbyAssetData = new LobbyAssetData();
        lobbyAssetData.MilestonePopupName = F88Extensions.Formato(LOBBY_ASSET_MILESTONE_POPUP, lobbyId);
        lobbyAssetData.CollectiblePopupName = F88Extensions.Formato(LOBBY_ASSET_COLLECTIBLE_POPUP, lobbyId);
        lobbyAssetData.PathStepAssetName = F88Extensions.Formato(LOBBY_ASSET_PATH_STEP, lobbyId);
        lobbyAssetData.SubManagerAssetName = F88Extensions.Formato(LOBBY_ASSET_SUB_MANAGER, lobbyId);
        lobbyAssetData.AudioModuleAssetName = F88Extensions.Formato(LOBBY_ASSET_AUDIO_MODULE, lobbyId);
        lobbyAssetData.PhaseFormat = F88Extensions.Formato(LOBBY_ASSET_PHASE_FORMAT, lobbyId);
        lobbyAssetData.IsPhased = false;

        return lobbyAssetData;
    }
}
