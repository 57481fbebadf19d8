/*
 * Named integer indexes for reel sets, celebration voice types, win types and coordinate slots;
 * each group ends with a COUNT constant equal to its number of entries.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class OriginalIPSlotEnums
    {
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_COUNT = 2;

        /// <summary>
        /// Voice types index the asset map's celebration voice sets; 5 is the default set used by
        /// the celebration setup.
        /// </summary>
        public const int VOICE_TYPE_CHARACTER_AMERICAN_FEMALE1 = 0;
        public const int VOICE_TYPE_CHARACTER_AMERICAN_MALE1 = 1;
        public const int VOICE_TYPE_CHARACTER_BRITISH_FEMALE1 = 2;
        public const int VOICE_TYPE_CHARACTER_BRITISH_MALE1 = 3;
        public const int VOICE_TYPE_CHARACTER_EPIC_MALE = 4;
        public const int VOICE_TYPE_CHARACTER_GAME_SHOW = 5;
        public const int VOICE_TYPE_CHARACTER_YOUNG_MALE = 6;
        public const int VOICE_TYPE_CHARACTER_COUNT = 7;

        public const int WIN_TYPE_GOOD = 0;
        public const int WIN_TYPE_EXCELLENT = 1;
        public const int WIN_TYPE_AMAZING = 2;
        public const int WIN_TYPE_INCREDIBLE = 3;
        public const int WIN_TYPE_COUNT = 4;

        public const int COORDS_Layer1 = 0;
        public const int COORDS_WinCelebrationText = 1;
        public const int COORDS_COUNT = 2;
    }
}
