/*
 * Maps each SlotTypes value to fixed layout geometry for the slot screen: button rects, reel clip
 * rects, payline thickness and text anchor points. Every function tests slotType in an if/else
 * chain, and the first matching branch decides the result. A type that no branch matches gets
 * zero-size rects, a thickness of 0 or the point (0, 0), so callers cannot tell an unlisted type
 * from a real zero value. Most clip rects add the shared symbolOffset to Left and Bottom, so they
 * depend on its value at call time. Other clip rects are built at run time from the
 * symbol-position and symbol-size helpers.
 */
using UnityEngine;
namespace RENNOTIA.Foundation.Slot
{
	public partial class SlotUtilityFunctions {

		#region Static functions. These will be usd by GameManager, PayTable, and other classes.
		/// <summary>
		/// Returns the pay-table button rect and its moRect and ocRect through out parameters. Each
		/// branch assigns all three, because C# requires every out parameter to be set on every
		/// path. The default(SlotTypes) value shares the first branch with PHANTOM_5X4.
		/// OBDEREL_5x3_HHP is matched here but not in the other button functions, so it gets zero
		/// rects from them.
		/// </summary>
		public static void GetPayTablesButtonRects(out PhantomRect rect, out PhantomRect moRect, out PhantomRect ocRect, SlotTypes slotType){
			
			// Unity Original
			if( slotType == default(SlotTypes) || slotType == SlotTypes.PHANTOM_5X4){
				
				// Left,			Bottom,		Width,	Height
				rect = new PhantomRect (0.07128906f, 0.66015625f, 0.07421875f, 0.075520836f);
				
				//              Left,   Bottom,  Width,   Height
				moRect = new PhantomRect (0.015625f, 0.40625f, 0.515625f, 0.375f);
				// Same Left and size as moRect, but placed lower: 0.015625 + 0.375 = 0.390625,
				// which leaves a 0.015625 gap below moRect's bottom at 0.40625.
				ocRect = new PhantomRect (0.015625f, 0.015625f, 0.515625f, 0.375f);
			}

			// Phantom Original Plus Games : 5x3, 5x4, Top-Shelf
			else if (slotType == SlotTypes.PHANTOM_PLUS_5X3 || slotType == SlotTypes.PHANTOM_PLUS_5X4 || slotType == SlotTypes.PHANTOM_PLUS_TOP_SHELF) {
				// The Plus types put moRect and ocRect side by side rather than stacked: ocRect
				// ends at 0.25 + 0.1171875 = 0.3671875, and moRect starts just past it at
				// 0.36914062.
				rect = new PhantomRect (0.17382812f, 0.8463542f, 0.1171875f, 0.067708336f);
				moRect = new PhantomRect (0.36914062f, 0.8828125f, 0.1171875f, 0.1015625f);
				ocRect = new PhantomRect (0.25f, 0.88671875f, 0.1171875f, 0.1015625f);
			}else if (slotType == SlotTypes.UNITY_5X3 || slotType == SlotTypes.OBDEREL_5X3_SJP || slotType == SlotTypes.OBDEREL_5x3_HHP) {
				// The top edge is 0.8516667 + 0.048333332 = 0.9. The select-lines, bet-per-line
				// and max-bet rects for this type also end at 0.9, so the four buttons line up
				// along one top edge.
				rect = new PhantomRect (0.2f, 0.8516667f, 0.1125f, 0.048333332f);
				moRect = new PhantomRect (0.7207031f, 0, 0.17578125f, 0.2265625f);
				ocRect = new PhantomRect (0.001953125f, 0.234375f, 0.17578125f, 0.2265625f);
			}else if (slotType == SlotTypes.ADVENTURE5_5X3) {
				rect = new PhantomRect (0.16699219f, 0.7083333f, 0.099609375f, 0.052083332f);
				moRect = new PhantomRect (0.7480469f, 0.046875f, 0.19921875f, 0.15625f);
				ocRect = new PhantomRect (0.5058594f, 0.046875f, 0.19921875f, 0.15625f);

			// Unity Original 5x4
			}else if (slotType == SlotTypes.UNITY_5X4 || slotType == SlotTypes.PHANTOM_HEX) {
				// The moRect and ocRect Bottom values 0.00390625 and 0.50390625 differ by exactly
				// 0.5 at the same Left and size, one above the other.
				rect = new PhantomRect (0.20605469f,0.7213542f, 0.12011719f, 0.09765625f);
				moRect = new PhantomRect (0.25f, 0.00390625f, 0.24023438f, 0.14648438f);
				ocRect = new PhantomRect (0.25f, 0.50390625f, 0.24023438f, 0.14648438f);
			}

			else{
				// Reached by every type not listed above, for example OBDEREL_5X3 or OBDEREL_5X4.
				rect = new PhantomRect (0.0f, 0.0f, 0.0f, 0.0f);	
				moRect = new PhantomRect (0.0f, 0.0f, 0.0f, 0.0f);	
				ocRect = new PhantomRect (0.0f, 0.0f, 0.0f, 0.0f);	
			}
		}
		
