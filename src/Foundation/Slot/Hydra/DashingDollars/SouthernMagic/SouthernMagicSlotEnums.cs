/*
 * Collects the constants this game shares: reel-set ids, payline cycle timings, symbol ids, bonus
 * and free-spin ids, coordinate-rectangle indices and composition layer numbers.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.DashingDollars.SouthernMagic
{
  /// <summary>
  /// DD:SM Slot Enums.
  /// 
  /// List of useful enums, classes etc.
  /// </summary>
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  [Il2CppSetOption(Option.DivideByZeroChecks, false)]
  public class SouthernMagicSlotEnums
  {
    /// <summary>
    /// Reel-set ids follow the order in which the math model registers its Main and Free reel
    /// probability keys.
    /// </summary>
    public const int REEL_SET_MAIN = 0;
    public const int REEL_SET_FREE = 1;
    public const int REEL_SET_COUNT = 2;

    public const float PAYLINE_CYCLE_BASE = 2000.0f;
    public const float PAYLINE_CYCLE_FREE = 1500.0f;

    /// <summary>
    /// Wild row move values are not consecutive (-1, 1, 3), so compare against these names rather
    /// than deriving one value from another.
    /// </summary>
    public const int WILD_ROW_MOVE_NO = -1;
    public const int WILD_ROW_MOVE_DOWN = 1;
    public const int WILD_ROW_MOVE_UP = 3;

    /// <summary>
    /// Symbol ids match the order of aeComp_Symbols in SouthernMagicAssetMap, e.g. 2 is the Crow
    /// composition and 14 the Building one.
    /// </summary>
    public const int SYMBOL_WILD_TOP = 0;
    public const int SYMBOL_WILD_BOT = 1;
    public const int SYMBOL_RAVEN = 2;
    public const int SYMBOL_JEWEL = 3;
    public const int SYMBOL_POTION = 4;
    public const int SYMBOL_SATCHEL = 5;
    public const int SYMBOL_ACE = 6;
    public const int SYMBOL_KING = 7;
    public const int SYMBOL_QUEEN = 8;
    public const int SYMBOL_JACK = 9;
    /// <summary>
    /// Each coin id is its card id plus 4, which is the iDifferenceBetweenCoinAndActualSymbols
    /// value the math model adds when it places coins: SYMBOL_ACE 6 becomes SYMBOL_COIN_ACE 10.
    /// </summary>
    public const int SYMBOL_COIN_ACE = 10;
    public const int SYMBOL_COIN_KING = 11;
    public const int SYMBOL_COIN_QUEEN = 12;
    public const int SYMBOL_COIN_JACK = 13;
    public const int SYMBOL_BONUS = 14;
    public const int SYMBOL_COUNT = 15;

    public const int BONUS_MOVE_WILD_SYMBOL = 6;
    public const int BONUS_FIVE_OF_KIND = 7;

    /// <summary>
    /// Indices 0–2 stand for the 6, 9 and 15 free-spin awards, and FREE_SPIN_AWARDED_COUNT gives
    /// the array size.
    /// </summary>
    public const int FREE_SPIN_AWARDED_6 = 0;
    public const int FREE_SPIN_AWARDED_9 = 1;
    public const int FREE_SPIN_AWARDED_15 = 2;
    public const int FREE_SPIN_AWARDED_COUNT = 3;

    public const int COORDS_Full_Gamescreen_Rect = 0;
    public const int COORDS_Help_Screen_Rect = 1;
    public const int COORDS_BuildingSYM_Cliprect = 2;
    public const int COORDS_FreeGamesTally_Rect = 3;
    public const int COORDS_COUNT = 4;

    /// <summary>
    /// Layer 0 is the layer the asset map replaces with the coin underlay on symbols 10–13.
    /// </summary>
    public const int LAYERS_SYM_ATTACH_Coin = 0;
    public const int LAYERS_SYM_ROYAL = 1;
    public const int LAYERS_SYM_Building_ATTACH_Particle = 3;

    /// <summary>
    /// Intro layers are not in award order (6, 6Blur, 9Blur, 9, 15, 15Blur), so look each one up by
    /// name rather than by an offset.
    /// </summary>
    public const int LAYERS_Tally_FreeGamesIntro_FreeGames_6 = 4;
    public const int LAYERS_Tally_FreeGamesIntro_FreeGames_6Blur = 5;
    public const int LAYERS_Tally_FreeGamesIntro_FreeGames_9Blur = 6;
    public const int LAYERS_Tally_FreeGamesIntro_FreeGames_9 = 7;
    public const int LAYERS_Tally_FreeGamesIntro_FreeGames_15 = 8;
    public const int LAYERS_Tally_FreeGamesIntro_FreeGames_15Blur = 9;

    /// <summary>
    /// The loop composition lists the awards in reverse order: 15, 9, 6.
    /// </summary>
    public const int LAYERS_Tally_FreeGamesLoop_FreeGames_15 = 3;
    public const int LAYERS_Tally_FreeGamesLoop_FreeGames_9 = 4;
    public const int LAYERS_Tally_FreeGamesLoop_FreeGames_6 = 5;

    public const int LAYERS_SYM_ShamanDouble2_ATTACH_Particle = 3;
    public const int LAYERS_SYM_ShamanDouble2_ATTACH_Transform = 15;
  }
}
