/*
 * Coordinates lobby milestone popups and quest-end state for one lobby component. On Awake it
 * registers itself as a collectible factory, subscribes to lobby-load, milestone-update and
 * phase-transition events, runs the OnAwake hook and then broadcasts SubManagerReady; OnDestroy
 * removes the same three subscriptions. Both a completed lobby load and a milestone update event
 * run UpdateMilestoneData, which walks the lobby manager's current milestone list and asks the
 * lobby manager for popups for unclaimed milestones that are flagged to show one. Subclasses
 * extend OnAwake, OnLobbyLoadCompleted and UpdateMilestoneData to handle further milestone types.
 */
using System.Collections.Generic;
using RENNOTIA.Client.F88;

namespace RENNOTIA.Client.F88 {

	public class F88LobbySubManager : F88MonoBehaviour {
		
		public F88BaseSoundController SoundController;
        public int CurrentLevelReachedMilestoneID { get; protected set; }
		/// <summary>
		/// Starts true; subclasses read it to decide whether popups may be enabled, and
		/// SetShouldShowPopups and the transition handler write it.
		/// </summary>
		protected bool _shouldShowPopups = true;
		


        public CollectibleQuestStatus CurrentLobbyQuestStatus { get; private set; }
        public int CurrentLobbyProgressLevel { get; private set; }
		

        public class SubManagerReady {};
		
		public class SlotCollectibleDone
		{
			public int ID;
		};


		public enum CollectibleQuestStatus
		{
			NotStarted = 0,
			QuestStarted,
			QuestEnded			
		}

		// Use this for initialization
		protected virtual void Awake() {

			Client.CollectibleManager.RegisterCollectibleFactory(this);
			Client.Add<LobbyGameState.LoadCompleted>(OnLobbyLoadCompleted, uint.MaxValue);
            Client.Add<F88UpdateMilestoneDataEvent>(UpdateMilestoneData, uint.MaxValue);
			Client.Add<F88LobbyPhaseTransitionCompletedEvent>(HandleLobbyTransitionCompletedEvent, uint.MaxValue);

			// The hook runs before SubManagerReady is broadcast, so subclass setup is done before
			// listeners react; a subclass that also broadcasts in OnAwake makes the event go out
			// twice.
			OnAwake();
			Client.Broadcast(new SubManagerReady());
		}

		protected virtual void OnDestroy() {

			Client.Remove<LobbyGameState.LoadCompleted>(OnLobbyLoadCompleted);
			Client.Remove<F88UpdateMilestoneDataEvent>(UpdateMilestoneData);
			Client.Remove<F88LobbyPhaseTransitionCompletedEvent>(HandleLobbyTransitionCompletedEvent);
		}

		protected virtual void OnAwake() {}
		
		protected virtual void OnLobbyLoadCompleted(LobbyGameState.LoadCompleted eventData) {

            // The handler does not read its argument, so an empty event is enough to trigger a
            // full refresh.
            UpdateMilestoneData(new F88UpdateMilestoneDataEvent());
            Client.PopupManager.PopupsEnabled = true;
		}

        public virtual void UpdateMilestoneData(F88UpdateMilestoneDataEvent args)
		{
			// Reset to 0 on every refresh, and nothing in this method raises it again.
			CurrentLobbyProgressLevel = 0;
			// Cleared first so the flag ends up true only if the current list holds an unclaimed
			// LobbyQuestEnd. For example, a claimed QuestStart followed by an unclaimed QuestEnd
			// leaves it true.
			Client.CollectibleManager.SetShowQuestEndSequence(false);
			List<F88MilestonesData> milestonesArray = Client.LobbyManager.GetCurrentMilestoneDataList();
			for(int i = 0; i < milestonesArray.Count; i++)
			{
				var milestone = milestonesArray[i];
				// Matching uses exact type strings, and types not listed here are ignored at this
				// level.
				switch(milestone.MilestoneType)
				{
				case "LobbyQuestStart":
					{
						if(milestone.ShowPopUp && !milestone.Claimed)
						{
							ShowMilestonePopup("LobbyQuestStart", milestone.ID, milestone.LobbyID, milestone.Amount);	
						}
					}
					break;
				case "LobbyQuestEnd":
					{
						if(milestone.ShowPopUp && !milestone.Claimed)
						{
							ShowMilestonePopup("LobbyQuestEnd", milestone.ID, milestone.LobbyID, milestone.Amount);	

						}

						// This check does not depend on ShowPopUp, so an unclaimed quest end turns
						// on the end sequence and sends the analytics event even when no popup is
						// shown.
						if(!milestone.Claimed)
						{
							Client.CollectibleManager.SetShowQuestEndSequence(true);
							var event_data = new F88AnalyticsEvent ("SlotUnlocked");
							// The location property is added only while a slot is being played.
							if(Client.Slots.IsPlayingSlot)
								event_data.SetProperty ("location", Client.AnalyticsService.Location);
							// The hidden slot's name fills both name properties, and its ID goes
							// into slot_type.
							event_data.SetProperty ("unlocked_slot_name", Client.FeatureManager.HiddenSlotData.Name);
							event_data.SetProperty ("slot_name", Client.FeatureManager.HiddenSlotData.Name);
							event_data.SetProperty ("slot_type", Client.FeatureManager.HiddenSlotData.ID);
							Client.Broadcast (event_data);
						}
					}
					break;
				case "AllGameCollectiblesCollected":
					{
						if(milestone.ShowPopUp && !milestone.Claimed)
						{
							ShowCollectableDonePopup(milestone.MilestoneValue, milestone.ID, milestone.Amount);
						}
					}
					break;				
				}
			}
		}

		public void SetShouldShowPopups(bool showPopups)
		{
			_shouldShowPopups = showPopups;	
		}

		public void ShowMilestonePopup(string questStatus, int milestoneId, string lobbyId, long amount = 0)
		{
			Client.LobbyManager.ShowMilestonePopup(questStatus, milestoneId, lobbyId, amount);
		}

		public void ShowCollectableDonePopup(int value, int milestoneId, long amount = 0)
		{
			Client.LobbyManager.ShowCollectibleDonePopup(value, milestoneId, amount);
		}

		public void ToggleBackgroundSounds(bool enable)
		{
			SoundController.ToggleBackgroundSounds(enable);
		}
		
		protected void HandleLobbyTransitionCompletedEvent(F88LobbyPhaseTransitionCompletedEvent data)
		{
			UnityEngine.Debug.Log("============================= HandleLobbyTransitionCompletedEvent");
			// Turns popups back on both locally and in the popup manager once the phase transition
			// finishes.
			SetShouldShowPopups(true);		
			Client.PopupManager.PopupsEnabled = true;
		}
		
		public class F88LobbyPhaseTransitionCompletedEvent
		{
		}
	}
}
