/*
 * Central popup coordinator. On login it builds a state for each configured popup and creates the
 * configured number of full-screen layers under the object tagged Popups. Requests arrive as
 * broadcast F88PopupRequest messages: ShowPopup starts loading the asset, computes the priority
 * and layer, and queues the request on that layer. In every LateUpdate each layer is asked to show
 * its next popup, or only VIP requests while PopupsEnabled is false. Each layer's dismissal calls
 * back here, and once no layer is showing or waiting, input is unblocked and a completion event is
 * broadcast. States and layers exist only after a login response has been handled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
    public class F88PopupManager : F88MonoBehaviour
    {
        public enum PopupNames
        {
            DailyBonus = 0,
            Settings = 1,
            Support = 2,
            SocialZone = 3,
            LobbyGift = 4,
            HermitMilestone = 5,
            DragonMilestone = 6,
            QilinMilestone = 7,
            HermitCollectibleDone = 8,
            DragonCollectibleDone = 9,
            QilinCollectibleDone = 10,
            RateUs = 11,
            LevelUp = 12,
            PromoNotifications = 13,
            PreviewSlot = 14,
            BuyCoinsStore = 15,
            OutOfCoinsStore = 16,
            FirstTimeBuyersStore = 17,
            Challenges = 18,
            ChallengeClaim = 19,
            ChallengeCompleted = 20,
            Tutorial = 21,
            QuestMap = 22,
            SoftUpdate = 23,
            JackpotBetSelector = 24,
            Gdpr = 25,
            LevelUpGiftsClaim = 26,
            EmailCollection = 27,
            Super_Urgent_IAM = 28,
            Urgent_IAM = 29,
            High_IAM = 30,
            Mid_IAM = 31,
            Low_IAM = 32,
            SlotEvents = 33,
            SpinTutorial = 34
        }

        public const string ASSET_NAME = "PopupManager";
        /// <summary>
        /// Tag of the scene object that parents all layers and carries the input-blocking
        /// CanvasGroup.
        /// </summary>
        private const string TAG_POPUP_PARENT = "Popups";

        public List<F88PopupLayer>      PopupLayers { get; private set; }
        /// <summary>
        /// Keyed by popup name; stays null until a login response carries a popup config.
        /// </summary>
        private Dictionary<string, F88PopupState> m_PopupStates;
        private F88PopupsConfigObject m_PopupsConfig;

        private CanvasGroup m_BlockInputCanvasGroup;
        private const string FORMAT_POPUP_LAYER_NAME = "PopupLayer_{0}";

        /// <summary>
        /// While false, only VIP requests are shown and all others stay queued.
        /// </summary>
        public bool PopupsEnabled { get; set; }

        // Unity Methods

        protected virtual void Start()
        {
            // Registers this instance as the shared manager that layers reach through
            // Client.PopupManager.
            Client.PopupManager = this;

            Client.Add<F88LoginResponse>(HandleLoginResponse, uint.MaxValue);
            Client.Add<RestartGameState.ClearDataEvent>(OnClearDataEvent, uint.MaxValue);
            Client.Add<F88PopupRequest>(ShowPopup, uint.MaxValue);

            PopupLayers = new List<F88PopupLayer>();

            // An object tagged Popups with a CanvasGroup must exist when Start runs;
            // ToggleInputBlock depends on it.
            m_BlockInputCanvasGroup = GameObject.FindGameObjectWithTag(TAG_POPUP_PARENT).GetComponent<CanvasGroup>();
        }

        /// <summary>
        /// Unsubscribes the same three handlers that Start registered; OnDestroy calls this.
        /// </summary>
        protected virtual void Reset()
        {
            Client.Remove<F88LoginResponse>(HandleLoginResponse);
            Client.Remove<F88PopupRequest>(ShowPopup);
            Client.Remove<RestartGameState.ClearDataEvent>(OnClearDataEvent);
        }

        protected virtual void OnDestroy()
        {
            Reset();
        }

        protected virtual void LateUpdate()
        {
            // Polling every frame is what retries layers whose popup asset was still loading.
            StartShowingPopups();
        }

        public void ClearPopupQueues(bool closeShownPopups = false)
        {
            foreach (var pupLayer in PopupLayers)
            {
                // Called with default arguments, so non-pooled assets of queued requests are
                // destroyed.
                pupLayer.CancelAllPendingRequests();
                if (pupLayer.IsShowingPopup && closeShownPopups)
                    pupLayer.CloseCurrentPopup();
            }
        }

        public void WaitForPopups()
        {
            // Runs the idle check now: if nothing is shown or queued, input is unblocked and the
            // completion event is broadcast at once.
            HandlePopupDismissed();
        }
      
        public bool HasPendingRequests(string popupName)
        {
            // Matches by popup name only.
            bool result = PopupLayers.Any(layer => layer.RequestExists(popupName));
            return result;
        }

        public void RemovePendingRequestIfExists(string popupUniqueID)
        {
            if( popupUniqueID == null ) return;

            var layer = PopupLayers.FirstOrDefault( l => l.RequestExists( null, popupUniqueID ) );
            if( layer == null ) return;
            layer.CancelRequestIfExist( popupUniqueID );
        }

        public bool IsCurrentlyShowingPopups()
        {
            // True while any layer has a popup on screen or still has queued requests.
            return PopupLayers.Any( layer => layer.IsShowingPopup || layer.AreRequestsWaiting );
        }

        public F88PopupState GetPopupState( string popupName )
        {
            F88PopupState popupState = null;
            // Returns null for unknown names. m_PopupStates is used without a null check, so a
            // login response must have been handled first.
            if( m_PopupStates.TryGetValue( popupName, out popupState ) )
            {
                return popupState;
            }
            return popupState;
        }

        public void ToggleInputBlock( bool block )
        {
            // Raycast blocking on the popup parent stops input from reaching what lies behind the
            // popups.
            m_BlockInputCanvasGroup.blocksRaycasts = block;
        }

        public void AddPopupState( F88PopupState popupState )
        {
            // States without a config or a popup name are ignored; a state with the same name
            // replaces the old one.
            if( popupState == null || popupState.Config == null || string.IsNullOrEmpty( popupState.Config.PopupName ) )
                return;

            m_PopupStates[popupState.Config.PopupName] = popupState;
        }

        public void RemovePopupState( string popupName, bool destroyAsset = false )
        {
            F88PopupState popupState;
            if( !m_PopupStates.TryGetValue( popupName, out popupState ) )
                return;

            m_PopupStates.Remove( popupName );

            // Removes only the first queued request with this name from each layer.
            foreach( F88PopupLayer layer in PopupLayers )
            {
                F88PopupRequest request = layer.RequestQueue.Find(
                    delegate( F88PopupRequest req ){ return req.PopupName == popupName; } );

                if( request == null ) continue;

                layer.RequestQueue.Remove( request );
            }

            // By default the loaded asset is kept even though the state is gone.
            if( destroyAsset && popupState.AssetExists )
                popupState.DestroyAsset();
        }

        public void ShowPopup( F88PopupRequest popupRequest )
        {
            F88LoggingUtil.DebugLog( "F88PopupManager", "ShowPopup", popupRequest.PopupName , null, "" );

            F88PopupState popupState;
            // Unknown popups, and any request that arrives before login, are ignored after being
            // logged.
            if( m_PopupStates == null || !m_PopupStates.TryGetValue( popupRequest.PopupName, out popupState ) )
                return;

            if (popupRequest.PopupExtraData == null) 
            {
                // Requests without extra data get a new dictionary so the load-time key can be
                // added.
                popupRequest.PopupExtraData = new Dictionary<string, object>();
            }

            // Each request gets a fresh GUID under the loading_time key and a timer keyed by that
            // GUID. Dictionary.Add throws if the caller's extra data already has that key.
            var newGuid = Guid.NewGuid().ToString();
            popupRequest.PopupExtraData.Add("loading_time", newGuid);
            Client.CountingService.StartNewTimer(newGuid);

            if ( !popupState.AssetExists )
                popupState.CreateAsset();

            // Example: config priority 10 plus PriorityMod 5 gives 15. The value is recomputed
            // here, so any Priority the caller set is overwritten.
            popupRequest.Priority = popupState.Config.Priority + popupRequest.PriorityMod;

            int layer = popupState.Config.Layer;
            // -1 keeps the configured layer; any other value selects that index instead. The index
            // must be below the layer count or the list indexer throws.
            if( popupRequest.OverrideLayer != -1 )
                layer = popupRequest.OverrideLayer;

            PopupLayers[layer].AddRequest( popupRequest );
        }

        private void HandleLoginResponse(F88LoginResponse data)
        {
            // A response without popup config leaves the existing states and layers in place.
            if (data.PopupsServerConfig == null)
                return;

            if (data.PopupsServerConfig.PopupsConfig == null)
                return;

            m_PopupsConfig  = data.PopupsServerConfig;
            // Each login replaces every state and then recreates the layers.
            m_PopupStates   = new Dictionary<string, F88PopupState>();

            foreach (F88PopupConfig popupConfig in m_PopupsConfig.PopupsConfig)
                m_PopupStates[popupConfig.PopupName] = new F88PopupState( popupConfig );

            InitializePopupLayers();
        }

        private void HandlePopupDismissed()
        {
            foreach (F88PopupLayer pupLayer in PopupLayers)
                if (pupLayer.IsShowingPopup || pupLayer.AreRequestsWaiting)
                    return;

            ToggleInputBlock(false);
            F88LoggingUtil.DebugLog("F88PopupManager", "HandlePopupDismissed", "finished_showing_popups", null, "");
            Client.Broadcast(new F88CompletedShowingPopupsEvent());
        }

        void OnClearDataEvent(RestartGameState.ClearDataEvent eventData)
        {
            if (m_PopupStates != null)
            {
                foreach (var popupState in m_PopupStates.Values)
                {
                    if (popupState.AssetExists)
                    {
                        popupState.DestroyAsset();
                    }
                }
            }
            // The destroyed layers stay in PopupLayers until the next login, when
            // InitializePopupLayers skips them through its null check.
            foreach (var layer in PopupLayers)
            {
                Destroy(layer.gameObject);
            }
        }

        private void StartShowingPopups()
        {
            if (!PopupsEnabled) 
            {
                foreach (F88PopupLayer pupLayer in PopupLayers)
                    pupLayer.ShowQueuedVip();

                return;
            }

            foreach (F88PopupLayer pupLayer in PopupLayers)
                pupLayer.ShowQueuedPopups();
                        
        }

        private void InitializePopupLayers()
        {
            foreach (var layer in PopupLayers)
            {
                // Skips layers already destroyed, for example by the clear-data handler.
                if (layer == null) continue;
                Destroy( layer.gameObject );
            }

            PopupLayers.Clear();
            // Layer i is named PopupLayer_i. In Unity UI later siblings render above earlier ones,
            // so higher layer indices appear on top.
            for (int i = 0; i < m_PopupsConfig.Layers; i++)
                PopupLayers.Add( CreatePopupLayer( string.Format(FORMAT_POPUP_LAYER_NAME, i) ) );
        }

        private F88PopupLayer CreatePopupLayer(string layerName)
        {
            GameObject popupLayer   = new GameObject(layerName);
            popupLayer.transform.SetParent( GameObject.FindGameObjectWithTag(TAG_POPUP_PARENT).transform );
            // Scale is set to one after reparenting so the layer does not keep a scale derived
            // from its parent.
            popupLayer.transform.localScale = Vector3.one;

            RectTransform rt        = popupLayer.AddComponent<RectTransform>();
            rt.anchoredPosition3D   = Vector3.zero;
            rt.anchorMax            = Vector2.one;
            rt.anchorMin            = Vector2.zero;
            rt.offsetMax            = rt.offsetMin = Vector2.zero;

            CanvasGroup canvasGroup             = popupLayer.AddComponent<CanvasGroup>();
            // Makes the layer and its popups ignore CanvasGroup settings higher in the hierarchy,
            // including the input-blocking group on the parent.
            canvasGroup.ignoreParentGroups      = true;
            F88PopupLayer popupLayerComponent   = popupLayer.AddComponent<F88PopupLayer>();
            popupLayerComponent.Init();
            // Every layer reports its dismissals to the same idle check.
            popupLayerComponent.OnPopupDismissed = HandlePopupDismissed;

            return popupLayerComponent;
        }

    }
}
