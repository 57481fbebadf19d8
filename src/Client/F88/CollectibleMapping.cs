/*
 * An asset manifest that holds two collectible prefab references, one for the large form and one
 * for the small form.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
  public class CollectibleMapping : SGAssetManifestScriptableObject
  {
    [SerializeField]
    public BaseCollectible LargePrefab;

    [SerializeField]
    public BaseCollectible SmallPrefab;
  }
}
