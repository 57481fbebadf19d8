using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Changes the pay of paylines made only of the wild after a reel set has evaluated its
	/// lines: such a line pays the reel set's special jackpot pay for that payline (per line
	/// bet) when one is given, otherwise the wild's own pay for the count, instead of the wild
	/// pay multiplied by every wild's multiplier. ResetPay puts the changed lines back.
	/// </summary>
	public class PaylinePayModifier
	{
		private readonly HydraReelSet _reelSet;
		private readonly HydraSymbol _wildSymbol;
		private readonly int[] _iWildSymbolPays;
		private readonly Dictionary<int, int[]> _iSpecialLinePaysByReelSet;
		private readonly Dictionary<WinningLineInfo, long> _lOriginalCredits = new Dictionary<WinningLineInfo, long>();
		private readonly Dictionary<WinningLineInfo, int> _iOriginalMultipliers = new Dictionary<WinningLineInfo, int>();

		public PaylinePayModifier(HydraReelSet reelSet, HydraSymbol wildSymbol, int[] iWildSymbolPays, Dictionary<int, int[]> iSpecialLinePaysByReelSet)
		{
			_reelSet = reelSet;
			_wildSymbol = wildSymbol;
			_iWildSymbolPays = iWildSymbolPays ?? new int[0];
			_iSpecialLinePaysByReelSet = iSpecialLinePaysByReelSet ?? new Dictionary<int, int[]>();
		}

		public void CheckPayLines(long lTotalBet, long lBetPerLine, bool bDoingFreeSpins)
		{
			int[] iSpecialLinePays;
			_iSpecialLinePaysByReelSet.TryGetValue(_reelSet.GetReelSetID(), out iSpecialLinePays);
			foreach (WinningLineInfo line in _reelSet.GetCurrentWinningLines())
			{
				if (line.winningLineType != WinningLineTypes.NORMAL_PAYLINE || _lOriginalCredits.ContainsKey(line) || !IsAllWild(line))
				{
					continue;
				}
				long lPay;
				if (iSpecialLinePays != null && line.paylineIndex >= 0 && line.paylineIndex < iSpecialLinePays.Length && iSpecialLinePays[line.paylineIndex] > 0)
				{
					lPay = iSpecialLinePays[line.paylineIndex];
				}
				else
				{
					int iCount = line.GetSymbolsInPayline().Size();
					lPay = iCount < _iWildSymbolPays.Length ? _iWildSymbolPays[iCount] : 0;
				}
				if (lPay <= 0)
				{
					continue;
				}
				_lOriginalCredits[line] = line.creditsWon;
				_iOriginalMultipliers[line] = line.iPaylineMultiplier;
				line.creditsWon = lPay * lBetPerLine;
				line.iPaylineMultiplier = 1;
			}
		}

		public void ResetPay()
		{
			foreach (KeyValuePair<WinningLineInfo, long> entry in _lOriginalCredits)
			{
				entry.Key.creditsWon = entry.Value;
				entry.Key.iPaylineMultiplier = _iOriginalMultipliers[entry.Key];
			}
			_lOriginalCredits.Clear();
			_iOriginalMultipliers.Clear();
		}

		private bool IsAllWild(WinningLineInfo line)
		{
			PhantomArrayList<HydraSymbol> symbols = line.GetSymbolsInPayline();
			if (symbols.Size() == 0)
			{
				return false;
			}
			foreach (HydraSymbol symbol in symbols)
			{
				if (symbol == null || symbol.GetIndex() != _wildSymbol.GetIndex())
				{
					return false;
				}
			}
			return true;
		}
	}
}
