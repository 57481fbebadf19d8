/*
 * Declares purchase data, which pairs a store with one of its items, and a purchase event, which
 * carries a type, a request, a receipt, a transaction ID and a completion callback.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public interface ISGPurchaseData
    {
        IF88StoreModel Store { get; set; }
        F88StoreItemModel Item { get; set; }
    }   

    public interface ISGPurchaseEvent
    {
        SGPurchaseEventType Type { get; set; }
        F88PurchaseRequest PurchaseRequest { get; set; }
        string Recipt { get; set; }
        string TransactionID { get; set; }
        Action OnCompleteCallback { get; set; }
    }

    public enum SGPurchaseEventType
    {
        PurchaseSuccess,
        BillingFailed,
        BillingCancelled,
        BillingSuccess,
        VerificationFailed
    }    
}
