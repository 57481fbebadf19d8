using System.Xml.Serialization;
using SimpleJSON;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Log;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.MermaidsDream
{
	/// <summary>
	/// Mermaids dream reel.
	/// </summary>
	public class MermaidsDreamReel : HydraSlotReel
	{
		/// <summary>
		/// While true, RenderSymbols skips the first and last entries of the symbol strip.
		/// </summary>
		protected bool isDoingTransinAnimation = false;
		
		// CONSTRUCTOR
		public MermaidsDreamReel (int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn) : base(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn, true)
		{
			return;
		}
		
		/// <summary>
		/// RenderSymbols the specified bSecondLayer.
		/// </summary>
		/// <param name='bSecondLayer'>
		/// If true, just draws symbols on the second layer that should render on the second layer.
		/// If false, just draws symbols that should render on the "normal" (first) layer.
		/// </param>
		public override void RenderSymbols(bool bSecondLayer)
		{
			// Draws one layer of this reel's symbols. Each symbol is clipped to the stored clip
			// rect, scaled to match the current transform.
			int visibleSymbolLoopCounter = 0;
			float x = 0, y = 0;
			RenderTransform rtIn = this.renderTrans_Symbols;

			for (visibleSymbolLoopCounter = 0; visibleSymbolLoopCounter < this.slotSymbolTypes.Length; ++visibleSymbolLoopCounter)
			{
				// skip the first and last symbols during the transition animation
				if (this.isDoingTransinAnimation &&
				    (visibleSymbolLoopCounter == 0 ||
					 visibleSymbolLoopCounter == this.slotSymbolTypes.Length - 1))
				{
					continue;
				}

				// With no fade active, the symbol is not drawn on this path.
				if (this.iFadeState == ReelFadeStates.FADE_NONE)
				{
					continue;
				}
				else if (this.iFadeState == ReelFadeStates.FADE_IN)
				{
					// Alpha is elapsed fade time over fade length. For example, 150 ms into a 300
					// ms fade gives 0.5; the value is clamped below.
					rtIn.color.a = (PhantomUtil.PhantomGetTimeMS() - this.fFadeTimer) / this.fFadeLength;
				}
				else if (this.iFadeState == ReelFadeStates.FADE_OUT)
				{
					// This is the inverse ramp: 150 ms into a 300 ms fade gives 0.5, and 300 ms
					// gives 0.
					rtIn.color.a = (1.0f - ((PhantomUtil.PhantomGetTimeMS() - this.fFadeTimer) / this.fFadeLength));
				}
				else
				{
					rtIn.color.a = 1.0f;
				}

				//	limit alpha to 0.0 to 1.0, inclusive, depending on elapsed time
				if (rtIn.color.a > 1f)
				{
					rtIn.color.a = 1f;
				}
				else if (rtIn.color.a < 0f)
				{
					rtIn.color.a = 0f;
				}

				PhantomPoint pSymbolMidPosition = this.GetSymbolMidPosition (visibleSymbolLoopCounter);
				
				x = pSymbolMidPosition.x;
				y = pSymbolMidPosition.y + this.fCurrentYOffset;

				// Always start from the stored unscaled rect, so scaling is never applied to an
				// already scaled rect on repeated frames.
				PhantomRect prClipRect_Scaled = bSecondLayer ? this.prSecondLayerClipRect_Stored : this.prClipRect_Stored;	
				
				// if there's any scaling happening, it must scale the clip rect by the same factors
				if (this.renderTrans_Symbols.globalScale != 1.0f || this.renderTrans_Symbols.xScale != 1.0f || this.renderTrans_Symbols.yScale != 1.0f)
				{
					// Global scale is applied first, then the per-axis scales, all around the same
					// centre point that the symbols scale around.
					prClipRect_Scaled = PhantomUtil.GetGlobalScaledRect (prClipRect_Scaled, this.pPoint_CenterPointMinPos, rtIn.globalScale);
					
					if (this.renderTrans_Symbols.xScale != 1.0f)
					{
						prClipRect_Scaled = PhantomUtil.GetXScaledRect (prClipRect_Scaled, this.pPoint_CenterPointMinPos, rtIn.xScale);
					}
					
					if (this.renderTrans_Symbols.yScale != 1.0f)
					{
						prClipRect_Scaled = PhantomUtil.GetYScaledRect (prClipRect_Scaled, this.pPoint_CenterPointMinPos, rtIn.yScale);
					}
				}
				
				// The position is set even when the symbol is not drawn on this layer, so both
				// layers agree on where it is.
				this.slotSymbols [visibleSymbolLoopCounter].SetMidPosition (new PhantomPoint (x, y));
				
				DrawUtils.SetClipRect (prClipRect_Scaled);
				
				if (this.slotSymbols [visibleSymbolLoopCounter].DoesSymbolRenderOnSecondLayer () == bSecondLayer)
				{
					this.slotSymbols [visibleSymbolLoopCounter].Draw (rtIn);
				}
				
				// The clip rect is unset after every symbol so it cannot leak into later drawing.
				DrawUtils.UnSetClipRect ();
				
				// store last clip rect that was scaled
				if (bSecondLayer) 
				{
					// The scaled rect is kept separately per layer for callers that read the
					// current clip area.
					this.prSecondLayerClipRect = prClipRect_Scaled;
				}
				else
				{
					this.prClipRect = prClipRect_Scaled;
				}
			}

			return;
		}

		/// <summary>
		/// Called from MermaidsDreamReelSet for every reel at once.
		/// </summary>
		public virtual void SetIsDoingTransinAnimation (bool isDoingTransinAnimationInput)
		{
			this.isDoingTransinAnimation = isDoingTransinAnimationInput;
			
			return;
		}
	}
}
