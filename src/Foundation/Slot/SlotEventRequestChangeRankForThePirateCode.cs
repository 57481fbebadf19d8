/*
 * Carries a rank value under the CHANGE_RANK_FOR_THE_PIRATE_CODE event type for listeners to
 * apply.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class SlotEventRequestChangeRankForThePirateCode : SlotEvent
    {
        public int rank;

        public SlotEventRequestChangeRankForThePirateCode(int rank)
            : base()
        {
            eventType = SlotEventTypes.CHANGE_RANK_FOR_THE_PIRATE_CODE;
            this.rank = rank;
        }
    }
}
