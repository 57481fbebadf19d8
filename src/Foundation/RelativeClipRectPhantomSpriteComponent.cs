namespace RENNOTIA.Foundation
{
    /// <summary>
    /// Clips the sprite's drawing to a rect of the given size centred on the sprite's mid
    /// position, so the clip follows the sprite wherever it is moved (unlike
    /// <see cref="GlobalClipRectPhantomSpriteComponent"/>, whose rect is fixed on the screen).
    /// </summary>
    public class RelativeClipRectPhantomSpriteComponent : IPhantomSpriteComponent, System.IEquatable<IPhantomSpriteComponent>
    {
        private float fWidth;
        private float fHeight;
        public RelativeClipRectPhantomSpriteComponent(float fWidth, float fHeight)
        {
            this.fWidth = fWidth;
            this.fHeight = fHeight;
        }
        #region IPhantomSpriteComponent
        public void Update(PhantomSprite sprite) { }
        /// <summary>
        /// Pushes a clip rect that PostDraw pops, so every PreDraw must be matched by a PostDraw.
        /// </summary>
        public void PreDraw(PhantomSprite sprite)
        {
            PhantomPoint pMid = sprite.GetMidPosition();
            DrawUtils.AddClipRect(new PhantomRect(pMid.x - fWidth / 2, pMid.y - fHeight / 2, fWidth, fHeight));
        }
        public void PostDraw(PhantomSprite sprite)
        {
            DrawUtils.RemoveLastClipRectAdded();
        }
        public IPhantomSpriteComponent Clone(PhantomSprite sprite)
        {
            return new RelativeClipRectPhantomSpriteComponent(fWidth, fHeight);
        }
        public void NullPointers(PhantomSprite sprite) { }
        #endregion
        #region IEquatable
        /// <summary>
        /// Equal when the other component is of this type with the same size.
        /// </summary>
        public bool Equals(IPhantomSpriteComponent component)
        {
            RelativeClipRectPhantomSpriteComponent other = component as RelativeClipRectPhantomSpriteComponent;
            return other != null && other.fWidth == fWidth && other.fHeight == fHeight;
        }
        #endregion
    }
}
