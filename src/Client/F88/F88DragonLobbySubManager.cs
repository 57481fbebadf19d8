/*
 * Extends the base milestone update by walking the current lobby's milestone list and showing a
 * quest-phase popup for each lobby-level milestone that is flagged for a popup and not yet
 * claimed.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.F88
{
    public class F88DragonLobbySubManager : F88LobbySubManager
    {
        public override void UpdateMilestoneData(F88UpdateMilestoneDataEvent args)
        {
            base.UpdateMilestoneData(args);
            List<F88MilestonesData> milestoneData = Client.LobbyManager.GetCurrentMilestoneDataList();
            F88MilestonesData data;
            for (int i = 0; i < milestoneData.Count; i++)
            {
                data = milestoneData[i];
                // Other milestone types match no case and get only the base handling.
                switch (data.MilestoneType)
                {
                    case "LobbyLevelReached":
                        if (data.ShowPopUp && !data.Claimed)
                        {
                            ShowMilestonePopup("LobbyQuestPhase",
                                data.ID,
                                data.LobbyID,
                                data.Amount);
                        }
                        break;
                }
            }
        }
    }
}
