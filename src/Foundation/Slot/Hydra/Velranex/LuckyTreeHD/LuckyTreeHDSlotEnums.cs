/*
 * Declares the integer IDs and counts the game uses to index its symbols, reel sets, bonus states,
 * pick-em symbols, prize types, reel layout, animation components and coordinate rects. Each group
 * is numbered without gaps, from 0 except the bonus states, which start at 1. Most groups end in a
 * COUNT one past the last ID, so a new entry takes the next number and the count rises with it.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.LuckyTreeHD
{
    [Il2CppSetOption (Option.NullChecks, false)]
    [Il2CppSetOption (Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption (Option.DivideByZeroChecks, false)]
    public class LuckyTreeHDSlotEnums
    {
        /// <summary>
        /// Symbol IDs run 0–12: the two wilds take 0 and 1 and the bonus symbol takes 12.
        /// </summary>
        public const int SYMBOL_WILD_DRAGON = 0;

        public const int SYMBOL_WILD_COIN = 1;

        public const int SYMBOL_FROG = 2;

        public const int SYMBOL_TURTLE = 3;

        public const int SYMBOL_FISH = 4;

        public const int SYMBOL_BAMBOO = 5;

        public const int SYMBOL_LOTUS = 6;

        public const int SYMBOL_ACE = 7;

        public const int SYMBOL_KING = 8;

        public const int SYMBOL_QUEEN = 9;

        public const int SYMBOL_JACK = 10;

        public const int SYMBOL_CAT = 11;

        public const int SYMBOL_BONUS_YIN_YANG = 12;

        /// <summary>
        /// This stays one past SYMBOL_BONUS_YIN_YANG; a new symbol would take 13 and raise this to
        /// 14.
        /// </summary>
        public const int SYMBOL_COUNT = 13;

        /// <summary>
        /// Reel sets 0 and 1 follow the order in which the math model's constructor registers the
        /// Main and Free reel keys.
        /// </summary>
        public const int REEL_SET_MAIN = 0;

        public const int REEL_SET_FREE = 1;

        public const int REEL_SET_COUNT = 2;

        /// <summary>
        /// Bonus state IDs start at 1, so no bonus state here uses 0.
        /// </summary>
        public const int BONUS_RANDOM_WILD_DROP = 1;

        public const int BONUS_PICKEM_SPHERES = 2;

        public const int BONUS_PICKEM_SPHERES_TRANSIN = 3;

        public const int BONUS_PICKEM_SPHERES_TRANSOUT = 4;

        public const int BONUS_PICKEM_SYMBOLS = 5;

        public const int BONUS_FREE_SPINS = 6;

        public const int BONUS_FREE_SPINS_RETRIGGER = 7;

        public const int BONUS_FREE_SPINS_TRANSIN = 8;

        public const int BONUS_FREE_SPINS_TRANSOUT = 9;

        /// <summary>
        /// Five pick-em symbols, 0–4, match the five rows the math model builds for its pick symbol
        /// pay table.
        /// </summary>
        public const int PICKEM_LUCKYCAT = 0;

        public const int PICKEM_PIG = 1;

        public const int PICKEM_MONKEY = 2;

        public const int PICKEM_TIGER = 3;

        public const int PICKEM_SNAKE = 4;

        public const int PICKEM_SYM_COUNT = 5;

        /// <summary>
        /// The math model adds sphere prizes with type 0 and symbol pick-em prizes with type 1,
        /// passed as AddPrize's second argument.
        /// </summary>
        public const int PICKEM_PRIZE_TYPE_PICKS = 0;

        public const int PICKEM_PRIZE_TYPE_SYMBOL = 1;

        public const int PICKEM_PRIZE_TYPE_COUNT = 2;

        /// <summary>
        /// Five reels by three rows gives the 15 visible positions, the size of the random wild
        /// mask the math model walks with idx % 5 as the reel.
        /// </summary>
        public const int NUM_REELS = 5;

        public const int NUM_VISIBLE_ROWS = 3;

        public const int NUM_PICK_SPHERES = 3;

        public const int NUM_VISIBLE_SLOT_SYMBOL_POSITIONS = 15;

        public const int PAYCHART_COUNT = 8;

        /// <summary>
        /// Component IDs 0–21 form one sequence that also holds the three SYM_ entries at 9–11, so
        /// AECOMP_COUNT_ARRAY counts those too.
        /// </summary>
        public const int AECOMP_BG_BACKGROUND = 0;

        public const int AECOMP_BO_BACKGROUND = 1;

        public const int AECOMP_FS_BACKGROUND = 2;

        public const int AECOMP_PAY_BACKGROUND = 3;

        public const int AECOMP_TRN_BO_ANIM_DOORCLOSE = 4;

        public const int AECOMP_TRN_BO_ANIM_DOOROPEN = 5;

        public const int AECOMP_TRN_BO_ANIM_DOORCLOSE_OPEN = 6;

        public const int AECOMP_TRN_BO_ANIM_PICKEM_BTN_OPEN = 7;

        public const int AECOMP_TRN_BO_ANIM_PICKEM_BTN_CLOSE = 8;

        public const int SYM_ANIM_FALLING_COIN = 9;

        public const int SYM_BG_ANIM_BONUS_YIN_YANG_WILD = 10;

        public const int SYM_FS_ANIM_BONUS_YIN_YANG_WILD = 11;

        public const int AECOMP_TRN_PLT_DOORCLOSED = 12;

        public const int AECOMP_CEL_CONGRATS = 13;

        public const int AECOMP_CEL_BIGWIN = 14;

        public const int AECOMP_CEL_PICKONE = 15;

        public const int AECOMP_CEL_MATCH_PICKEM = 16;

        public const int AECOMP_TREE = 17;

        public const int AECOMP_TRN_FS_FLOWERS = 18;

        public const int AECOMP_REEL_ANTICIPATION = 19;

        public const int AECOMP_RETRIGGER = 20;

        public const int AECOMP_BUTTON_BACK = 21;

        /// <summary>
        /// This stays one past AECOMP_BUTTON_BACK; a new component would take 22 and raise this to
        /// 23.
        /// </summary>
        public const int AECOMP_COUNT_ARRAY = 22;

        /// <summary>
        /// Coordinate rect IDs run 0–74 without gaps.
        /// </summary>
        public const int COORDS_Backgroundrect = 0;

        public const int COORDS_Symbolrectcopy = 1;

        public const int COORDS_FRM_FS_Reel1 = 2;

        public const int COORDS_FRM_FS_Reel2 = 3;

        public const int COORDS_FRM_FS_Reel3 = 4;

        public const int COORDS_FRM_FS_Reel4 = 5;

        public const int COORDS_FRM_FS_Reel5 = 6;

        public const int COORDS_FRM_BG_Reel1 = 7;

        public const int COORDS_FRM_BG_Reel2 = 8;

        public const int COORDS_FRM_BG_Reel3 = 9;

        public const int COORDS_FRM_BG_Reel4 = 10;

        public const int COORDS_FRM_BG_Reel5 = 11;

        /// <summary>
        /// Thirty pick-em symbol rects, 00 through 29, take IDs 12–41 in order.
        /// </summary>
        public const int COORDS_PickemSymbols_00 = 12;

        public const int COORDS_PickemSymbols_01 = 13;

        public const int COORDS_PickemSymbols_02 = 14;

        public const int COORDS_PickemSymbols_03 = 15;

        public const int COORDS_PickemSymbols_04 = 16;

        public const int COORDS_PickemSymbols_05 = 17;

        public const int COORDS_PickemSymbols_06 = 18;

        public const int COORDS_PickemSymbols_07 = 19;

        public const int COORDS_PickemSymbols_08 = 20;

        public const int COORDS_PickemSymbols_09 = 21;

        public const int COORDS_PickemSymbols_10 = 22;

        public const int COORDS_PickemSymbols_11 = 23;

        public const int COORDS_PickemSymbols_12 = 24;

        public const int COORDS_PickemSymbols_13 = 25;

        public const int COORDS_PickemSymbols_14 = 26;

        public const int COORDS_PickemSymbols_15 = 27;

        public const int COORDS_PickemSymbols_16 = 28;

        public const int COORDS_PickemSymbols_17 = 29;

        public const int COORDS_PickemSymbols_18 = 30;

        public const int COORDS_PickemSymbols_19 = 31;

        public const int COORDS_PickemSymbols_20 = 32;

        public const int COORDS_PickemSymbols_21 = 33;

        public const int COORDS_PickemSymbols_22 = 34;

        public const int COORDS_PickemSymbols_23 = 35;

        public const int COORDS_PickemSymbols_24 = 36;

        public const int COORDS_PickemSymbols_25 = 37;

        public const int COORDS_PickemSymbols_26 = 38;

        public const int COORDS_PickemSymbols_27 = 39;

        public const int COORDS_PickemSymbols_28 = 40;

        public const int COORDS_PickemSymbols_29 = 41;

        /// <summary>
        /// Point rects per pick animal: seven cat rects at 42–48 numbered upward, then six pig,
        /// five monkey, four tiger and three snake. Each of those later groups is numbered
        /// downward, so its Rect1 has the highest ID; for example, PigPointsRect1 is 54.
        /// </summary>
        public const int COORDS_CatPointsRect1 = 42;

        public const int COORDS_CatPointsRect2 = 43;

        public const int COORDS_CatPointsRect3 = 44;

        public const int COORDS_CatPointsRect4 = 45;

        public const int COORDS_CatPointsRect5 = 46;

        public const int COORDS_CatPointsRect6 = 47;

        public const int COORDS_CatPointsRect7 = 48;

        public const int COORDS_PigPointsRect6 = 49;

        public const int COORDS_PigPointsRect5 = 50;

        public const int COORDS_PigPointsRect4 = 51;

        public const int COORDS_PigPointsRect3 = 52;

        public const int COORDS_PigPointsRect2 = 53;

        public const int COORDS_PigPointsRect1 = 54;

        public const int COORDS_MonkeyPointsRect5 = 55;

        public const int COORDS_MonkeyPointsRect4 = 56;

        public const int COORDS_MonkeyPointsRect3 = 57;

        public const int COORDS_MonkeyPointsRect2 = 58;

        public const int COORDS_MonkeyPointsRect1 = 59;

        public const int COORDS_TigerPointsRect4 = 60;

        public const int COORDS_TigerPointsRect3 = 61;

        public const int COORDS_TigerPointsRect2 = 62;

        public const int COORDS_TigerPointsRect1 = 63;

        public const int COORDS_SnakePointsRect3 = 64;

        public const int COORDS_SnakePointsRect2 = 65;

        public const int COORDS_SnakePointsRect1 = 66;

        public const int COORDS_PicksPlayedRect = 67;

        public const int COORDS_PicksRemainingRect = 68;

        public const int COORDS_BO_BtnBack = 69;

        /// <summary>
        /// The bonus buttons also run downward: Btn3 is 70 and Btn1 is 72.
        /// </summary>
        public const int COORDS_BO_Btn3 = 70;

        public const int COORDS_BO_Btn2 = 71;

        public const int COORDS_BO_Btn1 = 72;

        public const int COORDS_BigwinRect = 73;

        public const int COORDS_CongratRect = 74;

        /// <summary>
        /// This stays one past COORDS_CongratRect; a new rect would take 75 and raise this to 76.
        /// </summary>
        public const int COORDS_COUNT = 75;
    }
}
