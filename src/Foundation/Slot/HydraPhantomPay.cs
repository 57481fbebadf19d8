using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// One win found by a pay evaluator: pay (credits per line bet) times multiplier, the payline
	/// it was on (-1 for scatter and any-way pays) and the positions of the symbols that paid.
	/// </summary>
	public class HydraPhantomPay
	{
		/// <summary>
		/// How the position list starts: DEFAULT makes an empty list, INCREASE_CAPACITY one sized
		/// for a whole window, DONT_INIT none (the caller assigns it).
		/// </summary>
		public enum InitializationData
		{
			DEFAULT,
			DONT_INIT,
			INCREASE_CAPACITY,
		}

		private const int WINDOW_CAPACITY = 32;

		public long pay;
		public int multiplier;
		public int wildMultiplier;
		public int payline;
		/// <summary>
		/// For any-way pays: the number of ways the symbol paid.
		/// </summary>
		public int paylineCount;
		/// <summary>
		/// For any-way pays: the pay id of the paying symbol.
		/// </summary>
		public int payingSymbol;
		public List<SymbolPayPosition> lsppPayPositions;

		public HydraPhantomPay(InitializationData initializationData)
		{
			pay = 0;
			multiplier = 1;
			wildMultiplier = 1;
			payline = -1;
			paylineCount = 1;
			payingSymbol = -1;
			switch (initializationData)
			{
				case InitializationData.DEFAULT:
					lsppPayPositions = new List<SymbolPayPosition>();
					break;
				case InitializationData.INCREASE_CAPACITY:
					lsppPayPositions = new List<SymbolPayPosition>(WINDOW_CAPACITY);
					break;
				default:
					lsppPayPositions = null;
					break;
			}
		}

		/// <summary>
		/// Deep copy: the positions are cloned too.
		/// </summary>
		public HydraPhantomPay Clone()
		{
			HydraPhantomPay clone = new HydraPhantomPay(InitializationData.DONT_INIT);
			clone.pay = pay;
			clone.multiplier = multiplier;
			clone.wildMultiplier = wildMultiplier;
			clone.payline = payline;
			clone.paylineCount = paylineCount;
			clone.payingSymbol = payingSymbol;
			if (lsppPayPositions != null)
			{
				clone.lsppPayPositions = new List<SymbolPayPosition>(lsppPayPositions.Count);
				foreach (SymbolPayPosition position in lsppPayPositions)
				{
					clone.lsppPayPositions.Add(position.Clone());
				}
			}
			return clone;
		}
	}
}
