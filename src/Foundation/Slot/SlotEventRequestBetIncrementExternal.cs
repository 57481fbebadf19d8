/*
 * Carries no data; listeners react to its REQUEST_BET_INCREMENT_EXTERNAL type alone.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class SlotEventRequestBetIncrementExternal : SlotEvent
    {
        public SlotEventRequestBetIncrementExternal()
            : base()
        {
            eventType = SlotEventTypes.REQUEST_BET_INCREMENT_EXTERNAL;
        }
    }
}
