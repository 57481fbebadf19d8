namespace RENNOTIA.Foundation.Slot.Hydra
{
    /// <summary>
    /// The simplest interaction type.
    /// This will broadcast the event it has been instantiated with when the interaction occurs.
    /// For complex actions, either have the broadcast event have handling code, or use another interaction type.
    /// </summary>
    public class BroadcastInteraction : IInteraction
    {
        /// <summary>
        /// The same event instance is broadcast on every interaction.
        /// </summary>
        private SlotEvent slotEvent;

        /// <summary>
        /// Constructor that needs an event for broadcasting.
        /// </summary>
        public BroadcastInteraction(SlotEvent slotEvent_ToBroadcast)
        {
            this.slotEvent = slotEvent_ToBroadcast;
        }

        /// <summary>
        /// Invokes an interaction.
        /// </summary>
        public void Interact()
        {
            SlotEventDispatcher.Broadcast(this.slotEvent);
        }
    } 
}
