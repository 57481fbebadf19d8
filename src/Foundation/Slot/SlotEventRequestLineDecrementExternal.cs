/*
 * Carries no data; listeners react to its REQUEST_LINE_DECREMENT_EXTERNAL type alone.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class SlotEventRequestLineDecrementExternal : SlotEvent
    {
        public SlotEventRequestLineDecrementExternal()
            : base()
        {
            eventType = SlotEventTypes.REQUEST_LINE_DECREMENT_EXTERNAL;
        }
    }
}
