/*
 * Captures the prize list and the total pay from pick'em frames (frame type 5), after the
 * inherited trigger check. Both values stay set until a spin reset or a sequence clear sets them
 * back to null and 0.
 */
namespace RENNOTIA.Foundation.Slot.Interpreter.Components
{
    public class PickemBonusInterpreter : TriggerableComponentInterpreter<InterpreterSpinData>
    {
        public PickemBonusInterpreter()
        {
        }

        public PhantomPickemPrizeList Prizes { get; private set; }

        public long TotalPay { get; private set; }

        protected override void InterpretFrame(Frame frame, InterpreterSpinData interpreterData)
        {
            base.InterpretFrame(frame, interpreterData);

            // A type-5 frame that is not a PickemFrame still goes through the trigger check but
            // leaves the previous values in place.
            if (frame is PickemFrame)
            {
                Prizes = (frame as PickemFrame).Prizes;
                TotalPay = frame.TotalPay;
            }
        }

        public override void ClearFrameSequenceData(bool bClearFrameSequenceGenerator = true)
        {
            base.ClearFrameSequenceData(bClearFrameSequenceGenerator);
            Prizes = null;
            TotalPay = 0;
        }

        public override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            Prizes = null;
            TotalPay = 0;
        }

        public override int FrameType()
        {
            return 5;
        }
    }
}
