/*
 * Turns a pay window, a grid of symbol ids per reel whose reel set is picked by ReelSetID, into
 * lists of HydraPhantomPay results for line, pattern, scatter and anyway pays. Line and pattern
 * wins come from feeding symbol sequences to the pay graphs held in the current GraphPayoutData.
 * Scatter and anyway wins are counted straight from the window, using the category, table and
 * multiplier data that the same payout data carries. Every reported win passes its per-symbol
 * counts through the shared SymbolLookupStorage scratch dictionary into
 * UpdateMaxSymbolsInLinesLookup, so each user clears that dictionary first and it holds only the
 * latest win. Payout data starts at set 0, and SetPayoutDataIndex swaps it between evaluations.
 */
namespace RENNOTIA.Foundation.Slot.MathFoundation.PayoutEvaluator
{
	using System;
	using System.Collections.Generic;

	using RENNOTIA.Foundation.Slot.MathFoundation.PayoutEvaluator.Interfaces;

	/// <summary>
	/// A payout evaluator that uses graphs to determine payout.
	/// </summary>
	public class GraphPayoutEvaluator : PayoutEvaluator
	{
		private const int DEFAULT_PAYOUT_DATA = 0;
		private const int INVALID_VALUE = -1;

		/// <summary>
		/// Holds the symbol ids left out of reported positions, for line wins and pattern wins
		/// respectively. Init fills both sets, and neither is ever null after construction; a set
		/// is empty when the loader has no table for it.
		/// </summary>
		protected HashSet<int> ExcludedFromPaylineSymbols;
		protected HashSet<int> ExcludedFromPatternSymbols;

		protected EvaluatorMathLoader Loader { get; set; }

		protected GraphPayoutData PayoutData { get; set; }

		/// <summary>
		/// Holds row offsets for each reel set, indexed [ReelSetID][reel]; only scatter positions
		/// add them to the reported row.
		/// </summary>
		protected List<int[]> PayWindowOffsets { get; private set; }

		/// <summary>
		/// Storage dictionary for fast reusable evaluation of symbols found during evaluation.
		/// SymbolId is used as the key, and count of symbols found is used as the value.
		/// </summary>
		protected Dictionary<int, int> SymbolLookupStorage { get; set; }

		/// <summary>
		/// Storage hash set for fast evaluation of symbols we have seen
		/// </summary>
		protected HashSet<int> SymbolsFoundStorage { get; set; }

		/// <summary>
		/// Storage for fast evaluation of Anyway pay symbols to check. Reusable to avoid re-ordering and recreation
		/// </summary>
		private List<int> _iAnywaySymbolListStorage;

		public GraphPayoutEvaluator(EvaluatorMathLoader loader, List<PaylineConfigData> paylineConfigData, List<int[]> iPayWindowOffsets) : base(paylineConfigData)
		{
			this.PaylineData = paylineConfigData;
			this.Loader = loader;
			this.PayWindowOffsets = iPayWindowOffsets;

			//Initialize our storage here
			this.SymbolsInLineByIdLookup = new Dictionary<int, int>(16);
			this.CountsAsSymbolInLineLookup = new Dictionary<int, int>(16);

			this.SymbolLookupStorage = new Dictionary<int, int>(16);
			this.SymbolsFoundStorage = new HashSet<int>();

			this._iAnywaySymbolListStorage = new List<int>();

			this.Init(loader);
		}

		protected void Init(EvaluatorMathLoader loader)
		{
			// Both sets are replaced rather than merged, so calling Init again rebuilds them from
			// the loader.
			this.BuildExcludedSymbols(loader, ref this.ExcludedFromPaylineSymbols, "ExcludedSymbolCategories");
			this.BuildExcludedSymbols(loader, ref this.ExcludedFromPatternSymbols, "ExcludedPatternPayCategories");
			this.PayoutData = loader.GetPayoutData(DEFAULT_PAYOUT_DATA);
		}

