/*
 * Draws a reel symbol with a credit-value text and an optional decorator sprite on top of the base
 * HydraSymbol. When built as a dimmed symbol, it draws a semi-transparent black overlay instead.
 * The constructor picks one of the two modes once and never switches. A dimmed symbol has no text
 * sprite, offsets or credit text, so the non-dimmed paths in cloning and drawing are guarded by
 * _bIsDimmedSymbol. Draw recomputes every decorator position each frame from the symbol's mid
 * position and the current RenderTransform, through CalcOffsetPositionFromSymbolCenter. Clones are
 * built by GetNewInstaceOfSymbolForCloning and filled by CopyInto_Cheap, which carries the current
 * text and credit value over.
 */
using System;
namespace RENNOTIA.Foundation.Slot.Hydra.RubyLink
{
    //===================================   Ruby Link Decorated Hydra Symbol  ====================================================
    public class RubyLinkDecoratedHydraSymbol : HydraSymbol
    {
        private PhantomTexture _texture_BlackOverlay;
        private bool _bIsDimmedSymbol;
        /// <summary>
        /// When true, Draw shows the text and the decorator sprite even while the base symbol is
        /// hidden; it is set through SetShouldTurnOffSymbolOnly.
        /// </summary>
        private bool _bShouldTurnOffSymbolOnly;
        private PhantomSprite _sprite_BlackOverlay;
        private Int64 lBaseCreditValue;

        protected PhantomFont pFont_DecoratorText;
        protected PhantomSprite pSprite_DecoratorFont;
        protected PhantomRect pRect_FontOffset;

        protected PhantomSprite _sprite_Decorator;
        protected PhantomRect pRect_DecoratorSpriteOffset;

        public RubyLinkDecoratedHydraSymbol(PhantomFont decoratorFont, PhantomRect fontOffsetRect, PhantomSprite decoratorSprite, 
                                                PhantomRect decoratorSpriteOffsetRect, int index, AnimatingComposition animation, float width, float height, 
                                                Int64 creditAmount, PhantomTexture blackOverlay = null, bool isDimmedSymbol = false)
            : base(index, animation, width, height)
        {
            _texture_BlackOverlay = blackOverlay;
            _bIsDimmedSymbol = isDimmedSymbol;
            _bShouldTurnOffSymbolOnly = false;

            if (!_bIsDimmedSymbol)
            {
                pFont_DecoratorText = decoratorFont;
                // Copies the offset rect field by field, so later changes to the caller's rect do
                // not move this symbol's text.
                pRect_FontOffset = new PhantomRect(fontOffsetRect.x, fontOffsetRect.y, fontOffsetRect.w, fontOffsetRect.h);
                pSprite_DecoratorFont = new PhantomSprite();

                if (null != pFont_DecoratorText)
                {
                    // The sprite starts with empty text and is placed with a default
                    // RenderTransform; the real text is set below by SetText, and the position is
                    // recomputed on every Draw.
                    pSprite_DecoratorFont.CreateFromText(string.Empty, pFont_DecoratorText);
                    pSprite_DecoratorFont.SetMidPosition(CalcOffsetPositionFromSymbolCenter(pRect_FontOffset, new RenderTransform()));
                    pSprite_DecoratorFont.SetDrawWithinWidth(pRect_FontOffset.w);
                }

                _sprite_Decorator = decoratorSprite;
                pRect_DecoratorSpriteOffset = new PhantomRect(decoratorSpriteOffsetRect.x, decoratorSpriteOffsetRect.y, decoratorSpriteOffsetRect.w, decoratorSpriteOffsetRect.h);

                BaseCreditValue = creditAmount;
                // SetText runs even when no font was given, because pSprite_DecoratorFont is
                // created either way; for a credit amount of 2500 the text is "2500".
                SetText(BaseCreditValue.ToString());
            }
            else
            {
                _sprite_BlackOverlay = PhantomSpriteFactory.CreateTextureSprite(_texture_BlackOverlay, new PhantomPoint(), 1.0f);
                // Scales the overlay texture to the symbol size: a 128-pixel-wide texture on a
                // 192-wide symbol gets an X scale of 1.5.
                _sprite_BlackOverlay.SetXScale(width / _sprite_BlackOverlay.GetPhantomTexture().GetWidth());
                _sprite_BlackOverlay.SetYScale(height / _sprite_BlackOverlay.GetPhantomTexture().GetHeight());
                _sprite_BlackOverlay.SetFadeLevel(0.75f);
            }
        }

