using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// A pool of clones of one asset, so the same art can play in several places at once: an
    /// asset handed out is busy until it is released back (IAsset.ReleaseAsset), and the pool
    /// grows when every clone is busy.
    /// </summary>
    public class AssetPool
    {
        private readonly IAsset pAsset_Original;
        private readonly Stack<IAsset> pStack_Available = new Stack<IAsset>();

        public AssetPool(IAsset asset, int iInitialSize)
        {
            pAsset_Original = asset;
            for (int i = 0; i < iInitialSize; i++)
            {
                pStack_Available.Push(asset.CloneAsset(this));
            }
        }

        /// <summary>
        /// A clone free to use; a new one when all are busy.
        /// </summary>
        public IAsset GetAvailableAsset()
        {
            return pStack_Available.Count > 0 ? pStack_Available.Pop() : pAsset_Original.CloneAsset(this);
        }

        /// <summary>
        /// Takes a clone back once its user is done with it.
        /// </summary>
        public void ReleaseAsset(IAsset asset)
        {
            if (asset != null && !pStack_Available.Contains(asset))
            {
                pStack_Available.Push(asset);
            }
        }
    }
}
