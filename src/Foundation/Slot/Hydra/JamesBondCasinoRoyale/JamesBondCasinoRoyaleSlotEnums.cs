/*
 * Defines named integer indexes and float tuning values for one slot game: symbols, reel sets,
 * reels and rows, screen coordinates, bonus types, animation layers, cheat-window buttons, prize
 * types and the state numbers of several bonus sequences, plus durations, scales and opacities.
 * Most index groups run from 0 without gaps and end in a _COUNT one past the last value, so a
 * member can be reached as a base constant plus an offset and an array can be sized by the count.
 * Many durations are built from ONE_SEC (1000) and HALF_SECOND (500), while others are plain
 * literals. Negative values mark sentinels that lie outside every index range. Because these are
 * const fields, the compiler copies each value into the code that uses it, so a changed value
 * takes effect only in code rebuilt against it.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.JamesBondCasinoRoyale
{
	/**
	 * <summary>
	 * Constants linking friendly names to their corresponding indexes in particular arrays.
	 * </summary>
	 */
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class JamesBondCasinoRoyaleSlotEnums
	{
		// Reel Symbols
		public const int SYMBOL_WILD = 0;
		public const int SYMBOL_A = 1;
		public const int SYMBOL_B = 2;
		public const int SYMBOL_C = 3;
		public const int SYMBOL_D = 4;
		public const int SYMBOL_E = 5;
		public const int SYMBOL_F = 6;
		public const int SYMBOL_G = 7;
		public const int SYMBOL_H = 8;
		public const int SYMBOL_I = 9;
		public const int SYMBOL_J = 10;
		public const int SYMBOL_BONUS = 11;
		public const int SYMBOL_BLANK = 12;
		/// <summary>
		/// The four chip symbols occupy 13 to 16 in white, red, black, gold order, and CHIP_COUNT
		/// is 4, so SYMBOL_WHITE_CHIP + i for i from 0 to 3 reaches each of them; for example i = 3
		/// gives 16, SYMBOL_GOLD_CHIP.
		/// </summary>
		public const int SYMBOL_WHITE_CHIP = 13;
		public const int SYMBOL_RED_CHIP = 14;
		public const int SYMBOL_BLACK_CHIP = 15;
		public const int SYMBOL_GOLD_CHIP = 16;
		/// <summary>
		/// The five wedge symbols follow the chips at 17 to 21, so a symbol value of 17 or more
		/// that is below SYMBOL_COUNT falls in this group.
		/// </summary>
		public const int SYMBOL_WEDGE_500 = 17;
		public const int SYMBOL_WEDGE_750 = 18;
		public const int SYMBOL_WEDGE_1000 = 19;
		public const int SYMBOL_WEDGE_CASINO_BONUS = 20;
		public const int SYMBOL_WEDGE_UPGRADE_GOLD_CHIP = 21;
		/// <summary>
		/// Symbol indexes 0 through 21 have no gaps and this count is one past the last, so an
		/// array of SYMBOL_COUNT entries has one slot for every symbol from SYMBOL_WILD to
		/// SYMBOL_WEDGE_UPGRADE_GOLD_CHIP.
		/// </summary>
		public const int SYMBOL_COUNT = 22;
		/// <summary>
		/// Pay animations cover indexes 0 to 10, so the test index &lt; SYMBOL_PAY_ANIMATION_COUNT
		/// picks them out; SYMBOL_BONUS at 11 is the first index that fails it.
		/// </summary>
		public const int SYMBOL_PAY_ANIMATION_COUNT = 11;			// Wild and A-J reels (where pay animations are supplied)
		// Bonus Symbol Specific Enums
		public const int SYMBOL_MYST = -1;
		/// <summary>
		/// Both values are negative, so they can never equal a real symbol index from 0 to 21 and
		/// must not be used directly to index a symbol array. SYMBOL_MYST shares the value -1 with
		/// INVALID_ID and NOT_A_CHIP, so a test against -1 alone cannot tell these three apart.
		/// </summary>
		public const int SYMBOL_MYST_CHIP = -2;
		// Reel Sets
		public const int REEL_SET_MAIN = 0;
		/// <summary>
		/// Reel-set indexes 0 through 10 have no gaps and REEL_SET_COUNT is one past the last. The
		/// three character reel sets LE_CHIFFRE, FELIX and BOND sit at 1 to 3, which is each
		/// matching CB_..._ID plus one; for example CB_BOND_ID (2) maps to REEL_SET_BOND (3).
		/// </summary>
		public const int REEL_SET_LE_CHIFFRE = 1;
		public const int REEL_SET_FELIX = 2;
		public const int REEL_SET_BOND = 3;
		public const int REEL_SET_CLONE = 4;
		public const int REEL_SET_BONUS_RESPIN = 5;
		/// <summary>
		/// The four chip respin reel sets are consecutive at 6 to 9, so REEL_SET_CHIP_RESPIN_BOTTOM
		/// + k for k from 0 to 3 walks bottom, middle, top and floor in that order.
		/// </summary>
		public const int REEL_SET_CHIP_RESPIN_BOTTOM = 6;
		public const int REEL_SET_CHIP_RESPIN_MIDDLE = 7;
		public const int REEL_SET_CHIP_RESPIN_TOP = 8;
		public const int REEL_SET_CHIP_RESPIN_FLOOR = 9;
		public const int REEL_SET_BLACK_CHIP = 10;
		public const int REEL_SET_COUNT = 11;
		// Reels
		public const int REEL_1 = 0;
		public const int REEL_2 = 1;
		public const int REEL_3 = 2;
		public const int REEL_4 = 3;
		public const int REEL_5 = 4;
		/// <summary>
		/// Reel indexes are zero based, so REEL_5 is 4, one below REELS_COUNT.
		/// </summary>
		public const int REELS_COUNT = 5;
		// Rows
		public const int ROW_5 = 4;
		public const int ROWS_COUNT = 5;
		// Sub Reels
		public const int SUB_REEL_COUNT = 25;
		public const int VISIBLE_ROW_COUNT_FOR_SUB_REEL = 1;
		// Invalid ID
		public const int INVALID_ID = -1;
		// Jackpots
		public const int JACKPOT_MAJOR = 0;
		/// <summary>
		/// Jackpot indexes use the same numbers as DOUBLEOSEVEN_BONUS_CARD_TYPE_MAJOR/MINOR and
		/// GOLD_CHIP_MAJOR/MINOR_PRIZE_TYPE: 0 for major and 1 for minor.
		/// </summary>
		public const int JACKPOT_MINOR = 1;
		// Data Bundle Indexes
		public const int BUNDLE_INDEX = 0;
		// Payline data
		public const int PAYLINES_COUNT = 25;
		public const int FEATURE_BET = 65;
		// Co-ordinates
		public const int COORDS_CenterScreen = 0;
		public const int COORDS_GameWindow = 1;
		/// <summary>
		/// COORDS_Reel_01 to COORDS_Reel_25 are consecutive, so a zero-based position i from 0 to
		/// 24 maps to COORDS_Reel_01 + i; for example i = 7 gives 9, COORDS_Reel_08.
		/// </summary>
		public const int COORDS_Reel_01 = 2;
		public const int COORDS_Reel_02 = 3;
		public const int COORDS_Reel_03 = 4;
		public const int COORDS_Reel_04 = 5;
		public const int COORDS_Reel_05 = 6;
		public const int COORDS_Reel_06 = 7;
		public const int COORDS_Reel_07 = 8;
		public const int COORDS_Reel_08 = 9;
		public const int COORDS_Reel_09 = 10;
		public const int COORDS_Reel_10 = 11;
		public const int COORDS_Reel_11 = 12;
		public const int COORDS_Reel_12 = 13;
		public const int COORDS_Reel_13 = 14;
		public const int COORDS_Reel_14 = 15;
		public const int COORDS_Reel_15 = 16;
		public const int COORDS_Reel_16 = 17;
		public const int COORDS_Reel_17 = 18;
		public const int COORDS_Reel_18 = 19;
		public const int COORDS_Reel_19 = 20;
		public const int COORDS_Reel_20 = 21;
		public const int COORDS_Reel_21 = 22;
		public const int COORDS_Reel_22 = 23;
		public const int COORDS_Reel_23 = 24;
		public const int COORDS_Reel_24 = 25;
		public const int COORDS_Reel_25 = 26;
		/// <summary>
		/// The five column entries match REELS_COUNT, so COORDS_Column_01 + reel index gives a
		/// column; for example REEL_3 (2) gives 29, COORDS_Column_03.
		/// </summary>
		public const int COORDS_Column_01 = 27;
		public const int COORDS_Column_02 = 28;
		public const int COORDS_Column_03 = 29;
		public const int COORDS_Column_04 = 30;
		public const int COORDS_Column_05 = 31;
		public const int COORDS_SampleSymbolSize = 32;
		public const int COORDS_BG_ReelFrame_Bkg = 33;
		/// <summary>
		/// Four vertical entries (34 to 37) and four horizontal entries (38 to 41) each match
		/// REEL_FRAME_DIVIDER_COUNT, so horizontal divider k sits at vertical divider k + 4.
		/// </summary>
		public const int COORDS_ReelFrame_Divider_Vert_01 = 34;
		public const int COORDS_ReelFrame_Divider_Vert_02 = 35;
		public const int COORDS_ReelFrame_Divider_Vert_03 = 36;
		public const int COORDS_ReelFrame_Divider_Vert_04 = 37;
		public const int COORDS_ReelFrame_Divider_Hori_01 = 38;
		public const int COORDS_ReelFrame_Divider_Hori_02 = 39;
		public const int COORDS_ReelFrame_Divider_Hori_03 = 40;
		public const int COORDS_ReelFrame_Divider_Hori_04 = 41;
		public const int COORDS_BG_Info = 42;
		public const int COORDS_Logo = 43;
		public const int COORDS_BG_InfoLogo = 44;
		public const int COORDS_Tally = 45;
		public const int COORDS_Tally_FontRect = 46;
		public const int COORDS_BigWin_Movie = 47;
		public const int COORDS_SymbolAnimation_ClipRect = 48;
		/// <summary>
		/// Symbol animation positions mirror the 25 reel positions at a fixed offset of 47, so
		/// COORDS_Reel_01 + i + 47 equals COORDS_SymAnim_Reel_01 + i; for example COORDS_Reel_25
		/// (26) pairs with COORDS_SymAnim_Reel_25 (73).
		/// </summary>
		public const int COORDS_SymAnim_Reel_01 = 49;
		public const int COORDS_SymAnim_Reel_02 = 50;
		public const int COORDS_SymAnim_Reel_03 = 51;
		public const int COORDS_SymAnim_Reel_04 = 52;
		public const int COORDS_SymAnim_Reel_05 = 53;
		public const int COORDS_SymAnim_Reel_06 = 54;
		public const int COORDS_SymAnim_Reel_07 = 55;
		public const int COORDS_SymAnim_Reel_08 = 56;
		public const int COORDS_SymAnim_Reel_09 = 57;
		public const int COORDS_SymAnim_Reel_10 = 58;
		public const int COORDS_SymAnim_Reel_11 = 59;
		public const int COORDS_SymAnim_Reel_12 = 60;
		public const int COORDS_SymAnim_Reel_13 = 61;
		public const int COORDS_SymAnim_Reel_14 = 62;
		public const int COORDS_SymAnim_Reel_15 = 63;
		public const int COORDS_SymAnim_Reel_16 = 64;
		public const int COORDS_SymAnim_Reel_17 = 65;
		public const int COORDS_SymAnim_Reel_18 = 66;
		public const int COORDS_SymAnim_Reel_19 = 67;
		public const int COORDS_SymAnim_Reel_20 = 68;
		public const int COORDS_SymAnim_Reel_21 = 69;
		public const int COORDS_SymAnim_Reel_22 = 70;
		public const int COORDS_SymAnim_Reel_23 = 71;
		public const int COORDS_SymAnim_Reel_24 = 72;
		public const int COORDS_SymAnim_Reel_25 = 73;
		public const int COORDS_Respin_Bkg = 74;
		public const int COORDS_Wheel_Reel = 75;
		public const int COORDS_Wheel_ReelClipRect = 76;
		public const int COORDS_Wheel_SymbolRect = 77;
		public const int COORDS_Chip_Wheel = 78;
		/// <summary>
		/// The five pick positions line up with CASINO_BONUS_PICKEM_BUTTON_ONE to _FIVE (0 to 4),
		/// so COORDS_Pick_01 + button gives a button's position; for example button FIVE (4) gives
		/// 83.
		/// </summary>
		public const int COORDS_Pick_01 = 79;
		public const int COORDS_Pick_02 = 80;
		public const int COORDS_Pick_03 = 81;
		public const int COORDS_Pick_04 = 82;
		public const int COORDS_Pick_05 = 83;
		/// <summary>
		/// The five casino-bonus reel frames run Left_B, Left_A, Mid, Right_A, Right_B. The
		/// per-frame blocks and the tally font rects below keep this order, while the multiplier
		/// entries at 262 to 266 run in the reverse order.
		/// </summary>
		public const int COORDS_CB_ReelFrame_Left_B = 84;
		public const int COORDS_CB_ReelFrame_Left_A = 85;
		public const int COORDS_CB_ReelFrame_Mid = 86;
		public const int COORDS_CB_ReelFrame_Right_A = 87;
		public const int COORDS_CB_ReelFrame_Right_B = 88;
		/// <summary>
		/// The reveal entries form a second run of five at 89 to 93, so COORDS_Reveal_01 + k pairs
		/// with COORDS_Pick_01 + k.
		/// </summary>
		public const int COORDS_Reveal_01 = 89;
		public const int COORDS_Reveal_02 = 90;
		public const int COORDS_Reveal_03 = 91;
		public const int COORDS_Reveal_04 = 92;
		public const int COORDS_Reveal_05 = 93;
		public const int COORDS_Card_Off = 94;
		/// <summary>
		/// Each casino-bonus frame owns a block of 30 consecutive entries, 25 reel positions and
		/// then 5 columns, and the blocks follow in frame order: Left_B at 95, Left_A at 125, Mid
		/// at 155, Right_A at 185, Right_B at 215. Reel position i of frame f (0 to 4) therefore
		/// lands at 95 + 30 × f + i; for example Mid (f = 2) position 0 gives 155.
		/// </summary>
		public const int COORDS_Left_B_Reel_01 = 95;
		public const int COORDS_Left_B_Reel_02 = 96;
		public const int COORDS_Left_B_Reel_03 = 97;
		public const int COORDS_Left_B_Reel_04 = 98;
		public const int COORDS_Left_B_Reel_05 = 99;
		public const int COORDS_Left_B_Reel_06 = 100;
		public const int COORDS_Left_B_Reel_07 = 101;
		public const int COORDS_Left_B_Reel_08 = 102;
		public const int COORDS_Left_B_Reel_09 = 103;
		public const int COORDS_Left_B_Reel_10 = 104;
		public const int COORDS_Left_B_Reel_11 = 105;
		public const int COORDS_Left_B_Reel_12 = 106;
		public const int COORDS_Left_B_Reel_13 = 107;
		public const int COORDS_Left_B_Reel_14 = 108;
		public const int COORDS_Left_B_Reel_15 = 109;
		public const int COORDS_Left_B_Reel_16 = 110;
		public const int COORDS_Left_B_Reel_17 = 111;
		public const int COORDS_Left_B_Reel_18 = 112;
		public const int COORDS_Left_B_Reel_19 = 113;
		public const int COORDS_Left_B_Reel_20 = 114;
		public const int COORDS_Left_B_Reel_21 = 115;
		public const int COORDS_Left_B_Reel_22 = 116;
		public const int COORDS_Left_B_Reel_23 = 117;
		public const int COORDS_Left_B_Reel_24 = 118;
		public const int COORDS_Left_B_Reel_25 = 119;
		/// <summary>
		/// Columns follow the 25 reel entries of their frame, so column c sits at block start + 25
		/// + c; for Left_B, c = 4 gives 95 + 25 + 4 = 124.
		/// </summary>
		public const int COORDS_Left_B_Column_01 = 120;
		public const int COORDS_Left_B_Column_02 = 121;
		public const int COORDS_Left_B_Column_03 = 122;
		public const int COORDS_Left_B_Column_04 = 123;
		public const int COORDS_Left_B_Column_05 = 124;
		public const int COORDS_Left_A_Reel_01 = 125;
		public const int COORDS_Left_A_Reel_02 = 126;
		public const int COORDS_Left_A_Reel_03 = 127;
		public const int COORDS_Left_A_Reel_04 = 128;
		public const int COORDS_Left_A_Reel_05 = 129;
		public const int COORDS_Left_A_Reel_06 = 130;
		public const int COORDS_Left_A_Reel_07 = 131;
		public const int COORDS_Left_A_Reel_08 = 132;
		public const int COORDS_Left_A_Reel_09 = 133;
		public const int COORDS_Left_A_Reel_10 = 134;
		public const int COORDS_Left_A_Reel_11 = 135;
		public const int COORDS_Left_A_Reel_12 = 136;
		public const int COORDS_Left_A_Reel_13 = 137;
		public const int COORDS_Left_A_Reel_14 = 138;
		public const int COORDS_Left_A_Reel_15 = 139;
		public const int COORDS_Left_A_Reel_16 = 140;
		public const int COORDS_Left_A_Reel_17 = 141;
		public const int COORDS_Left_A_Reel_18 = 142;
		public const int COORDS_Left_A_Reel_19 = 143;
		public const int COORDS_Left_A_Reel_20 = 144;
		public const int COORDS_Left_A_Reel_21 = 145;
		public const int COORDS_Left_A_Reel_22 = 146;
		public const int COORDS_Left_A_Reel_23 = 147;
		public const int COORDS_Left_A_Reel_24 = 148;
		public const int COORDS_Left_A_Reel_25 = 149;
		public const int COORDS_Left_A_Column_01 = 150;
		public const int COORDS_Left_A_Column_02 = 151;
		public const int COORDS_Left_A_Column_03 = 152;
		public const int COORDS_Left_A_Column_04 = 153;
		public const int COORDS_Left_A_Column_05 = 154;
		public const int COORDS_Mid_Reel_01 = 155;
		public const int COORDS_Mid_Reel_02 = 156;
		public const int COORDS_Mid_Reel_03 = 157;
		public const int COORDS_Mid_Reel_04 = 158;
		public const int COORDS_Mid_Reel_05 = 159;
		public const int COORDS_Mid_Reel_06 = 160;
		public const int COORDS_Mid_Reel_07 = 161;
		public const int COORDS_Mid_Reel_08 = 162;
		public const int COORDS_Mid_Reel_09 = 163;
		public const int COORDS_Mid_Reel_10 = 164;
		public const int COORDS_Mid_Reel_11 = 165;
		public const int COORDS_Mid_Reel_12 = 166;
		public const int COORDS_Mid_Reel_13 = 167;
		public const int COORDS_Mid_Reel_14 = 168;
		public const int COORDS_Mid_Reel_15 = 169;
		public const int COORDS_Mid_Reel_16 = 170;
		public const int COORDS_Mid_Reel_17 = 171;
		public const int COORDS_Mid_Reel_18 = 172;
		public const int COORDS_Mid_Reel_19 = 173;
		public const int COORDS_Mid_Reel_20 = 174;
		public const int COORDS_Mid_Reel_21 = 175;
		public const int COORDS_Mid_Reel_22 = 176;
		public const int COORDS_Mid_Reel_23 = 177;
		public const int COORDS_Mid_Reel_24 = 178;
		public const int COORDS_Mid_Reel_25 = 179;
		public const int COORDS_Mid_Column_01 = 180;
		public const int COORDS_Mid_Column_02 = 181;
		public const int COORDS_Mid_Column_03 = 182;
		public const int COORDS_Mid_Column_04 = 183;
		public const int COORDS_Mid_Column_05 = 184;
		/// <summary>
		/// The Right_A block starts at 185, which is 95 + 3 × 30, keeping the stride of 30 between
		/// frames.
		/// </summary>
		public const int COORDS_Right_A_Reel_01 = 185;
		public const int COORDS_Right_A_Reel_02 = 186;
		public const int COORDS_Right_A_Reel_03 = 187;
		public const int COORDS_Right_A_Reel_04 = 188;
		public const int COORDS_Right_A_Reel_05 = 189;
		public const int COORDS_Right_A_Reel_06 = 190;
		public const int COORDS_Right_A_Reel_07 = 191;
		public const int COORDS_Right_A_Reel_08 = 192;
		public const int COORDS_Right_A_Reel_09 = 193;
		public const int COORDS_Right_A_Reel_10 = 194;
		public const int COORDS_Right_A_Reel_11 = 195;
		public const int COORDS_Right_A_Reel_12 = 196;
		public const int COORDS_Right_A_Reel_13 = 197;
		public const int COORDS_Right_A_Reel_14 = 198;
		public const int COORDS_Right_A_Reel_15 = 199;
		public const int COORDS_Right_A_Reel_16 = 200;
		public const int COORDS_Right_A_Reel_17 = 201;
		public const int COORDS_Right_A_Reel_18 = 202;
		public const int COORDS_Right_A_Reel_19 = 203;
		public const int COORDS_Right_A_Reel_20 = 204;
		public const int COORDS_Right_A_Reel_21 = 205;
		public const int COORDS_Right_A_Reel_22 = 206;
		public const int COORDS_Right_A_Reel_23 = 207;
		public const int COORDS_Right_A_Reel_24 = 208;
		public const int COORDS_Right_A_Reel_25 = 209;
		public const int COORDS_Right_A_Column_01 = 210;
		public const int COORDS_Right_A_Column_02 = 211;
		public const int COORDS_Right_A_Column_03 = 212;
		public const int COORDS_Right_A_Column_04 = 213;
		public const int COORDS_Right_A_Column_05 = 214;
		public const int COORDS_Right_B_Reel_01 = 215;
		public const int COORDS_Right_B_Reel_02 = 216;
		public const int COORDS_Right_B_Reel_03 = 217;
		public const int COORDS_Right_B_Reel_04 = 218;
		public const int COORDS_Right_B_Reel_05 = 219;
		public const int COORDS_Right_B_Reel_06 = 220;
		public const int COORDS_Right_B_Reel_07 = 221;
		public const int COORDS_Right_B_Reel_08 = 222;
		public const int COORDS_Right_B_Reel_09 = 223;
		public const int COORDS_Right_B_Reel_10 = 224;
		public const int COORDS_Right_B_Reel_11 = 225;
		public const int COORDS_Right_B_Reel_12 = 226;
		public const int COORDS_Right_B_Reel_13 = 227;
		public const int COORDS_Right_B_Reel_14 = 228;
		public const int COORDS_Right_B_Reel_15 = 229;
		public const int COORDS_Right_B_Reel_16 = 230;
		public const int COORDS_Right_B_Reel_17 = 231;
		public const int COORDS_Right_B_Reel_18 = 232;
		public const int COORDS_Right_B_Reel_19 = 233;
		public const int COORDS_Right_B_Reel_20 = 234;
		public const int COORDS_Right_B_Reel_21 = 235;
		public const int COORDS_Right_B_Reel_22 = 236;
		public const int COORDS_Right_B_Reel_23 = 237;
		public const int COORDS_Right_B_Reel_24 = 238;
		public const int COORDS_Right_B_Reel_25 = 239;
		public const int COORDS_Right_B_Column_01 = 240;
		public const int COORDS_Right_B_Column_02 = 241;
		public const int COORDS_Right_B_Column_03 = 242;
		public const int COORDS_Right_B_Column_04 = 243;
		public const int COORDS_Right_B_Column_05 = 244;
		/// <summary>
		/// This single entry sits between the last frame block, which ends at 244, and the tally
		/// rects, so it belongs to no per-frame stride.
		/// </summary>
		public const int COORDS_CB_Reel_All = 245;
		/// <summary>
		/// Tally font rects come in groups of three per frame (full, small, small scaled) in frame
		/// order from 246, so frame f's full rect is 246 + 3 × f; for example Right_B (f = 4) gives
		/// 258.
		/// </summary>
		public const int COORDS_Left_B_TallyFontRect = 246;
		public const int COORDS_Left_B_SmallTallyFontRect = 247;
		public const int COORDS_Left_B_SmallTallyFontRect_Scaled = 248;
		public const int COORDS_Left_A_TallyFontRect = 249;
		public const int COORDS_Left_A_SmallTallyFontRect = 250;
		public const int COORDS_Left_A_SmallTallyFontRect_Scaled = 251;
		public const int COORDS_Mid_TallyFontRect = 252;
		public const int COORDS_Mid_SmallTallyFontRect = 253;
		public const int COORDS_Mid_SmallTallyFontRect_Scaled = 254;
		public const int COORDS_Right_A_TallyFontRect = 255;
		public const int COORDS_Right_A_SmallTallyFontRect = 256;
		public const int COORDS_Right_A_SmallTallyFontRect_Scaled = 257;
		public const int COORDS_Right_B_TallyFontRect = 258;
		public const int COORDS_Right_B_SmallTallyFontRect = 259;
		public const int COORDS_Right_B_SmallTallyFontRect_Scaled = 260;
		public const int COORDS_MultiCard = 261;
		/// <summary>
		/// Multiplier entries run in reverse frame order, from Right_B at 262 to Left_B at 266, so
		/// frame f's multiplier is 266 - f rather than a base plus f; for example Left_A (f = 1)
		/// gives 265.
		/// </summary>
		public const int COORDS_Right_B_Multiplier = 262;
		public const int COORDS_Right_A_Multiplier = 263;
		public const int COORDS_Mid_Multiplier = 264;
		public const int COORDS_Left_A_Multiplier = 265;
		public const int COORDS_Left_B_Multiplier = 266;
		/// <summary>
		/// This is the highest coordinate index, which is why a coordinate table needs 268 entries.
		/// </summary>
		public const int COORDS_007Credit_FontRect = 267;
		// Bonus Prize Types for Layering
		public const int BONUS_PAYLINE_GROUPING = 1;
		public const int BONUS_BIG_WIN_MOVIE = 2;
		public const int BONUS_CHIP_RESPIN_INTRO = 3;
		public const int BONUS_CHIP_RESPIN = 4;
		public const int BONUS_CHIP_SECOND_RESPIN_INTRO = 5;
		public const int BONUS_CHIP_TRANSITION = 6;
		public const int BONUS_CHIP_UPGRADE = 7;
		public const int BONUS_WHITE_AND_RED_CHIP_FLIP = 8;
		public const int BONUS_BLACK_CHIP_FLIP = 9;
		public const int BONUS_DOUBLE_O_SEVEN = 10;
		public const int BONUS_CHIP_CHEAT = 11;
		public const int BONUS_BONUS_RESPIN = 12;
		public const int BONUS_CASINO = 13;
		/// <summary>
		/// Bonus prize types start at 1, not 0, and the count is one past the last value (13), so
		/// an array sized by BONUS_COUNT has 14 slots, and slot 0 has no name here.
		/// </summary>
		public const int BONUS_COUNT = 14;
		// Layering
		public const int LAYERS_Sym_High_ATTACH_Sym_Bkg_0 = 0;
		/// <summary>
		/// Each layer value is a position inside one animation, so values repeat across groups and
		/// a group may skip numbers (here 1). Only groups that have a _COUNT constant can be looped
		/// from 0 to a known end.
		/// </summary>
		public const int LAYERS_Sym_High_ATTACH_Sym_Top_2 = 2;
		public const int LAYERS_Sym_High_ATTACH_Sym_Highlight_3 = 3;
		public const int LAYERS_Sym_Low_ATTACH_Sym_0 = 0;
		public const int LAYERS_Sym_Low_ATTACH_Sym_Highlight_1 = 1;
		public const int LAYERS_Cel_BigWin_BigWin_0 = 0;
		public const int LAYERS_Cel_BigWin_Cel_Minor_1 = 1;
		public const int LAYERS_Cel_BigWin_Cel_Major_2 = 2;
		public const int LAYERS_ChipRespin_Intro_Chip_RespinTxt_5 = 5;
		public const int LAYERS_ChipRespin_Intro_Chip_SecondTxt_6 = 6;
		public const int LAYERS_ChipRespin_Intro_Chip_UpgradeTxtGold_7 = 7;
		/// <summary>
		/// Chip upgrade layers run from B04 down to B01 at 0 to 5 and then from A04 down to A01 at
		/// 6 to 11, so each A layer sits six above its B counterpart. B02, B01, A02 and A01 each
		/// take two neighbouring layers.
		/// </summary>
		public const int LAYERS_Sym_ChipUpgrade_ATTACH_ChipUpgrade_B04_0 = 0;
		public const int LAYERS_Sym_ChipUpgrade_ATTACH_ChipUpgrade_B03_1 = 1;
		public const int LAYERS_Sym_ChipUpgrade_ATTACH_ChipUpgrade_B02_2 = 2;
		public const int LAYERS_Sym_ChipUpgrade_ATTACH_ChipUpgrade_B02_3 = 3;
		public const int LAYERS_Sym_ChipUpgrade_ATTACH_ChipUpgrade_B01_4 = 4;
		public const int LAYERS_Sym_ChipUpgrade_ATTACH_ChipUpgrade_B01_5 = 5;
		public const int LAYERS_Sym_ChipUpgrade_ATTACH_ChipUpgrade_A04_6 = 6;
		public const int LAYERS_Sym_ChipUpgrade_ATTACH_ChipUpgrade_A03_7 = 7;
		public const int LAYERS_Sym_ChipUpgrade_ATTACH_ChipUpgrade_A02_8 = 8;
		public const int LAYERS_Sym_ChipUpgrade_ATTACH_ChipUpgrade_A02_9 = 9;
		public const int LAYERS_Sym_ChipUpgrade_ATTACH_ChipUpgrade_A01_10 = 10;
		public const int LAYERS_Sym_ChipUpgrade_ATTACH_ChipUpgrade_A01_11 = 11;
		/// <summary>
		/// White and red chip-flip credit rects both use layer 7; each value is a position inside
		/// its own animation.
		/// </summary>
		public const int LAYERS_Sym_ChipFlipWhite_ChipCreditFontRect_7 = 7;
		public const int LAYERS_Sym_ChipFlipRed_ChipCreditRedFontRect_7 = 7;
		/// <summary>
		/// Black chip flip layers pair each chip with its colour attach: 04 at 0 and 1, 03 at 2 and
		/// 3, 02 at 4 and 5. Pair p, counted from the 04 pair, therefore starts at 2 × p.
		/// </summary>
		public const int LAYERS_Sym_ChipFlipBlack_BlackChip_04_0 = 0;
		public const int LAYERS_Sym_ChipFlipBlack_ATTACH_ChipColor_04_1 = 1;
		public const int LAYERS_Sym_ChipFlipBlack_BlackChip_03_2 = 2;
		public const int LAYERS_Sym_ChipFlipBlack_ATTACH_ChipColor_03_3 = 3;
		public const int LAYERS_Sym_ChipFlipBlack_BlackChip_02_4 = 4;
		public const int LAYERS_Sym_ChipFlipBlack_ATTACH_ChipColor_02_5 = 5;
		public const int LAYERS_Sym_ChipFlipBlack_Sym_ChipBlack_6 = 6;
		public const int LAYERS_Sym_ChipFlipBlack_Sym_ChipBlack_CasinoBns_7 = 7;
		public const int LAYERS_Sym_ChipFlipBlack_ChipCreditRedFontRect_8 = 8;
		public const int LAYERS_Sym_ChipFlipBlack_Sym_ChipGold_9 = 9;
		public const int LAYERS_Sym_ChipFlipBlack_CardSmall_Red_10 = 10;
		public const int LAYERS_Sym_ChipFlipBlack_CardSmall_Black_11 = 11;
		/// <summary>
		/// The gold flip's small card layers sit one above the black flip's (11 and 12 against 10
		/// and 11), so code that handles both animations has to pick the layer for each one.
		/// </summary>
		public const int LAYERS_Sym_ChipFlipGold_ATTACH_GoldChipParticle_0 = 0;
		public const int LAYERS_Sym_ChipFlipGold_CardSmall_Red_11 = 11;
		public const int LAYERS_Sym_ChipFlipGold_CardSmall_Black_12 = 12;
		/// <summary>
		/// LAYERS_007Bns_007Bns_COUNT is 17 while the highest named layer in this group is 13, so
		/// the count also covers layers that have no name here.
		/// </summary>
		public const int LAYERS_007Bns_007Bns_ATTACH_MajorMinorEFX_0 = 0;
		public const int LAYERS_007Bns_007Bns_Card_Casino_2 = 2;
		public const int LAYERS_007Bns_007Bns_Card_Credits_3 = 3;
		public const int LAYERS_007Bns_007Bns_ATTACH_CardCreditFont_4 = 4;
		public const int LAYERS_007Bns_007Bns_Card_Minor_5 = 5;
		public const int LAYERS_007Bns_007Bns_ATTACH_CardShrapEFX_7 = 7;
		public const int LAYERS_007Bns_007Bns_Card_BackBlack_8 = 8;
		/// <summary>
		/// The three target layers are consecutive, so target k (0 to 2) is layer 11 + k.
		/// </summary>
		public const int LAYERS_007Bns_007Bns_007_Target_11 = 11;
		public const int LAYERS_007Bns_007Bns_007_Target_12 = 12;
		public const int LAYERS_007Bns_007Bns_007_Target_13 = 13;
		public const int LAYERS_007Bns_007Bns_COUNT = 17;
		/// <summary>
		/// Reel frame layers 0 to 7 have no gaps; the card multiplier takes two neighbouring
		/// layers, 3 and 4.
		/// </summary>
		public const int LAYERS_CB_ReelFrame_ATTACH_ReelFrame_0 = 0;
		public const int LAYERS_CB_ReelFrame_CB_BlackOverlay_1 = 1;
		public const int LAYERS_CB_ReelFrame_CB_MultiFrame_2 = 2;
		public const int LAYERS_CB_ReelFrame_CB_CardMultiplier_3 = 3;
		public const int LAYERS_CB_ReelFrame_CB_CardMultiplier_4 = 4;
		public const int LAYERS_CB_ReelFrame_ATTACH_Img_5 = 5;
		public const int LAYERS_CB_ReelFrame_ATTACH_Lock_6 = 6;
		public const int LAYERS_CB_ReelFrame_ATTACH_PickUnlock_7 = 7;
		public const int LAYERS_BnsRespin_Intro_ATTACH_BnsRespinBkgEFX_12 = 12;
		public const int LAYERS_BnsRespin_Idle_ATTACH_BnsRespinBkgEFX_12 = 12;
		public const int LAYERS_BonusSymbolRespinBonus_InfoText_ATTACHLAYER = 2;
		public const int LAYERS_CB_CardShuffle_CB_CardBack_4 = 4;
		/// <summary>
		/// Transition intro character layers are 14 plus the CB_..._ID value: Le Chiffre 0 gives
		/// 14, Felix 1 gives 15 and Bond 2 gives 16.
		/// </summary>
		public const int LAYERS_CB_Trans_Intro_ATTACH_LeChiffre_14 = 14;
		public const int LAYERS_CB_Trans_Intro_ATTACH_Felix_15 = 15;
		public const int LAYERS_CB_Trans_Intro_ATTACH_Bond_16 = 16;
		/// <summary>
		/// Card flip layers 0 to 5 have no gaps and LAYERS_CB_CardFlip_COUNT is 6, so this group
		/// can be looped from 0 to the count.
		/// </summary>
		public const int LAYERS_CB_CardFlip_CB_CardBack_0 = 0;
		public const int LAYERS_CB_CardFlip_CB_CardWild_1 = 1;
		public const int LAYERS_CB_CardFlip_CB_CardMultiplier_2 = 2;
		public const int LAYERS_CB_CardFlip_CB_CardLeChiffe_3 = 3;
		public const int LAYERS_CB_CardFlip_CB_CardBond_4 = 4;
		public const int LAYERS_CB_CardFlip_CB_CardFelix_5 = 5;
		public const int LAYERS_CB_CardFlip_COUNT = 6;
		public const int LAYERS_AllReelsUnlocked_AllReelsUnlocked_ATTACH_AllReelsUnlocked_EFX_9 = 9;
		public const int LAYERS_MultiEFX_EFX_ATTACH_ChaserParticle_0 = 0;
		public const int LAYERS_MultiEFX_EFX_ATTACH_ChaserParticle_1 = 1;
		public const int LAYERS_CB_HandCounter_CB_Hands_1 = 1;
		public const int LAYERS_CB_HandCounter_CB_LastHand_2 = 2;
		public const int LAYERS_CB_HandCounter_ATTACH_CounterFont_3 = 3;
		/// <summary>
		/// Card face layers 1 to 4 run Major, Casino, Credits, Minor, which differs from the
		/// DOUBLEOSEVEN_BONUS_CARD_TYPE order (Major, Minor, Credits, Casino), so adding one to a
		/// card type does not give its layer. The nine layers 0 to 8 have no gaps, matching
		/// LAYERS_007Bns_CardAttach_COUNT.
		/// </summary>
		public const int LAYERS_007Bns_CardAttach_ATTACH_MajorMinorEFX_0 = 0;
		public const int LAYERS_007Bns_CardAttach_Card_Major_1 = 1;
		public const int LAYERS_007Bns_CardAttach_Card_Casino_2 = 2;
		public const int LAYERS_007Bns_CardAttach_Card_Credits_3 = 3;
		public const int LAYERS_007Bns_CardAttach_Card_Minor_4 = 4;
		public const int LAYERS_007Bns_CardAttach_Card_CoverLeft_5 = 5;
		public const int LAYERS_007Bns_CardAttach_Card_CoverRight_6 = 6;
		public const int LAYERS_007Bns_CardAttach_ATTACH_CardCreditFont_7 = 7;
		public const int LAYERS_007Bns_CardAttach_ATTACH_CardShrapEFX_8 = 8;
		public const int LAYERS_007Bns_CardAttach_COUNT = 9;
		/// <summary>
		/// CardAttach layers come every third layer, at 0, 3 and 6, and the first two are each
		/// followed by a red back and a black back. All 20 layers from 0 to 19 have no gaps,
		/// matching LAYERS_007Bns_ThreeCard_COUNT.
		/// </summary>
		public const int LAYERS_007Bns_ThreeCard_CardAttach_0 = 0;
		public const int LAYERS_007Bns_ThreeCard_Card_BackRed_1 = 1;
		public const int LAYERS_007Bns_ThreeCard_Card_BackBlack_2 = 2;
		public const int LAYERS_007Bns_ThreeCard_CardAttach_3 = 3;
		public const int LAYERS_007Bns_ThreeCard_Card_BackRed_4 = 4;
		public const int LAYERS_007Bns_ThreeCard_Card_BackBlack_5 = 5;
		public const int LAYERS_007Bns_ThreeCard_CardAttach_6 = 6;
		public const int LAYERS_007Bns_ThreeCard_ATTACH_CardCreditFont_7 = 7;
		public const int LAYERS_007Bns_ThreeCard_Card_CoverRight_8 = 8;
		public const int LAYERS_007Bns_ThreeCard_Card_CoverLeft_9 = 9;
		public const int LAYERS_007Bns_ThreeCard_Card_BackRed_10 = 10;
		public const int LAYERS_007Bns_ThreeCard_Card_BackBlack_11 = 11;
		public const int LAYERS_007Bns_ThreeCard_Card_BackRed_12 = 12;
		public const int LAYERS_007Bns_ThreeCard_Card_BackBlack_13 = 13;
		public const int LAYERS_007Bns_ThreeCard_007_Target_14 = 14;
		public const int LAYERS_007Bns_ThreeCard_007_Target_15 = 15;
		public const int LAYERS_007Bns_ThreeCard_007_Target_16 = 16;
		public const int LAYERS_007Bns_ThreeCard_Credit_Glow_17 = 17;
		public const int LAYERS_007Bns_ThreeCard_Credit_Flare_18 = 18;
		public const int LAYERS_007Bns_ThreeCard_Credit_Flare_19 = 19;
		public const int LAYERS_007Bns_ThreeCard_COUNT = 20;
		// Symbol Animation
		public const float STANDARD_FPS = 16.0f;
		/// <summary>
		/// STANDARD_FADE is a quarter of ONE_SEC; INSTANT_FADE is a short non-zero duration of 10.
		/// </summary>
		public const float STANDARD_FADE = 250.0f;
		public const float INSTANT_FADE = 10.0f;
		/// <summary>
		/// Many later durations are defined as multiples of HALF_SECOND or ONE_SEC, so changing
		/// either one rescales all of them at the next rebuild; for example
		/// TALLY_FRAME_SCALE_DURATION is 500 × 0.8 = 400.
		/// </summary>
		public const float HALF_SECOND = 500.0f;
		public const float ONE_SEC = 1000.0f;
		/// <summary>
		/// 400 is half of PAYLINE_CYCLE_DURATION's 800, but the two are separate literals, so
		/// changing one does not update the other.
		/// </summary>
		public const float HALF_PAYLINE_CYCLE_DURATION = 400.0f;
		public const float PAYLINE_CYCLE_DURATION = 800.0f;
		/// <summary>
		/// A scale of 1.08 makes a symbol 8% larger than its normal size.
		/// </summary>
		public const float PAY_ANIMATION_MAX_SCALE = 1.08f;
		public const float BG_BACKGROUND_SCALE = 2.0f;
		public const float REEL_FRAME_BACKGROUND_SCALE = 2.0f;
		// Sub Reel
		public const int SUB_REEL_VISIBLE_ROW = 1;
		// Reel Frame
		public const int REEL_FRAME_DIVIDER_COUNT = 4;
		/// <summary>
		/// A scale of -1 mirrors a sprite along an axis, and a 90 degree rotation turns a vertical
		/// sprite horizontal.
		/// </summary>
		public const float FLIPPED_REEL_FRAME_DIVIDER_SCALE = -1.0f;
		public const float HORIZONTAL_REEL_FRAME_DIVIDER_ROTATION = 90.0f;
		/// <summary>
		/// Divider opacity is held between 0.2 and 0.3, and REEL_FRAME_DIVIDER_FADE_DURATION is
		/// HALF_SECOND, that is 500.
		/// </summary>
		public const float REEL_FRAME_DIVIDER_MAX_OPACITY = 0.3f;
		public const float REEL_FRAME_DIVIDER_MIN_OPACITY = 0.2f;
		public const float REEL_FRAME_DIVIDER_FADE_DURATION = HALF_SECOND;
		public const int REEL_SPIN_MUSIC_COUNT = 15;
		// Big Win
		public const int BANG_UP_LO = 0;
		/// <summary>
		/// Bang-up levels 0 and 1 have no gaps, with BANG_UP_COUNT 2 one past the last.
		/// </summary>
		public const int BANG_UP_MED = 1;
		public const int BANG_UP_COUNT = 2;
		/// <summary>
		/// Level two's threshold (30) is double level one's (15); the two bang-up durations are
		/// separate literals and are not derived from the thresholds.
		/// </summary>
		public const float BIG_WIN_THRESHOLD_LEVEL_ONE = 15.0f;
		public const float BIG_WIN_THRESHOLD_LEVEL_TWO = 30.0f;
		public const float BIG_WIN_LVL_ONE_BANGUP_DURATION = 13121.0f;
		public const float BIG_WIN_LVL_TWO_BANGUP_DURATION = 26960.0f;
		// SpecialBonus
		public const int SPECIAL_BONUS_TRIG = 2;
		// Chip Bonus
		public const int CHIP_CLICK_SOUND_COUNT = 11;
		/// <summary>
		/// 1.33 appears again as INFO_TEXT_MAX_SCALE and CHIP_FEATURE_INFOTEXT_SCALE, but each is
		/// its own literal.
		/// </summary>
		public const float TALLY_FRAME_MAX_SCALE = 1.33f;
		public const float BIG_WIN_MOVIE_BOX_SCALE = 4.0f;
		/// <summary>
		/// Each chip texture index is two below the number in its name, so CHIP_TEXTURE_4 is slot
		/// 2, the last of CHIP_TEXTURE_COUNT = 3.
		/// </summary>
		public const int CHIP_TEXTURE_2 = 0;
		public const int CHIP_TEXTURE_3 = 1;
		public const int CHIP_TEXTURE_4 = 2;
		public const int CHIP_TEXTURE_COUNT = 3;
		// Cheat Window
		public const int CHEAT_WINDOW_SYMBOLS = 0;
		/// <summary>
		/// Cheat window indexes 0 to 4 have no gaps and CHEAT_WINDOW_COUNT is 5.
		/// </summary>
		public const int CHEAT_WINDOW_CHIP_UPGRADE = 1;
		public const int CHEAT_WINDOW_BLACK_CHIP = 2;
		public const int CHEAT_WINDOW_GOLD_CHIP = 3;
		public const int CHEAT_WINDOW_CASINO_PICKEM = 4;
		public const int CHEAT_WINDOW_COUNT = 5;
		// Black Chip
		// Cheat
		public const int BLACK_CHIP_BUTTON_500 = 0;
		/// <summary>
		/// The five black chip buttons run 0 to 4 and have no count constant.
		/// </summary>
		public const int BLACK_CHIP_BUTTON_750 = 1;
		public const int BLACK_CHIP_BUTTON_1000 = 2;
		public const int BLACK_CHIP_BUTTON_GOLD_CHIP_UPGRADE = 3;
		public const int BLACK_CHIP_BUTTON_CASINO_BONUS = 4;
		// Gold Chip
		public const int GOLD_CHIP_BUTTON_1000 = 0;
		/// <summary>
		/// The thirteen gold chip buttons run 0 to 12; the 3 and 7 casino bonus buttons line up
		/// with GOLD_CHIP_3_/7_CASINO_PRIZE_VALUE, and MINOR and MAJOR come last at 11 and 12.
		/// </summary>
		public const int GOLD_CHIP_BUTTON_1250 = 1;
		public const int GOLD_CHIP_BUTTON_1500 = 2;
		public const int GOLD_CHIP_BUTTON_1750 = 3;
		public const int GOLD_CHIP_BUTTON_2000 = 4;
		public const int GOLD_CHIP_BUTTON_2500 = 5;
		public const int GOLD_CHIP_BUTTON_5000 = 6;
		public const int GOLD_CHIP_BUTTON_7500 = 7;
		public const int GOLD_CHIP_BUTTON_10000 = 8;
		public const int GOLD_CHIP_BUTTON_3_CASINO_BONUS = 9;
		public const int GOLD_CHIP_BUTTON_7_CASINO_BONUS = 10;
		public const int GOLD_CHIP_BUTTON_MINOR = 11;
		public const int GOLD_CHIP_BUTTON_MAJOR = 12;
		/// <summary>
		/// Adding BLACK_CHIP_REEL_PROB_OFFSET (-2) to an index 0 to 4 of a table
		/// BLACK_CHIP_REEL_PROB_LENGTH long gives -2 to +2, centred on zero; for example index 2
		/// gives 0.
		/// </summary>
		public const int BLACK_CHIP_REEL_PROB_LENGTH = 5;
		public const int BLACK_CHIP_REEL_PROB_OFFSET = -2;
		public const int NUMBER_OF_PROMPT_PICK_CARD_SAMPLES = 4;
		// Gold Chip specific
		public const long GOLD_CHIP_YELLOW_FONT_THRESHHOLD = 1999;
		/// <summary>
		/// Each button index is the previous one plus one, so WILD to RESET run 0 to 5 and
		/// PICKEM_BUTTON_COUNT is 6. Inserting a button into the chain renumbers every later button
		/// and the count without further edits.
		/// </summary>
		public const int PICKEM_BUTTON_WILD = 0;
		public const int PICKEM_BUTTON_BOND = PICKEM_BUTTON_WILD + 1;
		/// <summary>
		/// Button numbers differ from PICKEM_PRIZE_TYPE numbers: CHIFFRE is button 2 but prize type
		/// 3, FELIX is button 3 but prize type 4, and MULTI is button 4 but prize type -1, so
		/// converting between the two needs an explicit mapping.
		/// </summary>
		public const int PICKEM_BUTTON_CHIFFRE = PICKEM_BUTTON_BOND + 1;
		public const int PICKEM_BUTTON_FELIX = PICKEM_BUTTON_CHIFFRE + 1;
		public const int PICKEM_BUTTON_MULTI = PICKEM_BUTTON_FELIX + 1;
		public const int PICKEM_BUTTON_RESET = PICKEM_BUTTON_MULTI + 1;
		public const int PICKEM_BUTTON_COUNT = PICKEM_BUTTON_RESET + 1;
		/// <summary>
		/// These three work out to 400, 1000 and 2000, and follow any change to HALF_SECOND.
		/// </summary>
		public const float TALLY_FRAME_SCALE_DURATION = HALF_SECOND * 0.8f;
		public const float DOUBLE_O_SEVE_CARD_MOVE_DURATION = HALF_SECOND * 2.0f;
		public const float MOVE_CARD_BACK_DURATION = HALF_SECOND * 4.0f;
		// Wheel specific
		public const float BONUS_SYM_LAND_DURATION = HALF_SECOND * 2.4f;
		public const int PICKEM_CHEAT_WINDOW_1 = 0;
		// Respin specific
		public const int MIN_CHIP_REEL_STOP = 9;
		public const int MAX_CHIP_REEL_STOP = 12;
		// Info Text specific
		public const int INFOTEXT_COUNT = 5;
		/// <summary>
		/// The small logo's delay (1666) is 100 shorter than the full logo's (1766).
		/// </summary>
		public const float LOGO_ADDITIVE_FADE_DELAY = ONE_SEC * 1.766f;
		public const float SMALL_LOGO_ADDITIVE_FADE_DELAY = ONE_SEC * 1.666f;
		public const float INFO_TEXT_MAX_SCALE = 1.33f;
		/// <summary>
		/// Fade-in 833, hold 8000 and fade-out 1000 add up to 9833 when run one after another.
		/// </summary>
		public const float INFO_TEXT_FADE_IN_SCALE_DURATION = ONE_SEC * 0.833f;
		public const float INFO_TEXT_HOLD_DURATION = ONE_SEC * 8.0f;
		public const float INFO_TEXT_FADE_OUT_DURATION = ONE_SEC;
		// Chip Respin specific
		public const int MIN_CHIP_COUNT_FOR_FEATURE = 6;
		public const float REEL_BKG_COLOUR_SHIFT_DURATION = ONE_SEC;
		public const float CHIP_RESPIN_BKG_SCALE = 2.0f;
		/// <summary>
		/// ONE_SEC × 0.46667 is about 466.67, which is not a whole number.
		/// </summary>
		public const float CHIP_RESPIN_OBSCURE_DELAY = ONE_SEC * 0.46667f;
		public const float FIRST_REEL_SPIN_DURATION = ONE_SEC * 0.5f;
		// Chip Respin Phases
		public const int CHIP_PHASE_INTRO = 0;
		/// <summary>
		/// Chip respin phases run intro, respin 1, respin 2, upgrade and chip flips at 0 to 4, so a
		/// phase index is valid when it is below CHIP_PHASE_COUNT.
		/// </summary>
		public const int CHIP_PHASE_RESPIN_1 = 1;
		public const int CHIP_PHASE_RESPIN_2 = 2;
		public const int CHIP_PHASE_UPGRADE = 3;
		public const int CHIP_PHASE_CHIP_FLIPS = 4;
		public const int CHIP_PHASE_COUNT = 5;
		// Chip Respin Reel
		public const float REEL_OBSCURE_X_SCALE = 2.44f;
		public const float REEL_OBSCURE_Y_SCALE = 12.19f;
		public const float GOLD_CHIP_HIGHLIGHT_SCALE = 2.0f;
		public const float CHIP_LAND_SPIN_DELAY = HALF_SECOND;
		public const int NOT_A_CHIP = -1;
		/// <summary>
		/// Obscure opacity is held between 0.5 and 0.8, and OBSCURE_FADE_DURATION is 500 × 0.5 =
		/// 250.
		/// </summary>
		public const float OBSCURE_LOW_OPACITY = 0.5f;
		public const float OBSCURE_HIGH_OPACITY = 0.8f;
		public const float OBSCURE_FADE_DURATION = HALF_SECOND * 0.5f;
		/// <summary>
		/// 500 × 1.5 = 750.
		/// </summary>
		public const float UPGRADE_REEL_DURATION = HALF_SECOND * 1.5f;
		public const int UPGRADE_ANIMATION_UNIQUE_TEXTURE_COUNT = 6;
		/// <summary>
		/// The chip count of 4 matches the four chip symbols 13 to 16 and the four chip shake
		/// intensities below.
		/// </summary>
		public const int CHIP_COUNT = 4;
		// Black Chip specific
		public const int BLACK_CHIP_REEL_SET_REELS_COUNT = 1;
		/// <summary>
		/// The black chip reel set is one reel of three rows.
		/// </summary>
		public const int BLACK_CHIP_REEL_SET_ROWS_COUNT = 3;
		/// <summary>
		/// These timings work out to 900, about 433 and about 533.33; the intro state and the reel
		/// set fade share the same value.
		/// </summary>
		public const float BLACK_CHIP_INTRO_MOVE_DELAY = ONE_SEC * 0.9f;
		public const float BLACK_CHIP_INTRO_MOVE_DURATION = ONE_SEC * 0.433f;
		public const float BLACK_CHIP_INTRO_STATE_DURATION = ONE_SEC * 0.53333f;
		public const float BLACK_CHIP_REEL_SET_FADE_DURATION = ONE_SEC * 0.53333f;
		/// <summary>
		/// The stop duration (3500) is 500 longer than the slow-down duration (3000).
		/// </summary>
		public const float BLACK_CHIP_REEL_SLOW_DOWN_DURATION = ONE_SEC * 3.0f;
		public const float BLACK_CHIP_REEL_STOP_DURATION = ONE_SEC * 3.5f;
		public const float BLACK_CHIP_FLIP_MOVE_DURATION = ONE_SEC * 0.6f;
		// Black Chip States
		public const int BLACK_CHIP_STATE_CHEAT = 0;
		/// <summary>
		/// Black chip states run cheat, intro, spin reel, reveal prize and end of bonus at 0 to 4,
		/// with no count constant.
		/// </summary>
		public const int BLACK_CHIP_STATE_INTRO = 1;
		public const int BLACK_CHIP_STATE_SPIN_REEL = 2;
		public const int BLACK_CHIP_STATE_REVEAL_PRIZE = 3;
		public const int BLACK_CHIP_STATE_END_OF_BONUS = 4;
		// Black Chip Prize Values
		public const long BLACK_CHIP_PRIZE_UPGRADE = -99;
		/// <summary>
		/// Both prize sentinels are negative longs, so neither can equal a zero or positive credit
		/// prize.
		/// </summary>
		public const long BLACK_CHIP_PRIZE_CASINO_BONUS = -2;
		// Chip Feature
		// Info Text
		public const float CHIP_FEATURE_INFOTEXT_SCALE = 1.33f;
		// Chip Respin Reel
		public const float CHIP_RESPIN_REEL_SLOW_DOWN_DELAY = HALF_SECOND * 1.5f;
		/// <summary>
		/// These work out to 750 for slow-down, 1500 for stop and 250 between sub reels.
		/// </summary>
		public const float CHIP_RESPIN_REEL_STOP_DELAY = HALF_SECOND * 3.0f;
		public const float CHIP_RESPIN_DELAY_BETWEEN_SUB_REELS = HALF_SECOND * 0.5f;
		// White Chip
		public const float WHITE_CHIP_SHAKE_INTENSITY = 0.001f;
		// Chips Flip
		// Red Chip
		public const float RED_CHIP_SHAKE_INTENSITY = 0.002f;
		// Black Chip
		public const float BLACK_CHIP_SHAKE_INTENSITY = 0.003f;
		// Gold Chip
		public const float GOLD_CHIP_SHAKE_INTENSITY = 0.005f;
		/// <summary>
		/// A shake lasts 200 and each movement 50, so one shake holds 200 / 50 = 4 movements.
		/// Intensities rise from white 0.001 through red 0.002 and black 0.003 to gold 0.005, the
		/// same order as the chip symbols.
		/// </summary>
		public const float TOTAL_SHAKE_DURATION = HALF_SECOND * 0.4f;
		public const float EACH_MOVEMENT_IN_SHAKE_DURATION = HALF_SECOND * 0.1f;
		/// <summary>
		/// The gold highlight goes to 0.7 opacity over 500 × 0.5 = 250.
		/// </summary>
		public const float GOLD_CHIP_HIGHLIGHT_OPACITY = 0.7f;
		public const float GOLD_CHIP_HIGHLIGHT_FADE_DURATION = HALF_SECOND * 0.5f;
		// Chip Celebration Plaque
		public const int CHIP_RESPIN_LAND_SOUND_COUNT = 6;
		public const int SECOND_RESPIN_VO_COUNT = 2;
		// Chip Upgrade
		public const int ONE_REEL_SET_UNLOCKED_SOUND = 0;
		/// <summary>
		/// The unlock sound index is the number of reel sets unlocked minus one, so two unlocked
		/// sets use 1.
		/// </summary>
		public const int TWO_REEL_SETS_UNLOCKED_SOUND = 1;
		public const int THREE_REEL_SETS_UNLOCKED_SOUND = 2;
		// Transition
		public const int LE_CHIFFRE_CARD_VO_COUNT = 3;
		public const int FELIX_CARD_VO_COUNT = 3;
		public const int BOND_CARD_VO_COUNT = 5;
		public const int WILD_CARD_VO_COUNT = 11;
		public const int BUST_VO_COUNT = 2;
		public const int MULT_REEL_SET_UNLOCK_VO_COUNT = 9;
		/// <summary>
		/// Spin music fades over 250 and respin music over 2000; the chip upgrade delay is 500.
		/// </summary>
		public const float SPIN_MUSIC_FADE_DURATION = HALF_SECOND * 0.5f;
		public const float RESPIN_MUSIC_FADE_DURATION = HALF_SECOND * 4.0f;
		public const float CHIP_UPGRADE_DELAY = HALF_SECOND * 1.0f;
		// Double-O-Seven Bonus Win specific
		public const int DOUBLEOSEVEN_BONUS_CARD_TYPE_MAJOR = 0;
		/// <summary>
		/// Card types 0 to 3 use the same numbers as
		/// GOLD_CHIP_MAJOR/MINOR/CREDIT/CASINO_BONUS_PRIZE_TYPE, so a value from one set lines up
		/// with the other.
		/// </summary>
		public const int DOUBLEOSEVEN_BONUS_CARD_TYPE_MINOR = 1;
		public const int DOUBLEOSEVEN_BONUS_CARD_TYPE_CREDITS = 2;
		public const int DOUBLEOSEVEN_BONUS_CARD_TYPE_CASINO_BONUS = 3; 
		public const int DOUBLEOSEVEN_BONUS_CARD_TYPE_COUNT = 4;
		// Gold Chip specific
		public const long GOLD_CHIP_3_CASINO_PRIZE_VALUE = 3;
		public const long GOLD_CHIP_7_CASINO_PRIZE_VALUE = 7;
		/// <summary>
		/// The major prize value (200000) is four times the minor prize value (50000).
		/// </summary>
		public const long GOLD_CHIP_MINOR_PRIZE_VALUE = 50000;
		public const long GOLD_CHIP_MAJOR_PRIZE_VALUE = 200000;
		public const int GOLD_CHIP_MAJOR_PRIZE_TYPE = 0;
		public const int GOLD_CHIP_MINOR_PRIZE_TYPE = 1;
		public const int GOLD_CHIP_CREDIT_PRIZE_TYPE = 2;
		public const int GOLD_CHIP_CASINO_BONUS_PRIZE_TYPE = 3;
		/// <summary>
		/// Left card is 0 and right card is 1.
		/// </summary>
		public const int GOLD_CHIP_LEFT_CARD = 0;
		public const int GOLD_CHIP_RIGHT_CARD = 1;
		// Casino bonus respin
		public const int _BONUS_RESPIN_STATE_INIT = 0;
		/// <summary>
		/// Bonus respin states run 0 to 4; _BONUS_RESPIN_FINISH leaves STATE out of its name but
		/// continues the same run at 4.
		/// </summary>
		public const int _BONUS_RESPIN_STATE_SPIN_REELS = 1;
		public const int _BONUS_RESPIN_STATE_REELS_STOPPED = 2;
		public const int _BONUS_RESPIN_STATE_DID_TRIGGER_CASINO = 3;
		public const int _BONUS_RESPIN_FINISH = 4;
		public const float REEL_SPIN_DURATION_BONUS_RESPIN = ONE_SEC * 0.5f;
		/// <summary>
		/// Five picks is also CASINO_BONUS_PICKEM_BUTTON_COUNT and the number of pick coordinates.
		/// </summary>
		public const int PICKEM_MAX_PICKS = 5;
		/// <summary>
		/// No prize type uses the value 2, and the multiplier uses -1, so prize types cannot be
		/// looped from 0 to a count.
		/// </summary>
		public const int PICKEM_PRIZE_TYPE_WILD = 0;
		public const int PICKEM_PRIZE_TYPE_BOND = 1;
		public const int PICKEM_PRIZE_TYPE_LE_CHIFFRE = 3;
		public const int PICKEM_PRIZE_TYPE_FELIX = 4;
		public const int PICKEM_PRIZE_TYPE_MULTIPLIER = -1;
		// Casino Bonus
		public const int CB_LE_CHIFFRE_ID = 0;
		/// <summary>
		/// Character IDs 0 to 2 match CASINO_BONUS_REELSET_LE_CHIFFRE/FELIX/BOND in both order and
		/// value.
		/// </summary>
		public const int CB_FELIX_ID = 1;
		public const int CB_BOND_ID = 2;
		public const int CB_CHARACTER_COUNT = 3;
		// Reel Set
		public const int CB_REELSET_STATE_WAIT = 0;
		/// <summary>
		/// Reel set states 0 to 11 have no gaps and have no count constant.
		/// </summary>
		public const int CB_REELSET_ATTACH_MULTIPLIER = 1;
		public const int CB_REELSET_ACTIVATE_REEL_SET = 2;
		public const int CB_REELSET_MOVE_REEL_SET_LEFT_TO_ACTIVATE = 3;
		public const int CB_REELSET_MOVE_REEL_SET_RIGHT_TO_START_SPINNING = 4;
		public const int CB_REELSET_SET_REEL_SET_VARIABLES = 5;
		public const int CB_REELSET_SPIN_REEL_SET = 6;
		public const int CB_REELSET_DO_PAYOUTS = 7;
		public const int CB_REELSET_MOVE_LEFT_TO_NEXT_ACTIVE_REEL_SET = 8;
		public const int CB_REELSET_RESET_REEL_SET_FOR_NEXT_HAND = 9;
		public const int CB_REELSET_MOVE_REEL_SET_RIGHT_FOR_NEXT_HAND = 10;
		public const int CB_REELSET_ALL_REELSETS_ACTIVE = 11;
		/// <summary>
		/// The reel frame scale moves between 0.9 and 1.0, and CB_REEL_FRAME_SCALE_DURATION is 250.
		/// </summary>
		public const float CB_REEL_FRAME_LOW_SCALE = 0.9f;
		public const float CB_REEL_FRAME_HIGH_SCALE = 1.0f;
		/// <summary>
		/// The five reel set points 0 to 4 follow the same left to right order as the CB reel frame
		/// coordinates at 84 to 88.
		/// </summary>
		public const int CB_REEL_SET_POINT_LEFT = 0;
		public const int CB_REEL_SET_POINT_LEFT_MID = 1;
		public const int CB_REEL_SET_POINT_MID = 2;
		public const int CB_REEL_SET_POINT_RIGHT_MID = 3;
		public const int CB_REEL_SET_POINT_RIGHT = 4;
		public const int CB_REEL_SET_POINT_COUNT = 5;
		public const float CB_CARD_MOVE_DURATION = 350f;
		public const float CB_DELAY_BETWEEN_CARDS = 150f;
		public const float CB_REEL_SET_MOVE_DURATION = 500f;
		/// <summary>
		/// Directions are signed unit steps, so adding one to a point index moves one point; for
		/// example CB_REEL_SET_POINT_MID (2) + CB_DIRECTION_LEFT gives CB_REEL_SET_POINT_LEFT_MID
		/// (1).
		/// </summary>
		public const int CB_DIRECTION_LEFT = -1;
		public const int CB_DIRECTION_RIGHT = 1;
		/// <summary>
		/// 400 equals HALF_PAYLINE_CYCLE_DURATION, but the casino bonus durations are plain
		/// literals that do not follow changes to HALF_SECOND or ONE_SEC.
		/// </summary>
		public const float CB_PAYLINE_CYCLE_DURATION = 400f;
		public const float CB_PAY_OUT_MINIMUM_WAIT_DURATION = 3000f;
		public const float CB_SYMBOLS_FADE_DURATION = 250f;
		public const float CB_REEL_FRAME_SCALE_DURATION = 250f;
		/// <summary>
		/// The multiplier card grows from 0.8 to 1.5 scale; it moves over 400 and scales over 200.
		/// </summary>
		public const float CB_MULT_CARD_START_SCALE = 0.8f;
		public const float CB_MULT_CARD_END_SCALE = 1.5f;
		public const float CB_MULT_CARD_MOVE_DURATION = 400f;
		public const float CB_MULT_CARD_SCALE_DURATION = 200f;
		public const float CB_5X_MAX_SCALE = 1.4f;
		public const float CB_5X_SCALE_DURATION = 400f;
		public const float CB_INFOTEXT_MOVE_DURATION = 233f;
		/// <summary>
		/// The medium tally scale (0.5) is just above the low tally scale (0.45).
		/// </summary>
		public const float CB_TALLY_MED_SCALE = 0.5f;
		public const float CB_TALLY_LOW_SCALE = 0.45f;
		public const float CB_EXTRA_WAIT_DURATION = 500f;
		public const float CB_TALLY_BACKGROUND_FADE_LEVEL = 0.85f;
		public const float CB_PICK_MUSIC_FADE_DURATION_WITH_MOVIE = 4000f;
		/// <summary>
		/// Reel set indexes 0 to 2 match the CB_..._ID values, and the count is 3.
		/// </summary>
		public const int CASINO_BONUS_REELSET_LE_CHIFFRE = 0;
		public const int CASINO_BONUS_REELSET_FELIX = 1;
		public const int CASINO_BONUS_REELSET_BOND = 2;
		public const int CASINO_BONUS_REELSET_COUNT = 3;
		/// <summary>
		/// Pick'em buttons 0 to 4 have no gaps and map to COORDS_Pick_01 + button.
		/// </summary>
		public const int CASINO_BONUS_PICKEM_BUTTON_ONE = 0;
		public const int CASINO_BONUS_PICKEM_BUTTON_TWO = 1;
		public const int CASINO_BONUS_PICKEM_BUTTON_THREE = 2;
		public const int CASINO_BONUS_PICKEM_BUTTON_FOUR = 3;
		public const int CASINO_BONUS_PICKEM_BUTTON_FIVE = 4;
		public const int CASINO_BONUS_PICKEM_BUTTON_COUNT = 5;
	}
}