		/// <summary>
		/// Replaces the referenced set with a new one holding the loader's value table for key. A
		/// missing (null) table leaves an empty set, so later Contains checks need no null test.
		/// </summary>
		private void BuildExcludedSymbols(EvaluatorMathLoader loader, ref HashSet<int> iExcluded, String key)
		{
			List<int> iSymbolsToExclude = loader.GetValueTable(key);
			iExcluded = new HashSet<int>();

			if (iSymbolsToExclude == null)
			{
				return;
			}

			foreach (int iSymbol in iSymbolsToExclude)
			{
				iExcluded.Add(iSymbol);
			}
		}

		/// <summary>
		/// Points every later evaluation at another payout data set taken from the loader.
		/// </summary>
		public void SetPayoutDataIndex(int index)
		{
			this.PayoutData = this.Loader.GetPayoutData(index);
		}

		/// <summary>
		/// Walks every payline shape of the window's reel set, reads the symbols along it through
		/// GetSymbolsInLine and asks the line pay graph for the best leading run; paylines that pay
		/// nothing are skipped. Returns null, not an empty list, when the reel set has no payline
		/// shapes.
		/// </summary>
		public override List<HydraPhantomPay> EvaluateLinePays(PayWindow payWindow)
		{
			int iPayWindowIndex = payWindow.ReelSetID;
			List<HydraPhantomPay> iPhantomPays = new List<HydraPhantomPay>();

			if (PaylineData[iPayWindowIndex].GetPaylineShapes() != null)
			{
				int iPaylineNumberOfLines = PaylineData[iPayWindowIndex].GetPaylineShapes().Length;

				for (int payline = 0; payline < iPaylineNumberOfLines; payline++)
				{
					List<int> iSymbolList = this.GetSymbolsInLine(payWindow, payline);
					// A null result means no run along this line reaches a positive pay.
					LinePayData iLinePay = this.PayoutData.LinePayEvaluator.GetLinePay(iSymbolList);

					if (iLinePay == null)
					{
						continue;
					}

					HydraPhantomPay iPhantomPay = new HydraPhantomPay(HydraPhantomPay.InitializationData.DONT_INIT);
					iPhantomPay.pay = iLinePay.Pay;
					// The paying symbols are only the leading run, so positions cover just those
					// reels, with shape[reel] giving each row.
					iPhantomPay.lsppPayPositions = this.GetWinningSymbols(iLinePay.PayingSymbols, PaylineData[iPayWindowIndex].GetPaylineShapes()[payline]);
					iPhantomPay.multiplier = iLinePay.Multiplier;
					iPhantomPay.payline = payline;

					iPhantomPays.Add(iPhantomPay);
				}

				return iPhantomPays;
			}

			return null;
		}

		/// <summary>
		/// Follows the same flow as line pays, but over pattern shapes, each an array of coordinate
		/// pairs, and with the pattern pay graph. Returns null when the reel set defines no
		/// patterns.
		/// </summary>
		public override List<HydraPhantomPay> EvaluatePatternPays(PayWindow payWindow)
		{
			int iPayWindowIndex = payWindow.ReelSetID;
			List<HydraPhantomPay> iPhantomPays = new List<HydraPhantomPay>();

			if (this.PaylineData[iPayWindowIndex].GetPayWindowPatterns() != null)
			{
				int iPatternNumberOfPatterns = this.PaylineData[iPayWindowIndex].GetPayWindowPatterns().Length;

				for (int pattern = 0; pattern < iPatternNumberOfPatterns; pattern++)
				{
					List<int> iSymbolList = GetSymbolsInPattern(payWindow, pattern);
					List<SymbolPayPosition> iSymbolPositions = new List<SymbolPayPosition>();
					int[][] iCurrentPattern = this.PaylineData[iPayWindowIndex].GetPayWindowPatterns()[pattern];
					LinePayData iPatternPay = PayoutData.PatternPayEvaluator.GetLinePay(iSymbolList);

					if (iPatternPay == null)
					{
						continue;
					}

					List<int> iPayingSymbolsInPattern = iPatternPay.PayingSymbols;
					HydraPhantomPay iPhantomPay = new HydraPhantomPay(HydraPhantomPay.InitializationData.DONT_INIT);

					iPhantomPay.pay = iPatternPay.Pay;
					SymbolLookupStorage.Clear();

					// Paying symbols arrive in pattern order, so entry index pairs with
					// iCurrentPattern[index], whose two values are passed as reel and row.
					// Excluded symbols still count toward the pay but get no position and no
					// tally.
					for (int index = 0; index < iPayingSymbolsInPattern.Count; index++)
					{
						if (!ExcludedFromPatternSymbols.Contains(iPayingSymbolsInPattern[index]))
						{
							iSymbolPositions.Add(new SymbolPayPosition(iCurrentPattern[index][0], iCurrentPattern[index][1], iPayingSymbolsInPattern[index]));

							if (!SymbolLookupStorage.ContainsKey(iPayingSymbolsInPattern[index]))
							{
								SymbolLookupStorage.Add(iPayingSymbolsInPattern[index], 1);
							}
							else
							{
								SymbolLookupStorage[iPayingSymbolsInPattern[index]] = SymbolLookupStorage[iPayingSymbolsInPattern[index]] + 1;
							}
						}
					}

					// The count passed is the number of non-excluded positions, not the length of
					// the run.
					UpdateMaxSymbolsInLinesLookup(SymbolLookupStorage, iSymbolPositions.Count);

					iPhantomPay.lsppPayPositions = iSymbolPositions;
					iPhantomPay.multiplier = iPatternPay.Multiplier;
					// The pattern index fills the payline slot, which tells callers which pattern
					// paid.
					iPhantomPay.payline = pattern;

					iPhantomPays.Add(iPhantomPay);
				}

				return iPhantomPays;
			}

			return null;
		}

