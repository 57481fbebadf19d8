/*
 * Data-free ScriptableObject message that receivers react to by type alone.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class F88ChangeLobbyEvent : ScriptableObject
    {
    }
}
