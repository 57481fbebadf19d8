/*
 * Reorders a spin's winning lines for a reel set. Lines are bucketed by their winning symbol
 * count, flattened back into one list bucket by bucket, and then every line whose type is not
 * NORMAL is moved ahead of the normal ones. The class also picks each line's payline color from
 * its winning symbol count and returns a stored highest count.
 */
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.ReelBoost;
using _Phantom.Foundation.Collections;
using _Phantom.Foundation.Events;
using _Phantom.Foundation.Math;
using _Phantom.Foundation.Patterns;
using _Phantom.Foundation.Debugging;
using _Phantom.SystemLinks.UI;

namespace RENNOTIA.Foundation.Slot.Hydra.ReelBoostHD
{
	public class HydraReelBoostReelSetHD : HydraReelSet
	{
		/// <summary>
		/// GetHighsestMaxWinningSymbolCount returns this value as it is, and nothing in this class
		/// assigns it.
		/// </summary>
		protected int iCurrentHighestCount;

		public HydraReelBoostReelSetHD(bool bShowAsCash = true) : base(bShowAsCash)
	    {

	    }


		/// <summary>
		/// Runs the three private helpers below in order, and an empty input gives an empty list.
		/// </summary>
		public override PhantomArrayList<WinningLineInfo> ReSortWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines)
		{
			PhantomArrayList<WinningLineInfo> pTemp_Final = new PhantomArrayList<WinningLineInfo>();

			Dictionary<int, List<WinningLineInfo>> pDict_Breakdown = GetLineBreakdown(pList_Lines);

			SortBreakdownGroupingsIncrementally(pDict_Breakdown);

			pTemp_Final = RecompileLines(pDict_Breakdown);

		    return pTemp_Final;
	    }


	    /// <summary>
	    /// Keys are winningSymbolCount values, and each bucket keeps its lines in input order, so
	    /// two 3-symbol lines at positions 0 and 4 both land under key 3 in that order.
	    /// </summary>
	    private Dictionary<int, List<WinningLineInfo>> GetLineBreakdown(PhantomArrayList<WinningLineInfo> pWinningLines)
	    {
		    Dictionary<int, List<WinningLineInfo>> pBreakdown = new Dictionary<int, List<WinningLineInfo>>();

		    for (int i = 0; i < pWinningLines.Size(); i++)
		    {
			    int iKey = pWinningLines.At(i).winningSymbolCount;

			    if (pBreakdown.ContainsKey(iKey))
			    {
				    pBreakdown[iKey].Add(pWinningLines.At(i));
			    }
			    else
			    {
				    List<WinningLineInfo> pInsertList = new List<WinningLineInfo>() {pWinningLines.At(i)};

				    pBreakdown.Add(iKey, pInsertList);
			    }
		    }

		    return pBreakdown;
	    }


	    private void SortBreakdownGroupingsIncrementally(Dictionary<int, List<WinningLineInfo>> pDict_Breakdown)
	    {
		    List<WinningLineInfo> pLineList_First;
		    List<WinningLineInfo> pLineList_Base;
		    Dictionary<int, List<WinningLineInfo>> pDict_Sorted = new Dictionary<int, List<WinningLineInfo>>();

		    foreach (int iKey in pDict_Breakdown.Keys)
		    {
			    pLineList_Base = pDict_Breakdown[iKey];

			    pLineList_First = new List<WinningLineInfo>();

			    for (int z = 0; pLineList_Base.Count != 0 && z < pLineList_Base.Count; z++)
			    {
				    pLineList_First.Add(pLineList_Base[z]);
			    }

			    pDict_Sorted.Add(iKey, pLineList_First);
			}

		    	pDict_Breakdown = pDict_Sorted;
	    }


	    private PhantomArrayList<WinningLineInfo> RecompileLines(Dictionary<int, List<WinningLineInfo>> pDict_Breakdown)
	    {
		    PhantomArrayList<WinningLineInfo> pTemp_Final = new PhantomArrayList<WinningLineInfo>();
		    List<WinningLineInfo> pLineList_Base;
		    List<WinningLineInfo> pTemp_MultipliedLines = new List<WinningLineInfo>();

			//Now add all the lines back into the list, group by group
			foreach (int iWinningSymbol in pDict_Breakdown.Keys)
		    {
			    pLineList_Base = pDict_Breakdown[iWinningSymbol];

			    for (int i = 0; i < pLineList_Base.Count; i++)
			    {
				    pTemp_Final.Add(pLineList_Base[i]);
			    }
		    }

		    //Reorganize
		    for (int i = 0; i < pTemp_Final.Size(); i++)
		    {
			    // Any type other than NORMAL marks a line for promotion to the front.
			    if (pTemp_Final.At(i).winningLineType != WinningLineTypes.NORMAL)
			    {
				    pTemp_MultipliedLines.Add(pTemp_Final.At(i));
			    }
		    }


		    // Each promoted line is taken out and put back at index 0, so promoted lines end up in
		    // reverse order: [A normal, B, C] becomes [B, A, C] after B and [C, B, A] after C.
		    for (int i = 0; i < pTemp_MultipliedLines.Count; i++)
		    {
			    pTemp_Final.Remove(pTemp_MultipliedLines[i]);

			    pTemp_Final.Insert(0, pTemp_MultipliedLines[i]);
		    }

		    return pTemp_Final;
	    }

	    public virtual int GetHighsestMaxWinningSymbolCount()
	    {
		    return iCurrentHighestCount;
	    }


	    /// <summary>
	    /// The line's winning symbol count is used directly as the index into the base class's
	    /// active payline colors.
	    /// </summary>
	    public override PhantomColor GetPaylineColor(WinningLineInfo payline)
	    {
		    return pActivePaylineColors[payline.winningSymbolCount];
	    }
	}
}
