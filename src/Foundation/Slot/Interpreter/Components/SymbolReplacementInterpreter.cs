/*
 * Records the replacement symbol and its window positions from symbol replacement frames (frame
 * type 7), after the inherited trigger check. Neither ResetSpinBasedVariables nor
 * ClearFrameSequenceData clears these values; each one stays until the next SymbolReplacementFrame
 * overwrites it.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Interpreter.Components
{
    public class SymbolReplacementInterpreter : TriggerableComponentInterpreter<InterpreterSpinData>
    {
        public SymbolReplacementInterpreter()
        {
        }

        public int SymbolID { get; private set; }

        public List<SlotSymbolPosition> Positions { get; private set; }

        protected override void InterpretFrame(Frame frame, InterpreterSpinData interpreterData)
        {
            base.InterpretFrame(frame, interpreterData);

            // Type-7 frames that are not a SymbolReplacementFrame leave SymbolID and Positions
            // unchanged.
            if (frame is SymbolReplacementFrame)
            {
                SymbolReplacementFrame symbolReplacementFrame = frame as SymbolReplacementFrame;

                SymbolID = symbolReplacementFrame.SymbolID;
                Positions = symbolReplacementFrame.SymbolPositions;
            }
        }

        public override int FrameType()
        {
            return 7;
        }
    }
}
