/*
 * Carries no data; listeners react to its REQUEST_PAYGLASS_INTERNAL type.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class SlotEventRequestPayglassInternal : SlotEvent
    {
        public SlotEventRequestPayglassInternal()
            : base()
        {
            eventType = SlotEventTypes.REQUEST_PAYGLASS_INTERNAL;
        }
    }
}
