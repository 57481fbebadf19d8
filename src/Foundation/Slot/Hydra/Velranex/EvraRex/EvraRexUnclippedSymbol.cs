/*
 * Draws a reel symbol tinted by a controller sprite's color, optionally inside its own clip
 * rectangle, with a landing animation drawn over it. Draw merges the caller's transform with the
 * controller color, swaps in the special clip rect when asked, draws the base symbol and then the
 * landing sprite, and restores the clip state it found. Clones and cheap copies carry over the
 * clip settings and the controller.
 */
using RENNOTIA.Vegas.Logic;
using Phantom;
using UnityEngine;


namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.EvraRex
{
    /// <summary>
    /// symbol class that can draw itself inside a special clip rect
    /// and draws a landing animation on top of itself.
    /// 
    /// sprite_Controller color is applied to the symbol when drawing.
    /// </summary>
    public class EvraRexUnclippedSymbol : HydraSymbol
    {
        #region PHANTOM SPRITES

        /// <summary>
        /// Null until PlayLandingAnimation supplies a sprite. After that it stays set, and Draw
        /// keeps rendering it.
        /// </summary>
        private PhantomSprite _sprite_LandingAnimation;

        #endregion

        #region CONSTRUCTOR

        public EvraRexUnclippedSymbol(int index, AnimatingComposition animation,
		                    float width, float height, bool bUnclipWidth = false,
							PhantomRect specializedClipRect = new PhantomRect())
                    : base(index, animation, width, height)
        {
            bClipToSpecialClipRect = bUnclipWidth;

            pRect_SpecialClip = specializedClipRect;
        }

        #endregion

        bool bClipToSpecialClipRect;
		PhantomRect pRect_SpecialClip = new PhantomRect();
        /// <summary>
        /// Clones and cheap copies hand this public field on as pSprite_Controller; Draw reads
        /// pSprite_Controller.
        /// </summary>
        public PhantomSprite sprite_Controller;

        #region METHODS: PUBLIC

        public override void Draw(RenderTransform trans)
        {
            // check clip area
            bool wasUsingClipRect = DrawUtils.GetUsingClipRect();
            PhantomRect originalClipRectPx = DrawUtils.GetClipRect();
            
            if (trans != null)
            {
                trans.CopyTo(pRenderTransform);
                // Colors multiply: a caller alpha of 0.5 and a controller alpha of 0.8 draw at
                // 0.4.
                pRenderTransform.color.r *= pSprite_Controller.GetRenderTransform().color.r;
                pRenderTransform.color.g *= pSprite_Controller.GetRenderTransform().color.g;
                pRenderTransform.color.b *= pSprite_Controller.GetRenderTransform().color.b;
                pRenderTransform.color.a *= pSprite_Controller.GetRenderTransform().color.a;
            }
            else
            {
                // Only the color is overwritten, so the rest of pRenderTransform keeps what it
                // held from the previous draw.
                pRenderTransform.color.r = pSprite_Controller.GetRenderTransform().color.r;
                pRenderTransform.color.g = pSprite_Controller.GetRenderTransform().color.g;
                pRenderTransform.color.b = pSprite_Controller.GetRenderTransform().color.b;
                pRenderTransform.color.a = pSprite_Controller.GetRenderTransform().color.a;
            }

			if(bClipToSpecialClipRect)
			{
				DrawUtils.UnSetClipRect();
				DrawUtils.SetClipRect(pRect_SpecialClip);
			}
            
            // draw base symbol
            base.Draw(pRenderTransform);

            // draw landing animation
            if (_sprite_LandingAnimation != null)
            {
                // Updated inside Draw so the animation follows the symbol's position, shares its
                // tint and is clipped like the symbol.
                _sprite_LandingAnimation.SetMidPosition(GetMidPosition());
                _sprite_LandingAnimation.SetModifierRenderTransform(pRenderTransform);
                _sprite_LandingAnimation.Update();
                _sprite_LandingAnimation.Draw();
            }

            // reset clip area
            if ((bIsAnimating && wasUsingClipRect) || bClipToSpecialClipRect)
            {
                if (wasUsingClipRect)
                    DrawUtils.SetClipRect(originalClipRectPx);
                else
                    DrawUtils.UnSetClipRect();
            }
        }

        #endregion

        #region METHODS: PROTECTED

        protected override HydraSymbol GetNewInstaceOfSymbolForCloning()
        {
            EvraRexUnclippedSymbol unclippedSymbol = new EvraRexUnclippedSymbol(
                    iSymbolIndex,
                    pAnimation,
                    fSymbolWidth,
                    fSymbolHeight,
                    bClipToSpecialClipRect,
					pRect_SpecialClip);

            if (sprite_Controller != null)
            {
                unclippedSymbol.pSprite_Controller = sprite_Controller;
            }

            return unclippedSymbol;
        }

        public void PlayLandingAnimation(PhantomSprite sprite)
        {
            if (sprite != null)
            {
                _sprite_LandingAnimation = sprite;
                // Pending actions are cleared and the sprite made fully visible before it starts,
                // then the symbol is marked dirty.
                _sprite_LandingAnimation.ClearActionsQueue();
                _sprite_LandingAnimation.SetFadeLevel(1);
                _sprite_LandingAnimation.StartAnimation();
                SetSymbolAsDirty();
            }
        }

        public void StopLandingAnimation()
        {
            if (_sprite_LandingAnimation != null)
            {
                _sprite_LandingAnimation.ClearActionsQueue();
                _sprite_LandingAnimation.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0, 500f);
            }
        }

        protected override void  CopyInto_Expensive(HydraSymbol newSymbol)
        {
            base.CopyInto_Expensive(newSymbol);
            // Loops over the length of this symbol's overlay list and sets the copy's matching
            // overlay sprites to fade level 0.
            for (int i = 0; i < pList_PersistentOverlayAnimations.Size(); ++i)
            {
                newSymbol.GetOverlayPersistentAnimationSprites().At(i).SetFadeLevel(0);
            }
        }

        protected override void CopyInto_Cheap(HydraSymbol pNewSymbol)
        {
            base.CopyInto_Cheap(pNewSymbol);
            if (sprite_Controller != null)
            {
                pNewSymbol.pSprite_Controller = sprite_Controller;
            }
        }

        #endregion
    }
}
