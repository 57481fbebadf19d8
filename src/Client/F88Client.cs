using System;
using System.Collections.Generic;
using UnityEngine;
using RENNOTIA.Client.F88;
using RENNOTIA.Client.F88.Analytics;
using RENNOTIA.Client.F88.EmailCollection;
using RENNOTIA.Foundation.Slot;
using static RENNOTIA.Client.SGLogger;
using RENNOTIA.Shared.Analytics;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
    /// <summary>
    /// Composition root for the client. The constructor builds every service, registers the message
    /// handlers and starts the game state machine. The static Instance is what every
    /// F88MonoBehaviour reads through its Client property.
    /// </summary>
    public class F88Client : SGClient, IF88Client
    {
        //Public
		public static bool ApplicationResume = false;
		public static IF88Client Instance { get; protected set; }
        public F88Player F88Player { get; set; }
        public F88ClientLoadingScreen LoadingScreen { get; private set; }
        public F88LobbyManager LobbyManager { get; set; }
        public F88QuestMapManager QuestMapManager { get; set; }
        public F88FeatureManager FeatureManager { get; set; } 
		public F88LevelUpManager LevelUpManager { get; set; }
        public F88XpBoostManager XpBoostManager { get; set; }
		public F88HourlyBonusManager HourlyBonusManager { get; set; }
        public F88CollectibleManager CollectibleManager { get; set; }
        public F88SettingsManager SettingsManager { get; set; }
        public F88FacebookManager FacebookManager { get; set; }
        public F88PopupManager PopupManager { get; set; }
        public F88SlotFeatureManager SlotFeatureManager { get; set; }
        public F88SocialZoneManager SocialZone { get; set; }
        public F88ScreenEffects ScreenEffects { get; set; }
        public IF88StoreManager StoreManager { get; set; }
        public F88CrittercismService Crittercism { get { return (F88CrittercismService)CrittercismService; } }
        public IF88ChallengeManager ChallengeManager { get; set; }
        public IF88TimerManager TimerManager { get; set; }
        public F88TickerManager TickerManager { get; set; }
        public F88ConfigData ConfigData { get { return m_ConfigData; } }
        public F88GameSettingsData GameSettings { get; set; }
        public F88ConnectionData ConnectionData { get; private set; }
        public F88NotificationService NotificationsService { get; set; }

        public AnalyticsService AnalyticsService { get; set; }
        public IF88FacebookService Facebook { get; protected set; }
        public IF88SlotGameService Slots { get; protected set; }
        public ISGRecordService RecordService { get; protected set; }
        public F88StoreService Store { get; protected set; }
        public ISGAdjustService AdjustService { get; protected set; }
        public F88FeatureControllers FeatureControllers { get; private set; }
        public IF88PollingService PollingService { get; set; }
        public F88CountingService CountingService { get; set; }
        public F88AssetRequestFactory AssetRequestFactory { get; private set; }
        public F88.IAM.IInAppMessagingService MessagingService { get; private set; }
        public F88.Services.IGameActionsService GameActionsService { get; private set; }
        public F88GdprController GdprController { get; set; }
        public SGUpsightRestAPIService UpsightRestService { get; private set; }
        public UnityAction OnStopLoadingGame { get; set; }

        public F88EmailCollectionController EmailCollection;

        private F88ConfigData m_ConfigData;
        //Constants
        private const string PLAYERPREFS_LOGIN_METHOD = "PlayerLoginMethod";
		private const string CONFIG_KEY_VERSION = "version";
		private const string CONFIG_KEY_BUILD = "build";
		private const string CONFIG_CLIENT_SECTION = "Startup";
        private const string ANALYTICS_LOCATION = "location";
        private const string ANALYTICS_DEFAULT_LOCATON = "other";
        private const string LOBBY_FORMAT = "Lobby_{0}";
        private const string SLOT_FORMAT = "Slot_{0}";
        private const string INACTIVITY_TIME = "inactivity_time";

        //Editor Constants
        public const string EDITOR_DEVICE_SETTINGS_KEY = "RENNOTIA.Editor.Device.Settings";
        public const string EDITOR_ENV_KEY = "RENNOTIA.Editor.SGClient.Environment";
        public const string EDITOR_ASSET_MODE_KEY = "RENNOTIA.Editor.SGClient.AssetMode";
        public const string EDITOR_BRANCH_BUILD_REPOSITORY_KEY = "RENNOTIA.Editor.SGBranchBuildRepositoryKey";
        public const string EDITOR_BRANCH_BUILD_FORK_KEY = "RENNOTIA.Editor.SGBranchBuildForkKey";
        public const string EDITOR_BRANCH_BUILD_BRANCH_KEY = "RENNOTIA.Editor.SGBranchBuildBranchKey";

        //Privates
        private F88StateMachine<eGameState> _gameStateMachine;
        private long _unixPauseTime = 0;
        private bool _reloginEnabled = false;

        //Code
        public F88Client(CoroutineRunner coroutineRunner) : base(coroutineRunner)
        {
			// The singleton is published before anything else is built, because the services
			// constructed below receive this client and may reach it through Instance.
			SetupSingleton (this);
			AndroidJNI.AttachCurrentThread ();

            // Seeding the pause time here means a resume event without a prior pause still has a
            // valid reference time.
            _unixPauseTime = GetCurrentUnixTime();
            coroutineRunner.ApplicationPauseEvent += OnApplicationPause;

            // This must run before the Upsight service is created, because that constructor takes
            // Version, which is filled from the runtime config.
            SetConfiguration(SyneMex.Utils.INIParser.GetSectionValues(Global.RUNTIME_CONFIG_RESOURCE_PATH, CONFIG_CLIENT_SECTION));
            F88Player = new F88Player();
            CrittercismService = new F88CrittercismService(this);
            UpsightRestService = new SGUpsightRestAPIService(Version, DateTime.Now, "pub.", 60);

            CreateBaseSceneObjects();
            // Analytics has to exist before the asset request factory below, because its name
            // modifier lambda reads AnalyticsService.SlotLoadData each time it runs.
            InitAnalytics();

            Serializer = new SGJsonSerializationService();
            WWW = new SGWWWService(this);
            Server = new F88ServerService(this);
            PollingService = new F88PollingService(this);
            CountingService = new F88CountingService();
            MessagingService = new F88.IAM.InAppMessagingService(this);
            GameActionsService = new F88.Services.GameActionsService(this);
            Assets = new SGAssetService(this);
            AssetBundles = new SGAssetBundleService(this);
            RecordService = new SGRecordService(this);
            Store = new F88StoreService(this);
            Facebook = new F88FacebookService(this);
            AdjustService = new F88AdjustService(this);
            GdprController = new F88GdprController(this);

            // Create and Add all the Modules to the Teak GameObject.
            NotificationsService = CreateResourcedGameObject<F88NotificationService>("ScenePrefabs/Teak/NotificationService");

            ConnectionData = new F88ConnectionData();
            AssetRequestFactory = new F88AssetRequestFactory(this, new List<F88AssetRequestFactory.AssetNameModifier>
            {
                new F88AssetRequestFactory.AssetNameModifier("_p", () => { return Device.GetCurrentOrientation() == ScreenOrientation.Portrait || SlotGameInfoService.Instance.GetIsPortraitGame(AnalyticsService.SlotLoadData.SlotID); })
            });

            Slots = new F88SlotGameService(this);
            EmailCollection = new F88EmailCollectionController(this);

            Server.AddRecord(F88Player);

            // These handlers are registered with uint.MaxValue as their priority argument. Dispose
            // removes exactly these four, so a handler added here also needs a matching removal
            // there.
            this.Add<F88LoginResponse>(handleLoginResponse, uint.MaxValue);
            this.Add<F88TeakFeatureParameters>(handleTeakParameterRecieved, uint.MaxValue);
            this.Add<ToggleReloginEvent>(OnToggleRelogin, uint.MaxValue);
            this.Add<AnalyticsLog>(OnAnalyticsLog, uint.MaxValue);

            // A device ID is generated only when none is stored yet, so an existing ID is kept
            // across launches.
            if(string.IsNullOrEmpty(Device.GetDUID()))
            {
                Device.SetDUID();
            }

            //Always Last
            _gameStateMachine = new F88StateMachine<eGameState>(this, new ConfigurationState());
        }
        public void Dispose()
        {
            this.Remove<F88LoginResponse>(handleLoginResponse);
            this.Remove<F88TeakFeatureParameters>(handleTeakParameterRecieved);
            this.Remove<ToggleReloginEvent>(OnToggleRelogin);
            this.Remove<AnalyticsLog>(OnAnalyticsLog);
        }

		public static void SetupSingleton(IF88Client client)
		{
			Instance = client;
			BaseInstance = Instance;
		}

		/// <summary>
		/// Convience method for switching game states
		/// </summary>
		/// <param name="newState">The state to switch to</param>
		/// <param name="forceExit">Forced to exit current state or wait</param>
		public void SwitchGameState(IF88BaseState<eGameState> newState, bool forceExit = true, int errorCode = 0)
        {
            // Switching back to Configuration counts as a relogin, so it is reported before the
            // switch while the current state is still readable. This path reads
            // ConfigData.Relogin, so it needs login config to be present.
            if (newState.GetStateType() == eGameState.Configuration)
            {
                SendReloginAnalytics(errorCode);
            }
            _gameStateMachine.SwitchState(newState, forceExit);
        }

        /// <summary>
        /// Returns the current state object
        /// </summary>
        public IF88BaseState<eGameState> GetCurrentState()
        {
            return _gameStateMachine.CurrentStateObject;
        }

        /// <summary>
        /// Gets the current game state type
        /// </summary>
        public eGameState GetCurrentGameState()
        {
            // This throws if the state machine has no current state object.
            return _gameStateMachine.CurrentStateObject.GetStateType();
        }

        /// <summary>
        /// Determines if the current state is the state passed in
        /// </summary>
        /// <param name="state">State to check current state against</param>
        public bool IsCurrentState(eGameState state)
        {
            return state == _gameStateMachine.CurrentStateObject.GetStateType();
        }

        /// <summary>
        /// Displays error message for a ssitation resulting in a crash of the app
        /// </summary>
        /// <param name="errorCode">Error code </param>
        public void ShowCrashError(int errorCode, string exceptionMessage)
        {
            // DestroyApplication is passed as the popup callback, so dismissing the crash popup
            // quits the app.
            F88ErrorPopup.Show(F88Errors.CrashMessage(errorCode, exceptionMessage, DestroyApplication));
        }

        /// <summary>
        /// Quits the application
        /// </summary>
        public void DestroyApplication(int errorCode)
        {
            Application.Quit();
        }


        /// <summary>
        /// Loads an asset with the name given, optionally can do stuff after asset was loaded (event)
        /// </summary>
        /// <param name="assetName">Name of Asset to load</param>
        /// <param name="callback">Will be called when asset is loaded from SGAssetService</param>
        /// <param name="onException">If error occurs, this will be called</param>
        public SGAssetServiceLoadRequest LoadAsset(string assetName, UnityAction<SGAssetManifestScriptableObject> callback = null, UnityAction<Exception> onException = null)
        {
            SGAssetServiceLoadRequest assetRequest = ScriptableObject.CreateInstance<SGAssetServiceLoadRequest>();
            assetRequest.name = "Load Asset request (generated from code)";
            // The second flag is true only when the asset is not loaded yet, so an asset that is
            // already loaded is not fetched again.
            var item = new SGAssetServiceLoadRequest.Item(assetName, !Assets.IsLoaded(assetName), true, callback);
            assetRequest.Add(item);
            // The listener is added even when onException is null, which is its default value.
            assetRequest.OnException.AddListener(onException);
            Broadcast(assetRequest);

            return assetRequest;
        }

        /// <summary>
        /// Creates an asset for use via Unity, note that this kind of load happens in front of the player with a Loading screen
        /// If you wish to load in the background, see LoadAssetInBackground
        /// </summary>
        /// <param name="assetName">Name of Asset to create</param>
        /// <param name="callback">Will be called when asset is created, will provide a copy of the Unity reference (if created)</param>
        /// <param name="onException">If error occurs, this will be called</param>
        public SGAssetServiceLoadRequest CreateAsset(string assetName, UnityAction<GameObject, int> callback = null, UnityAction<Exception> onException = null)
        {
            SGAssetServiceLoadRequest assetRequest = ScriptableObject.CreateInstance<SGAssetServiceLoadRequest>();
            assetRequest.name = "Create Asset request (generated from code)";
            // Creates one instance and shows the loading screen. The overload below takes a count.
            AssetRequestFactory.AddItemToRequest(assetRequest, assetName, 1, true, callback);
            assetRequest.OnException.AddListener(onException);
            Broadcast(assetRequest);

            return assetRequest;
        }

        /// <summary>
        /// Creates an asset for use via Unity, note that this kind of load happens in front of the player with a Loading screen
        /// If you wish to load in the background, see LoadAssetInBackground
        /// </summary>
        /// <param name="assetName">Name of Asset to create</param>
        /// <param name="instanceCount">How many should we create? defaults to 1</param>
        /// <param name="callback">Will be called when asset is created, will provide a copy of the Unity reference (if created)</param>
        /// <param name="onException">If error occurs, this will be called</param>
        public SGAssetServiceLoadRequest CreateAsset(string assetName, int instanceCount, UnityAction<GameObject, int> callback = null, UnityAction<Exception> onException = null)
        {
            SGAssetServiceLoadRequest assetRequest = ScriptableObject.CreateInstance<SGAssetServiceLoadRequest>();
            assetRequest.name = "Create Asset request (generated from code)";
            AssetRequestFactory.AddItemToRequest(assetRequest, assetName, instanceCount, true, callback);
            assetRequest.OnException.AddListener(onException);
            Broadcast(assetRequest);

            return assetRequest;
        }

        /// <summary>
        /// Loads an asset in the background
        /// Note that this method does *not* create the asset for activation, so you will need to create it later (via CreateAsset) before using it
        /// Name is misleading, the only thing that occurs in the background is retrieving of the asset from the web
        /// </summary>
        /// <param name="assetName">Name of Asset to load in the background</param>
        /// <param name="callback">Optional callback if you want to be called when the asset is loaded in the background</param>
        public void LoadAssetInBackground(string assetName, UnityAction<GameObject, int> callback = null)
        {
            SGAssetServiceLoadRequest assetRequest = ScriptableObject.CreateInstance<SGAssetServiceLoadRequest>();
            assetRequest.name = "Load Asset In Background request (generated from code)";
            // An instance count of zero with the visible flag false means the asset is only
            // fetched and nothing is instantiated.
            AssetRequestFactory.AddItemToRequest(assetRequest, assetName, 0, false, callback);
            Broadcast(assetRequest);
        }

        /// <summary>
        /// Use this for when you need an asset neccesary for your feature
        /// However take note of the costs and how it could affect memory and performance
        /// </summary>
        /// <typeparam name="T">The type of Monobehaviour asset</typeparam>
        /// <param name="path">The asset path to load</param>
        /// <returns>The asset loaded on success, null otherwise</returns>
        public T CreateResourcedGameObject<T>(string path)
        {
            // This throws if nothing exists at the path. It returns null if the prefab lacks a
            // component of type T.
            UnityEngine.Object obj = Resources.Load(path);
            GameObject go = (GameObject)UnityEngine.Object.Instantiate(obj);
            return go.GetComponent<T>();
        }

        /// <summary>
        /// Gets the login Method of the player for their last login
        /// </summary>
        public LoginMethod GetPlayerLoginMethod()
        {
            // Returns -1 cast to LoginMethod when no login has ever been saved, so callers must
            // handle a value that may not be a defined member.
            return (LoginMethod)PlayerPrefs.GetInt(PLAYERPREFS_LOGIN_METHOD, -1);
        }

        /// <summary>
        /// Saves the players logon method locally
        /// LoginMethod
        /// </summary>
        public void SavePlayerLoginData(LoginMethod loginMethod)
        {
			F88PlayerPrefs.SetInt(PLAYERPREFS_LOGIN_METHOD, (int)loginMethod);
        }

		/// <summary>
		/// Sets up the fc.
		/// </summary>
		/// <param name="controllers">Controllers.</param>
		public void SetupFeatureControllers(F88FeatureControllers controllers)
		{
			FeatureControllers = controllers;
		}

        public bool ShouldLaunchToSlot()
        {
            return ConfigData != null && ConfigData.IsLaunchToSlotEnabled() && LobbyManager != null && Slots.IsSlotAvailable(Slots.LaunchToSlotID);
        }

        private void OnAnalyticsLog(AnalyticsLog logData)
        {
            // Log entries missing any required field are dropped silently. Ex is the only field
            // allowed to be null.
            if (logData == null || logData.ClassName == null || logData.MethodName == null || logData.BaseMessage == null)
            {
                return;
            }

            F88LoggingUtil.DebugLog(logData.ClassName, logData.MethodName, logData.BaseMessage, logData.Ex);
        }

        /// <summary>
		/// Handles the login response.
		/// </summary>
		/// <param name="loginResponse">Login response.</param>
		private void handleLoginResponse(F88LoginResponse loginResponse)
        {
            // Config has to be stored first, because the next line and all relogin logic read it
            // through ConfigData.
            m_ConfigData = loginResponse.Config;
            //Allow for the deletion of asset bundles
            AssetBundles.EnableAssetBundleDelete = ConfigData.DeleteAssetBundles;
            
            Crittercism.CallLeaveBreadcrumb("Player safe mode connection status: " + loginResponse.ConnectionData.InSafeMode, eActionSourceType.Service);
            // Push notifications are tied to the server player ID only once login succeeds.
            NotificationsService.RegisterPlayerID(loginResponse.Player.ID.ToString());

            ConnectionData = loginResponse.ConnectionData;
            updatePlayerInstalledFlag();
             
            // Analytics starts only after login, so events sent before this point depend on
            // AnalyticsService's own buffering.
            AnalyticsService.Initiate();
        }

        /// <summary>
        /// Handles the teak parameter recieved.
        /// </summary>
        /// <param name="parameters">Parameters.</param>
        private void handleTeakParameterRecieved(F88TeakFeatureParameters parameters)
        {
            NotificationsService.SendPlayerProperties(parameters);
        }

        /// <summary>
        /// Creates base objects needed for the game to run (prefabs)
        /// </summary>
        void CreateBaseSceneObjects()
        {
            UnityEngine.Object obj = Resources.Load("ScenePrefabs/ClientLoadingScreen");
            LoadingScreen = ((GameObject)UnityEngine.Object.Instantiate(obj)).GetComponent<F88ClientLoadingScreen>();
            UnityEngine.Object.Instantiate(Resources.Load("ScenePrefabs/UpsightController"));
        }

        /// <summary>
        /// Prepares Analytics service and adds F88Client dependent analytics data providers
        /// </summary>
        private void InitAnalytics()
        {
            SGAnalyticsSettings analyticsSettings = new SGAnalyticsSettings();

            analyticsSettings.AddAnalyticAdapters(new ISGAnalyticsAdapter[]
            {
                new SGRedshiftAdapter()
            });

            analyticsSettings.AddDataProviders(new ISGDataProvider[]
            {
                new UserDataProvider(),
                new DeviceDataProvider(),
                new SlotDataProvider(),
                new AppLoadDataProvider(),
                new SlotEventsDataProvider(),
                new JackpotsDataProvider(),
                new TournamentsDataProvider(),
                new SingleMissionDataProvider(),
                new BonusesDataProvider(),
                new LobbyDataProvider(),
                new ChallengesDataProvider(),
                new SettingsDataProvider()
            });

            AnalyticsService = new AnalyticsService(analyticsSettings);
        }

        /// <summary>
        /// Sets the app installation flag
        /// </summary>
        void updatePlayerInstalledFlag()
        {
            F88PlayerPrefs.SetInt("AppInstalledFlag", 1);
        }

        /// <summary>
        /// Sets the configuration passed via INIParser
        /// </summary>
        /// <param name="configData">Config data.</param>
        void SetConfiguration(Dictionary<string, string> configData)
        {
			// When the section is missing or empty, Version and BuildNumber keep their defaults.
			// When the section is present, both keys must exist and build must be an integer,
			// otherwise this throws.
			if (configData == null || configData.Count <= 0)
			{
				return;
			}

			Version = configData[CONFIG_KEY_VERSION];
			BuildNumber = int.Parse(configData[CONFIG_KEY_BUILD]);
        }

        private void OnToggleRelogin(ToggleReloginEvent eventData)
        {
            _reloginEnabled = eventData.Enabled;
        }

        private void OnApplicationPause(bool isPaused)
        {
            // Only the pause timestamp is recorded here. The inactivity check happens on resume.
            if (isPaused)
            {
                _unixPauseTime = GetCurrentUnixTime();
            }
            else
            {
                ApplicationResume = true;
                long unixUnpauseTime = GetCurrentUnixTime();

                // Before login there is no config, so relogin never triggers. ApplicationResume is
                // still set above.
                if (ConfigData == null || ConfigData.Relogin == null)
                {
                    // Do Nothing
                    return;
                }

                // Relogin needs both the server config flag and the runtime toggle from
                // ToggleReloginEvent, which starts out false.
                if (!ConfigData.Relogin.Enabled || !_reloginEnabled)
                {
                    // Do Nothing
                    return;
                }

                // Both times are whole UTC seconds. For example, with a timeout of 600, a pause
                // from 1000 to 1700 gives 700, which is over the limit and restarts the game.
                long timeDifferece = unixUnpauseTime - _unixPauseTime;

                if (timeDifferece > ConfigData.Relogin.TimeoutSeconds)
                {
                    // Queued popups are cleared first so none of them show over the restart flow.
                    PopupManager.ClearPopupQueues(true);
                    SwitchGameState(new RestartGameState());
                }
            }
        }

        private long GetCurrentUnixTime()
        {
            // The DateTime is unspecified-kind but is subtracted from UtcNow, so the result counts
            // seconds since the Unix epoch.
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
        }

        private void SendReloginAnalytics(int errorCode = 0)
        {
            F88AnalyticsEvent reLoginAnalytic = new F88AnalyticsEvent("ReLoginProcedureInit");
            reLoginAnalytic.SetProperty(INACTIVITY_TIME, ConfigData.Relogin.TimeoutSeconds);

            switch(GetCurrentGameState())
            {
                case eGameState.Lobby:
                    // The casts assume the Lobby and Slot states are always LobbyGameState and
                    // SlotGameState.
                    LobbyGameState state = (LobbyGameState)GetCurrentState();
                    reLoginAnalytic.SetProperty(ANALYTICS_LOCATION, string.Format(LOBBY_FORMAT, state.LobbyID));
                    break;
                case eGameState.Slot:
                    SlotGameState slotState = (SlotGameState)GetCurrentState();
                    reLoginAnalytic.SetProperty(ANALYTICS_LOCATION, string.Format(SLOT_FORMAT, slotState.SlotData.ID));
                    break;
                default:
                    reLoginAnalytic.SetProperty(ANALYTICS_LOCATION, ANALYTICS_DEFAULT_LOCATON);
                    break;
            }

            Broadcast(reLoginAnalytic);

            if (AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> data = new Dictionary<string, object>();
                data.Add("load_target", "_");

                // Zero means no failure, so the cause field is added only for real error codes.
                if (errorCode != 0)
                {
                    data.Add("login_failure_cause", errorCode);
                }

                AnalyticsService.SendEvent(SGAnalyticsEventIds.ReLoginProcedureInit, data);
            }
        }
    }
}
