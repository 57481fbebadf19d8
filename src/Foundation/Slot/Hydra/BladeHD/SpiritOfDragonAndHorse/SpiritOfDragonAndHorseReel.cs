/*
 * Reel that replaces symbol drawing for this game. Each symbol gets a fade alpha from the reel's
 * fade timer, is moved by the current spin offset, is clipped to a rect scaled to match the symbol
 * transform, and is drawn only in the layer pass it belongs to. While the transition-in flag is
 * set, the first and last symbol slots are not drawn at all. The flag comes from
 * SetIsDoingTransinAnimation, which the reel set calls on every reel.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.SpiritOfDragonAndHorse
{
    using UnityEngine;

    using RENNOTIA;
    using RENNOTIA.Foundation;
    using RENNOTIA.Foundation.FeatureManager;
    using RENNOTIA.Foundation.Slot;
    using RENNOTIA.Foundation.StateManger;
    using RENNOTIA.Streamliner.Phantom;

    using PhantomTransform = RENNOTIA.Foundation.RenderTransform;

    public class SpiritOfDragonAndHorseReel : HydraSlotReel
    {
        /// <summary>
        /// When true, RenderSymbols leaves out the first and last entries of slotSymbolTypes.
        /// </summary>
        protected bool isDoingTransinAnimation;

        public SpiritOfDragonAndHorseReel(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn)
            : base(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn, true)
        {

        }

        /// <summary>
        /// bSecondLayer selects both the clip rect used and which symbols are drawn, so a false
        /// pass and a true pass split the symbols by DoesSymbolRenderOnSecondLayer.
        /// </summary>
        public override void RenderSymbols(bool bSecondLayer)
        {
            int i = 0;
            float x = 0.0f;
            float y = 0.0f;

            PhantomTransform transform = this.renderTrans_Symbols;

            for (i = 0; i < this.slotSymbolTypes.Length; i++)
            {
                // Skipped slots are neither repositioned nor drawn, and do not update the stored
                // clip rect.
                if (this.isDoingTransinAnimation && (i == 0 || i == this.slotSymbolTypes.Length - 1))
                {
                    continue;
                }
                else
                {
                    // Only render attach if alpha is above zero.
                    if (iFadeState == ReelFadeStates.NO_FADING)
                    {
                        continue;
                    }

                    // If we are in any fading state, calculate the alpha based on time elapsed.
                    if (this.iFadeState == ReelFadeStates.FADE_IN)
                    {
                        // Alpha is the elapsed fraction of the fade, e.g. 250 ms elapsed of a 500
                        // ms fade gives 0.5; fading out the same moment also gives 0.5.
                        transform.color.a = (PhantomUtil.PhantomGetTimeMS() - this.fFadeTimer) / this.fFadeLength;
                    }
                    else if (this.iFadeState == ReelFadeStates.FADE_OUT)
                    {
                        transform.color.a = 1.0f - (PhantomUtil.PhantomGetTimeMS() - this.fFadeTimer) / this.fFadeLength;
                    }
                    else
                    {
                        transform.color.a = 1.0f;
                    }

                    // Make sure it is within the bounds of [0.0, 1.0]
                    if (transform.color.a > 1.0f)
                    {
                        // Past the fade length a fade in gives more than 1 and a fade out less
                        // than 0, so both ends are clamped.
                        transform.color.a = 1.0f;
                    }
                    else
                    {
                        if (transform.color.a < 0.0f)
                        {
                            transform.color.a = 0.0f;
                        }
                    }

                    PhantomPoint vPoint = GetSymbolMidPosition(i);

                    x = vPoint.x;
                    // The spin offset is added here so symbols follow the reel's scroll.
                    y = vPoint.y + this.fCurrentYOffset;

                    // Starts from the stored rect on every symbol, so scaling is never applied
                    // twice.
                    PhantomRect clipRect = bSecondLayer ? this.prSecondLayerClipRect_Stored : this.prClipRect_Stored;

                    // Scaling check.
                    if (this.renderTrans_Symbols.globalScale != 1.0f ||
                        this.renderTrans_Symbols.xScale != 1.0f ||
                        this.renderTrans_Symbols.yScale != 1.0f)
                    {
                        // Global scale is applied first, then x and y scales, each about the same
                        // centre point.
                        clipRect = PhantomUtil.GetGlobalScaledRect(clipRect, this.pPoint_CenterPointMinPos, this.renderTrans_Symbols.globalScale);

                        if (this.renderTrans_Symbols.xScale != 1.0f)
                        {
                            clipRect = PhantomUtil.GetXScaledRect(clipRect, this.pPoint_CenterPointMinPos, this.renderTrans_Symbols.xScale);
                        }

                        if (this.renderTrans_Symbols.yScale != 1.0f)
                        {
                            clipRect = PhantomUtil.GetYScaledRect(clipRect, this.pPoint_CenterPointMinPos, this.renderTrans_Symbols.yScale);
                        }
                    }

                    // Set the symbol position since there is a new offset for spin in
                    this.slotSymbols[i].SetMidPosition(new PhantomPoint(x, y));

                    // Clip the symbol within the display area.
                    DrawUtils.SetClipRect(clipRect);

                    // Draw the symbol image
                    if (this.slotSymbols[i].DoesSymbolRenderOnSecondLayer() == bSecondLayer)
                    {
                        this.slotSymbols[i].Draw(transform);
                    }

                    // Reset to prior clip rect
                    DrawUtils.UnSetClipRect();

                    // The scaled rect is kept per layer; after the loop it holds the rect of the
                    // last symbol processed.
                    if (bSecondLayer)
                    {
                        this.prSecondLayerClipRect = clipRect;
                    }
                    else
                    {
                        this.prClipRect = clipRect;
                    }
                }
            }
        }

        /// <summary>
        /// Called through the reel set, which casts every reel to this type and passes the same
        /// value.
        /// </summary>
        public virtual void SetIsDoingTransinAnimation(bool isDoingTransinAnimationInput)
        {
            this.isDoingTransinAnimation = isDoingTransinAnimationInput;
        }
    }
}
