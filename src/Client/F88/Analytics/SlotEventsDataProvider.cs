/*
 * Supplies three slot-event analytics properties, each read from the SlotEvents feature controller
 * at lookup time. The provider reports itself enabled only when the config's SlotEvents section
 * exists and is enabled.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.F88.Analytics
{
    // Adds Slot Events properties to analytics events
    public class SlotEventsDataProvider : BaseDataProvider
    {
        /// <summary>
        /// GetTarget returns long?, so it needs a lambda to box into Func&lt;object&gt;.
        /// </summary>
        private readonly Dictionary<string, System.Func<object>> _dataDictionary = new Dictionary<string, System.Func<object>>
        {
            { "ongoing_objective", GetOngoingObjective },
            { "target", () => GetTarget() },
            { "objective", GetObjective },
        };

        protected override object GetValue(string key)
        {
            return _dataDictionary[key]();
        }

        protected override bool ContainsKey(string key)
        {
            return _dataDictionary != null && _dataDictionary.ContainsKey(key);
        }

        protected override bool IsEnabled()
        {
            // The null checks short-circuit, so missing config or a missing SlotEvents section
            // counts as disabled.
            return F88Client.Instance.ConfigData != null && F88Client.Instance.ConfigData.SlotEvents != null && F88Client.Instance.ConfigData.SlotEvents.Enabled;
        }

        private static string GetOngoingObjective()
        {
            // ongoing_objective is the string form of the tasked slot event.
            return F88Client.Instance.FeatureControllers.SlotEvents.GetTaskedSlotEvent().ToString();
        }

        private static long? GetTarget()
        {
            return F88Client.Instance.FeatureControllers.SlotEvents.GetTarget();
        }

        private static string GetObjective()
        {
            return F88Client.Instance.FeatureControllers.SlotEvents.GetObjective();
        }
    }
}
