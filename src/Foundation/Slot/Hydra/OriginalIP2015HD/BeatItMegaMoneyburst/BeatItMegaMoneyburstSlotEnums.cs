/*
 * Gives fixed integer ids for one slot game: reel sets, symbols, bonuses, screen coordinate slots,
 * animation layers and two pay tables. Most groups number entries from zero without gaps and end
 * with a COUNT equal to the entry count, so that COUNT can size an array indexed by the group. All
 * members are const, so readers compile the values in and the class holds no state.
 */
using UnityEngine;
using Unity;
using Unity.IL2CPP;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.BeatItMegaMoneyburst {
/// <summary>
/// These IL2CPP options turn off the generated null, bounds and divide-by-zero checks for code in
/// this class, which holds only constants.
/// </summary>
[Il2CppSetOption(Option.NullChecks, false)]
[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
[Il2CppSetOption(Option.DivideByZeroChecks, false)]
public class BeatItMegaMoneyburstSlotEnums {
 //- BEGIN Reel Sets

 public const int REEL_SET_MAIN = 0;
 public const int REEL_SET_FREE = 1;
 public const int REEL_SET_MAIN_MICHAEL = 2;
 public const int REEL_SET_MAIN_GANG = 3;
 public const int REEL_SET_FREE_MICHAEL = 4;
 public const int REEL_SET_FREE_GANG = 5;
 public const int REEL_SET_BIG_MICHAEL = 6;
 /// <summary>
 /// Seven sets with ids 0 to 6; adding a set means a new id here and raising this count.
 /// </summary>
 public const int REEL_SET_COUNT = 7;

 //- END Reel Sets

 public const int NUM_VISIBLE_SYMBOLS = 16;

 //- BEGIN Symbols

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
 public const int SYMBOL_K = 11;
 public const int SYMBOL_L = 12;
 public const int SYMBOL_MICHAEL = 13;
 public const int SYMBOL_GANG = 14;
 public const int SYMBOL_BIG_MICHAEL_TOP = 15;
 public const int SYMBOL_BIG_MICHAEL_BOTTOM = 16;
 public const int SYMBOL_BLANK = 17;
 public const int SYMBOL_BONUS = 18;
 /// <summary>
 /// Nineteen symbols with ids 0 to 18, so a table indexed by symbol id needs SYMBOL_COUNT entries.
 /// </summary>
 public const int SYMBOL_COUNT = 19;

 //- END Symbols

 //- BEGIN Bonuses

 public const int BONUS_FREE_SPINS = 0;
 public const int BONUS_FREE_SPINS_INTRO = 1;
 public const int BONUS_FREE_SPINS_OUTRO = 2;
 public const int BONUS_WILD_FEATURE = 3;
 public const int BONUS_FREE_SPINS_DELAY = 4;
 /// <summary>
 /// Five bonuses with ids 0 to 4.
 /// </summary>
 public const int BONUS_COUNT = 5;
 //- END Bonuses

 //- BEGIN Coords
 public const int COORDS_Gamescreen = 0;
 public const int COORDS_Reel5 = 1;
 public const int COORDS_Reel4 = 2;
 public const int COORDS_Reel3 = 3;
 public const int COORDS_SymbolSize = 4;
 public const int COORDS_LargeSymbol2 = 5;
 public const int COORDS_LargeSymbol1 = 6;
 public const int COORDS_Reel2_2 = 7;
 public const int COORDS_Reel2_1 = 8;
 public const int COORDS_Reel1_2 = 9;
 public const int COORDS_Reel1 = 10;
 public const int COORDS_2x2Symbol = 11;
 public const int COORDS_LargeSymbol2Clip = 12;
 public const int COORDS_LargeSymbol1Clip = 13;
 public const int COORDS_Paytables = 14;

 /// <summary>
 /// Coordinate ids do not follow reel order: COORDS_Reel5 is 1 and COORDS_Reel1 is 10, so index by
 /// the named constant, not by reel number.
 /// </summary>
 public const int COORDS_COUNT = 15;
 //- END Coords

 //- BEGIN LayerInfo
 public const int LAYERS_BG_SymBonus_Pay_BG_SymBonus_Pay_ATTACH_BG_Sym_Bonus_PayEFX = 3;
 /// <summary>
 /// Layer values are unique only within one name prefix: 45 is both an intro effect and the outro
 /// tally rect, and 42 appears in both intro groups; this group has no COUNT.
 /// </summary>
 public const int LAYERS_FG_TransIntro_v1_08_FG_TransIntro_15Spins = 42;
 public const int LAYERS_FG_TransIntro_v1_08_FG_TransIntro_10Spins = 43;
 public const int LAYERS_FG_TransIntro_v1_08_FG_TransIntro_5Spins = 44;
 public const int LAYERS_FG_TransIntro_v1_08_FG_TransIntro_ATTACH_FG_TransIntro_FallingDirt_ExitEFX = 45;
 public const int LAYERS_FG_TransIntro_v1_08_FG_TransIntro_ATTACH_FG_TransIntro_FallingDirtEFX = 46;
 public const int LAYERS_FG_TransIntro_v1_08_FG_TransIntro_ATTACH_FG_TransIntro_SprayEFX = 47;
 public const int LAYERS_FG_TransOutro_v1_04_FG_TransOutro_ATTACH_TallyFontRect = 45;
 public const int LAYERS_FG_TransOutro_v1_04_FG_TransOutro_ATTACH_FG_TransOutro_FallingDirt_ExitEFX = 46;
 public const int LAYERS_FG_TransOutro_v1_04_FG_TransOutro_ATTACH_FG_TransOutro_FallingDirtEFX = 47;
 public const int LAYERS_FG_TransOutro_v1_04_FG_TransOutro_ATTACH_FG_TransOutro_SprayEFX = 48;
 public const int LAYERS_IntroMovie_IntroMovie_ATTACH_IM_FallingDirtEFX = 41;
 public const int LAYERS_IntroMovie_IntroMovie_ATTACH_IM_SprayEFX = 42;
 public const int LAYERS_BG_Feature_Land_BG_Feature_Land_ATTACH_BG_Feature_Land_GangEFX = 0;
 public const int LAYERS_BG_Feature_Land_BG_Feature_Land_ATTACH_BG_Feature_Land_MJEFX = 1;

 //- END LayerInfo

 //- BEGIN BonusPay
 public const int BONUS_PAY_BOTTOM = 0;
 public const int BONUS_PAY_TOP = 1;
 public const int BONUS_PAY_COUNT = 2;
 //- END BonusPay

 //- BEGIN WildPay
 public const int WILD_PAY_GANG = 0;
 public const int WILD_PAY_MICHAEL = 1;
 /// <summary>
 /// GANG comes before MICHAEL here, the reverse of their symbol and reel set order.
 /// </summary>
 public const int WILD_PAY_COUNT = 2;
 //- END WildPay
}
}
