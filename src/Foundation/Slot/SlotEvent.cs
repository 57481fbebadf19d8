/*
 * Defines the slot event base class and several event payloads. Each subclass constructor sets
 * eventType to its own SlotEventTypes value, so handlers can switch on eventType and then cast to
 * the matching subclass. The base constructor leaves eventType as NONE. The ToString overrides
 * format the fields for logging.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class SlotEvent
    {
        /// <summary>
        /// Public and writable, so the type tag stays correct only if no code changes it after
        /// construction.
        /// </summary>
        public SlotEventTypes eventType;

        public SlotEvent()
        {
            eventType = SlotEventTypes.NONE;
        }
    }

    public class SlotEventCashOut : SlotEvent
    {
        public long credits;
        public int denom;
        public bool bDreamWorld;
        public bool bLeaveMachine;

        public SlotEventCashOut(long creditsIn, int currentDenom, bool bDreamWorld, bool bLeaveMachine)
        {
            eventType = SlotEventTypes.CASH_OUT;
            credits = creditsIn;
            denom = currentDenom;
            this.bDreamWorld = bDreamWorld;
            this.bLeaveMachine = bLeaveMachine;
        }

        public override string ToString()
        {
            return string.Format("[SlotEventCashOut]: Credits: {0}, Denominations: {1}, Dream World: {2}, Leave Machine: {3}",
                credits.ToString(), denom.ToString(), bDreamWorld.ToString(), bLeaveMachine.ToString());
        }
    }

    public class SlotEventSlotSpecialEvent : SlotEvent
    {
        /// <summary>
        /// When the game should play the animation a special event announces (sent as eventData).
        /// </summary>
        public enum AnimPlayType
        {
            /// <summary>
            /// ASAP is the only member and has value 0.
            /// </summary>
            ASAP
        }

        public int specialEventID;
        public int eventData;       // Should be defined by the special event id used...

        public SlotEventSlotSpecialEvent(int specialEventID, int eventData)
        {
            eventType = SlotEventTypes.SLOT_SPECIAL_EVENT;
            this.specialEventID = specialEventID;
            this.eventData = eventData;
        }

        public override string ToString()
        {
            return string.Format("[SlotEventSlotSpecialEvent]: Special Event ID: {0}, EventData: {1}", 
                specialEventID.ToString(), eventData.ToString());
        }
    }

    public class SlotEventShowInsertMoney : SlotEvent
    {
        public long currentCreditsIn;
        public long maxCreditsIn;
        public int denom;
        public bool bDreamWorld;
        /// <summary>
        /// This shorter constructor fills in bDreamWorld as true and a maximum of 10000 credits;
        /// use the four-argument constructor to choose them.
        /// </summary>
        public SlotEventShowInsertMoney(long currentCredits, int denom)
        {
            eventType = SlotEventTypes.SHOW_INSERT_MONEY;
            currentCreditsIn = currentCredits;
            this.denom = denom;
            this.bDreamWorld = true;
            this.maxCreditsIn = 10000;
        }
        public SlotEventShowInsertMoney(long currentCredits, int denom, bool bDreamWorld, long maxCredits)
        {
            eventType = SlotEventTypes.SHOW_INSERT_MONEY;
            currentCreditsIn = currentCredits;
            this.maxCreditsIn = maxCredits;
            this.denom = denom;
            this.bDreamWorld = bDreamWorld;
        }

        public override string ToString()
        {
            return string.Format("[SlotEventShowInsertMoney]: Credits In: {0}, Max Credits In: {1}, Dream World: {2}, Denomination: {3}",
                currentCreditsIn.ToString(), maxCreditsIn.ToString(), bDreamWorld.ToString(), denom.ToString());
        }
    }

    /// <summary>
    /// Has no ToString override, so logging it prints only the type name.
    /// </summary>
    public class SlotEventStartTutorial : SlotEvent
    {
        public FirstTimeTutorialTypes tutorialType;

        public SlotEventStartTutorial(FirstTimeTutorialTypes type)
        {
            eventType = SlotEventTypes.START_TUTORIAL;
            tutorialType = type;
        }
    }

    /// <summary>
    /// Carries only the game type and, like the tutorial event, has no ToString override, so
    /// logging it prints only the type name.
    /// </summary>
    public class SlotEventShowStats : SlotEvent
    {
        public int gameType;

        public SlotEventShowStats(int gameType)
        {
            eventType = SlotEventTypes.SHOW_STATS;
            this.gameType = gameType;
        }
    }

}
