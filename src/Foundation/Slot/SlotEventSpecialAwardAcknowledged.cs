namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// This event is sent to the slot when the user has acknowledged that they
    /// know they hit a special award.
    /// </summary>
    public class SlotEventSpecialAwardAcknowledged : SlotEvent
    {
        /// <summary>
        /// It carries no payload. The slot must already hold the pending award it refers to.
        /// </summary>
        public SlotEventSpecialAwardAcknowledged() : base()
        {
            eventType = SlotEventTypes.SPECIAL_AWARD_ACKNOWLEDGED;
        }
    }
}
