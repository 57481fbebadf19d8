/*
 * Defines descriptions of server requests: endpoint, timeout, retry count, optional headers, POST
 * or GET data and the expected response type. There are two parallel families, one on
 * SGAsyncRequest and one on SGAsyncRequestObject, each with a non-generic subclass fixed to
 * SGServerResponse. Both opt in to JSON, so only subclass-marked members plus platform and
 * cache_defeat are serialized, and the last two come after the rest because of their high Order
 * values. ServerRequestUtils reduces an endpoint path to its type name for both families.
 */
using RENNOTIA.Client;

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace RENNOTIA.Client
{
    /// <summary>
    /// Server Request without any specified data types
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public abstract class SGServerRequest : SGServerRequest<SGServerResponse>
    {
        protected SGServerRequest() { }
    }

    /// <summary>
    /// Basic Server Request.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public abstract class SGServerRequest<T> : SGAsyncRequest, ISGServerRequest where T : ISGServerResponse
    {
		#region Public Variables
        /// <summary>
        /// Unity-serialized so the endpoint can be set on the asset; it is read through EndPoint,
        /// which subclasses may override.
        /// </summary>
        [SerializeField]
        string m_endpoint;

        [SerializeField]
        TextAsset m_fakeJson;

        /// <summary>
        /// Defaults are a timeout of 10 and 3 retries unless a serialized value or a subclass
        /// changes them.
        /// </summary>
        [SerializeField]
        float m_timeout = 10f;

        [SerializeField]
        int m_retries = 3;

        /// <summary>
        /// String used for server endpoint when using these game APIs
        /// </summary>
        protected const string ROOT_END_POINT_PLACEHOLDER = "[ROOT_ENDPOINT_PH]";

        public virtual string EndPoint { get { return m_endpoint; } protected set { m_endpoint = value; } }

        /// <summary>
        /// Gets Timeout
        /// </summary>
        /// <value>The timeout.</value>
        public float Timeout { get { return m_timeout; } protected set { m_timeout = value; } }

        /// <summary>
        /// Gets Retries
        /// </summary>
        /// <value>The retries.</value>
        public int Retries { get { return m_retries; } protected set { m_retries = value; } }

        /// <summary>
        /// Null unless a subclass overrides it to supply headers.
        /// </summary>
        public virtual Dictionary<string, string> Header { get { return null; } }
        public virtual object PostData { get; set; }
        public virtual Dictionary<string, string> GetData { get; set; }

        /// <summary>
        /// Always typeof(T); the setter discards any assigned value, so only the generic argument
        /// decides the type.
        /// </summary>
        public Type ResponseType { get { return typeof(T); } set { } }
        public ISGServerResponse Response { get; set; }

        public TextAsset FakeJson { get { return m_fakeJson; } set { m_fakeJson = value; } }
		#endregion

		#region Serialized Variables
        /// <summary>
        /// Order int.MaxValue - 1 and int.MaxValue put platform and then cache_defeat after every
        /// other serialized member.
        /// </summary>
        [JsonProperty("platform", Order = int.MaxValue - 1)]
        protected string Platform { get { return Device.GetAnalyticsPlatform(); } }

        /// <summary>
        /// A fresh GUID is made on every read, so two serializations of the same request carry two
        /// different cache_defeat strings.
        /// </summary>
        [JsonProperty("cache_defeat", Order = int.MaxValue)]
        protected string CacheDefeat { get { return Guid.NewGuid().ToString(); } }
        #endregion

		#region Helper Function
        /// <summary>
        /// Delegates to ServerRequestUtils, so both request families trim endpoints by the same
        /// rules.
        /// </summary>
        public string GetEndPointType()
        {
            return ServerRequestUtils.extractEndPointType(this.EndPoint);
        }
        #endregion
        #region Overriden Functions
        /// <summary>
        /// Clears the stored Response after the base reset so a reused request does not keep the
        /// previous reply.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            Response = null;
        }
        #endregion
    }


    [JsonObject(MemberSerialization.OptIn)]
    public abstract class SGServerRequestObject : SGServerRequest<SGServerResponse>
    {
        protected SGServerRequestObject() { }
    }
    /// <summary>
    /// Basic Reguest Object. Holds in and out stream variable for all the request
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public abstract class SGServerRequestObject<T> : SGAsyncRequestObject, ISGServerRequest where T : ISGServerResponse
    {
        [SerializeField]
        private string m_endpoint;
        /// <summary>
        /// String used for server endpoint when using these game APIs
        /// </summary>
        protected const string ROOT_END_POINT_PLACEHOLDER = "[ROOT_ENDPOINT_PH]";

        public virtual string EndPoint { get { return m_endpoint; } protected set { m_endpoint = value; } }

        /// <summary>
        /// Unlike the other family, this timeout field is public, and Timeout and Retries have
        /// public setters.
        /// </summary>
        [SerializeField]
        public float m_timeout = 10f;
        /// <summary>
        /// Gets Timeout
        /// </summary>
        /// <value>The timeout.</value>
        public float Timeout { get { return m_timeout; } set { m_timeout = value; } }

        [SerializeField]
        private int m_retries = 3;
        /// <summary>
        /// Gets Retries
        /// </summary>
        /// <value>The retries.</value>
        public int Retries { get { return m_retries; } set { m_retries = value; } }

        public virtual Dictionary<string, string> Header { get { return null; } }
        public virtual object PostData { get; set; }
        public virtual Dictionary<string, string> GetData { get; set; }

        /// <summary>
        /// Unlike SGServerRequest&lt;T&gt;, this is a settable auto-property: the constructor seeds
        /// it with typeof(T), but callers can replace it later.
        /// </summary>
        public Type ResponseType { get; set; }
        public ISGServerResponse Response { get; set; }

        [SerializeField]
        private TextAsset m_fakeJson;
        public TextAsset FakeJson { get { return m_fakeJson; } set { m_fakeJson = value; } }

        public SGServerRequestObject()
        {
            this.ResponseType = typeof(T);
        }
		[JsonProperty("platform", Order = int.MaxValue-1)]
		protected string Platform { get { return Device.GetAnalyticsPlatform(); } }

		[JsonProperty("cache_defeat", Order = int.MaxValue)]
		protected string CacheDefeat { get { return Guid.NewGuid().ToString(); } }

        public string GetEndPointType()
        {
            return ServerRequestUtils.extractEndPointType(this.EndPoint);
        }
        public override void Reset()
        {
            base.Reset();
            Response = null;
        }
    }

    class ServerRequestUtils
    {
        private const string END_POINT_DYNAMIC_CHAR = "{";
        private const string SLASH_SYMBOL = "/";

        /// <summary>
        /// Cuts the endpoint just before the first '{' and drops one leading '/'. For example, in
        /// "/user/{id}/save" the '{' is at index 6, so Remove(5) leaves "/user", and removing the
        /// slash gives "user".
        /// </summary>
        public static string extractEndPointType(string fullEndPoint)
        {
            string endPoint = fullEndPoint;
            int endPointDynamicCharIndex = fullEndPoint.IndexOf(END_POINT_DYNAMIC_CHAR);
            // An index of -1 (no brace) or 0 (brace first) leaves the string as it is. For a
            // positive index, the character just before the brace is also removed.
            if (endPointDynamicCharIndex > 0)
            {
                // Remove URL parameter variables
                endPoint = fullEndPoint.Remove(endPointDynamicCharIndex - 1);
            }
            // Remove / at the beginning of endpoint
            if (endPoint.StartsWith(SLASH_SYMBOL))
            {
                // Only one leading slash is dropped, so "//a" becomes "/a".
                endPoint = endPoint.Substring(1);
            }
            return endPoint;
        }
    }

}