		/// <summary>
		/// Returns the select-lines button rect and its hover and pressed image rects, laid out
		/// like the pay-table rects. Only UNITY_5X3, OBDEREL_5X3_SJP, ADVENTURE5_5X3, UNITY_5X4
		/// and PHANTOM_HEX get non-zero values. The default and PHANTOM_5X4 types are not handled
		/// here, so they get zero-size rects.
		/// </summary>
		public static void GetSelectLinesButtonRects(out PhantomRect rect, out PhantomRect moRect, out PhantomRect ocRect, SlotTypes slotType){
			
			// Unity Original
			if (slotType == SlotTypes.UNITY_5X3 || slotType == SlotTypes.OBDEREL_5X3_SJP) {
				rect = new PhantomRect (0.33f, 0.85333335f, 0.1125f, 0.046666667f);
				moRect = new PhantomRect (0.18164062f, 0.2421875f, 0.17578125f, 0.21875f);
				ocRect = new PhantomRect (0.36132812f, 0.2421875f, 0.17578125f, 0.21875f);
			}else if (slotType == SlotTypes.ADVENTURE5_5X3) {
				// Same Bottom and height as the ADVENTURE5_5X3 pay-table rect. It starts at
				// 0.27148438, just right of that rect's right edge 0.16699219 + 0.099609375 ≈
				// 0.2666.
				rect = new PhantomRect (0.27148438f, 0.7083333f, 0.09472656f, 0.052083332f);
				moRect = new PhantomRect (0.22460938f, 0.28125f, 0.18945312f, 0.15625f);
				ocRect = new PhantomRect (0.0078125f, 0.28125f, 0.18945312f, 0.15625f);

			// Unity Original 5x4
			}else if (slotType == SlotTypes.UNITY_5X4 || slotType == SlotTypes.PHANTOM_HEX) {
				// Same Bottom and height as the UNITY_5X4 pay-table rect, and about 0.0107 right
				// of its right edge at 0.20605469 + 0.12011719 = 0.32617188.
				rect = new PhantomRect (0.33691406f, 0.7213542f, 0.12011719f, 0.09765625f);
				moRect = new PhantomRect (0.49609375f, 0.00390625f, 0.24023438f, 0.14648438f);
				ocRect = new PhantomRect (0.49609375f, 0.50390625f, 0.24023438f, 0.14648438f);
			}

			else{
				// The default type and PHANTOM_5X4 land here, unlike in GetPayTablesButtonRects,
				// so they get no select-lines button.
				rect = new PhantomRect (0.0f, 0.0f, 0.0f, 0.0f);	
				moRect = new PhantomRect (0.0f, 0.0f, 0.0f, 0.0f);	
				ocRect = new PhantomRect (0.0f, 0.0f, 0.0f, 0.0f);	
			}
		}

		/// <summary>
		/// Returns the bet-per-line button rects in the same out-parameter form and branch order as
		/// GetSelectLinesButtonRects. Only the values differ, and the default type and PHANTOM_5X4
		/// again get zero rects.
		/// </summary>
		public static void GetBetPerLineButtonRects(out PhantomRect rect, out PhantomRect moRect, out PhantomRect ocRect, SlotTypes slotType){
			
			// Unity Original
			if (slotType == SlotTypes.UNITY_5X3 || slotType == SlotTypes.OBDEREL_5X3_SJP) {
				// Third rect in the UNITY_5X3 row: Left 0.4625 is 0.1325 past the select-lines
				// Left 0.33, with the same 0.9 top edge.
				rect = new PhantomRect (0.4625f, 0.85333335f, 0.1125f, 0.046666667f);
				moRect = new PhantomRect (0.5410156f, 0.2421875f, 0.17578125f, 0.21875f);
				ocRect = new PhantomRect (0.7207031f, 0.2421875f, 0.17578125f, 0.21875f);
			}else if (slotType == SlotTypes.ADVENTURE5_5X3) {
				rect = new PhantomRect (0.37597656f, 0.7083333f, 0.09082031f, 0.052083332f);
				// Here moRect and ocRect sit on one row at Bottom 0.49609375. ocRect runs from
				// 0.0078125 to 0.18945312, and moRect starts at 0.2109375.
				moRect = new PhantomRect (0.2109375f, 0.49609375f, 0.18164062f, 0.15625f);
				ocRect = new PhantomRect (0.0078125f, 0.49609375f, 0.18164062f, 0.15625f);

			// Unity Original 5x4
			}else if (slotType == SlotTypes.UNITY_5X4 || slotType == SlotTypes.PHANTOM_HEX) {

				// About 0.0098 right of the select-lines rect, whose right edge is 0.33691406 +
				// 0.12011719 = 0.45703125.
				rect = new PhantomRect (0.46679688f, 0.7213542f, 0.12011719f, 0.09765625f);
				moRect = new PhantomRect (0.7421875f, 0.00390625f, 0.24023438f, 0.14648438f);
				ocRect = new PhantomRect (0.7421875f, 0.50390625f, 0.24023438f, 0.14648438f);
			}
			
			else{
				// Types with no bet-per-line button in this layout get zero rects.
				rect = new PhantomRect (0.0f, 0.0f, 0.0f, 0.0f);	
				moRect = new PhantomRect (0.0f, 0.0f, 0.0f, 0.0f);	
				ocRect = new PhantomRect (0.0f, 0.0f, 0.0f, 0.0f);	
			}
		}

		/// <summary>
		/// Returns the max-bet button rects. Unlike select lines and bet per line, the default type
		/// and PHANTOM_5X4 are handled here, as in the pay-table and spin functions.
		/// </summary>
		public static void GetMaxBetButtonRects(out PhantomRect rect, out PhantomRect moRect, out PhantomRect ocRect, SlotTypes slotType){
			
			// Unity Original
			if (slotType == default(SlotTypes) || slotType == SlotTypes.PHANTOM_5X4) {
				// The right edge is 0.6816406 + 0.13671875 ≈ 0.8184, just left of the default spin
				// rect's Left 0.8203125.
				rect = new PhantomRect (0.6816406f, 0.7552083f, 0.13671875f, 0.13802083f);
				// ocRect sits directly above moRect: 0.00390625 + 0.20703125 + 0.00390625 =
				// 0.21484375, the same 0.00390625 margin that moRect has from the bottom.
				moRect = new PhantomRect (0.62890625f, 0.00390625f, 0.2734375f, 0.20703125f);
				ocRect = new PhantomRect (0.62890625f, 0.21484375f, 0.2734375f, 0.20703125f);
			}else if (slotType == SlotTypes.UNITY_5X3 || slotType == SlotTypes.OBDEREL_5X3_SJP) {
				// Fourth button in the UNITY_5X3 row, ending at 0.595 + 0.1125 = 0.7075.
				rect = new PhantomRect (0.595f, 0.85333335f, 0.1125f, 0.046666667f);
				moRect = new PhantomRect (0.36132812f, 0.0078125f, 0.17578125f, 0.21875f);
				ocRect = new PhantomRect (0.5410156f, 0.0078125f, 0.17578125f, 0.21875f);
			}else if (slotType == SlotTypes.ADVENTURE5_5X3) {
				rect = new PhantomRect (0.4794922f, 0.7083333f, 0.087890625f, 0.052083332f);
				moRect = new PhantomRect (0.23242188f, 0.046875f, 0.17578125f, 0.15625f);
				ocRect = new PhantomRect (0.015625f, 0.046875f, 0.17578125f, 0.15625f);

			// Unity Original 5x4
			}else if (slotType == SlotTypes.UNITY_5X4 || slotType == SlotTypes.PHANTOM_HEX) {
				rect = new PhantomRect (0.5986328f, 0.7213542f, 0.12011719f, 0.09765625f);
				// The same 0.5 vertical split between moRect and ocRect as the other UNITY_5X4
				// buttons, here at Left 0.00390625.
				moRect = new PhantomRect (0.00390625f, 0.15625f, 0.24023438f, 0.14648438f);
				ocRect = new PhantomRect (0.00390625f, 0.65625f, 0.24023438f, 0.14648438f);
			}
			
			else{
				// Every other type gets zero rects.
				rect = new PhantomRect (0.0f, 0.0f, 0.0f, 0.0f);	
				moRect = new PhantomRect (0.0f, 0.0f, 0.0f, 0.0f);	
				ocRect = new PhantomRect (0.0f, 0.0f, 0.0f, 0.0f);	
			}
		}

