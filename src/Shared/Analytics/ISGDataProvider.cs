namespace RENNOTIA.Shared.Analytics
{
    /// <summary>
    /// Provides external data that is not under the instance's domain
    /// </summary>
    public interface ISGDataProvider
    {
        /// <summary>
        /// The value comes back as object, so callers have to cast it to the type they expect.
        /// </summary>
        object TryGetValue(string key);
    }
}
