/*
 * A reel that tracks which visible rows are still active and keeps a list of clip rectangles
 * sorted by y. SplitClipRect marks a row inactive and cuts the rectangle holding that row's mid
 * point into the parts above and below the symbol. GetClipRect maps a row to a rectangle index,
 * and DrawClippedSymbol draws the symbol inside that rectangle. ResetClipRect restores one full
 * rectangle, and ResetReel marks every row active. The row flags start as false until ResetReel
 * runs.
 */
using System.Collections.Generic;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
#pragma warning disable 649

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AcornPixie
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	class AcornPixieSlotReel : HydraSlotReel
	{
		private const float EPSILLION = 0.0000001f;
		bool[] _bActiveRows;
		List<PhantomRect> _rects_ClipRects;

		public AcornPixieSlotReel (int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn, bool bClipReel = true)   : base (id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn, bClipReel)
		{
			_bActiveRows = new bool[visibleRowCount];
			_rects_ClipRects = new List<PhantomRect> ();
			
			ResetClipRect();
		}
		
		public override void Init (int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn)
		{
			base.Init(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn);
			// The symbol height is an even share of the clip height. For example, a height of 300
			// over 3 rows gives 100.
			fSlotSymbolHeight = (float)clipRectIn.h / visibleRowCount;
		}

		public bool IsRowActive (int iRow)
		{
			// Out-of-range rows count as inactive, so callers can probe past either end of the
			// array.
			if (iRow >= _bActiveRows.Length || iRow < 0)
			{
				return false;
			}
			return _bActiveRows[iRow];
		}

		/// <summary>
		/// Counts each run of active rows, among the rows before iRow, that is followed by an
		/// inactive row. The count is capped at Count - 1. For rows active, inactive, active with
		/// iRow 2, the method returns 1. It returns -1 only when the list is empty.
		/// </summary>
		public int GetClipRect (int iRow)
		{
			if (_rects_ClipRects.Count > 0)
			{
				int iOffset = 0;
				if (_rects_ClipRects.Count > 1)
				{
					bool bSkipLast = false;
					for (int i = 0; i < iRow; ++i)
					{
						if (IsRowActive(i))
						{
							bSkipLast = true;
						}
						else
						{
							if (bSkipLast)
							{
								iOffset++;
								bSkipLast = false;
								if ((_rects_ClipRects.Count - 1) <= iOffset)
								{
									break;
								}
							}
						}
					}
				}

				return iOffset;
			}
			return -1;
		}

		public override void Update()
		{
			base.Update();
			UpdateSymbols();
		}
		bool Epsillion(float fValue)
		{
			// Also true for any negative value, so zero or negative heights are treated as empty.
			if (fValue <= EPSILLION)
			{
				return true;
			}
			return false;
		}
		public override void SpinReel (float startTime, float spinDuration, int reelStopIdx, ReelSpinDirections direction)
		{
			base.SpinReel (startTime, spinDuration, reelStopIdx, direction);

		}
		/// <summary>
		/// iRow is one-based here, so row iRow uses flag iRow - 1. The method returns early if
		/// there are no rectangles or the row is already inactive.
		/// </summary>
		public virtual void SplitClipRect (int iRow)
		{
			int iIndex = iRow - 1;
			if (_rects_ClipRects.Count == 0 || !_bActiveRows[iIndex])
			{
				return;
			}

			PhantomPoint midPoint = GetSymbolMidPosition(iRow);

			int iOffset = 0;
			PhantomRect clipRect = prClipRect;
			_bActiveRows[iIndex] = false;
			for (; iOffset < _rects_ClipRects.Count; ++iOffset)
			{
				// Removes the rectangle that holds the mid point. If that rectangle is exactly one
				// symbol tall, nothing is added back. If no rectangle matches, the full clip rect
				// is split and the new parts go at the end.
				if (_rects_ClipRects[iOffset].Contains (midPoint))
				{
					clipRect = _rects_ClipRects[iOffset];
					_rects_ClipRects.RemoveAt (iOffset);
					if (Epsillion(clipRect.h - fSlotSymbolHeight))
					{
						return;
					}
					break;
				}
			}

			float fBottom = clipRect.y + clipRect.h;
			// For a clip with y 0 and height 300, symbol height 100 and mid y 150, this gives a
			// top part of y 0, height 100 and a bottom part of y 200, height 100.
			float fNewSubHeight1 = midPoint.y - fSlotSymbolHeight * 0.5f - clipRect.y;
			float fNewSubY2 = midPoint.y + fSlotSymbolHeight * 0.5f;
			float fNewSubHeight2 = fBottom - fNewSubY2;

			if (!Epsillion(fNewSubHeight1))
			{
				AddClipRect (iOffset, new PhantomRect (clipRect.x, clipRect.y, clipRect.w, fNewSubHeight1));
			}
		
			if (!Epsillion(fNewSubHeight2))
			{
				AddClipRect (iOffset, new PhantomRect (clipRect.x, fNewSubY2, clipRect.w, fNewSubHeight2));
			}
		}

		private void AddClipRect(int iOffset, PhantomRect rect_ToAdd)
		{
			// Starts at iOffset and inserts before the first rectangle with a larger y. That keeps
			// the list sorted, provided it was sorted before.
			for (; iOffset < _rects_ClipRects.Count; ++iOffset)
			{
				if (rect_ToAdd.y < _rects_ClipRects[iOffset].y)
				{
					break;
				}
			}

			_rects_ClipRects.Insert (iOffset, rect_ToAdd);
		}

		public virtual void ResetClipRect ()
		{
			_rects_ClipRects.Clear ();
			_rects_ClipRects.Add (prClipRect);
		}

		public virtual void ResetReel ()
		{
			int iRows = GetNumberOfVisibleRows();
			for (int i = 0; i < iRows; ++i)
			{
				_bActiveRows[i] = true;
			}
		}

		virtual protected void UpdateSymbols ()
		{
			// The loop runs up to and including LastRenderedRow, copying the shared render
			// transform into each symbol.
			for (int i = 0; i <= LastRenderedRow; ++i)
			{
				renderTrans_Symbols.CopyTo (slotSymbols [i].GetRenderTransform ());
			}
		}

		protected override void RenderSymbol (bool bSecondLayer, int row)
		{
			float xPos = 0f,
				yPos = 0f;

			PhantomPoint p = GetSymbolMidPosition (row);
			xPos = p.x;
			// fCurrentYOffset shifts the symbol by the reel's current scroll on top of its fixed
			// row position.
			yPos = p.y + fCurrentYOffset;
			slotSymbols [row].SetMidPosition (new PhantomPoint (xPos, yPos));

			// The position is set on both passes, but the symbol is drawn only in the pass that
			// matches its layer, so it is drawn once.
			if (slotSymbols [row].DoesSymbolRenderOnSecondLayer () == bSecondLayer) {
				DrawClippedSymbol (slotSymbols [row], row);
			}
		}

		virtual protected void DrawClippedSymbol (HydraSymbol symbol_ToDraw, int iRow)
		{
			int iClipRect = GetClipRect (iRow);
			// A negative index means there are no rectangles, and then the symbol is not drawn.
			// Each clip push is paired with a removal right after the draw.
			if (iClipRect >= 0)
			{
				DrawUtils.AddClipRect (_rects_ClipRects[iClipRect]);
				symbol_ToDraw.Draw (renderTrans_Symbols);
				DrawUtils.RemoveLastClipRectAdded ();
			}
		}
	}
}
