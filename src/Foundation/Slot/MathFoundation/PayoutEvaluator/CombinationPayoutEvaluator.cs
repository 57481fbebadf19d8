/*
 * Scores a landed pay window against pay tables taken from a CombinationMathLoader, covering line
 * pays, pattern pays and scatter pays; anyway pays throw. Init copies the loader's value tables
 * and turns its jagged category and combination arrays into nested lists, and
 * SetPayoutDataFromMultiSource can later replace the line and pattern tables with a per-reel-set
 * entry from MultiData. For each payline or pattern, GetAllLinePaysForSymbolsInPayline gathers
 * every combination row the landed symbols fit, and GetPayForPayline keeps the highest value and
 * records that row in TrackedPayCombination or TrackedPatternPayCombination. The caller then reads
 * the tracked row for the multiplier and winning positions, so GetPayForPayline must run before
 * that state is read. Scatter pays instead compare per-reel symbol counts with scatter combination
 * rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.MathFoundation.PayoutEvaluator
{
    public class CombinationPayoutEvaluator : PayoutEvaluator
    {
        #region Member Variables

        // Pay information
        protected List<List<int>> HydraPatternPayCategories;
        /// <summary>
        /// Each inner list is the set of symbol ids one category accepts; it is indexed by the
        /// category ids stored in HydraPayCombinations.
        /// </summary>
        protected List<List<int>> HydraPayCategories;
        /// <summary>
        /// Each row lists one category id per pattern position; row index matches the index into
        /// PatternPayValues and TotalPatternPayMultipliers.
        /// </summary>
        protected List<List<int>> HydraPatternPayCombinations;
        /// <summary>
        /// Each row lists one category id per payline position, starting at the first reel; row
        /// index matches LinePayValues and TotalLinePayMultipliers.
        /// </summary>
        protected List<List<int>> HydraPayCombinations;

        #endregion

        #region Properties

        /// <summary>
        /// Maps a reel set id to the index used in MultiData; the constructor points it at
        /// GetMultiDataIndexForReelSet, and callers may assign another mapping.
        /// </summary>
        public delegate int MultiDataIndexForReelSet(int id);
        public MultiDataIndexForReelSet MultiDataIndexForReelSetDelegate { get; set; }
        /// <summary>
        /// Stays null until SetMultiData is called, and while null SetPayoutDataFromMultiSource
        /// leaves the loaded tables in place.
        /// </summary>
        protected CombinationPayoutData[] MultiData { get; set; }

        /// <summary>
        /// Pay value per combination row; a row is only chosen as a win when its value is above
        /// zero.
        /// </summary>
        protected List<int> PatternPayValues { get; set; }
        protected List<int> LinePayValues { get; set; }
        /// <summary>
        /// Read with the tracked combination index after a winning line or pattern has been chosen.
        /// </summary>
        protected List<int> TotalPatternPayMultipliers { get; set; }
        protected List<int> TotalLinePayMultipliers { get; set; }
        /// <summary>
        /// Category ids listed here keep their positions out of a win's pay positions, though they
        /// still take part in matching; null means nothing is excluded.
        /// </summary>
        protected List<int> ExcludedSymbolCatetories { get; set; }
        protected List<int> ExcludedPatternCatetories { get; set; }

        // Scatter information
        protected int[][] HydraScatterPays { get; set; } 
        /// <summary>
        /// For each scatter category, a list of rows holding one required symbol count per reel;
        /// the index of the first row equal to the landed counts selects the pay in
        /// HydraScatterPays for that category.
        /// </summary>
        protected int[][][] HydraScatterCombinations { get; set; } 
        /// <summary>
        /// Each entry lists the symbol ids counted toward one scatter category.
        /// </summary>
        protected int[][] HydraScatterCategories { get; set; }

        /// <summary>
        /// Written by GetPayForPayline only when a row beats the running maximum, so it keeps its
        /// earlier value when nothing pays.
        /// </summary>
        protected int TrackedPatternPayCombination { get; set; }
        protected int TrackedPayCombination { get; set; }     
        #endregion

        #region Constructor
        /// <summary>
        /// Sets up the reel set mapping and then loads every table from the loader, so the
        /// evaluator is usable once constructed.
        /// </summary>
        public CombinationPayoutEvaluator(CombinationMathLoader loader, List<PaylineConfigData> paylineConfigData)
         : base(paylineConfigData)
        {
            // Assigned before Init, so SetPayoutDataFromMultiSource always has a mapping to call.
            this.MultiDataIndexForReelSetDelegate = this.GetMultiDataIndexForReelSet;
            this.Init(loader);
        }
        #endregion

        #region Loader

        /// <summary>
        /// Scalar value tables are taken as the loader returns them, while the four nested tables
        /// go through ConstructPayCategory. When the loader returns null for one of those arrays,
        /// that field stays null, which later makes EvaluateLinePays return null.
        /// </summary>
        private void Init(CombinationMathLoader loader)
        {
            this.PatternPayValues = loader.GetValueTable("PatternPayValues");
            this.LinePayValues = loader.GetValueTable("LinePayValues");
            this.TotalPatternPayMultipliers = loader.GetValueTable("TotalPatternPayMultiplier");
            this.TotalLinePayMultipliers = loader.GetValueTable("TotalPaylineMultiplier");
            this.ExcludedSymbolCatetories = loader.GetValueTable("ExcludedSymbolCategories");
            this.ExcludedPatternCatetories = loader.GetValueTable("ExcludedPatternPayCategories");
            this.HydraScatterPays = loader.GetPayScatterPayArray();
            this.HydraScatterCombinations = loader.GetScatterCombinationArray();
            this.HydraScatterCategories = loader.GetScatterCategoryArray();

            // Passed by ref because ConstructPayCategory assigns a fresh list to the field.
            this.ConstructPayCategory(ref this.HydraPatternPayCategories, loader.GetPatternPayCategoryArray());
            this.ConstructPayCategory(ref this.HydraPayCategories, loader.GetPayCategoryArray());
            this.ConstructPayCategory(ref this.HydraPatternPayCombinations, loader.GetPatternPayCombinationArray());
            this.ConstructPayCategory(ref this.HydraPayCombinations, loader.GetPayCombinationArray());
        }

        /// <summary>
        /// Sets some of the payout data based on some input ID which can represent the current reelset while spinning
        /// </summary>
        public void SetMultiData( CombinationPayoutData[] multiData )
        {
            this.MultiData = multiData;
        }

        /// <summary>
        /// Replaces only the line and pattern tables with the entry the delegate selects for this
        /// id; scatter tables keep their loaded values. An index outside MultiData throws from the
        /// array access.
        /// </summary>
        public void SetPayoutDataFromMultiSource( int id )
        {
            if (MultiData != null)
            {
                this.HydraPayCombinations = MultiData[this.MultiDataIndexForReelSetDelegate(id)].iHydraPayCombinations;
                this.HydraPayCategories = MultiData[this.MultiDataIndexForReelSetDelegate(id)].iHydraPayCategories;
                this.LinePayValues = MultiData[this.MultiDataIndexForReelSetDelegate(id)].palLinePayValues;
                this.TotalLinePayMultipliers = MultiData[this.MultiDataIndexForReelSetDelegate(id)].palTotalLinePayMultipliers;
                this.ExcludedSymbolCatetories = MultiData[this.MultiDataIndexForReelSetDelegate(id)].palExcludedSymbolCatetories;
                this.HydraPatternPayCombinations = MultiData[this.MultiDataIndexForReelSetDelegate(id)].iHydraPatternPayCombinations;
                this.HydraPatternPayCategories = MultiData[this.MultiDataIndexForReelSetDelegate(id)].iHydraPatternPayCategories;
                this.PatternPayValues = MultiData[this.MultiDataIndexForReelSetDelegate(id)].palPatternPayValues;
                this.TotalPatternPayMultipliers = MultiData[this.MultiDataIndexForReelSetDelegate(id)].palTotalPatternPayMultipliers;
                this.ExcludedPatternCatetories = MultiData[this.MultiDataIndexForReelSetDelegate(id)].palExcludedPatternCatetories;
            }
        }

        /// <summary>
        /// Copies each inner array into a new List; for example {{1,2},{3}} becomes [[1,2],[3]]. A
        /// null source leaves the target field unchanged.
        /// </summary>
        private void ConstructPayCategory(ref List<List<int>> iCategoryToConstruct, int[][] iCategoryArrayFromLaoder)
        {
            if (iCategoryArrayFromLaoder == null) return;
            iCategoryToConstruct = new List<List<int>>(iCategoryArrayFromLaoder.Length);
            List<int> payCategoryList;
            foreach (int[] catgoryFromLoader in iCategoryArrayFromLaoder)
            {
                payCategoryList = new List<int>(catgoryFromLoader.Length);
                foreach (int category in catgoryFromLoader)
                {
                    payCategoryList.Add(category);
                }
                iCategoryToConstruct.Add(payCategoryList);
            }
        }
        #endregion

        #region Line Pays Evaluation

        /// <summary>
        /// Walks every payline shape of the window's reel set, picks the best paying combination
        /// row for the symbols on that line, and adds a pay only when that value is nonzero.
        /// Returns null when line combinations or payline shapes are missing, and an empty list
        /// when no line wins.
        /// </summary>
        public override List<HydraPhantomPay> EvaluateLinePays(PayWindow payWindow)
        {
            int iSymbol = 0;

            int iPayline = 0;

            int iReelSetID = payWindow.ReelSetID;
            List<HydraPhantomPay> payList = new List<HydraPhantomPay>();

            if (this.HydraPayCombinations != null && this.PaylineData[iReelSetID].GetPaylineShapes() != null)
            {
                int payLines = this.PaylineData[iReelSetID].GetPaylineShapes().Length;

                iPayline = 0;

                while (iPayline < payLines)
                {
                    List<int> landedSymbols = this.GetSymbolsInLine(payWindow, iPayline);
                    List<int> symbolIDsInLine = new List<int>(landedSymbols.Count);

                    iSymbol = 0;
                    while (iSymbol < landedSymbols.Count)
                    {
                        symbolIDsInLine.Add(landedSymbols[iSymbol]);
                        ++iSymbol;
                    }

                    // False selects the line tables, so every row in HydraPayCombinations is
                    // tested against this line.
                    List<int> possibleLinePays = this.GetAllLinePaysForSymbolsInPayline(symbolIDsInLine, false);
                    long payForLine = this.GetPayForPayline(possibleLinePays, iPayline);

                    // Zero means no row matched or none paid above zero; the tracked index was
                    // then not updated for this line and is not read.
                    if (payForLine != 0)
                    {
                        HydraPhantomPay tempHydraLinePay = new HydraPhantomPay(HydraPhantomPay.InitializationData.DEFAULT);
                        tempHydraLinePay.pay = payForLine;
                        // Must follow GetPayForPayline because MakeWinningSymbolsList reads
                        // TrackedPayCombination; it also feeds the per-symbol counts to
                        // UpdateMaxSymbolsInLinesLookup.
                        tempHydraLinePay.lsppPayPositions = this.MakeWinningSymbolsList(landedSymbols, this.PaylineData[iReelSetID].GetPaylineShapes()[iPayline]);
                        // Taken from the same tracked row that produced the pay.
                        tempHydraLinePay.multiplier = this.TotalLinePayMultipliers[this.TrackedPayCombination];
                        tempHydraLinePay.payline = iPayline;
                        payList.Add(tempHydraLinePay);
                    }
                    iPayline++;
                }

                return payList;
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region Pattern, Scatter Pays Evaluation

        /// <summary>
        /// Same flow as EvaluateLinePays but over the reel set's pay window patterns and the
        /// pattern tables; positions are built here from the pattern's coordinates rather than
        /// through MakeWinningSymbolsList. Returns null when the reel set has no patterns.
        /// </summary>
        public override List<HydraPhantomPay> EvaluatePatternPays(PayWindow payWindow)
        {
            int iSymbol = 0;

            int iPayline = 0;

            int iReelSetID = payWindow.ReelSetID;
            List<HydraPhantomPay> payList = new List<HydraPhantomPay>();

            if (this.PaylineData[iReelSetID].GetPayWindowPatterns() != null)
            {
                int payLines = this.PaylineData[iReelSetID].GetPayWindowPatterns().Length;
                // Reused for every pattern and cleared before each win is counted.
                Dictionary<int, int> symbolPayCountHelper = new Dictionary<int, int>();

                iPayline = 0;

                while (iPayline < payLines)
                {
                    List<int> landedSymbols = this.GetSymbolsInPattern(payWindow, iPayline);
                    List<int> symbolIDsInLine = new List<int>(landedSymbols.Count);
                    List<SymbolPayPosition> labelPayPos = new List<SymbolPayPosition>();
                    // Each pattern element is a coordinate pair read below as reel at index 0 and
                    // row at index 1.
                    int[][] pattern = this.PaylineData[iReelSetID].GetPayWindowPatterns()[iPayline];

                    iSymbol = 0;
                    while (iSymbol < landedSymbols.Count)
                    {
                        symbolIDsInLine.Add(landedSymbols[iSymbol]);
                        ++iSymbol;
                    }

                    List<int> possibleLinePays = this.GetAllLinePaysForSymbolsInPayline(symbolIDsInLine, true);
                    // True makes the best row land in TrackedPatternPayCombination, which the
                    // steps below rely on.
                    long payForLine = this.GetPayForPayline(possibleLinePays, iPayline, true);

                    if (payForLine != 0)
                    {
                        HydraPhantomPay tempHydraLinePay = new HydraPhantomPay(HydraPhantomPay.InitializationData.DEFAULT);
                        tempHydraLinePay.pay = payForLine;

                        // Clearing keeps counts from an earlier winning pattern out of this one.
                        symbolPayCountHelper.Clear();

                        iSymbol = 0;
                        // Loops over the length of the winning combination row, so pattern
                        // positions past that length are never added as pay positions.
                        while (iSymbol < this.HydraPatternPayCombinations[this.TrackedPatternPayCombination].Count)
                        {
                            // Positions whose category in the winning row is excluded are skipped
                            // for both the pay positions and the symbol counts.
                            if ((this.ExcludedPatternCatetories == null) || (!this.ExcludedPatternCatetories.Contains(this.HydraPatternPayCombinations[this.TrackedPatternPayCombination][iSymbol])))
                            {
                                labelPayPos.Add(new SymbolPayPosition(pattern[iSymbol][0], pattern[iSymbol][1], landedSymbols[iSymbol]));

                                if (!symbolPayCountHelper.ContainsKey(landedSymbols[iSymbol]))
                                {
                                    symbolPayCountHelper.Add(landedSymbols[iSymbol], 1);
                                }
                                else
                                {
                                    symbolPayCountHelper[landedSymbols[iSymbol]] += 1;
                                }
                            }
                            ++iSymbol;
                        }

                        // Passes how many times each symbol appears among the kept positions and
                        // how many positions were kept.
                        this.UpdateMaxSymbolsInLinesLookup(symbolPayCountHelper, labelPayPos.Count);

                        tempHydraLinePay.lsppPayPositions = labelPayPos;
                        tempHydraLinePay.multiplier = this.TotalPatternPayMultipliers[this.TrackedPatternPayCombination];
                        tempHydraLinePay.payline = iPayline;
                        payList.Add(tempHydraLinePay);
                    }
                    ++iPayline;
                }

                return payList;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// For each scatter category, counts on each reel how many cells hold an accepted symbol,
        /// then looks for a combination row equal to those counts and pays the value at that row's
        /// index. Only pays above zero are returned; null comes back when no scatter combinations
        /// are loaded.
        /// </summary>
        public override List<HydraPhantomPay> EvaluateScatterPays(PayWindow payWindow)
        {
            if (this.HydraScatterCombinations != null)
            {
                // Loop counter
                int category = 0;
                int landedSymbol;
                int[] acceptableSymbols;
                // HydraScatterCategories is read without a null check, so it must be loaded
                // whenever scatter combinations are.
                int numCategories = this.HydraScatterCategories.Length;
                int[] label;
                int reel, numReels, numRows, row, symbolPayCombo;
                long payAmount;

                List<HydraPhantomPay> hydraPayList = new List<HydraPhantomPay>();
                HydraPhantomPay hydraPay;
                
                int foundSymbol = -1;
                
                Dictionary<int, int> symbolPayCountHelper = new Dictionary<int, int>();

                for (category = 0; category < numCategories; ++category)
                {
                    hydraPay = new HydraPhantomPay(HydraPhantomPay.InitializationData.DEFAULT);
                    acceptableSymbols = this.HydraScatterCategories[category];
                    // Also sets numReels; label ends up holding the matched count for each reel.
                    label = new int[numReels = payWindow.Window.Length];
                    symbolPayCombo = 0;
                    payAmount = 0;
                    symbolPayCountHelper.Clear();

                    for (reel = 0; reel < numReels; ++reel)
                    {
                        numRows = payWindow.Window[reel].Length;
                        // The reel set's offset shifts the recorded row, so with offset 1 the cell
                        // at row 0 is stored as row 1.
                        int offset = this.PaylineData[payWindow.ReelSetID].GetPayWindowOffset()[reel];
                        for (row = 0; row < numRows; ++row)
                        {
                            foreach (int potentialSymbol in acceptableSymbols)
                            {
                                // Each accepted id is compared with the cell separately, so a cell
                                // counts once per equal entry in the category.
                                foundSymbol = payWindow.Window[reel][row];
                                if (foundSymbol == potentialSymbol)
                                {
                                    hydraPay.lsppPayPositions.Add(new SymbolPayPosition(reel, row + offset, foundSymbol));
                                    label[reel]++;
                                    symbolPayCombo++;
                                    if (!symbolPayCountHelper.ContainsKey(foundSymbol))
                                    {
                                        symbolPayCountHelper.Add(foundSymbol, 1);
                                    }
                                    else
                                    {
                                        symbolPayCountHelper[foundSymbol] += 1;
                                    }
                                }
                            }
                        }
                    }

                    // No wins for current category
                    if (symbolPayCombo == 0)
                    {
                        // Skipping here drops the positions gathered for a category with no landed
                        // symbols.
                        continue;
                    }

                    // Reused from here on as the index of the combination row being tested.
                    symbolPayCombo = 0;

                    // Check how much the multiple scatter arrangement pays out
                    foreach (int[] scatterPay in this.HydraScatterCombinations[category])
                    {
                        for (reel = 0; reel < numReels; ++reel)
                        {
                            // Requires an exact count on every reel: landed counts {1,1,1,0,0}
                            // match the row {1,1,1,0,0} but not {1,1,1,0,1}.
                            if (scatterPay[reel] != label[reel])
                            {
                                break;
                            }
                        }

                        // Only true when the reel loop ran to the end without a break, meaning
                        // every reel matched; the first such row wins.
                        if (reel == numReels)
                        {
                            payAmount = this.HydraScatterPays[category][symbolPayCombo];
                            break;
                        }

                        ++symbolPayCombo;
                    }

                    // There was a scatter pay to evaluate
                    if (0L < payAmount)
                    {
                        hydraPay.pay = payAmount;
                        // Scatter pays carry a fixed multiplier of 1 and payline -1, tying them to
                        // no payline.
                        hydraPay.multiplier = 1;
                        hydraPay.payline = -1;

                        hydraPayList.Add(hydraPay);
                        // Counts reach the lookup only for scatter pays that are kept.
                        this.UpdateMaxSymbolsInLinesLookup(symbolPayCountHelper, hydraPay.lsppPayPositions.Count);
                    }
                }

                return hydraPayList;
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region Anyway Pays Evaluation
        public override List<HydraPhantomPay> EvaluateAnywayPays(PayWindow payWindow)
        {
            throw new NotSupportedException("Anyway pays are not supported in CombinationPayoutEvaluator");
        }
        #endregion

        #region Pay Generation
        /// <summary>
        /// Evaluates all payline pays to determine which one pays the highest
        /// </summary>
        /// <param name="iPossiblePayCombos">A list of pay table rows that were matched</param>
        protected virtual long GetPayForPayline(List<int> iPossiblePayCombos, int iPayline, bool bIsPatternPay = false)
        {
            // Returns the highest pay value among the matched rows and tracks its row. Because the
            // test is strictly greater, ties keep the earliest row: rows 3 and 7 both paying 50
            // leave row 3 tracked. Values of zero or less are never chosen, so an empty list or
            // all-zero rows return 0 without touching the tracked index.
            long iMaxPayForLine = 0;

            if (iPossiblePayCombos.Count == 0)
            {
                return iMaxPayForLine;
            }

            foreach (int iPayCombo in iPossiblePayCombos)
            {
                long iPayValue = (bIsPatternPay) ? this.PatternPayValues[iPayCombo] : this.LinePayValues[iPayCombo];
                if (iPayValue > iMaxPayForLine)
                {
                    iMaxPayForLine = iPayValue;
                    if (bIsPatternPay)
                    {
                        this.TrackedPatternPayCombination = iPayCombo;
                    }
                    else
                    {
                        this.TrackedPayCombination = iPayCombo;
                    }
                }
            }

            return iMaxPayForLine;
        }

        /// <summary>
        /// Checks all line pay combinations and see if there is a match with the provided list of symbols
        /// </summary>
        /// <param name="iLandedSymbols">A list of landed symbols IDs from the current reels</param>
        /// <returns>A list of pay table indexes with matching combinations</returns>
        public virtual List<int> GetAllLinePaysForSymbolsInPayline(List<int> iLandedSymbols, bool bIsPatternPay = false)
        {
            // Loop counter
            int iSymbol = 0;

            int iPayCombo = 0;

            // The row count comes from the value table, so the combination table must have at
            // least as many rows.
            int iNumberLinePayValues = (bIsPatternPay) ? this.PatternPayValues.Count : this.LinePayValues.Count;

            List<int> possibleLinePays = new List<int>();

            while (iPayCombo < iNumberLinePayValues)
            {
                bool bMatch = true;

                // Only the first positions up to the row's length are compared, so a three-entry
                // row can match a five-symbol line whose first three symbols fit.
                int iComboLineLength =
                    (bIsPatternPay)
                      ? this.HydraPatternPayCombinations[iPayCombo].Count
                      : this.HydraPayCombinations[iPayCombo].Count;

                iSymbol = 0;
                while (iSymbol < iComboLineLength)
                {
                    bool bLocalMatch = false;

                    // Each entry of the combination row is a category id indexing the categories
                    // table; the landed symbol must be one of that category's ids.
                    List<int> cat =
                        (bIsPatternPay)
                          ? this.HydraPatternPayCategories[this.HydraPatternPayCombinations[iPayCombo][iSymbol]]
                          : this.HydraPayCategories[this.HydraPayCombinations[iPayCombo][iSymbol]];

                    foreach (int iPossibleLabel in cat)
                    {
                        // The landed list must be at least as long as the combination row, or this
                        // index is out of range.
                        if (iLandedSymbols[iSymbol] == iPossibleLabel)
                        {
                            bLocalMatch = true;
                            break;
                        }
                    }

                    // One failed position rejects the whole row; later positions are not checked.
                    if (!bLocalMatch)
                    {
                        bMatch = false;
                        break;
                    }

                    ++iSymbol;
                }

                // Every matching row is returned, not just the best, and GetPayForPayline makes
                // the choice.
                if (bMatch)
                {
                    possibleLinePays.Add(iPayCombo);
                }

                ++iPayCombo;
            }

            return possibleLinePays;
        }

        /// <summary>
        /// Create the object that represents the winning symbols to be returned from the math
        /// in the Pay object
        /// </summary>
        protected virtual List<SymbolPayPosition> MakeWinningSymbolsList(List<int> iSymbolIDsInLine, int[] iPayline, bool bIsPatternPay = false)
        {
            List<SymbolPayPosition> symbolPayList = new List<SymbolPayPosition>();
            int iIndex = 0;
            // Reads the tracked row, so this must be called after GetPayForPayline has chosen a
            // winner for the same line.
            List<int> tempLine =
                (bIsPatternPay)
                  ? this.HydraPatternPayCombinations[this.TrackedPatternPayCombination]
                  : this.HydraPayCombinations[this.TrackedPayCombination];

            List<int> tempExcludedCategories = 
                (bIsPatternPay)
                  ? this.ExcludedPatternCatetories
                  : this.ExcludedSymbolCatetories;

            Dictionary<int, int> symbolPayCountHelper = new Dictionary<int, int>();

            iIndex = 0;
            while (iIndex < tempLine.Count)
            {
                if (((tempExcludedCategories == null) || (!tempExcludedCategories.Contains(tempLine[iIndex]))))
                {
                    // The position index serves as the reel and the payline shape gives the row on
                    // that reel.
                    symbolPayList.Add(new SymbolPayPosition(iIndex, iPayline[iIndex], iSymbolIDsInLine[iIndex]));

                    if (!symbolPayCountHelper.ContainsKey(iSymbolIDsInLine[iIndex]))
                    {
                        symbolPayCountHelper.Add(iSymbolIDsInLine[iIndex], 1);
                    }
                    else
                    {
                        symbolPayCountHelper[iSymbolIDsInLine[iIndex]] += 1;
                    }
                }
                ++iIndex;
            }

            // Reports per-symbol counts and the number of kept positions for this win.
            this.UpdateMaxSymbolsInLinesLookup(symbolPayCountHelper, symbolPayList.Count);

            return symbolPayList;
        }

        /// <summary>
        /// Identity mapping, so reel set 2 uses MultiData[2] unless the delegate is replaced.
        /// </summary>
        protected virtual int GetMultiDataIndexForReelSet(int iReelSet)
        {
            return iReelSet;
        }
        #endregion
    }
}
