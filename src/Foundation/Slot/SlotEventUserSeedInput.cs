/*
 * Passes a seed entered by the user as a USER_SEED_INPUT event. The seed stays settable after
 * construction.
 */
using RENNOTIA.Foundation.SD;

namespace RENNOTIA.Foundation.Slot
{
    public class SlotEventUserSeedInput : SlotEvent
    {
        public SlotEventUserSeedInput(Seed userSeed)
        {
            eventType = SlotEventTypes.USER_SEED_INPUT;
            UserSeed = userSeed;
        }

        public RENNOTIA.Foundation.SD.Seed UserSeed
        {
            get;
            set;
        }
    }
}
