/*
 * Carries no data; listeners react to its REQUEST_REPEAT_BET_INTERNAL type.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class SlotEventRequestRepeatBetInternal : SlotEvent
    {
        public SlotEventRequestRepeatBetInternal() : base()
        {
            eventType = SlotEventTypes.REQUEST_REPEAT_BET_INTERNAL;
        }
    }
}
