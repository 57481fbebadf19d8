/*
 * Tracks the current feature slot, preview or promo, and prepares its art. When F88SlotFeatureData
 * arrives it is stored, and a preview slot takes precedence over a promo slot. If that game is not
 * available the data is dropped; otherwise a load request for AssetMap_{gameID} is broadcast,
 * together with the preview popup asset for previews, and promos also get a countdown timer. The
 * asset map callbacks copy images and text into FeatureData, set DataReady, may request the
 * preview popup, and broadcast FeatureSlotIconUpdate. The data is discarded when a slot finishes
 * loading or game data is cleared.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using RENNOTIA.Client.F88.Managers;
using System.Collections.Generic;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Client.F88.Utils;

namespace RENNOTIA.Client.F88
{

    /// <summary>
    /// f88 slot feature manager.
    /// This class manages the downloading and loading of slot machines
    /// that contain the FeatureSlot sub component.
    /// </summary>
    public class F88SlotFeatureManager : BaseManager {

        public const string ASSET_NAME = "SlotFeatureManager";
        public const string ASSET_SLOT_LOADING_SCREEN = "SlotLoadingScreen";

        public const string LOADING_SCREEN_GENERIC_SUFFIX = "Generic";

        public const string PREVIEW_SLOT_POPUP = "PreviewSlotPopup";

        public const string FEATURE_DATA_TEXT = "FeatureData";

        public const string ERROR_NULL_FEATURE_DATA = "Got Preview slot feature data but contents were null!";
        public const string ERROR_ASSET_MAP = "Error with created assetMap, exiting";

        /// <summary>
        /// Null until data arrives and nulled again by DeleteFeatureSlotData. Load callbacks check
        /// it because it can be cleared between the request and the load.
        /// </summary>
        public F88SlotFeatureData FeatureData { get; private set; }

        [HideInInspector]
        public string CurrentSlotType { get; private set; }
        [HideInInspector]
        public string TimerToken { get; private set; }
        
        #region Update Events
        
        public class FeatureSlotIconUpdate
        {
            /// <summary>
            /// Defaults to true, and none of the broadcasts here change it, so promo icon updates
            /// also carry true.
            /// </summary>
            public bool IsPreviewSlot = true;
        }

        #endregion

        #region Initialization

        public F88SlotFeatureManager()
        {
            Client.SlotFeatureManager = this;
            TimerToken = string.Empty;

            Client.Add<F88SlotFeatureData>(handleFeatureSlotData, uint.MaxValue);
            Client.Add<SlotGameState.LoadCompleted>(OnSlotLoadCompleted, uint.MaxValue);
            Client.Add<RestartGameState.ClearDataEvent>(OnClearDataEvent, uint.MaxValue);
        }

        protected override void OnDispose ()
        {
            Client.Remove<F88SlotFeatureData>(handleFeatureSlotData);
            Client.Remove<SlotGameState.LoadCompleted>(OnSlotLoadCompleted);
            Client.Remove<RestartGameState.ClearDataEvent>(OnClearDataEvent);
        }
        /// <summary>
        /// Deletes stored feature slot data
        /// </summary>
        public void DeleteFeatureSlotData()
        {
            // Clearing does not stop the promo timer or cancel pending loads; callbacks that
            // arrive later return early on the null data.
            FeatureData = null;
        }
            
        #endregion // Initialization
        
        private void handleFeatureSlotData(F88SlotFeatureData data)
        {
            // A null payload is ignored and leaves any existing data in place.
            if (data == null) {
                return;
            }

            // Stored before branching so that the availability checks can clear it and the asset
            // callbacks can read it.
            FeatureData = data;

            // When both preview and promo are present, only the preview is handled.
            if(data.PreviewSlot != null)
            {
                this.handleFeaturePreviewSlot(data.PreviewSlot);
            }else if(data.PromoSlot != null)
            {
                this.handleFeaturePromoSlot(data.PromoSlot);
            }else{
                F88LoggingUtil.DebugLog("F88SlotFeatureManager", "handleFeatureSlotData", "F88SlotFeatureData was sent without PromoSlot and PreviewSlotData");
            }
        }


        private void handleFeaturePreviewSlot(F88SlotFeatureData.PreviewSlotData data)
        {
            // Check if slot is available
            if(!Client.Slots.IsSlotAvailable(data.GameID)){
                // For an unavailable game, no load request is sent and the stored data is dropped.
                this.DeleteFeatureSlotData();
                return;
            }

            createAssetFeatureSlotLoadRequest(true,data.GameID, onPreviewSlotAssetMapLoad);
        }

        private void handleFeaturePromoSlot(F88SlotFeatureData.PromoSlotData data)
        {
            // Check if slot is available
            if(!Client.Slots.IsSlotAvailable(data.GameID))
            {
                this.DeleteFeatureSlotData();
                return;
            }

            // The timer reads FeatureData.PromoSlot.SecondsLeft, which is valid here because
            // FeatureData was just set to this payload.
            createOrUpdatePromoSlotTimer();
            createAssetFeatureSlotLoadRequest(false, data.GameID, onPromoSlotAssetMapLoad);
        }

        /// <summary>
        /// Handle slot load completed event to delete old feature slot data 
        /// </summary>
        /// <param name="eventData">Event data.</param>
        private void OnSlotLoadCompleted(SlotGameState.LoadCompleted eventData)
        {
            // Entering a slot discards the feature data, so the lobby needs a new payload to show
            // it again.
            this.DeleteFeatureSlotData();
        }
        
        /// <summary>
        /// Handles Clear Data Game State
        /// </summary>
        /// <param name="eventData">Event data.</param>
        private void OnClearDataEvent(RestartGameState.ClearDataEvent eventData)
        {
            this.DeleteFeatureSlotData();
        }

        /// <summary>
        /// Sends the slot selected analytics event.
        /// </summary>
        /// <param name="slotID">Slot I.</param>
        /// <param name="origin">Origin.</param>
        /// <param name="type">Type.</param>
        private void sendSlotSelectedAnalyticsEvent(int slotID, string origin, string type)
        {
            var slotSelectedEvent = new F88AnalyticsEvent("SlotSelected");
            slotSelectedEvent.EventData.Add("lobby_type", Client.LobbyManager.GetLobbyID());
            slotSelectedEvent.EventData.Add("slot_type", slotID);
            slotSelectedEvent.EventData.Add("origin", origin);
            slotSelectedEvent.EventData.Add("type", type);
            SlotGameInfo data = SlotGameInfoService.Instance.GetSlotData(slotID);
            // Spaces in the slot name become underscores, so "Big Win" is sent as "Big_Win".
            slotSelectedEvent.EventData.Add("slot_name", data.Name.Replace(" ", "_"));
            Client.Broadcast(slotSelectedEvent);
        }

        /// <summary>
        /// Creates a request for with the AssetMap_{gameID} and a flag for loading the preview popup
        /// A flag for onlyWithDependencies is true for loading the preview popup, so it will only load the featureSlot only if it has 
        /// downloaded the preview popup
        /// </summary>
        /// <param name="loadPreviewPopup">If set to <c>true</c> Flag for loading preview popup. similar to onlyLoadDependancies</param>
        /// <param name="gameID">Game I.</param>
        /// <param name="loadAssetMapAction">Load asset map action.</param>
        private void createAssetFeatureSlotLoadRequest(bool loadPreviewPopup, int gameID, UnityAction<SGAssetManifestScriptableObject> loadAssetMapAction)
        {
            // Each call builds a new request object that carries every asset to load.
            var loadRequest = ScriptableObject.CreateInstance<SGAssetServiceLoadRequest>();

            if(loadPreviewPopup)
            {
                // For previews, the popup asset is added ahead of the asset map item.
                loadRequest.Add(new SGAssetServiceLoadRequest.Item(PREVIEW_SLOT_POPUP));
            }

            // For gameID 42 this asks for "AssetMap_42", and only this item has a load callback.
            loadRequest.Add(new SGAssetServiceLoadRequest.Item(string.Format("AssetMap_{0}", gameID), loadAction: loadAssetMapAction));
            Client.Broadcast(loadRequest);
        }

        private void onPromoSlotAssetMapLoad(SGAssetManifestScriptableObject loadedObject)
        {
            // Returns quietly unless the loaded asset is a PreviewSlotAssetMapping.
            if (loadedObject.Asset == null || loadedObject.Asset.Asset == null) return;
            var mapping = loadedObject.Asset.Asset as PreviewSlotAssetMapping;
            if (mapping == null) return;

            // The data may have been cleared or replaced by a preview payload since the request
            // was made.
            if (FeatureData == null || FeatureData.PromoSlot == null)
                return;

            FeatureData.IconImage = mapping.IconImage;
            // Promo slots take their scrolling text from the banner text.
            FeatureData.ScrollText = FeatureData.PromoSlot.BannerText;
            FeatureData.DataReady = true;
            Client.Broadcast(new FeatureSlotIconUpdate());
        }

        private void onPreviewSlotAssetMapLoad(SGAssetManifestScriptableObject loadedObject)
        {			
            if (loadedObject.Asset == null || loadedObject.Asset.Asset == null) return;
			var mapping = loadedObject.Asset.Asset as PreviewSlotAssetMapping;
			if (mapping == null) return;
            
            if(FeatureData == null || FeatureData.PreviewSlot == null)
                return;

            // Only the exact phase "preview" uses the popup and icon images; any other phase uses
            // the episode images.
            bool isPreviewPhase = FeatureData.PreviewSlot.Phase == "preview";

            FeatureData.PopupImage = isPreviewPhase ? mapping.PopupImage : mapping.EpisodeImage;
            FeatureData.IconImage = isPreviewPhase ? mapping.IconImage : mapping.EpisodeIcon;
            FeatureData.ScrollText = FeatureData.PreviewSlot.TextStrings.Ribbon;
            FeatureData.DataReady = true;

            // The popup is requested only for unclaimed previews, while the icon update is sent
            // either way.
            if (!FeatureData.PreviewSlot.IsClaimed)
            {
                Dictionary<string, object> data = new Dictionary<string, object>();
                data.Add(FEATURE_DATA_TEXT,FeatureData);
                Client.Broadcast(new F88PopupRequest(F88PopupManager.PopupNames.PreviewSlot.ToString(), data));
            }

            Client.Broadcast(new FeatureSlotIconUpdate());
        }

        #region TIMER

        private void onTimerKillSignal(string token)
        {
            // Stops the stored TimerToken rather than the token passed in.
            Client.TimerManager.StopTimer(TimerToken);
        }

        private void createOrUpdatePromoSlotTimer()
        {
            // An existing timer is reused and only its end time moves.
            if (Client.TimerManager.TimerTokenExists(TimerToken))
            {
                // With SecondsLeft 3600, the timer ends one hour after the current UTC time.
                Client.TimerManager.UpdateTimerEndTime(TimerToken, DateTime.UtcNow.Add(TimeSpan.FromSeconds(FeatureData.PromoSlot.SecondsLeft)));
                return;
            }
            else
            {
                // A new timer shows padded hours, minutes and seconds, reports kills to
                // onTimerKillSignal, and is started right after it is created.
                TimerToken = Client.TimerManager.CreateTimer(DateTime.UtcNow.Add(TimeSpan.FromSeconds(FeatureData.PromoSlot.SecondsLeft)),
                    eTimeFormatType.HoursMinutesSecondsPadded, killSignalCallback: onTimerKillSignal);
                Client.TimerManager.StartTimer(TimerToken);
            }

        }
        
        #endregion

    }
}
