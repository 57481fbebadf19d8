/*
 * Component added to each instantiated asset copy. While Asset is set, it pushes the asset's
 * instance count on Awake and pops it on OnDestroy, tying the count to the copy's lifetime.
 */
using UnityEngine;

namespace RENNOTIA.Client
{
	public class SGAssetServiceAssetInstance : SGMonoBehaviour, ISGAssetObject
	{
		#region Properties
		public SGAsset Asset{ get; set; }
		#endregion



		#region Unity Callbacks
		protected void Awake()
		{
			this.PushReferenceCount();
		}
		protected virtual void OnDestroy()
		{
			this.PopReferenceCount();
		}
		#endregion


		#region Public Functions
		public void PushReferenceCount()
		{
			if (this.Asset != null)
			{
				this.Asset.PushInstanceCount(this);
			}
		}
		public void PopReferenceCount()
		{
			if (this.Asset != null)
			{
				this.Asset.PopInstanceCount(this);
			}
		}

		#endregion
	}

}
