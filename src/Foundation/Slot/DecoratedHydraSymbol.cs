/*
 * Draws a HydraSymbol and then its optional decorations over it. A tile-map sprite and a text
 * sprite are each created in the constructor only when their source was given, so every later use
 * checks for null. Clones get fresh sprites built from the same font and tile map, and the
 * displayed text is carried across in CopyInto_Cheap.
 */
namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// A symbol with a decoration drawn over it: a text in a font and/or a tile map, each placed by
    /// an offset rectangle relative to the symbol's centre and scaled with the symbol.
    /// </summary>
    public class DecoratedHydraSymbol : HydraSymbol
    {
        protected PhantomFont pFont_DecoratorText;
        protected PhantomRect pRect_FontOffset;
        protected PhantomTileMap pTileMap_Decorator;
        protected PhantomRect pRect_TileMapOffset;
        protected PhantomSprite pSprite_DecoratorFont;
        protected PhantomSprite pSprite_Decorator;

        public DecoratedHydraSymbol(PhantomFont decoratorFont, PhantomRect fontOffsetRect, PhantomTileMap decoratorTileMap, PhantomRect tileMapOffsetRect,
            int index, AnimatingComposition animation, float width, float height)
            : base(index, animation, width, height)
        {
            pFont_DecoratorText = decoratorFont;
            pRect_FontOffset = fontOffsetRect;
            pTileMap_Decorator = decoratorTileMap;
            pRect_TileMapOffset = tileMapOffsetRect;
            if (pFont_DecoratorText != null)
            {
                pSprite_DecoratorFont = new PhantomSprite();
                // The text sprite starts empty and stays that way until SetText is called.
                pSprite_DecoratorFont.CreateFromText(string.Empty, pFont_DecoratorText);
                // The text's drawing width is limited to the width of the font offset rectangle.
                pSprite_DecoratorFont.SetDrawWithinWidth(pRect_FontOffset.w);
            }
            if (pTileMap_Decorator != null)
            {
                pSprite_Decorator = new PhantomSprite();
                pSprite_Decorator.CreateFromTileMap(pTileMap_Decorator);
            }
        }

        /// <summary>
        /// The tile-map decoration; null when the symbol has none.
        /// </summary>
        public PhantomSprite GetDecoratorSprite()
        {
            return pSprite_Decorator;
        }

        /// <summary>
        /// The text decoration; null when the symbol has no font.
        /// </summary>
        public PhantomSprite GetDecoratorFontSprite()
        {
            return pSprite_DecoratorFont;
        }

        public void SetText(string sText)
        {
            if (pSprite_DecoratorFont != null)
            {
                // Does nothing on a symbol without a font, so callers need not check.
                pSprite_DecoratorFont.SetText(sText);
            }
        }

        protected override HydraSymbol GetNewInstaceOfSymbolForCloning()
        {
            // Builds new sprites instead of sharing this symbol's, so later SetText calls on
            // either copy don't affect the other.
            return new DecoratedHydraSymbol(pFont_DecoratorText, pRect_FontOffset, pTileMap_Decorator, pRect_TileMapOffset,
                iSymbolIndex, pAnimation, fSymbolWidth, fSymbolHeight);
        }

        protected override void CopyInto_Cheap(HydraSymbol pNewSymbol)
        {
            base.CopyInto_Cheap(pNewSymbol);
            DecoratedHydraSymbol decorated = pNewSymbol as DecoratedHydraSymbol;
            // The text is copied only when both symbols are decorated and this one has a font.
            if (decorated != null && pSprite_DecoratorFont != null)
            {
                decorated.SetText(pSprite_DecoratorFont.GetText());
            }
        }

        public override void Draw(RenderTransform trans)
        {
            // The base symbol is drawn first, so the decorations land on top; the text is drawn
            // last and sits above the tile map.
            base.Draw(trans);
            PhantomPoint mid = GetMidPosition();
            if (pSprite_Decorator != null)
            {
                // Places the sprite's middle at the symbol's middle plus the offset rectangle's
                // centre; for example, mid (100,200) with a centre of (0,-30) gives (100,170).
                pSprite_Decorator.SetMidPosition(new PhantomPoint(mid.x + pRect_TileMapOffset.Center().x, mid.y + pRect_TileMapOffset.Center().y));
                pSprite_Decorator.Draw();
            }
            if (pSprite_DecoratorFont != null)
            {
                pSprite_DecoratorFont.SetMidPosition(new PhantomPoint(mid.x + pRect_FontOffset.Center().x, mid.y + pRect_FontOffset.Center().y));
                pSprite_DecoratorFont.Draw();
            }
        }
    }
}
