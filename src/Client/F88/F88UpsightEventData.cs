using System.Collections.Generic;
using UnityEngine;
using RENNOTIA.Analytics;
using RENNOTIA.Client.F88.Analytics;

namespace RENNOTIA.Client.F88 {
    /// <summary>
	/// F88 upsight event data
	/// </summary>
	[System.Serializable]
	public class F88UpsightEventData : ScriptableObject {

        /// <summary>
		/// Contains all of the events in the game
		/// </summary>
		[SerializeField]
		public F88UpsightEvent[] Events;
		
		//Defines all properties that not part of the standard AnalytivEvent data, but defines standard for the JSON package sent out.
		[SerializeField]
		public string[] StandardUserProperties;

		[SerializeField]
		public string[] StandardJsonProperties;
		
		//Minimum load time for a slow popup error event to be reported
		[SerializeField]
		public float PopupLoadThreashold;
		
		/// <summary>
		/// Finds the upsight event matching the Analytics Event.
		/// </summary>
		/// <returns><c>true</c>, if get event was tryed, <c>false</c> otherwise.</returns>
		/// <param name="analyticsEvent">Analytics event.</param>
		/// <param name="value">Value.</param>
		public bool TryGetEvent(F88AnalyticsEvent analyticsEvent, out F88UpsightEvent value) {
			// Slow-popup events below the threshold are dropped. The cast throws if "time_to_load"
			// is missing or is not a boxed float.
			if(analyticsEvent.EventName == "ErrorPopupSlow" && (float)analyticsEvent.EventData["time_to_load"] < PopupLoadThreashold) {
				value = null;
				return false;
			}
			foreach (F88UpsightEvent e in Events) {
				if (e.EventName == analyticsEvent.EventName) {
					// The shared asset entry is changed in place for each match, so the returned
					// object reflects only the most recent event.
					e.Event = analyticsEvent;
					e.StandardJsonProperties = StandardJsonProperties.Clone() as string[];
					value = e;
					return true;
				}
			}
			value = null;
			return false;
		}
		
		[SerializeField]
		public Dictionary<string, object> GetUserData(F88AnalyticsEvent e) {
			Dictionary<string, object> UserData = new Dictionary<string, object>();
			object value = null;
			// Only properties that resolve to a non-null value are added to the result.
			foreach (string property in StandardUserProperties) {
				if (e.TryGetProperty(property, out value)) {
					UserData.Add(property, value);
				}
			}
			return UserData;
		}
	}
}
