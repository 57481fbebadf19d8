/*
 * Carries no data; listeners react to its REQUEST_LINE_INCREMENT_EXTERNAL type alone.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class SlotEventRequestLineIncrementExternal : SlotEvent
    {
        public SlotEventRequestLineIncrementExternal()
            : base()
        {
            eventType = SlotEventTypes.REQUEST_LINE_INCREMENT_EXTERNAL;
        }
    }
}
