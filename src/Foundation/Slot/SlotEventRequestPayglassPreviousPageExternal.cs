/*
 * Carries no data; listeners react to its REQUEST_PAYGLASS_PREVIOUS_PAGE_EXTERNAL type alone.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class SlotEventRequestPayglassPreviousPageExternal : SlotEvent
    {
        public SlotEventRequestPayglassPreviousPageExternal()   : base()
        {
            eventType = SlotEventTypes.REQUEST_PAYGLASS_PREVIOUS_PAGE_EXTERNAL;
        }
    }
}
