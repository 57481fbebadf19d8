/*
 * Forms the root of an interpreted spin: reel set data keyed by reel set id, a list of bonuses,
 * win amounts and a free-spin flag. Reel sets are added through the get-or-create
 * CreateNewReelSetData. Each symbol query comes in two forms. One combines results across every
 * reel set. The other targets a single id and returns 0 or null when that id is unknown. ToString
 * writes the spin line, then all bonuses, then every reel set.
 */
using System.Collections.Generic;
using System.Text;

//-----------------------------------------------------------
// This Class is a container for spin data
//-----------------------------------------------------------

namespace RENNOTIA.Foundation.Slot.Interpreter
{
    public class InterpreterSpinData : IInterpreterData
    {
        private Dictionary<int, InterpreterReelSetData> _interpreterReelSetData_Lookup;
        private List<InterpreterBonusData> _list_interpreterBonusData;

        /// <summary>
        /// Holds only the base win; the TotalWinAmount getter adds FeatureWin on top of it.
        /// </summary>
        private long _lTotalWinAmount;

        public InterpreterSpinData()
        {
            _interpreterReelSetData_Lookup  = new Dictionary<int, InterpreterReelSetData>();
            _list_interpreterBonusData      = new List<InterpreterBonusData>();
        }

        //-----------------------------------------------------------
        // Properties
        //-----------------------------------------------------------

        public virtual Dictionary<int, InterpreterReelSetData> ReelSetDataLookup
        {
            // Returns the live dictionary, so callers can add entries without going through
            // CreateNewReelSetData.
            get { return _interpreterReelSetData_Lookup; }
        }

        public virtual List<InterpreterBonusData> BonusData
        {
            get { return _list_interpreterBonusData; }
            // The setter accepts any list, including null, which is why ToString checks for null.
            set { _list_interpreterBonusData = value; }
        }

        public virtual long TotalWinAmount
        {
            get
            {
                // Example: after setting TotalWinAmount to 500 with FeatureWin at 200, the getter
                // returns 700. Writing that value back would store 700 and read as 900.
                return _lTotalWinAmount + FeatureWin;
            }
            set
            {
                _lTotalWinAmount = value;
            }
        }

        public virtual long FeatureWin { get; set; }

        public virtual bool IsFreeSpinsSpin { get; set; }

        //-----------------------------------------------------------
        // Member Methods
        //-----------------------------------------------------------

        public virtual InterpreterReelSetData CreateNewReelSetData(int iReelSet)
        {
            InterpreterReelSetData interpreterReelSetData = null;
            // An existing reel set is reused, so there is only ever one entry per id.
            if (_interpreterReelSetData_Lookup.TryGetValue(iReelSet, out interpreterReelSetData) == true)
            {
                // Data exists, so return it.
                return interpreterReelSetData;
            }

            // Else need to create a new entry
            interpreterReelSetData = new InterpreterReelSetData(iReelSet);
            _interpreterReelSetData_Lookup.Add(iReelSet, interpreterReelSetData);

            return interpreterReelSetData;
        }

        public virtual int GetSymbolCount(int iSymbolId)
        {
            int iCount = 0;
            foreach (var reelSet in _interpreterReelSetData_Lookup.Values)
            {
                iCount += reelSet.GetSymbolCount(iSymbolId);
            }

            return iCount;
        }

        public virtual int GetSymbolCountOnReelSet(int iReelSetId, int iSymbolId)
        {
            InterpreterReelSetData interpreterReelSetData = null;
            // An unknown reel set counts as 0 symbols.
            if ( !_interpreterReelSetData_Lookup.TryGetValue(iReelSetId, out interpreterReelSetData) )
            {
                return 0;
            }

            return interpreterReelSetData.GetSymbolCount(iSymbolId);
        }

