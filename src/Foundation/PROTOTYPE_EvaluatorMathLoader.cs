/*
 * Builds payout evaluation data and reel strips from a list of reel sets, deriving every map, pay
 * category, pay table and strip from the symbols themselves. The constructor walks each reel set
 * once to collect unique IDs, scatter IDs and per-set bonus IDs. It then generates maps,
 * categories and pay tables and hands them to SetFakeGraphPayoutData, which wraps them in one
 * GraphPayoutData for SetGraphPayoutData. Last, it fills the reelStrips dictionary with one entry
 * per reel set: restricted and bonus stops are placed first and the remaining stops are filled
 * with randomly drawn IDs. When both flags are set, anyway pays replace line pays.
 */
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Foundation.Slot.MathFoundation.PayoutEvaluator;
using RENNOTIA.Foundation.Slot;
using UnityEngine;


namespace RENNOTIA.Foundation 
{
	public class PROTOTYPE_EvaluatorMathLoader : EvaluatorMathLoader
	{
        /// <summary>
        /// Every generated strip has exactly this many stops; CreateReelStripWithBonusIds sizes its
        /// array with it and SetFakeReelStrips walks that many positions.
        /// </summary>
        private const int _NUM_SYMBOLS_PER_REEL_STRIP = 50;
        /// <summary>
        /// Marks a stop not yet assigned, and SetFakeReelStrips replaces each stop holding it with
        /// a random draw. CreateReelStripWithBonusIds tests the literal -1, so changing this value
        /// means changing that test too.
        /// </summary>
        private const int _EMPTY_SYMBOL_REEL_STRIP_LOCATION = -1;

        /// <summary>
        /// symbols holds one array per reel set, and iPayWindow needs an entry for each of them
        /// because reel set i takes its strip count from iPayWindow[i]. Each restrictedSymbols
        /// entry is a symbol ID followed by the strip indices on which that symbol is pinned.
        /// </summary>
        public PROTOTYPE_EvaluatorMathLoader(List<HydraSymbol[]> symbols, List<List<int>> iPayWindow, bool bUsesLinePays, bool bUsesAnywayPays, List<int[]> restrictedSymbols = null)
        {
            // Its count sizes the global map and the global pay table.
            HashSet<int> uniqueSymbols = new HashSet<int>();
            List<List<int>> symbolList = new List<List<int>>();
            // Scatter IDs from all reel sets, each kept once in first-seen order despite the name.
            List<int> hashSet = new List<int>();
            // Bonus IDs per reel set, with repeats kept so that each occurrence later takes its
            // own strip stop.
            List<List<int>> bonusList = new List<List<int>>();

            int i = 0;
            foreach (var reelSet in symbols)
            {
                symbolList.Add(new List<int>());
                bonusList.Add(new List<int>());
                for (int j = 0; j < reelSet.Length; ++j)
                {
                    uniqueSymbols.Add(reelSet[j].pSymbolInfo.iSymbolID);
                    symbolList[i].Add(reelSet[j].pSymbolInfo.iSymbolID);

                    if (reelSet[j].IsScatterSymbol())
                    {
                        //check for duplicates
                        if (!hashSet.Contains(reelSet[j].pSymbolInfo.iSymbolID))
                        {
                            hashSet.Add(reelSet[j].pSymbolInfo.iSymbolID);
                        }
                    }
                    if (reelSet[j].IsBonusSymbol())
                    {
                        bonusList[i].Add(reelSet[j].pSymbolInfo.iSymbolID);
                    }
                }
                i++;
            }

            // Example: sets {1,2,3} and {2,4} give four unique IDs, a global map of
            // [0,0,1,1,2,2,3,3] and four pay table rows as wide as the widest pay window.
            int iNumberOfSymbols = uniqueSymbols.Count;

            int[] iGlobalScatterMap = GenerateFakeGlobalMap(iNumberOfSymbols);
            int[][] iGlobalScatterPayCategories = GenerateFakePayCategories(symbols);
            int[][] iGlobalScatterPayTable = GenerateFakePayTable(iNumberOfSymbols, DetermineWidestPayWindow(iPayWindow));

            LinePayGraphBuildData lineData = null;
            if (bUsesLinePays)
            {
                // Only the global map, pay table, categories and label are supplied; the other
                // arguments are null.
                lineData = new LinePayGraphBuildData(iGlobalScatterMap, iGlobalScatterPayTable, iGlobalScatterPayCategories, null, null, null, null, "FAKE");
            }

            Dictionary<int, int> pBaseBonusMap = null;
            int[][] pBaseBonusPayCategories = null;
            int[][] pBaseBonusPayTable = null;

            // Scatter data is built only when at least one scatter exists; otherwise all three
            // values stay null and are passed on as null.
            if (hashSet.Count > 0)
            {
                // The scatter map becomes an identity dictionary over scatter IDs, so scatters 8
                // and 9 give {8:8, 9:9}.
                pBaseBonusMap = ConvertArrayToIntDictionary(GenerateFakeGlobalMap(hashSet));
                pBaseBonusPayCategories = GenerateFakePayCategories(hashSet);
                pBaseBonusPayTable = GenerateFakePayTable(hashSet.Count, DetermineWidestPayWindow(iPayWindow));
            }

            // With anyway pays off, the line data (null when line pays are off) goes in alongside
            // the scatter data. With anyway pays on, line pays are dropped even if requested, and
            // the global data becomes the anyway pay data.
            if (!bUsesAnywayPays)
            {
                SetFakeGraphPayoutData(lineData, bUsesLinePays, pBaseBonusMap, pBaseBonusPayCategories, pBaseBonusPayTable, null, null, null);
            }
            else
            {
                // Here the global map [0,0,1,1,...] becomes the dictionary {0:0, 1:1, ...}.
                SetFakeGraphPayoutData(null, false, pBaseBonusMap, pBaseBonusPayCategories, pBaseBonusPayTable, ConvertArrayToIntDictionary(iGlobalScatterMap), iGlobalScatterPayCategories, iGlobalScatterPayTable);
            }

            // A fresh dictionary replaces any earlier one. Each reel set then adds its strips
            // under its index as a string key, such as "0" or "1".
            reelStrips = new Dictionary<string, int[][]>();
            for (i = 0; i < symbols.Count; i++)
            {
                SetFakeReelStrips(symbolList[i], iPayWindow[i], i, bonusList[i], restrictedSymbols);
            }
        }

