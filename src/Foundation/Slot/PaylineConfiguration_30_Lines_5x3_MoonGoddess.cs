/*
 * Builds the thirty five-reel payline shapes of a three-row layout, a table of four-value markers,
 * and thirty line colors for a PaylineConfiguration subclass. Shape rows are not literals but
 * offsets around the static iMiddleRow. SetNumberOfVisibleRows sets that value and every instance
 * shares it, so that call has to come before SetPaylineShapes runs for the rows to follow the reel
 * height. The constructor fills markers through SetPaylineMarkers, and GetPaylineMarkers hands
 * that array out. Markers use fixed values 0 to 2 and do not move with iMiddleRow.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	public class PaylineConfiguration_30_Lines_5x3_MoonGoddess : PaylineConfiguration
	{
		/// <summary>
		/// Shared by every instance and left at 0 until SetNumberOfVisibleRows runs; at 0 the
		/// derived top, middle and bottom rows are -1, 0 and 1.
		/// </summary>
		private static int iMiddleRow = 0;
		/// <summary>
		/// Starts as an empty array so the field is not null before SetPaylineMarkers replaces it
		/// with thirty entries.
		/// </summary>
		protected int[][] markers = new int[][]{};

		public PaylineConfiguration_30_Lines_5x3_MoonGoddess() : base ()
		{
			// SetPaylineMarkers is virtual, so an override in a subclass runs here, before that
			// subclass's own constructor body.
			SetPaylineMarkers();
		}
	
		public static void SetNumberOfVisibleRows(int visibleRows)
		{
			// Integer division picks the centre row counting from 1. With 3 rows, 3/2+1 = 2, so
			// rows 1, 2, 3 are used. With 4 rows, 4/2+1 = 3, the lower of the two central rows, so
			// rows 2, 3, 4 are used. With 5 rows it is also 3, giving rows 2 to 4.
			iMiddleRow = ((visibleRows / 2) + 1);
		}

		public virtual int[][] GetPaylineMarkers()
		{
			// Returns the field itself, not a copy, so a caller that edits an inner array changes
			// this instance's markers.
			return markers;
		}
		
		protected override void SetPaylineShapes()
		{
			paylines = new int[30][];
			
			// Shapes only ever use the middle row and the rows directly above and below it,
			// whatever the visible row count is.
			int iTop = iMiddleRow - 1;
			int iMiddle = iMiddleRow;
			int iBottom = iMiddleRow + 1;
			
			// Each shape holds one row per reel, left to right. For example, with iMiddleRow 2,
			// shape 3 becomes {1, 2, 3, 2, 1}, reaching iBottom on the third reel.
			paylines[0] = new int[] {iMiddle, iMiddle, iMiddle, iMiddle, iMiddle};
			paylines[1] = new int[] {iTop, iTop, iTop, iTop, iTop};
			paylines[2] = new int[] {iBottom, iBottom, iBottom, iBottom, iBottom};
			paylines[3] = new int[] {iTop, iMiddle, iBottom, iMiddle, iTop};
			paylines[4] = new int[] {iBottom, iMiddle, iTop, iMiddle, iBottom};
			paylines[5] = new int[] {iMiddle, iTop, iTop, iTop, iMiddle};
			paylines[6] = new int[] {iMiddle, iBottom, iBottom, iBottom, iMiddle};
			paylines[7] = new int[] {iTop, iTop, iMiddle, iBottom, iBottom};
			paylines[8] = new int[] {iBottom, iBottom, iMiddle, iTop, iTop};
			paylines[9] = new int[] {iMiddle, iTop, iMiddle, iTop, iMiddle};
			paylines[10] = new int[] {iMiddle, iBottom, iMiddle, iBottom, iMiddle};
			paylines[11] = new int[] {iTop, iMiddle, iMiddle, iMiddle, iBottom};
			paylines[12] = new int[] {iBottom, iMiddle, iMiddle, iMiddle, iTop};
			paylines[13] = new int[] {iMiddle, iMiddle, iTop, iMiddle, iBottom};
			paylines[14] = new int[] {iMiddle, iMiddle, iBottom, iMiddle, iTop};
			paylines[15] = new int[] {iTop, iMiddle, iTop, iMiddle, iTop};
			paylines[16] = new int[] {iBottom, iMiddle, iBottom, iMiddle, iBottom};
			paylines[17] = new int[] {iTop, iTop, iBottom, iTop, iTop};
			paylines[18] = new int[] {iBottom, iBottom, iTop, iBottom, iBottom};
			paylines[19] = new int[] {iMiddle, iTop, iBottom, iTop, iMiddle};
			paylines[20] = new int[] {iMiddle, iBottom, iTop, iBottom, iMiddle};
			paylines[21] = new int[] {iTop, iBottom, iTop, iBottom, iTop};
			paylines[22] = new int[] {iBottom, iTop, iBottom, iTop, iBottom};
			paylines[23] = new int[] {iTop, iBottom, iBottom, iBottom, iTop};
			paylines[24] = new int[] {iBottom, iTop, iTop, iTop, iBottom};
			paylines[25] = new int[] {iTop, iBottom, iMiddle, iBottom, iTop};
			paylines[26] = new int[] {iBottom, iTop, iMiddle, iTop, iBottom};
			paylines[27] = new int[] {iMiddle, iMiddle, iBottom, iMiddle, iMiddle};
			paylines[28] = new int[] {iMiddle, iMiddle, iTop, iMiddle, iMiddle};
			paylines[29] = new int[] {iTop, iBottom, iTop, iMiddle, iMiddle};
		}
		
		protected virtual void SetPaylineMarkers()
		{
			// Each entry has four values from 0 to 2, one fewer than the five reels of a shape.
			// They are fixed numbers, not the iTop/iMiddle/iBottom offsets, so they stay the same
			// when iMiddleRow changes.
			markers = new int[30][];
			
			markers[0] = new int[] {1,1,1,1};
			markers[1] = new int[] {0,0,0,0};
			markers[2] = new int[] {2,2,2,2};
			markers[3] = new int[] {0,1,2,1};
			markers[4] = new int[] {2,1,0,1};
			
			markers[5] = new int[] {1,0,0,0};
			markers[6] = new int[] {1,2,2,2};
			markers[7] = new int[] {0,0,1,2};
			markers[8] = new int[] {2,2,1,0};
			markers[9] = new int[] {1,0,1,0};
			
			markers[10] = new int[] {1,2,1,2};
			markers[11] = new int[] {0,1,1,1};
			markers[12] = new int[] {2,1,1,1};
			markers[13] = new int[] {1,1,0,1};
			markers[14] = new int[] {1,1,2,1};
			
			markers[15] = new int[] {0,1,0,1};
			markers[16] = new int[] {2,1,2,1};
			markers[17] = new int[] {0,1,1,0};
			markers[18] = new int[] {2,1,1,2};
			markers[19] = new int[] {1,1,1,0};
			
			markers[20] = new int[] {1,1,1,2};
			markers[21] = new int[] {1,1,1,1};
			markers[22] = new int[] {1,1,1,1};
			markers[23] = new int[] {1,2,2,1};
			markers[24] = new int[] {1,0,0,1};
			
			markers[25] = new int[] {1,2,1,1};
			markers[26] = new int[] {1,0,1,1};
			markers[27] = new int[] {1,1,2,1};
			markers[28] = new int[] {1,1,0,1};
			markers[29] = new int[] {1,1,0,1};
		}

		protected override void SetPaylineColors()
		{
			// Thirty colors, as many as there are shapes; the trailing numbers count from 1 while
			// shape indices count from 0. Each channel is a 0-255 byte divided by 255f, so
			// 159/255f ≈ 0.624, and alpha is 1 in every entry. Without the f suffix, 159/255 would
			// be integer division and give 0.
			paylineColors = new PhantomColor[] {
				new PhantomColor(255/255f, 159/255f, 0/255f, 255/255f), // 1
				new PhantomColor(255/255f, 106/255f, 0/255f, 255/255f), // 2
				new PhantomColor(255/255f, 60/255f, 0/255f, 255/255f), // 3
				new PhantomColor(255/255f, 23/255f, 0/255f, 255/255f), // 4
				new PhantomColor(253/255f, 31/255f, 31/255f, 255/255f), // 5
				new PhantomColor(255/255f, 13/255f, 48/255f, 255/255f), // 6
				new PhantomColor(255/255f, 0/255f, 74/255f, 255/255f), // 7
				new PhantomColor(255/255f, 0/255f, 118/255f, 255/255f), // 8

				new PhantomColor(255/255f, 0/255f, 174/255f, 255/255f), // 9
				new PhantomColor(252/255f, 0/255f, 255/255f, 255/255f), // 10
				new PhantomColor(204/255f, 0/255f, 255/255f, 255/255f), // 11
				new PhantomColor(144/255f, 0/255f, 255/255f, 255/255f), // 12
				new PhantomColor(84/255f, 0/255f, 255/255f, 255/255f), // 13
				new PhantomColor(60/255f, 0/255f, 255/255f, 255/255f), // 14
				new PhantomColor(33/255f, 0/255f, 255/255f, 255/255f), // 15
				new PhantomColor(0/255f, 44/255f, 255/255f, 255/255f), // 16

				new PhantomColor(0/255f, 108/255f, 255/255f, 255/255f), // 17
				new PhantomColor(0/255f, 156/255f, 255/255f, 255/255f), // 18
				new PhantomColor(0/255f, 209/255f, 255/255f, 255/255f), // 19
				new PhantomColor(0/255f, 253/255f, 255/255f, 255/255f), // 20
				new PhantomColor(0/255f, 255/255f, 123/255f, 255/255f), // 21
				new PhantomColor(31/255f, 244/255f, 3/255f, 255/255f), // 22
				new PhantomColor(1/255f, 175/255f, 1/255f, 255/255f), // 23
				new PhantomColor(75/255f, 175/255f, 1/255f, 255/255f), // 24

				new PhantomColor(100/255f, 175/255f, 1/255f, 255/255f), // 25
				new PhantomColor(119/255f, 202/255f, 0/255f, 255/255f), // 26
				new PhantomColor(143/255f, 202/255f, 0/255f, 255/255f), // 27
				new PhantomColor(171/255f, 202/255f, 0/255f, 255/255f), // 28
				new PhantomColor(195/255f, 202/255f, 0/255f, 255/255f), // 29
				new PhantomColor(211/255f, 200/255f, 45/255f, 255/255f) // 30
			};
		}

	}
}
