namespace RENNOTIA.Client.F88.Jackpots {
    /// <summary>
    /// The base class of all jackpot feature events. This class deals parsing methods.
    /// </summary>
    public abstract class BaseJackpotsEventData {

        public string EventType;

        /// <summary>
        /// Copies only the type. Subclasses read their own fields from the payload.
        /// </summary>
        public BaseJackpotsEventData(FeatureEvent featureEvent) {
            EventType = featureEvent.EventType;
        }
    }
}
