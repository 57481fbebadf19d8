/*
 * Represents one reel of a reel set as InterpreterSymbolData keyed by row. Rows are added through
 * CreateNewSymbolData, a get-or-create that returns blank symbol data for the caller to fill in.
 * Every query scans all rows and filters by SymbolID or by the wild and replaceable flags.
 * InterpreterReelSetData combines these per-reel results across all of its reels.
 */
using System.Collections.Generic;
using System.Text;

//-----------------------------------------------------------
// This Class is a container for slot reel data. A slot reel
// is the actual reels.
// e.g. if a game has 5 reels, this container would
// contain data about 1 reel only. 
//-----------------------------------------------------------

namespace RENNOTIA.Foundation.Slot.Interpreter
{
    public class InterpreterSlotReelData : IInterpreterData
    {
        /// <summary>
        /// Keyed by row index, so each row holds one symbol.
        /// </summary>
        private Dictionary<int, InterpreterSymbolData> _interpreterSymbolData_Lookup;

        public InterpreterSlotReelData(int iSlotReelId)
        {
            _interpreterSymbolData_Lookup = new Dictionary<int, InterpreterSymbolData>();
            ID = iSlotReelId;
        }

        //-----------------------------------------------------------
        // Properties
        //-----------------------------------------------------------

        public int ID { get; private set; }

        //-----------------------------------------------------------
        // Member Methods
        //-----------------------------------------------------------

        public virtual InterpreterSymbolData GetSymbolData(int iRow)
        {
            InterpreterSymbolData interpreterSymbolData = null;
            // Returns null for a row that has not been created.
            _interpreterSymbolData_Lookup.TryGetValue(iRow, out interpreterSymbolData);

            return interpreterSymbolData;
        }

        /// <summary>
        /// A new entry starts with default values: SymbolID 0 and CanBeReplaced true.
        /// ReelSetInterpreter.InterpretPayWindow then sets its reel set, reel, row and symbol id.
        /// </summary>
        public virtual InterpreterSymbolData CreateNewSymbolData(int iRow)
        {
            InterpreterSymbolData interpreterSymbolData = null;
            if (_interpreterSymbolData_Lookup.TryGetValue(iRow, out interpreterSymbolData) == true)
            {
                // Data exists, so return it.
                return interpreterSymbolData;
            }

            // Else need to create a new entry
            interpreterSymbolData = new InterpreterSymbolData();
            _interpreterSymbolData_Lookup.Add(iRow, interpreterSymbolData);

            return interpreterSymbolData;
        }

        public virtual int GetSymbolCount(int iSymbolId)
        {
            int iCount = 0;
            // Example: rows holding symbols 5, 2 and 5 give a count of 2 for symbol 5 and 0 for
            // any absent symbol.
            foreach (InterpreterSymbolData interpreterSymbolData in _interpreterSymbolData_Lookup.Values)
            {
                if (interpreterSymbolData.SymbolID != iSymbolId)
                {
                    continue;
                }

                iCount++;
            }

            return iCount;
        }

        public virtual List<InterpreterSymbolData> GetSymbolDataForSymbols(int iSymbolId)
        {
            List<InterpreterSymbolData> list_SymbolData = new List<InterpreterSymbolData>();

            foreach (InterpreterSymbolData interpreterSymbolData in _interpreterSymbolData_Lookup.Values)
            {
                if (interpreterSymbolData.SymbolID != iSymbolId)
                {
                    continue;
                }

                list_SymbolData.Add(interpreterSymbolData);
            }

            return list_SymbolData;
        }

        public virtual List<InterpreterSymbolData> GetAllWildSymbols()
        {
            List < InterpreterSymbolData> list_SymbolData = new List<InterpreterSymbolData>();

            foreach (InterpreterSymbolData interpreterSymbolData in _interpreterSymbolData_Lookup.Values)
            {
                // Both conditions must hold, so a wild whose CanBeReplaced is false is left out.
                if (interpreterSymbolData.IsWild && interpreterSymbolData.CanBeReplaced)
                {
                    list_SymbolData.Add(interpreterSymbolData);
                }
            }

            return list_SymbolData;
        }

        //-----------------------------------------------------------
        // Overrides
        //-----------------------------------------------------------

        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder();

            strBuilder.Append(string.Format("<color=#FF00FF>[InterpreterSlotReelData]:</color> ID={0}\n", ID));

            // Rows are printed in the dictionary's enumeration order.
            foreach (InterpreterSymbolData interpreterSymbolData in _interpreterSymbolData_Lookup.Values)
            {
                strBuilder.Append(interpreterSymbolData.ToString());
            }

            return strBuilder.ToString();
        }
    }
}
