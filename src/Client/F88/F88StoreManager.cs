/*
 * Keeps one hidden popup controller per store type in step with the store data the server sends.
 * Each response with a Stores array clears the controllers whose type, skin, structure or ID no
 * longer match, refreshes Client.Store, and starts an asset load for each new type, holding a null
 * entry while it loads. When the prefab arrives, its controller is configured, registered as a
 * popup state named after the store type, and any queued OpenStore for that type is replayed.
 * Timed stores get a timer token, and when that timer expires the store is cleared.
 */
using System.Collections.Generic;
using RENNOTIA.Client.F88.Managers;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
	public class F88StoreManager : BaseManager, IF88StoreManager
	{
		// **************************************************************************************************
		// INNER CLASSES
		// **************************************************************************************************
		private class TypeOriginPair
		{
			/// <summary>
			/// An OpenStore call made before the type's controller was ready. Only type and origin
			/// are kept, so the replay uses the default isUpgrade and isVipPopup.
			/// </summary>
			public StoreTypes Type;
			public string Origin;

			public TypeOriginPair(StoreTypes type, string origin)
			{
				Type = type;
				Origin = origin;
			}
		}

		/// <summary>
		/// Added with a null Asset when a skin is requested and filled by AddSkinMapToDictionary,
		/// so AssetExists is false while the skin loads or after a failed load.
		/// </summary>
		private class StoreThemeAsset
		{
			public ThemeMapping Asset;

			public bool AssetExists
			{
				get { return Asset != null; }
			}
		}

		// Sent when stores are updated.
		public class StoreUpdateEvent
		{
		}

		public const string ASSET_NAME = "StoreManager";
		private const string STORE_SKIN_LOAD_ERROR_FORMAT = "Store skin '{0}' could not be found in dictionary";
        private const string STORE_SKIN_ERROR_MESSAGE = "Store skin load error";
        
        // A dedicated element for store asset loading.
        private SGAssetServiceLoadRequest currentAssetRequest = null;

		/// <summary>
		/// Fallback themes that GetFallbackTheme picks from the item count; each ends in the
		/// Default skin.
		/// </summary>
		private const string DEFAULT_LAYOUT_6_ITEMS = "SixItemStore_Default";
		private const string DEFAULT_LAYOUT_3_ITEMS = "ThreeItemStore_Default";
		private const string DEFAULT_LAYOUT_2_ITEMS = "TwoItemPriceOnText_Default";
		private const string DEFAULT_LAYOUT_1_ITEM = "SpecialOffer_Default";

		// **************************************************************************************************
		// Public names and formatting
		// **************************************************************************************************
		public const string FORMAT_PRICE = "USD {0}";
		public const string FORMAT_AMOUNT = "{0:n0}";
		public const string FORMAT_BONUS = "+{0}%";
		public const string FORMAT_MULTIPLIER = "X{0}";
		public const string ANIMATOR_TRIGGER_HOTSWAP = "Hotswap";
		public const string FORMAT_BONUS_MORE = "+{0}%\nMORE";
		public const string FORMAT_PERCENTAGE = "{0}%";
		public const string FLAG_DID_SHOW_FB_CONNECT = "FacebookOutOfCoinsIsActive";
		public const string TEXT_FREE = "FREE";
		/// <summary>
		/// Keys of the popup custom data built in OpenStore. ShouldUpgrade goes in with a null
		/// value, so only its presence carries meaning.
		/// </summary>
		public const string POPUP_DATA_STORE_DATA = "StoreData";
		public const string POPUP_DATA_NEW_STORE_DATA = "NewStoreData";
		public const string POPUP_DATA_UPGRADE_FLAG = "ShouldUpgrade";
		public const string FORMAT_STORE_LEVEL = "STORE\nLEVEL {0}";
		public const string FORMAT_STORE_SKIN = "StoreSkin_{0}";
		public const string DEFAULT_SKIN_NAME = "Default";
		public const string DEFAULT_TRIGGER_TYPE = "none";
		/// <summary>
		/// Store popups copy the config priority of this popup state, or use 90 when that config is
		/// null.
		/// </summary>
		public const string POPUP_CONFIG_SHOPS = "Shops";
		public const int POPUP_CONFIG_DEFAULT_PRIORITY = 90;
		public const string SALE_TYPE_MULTIPLIER = "multiplier";
		public const string SALE_TYPE_PERCENTAGE = "percentage";
		// Skin support
		private Dictionary<StoreTypes, F88BaseStoreController> m_CurrentStoreControllers;
		/// <summary>
		/// Skin name to theme holder; the map is kept across rotation and emptied on clear data.
		/// </summary>
		private Dictionary<string, StoreThemeAsset> m_SkinAssetsDictionary;

		// We need references here or else calls to "OpenStore" while a store is being instantiated will fail silently,
		// and not keep track of the requested opens, which should occur as soon as each is ready.
		private List<TypeOriginPair> m_WaitingStoresQueue;
		// We need reference here for data refresh on various events
		private F88StoreDataServerResponse m_lastStoresData;

		// Timer
		private Dictionary<string, string> m_StoreTimerToken;
		/// <summary>
		/// Token of the last timer CreateStoreController made; onTimerKillSignal empties it when
		/// any store timer ends.
		/// </summary>
		private string _currentStoreTimerToken = string.Empty;

		// Store Manager
		private GameObject _storeManager;

		/// <summary>
		/// Registers itself as Client.StoreManager and subscribes to store data, login, clear-data
		/// and orientation events; OnDispose removes each of these again.
		/// </summary>
		public F88StoreManager() : base()
		{
			Client.StoreManager = this;

			m_StoreTimerToken = new Dictionary<string, string>();
			_storeManager = new GameObject(ASSET_NAME);

			SGTransformTagSnap.Snap(_storeManager.transform, MANAGERS_TAG, false);

			// Setup dictionaries
			m_CurrentStoreControllers = new Dictionary<StoreTypes, F88BaseStoreController>();
			m_WaitingStoresQueue = new List<TypeOriginPair>();
			m_SkinAssetsDictionary = new Dictionary<string, StoreThemeAsset>();

			Client.Add<F88StoreDataServerResponse>(HandleStoreDataServerResponsed, uint.MaxValue);
			Client.Add<F88LoginResponse>(HandleLoginResponse, uint.MaxValue);
			Client.Add<RestartGameState.ClearDataEvent>(OnClearDataEvent, uint.MaxValue);
			Client.Add<Device.OrientationChangeFinishedEvent>(OnOrientationChangeFinished, uint.MaxValue);
		}

		protected override void OnDispose()
		{
			// Remove events
			Client.Remove<F88StoreDataServerResponse>(HandleStoreDataServerResponsed);
			Client.Remove<F88LoginResponse>(HandleLoginResponse);
			Client.Remove<RestartGameState.ClearDataEvent>(OnClearDataEvent);
			Client.Remove<F88StoreDataServerResponse>(HandlePostLoginStoreData);
			Client.Remove<Device.OrientationChangeFinishedEvent>(OnOrientationChangeFinished);

			// Clean up any lingering asset requests.
			if(currentAssetRequest != null)
            {
                // The listeners come off before Cancel so the placeholder-removal callback added
                // in CreateStoreController is detached. Only the newest request is held, so only
                // it is cancelled.
                currentAssetRequest.OnException.RemoveAllListeners();
                currentAssetRequest.Cancel();
                currentAssetRequest = null;
            }
		}

		/// <summary>
		/// With includeController, the type also needs an entry in the controller map, and the null
		/// entry of a store still loading counts as one.
		/// </summary>
		public bool IsStoreAvailable(StoreTypes type, bool includeController = true)
		{
			IF88StoreModel fakeOut;
			F88StoreService.TryGetStoreData(type.ToString(), out fakeOut, false);

			return (fakeOut != null) && (!includeController || m_CurrentStoreControllers.ContainsKey(type));
		}

		public IF88StoreModel GetStoreData(StoreTypes type)
		{
			F88LoggingUtil.DebugLog("F88StoreManager", "GetStoreData", type.ToString());

			IF88StoreModel storeData;
			F88StoreService.TryGetStoreData(type.ToString(), out storeData, false);
			return storeData;
		}

		/// <summary>
		/// Returns true only when a popup request was broadcast. False covers no data, a
		/// first-time-buyer store in portrait, a store that is not ready yet (the call is then
		/// queued) and a pending request for the same popup.
		/// </summary>
		public bool OpenStore(StoreTypes type, string origin, bool isUpgrade = false, bool isVipPopup = false)
		{
			F88LoggingUtil.DebugLog("F88StoreManager", "OpenStore", type.ToString());

			IF88StoreModel storeData;
			F88StoreService.TryGetStoreData(type.ToString(), out storeData, isUpgrade);

			if(storeData == null)
			{
				return false;
			}

			if(type == StoreTypes.first_time_buyers && Device.GetCurrentOrientation() == ScreenOrientation.Portrait)
			{
				return false;
			}

			// A missing key and the null loading entry both queue the call for
			// AddStoreControllerToDictionary to replay; each call adds its own entry.
			if(!m_CurrentStoreControllers.ContainsKey(type) || m_CurrentStoreControllers[type] == null)
			{
				m_WaitingStoresQueue.Add(new TypeOriginPair(type, origin));
				return false;
			}

			// We shouldn't open similar stores in series
			if(Client.PopupManager.HasPendingRequests(storeData.Type))
			{
				return false;
			}

			// Set shop refference for individual items
			foreach(F88StoreItemModel itemModel in storeData.Items)
			{
				itemModel.ShopKey = storeData.ShopKey;
			}

			Dictionary<string, object> customData = new Dictionary<string, object>{ { POPUP_DATA_STORE_DATA, storeData }, { "origin", origin } };

			string newStoreSkin = GetStoreSkin(storeData.Theme);
			if(!newStoreSkin.IsNothing() && m_SkinAssetsDictionary.ContainsKey(newStoreSkin) && m_SkinAssetsDictionary[newStoreSkin].AssetExists)
			{
				customData.Add("ThemeData", m_SkinAssetsDictionary[newStoreSkin].Asset);
			}

			if(isUpgrade)
			{
				IF88StoreModel newStoreData;
				// An upgrade popup gets the upgrade data as StoreData and the regular data as
				// NewStoreData.
				F88StoreService.TryGetStoreData(type.ToString(), out newStoreData, false);
				customData.Add(POPUP_DATA_NEW_STORE_DATA, newStoreData);
				customData.Add(POPUP_DATA_UPGRADE_FLAG, null);
			}
			
			// The popup name is storeData.Type, the name AddShopPopupState registered the
			// controller under.
			Client.Broadcast(new F88PopupRequest(storeData.Type, customData, isVipPopup));
			return true;
		}

		public string GetTimerTokenByKey(string storeType)
		{
			string timerToken = string.Empty;
			if(m_StoreTimerToken.ContainsKey(storeType))
			{
				timerToken = m_StoreTimerToken[storeType];
			}
			return timerToken;
		}
		
		public string GetCurrentTimerTokenString()
		{
			return _currentStoreTimerToken;
		}

		/// <summary>
		/// Drops the kept response and destroys all controllers, skins and timer tokens, so the
		/// next store response rebuilds everything.
		/// </summary>
		private void OnClearDataEvent(RestartGameState.ClearDataEvent eventData)
		{
			m_lastStoresData = null;
			ClearMonoObjects();
		}

		/// <summary>
		/// After a rotation, controllers and timer tokens are dropped but skins are kept, and
		/// everything is rebuilt from the last response. New timers start from that response's
		/// SecondsLeft, and Client.Store is not refreshed because no response is passed.
		/// </summary>
		private void OnOrientationChangeFinished(Device.OrientationChangeFinishedEvent eventData)
		{
			if(Client.ShouldLaunchToSlot())
			{
				return;
			}

			ClearMonoObjects(true);

			if(m_lastStoresData != null)
			{
				UpdateStoreControllers(m_lastStoresData.Stores);
			}
		}

		private void ClearMonoObjects(bool keepSkins = false)
		{
			foreach(F88BaseStoreController controller in m_CurrentStoreControllers.Values)
			{
				if(controller != null)
				{
					controller.DestroyGameObject();
				}
			}

			if(!keepSkins)
			{
				foreach(StoreThemeAsset asset in m_SkinAssetsDictionary.Values)
				{
					if(asset.AssetExists)
					{
						UnityEngine.Object.Destroy(asset.Asset);
					}
				}
				m_SkinAssetsDictionary.Clear();
			}

			m_CurrentStoreControllers.Clear();
			m_StoreTimerToken.Clear();
		}

		private void HandleStoreDataServerResponsed(F88StoreDataServerResponse data)
		{
			if(data.Stores == null)
			{
				return;
			}

			m_lastStoresData = data;
			UpdateStoreControllers(data.Stores, data);
		}

		/// <summary>
		/// Load callback for a store prefab. The GameObject is named after the store type, which
		/// ClearStoreData later uses to remove its popup state; it is then deactivated, and its
		/// CanvasGroup, if any, is set to alpha 0.
		/// </summary>
		private void AddStoreControllerToDictionary(GameObject go, F88StoreModel storeData)
		{
			go.name = storeData.Type;
			go.SetActive(false);
			F88BaseStoreController controller = go.GetComponent<F88BaseStoreController>();
			if(controller == null)
			{
				return;
			}
			CanvasGroup canvasGroup = go.GetComponent<CanvasGroup>();
			if(canvasGroup != null)
			{
				canvasGroup.alpha = 0;
			}

			StoreTypes newStoreType = Definitions.ToEnum<StoreTypes>(storeData.Type);
			string newStoreTimerToken = string.Empty;
			if(m_StoreTimerToken.ContainsKey(storeData.Type))
			{
				newStoreTimerToken = m_StoreTimerToken[storeData.Type];
			}

			controller.Setup(null);
			controller.SetupStore(newStoreType, storeData.StoreId, GetStoreStructure(storeData.Theme), GetStoreSkin(storeData.Theme), newStoreTimerToken);

			// Replacing the null entry and registering the popup state both come before the
			// replay, so the queued OpenStore finds the controller ready.
			m_CurrentStoreControllers[newStoreType] = controller;
			AddShopPopupState(storeData, controller);
			
			TypeOriginPair waitingData = null;

			// If several requests for this type are queued, the last one is replayed and the rest
			// stay in the queue.
			foreach(TypeOriginPair item in m_WaitingStoresQueue)
			{
				if(item.Type == newStoreType)
				{
					waitingData = item;
				}
			}
			
			if(waitingData == null)
			{
				return;
			}

			m_WaitingStoresQueue.Remove(waitingData);
			OpenStore(waitingData.Type, waitingData.Origin);
		}

		/// <summary>
		/// Registers a pooled layer-0 popup state that is named after the store type and holds this
		/// controller.
		/// </summary>
		private void AddShopPopupState(F88StoreModel storeData, F88BaseStoreController controller)
		{
			F88PopupConfig mainShopsPopupStateConfig = Client.PopupManager.GetPopupState(POPUP_CONFIG_SHOPS).Config;
			F88PopupConfig storePopupConfig = new F88PopupConfig
			{
				PopupName = storeData.Type,
				Layer = 0,
				Pooled = true,
				Priority = mainShopsPopupStateConfig != null ? mainShopsPopupStateConfig.Priority : POPUP_CONFIG_DEFAULT_PRIORITY
			};

			F88PopupState state = new F88PopupState(storePopupConfig) {
				PopupController = controller
			};

			Client.PopupManager.AddPopupState(state);
		}

		/// <summary>
		/// Load callback for a skin. The asset must be a ThemeMapping and the skin's entry must
		/// still exist, which fails if ClearMonoObjects emptied the map during the load; otherwise
		/// a handled exception is logged.
		/// </summary>
		private void AddSkinMapToDictionary(SGAssetManifestScriptableObject scriptableObject, F88StoreModel storeData)
		{
            var skinMap = scriptableObject.Asset.Asset as ThemeMapping;
            if(skinMap == null)
            {
                Client.Crittercism.CallLogHandledException(new System.Exception(STORE_SKIN_ERROR_MESSAGE));
                return;
            }
            
			string skinID = GetStoreSkin(storeData.Theme);
			if(skinID.IsNothing() || !m_SkinAssetsDictionary.ContainsKey(skinID))
			{
				Client.Crittercism.CallLogHandledException(new System.Exception(STORE_SKIN_LOAD_ERROR_FORMAT.Formato(skinID)));
				return;
			}

			m_SkinAssetsDictionary[GetStoreSkin(storeData.Theme)].Asset = skinMap;
		}

		/// <summary>
		/// Arms HandlePostLoginStoreData for the first store response after each login.
		/// </summary>
		private void HandleLoginResponse(F88LoginResponse data)
		{
			Client.Add<F88StoreDataServerResponse>(HandlePostLoginStoreData, uint.MaxValue);
		}

		/// <summary>
		/// Unsubscribes first, so it runs once per login, then opens the store the trigger names.
		/// For example, buy_coins opens StoreTypes.buy_coins with origin after_login, while a
		/// missing, empty or none trigger, in any letter case, opens nothing.
		/// </summary>
		private void HandlePostLoginStoreData(F88StoreDataServerResponse data)
		{
			Client.Remove<F88StoreDataServerResponse>(HandlePostLoginStoreData);

			if(data.Triggers == null)
			{
				return;
			}
			if(string.IsNullOrEmpty(data.Triggers.PostLogin))
			{
				return;
			}
			if(data.Triggers.PostLogin.ToLower() == DEFAULT_TRIGGER_TYPE)
			{
				return;
			}
			
			OpenStore(Definitions.ToEnum<StoreTypes>(data.Triggers.PostLogin), "after_login");
		}

		/// <summary>
		/// A controller is outdated when no entry matches its type, skin, structure and ID. For
		/// example, a buy_coins controller built from SixItemStore_Default with ID 5 is cleared
		/// when buy_coins arrives as SixItemStore_Holiday, and it is recreated below because its
		/// key is gone.
		/// </summary>
		private void UpdateStoreControllers(F88StoreModel[] storesData, F88StoreDataServerResponse data = null)
		{
			// Outdated controllers are collected here and cleared after the loop, because
			// ClearStoreData removes entries from the dictionary being enumerated.
			List<F88BaseStoreController> toBeRemoved = new List<F88BaseStoreController>();

			// Check if currently kept controllers are up to date
			foreach(KeyValuePair<StoreTypes, F88BaseStoreController> item in m_CurrentStoreControllers)
			{
				F88BaseStoreController controller = item.Value;

				if(controller == null)
				{
					continue;
				}

				// Something was null here and didn't have a Client object, added this as a failsafe right after crittercism alert
				// From here on we can check if this.Client != null
				if(!IsStoreUpToDate(controller, storesData))
				{
					if(this.Client == null || this.Client.PopupManager == null)
					{
						continue;
					}

					toBeRemoved.Add(controller);
				}
			}

            // Clear the ones with outdated data
			foreach(F88BaseStoreController item in toBeRemoved)
			{
				// This runs before UpdateStores below; ClearStoreData also removes the type from
				// Client.Store.
				ClearStoreData(item);
			}

			// Store Data has to be refreshed directly here prior to running "OpenStore"
			if(data != null)
			{
				Client.Store.UpdateStores(data);
			}

			// Create controllers
			foreach(F88StoreModel newItem in storesData)
			{
				StoreTypes newStoreType = Definitions.ToEnum<StoreTypes>(newItem.Type);

				// Store item is already loaded
				if(m_CurrentStoreControllers.ContainsKey(newStoreType))
				{
					// An existing key, including one for a store still loading, starts no new
					// load. Only a missing popup state is added, and a timed store's end time is
					// updated.
					if(Client.PopupManager.GetPopupState(newItem.Type) == null)
					{
						AddShopPopupState(newItem, m_CurrentStoreControllers[newStoreType]);
					}


					string storeTimerToken;
					if(newItem != null && newItem.IsTimerOn && m_StoreTimerToken.TryGetValue(newItem.Type, out storeTimerToken))
					{
						// Only timed stores that already have a token get their end time updated.
						Client.TimerManager.UpdateTimerEndTime(storeTimerToken, newItem.SecondsLeft);
					}
					continue;
				}

				// Else, create new instance
				CreateStoreController(newItem);
			}

			// Fire Store update event - This is used to refresh stores that might already be visible.
			Client.Broadcast(new StoreUpdateEvent());
		}

		/// <summary>
		/// True at the first entry that matches the controller's type, skin, structure and store
		/// ID; false otherwise, including for an empty list.
		/// </summary>
		private bool IsStoreUpToDate(F88BaseStoreController controller, IEnumerable<F88StoreModel> stores)
		{
			foreach(F88StoreModel data in stores)
			{
				if(controller.CurrentStoreType != Definitions.ToEnum<StoreTypes>(data.Type))
				{
					continue;
				}
				if(controller.CurrentStoreSkin != GetStoreSkin(data.Theme))
				{
					continue;
				}
				if(controller.CurrentStoreStructure != GetStoreStructure(data.Theme))
				{
					continue;
				}
				if(controller.CurrentStoreID != data.StoreId)
				{
					continue;
				}
				
				return true;
			}

			return false;
		}

		/// <summary>
		/// The theme splits on '_' into structure, then skin. ThreeItemStore_Default gives
		/// ThreeItemStore and Default, and a one-part theme gets the Default skin.
		/// </summary>
		private void CreateStoreController(F88StoreModel storeData)
		{
			// <Optional Theme>_<Required Structure>
			string[] splitTheme = storeData.Theme.Split('_');
			string newStoreStructure = splitTheme[0];
			string newStoreSkin;
			
			if(splitTheme.Length > 1)
			{
				newStoreSkin = splitTheme[1];
			}
			else
			{
				newStoreSkin = DEFAULT_SKIN_NAME;
			}

			// When the structure is missing, the model's Theme is overwritten with the fallback,
			// so later skin and structure lookups on this model see the fallback.
			if(!Client.Assets.Manifest.HasClientAsset(newStoreStructure))
			{
				System.Exception notImplemented = new System.NotImplementedException("[Stores] Missing store structure {0}".Formato(newStoreStructure));
				Client.Crittercism.CallLogHandledException(notImplemented);
				storeData.Theme = GetFallbackTheme(storeData);

				splitTheme = storeData.Theme.Split('_');
				newStoreStructure = splitTheme[0];
				newStoreSkin = DEFAULT_SKIN_NAME;
			}

			// Only the first store of a type gets a timer. It counts down SecondsLeft, reports
			// expiry to onTimerKillSignal and starts at once.
			if(storeData.IsTimerOn && !m_StoreTimerToken.ContainsKey(storeData.Type))
			{
				string newStoreTimerToken = Client.TimerManager.CreateTimer(storeData.SecondsLeft, eTimeFormatType.HoursMinutesSecondsPadded, null, onTimerKillSignal);
				m_StoreTimerToken.Add(storeData.Type, newStoreTimerToken);
				Client.TimerManager.StartTimer(newStoreTimerToken);
				_currentStoreTimerToken = newStoreTimerToken;
			}

			// Clean up any old instances of asset requests.
			if(currentAssetRequest != null)
            {
                currentAssetRequest = null;
            }
            currentAssetRequest = ScriptableObject.CreateInstance<SGAssetServiceLoadRequest>();
            currentAssetRequest.name = "Create Store Assets request (generated from code)";
            
            // Request the store's skin.
            if(newStoreSkin != DEFAULT_SKIN_NAME && !m_SkinAssetsDictionary.ContainsKey(newStoreSkin))
            {
                currentAssetRequest.Add(new SGAssetServiceLoadRequest.Item(string.Format(FORMAT_STORE_SKIN, newStoreSkin), true, true, (SGAssetManifestScriptableObject assetMap) => { AddSkinMapToDictionary(assetMap, storeData); }));
                // Adding the entry now keeps a second store with this skin from requesting it
                // again and gives AddSkinMapToDictionary its key.
                m_SkinAssetsDictionary.Add(newStoreSkin, new StoreThemeAsset());
            }
            
			// Request the store asset.
            Client.AssetRequestFactory.AddItemToRequest(currentAssetRequest, newStoreStructure, 1, true, 
                (GameObject go, int unused) => { AddStoreControllerToDictionary(go, storeData); });
            
            // Place the placeholder.
			m_CurrentStoreControllers[Definitions.ToEnum<StoreTypes>(storeData.Type)] = null;
            
            // Clean up IoC map if the load throws an exception.
            currentAssetRequest.OnException.AddListener((System.Exception e) => { 
				// With the entry gone, the next UpdateStoreControllers finds no key for this type
				// and tries the load again.
				m_CurrentStoreControllers.Remove(Definitions.ToEnum<StoreTypes>(storeData.Type));
            });
            
            // Broadcast the request.
            Client.Broadcast(currentAssetRequest);
		}

		/// <summary>
		/// More than 3 items gives the six-item layout, exactly 3 or 2 items get their own layouts,
		/// and 1 or 0 items get the single-item layout. For example, 5 items gives
		/// SixItemStore_Default.
		/// </summary>
		private string GetFallbackTheme(IF88StoreModel storeData)
		{
			int itemsCount = storeData.Items.Length;

			if(itemsCount > 3)
			{
				return DEFAULT_LAYOUT_6_ITEMS;
			}
			if(itemsCount == 3)
			{
				return DEFAULT_LAYOUT_3_ITEMS;
			}
			if(itemsCount == 2)
			{
				return DEFAULT_LAYOUT_2_ITEMS;
			}

			return DEFAULT_LAYOUT_1_ITEM;
		}

		/// <summary>
		/// Clears the controller whose timer token matches the expired token.
		/// </summary>
		private void onTimerKillSignal(string token)
		{
			// The current token is emptied whichever timer ended. At most one controller is
			// cleared, because the loop stops at the first store type mapped to the ended token.
			List<F88BaseStoreController> toBeRemoved = new List<F88BaseStoreController>();
			_currentStoreTimerToken = string.Empty;

			// Go through the controllers dictionary and save the ones to be deleted  
			foreach(KeyValuePair<StoreTypes, F88BaseStoreController> keyValuePair in m_CurrentStoreControllers)
			{
				StoreTypes type = keyValuePair.Key;
				F88BaseStoreController controller = keyValuePair.Value;

				// Skip if controller isn't contained in the timer dictionary or has another token
				if(!m_StoreTimerToken.ContainsKey(type.ToString()) || m_StoreTimerToken[type.ToString()] != token)
				{
					continue;
				}

				toBeRemoved.Add(controller);
				break;
			}

			// Remove the supplemental data pertaining to the timer and store controllers.
			foreach(F88BaseStoreController controller in toBeRemoved)
			{
				ClearStoreData(controller);
			}
			
			Client.Broadcast(new StoreUpdateEvent());
		}

		/// <summary>
		/// Removes a store's popup state by GameObject name, which AddStoreControllerToDictionary
		/// set to the store type, then removes its controller entry, its Client.Store data and its
		/// timer token.
		/// </summary>
		private void ClearStoreData(F88BaseStoreController storeController)
		{
			Client.PopupManager.RemovePopupState(storeController.name, false);

			if(m_CurrentStoreControllers != null && m_CurrentStoreControllers.ContainsKey(storeController.CurrentStoreType))
			{
				m_CurrentStoreControllers.Remove(storeController.CurrentStoreType);

				Client.Store.RemoveStore(storeController.CurrentStoreType.ToString());
			}

			if(m_StoreTimerToken != null)
			{
				if(m_StoreTimerToken.ContainsKey(storeController.CurrentStoreType.ToString()))
				{
					m_StoreTimerToken.Remove(storeController.CurrentStoreType.ToString());
				}
			}
		}

		/// <summary>
		/// Returns the second '_' segment or an empty string. Unlike CreateStoreController, this
		/// gives no Default, so SpecialOffer yields an empty skin while SpecialOffer_Default yields
		/// Default.
		/// </summary>
		private string GetStoreSkin(string theme)
		{
			// <Optional Theme>_<Required Structure>
			string[] splitTheme = theme.Split('_');
			return splitTheme.Length > 1 ? splitTheme[1] : string.Empty;
		}

		private string GetStoreStructure(string theme)
		{
			// <Optional Theme>_<Required Structure>
			string[] splitTheme = theme.Split('_');
			return splitTheme.Length > 0 ? splitTheme[0] : null;
		}
	}
}
