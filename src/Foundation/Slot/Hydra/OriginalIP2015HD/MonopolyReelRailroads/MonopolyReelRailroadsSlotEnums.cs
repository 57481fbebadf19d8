/*
 * Fixed numbers for a slot game: reel-set ids, reel and row sizes, symbol ids, indices into a
 * coordinate table, animation layer numbers, bonus state ids, train cart and row ids, free-spin
 * choice indices, and timing and motion values for reels, levers, trains and scenery. The class
 * holds no state and no methods. Every member is a compile-time constant, so its value is compiled
 * into each place that uses it. Most groups are zero-based indices closed by a COUNT constant, and
 * -1 marks blank, invalid or main-set cases that fall outside those ranges.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.MonopolyReelRailroads
{
   /// <summary>
   /// These options turn off IL2CPP's null, array-bounds and divide-by-zero checks for code
   /// generated for this class; because it only declares constants, which are inlined where used,
   /// other classes keep their own settings.
   /// </summary>
   [Il2CppSetOption(Option.NullChecks, false)]
   [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
   [Il2CppSetOption(Option.DivideByZeroChecks, false)]
   public class MonopolyReelRailroadsSlotEnums
   {
      /// <summary>
      /// Reel sets are indexed 0 for main and 1 for free, so REEL_SET_COUNT of 2 can size arrays
      /// indexed by these ids.
      /// </summary>
      public const int REEL_SET_COUNT = 2;
      public const int REEL_SET_MAIN = 0;
      public const int REEL_SET_FREE = 1;
      /// <summary>
      /// Reels are zero-based (REEL_1 = 0) while rows start at 1: ROW_1 to ROW_4 span four values,
      /// matching NUM_OF_VISIBLE_ROWS.
      /// </summary>
      public const int REEL_1 = 0;
      public const int ROW_1 = 1;
      public const int ROW_4 = 4;
      public const int NUM_OF_REELS = 5;
      public const int NUM_OF_VISIBLE_ROWS = 4;
      /// <summary>
      /// The six invisible rows are counted apart from the four visible ones, 4 + 6 = 10 rows in
      /// all.
      /// </summary>
      public const int NUM_OF_INVISIBLE_ROWS = 6;
      public const int NUM_OF_PAYLINES = 50;
      /// <summary>
      /// At -1, SYMBOL_BLANK cannot clash with a real symbol id, since those run 0 through 14.
      /// </summary>
      public const int SYMBOL_BLANK = -1;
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
      public const int SYMBOL_SPECIAL = 12;
      public const int SYMBOL_STICKY_WILD = 13;
      public const int SYMBOL_BONUS_WILD = 14;
      /// <summary>
      /// 15 equals the number of ids from SYMBOL_WILD (0) to SYMBOL_BONUS_WILD (14), so it can size
      /// per-symbol arrays; SYMBOL_BLANK stays outside that range.
      /// </summary>
      public const int SYMBOL_COUNT = 15;
      /// <summary>
      /// COORDS values are consecutive indices 0 to 61 with no gaps: 2 to 15 carry OffScreen names,
      /// 16 to 31 hold background scenery positions, and 32 onward hold on-screen reel, lever,
      /// train and rect entries, so inserting an entry means renumbering every later one.
      /// </summary>
      public const int COORDS_CenterScreen = 0;
      public const int COORDS_GameScreen = 1;
      public const int COORDS_Feat_Train_Precog_Lever_1_OffScreen = 2;
      public const int COORDS_Feat_Train_Precog_Lever_2_OffScreen = 3;
      public const int COORDS_Reel5_OffScreen = 4;
      public const int COORDS_Reel4_OffScreen = 5;
      public const int COORDS_Reel3_OffScreen = 6;
      public const int COORDS_Reel2_OffScreen = 7;
      public const int COORDS_Reel1_OffScreen = 8;
      public const int COORDS_SymbolSize_OffScreen = 9;
      public const int COORDS_ReelFrame_OffScreen = 10;
      public const int COORDS_ReelFrame_Sign_Lever4_OffScreen = 11;
      public const int COORDS_ReelFrame_Sign_Lever3_OffScreen = 12;
      public const int COORDS_ReelFrame_Sign_Lever2_OffScreen = 13;
      public const int COORDS_ReelFrame_Sign_Lever1_OffScreen = 14;
      public const int COORDS_ReelFrame_Signs_OffScreen = 15;
      public const int COORDS_FG_Bkg_Animatic_OffsetRight = 16;
      public const int COORDS_FG_Bkg_Animatic_OffsetLeft = 17;
      public const int COORDS_FG_Bkg_Cloud_OffsetRight = 18;
      public const int COORDS_FG_Bkg_Cloud_OffsetLeft = 19;
      public const int COORDS_FG_Bkg_Tree_OffsetRight = 20;
      public const int COORDS_FG_Bkg_Tree_OffsetLeft = 21;
      public const int COORDS_FG_Bkg_Rail_OffsetRight = 22;
      public const int COORDS_FG_Bkg_Rail_OffsetLeft = 23;
      public const int COORDS_FG_Bkg_CartA_Finish = 24;
      public const int COORDS_FG_Bkg_CartB_Finish = 25;
      public const int COORDS_FG_Bkg_Train_Finish = 26;
      public const int COORDS_FG_Bkg_CartA_Start = 27;
      public const int COORDS_FG_Bkg_CartB_Start = 28;
      public const int COORDS_FG_Bkg_Train_Start = 29;
      public const int COORDS_FG_Bkg_CartA_Offset = 30;
      public const int COORDS_FG_Bkg_CartB_Offset = 31;
      /// <summary>
      /// Some on-screen entries lie 30 places after their OffScreen names, such as Reel5 (4 and 34)
      /// and SymbolSize (9 and 39), but the sign entries do not (11 and 50), so no fixed offset
      /// converts one to the other.
      /// </summary>
      public const int COORDS_Feat_Train_Precog_Lever_1 = 32;
      public const int COORDS_Feat_Train_Precog_Lever_2 = 33;
      public const int COORDS_Reel5 = 34;
      public const int COORDS_Reel4 = 35;
      public const int COORDS_Reel3 = 36;
      public const int COORDS_Reel2 = 37;
      public const int COORDS_Reel1 = 38;
      public const int COORDS_SymbolSize = 39;
      public const int COORDS_Feat_Train_4_OffSetRight = 40;
      public const int COORDS_Feat_Train_4_OffSetLeft = 41;
      public const int COORDS_Feat_Train_3_OffSetRight = 42;
      public const int COORDS_Feat_Train_3_OffSetLeft = 43;
      public const int COORDS_Feat_Train_2_OffSetRight = 44;
      public const int COORDS_Feat_Train_2_OffSetLeft = 45;
      public const int COORDS_Feat_Train_1_OffSetRight = 46;
      public const int COORDS_Feat_Train_1_OffSetLeft = 47;
      public const int COORDS_Feat_Train_WildJump_OffSet1 = 48;
      public const int COORDS_Feat_Train_WildJump_OffSet2 = 49;
      public const int COORDS_ReelFrame_Sign_Lever4 = 50;
      public const int COORDS_ReelFrame_Sign_Lever3 = 51;
      public const int COORDS_ReelFrame_Sign_Lever2 = 52;
      public const int COORDS_ReelFrame_Sign_Lever1 = 53;
      public const int COORDS_ReelFrame_Signs = 54;
      public const int COORDS_FG_Sym_Wild_ClipRect = 55;
      public const int COORDS_Feat_Train_1_Rect = 56;
      public const int COORDS_Feat_Train_2_Rect = 57;
      public const int COORDS_Feat_Train_3_Rect = 58;
      public const int COORDS_Feat_Train_4_Rect = 59;
      public const int COORDS_OverSizeSymbolRect = 60;
      public const int COORDS_SymbolSizeOversizedClipRect = 61;
      /// <summary>
      /// LAYERS values are not one sequence: numbers repeat across groups, such as 0 for two smoke
      /// layers and 2 for several gears layers, so a value only means something together with the
      /// animation named in its prefix.
      /// </summary>
      public const int LAYERS_IM_MonopolyReelRailroads_IM_MonopolyReelRailroads_ATTACH_IM_SmokeEFX = 0;
      public const int LAYERS_IM_MonopolyReelRailroads_IM_MonopolyReelRailroads_ATTACH_IM_SmokeEFX2 = 1;
      public const int LAYERS_IM_MonopolyReelRailroads_IM_MonopolyReelRailroads_ATTACH_IM_TextShinesEFX = 10;
      public const int LAYERS_IM_MonopolyReelRailroads_IM_MonopolyReelRailroads_ATTACH_IM_TrainShinesEFX = 11;
      public const int LAYERS_Sym_Bonus_Land_Sym_Bonus_Land_ATTACH_Sym_Bonus_Land_GearsEFX = 2;
      public const int LAYERS_Sym_Special_Pay_Sym_Special_Pay_ATTACH_Sym_Special_PayEFX = 16;
      public const int LAYERS_FG_Intro_FG_Intro_ATTACH_FG_Intro_Number = 20;
      public const int LAYERS_FG_Outro_FG_Outro_Enter_ATTACH_FG_Outro_BKGEFX = 12;
      public const int LAYERS_FG_Outro_FG_Outro_Enter_ATTACH_FG_Outro_BackEFX = 22;
      public const int LAYERS_FG_Outro_FG_Outro_Enter_ATTACH_TallyFont = 24;
      public const int LAYERS_FG_Outro_FG_Outro_Enter_ATTACH_FG_Outro_MiddleEFX = 25;
      public const int LAYERS_FG_Outro_FG_Outro_Enter_ATTACH_FG_Outro_FrontEFX = 31;
      public const int LAYERS_Feat_Train_1_ATTACH_Feat_Train_1_SmokeEFX = 0;
      public const int LAYERS_Feat_Train_1_ATTACH_Feat_Train_Steam = 2;
      public const int LAYERS_Sym_Bonus_Pay_Sym_Bonus_Pay_ATTACH_Sym_Bonus_Pay_GearsEFX = 2;
      public const int LAYERS_Sym_Bonus_Pay_Sym_Bonus_Pay_ATTACH_Sym_Bonus_Pay_SmokeEFX = 10;
      public const int LAYERS_Sym_BonusWild_Pay_Sym_BonusWild_Pay_ATTACH_Sym_Bonus_Pay_GearsEFX = 2;
      public const int LAYERS_Sym_BonusWild_Pay_Sym_BonusWild_Pay_ATTACH_Sym_Bonus_Pay_SmokeEFX = 12;
      public const int LAYERS_Sym_BonusWild_Land_Sym_BonusWild_Land_ATTACH_Sym_Bonus_Land_GearsEFX = 2;
      public const int LAYERS_FG_Sym_Wild_Locked_Land_FG_Sym_Wild_Locked_Land_FG_Sym_Wild_SpikeShadow = 6;
      public const int LAYERS_FG_Sym_Wild_Locked_Land_FG_Sym_Wild_Locked_Land_FG_Sym_Wild_Spike1 = 12;
      public const int LAYERS_FG_Sym_Wild_Locked_Land_FG_Sym_Wild_Locked_Land_FG_Sym_Wild_Spike2 = 13;
      public const int LAYERS_FG_Sym_Wild_Locked_Land_FG_Sym_Wild_Locked_Land_FG_Sym_Wild_Spike3 = 14;
      /// <summary>
      /// This count of 21 belongs only to the locked-wild land group, whose named layers here reach
      /// 14.
      /// </summary>
      public const int LAYERS_FG_Sym_Wild_Locked_Land_FG_Sym_Wild_Locked_Land_COUNT = 21;
      public const int LAYERS_FG_Retrigger_FG_Retrigger_ATTACH_FG_Retrigger_Numbers = 11;
      /// <summary>
      /// Bonus ids 0 to 6 are distinct, with the transition-in pair before BONUS_FREE_SPINS_ID and
      /// the transition-out pair after it.
      /// </summary>
      public const int BONUS_FREE_SPINS_TRANS_IN_ENTER_ID = 0;
      public const int BONUS_FREE_SPINS_TRANS_IN_EXIT_ID = 1;
      public const int BONUS_FREE_SPINS_ID = 2;
      public const int BONUS_FREE_SPINS_TRANS_OUT_ENTER_ID = 3;
      public const int BONUS_FREE_SPINS_TRANS_OUT_EXIT_ID = 4;
      public const int BONUS_FREE_SPINS_RETRIGGER_ID = 5;
      public const int BONUS_SPECIAL_SYMBOL_FEATURE_ID = 6;
      /// <summary>
      /// Cart types 0 to 4 are the five non-holder kinds, followed by holder (5) and engine (6);
      /// TRAIN_CART_TYPE_COUNT and TRAIN_CARTS_NON_HOLDER_COUNT, both 5, match the non-holder range
      /// only.
      /// </summary>
      public const int TRAIN_CART_TYPE_NON_HOLDER_1 = 0;
      public const int TRAIN_CART_TYPE_NON_HOLDER_2 = 1;
      public const int TRAIN_CART_TYPE_NON_HOLDER_3 = 2;
      public const int TRAIN_CART_TYPE_NON_HOLDER_4 = 3;
      public const int TRAIN_CART_TYPE_NON_HOLDER_5 = 4;
      public const int TRAIN_CART_TYPE_HOLDER = 5;
      public const int TRAIN_CART_TYPE_ENGINE = 6;
      /// <summary>
      /// Train rows run 1 to 4, the same span as ROW_1 to ROW_4, and none uses 0.
      /// </summary>
      public const int TRAIN_ROW_READING = 1;
      public const int TRAIN_ROW_PENNSYLVANIA = 2;
      public const int TRAIN_ROW_B_AND_O = 3;
      public const int TRAIN_ROW_SHORT_LINE = 4;
      /// <summary>
      /// These are indices of the free-spin choices, not spin counts: NUM_FREE_SPINS_15 is 2, and
      /// NUM_FREE_SPINS_TYPE of 4 counts the choices 0 to 3.
      /// </summary>
      public const int NUM_FREE_SPINS_5 = 0;
      public const int NUM_FREE_SPINS_10 = 1;
      public const int NUM_FREE_SPINS_15 = 2;
      public const int NUM_FREE_SPINS_20 = 3;
      public const int NUM_FREE_SPINS_TYPE = 4;
      public const int SAMPLES_SMALL_PAY_COUNT = 3;
      public const int SAMPLES_COUNTER_LOOP_COUNT = 3;
      /// <summary>
      /// -1 lies outside every zero-based index range here, as do INVALID_REEL and SYMBOL_BLANK.
      /// </summary>
      public const int MAIN_REEL_SET_COLLECTABLE_ID = -1;
      /// <summary>
      /// The BG count is 3 and the FG count 2; each anticipation count below is one less, so 2 of 3
      /// for BG and 1 of 2 for FG.
      /// </summary>
      public const int REELS_BONUS_SYMBOLS_COUNT_BG = 3;
      public const int REELS_BONUS_SYMBOLS_COUNT_FG = 2;
      public const int SYMBOL_BONUS_COUNT_FOR_BG_ANTICIPATION = 2;
      public const int SYMBOL_BONUS_COUNT_FOR_FG_ANTICIPATION = 1;
      public const int TRAIN_CARTS_HOLDER_COUNT = 20;
      public const int TRAIN_CARTS_NON_HOLDER_COUNT = 5;
      public const int TRAIN_CART_TYPE_COUNT = 5;
      public const int TRAIN_SYMBOL_MAX_VISIBLE_CARRY = 40;
      /// <summary>
      /// Counting from REEL_1 = 0 to LAST_REEL_INDEX = 4, reel index 2 is the middle of the five
      /// reels.
      /// </summary>
      public const int SPECIAL_SYMBOL_LAND_REEL = 2;
      public const int BONUS_WILD_ON_REEL_MAX_COUNT = 16;
      /// <summary>
      /// This equals NUM_OF_REELS minus one, so changing the reel count means changing this value
      /// too.
      /// </summary>
      public const int LAST_REEL_INDEX = 4;
      public const int INVALID_REEL = -1;
      /// <summary>
      /// The floats below are durations, delays, speeds and distances; the durations share one
      /// scale, where values such as 333.33 and 166.67 are a third and a sixth of 1000.
      /// </summary>
      public const float PAYLINE_THICKNESS = 8f;
      public const float ANTICIPATION_REEL_TIME = 1500f;
      public const float PAYLINE_CYCLE_INTERVAL = 1500f;
      public const float STANDARD_SAMPLE_FADE_DURATION = 150f;
      public const float PRECOG_SHAKE_MOVEMENT_SPEED = 50f;
      public const float PRECOG_SHAKE_MOVEMENT_DISTANCE = 0.005f;
      public const float TRAIN_TIME_TO_CROSS_SCREEN = 2000f;
      public const float SYMBOL_SIZE_ON_TRAIN = 0.6f;
      public const float REEL_SET_MOVE_DURATION = 1000f;
      public const float REEL_SET_MOVE_DELAY = 800f;
      public const float ROW_LEVER_ROTATE_DURATION = 333.33f;
      public const float ROW_LEVER_ROTATE_AMOUNT = 90f;
      public const float REEL_LEVER_FLIP_PLAYBACK_DELAY = 3000f;
      /// <summary>
      /// Run back to back, the two offset steps, 100 then 133.33, take 233.33 to go from the first
      /// offset to the symbol middle.
      /// </summary>
      public const float OFFSET_1_TO_OFFSET_2_DURATION = 100f;
      public const float OFFSET_2_TO_SYM_MID_DURATION = 133.33f;
      public const float SHAKE_DURATION = 2290f;
      public const float TRAIN_SOUND_FADE_DURATION = 1000f;
      public const float OUTRO_STEAM_SOUND_DELAY = 1600f;
      /// <summary>
      /// Lever ids are 0 for left and 1 for right, counted by REEL_FRAME_LEVERS_COUNT.
      /// </summary>
      public const int REEL_FRAME_LEVER_LEFT = 0;
      public const int REEL_FRAME_LEVER_RIGHT = 1;
      public const int REEL_FRAME_LEVERS_COUNT = 2;
      /// <summary>
      /// Cloud types 0 to 3 are counted by CLOUD_TYPE_COUNT of 4; UNIQUE_CLOUD_COUNT and
      /// MAX_CLOUD_ON_SCREEN_COUNT are separate limits, both 2.
      /// </summary>
      public const int CLOUD_TYPE_1 = 0;
      public const int CLOUD_TYPE_2 = 1;
      public const int CLOUD_TYPE_3 = 2;
      public const int CLOUD_TYPE_4 = 3;
      public const int CLOUD_TYPE_COUNT = 4;
      public const int UNIQUE_CLOUD_COUNT = 2;
      public const int MAX_CLOUD_ON_SCREEN_COUNT = 2;
      public const int MOUNTAIN_SPRITE_COUNT = 2;
      /// <summary>
      /// POINT_RIGHT, POINT_CENTER and POINT_LEFT form one index set and POINT_START and
      /// POINT_FINISH another; both reuse 0 and 1, so a value must be read with its set in mind.
      /// </summary>
      public const int POINT_RIGHT = 0;
      public const int POINT_CENTER = 1;
      public const int POINT_LEFT = 2;
      public const int POINT_COUNT = 3;
      /// <summary>
      /// CLOUD_SCREEN_DURATION at 20000 is twice CLOUD_DELAY.
      /// </summary>
      public const float CLOUD_DELAY = 10000f;
      public const float CLOUD_SCREEN_DURATION = 20000f;
      public const float MOUNTAIN_SCREEN_DURATION = 10000f;
      /// <summary>
      /// The tree delays bound a range from 8000 to 15000, while TREE_SCREEN_DURATION is far
      /// shorter at 333.33.
      /// </summary>
      public const float MINIMUM_TREE_DELAY = 8000f;
      public const float MAXIMUM_TREE_DELAY = 15000f;
      public const float TREE_SCREEN_DURATION = 333.33f;
      /// <summary>
      /// Cart ids put the engine first and CART_B before CART_A; CART_COUNT of 3 covers 0 to 2.
      /// </summary>
      public const int CART_ENGINE = 0;
      public const int CART_B = 1;
      public const int CART_A = 2;
      public const int CART_COUNT = 3;
      public const int POINT_START = 0;
      public const int POINT_FINISH = 1;
      public const int RAIL_SPRITE_COUNT = 2;
      public const float RAIL_SCREEN_DURATION = 600f;
      public const float CHUGGING_FADE_OUT_DURATION = 1000f;
      public const float CART_SCREEN_DURATION = 1000f;
      /// <summary>
      /// The cart bounce delays bound a range from 2000 to 5000, and CART_TIME_BETWEEN_BOUNCE of
      /// 2000 equals the lower bound.
      /// </summary>
      public const float CART_BOUNCE_DELAY_MIN = 2000f;
      public const float CART_BOUNCE_DELAY_MAX = 5000f;
      /// <summary>
      /// Both values are 166.67, a sixth of 1000.
      /// </summary>
      public const float CART_VERTICAL_MOVE_DURATION = 166.67f;
      public const float CART_BOUNCE_DELAY = 166.67f;
      public const float CART_TIME_BETWEEN_BOUNCE = 2000f;
   }
}
