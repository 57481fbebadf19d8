namespace RENNOTIA.Shared.Analytics
{
    /// <summary>
    /// SetSessionID takes no argument, so the service must produce the ID itself.
    /// </summary>
    public interface ISGAnalyticsService
    {
        /// <summary>
        /// Removes an analytics adapter
        /// </summary>
        /// <param name="analyticsAdapter">Analytics Adapter</param>
        void RemoveAnalyticsAdapter(ISGAnalyticsAdapter analyticsAdapter);

        /// <summary>
        /// Sends an event
        /// </summary>
        /// <param name="analyticsEvent">Analytics Event </param>
        void SendEvent(ISGAnalyticsEvent analyticsEvent);

        /// <summary>
        /// Sets the sessionID
        /// </summary>
        void SetSessionID();

        /// <summary>
        /// Initializes the service
        /// </summary>
        void Init();
    }
}
