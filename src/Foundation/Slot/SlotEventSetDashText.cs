namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// This event ought to set the Dashboard Text Display to whatever the
    /// player is supposed to see. Instead it sets the score (win) display.
    /// </summary>
    public class SlotEventSetDashText : SlotEvent
    {
        public string str_DashText;

        public SlotEventSetDashText(string stringTextInput) : base()
        {
            eventType = SlotEventTypes.SET_DASH_TEXT;
            // The text is stored as given and may be null.
            str_DashText = stringTextInput;
        }
    }
}