        /// <summary>
        /// The line pay graph is built only when line pays are on, so data may be null otherwise.
        /// All the pay data goes into one GraphPayoutData with null in its second line graph slot,
        /// and SetGraphPayoutData receives a one-element array.
        /// </summary>
        protected virtual void SetFakeGraphPayoutData(LinePayGraphBuildData data, bool bUsesLinePays, Dictionary<int, int> ScatterPayMap, int[][] ScatterPayCategories, int[][] ScatterPayTable, Dictionary<int, int> AnywayPayMap, int[][] AnywayPayCategories, int[][] AnywayPayTable)
        {
            LinePayGraph lpg = null;
            if (bUsesLinePays)
            {
                lpg = LinePayGraph.BuildForConversion(data);
            }

            GraphPayoutData[] pData = new GraphPayoutData[1];
            pData[0] = new GraphPayoutData(lpg, (LinePayGraph)null, AnywayPayMap, AnywayPayCategories, AnywayPayTable, ScatterPayMap, ScatterPayCategories, ScatterPayTable);

            SetGraphPayoutData(pData);
        }

        /// <summary>
        /// Row i pays 0 in the first two columns, then starts at (i+1)*10 and rises by 10 per
        /// column. With width 5, row 0 is [0,0,10,20,30] and row 1 is [0,0,20,30,40]. A width of
        /// two or less gives an all-zero row.
        /// </summary>
        protected virtual int[][] GenerateFakePayTable(int iNumSymbols, int iPayWindowWidth)
        {
            int[][] iFakePayTable = new int[iNumSymbols][];

            int iPayMultiplier = 1;
            for (int i = 0; i < iNumSymbols; ++i)
            {
                iFakePayTable[i] = new int[iPayWindowWidth];

                int iPayMultiplierIncrement = 0;
                for (int k = 0; k < iPayWindowWidth; ++k)
                {
                    if (k >= 2)
                    {
                        iFakePayTable[i][k] = (iPayMultiplier + iPayMultiplierIncrement)*10;
                        iPayMultiplierIncrement++;
                    }
                    else
                    {
                        iFakePayTable[i][k] = 0;
                    }
                }
                iPayMultiplier++;
            }
            return iFakePayTable;
        }

