/*
 * A reel set interpreter that runs the base steps and then changes two results. The reel set data
 * receives cloned line, scatter and pattern pays instead of shared references. The total win is
 * recomputed from those three lists instead of the frame's TotalPay. Anyway pays keep the
 * reference set by the base and are not counted in the recomputed total.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Interpreter
{
    internal class LegacyReelSetInterpreter : ReelSetInterpreter
    {

        public LegacyReelSetInterpreter(int iReelSetId)
            : base(iReelSetId)
        {
        }

        protected override void SetMathModelDefinedPays(Frame frame, InterpreterReelSetData interpreterReelSetData)
        {
            // The base call returns early for frames of other reel sets, but the lines below still
            // run and use whatever pay lists were stored last.
            base.SetMathModelDefinedPays(frame, interpreterReelSetData);
            if (interpreterReelSetData != null)
            {
                interpreterReelSetData.LinePays = ClonePays(LinePays);
                interpreterReelSetData.ScatterPays = ClonePays(ScatterPays);
                interpreterReelSetData.PatternPays = ClonePays(PatternPays);
            }
        }

        protected override void SetTotalWinAmount(Frame frame, InterpreterReelSetData interpreterReelSetData)
        {
            base.SetTotalWinAmount(frame, interpreterReelSetData);
            if (interpreterReelSetData != null)
            {
                // Resetting to 0 discards the frame TotalPay that the base method just stored.
                TotalWinAmount = 0;

                TotalWinAmount += GetWinAmount(LinePays);
                TotalWinAmount += GetWinAmount(ScatterPays);
                TotalWinAmount += GetWinAmount(PatternPays);

                // This overwrites the value the base method wrote, using the summed pays
                // multiplied by BetPerLine.
                interpreterReelSetData.TotalWinAmount = TotalWinAmount * BetPerLine;
            }
        }

        protected virtual long GetWinAmount(List<HydraPhantomPay> pay_Lines)
        {
            long lWinAmount = 0;
            if (pay_Lines != null)
            {
                foreach (HydraPhantomPay pay in pay_Lines)
                {
                    // Example: pays (10 × 2) and (5 × 1) add up to 25, which SetTotalWinAmount
                    // then multiplies by BetPerLine.
                    lWinAmount += (pay.pay * pay.multiplier);
                }
            }

            return lWinAmount;
        }

    }
}
