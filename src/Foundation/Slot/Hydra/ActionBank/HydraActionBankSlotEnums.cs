/*
 * Holds the integer ids that the ActionBank classes share: reel set indices, bonus state ids,
 * jackpot tiers, feature types, bonus sub-states, layer indices inside animation comps, and
 * indices into the coordinate table. Each group is its own number range, so values repeat between
 * groups and only mean something with the matching comp, table or state. The pick-one controller
 * uses the pick box coordinates and the picked and grey layer indices, and its prize-type check
 * for 3 matches ACTION_BANK_CREDIT.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.ActionBank;

public class HydraActionBankSlotEnums
{
	public const int REEL_SET_MAIN = 0;

	public const int REEL_SET_FREE = 1;

	public const int REEL_SET_AB_FREE = 2;

	/// <summary>
	/// Each *_COUNT entry is one past the highest id of its group; for example, reel sets 0 to 2
	/// give 3.
	/// </summary>
	public const int REEL_SET_COUNT = 3;

	public const int STANDARD_REELS_COUNT = 5;

	public const int STANDARD_ROWS_COUNT = 3;

	public const int ACTIONBANK_REELS_COUNT = 3;

	public const int ACTIONBANK_ROWS_COUNT = 3;

	/// <summary>
	/// Matches the three boxes that the pick-one controller loops over.
	/// </summary>
	public const int NUM_PICKONE_BUTTONS = 3;

	public const int NUM_JACKPOT_PICKEM_BUTTONS = 15;

	public const int NUM_JACKPOT_PICKS_TO_WIN = 3;

	public const int NUM_ABFS_LADDER_PRIZES = 5;

	/// <summary>
	/// Bonus state ids run contiguously from 40 to 52.
	/// </summary>
	public const int BONUS_FS_TRANS_IN = 40;

	public const int BONUS_FS_FREE_SPINS = 41;

	public const int BONUS_FS_TRANS_OUT = 42;

	public const int BONUS_PICK_ONE = 43;

	public const int BONUS_ABFS_TRANS_IN = 44;

	public const int BONUS_ABFS_FREE_SPINS = 45;

	public const int BONUS_ABFS_TRANS_OUT = 46;

	public const int BONUS_ABFS_PAYOUT = 47;

	public const int BONUS_FS_DOUBLE_PAYOUT = 48;

	public const int BONUS_HOTZONE = 49;

	public const int BONUS_JACKPOT = 50;

	public const int BONUS_FIVE_OF_A_KIND = 51;

	public const int BONUS_BIG_WIN = 52;

	/// <summary>
	/// Tier ids run from mega at 0 to mini at 4; the winstack and tick-box indices below are
	/// derived from these ids.
	/// </summary>
	public const int JACKPOT_MEGA = 0;

	public const int JACKPOT_MAXI = 1;

	public const int JACKPOT_MAJOR = 2;

	public const int JACKPOT_MINOR = 3;

	public const int JACKPOT_MINI = 4;

	public const int JACKPOT_COUNT = 5;

	public const float CELEBRATION_THRESHOLD_LEVEL1 = 10f;

	public const float CELEBRATION_THRESHOLD_LEVEL2 = 25f;

	public const int ACTION_BANK_JACKPOT = 0;

	public const int ACTION_BANK_FREE_GAMES = 1;

	public const int ACTION_BANK_HOT_ZONE = 2;

	public const int ACTION_BANK_CREDIT = 3;

	/// <summary>
	/// Four feature types, which is the length of the per-feature layer tables that the pick-one
	/// controller indexes by prize type.
	/// </summary>
	public const int ACTION_BANK_FEATURE_COUNT = 4;

	/// <summary>
	/// Each sub-state group restarts at 0 and is read only within its own bonus.
	/// </summary>
	public const int SUBSTATE_ABFS_TRANS_IN_PEAK = 0;

	public const int SUBSTATE_ABFS_TRANS_IN_FADEOUT = 1;

	public const int SUBSTATE_ABFS_TRANS_IN_DONE = 2;

	public const int SUBSTATE_ABFS_TRANS_OUT_PEAK = 0;

	public const int SUBSTATE_ABFS_TRANS_OUT_FADEOUT = 1;

	public const int SUBSTATE_ABFS_TRANS_OUT_DONE = 2;

	public const int SUBSTATE_HOTZONE_DROP_BLOCKS = 0;

	public const int SUBSTATE_HOTZONE_HIT_ANIMATION = 1;

	public const int SUBSTATE_HOTZONE_RETRACT_ARROW = 2;

	public const int SUBSTATE_HOTZONE_DONE = 3;

	public const int SUBSTATE_JACKPOT_TRANS_IN_PEAK = 0;

	public const int SUBSTATE_JACKPOT_TRANS_IN_FADEOUT = 1;

	public const int SUBSTATE_JACKPOT_IN_PROGRESS = 2;

	public const int SUBSTATE_JACKPOT_TRANS_OUT_PEAK = 3;

	public const int SUBSTATE_JACKPOT_TRANS_OUT_DONE = 4;

	public const int SUBSTATE_JACKPOT_DONE = 5;

	public const int SUBSTATE_FIVE_OF_A_KIND_START = 0;

	public const int SUBSTATE_FIVE_OF_A_KIND_SKIP = 1;

	public const int SUBSTATE_BIG_WIN_START = 0;

	public const int SUBSTATE_BIG_WIN_SKIP = 1;

	public const int CUSTOM_COORD_INFO_TEXT_LEFT = 0;

	public const int CUSTOM_COORD_INFO_TEXT_RIGHT = 1;

	public const int CUSTOM_COORD_INFO_JACKPOT = 2;

	public const int CUSTOM_COORD_COUNT = 3;

	public const int LAYERS_INF_JP_InfoMajor__ATTACH_INF_JP_TallyBox = 2;

	/// <summary>
	/// The picked-box feature layers are 8 to 11, but they are not in feature-id order, so the
	/// controller maps feature ids 0 to 3 onto layers 9, 10, 8 and 11.
	/// </summary>
	public const int LAYERS_PICK_Box_Reveal_Picked_Pick_Box_HZ = 8;

	public const int LAYERS_PICK_Box_Reveal_Picked_Pick_Box_JP = 9;

	public const int LAYERS_PICK_Box_Reveal_Picked_Pick_Box_AB = 10;

	public const int LAYERS_PICK_Box_Reveal_Picked_Pick_Box_Credits = 11;

	public const int LAYERS_PICK_Box_Reveal_Picked__ATTACH_Pick_Credit_Tally = 12;

	public const int LAYERS_PICK_Box_Reveal_Picked__ATTACH_00 = 13;

	/// <summary>
	/// The grey-box feature layers are 1 to 4, mapped from feature ids 0 to 3 as 2, 3, 1 and 4;
	/// layer 5 holds the grey credit text.
	/// </summary>
	public const int LAYERS_PICK_Box_Reveal_Grey_Pick_Box_HZ_Grey = 1;

	public const int LAYERS_PICK_Box_Reveal_Grey_Pick_Box_JP_Grey = 2;

	public const int LAYERS_PICK_Box_Reveal_Grey_Pick_Box_AB_Grey = 3;

	public const int LAYERS_PICK_Box_Reveal_Grey_Pick_Box_Credits_Grey = 4;

	public const int LAYERS_PICK_Box_Reveal_Grey__ATTACH_Pick_Credit_Tally = 5;

	public const int LAYERS_PICK_Overlay_Idle__ATTACH_00 = 18;

	public const int LAYERS_JP_Pick_Reveal_Major__ATTACH_00 = 9;

	public const int LAYERS_ABFS_Reel_Anti__ATTACH_00 = 11;

	/// <summary>
	/// The same index, 2, is used in four different symbol comps.
	/// </summary>
	public const int LAYERS_SYM_ABank_3R_Trigger__ATTACH_00 = 2;

	public const int LAYERS_SYM_ABank_Hit__ATTACH_00 = 2;

	public const int LAYERS_SYM_ABank_Trigger__ATTACH_00 = 2;

	public const int LAYERS_SYM_ABank_Wild__ATTACH_00 = 2;

	/// <summary>
	/// The anti layer for jackpot id k is 9 - 2k; mini (4) gives 1 and mega (0) gives 9.
	/// </summary>
	public const int LAYERS_JP_Winstack_Anti__ATTACH_00_Mini = 1;

	public const int LAYERS_JP_Winstack_Anti__ATTACH_00_Minor = 3;

	public const int LAYERS_JP_Winstack_Anti__ATTACH_00_Major = 5;

	public const int LAYERS_JP_Winstack_Anti__ATTACH_00_Maxi = 7;

	public const int LAYERS_JP_Winstack_Anti__ATTACH_00_Mega = 9;

	/// <summary>
	/// Winner layers come in pairs per tier, 2k and 2k+1 for jackpot id k; for example, major (2)
	/// uses 4 and 5.
	/// </summary>
	public const int LAYERS_JP_Winstack_Winner__ATTACH_Mega_01 = 0;

	public const int LAYERS_JP_Winstack_Winner__ATTACH_Mega_02 = 1;

	public const int LAYERS_JP_Winstack_Winner__ATTACH_Maxi_01 = 2;

	public const int LAYERS_JP_Winstack_Winner__ATTACH_Maxi_02 = 3;

	public const int LAYERS_JP_Winstack_Winner__ATTACH_Major_01 = 4;

	public const int LAYERS_JP_Winstack_Winner__ATTACH_Major_02 = 5;

	public const int LAYERS_JP_Winstack_Winner__ATTACH_Minor_01 = 6;

	public const int LAYERS_JP_Winstack_Winner__ATTACH_Minor_02 = 7;

	public const int LAYERS_JP_Winstack_Winner__ATTACH_Mini_01 = 8;

	public const int LAYERS_JP_Winstack_Winner__ATTACH_Mini_02 = 9;

	public const int LAYERS_JP_TickBox_All__ATTACH_01 = 0;

	public const int LAYERS_JP_TickBox_All__ATTACH_02 = 1;

	public const int LAYERS_JP_TickBox_Mega__ATTACH_01 = 0;

	public const int LAYERS_JP_TickBox_Mega__ATTACH_02 = 1;

	public const int LAYERS_ABFS_Ladder_3x__ATTACH_00 = 0;

	public const int COORDS_GameWindow = 0;

	public const int COORDS_ReelFrame = 1;

	public const int COORDS_Reel1 = 2;

	public const int COORDS_Reel2 = 3;

	public const int COORDS_Reel3 = 4;

	public const int COORDS_Reel3_AB = 5;

	public const int COORDS_Reel3_AB_ClipRect = 6;

	public const int COORDS_Reel4 = 7;

	public const int COORDS_Reel5 = 8;

	public const int COORDS_Symbol = 9;

	public const int COORDS_Info_Right = 10;

	public const int COORDS_Info_Left = 11;

	public const int COORDS_Info_JP_Tally_Right = 12;

	public const int COORDS_Info_JP_Tally_Left = 13;

	public const int COORDS_AB_Reel1 = 14;

	public const int COORDS_AB_Reel2 = 15;

	public const int COORDS_AB_Reel3 = 16;

	public const int COORDS_AB_Symbol = 17;

	public const int COORDS_AB_TallyGames = 18;

	public const int COORDS_AB_TallyBonus = 19;

	/// <summary>
	/// There are fifteen jackpot pick buttons, matching NUM_JACKPOT_PICKEM_BUTTONS. ButtonR_C is 20
	/// + 3(R-1) + (C-1), so Button3_2 is 27.
	/// </summary>
	public const int COORDS_JP_PickButton1_1 = 20;

	public const int COORDS_JP_PickButton1_2 = 21;

	public const int COORDS_JP_PickButton1_3 = 22;

	public const int COORDS_JP_PickButton2_1 = 23;

	public const int COORDS_JP_PickButton2_2 = 24;

	public const int COORDS_JP_PickButton2_3 = 25;

	public const int COORDS_JP_PickButton3_1 = 26;

	public const int COORDS_JP_PickButton3_2 = 27;

	public const int COORDS_JP_PickButton3_3 = 28;

	public const int COORDS_JP_PickButton4_1 = 29;

	public const int COORDS_JP_PickButton4_2 = 30;

	public const int COORDS_JP_PickButton4_3 = 31;

	public const int COORDS_JP_PickButton5_1 = 32;

	public const int COORDS_JP_PickButton5_2 = 33;

	public const int COORDS_JP_PickButton5_3 = 34;

	/// <summary>
	/// There are three tick boxes per tier, in jackpot-id order, the same count as
	/// NUM_JACKPOT_PICKS_TO_WIN. Slot n for id k is 35 + 3k + (n-1), so Mini3 is 49.
	/// </summary>
	public const int COORDS_JP_TickBoxMega1 = 35;

	public const int COORDS_JP_TickBoxMega2 = 36;

	public const int COORDS_JP_TickBoxMega3 = 37;

	public const int COORDS_JP_TickBoxMaxi1 = 38;

	public const int COORDS_JP_TickBoxMaxi2 = 39;

	public const int COORDS_JP_TickBoxMaxi3 = 40;

	public const int COORDS_JP_TickBoxMajor1 = 41;

	public const int COORDS_JP_TickBoxMajor2 = 42;

	public const int COORDS_JP_TickBoxMajor3 = 43;

	public const int COORDS_JP_TickBoxMinor1 = 44;

	public const int COORDS_JP_TickBoxMinor2 = 45;

	public const int COORDS_JP_TickBoxMinor3 = 46;

	public const int COORDS_JP_TickBoxMini1 = 47;

	public const int COORDS_JP_TickBoxMini2 = 48;

	public const int COORDS_JP_TickBoxMini3 = 49;

	/// <summary>
	/// The three pick-one box rects; the controller reads each one's midpoint and width.
	/// </summary>
	public const int COORDS_Pick_Box01 = 50;

	public const int COORDS_Pick_Box02 = 51;

	public const int COORDS_Pick_Box03 = 52;

	public const int COORDS_AB_FinalTally = 53;

	public const int COORDS_COUNT = 54;
}
