/*
 * Lobby sub-manager that announces it is ready on awake and, once lobby loading completes, scans
 * the current milestone list. An unclaimed level milestone broadcasts a phase transition and turns
 * popups off. An unclaimed quest-phase milestone that is flagged for display shows its popup.
 */
using System.Collections.Generic;
using RENNOTIA.Client.F88.Handlers;
using RENNOTIA.Client.F88.Managers;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class F88ArmyLobbySubManager : F88LobbySubManager
    {
        public F88ArmyLobbySubManager()
        {
        }

        protected override void OnAwake()
        {
            Client.Broadcast(new F88LobbySubManager.SubManagerReady());
        }

        protected override void OnLobbyLoadCompleted(LobbyGameState.LoadCompleted eventData)
        {
            // Runs the same path as an external milestone update, using an empty event, once the
            // lobby finishes loading.
            UpdateMilestoneData(new F88UpdateMilestoneDataEvent());
        }

        public override void UpdateMilestoneData(F88UpdateMilestoneDataEvent args)
        {
            base.UpdateMilestoneData(args);
            List<F88MilestonesData> currentMilestones = Client.LobbyManager.GetCurrentMilestoneDataList();
            for (int i = 0; i < currentMilestones.Count; ++i)
            {
                F88MilestonesData mData = currentMilestones[i];

                // Milestone types other than these two are skipped.
                switch (mData.MilestoneType)
                {
                    case "LobbyLevelReached":
                        // Each LobbyLevelReached entry overwrites _shouldShowPopups, so the last
                        // such entry in the list decides the final value.
                        if (!mData.Claimed)
                        {
                            _shouldShowPopups = false;
                            Client.Broadcast(new F88LobbyPhaseTransitionEvent(mData.ID));
                        }
                        else
                        {
                            _shouldShowPopups = true;
                        }
                        break;
                    case "LobbyQuestPhase":
                        if (mData.ShowPopUp && !mData.Claimed)
                        {
                            ShowMilestonePopup("LobbyQuestPhase", mData.ID, mData.LobbyID, mData.Amount);
                        }
                        break;
                }
            }
        }
    }
}
