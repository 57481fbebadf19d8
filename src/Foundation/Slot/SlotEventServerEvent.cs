namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// From client to server, this event is sent in the following situations:
    ///  * A bet has finished and is accepted
    ///  * We are starting a new game
    ///  * Start the game
    ///  * End the game
    ///  * When the SlotGame is initialized
    /// </summary>
    public class SlotEventServerEvent : SlotEvent
    {
        public ServerEventType serverEvent;

        public string error;

        public SlotEventServerEvent(ServerEventType eType) : base()
        {
            eventType = SlotEventTypes.SERVER_EVENT;
            // Carries an empty error string rather than null, so receivers can test Length without
            // a null check.
            serverEvent = eType;
            error = string.Empty;
        }

        public SlotEventServerEvent(ServerEventType eType, string error) : base()
        {
            eventType = SlotEventTypes.SERVER_EVENT;
            serverEvent = eType;
            // The error is stored as given and may be null.
            this.error = error;
        }
    }
}
