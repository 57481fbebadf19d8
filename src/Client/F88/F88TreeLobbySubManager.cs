/*
 * Lobby sub-manager that reports ready as soon as it wakes and, once the lobby has loaded, reads
 * the current milestone list from LobbyManager. An unclaimed LobbyLevelReached milestone turns
 * popups off and broadcasts a phase transition with the milestone ID, while a claimed one turns
 * them back on. An unclaimed LobbyQuestPhase milestone flagged ShowPopUp opens its milestone
 * popup.
 */
namespace RENNOTIA.Client.F88
{
    using RENNOTIA.Client.F88;

    using System.Collections.Generic;

    public class F88TreeLobbySubManager : F88LobbySubManager
    {
        protected override void OnAwake()
        {
            this.Client.Broadcast(new SubManagerReady());
        }

        protected override void OnLobbyLoadCompleted(LobbyGameState.LoadCompleted eventData)
        {
            // Runs the refresh with a new, empty event object, since this path has no event of its
            // own to pass.
            this.UpdateMilestoneData(new F88UpdateMilestoneDataEvent());
        }

        public override void UpdateMilestoneData(F88UpdateMilestoneDataEvent args)
        {
            base.UpdateMilestoneData(args);

            List<F88MilestonesData> fMilestoneData = this.Client.LobbyManager.GetCurrentMilestoneDataList();
            // Each LobbyLevelReached item overwrites _shouldShowPopups, so when several are listed
            // the last one decides; milestone types other than the two cases pass through the
            // switch untouched.
            for (int i = 0; i < fMilestoneData.Count; i++)
            {
                var item = fMilestoneData[i];
                switch (item.MilestoneType)
                {
                    case "LobbyLevelReached":
                    {
                        if (!item.Claimed)
                        {
                            this._shouldShowPopups = false;

                            this.Client.Broadcast(new F88LobbyPhaseTransitionEvent(item.ID));
                        }
                        else
                        {
                            this._shouldShowPopups = true;
                        }

                        break;
                    }

                    case "LobbyQuestPhase":
                    {
                        if (item.ShowPopUp && !item.Claimed)
                        {
                            this.ShowMilestonePopup(item.MilestoneType, item.ID, item.LobbyID, item.Amount);
                        }

                        break;
                    }
                }
            }
        }
    }
}
