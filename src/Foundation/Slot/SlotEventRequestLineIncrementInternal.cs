/*
 * Carries no data; listeners react to its REQUEST_LINE_INCREMENT_INTERNAL type alone.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class SlotEventRequestLineIncrementInternal : SlotEvent
    {
        public SlotEventRequestLineIncrementInternal()
            : base()
        {
            eventType = SlotEventTypes.REQUEST_LINE_INCREMENT_INTERNAL;
        }
    }
}
