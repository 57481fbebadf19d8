using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The math model of the Hydra games. A model names in its constructor what it needs from the
	/// math document: ReelProbKeys (one reel set each, in reel set id order), WeightKeys (weight
	/// tables), ValueKeys (value tables) and FreeSpinKeys (the value tables of initial and
	/// retrigger free spin awards, by trigger symbol count). InitMathVars loads them.
	///
	/// A reel stop is drawn from the reel set's weighted reel info when the document has one for
	/// its key ((weighted id + row offset + strip length) % strip length), otherwise uniformly.
	/// Mystery symbols: before a spin SetReelProbs rebuilds ReelProbs from SavedReelProbs,
	/// passing every symbol through GetMysteryReplacementSymbol.
	/// </summary>
	public class HydraPhantomMathModel : PhantomMathModel
	{
		private bool _bDrawingStop;

		public HydraPhantomMathModel()
		{
			ReelProbKeys = new List<string>();
			WeightKeys = new List<string>();
			ValueKeys = new List<string>();
			FreeSpinKeys = new List<string>();
			ReelWeights = new Dictionary<string, WeightedReelInfo>();
			WeightTables = new Dictionary<string, PhantomWeightTable>();
			ValueTables = new Dictionary<string, List<int>>();
			PayLineConfigDataList = new List<PaylineConfigData>();
			PayWindowSizes = new List<int[]>();
			ActiveSets = new List<int> { 0 };
		}

		protected List<string> ReelProbKeys { get; set; }
		protected List<string> WeightKeys { get; set; }
		protected List<string> ValueKeys { get; set; }
		protected List<string> FreeSpinKeys { get; set; }

		/// <summary>
		/// Weighted stops by reel set key; the value is null for a reel set that spins uniformly.
		/// </summary>
		protected Dictionary<string, WeightedReelInfo> ReelWeights { get; set; }
		protected Dictionary<string, PhantomWeightTable> WeightTables { get; set; }
		protected Dictionary<string, List<int>> ValueTables { get; set; }

		/// <summary>
		/// Cheat stops: CheatedReels[reelSet][reel][0] is used while SpinIsCheated is set.
		/// </summary>
		protected int[][][] CheatedReels { get; set; }

		public bool SpinIsCheated { get; set; }

		/// <summary>
		/// The payline configuration of each reel set, in reel set id order.
		/// </summary>
		public List<PaylineConfigData> PayLineConfigDataList { get; private set; }

		/// <summary>
		/// Rows per reel of each reel set's pay window.
		/// </summary>
		public List<int[]> PayWindowSizes { get; private set; }

		/// <summary>
		/// The reel sets that the current spin plays, in play order (reel set 0 until a spin sets them).
		/// </summary>
		public List<int> ActiveSets { get; private set; }

		/// <summary>
		/// Per reel set pay tables of the document, for games whose reel sets pay differently.
		/// </summary>
		public CombinationPayoutData[] MultiData { get; set; }

		public void AddPaylineConfig(PaylineConfigData paylineConfigData)
		{
			PayLineConfigDataList.Add(paylineConfigData);
			PayWindowSizes.Add(paylineConfigData.GetPayWindowSize());
		}

		#region Initialisation

		/// <summary>
		/// The registered strips are loaded before the base's steps, so a model's own
		/// CreateReelProbs (which need not call the base) finds them and may draw stops from them.
		/// </summary>
		public override void InitMathVars()
		{
			CreateHydraReelProbs(ReelProbKeys);
			InitCheatedReels();
			base.InitMathVars();
		}

		/// <summary>
		/// ReelProbs and SavedReelProbs get a separate copy of each key's strips, and ReelWeights
		/// the key's weighted reel info (null when it has none).
		/// </summary>
		protected virtual void CreateHydraReelProbs(List<string> sReelProbKeys)
		{
			ReelProbs = new int[sReelProbKeys.Count][][];
			SavedReelProbs = new int[sReelProbKeys.Count][][];
			for (int i = 0; i < sReelProbKeys.Count; i++)
			{
				string key = sReelProbKeys[i];
				ReelProbs[i] = Loader.GetReelProbs(key);
				SavedReelProbs[i] = Loader.GetReelProbs(key);
				if (!ReelWeights.ContainsKey(key))
				{
					ReelWeights.Add(key, Loader.GetWeightedReelInfo(key));
				}
			}
		}

		protected void InitCheatedReels()
		{
			if (ReelProbs == null)
			{
				return;
			}
			CheatedReels = new int[ReelProbs.Length][][];
			for (int set = 0; set < ReelProbs.Length; set++)
			{
				int reels = ReelProbs[set] == null ? 0 : ReelProbs[set].Length;
				CheatedReels[set] = new int[reels][];
				for (int reel = 0; reel < reels; reel++)
				{
					CheatedReels[set][reel] = new int[1];
				}
			}
		}

		public override void InitWeightTables()
		{
			base.InitWeightTables();
			foreach (string key in WeightKeys)
			{
				PhantomWeightTable table = Loader.GetWeightTable(key);
				if (table != null)
				{
					WeightTables[key] = table;
				}
			}
		}

		/// <summary>
		/// Loads ValueKeys and FreeSpinKeys; FreeSpinKeys[0] is the initial award map and
		/// FreeSpinKeys[1], when given, the retrigger map.
		/// </summary>
		public override void InitValueTables()
		{
			base.InitValueTables();
			foreach (string key in ValueKeys)
			{
				LoadValueTable(key);
			}
			foreach (string key in FreeSpinKeys)
			{
				LoadValueTable(key);
			}
			if (FreeSpinKeys.Count > 0 && ValueTables.ContainsKey(FreeSpinKeys[0]))
			{
				FreeSpinAwardMap = ValueTables[FreeSpinKeys[0]].ToArray();
				FreeSpinRetriggerAwardMap = FreeSpinAwardMap;
			}
			if (FreeSpinKeys.Count > 1 && ValueTables.ContainsKey(FreeSpinKeys[1]))
			{
				FreeSpinRetriggerAwardMap = ValueTables[FreeSpinKeys[1]].ToArray();
			}
		}

		private List<int> LoadValueTable(string key)
		{
			List<int> table;
			if (!ValueTables.TryGetValue(key, out table))
			{
				table = Loader.GetValueTable(key);
				if (table != null)
				{
					ValueTables[key] = table;
				}
			}
			return table;
		}

		#endregion

		#region Tables

		/// <summary>
		/// The model's weight table for key (one of WeightKeys, or any table of the document).
		/// </summary>
		public PhantomWeightTable GetWeightTable(string key)
		{
			PhantomWeightTable table;
			if (!WeightTables.TryGetValue(key, out table))
			{
				table = Loader.GetWeightTable(key);
				if (table != null)
				{
					WeightTables[key] = table;
				}
			}
			return table;
		}

		public List<int> GetArrayList(string key)
		{
			return LoadValueTable(key);
		}

		public List<int> GetArrayListClone(string key)
		{
			List<int> table = LoadValueTable(key);
			return table == null ? null : new List<int>(table);
		}

		/// <summary>
		/// A copy of the value table in an order shuffled with the slot math random source.
		/// </summary>
		public List<int> GetShuffledArrayListClone(string key)
		{
			List<int> list = GetArrayListClone(key);
			if (list == null)
			{
				return null;
			}
			for (int i = list.Count - 1; i > 0; i--)
			{
				int j = SDRandomSingleton.Instance.IntRange(0, i + 1);
				int swap = list[i];
				list[i] = list[j];
				list[j] = swap;
			}
			return list;
		}

		public int GetArrayListValueAt(string key, int index = 0)
		{
			return LoadValueTable(key)[index];
		}

		/// <summary>
		/// The low iSize bits of iValue as flags: element i is bit i when
		/// bLeastSignificantFirst, otherwise bit iSize - 1 - i. Used to unpack per-reel or
		/// per-position patterns stored as weight table ids.
		/// </summary>
		protected static List<bool> IntToBoolVector(int iValue, int iSize, bool bLeastSignificantFirst = false)
		{
			List<bool> flags = new List<bool>(iSize);
			for (int i = 0; i < iSize; i++)
			{
				int iBit = bLeastSignificantFirst ? i : iSize - 1 - i;
				flags.Add(((iValue >> iBit) & 1) == 1);
			}
			return flags;
		}

		public virtual int[][] GetReelProbsForSet(int iSetID)
		{
			return ReelProbs[iSetID];
		}

		#endregion

		#region Reel probabilities and mystery symbols

		/// <summary>
		/// Lets the model choose this spin's mystery symbols (SetMysteryReplacementSymbols), then
		/// rebuilds ReelProbs from SavedReelProbs through GetMysteryReplacementSymbol.
		/// </summary>
		protected override void SetReelProbs(bool bDoingFreeSpins)
		{
			SetMysteryReplacementSymbols(bDoingFreeSpins);
			if (SavedReelProbs == null || ReelProbs == null)
			{
				return;
			}
			for (int set = 0; set < SavedReelProbs.Length && set < ReelProbs.Length; set++)
			{
				if (SavedReelProbs[set] == null || ReelProbs[set] == null)
				{
					continue;
				}
				for (int reel = 0; reel < SavedReelProbs[set].Length && reel < ReelProbs[set].Length; reel++)
				{
					int[] saved = SavedReelProbs[set][reel];
					int[] strip = ReelProbs[set][reel];
					if (saved == null || strip == null || saved == strip)
					{
						continue;
					}
					for (int stop = 0; stop < saved.Length && stop < strip.Length; stop++)
					{
						strip[stop] = GetMysteryReplacementSymbol(saved[stop], set, reel);
					}
				}
			}
		}

		/// <summary>
		/// Where a model chooses this spin's mystery symbols, before SetReelProbs passes the strips
		/// through GetMysteryReplacementSymbol; returns ReelProbs.
		/// </summary>
		protected virtual int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			return ReelProbs;
		}

		/// <summary>
		/// The symbol that iClumpIndex (a symbol id of the saved strip) shows this spin; the
		/// base model replaces nothing.
		/// </summary>
		protected virtual int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			return iClumpIndex;
		}

		#endregion

		#region Reel stops

		/// <summary>
		/// The cheat stop while SpinIsCheated, otherwise GetRandomStopForReel.
		/// </summary>
		public override int GetNextReelStop(int iReelSetId, int iReel)
		{
			return DrawNextStop(iReelSetId, iReel);
		}

		// SetReelStops draws here too: a model that keeps the stops it set returns them from its GetNextReelStop.
		private int DrawNextStop(int iReelSetId, int iReel)
		{
			if (SpinIsCheated && CheatedReels != null && iReelSetId < CheatedReels.Length && CheatedReels[iReelSetId] != null && iReel < CheatedReels[iReelSetId].Length)
			{
				return CheatedReels[iReelSetId][iReel][0];
			}
			if (_bDrawingStop)
			{
				// Reached from an override of GetRandomStopForReel that falls back on this method.
				return DrawStop(iReelSetId, iReel);
			}
			_bDrawingStop = true;
			try
			{
				return GetRandomStopForReel(iReelSetId, iReel);
			}
			finally
			{
				_bDrawingStop = false;
			}
		}

		protected virtual int GetRandomStopForReel(int iReelSetId, int iReel)
		{
			return DrawStop(iReelSetId, iReel);
		}

		private int DrawStop(int iReelSetId, int iReel)
		{
			int iReelLength = ReelProbs[iReelSetId][iReel].Length;
			WeightedReelInfo info = null;
			if (iReelSetId < ReelProbKeys.Count)
			{
				ReelWeights.TryGetValue(ReelProbKeys[iReelSetId], out info);
			}
			if (info != null && iReel < info.Weights.Length && info.Weights[iReel] != null)
			{
				return (info.Weights[iReel].GetWeightedRandomID() + info.RowOffset + iReelLength) % iReelLength;
			}
			return SDRandomSingleton.Instance.IntRange(0, iReelLength);
		}

		/// <summary>
		/// One stop per reel of the reel set.
		/// </summary>
		public virtual int[] SetReelStops(int iReelSet)
		{
			int iReelCount = ReelProbs[iReelSet].Length;
			int[] iReelStops = new int[iReelCount];
			for (int reel = 0; reel < iReelCount; reel++)
			{
				iReelStops[reel] = DrawNextStop(iReelSet, reel);
			}
			return iReelStops;
		}

		/// <summary>
		/// Fills the pay window from the stops: row r of a reel shows the strip symbol at
		/// (stop + pay window offset + r) modulo the strip length.
		/// </summary>
		public virtual void SetSymbolsInPayWindow(PayWindow pPayWindow, int iReelSetID, int[] iReelStops)
		{
			int[] offsets = iReelSetID < PayLineConfigDataList.Count ? PayLineConfigDataList[iReelSetID].GetPayWindowOffset() : null;
			for (int reel = 0; reel < pPayWindow.Window.Length; reel++)
			{
				int[] strip = ReelProbs[iReelSetID][reel];
				int offset = (offsets != null && reel < offsets.Length) ? offsets[reel] : 0;
				for (int row = 0; row < pPayWindow.Window[reel].Length; row++)
				{
					int position = (iReelStops[reel] + offset + row) % strip.Length;
					if (position < 0)
					{
						position += strip.Length;
					}
					pPayWindow.Window[reel][row] = strip[position];
				}
			}
		}

		/// <summary>
		/// Stops to land on the next spin of a reel set: iCheatStops[reel][0].
		/// </summary>
		public virtual void SetCheatedReels(int iReelSetID, int[][] iCheatStops)
		{
			if (CheatedReels == null || iReelSetID >= CheatedReels.Length)
			{
				InitCheatedReels();
			}
			for (int reel = 0; reel < iCheatStops.Length && reel < CheatedReels[iReelSetID].Length; reel++)
			{
				CheatedReels[iReelSetID][reel][0] = iCheatStops[reel][0];
			}
			SpinIsCheated = true;
		}

		protected int[] GetCheatedReelStops(int iReelSet)
		{
			int[] stops = new int[CheatedReels[iReelSet].Length];
			for (int reel = 0; reel < stops.Length; reel++)
			{
				stops[reel] = CheatedReels[iReelSet][reel][0];
			}
			return stops;
		}

		/// <summary>
		/// A cheat lasts one spin.
		/// </summary>
		public override void HandleSpinEnded(SlotEvent e)
		{
			base.HandleSpinEnded(e);
			SpinIsCheated = false;
		}

		#endregion
	}
}
