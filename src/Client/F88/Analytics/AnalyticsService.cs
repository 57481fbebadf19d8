/*
 * Tracks analytics state for the client, sends Redshift events through the base
 * SGAnalyticsService, and broadcasts F88AnalyticsEvent messages on the client. Redshift events go
 * out only while the client config has Redshift enabled. The constructor subscribes handlers on
 * the client's message bus and on AdapterEvents, and Dispose removes them. Between those calls,
 * level-ups, slot loads, data clears and the end of launch popups update state or emit events.
 * Load-tracking objects for app, lobby and slot loads are created lazily by their properties and
 * replaced or cleared by the handlers. Initiate must run once ConfigData exists to start the
 * session.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RENNOTIA.Shared.Analytics;

namespace RENNOTIA.Client.F88.Analytics
{
	public class AnalyticsService : SGAnalyticsService, IDisposable
	{
		#region Constants
		public const string KEY_REDSHIFT_EVENT_ID = "redshift_event_id";
		public const string KEY_REDSHIFT_COIN_SOURCE_EVENT_ID = "redshift_coin_source_event_id";
		public const string PROPERTY_PREVIOUS_LEVEL = "previous_level";
		public const string PROPERTY_MAX_BET_CHANGED = "max_bet_changed";

		public const string APP_LAUNCH_ORIGIN_LOGIN = "login_{0}";
		public const string APP_LAUNCH_ORIGIN_RELOGIN = "relogin";

		public const string LOAD_MARK_SPIN_FUNNEL = "spin_funnel";
		public const string LOAD_MARK_LOBBY_LOAD = "lobby_load";

		public const string SAVED_CONFIG_REDSHIFT_ENABLED_KEY = "redshiftEnabled";
		public const string SAVED_CONFIG_UPSIGHT_ENABLED_KEY = "upsightEnabled";

		public const int VALUE_MINUS_ONE = -1;
		public const int VALUE_ZERO = 0;
		public const int VALUE_ONE = 1;

		private const string LOCATION_LOGIN = "login_screen";
		private const string LOCATION_OTHER = "other";
		private const string UPSIGHT_ENABLED_SAVED_KEY = "upsightEnabledKey";

		private const string PROPERTY_LEVEL = "level";
		private const string PROPERTY_SLOT_LOCATION = "slot_location";

		private const string PROPERTY_STORE_LEVEL_CHANGE = "store_level_change";
		private const string PROPERTY_DAILY_BONUS_CHANGE = "daily_bonus_change";
		private const string PROPERTY_HOURLY_BONUS_CHANGE = "hourly_bonus_change";
		private const string PROPERTY_PREV_LEVEL = "prev_level";
		#endregion

		#region Dictionaries
		/// <summary>
		/// Static, so every instance shares one map from impression key to generated GUID string.
		/// </summary>
		private static Dictionary<string, string> ImpressionStore = new Dictionary<string, string>();
		#endregion

		#region Private Data
		private AppLoadProcessData _appLoadProcessData;
		private LobbyLoadProcessData _lobbyLoadProcessData;
		private SlotLoadProcessData _slotLoadProcessData;
		/// <summary>
		/// Set only after a full Initiate with Redshift enabled, so a run that exits early is
		/// retried on the next call.
		/// </summary>
		private bool _initialized = false;
		/// <summary>
		/// Passed to AppLoadProcessData as LoadType each time a new app load process starts.
		/// </summary>
		private string _appLaunchOrigin = "app_launch";
		/// <summary>
		/// Stays true until the first F88CompletedShowingPopupsEvent arrives.
		/// </summary>
		private bool _onLaunch = true;
		#endregion

		#region Public Data
		public bool IntendedLogoutFlag = false;
		#endregion

		/// <summary>
		/// Identifies one app load. Each StartNewLoadProcess bumps LoadCount and replaces
		/// LoadUniqueId with a fresh GUID. For example, the third call leaves LoadCount at 3.
		/// </summary>
		public class AppLoadProcessData
		{
			public string LoadUniqueId;
			public int LoadCount;
		    public string LoadType;

            public AppLoadProcessData()
			{
				LoadCount = VALUE_ZERO;
			}

            public void StartNewLoadProcess(string appLaunchOrigin)
            {
                LoadCount++;
                LoadUniqueId = Guid.NewGuid().ToString();
		        LoadType = appLaunchOrigin;
            }
        }

		public class LobbyLoadProcessData
		{
			public string ImpressionId;
			public string Origin;
			public string OriginID;
			public string PreviousLocation;
			public string LoadMark;
			public string Button;
			public bool AppLaunch;
		}

		public class SlotLoadProcessData
		{
			public string InteractionId;
			public string ImpressionId;
			public string Origin;
			public int SlotID;
			public string Location;
			public string PreviousLocation;
			public float? XpBoost;

			public string SlotTimer;
			public string SlotOriginUniqueID;
		}

		#region public dynamic data
		public static bool AppSizeDirty
		{
			get;
			set;
		}

		private IF88Client Client
		{
			get
			{
				return F88Client.Instance;
			}
		}

		public bool UpsightEnabled
        {
            get
            {
                // Defaults to true when nothing is saved. Only a saved 0 yields false, and
                // Initiate writes that key from the config.
                var savedValue = !(PlayerPrefs.HasKey(UPSIGHT_ENABLED_SAVED_KEY) && PlayerPrefs.GetInt(UPSIGHT_ENABLED_SAVED_KEY) == VALUE_ZERO);

	            // Live config wins. The saved value is only the fallback before ConfigData
	            // arrives.
	            if (this.Client.ConfigData != null)
	                return this.Client.ConfigData.IsUpsightEnabled();

                return savedValue;
            }
        }

        public bool RedshiftEnabled
        {
            get
            {
                // False whenever ConfigData is missing.
                return this.Client.ConfigData != null && this.Client.ConfigData.IsRedshiftEnabled();
            }
        }

        public string AppLaunchOrigin
        {
            get { return _appLaunchOrigin; }
            set { _appLaunchOrigin = value; }
        }

        public bool OnLaunch
        {
            get { return _onLaunch; }
            set { _onLaunch = value; }
        }

        public AppLoadProcessData AppLoadData
        {
            get
            {
                // Created on first read and kept, so LoadCount accumulates for the life of this
                // service.
                if (_appLoadProcessData == null)
                {
                    _appLoadProcessData = new AppLoadProcessData();
                }

                return _appLoadProcessData;
            }
        }
        public LobbyLoadProcessData LobbyLoadData
        {
            get
            {
                // OnSlotLoadStarted sets this to null, so the first read after a slot load builds
                // a fresh object.
                if (_lobbyLoadProcessData == null)
                {
                    _lobbyLoadProcessData = new LobbyLoadProcessData();
                }

                return _lobbyLoadProcessData;
            }
        }

        public SlotLoadProcessData SlotLoadData
        {
            get
            {
                // Only an object built here gets an InteractionId. ResetSlotLoadData installs one
                // whose InteractionId stays unset until CreateNewSlotLoadData fills it.
                if (_slotLoadProcessData == null)
                {
                    _slotLoadProcessData = new SlotLoadProcessData();
                    _slotLoadProcessData.InteractionId = Guid.NewGuid().ToString();
                }

                return _slotLoadProcessData;
            }
        }

        public string Location
        {
            get
            {
                return StateLocation(Client.GetCurrentState());
            }
        }

        #endregion

        #region public logic
        public AnalyticsService(SGAnalyticsSettings settings) : base(settings)
		{
			// Listeners attach at construction. Dispose is the only place they are removed.
			StartListeners();
		}

        public void Initiate()
        {
            // Does nothing without config, and does nothing after a successful run.
            if (Client.ConfigData == null || _initialized)
                return;

            // Saved before the Redshift check, so UpsightEnabled has a fallback value even when
            // Redshift is off.
            PlayerPrefs.SetInt(UPSIGHT_ENABLED_SAVED_KEY, Client.ConfigData.IsUpsightEnabled() ? VALUE_ONE : VALUE_ZERO);
            PlayerPrefs.Save();

            if (!Client.ConfigData.IsRedshiftEnabled())
                return;

            // Init and SetSessionID run before the SessionStart event is sent.
            Init();
            SetSessionID();
            HandleStartUserSession();
            _initialized = true;
        }
				
        public void SendEvent(SGAnalyticsEventIds eventName, Dictionary<string, object> eventData = null)
        {
            // Events are dropped, not queued, while config is missing or Redshift is off.
            if (Client.ConfigData == null || !Client.ConfigData.IsRedshiftEnabled())
                return;
            
            var sgAnalyticsEvent = new SGAnalyticsEvent() {
                EventId = eventName
            };
            
            if (eventData != null) {
                // The caller's dictionary is copied, so later changes to it do not alter the
                // queued event.
                sgAnalyticsEvent.EventData = new Dictionary<string, object>(eventData);
            }
            
            SendEvent(sgAnalyticsEvent);
        }

        public void SetGameSettingData(F88GameSettingsData data)
        {
            PlayerPrefs.SetInt(SAVED_CONFIG_REDSHIFT_ENABLED_KEY, data.RedshiftAnalyticsEnabled ? VALUE_ONE : VALUE_ZERO);
            PlayerPrefs.SetInt(SAVED_CONFIG_UPSIGHT_ENABLED_KEY, data.UpsightAnalyticsEnabled ? VALUE_ONE : VALUE_ZERO);
        }

        public void StartNewAppLoadProcess()
        {
            AppLoadData.StartNewLoadProcess(_appLaunchOrigin);
        }
        public void CreateNewSlotLoadData(string impressionId, string origin, int slotId, string slotTimer = "", string slotOriginUniqueID = null)
        {
            // Starts from a fresh object, so XpBoost stays null unless a multiplier exists for
            // this slot.
            ResetSlotLoadData();
            _slotLoadProcessData.InteractionId = Guid.NewGuid().ToString();
            _slotLoadProcessData.ImpressionId = impressionId;
            _slotLoadProcessData.Location = F88Client.Instance.AnalyticsService.Location;
            _slotLoadProcessData.PreviousLocation = F88Client.Instance.AnalyticsService.Location;
            _slotLoadProcessData.Origin = origin;
            _slotLoadProcessData.SlotID = slotId;
            _slotLoadProcessData.SlotTimer = slotTimer;
            // IsNothing-style values of the origin ID are stored as null.
            _slotLoadProcessData.SlotOriginUniqueID = slotOriginUniqueID.IsNothing() ? null : slotOriginUniqueID;

            if ( Client.XpBoostManager.GetXpBoostMultiplier(slotId).HasValue )
                _slotLoadProcessData.XpBoost = Client.XpBoostManager.GetXpBoostMultiplier(slotId).Value;
        }
        public void ResetSlotLoadData()
        {
            _slotLoadProcessData = new SlotLoadProcessData();
        }

        public void Dispose()
        {
            StopListeners();
        }

        public string GetOriginID(bool appLaunch, bool isPopup, string impressionID = null)
        {
            // For app launches the origin is the load's GUID. Otherwise a popup uses the given
            // impression ID and anything else uses the current location, e.g. "lobby_3" while in
            // lobby 3.
            var originID = AppLoadData.LoadUniqueId;

            if (!appLaunch)
                originID = isPopup ? impressionID : Location;

            return originID;
        }

        public static string GetImpression(string key)
        {
            string impression;
            // Returns null for a key that was never created.
            if (ImpressionStore.TryGetValue(key, out impression))
                return impression;

            return null;
        }

        public static string CreateImpression(string key)
        {
            var impression = Guid.NewGuid().ToString();

            // Overwrites any earlier impression for the same key.
            ImpressionStore[key] = impression;

            return impression;
        }
        #endregion

        #region private logic
        private void OnAdapterInitFailed(Exception e)
        {
            F88LoggingUtil.DebugLog("AnalyticsService", "OnAdapterInitFailed", "Adapter failed to initialize");
            Client.Crittercism.CallLogHandledException(e);
        }

        private void OnValueSetFailed(Exception e, string dataProvider, string key)
        {
            // Builds the message from the provider, the key and the exception text, then logs it
            // and reports it as a handled exception.
            var errorMsg = ERROR_MESSAGE_FIELD_SET_FAILED.Formato(dataProvider, key, e.Message);
            F88LoggingUtil.DebugLog("AnalyticsService", "OnValueSetFailed", errorMsg);
            Client.Crittercism.CallLogHandledException(e);
        }

		private void HandleStartUserSession()
		{
            SendEvent(SGAnalyticsEventIds.SessionStart);
		}

		/// <summary>
		/// Maps a state to a location string, such as "slot_42" for slot ID 42 or "login_screen".
		/// Null or any other state type gives "other".
		/// </summary>
		private string StateLocation(IF88BaseState<eGameState> state = null)
		{
			var location = LOCATION_OTHER;
			if (state == null)
				return location;

			switch (state.GetStateType())
			{
				case eGameState.Lobby:
					location = "lobby_{0}".Formato((state as LobbyGameState).LobbyID);
					break;
				case eGameState.Slot:
					location = "slot_{0}".Formato((state as SlotGameState).SlotData.ID);
					break;
				case eGameState.Login:
					location = LOCATION_LOGIN;
					break;
			}
			return location;
		}
		private void StartListeners()
		{
			// Each bus handler is registered with uint.MaxValue as its second argument.
			Client.Add<F88LevelUpManager.F88LevelUpEvent>(OnLevelUp, uint.MaxValue);
			Client.Add<RestartGameState.ClearDataEvent>(OnClearDataEvent, uint.MaxValue);
			Client.Add<F88CompletedShowingPopupsEvent>(OnFinishShowingPopups, uint.MaxValue);
			Client.Add<SlotGameState.LoadStarted>(OnSlotLoadStarted, uint.MaxValue);
			
			AdapterEvents.InitFailed += OnAdapterInitFailed;
			AdapterEvents.FieldValueSetFailed += OnValueSetFailed;
		}

		private void StopListeners()
		{
			Client.Remove<F88LevelUpManager.F88LevelUpEvent>(OnLevelUp);
			Client.Remove<RestartGameState.ClearDataEvent>(OnClearDataEvent);
			Client.Remove<SlotGameState.LoadStarted>(OnSlotLoadStarted);
			Client.Remove<F88CompletedShowingPopupsEvent>(OnFinishShowingPopups);

			// Handlers are removed from AdapterEvents only when they are non-null.
			if (AdapterEvents.InitFailed != null)
			{
				AdapterEvents.InitFailed -= OnAdapterInitFailed;
			}
			if (AdapterEvents.FieldValueSetFailed != null)
			{
				AdapterEvents.FieldValueSetFailed -= OnValueSetFailed;
			}
		}

		private void OnFinishShowingPopups(F88CompletedShowingPopupsEvent data)
		{
			// Unsubscribes itself, so OnLaunch flips to false once per service.
			Client.Remove<F88CompletedShowingPopupsEvent>(OnFinishShowingPopups);
			_onLaunch = false;
		}

		private void OnSlotLoadStarted(SlotGameState.LoadStarted data)
		{
			_lobbyLoadProcessData = null;
		}

		private void OnClearDataEvent(RestartGameState.ClearDataEvent eventData)
		{
            // Clearing data drops the slot load context and broadcasts a Logout event.
            ResetSlotLoadData();
			Client.Broadcast(new F88AnalyticsEvent("Logout"));
		}

		/// <summary>
		/// Broadcasts a LevelUp event whose properties appear only when the matching reward part
		/// exists. It then sends a Redshift LevelUp and one SlotUnlocked or GameLobbyUnlocked event
		/// per unlocked slot or episode.
		/// </summary>
		private void OnLevelUp(F88LevelUpManager.F88LevelUpEvent args)
		{
			var levelUp = new F88AnalyticsEvent("LevelUp");
			var levelUpData = args.levelUpData;
			var creditBonus = levelUpData.RewardData.CreditBonus;
			var unlockedSlots = levelUpData.RewardData.UnlockedSlots;
			var newStoreLevel = levelUpData.RewardData.StoreUpgrade;
			var unlockedEpisodes = levelUpData.RewardData.UnlockedEpisodes;

			if (levelUpData.RewardData.MaxBet != null)
			{
				levelUp.SetProperty("higher_max_bet", levelUpData.RewardData.MaxBet.NewMaxBet);
			}
			
			if (levelUpData.RewardData.HourlyBonus != null)
			{
				levelUp.SetProperty("new_hourly_bonus", levelUpData.RewardData.HourlyBonus.NewBonusAmount);
			}

			if (newStoreLevel != null)
			{
				levelUp.SetProperty("new_store_level", newStoreLevel.StoreLevel);
			}

			if (Client.LevelUpManager.LevelUpBoostData != null)
			{
				levelUp.SetProperty("level_boost", Client.LevelUpManager.LevelUpBoostData.Multiplier);
			}

			if (levelUpData.RewardData.DailyBonus != null)
			{
				levelUp.SetProperty("new_daily_bonus", levelUpData.RewardData.DailyBonus.NewBonus);
			}

			if (creditBonus != null)
			{
				levelUp.SetProperty("level_up_bonus", creditBonus.BonusAmount.NoCents());
				levelUp.SetProperty("coins_awarded", creditBonus.BonusAmount.NoCents());
			}

			// Level minus gained levels gives the starting level. Reaching 12 after gaining 2
			// gives 10.
			levelUp.SetProperty("old_level", levelUpData.Level - levelUpData.GainedLevels);
			levelUp.SetProperty(PROPERTY_MAX_BET_CHANGED, levelUpData.RewardData.MaxBet != null);
			
			if (Client.Slots.Interface.Slot != null && Client.Slots.Interface.Slot.SlotInfo != null)
			{
				levelUp.SetProperty("slot_type", Client.Slots.Interface.Slot.SlotInfo.ID);
			}
			
			Client.Broadcast(levelUp);
			
			// Checked here so the dictionary is not built when SendEvent would drop it anyway.
			if ( RedshiftEnabled ) {
				var redshiftLevelUpEventData = new Dictionary<string, object> ();
				redshiftLevelUpEventData.Add (PROPERTY_LEVEL, levelUpData.Level);
				// The flags are sent as bool.ToString() text, "True" or "False", not as booleans.
				redshiftLevelUpEventData.Add (PROPERTY_MAX_BET_CHANGED, (levelUpData.RewardData.MaxBet != null).ToString ());
				redshiftLevelUpEventData.Add (PROPERTY_STORE_LEVEL_CHANGE, (levelUpData.RewardData.StoreUpgrade != null).ToString ());
				redshiftLevelUpEventData.Add (PROPERTY_DAILY_BONUS_CHANGE, (levelUpData.RewardData.DailyBonus != null).ToString ());
				redshiftLevelUpEventData.Add (PROPERTY_HOURLY_BONUS_CHANGE, (levelUpData.RewardData.HourlyBonus != null).ToString ());
				redshiftLevelUpEventData.Add (PROPERTY_PREV_LEVEL, levelUpData.Level - levelUpData.GainedLevels);

				if (levelUpData.RewardData.CreditBonus != null)
				{
					redshiftLevelUpEventData.Add("amount", levelUpData.RewardData.CreditBonus.BonusAmount.NoCents ());
				}

				Client.AnalyticsService.SendEvent (SGAnalyticsEventIds.LevelUp, redshiftLevelUpEventData);
			}


            /* We log each new slot and episode that the player has unlocked */
            if (unlockedSlots != null)
			{
				foreach (var slot in unlockedSlots.SlotData)
				{					
					var slotUnlocked = new F88AnalyticsEvent("SlotUnlocked");	
					slotUnlocked.SetProperty("unlocked_slot_name", slot.Name);
					slotUnlocked.SetProperty("slot_type", slot.ID);
					if (Client.Slots.IsPlayingSlot)
					{
						slotUnlocked.SetProperty("location", Client.AnalyticsService.Location);
					}
					Client.Broadcast(slotUnlocked);
					
					if ( RedshiftEnabled )
						Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SlotUnlocked, GetAnalyticsData(slot));
				}
			}
			
			if (unlockedEpisodes != null) 
			{
				foreach (var lobby in unlockedEpisodes.EpisodeData) 
				{
					var lobbyUnlocked = new F88AnalyticsEvent ("GameLobbyUnlocked");
					lobbyUnlocked.SetProperty ("lobby_type", lobby.Name);
					Client.Broadcast (lobbyUnlocked);
					
					if ( RedshiftEnabled ) {
						var redshiftEventData = new Dictionary<string, object> ();
						redshiftEventData.Add ("lobby_id", lobby.ID);
						Client.AnalyticsService.SendEvent (SGAnalyticsEventIds.LobbyUnlocked, redshiftEventData);
					}
				}
			}
		}	
						
		private Dictionary<string, object> GetAnalyticsData(F88LevelupUnlockSlotData.LevelupSlotData unlockedSlotData)
		{
			return new Dictionary<string, object>
			{
				{"slot_id", unlockedSlotData.ID},
				{"slot_name", unlockedSlotData.Name},
				{PROPERTY_SLOT_LOCATION, "lobby_{0}".Formato(Client.LobbyManager.GetGameLobbyID(unlockedSlotData.ID))}
			};
		}
		#endregion
	}
}
