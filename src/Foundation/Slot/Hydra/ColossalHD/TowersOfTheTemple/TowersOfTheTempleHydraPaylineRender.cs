/*
 * Draws payline quads and then the paybox and highlighter sprites, shrinking each quad toward the
 * reel-scaling sprite's midpoint when that sprite exists. Draw syncs payline and action state
 * first, then draws the quads and the four sprite lists in a fixed order.
 */
using RENNOTIA;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;
namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.TowersOfTheTemple
{
	[Il2CppSetOption(Option.NullChecks, false)]
[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
[Il2CppSetOption(Option.DivideByZeroChecks, false)]
public class TowersOfTheTempleHydraPaylineRender : HydraPaylineRendererHD
	{
		public TowersOfTheTempleHydraPaylineRender(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable) : base(paylineDrawable, payboxDrawable)
		{
		}

		/// <summary>
		/// Returns a vertical stretch factor for the midpoint by band of y: (0.44, 0.46) gives 1.3,
		/// (0.47, 0.5) gives 1.23, (0.49, 0.6) gives 1.125, and anything else gives 1. The bands
		/// are open and tested in order, so y = 0.495 gets 1.23 and y = 0.465 gets 1.
		/// </summary>
		private float GetOffSetForWinnings(float yPosition)
		{
			if (yPosition < 0.46f && (double)yPosition > 0.44)
			{
				return 1.3f;
			}
			if (yPosition < 0.5f && (double)yPosition > 0.47)
			{
				return 1.23f;
			}
			if (yPosition < 0.6f && (double)yPosition > 0.49)
			{
				return 1.125f;
			}
			return 1f;
		}

		public override void Draw()
		{
			this.CheckPaylineForChanges();
			base.UpdateHydraActionsQueue();
			this.pSprite_Controller.Update();
			Vector2 offset = Vector2.zero;
			Vector2 scale = Vector2.one;
			for (int i = 0; i < this.pListQuads.Size(); i++)
			{
				offset = Vector2.zero;
				scale = Vector2.one;
				if (this.pControlSprite_ReelScaling != null)
				{
					scale.x = this.pControlSprite_ReelScaling.GetXScale() * this.pControlSprite_ReelScaling.GetScale();
					scale.y = this.pControlSprite_ReelScaling.GetYScale() * this.pControlSprite_ReelScaling.GetScale();
					// The midpoint's y is negated and multiplied by the band factor, then scaled
					// into the quad's screen size. With scale 0.5, a midpoint of 400 and a center
					// of 300, the offset is (400 − 300) × 0.5 = 50, moving the quad halfway toward
					// the midpoint; at scale 1 the offset is zero.
					Vector2 midPosition = new Vector2(this.pControlSprite_ReelScaling.GetMidPosition().x, -this.pControlSprite_ReelScaling.GetMidPosition().y * this.GetOffSetForWinnings(this.pControlSprite_ReelScaling.GetMidPosition().y));
					midPosition.Scale(this.pListQuads[i].ScreenSize);
					offset = midPosition - this.pListQuads[i].Center;
					offset.Scale(Vector2.one - scale);
				}
				this.pListQuads[i].Offset = offset;
				this.pListQuads[i].Scale = scale;
				this.pListQuads[i].Draw(null, null);
			}
			for (int i = 0; i < this.pSpriteList_PayboxesUnder.Size(); i++)
			{
				this.pSpriteList_PayboxesUnder[i].Update();
				this.pSpriteList_PayboxesUnder[i].Draw();
			}
			for (int i = 0; i < this.pSpriteList_Payboxes.Size(); i++)
			{
				this.pSpriteList_Payboxes[i].Update();
				this.pSpriteList_Payboxes[i].Draw();
			}
			for (int i = 0; i < this.pSpriteList_HighlighterLines.Size(); i++)
			{
				this.pSpriteList_HighlighterLines[i].Update();
				this.pSpriteList_HighlighterLines[i].Draw();
			}
			for (int i = 0; i < this.pSpriteList_HighlighterCorners.Size(); i++)
			{
				this.pSpriteList_HighlighterCorners[i].Update();
				this.pSpriteList_HighlighterCorners[i].Draw();
			}
		}
	}
}
