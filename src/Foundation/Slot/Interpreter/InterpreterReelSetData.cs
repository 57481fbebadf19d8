/*
 * Stores one reel set's result for a spin: its pay lists, its total win, and one
 * InterpreterSlotReelData per reel, keyed by reel id. Symbol queries fan out to every slot reel
 * and add up or concatenate the results. Two tables map each symbol id to its largest count on a
 * pay. ReelSetInterpreter copies these tables in from the spin frame, or CreateLookUpTables
 * rebuilds them from the four pay lists. GetMaxCountOfSymbolOnAPayline reads whichever table is
 * asked for, so that table must be assigned before the call.
 */
using System.Collections.Generic;
using System.Text;

//-----------------------------------------------------------
// This Class is a container for reel set data
//-----------------------------------------------------------

namespace RENNOTIA.Foundation.Slot.Interpreter
{
    public class InterpreterReelSetData : IInterpreterData
    {
        /// <summary>
        /// Keyed by slot reel id. Entries are added only through CreateNewSlotReelData and are
        /// never removed.
        /// </summary>
        private Dictionary<int, InterpreterSlotReelData> _interpreterSlotReelData_Lookup;

        public InterpreterReelSetData(int iReelSetId)
        {
            _interpreterSlotReelData_Lookup = new Dictionary<int, InterpreterSlotReelData>();
            ID = iReelSetId;
        }

        //-----------------------------------------------------------
        // Properties
        //-----------------------------------------------------------

        public virtual long TotalWinAmount { get; set; }
        public virtual List<HydraPhantomPay> ScatterPays { get; set; }
        public virtual List<HydraPhantomPay> LinePays { get; set; }
        public virtual List<HydraPhantomPay> PatternPays { get; set; }
        public virtual List<HydraPhantomPay> AnywayPays { get; set; }
        public virtual Dictionary<int, int> SymbolsInlineByIdLookup { get; set; }
        public virtual Dictionary<int, int> CountsAsSymbolInLineLookup { get; set; }
        public virtual int ID { get; private set; }  

        //-----------------------------------------------------------
        // Member Methods
        //-----------------------------------------------------------

        public virtual InterpreterSlotReelData GetSlotReelData(int iSlotReelId)
        {
            InterpreterSlotReelData interpreterSlotReelData = null;
            // If the id is unknown, TryGetValue leaves the variable null, so the method returns
            // null.
            _interpreterSlotReelData_Lookup.TryGetValue(iSlotReelId, out interpreterSlotReelData);
            
            return interpreterSlotReelData;
        }

        /// <summary>
        /// Get-or-create: calling again with the same id returns the same instance. Re-interpreting
        /// a pay window therefore overwrites the existing reels instead of adding duplicates.
        /// </summary>
        public virtual InterpreterSlotReelData CreateNewSlotReelData(int iSlotReelId)
        {
            InterpreterSlotReelData interpreterSlotReelData = null;
            if (_interpreterSlotReelData_Lookup.TryGetValue(iSlotReelId, out interpreterSlotReelData) == true)
            {
                // Data exists, so return it.
                return interpreterSlotReelData;
            }

            // Else need to create a new entry
            interpreterSlotReelData = new InterpreterSlotReelData(iSlotReelId);
            _interpreterSlotReelData_Lookup.Add(iSlotReelId, interpreterSlotReelData);

            return interpreterSlotReelData;            
        }

        public virtual int GetSymbolCount(int iSymbolId)
        {
            int iCount = 0;
            // Totals the counts from every slot reel, so the result covers the whole reel set.
            foreach (var slotReel in _interpreterSlotReelData_Lookup.Values)
            {
                iCount += slotReel.GetSymbolCount(iSymbolId);
            }

            return iCount;
        }

        public virtual List<InterpreterSymbolData> GetSymbolDataForSymbols(int iSymbolId)
        {
            List<InterpreterSymbolData> list_SymbolData = new List<InterpreterSymbolData>();

            // The combined list follows the dictionary's enumeration order, reel by reel.
            foreach (var slotReel in _interpreterSlotReelData_Lookup.Values)
            {
                list_SymbolData.AddRange(slotReel.GetSymbolDataForSymbols(iSymbolId));
            }

            return list_SymbolData;
        }

        /// <summary>
        /// Returns 0 when the symbol is absent, because TryGetValue sets the out value to 0. When
        /// the flag is true, the counts-as table is read; otherwise the by-id table is read.
        /// </summary>
        public virtual int GetMaxCountOfSymbolOnAPayline(int iSymbol, bool bUseSymbolsWhichCountAsSymbol)
        {
            int iMaxCount = 0;
            
            if (bUseSymbolsWhichCountAsSymbol)
            {
                CountsAsSymbolInLineLookup.TryGetValue(iSymbol, out iMaxCount);
            }
            else
            {
                SymbolsInlineByIdLookup.TryGetValue(iSymbol, out iMaxCount);
            }

            return iMaxCount;
        }