		/// <summary>
		/// For each scatter category, scans the whole window and collects every symbol whose
		/// scatter pay id is listed in that category, then pays from that category's table
		/// according to the count. A category whose table entry for its count is not positive gives
		/// no result, so the returned list can be empty but is never null.
		/// </summary>
		public override List<HydraPhantomPay> EvaluateScatterPays(PayWindow payWindow)
		{
			List<HydraPhantomPay> iWinningScatterPays = new List<HydraPhantomPay>();

			for (int category = 0; category < this.PayoutData.ScatterPayCategories.Length; category++)
			{
				HydraPhantomPay iPhantomPay = null;
				int iSymbolCount = 0;
				// Starts at 1, so multiplicative mode forms a product and additive mode adds onto
				// a base of 1. For example, two symbols with multiplier 2 give 4 when
				// multiplicative and 5 when additive.
				int iScatterMultiplier = 1;
				SymbolLookupStorage.Clear();

				for (int reel = 0; reel < payWindow.Window.Length; reel++)
				{
					// Rows reported for this reel are shifted by the reel set's offset for that
					// reel.
					int iReelOffset = PayWindowOffsets[payWindow.ReelSetID][reel];

					for (int row = 0; row < payWindow.Window[reel].Length; row++)
					{
						int currSymbol = payWindow.Window[reel][row];
						int currSymbolScatterPayID = -1;

						// A symbol with no scatter pay id cannot belong to any category.
						if (!this.PayoutData.ScatterPayIdMap.TryGetValue(currSymbol, out currSymbolScatterPayID))
						{
							continue;
						}

						foreach (int iCategorySymbolId in this.PayoutData.ScatterPayCategories[category])
						{
							if (currSymbolScatterPayID == iCategorySymbolId)
							{
								if (iPhantomPay == null)
								{
									iPhantomPay = new HydraPhantomPay(HydraPhantomPay.InitializationData.INCREASE_CAPACITY);
								}

								iPhantomPay.lsppPayPositions.Add(new SymbolPayPosition(reel, row + iReelOffset, currSymbol));
								iSymbolCount++;

								int iMultiplier;

								if (this.PayoutData.ScatterPayMultipliers.TryGetValue(currSymbol, out iMultiplier))
								{
									if (this.PayoutData.ScatterPayMultiplicative)
									{
										iScatterMultiplier *= iMultiplier;
									}
									else
									{
										iScatterMultiplier += iMultiplier;
									}
								}

								if (!SymbolLookupStorage.ContainsKey(currSymbol))
								{
									SymbolLookupStorage.Add(currSymbol, 1);
								}
								else
								{
									SymbolLookupStorage[currSymbol] = SymbolLookupStorage[currSymbol] + 1;
								}
							}
						}
					}
				}

				// A count of n reads entry n-1 of the table. A count of zero pays nothing.
				int iPayIndex = iSymbolCount == 0 ? 0 : this.PayoutData.ScatterPayTable[category][iSymbolCount - 1];

				// A positive entry needs a count above zero, so iPhantomPay was already created
				// during the scan. The table value itself becomes the pay, and payline -1 marks a
				// win that is tied to no line.
				if (0 < iPayIndex)
				{
					iPhantomPay.pay = iPayIndex;
					iPhantomPay.multiplier = iScatterMultiplier;
					iPhantomPay.payline = INVALID_VALUE;
					iWinningScatterPays.Add(iPhantomPay);

					UpdateMaxSymbolsInLinesLookup(SymbolLookupStorage, iPhantomPay.lsppPayPositions.Count);
				}
			}

			return iWinningScatterPays;
		}

