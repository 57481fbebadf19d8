/*
 * Draws a slot reel as a turning wheel. Each symbol's height shrinks with its distance from the
 * clip rect's centre, using a clamped parabola, and rows are moved toward the middle row to close
 * the gaps that the shrinking leaves. RenderSymbols sets the positions and then draws each symbol
 * inside the clip rect, with an alpha fade and the row's y scale. The scaled clip rect is written
 * back to the live rect, and GetScale reads that rect's centre.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.PeekaBooPixieHD
{
	using Unity.IL2CPP.CompilerServices;

	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class PeekaBooPixieHDWheelBonusReel : HydraSlotReel
	{
		PhantomRect pRect_Scaled;
		int iMiddleRow;
		
		public PeekaBooPixieHDWheelBonusReel (
			int id,
			HydraSymbol[] pListSymbolsIn,
			int[] reelProbs,
			int visibleRowCount,
			PhantomRect clipRectIn)
			:base(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn, true)
		{
			// Seven visible rows give 7 / 2 + 1 = 4, the row that shifts only by half of its own
			// shrink.
			iMiddleRow = (visibleRowCount/2) + 1;
		}	
		
		public override void RenderSymbols(bool bSecondLayer)
		{
			if (iFadeState == ReelFadeStates.FADE_OFF)
				return;
			
			SetSymbolPosition();
			SetClippingRect(bSecondLayer);
			
			for(int i = 0; i < slotSymbolTypes.Length; ++i)
				slotSymbols[i].Draw(GetRenderTransform(i) );
			
			UnsetClippingRect(bSecondLayer);
			
		}
		void SetSymbolPosition ()
		{
			int i = 0;
			float x = 0;
			float y = 0;
			
			for(i = 0; i < slotSymbolTypes.Length ; ++i )
			{
				PhantomPoint pSP = GetSymbolMidPosition(i);
				x = pSP.x;
				y = pSP.y;
				y += GetPosOffset(i, fCurrentYOffset);

				slotSymbols[i].SetMidPosition (new PhantomPoint(x, y));
			}
		}

		RenderTransform GetRenderTransform(int row)
		{
			RenderTransform newTrans = new RenderTransform();
			renderTrans_Symbols.CopyTo( newTrans );
			
			if(iFadeState == ReelFadeStates.FADE_IN)
			{
				// Fade alpha is the time elapsed since fFadeTimer divided by fFadeLength, clamped
				// to 0–1 below. For example, 250 ms into a 500 ms fade gives 0.5.
				newTrans.color.a = (PhantomUtil.PhantomGetTimeMS() - fFadeTimer)/fFadeLength;
			}
			
			else if(iFadeState == ReelFadeStates.FADE_OUT)
			{
				newTrans.color.a = 1 - (PhantomUtil.PhantomGetTimeMS() - fFadeTimer)/fFadeLength;
			}
			
			else
			{
				newTrans.color.a = 1;
			}
			
			if(newTrans.color.a > 1)
				newTrans.color.a = 1;
			else if(newTrans.color.a < 0)
				newTrans.color.a = 0;
			
		
			// Only the height is squashed; the width keeps the reel's x scale.
			newTrans.yScale *= GetScale(row, fCurrentYOffset);
			
			return newTrans;
		}

		/// <summary>
		/// Returns the symbol's y shift: the offset in symbol heights, times the first symbol's
		/// height, plus the scroll offset. Rows above the middle move down and rows below move up
		/// by the gaps the rows between them leave. The middle row moves by half its own shrink,
		/// and the spin direction decides which way.
		/// </summary>
		float GetPosOffset(int row, float currentOffset)
		{
			float fSymbolHeight = pListSymbols[0].GetSymbolHeight();
			float fResult;
			
			if(row < iMiddleRow)
			{	
				fResult = GetOffsetInMultiplesOfSymbolHeight(row, currentOffset, true, false);
			}
			
			else if(row > iMiddleRow)
			{
				fResult = -GetOffsetInMultiplesOfSymbolHeight(row, currentOffset, true, true);
			}

			
			else
			{
				if(iSpinDirection == ReelSpinDirections.FORWARDS)
				{
					fResult = -(1-GetScale(row, currentOffset))/2f;
				}
				
				else
				{
					fResult = (1-GetScale(row, currentOffset))/2f;
				}
			}
			
			float symbolPos = fResult * fSymbolHeight + currentOffset;
			
			return symbolPos;
		}

		/// <summary>
		/// Walks one row at a time toward iMiddleRow and adds up the shrink. The first row adds
		/// half of its own, each row in between adds all of its own, and the middle row adds its
		/// own shrink only when the move runs against the spin direction. Every call steps toward
		/// the middle, so the recursion ends.
		/// </summary>
		float GetOffsetInMultiplesOfSymbolHeight(int row, float currentOffset, bool bIsInitialRecursiveCall, bool bMovingBottomUp)
		{
			float fResult = 0;
			if(row == iMiddleRow)
			{
				if( (bMovingBottomUp && iSpinDirection == ReelSpinDirections.FORWARDS) || 
				    (!bMovingBottomUp && iSpinDirection == ReelSpinDirections.BACKWARDS)	)
					fResult = 1 - GetScale(row, currentOffset);
				
				else
					fResult = 0;
			}
			
			else 
			{	
				if(bIsInitialRecursiveCall)
				{
					fResult = (1-GetScale(row, currentOffset))/2f;
				}
				
				else
				{
					fResult = 1-GetScale(row, currentOffset);
				}
				
				if(row < iMiddleRow)
				{
					++row;
				}
				
				else if(row > iMiddleRow)
				{
					--row;
				}
				
				fResult += GetOffsetInMultiplesOfSymbolHeight(row, currentOffset, false, bMovingBottomUp);
			}
			
			return fResult;
		}

		float GetScale(int row, float currentOffset) //no bounce visual, used for scaling
		{
			float yPos = GetSymbolMidPosition(row).y;
			
			// The scale falls with the squared distance from the clip centre. For example, a
			// distance of 0.4 gives 1 − 3.1 × 0.16 = 0.504, and any distance beyond about 0.568 is
			// clamped to 0.
			float scale = -3.1f*Mathf.Pow((yPos + currentOffset) - prClipRect.Center().y,2) + 1.0f;
			
			if(scale < 0)
				scale = 0;
			
			return scale;
		}

		void SetClippingRect(bool secondLayer)
		{			
			// Begins from the stored rect, not the live one, so the scaling is not applied again
			// on every frame.
			pRect_Scaled = secondLayer ? prSecondLayerClipRect_Stored : prClipRect_Stored;
			
			if( (renderTrans_Symbols.globalScale != 1) || 
			    (renderTrans_Symbols.xScale != 1) ||
			    (renderTrans_Symbols.yScale != 1) )
			{
				if(bIsClipRectTiedToGlobalScale == true)
				{
					// The rect is scaled about pPoint_CenterPointMinPos, first by global scale,
					// then by x scale, then by y scale.
					pRect_Scaled = PhantomUtil.GetGlobalScaledRect(pRect_Scaled, pPoint_CenterPointMinPos, renderTrans_Symbols.globalScale);
					
					if(renderTrans_Symbols.xScale != 1)
						pRect_Scaled = PhantomUtil.GetXScaledRect(pRect_Scaled, pPoint_CenterPointMinPos, renderTrans_Symbols.xScale);
					
					if(renderTrans_Symbols.yScale != 1)
						pRect_Scaled = PhantomUtil.GetYScaledRect(pRect_Scaled, pPoint_CenterPointMinPos, renderTrans_Symbols.yScale);
				}
			}
			
			DrawUtils.SetClipRect(pRect_Scaled);
		}

		void UnsetClippingRect(bool secondLayer)
		{
			DrawUtils.UnSetClipRect();
			
			// Stores the scaled rect as the live rect, which GetScale later reads for its centre.
			if(secondLayer)
				prSecondLayerClipRect = pRect_Scaled;
			else
				prClipRect = pRect_Scaled;
		}
		
	}
}
