/*
 * Adapts the AmazonIapV2Impl in-app purchase API to IPurchaser. The constructor registers response
 * listeners and requests user data, and later purchases, product lookups and fulfillment are sent
 * as request objects whose answers arrive in those listeners. A successful product lookup triggers
 * a purchase-updates request with Reset set. Purchase responses are mapped by their Status string
 * onto the caller-set success, cancel and failure callbacks.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.AppController.GameMode.MenuMode.Store;
using UnityEngine;
using com.amazon.device.iap.cpt;

namespace SyneMex.IAP
{
    public class KindlePurchaser : IPurchaser
    {
        protected Action<Dictionary<string, string>> _onPurchaseResponseEvent;
        protected Action _onPurchaseCanceledEvent;
        protected Action<string> _onPurchaseFailedEvent;

        public KindlePurchaser()
        {
            AddDelegates();

            AmazonIapV2Impl.Instance.GetUserData();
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
            var input = new SkusInput();
            input.Skus = new List<string>(products);

            AmazonIapV2Impl.Instance.GetProductData(input);
        }

        /// <summary>
        /// Takes a receipt id, such as the purchaseToken value given to the success callback, and
        /// reports it as FULFILLED.
        /// </summary>
        public void ConsumePurchase(string receiptId)
        {
            var input = new NotifyFulfillmentInput();
            input.ReceiptId = receiptId;
            input.FulfillmentResult = "FULFILLED";

            AmazonIapV2Impl.Instance.NotifyFulfillment(input);
        }

        public void Purchase(string productId)
        {
            var input = new SkuInput();
            input.Sku = productId;

            AmazonIapV2Impl.Instance.Purchase(input);
        }

        protected void AddDelegates()
        {
            AmazonIapV2Impl.Instance.AddGetUserDataResponseListener(OnGetUserDataResponse);

            AmazonIapV2Impl.Instance.AddGetProductDataResponseListener(OnGetProductDataResponse);

            AmazonIapV2Impl.Instance.AddGetPurchaseUpdatesResponseListener(OnGetPurchaseUpdatesResponse);
            AmazonIapV2Impl.Instance.AddPurchaseResponseListener(OnGetPurchaseResponse);
        }

        protected void OnGetUserDataResponse(GetUserDataResponse args)
        {
            // A non-successful status only logs a warning; nothing else in this class depends on
            // the user data response.
            if (args.Status != "SUCCESSFUL")
            {
                Debug.LogWarningFormat("OnGetUserDataResponse: {0}", args.Status);
            }
        }

        protected void OnGetProductDataResponse(GetProductDataResponse args)
        {
            // Purchase updates are requested only after a SUCCESSFUL product lookup, with Reset
            // set to true.
            if (args.Status == "SUCCESSFUL")
            {
                var input = new ResetInput();
                input.Reset = true;

                AmazonIapV2Impl.Instance.GetPurchaseUpdates(input);
            }
            else
            {
                Debug.LogWarningFormat("OnGetProductDataResponse: {0}", args.Status);
            }
        }

        protected void OnGetPurchaseUpdatesResponse(GetPurchaseUpdatesResponse args)
        {
        }

        protected void OnGetPurchaseResponse(PurchaseResponse args)
        {
            // Status strings are compared exactly, case included. SUCCESSFUL sends the product,
            // user id and receipt id to the success callback, FAILED is reported as a cancel, and
            // any other status goes to the failure callback with the status text as its message.
            if (args.Status.Equals("SUCCESSFUL"))
            {
                if (_onPurchaseResponseEvent != null && _onPurchaseResponseEvent.GetInvocationList().Length > 0)
                {
                    var argument = new Dictionary<string, string>
                                        {
                                            {"productID", args.PurchaseReceipt.Sku},
                                            {"userId", args.AmazonUserData.UserId},
                                            {"purchaseToken", args.PurchaseReceipt.ReceiptId}
                                        };

                    _onPurchaseResponseEvent(argument);
                }
            }
            else if (args.Status == "FAILED")
            {
                if (_onPurchaseCanceledEvent != null && _onPurchaseCanceledEvent.GetInvocationList().Length > 0)
                {
                    _onPurchaseCanceledEvent();
                }
            }
            else
            {
                if (_onPurchaseFailedEvent != null && _onPurchaseFailedEvent.GetInvocationList().Length > 0)
                {
                    _onPurchaseFailedEvent(args.Status);
                }
            }
        }
    }
}
