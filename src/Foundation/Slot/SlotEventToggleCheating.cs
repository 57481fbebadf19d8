/*
 * Carries an on/off flag under the TOGGLE_CHEATING event type for listeners to apply.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class SlotEventToggleCheating : SlotEvent
    {
        public bool bIsCheating;

        public SlotEventToggleCheating(bool bIsCheating)
            : base()
        {
            eventType = SlotEventTypes.TOGGLE_CHEATING;
            this.bIsCheating = bIsCheating;
        }
    }
}
