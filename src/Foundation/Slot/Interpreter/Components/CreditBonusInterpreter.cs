/*
 * Tracks the pay of credit bonus frames (frame type 6), after the inherited trigger check has run
 * on each one. TotalPay holds the value from the last interpreted frame and goes back to 0 on a
 * spin reset or a sequence clear.
 */
namespace RENNOTIA.Foundation.Slot.Interpreter.Components
{
    public class CreditBonusInterpreter : TriggerableComponentInterpreter<InterpreterSpinData>
    {
        public CreditBonusInterpreter()
        {
        }

        public long TotalPay { get; private set; }

        protected override void InterpretFrame(Frame frame, InterpreterSpinData interpreterData)
        {
            // Calling the base first makes the trigger check in FrameInterpreters run before the
            // pay is captured.
            base.InterpretFrame(frame, interpreterData);

            TotalPay = frame.TotalPay;
        }

        public override void ClearFrameSequenceData(bool bClearFrameSequenceGenerator = true)
        {
            base.ClearFrameSequenceData(bClearFrameSequenceGenerator);
            TotalPay = 0;
        }

        public override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            TotalPay = 0;
        }

        public override int FrameType()
        {
            return 6;
        }
    }
}
