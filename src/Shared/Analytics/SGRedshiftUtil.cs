/*
 * Asset names for the Redshift configuration files.
 */
namespace RENNOTIA.Shared.Analytics
{
    public static class SGRedshiftUtil
    {
        public static readonly string ConfigurationResourcesAssetName = "RedshiftConfiguration";
        
        /// <summary>
        /// Matches the default fileName in SGRedshiftEventConfiguration's CreateAssetMenu.
        /// </summary>
        public static readonly string EventConfiguration = "SGRedshiftEventConfiguration";
    }
}
