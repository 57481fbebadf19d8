/*
 * Carries no data; listeners react to its REQUEST_PAYGLASS_RETURN_TO_GAME_EXTERNAL type alone.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class SlotEventRequestPayglassReturnToGameExternal : SlotEvent
    {
        public SlotEventRequestPayglassReturnToGameExternal() : base()
        {
            eventType = SlotEventTypes.REQUEST_PAYGLASS_RETURN_TO_GAME_EXTERNAL;
        }
    }
}
