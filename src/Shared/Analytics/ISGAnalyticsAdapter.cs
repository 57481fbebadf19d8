using System.Collections.Generic;

namespace RENNOTIA.Shared.Analytics
{
    public interface ISGAnalyticsAdapter
    {
        /// <summary>
        /// Initializes the adapter
        /// </summary>
        /// <param name="dataProviders">List of data providers to be used to append addtional data to events</param>
        void Init(List<ISGDataProvider> dataProviders);

        /// <summary>
        /// Report event to the analytics platform
        /// </summary>
        /// <param name="analyticEvent">Event that will be sent</param>
        void ReportEvent(ISGAnalyticsEvent analyticEvent);
    }
}
