/*
 * Event on the shared F88BaseEvent base, carrying one UUID string.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class F88UUIDUpdateEvent : F88BaseEvent
    {
        public string UUID { get; set; }
    }
}
