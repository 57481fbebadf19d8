/*
 * Adapts the GoogleIAB billing plugin to IPurchaser. It subscribes to GoogleIABManager events at
 * construction, starts purchases and consumption, and reports results through three caller-set
 * callbacks for success, cancel and failure. A purchase that fails with the background-return
 * error is not reported at once: the failure is recorded and the inventory is queried again. The
 * inventory result then either treats a matching pending purchase as the success or reports the
 * stored failure when nothing is pending. Guard flags, reset by Purchase, keep each outcome from
 * being reported twice.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Prime31;
using RENNOTIA;
using RENNOTIA.AppController.GameMode.MenuMode.Store;
using RENNOTIA.Client;
using UnityEngine;
using UnityEngine.Assertions;

namespace SyneMex.IAP
{
    public class AndroidPurchaser : IPurchaser
    {
        private const int BILLING_RESPONSE_RESULT_ITEM_ALREADY_OWNED = 7;
        private const int BILLING_RESPONSE_RESULT_USER_CANCELED = -1005;
        private const int BILLING_RESPONSE_BACKGROUND_RETURN_ERROR = -1002;

        private const string ERROR_MESSAGE_OLD_UNCONSUMED_ITEM_FOUND = "[AndroidPurchaser] - Quary Inventory - old unconsumed product found";
        private const string ERROR_MESSAGE_QUERY_INVENTORY_FAILED = "[AndroidPurchaser] - query inv failed: {0}";
        private const string ERROR_MESSAGE_BACKGROUND_RETURN = "[AndroidPurchaser] - error -1002";
        private const string ERROR_MESSAGE_BACKGROUND_RETURN_NO_PENDING = "[AndroidPurchaser] - query inventory (error -1002) - found 0 pending item. failing purchase.";

        /// <summary>
        /// Product of the current purchase; success events for any other product are ignored, and
        /// ConsumePurchase clears it.
        /// </summary>
        private string _lastPurchasedId;

        protected Action<Dictionary<string, string>> _onPurchaseResponseEvent;
        protected Action _onPurchaseCanceledEvent;
        protected Action<string> _onPurchaseFailedEvent;

        /// <summary>
        /// Product list from the last AddProducts call, kept so the inventory can be queried again
        /// after a background-return error.
        /// </summary>
        private string[] _productIDs;
        /// <summary>
        /// These two guards stop a second failure or cancel, and a second success, from being
        /// reported for the same purchase; Purchase clears both.
        /// </summary>
        private bool _handledFailedForLastPurchase;
        private bool _handledSuccessForLastPurchase;

        /// <summary>
        /// Set only by the background-return branch of OnPurchaseFailed and cleared at the end of
        /// every successful inventory query.
        /// </summary>
        private bool _purchaseFailed;
        private string _error;

        public AndroidPurchaser(string publicKey)
        {
            AddDelegates();

            GoogleIAB.init(publicKey);
        }

        public Action<Dictionary<string, string>> OnBillingResponseEvent
        {
            set { _onPurchaseResponseEvent = value; }
        }
        public Action OnBillingCanceledEvent
        {
            set { _onPurchaseCanceledEvent = value; }
        }
        public Action<string> OnBillingFailedEvent
        {
            set { _onPurchaseFailedEvent = value; }
        }

        public void AddProducts(string[] products)
        {
            _productIDs = products;
            // The result comes back through OnQueryInventorySucceeded or OnQueryInventoryFailed.
            GoogleIAB.queryInventory(products);
        }

        public void ConsumePurchase(string receiptId)
        {
            // Clearing the current product means success events that arrive after consumption no
            // longer match anything.
            _lastPurchasedId = null;
            GoogleIAB.consumeProduct(receiptId);
        }

        public void Purchase(string productId)
        {
            _lastPurchasedId = productId;

            // Resetting both guards re-arms outcome reporting for the new purchase.
            _handledFailedForLastPurchase = false;
            _handledSuccessForLastPurchase = false;

            GoogleIAB.purchaseProduct(productId);
        }

        protected void AddDelegates()
        {
            GoogleIABManager.billingNotSupportedEvent += OnBillingNotSupported;

            GoogleIABManager.queryInventorySucceededEvent += OnQueryInventorySucceeded;
            GoogleIABManager.queryInventoryFailedEvent += OnQueryInventoryFailed;

            GoogleIABManager.purchaseSucceededEvent += OnPurchaseSucceeded;
            GoogleIABManager.purchaseFailedEvent += OnPurchaseFailed;

            GoogleIABManager.consumePurchaseFailedEvent += OnConsumePurchaseFailed;
        }

        protected void OnBillingNotSupported(string error) { }

        private void SetPurchaseFailed(bool state, string error)
        {
            _purchaseFailed = state;
            _error = error;
        }

        protected void OnQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> products)
        {
            // A background-return failure with no pending purchases is logged as a handled
            // exception and reported once through the failure callback with the stored error.
            if (purchases.Count == 0 && _purchaseFailed && !_handledFailedForLastPurchase)
            {
                _handledFailedForLastPurchase = true;

                F88Client.Instance.Crittercism.CallLogHandledException(
                    new Exception(ERROR_MESSAGE_BACKGROUND_RETURN_NO_PENDING));

                if (_onPurchaseFailedEvent != null && _onPurchaseFailedEvent.GetInvocationList().Length > 0)
                {
                    _onPurchaseFailedEvent(_error);
                }
            }

            // Runs only when a success callback is set. After a background-return failure, a
            // pending purchase for the current product is replayed through OnPurchaseSucceeded.
            // Every other pending purchase, and every purchase when no failure was recorded, is
            // consumed and logged as an old unconsumed item.
            if (_onPurchaseResponseEvent != null && _onPurchaseResponseEvent.GetInvocationList().Length > 0)
            {
                for (var i = 0; i < purchases.Count; i++)
                {
                    if (_purchaseFailed && _lastPurchasedId == purchases[i].productId)
                    {
                        OnPurchaseSucceeded(purchases[i]);
                    }
                    else
                    {
                        GoogleIAB.consumeProduct(purchases[i].productId);

                        F88Client.Instance.Crittercism.CallLogHandledException(
                            new Exception(ERROR_MESSAGE_OLD_UNCONSUMED_ITEM_FOUND));
                    }
                }
            }

            // Clears the recorded failure so the next inventory result is handled as an ordinary
            // one.
            SetPurchaseFailed(false, string.Empty);
        }

        protected void OnQueryInventoryFailed(string error)
        {
            string message = string.Format(ERROR_MESSAGE_QUERY_INVENTORY_FAILED, error);

            F88Client.Instance.Crittercism.CallLogHandledException(new Exception(message));
        }

        protected void OnPurchaseSucceeded(GooglePurchase purchase)
        {
            // Ignores repeats and purchases of products other than the current one.
            if (_handledSuccessForLastPurchase || _lastPurchasedId != purchase.productId)
            {
                return;
            }

            _handledSuccessForLastPurchase = true;

            // A canceled state also sets the failure guard and fires the cancel callback instead
            // of the success callback.
            if (purchase.purchaseState == GooglePurchase.GooglePurchaseState.Canceled)
            {
                _handledFailedForLastPurchase = true;

                if (_onPurchaseCanceledEvent != null && _onPurchaseCanceledEvent.GetInvocationList().Length > 0)
                {
                    _onPurchaseCanceledEvent();
                }
            }
            else if (_onPurchaseResponseEvent != null && _onPurchaseResponseEvent.GetInvocationList().Length > 0)
            {
                // The raw purchase JSON is sent as base64 of its UTF-8 bytes, along with the
                // URL-escaped product id, the signature, the device advertising id and a formatted
                // purchase time.
                byte[] byteArray = Encoding.UTF8.GetBytes(purchase.originalJson);
                string data = Convert.ToBase64String(byteArray);

                var argument = new Dictionary<string, string>
                                            {
                                                // provide purchase information
                                                {"productID", WWW.EscapeURL(purchase.productId)},
                                                {"data", data},
                                                {"signature", purchase.signature},
                                                {"device_id", Device.GetDeviceAdvertisingIdentifier()},
                                                {
                                                    "created_at",
                                                    new DateTime(purchase.purchaseTime).ToString("yyyy-MM-ddThh:mm:ssZzz00")
                                                }
                                            };
                _onPurchaseResponseEvent(argument);
            }
        }

        protected void OnPurchaseFailed(string error, int response)
        {
            if (_handledFailedForLastPurchase)
            {
                return;
            }

            // Treated as a cancel when the code is BILLING_RESPONSE_RESULT_USER_CANCELED or when
            // the error text contains "cancel" in any case. Because && binds tighter than ||, the
            // text test applies only to a non-empty error.
            if (response == BILLING_RESPONSE_RESULT_USER_CANCELED ||
               !string.IsNullOrEmpty(error) && error.ToLower().IndexOf("cancel") > -1)
            {
                _handledFailedForLastPurchase = true;

                if (_onPurchaseCanceledEvent != null && _onPurchaseCanceledEvent.GetInvocationList().Length > 0)
                {
                    _onPurchaseCanceledEvent();
                }
            }
            else if (response == BILLING_RESPONSE_BACKGROUND_RETURN_ERROR)
            {
                // A background-return error is not reported yet. The failure is stored and the
                // inventory is queried again so OnQueryInventorySucceeded can decide; if
                // AddProducts was never called, no query is made.
                F88Client.Instance.Crittercism.CallLogHandledException(new Exception(ERROR_MESSAGE_BACKGROUND_RETURN));

                SetPurchaseFailed(true, error);

                if (_productIDs != null)
                {
                    AddProducts(_productIDs);
                }
            }
            else
            {
                // Any other error is reported once through the failure callback.
                _handledFailedForLastPurchase = true;

                if (_onPurchaseFailedEvent != null && _onPurchaseFailedEvent.GetInvocationList().Length > 0)
                {
                    _onPurchaseFailedEvent(error);
                }
            }
        }

        protected void OnConsumePurchaseFailed(string error)
        {
        }
    }
}
