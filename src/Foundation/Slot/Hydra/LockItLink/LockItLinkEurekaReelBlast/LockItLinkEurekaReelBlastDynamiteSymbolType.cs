/*
 * Describes one rectangular block of cells on the reel grid. The constructor takes a pattern
 * index, a size in reels and rows, and a start cell. From these it lists every covered cell and
 * maps the pattern index to a reel set index. CalculateMidPoint is called separately, once a reel
 * set is available. It reads the start cell's current on-screen rect and stretches it across the
 * block to get the block's rect and center.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkEurekaReelBlast
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class LockItLinkEurekaReelBlastDynamiteSymbolType
	{
		public SlotSymbolPosition symbol_Size;

		public SlotSymbolPosition symbol_StartPos;

		public int iPatternIndex;

		public int iReelSetIndex;

		public List<SlotSymbolPosition> symbol_ContributingPositions;

		public int iContributingPosCount;

		public PhantomRect rect_Dynamite;

		public PhantomPoint point_DynamitePosition;

		/// <summary>
		/// Gap added once between each pair of adjacent reels when CalculateMidPoint widens the
		/// rect; it is never added between rows.
		/// </summary>
		private float _fReelFrameThickness;

		public LockItLinkEurekaReelBlastDynamiteSymbolType(int index, int reel, int row, SlotSymbolPosition symStartPos)
		{
			_fReelFrameThickness = 0.0087890625f;
			symbol_ContributingPositions = new List<SlotSymbolPosition>();
			iPatternIndex = index;
			// Pattern indexes outside 0–44 give -1 here, not an exception.
			iReelSetIndex = GetNougatIndex(index);
			symbol_Size = new SlotSymbolPosition(reel, row);
			symbol_StartPos = symStartPos;
			CalculateContributingSymbolPositions();
		}

		private void CalculateContributingSymbolPositions()
		{
			// Cells are added reel by reel, rows inner. For example, size (2,3) from start (3,1)
			// gives (3,1),(3,2),(3,3),(4,1),(4,2),(4,3), so the count is 6; a zero size gives an
			// empty list and a count of 0.
			for (int i = symbol_StartPos.reel; i < symbol_StartPos.reel + symbol_Size.reel; i++)
			{
				for (int j = symbol_StartPos.row; j < symbol_StartPos.row + symbol_Size.row; j++)
				{
					symbol_ContributingPositions.Add(new SlotSymbolPosition(i, j));
				}
			}
			iContributingPosCount = symbol_ContributingPositions.Count;
		}

		public void CalculateMidPoint(HydraReelSet reelSet)
		{
			rect_Dynamite = default(PhantomRect);
			// Only the start cell is measured, so the result follows wherever that reel is
			// positioned at the moment of the call; calling again after reels move gives a
			// different rect.
			PhantomRect rectAtCurrentPosition = reelSet.GetReel(symbol_StartPos.reel).GetReelSymbol(symbol_StartPos.row).GetRectAtCurrentPosition();
			rect_Dynamite.x = rectAtCurrentPosition.x;
			rect_Dynamite.y = rectAtCurrentPosition.y;
			// For a 3-reel block this is 3·w plus 2 gaps; a 1-reel block gets no gap term.
			rect_Dynamite.w = (float)symbol_Size.reel * rectAtCurrentPosition.w + (float)(symbol_Size.reel - 1) * _fReelFrameThickness;
			rect_Dynamite.h = (float)symbol_Size.row * rectAtCurrentPosition.h;
			point_DynamitePosition = rect_Dynamite.Center();
		}

		/// <summary>
		/// Several patterns share one reel set index, e.g. patterns 8–11 all give 6 and 16–21 all
		/// give 7; patterns 30–34 each get their own.
		/// </summary>
		protected int GetNougatIndex(int index)
		{
			switch (index)
			{
			case 0:
				return 0;
			case 1:
			case 2:
				return 1;
			case 5:
			case 6:
			case 7:
				return 2;
			case 12:
			case 13:
				return 3;
			case 14:
			case 15:
				return 4;
			case 3:
			case 4:
				return 5;
			case 8:
			case 9:
			case 10:
			case 11:
				return 6;
			case 16:
			case 17:
			case 18:
			case 19:
			case 20:
			case 21:
				return 7;
			case 22:
			case 23:
			case 24:
			case 25:
				return 8;
			case 26:
			case 27:
			case 28:
			case 29:
				return 9;
			case 30:
				return 10;
			case 31:
				return 11;
			case 32:
				return 12;
			case 33:
				return 13;
			case 34:
				return 14;
			case 35:
			case 36:
				return 15;
			case 37:
			case 38:
				return 16;
			case 39:
			case 40:
				return 17;
			case 41:
			case 42:
				return 18;
			case 43:
			case 44:
				return 19;
			default:
				return -1;
			}
		}
	}
}
