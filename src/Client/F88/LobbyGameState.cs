/*
 * Runs the lobby as a game state. Entering it shows the loading screen and starts a chain of
 * asynchronous steps, each begun from the previous step's completion listener: common assets,
 * lobby data from the server, store data, mandatory lobby assets, optional assets, then slot gate
 * setup and a final slot loading request. Every request goes out through Client.Broadcast and
 * reports back through listeners. Lobby and store data failures are retried up to three times, and
 * the other failures show restart or crash prompts. Slot gate controllers and mantle sprites
 * gathered by loader callbacks are kept in two dictionaries keyed by slot ID and released on exit.
 * Exiting while a load is running only sets a flag, and a later checkpoint in the chain completes
 * the exit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Client.F88.Controllers;
using RENNOTIA.Client.F88.Analytics;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class LobbyGameState : F88BaseState<eGameState>
    {
        private const string ASSET_SLOT_LOADING_SCREEN = "SlotLoadingScreen";
        private const string ASSET_LOBBY_BOTTOM_BAR = "LobbyBottomBar";
        private const string ASSET_FRIEND_LABEL = "FriendLabel";

        /// <summary>
        /// Shared by the store and lobby data retries. The counters are checked with &gt;= before
        /// they are incremented, so errors at counts 0, 1 and 2 retry and the error at count 3
        /// gives up: four attempts in all.
        /// </summary>
        private const int MAX_RETRY_COUNT = 3;

        /// <summary>
        /// Loading bar figures: the lobby data stage moves the bar to 0.3 with 0.7 as its time
        /// argument, asset progress passes 0.3 as both its second and third arguments, and
        /// completion sets the bar to 1.
        /// </summary>
        private const float LOBBY_GET_LOADING_TIME = 0.7f;
        private const float LOBBY_GET_LOADING_FILL = 0.3f;
        private const float LOBBY_ASSETS_LOADING_FILL = 1f;
        private const float LOBBY_ASSETS_LOADING_TIME = 0.3f;

        /// <summary>
        /// Assigned when the lobby view prefab is instantiated during the mandatory asset request;
        /// the optional request's path step callback calls into it.
        /// </summary>
        private F88LobbyViewController _lobbyView;
        /// <summary>
        /// Filled by OnSetupSlotCallback during the mandatory request, initialized in
        /// OnLoadLobbyAssetsComplete and disposed in ExitState; StartLoadingLobby creates both
        /// dictionaries anew.
        /// </summary>
        private Dictionary<int, ISlotGateViewController> _slots;
        /// <summary>
        /// Each stored mantle has its reference count popped once in ExitState before the
        /// dictionary is cleared.
        /// </summary>
        private Dictionary<int, F88SpriteReference> _slotMantles;
        /// <summary>
        /// Both counters start at zero with the instance, and nothing in this class resets them.
        /// </summary>
        private int _lobbyDataRetryCounter;
        private int _storeDataRetryCounter;

        /// <summary>
        /// Only stores the values; no loading starts until EnterState.
        /// </summary>
        public LobbyGameState(int lobbyID, string origin)
        {
            this.Origin = origin;
            this.LobbyID = lobbyID;
        }

        public int LobbyID { get; private set; }
        public string Origin { get; private set; }

        #region IF88BaseState implementation
        /// <summary>
        /// Returns as soon as the chain is started; loading completes later through callbacks
        /// ending in OnLoadLobbyAssetsComplete.
        /// </summary>
        public override void EnterState()
        {
            Device.RotateToLandscape(null);

            _isUnloading = false;

            this.Client.CountingService.StartNewTimer("lobby_loading_time");

            this.Client.LoadingScreen.UpdateState(F88ClientLoadingScreen.States.Loading, true);
            this.Client.LoadingScreen.UpdateLoadingBar(0f, -1f, 0f, 1f);

            StartLoadingLobby();
        }

        /// <summary>
        /// Called in this class only at the end of OnLoadLobbyAssetsComplete, once the lobby is
        /// visible; it sends lobby-loaded analytics, then lets Unity unload assets nothing
        /// references.
        /// </summary>
        public override void IdleState()
        {
            F88LoggingUtil.DebugLog("LobbyGameState", "IdleState", "enter_function");

            this.Client.LobbyManager.SendLobbyLoadedAnalytics();

            Resources.UnloadUnusedAssets();
        }

        /// <summary>
        /// While _isLoading is set, this only sets _shouldKillState and idles the loading screen.
        /// The exit completes when OnLobbyDataRequestCompleted or OnLoadLobbyAssetsComplete sees
        /// the flag and calls FinishExitState. Otherwise teardown and the callback happen right
        /// away.
        /// </summary>
        public override void ExitState(Action<IF88BaseState<eGameState>, bool> onExitDone, bool forceExit = true)
        {
            _isUnloading = true;
            // Stored before the loading check because the deferred path needs it after this method
            // has returned.
            _exitStateCallback = onExitDone;

            if (_isLoading)
            {
                F88LoggingUtil.DebugLog("LobbyGameState", "ExitState", "loading");
                _shouldKillState = true;

                this.Client.LoadingScreen.UpdateState(F88ClientLoadingScreen.States.Idle, true);

                return;
            }

            // Every gate is disposed and every mantle reference popped before the dictionaries are
            // cleared, so each stored object is released once.
            foreach (ISlotGateViewController slotGate in _slots.Values)
            {
                slotGate.Dispose();
            }

            _slots.Clear();

            foreach (F88SpriteReference spriteRef in _slotMantles.Values)
            {
                spriteRef.PopReferenceCount();
            }

            _slotMantles.Clear();

            FinishExitState();
        }

        public override eGameState GetStateType()
        {
            return eGameState.Lobby;
        }

        public override bool IsLoading()
        {
            return _isLoading;
        }

        public override bool IsUnloading()
        {
            return _isUnloading;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Popups are turned off here for the whole load; OnLoadLobbyAssetsComplete calls
        /// WaitForPopups at the end.
        /// </summary>
        private void StartLoadingLobby()
        {
            F88LoggingUtil.DebugLog("LobbyGameState", "StartLoadingLobby", "enter_method");

            _isLoading = true;
            _slots = new Dictionary<int, ISlotGateViewController>();
            _slotMantles = new Dictionary<int, F88SpriteReference>();

            this.Client.Broadcast(new LoadStarted(this));

            this.Client.PopupManager.PopupsEnabled = false;

            LoadCommonLobbyAssets();
        }

        /// <summary>
        /// Success moves on to LoadLobbyAssets; failure goes to OnStoreDataRequestError, which may
        /// call this method again.
        /// </summary>
        private void GetStoreDataFromServer()
        {
            this.Client.Store.RequestStores(1, OnStoreDataRequestCompleted, OnStoreDataRequestError);
        }

        private void OnStoreDataRequestCompleted()
        {
            LoadLobbyAssets(this.LobbyID);
        }

        /// <summary>
        /// Also the retry entry point from OnRetryLobbyDataRequest, so each retry sends a new
        /// F88LobbyRequest with fresh listeners and animates the bar to 0.3 again.
        /// </summary>
        private void GetLobbyDataFromServer()
        {
            F88LoggingUtil.DebugLog("LobbyGameState", "GetLobbyDataFromServer", "enter_method");

            this.Client.LoadingScreen.UpdateLoadingBar(LOBBY_GET_LOADING_FILL, LOBBY_GET_LOADING_TIME, 0f, 1f);

            F88LobbyRequest lobbyRequest = new F88LobbyRequest(this.LobbyID);
            lobbyRequest.OnComplete.AddListener(OnLobbyDataRequestCompleted);
            lobbyRequest.OnException.AddListener(OnLobbyDataRequestError);
            this.Client.Broadcast(lobbyRequest);
        }

        /// <summary>
        /// First step of the chain: completion calls GetLobbyDataFromServer, and an error shows the
        /// code 7 restart prompt through OnLoadCommonLobbyAssetsError.
        /// </summary>
        private void LoadCommonLobbyAssets()
        {
            F88LoggingUtil.DebugLog("LobbyGameState", "LoadCommonLobbyAssets", "enter_method");

            SGAssetServiceLoadRequest request = ScriptableObject.CreateInstance<SGAssetServiceLoadRequest>();
            request.name = "Lobby Common Assets request";

            request.Add(new SGAssetServiceLoadRequest.Item(ASSET_FRIEND_LABEL, true, 0));
            request.Add(new SGAssetServiceLoadRequest.Item(ASSET_SLOT_LOADING_SCREEN, true, 0));
            request.Add(new SGAssetServiceLoadRequest.Item(ASSET_LOBBY_BOTTOM_BAR, true, 1, true));

            request.OnException.AddListener(OnLoadCommonLobbyAssetsError);
            request.OnComplete.AddListener(GetLobbyDataFromServer);

            this.Client.Broadcast(request);
        }

        /// <summary>
        /// First checkpoint for a deferred exit. The slots interface is unloaded on both branches,
        /// before _shouldKillState is tested.
        /// </summary>
        private void OnLobbyDataRequestCompleted()
        {
            F88LoggingUtil.DebugLog("LobbyGameState", "OnLobbyDataRequestCompleted", (_shouldKillState == true) ? "kill_state" : "call_GetStoreDataFromServer");

            this.Client.Slots.Interface.Unload();

            if (_shouldKillState)
            {
                FinishExitState();
            }
            else
            {
                // Sets the bar to 0.3 with -1 as the time argument, then starts the store request.
                this.Client.LoadingScreen.UpdateLoadingBar(LOBBY_GET_LOADING_FILL, -1f, 0f, 1f);
                GetStoreDataFromServer();
            }
        }

        /// <summary>
        /// Builds the mandatory request. With FailOnItemError set, a single failed item fails the
        /// whole request and leads to the code 6 restart prompt. It reads CurrentLobbyData, which
        /// is only reached after the lobby data request has completed.
        /// </summary>
        private void LoadLobbyAssets(int lobbyID)
        {
            F88LoggingUtil.DebugLog("LobbyGameState", "LoadLobbyAssets", "enter_method");

            // The friend list refresh runs on its own callback; the asset request below does not
            // wait for it.
            this.Client.Facebook.RefreshUserFriendsPermission(() =>
            {
                this.Client.Facebook.InitPlayingFriendList();
            });

            LobbyDefinitions.LobbyAssetData lobbyAssetData = LobbyDefinitions.GetLobbyAssetData(lobbyID);
            int lobbyLevel = this.Client.LobbyManager.CurrentLobbyData.LobbyLevel;

            SGAssetServiceLoadRequest request = ScriptableObject.CreateInstance<SGAssetServiceLoadRequest>();
            request.name = "Lobby Asset request";
            request.FailOnItemError = true;

            ISGAssetServiceLoadRequestItem subManagerItem;
            if (LobbyLoadUtils.GetSubManagerRequestItem(this.Client, lobbyAssetData, out subManagerItem))
            {
                request.Add(subManagerItem);
            }

            // Collectible mappings are loaded only for lobby 1, tested against
            // LobbyManager.GetLobbyID() rather than the lobbyID parameter.
            if (this.Client.LobbyManager.GetLobbyID() == 1)
            {
                List<F88CollectibleData> collectibleDataList = F88Client.Instance.LobbyManager.CurrentLobbyData.CollectibleDataList;
                foreach (F88CollectibleData d in collectibleDataList)
                {
                    // Copying SlotId into a loop-local gives each callback its own value:
                    // collectibles for slots 12 and 15 call OnCollectiblesMappingLoaded with 12
                    // and 15 respectively.
                    int gameID = d.SlotId;
                    string assetName = "CollectiblePrefabMapping_{0}".Formato(d.ID);
                    request.Add(new SGAssetServiceLoadRequest.Item(assetName, true, true, (obj) => OnCollectiblesMappingLoaded(obj, gameID)));
                }
            }

            ISGAssetServiceLoadRequestItem lobbyViewControllerItem = LobbyLoadUtils.GetLobbyViewControllerRequestItem(this.Client, lobbyAssetData, lobbyLevel);
            lobbyViewControllerItem.OnInstantiated.AddListener((obj, i) =>
            {
                _lobbyView = obj.GetComponent<F88LobbyViewController>();
            });

            request.Add(lobbyViewControllerItem);

            // Slot gate items report back through OnSetupSlotCallback and
            // OnSlotMantleLoadedCallback, which fill _slots and _slotMantles.
            request.AddRange(LobbyLoadUtils.GetSlotGatesRequestItems(this.Client, OnSetupSlotCallback, OnSlotMantleLoadedCallback));

            request.OnException.AddListener(OnLoadLobbyAssetsError);

            // Load optional assets when all mandatory assets are loaded
            request.OnComplete.AddListener(() =>
            {
                LoadOptionalLobbyAssets(lobbyID);
            });

            request.OnProgress.AddListener((p) =>
            {
                // The request's progress p is passed as the first argument, with 0.3, 0.3 and 1
                // after it.
                this.Client.LoadingScreen.UpdateLoadingBar(p, LOBBY_GET_LOADING_FILL, LOBBY_ASSETS_LOADING_TIME, 1f);
            });

            this.Client.Broadcast(request);
        }

        /// <summary>
        /// Unlike the mandatory request, FailOnItemError is false, and only a completion listener
        /// is attached, which leads to OnLoadLobbyAssetsComplete.
        /// </summary>
        private void LoadOptionalLobbyAssets(int lobbyID)
        {
            F88LoggingUtil.DebugLog("LobbyGameState", "LoadOptionalLobbyAssets", "enter_method");

            LobbyDefinitions.LobbyAssetData lobbyAssetData = LobbyDefinitions.GetLobbyAssetData(lobbyID);

            SGAssetServiceLoadRequest request = ScriptableObject.CreateInstance<SGAssetServiceLoadRequest>();
            request.name = "Lobby Asset request - Optional";
            request.FailOnItemError = false;

            // The path step object is destroyed as soon as it is instantiated; afterwards the
            // lobby view builds its path and then its world gates, both on the _lobbyView set
            // earlier.
            request.Add(new SGAssetServiceLoadRequest.Item(lobbyAssetData.PathStepAssetName, true, 1, false, (go, i) =>
            {
                UnityEngine.Object.Destroy(go);
                _lobbyView.SetupPath();
                _lobbyView.SetLobbyWorldGates();
            }));

            request.Add(new SGAssetServiceLoadRequest.Item(lobbyAssetData.AudioModuleAssetName, true, 1, true));
            request.AddRange(LobbyLoadUtils.GetLobbyWorldGatesItems(this.Client.LobbyManager.GetLobbyID()));
            request.OnComplete.AddListener(OnLoadLobbyAssetsComplete);

            this.Client.Broadcast(request);
        }

        /// <summary>
        /// The asset is cast directly, so an asset of another type throws here. A null mapping is
        /// logged as "null" and still passed on, keyed by the slot ID captured in LoadLobbyAssets.
        /// </summary>
        private void OnCollectiblesMappingLoaded(SGAssetManifestScriptableObject arg, int gameID)
        {
            CollectibleMapping collectibleMapping = (CollectibleMapping)arg.Asset.Asset;
            F88LoggingUtil.DebugLog("LobbyGameState", "OnCollectiblesMappingLoaded", "collectible_mapping_{0}".Formato(collectibleMapping == null ? "null" : collectibleMapping.ToString()));
            this.Client.CollectibleManager.SetSlotCollectibleMapping(gameID, collectibleMapping);
        }

        /// <summary>
        /// Same pattern as the collectible mapping callback, for a sprite: a null image is logged
        /// and still stored for the given game ID.
        /// </summary>
        private void OnCollectiblesImageMappingLoaded(SGAssetManifestScriptableObject arg, int gameID)
        {
            F88SpriteReference image = (F88SpriteReference)arg.Asset.Asset;
            F88LoggingUtil.DebugLog("LobbyGameState", "OnCollectiblesImageMappingLoaded", "collectible_image_mapping_{0}".Formato(image == null ? "null" : image.ToString()));
            this.Client.CollectibleManager.SetSlotCollectibleImageMapping(gameID, image);
        }

        /// <summary>
        /// Last checkpoint. The app size flags are set on both branches. On the normal branch,
        /// gates are initialized first so they exist before the loading screen hides and
        /// LoadCompleted is sent. _isLoading clears only after the slot loading request is sent, so
        /// an ExitState before then still defers.
        /// </summary>
        private void OnLoadLobbyAssetsComplete()
        {
            F88LoggingUtil.DebugLog("LobbyGameState", "OnLoadLobbyAssetsComplete", (_shouldKillState == true) ? "kill_state" : "call_LoadSlotLoadingAssets");

            F88AnalyticsEvent.AppSizeDirty = true;
            AnalyticsService.AppSizeDirty = true;

            if (_shouldKillState)
            {
                FinishExitState();
            }
            else
            {
                foreach (KeyValuePair<int, ISlotGateViewController> kvp in _slots)
                {
                    CreateSlotGate(kvp);
                }

                this.Client.LoadingScreen.UpdateLoadingBar(LOBBY_ASSETS_LOADING_FILL, -1f, 0f, 1f);
                this.Client.LoadingScreen.UpdateState(F88ClientLoadingScreen.States.Hidden, false);

                this.Client.Broadcast(new LoadCompleted(this));

                LoadSlotLoadingAssets();

                _isLoading = false;

                F88LoggingUtil.DebugLog("LobbyGameState", "OnLoadLobbyAssetsComplete", "finish_loading_broadcasting_LobbyFinishLoadingWithDelay");
                this.Client.Broadcast(new LobbyFinishLoadingWithDelay());

                this.Client.PopupManager.WaitForPopups();

                IdleState();
            }
        }

        /// <summary>
        /// The slot's data is looked up by ID; HiddenSlotData is used when the ID is not in
        /// CurrentSlotDataList, and the mantle texture is null when no mantle was loaded for that
        /// ID.
        /// </summary>
        private void CreateSlotGate(KeyValuePair<int, ISlotGateViewController> kvp)
        {
            int slotID = kvp.Key;
            ISlotGateViewController viewController = kvp.Value;

            ISlotData slotData = this.Client.LobbyManager.CurrentSlotDataList.FirstOrDefault(sd => sd.ID == slotID);
            Texture2D mantleTexture = (_slotMantles.ContainsKey(slotID)) ? _slotMantles[slotID].Texture : null;

            if (slotData == null)
            {
                slotData = this.Client.FeatureManager.HiddenSlotData;
            }

            viewController.Initialize(slotData, mantleTexture, OnPlayCallback);
        }

        /// <summary>
        /// Sent without listeners, so nothing in this class waits for it or reacts to its errors.
        /// </summary>
        private void LoadSlotLoadingAssets()
        {
            F88LoggingUtil.DebugLog("LobbyGameState", "LoadSlotLoadingAssets", "enter_method");

            SGAssetServiceLoadRequest request = ScriptableObject.CreateInstance<SGAssetServiceLoadRequest>();
            request.AddRange(LobbyLoadUtils.GetSlotGamesLoadingAssets(this.Client));

            this.Client.Broadcast(request);
        }

        /// <summary>
        /// After MAX_RETRY_COUNT (3) retries, further errors are reported through the lobby
        /// assets error path, which shows a restart prompt.
        /// </summary>
        private void OnStoreDataRequestError(Exception e)
        {
            // Trace: the first three failures see counts 0, 1 and 2, increment and re-request. The
            // fourth sees 3 and is handed to the lobby asset error handler, which shows error code
            // 6.
            if (_storeDataRetryCounter >= MAX_RETRY_COUNT)
            {
                OnLoadLobbyAssetsError(e);
                return;
            }

            _storeDataRetryCounter++;
            GetStoreDataFromServer();
        }

        /// <summary>
        /// Each failure below the limit shows a popup whose retry option re-sends the request and
        /// whose other option shows a crash error. At the limit, crash error 5 is shown directly,
        /// with no popup.
        /// </summary>
        private void OnLobbyDataRequestError(Exception e)
        {
            if (_lobbyDataRetryCounter >= MAX_RETRY_COUNT)
            {
                this.Client.ShowCrashError(5, e.Message);
                return;
            }

            _lobbyDataRetryCounter++;
            F88ErrorPopup.ErrorData errorData = F88Errors.RetryMessage(5, e.Message, OnRetryLobbyDataRequest,
                (ec) => { this.Client.ShowCrashError(ec, e.Message); });
            F88ErrorPopup.Show(errorData);
        }

        /// <summary>
        /// The error code is ignored; a retry simply re-sends the lobby request.
        /// </summary>
        private void OnRetryLobbyDataRequest(int errorCode)
        {
            GetLobbyDataFromServer();
        }

        /// <summary>
        /// The wrapped exception is only used for the log; the popup gets the original message, and
        /// its restart option leads to OnRestartGameAfterError.
        /// </summary>
        private void OnLoadLobbyAssetsError(Exception e)
        {
            string errorMessage = "OnLoadLobbyAssetsError, exception message = {0}".Formato(e.Message);
            Exception ex = new Exception(errorMessage);
            F88LoggingUtil.DebugLog("LobbyGameState", "OnLoadLobbyAssetsError", "Error_{0}".Formato(e.Message), ex);

            F88ErrorPopup.ErrorData errorData = F88Errors.RestartMessage(6, e.Message, OnRestartGameAfterError,
                (ec) => { this.Client.ShowCrashError(ec, e.Message); });
            F88ErrorPopup.Show(errorData);
        }

        /// <summary>
        /// Same handling as OnLoadLobbyAssetsError, but with error code 7, for a failure of the
        /// first common asset request.
        /// </summary>
        private void OnLoadCommonLobbyAssetsError(Exception e)
        {
            string errorMessage = "OnLoadCommonLobbyAssetsError, exception message = {0}".Formato(e.Message);
            Exception ex = new Exception(errorMessage);
            F88LoggingUtil.DebugLog("LobbyGameState", "OnLoadCommonLobbyAssetsError", "Error_{0}".Formato(e.Message), ex);

            F88ErrorPopup.ErrorData errorData = F88Errors.RestartMessage(7, e.Message, OnRestartGameAfterError,
                (ec) => { this.Client.ShowCrashError(ec, e.Message); });
            F88ErrorPopup.Show(errorData);
        }

        /// <summary>
        /// Clearing _isLoading first means an ExitState on this state takes the immediate teardown
        /// branch instead of deferring on _shouldKillState.
        /// </summary>
        private void OnRestartGameAfterError(int errorCode)
        {
            _isLoading = false;
            this.Client.SwitchGameState(new RestartGameState(), true, errorCode);
        }

        /// <summary>
        /// Both exit paths end here. UnloadStarted and UnloadCompleted are broadcast back to back,
        /// then the stored callback is invoked with true, or skipped when none is stored.
        /// </summary>
        private void FinishExitState()
        {
            F88LoggingUtil.DebugLog("LobbyGameState", "FinishExitState", "enter_method");

            _isLoading = false;

            this.Client.Broadcast(new UnloadStarted(this));

            this.Client.Broadcast(new UnloadCompleted(this));

            if (_exitStateCallback != null)
            {
                _exitStateCallback(this, true);
            }
        }
        #endregion

        #region Private Methods (Callbacks)
        /// <summary>
        /// Analytics are sent only when the slot ID is in CurrentSlotDataList, with xp_boost added
        /// only when a boost exists and has an entry for that slot. GoToSlot runs either way, with
        /// origin "path".
        /// </summary>
        private void OnPlayCallback(int slotID)
        {
            F88SlotData slotData = this.Client.LobbyManager.CurrentSlotDataList.FirstOrDefault(sd => sd.ID == slotID);
            if (slotData != null)
            {
                F88AnalyticsEvent e = new F88AnalyticsEvent("SlotSelected");
                e.EventData.Add("lobby_type", this.Client.LobbyManager.GetLobbyID());
                e.EventData.Add("slot_type", slotID);
                e.EventData.Add("slot_name", slotData.Name.StandardizeText());

                if (this.Client.XpBoostManager.XpBoostData.Boost != null && this.Client.XpBoostManager.XpBoostData.Boost.GamesBoostDictionary.ContainsKey(slotID))
				{
					e.EventData.Add("xp_boost", this.Client.XpBoostManager.XpBoostData.Boost.GamesBoostDictionary[slotID].Multiplier);
				}
                //Add origin
                e.EventData.Add("origin", "path");
                this.Client.Broadcast(e);
            }

            this.Client.GameActionsService.GoToSlot(slotID, "path");
        }

        /// <summary>
        /// For a repeated slot ID the first controller is kept and later ones are ignored.
        /// </summary>
        private void OnSetupSlotCallback(int slotID, ISlotGateViewController viewController)
        {
            if (!_slots.ContainsKey(slotID))
                _slots.Add(slotID, viewController);
        }

        /// <summary>
        /// The first mantle per slot ID is kept; the cast runs only for a new ID.
        /// </summary>
        private void OnSlotMantleLoadedCallback(int slotID, SGAssetManifestScriptableObject arg)
        {
            if (!_slotMantles.ContainsKey(slotID))
            {
                F88SpriteReference mantle = (F88SpriteReference)arg.Asset.Asset;
                _slotMantles.Add(slotID, mantle);
            }
        }
        #endregion

        #region Classes and Structs

        /// <summary>
        /// Message objects broadcast through Client, each carrying this state: LoadStarted from
        /// StartLoadingLobby and LoadCompleted from OnLoadLobbyAssetsComplete.
        /// </summary>
        public class LoadStarted
        {
            public LobbyGameState State;

            public LoadStarted(LobbyGameState state)
            {
                this.State = state;
            }
        }

        public class LoadCompleted
        {
            public LobbyGameState State;

            public LoadCompleted(LobbyGameState state)
            {
                this.State = state;
            }
        }

        /// <summary>
        /// Sent from FinishExitState, immediately followed by UnloadCompleted.
        /// </summary>
        public class UnloadStarted
        {
            public LobbyGameState State;

            public UnloadStarted(LobbyGameState state)
            {
                this.State = state;
            }
        }

        public class UnloadCompleted
        {
            public LobbyGameState State;

            public UnloadCompleted(LobbyGameState state)
            {
                this.State = state;
            }
        }

        /// <summary>
        /// Carries no data; it is broadcast once loading has finished, right before WaitForPopups.
        /// </summary>
        public class LobbyFinishLoadingWithDelay
        {
        }
        #endregion
    }
}