        /// <summary>
        /// Takes the largest value across reel sets rather than their sum. Example: reel sets
        /// reporting 3 and 5 give 5. With no reel sets, or with the symbol absent everywhere, the
        /// result is 0.
        /// </summary>
        public virtual int GetMaxCountOfPayingSymbolOnAPayline(int iSymbol, bool bUseSymbolsWhichCountAsSymbol)
        {
            int iMaxCount = 0;
            foreach(var reelSet in _interpreterReelSetData_Lookup.Values)
            {
                int iCurrentReelSetMaxCount = reelSet.GetMaxCountOfSymbolOnAPayline(iSymbol, bUseSymbolsWhichCountAsSymbol);
                if (iCurrentReelSetMaxCount > iMaxCount)
                {
                    iMaxCount = iCurrentReelSetMaxCount;
                }
            }
            
            return iMaxCount;
        }

        public virtual int GetMaxCountOfPayingSymbolOnAPaylineOnReelSet(int iReelSetId, int iSymbolId, bool bUseSymbolsWhichCountAsSymbol)
        {
            InterpreterReelSetData interpreterReelSetData = null;
            if (!_interpreterReelSetData_Lookup.TryGetValue(iReelSetId, out interpreterReelSetData))
            {
                return 0;
            }

            return interpreterReelSetData.GetMaxCountOfSymbolOnAPayline(iSymbolId, bUseSymbolsWhichCountAsSymbol);
        }

        public virtual List<InterpreterSymbolData> GetSymbolDataForSymbols(int iSymbolId)
        {
            List<InterpreterSymbolData> list_SymbolData = new List<InterpreterSymbolData>();

            foreach (var reelSet in _interpreterReelSetData_Lookup.Values)
            {
                list_SymbolData.AddRange(reelSet.GetSymbolDataForSymbols(iSymbolId));
            }

            return list_SymbolData;
        }

        public virtual List<InterpreterSymbolData> GetSymbolDataForSymbolsOnReelSet(int iReelSetId, int iSymbolId)
        {
            InterpreterReelSetData interpreterReelSetData = null;
            // An unknown reel set returns null, while the all-reel-sets version returns an empty
            // list, so callers of this method must check for null.
            if (!_interpreterReelSetData_Lookup.TryGetValue(iReelSetId, out interpreterReelSetData))
            {
                return null;
            }

            return interpreterReelSetData.GetSymbolDataForSymbols(iSymbolId);
        }

        public virtual List<InterpreterSymbolData> GetAllWildSymbols()
        {
            List<InterpreterSymbolData> list_SymbolData = new List<InterpreterSymbolData>();

            foreach (var reelSet in _interpreterReelSetData_Lookup.Values)
            {
                list_SymbolData.AddRange(reelSet.GetAllWildSymbols());
            }

            return list_SymbolData;
        }

        public virtual List<InterpreterSymbolData> GetAllWildSymbolsOnReelSet(int iReelSetId)
        {
            InterpreterReelSetData interpreterReelSetData = null;
            // As above, an unknown reel set gives null rather than an empty list.
            if (!_interpreterReelSetData_Lookup.TryGetValue(iReelSetId, out interpreterReelSetData))
            {
                return null;
            }

            return interpreterReelSetData.GetAllWildSymbols();
        }

        //-----------------------------------------------------------
        // Overrides
        //-----------------------------------------------------------

        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder();

            // This reads the property, so the printed TotalWinAmount already includes FeatureWin.
            strBuilder.Append(string.Format("<color=#FF0000>[InterpreterSpinData]:</color> TotalWinAmount={0}, FeatureWin={1}, IsSpinFreeSpin={2}\n", TotalWinAmount, FeatureWin, IsFreeSpinsSpin));

            if (_list_interpreterBonusData != null)
            {
                foreach (InterpreterBonusData interpreterBonusData in _list_interpreterBonusData)
                {
                    strBuilder.Append(interpreterBonusData.ToString());
                }
            }

            foreach (var reelSet in _interpreterReelSetData_Lookup.Values)
            {
                strBuilder.Append(reelSet.ToString());
            }

            return strBuilder.ToString();
        }
    }
}
