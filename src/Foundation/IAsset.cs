/*
 * Drawable asset contract: clone into an asset pool, compare, release, animate with looping and a
 * duration, and update or draw at x, y with an optional render transform.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Foundation
{
    public interface IAsset
    {
        IAsset CloneAsset( AssetPool assetPool_OwnedPool );
        bool EqualsAsset( IAsset asset_Other );
        void ReleaseAsset();
        void StartAnimating();
        void StopAnimating();
        float GetAssetDuration();
        void SetLoops( bool bLoops );
        void UpdateAsset( float x, float y );
        void DrawAsset( float x, float y, RenderTransform renderTransform_Transform = null );
    }
}
