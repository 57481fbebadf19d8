/*
 * Empty ScriptableObject message; only its type is meaningful.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class F88PouseShowingPopupsEvent : ScriptableObject
    {
    }
}
