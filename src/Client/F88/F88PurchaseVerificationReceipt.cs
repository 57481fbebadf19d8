/*
 * Carries the receipt that is sent to the server to verify a purchase. The product id and token
 * are always present. Only the fields for the buyer's platform are filled: Android data and
 * signature, an Amazon user id and purchase token, or an iOS receipt. Store context such as the
 * interaction id, trigger, timer and purchase-intent id can come with them. The constructor is the
 * only place the platform fields are set, since their setters are private.
 */
using Newtonsoft.Json;
using RENNOTIA.Client.F88;

namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// With opt-in serialization, only members marked with JsonProperty are written. The JSON keys
    /// are the snake_case names below, not the C# property names.
    /// </summary>
    [JsonObject(MemberSerialization=MemberSerialization.OptIn)]
    public class F88PurchaseVerificationReceipt
    {
        public F88PurchaseVerificationReceipt(string productId, string token, string item=null, string androidReceipt=null, string androidSignature=null, string amazonUserId=null, string amazonPurchaseToken=null, string iosReceipt=null, string storeInteractionUniqueID=null, string trigger=null, string storeTimer = null, string clickID = null)
        {
            Item = item;
            ProductId = productId;
            Token = token;
            AndroidReceipt = androidReceipt;
            AndroidSignature = androidSignature;
            AmazonUserId = amazonUserId;
            AmazonPurchaseToken = amazonPurchaseToken;
            IOSReceipt = iosReceipt;
            StoreInteractionUniqueID = storeInteractionUniqueID;
            Trigger = trigger;
            StoreTimer = storeTimer;
            PurchaseClickID = clickID;
        }

        [JsonProperty("product_id")]
        public string ProductId
        {
            get; set;
        }

        [JsonProperty("token")]
        public string Token
        {
            get;
            set;
        }

        [JsonProperty("item")]
        public string Item
        {
            get; set;
        }

        [JsonProperty("store_interaction_unique_id")]
        public string StoreInteractionUniqueID
        {
            get; set;
        }

        [JsonProperty("trigger")]
        public string Trigger
        {
            get; set;
        }

        [JsonProperty("store_timer")]
        public string StoreTimer
        {
            get; set;
        }

        [JsonProperty("purchase_intent_id")]
        public string PurchaseClickID
        {
            get; set;
        }

        /// <summary>
        /// The Android receipt goes out under the generic key "data", and its signature under
        /// "signature".
        /// </summary>
        [JsonProperty("data")]
        public string AndroidReceipt
        {
            get; private set;
        }

        [JsonProperty("signature")]
        public string AndroidSignature
        {
            get; private set;
        }

        [JsonProperty("user_id")]
        public string AmazonUserId
        {
            get; private set;
        }

        [JsonProperty("purchase_token")]
        public string AmazonPurchaseToken
        {
            get; private set;
        }

        [JsonProperty("receipt")]
        public string IOSReceipt
        {
            get; private set;
        }

        public override string ToString()
        {
            // Token fills format slot 6, which appears twice, so the same value prints under both
            // the PurchaseToken label and the IOSTransactionId label.
            return string.Format("SGPurchaseReceipt ----------\nProductId:{0}, PurchaseToken:{6}\nAndroidReceipt:{1},\nAndroidSignature:{2},\nAmazonUserId:{3},\nAmazonPurhaseToken:{4},\nIOSReceipt:{5},\nIOSTransactionId:{6}", ProductId, AndroidReceipt, AndroidSignature, AmazonUserId, AmazonPurchaseToken, IOSReceipt, Token);
        }
    }
}
