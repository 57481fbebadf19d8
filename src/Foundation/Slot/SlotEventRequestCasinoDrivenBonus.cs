/*
 * Asks for a casino-driven bonus round of a given kind, tagged REQUEST_CASINO_DRIVEN_BONUS. The
 * kind is fixed at construction because the Type setter is private.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class SlotEventRequestCasinoDrivenBonus : SlotEvent
    {
        // Fields
        private BonusType _bonusType;

        public SlotEventRequestCasinoDrivenBonus(BonusType bonusType)
        {
            eventType = SlotEventTypes.REQUEST_CASINO_DRIVEN_BONUS;
            Type = bonusType;
        }

        // the bonus requested
        public BonusType Type
        {
            get { return _bonusType; }
            private set { _bonusType = value; }
        }

        public enum BonusType
        {
            NONE,
            WILD_SYMBOLS,
            BONUS_SYMBOLS
        }
    }
}
