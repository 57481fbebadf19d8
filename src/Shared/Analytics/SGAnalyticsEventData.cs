/*
 * Serializable definition of one analytics event, stored in SGAnalyticsConfiguration.EventsData:
 * its id, a path, extra property names, an impression key and a flag to create an impression.
 * Unity serializes the private fields, and each property reads or writes its field directly, with
 * no checks.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Shared.Analytics
{
    [Serializable]
    public class SGAnalyticsEventData
    {
        /// <summary>
        /// Free text with no property wrapper; nothing in this class reads it.
        /// </summary>
        public string Description;

        [SerializeField]
        SGAnalyticsEventIds m_eventId;

        [SerializeField]
        string[] m_eventPath;

        [SerializeField]
        string[] m_additionalProperties;

        [SerializeField]
        string m_impressionKey;

        [SerializeField]
        bool m_createImpression;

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
        /// Returns the stored array itself, not a copy, so changing its elements changes the saved
        /// definition; AdditionalProperties behaves the same way.
        /// </summary>
        public string[] EventPath
        {
            get
            {
                return m_eventPath;
            }
            set
            {
                m_eventPath = value;
            }
        }

        public string[] AdditionalProperties
        {
            get
            {
                return m_additionalProperties;
            }
            set
            {
                m_additionalProperties = value;
            }
        }

        public string ImpressionKey
        {
            get
            {
                return m_impressionKey;
            }
            set
            {
                m_impressionKey = value;
            }
        }

        public bool CreateImpression
        {
            get
            {
                return m_createImpression;
            }
            set
            {
                m_createImpression = value;
            }
        }
    }
}
