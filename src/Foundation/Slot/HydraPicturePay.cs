using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A "picture" pay of the speed spins games: it pays its credit value (per line bet) when at
	/// least a minimum number of the visible symbols of the stopped reels are among its eligible
	/// symbols.
	/// </summary>
	public class HydraPicturePay
	{
		private readonly long _lCreditValue;
		private readonly List<int> _iEligibleSymbols;
		private readonly int _iMinimumOfSymbols;
		private readonly int _iPictureIndex;
		private int _iWinningSymbolIndex = -1;
		private PhantomPoint _pointCenter;

		public HydraPicturePay(long lCreditValue, List<int> iEligibleSymbols, int iMinimumOfSymbols, int iPictureIndex)
		{
			_lCreditValue = lCreditValue;
			_iEligibleSymbols = iEligibleSymbols ?? new List<int>();
			_iMinimumOfSymbols = iMinimumOfSymbols;
			_iPictureIndex = iPictureIndex;
		}

		public long GetCreditValue()
		{
			return _lCreditValue;
		}

		public List<int> GetEligibleSymbolsList()
		{
			return _iEligibleSymbols;
		}

		public int GetMinimumOfSymbols()
		{
			return _iMinimumOfSymbols;
		}

		public int GetPictureIndex()
		{
			return _iPictureIndex;
		}

		/// <summary>
		/// The eligible symbol seen most often by the last IsEligible, or -1.
		/// </summary>
		public int GetWinningSymbolIndex()
		{
			return _iWinningSymbolIndex;
		}

		/// <summary>
		/// Counts the visible symbols of the reels (rows 1 .. visible rows) that are eligible.
		/// </summary>
		public bool IsEligible(PhantomArrayList<HydraSlotReel> reels)
		{
			Dictionary<int, int> counts = new Dictionary<int, int>();
			int iTotal = 0;
			foreach (HydraSlotReel reel in reels)
			{
				int iRows = reel.GetNumberOfVisibleRows();
				for (int row = 1; row <= iRows && row < reel.slotSymbols.Length; row++)
				{
					HydraSymbol symbol = reel.slotSymbols[row];
					if (symbol == null || !_iEligibleSymbols.Contains(symbol.GetIndex()))
					{
						continue;
					}
					int iCount;
					counts.TryGetValue(symbol.GetIndex(), out iCount);
					counts[symbol.GetIndex()] = iCount + 1;
					iTotal++;
				}
			}
			_iWinningSymbolIndex = -1;
			int iMost = 0;
			foreach (KeyValuePair<int, int> entry in counts)
			{
				if (entry.Value > iMost)
				{
					iMost = entry.Value;
					_iWinningSymbolIndex = entry.Key;
				}
			}
			return iTotal >= _iMinimumOfSymbols;
		}

		/// <summary>
		/// Remembers where the pay is shown (the centre of the reel frame).
		/// </summary>
		public void DoHandleGraphics(PhantomPoint pointCenter)
		{
			_pointCenter = pointCenter;
		}

		/// <summary>
		/// A picture pay built from values alone has no artwork of its own to draw.
		/// </summary>
		public void Render()
		{
		}
	}
}
