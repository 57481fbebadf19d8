/*
 * Announces a special award amount as a SPECIAL_AWARD event. ToString wraps the amount in brackets
 * with the class name for logging.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class SlotEventSpecialAward : SlotEvent
    {
        public long awardAmount;

        public SlotEventSpecialAward(long awardAmount) : base()
        {
            eventType = SlotEventTypes.SPECIAL_AWARD;
            this.awardAmount = awardAmount;
        }

        public override string ToString()
        {
            return string.Format("[SlotEventSpecialAward: " + awardAmount + "]");
        }
    }
}