        /// <summary>
        /// Produces values counting up from zero, two entries per value: 3 symbols give
        /// [0,0,1,1,2,2]. The value advances only after odd indices, which keeps each pair
        /// together.
        /// </summary>
        protected virtual int[] GenerateFakeGlobalMap(int iNumSymbols)
        {
            int[] iFakeGlobalMap = new int[iNumSymbols*2];

            int iMultiplierValue = 0;
            for (int i = 0; i < iFakeGlobalMap.Length; ++i)
            {
                iFakeGlobalMap[i] = iMultiplierValue;
                if (i%2 != 0)
                {
                    iMultiplierValue++;
                }
            }

            return iFakeGlobalMap;
        }

        /// <summary>
        /// Uses the same pairing as the count overload but with the given IDs, so [8,9] gives
        /// [8,8,9,9]. ConvertArrayToIntDictionary reads only the even indices.
        /// </summary>
        protected virtual int[] GenerateFakeGlobalMap(List<int> iSymbols)
        {
            int[] iFakeGlobalMap = new int[iSymbols.Count*2];
            
            int iMultiplierValue = 0;
            for (int i = 0; i < iFakeGlobalMap.Length; ++i)
            {
                iFakeGlobalMap[i] = iSymbols[iMultiplierValue];
                if (i % 2 != 0)
                {
                    iMultiplierValue++;
                }

            }

            return iFakeGlobalMap;
        }

        /// <summary>
        /// Gives one single-ID category per symbol in list order, so [8,9] gives [[8],[9]].
        /// </summary>
        protected virtual int[][] GenerateFakePayCategories(List<int> iSymbols)
        {
            int[][] iPayCategories = new int[iSymbols.Count][];
            for (int i = 0; i < iSymbols.Count; ++i)
            {
                iPayCategories[i] = new[] { iSymbols[i] };
            }
            return iPayCategories;
        }

        /// <summary>
        /// Starts with every symbol of the first reel set, then adds symbols from later sets whose
        /// ID is not yet present. Bonus and scatter symbols are dropped, and one category is
        /// emitted per remaining symbol. Wilds get their own category and are also listed ahead of
        /// every non-wild symbol whose WildsCountAsThis is true.
        /// </summary>
        protected virtual int[][] GenerateFakePayCategories(List<HydraSymbol[]> symbols)
        {
            List<HydraSymbol> condensed = new List<HydraSymbol>();
            condensed.AddRange(symbols[0].ToList());
            if (symbols.Count > 1)
            {
                for (int i = 1; i < symbols.Count; ++i)
                {
                    for (int j = 0; j < symbols[i].Length; ++j)
                    {
                        if (IsSymbolIDUniqueToList(condensed, symbols[i][j]))
                        {
                            condensed.Add(symbols[i][j]);
                        }
                    }
                }
            }

            List<HydraSymbol> wildList = new List<HydraSymbol>();
            List<HydraSymbol> realList = new List<HydraSymbol>();
            for (int n = 0; n < condensed.Count; ++n)
            {
                if (!condensed[n].IsBonusSymbol() && !condensed[n].IsScatterSymbol())
                {
                    if (condensed[n].SymbolIsWild())
                    {
                        wildList.Add(condensed[n]);
                    }
                    realList.Add(condensed[n]);
                }
            }

            int[][] iPayCategories = new int[realList.Count][];

            for (int i = 0; i < realList.Count; ++i)
            {
                List<int> pCategory = new List<int>();
                pCategory.Add(realList[i].pSymbolInfo.iSymbolID);
                if (!realList[i].SymbolIsWild() && realList[i].WildsCountAsThis())
                {
                    for (int j = 0; j < wildList.Count; ++j)
                    {
                        // Inserting at index j keeps the wilds in wildList order ahead of the
                        // symbol's own ID: wilds 10 and 11 with symbol 3 give [10,11,3].
                        pCategory.Insert(j, wildList[j].pSymbolInfo.iSymbolID);
                    }
                }
                iPayCategories[i] = pCategory.ToArray();
            }

            return iPayCategories;
        }

