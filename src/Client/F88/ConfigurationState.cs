/*
 * Runs the app's startup sequence as a chain of asynchronous steps. It builds the feature
 * controllers, requests game settings, applies them to the client and the asset bundle downloader,
 * requests the asset manifest, creates the managers, and then either moves to login or shows a
 * forced-update popup. Each step starts from the previous step's completion handler, so the order
 * is fixed. An ExitState call arriving mid-chain only records a kill request; each completion
 * handler checks it, and FinishExitState then calls back to the caller. Settings and manifest
 * failures share one retry counter and show a retry popup until it runs out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Client.F88.Managers;
using RENNOTIA.Client.F88.Handlers;
using RENNOTIA.Client.F88.SlotEvents;
using RENNOTIA.Client.F88.Jackpots;
using RENNOTIA.Client.F88.SingleMission;
using RENNOTIA.Client.F88.Tournaments;
using RENNOTIA.Client.F88.Tutorials;
using RENNOTIA.Foundation.Slot;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// Configuration state is where we setup all the game manager controllers, features, and services.
    /// It also is the state that verifies that there are updates to the assets (i.e. slots or clientapp)
    /// </summary>
    public class ConfigurationState : F88BaseState<eGameState>
    {
        /// <summary>
        /// Timeout setting types looked up in the game settings' RequestTimeoutSettings; the
        /// asset-bundle entry wins and the default entry is the fallback.
        /// </summary>
        private const string ASSET_BUNDLE_REQUEST_TYPE = "F88AssetBundleDownloadRequest";
        private const string DEFAULT_REQUEST_TYPE = "default";
        public const string MANAGERS_PARENT = "Managers";

        private const string POOLER_NAME = "MasterPooler";
        /// <summary>
        /// Retry budget shared by the game-settings and asset-manifest steps, because _retryCounter
        /// is reset only in EnterState. Example: two settings failures take the counter to 2, and
        /// one manifest failure takes it to 3, so a second manifest failure goes straight to the
        /// crash error.
        /// </summary>
        private const int MAX_RETRY_COUNT = 3;

        /// <summary>
        /// Timer names passed to CountingService.StartNewTimer, one started at each milestone of
        /// the startup chain.
        /// </summary>
        public const string LOADING_TIME_FROM_LOAD_START = "FromLoadStart";
        private const string LOADING_TIME_FROM_GAME_SETTINGS = "FromGameSettings";
        private const string LOADING_TIME_FROM_MANIFEST_DOWNLOADED = "FromManifestDownloaded";
        public const string LOADING_TIME_FROM_UPDATED_BUNDLES = "FromUpdatedBundles";

        public const int VALUE_ZERO = 0;
        public const int VALUE_ONE = 1;

        /// <summary>
        /// Set whenever F88MustUpdateFeatureData is broadcast while this state is subscribed;
        /// IdleState compares it with the client version.
        /// </summary>
        private F88MustUpdateFeatureData _forcedUpdateFeatureData = null;
        private int _retryCounter;
        /// <summary>
        /// Managers created without a GameObject, kept so OnClearDataEvent can dispose them.
        /// Managers created as components through CreateManager(name, parent) are not in this list.
        /// </summary>
        private List<BaseManager> _managers;

        /// <summary>
        /// Resets the flags so a reused instance starts clean. It subscribes before the chain
        /// starts, so forced-update data arriving during loading is captured. The feature
        /// controllers are built before GetGameSettings begins the chain.
        /// </summary>
        public override void EnterState()
        {
            _managers = new List<BaseManager>();
            _isLoading = true;
            _isUnloading = false;
            _shouldKillState = false;
            _retryCounter = 0;

            Client.Add<F88MustUpdateFeatureData>(this.SaveForcedUpdateData);
            Client.Add<RestartGameState.ClearDataEvent>(this.OnClearDataEvent);

            Client.Broadcast(new ToggleReloginEvent(true));
            Client.AnalyticsService.StartNewAppLoadProcess();
            Client.CountingService.StartNewTimer(LOADING_TIME_FROM_LOAD_START);

            CreateFeatureControllers();

            GetGameSettings();
        }

        /// <summary>
        /// Final step of the chain, reached from OnManagersCreated. Clearing _isLoading first means
        /// a later ExitState finishes at once instead of waiting for a kill check. Example: with a
        /// minimum version of 120 and VersionCode 118 the must-update popup is shown and the state
        /// stays here; with 118 and 120, or with no data received, it switches to LoginState.
        /// </summary>
        public override void IdleState()
        {
            _isLoading = false;

            if (_forcedUpdateFeatureData != null &&
                _forcedUpdateFeatureData.MinimumVersion.Value > Client.VersionCode)
            {
                ShowForcedUpdate(_forcedUpdateFeatureData);
                return;
            }

            Client.SwitchGameState(new LoginState());
        }

        /// <summary>
        /// While the chain is still running the exit is only recorded. The next completion handler
        /// that checks _shouldKillState calls FinishExitState, which invokes onExitDone. Otherwise
        /// the exit completes immediately.
        /// </summary>
        public override void ExitState(Action<IF88BaseState<eGameState>, bool> onExitDone, bool forceExit = true)
        {
            _isUnloading = true;
            _exitStateCallback = onExitDone;
            F88LoggingUtil.DebugLog("ConfigurationState", "ExitState", "Finish_Idle_State_And_Continue_To_Login_State");

            if(_isLoading)
            {
                _shouldKillState = true;
                return;
            }

            FinishExitState();
        }

        public override eGameState GetStateType()
        {
            return eGameState.Configuration;
        }

        public override bool IsLoading()
        {
            return _isLoading;
        }

        public override bool IsUnloading()
        {
            return _isUnloading;
        }

        #region PRIVATE METHODS
        /// <summary>
        /// Built synchronously before any network request. LayoutController is created first
        /// because the jackpot, mission, tournament and event controllers take it in their
        /// constructors.
        /// </summary>
        private void CreateFeatureControllers()
        {
            F88FeatureControllers features = new F88FeatureControllers();

            features.LayoutController = new LayoutController(Client);

            features.LevelupGifts = new F88LevelupGiftModel(Client);
            features.Jackpots = new JackpotController(Client, features.LayoutController);
            features.SingleMission = new SingleMissionController(Client, features.LayoutController);
            features.Tournaments = new TournamentsController(Client, features.LayoutController);
            features.SlotEvents = new SlotEventsController(Client, features.LayoutController);
            features.SpinTutorial = new SpinTutorialController(this.Client);

            Client.SetupFeatureControllers(features);
        }

        private void GetGameSettings()
        {
            // Restarted on every retry, since retries call this method again.
            Client.CountingService.StartNewTimer(LOADING_TIME_FROM_GAME_SETTINGS);
            var request = ScriptableObject.CreateInstance<F88GameSettingsRequest>();
            // The response listener is added per request and removed in both the response and
            // error handlers, so a retry never leaves two listeners registered.
            request.OnException.AddListener(OnGameSettingsError);
            Client.Add<F88GameSettingsResponse>(OnGameSettingsResponse);
            Client.Broadcast(request);
        }

        private void OnGameSettingsResponse(F88GameSettingsResponse response)
        {
            F88LoggingUtil.DebugLog("ConfigurationState", "OnGameSettingsResponse", "Enter_method");

            // Applied before the kill check, so the logging switch takes effect even when the
            // state is being exited.
            F88LoggingUtil.LoggingEnabled = response.GameSettingsData.LoadingAnalyticsEnabled;

            // Unsubscribing here means any later settings response is ignored by this state.
            Client.Remove<F88GameSettingsResponse>(OnGameSettingsResponse);
            Client.AnalyticsService.SetGameSettingData(response.GameSettingsData);

            // Check if we're forced to kill the state
            if (_shouldKillState)
            {
                FinishExitState();
                return;
            }

            // Provide Device with our UUID.
            Device.SaveUUID(response.GameSettingsData.UUID);
            Client.GameSettings = response.GameSettingsData;
            Purchasing.Initialize();

            // Pass CachedAsset data to AssetDownloadHandler
            AssetDownloadHandler.SetupCachedAssets();

            RequestSetting requestSetting = null;

            // Picks the asset-bundle timeout entry, falling back to the default entry. If neither
            // exists, or the list is null, the asset bundle downloader keeps its current timeout
            // and retry settings.
            if (Client.GameSettings != null && Client.GameSettings.RequestTimeoutSettings != null)
            {
                var setting = (from RequestSetting s in Client.GameSettings.RequestTimeoutSettings
                    where s.type == ASSET_BUNDLE_REQUEST_TYPE
                    select s).FirstOrDefault();

                if (setting == null)
                {
                    setting = (from RequestSetting s in Client.GameSettings.RequestTimeoutSettings
                        where s.type == DEFAULT_REQUEST_TYPE
                        select s).FirstOrDefault();
                }

                requestSetting = setting;

                if (requestSetting != null)
                {
                    Client.AssetBundles.SetDownloadSettings(requestSetting.timeout, requestSetting.retries);
                }
            }

            // The asset URLs are set after the download settings and before the manifest request
            // that follows.
            Client.AssetBundles.SetClientUrl(response.GameSettingsData.ClientAssetURI);
            Client.AssetBundles.SetSlotUrl(response.GameSettingsData.SlotAssetURI);
            HydraOnDemandPaychart.CONFIG_StreamingAssetServer = response.GameSettingsData.SlotStreamingAssetUri;
            GetAssetManifest();
        }

        private void GetAssetManifest()
        {
            F88LoggingUtil.DebugLog("ConfigurationState", nameof(GetAssetManifest), "Enter_Method");

            F88AssetServiceManifestRequest request = ScriptableObject.CreateInstance<F88AssetServiceManifestRequest>();
            request.OnComplete.AddListener(OnAssetManifestDownloaded);
            request.OnException.AddListener(OnAssetManifestError);
            Client.Broadcast(request);
        }

        private void OnAssetManifestDownloaded()
        {
            Client.CountingService.StartNewTimer(LOADING_TIME_FROM_MANIFEST_DOWNLOADED);

            // Check if we're forced to kill the state
            if(_shouldKillState)
            {
                FinishExitState();
                return;
            }

            CreateManagers();
        }

        /// <summary>
        /// Creates the managers in a fixed order, pooler first, then loads the screen effects
        /// prefab and continues the chain synchronously. Plain managers go into _managers; the four
        /// component managers become children of a new Managers GameObject.
        /// </summary>
        private void CreateManagers()
        {
            F88LoggingUtil.DebugLog("ConfigurationState",  nameof(CreateManagers), "Creating_Managers");

            var managerGo = new GameObject(MANAGERS_PARENT);
            var parent = managerGo.transform;
            // Unity throws if this tag is not defined in the project's tag list.
            parent.tag = MANAGERS_PARENT;
            CreateManager<F88MasterPooler>();

            // Create all the managers
            CreateManager<F88SoundManager>();
            CreateManager<F88LobbyManager>();
            CreateManager<F88FeatureManager>();
            CreateManager<F88SettingsManager>();
            CreateManager<F88CollectibleManager>();
            CreateManager<F88FacebookManager>();
            CreateManager<F88SocialZoneManager>();
            CreateManager<F88StoreManager>();
            CreateManager<F88XpBoostManager>();
            CreateManager<F88HourlyBonusManager>();
            CreateManager<F88LevelUpManager>();
            CreateManager<F88SlotFeatureManager>();
            CreateManager<F88QuestMapManager>();

            CreateManager<F88PopupManager>("PopupManager", parent);
            CreateManager<F88TimerManager>("TimerManager", parent);
            CreateManager<F88ChallengeManager>("ChallengeManager", parent);
            CreateManager<F88TickerManager>("TickerManager", parent);

            Client.CreateResourcedGameObject<MonoBehaviour>("ScenePrefabs/ScreenEffects/ScreenEffects");

            OnManagersCreated();
        }

        /// <summary>
        /// T is not constrained here; the GameObject constructor adds it as a component, and the
        /// result is not tracked in _managers.
        /// </summary>
        private void CreateManager<T>(string name, Transform parent)
        {
            var go = new GameObject(name, typeof(T));
            go.transform.SetParent(parent);
        }

        private void CreateManager<T>() where T : BaseManager
        {
            // Uses T's parameterless constructor; the instance is referenced only from _managers.
            _managers.Add((BaseManager)Activator.CreateInstance<T>());
        }

        /// <summary>
        /// This kill check is the last point at which an ExitState that arrived during loading is
        /// honoured; otherwise IdleState ends the chain.
        /// </summary>
        private void OnManagersCreated()
        {
            F88LoggingUtil.DebugLog("ConfigurationState", nameof(OnManagersCreated), "Managers creation completed");
            Client.CountingService.StartNewTimer(LOADING_TIME_FROM_UPDATED_BUNDLES);

            // Check if we're forced to kill the state
            if(_shouldKillState)
            {
                FinishExitState();
                return;
            }

            IdleState();
        }

        #region ERROR HANDLING METHODS
        /// <summary>
        /// Error code 1 identifies this step in the popup and the crash screen. A retry goes back
        /// through GetGameSettings, which re-adds the listener removed here. The popup's second
        /// callback shows the crash error with the code it receives.
        /// </summary>
        private void OnGameSettingsError(Exception e)
        {
            Client.Remove<F88GameSettingsResponse>(OnGameSettingsResponse);

            if (_retryCounter >= MAX_RETRY_COUNT)
            {
                Client.ShowCrashError(1, e.Message);
                return;
            }

            ++_retryCounter;
            F88ErrorPopup.ErrorData errorData = F88Errors.RetryMessage(1,
                e.Message,
                OnRetryGameSettings,
                gameSettingsErrorCode => { Client.ShowCrashError(gameSettingsErrorCode, e.Message); }
            );

            F88ErrorPopup.Show(errorData);
        }

        private void OnRetryGameSettings(int errorCode)
        {
            GetGameSettings();
        }

        /// <summary>
        /// Same retry flow as OnGameSettingsError but with error code 2. A retry re-requests only
        /// the manifest, not the settings.
        /// </summary>
        private void OnAssetManifestError(Exception e)
        {
            string exceptionMessage = "Asset Manifest Download Error, exception = {0}".Formato(e.Message);
            Exception exception = new Exception(exceptionMessage);
            F88LoggingUtil.DebugLog("ConfigurationState", nameof(OnAssetManifestError),
                "Retry_COUNT_{0}_Asset_Manifest_ERROR_ExceptionMessage_{1}".Formato(_retryCounter, e.Message), exception);

            if (_retryCounter >= MAX_RETRY_COUNT)
            {
                Client.ShowCrashError(2, e.Message);
                return;
            }

            ++_retryCounter;
            F88ErrorPopup.ErrorData errorData = F88Errors.RetryMessage(2,
                e.Message,
                OnRetryAssetManifest,
                assetErrorCode => { Client.ShowCrashError(assetErrorCode, e.Message); }
            );

            F88ErrorPopup.Show(errorData);
        }

        private void OnRetryAssetManifest(int errorCode)
        {
            GetAssetManifest();
        }

        private void OnCreateManagersError(Exception e)
        {
            string exceptionMessage = "Create managers error! exception message = {0}".Formato(e.Message);
            Exception exception = new Exception(exceptionMessage);
            F88LoggingUtil.DebugLog("ConfigurationState", nameof(OnCreateManagersError), "exception_message_{0}".Formato(e.Message), exception);
            Client.ShowCrashError(3, e.Message);
        }

        private void OnRestartGameAfterError(int errorCode)
        {
            _isLoading = false;

            Client.SwitchGameState(new RestartGameState(), true);
        }

        #endregion

        private void SaveForcedUpdateData(F88MustUpdateFeatureData featureData)
        {
            _forcedUpdateFeatureData = featureData;
        }

        /// <summary>
        /// Removes its own subscription first, so it runs once per EnterState, then disposes each
        /// plain manager and empties the list. Component managers under the Managers GameObject are
        /// not touched here.
        /// </summary>
        private void OnClearDataEvent(RestartGameState.ClearDataEvent arg0)
        {
            Client.Remove<RestartGameState.ClearDataEvent>(this.OnClearDataEvent);

            foreach (var manager in _managers)
            {
                manager.Dispose();
            }

            _managers.Clear();
        }

        /// <summary>
        /// Reached only from the popup opened by ShowForcedUpdate, which runs only when
        /// _forcedUpdateFeatureData is set.
        /// </summary>
        private void OnMustUpdatePopupClicked(int errorCode)
        {
            F88AnalyticsEvent e = new F88AnalyticsEvent("MustUpdateAction");
            e.SetProperty("action", "yes");
            e.SetProperty("new_version", _forcedUpdateFeatureData.MinimumVersion.Value);
            Client.Broadcast(e);

            Application.OpenURL(Client.GameSettings.StoreUrl);
        }

        /// <summary>
        /// Records an impression, then shows a popup whose button opens the store URL. No state
        /// switch follows, so the app stays in this state.
        /// </summary>
        private void ShowForcedUpdate(F88MustUpdateFeatureData featureData)
        {
            F88AnalyticsEvent e = new F88AnalyticsEvent("MustUpdateImpression");
            e.SetProperty("new_version", featureData.MinimumVersion.Value);
            Client.Broadcast(e);

            F88ErrorPopup.Show(F88Errors.MustUpdateMessage(OnMustUpdatePopupClicked));
        }

        /// <summary>
        /// Common end point for both a normal exit and a kill. It clears the loading flag and the
        /// forced-update data, stops listening for that data, and hands control back through the
        /// stored callback with success true. The clear-data subscription is kept, so the managers
        /// can still be disposed later.
        /// </summary>
        private void FinishExitState()
        {
            _isLoading = false;
            _forcedUpdateFeatureData = null;
            Client.Remove<F88MustUpdateFeatureData>(this.SaveForcedUpdateData);

            if (_exitStateCallback != null)
            {
                F88LoggingUtil.DebugLog("ConfigurationState", nameof(FinishExitState), "Exit_configuration_state_invoking_exitStateCallback_Action");
                _exitStateCallback(this, true);
            }
            else
            {
                F88LoggingUtil.DebugLog("ConfigurationState", nameof(FinishExitState), "_exitStateCallback_NULL");
            }
        }
        #endregion
    }
}
