/*
 * Supplies the names, local cache paths and download URLs of the client and slot asset manifests.
 * Every property is worked out again on each read from the game settings of the shared F88Client
 * instance, so nothing is cached here and a settings change shows up on the next access.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class F88AssetServiceManifestRequest : SGAsyncRequest, ISGAssetServiceManifestRequest
    {
        protected IF88Client Client
        {
            get
            {
                return F88Client.Instance;
            }
        }

        public string ClientManifestCachePath
        {
            get
            {
                return SGAssetBundleService.GetClientCachePath(ClientManifestName);
            }
        }

        public string ClientManifestName
        {
            get
            {
                return Client.GameSettings.ClientManifestFilename;
            }
        }

        public string ClientManifestUrl
        {
            get
            {
                // The URL joins the base asset URI and the manifest filename with exactly one
                // slash, so a URI that already ends in a slash gives a double slash.
                return Client.GameSettings.ClientAssetURI + "/" + ClientManifestName;
            }
        }

        public string SlotManifestCachePath
        {
            get
            {
                return SGAssetBundleService.GetSlotCachePath(SlotManifestName);
            }
        }

        public string SlotManifestName
        {
            get
            {
                return Client.GameSettings.SlotManifestFilename;
            }
        }

        public string SlotManifestUrl
        {
            get
            {
                return Client.GameSettings.SlotAssetURI + "/" + SlotManifestName;
            }
        }    
    }
}
