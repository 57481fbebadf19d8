/*
 * Handles LobbyLevelReached and LobbyQuestPhase milestones after the base pass, the same way the
 * Pearls variant does. On lobby load it enables popups only if the flag is still set after the
 * refresh.
 */
namespace RENNOTIA.Client.F88 {
	using System.Collections.Generic;
	
	public class F88QilinLobbySubManager : F88LobbySubManager {
		
		protected override void OnLobbyLoadCompleted(LobbyGameState.LoadCompleted eventData) {
			// The refresh must come first so that the flag reflects level-reached milestones. An
			// unclaimed LobbyLevelReached sets it false, so PopupsEnabled is not set here and is
			// left to the transition-completed handler.
			UpdateMilestoneData(new F88UpdateMilestoneDataEvent());
			if(_shouldShowPopups)
			{
				Client.PopupManager.PopupsEnabled = true;
			}
		}		

		public override void UpdateMilestoneData(F88UpdateMilestoneDataEvent args)
		{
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
