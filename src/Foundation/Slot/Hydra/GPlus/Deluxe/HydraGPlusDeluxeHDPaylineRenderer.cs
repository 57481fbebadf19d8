/*
 * Draws a payline's quads, symbol boxes and highlighter sprites, and builds clipping rectangles
 * for line segments between boxed symbols. A control sprite can be attached through
 * SetScaleSprite. Its midpoint at that moment is stored as UnscaledOrigin. Each Draw then scales
 * the payline quads by the sprite's current scale and shifts them by how far its midpoint has
 * moved since then. Bonus symbols never get a box from this renderer.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.Deluxe
{
/// <summary>
/// This class takes care of rendering paylines.
/// </summary>
public class HydraGPlusDeluxeHDPaylineRenderer : HydraPaylineRendererHD
{
	protected AnimatingTileMap pAnim_Goldbox;
	/// <summary>
	/// Control sprite midpoint with y negated, taken when SetScaleSprite runs. Draw subtracts it,
	/// so the offset is zero until the sprite moves.
	/// </summary>
	protected Vector2 UnscaledOrigin;
	/// <summary>
	/// Constructs the payline renderer.
	/// </summary>
	/// <param name="paylineDrawable">The drawable image.</param>
	/// <param name="payboxDrawable">The pix map to get the region of boxed symbols.</param>
	public HydraGPlusDeluxeHDPaylineRenderer(PhantomTexture paylineDrawable,
		PhantomTexture payboxDrawable, AnimatingTileMap payboxGold)
		: base(paylineDrawable, payboxDrawable)
	{
		pAnim_Goldbox = payboxGold.Clone();
	}

	public HydraGPlusDeluxeHDPaylineRenderer(PhantomTexture paylineDrawable,
		PhantomTexture payboxDrawable, AnimatingTileMap payboxGold, PhantomSprite controlSprite_ReelScaling)
		: base(paylineDrawable, payboxDrawable)
	{
		pAnim_Goldbox = payboxGold.Clone();
		// The sprite's midpoint at this call becomes UnscaledOrigin, so later offsets are measured
		// from wherever the sprite sits now.
		SetScaleSprite(controlSprite_ReelScaling);
	}

	/// <summary>
	/// Setter
	/// </summary>
	/// <param name="sprite">Sprite.</param>
	public void SetScaleSprite(PhantomSprite sprite)
	{
		pControlSprite_ReelScaling = sprite;
		// A null sprite leaves UnscaledOrigin as it was. Draw then skips offset and scale because
		// pControlSprite_ReelScaling is null.
		if (sprite != null)
		{
			// y is negated to match the sign used for the current midpoint in Draw.
			UnscaledOrigin = new Vector2(sprite.GetMidPosition().x, -sprite.GetMidPosition().y);
		}
	}

	protected override void CreateBox(HydraSymbol pSymbol, PhantomColor color)
	{
		// Bonus symbols get no box here; every other symbol is boxed by the base renderer.
		if (!pSymbol.IsBonusSymbol())
		{
			base.CreateBox(pSymbol, color);
		}
	}

	public override void Draw()
	{
		int i;
		
		CheckPaylineForChanges();
		
		Vector2 vecOffset = Vector2.zero;
		Vector2 vecScale = Vector2.one;
		for (i = 0; i < pListQuads.Size(); i++)
		{
			// These are reset for each quad, so without a control sprite every quad draws with
			// zero offset and unit scale.
			vecOffset = Vector2.zero;
			vecScale = Vector2.one;


			if (pControlSprite_ReelScaling != null)
			{
				// Each axis scale is multiplied by the global scale. For example, GetXScale 1 and
				// GetScale 0.54 give 0.54.
				vecScale.x = pControlSprite_ReelScaling.GetXScale() * pControlSprite_ReelScaling.GetScale();
				vecScale.y = pControlSprite_ReelScaling.GetYScale() * pControlSprite_ReelScaling.GetScale();
				
				vecOffset = new Vector2(pControlSprite_ReelScaling.GetMidPosition().x, -pControlSprite_ReelScaling.GetMidPosition().y) - UnscaledOrigin;
				// The offset is a difference of midpoints and is multiplied component-wise by
				// ScreenSize. Example: midpoint from (0.5,-0.5) to (0.5,-0.46) with ScreenSize
				// 1280x720 gives (0, 28.8).
				vecOffset.Scale(pListQuads[i].ScreenSize);
			}

			pListQuads[i].Offset = vecOffset;
			pListQuads[i].Scale = vecScale;
			pListQuads[i].Draw();
		}

		// Each sprite is updated just before it is drawn. The lists follow the payline quads in a
		// fixed order: boxes under, boxes, highlighter lines, corners.
		for (i = 0; i < pSpriteList_PayboxesUnder.Size(); i++)
		{
			pSpriteList_PayboxesUnder.At(i).Update();
			pSpriteList_PayboxesUnder.At(i).Draw();
		}
		
		for (i = 0; i < pSpriteList_Payboxes.Size(); i++)
		{
			pSpriteList_Payboxes.At(i).Update();
			pSpriteList_Payboxes.At(i).Draw();
		}

		for (i = 0; i < pSpriteList_HighlighterLines.Size(); i++)
		{
			pSpriteList_HighlighterLines.At(i).Update();
			pSpriteList_HighlighterLines.At(i).Draw();
		}
		
		for (i = 0; i < pSpriteList_HighlighterCorners.Size(); i++)
		{
			pSpriteList_HighlighterCorners.At(i).Update();
			pSpriteList_HighlighterCorners.At(i).Draw();
		}
	}

	/// <summary>
	/// Computes two candidate rectangles, A and B, for the segment from origin to destination,
	/// trimmed by half the size of the boxed symbols at each end. Toggle chooses which one is
	/// returned.
	/// </summary>
	protected PhantomRect GetBackwardsClippingRects(
		PhantomPoint origin, PhantomPoint destination, int currentSegment,
		PhantomArrayList<HydraSymbol> symbolList, int winningSymbolCount, bool toggle)
	{
		PhantomRect clipping_rect;
		
		float fLeft_A = 0.0f;
		float fTop_A = 0.0f;
		float fRight_A = 0.0f;
		float fBottom_A = 0.0f;
		
		float fLeft_B = 0.0f;
		float fTop_B = 0.0f;
		float fRight_B = 0.0f;
		float fBottom_B = 0.0f;
		
		bool bHasNextSymbol = false;

		// Each size is the symbol's width or height multiplied by its render transform scales.
		float currentSymbol_width = symbolList.At(currentSegment).GetSymbolWidth()
			* symbolList.At(currentSegment).GetRenderTransform().xScale
			* symbolList.At(currentSegment).GetRenderTransform().globalScale;

		float currentSymbol_height = symbolList.At(currentSegment).GetSymbolHeight()
			* symbolList.At(currentSegment).GetRenderTransform().yScale
			* symbolList.At(currentSegment).GetRenderTransform().globalScale;

		float nextSymbol_width = symbolList.At(currentSegment+1).GetSymbolWidth()
			* symbolList.At(currentSegment+1).GetRenderTransform().xScale
			* symbolList.At(currentSegment).GetRenderTransform().globalScale;

		float nextSymbol_height = symbolList.At(currentSegment+1).GetSymbolHeight()
			* symbolList.At(currentSegment+1).GetRenderTransform().xScale
			* symbolList.At(currentSegment).GetRenderTransform().globalScale;


		// Past the winning symbols, or with boxes off or no paybox texture, a full-height strip
		// spanning origin.x to destination.x is stored in pRectList_Paylines_A and returned
		// whatever toggle is.
		if ((currentSegment >= winningSymbolCount)
			|| (pTexture_Paybox == null) || (!bDisplayPayboxes))
		{
			clipping_rect = new PhantomRect(origin.x, 0, destination.x - origin.x, 1);
			pRectList_Paylines_A.Add(clipping_rect);
			return clipping_rect;
		}

		// Example: with winningSymbolCount 3, segments 0 and 1 have a next symbol and segment 2
		// does not.
		if (currentSegment < (winningSymbolCount - 1))
		{
			bHasNextSymbol = true;
		}

		if (origin.y == destination.y)
		{
			if (bHasNextSymbol)
			{
				// On a flat line, A and B match, and the third value is a width. Example: origin.x
				// 0.2, next width 0.1, destination.x 0.4, current width 0.1 give left 0.25 and
				// width 0.1.
				fLeft_A = origin.x + (nextSymbol_width / 2);
				fTop_A = 0;
				fRight_A = (destination.x - (currentSymbol_width / 2)) - fLeft_A;
				fBottom_A = 1;
				
				fLeft_B = origin.x + (nextSymbol_width / 2);
				fTop_B = 0;
				fRight_B = (destination.x - (currentSymbol_width / 2)) - fLeft_B;
				fBottom_B = 1;
			}
			else
			{
				fLeft_A = origin.x;
				fTop_A = 0;
				fRight_A = (destination.x - (currentSymbol_width / 2)) - fLeft_A;
				fBottom_A = 1;
				
				fLeft_B = origin.x;
				fTop_B = 0;
				fRight_B = (destination.x - (currentSymbol_width / 2)) - fLeft_B;
				fBottom_B = 1;
			}
		}
		else if (origin.y < destination.y)
		{
			// When origin.y is less than destination.y, A is trimmed vertically at the origin side
			// and B horizontally. Without a next symbol, nothing is taken off at the origin.
			if (bHasNextSymbol)
			{
				fLeft_A = 0;
				fTop_A = origin.y + (nextSymbol_height / 2);
				fRight_A = (destination.x - (currentSymbol_width / 2));
				fBottom_A = 1 - fTop_A;
				
				fLeft_B = origin.x + (nextSymbol_width / 2);
				fTop_B = 0;
				fRight_B = 1 - fLeft_B;
				fBottom_B = destination.y - (currentSymbol_height / 2);
			}
			else
			{
				fLeft_A = 0;
				fTop_A = origin.y;
				fRight_A = (destination.x - (currentSymbol_width / 2));
				fBottom_A = 1 - fTop_A;
				
				fLeft_B = origin.x;
				fTop_B = 0;
				fRight_B = 1 - fLeft_B;
				fBottom_B = destination.y - (currentSymbol_height / 2);
			}
		}
		else if (origin.y > destination.y)
		{
			// When origin.y is greater than destination.y, A's height ends above origin.y, and B
			// starts below destination.y by half the current symbol height.
			if (bHasNextSymbol)
			{
				fLeft_A = 0;
				fTop_A = 0;
				fRight_A = (destination.x - (currentSymbol_width / 2));
				fBottom_A = origin.y - (nextSymbol_height / 2);
				
				fLeft_B = origin.x + (nextSymbol_width / 2);
				fTop_B = destination.y + (currentSymbol_height / 2);
				fRight_B = 1 - fLeft_B;
				fBottom_B = 1 - fTop_B;
			}
			else
			{
				fLeft_A = 0;
				fTop_A = 0;
				fRight_A = (destination.x - (currentSymbol_width / 2));
				fBottom_A = origin.y;
				
				fLeft_B = origin.x;
				fTop_B = destination.y + (currentSymbol_height / 2);
				fRight_B = 1 - fLeft_B;
				fBottom_B = 1 - fTop_B;
			}
		}

		if (toggle)
		{
			return new PhantomRect(fLeft_A, fTop_A, fRight_A, fBottom_A);
		}
		else
		{
			return new PhantomRect(fLeft_B, fTop_B, fRight_B, fBottom_B);
		}
	}
}
}
