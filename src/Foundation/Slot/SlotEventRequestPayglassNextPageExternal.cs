/*
 * Carries no data; listeners react to its REQUEST_PAYGLASS_NEXT_PAGE_EXTERNAL type alone.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class SlotEventRequestPayglassNextPageExternal : SlotEvent
    {
        public SlotEventRequestPayglassNextPageExternal() : base()
        {
            eventType = SlotEventTypes.REQUEST_PAYGLASS_NEXT_PAGE_EXTERNAL;
        }
    }
}
