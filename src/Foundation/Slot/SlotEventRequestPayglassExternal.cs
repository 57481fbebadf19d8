/*
 * Carries no data; listeners react to its REQUEST_PAYGLASS_EXTERNAL type.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class SlotEventRequestPayglassExternal : SlotEvent
    {
        public SlotEventRequestPayglassExternal()
            : base()
        {
            eventType = SlotEventTypes.REQUEST_PAYGLASS_EXTERNAL;
        }
    }
}
