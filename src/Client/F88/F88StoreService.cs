/*
 * Runs the client's store flow: it caches store configurations from the server, starts purchases,
 * and reports each purchase outcome. A broadcast purchase request is recorded as the current store
 * and item, stamped with analytics context, logged as "purchase_started" and passed to Purchasing.
 * Purchasing then calls back with billing and verification outcomes. Each outcome logs a funnel
 * event and broadcasts an SGPurchaseEvent. Every outcome except billing success clears the current
 * store and item, and a completed purchase triggers a fresh store request. Funnel events go out as
 * a broadcast generic event, and also as a direct analytics event when Redshift is enabled.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using RENNOTIA.Shared.Analytics;
using RENNOTIA.Client.F88;
using RENNOTIA.Client.F88.Analytics;
using F88Utils;

namespace RENNOTIA.Client.F88
{
    public class F88StoreService
    {
        #region CONST_VAR
        /// <summary>
        /// Every analytics path reports this store type as "golden_starter_pack" instead.
        /// </summary>
        private const string STORE_TYPE_FIRST_TIME_BUYER = "first_time_buyers";
        /// <summary>
        /// Key of the first-time buyers' special offer store (its store type).
        /// </summary>
        public const string FIRST_TIME_BUYERS_SPECIAL_STORE_ID = STORE_TYPE_FIRST_TIME_BUYER;
        private const string STORE_TYPE_GOLDEN_STARTER_PACK = "golden_starter_pack";
        private const string DEFAULT_SKIN_NAME = "default";

        //EVENT
        private const string EVENT_PURCHASE_FUNNEL = "PurchaseFunnelEvent";

        // Properties
        public const string PROPERTY_STORE_ID = "store_id";
        public const string PROPERTY_STORE_TYPE = "store_type";
        public const string PROPERTY_SALE_STATUS = "sale_status";
        public const string PROPERTY_SALE = "sale";
        public const string PROPERTY_NO_SALE = "no_sale";
        public const string PROPERTY_PRICE_POINT = "price_point";
        public const string PROPERTY_NUMBER_OF_ITEMS = "number_of_items";
        public const string PROPERTY_STORE_TIMER = "store_timer";
        public const string PROPERTY_STORE_EVENT_ID = "store_event_id";
        public const string PROPERTY_STORE_LOGIC_ID = "store_logic_id";
        public const string PROPERTY_AMOUNT = "amount";
        public const string PROPERTY_TOKEN = "token";
        public const string PROPERTY_SKU = "price_sku";
        public const string PROPERTY_STORE_NAME = "store_name";
        public const string PROPERTY_LAYOUT = "layout";
        public const string PROPERTY_PRICE_ID = "price_id";
        public const string PROPERTY_PRICE_SKU = "price_sku";
        public const string PROPERTY_STORE_INTERACTION_UNIQUE_ID = "store_interaction_unique_id";
        public const string PROPERTY_PURCHASE_INTENT_ID = "purchase_intent_id";
        public const string PROPERTY_FTD_STATUS = "ftd_status";
        public const string PROPERTY_THEME = "theme";
        public const string PROPERTY_FTD = "ftd";
        public const string PROPERTY_VERIFY_RETRY_ATTEMPT = "connection_retry_attempts";
        public const string PROPERTY_VERIFY_RETRY_CAP = "connection_retry_cap";
        #endregion CONST_VAR

        #region Static Helper
        /// <summary>
        /// Set by every constructor call, so the last service created backs the static helpers.
        /// Calling them before any service exists throws a NullReferenceException.
        /// </summary>
        private static F88StoreService Instance;
        /// <summary>
        /// Returns true only when a store of that type is cached. The previousData flag picks the
        /// previous-store snapshot.
        /// </summary>
        public static bool TryGetStoreData(string type, out IF88StoreModel data, bool previousData = false)
        {
            data = Instance.GetStore(type, previousData);
            return (data != null);
        }

        public static F88StoreItemModel GetStoreItem(string productId, bool searchInCurrentStore)
        {
            return Instance.GetItem(productId, searchInCurrentStore);
        }
        #endregion Static Helper

        #region DICTIONARY
        /// <summary>
        /// Both maps are keyed by store type and rebuilt by UpdateStores. RemoveStore changes only
        /// the current map.
        /// </summary>
        protected Dictionary<string, IF88StoreModel> Stores = new Dictionary<string, IF88StoreModel>();       // key=type
        protected Dictionary<string, IF88StoreModel> PreviousStores = new Dictionary<string, IF88StoreModel>();       // key=type
        #endregion DICTIONARY

        #region FIELD
        /// <summary>
        /// Holds the store and item of the purchase in progress. They are set in
        /// handlePurchaseRequest and cleared by every outcome except BillingSuccess.
        /// </summary>
        private IF88StoreModel m_CurrentProcessStore;
        private F88StoreItemModel m_CurrentProcessItem;
        #endregion FIELD

        #region PROPERTY
        protected IF88Client Client { get; set; }
        #endregion PROPERTY

        #region Constructor & Destructor
        public F88StoreService(IF88Client client)
        {
            this.Client = client;
            Instance = this;
            // Subscribes to broadcasts of F88PurchaseRequest, so purchases start by broadcasting a
            // request through the client rather than calling this class.
            this.Client.Add<F88PurchaseRequest>(handlePurchaseRequest, uint.MaxValue);
            AddPurchaseEventListeners();
        }

        /// <summary>
        /// Reverses the constructor's subscriptions when the object is finalized.
        /// </summary>
        ~F88StoreService()
        {
            this.Client.Remove<F88PurchaseRequest>(handlePurchaseRequest);
            RemovePurchaseEventListeners();
        }
        #endregion Constructor & Destructor

        #region Purchasing Service
        /// <summary>
        /// Each outcome from Purchasing goes to a matching handler, and each handler logs a funnel
        /// action and broadcasts an SGPurchaseEvent.
        /// </summary>
        private void AddPurchaseEventListeners()
        {
            F88LoggingUtil.DebugLog("F88StoreService", "AddPurchaseEventListeners", "enter_method", null, string.Empty);
            Purchasing.AddOnPurchaseSuccessListener(onPurchaseSuccess);
            Purchasing.AddOnBillingFailedListener(onBillingFailed);
            Purchasing.AddOnBillingCanceledListener(onBillingCancelled);
            Purchasing.AddOnBillingSuccessListener(onBillingSuccess);
            Purchasing.AddOnVerificationFailedListener(onVerificationFailed);
        }

        private void RemovePurchaseEventListeners()
        {
            Purchasing.RemoveOnPurchaseSuccessListener(onPurchaseSuccess);
            Purchasing.RemoveOnBillingFailedListener(onBillingFailed);
            Purchasing.RemoveOnBillingCanceledListener(onBillingCancelled);
            Purchasing.RemoveOnBillingSuccessListener(onBillingSuccess);
            Purchasing.RemoveOnVerificationFailedListener(onVerificationFailed);
        }
        #endregion Purchasing Service

        #region Client Request
        /// <summary>
        /// Reads the dictionaries of the static Instance, not this object's, so every instance
        /// answers from the most recently created service.
        /// </summary>
        public IF88StoreModel GetStore(string type, bool previousData = false)
        {
            IF88StoreModel storeData;
            var storesDic = previousData ? Instance.PreviousStores : Instance.Stores;
            if (storesDic.TryGetValue(type, out storeData))
            {
                return storeData;
            }
            return null;
        }

        /// <summary>
        /// Builds a server request for the given level and attaches whichever callbacks are
        /// non-null. The request is then broadcast through the client, so the call returns before
        /// any data arrives.
        /// </summary>
        public void RequestStores(int store_level_up = 1,
                                  UnityAction successCallback = null,
                                  UnityAction<Exception> errorCallback = null)
        {
            var request = new F88StoreDataServerRequest(store_level_up);
            if (successCallback != null)
                request.OnComplete.AddListener(successCallback);
            if (errorCallback != null)
                request.OnException.AddListener(errorCallback);

            Client.Broadcast(request);
        }

        /// <summary>
        /// Does a linear search for the first item with a matching product id, and only in the
        /// store of the purchase in progress. It returns null when searchInCurrentStore is false,
        /// when no purchase is in progress, or when no item matches.
        /// </summary>
        public F88StoreItemModel GetItem(string productId, bool searchInCurrentStore)
        {
            if (searchInCurrentStore && m_CurrentProcessStore != null)
            {
                foreach (var item in m_CurrentProcessStore.Items)
                {
                    if (item.ProductId == productId)
                        return item;
                }

                return null;
            }
            else
            {
                return null;
            }
        }
        #endregion Client Request

        #region Public Methods
        /// <summary>
        /// Each list replaces its dictionary only when the list is non-null, so a response without
        /// previous stores keeps the old snapshot. For duplicate types the last one wins: two
        /// stores of type "x", A then B, leave Stores["x"] = B.
        /// </summary>
        public void UpdateStores(F88StoreDataServerResponse data)
        {
            if (data.Stores != null)
            {
                this.Stores.Clear();

                foreach (IF88StoreModel store in data.Stores)
                {
                    if (this.Stores.ContainsKey(store.Type))
                        this.Stores[store.Type] = store;
                    else
                    {
                        this.Stores.Add(store.Type, store);
                    }
                }
            }

            if (data.PreviousStores != null)
            {
                PreviousStores.Clear();
                foreach (IF88StoreModel store in data.PreviousStores)
                {
                    if (PreviousStores.ContainsKey(store.Type))
                        PreviousStores[store.Type] = store;
                    else
                    {
                        PreviousStores.Add(store.Type, store);
                    }
                }
            }
        }

        /// <summary>
        /// The argument is matched against the type keys of Stores. An unknown key does nothing.
        /// </summary>
        public void RemoveStore(string storeName)
        {
            if (this.Stores.ContainsKey(storeName))
            {
                this.Stores.Remove(storeName);
            }
        }
        #endregion Public Methods

        #region Private Methods

        #region Purchasing Service
        /// <summary>
        /// Records the request as the purchase in progress, so GetItem and the later callbacks see
        /// its store and item.
        /// </summary>
        private void handlePurchaseRequest(F88PurchaseRequest request)
        {
            m_CurrentProcessStore = request.StoreModel;
            m_CurrentProcessItem = request.ItemModel;

            if (request.StoreAnalyticProperties == null)
            {
                // A missing list is replaced so the context pairs below can be appended.
                request.StoreAnalyticProperties = new List<Pair<string, object>>();
            }

            // Appends another pair on every call, even if the request already holds one with this
            // key.
            request.StoreAnalyticProperties.Add(new Pair<string, object>(PROPERTY_STORE_INTERACTION_UNIQUE_ID, AnalyticsService.GetImpression("store_impression")));

            if (request.StoreModel.IsTimerOn)
            {
                // The remaining seconds are captured at purchase time, and only while the store's
                // timer is running.
                request.StoreAnalyticProperties.Add(new Pair<string, object>(PROPERTY_STORE_TIMER, request.StoreModel.SecondsLeft));
            }

            // Purchasing starts only when both the store and the item are present. Otherwise
            // nothing is logged or bought.
            if (m_CurrentProcessStore != null && m_CurrentProcessItem != null)
            {
                SendPurchaseFunnelEvent("stores", "purchase_started", request, SGAnalyticsEventIds.StorePurchasedStarted);
                Purchasing.Purchase(request);
            }
        }

        private void onPurchaseSuccess(F88PurchaseRequest purchaseRequest)
        {
            // The player counts as a first-time depositor exactly when their purchase count is 1.
            // The flag goes into the request's purchase properties, so the funnel event below
            // carries it.
            string isFTD = Client.F88Player.UserAttributes.Purchases == 1 ? "yes" : "no";
            purchaseRequest.PurchaseAnalyticProperties.Add(new Pair<string, object>(PROPERTY_FTD, isFTD));

            SendPurchaseFunnelEvent("stores", "purchase_completed", purchaseRequest, SGAnalyticsEventIds.StorePurchaseCompleted);
            // Also emits the "coin_source" funnel event with the same first-time flag.
            SendCoinSourceEvent("coin_source", "purchase_completed", purchaseRequest, isFTD);
            // Only a successful purchase passes refreshStoreData, which re-requests stores with
            // the default level and no callbacks.
            sendPurchaseUpdate(SGPurchaseEventType.PurchaseSuccess, purchaseRequest, refreshStoreData);
        }

        private void onBillingFailed(F88PurchaseRequest purchaseRequest)
        {
            SendPurchaseFunnelEvent("stores", "purchase_failed", purchaseRequest, SGAnalyticsEventIds.StorePurchaseFailed);
            sendPurchaseUpdate(SGPurchaseEventType.BillingFailed, purchaseRequest);
        }

        private void onBillingCancelled(F88PurchaseRequest purchaseRequest)
        {
            SendPurchaseFunnelEvent("stores", "purchase_cancelled", purchaseRequest, SGAnalyticsEventIds.StorePurchaseCanceled);
            sendPurchaseUpdate(SGPurchaseEventType.BillingCancelled, purchaseRequest);
        }

        private void onBillingSuccess(F88PurchaseRequest purchaseRequest)
        {
            SendPurchaseFunnelEvent("stores", "purchase_billed", purchaseRequest, SGAnalyticsEventIds.StorePurchasedBilled);
            sendPurchaseUpdate(SGPurchaseEventType.BillingSuccess, purchaseRequest);
        }

        private void onVerificationFailed(F88PurchaseRequest purchaseRequest)
        {
            SendPurchaseFunnelEvent("stores", "verify_purchase_failure", purchaseRequest, SGAnalyticsEventIds.StorePurchaseFailedInServer);
            sendPurchaseUpdate(SGPurchaseEventType.VerificationFailed, purchaseRequest);
        }

        /// <summary>
        /// Broadcasts the outcome first and then clears state, so listeners can still reach the
        /// current store and item through GetItem while handling the event.
        /// </summary>
        private void sendPurchaseUpdate(SGPurchaseEventType type, F88PurchaseRequest purchaseRequest, System.Action onCompleteCallback = null)
        {
            this.Client.Broadcast(new SGPurchaseEvent(type, purchaseRequest, onCompleteCallback));
            // Billing success is not final, since success or verification failure can still
            // follow, so the current store and item stay set.
            if (type != SGPurchaseEventType.BillingSuccess)
            {
                clearAssignedMembers();
            }
        }

        private void clearAssignedMembers()
        {
            m_CurrentProcessItem = null;
            m_CurrentProcessStore = null;
        }

        private void refreshStoreData()
        {
            RequestStores();
        }

        #endregion Purchasing Service

      

        #region Purchase Analytics
        /// <summary>
        /// Flattens the request's two property lists into arrays, passing null for a list that is
        /// null.
        /// </summary>
        public void SendPurchaseFunnelEvent(string type, string action, F88PurchaseRequest purchaseRequest, SGAnalyticsEventIds eventId)
        {
            SendPurchaseFunnelEvent(type, action,
                                    purchaseRequest.StoreModel,
                                    purchaseRequest.ItemModel,
                                    eventId,
                                    purchaseRequest.StoreAnalyticProperties != null ? purchaseRequest.StoreAnalyticProperties.ToArray() : null,
                                    purchaseRequest.PurchaseAnalyticProperties != null ? purchaseRequest.PurchaseAnalyticProperties.ToArray() : null);
        }

        /// <summary>
        /// The generic PurchaseFunnelEvent is always broadcast. When Redshift is enabled, a direct
        /// analytics event is sent first: a coin-source purchase event for type "coin_source",
        /// otherwise the full funnel event. storeModel and its Items must be non-null.
        /// </summary>
        public void SendPurchaseFunnelEvent(string type, string action, IF88StoreModel storeModel, F88StoreItemModel itemModel, SGAnalyticsEventIds eventId, Pair<string, object>[] storeAnalyticsProperties = null, Pair<string, object>[] purchaseAnalyticsProperties = null)
        {
            // only logged if redshift is enabled for the client version
            if (Client.AnalyticsService.RedshiftEnabled)
            {
                if (type != "coin_source")
                {
                    SendRedshiftEvent(type, action, storeModel, itemModel, eventId, storeAnalyticsProperties, purchaseAnalyticsProperties);
                }
                else
                {
                    SendCoinSourcePurchaseEvent(storeModel, itemModel, purchaseAnalyticsProperties);
                }
            }

            var analyticsEvent = new F88AnalyticsEvent(EVENT_PURCHASE_FUNNEL);
            analyticsEvent.SetProperty("type", type);
            analyticsEvent.SetProperty("action", action);
            analyticsEvent.SetProperty(PROPERTY_STORE_TYPE, storeModel.Type == STORE_TYPE_FIRST_TIME_BUYER ? STORE_TYPE_GOLDEN_STARTER_PACK : storeModel.Type);
            analyticsEvent.SetProperty(PROPERTY_STORE_ID, storeModel.StoreId);
            analyticsEvent.SetProperty(PROPERTY_SALE_STATUS, storeModel.IsSale ? PROPERTY_SALE : PROPERTY_NO_SALE);

            // The price point is the cost times 100 as text. A cost of 5 gives "500", and with no
            // item it is "_".
            analyticsEvent.SetProperty("pricepoint", itemModel != null ? ((itemModel.Cost * 100).ToString()) : "_");
            analyticsEvent.SetProperty("price_sku", itemModel != null ? itemModel.ProductId : "_");
            analyticsEvent.SetProperty(PROPERTY_TOKEN, itemModel != null ? itemModel.Token : "_");

            // The retry count and cap are always set to null on this event.
            analyticsEvent.SetProperty(PROPERTY_VERIFY_RETRY_ATTEMPT, null);
            analyticsEvent.SetProperty(PROPERTY_VERIFY_RETRY_CAP, null);

            // One lazily created GUID is shared by all funnel events until ResetImpression.
            analyticsEvent.SetProperty("impression_id", getImpressionID());

            // Layout is the part of Theme before the first underscore. "grid_blue" gives layout
            // "grid" and theme "grid_blue", while the Redshift event reports theme "blue".
            analyticsEvent.SetProperty(PROPERTY_LAYOUT, storeModel.Theme == null ? string.Empty : storeModel.Theme.Split('_')[0]);
            analyticsEvent.SetProperty(PROPERTY_THEME, storeModel.Theme != null ? storeModel.Theme : string.Empty);

            analyticsEvent.SetProperty(PROPERTY_NUMBER_OF_ITEMS, storeModel.Items.Length);

            if (storeModel.IsTimerOn)
            {
                analyticsEvent.SetProperty("timer", storeModel.SecondsLeft);
            }

            if (itemModel != null)
            {
                analyticsEvent.SetProperty("price_sku", itemModel.ProductId);
                // Here "value" is the cost, while SendCoinSourceEvent puts the credits under
                // "value".
                analyticsEvent.SetProperty("coins", itemModel.CreditsNoCents.ToString());
                analyticsEvent.SetProperty("value", itemModel.Cost);
                analyticsEvent.SetProperty(PROPERTY_PRICE_ID, itemModel.Id);
            }

            // additional store level params
            if (storeAnalyticsProperties != null)
            {
                // Store-level pairs are applied after the built-in properties, and purchase pairs
                // after those.
                foreach (var pair in storeAnalyticsProperties)
                {
                    analyticsEvent.SetProperty(pair.First, pair.Second);
                }
            }

            // purchase params and overriden store params.
            if (purchaseAnalyticsProperties != null)
            {
                foreach (var pair in purchaseAnalyticsProperties)
                {
                    analyticsEvent.SetProperty(pair.First, pair.Second);
                }
            }

            this.Client.Broadcast(analyticsEvent);
        }

        /// <summary>
        /// Builds the direct analytics event for a coin-source purchase. It uses fewer fields than
        /// the funnel event, sends the first-time-buyer flag as a bool, and passes nulls when there
        /// is no item.
        /// </summary>
        private void SendCoinSourcePurchaseEvent(IF88StoreModel storeModel, F88StoreItemModel itemModel, Pair<string, object>[] purchaseAnalyticsProperties)
        {
            Dictionary<string, object> coinSourcePurchaseAnalyticParameters = new Dictionary<string, object>();
            coinSourcePurchaseAnalyticParameters.Add(PROPERTY_STORE_TYPE, storeModel.Type == STORE_TYPE_FIRST_TIME_BUYER ? STORE_TYPE_GOLDEN_STARTER_PACK : storeModel.Type);
            coinSourcePurchaseAnalyticParameters.Add(PROPERTY_STORE_ID, storeModel.StoreId);
            coinSourcePurchaseAnalyticParameters.Add(PROPERTY_SALE_STATUS, storeModel.IsSale ? PROPERTY_SALE : PROPERTY_NO_SALE);

            coinSourcePurchaseAnalyticParameters.Add(PROPERTY_PRICE_POINT, (itemModel != null ? ((itemModel.Cost * 100).ToString()) : null));
            coinSourcePurchaseAnalyticParameters.Add(PROPERTY_FTD_STATUS, Client.F88Player.UserAttributes.Purchases == 1);
            coinSourcePurchaseAnalyticParameters.Add(PROPERTY_AMOUNT, (itemModel != null ? itemModel.CreditsNoCents.ToString() : null));
            coinSourcePurchaseAnalyticParameters.Add("inflow_outflow", "inflow");

            Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.CoinSourcePurchase, coinSourcePurchaseAnalyticParameters);
        }

        /// <summary>
        /// Tolerates a missing store or item by leaving out their properties, unlike the funnel
        /// event, which needs the store.
        /// </summary>
        private void SendCoinSourceEvent(string type, string action, F88PurchaseRequest purchaseRequest, string isFTD)
        {
            var analyticsEvent = new F88AnalyticsEvent(EVENT_PURCHASE_FUNNEL);

            var storeModel = purchaseRequest.StoreModel;
            var itemModel = purchaseRequest.ItemModel;

            // prepare the event parameter
            analyticsEvent.SetProperty("type", type);
            analyticsEvent.SetProperty("action", action);
            analyticsEvent.SetProperty(PROPERTY_FTD, isFTD);

            if (storeModel != null)
            {
                analyticsEvent.SetProperty(PROPERTY_STORE_TYPE, storeModel.Type == STORE_TYPE_FIRST_TIME_BUYER ? STORE_TYPE_GOLDEN_STARTER_PACK : storeModel.Type);
                analyticsEvent.SetProperty(PROPERTY_STORE_ID, storeModel.StoreId);
                analyticsEvent.SetProperty(PROPERTY_SALE_STATUS, storeModel.IsSale ? PROPERTY_SALE : PROPERTY_NO_SALE);
            }

            if (itemModel != null)
            {
                analyticsEvent.SetProperty("pricepoint", (itemModel.Cost * 100).ToString());
                analyticsEvent.SetProperty("value", itemModel.CreditsNoCents.ToString());
            }

            this.Client.Broadcast(analyticsEvent);
        }
        #endregion Analytics

        #region ImpressionID_Override
        /// <summary>
        /// Creates a GUID only when the stored id IsNothing, so repeated calls return the same id.
        /// </summary>
        private string getImpressionID()
        {
            if (_impressionID.IsNothing()) _impressionID = Guid.NewGuid().ToString();
            return _impressionID;
        }

        private string _impressionID;

        /// <summary>
        /// Stores an empty string. Whether the next getImpressionID makes a new GUID depends on
        /// IsNothing.
        /// </summary>
        public void ResetImpression()
        {
            _impressionID = string.Empty;
        }
        #endregion ImpressionID_Override

        #region Private Static_Helper Methods
        /// <summary>
        /// Builds a dictionary of properties and sends it directly under eventId. Each Add throws
        /// on a key that is already present, so the property sources must not collide on keys that
        /// are added rather than assigned.
        /// </summary>
        private void SendRedshiftEvent(string type, string action, IF88StoreModel storeModel, F88StoreItemModel itemModel, SGAnalyticsEventIds eventId, Pair<string, object>[] storeAnalyticsProperties, Pair<string, object>[] purchaseAnalyticsProperties)
        {
            var purchaseFunnelEventAnalyticParameters = new Dictionary<string, object>();

            purchaseFunnelEventAnalyticParameters.Add("action", action);
            purchaseFunnelEventAnalyticParameters.Add(PROPERTY_PRICE_POINT, (itemModel != null ? ((itemModel.Cost * 100).ToString()) : null));
            purchaseFunnelEventAnalyticParameters.Add(PROPERTY_SALE_STATUS, (storeModel.IsSale ? PROPERTY_SALE : PROPERTY_NO_SALE));
            purchaseFunnelEventAnalyticParameters.Add(PROPERTY_STORE_ID, storeModel.StoreId);
            purchaseFunnelEventAnalyticParameters.Add(PROPERTY_NUMBER_OF_ITEMS, storeModel.Items.Length);
            purchaseFunnelEventAnalyticParameters.Add(PROPERTY_STORE_EVENT_ID, storeModel.EventId);
            purchaseFunnelEventAnalyticParameters.Add(PROPERTY_STORE_LOGIC_ID, storeModel.LogicId);
            purchaseFunnelEventAnalyticParameters.Add(PROPERTY_STORE_TYPE, storeModel.Type == STORE_TYPE_FIRST_TIME_BUYER ? STORE_TYPE_GOLDEN_STARTER_PACK : storeModel.Type);
            purchaseFunnelEventAnalyticParameters.Add(PROPERTY_FTD_STATUS, Client.F88Player.UserAttributes.Purchases == 1);
            purchaseFunnelEventAnalyticParameters.Add("value", (itemModel != null ? itemModel.Cost.ToString() : null));

            // The timer is included only when time is left. A zero or negative SecondsLeft records
            // null.
            long? storeTimer = null;
            purchaseFunnelEventAnalyticParameters.Add(PROPERTY_STORE_TIMER, storeModel.SecondsLeft > 0 ? storeModel.SecondsLeft : storeTimer);

            if (itemModel != null)
            {
                purchaseFunnelEventAnalyticParameters.Add(PROPERTY_AMOUNT, (itemModel.CreditsNoCents.ToString()));
                purchaseFunnelEventAnalyticParameters.Add(PROPERTY_TOKEN, (itemModel.Token));
                purchaseFunnelEventAnalyticParameters.Add(PROPERTY_SKU, (itemModel.ProductId));
                purchaseFunnelEventAnalyticParameters.Add(PROPERTY_PRICE_ID, (itemModel.Id));
            }

            if (storeModel.Theme != null)
            {
                // For "grid_blue", store_name is "grid_blue", layout is "grid" and theme is
                // "blue". A theme without an underscore gets the theme "default".
                string[] components = storeModel.Theme.Split('_');
                purchaseFunnelEventAnalyticParameters.Add(PROPERTY_STORE_NAME, storeModel.Theme);
                purchaseFunnelEventAnalyticParameters.Add(PROPERTY_LAYOUT, components[0]);
                purchaseFunnelEventAnalyticParameters.Add(PROPERTY_THEME, (components.Length > 1 ? components[1] : DEFAULT_SKIN_NAME));
            }

            bool impressionIdAvailable = false;
            if (storeAnalyticsProperties != null)
            {
                foreach (var pair in storeAnalyticsProperties)
                {
                    // An incoming "impression_id" pair is not copied. It is turned into the
                    // store-interaction id from AnalyticsService.
                    if (pair.First.Equals("impression_id"))
                    {
                        purchaseFunnelEventAnalyticParameters.Add(PROPERTY_STORE_INTERACTION_UNIQUE_ID, AnalyticsService.GetImpression("store_impression"));
                        impressionIdAvailable = true;
                    }
                    else if (!purchaseFunnelEventAnalyticParameters.ContainsKey(pair.First))
                    {
                        // Other store pairs are added, or overwrite a built-in value with the same
                        // key.
                        purchaseFunnelEventAnalyticParameters.Add(pair.First, pair.Second);
                    }
                    else
                    {
                        purchaseFunnelEventAnalyticParameters[pair.First] = pair.Second;
                    }
                }
            }

            // Makes sure the event carries a store-interaction id when the store properties
            // supplied none.
            if (!impressionIdAvailable && !purchaseFunnelEventAnalyticParameters.ContainsKey(PROPERTY_STORE_INTERACTION_UNIQUE_ID))
                purchaseFunnelEventAnalyticParameters.Add(PROPERTY_STORE_INTERACTION_UNIQUE_ID, AnalyticsService.GetImpression("store_impression"));

            if (purchaseAnalyticsProperties != null)
            {
                foreach (var pair in purchaseAnalyticsProperties)
                {
                    // Purchase pairs use Add, so a key already set above throws instead of
                    // overriding.
                    purchaseFunnelEventAnalyticParameters.Add(pair.First, pair.Second);
                }
            }

            Client.AnalyticsService.SendEvent(eventId, purchaseFunnelEventAnalyticParameters);
        }
        #endregion Private Static_Helper Methods
        #endregion Private Methods


    }
}
