/*
 * Reacts to the current lobby's milestones once the lobby finishes loading. Unclaimed level
 * milestones trigger phase transitions and suppress popups, and unclaimed quest-phase milestones
 * flagged for a popup show one.
 */
namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// Manages the milestone phases and popups of the starry lobbies.
    /// </summary>
    public class F88StarryLobbySubManager : F88LobbySubManager
    {
        public F88StarryLobbySubManager() : base()
        {
        }

        protected override void OnAwake()
        {           
            Client.Broadcast(new F88LobbySubManager.SubManagerReady());
        }

        protected override void OnLobbyLoadCompleted(LobbyGameState.LoadCompleted eventData)
        {
            UpdateMilestoneData(new F88UpdateMilestoneDataEvent());
        }

        /// <summary>
        /// Calls the base first, then scans the list in order. Each LobbyLevelReached entry
        /// overwrites _shouldShowPopups, so the last one wins: for [claimed, unclaimed] the flag
        /// ends false. Milestone types other than the two handled here are ignored.
        /// </summary>
        public override void UpdateMilestoneData(F88UpdateMilestoneDataEvent args)
        {
            base.UpdateMilestoneData(args);
            System.Collections.Generic.List<F88MilestonesData> milestoneDataList = this.Client.LobbyManager.GetCurrentMilestoneDataList();

            for (int i = 0; i < milestoneDataList.Count; i++)
            {
                F88MilestonesData milestoneData = milestoneDataList[i];

                switch (milestoneData.MilestoneType)
                {
                    case "LobbyLevelReached":
                        {
                            if (!milestoneData.Claimed)
                            {
                                _shouldShowPopups = false;
                                Client.Broadcast(new F88LobbyPhaseTransitionEvent(milestoneData.ID));
                            }
                            else
                            {
                                _shouldShowPopups = true;
                            }
                        }
                        break;

                    case "LobbyQuestPhase":
                        {
                            if (milestoneData.ShowPopUp && !milestoneData.Claimed)
                            {
                                ShowMilestonePopup("LobbyQuestPhase", milestoneData.ID, milestoneData.LobbyID, milestoneData.Amount);
                            }
                        }
                        break;
                }
            }
        }
    }
}
