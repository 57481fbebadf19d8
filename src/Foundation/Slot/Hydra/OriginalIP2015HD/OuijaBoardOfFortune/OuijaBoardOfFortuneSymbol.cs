/*
 * Draws a slot symbol made of a list of sprites, each paired by index with an offset from the
 * symbol's midpoint. Each Draw advances the symbol and its sprite controller, then folds the
 * controller's fade into the incoming transform's alpha. It places every sprite at the midpoint
 * plus its offset scaled by that transform, then renders particles, sprites and overlays in
 * layers, with the slot renderable last. Cloning uses two overrides: one builds a fresh instance
 * with the same index, animation and size, and CopyInto_Expensive fills it with this symbol's
 * overlays and sprites.
 */
using UnityEngine;
using System.Collections.Generic;

using Unity.IL2CPP.CompilerServices;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.OuijaBoardOfFortune;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.OuijaBoardOfFortune
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class OuijaBoardOfFortuneSymbol : HydraSymbol
	{

		/// <summary>
		/// Scratch transform that receives a copy of the incoming transform before the slot
		/// renderable is drawn; it is allocated once and reused on every draw.
		/// </summary>
		private readonly RenderTransform trans_SlotRenderable = new RenderTransform();
		
		public OuijaBoardOfFortuneSymbol( int index, AnimatingComposition animation, float width, float height )
			: base( index, animation, width, height )
		{
		}

		/// <summary>
		/// Appends a sprite with a zero offset so the sprite list and offset list stay the same
		/// length, since Draw and CopyInto_Expensive read both at the same index.
		/// </summary>
		public void SetSpriteAsSymbolArt(PhantomSprite spriteArt)
		{
			pListSprites_AECompAsSymbolAnimation.Add(spriteArt);
			pListPoints_AECompOffsets.Add(new PhantomPoint(0, 0));
		}

		/// <summary>
		/// Animated sprites are passed on as their animating composition with the stored offset.
		/// Static sprites are cloned and appended with a zero offset. Null entries are skipped, so
		/// the copy can hold fewer entries than the source.
		/// </summary>
		protected override void CopyInto_Expensive( HydraSymbol newSymbol )
		{
			CloneOverlayPersistentSpriteList( newSymbol );
			CloneOverlaySpriteList( newSymbol );

			for ( int i = 0; i < pListSprites_AECompAsSymbolAnimation.Size(); i++ )
			{
				PhantomSprite sprite = pListSprites_AECompAsSymbolAnimation.At( i );
				if (sprite != null)
				{
					if( sprite.HasAnimatingAEComp() )
					{
						newSymbol.SetAECompAsSymbolAnimationWithOffset(sprite.GetAnimatingAEComp(), pListPoints_AECompOffsets.At(i));
					}
					else
					{
						(newSymbol as OuijaBoardOfFortuneSymbol).SetSpriteAsSymbolArt(sprite.Clone());
					}

				}
			}
		}

		protected override HydraSymbol GetNewInstaceOfSymbolForCloning()
		{
			return new OuijaBoardOfFortuneSymbol( iSymbolIndex, pAnimation, fSymbolWidth, fSymbolHeight );
		}
		
		public override void Draw( RenderTransform trans )
		{
			Update();
			pSprite_Controller.Update();
			
			if ( trans != null )
			{
				// The incoming transform is first copied into the symbol's own pRenderTransform.
				trans.CopyTo( pRenderTransform );
				
				// With the flag set, the copy is used and the fade multiplies its alpha, so the
				// caller's alpha is kept: alpha 0.8 with fade 0.5 gives 0.4. Otherwise the
				// caller's own transform has its alpha replaced by the fade level.
				if( bReelSetAlsoControlsFadeLevel )
				{
					trans = pRenderTransform;
					trans.color.a *= pSprite_Controller.GetFadeLevel();
				}
				else
				{	
					trans.color.a = pSprite_Controller.GetFadeLevel();	
				}
			}

			for ( int i = 0; i < pListSprites_AECompAsSymbolAnimation.Size(); i++ )
			{
				PhantomSprite sprite = pListSprites_AECompAsSymbolAnimation.At( i );
				PhantomPoint offset = pListPoints_AECompOffsets.At(i);
				
				float midX = midPosition.x;
				float midY = midPosition.y;
				
				// Scale starts at 1, so with a null transform the offsets are applied unscaled.
				float globalX = 1F;
				float globalY = 1F;
				
				if ( sprite != null )
				{
					if ( trans != null )
					{
						// update global scale
						globalX *= trans.xScale * trans.globalScale;
						globalY *= trans.yScale * trans.globalScale;
					}
					
					// Example: offset (10, -4) with xScale 2, yScale 1 and globalScale 0.5 moves
					// the sprite by (10, -2) from midPosition.
					midX += offset.x * globalX;
					midY += offset.y * globalY;
					
					sprite.SetMidPosition( new PhantomPoint( midX, midY ) );
					// Each sprite gets the transform chosen above, which is the symbol's own copy
					// when the reel set controls the fade.
					sprite.SetRenderTransform( trans );
					sprite.Update();
				}
			}

			// Sprite positions are updated even when the symbol is hidden; only rendering depends
			// on visibility.
			if ( bIsSymbolVisible )
			{
				//Draw Underlay Particles
				RenderParticleSprites( 0 );
				//Draw symbol animation sprites
				bool bDrawnAnimSpritesOverSymbol = false;

				if (!bDrawnAnimSpritesOverSymbol)
				{
					for (int i = 0; i < pListSprites_AECompAsSymbolAnimation.Size(); i++)
					{
						PhantomSprite sprite = pListSprites_AECompAsSymbolAnimation.At(i);
						if (sprite != null)
						{
							sprite.Draw();
						}
					}
				}
				//Overlay Overlay Particles
				RenderParticleSprites( 1 );
				//Draw overlay persistent
				RenderOverlayPersistentAnimationSprites();
				//Draw any animation overlay sprites
				RenderOverlayAnimationSprites();
				//Overlay Top Most Particles
				RenderParticleSprites( 2 );
				
				// With a null transform, trans_SlotRenderable keeps whatever was copied during the
				// last non-null draw.
				if ( trans != null )
				{
					trans.CopyTo( trans_SlotRenderable );
				}
				
				// The slot renderable is drawn at the plain midpoint, without any of the sprite
				// offsets.
				m_pSymbolInfo.slotRenderable.Draw( midPosition.x, midPosition.y, trans_SlotRenderable );
			}
		}
	}
}
