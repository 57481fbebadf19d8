namespace RENNOTIA.Foundation
{
    /// <summary>
    /// Who clears an on-demand asset's cache.
    /// </summary>
    public enum OnDemandClearSettings
    {
        SystemControlled,
    }
}
