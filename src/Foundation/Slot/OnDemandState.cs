namespace RENNOTIA.Foundation
{
    /// <summary>
    /// Where an on-demand (streamed) asset stands.
    /// </summary>
    public enum OnDemandState
    {
        NotLoading,
        Idle,
        Downloading,
        Loaded,
        Cancelled,
        Error,
    }
}
