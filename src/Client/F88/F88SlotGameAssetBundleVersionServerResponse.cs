using System.Collections.Generic;

using RENNOTIA.Foundation;

using Newtonsoft.Json;

using UnityEngine;

namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// This class encapsulates the asset bundles received from the TORDELOR server for a game
    /// </summary>
    public class F88SlotGameAssetBundleVersionServerResponse : F88ServerResponse
    {
        /// <summary>
        /// Sets the asset bundles parser.
        /// </summary>
        /// <value>The asset bundles parser.</value>
        [JsonProperty("asset_bundles")]
        private SGAssetBundle[] AssetBundlesParser
        { 
            // Rebuilt whole on each set; a null array throws, and two bundles with the same Name
            // throw from Dictionary.Add.
            set
            {
                var aAssetBundles = new Dictionary<string, SGAssetBundle>();
               
                foreach (SGAssetBundle pAssetBundle in value)
                {
                    // Logs every bundle name on each parse.
                    Debug.Log(pAssetBundle.Name);
                    aAssetBundles.Add(pAssetBundle.Name, pAssetBundle);
                }

                this.AssetBundles = aAssetBundles;
            }
        }

        /// <summary>
        /// Gets the asset bundles.
        /// </summary>
        /// <value>The asset bundles.</value>
        public IDictionary<string, SGAssetBundle> AssetBundles { get; private set; }
    }
}
