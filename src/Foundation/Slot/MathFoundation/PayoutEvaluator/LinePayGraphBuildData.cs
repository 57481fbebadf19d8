/*
 * Carries the pay-table inputs for LinePayGraph.BuildForConversion: a global symbol-to-pay-id map,
 * per-id and per-position map overrides, the pay table with one row per pay id, category rows and
 * multiplier values with their combination type.
 */
namespace RENNOTIA.Foundation.Slot.MathFoundation.PayoutEvaluator
{
	using System.Collections.Generic;

	public class LinePayGraphBuildData
	{
		public LinePayGraphBuildData(int[] GlobalPayMap, int[][] PayTable, int[][] PayCategories, Dictionary<int, int[]> SymbolPayMaps, int[][] PayPositions, int[][] PayPositionsMaps, Dictionary<int, int> Multipliers, string Type)
		{
			this.GlobalPayMap = GlobalPayMap;
			this.PayTable = PayTable;
			this.PayCategories = PayCategories;
			this.SymbolPayMaps = SymbolPayMaps;
			this.PayPositions = PayPositions;
			this.PayPositionsMaps = PayPositionsMaps;
			this.Multipliers = Multipliers;
			this.Type = Type;
		}

		public int[] GlobalPayMap { get; private set; }

		public Dictionary<int, int[]> SymbolPayMaps { get; private set; }

		/// <summary>
		/// Each row is [payId, countIndex], matched to the PayPositionsMaps row with the same
		/// index.
		/// </summary>
		public int[][] PayPositions { get; private set; }

		public int[][] PayPositionsMaps { get; private set; }

		public int[][] PayTable { get; private set; }

		public int[][] PayCategories { get; private set; }

		public Dictionary<int, int> Multipliers { get; private set; }

		public string Type { get; private set; }
	}
}