		/// <summary>
		/// Returns the spin button rects. It covers more types than the other button functions: the
		/// cascade types, OBDEREL_5X4_HHSR and the Plus types. Only OBDEREL_5X4_HHSR is listed, so
		/// OBDEREL_5X4_HHSR_CANVAS falls to zero rects.
		/// </summary>
		public static void GetSpinButtonRects(out PhantomRect rect, out PhantomRect moRect, out PhantomRect ocRect, SlotTypes slotType){
			
			// Unity Original
			if (slotType == default(SlotTypes)  || slotType == SlotTypes.PHANTOM_5X4) {
				// The default spin rect spans 0.8203125 to about 0.9746 across, the rightmost of
				// the default buttons.
				rect = new PhantomRect (0.8203125f, 0.7447917f, 0.15429688f, 0.14973958f);
				moRect = new PhantomRect (0.00390625f, 0.00390625f, 0.30859375f, 0.22460938f);
				ocRect = new PhantomRect (0.31640625f, 0.00390625f, 0.30859375f, 0.22460938f);
			}else if (slotType == SlotTypes.UNITY_5X3 || slotType == SlotTypes.OBDEREL_5X3_SJP) {
				// Same Bottom as the other UNITY_5X3 buttons but taller: 0.85333335 + 0.08 ≈
				// 0.9333, so it rises above their shared 0.9 top edge. It is also wider, at 0.145.
				rect = new PhantomRect (0.77125f, 0.85333335f, 0.145f, 0.08f);
				moRect = new PhantomRect (0.001953125f, 0.4765625f, 0.2265625f, 0.375f);
				ocRect = new PhantomRect (0.23242188f, 0.4765625f, 0.2265625f, 0.375f);
			} else if (slotType == SlotTypes.ADVENTURE5_5X3) {
				// The ADVENTURE5_5X3 moRect and ocRect use slightly different Bottom values,
				// 0.50390625 and 0.5.
				rect = new PhantomRect (0.8173828f, 0.69921875f, 0.12695312f, 0.075520836f);
				moRect = new PhantomRect (0.734375f, 0.50390625f, 0.25390625f, 0.2265625f);
				ocRect = new PhantomRect (0.44335938f, 0.5f, 0.25390625f, 0.2265625f);

			// Unity Original 5x4
			} else if (slotType == SlotTypes.UNITY_5X4 || slotType == SlotTypes.PHANTOM_HEX) {
				// The right edge is 0.7705078 + 0.16699219 ≈ 0.9375.
				rect = new PhantomRect (0.7705078f, 0.7213542f, 0.16699219f, 0.09765625f);
				moRect = new PhantomRect (0.25f, 0.15625f, 0.33398438f, 0.14648438f);
				ocRect = new PhantomRect (0.25f, 0.65625f, 0.33398438f, 0.14648438f);
			} else if (slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE || slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE_CF) {
				// Both cascade types share these rects. moRect sits above ocRect: 0.00390625 +
				// 0.16015625 = 0.1640625, then moRect starts at 0.16796875.
				rect = new PhantomRect (0.46796876f, 0.7916667f, 0.10546875f, 0.11388889f);
				moRect = new PhantomRect (0.0078125f, 0.16796875f, 0.52734375f, 0.16015625f);
				ocRect = new PhantomRect (0.0078125f, 0.00390625f, 0.52734375f, 0.16015625f);
			} else if (slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE_v2) {
				// OBDEREL_UNITY_5X3_CASCADE_v2 is matched explicitly but returns the same zero
				// rects as the fallback. This keeps it from reaching any later branch.
				rect = new PhantomRect (0.0f, 0.0f, 0.0f, 0.0f);	
				// Here and in the two lines around it, the zero rects are identical to those in
				// the final else.
				moRect = new PhantomRect (0.0f, 0.0f, 0.0f, 0.0f);	
				ocRect = new PhantomRect (0.0f, 0.0f, 0.0f, 0.0f);	
			} else if (slotType == SlotTypes.OBDEREL_5X4_HHSR) {
				// moRect is above ocRect: 0.53515625 + 0.15625 = 0.69140625, leaving a 0.00390625
				// gap below moRect's Bottom 0.6953125.
				rect = new PhantomRect (0.61015624f, 0.8875f, 0.125f, 0.11111111f);	
				moRect = new PhantomRect (0.63671875f, 0.6953125f, 0.3125f, 0.15625f);	
				ocRect = new PhantomRect (0.63671875f, 0.53515625f, 0.3125f, 0.15625f);	
			} else if (slotType == SlotTypes.PHANTOM_PLUS_5X3 || slotType == SlotTypes.PHANTOM_PLUS_5X4 || slotType == SlotTypes.PHANTOM_PLUS_TOP_SHELF) {
				// moRect and ocRect share Left and size and are stacked. ocRect ends at 0.58203125
				// + 0.1484375 = 0.73046875, just under moRect at 0.734375.
				rect = new PhantomRect (0.7949219f, 0.84375f, 0.15820312f, 0.098958336f);
				moRect = new PhantomRect (0.001953125f, 0.734375f, 0.15820312f, 0.1484375f);
				ocRect = new PhantomRect (0.001953125f, 0.58203125f, 0.15820312f, 0.1484375f);
			} else{
				// Every other type gets zero rects.
				rect = new PhantomRect (0.0f, 0.0f, 0.0f, 0.0f);	
				moRect = new PhantomRect (0.0f, 0.0f, 0.0f, 0.0f);	
				ocRect = new PhantomRect (0.0f, 0.0f, 0.0f, 0.0f);	
			}
		}

