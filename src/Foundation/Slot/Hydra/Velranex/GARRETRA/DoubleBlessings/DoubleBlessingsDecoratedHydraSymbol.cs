/*
 * A reel symbol that can draw two extra sprites on top of its base drawing. The background sprite
 * is always created and starts fully faded out. The decorator sprite exists only when the related
 * id is not -1, and it sits at an offset from the symbol's centre. Draw renders the base symbol,
 * then the background sprite, then the decorator, which is re-placed for the current transform on
 * every frame. The payline renderer takes the background sprite through its getter and queues
 * fades on it, and this class's Draw then shows the result.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.DoubleBlessings
{
    public class DoubleBlessingsDecoratedHydraSymbol : HydraSymbol
    {
        private PhantomSprite sprite_DecoratedSymbol;

        private PhantomTexture texture_DecoratedSymbol;

        private PhantomSprite sprite_DecoratedSymbolBG;
        private PhantomTexture texture_DecoratedSymbolBG;

        private PhantomRect rect_DecoratedSymbolOffset;

        /// <summary>
        /// A value of -1 means there is no decorator, so the decorator sprite and texture are never
        /// created.
        /// </summary>
        private int iRelatedSymbolId = -1;
        #region -- Constructor
        /// <summary>
        //  Initializes a new instance of the <see cref="DoubleBlessingsDecoratedHydraSymbol"/> class.
        /// </summary> 
        public DoubleBlessingsDecoratedHydraSymbol(PhantomTexture _texture_DecoratedSymbolBG, PhantomTexture _texture_DecoratedSymbol,
            PhantomRect _rect_DecoratedSymbolOffset, 
            int _iRelatedSymbolId, int index, AnimatingComposition animation, float width, float height)
            : base(index, animation, width, height)
        {
            {
                sprite_DecoratedSymbolBG = new PhantomSprite();
                texture_DecoratedSymbolBG = _texture_DecoratedSymbolBG;
                sprite_DecoratedSymbolBG.CreateFromPhantomTexture(texture_DecoratedSymbolBG);
                // The sprite is drawn on every frame from Draw, so its fade level alone decides
                // whether it shows. Faded fades queued by the payline renderer are what make it
                // flash.
                sprite_DecoratedSymbolBG.SetFadeLevel(0.0f);
            }

            if (_iRelatedSymbolId != -1)
            {
                sprite_DecoratedSymbol = new PhantomSprite();
                texture_DecoratedSymbol = _texture_DecoratedSymbol;
                sprite_DecoratedSymbol.CreateFromPhantomTexture(texture_DecoratedSymbol);

                iRelatedSymbolId = _iRelatedSymbolId;
                // The offset is stored so that Draw can recompute the decorator's position for
                // each transform, and so that clones are rebuilt with the same offset.
                rect_DecoratedSymbolOffset = new PhantomRect(
                    _rect_DecoratedSymbolOffset.x, 
                    _rect_DecoratedSymbolOffset.y,
                    _rect_DecoratedSymbolOffset.w, 
                    _rect_DecoratedSymbolOffset.h);

                sprite_DecoratedSymbol.SetMidPosition(CalcOffsetPositionFromSymbolCenter(rect_DecoratedSymbolOffset, new RenderTransform()));
            }
        }
        #endregion -- Constructor

        #region -- PrivateMethods
        private PhantomPoint CalcOffsetPositionFromSymbolCenter(PhantomRect offset, RenderTransform trans)
        {
            // The centre of the offset rect is added to the symbol's mid position. For example, a
            // mid of (100,100) and an offset centre of (20,-10) give (120,90). That point and the
            // mid position then go to InterpolatePointsGlobally with the global scale.
            PhantomPoint offsetPos = this.midPosition.Add(offset.Center());
            offsetPos = PhantomUtil.InterpolatePointsGlobally(offsetPos, this.midPosition, trans.globalScale);
            return offsetPos;
        }
        #endregion -- PrivateMethods

        #region -- PublicMethods/Properties
        public int GetRelatedSymbolId()
        {
            return iRelatedSymbolId;
        }

        public PhantomSprite GetDecoratorSprite()
        {
            return sprite_DecoratedSymbol;
        }

        public PhantomSprite GetDecoratorSpriteBG()
        {
            return sprite_DecoratedSymbolBG;
        }

        public PhantomPoint GetDecoratorMidPosition()
        {
            return this.sprite_DecoratedSymbol.GetMidPosition();
        }

        protected override HydraSymbol GetNewInstaceOfSymbolForCloning()
        {
            // The clone goes back through the constructor. A clone of an undecorated symbol passes
            // id -1, so its null decorator texture is never used.
            return new DoubleBlessingsDecoratedHydraSymbol(this.texture_DecoratedSymbolBG, this.texture_DecoratedSymbol,
                this.rect_DecoratedSymbolOffset,
                this.iRelatedSymbolId, this.iSymbolIndex, this.pAnimation, this.fSymbolWidth, this.fSymbolHeight);
        }

        public override void Draw(RenderTransform trans)
        {
            base.Draw(trans);
            {
                this.sprite_DecoratedSymbolBG.SetScale(trans.globalScale);
                this.sprite_DecoratedSymbolBG.Update();
                this.sprite_DecoratedSymbolBG.Draw();
            }

            // The background sprite is drawn whatever the visibility. The decorator is drawn only
            // when the symbol is visible and a decorator exists.
            if (bIsSymbolVisible && iRelatedSymbolId != -1)
            {
                this.sprite_DecoratedSymbol.SetMidPosition(
                    CalcOffsetPositionFromSymbolCenter(this.rect_DecoratedSymbolOffset, trans));
                this.sprite_DecoratedSymbol.SetScale(trans.globalScale);

                this.sprite_DecoratedSymbol.Update();
                this.sprite_DecoratedSymbol.Draw();
            }
        }
        #endregion -- PublicMethods/Properties
    }
}
