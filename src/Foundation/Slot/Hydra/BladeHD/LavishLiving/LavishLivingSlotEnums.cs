/*
 * Defines integer constants that give the indices for a six-reel, four-row slot layout: symbols,
 * reel sets, transition substates, animation components, help pages, textures, sounds, screen
 * coordinates and info texts. Most groups are chained, with each constant equal to the previous
 * one plus one. Every group except the substates and the help values ends in a count that is one
 * past its last index, so the count equals the number of entries. Values in different groups
 * overlap freely, so an index has meaning only in the table or state it is used with. Because
 * these are const, each value is copied into calling code at compile time, so changing one means
 * recompiling every user.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.LavishLiving
{
    
    /// <summary>
    /// These IL2CPP options turn off the generated null, array-bounds and divide-by-zero checks for
    /// this class, which holds nothing but constants.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class LavishLivingSlotEnums
    {
        /// <summary>
        /// Symbol ids run from 0 to 11 with no gaps, and SYM_COUNT is 12, one past
        /// SYM_BONUS_ELEPHANT, so it matches the number of symbols and can size per-symbol arrays.
        /// </summary>
        public const int SYM_WILD = 0;
        public const int SYM_LION = 1;
        public const int SYM_MONKEY = 2;
        public const int SYM_MASK = 3;
        public const int SYM_SHEILD = 4;
        public const int SYM_ACE = 5;
        public const int SYM_KING = 6;
        public const int SYM_QUEEN = 7;
        public const int SYM_JACK = 8;
        public const int SYM_TEN = 9;
        public const int SYM_NINE = 10;
        public const int SYM_BONUS_ELEPHANT = 11;
        public const int SYM_COUNT = 12;

        // Reel Sets
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        /// <summary>
        /// NUM_ROWS times NUM_REELS gives 24 cells, the same number as the MiniReel_SYM coordinate
        /// entries further down.
        /// </summary>
        public const int REEL_SET_COUNT = 2;
        // Number of Rows
        public const int NUM_ROWS = 4;
        //num reels
        public const int NUM_REELS = 6;

        /// <summary>
        /// Transition-in substates take 0 to 3 in the order of the chain, so moving a line changes
        /// which number each step gets.
        /// </summary>
        public const int SUBSTATE_TRANSIN_COUNTUP = 0;
        public const int SUBSTATE_TRANSIN_WAITING = SUBSTATE_TRANSIN_COUNTUP + 1;
        public const int SUBSTATE_TRANSIN_SHOW_FLASH = SUBSTATE_TRANSIN_WAITING + 1;
        public const int SUBSTATE_TRANSIN_FINISH = SUBSTATE_TRANSIN_SHOW_FLASH + 1;

        /// <summary>
        /// Transition-out substates start again at 0 and share values with the transition-in ones:
        /// SUBSTATE_TRANSOUT_SHOW_FLASH and SUBSTATE_TRANSIN_COUNTUP are both 0, so a substate
        /// value only makes sense within its own phase.
        /// </summary>
        public const int SUBSTATE_TRANSOUT_SHOW_FLASH = 0;
        public const int SUBSTATE_TRANSOUT_FINISH = SUBSTATE_TRANSOUT_SHOW_FLASH + 1;

        // Help Components
        public const int AECOMP_HELP_00 				= 0;
        /// <summary>
        /// The chain makes AECOMP_HELP_00 through AECOMP_HELP_05 equal 0 through 5, and inserting
        /// any entry shifts every later index along with AECOMP_COUNT.
        /// </summary>
        public const int AECOMP_HELP_01 				= AECOMP_HELP_00 + 1;
        public const int AECOMP_HELP_02 				= AECOMP_HELP_01 + 1;
        public const int AECOMP_HELP_03 				= AECOMP_HELP_02 + 1;
        public const int AECOMP_HELP_04 				= AECOMP_HELP_03 + 1;
        public const int AECOMP_HELP_05 				= AECOMP_HELP_04 + 1;
        public const int AECOMP_PLT_BACKGROUND			= AECOMP_HELP_05 + 1;
        public const int AECOMP_SYM_FS_ELEPHANT_ANIM 	= AECOMP_PLT_BACKGROUND + 1;
        public const int AECOMP_SYM_FS_HEART_ANIM 		= AECOMP_SYM_FS_ELEPHANT_ANIM + 1;
        public const int AECOMP_SYM_XX_ELEPHANT_HIT_ANIM = AECOMP_SYM_FS_HEART_ANIM + 1;
        public const int AECOMP_TRN_XX_FLASH 			= AECOMP_SYM_XX_ELEPHANT_HIT_ANIM + 1;
        public const int AECOMP_INF_XX_BE			    = AECOMP_TRN_XX_FLASH + 1;
        public const int AECOMP_FS_RETRIGGER			= AECOMP_INF_XX_BE + 1;
        public const int AECOMP_BONUS_GUARANTEE			= AECOMP_FS_RETRIGGER + 1;
        /// <summary>
        /// AECOMP_COUNT comes to 14, because AECOMP_PLT_BACKGROUND is 6 and the seven entries after
        /// it reach 13 at AECOMP_BONUS_GUARANTEE.
        /// </summary>
        public const int AECOMP_COUNT                   = AECOMP_BONUS_GUARANTEE+1;

        // Help/Paytable
        public const int HELP_CHART_COUNT = 5;
        /// <summary>
        /// These help values are written as literals rather than chained, so adding entries to
        /// other groups leaves them unchanged.
        /// </summary>
        public const int BONUS_FS_INTRO = 6;
        public const int BONUS_BOUNCE = 7;

        // Textures
        public const int TEXTURE_PLT_BG_WIN_STACK 		= 0;
        public const int TEXTURE_PLT_STACK_COVER 		= TEXTURE_PLT_BG_WIN_STACK + 1;
        public const int TEXTURE_FS_TOUCH_TO_START      = TEXTURE_PLT_STACK_COVER + 1;           
        /// <summary>
        /// TEXTURE_COUNT comes to 3, one past TEXTURE_FS_TOUCH_TO_START at 2.
        /// </summary>
        public const int TEXTURE_COUNT 					= TEXTURE_FS_TOUCH_TO_START + 1;	

        public const int SOUNDS_BE_transition					= 0;
        public const int SOUNDS_BullElephantILoop				= SOUNDS_BE_transition + 1;
        public const int SOUNDS_BullElephantIntro				= SOUNDS_BullElephantILoop + 1;
        public const int SOUNDS_BullElephantGameIntro			= SOUNDS_BullElephantIntro + 1;
        public const int SOUNDS_BoxingBell						= SOUNDS_BullElephantGameIntro + 1;
        /// <summary>
        /// SOUNDS_COUNT comes to 5, covering indices 0 to 4.
        /// </summary>
        public const int SOUNDS_COUNT							= SOUNDS_BoxingBell + 1;

        // Coordinates
        public const int COORDS_Coord_CEL_XX_Winstack                  = 0;
        public const int COORDS_Coord_MiniReelFrame                    = COORDS_Coord_CEL_XX_Winstack + 1;
        /// <summary>
        /// The six reel entries take indices 2 to 7, matching NUM_REELS in number.
        /// </summary>
        public const int COORDS_Coord_MiniReel_Reel1                   = COORDS_Coord_MiniReelFrame + 1;
        public const int COORDS_Coord_MiniReel_Reel2                   = COORDS_Coord_MiniReel_Reel1 + 1;
        public const int COORDS_Coord_MiniReel_Reel3                   = COORDS_Coord_MiniReel_Reel2 + 1;
        public const int COORDS_Coord_MiniReel_Reel4                   = COORDS_Coord_MiniReel_Reel3 + 1;
        public const int COORDS_Coord_MiniReel_Reel5                   = COORDS_Coord_MiniReel_Reel4 + 1;
        public const int COORDS_Coord_MiniReel_Reel6                   = COORDS_Coord_MiniReel_Reel5 + 1;
        /// <summary>
        /// The 24 symbol entries take indices 8 to 31, so SYMk sits at 7 plus k; for example,
        /// COORDS_Coord_MiniReel_SYM24 is 31 and COORDS_Coord_MiniReel_ScatterPay follows at 32.
        /// </summary>
        public const int COORDS_Coord_MiniReel_SYM1                    = COORDS_Coord_MiniReel_Reel6 + 1;
        public const int COORDS_Coord_MiniReel_SYM2                    = COORDS_Coord_MiniReel_SYM1 + 1;
        public const int COORDS_Coord_MiniReel_SYM3                    = COORDS_Coord_MiniReel_SYM2 + 1;
        public const int COORDS_Coord_MiniReel_SYM4                    = COORDS_Coord_MiniReel_SYM3 + 1;
        public const int COORDS_Coord_MiniReel_SYM5                    = COORDS_Coord_MiniReel_SYM4 + 1;
        public const int COORDS_Coord_MiniReel_SYM6                    = COORDS_Coord_MiniReel_SYM5 + 1;
        public const int COORDS_Coord_MiniReel_SYM7                    = COORDS_Coord_MiniReel_SYM6 + 1;
        public const int COORDS_Coord_MiniReel_SYM8                    = COORDS_Coord_MiniReel_SYM7 + 1;
        public const int COORDS_Coord_MiniReel_SYM9                    = COORDS_Coord_MiniReel_SYM8 + 1;
        public const int COORDS_Coord_MiniReel_SYM10                   = COORDS_Coord_MiniReel_SYM9 + 1;
        public const int COORDS_Coord_MiniReel_SYM11                   = COORDS_Coord_MiniReel_SYM10 + 1;
        public const int COORDS_Coord_MiniReel_SYM12                   = COORDS_Coord_MiniReel_SYM11 + 1;
        public const int COORDS_Coord_MiniReel_SYM13                   = COORDS_Coord_MiniReel_SYM12 + 1;
        public const int COORDS_Coord_MiniReel_SYM14                   = COORDS_Coord_MiniReel_SYM13 + 1;
        public const int COORDS_Coord_MiniReel_SYM15                   = COORDS_Coord_MiniReel_SYM14 + 1;
        public const int COORDS_Coord_MiniReel_SYM16                   = COORDS_Coord_MiniReel_SYM15 + 1;
        public const int COORDS_Coord_MiniReel_SYM17                   = COORDS_Coord_MiniReel_SYM16 + 1;
        public const int COORDS_Coord_MiniReel_SYM18                   = COORDS_Coord_MiniReel_SYM17 + 1;
        public const int COORDS_Coord_MiniReel_SYM19                   = COORDS_Coord_MiniReel_SYM18 + 1;
        public const int COORDS_Coord_MiniReel_SYM20                   = COORDS_Coord_MiniReel_SYM19 + 1;
        public const int COORDS_Coord_MiniReel_SYM21                   = COORDS_Coord_MiniReel_SYM20 + 1;
        public const int COORDS_Coord_MiniReel_SYM22                   = COORDS_Coord_MiniReel_SYM21 + 1;
        public const int COORDS_Coord_MiniReel_SYM23                   = COORDS_Coord_MiniReel_SYM22 + 1;
        public const int COORDS_Coord_MiniReel_SYM24                   = COORDS_Coord_MiniReel_SYM23 + 1;
        public const int COORDS_Coord_MiniReel_ScatterPay              = COORDS_Coord_MiniReel_SYM24 + 1;
        public const int COORDS_Coord_MiniReel_ScatterPay_Tally        = COORDS_Coord_MiniReel_ScatterPay + 1;
        public const int COORDS_Coord_Winstack_PaysTally               = COORDS_Coord_MiniReel_ScatterPay_Tally + 1;
        public const int COORDS_Coord_Winstack_Pays                    = COORDS_Coord_Winstack_PaysTally + 1;
        /// <summary>
        /// Winstack_MiniSYM1 through Winstack_MiniSYM6 take indices 36 to 41, so MiniSYMk is 35
        /// plus k.
        /// </summary>
        public const int COORDS_Coord_Winstack_MiniSYM1                = COORDS_Coord_Winstack_Pays + 1;
        public const int COORDS_Coord_Winstack_MiniSYM2                = COORDS_Coord_Winstack_MiniSYM1 + 1;
        public const int COORDS_Coord_Winstack_MiniSYM3                = COORDS_Coord_Winstack_MiniSYM2 + 1;
        public const int COORDS_Coord_Winstack_MiniSYM4                = COORDS_Coord_Winstack_MiniSYM3 + 1;
        public const int COORDS_Coord_Winstack_MiniSYM5                = COORDS_Coord_Winstack_MiniSYM4 + 1;
        public const int COORDS_Coord_Winstack_MiniSYM6                = COORDS_Coord_Winstack_MiniSYM5 + 1;
        public const int COORDS_Coord_Winstack_FreeSpinsText           = COORDS_Coord_Winstack_MiniSYM6 + 1;
        public const int COORDS_Coord_Winstack_BonusTriggered          = COORDS_Coord_Winstack_FreeSpinsText + 1;
        public const int COORDS_Coord_Winstack_TouchToStart            = COORDS_Coord_Winstack_BonusTriggered + 1;
        /// <summary>
        /// The FRM_XX entries are listed from 05 down to 00, so their values rise as the suffix
        /// falls: FRM_XX_05 is 45 and FRM_XX_00 is 50, so FRM_XX_k is 50 minus k, and any loop over
        /// suffixes must count in that direction.
        /// </summary>
        public const int COORDS_FRM_XX_05                              = COORDS_Coord_Winstack_TouchToStart + 1;
        public const int COORDS_FRM_XX_04                              = COORDS_FRM_XX_05 + 1;
        public const int COORDS_FRM_XX_03                              = COORDS_FRM_XX_04 + 1;
        public const int COORDS_FRM_XX_02                              = COORDS_FRM_XX_03 + 1;
        public const int COORDS_FRM_XX_01                              = COORDS_FRM_XX_02 + 1;
        public const int COORDS_FRM_XX_00                              = COORDS_FRM_XX_01 + 1;
        public const int COORDS_Symbol_Rect                            = COORDS_FRM_XX_00  + 1;
        public const int COORDS_Coord_Winstack_FS_Tally                = COORDS_Symbol_Rect + 1;
        /// <summary>
        /// The mini-reel frame rects use the same reversed order: Rect_05 is 53 and Rect_00 is 58,
        /// so Rect_k is 58 minus k.
        /// </summary>
        public const int COORDS_CEL_MiniReelFrame_Rect_05              = COORDS_Coord_Winstack_FS_Tally + 1;
        public const int COORDS_CEL_MiniReelFrame_Rect_04              = COORDS_CEL_MiniReelFrame_Rect_05 + 1;
        public const int COORDS_CEL_MiniReelFrame_Rect_03              = COORDS_CEL_MiniReelFrame_Rect_04 + 1;
        public const int COORDS_CEL_MiniReelFrame_Rect_02              = COORDS_CEL_MiniReelFrame_Rect_03 + 1;
        public const int COORDS_CEL_MiniReelFrame_Rect_01              = COORDS_CEL_MiniReelFrame_Rect_02 + 1;
        public const int COORDS_CEL_MiniReelFrame_Rect_00              = COORDS_CEL_MiniReelFrame_Rect_01 + 1;
        public const int COORDS_Retrigger_Tally_Rect                   = COORDS_CEL_MiniReelFrame_Rect_00 + 1;
        /// <summary>
        /// COORDS_COUNT comes to 60, one past COORDS_Retrigger_Tally_Rect at 59, and it grows by
        /// one for each coordinate inserted anywhere above it.
        /// </summary>
        public const int COORDS_COUNT								   = COORDS_Retrigger_Tally_Rect + 1;

        public const int INF_LOGO               = 0;
        public const int INF_BONUS              = INF_LOGO + 1;
        public const int INF_FS                 = INF_BONUS + 1;
        /// <summary>
        /// INF_LOGO, INF_BONUS and INF_FS are 0 to 2, so INFO_TEXT_COUNT is 3.
        /// </summary>
        public const int INFO_TEXT_COUNT        = INF_FS + 1;
    }
}