		/// <summary>
		/// Returns the rect used to clip the reels for slotType. Listed types return constants,
		/// with or without symbolOffset added to Left and Bottom; Width and Height never include
		/// it. Two types are built from symbol positions, and any unlisted type uses the general
		/// corner computation in the final else. The order of the chain matters only in that the
		/// first match returns.
		/// </summary>
		public static PhantomRect GetSlotReelsClipRect(SlotTypes slotType){
			
			// The below clipping rect's are  based on the below best fitting rule.

				// 1. Left - 0.5 * [1 - ( (rowCount * magnifierSize) + ((rowCount - 1) * gapAmount) ) / 1.0f]
				// 2. Bottom/Height - coord center for 1st r.ow ] - 0.5 * symbolSize
				// 3. Width - ( 0.5 * magnifierSize + 0.5 * gapAmount + 0.5 * magnifierSize) + [ ((rowCount - 2) * magnifierSize + (rowCount - 1) * gapAmount) ] + ( 0.5 * magnifierSize + 0.5 * gapAmount + 0.5 * magnifierSize)
				// where symbol size is the distance between bottom and up for a specific symbol. Each symbol is not an exact square, it has trapizodal shape
				// Above 3th rule is same as [3th Symbol Bottom, 3th Symbol Top] + [1th Symbol Bottom, Ath Symbol Top] + [Ath Symbol Bottom, 1th Symbol Top] 

			if(slotType == default(SlotTypes)){
				// The default type's rect has no symbolOffset, so it does not move when the offset
				// changes.
				return new PhantomRect(0.17382812f, 0.092447914f, 0.6591797f, 0.4921875f);
			}else if (slotType == SlotTypes.ADVENTURE5_5X3) {
				// One of the branches that add symbolOffset: with an offset of (0.01, 0), Left
				// becomes 0.16234375 while Width stays 0.6953125.
				return new PhantomRect (0.15234375f + symbolOffset.x, 0.084635414f + symbolOffset.y, 0.6953125f, 0.4921875f);
			}else if (slotType == SlotTypes.PHANTOM_PLUS_5X3) {
				// All three Plus types share Left 0.10644531 and Width 0.7861328, and none of them
				// add symbolOffset.
				return new PhantomRect (0.10644531f, 0.088541664f, 0.7861328f, 0.60807294f);
			}else if (slotType == SlotTypes.OBDEREL_5X4_WIDE_CASE || slotType == SlotTypes.OBDEREL_5X4_WIDE_CASE_SS) {
				// Both wide-case 5x4 types share this rect, with no symbolOffset.
				return new PhantomRect (0.20507812f, 0.033854168f, 0.7861328f, 0.64453125f);
			}else if (slotType == SlotTypes.PHANTOM_PLUS_5X4) {
				// Bottom 0.037760418 + Height 0.6770833 puts the top at about 0.7148.
				return new PhantomRect (0.10644531f, 0.037760418f, 0.7861328f, 0.6770833f);
			}else if (slotType == SlotTypes.PHANTOM_PLUS_TOP_SHELF) {
				// The top ends at about 0.7142, close to PHANTOM_PLUS_5X4, but Bottom starts much
				// higher at 0.2063802.
				return new PhantomRect (0.10644531f, 0.2063802f, 0.7861328f, 0.5078125f);

			} else if (slotType == SlotTypes.UNITY_5X3 || slotType == SlotTypes.OBDEREL_CLASSIC_MAS) {

				// UNITY_5X3 and OBDEREL_CLASSIC_MAS share one clip rect.
				return new PhantomRect(0.08f + symbolOffset.x, 0.07f + symbolOffset.y, 0.84f, 0.64f);

				// Unity Original 5x4
			}else if (slotType == SlotTypes.PHANTOM_5X4) {
				// Differs from UNITY_5X4 below only in Left, by 0.1953125 − 0.19433594 ≈ 0.00098.
				return new PhantomRect(0.1953125f + symbolOffset.x, 0.013020833f + symbolOffset.y, 0.6113281f, 0.5729167f);
			}else if(slotType == SlotTypes.UNITY_5X4){
				// Uses the same Bottom, Width and Height as PHANTOM_5X4.
				return new PhantomRect(0.19433594f + symbolOffset.x, 0.013020833f + symbolOffset.y, 0.6113281f, 0.5729167f);
			}
			// OBDEREL's 5x3 slot's clipping rect. 
			else if (slotType == SlotTypes.OBDEREL_5X3 || 
				slotType == SlotTypes.OBDEREL_RRD || 
				slotType == SlotTypes.OBDEREL_5X3_WIDE_CASE || 
				slotType == SlotTypes.OBDEREL_5X3_WIDE_CASE_SPINSTREAK) {
				// Four OBDEREL 5x3 variants share one rect. Bottom 0.13472222 + Height 0.5416667
				// puts the top near 0.6764.
				return new PhantomRect (0.21953125f + symbolOffset.x, 0.13472222f + symbolOffset.y, 0.5609375f, 0.5416667f);

				// A special case for 5x3 wrap around
			} else if (slotType == SlotTypes.OBDEREL_5X3_WRAP_AROUND) {
				// Computed from symbol geometry rather than constants. Left is the left edge of
				// column 0 row 2, Bottom is the lower edge of row 1, and Width runs to the right
				// edge of column 4 row 2. Height is exactly three symbol heights. Example: symbol
				// width 0.1 with column centres 0.3 and 0.7 gives Left 0.25 and Width 0.75 − 0.25
				// = 0.5.
				return new PhantomRect (
					GetSymbolMidPosition(0 , 2, slotType).x - GetSymbolWidth(slotType)/2, 
					GetSymbolMidPosition(0 , 1, slotType).y - GetSymbolHeight(slotType)/2, 
					GetSymbolMidPosition(4 , 2, slotType).x + GetSymbolWidth(slotType)/2 - (GetSymbolMidPosition(0 , 2, slotType).x - GetSymbolWidth(slotType)/2), 
					GetSymbolHeight(slotType) * 3);
				// 5x4
			} else if (slotType == SlotTypes.OBDEREL_5X4) {
				// The extra 0.0027777778 is subtracted from Left on top of symbolOffset.
				// OBDEREL_5X4_LF and OBDEREL_G_PLUS_DELUXE_5X4 use the same shift.
				return new PhantomRect (0.21953125f + symbolOffset.x - 0.0027777778f, 0.03472222f + symbolOffset.y, 0.5609375f, 0.647f);
			} else if(slotType == SlotTypes.OBDEREL_5X4_LF){
				// Same Left and Width as OBDEREL_5X4 but starts higher: Bottom 0.119444445 and
				// Height 0.54444444 end at about 0.6639, against 0.68172222 for OBDEREL_5X4.
				return new PhantomRect (0.21953125f + symbolOffset.x - 0.0027777778f, 0.119444445f + symbolOffset.y, 0.5609375f, 0.54444444f);
			} else if (slotType == SlotTypes.OBDEREL_5X4_HHSR || slotType == SlotTypes.OBDEREL_5X4_HHSR_CANVAS) {
				// The HHSR types shift both Left and Bottom, and Left is shifted by ten times the
				// amount used by OBDEREL_5X4.
				return new PhantomRect (0.21953125f + symbolOffset.x - 0.027777778f, 0.03472222f + symbolOffset.y - 0.0027777778f, 
                    0.6095486f, 0.66366667f);

				// Classic 5x3
			}else if (slotType == SlotTypes.OBDEREL_CLASSIC_5X3) {
				// Classic 5x3 rect: the top is at 0.14444445 + 0.48333332 ≈ 0.6278, before
				// symbolOffset.
				return new PhantomRect (0.22695312f + symbolOffset.x, 0.14444445f + symbolOffset.y, 0.55078125f, 0.48333332f);
			} else if (slotType == SlotTypes.OBDEREL_CLASSIC_GENERIC) {
				// Returns the stored rectCCClipRect as it is at call time, with no symbolOffset
				// applied here.
				return rectCCClipRect;
			} else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3) {
				// The two mechanical 5x3 types share Left and Width and differ only in Bottom and
				// Height.
				return new PhantomRect (0.1859375f+ symbolOffset.x, 0.261111f + symbolOffset.y, 0.6640625f, 0.34583333f);
			} else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3_TYPE2) {
				return new PhantomRect (0.1859375f + symbolOffset.x, 0.1736111f + symbolOffset.y, 0.6640625f, 0.41805556f);
			} else if (slotType == SlotTypes.OBDEREL_CLASSIC_REI) {
				// OBDEREL_CLASSIC_REI has the same Width as RII and ATG, 0.5765625, but its own
				// Left, Bottom and Height.
				return new PhantomRect (0.21171875f + symbolOffset.x, 0.13611111f + symbolOffset.y, 0.5765625f, 0.45972222f);
			} else if (slotType == SlotTypes.OBDEREL_CLASSIC_RII) {
				return new PhantomRect (0.21210937f + symbolOffset.x, 0.14791666f + symbolOffset.y, 0.5765625f, 0.47083333f);
			} else if (slotType == SlotTypes.OBDEREL_CLASSIC_ATG) {
				// Same values as OBDEREL_CLASSIC_RII above.
				return new PhantomRect (0.21210937f + symbolOffset.x, 0.14791666f + symbolOffset.y, 0.5765625f, 0.47083333f);
			} else if (slotType == SlotTypes.OBDEREL_CLASSIC_9S) {
				return new PhantomRect (0.2328125f + symbolOffset.x, 0.15833333f + symbolOffset.y, 0.53515625f, 0.46666667f);
			} else if (slotType == SlotTypes.OBDEREL_CLASSIC_GW) {
				return new PhantomRect (0.21953125f + symbolOffset.x, 0.15277778f + symbolOffset.y, 0.5609375f, 0.46666667f);
			} else if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3) {
				// The 3x3 mechanical type gets its own rect here, but it has no branch in
				// GetPaylineThickness.
				return new PhantomRect (0.22421876f + symbolOffset.x, 0.24583334f + symbolOffset.y, 0.5523437f, 0.3611111f);

			} else if (slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE) {
				return new PhantomRect (0.2328125f + symbolOffset.x, 0.23194444f + symbolOffset.y, 0.5335938f, 0.46944445f);
			} else if (slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE_CF) {
				// Much wider than the other cascade rect: Left 0.02734375 and Width 0.9539063 end
				// at about 0.98 before symbolOffset.
				return new PhantomRect (0.02734375f + symbolOffset.x, 0.18333334f + symbolOffset.y, 0.9539063f, 0.55916667f);
			} else if (slotType == SlotTypes.OBDEREL_5X3_SJP) {
				// This branch is reached only by OBDEREL_5X3_SJP. Its clip rect does not include
				// symbolOffset, unlike most OBDEREL types.
				return new PhantomRect (0.23828125f, 0.16111112f, 0.5140625f, 0.49861112f);
			} else if (slotType == SlotTypes.OBDEREL_5X3_SJP_RETAIL) {
				// The retail SJP variant, like OBDEREL_5X3_SJP, ignores symbolOffset.
				return new PhantomRect (0.2328125f, 0.16388889f, 0.534375f, 0.46666667f);
			} else if (slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE || slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_BS || slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_5OAKU) {
				// All three G+ Deluxe variants centre on the plate mid point of
				// OBDEREL_G_PLUS_DELUXE, not on their own, and use a fixed size of 0.6875 by
				// 0.67083335.
				return PhantomUtil.CreateRectFromCenterCoord(GetReelPlateMidCoord(SlotTypes.OBDEREL_G_PLUS_DELUXE).x, GetReelPlateMidCoord(SlotTypes.OBDEREL_G_PLUS_DELUXE).y, 0.6875f, 0.67083335f);
			} else if (slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_5X4) {
				// Close to the OBDEREL_5X4 rect after rounding, with the same extra 0.0027777778
				// shift on Left.
				return new PhantomRect (0.2195f+ symbolOffset.x - 0.0027777778f, 0.034700003f + symbolOffset.y, 0.561f, 0.6469333f);
			} else if (slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE_v2) {
				// Bottom is exactly symbolOffset.y, since its constant part is 0.
				return new PhantomRect (0.05131579f+ symbolOffset.x, 0.0f + symbolOffset.y, 0.8986842f, 0.9409091f);
			} else if (slotType == SlotTypes.OBDEREL_MONEYBURST_WIDE || slotType == SlotTypes.OBDEREL_MONEYBURST_NARROW) {
				return new PhantomRect (0.2453125f + symbolOffset.x, 0.041666668f + symbolOffset.y, 0.93026316f, 0.62222224f);
			}
			else if (slotType == SlotTypes.OBDEREL_COLOSSAL_REELS) {
				// The normal part of the colossal reels ends at 0.134375 + 0.42265624 ≈ 0.5570.
				// GetColossalSlotReelsClipRect starts its block at 0.57734376, about 0.0203
				// further right.
				return new PhantomRect (0.134375f , 0.23888889f, 0.42265624f, 0.3888889f);
			}
			else if (slotType == SlotTypes.OBDEREL_COLOSSAL_KISS) {
				// Same Left and Width as OBDEREL_COLOSSAL_REELS, with a shorter band starting
				// higher, and no symbolOffset.
				return new PhantomRect (0.134375f , 0.27638888f, 0.42265624f, 0.2923611f);
			}

			else if (slotType == SlotTypes.OBDEREL_WIN_IT_AGAIN){
				// Spans from the bounding rect of symbol (0, 1) to the far corner of symbol (4,
				// 3). Example: (0, 1) at x 0.2, y 0.1 and (4, 3) at x 0.7, y 0.5 with size 0.1
				// give Width 0.8 − 0.2 = 0.6 and Height 0.6 − 0.1 = 0.5.
				return new PhantomRect (
					GetSymbolBoundingRect(0, 1, slotType).x,
					GetSymbolBoundingRect(0, 1, slotType).y,
					GetSymbolBoundingRect(4, 3, slotType).x + GetSymbolBoundingRect(4, 3, slotType).w - GetSymbolBoundingRect(0, 1, slotType).x,
					GetSymbolBoundingRect(4, 3, slotType).y + GetSymbolBoundingRect(4, 3, slotType).h - GetSymbolBoundingRect(0, 1, slotType).y
				);
			}
			else{

				// The general path takes column indices 0 and 4 and rows 1 to rowCount, and relies
				// on GetSlotRowCount and the symbol-size helpers returning geometry for this type.
				int rowCount = GetSlotRowCount(slotType);

				// Find center of bottom-left and upper-right symbols and find corners of reels clip rect.
				PhantomPoint blCenter = GetSymbolMidPosition( 0, 1, slotType );
				// Centre of the upper-right symbol, in the last column and the top row.
				PhantomPoint urCenter = GetSymbolMidPosition( 4, rowCount, slotType );

				// Moves the bottom-left centre out by half a symbol to its outer corner. Example:
				// centre (0.25, 0.2) with symbol size 0.1 by 0.12 becomes (0.2, 0.14).
				blCenter.x -= GetSymbolWidth( slotType ) * 0.5f ;
				blCenter.y -= GetSymbolHeight( slotType ) * 0.5f  ;

				// Moves the upper-right centre the other way. Continuing the example, centre
				// (0.75, 0.6) becomes (0.8, 0.66).
				urCenter.x += GetSymbolWidth( slotType ) * 0.5f  ;
				urCenter.y += GetSymbolHeight( slotType ) * 0.5f  ;

				// Converts the two corners to Left, Bottom, Width, Height. The example gives (0.2,
				// 0.14, 0.6, 0.52).
				PhantomRect	clipRect = new PhantomRect( blCenter.x, blCenter.y, urCenter.x - blCenter.x, urCenter.y - blCenter.y );
				
				return clipRect;
			}
		}
		#endregion
		
		#region OBDEREL Colossal Slots Layout Functions
		
		/// <summary>
		/// Returns the clip rect for the colossal reel block, which sits beside the normal reels
		/// from GetSlotReelsClipRect. The two colossal types use constants; any other type takes
		/// the computed path on columns 5 to 9.
		/// </summary>
		public static PhantomRect GetColossalSlotReelsClipRect(SlotTypes slotType){

			if (slotType == SlotTypes.OBDEREL_COLOSSAL_REELS) {
				// Spans 0.57734376 to about 0.8664 across and 0.043 to about 0.8264 up, taller
				// than the normal band of this type.
				return new PhantomRect (0.57734376f, 0.043055557f, 0.2890625f, 0.78333336f);
			}
			else if (slotType == SlotTypes.OBDEREL_COLOSSAL_KISS) {
				// Same horizontal span as OBDEREL_COLOSSAL_REELS with a shorter band, matching the
				// shorter normal band of the KISS type.
				return new PhantomRect (0.57734376f, 0.079166666f, 0.2890625f, 0.58194447f);
			}
			else{
				
				// Same corner method as the general path of GetSlotReelsClipRect, but with the
				// colossal row count and colossal symbol sizes.
				int rowCount = GetColossalSlotRowCount(slotType);
				
				// Find center of bottom-left and upper-right symbols and find corners of reels clip rect.
				PhantomPoint blCenter = GetSymbolMidPosition( 5, 1, slotType );
				PhantomPoint urCenter = GetSymbolMidPosition( 9, rowCount, slotType );
				
				// Half a colossal symbol moves each centre to its outer corner, as in the
				// normal-reel computation.
				blCenter.x -= GetColossalSymbolWidth( slotType ) * 0.5f ;
				blCenter.y -= GetColossalSymbolHeight( slotType ) * 0.5f  ;
				
				urCenter.x += GetColossalSymbolWidth( slotType ) * 0.5f  ;
				urCenter.y += GetColossalSymbolHeight( slotType ) * 0.5f  ;
				
				// The rect spans from the outer corner of (5, 1) to that of (9, rowCount).
				PhantomRect	clipRect = new PhantomRect( blCenter.x, blCenter.y, urCenter.x - blCenter.x, urCenter.y - blCenter.y );
				
				return clipRect;
			}
			

		}
		#endregion
		
		#region Payline, Text, Ect rendering relating functions. 
		// Used by level editor and GameManager to find a suitable payline thicknesss
		public static float GetPaylineThickness(SlotTypes slotType){
			
			// The default type and UNITY_5X3 share the thickest non-OBDEREL value, 0.013333334.
			if (slotType == default(SlotTypes) || slotType == SlotTypes.UNITY_5X3) {
				return 0.013333334f;
			}
			else if (slotType == SlotTypes.PHANTOM_PLUS_5X3 || slotType == SlotTypes.PHANTOM_PLUS_5X4 || slotType == SlotTypes.PHANTOM_PLUS_TOP_SHELF) {
				// All three Plus types share 0.013020833.
				return 0.013020833f;
			}else if (slotType == SlotTypes.PHANTOM_5X4 || slotType == SlotTypes.UNITY_5X4 || slotType == SlotTypes.ADVENTURE5_5X3) {
				// The value 0.010416667 is also returned by the classic, PHANTOM_HEX and colossal
				// branches below.
				return 0.010416667f;
			} else if (slotType == SlotTypes.OBDEREL_5X3 || 
				slotType == SlotTypes.OBDEREL_5X3_WIDE_CASE ||
				slotType == SlotTypes.OBDEREL_5X3_WIDE_CASE_SPINSTREAK ||
				slotType == SlotTypes.OBDEREL_RRD ||
				slotType == SlotTypes.OBDEREL_CLASSIC_MAS || 
				slotType == SlotTypes.OBDEREL_5X4 || 
				slotType == SlotTypes.OBDEREL_5X4_LF || 
				slotType == SlotTypes.OBDEREL_5X4_WIDE_CASE || 
				slotType == SlotTypes.OBDEREL_5X4_WIDE_CASE_SS || 
				slotType == SlotTypes.OBDEREL_MECHANICAL_5X3 || 
				slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE || 
				slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE_v2 || 
				slotType == SlotTypes.OBDEREL_5X4_HHSR ||
				slotType == SlotTypes.OBDEREL_5X4_HHSR_CANVAS ||
				slotType == SlotTypes.OBDEREL_MECHANICAL_5X3_TYPE2 || 
				slotType == SlotTypes.OBDEREL_WIN_IT_AGAIN ||
				slotType == SlotTypes.OBDEREL_5X3_SJP ||
				slotType == SlotTypes.OBDEREL_5X3_SJP_RETAIL ||
				slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE ||
				slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_BS ||
				slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_5OAKU ||
				slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_5X4 ||
				slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE_CF ||
				slotType == SlotTypes.OBDEREL_5x3_HHP ||
				slotType == SlotTypes.OBDEREL_MONEYBURST_NARROW ||
				slotType == SlotTypes.OBDEREL_5X3_WRAP_AROUND ||
				slotType == SlotTypes.OBDEREL_MONEYBURST_WIDE) {
				// All the OBDEREL video types listed here share one thickness.
				return 0.01805556f;
			} else if (slotType == SlotTypes.OBDEREL_CLASSIC_5X3 || 
				slotType == SlotTypes.OBDEREL_CLASSIC_REI || 
				slotType == SlotTypes.OBDEREL_CLASSIC_RII || 
				slotType == SlotTypes.OBDEREL_CLASSIC_9S || 
				slotType == SlotTypes.OBDEREL_CLASSIC_GW || 
				slotType == SlotTypes.OBDEREL_CLASSIC_ATG ||
				slotType == SlotTypes.OBDEREL_CLASSIC_GENERIC) {
				// Classic OBDEREL types, including OBDEREL_CLASSIC_GENERIC, use the thinner
				// 0.010416667 rather than the video value.
				return 0.010416667f;
			}else if(slotType == SlotTypes.PHANTOM_HEX) {
				return 0.010416667f;
			}
			
			else if(slotType == SlotTypes.OBDEREL_COLOSSAL_REELS) {
				return 0.010416667f;
			}
			else if(slotType == SlotTypes.OBDEREL_COLOSSAL_KISS) {
				return 0.010416667f;
			}
				
			
			// Any type not listed gets 0. This includes OBDEREL_MECHANICAL_3X3, even though it has
			// a clip rect.
			return 0.0f;
		}
		
		//Find a suitable text Anchor Points
		public static PhantomPoint GetCreditsTextAnchorPoint(SlotTypes slotType){
			// The default type and PHANTOM_5X4 share the credits anchor; its y 0.6953125 is near
			// the default win anchor's 0.6796875.
			if (slotType == default(SlotTypes) || slotType == SlotTypes.PHANTOM_5X4) {
				return new PhantomPoint( 0.2783203f, 0.6953125f );
			}else if (slotType == SlotTypes.UNITY_5X3) {
				// Only UNITY_5X3 is matched, so OBDEREL_5X3_SJP, which shares its button rects,
				// gets (0, 0). Credits, win and lines-bet anchors for this type share y 0.8183594
				// at x 0.194, 0.382 and 0.638.
				return new PhantomPoint(0.19384766f, 0.8183594f);
				//For 5X3 PLUS GAMES
			}else if (slotType == SlotTypes.PHANTOM_PLUS_5X3 || slotType == SlotTypes.PHANTOM_PLUS_5X4 || slotType == SlotTypes.PHANTOM_PLUS_TOP_SHELF) {
				// The Plus credits anchor sits at y 0.8027344, below the Plus lines-bet anchor at
				// 0.8964844.
				return new PhantomPoint(0.25878906f,0.8027344f);
				// Unity Original 5x4, ADV5
			}else if (slotType == SlotTypes.UNITY_5X4 || slotType == SlotTypes.ADVENTURE5_5X3) {
				// UNITY_5X4 and ADVENTURE5_5X3 share this credits anchor and their win anchor.
				// Their lines-bet anchors differ slightly.
				return new PhantomPoint(0.2553711f, 0.6692708f);
			}
			// Special case for OBDEREL G+ Deluxe
			else if (slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE) {
				// Only the base OBDEREL_G_PLUS_DELUXE type has a credits anchor. Its BS, 5OAKU
				// and 5X4 variants fall through to (0, 0).
				return new PhantomPoint(0.4675781f, 0.81666666f);
			}else if(slotType == SlotTypes.PHANTOM_HEX) {
				// Same x as the PHANTOM_HEX win anchor, 0.84765625, and lower at y 0.59244794
				// against 0.6510417.
				return new PhantomPoint(0.84765625f, 0.59244794f);
			}
			
			// Any type not matched above returns (0, 0).
			return new PhantomPoint( 0.0f, 0.0f );
		}

		/// <summary>
		/// Returns where the free-spin counter text is anchored. Only the Plus types and the
		/// OBDEREL 5x4 family have anchors here. All other types, including the default type, get
		/// (0, 0).
		/// </summary>
		public static PhantomPoint	GetFreeSpinCounterTextAnchorPoint( SlotTypes slotType)
		{
			//For 5X3 PLUS GAMES
			if (slotType == SlotTypes.PHANTOM_PLUS_5X3 || slotType == SlotTypes.PHANTOM_PLUS_5X4 || slotType == SlotTypes.PHANTOM_PLUS_TOP_SHELF) {
				// All three Plus types share this counter anchor.
				return new PhantomPoint (0.87841797f, 0.9140625f);
			} else if (slotType == SlotTypes.OBDEREL_5X4 || slotType == SlotTypes.OBDEREL_5X4_LF || slotType == SlotTypes.OBDEREL_5X4_HHSR ||
				slotType == SlotTypes.OBDEREL_5X4_WIDE_CASE || slotType == SlotTypes.OBDEREL_5X4_WIDE_CASE_SS) {
				// The 5x4 group here includes OBDEREL_5X4_HHSR but not OBDEREL_G_PLUS_DELUXE_5X4,
				// which gets (0, 0).
				return new PhantomPoint (0.290625f, 0.7875f);
			}else if (slotType == SlotTypes.OBDEREL_5X4_HHSR_CANVAS) {
				// The canvas variant of HHSR has its own anchor, slightly left of the other 5x4
				// types.
				return new PhantomPoint (0.25f, 0.7847222f);
			}
			// Any type not matched above returns (0, 0).
			return new PhantomPoint( 0.0f, 0.0f );
		}

		/// <summary>
		/// Returns the win text anchor. The branch order and types match GetCreditsTextAnchorPoint,
		/// except that the OBDEREL_G_PLUS_DELUXE branch is absent, so that type gets (0, 0) here.
		/// </summary>
		public static PhantomPoint GetWinTextAnchorPoint( SlotTypes slotType){
			if (slotType == default(SlotTypes) || slotType == SlotTypes.PHANTOM_5X4) {
				// The default win anchor is at x 0.8095703, near the right edge, while the default
				// credits anchor is at 0.2783203.
				return new PhantomPoint(0.8095703f, 0.6796875f);
			}else if (slotType == SlotTypes.UNITY_5X3) {
				return new PhantomPoint(0.38183594f, 0.8183594f);
				//For 5X3 PLUS GAMES
			}else if (slotType == SlotTypes.PHANTOM_PLUS_5X3 || slotType == SlotTypes.PHANTOM_PLUS_5X4 || slotType == SlotTypes.PHANTOM_PLUS_TOP_SHELF) {
				// All three Plus types share this win anchor.
				return new PhantomPoint(0.7973633f , 0.78255206f);
				// Unity Original 5x4, ADV5
			}else if (slotType == SlotTypes.UNITY_5X4 || slotType == SlotTypes.ADVENTURE5_5X3) {
				// The same y as the credits anchor of these types, 0.6692708, with x moved from
				// 0.2553711 to 0.4243164.
				return new PhantomPoint(0.4243164f, 0.6692708f);
			}else if(slotType == SlotTypes.PHANTOM_HEX) {
				// Sits above the PHANTOM_HEX credits anchor at the same x.
				return new PhantomPoint(0.84765625f, 0.6510417f);
			}
			
			// Any type not matched above returns (0, 0).
			return new PhantomPoint( 0.0f, 0.0f );
		}
		
		/// <summary>
		/// Returns the lines-bet text anchor. Apart from the OBDEREL 5x4 group, it covers the same
		/// non-OBDEREL types as GetCreditsTextAnchorPoint, but in a different order; no two
		/// branches overlap, so the order does not change any result.
		/// </summary>
		public static PhantomPoint GetLinesBetTextAnchorPoint( SlotTypes slotType){
			if (slotType == default(SlotTypes) || slotType == SlotTypes.PHANTOM_5X4) {
				// The default and PHANTOM_5X4 lines-bet anchor is at y 0.82682294, higher than
				// their credits anchor.
				return new PhantomPoint(0.23828125f,0.82682294f);
			}else if (slotType == SlotTypes.PHANTOM_PLUS_5X3 || slotType == SlotTypes.PHANTOM_PLUS_5X4 || slotType == SlotTypes.PHANTOM_PLUS_TOP_SHELF) {
				// All three Plus types share this lines-bet anchor.
				return new PhantomPoint (0.43066406f, 0.8964844f);
			}else if(slotType == SlotTypes.PHANTOM_HEX) {
				// The PHANTOM_HEX anchor is far left at x 0.16113281, while its credits and win
				// anchors are near x 0.85.
				return new PhantomPoint(0.16113281f, 0.6692708f);
			}
			// For 5x3 in SJP
			else if (slotType == SlotTypes.UNITY_5X3) {
				// Third anchor on the UNITY_5X3 text row at y 0.8183594.
				return new PhantomPoint(0.6376953f,0.8183594f);
			}
			// For 5x3 in ADV 5
			else if (slotType == SlotTypes.ADVENTURE5_5X3) {
				// Differs from the UNITY_5X4 anchor below by 0.001 in both x and y.
				return new PhantomPoint(0.6523672f, 0.6682708f);
			}
			// For unity's 5x4
			else if (slotType == SlotTypes.UNITY_5X4) {
				// The same y as the UNITY_5X4 credits and win anchors, 0.6692708.
				return new PhantomPoint(0.6513672f, 0.6692708f);
			} else if (slotType == SlotTypes.OBDEREL_5X4 || slotType == SlotTypes.OBDEREL_5X4_LF || slotType == SlotTypes.OBDEREL_5X4_WIDE_CASE || 
				slotType == SlotTypes.OBDEREL_5X4_WIDE_CASE_SS || slotType == SlotTypes.OBDEREL_5X4_HHSR) {
				// The same five 5x4 types as the free-spin counter group share this anchor near
				// the top, at y 0.93333334.
				return new PhantomPoint(0.40234375f, 0.93333334f);
			}
			else if (slotType == SlotTypes.OBDEREL_5X4_HHSR_CANVAS) {
				// The HHSR canvas variant has its own lines-bet anchor, as it does for the
				// free-spin counter.
				return new PhantomPoint(0.31171876f, 0.9291667f);
			}
			
			// Any type not matched above returns (0, 0).
			return new PhantomPoint( 0.0f, 0.0f );
		}

		#endregion
		
		
		
	}
}
