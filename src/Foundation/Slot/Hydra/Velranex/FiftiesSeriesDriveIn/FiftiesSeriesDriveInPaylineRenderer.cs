/*
 * Draws winning paylines with a paybox overlay added: each highlighted symbol gets a tinted box in
 * the under list and an untinted overlay in the upper list. Each new payline restarts a fade
 * sequence on the shared sprite controller, which Draw advances every frame and Reset clears.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FiftiesSeriesDriveIn
{
    public class FiftiesSeriesDriveInPaylineRenderer : HydraPaylineRendererHD
    {
        PhantomTexture pTexture_payboxOverlay;

        public FiftiesSeriesDriveInPaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable, PhantomTexture payboxOverlayDrawable)
            :base(paylineDrawable, payboxDrawable)
        {
             pTexture_payboxOverlay = payboxOverlayDrawable;
        }

        public override void Draw()
        {
            pSprite_Controller.Update();
            UpdatePaylines();
            base.Draw();
        }

        /// <summary>
        /// The base paybox texture is tinted with the line colour; the overlay texture is left
        /// untinted, and both are centred on the symbol.
        /// </summary>
        protected override void CreateBox(HydraSymbol pSymbol, PhantomColor color)
        {
            PhantomSprite sprteRegular = new PhantomSprite();
            sprteRegular.CreateFromPhantomTexture(pTexture_Paybox);
            sprteRegular.SetColor(color);
            sprteRegular.SetMidPosition(pSymbol.GetMidPosition());

            pSpriteList_PayboxesUnder.Add(sprteRegular);

            PhantomSprite sprteOverlay = new PhantomSprite();
            sprteOverlay.CreateFromPhantomTexture(pTexture_payboxOverlay);
            sprteOverlay.SetMidPosition(pSymbol.GetMidPosition());

            pSpriteList_Payboxes.Add(sprteOverlay);
        }

        public override void CreatePayline(WinningLineInfo payline)
        {
            base.CreatePayline(payline);
            // Clearing first stops fades left over from an earlier payline from mixing with the
            // new sequence.
            pSprite_Controller.ClearActionsQueue();

            float t = PhantomUtil.PhantomGetTimeMS();
            // Four fades 500 apart, to 1, to 0, to 1 and to 0, make the payline flash twice over
            // 1500 after now.
            pSprite_Controller.QueueFadeFromCurrent(t, 1, 0);
            t += 500;
            pSprite_Controller.QueueFadeFromCurrent(t, 0, 0);
            t += 500;
            pSprite_Controller.QueueFadeFromCurrent(t, 1, 0);
            t += 500;
            pSprite_Controller.QueueFadeFromCurrent(t, 0, 0);
            t += 500;
        }

        public override void Reset()
        {
            base.Reset();
            pSprite_Controller.ClearActionsQueue();
            // The fade level is set to 0 so nothing shows until the next CreatePayline.
            pSprite_Controller.SetFadeLevel(0);
        }
    }
}