        /// <summary>
        /// Makes one strip per pay window entry and stores them under the reel set index. The
        /// candidate pool is shared across strips and drawn without replacement, so each candidate
        /// is used once per cycle before the pool refills. An ID repeated in iSymbolIds is drawn
        /// that many times per cycle unless restrictions apply.
        /// </summary>
        protected virtual void SetFakeReelStrips(List<int> iSymbolIds, List<int> payWindow, int iReelSetIndex, List<int> iBonusSymbols, List<int[]> restrictedSymbols = null)
        {
            int[][] iStrips = new int[payWindow.Count][];
            int iRollDice;
            List<int> possibleSymbol = CreatePossibleSymbolIdList(iSymbolIds, iBonusSymbols, restrictedSymbols);

            for (int i = 0; i < iStrips.Length; i++)
            {
                // Restricted and bonus stops are already set here, so only stops still at the
                // empty marker get a draw.
                iStrips[i] = CreateReelStripWithBonusIds(iBonusSymbols, i, restrictedSymbols);
                for (int j = 0; j < _NUM_SYMBOLS_PER_REEL_STRIP; j++)
                {
                    if (iStrips[i][j] == _EMPTY_SYMBOL_REEL_STRIP_LOCATION)
                    {
                        // Unity's integer Random.Range excludes the upper bound, so the index
                        // stays inside the pool.
                        iRollDice = Random.Range(0, possibleSymbol.Count);
                        iStrips[i][j] = possibleSymbol[iRollDice];
                        // Remove deletes the first matching value. Every copy of an ID is
                        // equivalent, so this has the same effect as removing the drawn index.
                        possibleSymbol.Remove(possibleSymbol[iRollDice]);
                        // The pool refills only once it is empty, so a cycle can span the end of
                        // one strip and the start of the next.
                        if (possibleSymbol.Count == 0)
                        {
                            possibleSymbol = CreatePossibleSymbolIdList(iSymbolIds, iBonusSymbols, restrictedSymbols);
                        }
                    }
                }
            }
            reelStrips.Add(iReelSetIndex.ToString(), iStrips);
        }


        /// <summary>
        /// Returns every ID in iSymbolIds. When restrictedSymbols has entries, the bonus IDs and
        /// the first ID of each restriction are removed. Without restrictions, bonus IDs stay in
        /// the pool.
        /// </summary>
        protected virtual List<int> CreatePossibleSymbolIdList(List<int> iSymbolIds, List<int> iBonusSymbols, List<int[]> restrictedSymbols = null)
        {
            List<int> possibleSymbols = new List<int>();
            List<int> restrictionCheck = new List<int>();

            for (int i = 0; i < iSymbolIds.Count; i++)

            {
                possibleSymbols.Add(iSymbolIds[i]);
            }
            if (iBonusSymbols != null && iBonusSymbols.Count > 0)
            {
                for (int i = 0; i < iBonusSymbols.Count; i++)
                {
                    restrictionCheck.Add(iBonusSymbols[i]);
                }
            }
            if (restrictedSymbols != null && restrictedSymbols.Count > 0)
            {
                for (int i = 0; i < restrictedSymbols.Count; i++)
                {
                    if (!restrictionCheck.Contains(restrictedSymbols[i][0]))
                    {
                        restrictionCheck.Add(restrictedSymbols[i][0]);
                    }
                }
            }
            if (restrictedSymbols != null && restrictedSymbols.Count > 0)
            {
                // LINQ Except returns distinct values, so this branch also collapses repeated IDs:
                // [1,1,2,7] minus [7] gives [1,2].
                return possibleSymbols.Except(restrictionCheck).ToList();
            }
            else
            {
                return possibleSymbols;
            }
        }


