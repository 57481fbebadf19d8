using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.MathFoundation.PayoutEvaluator
{
	/// <summary>
	/// Base of the pay evaluators: finds the wins in a pay window. The payline shapes and pattern
	/// cells of PaylineData (one entry per reel set) give rows in reel coordinates, that is a
	/// window row plus the reel set's pay window offset for that reel.
	///
	/// While evaluating it also records, per symbol id, the most copies of the symbol in one pay
	/// (SymbolsInLineByIdLookup) and the longest pay the symbol took part in
	/// (CountsAsSymbolInLineLookup); ClearLineLookups starts them over.
	/// </summary>
	public abstract class PayoutEvaluator
	{
		protected PayoutEvaluator(List<PaylineConfigData> paylineConfigData)
		{
			PaylineData = paylineConfigData;
			SymbolsInLineByIdLookup = new Dictionary<int, int>();
			CountsAsSymbolInLineLookup = new Dictionary<int, int>();
		}

		protected List<PaylineConfigData> PaylineData { get; set; }

		protected Dictionary<int, int> SymbolsInLineByIdLookup { get; set; }

		protected Dictionary<int, int> CountsAsSymbolInLineLookup { get; set; }

		public abstract List<HydraPhantomPay> EvaluateLinePays(PayWindow payWindow);

		public abstract List<HydraPhantomPay> EvaluatePatternPays(PayWindow payWindow);

		public abstract List<HydraPhantomPay> EvaluateScatterPays(PayWindow payWindow);

		public abstract List<HydraPhantomPay> EvaluateAnywayPays(PayWindow payWindow);

		/// <summary>
		/// The symbol ids under payline iPayline, one per reel from reel 0.
		/// </summary>
		protected List<int> GetSymbolsInLine(PayWindow payWindow, int iPayline)
		{
			PaylineConfigData config = PaylineData[payWindow.ReelSetID];
			int[] shape = config.GetPaylineShapes()[iPayline];
			int[] offsets = config.GetPayWindowOffset();
			int reels = System.Math.Min(shape.Length, payWindow.Window.Length);
			List<int> symbols = new List<int>(reels);
			for (int reel = 0; reel < reels; reel++)
			{
				symbols.Add(payWindow.Window[reel][shape[reel] - Offset(offsets, reel)]);
			}
			return symbols;
		}

		/// <summary>
		/// The symbol ids in the cells of pattern iPattern, in the pattern's order; each cell is
		/// {reel, row}.
		/// </summary>
		protected List<int> GetSymbolsInPattern(PayWindow payWindow, int iPattern)
		{
			PaylineConfigData config = PaylineData[payWindow.ReelSetID];
			int[][] pattern = config.GetPayWindowPatterns()[iPattern];
			int[] offsets = config.GetPayWindowOffset();
			List<int> symbols = new List<int>(pattern.Length);
			for (int i = 0; i < pattern.Length; i++)
			{
				int reel = pattern[i][0];
				symbols.Add(payWindow.Window[reel][pattern[i][1] - Offset(offsets, reel)]);
			}
			return symbols;
		}

		/// <summary>
		/// Records one pay: symbolCounts holds how many of each symbol id it had, iPayLength how
		/// many positions paid.
		/// </summary>
		protected void UpdateMaxSymbolsInLinesLookup(Dictionary<int, int> symbolCounts, int iPayLength)
		{
			foreach (KeyValuePair<int, int> entry in symbolCounts)
			{
				int iCount;
				if (!SymbolsInLineByIdLookup.TryGetValue(entry.Key, out iCount) || iCount < entry.Value)
				{
					SymbolsInLineByIdLookup[entry.Key] = entry.Value;
				}
				if (!CountsAsSymbolInLineLookup.TryGetValue(entry.Key, out iCount) || iCount < iPayLength)
				{
					CountsAsSymbolInLineLookup[entry.Key] = iPayLength;
				}
			}
		}

		public void ClearLineLookups()
		{
			SymbolsInLineByIdLookup = new Dictionary<int, int>();
			CountsAsSymbolInLineLookup = new Dictionary<int, int>();
		}

		public Dictionary<int, int> GetSymbolsInLineByIdLookup()
		{
			return SymbolsInLineByIdLookup;
		}

		public Dictionary<int, int> GetCountsAsSymbolInLineLookup()
		{
			return CountsAsSymbolInLineLookup;
		}

		private static int Offset(int[] offsets, int reel)
		{
			return (offsets == null || reel >= offsets.Length) ? 0 : offsets[reel];
		}
	}
}
