/*
 * Carries no data; listeners react to its REQUEST_REPEAT_BET_EXTERNAL type.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class SlotEventRequestRepeatBetExternal : SlotEvent
    {
        public SlotEventRequestRepeatBetExternal() : base()
        {
            eventType = SlotEventTypes.REQUEST_REPEAT_BET_EXTERNAL;
        }
    }
}
