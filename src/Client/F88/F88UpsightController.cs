/*
 * Reports configured analytics events to a REST endpoint. When enabled at Start, the component
 * subscribes TrackEvent to the client's broadcaster for F88AnalyticsEvent, and it unsubscribes on
 * destroy. TrackEvent matches each broadcast against the event data asset and collects user
 * attributes through TryGetProperty-backed GetUserData. It then gates one-time events with
 * PlayerPrefs flags, adds an impression id, sends the main request plus optional first- or
 * second-occurrence requests, and rebroadcasts any additional event names. Each request is watched
 * by a coroutine that logs failures.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RENNOTIA.Analytics;
using RENNOTIA.Client.F88.LoginFlow;
using RENNOTIA.Client.F88.Notification;
using RENNOTIA.Foundation;
using RENNOTIA.UI;
using RENNOTIA.UI.Extensions;
using UnityEngine;
using RENNOTIA.Client.F88.Analytics;
using UnityEngine.Networking;

namespace RENNOTIA.Client.F88 {
    /// <summary>
	/// This class gathers and reports analytical data
	/// </summary>
	public class F88UpsightController : F88MonoBehaviour {

        public const string SCENE_PREFAB_ASSET_PATH = "ScenePrefabs/UpsightController";

        /// <summary>
		///  [SerializeField]
		///  Holds all of the event information for the analytics reporting
		///  Contains all of the event names and data and each event.
		/// </summary>
		[SerializeField]
        private F88UpsightEventData m_eventData;

        /// <summary>
        /// The configuration asset that TrackEvent and ResetNewPlayerData read; both dereference
        /// it, so it must be assigned before events arrive or Start runs with ClearNewPlayerData
        /// set.
        /// </summary>
        protected F88UpsightEventData EventData {
            get { return m_eventData; }
            set { m_eventData = value; }
        }

        [SerializeField]
		private string m_gcmSenderId;
		
		public string GCMSenderID {
			get { return m_gcmSenderId; }
			set { m_gcmSenderId = value; }
		}

        [SerializeField]
		private string m_apiToken;
		
		public string APIToken {
			get { return m_apiToken; }
			set { m_apiToken = value; }
		}

        /// <summary>
		///  [SerializeField]
		///  returns whether or not the upsight controller is enabled
		/// </summary>
		[SerializeField]
		private bool m_enabled;
		
		/// <summary>
		///  [SerializeField]
		///  part of our data reporting.  Resets the stored new player event flags on start
		/// </summary>
		[SerializeField]
		private bool m_clearNewPlayerData;
		
		/// <summary>
		///  offline state
		/// </summary>
		protected bool m_offline = false;

        protected bool Enabled {
            get { return m_enabled; }
            set { m_enabled = value; }
        }

        protected bool ClearNewPlayerData {
            get { return m_clearNewPlayerData; }
            set { m_clearNewPlayerData = value; }
        }
        /// <summary>
        /// Empty constructor to make project compile
        /// </summary>
        public F88UpsightController() { }
        
        /// <summary>
        ///  [HideInInspector]
        ///  [get/set property]
        ///  whether or not the controller is offline
        /// </summary>
        [HideInInspector]
		public bool Offline {
			get { return m_offline; }
			set { Enabled = Enabled && value; }
		}
        
        //Encapsulated data structure for user attributes
        private Dictionary<string, object>      _userAttributes;
        /// <summary>
		///  [local]
        ///  Start
		/// </summary>
		protected void Start () {
            // The subscription happens only if Enabled is already true at Start; enabling the
            // component later does not subscribe it.
            if (this.Enabled) {
                ((ISGBroadcaster)Client).Add<F88AnalyticsEvent>(TrackEvent, uint.MaxValue);
            }

            // Clearing the flags at startup lets first, second and once-only events report again
            // on this device.
            if (ClearNewPlayerData) {
                ResetNewPlayerData();
            }
		}
        
        /// <summary>
		///  [local]
        ///  OnApplicationPause
        /// </summary>
		protected void OnApplicationPause() {}
		
        /// <summary>
		///  [local]
        ///  OnDestroy
		/// </summary>
		protected void OnDestroy() {
            // Unsubscribing here stops broadcasts sent after destruction from reaching this
            // component.
            Enabled = false;
            Offline = true;
            ((ISGBroadcaster)Client).Remove<F88AnalyticsEvent>(TrackEvent);
        }

		/// <summary>
		///  [local]
        ///  Initialize
		/// </summary>
		protected void Initialize() {}

		/// <summary>
		///  Set User location
		/// </summary>
		protected void SetUserLocation() {
			double latitude = 0.0;
			double longitude = 0.0;
		}

        /// <summary>
		///  Set User Attributes
		/// </summary>
		protected void SetUserData(Dictionary<string, object> data) {
            // Each call replaces the attribute dictionary with a new one whose values are
            // converted with ToString, so a null value throws. When an event suppresses data, the
            // previous event's attributes, or null before any, are sent instead.
            _userAttributes = new Dictionary<string, object>();
            foreach (KeyValuePair<string, System.Object> kvPair in data) {
                _userAttributes.Add(kvPair.Key.ToString(), kvPair.Value.ToString());
            }
		}
        
        protected void TrackEvent(F88AnalyticsEvent e) {
            // The analytics service can switch reporting off at runtime even while the component
            // stays subscribed.
            if (this.Client.AnalyticsService.UpsightEnabled == false) {
                return;
            }

            // The player id and session count are read once and reused for the main and
            // first/second-occurrence requests.
            string playerId = this.Client.F88Player.ID.ToString();
            int lifetimeSessions = this.Client.F88Player.LifetimeSessions;
            
            F88UpsightEvent upsightEvent;
            // A false result, for an unknown name or a slow-popup event under the threshold, skips
            // everything below, including AdditionalEvents.
            if (this.EventData.TryGetEvent(e, out upsightEvent)) {
                if (!upsightEvent.SuppressData ) {
                    SetUserData(EventData.GetUserData(e));
                }
                if (!upsightEvent.SuppressBroadcast) {
                    // The first occurrence records the "Single" flag and reports. Later
                    // occurrences return from the method entirely, which also skips
                    // AdditionalEvents.
                    if (upsightEvent.BroadcastOnce) {
                        if (!F88AnalyticsEvent.HasEvent(upsightEvent.EventName, "Single")) {
                            F88AnalyticsEvent.RecordEvent(upsightEvent.EventName, "Single");
                        } else {
                            return;
                        }
                    }
                    // This is the same dictionary object as upsightEvent.Data, so the impression
                    // id written below reaches every request built from Data.
                    Dictionary<string, object> eventProperties = upsightEvent.Data; 

                    //altertation to event->(q) after initialization.which is below/after
                    if (!String.IsNullOrEmpty( upsightEvent.ImpressionKey)) {
                        string impressionToken;
                        // CreateImpression decides between creating a new token for the key and
                        // reusing the existing one; a null token leaves the data unchanged.
                        if (upsightEvent.CreateImpression) {
                            impressionToken = AnalyticsService.CreateImpression(upsightEvent.ImpressionKey);
                        } else {
                            impressionToken = AnalyticsService.GetImpression(upsightEvent.ImpressionKey);
                        }

                        if (impressionToken != null) {
                            // Writes to the configured Data dictionary itself, replacing any
                            // "impression_id" left from a repeat of the same event.
                            eventProperties["impression_id"] = impressionToken.ToString();
                        }
                    }
                    
                    //(q)
                    ReportEventRestAPI(new SGUpsightRestAPIService.SGUpsightRestAPIRequest(
                                                            playerId,
                                                            lifetimeSessions,
                                                            upsightEvent.Path,
                                                            upsightEvent.Data,
                                                            _userAttributes)
                                        );
                    // Because of the else-if, with both options set, the first occurrence also
                    // sends the first-event path, the second occurrence sends the "second_" path,
                    // and later ones send only the main request. With only TrackSecondEvent set,
                    // the "second_" path goes out on the first occurrence.
                    if (upsightEvent.TrackFirstEvent && !F88AnalyticsEvent.HasEvent(e.EventName, "First")) {
                        F88AnalyticsEvent.RecordEvent(e.EventName, "First");
						ReportEventRestAPI(new SGUpsightRestAPIService.SGUpsightRestAPIRequest(
                                                            playerId,
                                                            lifetimeSessions,
                                                            "new_player.first_events." + upsightEvent.FirstEventPath,
                                                            upsightEvent.Data,
                                                            _userAttributes)
                                        );
                    } else if (upsightEvent.TrackSecondEvent && !F88AnalyticsEvent.HasEvent(e.EventName, "Second")) {
                        F88AnalyticsEvent.RecordEvent(e.EventName, "Second");
                        ReportEventRestAPI(new SGUpsightRestAPIService.SGUpsightRestAPIRequest(
                                                            playerId,
                                                            lifetimeSessions,
                                                            "new_player.first_events.second_" + upsightEvent.FirstEventPath,
                                                            upsightEvent.Data,
                                                            _userAttributes)
                                        );
                    }
                }

                // Runs even when broadcasting is suppressed. Each extra event shares the original
                // EventData dictionary object, not a copy, and is sent back through the client
                // broadcaster.
                if (upsightEvent.AdditionalEvents.Length > 0) {
                    foreach (string eventName in upsightEvent.AdditionalEvents) {
                        F88AnalyticsEvent innerAnalyticsEvent = new F88AnalyticsEvent(eventName);
                        innerAnalyticsEvent.EventData = e.EventData;
                        Client.Broadcast(innerAnalyticsEvent);
                    }
                }
            }
        }
        
        /// <summary>
        /// The request comes from the client's REST service, and its check runs as a coroutine on
        /// the client rather than on this component.
        /// </summary>
        private void ReportEventRestAPI(SGUpsightRestAPIService.SGUpsightRestAPIRequest eventRequest)
        {
            UnityWebRequest request = Client.UpsightRestService.ReportEventRestAPI(eventRequest);
            ((ISGMonoBehaviour)Client).StartCoroutine(ValidateEventRequest(request));
        }

        private const string UPSIGHT_REST_API_ERROR_CODE_FORMAT = "[UPSIGHT REST API] Error code: ";
        private const string UPSIGHT_REST_API_ERROR_FORMAT = "[UPSIGHT REST API] Error: ";
        private IEnumerator ValidateEventRequest(UnityWebRequest request)
        {
            // Polls once per frame until the request finishes. A transport error is logged with
            // its message, or "no reason" if there is none; otherwise any status other than 200 is
            // logged with its code. Nothing is retried.
            while (!request.isDone) { yield return null; }
            if (request.isError)
            {
                string error = string.IsNullOrEmpty(request.error) ? "no reason" : request.error;
                Client.Crittercism.CallLogHandledException(new Exception(UPSIGHT_REST_API_ERROR_FORMAT.Formato(error)));
            }
            else if (request.responseCode != 200L)
            {
                string responseError = UPSIGHT_REST_API_ERROR_CODE_FORMAT.Formato(request.responseCode);
                Client.Crittercism.CallLogHandledException(new Exception(responseError));
            }

            yield return null;
        }

		/// <summary>
		/// Sets the First and Second flags back to 0 only for events with TrackFirstEvent, and the
		/// Single flag only for BroadcastOnce events; flags of other events stay as they are.
		/// </summary>
		public void ResetNewPlayerData() {
			string analytics = "--- F88 UPSIGHT --- ResetNewPlayerData()\n";
            foreach (F88UpsightEvent e in this.EventData.Events) {
                if (e.TrackFirstEvent) {
                    if (F88AnalyticsEvent.HasEvent(e.EventName, "First")) {
                        F88AnalyticsEvent.ResetEvent(e.EventName, "First");
                        analytics += "Found: First_event/has_" + e.EventName + "\n";
                    }
					
					if (F88AnalyticsEvent.HasEvent(e.EventName, "Second")) {
                        F88AnalyticsEvent.ResetEvent(e.EventName, "Second");
                        analytics += "Found: Second_event/has_" + e.EventName + "\n";
                    }
                }
                if (e.BroadcastOnce) {
                    if (F88AnalyticsEvent.HasEvent(e.EventName, "Single")) {
                        F88AnalyticsEvent.ResetEvent(e.EventName, "Single");
                        analytics += "Found: Single_event/has_" + e.EventName + "\n";
                    }
                }
            }
        }
    }
}
