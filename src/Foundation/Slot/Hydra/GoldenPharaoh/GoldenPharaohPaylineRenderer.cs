/*
 * Extends the HD payline renderer so that paylines are updated before each base draw. The
 * constructor also stores both textures in the inherited texture fields.
 */
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.GoldenPharaoh
{
	public class GoldenPharaohPaylineRenderer : HydraPaylineRendererHD {

		public GoldenPharaohPaylineRenderer (PhantomTexture paylineDrawable, PhantomTexture payboxDrawable) : base (paylineDrawable, payboxDrawable)
        {
            pTexture_Payline = paylineDrawable;
            pTexture_Paybox = payboxDrawable;
        }

        
        public override void Draw ()
        {
			UpdatePaylines();

            base.Draw();
        }

		
    }
}
