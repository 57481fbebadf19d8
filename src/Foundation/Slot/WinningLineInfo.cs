using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// One win as a slot game shows it: the payline (or the symbols of a scatter, bonus or
	/// any-way win), the credits won and the text and colour of its display, with the reel symbols
	/// that take part so they can be animated.
	/// </summary>
	public class WinningLineInfo
	{
		/// <summary>
		/// Kinds of win under the names the payline renderers compare winningLineType with.
		/// </summary>
		public static class WinningLineType
		{
			public const WinningLineTypes Standard = WinningLineTypes.NORMAL_PAYLINE;
		}

		/// <summary>
		/// Animation time of a line whose symbols report none, in milliseconds.
		/// </summary>
		public static float fDefaultAnimationDurationForSymbols = 1500.0f;

		public WinningLineTypes winningLineType;
		/// <summary>
		/// The payline number; for an any-way win the paying symbol id.
		/// </summary>
		public int paylineIndex;
		public int winningSymbolCount;
		public long creditsWon;
		public string text;
		public PhantomColor payboxColor;
		public bool bUsePayboxes;
		public bool isBackwardPayline;
		public int iReelSet;
		public int iPaylineMultiplier;
		public int iNumberOfUniquePaylines;
		public int paylineCombinations;
		/// <summary>
		/// The symbol ids that make this win; the first is the winning symbol.
		/// </summary>
		public List<int> winningSymbolTypes;
		/// <summary>
		/// Positions (reel, row) of the symbols a scatter or bonus win highlights.
		/// </summary>
		public PhantomArrayList<SlotSymbolPosition> symbolsOfInterest;

		private PhantomArrayList<HydraSymbol> _symbolsInPayline;
		private List<SlotSymbolPosition> _winningSymbolPositions;
		private HydraSymbol _winningHydraSymbol;

		public WinningLineInfo()
		{
			winningLineType = WinningLineTypes.NORMAL_PAYLINE;
			paylineIndex = -1;
			text = string.Empty;
			payboxColor = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
			bUsePayboxes = true;
			iPaylineMultiplier = 1;
			iNumberOfUniquePaylines = 1;
			paylineCombinations = 1;
			winningSymbolTypes = new List<int>();
			symbolsOfInterest = new PhantomArrayList<SlotSymbolPosition>();
			_symbolsInPayline = new PhantomArrayList<HydraSymbol>();
			_winningSymbolPositions = new List<SlotSymbolPosition>();
		}

		#region Winning symbols

		public void AddWinningSymbol(int iSymbol)
		{
			winningSymbolTypes.Add(iSymbol);
		}

		/// <summary>
		/// The winning symbol id at index (the first by default), or -1 when there is none.
		/// </summary>
		public int GetWinningSymbol(int index = 0)
		{
			return (index >= 0 && index < winningSymbolTypes.Count) ? winningSymbolTypes[index] : -1;
		}

		public int GetWinningSymbolTypeCount()
		{
			return winningSymbolTypes.Count;
		}

		public bool IsWinningSymbolType(int iSymbol)
		{
			return winningSymbolTypes.Contains(iSymbol);
		}

		public void ClearWinningSymbols()
		{
			winningSymbolTypes.Clear();
		}

		public void SetWinningHydraSymbol(HydraSymbol symbol)
		{
			_winningHydraSymbol = symbol;
		}

		public HydraSymbol GetWinningHydraSymbol()
		{
			return _winningHydraSymbol;
		}

		#endregion

		#region Symbols and positions

		public void AddSymbolOfInterest(int iReel, int iRow)
		{
			symbolsOfInterest.Add(new SlotSymbolPosition(iReel, iRow));
		}

		public int GetSymbolsOfInterestCount()
		{
			return symbolsOfInterest.Size();
		}

		public SlotSymbolPosition GetSymbolOfInterest(int index)
		{
			return symbolsOfInterest[index];
		}

		/// <summary>
		/// The reel symbols along the line (or of the win), in reel order.
		/// </summary>
		public void SetSymbolsInPayline(PhantomArrayList<HydraSymbol> symbols)
		{
			_symbolsInPayline = symbols ?? new PhantomArrayList<HydraSymbol>();
		}

		public PhantomArrayList<HydraSymbol> GetSymbolsInPayline()
		{
			return _symbolsInPayline;
		}

		/// <summary>
		/// The symbols that paid: on a payline the first winningSymbolCount of the line (the last
		/// ones for a backward payline), otherwise all symbols of the win.
		/// </summary>
		public PhantomArrayList<HydraSymbol> GetPayingSymbolsInPayline()
		{
			int iTotal = _symbolsInPayline.Size();
			if (winningLineType != WinningLineTypes.NORMAL_PAYLINE || winningSymbolCount <= 0 || winningSymbolCount >= iTotal)
			{
				return _symbolsInPayline.CreateCopy();
			}
			PhantomArrayList<HydraSymbol> paying = new PhantomArrayList<HydraSymbol>(winningSymbolCount);
			int iFirst = isBackwardPayline ? iTotal - winningSymbolCount : 0;
			for (int i = iFirst; i < iFirst + winningSymbolCount; i++)
			{
				paying.Add(_symbolsInPayline.At(i));
			}
			return paying;
		}

		public bool ContainsAPayingWildSymbol()
		{
			return GetPayingWildSymbol() != null;
		}

		/// <summary>
		/// The first wild among the paying symbols, or null.
		/// </summary>
		public HydraSymbol GetPayingWildSymbol()
		{
			foreach (HydraSymbol symbol in GetPayingSymbolsInPayline())
			{
				if (symbol != null && symbol.SymbolIsWild())
				{
					return symbol;
				}
			}
			return null;
		}

		public void AddSlotSymbolPositionForWinningSymbol(SlotSymbolPosition position)
		{
			_winningSymbolPositions.Add(position);
		}

		public void SetSlotSymbolPositionsForWinningSymbols(List<SlotSymbolPosition> positions)
		{
			_winningSymbolPositions = positions ?? new List<SlotSymbolPosition>();
		}

		public List<SlotSymbolPosition> GetSlotSymbolPositionsForWinningSymbols()
		{
			return _winningSymbolPositions;
		}

		public SlotSymbolPosition GetSlotSymbolPositionForWinningSymbol(int index)
		{
			return _winningSymbolPositions[index];
		}

		#endregion

		#region Display

		public void SetUsesPayboxes(bool bUsesPayboxes)
		{
			bUsePayboxes = bUsesPayboxes;
		}

		public void SetAllWinningSymbolsToAnimate()
		{
			foreach (HydraSymbol symbol in GetPayingSymbolsInPayline())
			{
				if (symbol != null)
				{
					symbol.StartAnimation(winningLineType);
				}
			}
		}

		public void StopSymbolAnimations()
		{
			foreach (HydraSymbol symbol in _symbolsInPayline)
			{
				if (symbol != null)
				{
					symbol.StopAnimation();
				}
			}
		}

		/// <summary>
		/// The longest animation among the paying symbols, in milliseconds;
		/// fDefaultAnimationDurationForSymbols when none has one.
		/// </summary>
		public float GetLongestAnimationInPayline()
		{
			float fLongest = 0.0f;
			foreach (HydraSymbol symbol in GetPayingSymbolsInPayline())
			{
				if (symbol != null && symbol.GetAnimationDuration() > fLongest)
				{
					fLongest = symbol.GetAnimationDuration();
				}
			}
			return fLongest > 0.0f ? fLongest : fDefaultAnimationDurationForSymbols;
		}

		#endregion

		/// <summary>
		/// A copy with its own lists; the symbols themselves are shared.
		/// </summary>
		public WinningLineInfo Clone()
		{
			WinningLineInfo clone = (WinningLineInfo)MemberwiseClone();
			clone.winningSymbolTypes = new List<int>(winningSymbolTypes);
			clone.symbolsOfInterest = new PhantomArrayList<SlotSymbolPosition>();
			foreach (SlotSymbolPosition position in symbolsOfInterest)
			{
				clone.symbolsOfInterest.Add(position.Clone());
			}
			clone._symbolsInPayline = _symbolsInPayline.CreateCopy();
			clone._winningSymbolPositions = new List<SlotSymbolPosition>(_winningSymbolPositions);
			clone.payboxColor = payboxColor.Clone();
			return clone;
		}
	}
}
