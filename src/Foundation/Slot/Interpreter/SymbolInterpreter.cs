/*
 * Interprets one symbol id. After the base frame interpretation, it adds the symbol data to every
 * bonus in the supplied list that is symbol-triggered and whose SymbolTriggerID equals this id.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Interpreter
{
    public class SymbolInterpreter : Interpreter<InterpreterSymbolData>
    {
        readonly int _iSymbolId;

        public SymbolInterpreter(int iSymbolId)
        {
            _iSymbolId = iSymbolId;
        }

        protected virtual int SymbolId { get { return _iSymbolId; } }
        protected virtual List<InterpreterBonusData> BonusData { get; private set; }

        public override void ClearFrameSequenceData(bool bClearFrameSequenceGenerator = true)
        {
        }

        public virtual void SetRelevantBonusData(List<InterpreterBonusData> interpreterBonusData)
        {
            // Only the list reference is kept; passing null turns off bonus matching.
            BonusData = interpreterBonusData;
        }

        public override void InterpretFrames(List<Frame> frames, InterpreterSymbolData interpreterData)
        {
			base.InterpretFrames(frames, interpreterData);            
			if (BonusData != null)
			{
				foreach (InterpreterBonusData interpreterBonusData in BonusData)
				{
					if ( interpreterBonusData.IsTriggeredBySymbolsOnReelSets
					  && interpreterBonusData.SymbolTriggerID == SymbolId)
					{
						// There is no duplicate check, so interpreting the same data twice adds it
						// twice until InterpreterBonusData.Clear empties the list.
						interpreterBonusData.SymbolsTriggeringBonus.Add(interpreterData);
					}
				}
			}
        }
    }
}
