/*
 * A sprite component whose update and draw hooks do nothing. Its only work is in NullPointers,
 * which walks the layers of the sprite's AE comp and calls nullPointers on each layer's
 * replacement sprite.
 */
namespace RENNOTIA.Foundation
{
    public class NullAttachLayersOnPhantomSpriteComponent : IPhantomSpriteComponent, System.IEquatable<IPhantomSpriteComponent>
    {
        public NullAttachLayersOnPhantomSpriteComponent()
        {

        }
        #region IPhantomSpriteComponent
        public IPhantomSpriteComponent Clone(PhantomSprite sprite)
        {
            NullAttachLayersOnPhantomSpriteComponent Comp = new NullAttachLayersOnPhantomSpriteComponent();
            return Comp;
        }
        #endregion
        #region IEquatable
        /// <summary>
        /// Any two instances are equal because the component carries no state. For the same reason,
        /// Clone returns a fresh empty instance.
        /// </summary>
        public bool Equals(IPhantomSpriteComponent component)
        {
            if (component is NullAttachLayersOnPhantomSpriteComponent)
            {
                return true;
            }
            return false;
        }
        #endregion

        public void NullPointers(PhantomSprite sprite)
        {
            // Returns without work when the sprite has no comp or the comp has no layer list.
            // Layers without a replacement sprite are skipped.
            if (sprite.GetAEComp() != null && sprite.GetAEComp().GetLayers() != null)
            {
                foreach (PhantomAfterEffectsLayer layer in sprite.GetAEComp().GetLayers())
                {
                    if (layer.GetReplacementSprite() != null)
                    {
                        layer.GetReplacementSprite().nullPointers();
                    }
                }
            }
        }

        public void PostDraw(PhantomSprite sprite)
        {
        }

        public void PreDraw(PhantomSprite sprite)
        {
        }

        public void Update(PhantomSprite sprite)
        {
        }
    }
}
