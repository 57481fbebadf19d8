/*
 * Empty plain class, not a ScriptableObject, whose type alone is the signal.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class F88CompletedShowingPopupsEvent
    {
    }
}
