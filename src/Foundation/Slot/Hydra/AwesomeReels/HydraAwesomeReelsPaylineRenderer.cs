/*
 * Draws paylines only for wins flagged to use payboxes, and builds each paybox as an animated
 * composition sprite centred on its winning symbol. Draw restarts any paybox whose queued actions
 * have finished, so the boxes keep looping.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.AwesomeReels
{
    public class HydraAwesomeReelsPaylineRenderer : HydraPaylineRendererHD
    {
        protected AnimatingAEComposition aeComp_Paybox;
        /// <summary>
        /// When false, CreateBox returns before adding a sprite, so later wins show no payboxes.
        /// </summary>
        protected bool bShouldCreatePaybox = true;
        public HydraAwesomeReelsPaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable, AnimatingAEComposition aeComp_PayboxInput) : base(paylineDrawable, payboxDrawable)
        {
            this.aeComp_Paybox = aeComp_PayboxInput;
        }

        public void SetShouldCreatePaybox(bool bInput)
        {
            bShouldCreatePaybox = bInput;
        }

        /// <summary>
        /// Wins whose bUsePayboxes is false get no payline at all, because the base call is
        /// skipped.
        /// </summary>
        public override void CreatePayline(WinningLineInfo payline)
        {
            if (payline.bUsePayboxes == true)
            {
                base.CreatePayline( payline );
            }
        }

        protected override void CreateBox(HydraSymbol pSymbol, PhantomColor color)
        {
            if (bShouldCreatePaybox == false) return;

            float fCurrentMS = PhantomUtil.PhantomGetTimeMS();

            PhantomSprite mySprite = new PhantomSprite();
            // Every box is built from the one composition passed to the constructor.
            mySprite.CreateFromAnimatingAEComposition( this.aeComp_Paybox );
            mySprite.SetMidPosition( pSymbol.GetMidPosition() );
            mySprite.QueueStartAnimation( fCurrentMS );

            pSpriteList_Payboxes.Add( mySprite );
        }

        // Need to override to loop the sprites.
        public override void Draw()
        {
            base.Draw();

            float fCurrentMS = PhantomUtil.PhantomGetTimeMS();
            for (int i = 0; i < pSpriteList_Payboxes.Size(); ++i)
            {
                // Requeuing the start at the current time once the previous run completes is what
                // makes each box loop.
                if (pSpriteList_Payboxes[i].ActionsComplete() == true)
                {
                    pSpriteList_Payboxes[i].QueueStartAnimation( fCurrentMS );
                }
            }
        }
    }
}
