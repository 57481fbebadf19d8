/*
 * Lobby sub-manager that checks the current lobby's milestone list on lobby load and on each
 * milestone update, and acts on each milestone by type. An unclaimed LobbyLevelReached milestone
 * broadcasts a phase transition event and turns popups off, while a claimed one turns them back
 * on. A LobbyQuestPhase milestone flagged to show and not yet claimed opens its popup. After the
 * lobby-load update, the popup manager is enabled if the flag ended up true.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using RENNOTIA.Shared.Data;

namespace RENNOTIA.Client.F88
{
    public class F88ForbiddenLobbySubManager : F88LobbySubManager
    {

        public F88ForbiddenLobbySubManager()
        {
        }

        protected override void OnLobbyLoadCompleted(LobbyGameState.LoadCompleted eventData)
        {
            // Make sure progress is updated in the lobby
            UpdateMilestoneData(new F88UpdateMilestoneDataEvent());

            if (_shouldShowPopups)
            {
                // This only ever enables popups; when the flag is false they are left in whatever
                // state they were already in.
                Client.PopupManager.PopupsEnabled = true;
            }
        }

        public override void UpdateMilestoneData(F88UpdateMilestoneDataEvent args)
        {
            base.UpdateMilestoneData(args);

            List<F88MilestonesData> milestoneDataList = Client.LobbyManager.GetCurrentMilestoneDataList();

            // The flag is overwritten for each LobbyLevelReached entry, so the last one in the
            // list decides it; with none in the list, it keeps its earlier value.
            for (int i = 0; i < milestoneDataList.Count; i++)
            {
                F88MilestonesData milestoneData = milestoneDataList[i];
                switch (milestoneData.MilestoneType)
                {
                    case "LobbyLevelReached":

                        if (!milestoneData.Claimed)
                        {
                            // A milestone is not claimed, likely due to a full-screen promo appearing
                            // Prevents showing popups when app state is saved to save a milestone state
                            _shouldShowPopups = false;
                            Client.Broadcast(new F88LobbyPhaseTransitionEvent(milestoneData.ID) );
                        }
                        else
                        {
                            _shouldShowPopups = true;
                        }
                        break;
                    case "LobbyQuestPhase":
                        if (milestoneData.ShowPopUp && !milestoneData.Claimed)
                        {
                            ShowMilestonePopup("LobbyQuestPhase", milestoneData.ID, milestoneData.LobbyID, milestoneData.Amount );
                        }
                        break;
                }
            }
        }
    }
}