		/// <summary>
		/// Checks one candidate for each distinct anyway pay id on the first reel, scanning the
		/// reels left to right. Each match adds the symbol's multiplier, or 1 if it has none, to
		/// its reel's sum, and the scan stops at the first reel with nothing. The product of the
		/// reel sums is the ways count, used as both multiplier and paylineCount. Example: 2
		/// matches on reel 0, 1 on reel 1, 3 on reel 2 and none on reel 3 give 2*1*3 = 6 ways and
		/// read AnywayPayTable[id][2].
		/// </summary>
		public override List<HydraPhantomPay> EvaluateAnywayPays(PayWindow payWindow)
		{
			List<HydraPhantomPay> iWinningAnywayPays = new List<HydraPhantomPay>();
			List<int> iAnywaySymbolsToCheck = GetAnywayPaySymbolsToCheck(payWindow);

			for (int i_symbolToCheck = 0; i_symbolToCheck < iAnywaySymbolsToCheck.Count; i_symbolToCheck++)
			{
				int currentAnywayPaySymbol = iAnywaySymbolsToCheck[i_symbolToCheck];
				int iGlobalMultiplier = 1;
				int iNumberOfReelsWithSymbols = INVALID_VALUE;
				HydraPhantomPay iPhantomPay = null;
				this.SymbolLookupStorage.Clear();

				for (int reel = 0; reel < payWindow.Window.Length; reel++)
				{
					int iReelMutiplier = 0;

					for (int row = 0; row < payWindow.Window[reel].Length; row++)
					{
						int currSymbol = payWindow.Window[reel][row];
						int currSymbolAnywayPayID = INVALID_VALUE;

						if (!PayoutData.AnywayPayIdMap.TryGetValue(currSymbol, out currSymbolAnywayPayID))
						{
							continue;
						}

						// AnywayPayCategories is indexed by the candidate pay id and lists the pay
						// ids that count as that candidate.
						for (int category = 0; category < PayoutData.AnywayPayCategories[currentAnywayPaySymbol].Length; category++)
						{
							if (currSymbolAnywayPayID == PayoutData.AnywayPayCategories[currentAnywayPaySymbol][category])
							{
								if (iPhantomPay == null)
								{
									iPhantomPay = new HydraPhantomPay(HydraPhantomPay.InitializationData.INCREASE_CAPACITY);
								}

								// Holds the zero-based index of the last reel that had a match,
								// which is also the table column read below.
								iNumberOfReelsWithSymbols = reel;

								iPhantomPay.lsppPayPositions.Add(new SymbolPayPosition(reel, row, currSymbol));

								int iMultiplier;

								if (PayoutData.AnywayPayMultipliers.TryGetValue(currSymbol, out iMultiplier))
								{
									iReelMutiplier += iMultiplier;
								}
								else
								{
									iReelMutiplier += 1;
								}

								if (!SymbolLookupStorage.ContainsKey(currSymbol))
								{
									SymbolLookupStorage.Add(currSymbol, 1);
								}
								else
								{
									SymbolLookupStorage[currSymbol] = SymbolLookupStorage[currSymbol] + 1;
								}
							}
						}
					}

					// A reel that contributes nothing ends the run, so later reels cannot extend
					// it.
					if (iReelMutiplier == 0)
					{
						break;
					}

					iGlobalMultiplier *= iReelMutiplier;
				}

				// The value is still -1 only when no reel matched at all; iPhantomPay is then null
				// and nothing is reported.
				if (iNumberOfReelsWithSymbols != INVALID_VALUE)
				{
					int iPay = PayoutData.AnywayPayTable[currentAnywayPaySymbol][iNumberOfReelsWithSymbols];

					if (0 < iPay)
					{
						iPhantomPay.pay = iPay;
						iPhantomPay.multiplier = iGlobalMultiplier;
						iPhantomPay.payline = INVALID_VALUE;
						iPhantomPay.paylineCount = iGlobalMultiplier;
						// payingSymbol records the candidate's anyway pay id, not a symbol id.
						iPhantomPay.payingSymbol = currentAnywayPaySymbol;

						iWinningAnywayPays.Add(iPhantomPay);
						UpdateMaxSymbolsInLinesLookup(SymbolLookupStorage, iPhantomPay.lsppPayPositions.Count);
					}
				}
			}

			return iWinningAnywayPays;
		}

