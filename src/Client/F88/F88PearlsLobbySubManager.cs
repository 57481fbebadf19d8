/*
 * Extends the lobby milestone pass with LobbyLevelReached and LobbyQuestPhase handling, which runs
 * after the base pass over the same list. A completed lobby load only refreshes milestones here
 * and, unlike the base, does not set PopupsEnabled.
 */
using System.Collections.Generic;
using RENNOTIA.Client.F88;

namespace RENNOTIA.Client.F88 {

	public class F88PearlsLobbySubManager : F88LobbySubManager {

		protected override void OnAwake()
		{
			// The base Awake also broadcasts SubManagerReady after this hook, so this class sends
			// it twice.
			Client.Broadcast(new SubManagerReady());
		}
		
		protected override void OnLobbyLoadCompleted(LobbyGameState.LoadCompleted eventData) {
			UpdateMilestoneData(new F88UpdateMilestoneDataEvent());

		}
		
		public override void UpdateMilestoneData(F88UpdateMilestoneDataEvent args)
		{
			// The base pass runs first, and then the list is fetched again for a second pass.
			base.UpdateMilestoneData(args);
			List<F88MilestonesData> milestonesArray = Client.LobbyManager.GetCurrentMilestoneDataList();
			for(int i = 0; i < milestonesArray.Count; i++)
			{
				var milestone = milestonesArray[i];
				switch(milestone.MilestoneType)
				{
					case "LobbyLevelReached":
					{
						if(!milestone.Claimed)
						{
							// Each LobbyLevelReached overwrites the flag, so the last one in the
							// list decides its value. Unclaimed ones also broadcast a phase
							// transition carrying the milestone ID.
							_shouldShowPopups = false;
							Client.Broadcast(new F88LobbyPhaseTransitionEvent(milestone.ID));
						}
						else
						{
							_shouldShowPopups = true;
						}
						break;
					}
					case "LobbyQuestPhase":
					{
						if(milestone.ShowPopUp && !milestone.Claimed)
						{
							ShowMilestonePopup("LobbyQuestPhase", milestone.ID, milestone.LobbyID, milestone.Amount);	
						}
						break;
					}		
				}
			}
		}
	}
}
