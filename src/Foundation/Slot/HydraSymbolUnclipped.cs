/*
 * A symbol that can draw outside the reel's clip rectangle. While animating it lifts any active
 * clip, or, when it is built with bUnclipWidth, it draws inside its own special rectangle;
 * afterwards it puts the previous clip state back.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    public class HydraSymbolUnclipped : HydraSymbol
    {
        private bool bClipToSpecialClipRect = false;
        private PhantomRect pRect_SpecialClip = new PhantomRect();

        /// <summary>
        /// new PhantomRect() is only allowed as a default value because PhantomRect is a value
        /// type, so the rectangle is stored as a copy.
        /// </summary>
        public HydraSymbolUnclipped(int index, AnimatingComposition animation, float width, float height, bool bUnclipWidth = false, PhantomRect specializedClipRect = new PhantomRect())
            : base(index, animation, width, height)
        {
            bClipToSpecialClipRect = bUnclipWidth;
            pRect_SpecialClip = specializedClipRect;
        }

        public override void Draw(RenderTransform trans)
        {
            // We need to unclip what we are drawing
            bool bIsClipping = DrawUtils.GetUsingClipRect();
            // The clip state is captured before any change so that it can be restored after
            // base.Draw.
            PhantomRect oldClipRect = DrawUtils.GetClipRect();

            if (bClipToSpecialClipRect)
            {
                DrawUtils.SetClipRect(pRect_SpecialClip);
            }
            else if (bIsAnimating && bIsClipping)
            {
                DrawUtils.UnSetClipRect();
            }

            base.Draw(trans);

            // Restores only when one of the branches above changed the clip. An active clip is put
            // back as it was; otherwise the clip set for the special rectangle is removed.
            if ((bIsAnimating && bIsClipping) ||
                bClipToSpecialClipRect)
            {
                if (bIsClipping)
                    DrawUtils.SetClipRect(oldClipRect);
                else
                    DrawUtils.UnSetClipRect();
            }
        }

        protected override HydraSymbol GetNewInstaceOfSymbolForCloning()
        {
            // Clones carry the same clip flag and rectangle, and share the animation reference
            // with the original.
            HydraSymbol newSymbol = new HydraSymbolUnclipped(
                iSymbolIndex,
                pAnimation,
                fSymbolWidth,
                fSymbolHeight,
                bClipToSpecialClipRect,
                pRect_SpecialClip);

            return newSymbol;
        }
    }
}