		/// <summary>
		/// Maps the leading run of paying symbols onto the payline, where the list index is the
		/// reel and iPayline[reel] is the row. Excluded symbols get no position and no tally, and
		/// the shared storage is cleared first so the tally covers this line only.
		/// </summary>
		protected List<SymbolPayPosition> GetWinningSymbols(List<int> iPayingSymbols, int[] iPayline)
		{
			List<SymbolPayPosition> iWinningSymbols = new List<SymbolPayPosition>();
			SymbolLookupStorage.Clear();

			for (int reel = 0; reel < iPayingSymbols.Count; reel++)
			{
				if (!ExcludedFromPaylineSymbols.Contains(iPayingSymbols[reel]))
				{
					iWinningSymbols.Add(new SymbolPayPosition(reel, iPayline[reel], iPayingSymbols[reel]));

					if (!SymbolLookupStorage.ContainsKey(iPayingSymbols[reel]))
					{
						this.SymbolLookupStorage.Add(iPayingSymbols[reel], 1);
					}
					else
					{
						this.SymbolLookupStorage[iPayingSymbols[reel]] = this.SymbolLookupStorage[iPayingSymbols[reel]] + 1;
					}
				}
			}

			UpdateMaxSymbolsInLinesLookup(SymbolLookupStorage, iWinningSymbols.Count);
			return iWinningSymbols;
		}

		/// <summary>
		/// Collects the distinct anyway pay ids on reel 0 in ascending order by insertion sort,
		/// using SymbolsFoundStorage to skip repeats; symbols without an anyway pay id are ignored.
		/// For example, ids 5, 2, 5, 3 give [2, 3, 5].
		/// </summary>
		protected List<int> GetAnywayPaySymbolsToCheck(PayWindow payWindow)
		{
			this.SymbolsFoundStorage.Clear();
			this._iAnywaySymbolListStorage.Clear();

			for (int row = 0; row < payWindow.Window[0].Length; row++)
			{
				int symbolId = payWindow.Window[0][row];
				int payId = -1;

				if (!this.PayoutData.AnywayPayIdMap.TryGetValue(symbolId, out payId))
				{
					continue;
				}

				if (!this.SymbolsFoundStorage.Contains(payId))
				{
					bool bInserted = false;

					for (int i = 0; i < this._iAnywaySymbolListStorage.Count; ++i)
					{
						if (payId < this._iAnywaySymbolListStorage[i])
						{
							this._iAnywaySymbolListStorage.Insert(i, payId);
							bInserted = true;
							break;
						}
					}

					if (!bInserted)
					{
						this._iAnywaySymbolListStorage.Add(payId);
					}

					this.SymbolsFoundStorage.Add(payId);
				}
			}

			// Returns the shared list itself, which the next call clears and rebuilds, so read it
			// before calling again.
			return this._iAnywaySymbolListStorage;
		}
	}
}
