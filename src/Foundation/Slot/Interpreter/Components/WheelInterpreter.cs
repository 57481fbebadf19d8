/*
 * Captures the wheel prizes and the stop position from wheel frames (frame type 4), after the
 * inherited trigger check, and picks the prize at that stop. A WheelStop of -1 with null prizes
 * means there is no wheel result, and spin resets and sequence clears return to that state.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Interpreter.Components
{
    public class WheelInterpreter : TriggerableComponentInterpreter<InterpreterSpinData>
    {
        public WheelInterpreter()
        {
            WheelStop = -1;
            Prizes = null;
        }

        public List<PhantomWheelPrize> Prizes { get; private set; }

        public PhantomWheelPrize Prize { get; private set; }

        public int WheelStop { get; private set; }

        protected override void InterpretFrame(Frame frame, InterpreterSpinData interpreterData)
        {
            base.InterpretFrame(frame, interpreterData);
            if (frame is WheelFrame)
            {
                WheelFrame wheelFrame = frame as WheelFrame;
                Prizes = wheelFrame.Prizes;
                WheelStop = wheelFrame.WheelStop;
                // If the frame has no prize list, Prize keeps whatever value it held before.
                if (Prizes != null)
                {
                    // WheelStop indexes Prizes directly: with eight prizes and stop 3 the fourth
                    // entry is chosen, and a stop outside the list throws
                    // ArgumentOutOfRangeException.
                    Prize = Prizes[WheelStop];
                }
            }
        }

        public override void ClearFrameSequenceData(bool bClearFrameSequenceGenerator = true)
        {
            base.ClearFrameSequenceData(bClearFrameSequenceGenerator);
            WheelStop = -1;
            Prizes = null;
            Prize = null;
        }

        public override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            WheelStop = -1;
            Prizes = null;
            Prize = null;
        }

        public override int FrameType()
        {
            return 4;
        }
    }
}
