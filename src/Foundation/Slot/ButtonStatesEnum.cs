namespace RENNOTIA.Foundation.Slot
{

    /// <summary>
    /// Button event ids as ButtonEvent.eventID carries them (the ButtonEventsEnum values).
    /// </summary>
    public static class EventId
    {
        public const int BUTTON_RELEASED = ButtonEventsEnum.RELEASED;
    }

    /// <summary>
    /// Event ids start at 0. COUNT is the number of events, so it can size an array.
    /// </summary>
    public class ButtonEventsEnum 
    {
        public const int PRESSED = 0;
        public const int RELEASED = 1;
        public const int MOUSED_OVER = 2;
        public const int COUNT = 3;
    }

    /// <summary>
    /// State ids start at 0. COUNT must stay one more than the last state.
    /// </summary>
    public class ButtonStatesEnum
    {
	    // Base game
	    public const int BASE = 0;

	    // Mouse over
	    public const int MOUSED_OVER = 1;

	    // On mouse clicked
	    public const int ON_CLICKED = 2;

	    // Disabled
	    public const int DISABLED = 3;


	    public const int COUNT = 4;
    }

}
