/*
 * Integer constants for this slot: symbol IDs, reel-set indices, the reel count, bonus state IDs,
 * and indices into the layer and coordinate tables. Symbols, reel sets, layers and coordinates
 * each number their entries from 0 with no gaps, and each ends with a COUNT constant one past the
 * highest value, which can serve as an array length. Inside several groups the numbers run in an
 * order that differs from the name suffixes, so look values up by name rather than working them
 * out from a neighbour.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.Montezuma
{
    /// <summary>
    /// IL2CPP builds of this class leave out the generated null, array bounds and divide-by-zero
    /// checks.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class MontezumaSlotEnums
    {
        /// <summary>
        /// Symbol IDs run from 0 to 11, and SYM_COUNT is 12. Adding a symbol means giving it the
        /// next ID and raising SYM_COUNT by one.
        /// </summary>
        public const int SYM_WILD = 0;
        public const int SYM_CHIEF = 1;
        public const int SYM_POCAHAUNT = 2;
        public const int SYM_EAGLE = 3;
        public const int SYM_HEADDRESS = 4;
        public const int SYM_MASK = 5;
        public const int SYM_DRAGON = 6;
        public const int SYM_ACE = 7;
        public const int SYM_KING = 8;
        public const int SYM_QUEEN = 9;
        public const int SYM_JACK = 10;
        public const int SYM_BONUS = 11;
        public const int SYM_COUNT = 12;
        /// <summary>
        /// 0 and 1 follow the order in which the math model adds its Main and Free reel keys.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_COUNT = 2;
        /// <summary>
        /// There are five reels, and they match the five COORDS_Reel_Rect_ entries, numbered 0 to
        /// 4.
        /// </summary>
        public const int NUM_REELS = 5;
        /// <summary>
        /// State IDs run from 0 to 10 with no COUNT constant, so there are 11 values in all. A
        /// table indexed by state needs a length of STATES_RETRIGGER_UPDATE_TEXT + 1.
        /// </summary>
        public const int STATES_BONUS_TRIGGERED = 0;
        public const int STATES_WHEEL_MOVE_DOWN = 1;
        public const int STATES_WHEEL_SPIN = 2;
        public const int STATES_WHEEL_MOVE_UP = 3;
        public const int STATES_CLICK_TO_CONTINUE = 4;
        public const int STATES_TRANSITION_IN = 5;
        public const int STATES_TRANSITION_IN_DONE = 6;
        /// <summary>
        /// The retrigger states take 7 to 10, after all of the first-trigger states.
        /// </summary>
        public const int STATES_RETRIGGER_ANIMATING_SYMBOLS = 7;
        public const int STATES_RETRIGGER_WHEEL_SPIN = 8;
        public const int STATES_RETRIGGER_WHEEL_MOVE_UP = 9;
        public const int STATES_RETRIGGER_UPDATE_TEXT = 10;
        /// <summary>
        /// Layer indices run from 0 to 44, and LAYERS_Comp_COUNT is 45.
        /// </summary>
        public const int LAYERS_Comp_PLT_XX_Back_L0 = 0;
        public const int LAYERS_Comp_CEL_BO_Back_L1_PillarBase = 1;
        public const int LAYERS_Comp_CEL_BO_Back_L2_Pillar_Right = 2;
        public const int LAYERS_Comp_CEL_BO_Back_L2_Pillar_Left = 3;
        /// <summary>
        /// OutsideRing runs W, S, N, E, while NumbersSpin (8 to 11) runs E, W, S, N. The same
        /// direction therefore sits at a different offset in each group: W is 4 in one and 9 in the
        /// other.
        /// </summary>
        public const int LAYERS_Comp_CEL_BO_Over_L0_OutsideRing_W = 4;
        public const int LAYERS_Comp_CEL_BO_Over_L0_OutsideRing_S = 5;
        public const int LAYERS_Comp_CEL_BO_Over_L0_OutsideRing_N = 6;
        public const int LAYERS_Comp_CEL_BO_Over_L0_OutsideRing_E = 7;
        public const int LAYERS_Comp_CEL_BO_Over_L1_NumbersSpin_E = 8;
        public const int LAYERS_Comp_CEL_BO_Over_L1_NumbersSpin_W = 9;
        public const int LAYERS_Comp_CEL_BO_Over_L1_NumbersSpin_S = 10;
        public const int LAYERS_Comp_CEL_BO_Over_L1_NumbersSpin_N = 11;
        /// <summary>
        /// Outer spin segment n has the value 11 + n. For example, Segment5 is 16 and Segment12 is
        /// 23.
        /// </summary>
        public const int LAYERS_Comp_CEL_BO_Over_L2_Outer_Spin_Segment1 = 12;
        public const int LAYERS_Comp_CEL_BO_Over_L2_Outer_Spin_Segment2 = 13;
        public const int LAYERS_Comp_CEL_BO_Over_L2_Outer_Spin_Segment3 = 14;
        public const int LAYERS_Comp_CEL_BO_Over_L2_Outer_Spin_Segment4 = 15;
        public const int LAYERS_Comp_CEL_BO_Over_L2_Outer_Spin_Segment5 = 16;
        public const int LAYERS_Comp_CEL_BO_Over_L2_Outer_Spin_Segment6 = 17;
        public const int LAYERS_Comp_CEL_BO_Over_L2_Outer_Spin_Segment7 = 18;
        public const int LAYERS_Comp_CEL_BO_Over_L2_Outer_Spin_Segment8 = 19;
        public const int LAYERS_Comp_CEL_BO_Over_L2_Outer_Spin_Segment9 = 20;
        public const int LAYERS_Comp_CEL_BO_Over_L2_Outer_Spin_Segment10 = 21;
        public const int LAYERS_Comp_CEL_BO_Over_L2_Outer_Spin_Segment11 = 22;
        public const int LAYERS_Comp_CEL_BO_Over_L2_Outer_Spin_Segment12 = 23;
        public const int LAYERS_Comp_CEL_BO_Over_L2_InnerSpin = 24;
        public const int LAYERS_Comp_CEL_BO_Over_L3_Shadows_Top1 = 25;
        public const int LAYERS_Comp_CEL_BO_Over_L3_Shadows_Top2 = 26;
        public const int LAYERS_Comp_CEL_BO_Over_L3_Shadows_Bottom1 = 27;
        public const int LAYERS_Comp_CEL_BO_Over_L3_Shadows_Bottom2 = 28;
        public const int LAYERS_Comp_CEL_BO_Over_L4_Center_Dot_Shadow = 29;
        /// <summary>
        /// Center_Dot_NWn has the value 29 + n, so NW4 is 33. The dot shadow at 29 sits just before
        /// NW1.
        /// </summary>
        public const int LAYERS_Comp_CEL_BO_Over_L4_Center_Dot_NW1 = 30;
        public const int LAYERS_Comp_CEL_BO_Over_L4_Center_Dot_NW2 = 31;
        public const int LAYERS_Comp_CEL_BO_Over_L4_Center_Dot_NW3 = 32;
        public const int LAYERS_Comp_CEL_BO_Over_L4_Center_Dot_NW4 = 33;
        public const int LAYERS_Comp_CEL_BO_Over_L4_Center_Dot_NW5 = 34;
        public const int LAYERS_Comp_CEL_BO_Over_L4_Center_Dot_NW6 = 35;
        public const int LAYERS_Comp_CEL_BO_Over_L4_Center_Dot_NW7 = 36;
        public const int LAYERS_Comp_CEL_BO_Over_L4_Center_Dot_NW8 = 37;
        /// <summary>
        /// The Info numbers run backwards: Info_0n has the value 44 - n, so Info_06 is 38 and
        /// Info_01 is 43.
        /// </summary>
        public const int LAYERS_Comp_CEL_BO_Over_L5_Info_06 = 38;
        public const int LAYERS_Comp_CEL_BO_Over_L5_Info_05 = 39;
        public const int LAYERS_Comp_CEL_BO_Over_L5_Info_04 = 40;
        public const int LAYERS_Comp_CEL_BO_Over_L5_Info_03 = 41;
        public const int LAYERS_Comp_CEL_BO_Over_L5_Info_02 = 42;
        public const int LAYERS_Comp_CEL_BO_Over_L5_Info_01 = 43;
        public const int LAYERS_Comp_CEL_BO_Over_L6_Spotlight = 44;
        public const int LAYERS_Comp_COUNT = 45;
        /// <summary>
        /// Coordinate indices run from 0 to 94, and COORDS_COUNT is 95.
        /// </summary>
        public const int COORDS_PLT_XX_Back_L0 = 0;
        public const int COORDS_CEL_BO_Over_L0_MultiplierWheel = 1;
        public const int COORDS_INF_FS_Over_L0_Backdrop = 2;
        public const int COORDS_INF_FS_Over_L1_FS_Info = 3;
        public const int COORDS_INF_FS_Over_L1_More_FSpin_Info = 4;
        public const int COORDS_INF_FS_Over_L1_More_FSpin_XNum_Rect = 5;
        public const int COORDS_INF_FS_Over_L1_More_FSpins_Info = 6;
        public const int COORDS_INF_FS_Over_L1_More_FSpins_XNum_Rect = 7;
        public const int COORDS_INF_FS_Over_L1_More_FSpins_FrontNum_Rect = 8;
        public const int COORDS_INF_FS_Over_L1_Adding_Spins_At_Info = 9;
        public const int COORDS_INF_FS_Over_L1_Adding_Spins_At_XNum_Rect = 10;
        public const int COORDS_INF_FS_Over_L1_Adding_Spins_At_FrontNum_Rect = 11;
        public const int COORDS_INF_FS_Over_L1_Last_FS_Info = 12;
        public const int COORDS_INF_FS_Over_L1_Last_FS_Num_Rect = 13;
        public const int COORDS_INF_FS_Over_L1_logo_winstack_Rect = 14;
        public const int COORDS_INF_FS_Over_L1_logo_winstack = 15;
        public const int COORDS_INF_FS_Over_L1_winstack_LargeText_Rect = 16;
        public const int COORDS_INF_FS_Over_L1_winstack_bonustriggered = 17;
        public const int COORDS_INF_FS_Over_L1_winstack_goodluck = 18;
        public const int COORDS_INF_FS_Over_L1_winstack_touchcontinue = 19;
        public const int COORDS_INF_FS_Over_L1_winstack_touchstart = 20;
        public const int COORDS_INF_FS_Over_L1_winstack_touchstart_small_Rect = 21;
        public const int COORDS_INF_FS_Over_L1_winstack_touchstart_small = 22;
        public const int COORDS_INF_FS_Over_L1_winstack_fsawarded_Rect = 23;
        public const int COORDS_INF_FS_Over_L1_winstack_fsawarded = 24;
        public const int COORDS_INF_FS_Over_L1_winstack_fsawarded_Num_Rect = 25;
        /// <summary>
        /// Rect_small_0n has the value 26 + n, so Rect_small_03 is 29.
        /// </summary>
        public const int COORDS_SYM_BG_Rect_small_00 = 26;
        public const int COORDS_SYM_BG_Rect_small_01 = 27;
        public const int COORDS_SYM_BG_Rect_small_02 = 28;
        public const int COORDS_SYM_BG_Rect_small_03 = 29;
        public const int COORDS_SYM_BG_Rect_small_04 = 30;
        /// <summary>
        /// The small symbol entries (31 to 42) list Chief, Eagle, Pocahaunt, while the SYM_ IDs
        /// list Chief, Pocahaunt, Eagle. The small entries also include Disk and Pyramid, which
        /// have no SYM_ of the same name. A symbol ID therefore cannot be turned into one of these
        /// indices by adding an offset.
        /// </summary>
        public const int COORDS_SYM_BG_Chief_small = 31;
        public const int COORDS_SYM_BG_Eagle_small = 32;
        public const int COORDS_SYM_BG_Pocahaunt_small = 33;
        public const int COORDS_SYM_BG_Mask_small = 34;
        public const int COORDS_SYM_BG_Disk_small = 35;
        public const int COORDS_SYM_BG_Pyramid_small = 36;
        public const int COORDS_SYM_BG_King_small = 37;
        public const int COORDS_SYM_BG_Queen_small = 38;
        public const int COORDS_SYM_BG_Ace_small = 39;
        public const int COORDS_SYM_BG_Jack_small = 40;
        public const int COORDS_SYM_BG_Headress_small = 41;
        public const int COORDS_SYM_BG_Dragon_small = 42;
        public const int COORDS_Winstack_Mini_ReelFrame = 43;
        /// <summary>
        /// Tally_small_Rect_n has the value 43 + n, so Rect_1 is 44 and Rect_5 is 48.
        /// </summary>
        public const int COORDS_SYM_BG_Tally_small_Rect_1 = 44;
        public const int COORDS_SYM_BG_Tally_small_Rect_2 = 45;
        public const int COORDS_SYM_BG_Tally_small_Rect_3 = 46;
        public const int COORDS_SYM_BG_Tally_small_Rect_4 = 47;
        public const int COORDS_SYM_BG_Tally_small_Rect_5 = 48;
        public const int COORDS_INF_BG_Tally_InfoText_small_Rect = 49;
        public const int COORDS_INF_BG_Tally_LINES_small = 50;
        public const int COORDS_INF_BG_Tally_LINESNumbers_small_Rect = 51;
        public const int COORDS_INF_BG_Tally_SCATTERPAY_small = 52;
        public const int COORDS_INF_BG_Tally_BONUS_small = 53;
        public const int COORDS_INF_BG_Tally_PAYS_small = 54;
        public const int COORDS_INF_BG_Tally_Numbers_small_Rect = 55;
        public const int COORDS_INF_BG_Tally_Numbers_small = 56;
        public const int COORDS_FRM_Reel_L1_MainSymPlate_RightEdge = 57;
        public const int COORDS_FRM_Reel_L1_MainSymPlate_1_Pixel_Background_Sh = 58;
        public const int COORDS_FRM_Reel_L1_MainSymPlate_LeftEdge = 59;
        public const int COORDS_FRM_Reel_L1_MainSymPlate_Bottom = 60;
        public const int COORDS_FRM_Reel_L1_MainSymPlate_Top = 61;
        /// <summary>
        /// The three End entries (62 to 64) come before the four Begin entries (65 to 68), and the
        /// order of Main, Bottom and Top is the same in both groups.
        /// </summary>
        public const int COORDS_INF_FS_Over_L3_MoreFreeSpins_Main_End = 62;
        public const int COORDS_INF_FS_Over_L3_MoreFreeSpins_Bottom_End = 63;
        public const int COORDS_INF_FS_Over_L3_MoreFreeSpins_Top_End = 64;
        public const int COORDS_INF_FS_Over_L3_MoreFreeSpins_Begin = 65;
        public const int COORDS_INF_FS_Over_L3_MoreFreeSpins_Main_Begin = 66;
        public const int COORDS_INF_FS_Over_L3_MoreFreeSpins_Bottom_Begin = 67;
        public const int COORDS_INF_FS_Over_L3_MoreFreeSpins_Top_Begin = 68;
        /// <summary>
        /// The reel rects are numbered in reverse: Reel_Rect_r has the value 73 - r, so reel 0 is
        /// 73 and reel 4 is 69. A loop over reels by index has to subtract from 73 rather than add
        /// to a base.
        /// </summary>
        public const int COORDS_Reel_Rect_4 = 69;
        public const int COORDS_Reel_Rect_3 = 70;
        public const int COORDS_Reel_Rect_2 = 71;
        public const int COORDS_Reel_Rect_1 = 72;
        public const int COORDS_Reel_Rect_0 = 73;
        public const int COORDS_SYM_BG_DiskShadow = 74;
        public const int COORDS_SYM_BG_DefaultShadow = 75;
        /// <summary>
        /// The full-size entries 76 to 87 keep the same name order as the small entries at 31 to
        /// 42. Each full-size index is therefore its small counterpart plus 45; for example, Mask
        /// goes from 34 to 79.
        /// </summary>
        public const int COORDS_SYM_BG_Chief = 76;
        public const int COORDS_SYM_BG_Eagle = 77;
        public const int COORDS_SYM_BG_Pocahaunt = 78;
        public const int COORDS_SYM_BG_Mask = 79;
        public const int COORDS_SYM_BG_Disk = 80;
        public const int COORDS_SYM_BG_Pyramid = 81;
        public const int COORDS_SYM_BG_King = 82;
        public const int COORDS_SYM_BG_Queen = 83;
        public const int COORDS_SYM_BG_Ace = 84;
        public const int COORDS_SYM_BG_Jack = 85;
        public const int COORDS_SYM_BG_Headress = 86;
        public const int COORDS_SYM_BG_Dragon = 87;
        public const int COORDS_SYM_BG_Rect = 88;
        /// <summary>
        /// The PAY_PO name suffixes 06, 04, 03 and 00 are not the values, which run from 89 to 92
        /// in the order listed.
        /// </summary>
        public const int COORDS_PAY_PO_06 = 89;
        public const int COORDS_PAY_PO_04 = 90;
        public const int COORDS_PAY_PO_03 = 91;
        public const int COORDS_PAY_PO_00 = 92;
        public const int COORDS_CEL_B0_Over_BonusGuarantee = 93;
        public const int COORDS_CEL_B0_Over_BonusGuarantee_Small = 94;
        /// <summary>
        /// One past the highest coordinate index, 94.
        /// </summary>
        public const int COORDS_COUNT = 95;
    }
}
