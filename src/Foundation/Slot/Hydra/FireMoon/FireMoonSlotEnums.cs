/*
 * Holds compile-time integer indices shared by game and pay logic: reel sets, grid size, paylines,
 * rows, reels, symbol IDs, screen coordinate slots, animation layer slots, bonus stages and
 * celebration tiers. Most groups are runs of consecutive values from 0, and REEL_SET_COUNT,
 * SYMBOL_COUNT, COORDS_COUNT and CELEBRATION_COUNT each equal one past their group's last index,
 * so they can size arrays and bound loops. Because these are C# const fields, their values are
 * copied into calling code at compile time, so changing one needs the code that uses it rebuilt.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.FireMoon
{
    /// <summary>
    /// This class contains a collection of game-specific constants, with the main ones being Reels,Symbols, and Lines.
    /// Contains valid constants related to symbol, reel and paytable indices to be used across the game logic and pay logic
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class FireMoonSlotEnums
    {
        /// <summary>
        /// Main and Free are positions 0 and 1, the same order in which FireMoonMathModel adds the
        /// Main and Free reel probability keys.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_COUNT = 2;
        /// <summary>
        /// The grid is 5 reels by 4 rows, 20 positions in all; REEL_ONE to REEL_FIVE below index
        /// reels 0 to 4 within REELS_COUNT.
        /// </summary>
        public const int REELS_COUNT = 5;
        public const int ROWS_COUNT = 4;

        public const int NUMBER_OF_PAYLINES = 50;

        /// <summary>
        /// Row constants run from 1 to 4, not from 0 like the reel constants, so a 0-based row
        /// index on the 4-row grid is the ROW value minus 1; for example, ROW_THREE gives index 2.
        /// </summary>
        public const int ROW_ONE = 1;
        public const int ROW_TWO = 2;
        public const int ROW_THREE = 3;
        public const int ROW_FOUR = 4;

        public const int REEL_ONE = 0;
        public const int REEL_TWO = 1;
        public const int REEL_THREE = 2;
        public const int REEL_FOUR = 3;
        public const int REEL_FIVE = 4;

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
        public const int SYMBOL_BONUS = 10;
        public const int SYMBOL_COUNT = 11;

        /// <summary>
        /// Screen coordinate slots run from 0 to 15; each reel slot is two above its reel index, so
        /// REEL_THREE (2) pairs with COORDS_Reel_03 (4).
        /// </summary>
        public const int COORDS_CenterScreen = 0;
        public const int COORDS_GameScreen = 1;
        public const int COORDS_Reel_01 = 2;
        public const int COORDS_Reel_02 = 3;
        public const int COORDS_Reel_03 = 4;
        public const int COORDS_Reel_04 = 5;
        public const int COORDS_Reel_05 = 6;
        public const int COORDS_SampleSymbolSize = 7;
        public const int COORDS_HelpPage = 8;
        public const int COORDS_FG_Infotext_01 = 9;
        public const int COORDS_FG_Infotext_02 = 10;
        public const int COORDS_FG_PressFontRect = 11;
        public const int COORDS_FG_RetriggerFontRect = 12;
        public const int COORDS_TallyFontRect = 13;
        public const int COORDS_PaylineFontRect = 14;
        public const int COORDS_WinMeterFontRect = 15;
        public const int COORDS_COUNT = 16;

        /// <summary>
        /// Layer values are slot numbers inside one named animation rather than a single shared
        /// index space, so the same number recurs across groups, as with both Pickem values being
        /// 2.
        /// </summary>
        public const int LAYERS_Anticipation_Anticipation_ATTACH_Anticipation02 = 0;
        public const int LAYERS_Anticipation_Anticipation_ATTACH_Anticipation01 = 1;
        public const int LAYERS_FG_Outro_Enter_ATTACH_FGOutro_EFX = 15;
        public const int LAYERS_FG_Outro_Enter_ATTACH_TallyFont = 19;
        public const int LAYERS_Intro_Movie_ATTACH_IntroMovieFlame_EFX = 10;
        public const int LAYERS_Pickem_PickOne_Enter_ATTACH_Pickem_PickOne_Enter_EFX = 2;
        public const int LAYERS_Pickem_PickOne_Exit_ATTACH_Pickem_PickOne_Exit_EFX = 2;
        public const int LAYERS_Sym_A_ATTACH_SymAEFX = 3;
        public const int LAYERS_Sym_Bonus_Pay01_ATTACH_Sym_Bonus_EFX = 1;
        public const int LAYERS_Sym_Scatter_Land_ATTACH_SymScatter_Land_EFX = 2;
        public const int LAYERS_Sym_Scatter_Pay_ATTACH_SymScatter_Pay_EFX = 2;
        public const int LAYERS_Sym_Wild_ATTACH_SymPay_EFX = 11;
        public const int LAYERS_Sym_B_ATTACH_SymBEFX = 1;
        public const int LAYERS_Sym_C_ATTACH_SymCEFX = 1;
        public const int LAYERS_Sym_Wild_ATTACH_WildEFX = 3;
        public const int LAYERS_Sym_Bns_ATTACH_BnsEFX = 1;
        /// <summary>
        /// Each wild stack of height N lists its full-wild layers from FullWild0N down to
        /// FullWild01 at 0 to N-1, their Move copies at N to 2N-1, and its effect layer at 2N; for
        /// the stack of 4 that gives 0 to 3, 4 to 7 and 8.
        /// </summary>
        public const int LAYERS_Sym_WildStack04_Pay_Sym_FullWild04 = 0;
        public const int LAYERS_Sym_WildStack04_Pay_Sym_FullWild03 = 1;
        public const int LAYERS_Sym_WildStack04_Pay_Sym_FullWild02 = 2;
        public const int LAYERS_Sym_WildStack04_Pay_Sym_FullWild01 = 3;
        public const int LAYERS_Sym_WildStack04_Pay_Sym_FullWild04_Move = 4;
        public const int LAYERS_Sym_WildStack04_Pay_Sym_FullWild03_Move = 5;
        public const int LAYERS_Sym_WildStack04_Pay_Sym_FullWild02_Move = 6;
        public const int LAYERS_Sym_WildStack04_Pay_Sym_FullWild01_Move = 7;
        public const int LAYERS_Sym_WildStack04_Pay_ATTACH_WildStack04PayEFX = 8;
        public const int LAYERS_Sym_WildStack03_Pay_Sym_FullWild03 = 0;
        public const int LAYERS_Sym_WildStack03_Pay_Sym_FullWild02 = 1;
        public const int LAYERS_Sym_WildStack03_Pay_Sym_FullWild01 = 2;
        public const int LAYERS_Sym_WildStack03_Pay_Sym_FullWild03_Move = 3;
        public const int LAYERS_Sym_WildStack03_Pay_Sym_FullWild02_Move = 4;
        public const int LAYERS_Sym_WildStack03_Pay_Sym_FullWild01_Move = 5;
        public const int LAYERS_Sym_WildStack03_Pay_ATTACH_WildStack03PayEFX = 6;
        public const int LAYERS_Sym_WildStack02_Pay_Sym_FullWild02 = 0;
        public const int LAYERS_Sym_WildStack02_Pay_Sym_FullWild01 = 1;
        public const int LAYERS_Sym_WildStack02_Pay_Sym_FullWild02_Move = 2;
        public const int LAYERS_Sym_WildStack02_Pay_Sym_FullWild01_Move = 3;
        public const int LAYERS_Sym_WildStack02_Pay_ATTACH_WildStack02PayEFX = 4;
        public const int LAYERS_Cel_Super_ATTACH_SuperEFX = 11;
        public const int LAYERS_Sym_Bns_Sym_BnsTxt = 4;
        public const int LAYERS_Sym_Bns_Sym_FGBnsTxt = 5;
        /// <summary>
        /// The Land stacks use the same slot layout as the Pay stacks above, so a change to one
        /// layout has a matching group to keep in step.
        /// </summary>
        public const int LAYERS_Sym_WildStack02_Land_Sym_FullWild02 = 0;
        public const int LAYERS_Sym_WildStack02_Land_Sym_FullWild01 = 1;
        public const int LAYERS_Sym_WildStack02_Land_Sym_FullWild02_Move = 2;
        public const int LAYERS_Sym_WildStack02_Land_Sym_FullWild01_Move = 3;
        public const int LAYERS_Sym_WildStack02_Land_ATTACH_WildStack02LandEFX = 4;
        public const int LAYERS_Sym_WildStack03_Land_Sym_FullWild03 = 0;
        public const int LAYERS_Sym_WildStack03_Land_Sym_FullWild02 = 1;
        public const int LAYERS_Sym_WildStack03_Land_Sym_FullWild01 = 2;
        public const int LAYERS_Sym_WildStack03_Land_Sym_FullWild03_Move = 3;
        public const int LAYERS_Sym_WildStack03_Land_Sym_FullWild02_Move = 4;
        public const int LAYERS_Sym_WildStack03_Land_Sym_FullWild01_Move = 5;
        public const int LAYERS_Sym_WildStack03_Land_ATTACH_WildStack03LandEFX = 6;
        public const int LAYERS_Sym_WildStack04_Land_Sym_FullWild04 = 0;
        public const int LAYERS_Sym_WildStack04_Land_Sym_FullWild03 = 1;
        public const int LAYERS_Sym_WildStack04_Land_Sym_FullWild02 = 2;
        public const int LAYERS_Sym_WildStack04_Land_Sym_FullWild01 = 3;
        public const int LAYERS_Sym_WildStack04_Land_Sym_FullWild04_Move = 4;
        public const int LAYERS_Sym_WildStack04_Land_Sym_FullWild03_Move = 5;
        public const int LAYERS_Sym_WildStack04_Land_Sym_FullWild02_Move = 6;
        public const int LAYERS_Sym_WildStack04_Land_Sym_FullWild01_Move = 7;
        public const int LAYERS_Sym_WildStack04_Land_ATTACH_WildStack04LandEFX = 8;
        public const int LAYERS_Trans_Trans_ATTACH_TransEFX = 1;
        public const int LAYERS_Tally_Tally_ATTACH_TallyEFX = 6;
        public const int LAYERS_WinMeter_WinMeter_Attach_WinMeterEFX = 0;

        /// <summary>
        /// Transition in and out each have A and B variants at 0 to 3, followed by free spins at 4
        /// and retrigger at 5, the six values that BONUS_COUNT of 6 covers.
        /// </summary>
        public const int BONUS_TRANS_IN_A = 0;
        public const int BONUS_TRANS_IN_B = 1;
        public const int BONUS_TRANS_OUT_A = 2;
        public const int BONUS_TRANS_OUT_B = 3;
        public const int BONUS_FREE_SPINS = 4;
        public const int BONUS_RETRIGGER = 5;
        public const int BONUS_COUNT = 6;
        public const int BONUS_EXPANDING_SYMBOLS = 7;
        /// <summary>
        /// This is the only float constant here; written as 2000f, it can be used in float
        /// arithmetic without a cast.
        /// </summary>
        public const float PAYLINE_CYCLE_INTERVAL = 2000f;

        public const int REEL_SPIN_MUSIC_COUNT = 13;
        public const int NUM_BANGUPS = 3;
        /// <summary>
        /// Big win is 0 and super big win is 1, with CELEBRATION_COUNT of 2 one past the last tier.
        /// </summary>
        public const int CELEBRATION_BIG_WIN = 0;
        public const int CELEBRATION_SUPER_BIG_WIN = 1;
        public const int CELEBRATION_COUNT = 2;
    }
}
