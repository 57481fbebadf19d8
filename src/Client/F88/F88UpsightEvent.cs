/*
 * Holds an analytics event description set up in the Inspector and turns the attached
 * F88AnalyticsEvent into a dotted path and a data dictionary on demand. Path resolves each
 * EventPath entry against the event's properties. Data merges the configured value, standard and
 * JSON properties with the event's own data. Both getters rebuild their result from Event on every
 * read, and Event must be assigned before Data is read.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    [System.Serializable]
    public class F88UpsightEvent
    {
        [SerializeField] private string m_eventName;
        [SerializeField] private string[] m_eventPath;
        [SerializeField] private string m_firstEventPath;
        [SerializeField] private string[] m_jsonData;
        [SerializeField] private string m_valueData;
        [SerializeField] private string m_impressionKey;
        [SerializeField] private bool m_createImpression = false;
        [SerializeField] private bool m_broadcastOnce = false;
        [SerializeField] private bool m_trackFirstEvent = false;
        [SerializeField] private bool m_trackSecondEvent = false;
        [SerializeField] private bool m_suppressData = false;
        [SerializeField] private bool m_suppressBroadcast = false;
        [SerializeField] private string[] m_additionalEvents;

        /// <summary>
        /// Event and StandardJsonProperties are hidden from the Inspector and supply the runtime
        /// values that Path and Data read.
        /// </summary>
        [HideInInspector] [SerializeField] public F88AnalyticsEvent Event;
        [HideInInspector] [SerializeField] public string[] StandardJsonProperties;

        public string EventName { get { return m_eventName; } set { m_eventName = value; } }
        public string[] EventPath { get { return m_eventPath; } set { m_eventPath = value; } }
        public string FirstEventPath { get { return m_firstEventPath; } set { m_firstEventPath = value; } }
        public string[] JsonData { get { return m_jsonData; } set { m_jsonData = value; } }
        public string ValueData { get { return m_valueData; } set { m_valueData = value; } }
        public string ImpressionKey { get { return m_impressionKey; } set { m_impressionKey = value; } }
        public bool CreateImpression { get { return m_createImpression; } set { m_createImpression = value; } }
        public bool BroadcastOnce { get { return m_broadcastOnce; } set { m_broadcastOnce = value; } }
        public bool TrackFirstEvent { get { return m_trackFirstEvent; } set { m_trackFirstEvent = value; } }
        public bool TrackSecondEvent { get { return m_trackSecondEvent; } set { m_trackSecondEvent = value; } }
        public bool SuppressData { get { return m_suppressData; } set { m_suppressData = value; } }
        public bool SuppressBroadcast { get { return m_suppressBroadcast; } set { m_suppressBroadcast = value; } }
        public string[] AdditionalEvents { get { return m_additionalEvents; } set { m_additionalEvents = value; } }

        private string m_path;

        [HideInInspector]
        [SerializeField]
        public string Path
        {
            get
            {
                // The path is rebuilt from scratch on each read, and with no EventPath or no Event
                // the result is empty.
                m_path = string.Empty;
                if (EventPath == null || Event == null)
                {
                    return m_path;
                }

                foreach (var item in EventPath)
                {
                    object x;
                    // An entry that names an event property contributes that property's value, and
                    // any other entry is used literally. For example, ["slot","spin"] with slot
                    // resolving to "Gems" gives "Gems.spin" once the trailing dot is trimmed.
                    if (Event.TryGetProperty(item, out x))
                    {
                        m_path += x.ToString() + ".";
                    }
                    else
                    {
                        m_path += item + ".";
                    }
                }
                // Only the trailing separator is removed, and an empty EventPath leaves the string
                // empty and skips this step.
                if (m_path.Length > 0)
                {
                    m_path = m_path.Substring(0, m_path.Length - 1);
                }

                return m_path;
            }
        }

        [HideInInspector]
        [SerializeField]
        public Dictionary<string, object> Data
        {
            get
            {
                Dictionary<string, object> data = new Dictionary<string, object>();

                // With SuppressData set, the event's own EventData dictionary is returned, not a
                // copy. A uuid entry is added to it first if one is missing, and none of the
                // configured properties are applied.
                if (SuppressData)
                {
                    data = Event.EventData;

                    if (!data.ContainsKey("uuid"))
                    {
                        data.Add("uuid", Device.GetUUID());
                    }

                    return data;
                }

                object value = null;

                if (!string.IsNullOrEmpty(ValueData))
                {
                    // The ValueData property is stored under the fixed key "value", not under its
                    // own name.
                    if (Event.TryGetProperty(ValueData, out value) && !data.ContainsKey("value"))
                    {
                        data.Add("value", value.ToString());
                    }
                }

                // Keys are first-wins: the value entry, then standard properties, then JsonData,
                // then leftover EventData entries. So a key listed in JsonData keeps its
                // stringified value even when EventData holds the same key.
                foreach (var item in StandardJsonProperties)
                {
                    if (Event.TryGetProperty(item, out value) && value != null && !data.ContainsKey(item))
                    {
                        data.Add(item, value.ToString());
                    }
                }

                foreach (var item in JsonData)
                {
                    // As with the standard properties, JsonData entries whose value is null are
                    // skipped rather than stringified.
                    if (Event.TryGetProperty(item, out value) && value != null && !data.ContainsKey(item))
                    {
                        data.Add(item, value.ToString());
                    }
                }

                foreach (KeyValuePair<string, object> kvp in Event.EventData)
                {
                    if (!data.ContainsKey(kvp.Key))
                    {
                        // Entries copied from EventData keep their original objects, whereas
                        // configured properties are stored as strings.
                        data.Add(kvp.Key, kvp.Value);
                    }
                }

                // Returns null rather than an empty dictionary, for example when no property
                // resolves and EventData is empty.
                return data.Count > 0 ? data : null;
            }
        }
    }
}
