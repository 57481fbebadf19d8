/*
 * Runs one in-app purchase at a time through a platform purchaser and confirms it with the server.
 * Initialize creates the purchaser once, wires its billing callbacks and requests the SKU list;
 * that reply consumes each listed product and registers the products. Purchase stores the request
 * in static state. A billing reply is copied and sent for server verification, which is retried on
 * exception up to a configured cap. A server reply or exhausted retries consume the purchase, and
 * each outcome notifies its own listener list with the stored request.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SyneMex.IAP;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
    public static class Purchasing
    {
        /// <summary>
        /// Keys read from the purchaser's billing response dictionary. Any key missing from the
        /// response becomes null in the verification receipt.
        /// </summary>
        public const string PURCHASE_DATA_PRODUCT_ID = "productID";
        public const string PURCHASE_DATA_IOS_RECEIPT = "receipt";
        public const string PURCHASE_DATA_ANDROID_RECEIPT = "data";
        public const string PURCHASE_DATA_ANDROID_SIGNATURE = "signature";
        public const string PURCHASE_DATA_AMAZON_USERID = "userId";
        public const string PURCHASE_DATA_AMAZON_PURCHASE_TOKEN = "purchaseToken";

        private const string EXCEPTION_MESSAGE_VERIFICATION_DENIED = "Server verification denied: {0}";
        private const string EXCEPTION_MESSAGE_VERIFICATION_FAILED = "Server verification failed: {0}";
        private const string EXCEPTION_MESSAGE_MISSING_PRODUCT_KEY = "Can't find product key in response dictionary";
        private const string EXCEPTION_MESSAGE_MISSING_ITEM_IN_STORE = "Can't find store item that match the product id {0}";
        private const string ERROR_MESSAGE_NO_PURCHASER_AVAILABLE = "Failed creating purchaser for platform";

        /// <summary>
        /// Retry cap used when the client or its settings are unavailable, or when no setting of
        /// the VerifyPurchaseException type exists.
        /// </summary>
        private const int DEFAULT_NUM_VERIFY_RETRIES = 2;
        private const string KEY_PURCHASE_VERIFICATION_RETRY_COUNT = "VerifyPurchaseException";

        /// <summary>
        /// Multicast listener lists. Each one is invoked with the current _purchaseRequest.
        /// </summary>
        private static System.Action<F88PurchaseRequest> _onBillingCanceledEvent;
        private static System.Action<F88PurchaseRequest> _onBillingFailedEvent;
        private static System.Action<F88PurchaseRequest> _onVerificationFailedEvent;
        private static System.Action<F88PurchaseRequest> _onPurchaseSuccessEvent;
        private static System.Action<F88PurchaseRequest> _onBillingSuccessEvent;

        /// <summary>
        /// The single purchase in progress. A new Purchase call replaces it, and all callbacks read
        /// this one.
        /// </summary>
        private static F88PurchaseRequest _purchaseRequest;

        /// <summary>
        /// Copy of the last billing response, kept so that verification retries can rebuild the
        /// same receipt.
        /// </summary>
        private static Dictionary<string, string> _cachedBillingResponse;

        /// <summary>
        /// Both properties read the current request, so they throw if Purchase has not been called
        /// yet.
        /// </summary>
        public static string ProductId
        {
            get { return _purchaseRequest.ItemModel.ProductId; }
        }

        public static double Cost
        {
            get { return _purchaseRequest.ItemModel.Cost; }
        }

        private static IPurchaser _purchaser = null;
        /// <summary>
        /// Retries used for the current verification. It is reset to 0 on each final outcome.
        /// </summary>
        private static int _verifyRetryCount;
        private static int _maxNumVerificationRetries;

        /// <summary>
        /// Resolves the cap from the request timeout setting of type VerifyPurchaseException and
        /// caches it in _maxNumVerificationRetries. Because 0 means not loaded, a configured value
        /// of 0 is looked up again on every read. A missing client or settings gives 2 without
        /// caching.
        /// </summary>
        private static int NumVerificationRetries
        {
            get
            {
                if (F88Client.Instance == null || F88Client.Instance.GameSettings == null || F88Client.Instance.GameSettings.RequestTimeoutSettings == null) return DEFAULT_NUM_VERIFY_RETRIES;
                
                if (_maxNumVerificationRetries == 0)
                {
                    RequestSetting purchaseVerificationSettings = F88Client.Instance.GameSettings.RequestTimeoutSettings.FirstOrDefault(s => s.type == KEY_PURCHASE_VERIFICATION_RETRY_COUNT);
                    _maxNumVerificationRetries = purchaseVerificationSettings != null ? purchaseVerificationSettings.retries : DEFAULT_NUM_VERIFY_RETRIES;
                }
                return _maxNumVerificationRetries;
            }
        }

        /// <summary>
        /// Repeated calls keep the existing purchaser but send a fresh SKU request each time.
        /// </summary>
        public static void Initialize()
        {
            if(_purchaser == null)
            {
                InitializePurchaser();
            }

            InitializeSKUs();
        }

        public static void AddOnPurchaseSuccessListener(Action<F88PurchaseRequest> listener)
        {
            _onPurchaseSuccessEvent += listener;
        }

        public static void AddOnBillingCanceledListener(Action<F88PurchaseRequest> listener)
        {
            _onBillingCanceledEvent += listener;
        }

        public static void RemoveOnBillingCanceledListener(Action<F88PurchaseRequest> listener)
        {
            _onBillingCanceledEvent -= listener;
        }

        public static void AddOnBillingFailedListener(Action<F88PurchaseRequest> listener)
        {
            _onBillingFailedEvent += listener;
        }

        public static void AddOnBillingSuccessListener(Action<F88PurchaseRequest> listener)
        {
            _onBillingSuccessEvent += listener;
        }

        public static void AddOnVerificationFailedListener(Action<F88PurchaseRequest> listener)
        {
            _onVerificationFailedEvent += listener;
        }

        public static void RemoveOnPurchaseSuccessListener(Action<F88PurchaseRequest> listener)
        {
            _onPurchaseSuccessEvent -= listener;
        }

        public static void RemoveOnBillingFailedListener(Action<F88PurchaseRequest> listener)
        {
            _onBillingFailedEvent -= listener;
        }

        public static void RemoveOnBillingSuccessListener(Action<F88PurchaseRequest> listener)
        {
            _onBillingSuccessEvent -= listener;
        }

        public static void RemoveOnVerificationFailedListener(Action<F88PurchaseRequest> listener)
        {
            _onVerificationFailedEvent -= listener;
        }

        /// <summary>
        /// Requires Initialize to have created _purchaser. The retry cap is recorded in the
        /// purchase analytics before billing starts for the item's product ID.
        /// </summary>
        public static void Purchase(F88PurchaseRequest purchaseRequest)
        {
            _purchaseRequest = purchaseRequest;

            _purchaseRequest.PurchaseAnalyticProperties.Add(new Pair<string, object>("connection_retry_cap", NumVerificationRetries));

            _purchaser.Purchase(purchaseRequest.ItemModel.ProductId);
        }

        private static void InitializeSKUs()
        {
            // listen to the product list response
            F88Client.Instance.Add<ProductsListResponse>(OnProductsListResponse, uint.MaxValue);

            // send product list request
            ProductsListRequest productsListRequest = new ProductsListRequest();
            productsListRequest.name = "[Purchasing] Call server for SKUs";
            // Only logging happens on completion and on failure. Products are added by the
            // ProductsListResponse handler, which the error path unregisters.
            productsListRequest.OnComplete.AddListener(OnProductsListCompleted);
            productsListRequest.OnException.AddListener(OnProductsListError);
            F88Client.Instance.Broadcast(productsListRequest);
        }

        private static void InitializePurchaser()
        {
            if(Device.IsKindle())
            {
                _purchaser = new KindlePurchaser();
            }
            else
            {
                _purchaser = new AndroidPurchaser("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
            }

            if(_purchaser == null)
            {
                F88Client.Instance.Crittercism.CallLogHandledException(new Exception(ERROR_MESSAGE_NO_PURCHASER_AVAILABLE));
                return;
            }

            F88Client.Instance.Crittercism.CallLeaveBreadcrumb("[Purchasing] - Event response setup", eActionSourceType.Service);
            // Billing outcomes come back through these three callbacks. Server verification
            // replies arrive separately as F88PurchaseVerificationResponse events.
            _purchaser.OnBillingResponseEvent = OnBillingResponse;
            _purchaser.OnBillingCanceledEvent = OnBillingCanceled;
            _purchaser.OnBillingFailedEvent = OnBillingFailed;

            F88Client.Instance.Add<F88PurchaseVerificationResponse>(OnVerifyPurchaseResponse, uint.MaxValue);
        }

        /// <summary>
        /// Every listed product ID is consumed before the whole list is registered with the
        /// purchaser.
        /// </summary>
        private static void OnProductListResponse(string[] productsIds)
        {
            foreach(string productId in productsIds)
            {
                _purchaser.ConsumePurchase(productId);
            }

            _purchaser.AddProducts(productsIds);
        }

        private static void OnBillingResponse(Dictionary<string, string> response)
        {
            // The dictionary is copied so that retries use the values as received. A null response
            // makes verification fail with the missing-product-key message.
            _cachedBillingResponse = response != null ? new Dictionary<string, string>(response) : null;

            // Billing-success listeners run before verification starts.
            if(_onBillingSuccessEvent != null)
            {
                _onBillingSuccessEvent(_purchaseRequest);
            }

            VerifyPurchaseWithServer();
        }

        /// <summary>
        /// Builds the verification request from the cached billing response and the store item
        /// matching its product ID. The shop key comes from the purchase request, while the product
        /// ID and token come from the store item. A missing product key or an unknown product ends
        /// in OnBillingFailed instead of a server call.
        /// </summary>
        private static void VerifyPurchaseWithServer()
        {
            string productId = getStringValueOrNull(_cachedBillingResponse, PURCHASE_DATA_PRODUCT_ID);
            if (productId != null)
            {
                F88StoreItemModel storeItemModel = F88StoreService.GetStoreItem(productId, true);
                if (storeItemModel != null)
                {
                    F88PurchaseVerificationRequest request = new F88PurchaseVerificationRequest();
                    request.ShopKey = _purchaseRequest.ItemModel.ShopKey;
                    request.Token = storeItemModel.Token;
                    // The receipt carries every platform field plus four store analytics values.
                    // Fields absent from the billing response are passed as null.
                    request.Receipt = new F88PurchaseVerificationReceipt(storeItemModel.ProductId,
                                                                         storeItemModel.Token,
                                                                         storeItemModel.ToString(),
                                                                         getStringValueOrNull(_cachedBillingResponse, PURCHASE_DATA_ANDROID_RECEIPT),
                                                                         getStringValueOrNull(_cachedBillingResponse, PURCHASE_DATA_ANDROID_SIGNATURE),
                                                                         getStringValueOrNull(_cachedBillingResponse, PURCHASE_DATA_AMAZON_USERID),
                                                                         getStringValueOrNull(_cachedBillingResponse, PURCHASE_DATA_AMAZON_PURCHASE_TOKEN),
                                                                         getStringValueOrNull(_cachedBillingResponse, PURCHASE_DATA_IOS_RECEIPT),
                                                                         _purchaseRequest.GetStoreAnalyticsStringValue("store_interaction_unique_id"),
                                                                         _purchaseRequest.GetStoreAnalyticsStringValue("trigger"),
                                                                         _purchaseRequest.GetStoreAnalyticsStringValue("store_timer"),
                                                                         _purchaseRequest.GetStoreAnalyticsStringValue("purchase_intent_id"));

                    // Only exceptions are handled here. Server replies arrive through
                    // OnVerifyPurchaseResponse, which is registered in InitializePurchaser.
                    request.OnException.AddListener(OnVerificationException);
                    F88Client.Instance.Broadcast(request);
                }
                else
                {
                    OnBillingFailed(F88Extensions.Formato(EXCEPTION_MESSAGE_MISSING_ITEM_IN_STORE, productId));
                }
            }
            else
            {
                OnBillingFailed(EXCEPTION_MESSAGE_MISSING_PRODUCT_KEY);
            }
        }

        /// <summary>
        /// Retries while under the cap. With a cap of 2, the first two exceptions resend
        /// verification and the third reports failure, so at most three attempts are made. Without
        /// a cached billing response, no retry is attempted.
        /// </summary>
        private static void OnVerificationException(Exception ex)
        {
            if (_verifyRetryCount < NumVerificationRetries && _cachedBillingResponse != null)
            {
                _verifyRetryCount++;
                VerifyPurchaseWithServer();
            }
            else
            {
                _verifyRetryCount = 0;
                // The purchase is consumed here even though verification never succeeded. The
                // reset lets the next purchase start from zero retries.
                _purchaser.ConsumePurchase(_purchaseRequest.ItemModel.ProductId);
                F88Client.Instance.Crittercism.CallLogHandledException(new Exception(F88Extensions.Formato(EXCEPTION_MESSAGE_VERIFICATION_FAILED, ex.Message)));
                OnVerificationFailed(F88Extensions.Formato(EXCEPTION_MESSAGE_VERIFICATION_FAILED, ex.Message));
            }
        }

        private static void OnBillingCanceled()
        {
            // Listeners are invoked only when at least one is attached.
            if(_onBillingCanceledEvent != null && _onBillingCanceledEvent.GetInvocationList().Length > 0)
            {
                _onBillingCanceledEvent(_purchaseRequest);
            }
        }

        private static void OnBillingFailed(string error)
        {
            // The failure reason is added to analytics only when a billing-failed listener exists.
            if(_onBillingFailedEvent != null && _onBillingFailedEvent.GetInvocationList().Length > 0)
            {
                _purchaseRequest.PurchaseAnalyticProperties.Add(new Pair<string, object>("reason_data", error));
                _onBillingFailedEvent(_purchaseRequest);
            }
        }

        /// <summary>
        /// Any server reply is final: the retry count is reset and the purchase is consumed whether
        /// or not the server accepted it. A denied reply reports ErrorReason, or NA when that is
        /// null.
        /// </summary>
        private static void OnVerifyPurchaseResponse(F88PurchaseVerificationResponse response)
        {
            _verifyRetryCount = 0;
            _purchaser.ConsumePurchase(_purchaseRequest.ItemModel.ProductId);

            if(!response.IsOk)
            {
                string verifyMessage = F88Extensions.Formato(EXCEPTION_MESSAGE_VERIFICATION_DENIED, response.ErrorReason ?? "NA");
                F88Client.Instance.Crittercism.CallLogHandledException(new Exception(verifyMessage));
                OnVerificationFailed(verifyMessage);
            }
            else if(_onPurchaseSuccessEvent != null && _onPurchaseSuccessEvent.GetInvocationList().Length > 0)
            {
                // _verifyRetryCount was set to 0 at the top of this method, so the attempts value
                // recorded here is 0.
                _purchaseRequest.PurchaseAnalyticProperties.Add(new Pair<string, object>("connection_retry_attempts", _verifyRetryCount));
                _onPurchaseSuccessEvent(_purchaseRequest);
            }
        }

        /// <summary>
        /// Adds both the retry count and the reason to analytics before notifying listeners.
        /// Nothing is recorded when no listener is attached.
        /// </summary>
        private static void OnVerificationFailed(string error)
        {
            if(_onVerificationFailedEvent != null)
            {
                _purchaseRequest.PurchaseAnalyticProperties.Add(new Pair<string, object>("connection_retry_attempts", _verifyRetryCount));
                _purchaseRequest.PurchaseAnalyticProperties.Add(new Pair<string, object>("reason_data", error));
                _onVerificationFailedEvent(_purchaseRequest);
            }
        }

        #region F88 Event Listeners
        private static void OnProductsListError(Exception ex)
        {
            // Removes the response handler, as a successful reply does, and then reports the
            // error.
            F88Client.Instance.Remove<ProductsListResponse>(OnProductsListResponse);
            F88Client.Instance.Crittercism.CallLogHandledException(ex);
        }

        private static void OnProductsListCompleted()
        {
            F88Client.Instance.Crittercism.CallLeaveBreadcrumb("[Purchasing] SKUs request from server completed.", eActionSourceType.Service);
        }

        private static void OnProductsListResponse(ProductsListResponse data)
        {
            F88Client.Instance.Crittercism.CallLeaveBreadcrumb("[Purchasing] SKUs response from server", eActionSourceType.Service);
            // The handler unregisters itself, so each Initialize handles only one SKU reply. A
            // null reply or a missing list registers no products.
            F88Client.Instance.Remove<ProductsListResponse>(OnProductsListResponse);

            if (data != null && data.SkuList != null && data.SkuList.ProductsList != null)
            {
                OnProductListResponse(data.SkuList.ProductsList.ToArray());
            }
        }
        #endregion F88 Event Listeners

        /// <summary>
        /// Returns null for a null dictionary or a missing key, because TryGetValue leaves the out
        /// value at its default.
        /// </summary>
        private static string getStringValueOrNull(this IDictionary<string, string> dict, string key)
        {
            string value;
            if (dict == null) return null;
            dict.TryGetValue(key, out value);

            return value;
        }
    }
}