        public virtual List<InterpreterSymbolData> GetAllWildSymbols()
        {
            List<InterpreterSymbolData> list_SymbolData = new List<InterpreterSymbolData>();
            foreach (var slotReel in _interpreterSlotReelData_Lookup.Values)
            {
                // Each slot reel returns only symbols that are wild and can still be replaced.
                list_SymbolData.AddRange(slotReel.GetAllWildSymbols());
            }

            return list_SymbolData;
        }

        public virtual void CreateLookUpTables()
        {
           
            // Fresh dictionaries replace any tables assigned earlier, so the rebuilt tables
            // reflect only the four pay lists read below.
            CountsAsSymbolInLineLookup = new Dictionary<int, int>();
            SymbolsInlineByIdLookup = new Dictionary<int, int>();
            ReadPayLinesForTable(LinePays);
            ReadPayLinesForTable(ScatterPays);
            ReadPayLinesForTable(PatternPays);
            ReadPayLinesForTable(AnywayPays);
        }

        /// <summary>
        /// For each pay, counts how often each symbol id occurs among its positions. The by-id
        /// table keeps, per symbol, the largest occurrence count in any single pay. The counts-as
        /// table keeps, per symbol, the largest position count of any pay containing that symbol.
        /// Example: positions holding 3,3,7,3 give occurrence counts {3:3, 7:1} and a position
        /// count of 4. The by-id table then holds 3→3 and 7→1, and the counts-as table holds 3→4
        /// and 7→4.
        /// </summary>
        private void ReadPayLinesForTable(List<HydraPhantomPay> list_Pays)
        {
            // A null or empty list leaves both tables as they are.
            if (list_Pays == null || list_Pays.Count <= 0)
            {
                return;
            }

            // This dictionary is reused for every pay and cleared at the start of each one.
            Dictionary<int, int> symbolLookup = new Dictionary<int, int>();
            int iCount = 0;
            int iExpectedCount = 0;
            
            foreach (HydraPhantomPay pay_Payline in list_Pays)
            {
                //Get the number of positions
                iExpectedCount = pay_Payline.lsppPayPositions.Count;

                //Reset our symbol lookup
                symbolLookup.Clear();

                //Take the symbols and their counts
                foreach (SymbolPayPosition symbolPayPosition in pay_Payline.lsppPayPositions)
                {
                    if (symbolLookup.ContainsKey(symbolPayPosition.iSymbol))
                    {
                        symbolLookup[symbolPayPosition.iSymbol]++;
                    }
                    else
                    {
                        symbolLookup.Add(symbolPayPosition.iSymbol, 1);
                    }
                }

                //Now add them to the table
                foreach (int iSymbolId in symbolLookup.Keys)
                {    
                    //First do the Symbol lookup table
                    if (!SymbolsInlineByIdLookup.TryGetValue(iSymbolId, out iCount))
                    {
                        //Symbol doesn't exist so better add it
                        SymbolsInlineByIdLookup.Add(iSymbolId, symbolLookup[iSymbolId]);
                    }
                    else if (iCount < symbolLookup[iSymbolId])
                    {
                        //We already have the symbol so only replace it if it's better
                        SymbolsInlineByIdLookup[iSymbolId] = symbolLookup[iSymbolId];
                    }
                    
                    //Now do the Symbol Counts As Id lookup table
                    if (!CountsAsSymbolInLineLookup.TryGetValue(iSymbolId, out iCount))
                    {
                        // The first time a symbol is seen, it takes the full position count of
                        // this pay.
                        CountsAsSymbolInLineLookup.Add(iSymbolId, iExpectedCount);
                    }
                    else if (iCount < iExpectedCount)
                    {
                        // Values are only raised, never lowered, so the table ends with the
                        // maximum over all pays read.
                        CountsAsSymbolInLineLookup[iSymbolId] = iExpectedCount;
                    }
                }
            }
        }

        //-----------------------------------------------------------
        // Overrides
        //-----------------------------------------------------------

        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder();

            strBuilder.Append(string.Format("<color=#00FFFF>[InterpreterReelSetData]:</color> ID={0}, TotalWinAmount={1}\n", ID, TotalWinAmount));

            // Pays are printed in line, scatter, pattern, then anyway order; PrintPays skips null
            // lists.
            PrintPays(strBuilder, "<color=#00FF00>[Line Pay]:</color>{0}", LinePays);
            PrintPays(strBuilder, "<color=#0FFF00>[Scatter Pay]:</color>{0}", ScatterPays);
            PrintPays(strBuilder, "<color=#00FFF0>[Pattern Pay]:</color>{0}", PatternPays);
            PrintPays(strBuilder, "<color=#00FFF0>[Anyway Pay]:</color>{0}", AnywayPays);            

            foreach (var slotReel in _interpreterSlotReelData_Lookup.Values)
            {
                strBuilder.Append(slotReel.ToString());
            }

            return strBuilder.ToString();
        }

        private void PrintPays(StringBuilder stringBuilder, string format, List<HydraPhantomPay> list_Pays)
        {
             // A null list adds nothing; otherwise each pay is inserted into the format's {0}
             // placeholder.
             if (list_Pays != null )
            {
                foreach (HydraPhantomPay pay in list_Pays)
                {
                    stringBuilder.Append(string.Format(format, pay.ToString()));
                }
            }
        }
    }
}
