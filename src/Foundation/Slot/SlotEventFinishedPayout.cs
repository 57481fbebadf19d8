/*
 * Marks the end of a payout as a FINISHED_PAYOUT event carrying the payout base fields, passing
 * null and false for the base's remaining arguments.
 */
using RENNOTIA.Foundation.Slot.Interpreter;

namespace RENNOTIA.Foundation.Slot
{
    public class SlotEventFinishedPayout : SlotEventPayout
    {
        public SlotEventFinishedPayout(int gameType, long credits, long betAmount, int denom, bool bDreamWorld, bool bDoingFreeSpins, bool bPaidForSpin, string sLastSeedUsed)
            : base(gameType, credits, betAmount, denom, bDreamWorld, bDoingFreeSpins, bPaidForSpin, sLastSeedUsed, null, false, (InterpreterSpinData)null)
        {
            eventType = SlotEventTypes.FINISHED_PAYOUT;
        }
    }
}
