/*
 * Four static lookups in the partial SlotUtilityFunctions class turn a SlotTypes value into four
 * PhantomRect values, returned through the out parameters moRect, drawRect, moUVRect and ocUVRect,
 * for the lines-played and credits-per-line minus and plus controls. Each method is a chain of
 * equality tests on slotType. Every branch fills all four outputs from hard-coded fractions
 * between 0 and 1. There is no shared state, so the methods can be called in any order. All four
 * methods use the same slot-type groups, so a type added to a group in one method must be added to
 * the matching condition in the other three.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	public partial class SlotUtilityFunctions
	{
		/// <summary>
		/// Finds the branch for slotType and writes all four out parameters there. The conditions
		/// test disjoint values, so at most one branch matches and the order of branches has no
		/// effect. C# requires every out parameter to be assigned before return, which is why each
		/// branch sets all four. A type that no branch lists, such as a newly added SlotTypes
		/// member, does not throw. It gets the parameterless PhantomRect values from the final
		/// else.
		/// </summary>
		public static void GetOBDERELLinesPlayedMinusButtonRects(   out PhantomRect moRect, 
																out PhantomRect drawRect, 
																out PhantomRect moUVRect,
																out PhantomRect ocUVRect,
																	SlotTypes slotType)
		{
			// The same twenty-five slot types form the first condition in all four methods, so
			// these types share one layout across every control in this file.
			if(	slotType == SlotTypes.OBDEREL_5X3 || 
				slotType == SlotTypes.OBDEREL_5X3_WIDE_CASE || 
				slotType == SlotTypes.OBDEREL_5X3_WIDE_CASE_SPINSTREAK || 
				slotType == SlotTypes.OBDEREL_RRD ||
				slotType == SlotTypes.OBDEREL_5X4 || 
				slotType == SlotTypes.OBDEREL_5X4_LF || 
				slotType == SlotTypes.OBDEREL_5X4_WIDE_CASE || 
				slotType == SlotTypes.OBDEREL_5X4_WIDE_CASE_SS ||
				slotType == SlotTypes.OBDEREL_CLASSIC_5X3 || 
				slotType == SlotTypes.OBDEREL_CLASSIC_REI || 
				slotType == SlotTypes.OBDEREL_CLASSIC_GW || 
				slotType == SlotTypes.OBDEREL_CLASSIC_RII ||
				slotType == SlotTypes.OBDEREL_CLASSIC_9S || 
				slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE || 
				slotType == SlotTypes.OBDEREL_CLASSIC_ATG || 
				slotType == SlotTypes.OBDEREL_MONEYBURST_NARROW ||
				slotType == SlotTypes.OBDEREL_WIN_IT_AGAIN || 
				slotType == SlotTypes.OBDEREL_5X3_SJP || 
			    slotType == SlotTypes.OBDEREL_5X3_SJP_RETAIL || 
				slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE_CF ||
				slotType == SlotTypes.OBDEREL_COLOSSAL_REELS || 
				slotType == SlotTypes.OBDEREL_COLOSSAL_KISS || 
				slotType == SlotTypes.OBDEREL_5X3_WRAP_AROUND ||
				slotType == SlotTypes.OBDEREL_5x3_HHP ||
				slotType == SlotTypes.OBDEREL_CLASSIC_GENERIC)
			{
				// moRect and drawRect share their first argument, 0.31328124. drawRect's third
				// argument, 0.1359375, is close to three times moRect's 0.04921875. The plus
				// methods line the two up differently, so compare against the matching plus branch
				// before changing either.
				moRect = new PhantomRect(0.31328124f , 0.897222222f , 0.04921875f , 0.081944444f);	
				drawRect = new PhantomRect(0.31328124f , 0.895833343f, 0.13593750f , 0.104166666f);	

				// The two UV rects differ only in their first argument. 0.17285156 − 0.0009765625
				// = 0.171875, which is slightly more than the shared third argument 0.16992188.
				// Change them together to keep that spacing.
				moUVRect = new PhantomRect(0.0009765625f , 0.076171876f , 0.16992188f , 0.07324219f);
				ocUVRect = new PhantomRect(0.17285156f , 0.076171876f , 0.16992188f  , 0.07324219f);		                   
			}
			else if(slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
			{
				// This branch passes its numbers to PhantomUtil.CreateRectFromCenterCoord instead
				// of the PhantomRect constructor, so they are in that helper's input form. Copying
				// them into a constructor branch, or the reverse, would place the rects
				// differently.
				moRect = PhantomUtil.CreateRectFromCenterCoord(0.26875f , 0.9388889f , 0.0453125f , 0.080555555f);	
				drawRect = PhantomUtil.CreateRectFromCenterCoord(0.3109375f , 0.944444418f, 0.13437500f , 0.088888888f);	

				moUVRect = PhantomUtil.CreateRectFromCenterCoord(0.34960938f , 0.06640625f , 0.16796875f , 0.125f);
				ocUVRect = PhantomUtil.CreateRectFromCenterCoord(0.52050781f , 0.06640625f , 0.16796875f , 0.125f);		                   
			}
			else if(slotType == SlotTypes.OBDEREL_MECHANICAL_5X3_TYPE2 || 
				slotType == SlotTypes.OBDEREL_CLASSIC_MAS || 
				slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE ||
				slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_BS ||
				slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_5OAKU ||
				slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_5X4)
			{
				// The six types in this condition form one group in all four methods. Some methods
				// list them in a different order, which does not matter inside an || chain.
				// drawRect's third argument, 0.140625, is exactly twice moRect's 0.0703125.
				moRect = new PhantomRect(0.30625f , 0.8958333f , 0.0703125f , 0.1f);	
				drawRect = new PhantomRect(0.30625f , 0.8958333f , 0.140625f , 0.1f);	

				moUVRect = new PhantomRect(0.2734375f , 0.00390625f , 0.17578125f , 0.140625f);
				ocUVRect = new PhantomRect(0.45214844f , 0.00390625f , 0.17578125f , 0.140625f);		                   

			}
			else if(slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
			{
				// Like the MECHANICAL_5X3 branch, this one builds every rect through
				// PhantomUtil.CreateRectFromCenterCoord, so its numbers are not interchangeable
				// with constructor-based branches.
				moRect = PhantomUtil.CreateRectFromCenterCoord(0.33242187f , 0.9388889f , 0.05390625f , 0.083333336f);	
				drawRect = PhantomUtil.CreateRectFromCenterCoord(0.3765625f , 0.945833325f , 0.140625f , 0.1f);	

				moUVRect = PhantomUtil.CreateRectFromCenterCoord(0.36132812f , 0.07421875f , 0.17578125f , 0.140625f);
				ocUVRect = PhantomUtil.CreateRectFromCenterCoord(0.54003906f , 0.07421875f , 0.17578125f , 0.140625f);		                   
			}
			else if(slotType == SlotTypes.OBDEREL_5X4_HHSR)
			{
				// The UV pair is in reverse order compared with the first branch. ocUVRect has the
				// smaller first argument, and 0.00390625 + 0.33984375 = 0.34375, just below
				// moUVRect's 0.34765625.
				moRect = new PhantomRect(0.24296875f , 0.898611128f , 0.0578125f , 0.091666667f);	
				drawRect = new PhantomRect(0.24296875f , 0.898611128f , 0.13593750f , 0.091666667f);	

				moUVRect = new PhantomRect(0.34765625f , 0.13671875f , 0.33984375f , 0.12890625f);
				ocUVRect = new PhantomRect(0.00390625f , 0.13671875f , 0.33984375f  , 0.12890625f);		                   
			}
			else if(slotType == SlotTypes.OBDEREL_MONEYBURST_WIDE)
			{
				// The moRect and drawRect values match the six-type group above to within float
				// rounding. This type keeps its own branch because its UV rects differ.
				moRect = new PhantomRect(0.306250006f , 0.895833313f , 0.0703125f , 0.1f);	
				drawRect = new PhantomRect(0.306250006f , 0.895833313f , 0.140625f , 0.1f);	

				// As in the HHSR branch, ocUVRect comes first. 0.00390625 + 0.3515625 =
				// 0.35546875, just below moUVRect's 0.36132812.
				moUVRect = new PhantomRect(0.36132812f , 0.47949219f , 0.3515625f , 0.0703125f);
				ocUVRect = new PhantomRect(0.00390625f , 0.47949219f , 0.3515625f  , 0.0703125f);		                   
			}
			else if(slotType == SlotTypes.OBDEREL_5X4_HHSR_CANVAS)
			{
				// Here moRect's third argument, 0.0875, is almost the same as drawRect's 0.090625.
				// In the other branches drawRect's is roughly two to three times larger. For both
				// rects, 0.845833361 + 0.154166672 comes to about 1.
				moRect =  new PhantomRect(0.21484375f , 0.845833361f , 0.0875f , 0.154166672f);	
				drawRect =  new PhantomRect(0.21484375f , 0.845833361f , 0.09062500f , 0.154166672f);	
				
				moUVRect = new PhantomRect(0.47656250f , 0.386718750f , 0.22656250f , 0.21679688f);
				ocUVRect = new PhantomRect(0.70703125f , 0.386718750f , 0.22656250f  , 0.21679688f);				
			}
			else
			{
				// Any slot type outside the listed groups ends here. The method still returns
				// normally, and the caller receives whatever a parameterless PhantomRect holds.
				moRect = new PhantomRect();	
				drawRect = new PhantomRect();	
				
				moUVRect = new PhantomRect();
				ocUVRect = new PhantomRect();	
			}
		}

		/// <summary>
		/// This method has the same structure and slot-type groups as the minus version above, with
		/// different constants. Keeping the two parallel means a type gets real rects from both or
		/// the parameterless ones from both.
		/// </summary>
		public static void GetOBDERELLinesPlayedPlusButtonRects(   	out PhantomRect moRect, 
																out PhantomRect drawRect, 
																out PhantomRect moUVRect, 
																out PhantomRect ocUVRect,
																SlotTypes slotType )
		{
			if(	slotType == SlotTypes.OBDEREL_5X3 || 
				slotType == SlotTypes.OBDEREL_5X3_WIDE_CASE || 
				slotType == SlotTypes.OBDEREL_5X3_WIDE_CASE_SPINSTREAK || 
				slotType == SlotTypes.OBDEREL_RRD ||
				slotType == SlotTypes.OBDEREL_5X4 || 
				slotType == SlotTypes.OBDEREL_5X4_LF || 
				slotType == SlotTypes.OBDEREL_5X4_WIDE_CASE || 
				slotType == SlotTypes.OBDEREL_5X4_WIDE_CASE_SS ||
				slotType == SlotTypes.OBDEREL_CLASSIC_5X3 || 
				slotType == SlotTypes.OBDEREL_CLASSIC_REI || 
				slotType == SlotTypes.OBDEREL_CLASSIC_GW || 
				slotType == SlotTypes.OBDEREL_CLASSIC_RII ||
				slotType == SlotTypes.OBDEREL_CLASSIC_9S || 
				slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE || 
				slotType == SlotTypes.OBDEREL_CLASSIC_ATG || 
				slotType == SlotTypes.OBDEREL_MONEYBURST_NARROW ||
				slotType == SlotTypes.OBDEREL_WIN_IT_AGAIN || 
				slotType == SlotTypes.OBDEREL_5X3_SJP || 
				slotType == SlotTypes.OBDEREL_5X3_SJP_RETAIL || 
				slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE_CF ||
				slotType == SlotTypes.OBDEREL_COLOSSAL_REELS || 
				slotType == SlotTypes.OBDEREL_COLOSSAL_KISS || 
				slotType == SlotTypes.OBDEREL_5X3_WRAP_AROUND ||
				slotType == SlotTypes.OBDEREL_5x3_HHP ||
				slotType == SlotTypes.OBDEREL_CLASSIC_GENERIC)
			{
				// Unlike the minus branch, moRect and drawRect do not share a first argument.
				// Instead their sums of first and third arguments nearly match: 0.44765624 +
				// 0.0453125 = 0.49296874 and 0.353125 + 0.140625 = 0.49375.
				moRect = new PhantomRect(0.44765624f , 0.897222222f , 0.04531250f , 0.081944444f);	
				drawRect = new PhantomRect(0.353125f , 0.8958333f , 0.140625f , 0.104166664f);	

				// The UV second argument 0.15136719 is 0.07519531 above the minus method's
				// 0.076171876. That is slightly more than the shared fourth argument 0.07324219,
				// so the plus pair follows the minus pair on that axis.
				moUVRect = new PhantomRect(0.0009765625f , 0.151367190f , 0.17578125f , 0.07324219f);
				ocUVRect = new PhantomRect(0.17871094f , 0.151367190f , 0.17578125f  , 0.07324219f);
			}
			else if(slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
			{
				// This branch also goes through PhantomUtil.CreateRectFromCenterCoord. Its
				// constants must stay in that helper's form.
				moRect = PhantomUtil.CreateRectFromCenterCoord(0.39296874f , 0.9388889f , 0.0453125f , 0.080555555f);	
				drawRect = PhantomUtil.CreateRectFromCenterCoord(0.3484375f , 0.944444418f, 0.13593750f , 0.088888888f);	

				moUVRect = PhantomUtil.CreateRectFromCenterCoord(0.69238281f , 0.06640625f , 0.16992188f , 0.125f);
				ocUVRect = PhantomUtil.CreateRectFromCenterCoord(0.86523438f , 0.06640625f , 0.16992188f , 0.125f);		                   
			}
			else if(slotType == SlotTypes.OBDEREL_MECHANICAL_5X3_TYPE2 || 
				slotType == SlotTypes.OBDEREL_CLASSIC_MAS || 
				slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE ||
				slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_5X4 ||
				slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_BS ||
				slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_5OAKU)
			{
				// The sums of first and third arguments are equal here: 0.41796875 + 0.0703125 =
				// 0.48828125 = 0.34765625 + 0.140625. The minus branch aligns the rects on the
				// first argument instead.
				moRect = new PhantomRect(0.41796875f , 0.8958333f , 0.0703125f , 0.100000001f);	
				drawRect = new PhantomRect(0.34765625f , 0.8958333f , 0.140625f , 0.100000001f);	
				
				moUVRect = new PhantomRect(0.63085938f , 0.00390625f , 0.17578125f , 0.140625f);
				ocUVRect = new PhantomRect(0.80957031f , 0.00390625f , 0.17578125f , 0.140625f);			        
			}
			else if(slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
			{
				moRect = PhantomUtil.CreateRectFromCenterCoord(0.46367186f , 0.9388889f , 0.05390625f , 0.083333336f);	
				drawRect = PhantomUtil.CreateRectFromCenterCoord(0.41796875f , 0.945833325f , 0.140625f , 0.100000001f);	

				moUVRect = PhantomUtil.CreateRectFromCenterCoord(0.71875f , 0.07421875f , 0.17578125f , 0.140625f);
				ocUVRect = PhantomUtil.CreateRectFromCenterCoord(0.89746094f , 0.07421875f , 0.17578125f , 0.140625f);		                   
			}
			else if(slotType == SlotTypes.OBDEREL_5X4_HHSR)
			{
				moRect = new PhantomRect(0.35781250f , 0.898611128f , 0.0593750f , 0.091666667f);	
				// Again the sums of first and third arguments agree: 0.3578125 + 0.059375 =
				// 0.4171875 for moRect, and about the same for drawRect (0.279687494 + 0.1375).
				drawRect = new PhantomRect(0.279687494f , 0.898611128f , 0.1375f , 0.091666667f);	
				
				moUVRect = new PhantomRect(0.35156250f , 0.003906250f , 0.3437500f , 0.12890625f);
				// ocUVRect takes the lower first argument, as in the HHSR minus branch. 0.00390625
				// + 0.34375 = 0.34765625, just below moUVRect's 0.3515625.
				ocUVRect = new PhantomRect(0.00390625f , 0.003906250f , 0.3437500f  , 0.12890625f);		                   
			}
			else if(slotType == SlotTypes.OBDEREL_MONEYBURST_WIDE)
			{
				// moRect and drawRect repeat the six-type group's values to within float rounding.
				// Only the UV rects make this branch distinct.
				moRect = new PhantomRect(0.41796875f , 0.895833313f , 0.0703125f , 0.1f);	
				drawRect = new PhantomRect(0.34765625f , 0.895833313f , 0.140625f , 0.1f);	

				moUVRect = new PhantomRect(0.36132812f , 0.40625f  , 0.3515625f , 0.0703125f);
				ocUVRect = new PhantomRect(0.00390625f , 0.40625f , 0.3515625f  , 0.0703125f);		                   
			}
			else if(slotType == SlotTypes.OBDEREL_5X4_HHSR_CANVAS)
			{
				// For this layout the plus rects share their first argument, 0.320312506, just as
				// the minus rects do. There is no sum-based alignment here.
				moRect =  new PhantomRect(0.320312506f , 0.845833361f , 0.0875f , 0.154166672f);	
				drawRect =  new PhantomRect(0.320312506f , 0.845833361f , 0.08984375f , 0.154166672f);	
				
				moUVRect = new PhantomRect(0.468750000f , 0.6074219f , 0.22460938f , 0.21679688f);
				ocUVRect = new PhantomRect(0.69726562f , 0.6074219f , 0.22460938f  , 0.21679688f);				
			}
			else
			{
				// This is the fallback for unlisted slot types, the same as in the other three
				// methods.
				moRect = new PhantomRect();	
				drawRect = new PhantomRect();	
				
				moUVRect = new PhantomRect();
				ocUVRect = new PhantomRect();	
			}
		}

		/// <summary>
		/// This is the third of the four parallel lookups, with the same groups. Here moRect's
		/// first argument, 0.50546873, sits 0.0015625 past drawRect's 0.50390625 rather than
		/// matching it.
		/// </summary>
		public static void GetOBDERELCreditsPerLineMinusButtonRects( out PhantomRect moRect, 
																 out PhantomRect drawRect, 
																 out PhantomRect moUVRect,
		                                                         out PhantomRect ocUVRect,
																 SlotTypes slotType )
		{
			if(	slotType == SlotTypes.OBDEREL_5X3 || 
				slotType == SlotTypes.OBDEREL_5X3_WIDE_CASE || 
				slotType == SlotTypes.OBDEREL_5X3_WIDE_CASE_SPINSTREAK || 
				slotType == SlotTypes.OBDEREL_RRD ||
				slotType == SlotTypes.OBDEREL_5X4 || 
				slotType == SlotTypes.OBDEREL_5X4_LF ||
				slotType == SlotTypes.OBDEREL_5X4_WIDE_CASE || 
				slotType == SlotTypes.OBDEREL_5X4_WIDE_CASE_SS ||
				slotType == SlotTypes.OBDEREL_CLASSIC_5X3 || 
				slotType == SlotTypes.OBDEREL_CLASSIC_REI || 
				slotType == SlotTypes.OBDEREL_CLASSIC_GW || 
				slotType == SlotTypes.OBDEREL_CLASSIC_RII ||
				slotType == SlotTypes.OBDEREL_CLASSIC_9S || 
				slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE || 
				slotType == SlotTypes.OBDEREL_CLASSIC_ATG || 
				slotType == SlotTypes.OBDEREL_MONEYBURST_NARROW ||
				slotType == SlotTypes.OBDEREL_WIN_IT_AGAIN || 
				slotType == SlotTypes.OBDEREL_5X3_SJP || 
				slotType == SlotTypes.OBDEREL_5X3_SJP_RETAIL || 
				slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE_CF ||
				slotType == SlotTypes.OBDEREL_COLOSSAL_REELS || 
				slotType == SlotTypes.OBDEREL_COLOSSAL_KISS || 
				slotType == SlotTypes.OBDEREL_5X3_WRAP_AROUND ||
				slotType == SlotTypes.OBDEREL_5x3_HHP ||
				slotType == SlotTypes.OBDEREL_CLASSIC_GENERIC)
			{
				moRect = new PhantomRect(0.50546873f , 0.897222222f , 0.046093751f , 0.081944444f);	
				drawRect = new PhantomRect(0.50390625f , 0.8958333f , 0.1398437500f , 0.104166666f);		

				moUVRect = new PhantomRect(0.25878906f , 0.0009765625f , 0.17480469f , 0.07324219f);
				ocUVRect = new PhantomRect(0.43554688f , 0.0009765625f , 0.17480469f  , 0.07324219f);			                   
			}
			else if(slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
			{
				// This branch is built through PhantomUtil.CreateRectFromCenterCoord, like the
				// other mechanical branches.
				moRect = PhantomUtil.CreateRectFromCenterCoord(0.4484375f , 0.9388889f , 0.0453125f , 0.080555555f);	
				drawRect = PhantomUtil.CreateRectFromCenterCoord(0.4910156f , 0.944444418f, 0.13046876f , 0.088888888f);	

				moUVRect = PhantomUtil.CreateRectFromCenterCoord(0.083496094f , 0.19726563f , 0.16308594f , 0.125f);
				ocUVRect = PhantomUtil.CreateRectFromCenterCoord(0.24951172f , 0.19726563f , 0.16308594f , 0.125f);		                   
			}
			else if(slotType == SlotTypes.OBDEREL_MECHANICAL_5X3_TYPE2 || 
				slotType == SlotTypes.OBDEREL_CLASSIC_MAS || 
				slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE ||
				slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_5X4 ||
				slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_BS ||
				slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_5OAKU)
			{
				// moRect and drawRect share their first argument, 0.5015625. Their fourth argument
				// here is 0.098611112, where the lines-played methods use 0.1 for this group.
				moRect = new PhantomRect(0.50156250f , 0.8958333f , 0.0703125f , 0.098611112f);	
				drawRect = new PhantomRect(0.50156250f , 0.8958333f , 0.14296874f , 0.098611112f);	
				
				moUVRect = new PhantomRect(0.001953125f , 0.150390625f , 0.178710940f , 0.13867188f);
				ocUVRect = new PhantomRect(0.18359375f , 0.150390625f , 0.178710940f  , 0.13867188f);			        
			}
			else if(slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
			{
				moRect = PhantomUtil.CreateRectFromCenterCoord(0.530859351f , 0.9388889f , 0.05390625f , 0.083333336f);	
				drawRect = PhantomUtil.CreateRectFromCenterCoord(0.57304686f , 0.945138872f , 0.14296874f , 0.098611112f);	

				moUVRect = PhantomUtil.CreateRectFromCenterCoord(0.091308594f , 0.21972656f , 0.17871094f , 0.13867188f);
				ocUVRect = PhantomUtil.CreateRectFromCenterCoord(0.27294922f , 0.21972656f , 0.17871094f , 0.13867188f);		                   
			}
			else if(slotType == SlotTypes.OBDEREL_5X4_HHSR)
			{
				// Both rects start at 0.425. On the UV side, ocUVRect is again the lower one:
				// 0.33203125 + 0.33007813 = 0.66210938, just below moUVRect's 0.66601563.
				moRect = new PhantomRect(0.42500000f , 0.898611128f , 0.0539062502f , 0.091666667f);	
				drawRect = new PhantomRect(0.425f , 0.898611128f , 0.1320312500f , 0.091666667f);	
				
				moUVRect = new PhantomRect(0.66601563f , 0.26953125f , 0.33007813f , 0.12890625f);
				ocUVRect = new PhantomRect(0.332031250f , 0.26953125f , 0.33007813f  , 0.12890625f);		                   
			}
			else if(slotType == SlotTypes.OBDEREL_MONEYBURST_WIDE)
			{
				// This branch differs from the six-type group: moRect's third argument is
				// 0.0726562515 instead of 0.0703125, and its UV rects use different values.
				moRect = new PhantomRect(0.5015625f , 0.895833313f , 0.0726562515f , 0.09861111f);	
				drawRect = new PhantomRect(0.5015625f , 0.895833313f , 0.142968744f , 0.09861111f);	

				moUVRect = new PhantomRect(0.36718750f , 0.0019531250f , 0.35742188f , 0.06933594f);
				ocUVRect = new PhantomRect(0.00390625f , 0.0019531250f , 0.35742188f  , 0.06933594f);		                   
			}
			else if(slotType == SlotTypes.OBDEREL_5X4_HHSR_CANVAS)
			{
				// moRect's third argument, 0.08984375, is close to drawRect's 0.09296875, as in
				// the other canvas branches.
				moRect =  new PhantomRect(0.409375f , 0.845833361f , 0.0898437500f , 0.154166672f);	
				drawRect =  new PhantomRect(0.409375f , 0.845833361f , 0.09296875f , 0.154166672f);	
				
				moUVRect = new PhantomRect(0.00390625f , 0.222656250f , 0.23242188f , 0.21679688f);
				ocUVRect = new PhantomRect(0.240234375f , 0.222656250f , 0.23242188f  , 0.21679688f);				
			}
			else
			{
				// This is the fallback: unlisted slot types get parameterless rects instead of an
				// error.
				moRect = new PhantomRect();	
				drawRect = new PhantomRect();	
				
				moUVRect = new PhantomRect();
				ocUVRect = new PhantomRect();	
			}
		}

		/// <summary>
		/// This is the fourth parallel lookup. The canvas branch comes before MONEYBURST_WIDE here,
		/// which changes nothing because each branch tests different values.
		/// </summary>
		public static void GetOBDERELCreditsPerLinePlusButtonRects(  out PhantomRect moRect, 
																 out PhantomRect drawRect, 
																 out PhantomRect moUVRect,
		                                                       	out PhantomRect ocUVRect,
																 SlotTypes slotType )
		{
			if(	slotType == SlotTypes.OBDEREL_5X3 || 
				slotType == SlotTypes.OBDEREL_5X3_WIDE_CASE || 
				slotType == SlotTypes.OBDEREL_5X3_WIDE_CASE_SPINSTREAK || 
				slotType == SlotTypes.OBDEREL_RRD ||
				slotType == SlotTypes.OBDEREL_5X4 || 
				slotType == SlotTypes.OBDEREL_5X4_LF ||
				slotType == SlotTypes.OBDEREL_5X4_WIDE_CASE || 
				slotType == SlotTypes.OBDEREL_5X4_WIDE_CASE_SS ||
				slotType == SlotTypes.OBDEREL_CLASSIC_5X3 || 
				slotType == SlotTypes.OBDEREL_CLASSIC_REI || 
				slotType == SlotTypes.OBDEREL_CLASSIC_GW || 
				slotType == SlotTypes.OBDEREL_CLASSIC_RII ||
				slotType == SlotTypes.OBDEREL_CLASSIC_9S || 
				slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE || 
				slotType == SlotTypes.OBDEREL_CLASSIC_ATG || 
				slotType == SlotTypes.OBDEREL_MONEYBURST_NARROW ||
				slotType == SlotTypes.OBDEREL_WIN_IT_AGAIN || 
				slotType == SlotTypes.OBDEREL_5X3_SJP || 
				slotType == SlotTypes.OBDEREL_5X3_SJP_RETAIL || 
				slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE_CF ||
				slotType == SlotTypes.OBDEREL_COLOSSAL_REELS || 
				slotType == SlotTypes.OBDEREL_COLOSSAL_KISS || 
				slotType == SlotTypes.OBDEREL_5X3_WRAP_AROUND ||
				slotType == SlotTypes.OBDEREL_5x3_HHP ||
				slotType == SlotTypes.OBDEREL_CLASSIC_GENERIC)
			{
				// The sums of first and third arguments nearly agree: 0.63671875 + 0.046093751 =
				// 0.6828125 and 0.54843748 + 0.13671875 = 0.68515623.
				moRect = new PhantomRect(0.63671875f , 0.897222222f , 0.046093751f , 0.081944444f);	
				drawRect = new PhantomRect(0.54843748f , 0.895833313f , 0.13671875f , 0.104166666666667f);	

				moUVRect = new PhantomRect(0.61230469f , 0.0009765625f , 0.17089844f , 0.07324219f);
				ocUVRect = new PhantomRect(0.78515625f , 0.0009765625f , 0.17089844f  , 0.07324219f);			                   
			}
			else if(slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
			{
				// Like the other mechanical branches, this one goes through
				// PhantomUtil.CreateRectFromCenterCoord.
				moRect = PhantomUtil.CreateRectFromCenterCoord(0.574999988f , 0.9388889f , 0.0453125f , 0.080555555f);	
				drawRect = PhantomUtil.CreateRectFromCenterCoord(0.533203125f , 0.944444418f, 0.12890625f , 0.088888888f);	

				moUVRect = PhantomUtil.CreateRectFromCenterCoord(0.4145508f , 0.19726563f , 0.16113281f , 0.125f);
				ocUVRect = PhantomUtil.CreateRectFromCenterCoord(0.5786133f , 0.19726563f , 0.16113281f , 0.125f);		                   
			}
			else if(slotType == SlotTypes.OBDEREL_MECHANICAL_5X3_TYPE2 || 
				slotType == SlotTypes.OBDEREL_CLASSIC_MAS || 
				slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE ||
				slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_5X4 ||
				slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_BS ||
				slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_5OAKU)
			{
				// 0.61328125 + 0.0703125 = 0.68359375 = 0.546875 + 0.13671875, so moRect and
				// drawRect agree on their sum of first and third arguments.
				moRect = new PhantomRect(0.61328125f , 0.895833313f , 0.0703125f , 0.098611112f);	
				drawRect = new PhantomRect(0.546875f , 0.895833313f , 0.13671875f , 0.098611112f);	
				
				moUVRect = new PhantomRect(0.36523438f , 0.150390620f , 0.17089844f , 0.13867188f);
				ocUVRect = new PhantomRect(0.53906250f , 0.150390620f , 0.17089844f  , 0.13867188f);			        
			}
			else if(slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
			{
				moRect = PhantomUtil.CreateRectFromCenterCoord(0.6574219f , 0.9388889f , 0.053906250f , 0.083333336f);	
				drawRect = PhantomUtil.CreateRectFromCenterCoord(0.61523438f , 0.945138872f, 0.136718744f , 0.098611112f);	

				moUVRect = PhantomUtil.CreateRectFromCenterCoord(0.45068359f , 0.21972656f , 0.17089844f , 0.13867188f);
				ocUVRect = PhantomUtil.CreateRectFromCenterCoord(0.62451172f , 0.21972656f , 0.17089844f , 0.13867188f);		                   
			}
			else if(slotType == SlotTypes.OBDEREL_5X4_HHSR)
			{
				// 5.23437500e-02f is 0.05234375, and 9.16666687e-02f equals the 0.0916666688 used
				// for moRect. The sums match: 0.54609376 + 0.05234375 ≈ 0.46796876 + 0.13046876 ≈
				// 0.5984375.
				moRect = new PhantomRect(0.54609376f , 0.898611128f , 5.23437500e-02f , 0.0916666688f);	
				drawRect = new PhantomRect(0.46796876f , 0.898611128f, 0.13046876f , 9.16666687e-02f);	

				moUVRect = new PhantomRect(0.66210938f , 0.402343750f , 0.32617188f , 0.12890625f);
				// ocUVRect's first argument plus its width-like third argument gives 0.33203126 +
				// 0.32617188 = 0.65820314, which stays below moUVRect's 0.66210938.
				ocUVRect = new PhantomRect(0.33203126f , 0.402343750f , 0.32617188f  , 0.12890625f);		                   
			}
			else if(slotType == SlotTypes.OBDEREL_5X4_HHSR_CANVAS)
			{
				// This canvas branch uses 0.8472222 and 0.15277778, not the 0.845833361 and
				// 0.154166672 of the other canvas branches. The two still sum to about 1.
				moRect =  new PhantomRect(0.534375f , 0.8472222f , 0.08828125f , 0.15277778f);	
				drawRect =  new PhantomRect(0.534375f , 0.8472222f , 0.09140625f , 0.15277778f);	
				
				moUVRect = new PhantomRect(0.00390625f , 0.443359375f , 0.22851562f , 0.21484375f);
				ocUVRect = new PhantomRect(0.236328125f , 0.443359375f , 0.22851562f  , 0.21484375f);				
			}
			else if(slotType == SlotTypes.OBDEREL_MONEYBURST_WIDE)
			{
				// 0.6171875 + 0.06640625 = 0.68359375, the same sum as drawRect's 0.546875 +
				// 0.13671875.
				moRect = new PhantomRect(0.6171875f , 0.895833313f , 0.0664062500f , 0.098611112f);	
				drawRect = new PhantomRect(0.546875f , 0.895833313f , 0.13671875f , 0.098611112f);	

				moUVRect = new PhantomRect(0.3515625f , 0.552734375f , 0.34179688f , 0.06933594f);
				ocUVRect = new PhantomRect(0.00390625f , 0.552734375f , 0.34179688f  , 0.06933594f);		                   
			}
			else
			{
				// This is the fallback for slot types not listed above.
				moRect = new PhantomRect();	
				drawRect = new PhantomRect();	
				
				moUVRect = new PhantomRect();
				ocUVRect = new PhantomRect();	
			}
		}
	}
}
