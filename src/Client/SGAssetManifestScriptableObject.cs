/*
 * Base for scriptable-object assets that forward reference-count pushes and pops to the SGAsset
 * the load service assigns them; both calls do nothing until an asset is set.
 */
using UnityEngine;
using Newtonsoft.Json;


namespace RENNOTIA.Client
{
	public abstract class SGAssetManifestScriptableObject : ScriptableObject, ISGAssetObject
    {	
		#region Prperties
        public SGAsset Asset { get; set; }
		#endregion



		#region Public Functions
		public void PushReferenceCount()
		{
			if (this.Asset != null)
			{
				this.Asset.PushReferenceCount();
			}
		}
		public void PopReferenceCount()
		{
			if (this.Asset != null)
			{
				this.Asset.PopReferenceCount();
			}
		}
		#endregion
	}
}
