/*
 * Drives entering and leaving one slot game as a chain of broadcast requests, where each
 * completion callback starts the next step. The chain runs through the loading screen and asset
 * map, then store data and the lobby submanager when launching to slot, then the slot asset
 * download, the server game-load request, and finally the slot game load and its UI assets in
 * parallel. Each success handler first checks the inherited _shouldKillState flag, which ExitState
 * sets when leaving mid-load, and finishes the exit instead of continuing. Failures show retry or
 * restart popups, capped by MAX_RETRY_COUNT. Exit is refused during free spins or a bonus round,
 * and a later exit outside them becomes a restart.
 */
#define EnableAssert
using System;
using System.Collections;
using AssetServices;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class SlotGameState : F88BaseState<eGameState>
    {
        #region Consts

        private const string TAG = "SlotGameState";

        private const string ASSET_SLOT_LOADING_SCREEN = "SlotLoadingScreen";
        private const string ASSET_SLOT_BOTTOM_BAR = "SlotBottomBar";
        private const string SLOT_ASSET_RIGHT_BAR = "CollectibleBar";

        private const float SLOT_DOWNLOAD_LOADING_TIME = 0.3f;
        /// <summary>
        /// Loading bar checkpoints: the download fills up to 0.3, the server game-load step moves
        /// it to 0.5, and the slot game load covers 0.5 to 1.
        /// </summary>
        private const float SLOT_DOWNLOAD_LOADING_FILL = 0.3f;
        private const float SLOT_GET_LOADING_TIME = 0.3f;
        private const float SLOT_GET_LOADING_FILL = 0.5f;
        private const float SLOT_LOAD_LOADING_TIME = 0.3f;
        private const float LOADING_FINISH_DELAY = 0.1f;
        /// <summary>
        /// With a counter starting at 0, failures one to three each get another attempt and the
        /// fourth shows the restart popup.
        /// </summary>
        private const int MAX_RETRY_COUNT = 3;
        /// <summary>
        /// Number of completions OnLoadSlotGameSuccess waits for: the slot game load request and
        /// the UI asset request both report into it.
        /// </summary>
        private const int PARALLEL_SLOT_LOADING_REQUESTS = 2;

        /// <summary>
        /// Formatted with the lobby ID when no submanager request item exists for that lobby.
        /// </summary>
        private const string ERROR_FORMAT_SUBMANAGER_MISSING = "[SlotGameState] lobby {0} submanager is missing.";

        #endregion

        #region Events

	    /// <summary>
	    /// Broadcast from EnterState before any request is sent, carrying this state for listeners.
	    /// </summary>
	    public class LoadStarted
	    {
		    public SlotGameState State;
		    public LoadStarted(SlotGameState state) { State = state; }
	    }

	    /// <summary>
	    /// Broadcast once both parallel loads have finished, just before the loading bar is set to
	    /// full.
	    /// </summary>
	    public class LoadCompleted
	    {
		    public SlotGameState State;
		    public LoadCompleted(SlotGameState state) { State = state; }
	    }

	    /// <summary>
	    /// Broadcast from OnCashOutSlotDone, after any cash-out and before loading assets are
	    /// destroyed and the exit callback runs.
	    /// </summary>
	    public class UnloadStarted
	    {
		    public SlotGameState State;
		    public UnloadStarted(SlotGameState state) { State = state; }
	    }

	    /// <summary>
	    /// Broadcast after the previously loaded slot is unloaded, when the loading screen request
	    /// completes.
	    /// </summary>
	    public class UnloadCompleted
	    {
		    public SlotGameState State;
		    public UnloadCompleted(SlotGameState state) { State = state; }
	    }
	    /// <summary>
	    /// Payload-free event broadcast just before the slot game load request.
	    /// </summary>
	    public class AssetLoadStarted
	    {
	    }
	    /// <summary>
	    /// Broadcast after the LOADING_FINISH_DELAY wait, before WaitForPopups and the removal of
	    /// loading assets.
	    /// </summary>
	    public class SlotFinishLoadingWithDelay
	    {
	    }

		#endregion

		/// <summary>
		/// Null until the asset map callback runs, and also null if the loaded asset is not a
		/// PreviewSlotAssetMapping; DestroyLoadingAssets clears it again.
		/// </summary>
		private PreviewSlotAssetMapping _assetMap;
        /// <summary>
        /// Holds either the shared client loading screen when launching to slot or a spawned
        /// F88SlotLoadingScreen; DestroyLoadingAssets hides the first and destroys the second.
        /// </summary>
        private F88LoadingScreen _loadingScreen;
        /// <summary>
        /// Set when an exit is refused during blocking spins; the next ExitState outside spins sees
        /// it and restarts the game instead of exiting normally.
        /// </summary>
        private bool _restartOnExitState;

        /// <summary>
        /// Counts completions into OnLoadSlotGameSuccess and is reset to 0 once it reaches
        /// PARALLEL_SLOT_LOADING_REQUESTS.
        /// </summary>
        private int _loadRequestCount;
        /// <summary>
        /// Retry count for the store request only, kept apart from _retryCounter and reset in
        /// LoadLaunchToSlotAssets once store data arrives.
        /// </summary>
        private int _storeDataRetryCounter;
        /// <summary>
        /// This one counter is shared by the download, slot data and game load steps.
        /// It is reset before the download and slot data steps start, so each step gets its own
        /// MAX_RETRY_COUNT retries.
        /// </summary>
        private int _retryCounter;

        public RENNOTIA.Foundation.Slot.SlotGameInfo SlotData { get; private set; }
        public string Origin { get; private set; }

        public SlotGameState(F88SlotData slotData)
        {
            // Only the ID of the passed data is used; the slot info itself comes from the shared
            // service.
            SlotData = RENNOTIA.Foundation.Slot.SlotGameInfoService.Instance.GetSlotData(slotData.ID);
        }

        public SlotGameState(int slotID)
        {
            SlotData = RENNOTIA.Foundation.Slot.SlotGameInfoService.Instance.GetSlotData(slotID);
        }

        public override void EnterState()
        {
            // _isLoading marks the window in which ExitState cancels by setting _shouldKillState
            // rather than cashing out.
            _isLoading = true;
            _isUnloading = false;

            Client.Broadcast(new LoadStarted(this));
            // Popups stay disabled until OnLoadSlotGameSuccess turns them back on after both
            // parallel loads finish.
            Client.PopupManager.PopupsEnabled = false;

            LoadLoadingScreen();
        }

        public override void IdleState()
        {
            // try to free as much memory as possible (assuming Loading Screen is now being shown waiting for game state to load)
            Resources.UnloadUnusedAssets();
        }

        public override void ExitState(Action<IF88BaseState<eGameState>, bool> onExitDone, bool forceExit = true)
        {
            _isUnloading = true;
            // Kept so OnCashOutSlotDone or OverrideExitStateWithRestart can report back later,
            // possibly after an asynchronous cash-out.
            _exitStateCallback = onExitDone;

            ((ISGBroadcaster)Client).Add<RestartGameState.ClearDataEvent>(OnClearData, 0);

            // Mid-load, nothing is unloaded here; the next success handler to run sees
            // _shouldKillState and calls FinishExitState.
            if (_isLoading)
            {
                // regress back to the same lobby
                _shouldKillState = true;
                // Resets the shared loading screen and removes any spawned loading screen at once,
                // before the pending request completes.
                Client.LoadingScreen.UpdateState(F88ClientLoadingScreen.States.Idle);
                DestroyLoadingAssets();
            }
            else if (IsDoingBlockingSpins())
            {
                _restartOnExitState = true;
                if (onExitDone != null)
                {
                    // false reports that the exit did not happen; _restartOnExitState records it
                    // for the next attempt.
                    onExitDone.Invoke(this, false);
                }
            }
            else
            {
                if (_restartOnExitState)
                {
                    // A previously refused exit turns this one into a restart through
                    // RestartGameState instead of a normal cash-out.
                    OverrideExitStateWithRestart();
                    return;
                }

                // forceExit becomes FinishExitState's forceCashout argument.
                FinishExitState(forceExit);
            }
        }

        public override eGameState GetStateType()
        {
            return eGameState.Slot;
        }

        public override bool IsLoading()
        {
            return _isLoading;
        }

        public override bool IsUnloading()
        {
            return _isUnloading;
        }

        private void ReorientScreen()
        {
            if (SlotData.UsePortraitOrientation)
            {
                Device.RotateToPortrait();
            }
            else
            {
                Device.RotateToLandscape();
            }
        }

        private void LoadLoadingScreen()
        {
            SGAssetServiceLoadRequest loadRequest = ScriptableObject.CreateInstance<SGAssetServiceLoadRequest>();

            // Read here and captured by the completion lambda, so the same value decides both the
            // loading screen source and the next step.
            bool launchToSlot = Client.ShouldLaunchToSlot();

            // load Slot Asset Map on all launch scenarios
            loadRequest.Add(new SGAssetServiceLoadRequest.Item(string.Format("AssetMap_{0}", SlotData.ID), true, true, OnSlotAssetMapLoaded));

            // skip transition if launching to slot
            if (launchToSlot)
            {
                // Launching to slot reuses the shared client loading screen instead of loading the
                // slot transition asset, starting its bar at 0.
                _loadingScreen = Client.LoadingScreen;
                Client.LoadingScreen.UpdateState(F88ClientLoadingScreen.States.Loading);
                _loadingScreen.UpdateLoadingBar( 0 );
            }
            else
            {
                // add Slot Transition
                loadRequest.Add(new SGAssetServiceLoadRequest.Item(ASSET_SLOT_LOADING_SCREEN, true, 1, true, OnLoadingScreenAssetLoaded));
            }

            loadRequest.OnException.AddListener(OnLoadLoadingScreenError);
            // On completion, launch-to-slot goes to the store request first; otherwise the slot
            // download starts directly.
            loadRequest.OnComplete.AddListener(() => { OnLoadLoadingScreenSuccess(launchToSlot); });
            Client.Broadcast(loadRequest);
        }

        private void OnSlotAssetMapLoaded(SGAssetManifestScriptableObject loadedObject)
        {
            // The as cast leaves _assetMap null when the asset is another type, which later skips
            // the loading screen setup.
            _assetMap = loadedObject.Asset.Asset as PreviewSlotAssetMapping;
        }

        private void OnLoadingScreenAssetLoaded(GameObject loadingScreenObject, int instance)
        {
            // DEV-34096: reorient screen
            ReorientScreen();
            // The shared loading screen is hidden because the spawned slot loading screen takes
            // its place.
            Client.LoadingScreen.UpdateState(F88ClientLoadingScreen.States.Hidden, false);
            _loadingScreen = loadingScreenObject.GetComponent<F88SlotLoadingScreen>();

            // Mode and contents are set only if OnSlotAssetMapLoaded has already set _assetMap;
            // otherwise the loading screen stays as spawned.
            if (_assetMap != null)
            {
                F88SlotLoadingScreen loader = (F88SlotLoadingScreen)_loadingScreen;
                loader.SetMode(SlotData.UsePortraitOrientation ? ScreenOrientation.Portrait : ScreenOrientation.LandscapeLeft);
                loader.SetupContents(_assetMap.LoadingScreenImage, _assetMap.LeftPromoText, _assetMap.RightPromoText);
            }
        }

        private void OnLoadLoadingScreenSuccess(bool launchToSlot)
        {
            // The previous slot is unloaded before the kill check, so even a cancelled entry
            // unloads it.
            Client.Slots.Interface.Unload();  // unload previous slot
            Client.Broadcast(new UnloadCompleted(this));

            // when the user regresses back to the lobby
            if (_shouldKillState)
            {
                FinishExitState(false);
                return;
            }

            if (launchToSlot)
            {
                GetStoreDataFromServer();
                return;
            }

            // Gives the download step a fresh retry budget.
            _retryCounter = 0;
            DownloadSlotAssets();
        }

        private void GetStoreDataFromServer()
        {
            // Launch to Slot can go directly without Downloading but Needs Stores from server 
            Client.Store.RequestStores(
                1, // was StoreType.BuyCreditsAndGold; RequestStores now takes the store level, as LobbyGameState passes it
                () => {LoadLaunchToSlotAssets();},
                (e) => {OnStoreDataRequestError(e);}
            );
        }

        /// <summary>
        /// After MAX_RETRY_COUNT consecutive failures, the error is logged and a restart popup is
        /// shown, as for the launch-to-slot assets that follow. The counter resets only on success.
        /// </summary>
        private void OnStoreDataRequestError(Exception e)
        {
            // The counter is checked before it is raised, and retries below the cap happen without
            // a popup: three silent retries bring it to 3, and the fourth failure shows the popup.
            if (_storeDataRetryCounter >= MAX_RETRY_COUNT)
            {
                Client.Crittercism.CallLogHandledException(e);
                F88LoggingUtil.DebugLog(TAG, "OnStoreDataRequestError", "Error_" + e.Message);
                F88ErrorPopup.Show(F88Errors.RestartMessage(23, e.Message, OnRestartGameAfterError));
                return;
            }

            _storeDataRetryCounter++;
            GetStoreDataFromServer();
        }

        private void LoadLaunchToSlotAssets()
        {
            // Store data arrived, so its retry count ends here and the download that follows
            // starts with a fresh budget.
            _storeDataRetryCounter = 0;
            _retryCounter = 0;

            Client.FeatureControllers.LayoutController.CreateLayoutView();

            int lobbyID = Client.LobbyManager.GetLobbyID();
            LobbyDefinitions.LobbyAssetData lobbyData = LobbyDefinitions.GetLobbyAssetData(lobbyID);

            SGAssetServiceLoadRequest loadRequest = ScriptableObject.CreateInstance<SGAssetServiceLoadRequest>();
            loadRequest.name = "Lobby Submanager request";
            loadRequest.FailOnItemError = true;
            ISGAssetServiceLoadRequestItem requestItem;
           
            // When the lobby has no submanager item, only a debug log is written and no further
            // request is broadcast, so DownloadSlotAssets is not reached from here.
            if (!LobbyLoadUtils.GetSubManagerRequestItem(Client, lobbyData, out requestItem))
            {
                // nothing to load for lobby
                string message = F88Extensions.Formato(ERROR_FORMAT_SUBMANAGER_MISSING, lobbyID);
                F88LoggingUtil.DebugLog(TAG, "LoadLaunchToSlotAssets", "sub manager is missing", new System.Exception(message));
                return;
            }

            loadRequest.Add(requestItem);
            // The slot download starts only after the submanager load completes.
            loadRequest.OnComplete.AddListener(DownloadSlotAssets);
            loadRequest.OnException.AddListener(OnLoadSubManagerError);
            Client.Broadcast(loadRequest);
        }

        private void OnLoadSubManagerError(Exception e)
        {
            // Only the message is wrapped into a new exception for the crash reporter.
            string customeException = F88Extensions.Formato("OnLoadSubManagerError, exception message = {0}", e.Message);
            Client.Crittercism.CallLogHandledException(new System.Exception(customeException));

            F88LoggingUtil.DebugLog(TAG, "OnLoadSubManagerError", "Error_" + e.Message);

            // No retry is offered; the extra callback shows a crash error with the error code.
            F88ErrorPopup.ErrorData errorData = F88Errors.RestartMessage(
                23,
                e.Message,
                OnRestartGameAfterError,
                (int ec) => { Client.ShowCrashError(ec, e.Message); });

            F88ErrorPopup.Show(errorData);
        }

        /// <summary>
        /// Retries from OnRetrySlotAssetDownload keep _retryCounter, so repeated failures
        /// eventually reach MAX_RETRY_COUNT and show a restart popup.
        /// </summary>
        private void DownloadSlotAssets()
        {
            SGSlotGameDownloadRequest loadRequest = SGSlotGameDownloadRequest.CreateInstance(SlotData.ID);
            loadRequest.OnComplete.AddListener(OnDownloadSlotAssetsSuccess);
            loadRequest.OnException.AddListener(OnDownloadSlotAssetsError);
            // Download progress drives the first band of the loading bar.
            loadRequest.OnProgress.AddListener(UpdateProgressBar);
            Client.Broadcast(loadRequest);
        }

        private void UpdateProgressBar(float p)
        {
            if (_loadingScreen == null) { return; }
            // Bounds 0 and SLOT_DOWNLOAD_LOADING_FILL give the download the 0 to 0.3 stretch of
            // the bar.
            _loadingScreen.UpdateLoadingBar(p, SLOT_DOWNLOAD_LOADING_TIME, 0f, SLOT_DOWNLOAD_LOADING_FILL);
        }

        private void OnDownloadSlotAssetsSuccess()
        {
            if (_shouldKillState)
            {
                FinishExitState(false);
                return;
            }

            // Pins the bar at exactly 0.3 when the download ends, whatever the last progress value
            // was.
            _loadingScreen.UpdateLoadingBar(SLOT_DOWNLOAD_LOADING_FILL);
            Client.Broadcast(new F88SlotDownloadCompleted());
            // Gives the server game-load request a fresh retry budget.
            _retryCounter = 0;
            GetSlotDataFromServer();
        }

        private void GetSlotDataFromServer()
        {
            // Moves the bar toward SLOT_GET_LOADING_FILL (0.5) over SLOT_GET_LOADING_TIME while
            // the server request runs.
            _loadingScreen.UpdateLoadingBar(SLOT_GET_LOADING_FILL, SLOT_GET_LOADING_TIME, 0f, 1f);

            F88GameLoadServerRequest gameLoadRequest = new F88GameLoadServerRequest(SlotData.ID);
            gameLoadRequest.OnComplete.AddListener(OnSlotDataRequestSuccess);
            gameLoadRequest.OnException.AddListener(OnSlotDataRequestError);
            Client.Broadcast(gameLoadRequest);
        }

        private void OnSlotDataRequestSuccess()
        {
            if (_shouldKillState)
            {
                FinishExitState(false);
                return;
            }

            _loadingScreen.UpdateLoadingBar(SLOT_GET_LOADING_FILL);
            // Both requests start back to back and both complete into OnLoadSlotGameSuccess, which
            // waits for the pair.
            StartLoadingSlotGame();
            LoadSlotGameUIAssets();
        }

        private void StartLoadingSlotGame(bool retry = false)
        {
            // A first attempt resets the shared counter; retries from the popup keep it, so
            // repeated failures reach the cap.
            if (!retry)
            {
                _retryCounter = 0;
            }

            F88SlotGameLoadRequest request = new F88SlotGameLoadRequest(Origin, SlotData.ID, Client.F88Player.Credits.SafeValueHalfLong, Client.F88Player.DefaultBet, Client.F88Player.BetAmounts);
            request.OnComplete.AddListener(OnLoadSlotGameSuccess);
            request.OnException.AddListener(OnLoadSlotGameError);
            request.OnProgress.AddListener(UpdateSlotLoadProgress);
            Client.Broadcast(new AssetLoadStarted());
            Client.Broadcast(request);
        }

        private void UpdateSlotLoadProgress(float p)
        {
            if (_loadingScreen == null) { return; }
            // The slot game load fills the remaining band from 0.5 to 1.
            _loadingScreen.UpdateLoadingBar(p, SLOT_LOAD_LOADING_TIME, SLOT_GET_LOADING_FILL, 1f);
        }

        private void LoadSlotGameUIAssets()
        {
            SGAssetServiceLoadRequest requests = ScriptableObject.CreateInstance<SGAssetServiceLoadRequest>();
            F88AssetRequestFactory assetRequestFactory = Client.AssetRequestFactory;
            // The bottom bar is requested for every slot.
            assetRequestFactory.AddItemToRequest(requests, ASSET_SLOT_BOTTOM_BAR);

			int slotID = SlotData.ID;
			int lobbyID = Client.LobbyManager.GetGameLobbyID( slotID );
			// A lobby ID of 0 skips both the right bar and the collectible mapping.
			if (lobbyID != 0)
			{
				assetRequestFactory.AddItemToRequest( requests, SLOT_ASSET_RIGHT_BAR, 1, true, OnRightBarLoaded );
				if ( Client.CollectibleManager.IsCollectiblesEnabled( slotID ))
				{
					int collectibleGameID = F88Client.Instance.CollectibleManager.GetCurrentGameCollectibleID();
					string collectibleImageMappingAssetKey = F88Extensions.Formato("RightBarCollectible_{0}", collectibleGameID);
					// slotID is captured by the lambda, so the handler receives the slot ID as its
					// gameID argument.
					requests.Add( new SGAssetServiceLoadRequest.Item(collectibleImageMappingAssetKey, true, true, (SGAssetManifestScriptableObject obj) => { OnCollectiblesImageMappingLoaded(obj, slotID); }));
				}
			}

            // Completes into the same handler as the slot game load, which is why that handler
            // counts calls.
            requests.OnComplete.AddListener(OnLoadSlotGameSuccess);
            // UI asset failures get no retry and go straight to a restart popup.
            requests.OnException.AddListener(OnLoadSlotGameUIAssetsError);
            Client.Broadcast(requests);
        }

        // OnLoadSlotGameSuccess gets called after two asset request is loaded.
        // If the game state is shutting down during loading, do not continue loading.
        private void OnLoadSlotGameSuccess()
        {
            ((F88SlotGameService)Client.Slots).SetStagePosition(false);
            // if the user humps out of the SlotGameState, return
            if (_shouldKillState)
            {
                FinishExitState(false);
                return;
            }

            // increment counter to wait for two requests
            _loadRequestCount++;
            // The first completion brings the count to 1 and returns; the second brings it to 2
            // and finishes loading.
            if (_loadRequestCount != PARALLEL_SLOT_LOADING_REQUESTS) { return; }

            // stop loading if counter is met
            _isLoading = false;
            _loadRequestCount = 0;

            // done with loading
            Client.PopupManager.PopupsEnabled = true;
            Client.Broadcast(new LoadCompleted(this));
            // The bar is set to full before the delay, and the loading screen is removed only
            // after it.
            _loadingScreen.UpdateLoadingBar(1);
            ((ISGMonoBehaviour)Client).StartCoroutine(FinishLoadingWithDelay(LOADING_FINISH_DELAY));
        }

        private IEnumerator FinishLoadingWithDelay(float delay)
        {
            // Runs as a coroutine started on the Client object.
            yield return new WaitForSeconds(delay);

            F88AnalyticsEvent.AppSizeDirty = true;
            Analytics.AnalyticsService.AppSizeDirty = true;

            F88Client.Instance.Slots.SendSlotImpressionAnalyticsEvent();
            Client.Broadcast(new SlotFinishLoadingWithDelay());

            Client.PopupManager.WaitForPopups();
            // The loading screen is removed only after the delay and the analytics steps.
            DestroyLoadingAssets();

            // Without launch-to-slot, OnLoadingScreenAssetLoaded has already reoriented the
            // screen.
            if ( Client.ShouldLaunchToSlot() ) 
            {
                ReorientScreen();
            }

            // Frees unused assets once the loading screen is gone.
            IdleState();
        }

        private void OnRightBarLoaded(GameObject arg, int index)
        {
            F88BaseSlotCollectibleCounter settings = arg.GetComponent<F88BaseSlotCollectibleCounter>();
            // The right bar's collectible counter is set up as soon as it loads.
            settings.Setup();            
        }


		private void OnCollectiblesImageMappingLoaded(SGAssetManifestScriptableObject arg, int gameID)
		{
			// A direct cast: a null asset stays null and is logged as "null", and it is still
			// passed to SetSlotCollectibleImageMapping.
			F88SpriteReference spritePack = (F88SpriteReference)arg.Asset.Asset;

			F88LoggingUtil.DebugLog ( TAG, "OnCollectiblesImageMappingLoaded", 
			                         "collectible_image_mapping_" + ((spritePack == null) ? "null" : spritePack.ToString()));

			Client.CollectibleManager.SetSlotCollectibleImageMapping( gameID, spritePack );
		}
        
        // loading screen transition error, quick restart to lobby and try again
        private void OnLoadLoadingScreenError(Exception e)
        {
            F88LoggingUtil.DebugLog(TAG, "OnLoadLoadingScreenError", "Loading_Screen_Load_Error_" + (SlotData != null ? SlotData.ID.ToString() : "NA"), e);
            // Loading screen failures get no retry and go straight to a restart popup.
            F88ErrorPopup.ErrorData errorData = F88Errors.RestartMessage(
                8,
                e.Message,
                OnRestartGameAfterError);

            F88ErrorPopup.Show(errorData);
        }

        private void OnDownloadSlotAssetsError(Exception e)
        {
            F88LoggingUtil.DebugLog(TAG, "OnDownloadSlotAssetsError", "Slot_Download_Error_" + (SlotData != null ? SlotData.ID.ToString() : "NA") + "_Retry_" + _retryCounter, e);

            // With the counter reset to 0, failures one to three raise it to 1, 2 and 3 and offer
            // a retry; the fourth shows the restart popup.
            if (_retryCounter >= MAX_RETRY_COUNT)
            {
                F88ErrorPopup.Show(F88Errors.RestartMessage(9, e.Message, OnRestartGameAfterError));
                return;
            }

            // Raised before the popup; OnRetrySlotAssetDownload does not reset it.
            _retryCounter++;

            F88ErrorPopup.ErrorData errorData = F88Errors.RetryMessage(
                9,
                e.Message,
                OnRetrySlotAssetDownload,
                OnRestartGameAfterError);

            F88ErrorPopup.Show(errorData);
        }

        private void OnRetrySlotAssetDownload(int errorCode)
        {
            DownloadSlotAssets();
        }

        private void OnSlotDataRequestError(Exception e)
        {
            F88LoggingUtil.DebugLog(TAG, "OnSlotDataRequestError", "Slot_Data_Request_Error_" + (SlotData != null ? SlotData.ID.ToString() : "NA"), e);

            // Uses the same counter, which OnDownloadSlotAssetsSuccess reset before this step.
            if (_retryCounter >= MAX_RETRY_COUNT)
            {
                F88ErrorPopup.Show(F88Errors.RestartMessage(
                    10,
                    e.Message,
                    OnRestartGameAfterError));
                return;
            }

            _retryCounter++;

            F88ErrorPopup.ErrorData errorData = F88Errors.RetryMessage(
                10,
                e.Message,
                OnRetrySlotDataRequest,
                OnRestartGameAfterError);

            F88ErrorPopup.Show(errorData);
        }

        private void OnRetrySlotDataRequest(int errorCode)
        {
            GetSlotDataFromServer();
        }

        private void OnLoadSlotGameError(Exception e)
        {
            F88LoggingUtil.DebugLog(TAG, "OnLoadSlotGameError", "Slot_Load_Error_" + (SlotData != null ? SlotData.ID.ToString() : "NA") + "_retry_" + _retryCounter, e);

            // StartLoadingSlotGame resets this counter on its first call and keeps it on retries.
            if (_retryCounter >= MAX_RETRY_COUNT)
            {
                F88ErrorPopup.Show(F88Errors.RestartMessage(
                    11,
                    e.Message,
                    OnRestartGameAfterError));
                return;
            }

            _retryCounter++;

            F88ErrorPopup.ErrorData errorData = F88Errors.RetryMessage(
                11,
                e.Message,
                OnRetrySlotGameLoad,
                OnRestartGameAfterError);

            F88ErrorPopup.Show(errorData);
        }

        private void OnRetrySlotGameLoad(int errorCode)
        {
            // retry true keeps the current count so the cap can be reached.
            StartLoadingSlotGame(true);
        }

        private void OnLoadSlotGameUIAssetsError(Exception e)
        {
            F88LoggingUtil.DebugLog(TAG, "OnLoadSlotGameUIAssetsError", "Load_Slot_UI_Error_" + (SlotData != null ? SlotData.ID.ToString() : "NA"), e);
            // No retry is offered for UI asset failures.
            F88ErrorPopup.Show(F88Errors.RestartMessage(
                12,
                e.Message,
                OnRestartGameAfterError));
        }

        private void OnRestartGameAfterError(int errorCode)
        {
            // Cleared first so ExitState, if called for this switch, does not take the mid-load
            // branch.
            _isLoading = false;
            Client.SwitchGameState(new RestartGameState(), errorCode: errorCode);
        }

        private void FinishExitState(bool forceCashout = false)
        {
            F88LoggingUtil.DebugLog(TAG, "FinishExitState", "Method_Start_Slot_" + (SlotData != null ? SlotData.ID.ToString() : "NA"));

            _isLoading = false;

            ((ISGBroadcaster)Client).Remove<RestartGameState.ClearDataEvent>(OnClearData);

            // With no slot loaded there is nothing to cash out, so the exit finishes at once;
            // otherwise CashOutSlot calls OnCashOutSlotDone when it is done.
            if (!Client.Slots.Interface.IsLoaded)
            {
                OnCashOutSlotDone();
                return;
            }

            // forceCashout is true only on the OnClearData path.
            Client.Slots.CashOutSlot( forceCashout, OnCashOutSlotDone);
        }

        private void OnCashOutSlotDone()
        {
            Client.Broadcast(new UnloadStarted(this));
            DestroyLoadingAssets();

            if (_exitStateCallback != null)
            {
                // true reports that the exit completed.
                _exitStateCallback(this, true);
            }
        }

        private void DestroyLoadingAssets()
        {
            // DEV-20689 - destroy additional loading assets if exist
            _assetMap = null;

            // The shared client loading screen is only hidden, never destroyed, and _loadingScreen
            // keeps pointing to it.
            if (_loadingScreen is F88ClientLoadingScreen)
            {
                Client.LoadingScreen.UpdateState(F88ClientLoadingScreen.States.Hidden, false);
                return;
            }

            if (_loadingScreen != null)
            {
                _loadingScreen.DestroyGameObject();
                _loadingScreen = null;
            }
        }

        private void OverrideExitStateWithRestart()
        {
            F88LoggingUtil.DebugLog(TAG, "OverrideExitStateWithRestart", "Method_Start_Slot_" + (SlotData != null ? SlotData.ID.ToString() : "NA"));

            // clean up flag
            _restartOnExitState = false;
            
            // push through new exit state with restart game state switch
            if (_exitStateCallback != null)
            {
                // false reports that the normal exit did not happen, before the switch to
                // RestartGameState.
                _exitStateCallback(this, false);
            }

            Client.SwitchGameState(new RestartGameState());
        }

        private bool IsDoingBlockingSpins()
        {
            // Free spins or a bonus round each block a normal exit.
            return Client.Slots.Interface.IsDoingFreeSpins || Client.Slots.IsBonusRound;
        }

        private void OnClearData(RestartGameState.ClearDataEvent eventData)
        {
            // Subscribed in ExitState and removed in FinishExitState; forces landscape, then exits
            // with a forced cash-out.
            Device.RotateToLandscape();
            FinishExitState(true);
        }
    }
}
