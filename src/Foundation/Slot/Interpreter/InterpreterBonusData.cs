/*
 * Holds the details of one bonus found in a spin: its ids, the reel set and symbol that trigger
 * it, the bonus reel set, and flags for symbol triggering, casino-driven play and player choice.
 * The two constructor flags are fixed once the object is built. The triggering-symbol list starts
 * empty, and SymbolInterpreter adds to it when the bonus is symbol-triggered and its
 * SymbolTriggerID matches the interpreted symbol. ToString produces colour-tagged debug text.
 */
using System.Collections.Generic;
using System.Text;

//-----------------------------------------------------------
// This Class is a container for the bonus data
//-----------------------------------------------------------

namespace RENNOTIA.Foundation.Slot.Interpreter
{
    public class InterpreterBonusData : IInterpreterData
    {
        /// <summary>
        /// The second argument is stored as IsCasinoDrivenBonusEnabled. Both flags have private
        /// setters, so they cannot change after construction.
        /// </summary>
        public InterpreterBonusData(bool bIsBonusTriggeredBySymbolsOnReelSets, bool bIsClientDrivenBonusEnabled)
        {
            IsTriggeredBySymbolsOnReelSets = bIsBonusTriggeredBySymbolsOnReelSets;
            IsCasinoDrivenBonusEnabled = bIsClientDrivenBonusEnabled;
            RequiresPlayerChoice = false;
            // The list is created here so that Clear and ToString can read it without a null
            // check, unless a caller assigns null through the public setter.
            SymbolsTriggeringBonus = new List<InterpreterSymbolData>();
        }
        //-----------------------------------------------------------
        // Properties
        //-----------------------------------------------------------

        public int BonusID { get; set; }
        public int ReelSetTriggerID { get; set; }
        public int BonusReelSetID { get; set; }
        public int SymbolTriggerID { get; set; }
        public bool IsTriggeredBySymbolsOnReelSets { get; private set; }
        public bool IsCasinoDrivenBonusEnabled { get; private set; }
        public bool RequiresPlayerChoice { get; set; }
        public List<InterpreterSymbolData> SymbolsTriggeringBonus { get; set; }

        //-----------------------------------------------------------
        // Member Methods
        //-----------------------------------------------------------

        public virtual void Clear()
        {
            // Only the triggering symbols are removed; the ids and flags keep their values.
            SymbolsTriggeringBonus.Clear();
        }

        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder();

            strBuilder.Append(string.Format("<color=#FF6500>[InterpreterBonusData]:</color> BonusID={0}, IsBonusTriggeredBySymbolsOnReelSets={1}, IsClientDrivenBonusEnabled={2}, RequiresTruePlayerChoice={3}, ",
                                            BonusID, IsTriggeredBySymbolsOnReelSets, IsCasinoDrivenBonusEnabled, RequiresPlayerChoice));
            strBuilder.Append(string.Format("ReelSetTriggerID={0}, SymbolTriggerID={1}, ", ReelSetTriggerID, SymbolTriggerID));

            if (SymbolsTriggeringBonus.Count > 0)
            {
                strBuilder.Append("\n<color=#ff7575>[TriggeringSymbols]:</color>\n");
                foreach (InterpreterSymbolData interpreterSymbolData in SymbolsTriggeringBonus)
                {
                    strBuilder.Append(interpreterSymbolData.ToString());
                }
            }
            else
            {
                // With no triggering symbols this newline is appended instead, so the text still
                // ends with a line break.
                strBuilder.Append("\n");
            }

            return strBuilder.ToString();
        }
    }
}