        public Int64 BaseCreditValue
        {
            get { return lBaseCreditValue; }
            set { lBaseCreditValue = value; }
        }
        /// <summary>
        /// Adds the offset rect's centre to the symbol's mid position, then adjusts that point
        /// against the mid position by trans.globalScale through
        /// PhantomUtil.InterpolatePointsGlobally, so the result tracks the transform's scale around
        /// the symbol centre.
        /// </summary>
        private PhantomPoint CalcOffsetPositionFromSymbolCenter(PhantomRect offset, RenderTransform trans)
        {
            PhantomPoint resultPoint = midPosition.Add(offset.Center());

            resultPoint = PhantomUtil.InterpolatePointsGlobally(resultPoint, midPosition, trans.globalScale);

            return resultPoint;
        }

        /// <summary>
        /// The clone gets the same font, decorator sprite object and overlay texture references;
        /// its constructor copies the offset rects again, and its text starts from BaseCreditValue
        /// until CopyInto_Cheap overwrites it.
        /// </summary>
        protected override HydraSymbol GetNewInstaceOfSymbolForCloning()
        {
            return new RubyLinkDecoratedHydraSymbol(pFont_DecoratorText, pRect_FontOffset, _sprite_Decorator, pRect_DecoratorSpriteOffset,
                                                        iSymbolIndex, pAnimation, fSymbolWidth, fSymbolHeight, BaseCreditValue, _texture_BlackOverlay, _bIsDimmedSymbol);
        }

        protected override void CopyInto_Cheap(HydraSymbol pNewSymbol)
        {
            base.CopyInto_Cheap(pNewSymbol);

            // Dimmed symbols have no text sprite, so only the base state is copied for them.
            if (!_bIsDimmedSymbol)
            {
                RubyLinkDecoratedHydraSymbol resultSymbol = pNewSymbol as RubyLinkDecoratedHydraSymbol;
                // Copies the displayed text rather than rebuilding it from BaseCreditValue, so
                // text changed through SetText survives cloning.
                resultSymbol.SetText(pSprite_DecoratorFont.GetText());
                resultSymbol.BaseCreditValue = BaseCreditValue;
                // The clone's text sprite is set to half scale, while the original keeps its own
                // scale.
                resultSymbol.pSprite_DecoratorFont.SetScale(0.5f);
            }
        }

        /// <summary>
        /// Valid only on non-dimmed symbols, because only they have a text sprite.
        /// </summary>
        public void SetText(string sText)
        {
            pSprite_DecoratorFont.SetText(sText);
        }

        public PhantomSprite GetDecoratorSprite()
        {
            return _sprite_Decorator;
        }

        public void SetDecoratorSprite(PhantomSprite sprite)
        {
            _sprite_Decorator = sprite;
        }

        public PhantomSprite GetDecoratorFontSprite()
        {
            return pSprite_DecoratorFont;
        }
        public void SetDecoratorFontSprite(PhantomSprite sprite)
        {
            pSprite_DecoratorFont = sprite;
        }

        public void SetShouldTurnOffSymbolOnly(bool bShouldTurnOffSymbolOnly)
        {
            _bShouldTurnOffSymbolOnly = bShouldTurnOffSymbolOnly;
        }

        public override void Draw(RenderTransform trans)
        {
            base.Draw(trans);

            // The text is drawn while the symbol is visible or while _bShouldTurnOffSymbolOnly is
            // set; the decorator sprite is drawn only in the latter case. Dimmed symbols always
            // fall to the overlay branch.
            if ((bIsSymbolVisible || _bShouldTurnOffSymbolOnly) && !_bIsDimmedSymbol)
            {
                if (null != pSprite_DecoratorFont)
                {
                    pSprite_DecoratorFont.SetMidPosition(CalcOffsetPositionFromSymbolCenter(pRect_FontOffset, trans));
                    pSprite_DecoratorFont.Update();
                    pSprite_DecoratorFont.Draw();
                }

                if (_bShouldTurnOffSymbolOnly)
                {
                    if (null != _sprite_Decorator)
                    {
                        _sprite_Decorator.SetMidPosition(CalcOffsetPositionFromSymbolCenter(pRect_DecoratorSpriteOffset, trans));
                        _sprite_Decorator.Update();
                        _sprite_Decorator.Draw();
                    }
                }
            }
            else
            {
                // Hidden non-dimmed symbols also reach this branch, but they have no overlay
                // sprite, so nothing extra is drawn for them.
                if (null != _sprite_BlackOverlay)
                {
                    _sprite_BlackOverlay.SetMidPosition(CalcOffsetPositionFromSymbolCenter(pRect_FontOffset, trans));
                    _sprite_BlackOverlay.Update();
                    _sprite_BlackOverlay.Draw();
                }
            }
        }
    }
}
