/*
 * A symbol that keeps art sprites and AE-composition sprites in one list, each with an offset from
 * the symbol's mid point. Cloning copies the overlays, re-registers AE-backed entries through the
 * base class and clones plain sprites. Draw updates state, derives the render transform with the
 * fade level, and places each sprite at the mid point plus its scaled offset. It then draws
 * particle layer 0, the sprites, particle layer 1, the overlays, particle layer 2 and finally the
 * slot renderable.
 */
using System;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.MoonlitCarnival
{
	internal class MoonlitCarnivalSymbol : HydraSymbol
	{
		/// <summary>
		/// Scratch transform reused on every draw, so the slot renderable gets its own copy of the
		/// transform.
		/// </summary>
		private readonly RenderTransform trans_SlotRenderable = new RenderTransform();

		public MoonlitCarnivalSymbol(int index, AnimatingComposition animation, float width, float height) : base(index, animation, width, height)
		{
		}

		public void SetSpriteAsSymbolArt(PhantomSprite sprite_Art)
		{
			this.SetSpriteAsSymbolArtWithOffset(sprite_Art, new PhantomPoint(0f, 0f));
		}

		public void SetSpriteAsSymbolArtWithOffset(PhantomSprite sprite_Art, PhantomPoint point_Offset)
		{
			// The sprite and offset lists are parallel: entry i of one pairs with entry i of the
			// other, so the two are appended together.
			this.pListSprites_AECompAsSymbolAnimation.Add(sprite_Art);
			this.pListPoints_AECompOffsets.Add(point_Offset);
		}

		protected override void CopyInto_Expensive(HydraSymbol newSymbol)
		{
			this.CloneOverlayPersistentSpriteList(newSymbol);
			this.CloneOverlaySpriteList(newSymbol);
			for (int i = 0; i < this.pListSprites_AECompAsSymbolAnimation.Size(); i++)
			{
				PhantomSprite phantomSprite = this.pListSprites_AECompAsSymbolAnimation.At(i);
				if (phantomSprite != null)
				{
					if (phantomSprite.HasAnimatingAEComp())
					{
						newSymbol.SetAECompAsSymbolAnimationWithOffset(phantomSprite.GetAnimatingAEComp(), this.pListPoints_AECompOffsets.At(i));
					}
					else
					{
						(newSymbol as MoonlitCarnivalSymbol).SetSpriteAsSymbolArtWithOffset(phantomSprite.Clone(), this.pListPoints_AECompOffsets.At(i));
					}
				}
			}
		}

		protected override HydraSymbol GetNewInstaceOfSymbolForCloning()
		{
			return new MoonlitCarnivalSymbol(this.iSymbolIndex, this.pAnimation, this.fSymbolWidth, this.fSymbolHeight);
		}

		public override void Draw(RenderTransform trans)
		{
			this.Update();
			this.pSprite_Controller.Update();
			if (trans != null)
			{
				trans.CopyTo(this.pRenderTransform);
				// With the flag set, the symbol's own copy is changed, so the caller's alpha is
				// multiplied by the fade (0.5 × 0.8 = 0.4) and the caller's transform stays
				// untouched. Otherwise the fade replaces the alpha (giving 0.8) on the passed
				// transform itself.
				if (this.bReelSetAlsoControlsFadeLevel)
				{
					trans = this.pRenderTransform;
					trans.color.a = trans.color.a * this.pSprite_Controller.GetFadeLevel();
				}
				else
				{
					trans.color.a = this.pSprite_Controller.GetFadeLevel();
				}
			}
			for (int i = 0; i < this.pListSprites_AECompAsSymbolAnimation.Size(); i++)
			{
				PhantomSprite phantomSprite = this.pListSprites_AECompAsSymbolAnimation.At(i);
				PhantomPoint phantomPoint = this.pListPoints_AECompOffsets.At(i);
				float fX = this.midPosition.x;
				float fY = this.midPosition.y;
				float fXScale = 1f;
				float fYScale = 1f;
				if (phantomSprite != null)
				{
					if (trans != null)
					{
						// Offsets scale with the transform. xScale 2 and globalScale 1.5 give a
						// factor of 3, so an offset of (10, -5) moves the sprite by (30, -15) when
						// yScale is also 2. With no transform, offsets are used unscaled.
						fXScale *= trans.xScale * trans.globalScale;
						fYScale *= trans.yScale * trans.globalScale;
					}
					fX += phantomPoint.x * fXScale;
					fY += phantomPoint.y * fYScale;
					phantomSprite.SetMidPosition(new PhantomPoint(fX, fY));
					phantomSprite.SetRenderTransform(trans);
					phantomSprite.Update();
				}
			}
			if (this.bIsSymbolVisible)
			{
				this.RenderParticleSprites(0);
				bool flag = false;
				if (!flag)
				{
					for (int j = 0; j < this.pListSprites_AECompAsSymbolAnimation.Size(); j++)
					{
						PhantomSprite phantomSprite2 = this.pListSprites_AECompAsSymbolAnimation.At(j);
						if (phantomSprite2 != null)
						{
							phantomSprite2.Draw();
						}
					}
				}
				this.RenderParticleSprites(1);
				this.RenderOverlayPersistentAnimationSprites();
				this.RenderOverlayAnimationSprites();
				this.RenderParticleSprites(2);
				if (trans != null)
				{
					// With a null transform, trans_SlotRenderable keeps whatever it held from an
					// earlier draw.
					trans.CopyTo(this.trans_SlotRenderable);
				}
				this.m_pSymbolInfo.slotRenderable.Draw(this.midPosition.x, this.midPosition.y, this.trans_SlotRenderable);
			}
		}
	}
}
