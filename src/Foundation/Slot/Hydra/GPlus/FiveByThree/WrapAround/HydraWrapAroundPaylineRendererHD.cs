/*
 * Draws the HD wrap-around win boxes and a single set of reel highlight overlays for a payline
 * renderer. QueueCreateBox builds each winning symbol's box as an outer sprite and a tinted inner
 * sprite and adds both to the inherited paybox list. Reel highlights use three shared sprites:
 * SetReelHighlightAssets builds them, CreateReelOverlay moves and shows them on one reel, Reset
 * hides them, and RenderReelPlateLayer updates and draws them. Each overlay is a single sprite, so
 * highlighting another reel moves it rather than adding a second one.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.WrapAround
{
    public class HydraWrapAroundPaylineRendererHD : HydraWrapAroundPaylineRenderer
    {
        protected PhantomSprite pSprite_ReelColorFlashOverlay;
        protected PhantomSprite pSprite_ReelOuterOverlay;

        /// <summary>
        /// Normalized center point (0.5, 0.5) passed to the sprite factory when the AE overlay
        /// sprites are created.
        /// </summary>
        PhantomPoint pMid;

        public HydraWrapAroundPaylineRendererHD(PhantomTexture paylineDrawable,
                                        PhantomTexture payboxInner,
                                        PhantomTexture payboxOuter)
            : base(paylineDrawable, payboxInner, payboxOuter)
        {
            pMid = new PhantomPoint(0.5f, 0.5f);

            // These plain sprites keep the overlay fields non-null until SetReelHighlightAssets
            // replaces them, so Reset and RenderReelPlateLayer can run before it.
            pSprite_ReelColorFlashOverlay = new PhantomSprite();
            pSprite_ReelOuterOverlay = new PhantomSprite();
        }

        protected override PhantomRect GetRectForReel(int iReelID)
        {
            // Box and payline positions use coordinate entries offset by 5: reel 0 reads entry 5
            // and reel 4 reads entry 9, the same rects the game uses for its reels.
            return cl_HydraWrapAround.GetRect(5 + iReelID);
        }

        protected virtual PhantomRect GetRectForReelAnimation(int iReelID)
        {
            // Highlight overlays use the unoffset entries, so reel 2 reads entry 2, a different
            // rect from the reel's own entry 7.
            return cl_HydraWrapAround.GetRect(iReelID);
        }

        public override void QueueCreateBox(float fTime, int iReelID, HydraSymbol pSymbol, PhantomColor color, float fDuration)
        {
            // Both boxes start at (-1, -1) and are queued to move onto their target at fTime +
            // fDuration, while their fade-in starts at fTime and lasts fDuration.
            PhantomPoint offscreenPoint = new PhantomPoint(-1, -1);

            PhantomSprite sprOuterBox = new PhantomSprite();
			PhantomSprite sprInnerBox = new PhantomSprite();

            sprOuterBox.SetMidPosition(offscreenPoint);
            sprInnerBox.SetMidPosition(offscreenPoint);

            // The expanding feature's symbol gets the expanding textures centered on the whole
            // reel; any other symbol gets the normal boxes centered on the symbol itself.
            if (bExpandingEnabled && pSymbol.GetIndex() == iExpandingSymbolType)
            {
                sprOuterBox.CreateFromPhantomTexture(pTexture_ExpandPayboxOuter);
                sprInnerBox.CreateFromPhantomTexture(pTexture_ExpandPayboxInner);

                sprOuterBox.QueueMove(fTime + fDuration, offscreenPoint, GetRectForReel(iReelID).Center());
                sprInnerBox.QueueMove(fTime + fDuration, offscreenPoint, GetRectForReel(iReelID).Center());
            }
            else
            {
                sprOuterBox.CreateFromPhantomTexture(pTexture_PayBoxOuter);
                sprInnerBox.CreateFromPhantomTexture(pTexture_Paybox);

                sprOuterBox.QueueMove(fTime + fDuration, offscreenPoint, pSymbol.GetMidPosition());
                sprInnerBox.QueueMove(fTime + fDuration, offscreenPoint, pSymbol.GetMidPosition());
            }

            sprOuterBox.SetFadeLevel(0);
			sprOuterBox.QueueFade(fTime, 0, 1, fDuration);

            pSpriteList_Payboxes.Add(sprOuterBox);

        
			// Only the inner box takes the payline color; the outer box keeps its texture's
			// colors.
			sprInnerBox.SetColor(color);
			sprInnerBox.SetFadeLevel(0);
			sprInnerBox.QueueFade(fTime, 0, 1, fDuration);

			pSpriteList_Payboxes.Add(sprInnerBox);
            
        }

        #region reel highlight stuff

        public virtual void SetReelHighlightAssets(PhantomTexture pTexture_InnerColor, AnimatingAEComposition pAeComp_ReelOuterStokeOverlay, AnimatingAEComposition pAeComp_ReelColorFlash)
        {
            pTexture_ReelInnerColorOverlay = pTexture_InnerColor;
            // Both AE overlays are created around the shared center point; CreateReelOverlay later
            // moves them onto a reel and shows them.
            pSprite_ReelOuterOverlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAeComp_ReelOuterStokeOverlay, pMid, 0);
            pSprite_ReelColorFlashOverlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAeComp_ReelColorFlash, pMid, 0);

            pSprite_ReelInnerColorOverlay.CreateFromPhantomTexture(pTexture_ReelInnerColorOverlay);
            pSprite_ReelInnerColorOverlay.SetFadeLevel(0);
        }


        public override void Reset()
        {
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

            base.Reset();

            if (pSprite_ReelOuterOverlay != null)
            {
                pSprite_ReelOuterOverlay.ClearActionsQueue();
                pSprite_ReelOuterOverlay.SetFadeLevel(0);
            }

            if (pTexture_ReelInnerColorOverlay != null)
            {
                pSprite_ReelInnerColorOverlay.ClearActionsQueue();
                pSprite_ReelInnerColorOverlay.SetFadeLevel(0);
            }


            if (pSprite_ReelColorFlashOverlay != null)
            {
                pSprite_ReelColorFlashOverlay.ClearActionsQueue();
                // The queue is cleared first, so this stop, queued at the current time, is the
                // only pending action on the flash.
                pSprite_ReelColorFlashOverlay.QueueStopAnimation(fCurrentTime);
                pSprite_ReelColorFlashOverlay.SetFadeLevel(0);
            }
        }


        protected override void CreateReelOverlay(int iReelID, PhantomColor color)
        {
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

            if (pSprite_ReelOuterOverlay != null)
            {
                pSprite_ReelOuterOverlay.SetFadeLevel(1);
                pSprite_ReelOuterOverlay.SetMidPosition(GetRectForReelAnimation(iReelID).Center());
            }

            if (pTexture_ReelInnerColorOverlay != null)
            {
                pSprite_ReelInnerColorOverlay.SetFadeLevel(1);
                // The inner overlay is tinted with the color passed in for this reel.
                pSprite_ReelInnerColorOverlay.SetColor(color);
                pSprite_ReelInnerColorOverlay.SetMidPosition(GetRectForReelAnimation(iReelID).Center());
            }

            if (pSprite_ReelColorFlashOverlay != null)
            {
                pSprite_ReelColorFlashOverlay.SetFadeLevel(1);
                pSprite_ReelColorFlashOverlay.SetMidPosition(GetRectForReelAnimation(iReelID).Center());
                // Only the flash animation is restarted on each call; the outer stroke and inner
                // color overlays are just shown and moved.
                pSprite_ReelColorFlashOverlay.QueueStartAnimation(fCurrentTime);
            }
        }


        public override void RenderReelPlateLayer()
        {
            if (pSprite_ReelOuterOverlay != null)
            {
                // Each overlay is updated right before it is drawn, so fades and starts queued by
                // CreateReelOverlay or Reset take effect this frame; the draw order is outer
                // stroke, inner color, then flash.
                pSprite_ReelOuterOverlay.Update();
                pSprite_ReelOuterOverlay.Draw();
            }

            if (pTexture_ReelInnerColorOverlay != null)
            {
                pSprite_ReelInnerColorOverlay.Update();
                pSprite_ReelInnerColorOverlay.Draw();
            }

            if (pSprite_ReelColorFlashOverlay != null)
            {
                pSprite_ReelColorFlashOverlay.Update();
                pSprite_ReelColorFlashOverlay.Draw();
            }


        }

        #endregion


    }
}
