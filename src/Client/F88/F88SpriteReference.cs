/*
 * A manifest scriptable object that holds one texture reference in its public Texture field.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class F88SpriteReference : SGAssetManifestScriptableObject
    {
        public Texture2D Texture;

        public F88SpriteReference() {}
    }
}
