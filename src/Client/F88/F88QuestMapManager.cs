/*
 * Manages the quest map feature flags and its first-time tutorial. The constructor registers the
 * instance on Client and subscribes to login and lobby responses. On login it starts a background
 * load of the quest map popup asset, reads the enabled and tutorial flags from the config, and
 * opens the tutorial popup when the tutorial is on and the stored pref is not 1. Finishing the
 * tutorial stores the pref and broadcasts an analytics event plus a TutorialButtonPressEvent. Each
 * lobby response is kept as the latest one.
 */
using UnityEngine;
using System.Collections.Generic;
using RENNOTIA.Client.F88.Managers;

namespace RENNOTIA.Client.F88 {
	public class F88QuestMapManager : BaseManager {
		public const string ASSET_NAME = "QuestMapManager";

		private string QUEST_MAP_PREFAB_NAME = "QuestMapPopup";
		public const string HAS_SEEN_QUEST_MAP_TUTORIAL = "HasSeenQuestMapTutorial";
		[SerializeField]
		string _questMapPrefabName;

		public F88LobbyResponse LobbyResponseData {get; private set;}
		public bool IsQuestMapFeatureEnabled {get; private set;}
		public bool ShowTutorial {get; private set;}

		public class TutorialButtonPressEvent {}

		public F88QuestMapManager()
		{
			Client.QuestMapManager = this;
			Client.Add<F88LoginResponse>(HandleLoginResponse, uint.MaxValue);
			Client.Add<F88LobbyResponse>(HandleLobbyResponse, uint.MaxValue);
		}

		protected override void OnDispose()
		{
			Client.Remove<F88LoginResponse>(HandleLoginResponse);
			Client.Remove<F88LobbyResponse>(HandleLobbyResponse);
		}

		void HandleLoginResponse(F88LoginResponse loginResponse)
		{
			// The asset load is requested before the config check, so it happens even when
			// QuestMapConfig is null.
			Client.LoadAssetInBackground(QUEST_MAP_PREFAB_NAME);
			// With a null config, both flags keep their earlier values, which start as false.
			if(loginResponse.Config.QuestMapConfig != null)
			{
				IsQuestMapFeatureEnabled = loginResponse.Config.QuestMapConfig.Enabled;
				ShowTutorial = loginResponse.Config.QuestMapConfig.ShowTutorial;
				// The pref defaults to 0, and any value other than 1 counts as not yet seen.
				if(ShowTutorial && F88PlayerPrefs.GetInt(HAS_SEEN_QUEST_MAP_TUTORIAL, 0, false) != 1)
				{
					BeginTutorial();	
				}
			}
		}

		void HandleLobbyResponse(F88LobbyResponse lobbyResponse)
		{
			LobbyResponseData = lobbyResponse;
		}

		void BeginTutorial()
		{
			TutorialConfig config = F88TutorialConfigs.GetQuestMapTutorialConfig();
			// The completion callback stores the seen flag, so later logins skip the tutorial.
			config.Callback += OnTutorialCompleted;
			Dictionary<string,object> _data = new Dictionary<string, object>();
			_data.Add("PopupConfig", config);
			// The tutorial popup reads its config from the data entry keyed "PopupConfig".
			Client.Broadcast(new F88PopupRequest(F88PopupManager.PopupNames.Tutorial.ToString(), 0, _data, false));
		}

		void OnTutorialCompleted(int secondsInTutorial)
		{
			F88PlayerPrefs.SetInt(HAS_SEEN_QUEST_MAP_TUTORIAL, 1, false);
			var tutorialCompletedEvent = new F88AnalyticsEvent ("TutorialCompleted");
			tutorialCompletedEvent.SetProperty ("feature_name", "map");
			Client.Broadcast (tutorialCompletedEvent);
			Client.Broadcast (new TutorialButtonPressEvent());
		}
	}
}
