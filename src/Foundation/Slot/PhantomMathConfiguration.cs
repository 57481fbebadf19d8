namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// One playable configuration of the older math (WiMathModel): a symbol set, the reel strips,
	/// the payline and scatter combinations, and the screen the stops are read through. A spin
	/// spins the strips and refreshes the screen; the results are then read per payline and for
	/// the scatters. The strips already hold the symbols, and count scatters are not used, so the
	/// symbol set and the count scatter sets given to Initialize are not kept.
	/// </summary>
	public class PhantomMathConfiguration
	{
		private PhantomReelStripSet _reelStripSet;
		private PhantomArrayList<PhantomPaylineComboSet> _paylineComboSets;
		private PhantomArrayList<PhantomScatterComboSet> _scatterComboSets;
		private PhantomScreen _screen;

		public void Initialize(string sGameDirectory, PhantomSymbolSet symbolSet, PhantomReelStripSet reelStripSet,
		                       PhantomArrayList<PhantomPaylineComboSet> paylineComboSets,
		                       PhantomArrayList<PhantomScatterComboSet> scatterComboSets,
		                       PhantomArrayList<PhantomCountScatterComboSet> countScatterComboSets,
		                       PhantomArrayList<PhantomArrayList<int>> screenGeometry,
		                       SlotPaylineConfiguration paylineConfig)
		{
			_reelStripSet = reelStripSet;
			_paylineComboSets = paylineComboSets;
			_scatterComboSets = scatterComboSets;
			_screen = new PhantomScreen();
			_screen.Initialize(reelStripSet, screenGeometry, paylineConfig);
		}

		/// <summary>
		/// Spins every strip (or sets the cheat stops), clears overridden symbols and refreshes
		/// the screen; returns the stops.
		/// </summary>
		public int[] SpinReels(bool bIsCheatSpin, int[] iCheatStops)
		{
			int[] iStops = _reelStripSet.SpinReels(bIsCheatSpin, iCheatStops);
			_screen.ResetOverriddenSymbols();
			_screen.RefreshScreen(_reelStripSet);
			return iStops;
		}

		/// <summary>
		/// Shows symbol at a screen position instead of the strip's, until the next spin.
		/// </summary>
		public void SetOverriddenSymbol(PhantomMathSymbol symbol, int reel, int offset)
		{
			_screen.SetOverriddenSymbol(symbol, reel, offset);
		}

		public void RefreshScreen()
		{
			_screen.RefreshScreen(_reelStripSet);
		}

		/// <summary>
		/// The payline combinations the symbols on payline match, highest payout first. A combo
		/// symbol that is the "any" symbol matches every symbol.
		/// </summary>
		public PhantomArrayList<PhantomPaylineCombo> GetLineResult(int payline)
		{
			PhantomArrayList<PhantomPaylineCombo> matches = new PhantomArrayList<PhantomPaylineCombo>();
			foreach (PhantomPaylineComboSet comboSet in _paylineComboSets)
			{
				foreach (PhantomPaylineCombo combo in comboSet.GetListCombos())
				{
					if (MatchesPayline(combo, payline))
					{
						matches.Add(combo);
					}
				}
			}
			matches.Sort((a, b) => b.GetPayoutValue().CompareTo(a.GetPayoutValue()));
			return matches;
		}

		/// <summary>
		/// One line per scatter combination set whose combination the screen shows, with its
		/// positions, symbol and payout.
		/// </summary>
		public PhantomArrayList<WinningLineInfo> GetScatterResults()
		{
			PhantomArrayList<WinningLineInfo> lines = new PhantomArrayList<WinningLineInfo>();
			foreach (PhantomScatterComboSet comboSet in _scatterComboSets)
			{
				WinningLineInfo line = new WinningLineInfo();
				PhantomScatterCombo combo = comboSet.FindScatterCombo(_screen, ref line);
				if (combo.comboID < 0)
				{
					continue;
				}
				line.winningLineType = WinningLineTypes.SCATTER;
				line.creditsWon = combo.GetPayoutValue();
				line.AddWinningSymbol(combo.GetSymbolForScatterCombo().GetSymbolImageIndex());
				lines.Add(line);
			}
			return lines;
		}

		private bool MatchesPayline(PhantomPaylineCombo combo, int payline)
		{
			if (combo.GetComboListSize() > _screen.Size())
			{
				return false;
			}
			for (int reel = 0; reel < combo.GetComboListSize(); reel++)
			{
				PhantomMathSymbol comboSymbol = combo.GetSymbol(reel);
				if (comboSymbol.IsTheAnySymbol())
				{
					continue;
				}
				if (!_screen.GetSymbolForPayline(payline, reel).Matches(comboSymbol))
				{
					return false;
				}
			}
			return true;
		}
	}
}
