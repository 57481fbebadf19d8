using System.Collections.Generic;

namespace RENNOTIA.Shared.Analytics
{
    /// <summary>
    /// EventData and sequenceID have setters, so anything holding the event can replace them before
    /// it is reported.
    /// </summary>
    public interface ISGAnalyticsEvent
    {
        /// <summary>
        /// Gets the Event Id
        /// </summary>
        SGAnalyticsEventIds EventId { get; }

        /// <summary>
        /// Gets or Sets the Data sent along with the event
        /// </summary>
        Dictionary<string, object> EventData { get; set; }

        /// <summary>
        /// Gets or Sets the sequence id of the event
        /// </summary>
        int sequenceID { get; set;}
    }
}
