/*
 * Store-purchase contract: register products, start purchases and consume receipts, with outcomes
 * reported through write-only callbacks for response data, cancellation and a failure string.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SyneMex.IAP;

namespace SyneMex.IAP
{
    public interface IPurchaser
    {
        Action<Dictionary<string, string>> OnBillingResponseEvent { set; }
        Action OnBillingCanceledEvent { set; }
		Action<string> OnBillingFailedEvent { set; }

        void AddProducts(string[] products);
        void Purchase(string productId);
        void ConsumePurchase(string receiptId);
    }
}
