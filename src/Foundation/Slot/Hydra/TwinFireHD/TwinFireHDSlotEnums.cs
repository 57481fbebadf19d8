/*
 * Holds the fixed integer IDs a Twin Fire HD slot game uses: reel set indices, reel dimensions,
 * symbol IDs, bonus state IDs, timer IDs, display layer numbers and coordinate slots. The class
 * has no methods or state; other code reads the values directly. Because they are C# const fields,
 * each value is copied into the code that uses it when that code is compiled, so changing one
 * means rebuilding every assembly that uses it. Several groups run as contiguous ranges ending in
 * a COUNT that is one past the last ID. Layer numbers repeat freely instead.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.TwinFireHD
{
    /// <summary>
    /// These attributes tell IL2CPP to skip divide-by-zero, null and array-bounds checks for code
    /// in this class. They apply to this class only, not to callers that use its constants.
    /// </summary>
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]

    public class TwinFireHDSlotEnums
    {
        // REEL_SET
        public const int REEL_SET_MAIN = 0;
        /// <summary>
        /// Reel set IDs run 0 to 6 with no gaps. MAIN is 0 and FREE is 1. Mini set n is 1 + n, so
        /// MINI_3 is 4. REEL_SET_COUNT (7) is one past MINI_5.
        /// </summary>
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_MINI_1 = 2;
        public const int REEL_SET_MINI_2 = 3;
        public const int REEL_SET_MINI_3 = 4;
        public const int REEL_SET_MINI_4 = 5;
        public const int REEL_SET_MINI_5 = 6;
        public const int REEL_SET_COUNT = 7;
        /// <summary>
        /// The main window is NUM_REELS × NUM_ROWS, which is 5 × 3 = 15 symbol positions.
        /// NUM_MINIREELS (3) matches the Reel1 to Reel3 entries each mini reel frame has in the
        /// COORDS block below.
        /// </summary>
        public const int NUM_REELS = 5;
        public const int NUM_MINIREELS = 3;
        public const int NUM_ROWS = 3;

        // SYMBOL_INDEX
        public const int SYMBOL_WILD = 0;
        /// <summary>
        /// Main-game symbol IDs run from WILD at 0 through BONUS at 16, with no gaps.
        /// </summary>
        public const int SYMBOL_A = 1;
        public const int SYMBOL_B = 2;
        public const int SYMBOL_C = 3;
        public const int SYMBOL_D = 4;
        public const int SYMBOL_E = 5;
        public const int SYMBOL_F = 6;
        public const int SYMBOL_G = 7;
        public const int SYMBOL_QUICKHIT = 8;
        public const int SYMBOL_REEL1 = 9;
        public const int SYMBOL_REEL2 = 10;
        public const int SYMBOL_REEL3 = 11;
        public const int SYMBOL_REEL4 = 12;
        public const int SYMBOL_REEL5 = 13;
        public const int SYMBOL_FREEGAMES = 14;
        public const int SYMBOL_TOWER = 15;
        public const int SYMBOL_BONUS = 16;
        /// <summary>
        /// SYMBOL_MAIN_COUNT (17) is the number of main symbols. It also equals
        /// SYMBOL_MINIREEL1_BLANK, so mini reel symbols start right after the main ones.
        /// </summary>
        public const int SYMBOL_MAIN_COUNT = 17;

        /// <summary>
        /// The five mini reel symbol blocks are laid end to end in one ID space. Each block starts
        /// at the previous start plus the previous block's COUNT: 17 + 6 = 23, 23 + 9 = 32, 32 + 7
        /// = 39, 39 + 7 = 46, and 46 + 7 = 53. Inserting or removing a symbol therefore shifts
        /// every later block and SYMBOL_COUNT.
        /// </summary>
        public const int SYMBOL_MINIREEL1_BLANK = 17;
        public const int SYMBOL_MINIREEL1_BAR_J = 18;
        public const int SYMBOL_MINIREEL1_BAR_5 = 19;
        public const int SYMBOL_MINIREEL1_BLZ7_1 = 20;
        public const int SYMBOL_MINIREEL1_BLZ7_2 = 21;
        public const int SYMBOL_MINIREEL1_BLZ7_3 = 22;
        /// <summary>
        /// The per-block COUNT values are sizes, not IDs. Block 1 covers IDs 17 to 22, which is 6
        /// entries.
        /// </summary>
        public const int SYMBOL_MINIREEL1_COUNT = 6;

        /// <summary>
        /// Block 2 is the largest, with 9 entries covering IDs 23 to 31.
        /// </summary>
        public const int SYMBOL_MINIREEL2_BLANK = 23;
        public const int SYMBOL_MINIREEL2_BAR_1 = 24;
        public const int SYMBOL_MINIREEL2_BAR_2 = 25;
        public const int SYMBOL_MINIREEL2_BAR_3 = 26;
        public const int SYMBOL_MINIREEL2_RED7 = 27;
        public const int SYMBOL_MINIREEL2_BLZ7_D = 28;
        public const int SYMBOL_MINIREEL2_BLANK_D1 = 29;
        public const int SYMBOL_MINIREEL2_BLANK_D2 = 30;
        public const int SYMBOL_MINIREEL2_BLANK_D3 = 31;
        public const int SYMBOL_MINIREEL2_COUNT = 9;

        public const int SYMBOL_MINIREEL3_BLANK = 32;
        public const int SYMBOL_MINIREEL3_BAR_J = 33;
        public const int SYMBOL_MINIREEL3_BAR_5 = 34;
        public const int SYMBOL_MINIREEL3_BLZ7_1 = 35;
        public const int SYMBOL_MINIREEL3_BLZ7_2 = 36;
        public const int SYMBOL_MINIREEL3_BLZ7_3 = 37;
        public const int SYMBOL_MINIREEL3_JACKPOT_D = 38;
        public const int SYMBOL_MINIREEL3_COUNT = 7;

        public const int SYMBOL_MINIREEL4_BLANK = 39;
        public const int SYMBOL_MINIREEL4_BAR_J = 40;
        public const int SYMBOL_MINIREEL4_BAR_5 = 41;
        public const int SYMBOL_MINIREEL4_BLZ7_1 = 42;
        public const int SYMBOL_MINIREEL4_BLZ7_2 = 43;
        public const int SYMBOL_MINIREEL4_BLZ7_3 = 44;
        public const int SYMBOL_MINIREEL4_JACKPOT_T = 45;
        public const int SYMBOL_MINIREEL4_COUNT = 7;

        public const int SYMBOL_MINIREEL5_BLANK = 46;
        public const int SYMBOL_MINIREEL5_CHERRY = 47;
        public const int SYMBOL_MINIREEL5_BAR_1 = 48;
        public const int SYMBOL_MINIREEL5_BAR_2 = 49;
        public const int SYMBOL_MINIREEL5_BAR_3 = 50;
        public const int SYMBOL_MINIREEL5_BLZ7 = 51;
        public const int SYMBOL_MINIREEL5_7PAY = 52;
        public const int SYMBOL_MINIREEL5_COUNT = 7;

        /// <summary>
        /// SYMBOL_COUNT (53) is one past the last mini reel symbol (52). Every SYMBOL_ ID therefore
        /// lies in 0 to 52.
        /// </summary>
        public const int SYMBOL_COUNT = 53;

        // BONUS_ID
        public const int BONUS_FREE_SPINS = 0;
        /// <summary>
        /// Bonus IDs run 0 to 19 with no gaps. They are grouped by feature: free spins and its
        /// touch-to-start steps use 0 to 7, the GIG steps use 8 to 12, the tower steps use 13 to
        /// 18, and five of a kind is 19.
        /// </summary>
        public const int BONUS_TRANS_IN = 1;
        public const int BONUS_TRANS_OUT = 2;
        public const int BONUS_RETRIGGER = 3;
        public const int BONUS_TALLY = 4;
        public const int BONUS_TOUCHTOSTART = 5;
        public const int BONUS_TOUCHTOSTART_WAIT = 6;
        public const int BONUS_TOUCHTOSTART_OUTRO = 7;

        /// <summary>
        /// GIG_REELS (8) comes before the ENTER, SPIN, PAYOUT and EXIT steps that follow it (9 to
        /// 12).
        /// </summary>
        public const int BONUS_GIG_REELS = 8;
        public const int BONUS_GIG_ENTER = 9;
        public const int BONUS_GIG_SPIN = 10;
        public const int BONUS_GIG_PAYOUT = 11;
        public const int BONUS_GIG_EXIT = 12;

        /// <summary>
        /// JACKPOT_TOWER (13) leads the tower steps ENTER through EXIT (14 to 18), in the same
        /// pattern as the GIG group.
        /// </summary>
        public const int BONUS_JACKPOT_TOWER = 13;
        public const int BONUS_TOWER_ENTER = 14;
        public const int BONUS_TOWER_SELECT = 15;
        public const int BONUS_TOWER_MOVE = 16;
        public const int BONUS_TOWER_COLLECT = 17;
        public const int BONUS_TOWER_EXIT = 18;

        /// <summary>
        /// This is the highest bonus ID.
        /// </summary>
        public const int BONUS_FIVE_OF_KIND = 19;

        // LAYER
        public const int LAYER_FLAMING_BALLS_FREE = 14;
        /// <summary>
        /// These three values are not in declaration order: FREE is 14, TOWER is 12 and BONUS is
        /// 13.
        /// </summary>
        public const int LAYER_FLAMING_BALLS_TOWER = 12;
        public const int LAYER_FLAMING_BALLS_BONUS = 13;

        //--------------------------------------------------
        // TIMERS
        //--------------------------------------------------
        public const int TIMER_ID_RESET_BONUS_LANDING = 0;
        /// <summary>
        /// Timer IDs run 0 to 19 with no gaps. A new timer would take 20, and TIMER_ID_COUNT would
        /// then need raising to 21.
        /// </summary>
        public const int TIMER_ID_SAMPLE_TF_HS_INTRO_PLAY = 1;
        public const int TIMER_ID_SAMPLE_TF_HS_INTRO_LOOP = 2;

        public const int TIMER_ID_TURN_OFF_ALL_REEL_SETS = 3;
        public const int TIMER_ID_START_JP_TOWER_WIN_ANIM = 4;
        public const int TIMER_ID_ENABLE_CREDIT_FONT_AFTER_WIN_ANIM = 5;

        public const int TIMER_ID_HIDE_GIG_SYMBOLS_DURING_GIG_ANIMS = 6;
        public const int TIMER_ID_START_GIG_REEL_LOGO_ANIMS = 7;
        public const int TIMER_ID_START_FS_MUSIC = 8;
        public const int TIMER_ID_END_GIG_REEL_BONUS = 9;
        public const int TIMER_ID_PLAY_FS_WAIT_LOOP_MUSIC = 10;

        public const int TIMER_ID_PLAY_CONGRATS_PLATE_INTRO = 11;
        public const int TIMER_ID_PLAY_CONGRATS_PLATE_LOOP = 12;
        public const int TIMER_ID_PLAY_CONGRATS_PLATE_OUTRO = 13;

        public const int TIMER_ID_PLAY_THANKS_INTRO = 14;
        public const int TIMER_ID_PLAY_THANKS_LOOP = 15;
        public const int TIMER_ID_PLAY_THANKS_OUTRO = 16;

        public const int TIMER_ID_SAMPLE_TF_JPTOWER_LOOP = 17;

        public const int TIMER_ID_USE_MINI_GIG_SYMBOLS = 18;
        public const int TIMER_ID_REVEAL_PICKEM_PRIZE = 19;
        /// <summary>
        /// TIMER_ID_COUNT (20) equals the number of timer IDs above, one past the highest (19).
        /// </summary>
        public const int TIMER_ID_COUNT = 20;

        //--------------------------------------------------
        // UI LAYERS
        //--------------------------------------------------
        public const int LAYERS_TOWER_FONT_CREDIT = 0;
        /// <summary>
        /// Unlike the ID groups, LAYERS_ values are not a single index space. Many names share a
        /// value (for example, TOWER_FONT_CREDIT and BACKGROUND_FLAME_RED are both 0), so a value
        /// cannot be mapped back to one name.
        /// </summary>
        public const int LAYERS_TOWER_FONT_SHADOW = 9;

        public const int LAYERS_BACKGROUND_FLAME_RED = 0;
        public const int LAYERS_BACKGROUND_FLAME_BLUE = 1;

        /// <summary>
        /// These two values are 32 and 33 and sit alongside the flame layers 0 and 1. Nothing in
        /// this class ties them to a count of other constants here.
        /// </summary>
        public const int LAYERS_BG_BACKGROUND_COUNT = 32;
        public const int LAYERS_FS_BACKGROUND_COUNT = 33;

        public const int LAYERS_GIG_REEL_PRESET_SYMBOL = 9;

        /// <summary>
        /// Pay entries 01 and 02 share 40, and entries 03 to 05 share 37.
        /// </summary>
        public const int LAYERS_GIG_PAY_01_CREDIT_RECT = 40;
        public const int LAYERS_GIG_PAY_02_CREDIT_RECT = 40;
        public const int LAYERS_GIG_PAY_03_CREDIT_RECT = 37;
        public const int LAYERS_GIG_PAY_04_CREDIT_RECT = 37;
        public const int LAYERS_GIG_PAY_05_CREDIT_RECT = 37;
        public const int LAYERS_GIG_WINBAR_FONT = 5;

        public const int LAYERS_OVERLAY_FGCREDITS = 26;

        public const int LAYERS_JACKPOTTOWER_FONT_FLAME_TOP = 13;
        public const int LAYERS_JACKPOTTOWER_FONT_FLAME_SIDE = 14;
        public const int LAYERS_JACKPOTTOWER_FONT_FLAME_WINNER = 15;

        /// <summary>
        /// The in phase uses 48, while the loop and exit phases share 43.
        /// </summary>
        public const int LAYERS_OVERLAY_CONGRATULATIONS_IN_CREDITS = 48;
        public const int LAYERS_OVERLAY_CONGRATULATIONS_LOOP_CREDITS = 43;
        public const int LAYERS_OVERLAY_CONGRATULATIONS_EXIT_CREDITS = 43;

        /// <summary>
        /// The help tally layers form one block from 88 to 101. QUICKHITn is 87 + n, so QUICKHIT5
        /// is 92. LADDERn is 92 + n, so LADDER9 is 101.
        /// </summary>
        public const int LAYERS_Help_11_TALLY_QUICKHIT1 = 88;
        public const int LAYERS_Help_11_TALLY_QUICKHIT2 = 89;
        public const int LAYERS_Help_11_TALLY_QUICKHIT3 = 90;
        public const int LAYERS_Help_11_TALLY_QUICKHIT4 = 91;
        public const int LAYERS_Help_11_TALLY_QUICKHIT5 = 92;
        public const int LAYERS_Help_11_TALLY_LADDER1 = 93;
        public const int LAYERS_Help_11_TALLY_LADDER2 = 94;
        public const int LAYERS_Help_11_TALLY_LADDER3 = 95;
        public const int LAYERS_Help_11_TALLY_LADDER4 = 96;
        public const int LAYERS_Help_11_TALLY_LADDER5 = 97;
        public const int LAYERS_Help_11_TALLY_LADDER6 = 98;
        public const int LAYERS_Help_11_TALLY_LADDER7 = 99;
        public const int LAYERS_Help_11_TALLY_LADDER8 = 100;
        public const int LAYERS_Help_11_TALLY_LADDER9 = 101;

        /// <summary>
        /// The particle, ladder and logo layer values below overlap heavily. For example,
        /// CONGRATS_IN_BACK, FEATURE_INTRO_BEHIND and LADDER_FLAMEBALL_B are all 0.
        /// </summary>
        public const int LAYERS_PARTICLE_BIGWIN = 1;
        public const int LAYERS_PARTICLE_BACKGROUND = 2;

        public const int LAYERS_PARTICLE_FIVEOFKIND_BALL = 11;
        public const int LAYERS_PARTICLE_FIVEOFKIND_TRAIL = 13;

        public const int LAYERS_PARTICLE_CONGRATS_IN_BLUE = 4;
        public const int LAYERS_PARTICLE_CONGRATS_IN_RED = 3;
        public const int LAYERS_PARTICLE_CONGRATS_IN_BACK = 0;
        public const int LAYERS_PARTICLE_CONGRATS_OUT = 44;

        public const int LAYERS_PARTICLE_FEATURE_INTRO_BEHIND = 0;
        public const int LAYERS_PARTICLE_FEATURE_INTRO_JT = 13;
        public const int LAYERS_PARTICLE_FEATURE_INTRO_FG_IN = 2;

        public const int LAYERS_LADDER_FLAMEBALL_LOOP = 3;
        public const int LAYERS_LADDER_FLAMEBALL_A = 4;
        public const int LAYERS_LADDER_FLAMEBALL_B = 0;

        /// <summary>
        /// Logos 1 to 4 share 5, and logo 5 uses 4.
        /// </summary>
        public const int LAYERS_GIG_LOGO_1 = 5;
        public const int LAYERS_GIG_LOGO_2 = 5;
        public const int LAYERS_GIG_LOGO_3 = 5;
        public const int LAYERS_GIG_LOGO_4 = 5;
        public const int LAYERS_GIG_LOGO_5 = 4;

        /// <summary>
        /// These layer numbers are separate from the SYMBOL_ IDs: LAYERS_SYM_B is 9 while SYMBOL_B
        /// is 2. They cannot be swapped for one another.
        /// </summary>
        public const int LAYERS_SYM_B = 9;
        public const int LAYERS_SYM_C = 9;
        public const int LAYERS_SYM_D = 17;
        public const int LAYERS_SYM_E = 9;
        public const int LAYERS_SYM_QUICKHIT = 19;
        public const int LAYERS_SYM_FREEGAMES = 18;
        public const int LAYERS_SYM_TOWER = 15;
        public const int LAYERS_SYM_BONUS = 25;
        /// <summary>
        /// The wild symbol has two layer values, 5 for flame and 1 for sparkle, where most other
        /// symbols here have one.
        /// </summary>
        public const int LAYERS_SYM_WILD_FLAME = 5;
        public const int LAYERS_SYM_WILD_SPARKLE = 1;

        /// <summary>
        /// The shadow layer for prize-up alone (11) differs from prize-up-and-collect (17).
        /// </summary>
        public const int LAYERS_PRIZE_UP_SHADOW = 11;
        public const int LAYERS_PRIZE_UP_AND_COLLECT_SHADOW = 17;

        //--------------------------------------------------
        // UI COORDS
        //--------------------------------------------------
        public const int COORDS_gameWindow = 0;
        /// <summary>
        /// Coordinate IDs run 0 to 76 with no gaps, and COORDS_COUNT closes the range. Names are
        /// kept exactly as given.
        /// </summary>
        public const int COORDS_Coord_FRM_ReelFrame = 1;
        public const int COORDS_Coord_FRM_Reel1 = 2;
        public const int COORDS_Coord_FRM_Reel2 = 3;
        public const int COORDS_Coord_FRM_Reel3 = 4;
        public const int COORDS_Coord_FRM_Reel4 = 5;
        public const int COORDS_Coord_FRM_Reel5 = 6;
        /// <summary>
        /// The five SYM coordinates run 7 to 11, so SYM_0n is 6 + n, and SYM_05 is 11.
        /// </summary>
        public const int COORDS_Coord_SYM_01 = 7;
        public const int COORDS_Coord_SYM_02 = 8;
        public const int COORDS_Coord_SYM_03 = 9;
        public const int COORDS_Coord_SYM_04 = 10;
        public const int COORDS_Coord_SYM_05 = 11;
        public const int COORDS_Coord_MiniReelRight_FRM_ReelFrame = 12;
        /// <summary>
        /// The right and left mini reel frames use the same eight-entry layout: frame, Reel1 to
        /// Reel3, HELP End, HELP Begin, WinBar and WinBarFont. The right side starts at 12, and the
        /// left side starts at 21, one step later because MiniReel_SYM_Blank takes 16 in the right
        /// side's run.
        /// </summary>
        public const int COORDS_Coord_MiniReelRight_FRM_Reel1 = 13;
        public const int COORDS_Coord_MiniReelRight_FRM_Reel2 = 14;
        public const int COORDS_Coord_MiniReelRight_FRM_Reel3 = 15;
        public const int COORDS_Coord_MiniReel_SYM_Blank = 16;
        public const int COORDS_Coord_MiniReelRight_HELP_End = 17;
        public const int COORDS_Coord_MiniReelRight_HELP_Begin = 18;
        public const int COORDS_Coord_MiniReelRight_WinBar = 19;
        public const int COORDS_Coord_MiniReelRight_WinBarFont = 20;
        public const int COORDS_Coord_MiniReelLeft_FRM_ReelFrame = 21;
        public const int COORDS_Coord_MiniReelLeft_FRM_Reel1 = 22;
        public const int COORDS_Coord_MiniReelLeft_FRM_Reel2 = 23;
        public const int COORDS_Coord_MiniReelLeft_FRM_Reel3 = 24;
        public const int COORDS_Coord_MiniReelLeft_HELP_End = 25;
        public const int COORDS_Coord_MiniReelLeft_HELP_Begin = 26;
        public const int COORDS_Coord_MiniReelLeft_WinBar = 27;
        public const int COORDS_Coord_MiniReelLeft_WinBarFont = 28;
        public const int COORDS_Coord_MiniReel_HELP_JackpotCreditsFont = 29;
        public const int COORDS_Coord_MiniReel_HELP_CreditsFont = 30;
        public const int COORDS_Coord_MiniReel_SYMReel1 = 31;
        public const int COORDS_Coord_MiniReel_SYMReel2 = 32;
        public const int COORDS_Coord_MiniReel_SYMReel3 = 33;
        public const int COORDS_Coord_Info_LadderFont_Lvl5 = 34;
        public const int COORDS_Coord_Info_LadderFont_Lvl6 = 35;
        public const int COORDS_Coord_Info_LadderFont_Lvl7 = 36;
        public const int COORDS_Coord_Info_LadderFont_Lvl8 = 37;
        public const int COORDS_Coord_Info_LadderFont_Lvl9 = 38;
        public const int COORDS_Coord_Info_LadderWinner = 39;
        /// <summary>
        /// Ladder levels rise with their IDs: Level n is 39 + n, so Level1 is 40 and Level9 is 48.
        /// </summary>
        public const int COORDS_Coord_Ladder_Level1 = 40;
        public const int COORDS_Coord_Ladder_Level2 = 41;
        public const int COORDS_Coord_Ladder_Level3 = 42;
        public const int COORDS_Coord_Ladder_Level4 = 43;
        public const int COORDS_Coord_Ladder_Level5 = 44;
        public const int COORDS_Coord_Ladder_Level6 = 45;
        public const int COORDS_Coord_Ladder_Level7 = 46;
        public const int COORDS_Coord_Ladder_Level8 = 47;
        public const int COORDS_Coord_Ladder_Level9 = 48;
        /// <summary>
        /// The ladder font levels are numbered in reverse: Level n is 58 − n, so Level9 is 49 and
        /// Level1 is 57. Code that loops over levels must not assume the same direction as the
        /// Ladder_Level IDs above.
        /// </summary>
        public const int COORDS_Coord_LadderFont_Level9 = 49;
        public const int COORDS_Coord_LadderFont_Level8 = 50;
        public const int COORDS_Coord_LadderFont_Level7 = 51;
        public const int COORDS_Coord_LadderFont_Level6 = 52;
        public const int COORDS_Coord_LadderFont_Level5 = 53;
        public const int COORDS_Coord_LadderFont_Level4 = 54;
        public const int COORDS_Coord_LadderFont_Level3 = 55;
        public const int COORDS_Coord_LadderFont_Level2 = 56;
        public const int COORDS_Coord_LadderFont_Level1 = 57;
        public const int COORDS_Coord_Overlay_FGCredits_Credits = 58;
        public const int COORDS_Coord_Pick_RightRed = 59;
        public const int COORDS_Coord_Pick_LeftBlue = 60;
        public const int COORDS_Coord_Overlay_ArrowsRight = 61;
        public const int COORDS_Coord_Overlay_ArrowsRightcopy = 62;
        /// <summary>
        /// Help HSQH levels 5 to 9 map to 58 + n, so Level5 is 63. Help JP levels 1 to 9 map to 67
        /// + n, so Level09 is 76.
        /// </summary>
        public const int COORDS_Coord_Help_HSQH_Level5 = 63;
        public const int COORDS_Coord_Help_HSQH_Level6 = 64;
        public const int COORDS_Coord_Help_HSQH_Level7 = 65;
        public const int COORDS_Coord_Help_HSQH_Level8 = 66;
        public const int COORDS_Coord_Help_HSQH_Level9 = 67;
        public const int COORDS_Coord_Help_JP_Level1 = 68;
        public const int COORDS_Coord_Help_JP_Level2 = 69;
        public const int COORDS_Coord_Help_JP_Level3 = 70;
        public const int COORDS_Coord_Help_JP_Level4 = 71;
        public const int COORDS_Coord_Help_JP_Level5 = 72;
        public const int COORDS_Coord_Help_JP_Level6 = 73;
        public const int COORDS_Coord_Help_JP_Level07 = 74;
        public const int COORDS_Coord_Help_JP_Level08 = 75;
        public const int COORDS_Coord_Help_JP_Level09 = 76;

        /// <summary>
        /// COORDS_COUNT (77) is one past the last coordinate ID (76). A new coordinate would take
        /// 77, and this count would then need raising.
        /// </summary>
        public const int COORDS_COUNT = 77;
    }
}
