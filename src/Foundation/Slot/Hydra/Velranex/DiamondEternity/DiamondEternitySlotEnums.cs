/*
 * Holds integer constants for the Diamond Eternity slot: reel sets, grid size, symbol IDs, jackpot
 * tiers, coordinate slots, bonus and pickem states, event IDs and animation layer numbers. Most
 * index groups start at zero and end with a COUNT or MAX constant one past the last index, so that
 * constant can size an array or bound a loop over the group. The LAYERS groups are fixed layer
 * numbers, not zero-based sequences. The class has no state and no methods.
 */
using System.Runtime.CompilerServices;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondEternity
{
  /// <summary>
  /// These IL2CPP options turn off null, array bounds and divide-by-zero checks in the generated
  /// native code for this class.
  /// </summary>
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  [Il2CppSetOption(Option.DivideByZeroChecks, false)]
  public class DiamondEternitySlotEnums
  {
    // Diamond Eternity slot enumerations in c#
    public const int REEL_SET_MAIN = 0;
    /// <summary>
    /// REEL_SET_COUNT is 2, one past the last reel set index, which covers the main and free reel
    /// sets.
    /// </summary>
    public const int REEL_SET_FREE = 1;
    public const int REEL_SET_COUNT = 2;
    /// <summary>
    /// REEL_COUNT times ROW_COUNT is 5 × 3 = 15, the same value as MAX_SYMBOLS_IN_CYCLE.
    /// </summary>
    public const int REEL_COUNT = 5;
    public const int ROW_COUNT = 3;
    public const int BANGUP_SOUND_COUNT = 18;
    public const int MAX_SYMBOLS_IN_CYCLE = 15;
    /// <summary>
    /// TOTAL_COINS is 12, the same as the number of COORDS_FUBat_Coin entries, 11 through 22.
    /// </summary>
    public const int TOTAL_COINS = 12;

    /// <summary>
    /// Symbol IDs run from 0 to 13 with no gaps, so SYMBOL_COUNT of 14 can size a table indexed by
    /// symbol.
    /// </summary>
    public const int SYMBOL_WILD = 0;
    public const int SYMBOL_DRAGON = 1;
    public const int SYMBOL_FISH = 2;
    public const int SYMBOL_COIN = 3;
    public const int SYMBOL_BROACH = 4;
    public const int SYMBOL_RING = 5;
    public const int SYMBOL_ACE = 6;
    public const int SYMBOL_KING = 7;
    public const int SYMBOL_QUEEN = 8;
    public const int SYMBOL_JACK = 9;
    public const int SYMBOL_TEN = 10;
    public const int SYMBOL_NINE = 11;
    public const int SYMBOL_DIAMOND = 12;
    public const int SYMBOL_ALTER = 13;
    public const int SYMBOL_COUNT = 14;

    /// <summary>
    /// JACKPOT_NULL_VALUE is -1, outside the tier range 0 to 3, so it never equals a real tier.
    /// </summary>
    public const int JACKPOT_GRAND = 0;
    public const int JACKPOT_MAJOR = 1;
    public const int JACKPOT_MINOR = 2;
    public const int JACKPOT_MINI = 3;
    public const int JACKPOT_COUNT = 4;
    public const int JACKPOT_NULL_VALUE = -1;

    /// <summary>
    /// Coordinate slots run from 0 to 24, with COORDS_COUNT at 25. Reel and coin entries are
    /// consecutive, so the zero-based reel 2 is COORDS_Reel_01 + 2 = 3 = COORDS_Reel_03, and coin
    /// 12 is COORDS_FUBat_Coin_1 + 11 = 22.
    /// </summary>
    public const int COORDS_GameWindow = 0;
    public const int COORDS_Reel_01 = 1;
    public const int COORDS_Reel_02 = 2;
    public const int COORDS_Reel_03 = 3;
    public const int COORDS_Reel_04 = 4;
    public const int COORDS_Reel_05 = 5;
    public const int COORDS_Symbol_Size = 6;
    public const int COORDS_Jackpot_MeterRect_Right = 7;
    public const int COORDS_Jackpot_MeterRect_Left = 8;
    public const int COORDS_JackMeterTallyFont_Right = 9;
    public const int COORDS_JackMeterTallyFont_Left = 10;
    public const int COORDS_FUBat_Coin_1 = 11;
    public const int COORDS_FUBat_Coin_2 = 12;
    public const int COORDS_FUBat_Coin_3 = 13;
    public const int COORDS_FUBat_Coin_4 = 14;
    public const int COORDS_FUBat_Coin_5 = 15;
    public const int COORDS_FUBat_Coin_6 = 16;
    public const int COORDS_FUBat_Coin_7 = 17;
    public const int COORDS_FUBat_Coin_8 = 18;
    public const int COORDS_FUBat_Coin_9 = 19;
    public const int COORDS_FUBat_Coin_10 = 20;
    public const int COORDS_FUBat_Coin_11 = 21;
    public const int COORDS_FUBat_Coin_12 = 22;
    public const int COORDS_FUBat_JackpotAward_TallyFont = 23;
    public const int COORDS_PressToStart = 24;
    public const int COORDS_COUNT = 25;

    /// <summary>
    /// Bonus values run from 0 to 5 and have no count constant.
    /// </summary>
    public const int BONUS_FREE_SPINS = 0;
    public const int BONUS_TRANS_IN = 1;
    public const int BONUS_CLICK_TO_CONTINUE = 2;
    public const int BONUS_RETRIGGER = 3;
    public const int BONUS_BABY_PICKEM = 4;
    public const int BONUS_WILDLAND_DELAY = 5;

    /// <summary>
    /// Layer numbers repeat across names: 12 appears here and in the intro banner loop, and 2
    /// appears in both banner entries.
    /// </summary>
    public const int LAYERS_Sym_Wild_LoopAnim_ATTACH_WildLoopEFX = 12;
    public const int LAYERS_Sym_Wild_Landing_ATTACH_WildCoinPayEFX = 4;
    public const int LAYERS_Sym_Diamond_ATTACH_DiamondBg_EFX = 11;
    public const int LAYERS_Sym_Diamond_ATTACH_x5_EFX = 42;
    public const int LAYERS_FG_IntroBanner_ATTACH_FG_Banner = 2;
    public const int LAYERS_FG_IntroBannerLoop_ATTACH_FG_Banner = 12;
    public const int LAYERS_FG_Retrigger_ATTACH_FG_Banner = 2;
    public const int LAYERS_FG_Retrigger_loop_ATTACH_FG_Banner = 5;
    public const int LAYERS_Sym_Scatter_ATTACH_Box_EFX = 10;
    public const int LAYERS_Sym_Scatter_ATTACH_Jewel_EFX = 20;

    /// <summary>
    /// Meter indices use the same values, 0 to 3, as the JACKPOT tier constants.
    /// </summary>
    public const int JACKPOT_METER_GRAND = 0;
    public const int JACKPOT_METER_MAJOR = 1;
    public const int JACKPOT_METER_MINOR = 2;
    public const int JACKPOT_METER_MINI = 3;
    public const int JACKPOT_METER_COUNT = 4;

    /// <summary>
    /// Coin level n maps to layer n + 1, so level 1 is layer 2 and level 10 is layer 11.
    /// MAX_COIN_LEVELS is 10.
    /// </summary>
    public const int LAYERS_POT_Topper_IdleOpen_Anim_POT_CoinLevel_01 = 2;
    public const int LAYERS_POT_Topper_IdleOpen_Anim_POT_CoinLevel_02 = 3;
    public const int LAYERS_POT_Topper_IdleOpen_Anim_POT_CoinLevel_03 = 4;
    public const int LAYERS_POT_Topper_IdleOpen_Anim_POT_CoinLevel_04 = 5;
    public const int LAYERS_POT_Topper_IdleOpen_Anim_POT_CoinLevel_05 = 6;
    public const int LAYERS_POT_Topper_IdleOpen_Anim_POT_CoinLevel_06 = 7;
    public const int LAYERS_POT_Topper_IdleOpen_Anim_POT_CoinLevel_07 = 8;
    public const int LAYERS_POT_Topper_IdleOpen_Anim_POT_CoinLevel_08 = 9;
    public const int LAYERS_POT_Topper_IdleOpen_Anim_POT_CoinLevel_09 = 10;
    public const int LAYERS_POT_Topper_IdleOpen_Anim_POT_CoinLevel_10 = 11;
    public const int MAX_COIN_LEVELS = 10;

    /// <summary>
    /// Index = (reel − 1) × 3 + (row − 1), with 3 equal to ROW_COUNT. For example, Reel2Row3 gives
    /// 3 + 2 = 5. Only three reels are listed, which gives FU_BAT_FLYING_COUNT of 9.
    /// </summary>
    public const int FU_BAT_FLYING_Reel1Row1 = 0;
    public const int FU_BAT_FLYING_Reel1Row2 = 1;
    public const int FU_BAT_FLYING_Reel1Row3 = 2;
    public const int FU_BAT_FLYING_Reel2Row1 = 3;
    public const int FU_BAT_FLYING_Reel2Row2 = 4;
    public const int FU_BAT_FLYING_Reel2Row3 = 5;
    public const int FU_BAT_FLYING_Reel3Row1 = 6;
    public const int FU_BAT_FLYING_Reel3Row2 = 7;
    public const int FU_BAT_FLYING_Reel3Row3 = 8;
    public const int FU_BAT_FLYING_COUNT = 9;

    /// <summary>
    /// The close animation uses the same numbering as the idle-open one: coin level n maps to layer
    /// n + 1.
    /// </summary>
    public const int LAYERS_POT_Topper_Close_Anim_POT_CoinLevel_01 = 2;
    public const int LAYERS_POT_Topper_Close_Anim_POT_CoinLevel_02 = 3;
    public const int LAYERS_POT_Topper_Close_Anim_POT_CoinLevel_03 = 4;
    public const int LAYERS_POT_Topper_Close_Anim_POT_CoinLevel_04 = 5;
    public const int LAYERS_POT_Topper_Close_Anim_POT_CoinLevel_05 = 6;
    public const int LAYERS_POT_Topper_Close_Anim_POT_CoinLevel_06 = 7;
    public const int LAYERS_POT_Topper_Close_Anim_POT_CoinLevel_07 = 8;
    public const int LAYERS_POT_Topper_Close_Anim_POT_CoinLevel_08 = 9;
    public const int LAYERS_POT_Topper_Close_Anim_POT_CoinLevel_09 = 10;
    public const int LAYERS_POT_Topper_Close_Anim_POT_CoinLevel_10 = 11;

    public const int EVENT_BABY_PICKEM_BEGIN = 0;
    public const int EVENT_BABY_PICKEM_END = 1;

    /// <summary>
    /// Pickem states run from 0 to 5. PICKEM_END is the last state, and there is no separate count
    /// constant.
    /// </summary>
    public const int PICKEM_INIT = 0;
    public const int PICKEM_PLAYER_PICKS = 1;
    public const int PICKEM_DOANYMATCH = 2;
    public const int PICKEM_MATCH_THREE = 3;
    public const int PICKEM_TALLY = 4;
    public const int PICKEM_END = 5;

    /// <summary>
    /// All four jackpot tiers share layer 7 for the reveal effect and layer 8 for the reveal trail
    /// effect.
    /// </summary>
    public const int LAYERS_FUBat_GrandBaby_RevealAnim_ATTACH_FUBabyRevealEFX = 7;
    public const int LAYERS_FUBat_MajorBaby_RevealAnim_ATTACH_FUBabyRevealEFX = 7;
    public const int LAYERS_FUBat_MinorBaby_RevealAnim_ATTACH_FUBabyRevealEFX = 7;
    public const int LAYERS_FUBat_MiniBaby_RevealAnim_ATTACH_FUBabyRevealEFX = 7;
    public const int LAYERS_FUBat_GrandBaby_RevealAnim_ATTACH_FUBabyRevealTrailEFX = 8;
    public const int LAYERS_FUBat_MajorBaby_RevealAnim_ATTACH_FUBabyRevealTrailEFX = 8;
    public const int LAYERS_FUBat_MinorBaby_RevealAnim_ATTACH_FUBabyRevealTrailEFX = 8;
    public const int LAYERS_FUBat_MiniBaby_RevealAnim_ATTACH_FUBabyRevealTrailEFX = 8;
    public const int LAYERS_Transition_FUBat_Intro_ATTACH_FUBat_TransitionEFX = 31;
  }
}
