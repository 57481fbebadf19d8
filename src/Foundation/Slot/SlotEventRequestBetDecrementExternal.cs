/*
 * Carries no data; listeners react to its REQUEST_BET_DECREMENT_EXTERNAL type alone.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class SlotEventRequestBetDecrementExternal : SlotEvent
    {
        public SlotEventRequestBetDecrementExternal()
            : base()
        {
            eventType = SlotEventTypes.REQUEST_BET_DECREMENT_EXTERNAL;
        }
    }
}
