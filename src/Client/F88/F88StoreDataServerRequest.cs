/*
 * Builds the server request that fetches store items for the current player. The endpoint has a
 * player_id placeholder that matches the JSON name of PlayerId. PlayerId is read from the client
 * singleton's player each time it is used, so it follows whichever player is current. The
 * constructor fixes the endpoint and records the previous store level.
 */
using RENNOTIA.Foundation.Slot;
using UnityEngine;

using Newtonsoft.Json;

namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// TORDELOR Server request for Getting Store Data
    /// </summary>
    public class F88StoreDataServerRequest : F88ServerRequest<F88StoreDataServerResponse>
    
    {
        protected F88StoreItemModel ItemModel { get; set; }
        protected string StoreType { get; set; }
        protected string ProductId { get; set; }

        /// <summary>
        /// Unity serializes this field, and it starts at 0. Nothing here changes it; PurchaseIndex
        /// only exposes it.
        /// </summary>
        [UnityEngine.SerializeField]
        protected int m_PurchaseIndex = 0;
        
        /// <summary>
        /// Gets the purchase index.
        /// </summary>
        public int PurchaseIndex { get { return m_PurchaseIndex; } }

        /// <summary>
        /// Has no cached value, so it throws if the client has no player when it is read.
        /// </summary>
        [JsonProperty("player_id")]
        public string PlayerId { get { return Client.F88Player.ID.ToString(); } }
        
        [JsonProperty("previous_store_level")]
        public int StoreLevelUp;
        
        private const string END_POINT = "/shop/items/{player_id}";
        
        #region Constructors
        

        /// <summary>
        /// Initializes a new instance of the <see cref="F88StoreDataServerRequest"/> class.
        /// </summary>
        public F88StoreDataServerRequest(int store_level_up = 1)
        {
            // Takes 1 when the caller passes no argument.
            StoreLevelUp = store_level_up;
            EndPoint = END_POINT;
        }
        
        #endregion
        
        /// <summary>
        /// Always returns the current F88Client.Instance, so the request holds no client reference
        /// of its own.
        /// </summary>
        protected IF88Client Client
        {
            get { return F88Client.Instance; }
        }
    }
}
