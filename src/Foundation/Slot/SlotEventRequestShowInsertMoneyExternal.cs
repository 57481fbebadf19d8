/*
 * Carries no data; listeners react to its REQUEST_SHOW_INSERT_MONEY_EXTERNAL type alone.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class SlotEventRequestShowInsertMoneyExternal : SlotEvent
    {
        public SlotEventRequestShowInsertMoneyExternal() : base()
        {
            eventType = SlotEventTypes.REQUEST_SHOW_INSERT_MONEY_EXTERNAL;
        }
    }
}
