/*
 * Draws payline quads and paybox overlays for a deluxe slot, leaving out the box for bonus
 * symbols. When a reel-scaling control sprite is set, its position at that moment is recorded as
 * an origin. Each frame the quads are then scaled by the sprite's combined scale and offset by how
 * far the sprite has moved from that origin, so paylines follow a moved or rescaled reel area.
 * Paybox sprites are updated and drawn in fixed layer order after the quads.
 */
using UnityEngine;
using DG.Tweening;
using Core.AssetBundles;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.Deluxe
{
	public class HydraGPlusDeluxePaylineRenderer : HydraPaylineRenderer
	{
		// Private properties
		protected AnimatingTileMap pAnim_Goldbox;

		// private properties
		protected Vector2 UnscaledOrigin;


		public HydraGPlusDeluxePaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable, AnimatingTileMap payboxGold)
			: base(paylineDrawable, payboxDrawable)
		{
			pAnim_Goldbox = payboxGold.Clone();
		}


		public HydraGPlusDeluxePaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable, AnimatingTileMap payboxGold, PhantomSprite controlSprite_ReelScaling)
			: base(paylineDrawable, payboxDrawable, controlSprite_ReelScaling)
		{
			pAnim_Goldbox = payboxGold.Clone();
			// Records the sprite's starting position as the origin that Draw measures later
			// movement against.
			SetScaleSprite(controlSprite_ReelScaling);
		}

		public void SetScaleSprite(PhantomSprite sprite)
		{
			pControlSprite_ReelScaling = sprite; 
            if (sprite != null)
			{
				// y is negated to match the quad coordinate space used in Draw, so both offsets
				// are compared in the same orientation.
				UnscaledOrigin = new Vector2(sprite.GetMidPosition().x, -sprite.GetMidPosition().y);
			}
		}
   
		protected override void CreateBox(HydraSymbol pSymbol, PhantomColor color)
		{
			// Bonus symbols get no paybox; every other symbol uses the base box.
			if (!pSymbol.IsBonusSymbol())
			{
				base.CreateBox(pSymbol, color);
			}
		}

		/// <summary>
		/// Render the paylines.
		/// </summary>
		public override void Draw()
		{
			CheckPaylineForChanges();
            
			int iPayline;

			// Draw the rectangle quad payline right below pick boxes
			Vector2 offset = Vector2.zero;
			Vector2 scale = Vector2.one;
			for (iPayline = 0; iPayline < pListQuads.Size(); iPayline++)
			{
                // Reset for each quad so that without a control sprite every quad draws with no
                // offset and unit scale.
                offset = Vector2.zero;
                scale = Vector2.one;
                if(pControlSprite_ReelScaling != null)            
				{
					// Per-axis scale times the global scale, e.g. an x scale of 0.5 with a global
					// scale of 2 gives 1.
					scale.x = pControlSprite_ReelScaling.GetXScale() * pControlSprite_ReelScaling.GetScale();
					scale.y = pControlSprite_ReelScaling.GetYScale() * pControlSprite_ReelScaling.GetScale();

					offset.x = pControlSprite_ReelScaling.GetMidPosition().x;
					offset.y = -pControlSprite_ReelScaling.GetMidPosition().y; // invert y to avoid y conflict due to opposing coordinates

					// The offset is the sprite's movement since SetScaleSprite, scaled per axis by
					// the quad's ScreenSize, e.g. an x move of 0.1 with a ScreenSize x of 1920
					// gives 192.
					offset -= UnscaledOrigin;
					offset.Scale(pListQuads[iPayline].ScreenSize);
				}
				 
				pListQuads[iPayline].Offset = offset;
				pListQuads[iPayline].Scale = scale;
				pListQuads[iPayline].Draw();
			}
            

			// Draw payboxes underlayer
			for (iPayline = 0; iPayline < pSpriteList_PayboxesUnder.Size(); iPayline++)
			{
                pSpriteList_PayboxesUnder[iPayline].Update();
			    pSpriteList_PayboxesUnder[iPayline].Draw();
			}

			// Draw payboxes
			for (iPayline = 0; iPayline < pSpriteList_Payboxes.Size(); iPayline++)
			{
                pSpriteList_Payboxes[iPayline].Update();
			    pSpriteList_Payboxes[iPayline].Draw();
			}

			// Draw payboxes highlighter line
			for (iPayline = 0; iPayline < pSpriteList_HighlighterLines.Size(); iPayline++)
			{
                pSpriteList_HighlighterLines[iPayline].Update();
				pSpriteList_HighlighterLines[iPayline].Draw();
			}

			// Draw payboxes highlighter corners
			for (iPayline = 0; iPayline < pSpriteList_HighlighterCorners.Size(); iPayline++)
			{
                pSpriteList_HighlighterCorners[iPayline].Update();
			    pSpriteList_HighlighterCorners[iPayline].Draw();
			}            
		}
	}
}
