/*
 * Payline renderer that reassigns both textures after the base constructor and calls
 * UpdatePaylines before every base Draw.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BlazingDragons 
{
	public class BlazingDragonsPaylineRenderer : HydraPaylineRendererHD
	{
		public BlazingDragonsPaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable) : base(paylineDrawable, payboxDrawable)
		{
			pTexture_Payline = paylineDrawable;
			pTexture_Paybox = payboxDrawable;
		}

		public override void Draw()
		{
			UpdatePaylines();
			base.Draw();
		}
	}
}
