/*
 * Wraps a clip rectangle as a sprite component. PreDraw pushes the rectangle onto DrawUtils' clip
 * list and PostDraw removes the last one added, so the sprite's drawing between them is clipped.
 * The two calls must stay paired, or clips from other sprites would be popped.
 */
namespace RENNOTIA.Foundation
{
    public class GlobalClipRectPhantomSpriteComponent : IPhantomSpriteComponent, System.IEquatable<IPhantomSpriteComponent>
    {
        private PhantomRect _rect_ClipGlobal = default(PhantomRect);
        public GlobalClipRectPhantomSpriteComponent(PhantomRect rect) { rect_ClipGlobal = rect; }
        public PhantomRect rect_ClipGlobal
        {
            get { return _rect_ClipGlobal; }
            // The setter copies the four values into the stored struct through Init rather than
            // replacing the field. The constructor also assigns through this setter.
            set { _rect_ClipGlobal.Init(value.x, value.y, value.w, value.h); }
        }
        #region IPhantomSpriteComponent
        public void Update(PhantomSprite sprite) { }
        public void PreDraw(PhantomSprite sprite)
        {
            DrawUtils.AddClipRect(rect_ClipGlobal);
        }
        public void PostDraw(PhantomSprite sprite)
        {
            DrawUtils.RemoveLastClipRectAdded();
        }
        public IPhantomSpriteComponent Clone(PhantomSprite sprite)
        {
            GlobalClipRectPhantomSpriteComponent Comp = new GlobalClipRectPhantomSpriteComponent(_rect_ClipGlobal);
            return Comp;
        }
        public void NullPointers(PhantomSprite sprite) { }
        #endregion
        #region IEquatable
        /// <summary>
        /// Equal only to another clip component whose rectangle IsSame as this one. Any other
        /// component type is unequal.
        /// </summary>
        public bool Equals(IPhantomSpriteComponent component)
        {
            if (component is GlobalClipRectPhantomSpriteComponent)
            {
                return (component as GlobalClipRectPhantomSpriteComponent).rect_ClipGlobal.IsSame(rect_ClipGlobal);
            }
            return false;
        }
        #endregion
    }
}
