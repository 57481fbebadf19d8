/*
 * A reel symbol that keeps a list of sprites with matching offsets, copies them into clones, and
 * each frame places and draws them around its mid position. Draw updates the symbol and its sprite
 * controller, applies the controller's fade to the render transform, and places every sprite at
 * its offset scaled by that transform. It then draws back particles, the sprites, middle
 * particles, overlays, front particles and finally the slot renderable. SetSpriteAsSymbolArt adds
 * to both lists together, because Draw reads the offset list at each sprite index.
 */
using RENNOTIA.Foundation.Slot.Hydra.Velranex.JewelOfTheDragon;
using UnityEngine;

#pragma warning disable 1591
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.JewelOfTheDragon
{
	[Il2CppSetOption (Option.NullChecks, false)]
	[Il2CppSetOption (Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption (Option.DivideByZeroChecks, false)]
	class JewelOfTheDragonSymbol : HydraSymbol
	{
		/// <summary>
		/// Reused on every Draw for the slot renderable; when Draw gets a null transform it keeps
		/// whatever was last copied into it.
		/// </summary>
		private readonly RenderTransform trans_SlotRenderable = new RenderTransform ();

		public JewelOfTheDragonSymbol (int index, AnimatingComposition animation, float width, float height) : base (index, animation, width, height)
		{

		}

		public void SetSpriteAsSymbolArt (PhantomSprite spriteArt)
		{
			// A zero offset centres the art on the symbol's mid position.
			pListSprites_AECompAsSymbolAnimation.Add (spriteArt);
			pListPoints_AECompOffsets.Add (new PhantomPoint (0, 0));
		}

		protected override void CopyInto_Expensive (HydraSymbol newSymbol)
		{
			CloneOverlayPersistentSpriteList (newSymbol);
			CloneOverlaySpriteList (newSymbol);

			for (int iIndex_AECompAsSymbolAnimation = 0; iIndex_AECompAsSymbolAnimation < pListSprites_AECompAsSymbolAnimation.Size (); iIndex_AECompAsSymbolAnimation++) {
				PhantomSprite sprite_AECompAsSymbolAnimation = pListSprites_AECompAsSymbolAnimation.At (iIndex_AECompAsSymbolAnimation);

				// Null entries are skipped, so a clone's lists can be shorter. Plain sprites are
				// cloned through SetSpriteAsSymbolArt, which gives the clone a zero offset.
				if (sprite_AECompAsSymbolAnimation != null) {
					if (sprite_AECompAsSymbolAnimation.HasAnimatingAEComp ()) {
						newSymbol.SetAECompAsSymbolAnimationWithOffset (sprite_AECompAsSymbolAnimation.GetAnimatingAEComp (), pListPoints_AECompOffsets.At (iIndex_AECompAsSymbolAnimation));
					} else {
						(newSymbol as JewelOfTheDragonSymbol).SetSpriteAsSymbolArt (sprite_AECompAsSymbolAnimation.Clone ());
					}
				}
			}
		}

		protected override HydraSymbol GetNewInstaceOfSymbolForCloning ()
		{
			// The clone gets the same index, animation and size as this symbol.
			return new JewelOfTheDragonSymbol (iSymbolIndex, pAnimation, fSymbolWidth, fSymbolHeight);
		}

		public override void Draw (RenderTransform trans)
		{
			Update ();

			pSprite_Controller.Update ();

			// using ReelSetAlsoControlsFade
			if (trans != null) {
				trans.CopyTo (pRenderTransform);

				// With the flag set, the symbol's own copy is used and the alpha values are
				// multiplied (reel 0.5 and fade 0.8 give 0.4). Otherwise the caller's transform
				// alpha is replaced by the fade (0.8).
				if (bReelSetAlsoControlsFadeLevel) {
					trans = pRenderTransform;
					trans.color.a *= pSprite_Controller.GetFadeLevel ();
				} else {
					trans.color.a = pSprite_Controller.GetFadeLevel ();
				}
			}

			for (int iIndex_AECompAsSymbolAnimation = 0; iIndex_AECompAsSymbolAnimation < pListSprites_AECompAsSymbolAnimation.Size (); iIndex_AECompAsSymbolAnimation++) {
				PhantomSprite sprite_AECompAsSymbolAnimation = pListSprites_AECompAsSymbolAnimation.At (iIndex_AECompAsSymbolAnimation);
				PhantomPoint offset = pListPoints_AECompOffsets.At (iIndex_AECompAsSymbolAnimation);

				float offset_x = midPosition.x;
				float offset_y = midPosition.y;

				float scale_x = 1.0f;
				float scale_y = 1.0f;

				if (sprite_AECompAsSymbolAnimation != null) {
					if (trans != null) {
						scale_x *= trans.xScale * trans.globalScale;
						scale_y *= trans.yScale * trans.globalScale;
					}
					// Offsets grow with the transform scale: offset 10, xScale 2 and globalScale
					// 1.5 move the sprite 30 from mid x.
					offset_x += (offset.x * scale_x);
					offset_y += (offset.y * scale_y);

					sprite_AECompAsSymbolAnimation.SetMidPosition (new PhantomPoint (offset_x, offset_y));
					sprite_AECompAsSymbolAnimation.SetRenderTransform (trans);
					sprite_AECompAsSymbolAnimation.Update ();
				}
			}

			// Sprites are positioned and updated even when hidden, but nothing is drawn.
			if (bIsSymbolVisible == true) {
				//particles added to back of sprites
				RenderParticleSprites (0);

				// dont render for particles instead of AE comp
				bool bUseParticlesTemporaryHack = false;

				if (bUseParticlesTemporaryHack == false) {
					for (int iIndex_AECompAsSymbolAnimation = 0; iIndex_AECompAsSymbolAnimation < pListSprites_AECompAsSymbolAnimation.Size (); iIndex_AECompAsSymbolAnimation++) {
						PhantomSprite sprite_AECompAsSymbolAnimation = pListSprites_AECompAsSymbolAnimation.At (iIndex_AECompAsSymbolAnimation);
						if (sprite_AECompAsSymbolAnimation != null) {
							sprite_AECompAsSymbolAnimation.Draw ();
						}
					}
				}

				// for behind particles in foreground
				RenderParticleSprites (1);

				//render after the symbol animation but before asset
				RenderOverlayPersistentAnimationSprites ();
				RenderOverlayAnimationSprites ();

				//for above anything else
				RenderParticleSprites (2);

				if (trans != null) {
					trans.CopyTo (trans_SlotRenderable);
				}
				// Drawn last, so it sits above the particles and overlays.
				m_pSymbolInfo.slotRenderable.Draw (midPosition.x, midPosition.y, trans_SlotRenderable);
			}
		}
	}
}
