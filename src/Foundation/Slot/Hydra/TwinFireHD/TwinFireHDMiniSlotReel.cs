/*
 * Reel for a mini slot that draws each symbol squashed vertically according to its distance from
 * the clip rectangle's center. RenderSymbol places the symbol using the scroll offset, clips it to
 * the rectangle for its layer and draws it with the transform from GetRenderTransform.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;
using Direct2RealLib;
namespace RENNOTIA.Foundation.Slot.Hydra.TwinFireHD {
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  [Il2CppSetOption(Option.DivideByZeroChecks, false)]
  public class TwinFireHDMiniSlotReel : HydraSlotReel {
		private PhantomRect pRect_Scaled;
	  public TwinFireHDMiniSlotReel (int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn) : base (id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn, true) {
	  }
		protected override void RenderSymbol(bool bSecondLayer, int row){
			if(this.slotSymbols[row].DoesSymbolRenderOnSecondLayer() == bSecondLayer){
				// A fade state of 0 draws nothing for this row.
				if(this.iFadeState == 0) {
					return;
				}
				PhantomPoint symbolMidPos = this.GetSymbolMidPosition(row);
				float posX  = symbolMidPos.x;
				float posY = symbolMidPos.y + this.fCurrentYOffset;
				this.slotSymbols[row].SetMidPosition(new PhantomPoint(posX, posY));
				PhantomRect r = (!bSecondLayer) ? this.prClipRect_Stored : this.prSecondLayerClipRect_Stored;
				DrawUtils.SetClipRect(r);
				this.slotSymbols[row].Draw(GetRenderTransform(row));
				DrawUtils.UnSetClipRect();
			}
		}
		private RenderTransform GetRenderTransform(int row){
			RenderTransform renderTrans = new RenderTransform();
			// Drawing from a copy leaves the shared symbol transform unchanged between rows.
			this.renderTrans_Symbols.CopyTo(renderTrans);
			renderTrans.yScale *= 0.6f; //mini scale
			renderTrans.yScale *= (GetScale(row, this.fCurrentYOffset));
			return renderTrans;
		}
		private float GetScale(int row, float currentOffset){
			float baseVal = GetSymbolMidPosition(row).y;
			// Uses the parabola 1 - 18d², where d is the symbol's offset from the clip center,
			// clamped at 0. For example, d = 0 gives 1, d = 0.1 gives 0.82, and from about 0.236
			// onward the symbol has zero height. The result is combined with the 0.6 factor.
			float retVal = -(18f*Mathf.Pow( baseVal+currentOffset-this.prClipRect.Center().y,2))+1f;
			if(retVal < 0)
				retVal = 0;
			return retVal;
		}
  }
}
