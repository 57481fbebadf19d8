/*
 * Sends server requests received through the client's message system and returns results as
 * broadcasts and request callbacks. The constructor reads the base URL and purchase key from the
 * runtime INI, finds the record converter among the serializer's converters and subscribes
 * HandleServerRequest. Each request runs as a coroutine. DoHandleServerRequest builds the URL from
 * the request's own serialized properties, posts JSON, and polls each frame for a response, error,
 * cancel or timeout. It then broadcasts the response and its feature and system parts. In
 * synchronous mode a queue and an in-flight flag allow only one coroutine at a time, and
 * HandleRequestComplete starts the next one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SyneMex.Logic;
using SyneMex.Utils;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
    public class SGServerService : ISGServerService
    {
        /// <summary>
        /// Syncronous is the enum's zero value, so QueueMode is synchronous unless something sets
        /// it otherwise.
        /// </summary>
        protected enum Mode
        {
            Syncronous,
            Asyncronous
        };

        /// <summary>
        /// Empty marker broadcast by HandleRequestComplete after each request that finishes or
        /// fails without being cancelled.
        /// </summary>
        public class SGServerResponseCompleted
        {

        }

        public const string INI_SECTION = "Server";
        public const string KEY_BASE_URL = "Url";
        public const string CONFIG_KEY_PURCHASE_KEY = "ServerPurchaseKey";

        /// <summary>
        /// Encodes post bodies and decodes response bytes, so both directions are UTF-8.
        /// </summary>
        private readonly System.Text.Encoding ENCODER = System.Text.Encoding.UTF8;

        private string m_Url;
        private string m_ServerPurchaseKey;

        public SGServerService(ISGClient client)
        {
            Client = client;

            // Get the Config and Look for login and logout end point our User
            // service should know about
            Dictionary<string, string> config = INIParser.GetSectionValues(Global.RUNTIME_CONFIG_RESOURCE_PATH, INI_SECTION);
            // setConfiguration leaves the URL and purchase key null when the section is missing or
            // empty; when the section has entries, both keys must be present or the dictionary
            // indexing throws.
            setConfiguration(config);
            // Only the first SGRecordConverter found is kept; Records stays null if none is
            // registered.
            if (Client.Serializer != null && Client.Serializer.SerializationSettings != null)
            {
                foreach (JsonConverter converter in Client.Serializer.SerializationSettings.Converters)
                {
                    if (converter is SGRecordConverter)
                    {
                        Records = converter as SGRecordConverter;
                        break;
                    }
                }
            }
            Client.Add<ISGServerRequest>(HandleServerRequest, uint.MaxValue);
        }

        /// <summary>
        /// Unsubscribes the handler only when the garbage collector finalizes this object.
        /// </summary>
        ~SGServerService()
        {
            Client.Remove<ISGServerRequest>(HandleServerRequest);
        }

        protected ISGClient Client { get; private set; }
        public string Url
        {
            get { return m_Url; }
        }
        public string ServerPurchaseKey
        {
            get { return m_ServerPurchaseKey; }
        }

        protected Dictionary<string, string> CommonHeader
        {
            get { return m_commonHeader; }
            private set { m_commonHeader = value; }
        }

		/// <summary>
		/// In the code shown only JSON population writes this field; while it is null,
		/// GetCombinedHeader uses only the request's own headers.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("header", Order = 5)]
		private Dictionary<string, string> m_commonHeader = null; 

		[Newtonsoft.Json.JsonProperty("Mode", Order = 8)]
		protected Mode QueueMode { get; set; }

        protected Queue<ISGServerRequest> Queue
        {
            get { return m_queue; }
            private set { m_queue = value; }
        }

        private SGRecordConverter Records
        {
            get;
            set;
        }

        private Queue<ISGServerRequest> m_queue = new Queue<ISGServerRequest>();
        /// <summary>
        /// Set when a request coroutine starts; cleared when HandleRequestComplete finds the queue
        /// empty or when a request is cancelled, so synchronous mode runs one coroutine at a time.
        /// </summary>
        private bool m_requestInFlight = false;
        public string GetUrl(ISGServerRequest request)
        {
            string endpintkey = string.Empty;
            string endpoint = string.Empty;
            // Round-trips the request through the client serializer, so each top-level serialized
            // property becomes a string used both for the endpoint placeholders and as a query
            // parameter; nested objects become their JSON text.
            JObject endpointObj = (JObject)JsonConvert.DeserializeObject(Client.Serializer.Serialize(request), Client.Serializer.SerializationSettings);
            Dictionary<string, string> endpointval = new Dictionary<string, string>();
            foreach (JProperty prop in endpointObj.Children())
            {
                endpointval.Add(prop.Name, prop.Value.ToString());
            }
            try
            {
                // If ReplaceKeys throws KeyNotFoundException, endpoint stays empty and the URL is
                // the base URL plus the query string only.
                endpoint = SGStringExtention.ReplaceKeys(request.EndPoint, '{', '}', endpointval, true);
            }
            catch (KeyNotFoundException)
            {
                //IGNORE
            }

            List<string> endpitkeyvalue = new List<string>();
            foreach (KeyValuePair<string, string> kv in endpointval)
            {
                endpitkeyvalue.Add(kv.Key + "=" + Uri.EscapeDataString(kv.Value ?? string.Empty));
            }
            // Every serialized property is also sent in the query: properties id 5 and name "a b"
            // give "?id=5&name=a%20b". With no properties this is just "?".
            endpintkey = "?" + string.Join("&", endpitkeyvalue.ToArray());

            if (request.GetData != null)
            {
                List<string> getdata = new List<string>();
                foreach (KeyValuePair<string, string> kv in request.GetData)
                {
                    getdata.Add(kv.Key + "=" + Uri.EscapeDataString(kv.Value ?? string.Empty));
                }
                // GetData pairs follow another "&", so with no serialized properties the query
                // reads "?&key=value".
                endpintkey += "&" + string.Join("&", getdata.ToArray());
            }
            return Url + endpoint + endpintkey;
        }

        public string GetDomain()
        {
            return Url;
        }

        protected void HandleServerRequest(ISGServerRequest request)
        {
            if (QueueMode == Mode.Syncronous)
            {
                Queue.Enqueue(request);

                // The request starts at once only when no other request is in flight.
                // Otherwise HandleRequestComplete dequeues the next one.
                if (!m_requestInFlight)
                {
                    m_requestInFlight = true;
                    Client.StartCoroutine(DoHandleServerRequest(Queue.Dequeue()));
                }
            }
            else
            {
                // In asynchronous mode each request gets its own coroutine at once and the queue
                // stays unused.
                Client.StartCoroutine(DoHandleServerRequest(request));
            }
        }

        /// <summary>
        /// Runs first in every request coroutine. When FakeJson is set, it fills the response from
        /// that text, and the send loop is skipped because Response is no longer null.
        /// </summary>
        protected virtual void HandleRequestStarted(ISGServerRequest request)
        {
            if (request.FakeJson != null)
            {
                object output = Client.Serializer.Deserialize(request.FakeJson.text, request.ResponseType);
                request.Response = output as ISGServerResponse;
            }
        }

        protected IEnumerator DoHandleServerRequest(ISGServerRequest request)
        {
            HandleRequestStarted(request);

            // the url could have been changed in the HandleRequestStarted function above.
            string url = GetUrl(request);
            byte[] post = GetPostData(request);
            Dictionary<string, string> header = GetCombinedHeader(request.Header);
            System.Exception ex = null;

            float currentProgress = 0.0f;
            float time = Time.time;

            // OnStarted fires even for a request that is already cancelled. Cancelling returns
            // without OnComplete, OnException or the completion broadcast.
            request.OnStarted.Invoke();

            if (request.HasBeenCancelled)
            {
                m_requestInFlight = false;
                yield break;
            }

            // Each try waits for a response, an error or a timeout, and the loop stops once
            // Response or ex is set. With Retries 0 and no FakeJson nothing is sent, and
            // OnException receives null.
            int tryIndex = 0;
            while (tryIndex < request.Retries && (request.Response == null && ex == null))
            {
                time = Time.time;
                // The three callbacks only set the captured locals and request.Response; the loop
                // below polls them once per frame.
                IDisposable www = Client.WWW.Send(url, post, header,
                    content =>
                    {
                        string stringContent = ENCODER.GetString(content);
                        request.Response = Client.Serializer.Deserialize(stringContent, request.ResponseType) as ISGServerResponse;

                        // A body that fails to deserialize, or reports not IsOk, becomes an
                        // SGServerErrorException. Clearing Response leaves ex as the only result,
                        // so the retry loop stops and OnException runs instead of OnComplete.
                        if (request.Response == null || !request.Response.IsOk)
                        {
                            // [RENNOTIA] We could be on the other end of a server exception - so try to parse that.
                            SGServerErrorResponse error = request.Response == null ? new SGServerErrorResponse("9999", "Server returned null data.") : Client.Serializer.Deserialize(ENCODER.GetString(content), typeof(SGServerErrorResponse)) as SGServerErrorResponse;
                            /// This is a fatal error.
                            ex = new SGServerErrorException(GetUrl(request), error);
                            request.Response = null;
                        }
                        else
                        {
                            // [RENNOTIA] Keep in mind that response.ErrorCode != "0" even for responses that are "Ok"
                        }
                    },
                                    progress =>
                                    {
                                        // Only rising progress resets the clock. A transfer that
                                        // keeps advancing never times out; a stalled one times out
                                        // Timeout seconds after its last advance.
                                        if (currentProgress < progress)
                                        {
                                            time = Time.time;
                                            currentProgress = progress;
                                            if (request.OnProgress != null)
                                                request.OnProgress.Invoke(currentProgress);
                                        }
                                    },
                                    e =>
                                    {
                                        ex = e;
                                    }
                    );

                bool timedOut = false;
                do
                {
                    yield return null;
                    if (request.HasBeenCancelled)
                    {
                        m_requestInFlight = false;
                        yield break;
                    }

                    timedOut = ((Time.time - time) >= request.Timeout);
                }
                while (!timedOut && (request.Response == null && ex == null));

                // Earlier timeouts just dispose the transfer and let the loop send again. With
                // Retries 3 and Timeout 10, three 10-second stalls end with the timeout exception.
                if (timedOut)
                {
                    www.Dispose();
                    // This is the end of our tries
                    if (tryIndex == request.Retries - 1)
                    {
                        ex = new SGServerTimeoutException(GetUrl(request), request.Timeout, request.Retries);
                    }

                }
                ++tryIndex;
            }

            // The next queued request starts even when a response handler throws.
            try
            {
                if (request.Response != null)
                {
                    // The whole response is broadcast before its non-null Feature and System
                    // values, and OnComplete runs after all of these broadcasts.
                    Client.Broadcast(request.Response);

                    if (request.Response.Feature != null)
                        foreach (var feature in request.Response.Feature.Values)
                            if (feature != null)
                                Client.Broadcast(feature);

                    if (request.Response.System != null)
                        foreach (var system in request.Response.System.Values)
                            if (system != null)
                                Client.Broadcast(system);

                    request.OnComplete.Invoke();
                }
                else
                {
                    var reason = ex != null ? ex.Message : "no reason";
                    // Empty virtual hook here; derived classes can override it to report the
                    // failure.
                    FireAnalyticsExceptionEvent(request.GetEndPointType(), url, "missing", reason);
                    request.OnException.Invoke(ex);
                }
            }
            finally
            {
                HandleRequestComplete(request);
            }
        }

        protected virtual void FireAnalyticsExceptionEvent( string endPointType, string url, string title, string message )
        {

        }

        /// <summary>
        /// Runs after each request that was not cancelled. In synchronous mode it chains straight
        /// into the next queued request with the in-flight flag still set, and clears the flag only
        /// when the queue is empty.
        /// </summary>
        protected virtual void HandleRequestComplete(ISGServerRequest request)
        {
            Client.Broadcast(new SGServerResponseCompleted());
            if (QueueMode == Mode.Syncronous && Queue.Count > 0)
            {
                Client.StartCoroutine(DoHandleServerRequest(Queue.Dequeue()));
            }
            else
            {
                m_requestInFlight = false;
            }
        }

        /// <summary>
        /// Request headers override common ones on the same key: common {A:1,B:2} with request
        /// {B:3} gives {A:1,B:3}. Returns null when both are null, and copies CommonHeader rather
        /// than changing it.
        /// </summary>
        private Dictionary<string, string> GetCombinedHeader(Dictionary<string, string> current)
        {
            Dictionary<string, string> result = null;

            if (CommonHeader != null)
            {
                result = new Dictionary<string, string>(CommonHeader);
            }

            if (current != null)
            {
                if (result == null)
                    result = new Dictionary<string, string>();

                foreach (KeyValuePair<string, string> entry in current)
                {
                    result[entry.Key] = entry.Value;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null without PostData; otherwise the body is the serializer's JSON for PostData,
        /// encoded as UTF-8.
        /// </summary>
        private byte[] GetPostData(ISGServerRequest request)
        {
            if (request != null && request.PostData != null)
            {
                return ENCODER.GetBytes(Client.Serializer.Serialize(request.PostData));
            }
            return null;
        }

        #region RECORDS
        public virtual T AddRecord<T>(T record = null) where T : class, ISGRecord
        {
            return Records.Add<T>(record);
        }

        public virtual bool HasRecord<T>() where T : class, ISGRecord
        {
            return Records.Has<T>();
        }

        public virtual T GetRecord<T>() where T : class, ISGRecord
        {
            return Records.Get<T>();
        }

        public virtual object RemoveRecord<T>() where T : class, ISGRecord
        {
            return Records.Remove<T>();
        }

        #endregion

        /// <summary>
        /// Resets the held record in place to the values of a freshly constructed T, so every
        /// holder of that instance sees the reset. Replace swaps nested objects and collections
        /// instead of merging them. Does nothing when no record of T is held, and T needs a public
        /// parameterless constructor.
        /// </summary>
        public virtual void ResetRecord<T>() where T : class, ISGRecord
        {
            T record = GetRecord<T>();

            if (null == record)
                return;

            T recordTemplate = Activator.CreateInstance<T>();

            string recordTemplateString = JsonConvert.SerializeObject(recordTemplate);
            JsonConvert.PopulateObject(recordTemplateString, record, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
        }

        private void setConfiguration(Dictionary<string, string> configData)
        {
            if (null == configData || configData.Count <= 0)
                return;
            m_ServerPurchaseKey = configData[CONFIG_KEY_PURCHASE_KEY];
            m_Url = configData[KEY_BASE_URL];
        }
    }
}
