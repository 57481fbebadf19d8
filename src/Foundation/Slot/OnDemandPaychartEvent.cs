namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// What an on-demand (streamed) paychart reports while it fetches its pages: a download
    /// beginning (with the text to show meanwhile), a download ending, or an error.
    /// </summary>
    public class OnDemandPaychartEvent : SlotEvent
    {
        public enum EventKind
        {
            DownloadBegin,
            DownloadEnd,
            Error,
        }

        public EventKind kind;
        public IOnDemandAsset asset;
        public string message;
        public OnDemandErrorCodes errorCode;

        private OnDemandPaychartEvent(EventKind kind, IOnDemandAsset asset, string message)
        {
            eventType = SlotEventTypes.ON_DEMAND_PAYCHART;
            this.kind = kind;
            this.asset = asset;
            this.message = message;
        }

        public static OnDemandPaychartEvent CreateDownloadBegin(IOnDemandAsset asset, string message)
        {
            return new OnDemandPaychartEvent(EventKind.DownloadBegin, asset, message);
        }

        public static OnDemandPaychartEvent CreateDownloadEnd(IOnDemandAsset asset)
        {
            return new OnDemandPaychartEvent(EventKind.DownloadEnd, asset, null);
        }

        public static OnDemandPaychartEvent CreateError(IOnDemandAsset asset, OnDemandErrorCodes errorCode, string message)
        {
            OnDemandPaychartEvent e = new OnDemandPaychartEvent(EventKind.Error, asset, message);
            e.errorCode = errorCode;
            return e;
        }
    }
}
