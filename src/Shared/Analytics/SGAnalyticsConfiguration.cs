/*
 * Asset holding the analytics event definitions and the names of standard JSON properties.
 */
using UnityEngine;

namespace RENNOTIA.Shared.Analytics
{
    public class SGAnalyticsConfiguration : ScriptableObject
    {
        [SerializeField]
        public SGAnalyticsEventData[] EventsData;

        [SerializeField]
        public string[] StandardJsonProperties;
    }
}
