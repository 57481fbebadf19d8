/*
 * Adjust service for this client that loads its settings from the runtime INI config and listens
 * for analytics events. The constructor registers TrackEvent on the client for IF88AnalyticsEvent,
 * and the finalizer removes that same handler.
 */
using System.Collections.Generic;
using com.adjust.sdk;
using SyneMex.Utils;

namespace RENNOTIA.Client.F88
{
    public class F88AdjustService : SGAdjustService
    {
        protected IF88Client Client { get; private set; }

        public F88AdjustService(IF88Client client) : base(client)
        {
            // Must be set before the Add call below, which reaches the client through this
            // property.
            Client = client;
            Client.Add<IF88AnalyticsEvent>(TrackEvent, uint.MaxValue);
        }

        ~F88AdjustService()
        {
            Client.Remove<IF88AnalyticsEvent>(TrackEvent);
        }


        protected override SGAdjustServiceSettings getAdjustServiveInstance()
        {
            Dictionary<string, string> data = INIParser.GetSectionValues(Global.RUNTIME_CONFIG_RESOURCE_PATH, INI_SECTION);
            return new F88AdjustServiceSettings(data);
        }

        protected void TrackEvent(IF88AnalyticsEvent e)
        {
            if (AdjustSDK == null || !AdjustSDK.isEnabled())
            {
                return;
            }
        }
    }
}