        /// <summary>
        /// Builds a 50-stop strip in which every stop is empty except the pinned ones. Restriction
        /// entry i puts its symbol at stop i when iStripID appears after the ID. Each bonus ID that
        /// no restriction names then takes the next empty stop. Example: with restrictions
        /// [[7,0,2]] and bonus [9], strip 2 gives 7, 9 and then empty stops, while strip 1 gives 9
        /// and then empty stops.
        /// </summary>
        protected virtual int[] CreateReelStripWithBonusIds(List<int> iBonusSymbols, int iStripID, List<int[]> restrictedSymbols = null)
        {
            int[] sortedStrips = new int[_NUM_SYMBOLS_PER_REEL_STRIP];
            List<int> restrictedId = new List<int>();
            for (int i = 0; i < _NUM_SYMBOLS_PER_REEL_STRIP; i++)
            {
                sortedStrips[i] = _EMPTY_SYMBOL_REEL_STRIP_LOCATION;
            }
            if (restrictedSymbols != null)
            {
                for (int i = 0; i < restrictedSymbols.Count; i++)
                {
                    bool isRestricted = false;
                    // The ID is recorded for every restriction, so a restricted bonus stays off
                    // any strip where it is not pinned.
                    restrictedId.Add(restrictedSymbols[i][0]);
                    for (int j = 1; j < restrictedSymbols[i].Length; j++)
                    {
                        if (restrictedSymbols[i][j] == iStripID)
                        {
                            isRestricted = true;
                            break;
                        }
                    }
                    if (isRestricted)
                    {
                        // The stop index is the restriction's position in the list, not a searched
                        // empty slot.
                        sortedStrips[i] = restrictedSymbols[i][0];
                    }
                }
            }
            if (iBonusSymbols != null && iBonusSymbols.Count > 0)
            {
                for (int i = 0; i < iBonusSymbols.Count; i++)
                {
                    if (!restrictedId.Contains(iBonusSymbols[i]))
                    {
                        for (int j = 0; j < sortedStrips.Length; j++)
                        {
                            // If every stop is already taken, this bonus ID is not placed.
                            if (sortedStrips[j] == -1)
                            {
                                sortedStrips[j] = iBonusSymbols[i];
                                break;
                            }
                        }

                    }
                }
            } 
            return sortedStrips;
        }

        /// <summary>
        /// Maps the even-index entries of a paired array to themselves. Dictionary.Add throws on a
        /// repeated key, so those entries must be distinct.
        /// </summary>
        private Dictionary<int, int> ConvertArrayToIntDictionary(int[] iArray)
        {
            Dictionary<int, int> iDictionary = new Dictionary<int, int>();
            for (int i = 0; i < iArray.Length; i += 2)
            {
                iDictionary.Add(iArray[i], iArray[i]);
            }
            return iDictionary;
        }


        /// <summary>
        /// Returns the largest inner list count, or 0 when the list is empty.
        /// </summary>
        private int DetermineWidestPayWindow(List<List<int>> iPayWindows)
        {
            int maxWindowWidth = 0;

            for (int i = 0; i < iPayWindows.Count; i++)
            {
                if (iPayWindows[i].Count > maxWindowWidth)
                {
                    maxWindowWidth = iPayWindows[i].Count;
                }
            }

            return maxWindowWidth;
        }

        /// <summary>
        /// Returns true when no symbol in the list shares the ID, found by a linear scan.
        /// </summary>
        private bool IsSymbolIDUniqueToList(List<HydraSymbol> symbolList, HydraSymbol symbolInQuestion)
        {
            for (int i = 0; i < symbolList.Count; ++i)
            {
                if (symbolList[i].pSymbolInfo.iSymbolID == symbolInQuestion.pSymbolInfo.iSymbolID)
                {
                    return false;
                }
            }
            return true;
        }

    }
}
