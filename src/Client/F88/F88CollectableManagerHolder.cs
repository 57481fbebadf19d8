/*
 * Serializable asset-manifest object that holds two collectible sprite prefabs and a 2D offset for
 * collectibles.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot;
namespace RENNOTIA.Client.F88
{
    [System.Serializable]
    public class F88CollectableManagerHolder : SGAssetManifestScriptableObject
    {
        public F88PhantomCollectibleSprite RenderablePrefab;
        public F88UICollectibleSprite CollectablePrefab;
        public Vector2 CollectibleOffset;
    }
}
