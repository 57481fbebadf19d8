/*
 * Carries no data; listeners react to its REQUEST_BET_INCREMENT_INTERNAL type alone.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class SlotEventRequestBetIncrementInternal : SlotEvent
    {
        public SlotEventRequestBetIncrementInternal()
            : base()
        {
            eventType = SlotEventTypes.REQUEST_BET_INCREMENT_INTERNAL;
        }
    }
}
