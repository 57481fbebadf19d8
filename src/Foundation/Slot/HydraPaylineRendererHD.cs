/*
 * Paylines renderer that reads screen dimensions from the game renderer's default screen size
 * rather than fixed 1280x720, while still sizing payboxes against a fixed 1280x720 reference.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	public class HydraPaylineRendererHD : HydraPaylineRenderer 
	{
		public HydraPaylineRendererHD(PhantomTexture paylineDrawable = null, PhantomTexture payboxDrawable = null) 
			: base(paylineDrawable, payboxDrawable)
		{
		}

		protected override float SCREEN_WIDTH { get { return DrawUtils.GetGameRenderer().DefaultScreenSize.x; } }
		protected override float SCREEN_HEIGHT { get { return DrawUtils.GetGameRenderer().DefaultScreenSize.y; } }

		/// <summary>
		/// Sets the sprite whose scale and position drive the payline quads in Draw, since this
		/// class's constructor takes none.
		/// </summary>
		public void SetControlSpriteForReelScaling(PhantomSprite ControlSprite_ReelScaling)
		{
			pControlSprite_ReelScaling = ControlSprite_ReelScaling;
		}

		protected override void CreateBox(HydraSymbol pSymbol, PhantomColor color)
		{
			//Bloody hell. Math is Complex based on Aspect Ratio, positioning and scaling of the symbols.
			//Scale X for Graphic
			float fScaleX =
				((pSymbol.GetSymbolWidth() * SCREEN_WIDTH * (1280.0f / SCREEN_WIDTH)) /
				fPayboxGraphicWidthPixels) *
				(pSymbol.GetRenderTransform().xScale * pSymbol.GetRenderTransform().globalScale);

			// Height likewise resolves against 720 pixels.
			float fScaleY =
				 ((pSymbol.GetSymbolHeight() * SCREEN_HEIGHT) * (720.0f / SCREEN_HEIGHT)) /
				fPayboxGraphicHeightPixels *
				(pSymbol.GetRenderTransform().yScale * pSymbol.GetRenderTransform().globalScale);

			// The untinted copy goes in the under list, which Draw draws before the tinted
			// payboxes.
			PhantomSprite pPaybox_Under = new PhantomSprite(pTexture_Paybox);
			pPaybox_Under.SetMidPosition(pSymbol.GetMidPosition());
			pPaybox_Under.SetXScale(fScaleX);
			pPaybox_Under.SetYScale(fScaleY);

			pSpriteList_PayboxesUnder.Add(pPaybox_Under);

			PhantomSprite pPaybox = new PhantomSprite(pTexture_Paybox);
			pPaybox.SetColor(color);
			pPaybox.SetMidPosition(pSymbol.GetMidPosition());
			pPaybox.SetXScale(fScaleX);
			pPaybox.SetYScale(fScaleY);

			pSpriteList_Payboxes.Add(pPaybox);
		}
	}
}
