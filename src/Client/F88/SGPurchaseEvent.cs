/*
 * Broadcasts one purchase outcome with its originating request. The second constructor also
 * carries a receipt and a transaction id. The optional callback travels with the event; on
 * purchase success the service passes a store refresh in it.
 */
using System;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
    public class SGPurchaseEvent : UnityEvent, ISGPurchaseEvent
    {
        public SGPurchaseEvent(SGPurchaseEventType type, F88PurchaseRequest purchaseRequest, Action onCompleteCallback = null)
        {
            this.Type = type;
            this.PurchaseRequest = purchaseRequest;
            this.OnCompleteCallback = onCompleteCallback;
        }

        public SGPurchaseEvent(SGPurchaseEventType type, F88PurchaseRequest purchaseRequest, string recipt, string transactionId, Action onCompleteCallback = null)
        {
            this.Type = type;
            this.PurchaseRequest = purchaseRequest;
            this.Recipt = recipt;
            this.TransactionID = transactionId;
            this.OnCompleteCallback = onCompleteCallback;
        }

        public SGPurchaseEventType Type { get; set; }
        public F88PurchaseRequest PurchaseRequest { get; set; }
        public string Recipt { get; set; }
        public string TransactionID { get; set; }
        public Action OnCompleteCallback { get; set; }
    }
}
