/*
 * Empty plain class, sent as a signal with no data.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class F88UpdateMilestoneDataEvent
    {
    }
}
