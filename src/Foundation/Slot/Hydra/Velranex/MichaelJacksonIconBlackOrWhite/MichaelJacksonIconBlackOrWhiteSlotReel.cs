/*
 * Renders a reel whose row buffer holds two more rows than the row count it is given. Symbol
 * drawing is clipped to either a normal or a tall rectangle, chosen through SetUseTallReelRect.
 * The constructor places the rendered window at the bottom of that buffer. RenderSymbols draws
 * every buffered row inside the chosen clip, then resets the layer's clip rectangle from its
 * stored value, scaling it when needed.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite {
	using Unity.IL2CPP.CompilerServices;

	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class MichaelJacksonIconBlackOrWhiteSlotReel : HydraSlotReel {
		PhantomRect clipRect_Draw;
		PhantomRect _clipRect_NormalReels;
		PhantomRect _cliprect_ExtendedReels;

		bool[] _bIsActiveRow = null;
		int _iTotalRows = 0;

		public int FirstActiveRow { get; set; }
		public int TotalRows { get { return this._iTotalRows; } }

		public MichaelJacksonIconBlackOrWhiteSlotReel(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, int totalRowCount, PhantomRect clipRectNormalReel, PhantomRect clipRectTallReel) : base(id, pListSymbolsIn, reelProbs, totalRowCount, clipRectTallReel, true) {

			// Two extra rows are added, so a totalRowCount of 5 gives 7 rows (indices 0 to 6).
			this._iTotalRows = totalRowCount + 2;
			this._bIsActiveRow = new bool[this._iTotalRows];

			// With totalRowCount 5 and visibleRowCount 3, LastRenderedRow is 6 and
			// FirstRenderedRow is 3, which is also where active rows begin.
			this.LastRenderedRow = totalRowCount + 1;
			this.FirstRenderedRow = this.LastRenderedRow - visibleRowCount;
			this.FirstActiveRow = this.FirstRenderedRow;
			_clipRect_NormalReels = clipRectNormalReel;
			_cliprect_ExtendedReels = clipRectTallReel;
			// Drawing starts clipped to the normal rectangle, although the base is given the tall
			// one.
			clipRect_Draw = _clipRect_NormalReels;
		}

		public void SetUseTallReelRect(bool useTallReelRect) {
			if (useTallReelRect) {
				clipRect_Draw = _cliprect_ExtendedReels;
			} else {
				clipRect_Draw = _clipRect_NormalReels;
			}
		}

		/// <summary>
		/// Marks rows from FirstActiveRow up to, but not including, LastRenderedRow as active;
		/// indices from LastRenderedRow upward keep their previous value.
		/// </summary>
		private void UpdateActiveRows() {
			if (this._bIsActiveRow != null) {
				for (int i = 0; i < this.LastRenderedRow; i++) {
					this._bIsActiveRow[i] = (i >= this.FirstActiveRow);
				}
			}
		}

		public override void RenderSymbols(bool bSecondLayer) {
			if (iFadeState == 0) {
				return;
			}

			int i = 0;
			// The stored rectangle is scaled about the center point only when the clip is tied to
			// global scale; otherwise it is restored unchanged.
			PhantomRect orgRect = bSecondLayer ? prSecondLayerClipRect_Stored : prClipRect_Stored;

			if(renderTrans_Symbols.globalScale != 1 || renderTrans_Symbols.xScale != 1 || renderTrans_Symbols.yScale != 1) {
				if(bIsClipRectTiedToGlobalScale) {
					orgRect = PhantomUtil.GetGlobalScaledRect(orgRect, pPoint_CenterPointMinPos, renderTrans_Symbols.globalScale);

					if(renderTrans_Symbols.xScale != 1) {
						orgRect = PhantomUtil.GetXScaledRect(orgRect, pPoint_CenterPointMinPos, renderTrans_Symbols.xScale);
					}

					if(renderTrans_Symbols.yScale != 1) {
						orgRect = PhantomUtil.GetYScaledRect(orgRect, pPoint_CenterPointMinPos, renderTrans_Symbols.yScale);
					}
				}
			}

			// The added clip must be removed after drawing, so that later drawing is not clipped
			// by it.
			DrawUtils.AddClipRect(clipRect_Draw);

			if (bRenderSymbolsTopDown) {
				i = 0;
				for (; i < this.TotalRows; i++) {
					this.RenderSymbol(bSecondLayer, i);
				}
			} else {
				i = 0;
				for (; i < this.TotalRows; i++) {
					this.RenderSymbol(bSecondLayer, i);
				}
			}
			DrawUtils.RemoveLastClipRectAdded();

			if (bSecondLayer) {
				prSecondLayerClipRect = orgRect;
			} else {
				prClipRect = orgRect;
			}
		}
	}
}
