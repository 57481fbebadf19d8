/*
 * An event as it passes through the analytics service: an id, a key/value data dictionary that
 * adapters read, and a sequence number that the service assigns on sending.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Shared.Analytics
{
    public class SGAnalyticsEvent : ISGAnalyticsEvent
    {
        /// <summary>
        /// Keys of the event data shared by several events; AsString gives the field name sent
        /// (ElementCount gives "element_count").
        /// </summary>
        public enum CustomData
        {
            ElementCount,
            ElementAmount
        }

        private SGAnalyticsEventIds m_eventId;
        private Dictionary<string, object> m_eventData;

        public SGAnalyticsEvent()
        {
        }

        public SGAnalyticsEventIds EventId
        {
            get
            {
                return m_eventId;
            }
            set
            {
                m_eventId = value;
            }
        }

        /// <summary>
        /// The dictionary is created on first read, so callers can add entries without setting it
        /// up; after the setter is given null, the next read starts a fresh empty dictionary.
        /// </summary>
        public Dictionary<string, object> EventData
        {
            get
            {
                if (m_eventData == null)
                {
                    m_eventData = new Dictionary<string, object>();
                }
                return m_eventData;
            }
            set
            {
                m_eventData = value;
            }
        }

        /// <summary>
        /// SGAnalyticsService.SendEvent overwrites this with its running counter.
        /// </summary>
        public int sequenceID
        {
            get;
            set;
        }
    }
}
