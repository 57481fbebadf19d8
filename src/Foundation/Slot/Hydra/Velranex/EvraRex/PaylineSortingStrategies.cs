using System.Linq;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.EvraRex
{
	/// <summary>
	/// Orders in which winning lines are shown.
	/// </summary>
	public static class PaylineSortingStrategies
	{
		/// <summary>
		/// Returns a new list of the lines, largest win first; lines with equal wins keep their
		/// order.
		/// </summary>
		public static PhantomArrayList<WinningLineInfo> SortByHighestPayout(PhantomArrayList<WinningLineInfo> pList_Lines)
		{
			return new PhantomArrayList<WinningLineInfo>(pList_Lines.OrderByDescending(line => line.creditsWon));
		}
	}
}
