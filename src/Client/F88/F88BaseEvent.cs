/*
 * Empty ScriptableObject base, used here by the UUID update event.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class F88BaseEvent : ScriptableObject
    {
    }
}
