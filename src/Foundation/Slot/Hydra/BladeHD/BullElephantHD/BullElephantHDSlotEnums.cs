/*
 * Integer constants for a six-reel, four-row slot game: symbol ids, reel-set selectors, grid size,
 * transition substates, and index tables for animation components, textures, sounds, screen
 * coordinates and info texts. The class holds no state, so other code reads these values as array
 * indices or switch cases. Most groups start at zero and end with a count one past their last
 * index, so that count can size an array indexed by the group's members.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.BullElephantHD
{
    using Unity.IL2CPP.CompilerServices;

    /// <summary>
    /// These IL2CPP options switch off null, array-bounds and divide-by-zero checks for this
    /// class's members, and the class holds only constants.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class BullElephantHDSlotEnums
    {
        /// <summary>
        /// Symbol ids run from 0 (wild) to 11 (bonus elephant), so SYM_COUNT of 12 is the number of
        /// distinct symbols and fits as a per-symbol table length.
        /// </summary>
        public const int SYM_WILD = 0x00;
        public const int SYM_LION = 0x01;
        public const int SYM_MONKEY = 0x02;
        public const int SYM_MASK = 0x03;
        public const int SYM_SHEILD = 0x04;
        public const int SYM_ACE = 0x05;
        public const int SYM_KING = 0x06;
        public const int SYM_QUEEN = 0x07;
        public const int SYM_JACK = 0x08;
        public const int SYM_TEN = 0x09;
        public const int SYM_NINE = 0x0A;
        public const int SYM_BONUS_ELEPHANT = 0x0B;
        public const int SYM_COUNT = 0x0C;

        /// <summary>
        /// Selects between the base-game reel strips and the free-spin strips; REEL_SET_COUNT of 2
        /// sizes any per-set array.
        /// </summary>
        public const int REEL_SET_MAIN = 0x00;
        public const int REEL_SET_FREE = 0x01;
        public const int REEL_SET_COUNT = 0x02;

        /// <summary>
        /// Six reels of four rows give 24 visible cells, the same number as the MiniReel_SYM1 to
        /// SYM24 coordinates below, and six matches the MiniReel_Reel1 to Reel6 entries.
        /// </summary>
        public const int NUM_ROWS = 0x04;
        public const int NUM_REELS = 0x06;

        //StateTransitionIn enums
        public const int SUBSTATE_TRANSIN_COUNTUP = 0;
        /// <summary>
        /// The transition-in and transition-out substates both start at 0, so a substate value
        /// means something only inside the state that owns it.
        /// </summary>
        public const int SUBSTATE_TRANSIN_WAITING = 1;
        public const int SUBSTATE_TRANSIN_SHOW_FLASH = 2;
        public const int SUBSTATE_TRANSIN_FINISH = 3;

        //StateTransitionOut enums
        public const int SUBSTATE_TRANSOUT_SHOW_FLASH = 0;
        public const int SUBSTATE_TRANSOUT_FINISH = 1;

        /// <summary>
        /// Animation component indices run 0 to 13, giving AECOMP_COUNT of 14.
        /// </summary>
        public const int AECOMP_HELP_00 = 0x00;
        public const int AECOMP_HELP_01 = 0x01;
        public const int AECOMP_HELP_02 = 0x02;
        public const int AECOMP_HELP_03 = 0x03;
        public const int AECOMP_HELP_04 = 0x04;
        public const int AECOMP_HELP_05 = 0x05;
        public const int AECOMP_PLT_BACKGROUND = 0x06;
        public const int AECOMP_SYM_FS_ELEPHANT_ANIM = 0x07;
        public const int AECOMP_SYM_FS_HEART_ANIM = 0x08;
        public const int AECOMP_SYM_XX_ELEPHANT_HIT_ANIM = 0x09;
        public const int AECOMP_TRN_XX_FLASH = 0x0A;
        public const int AECOMP_INF_XX_BE = 0x0B;
        public const int AECOMP_FS_RETRIGGER = 0x0C;
        public const int AECOMP_BONUS_GUARANTEE = 0x0D;
        public const int AECOMP_COUNT = 0x0E;

        /// <summary>
        /// These values share numbers with other groups, for example 6 is also
        /// AECOMP_PLT_BACKGROUND, so they are not interchangeable with those indices.
        /// </summary>
        public const int HELP_CHART_COUNT = 0x05;
        public const int BONUS_FS_INTRO = 0x06;
        public const int BONUS_BOUNCE = 0x07;

        /// <summary>
        /// Texture indices 0 to 2; TEXTURE_COUNT of 3 sizes the texture table.
        /// </summary>
        public const int TEXTURE_PLT_BG_WIN_STACK = 0;
        public const int TEXTURE_PLT_STACK_COVER = 1;
        public const int TEXTURE_FS_TOUCH_TO_START = 2;
        public const int TEXTURE_COUNT = 3;
        /// <summary>
        /// Sound indices 0 to 4; SOUNDS_COUNT of 5 sizes the sound table.
        /// </summary>
        public const int SOUNDS_BE_transition = 0;
        public const int SOUNDS_BullElephantILoop = 1;
        public const int SOUNDS_BullElephantIntro = 2;
        public const int SOUNDS_BullElephantGameIntro = 3;
        public const int SOUNDS_BoxingBell = 4;
        public const int SOUNDS_COUNT = 5;

        /// <summary>
        /// All coordinate entries share one range, 0 to 59, so COORDS_COUNT of 60 sizes a single
        /// coordinate table.
        /// </summary>
        public const int COORDS_Coord_CEL_XX_Winstack = 0;
        public const int COORDS_Coord_MiniReelFrame = 1;
        public const int COORDS_Coord_MiniReel_Reel1 = 2;
        public const int COORDS_Coord_MiniReel_Reel2 = 3;
        public const int COORDS_Coord_MiniReel_Reel3 = 4;
        public const int COORDS_Coord_MiniReel_Reel4 = 5;
        public const int COORDS_Coord_MiniReel_Reel5 = 6;
        public const int COORDS_Coord_MiniReel_Reel6 = 7;
        /// <summary>
        /// MiniReel_SYMk sits at index 7 + k, so SYM1 is 8 and SYM24 is 31, which lets a cell
        /// number be turned into a coordinate index by addition.
        /// </summary>
        public const int COORDS_Coord_MiniReel_SYM1 = 8;
        public const int COORDS_Coord_MiniReel_SYM2 = 9;
        public const int COORDS_Coord_MiniReel_SYM3 = 10;
        public const int COORDS_Coord_MiniReel_SYM4 = 11;
        public const int COORDS_Coord_MiniReel_SYM5 = 12;
        public const int COORDS_Coord_MiniReel_SYM6 = 13;
        public const int COORDS_Coord_MiniReel_SYM7 = 14;
        public const int COORDS_Coord_MiniReel_SYM8 = 15;
        public const int COORDS_Coord_MiniReel_SYM9 = 16;
        public const int COORDS_Coord_MiniReel_SYM10 = 17;
        public const int COORDS_Coord_MiniReel_SYM11 = 18;
        public const int COORDS_Coord_MiniReel_SYM12 = 19;
        public const int COORDS_Coord_MiniReel_SYM13 = 20;
        public const int COORDS_Coord_MiniReel_SYM14 = 21;
        public const int COORDS_Coord_MiniReel_SYM15 = 22;
        public const int COORDS_Coord_MiniReel_SYM16 = 23;
        public const int COORDS_Coord_MiniReel_SYM17 = 24;
        public const int COORDS_Coord_MiniReel_SYM18 = 25;
        public const int COORDS_Coord_MiniReel_SYM19 = 26;
        public const int COORDS_Coord_MiniReel_SYM20 = 27;
        public const int COORDS_Coord_MiniReel_SYM21 = 28;
        public const int COORDS_Coord_MiniReel_SYM22 = 29;
        public const int COORDS_Coord_MiniReel_SYM23 = 30;
        public const int COORDS_Coord_MiniReel_SYM24 = 31;
        public const int COORDS_Coord_MiniReel_ScatterPay = 32;
        public const int COORDS_Coord_MiniReel_ScatterPay_Tally = 33;
        public const int COORDS_Coord_Winstack_PaysTally = 34;
        public const int COORDS_Coord_Winstack_Pays = 35;
        /// <summary>
        /// Winstack_MiniSYMk sits at index 35 + k, so MiniSYM1 is 36 and MiniSYM6 is 41.
        /// </summary>
        public const int COORDS_Coord_Winstack_MiniSYM1 = 36;
        public const int COORDS_Coord_Winstack_MiniSYM2 = 37;
        public const int COORDS_Coord_Winstack_MiniSYM3 = 38;
        public const int COORDS_Coord_Winstack_MiniSYM4 = 39;
        public const int COORDS_Coord_Winstack_MiniSYM5 = 40;
        public const int COORDS_Coord_Winstack_MiniSYM6 = 41;
        public const int COORDS_Coord_Winstack_FreeSpinsText = 42;
        public const int COORDS_Coord_Winstack_BonusTriggered = 43;
        public const int COORDS_Coord_Winstack_TouchToStart = 44;
        /// <summary>
        /// The suffix counts down as the index rises: FRM_XX_n is 50 - n, so FRM_XX_05 is 45 and
        /// FRM_XX_00 is 50; a loop over the suffix must subtract it from 50.
        /// </summary>
        public const int COORDS_FRM_XX_05 = 45;
        public const int COORDS_FRM_XX_04 = 46;
        public const int COORDS_FRM_XX_03 = 47;
        public const int COORDS_FRM_XX_02 = 48;
        public const int COORDS_FRM_XX_01 = 49;
        public const int COORDS_FRM_XX_00 = 50;
        public const int COORDS_Symbol_Rect = 51;
        public const int COORDS_Coord_Winstack_FS_Tally = 52;
        /// <summary>
        /// Same reversed layout: CEL_MiniReelFrame_Rect_n is 58 - n, so Rect_05 is 53 and Rect_00
        /// is 58.
        /// </summary>
        public const int COORDS_CEL_MiniReelFrame_Rect_05 = 53;
        public const int COORDS_CEL_MiniReelFrame_Rect_04 = 54;
        public const int COORDS_CEL_MiniReelFrame_Rect_03 = 55;
        public const int COORDS_CEL_MiniReelFrame_Rect_02 = 56;
        public const int COORDS_CEL_MiniReelFrame_Rect_01 = 57;
        public const int COORDS_CEL_MiniReelFrame_Rect_00 = 58;
        public const int COORDS_Retrigger_Tally_Rect = 59;
        public const int COORDS_COUNT = 60;

        /// <summary>
        /// Info text indices 0 to 2, with INFO_TEXT_COUNT of 3 as the table size.
        /// </summary>
        public const int INF_LOGO = 0;
        public const int INF_BONUS = 1;
        public const int INF_FS = 2;
        public const int INFO_TEXT_COUNT = 3;
    }
}
