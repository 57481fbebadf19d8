/*
 * Carries no data; listeners react to its REQUEST_MAX_BET_EXTERNAL type.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class SlotEventRequestMaxBetExternal : SlotEvent
    {
        public SlotEventRequestMaxBetExternal() : base()
        {
            eventType = SlotEventTypes.REQUEST_MAX_BET_EXTERNAL;
        }
    }
}
