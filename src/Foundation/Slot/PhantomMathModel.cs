namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Base of every slot math model: it holds the reel strips of each reel set
	/// (ReelProbs[reelSet][reel][stop] = symbol id) taken from the game's math document, and picks
	/// reel stops with the shared seeded random source (SDRandomSingleton).
	///
	/// A game calls SetMathLoader, then InitMathVars, which runs InitSymbolPays, CreateReelProbs,
	/// CreateFreeSpinReelProbs, InitWeightTables, InitValueTables and SetReelProbs(false) in that
	/// order; models override those steps.
	/// </summary>
	public abstract class PhantomMathModel
	{
		private int[][] _iSymbolPays;

		protected PhantomMathModel()
		{
		}

		/// <summary>
		/// The math document the model reads its tables from.
		/// </summary>
		public MathLoader Loader { get; protected set; }

		/// <summary>
		/// The strips used for spinning: ReelProbs[reelSet][reel][stop] = symbol id.
		/// </summary>
		protected int[][][] ReelProbs { get; set; }

		/// <summary>
		/// The strips as loaded, before any per-spin replacement (mystery symbols …).
		/// </summary>
		protected int[][][] SavedReelProbs { get; set; }

		/// <summary>
		/// Free spins awarded, indexed by the number of trigger symbols.
		/// </summary>
		protected int[] FreeSpinAwardMap { get; set; }

		/// <summary>
		/// Free spins awarded on a retrigger, indexed by the number of trigger symbols.
		/// </summary>
		protected int[] FreeSpinRetriggerAwardMap { get; set; }

		protected HydraSlotAnalytics SpinAnalytics { get; private set; }

		public void SetMathLoader(MathLoader loader)
		{
			Loader = loader;
		}

		public virtual void InitMathVars()
		{
			CombinationMathLoader combinationLoader = Loader as CombinationMathLoader;
			if (combinationLoader != null)
			{
				InitSymbolPays(combinationLoader.GetSymbolPayArray(0));
			}
			CreateReelProbs();
			CreateFreeSpinReelProbs();
			InitWeightTables();
			InitValueTables();
			SetReelProbs(false);
		}

		/// <summary>
		/// slotGameSymbolPays[symbol][count] is the line pay of count of that symbol.
		/// </summary>
		public virtual void InitSymbolPays(int[][] slotGameSymbolPays)
		{
			_iSymbolPays = slotGameSymbolPays;
		}

		public int[][] GetHydraSymbolPayArray()
		{
			return _iSymbolPays;
		}

		/// <summary>
		/// The pays of one symbol by count; an empty array for a symbol without pays.
		/// </summary>
		public int[] GetHydraSymbolPays(int iSymbol)
		{
			if (_iSymbolPays == null || iSymbol < 0 || iSymbol >= _iSymbolPays.Length || _iSymbolPays[iSymbol] == null)
			{
				return new int[0];
			}
			return _iSymbolPays[iSymbol];
		}

		public int GetHydraSymbolPay(int iSymbol, int iCount)
		{
			int[] pays = GetHydraSymbolPays(iSymbol);
			return (iCount >= 0 && iCount < pays.Length) ? pays[iCount] : 0;
		}

		protected virtual void CreateReelProbs()
		{
		}

		protected virtual void CreateFreeSpinReelProbs()
		{
		}

		public virtual void InitWeightTables()
		{
		}

		public virtual void InitValueTables()
		{
		}

		/// <summary>
		/// Prepares ReelProbs for the next spin in the given mode.
		/// </summary>
		protected virtual void SetReelProbs(bool bDoingFreeSpins)
		{
		}

		public virtual void ResetReelProbs(bool bDoingFreeSpins)
		{
			SetReelProbs(bDoingFreeSpins);
		}

		/// <summary>
		/// A uniformly drawn stop on the reel's strip.
		/// </summary>
		public virtual int GetNextReelStop(int iReelSetId, int iReel)
		{
			return SDRandomSingleton.Instance.IntRange(0, ReelProbs[iReelSetId][iReel].Length);
		}

		public virtual int GetNumberOfInitialFreeSpins(int iNumberOfSymbols)
		{
			return LookUpAward(FreeSpinAwardMap, iNumberOfSymbols);
		}

		public virtual int GetNumberOfRetriggerFreeSpins(int iNumberOfSymbols)
		{
			return LookUpAward(FreeSpinRetriggerAwardMap ?? FreeSpinAwardMap, iNumberOfSymbols);
		}

		public virtual void HandleSpinStarted(SlotEvent e)
		{
		}

		public virtual void HandleSpinEnded(SlotEvent e)
		{
		}

		/// <summary>
		/// Keeps the analytics record of the spin; models that report their own spin data add
		/// to it in DispatchSpinData.
		/// </summary>
		public virtual void SetSpinData(HydraSlotAnalytics analytics)
		{
			SpinAnalytics = analytics;
		}

		public virtual void DispatchSpinData()
		{
		}

		/// <summary>
		/// map[count]; a count past the end gets the last entry, none or a negative count 0.
		/// </summary>
		private static int LookUpAward(int[] map, int iCount)
		{
			if (map == null || map.Length == 0 || iCount < 0)
			{
				return 0;
			}
			return map[iCount < map.Length ? iCount : map.Length - 1];
		}
	}
}
