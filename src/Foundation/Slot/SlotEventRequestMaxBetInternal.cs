/*
 * Carries no data; listeners react to its REQUEST_MAX_BET_INTERNAL type.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class SlotEventRequestMaxBetInternal : SlotEvent
    {
        public SlotEventRequestMaxBetInternal() : base()
        {
            eventType = SlotEventTypes.REQUEST_MAX_BET_INTERNAL;
        }
    }
}
