/*
 * Holds the integer and float constants used as ids and indexes for VegasHits reel sets, symbols,
 * bonus types, wheel prizes, wheel results and screen coordinates. The class has no behaviour.
 * Each COUNT constant is one past the last id of its group, so it can size a table with one entry
 * per id.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.VegasHits
{
    using UnityEngine;
    using RENNOTIA.Lib;
    using RENNOTIA.Foundation.Desktop.Slot.Hydra.VegasHits;
    using RENNOTIA.Foundation.Slot;
    using RENNOTIA.Foundation.Slot.Hydra;
    using Wager;
    using Unity.IL2CPP.CompilerServices;

    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class VegasHitsSlotEnums 
    {
        public const float _FLOAT_ZERO = 0.0f;
        public const float _FLOAT_ONE = 1.0f;
        public const float _FLOAT_16 = 16.0f;

        
        /// <summary>
        /// Five reels of three visible rows, matching the five per-reel weight tables in
        /// VegasHitsMathModel and the five-entry paylines in VegasHitsPaylineConfig.
        /// </summary>
        public const int NUM_OF_REELS               = 5;
        public const int NUM_OF_ROWS                = 3;

        //REELSETS
        public const int REEL_SET_MAIN              = 0;
        /// <summary>
        /// Reel set ids 0 to 3 follow the order of the reel probability keys registered by
        /// VegasHitsMathModel; only main and free get its custom reel-stop logic.
        /// </summary>
        public const int REEL_SET_FREE              = 1;
        public const int REEL_SET_A_THROUGH_D       = 2;
        public const int REEL_SET_CHIPS_ONLY        = 3;
        /// <summary>
        /// Number of reel sets, one past REEL_SET_CHIPS_ONLY.
        /// </summary>
        public const int REEL_SET_COUNT = 4;
        
        //SYMBOLS
        public const int SYMBOL_A = 0;
        /// <summary>
        /// Symbol ids run without gaps from 0 to 15.
        /// </summary>
        public const int SYMBOL_B       = 1;
        public const int SYMBOL_C       = 2;
        public const int SYMBOL_D       = 3;
        public const int SYMBOL_E       = 4;
        public const int SYMBOL_F       = 5;
        public const int SYMBOL_G       = 6;
        public const int SYMBOL_H       = 7;
        public const int SYMBOL_I       = 8;
        public const int SYMBOL_J       = 9;
        
        public const int SYMBOL_K       = 10;
        public const int SYMBOL_L  = 11;

        /// <summary>
        /// Two scatter ids, a blank and a locked wild follow the lettered symbols.
        /// </summary>
        public const int SYMBOL_SCATTER1 = 12;
        public const int SYMBOL_SCATTER2 = 13;
        public const int SYMBOL_BLANK    = 14;
        public const int SYMBOL_LOCKED_WILD = 15;
        
        /// <summary>
        /// One past the last symbol id, usable as a table size.
        /// </summary>
        public const int SYMBOL_COUNT    = 16;
        
        //BONUS TYPES
        public const int BONUS_WHEEL                          = 0;
        /// <summary>
        /// Bonus type ids run from 0 to 6, with BONUS_COUNT one past the last.
        /// </summary>
        public const int BONUS_FREE_SPINS                     = 1;
        public const int BONUS_TALLY                          = 2;
        public const int BONUS_CHIP_SCATTER                   = 3;
        public const int BONUS_ALL_SCATTER                    = 4;
        public const int BONUS_SETUP_LOCKED_SYMBOLS_FS        = 5;
        public const int BONUS_MOVE_WILD_TO_NEXT_REEL         = 6;
        public const int BONUS_COUNT                          = 7;

        //WHEEL PRIZES
        public const int WHEEL_PRIZE_3SPINS_SEVENS_WILD     = 0;
        /// <summary>
        /// Wheel prize ids run from 0 to 15 without gaps; this group has no count constant.
        /// </summary>
        public const int WHEEL_PRIZE_5SPINS_EACH_REEL_WILD  = 1;
        public const int WHEEL_PRIZE_3SPINS_REELS_1_5_WILD  = 2;
        public const int WHEEL_PRIZE_1SPIN_REELS_2_3_4_WILD = 3;
        public const int WHEEL_PRIZE_3SPINS_CHERRIES_WILD   = 4;
        public const int WHEEL_PRIZE_8SPINS_REELS_4_5_WILD  = 5;
        public const int WHEEL_PRIZE_3SPINS_REEL1_WILD      = 6;
        public const int WHEEL_PRIZE_1SPIN_ALL_SCATTERS     = 7;
        public const int WHEEL_PRIZE_3SPINS_DICE_WILD       = 8;
        public const int WHEEL_PRIZE_UPPER_WHEEL            = 9;
        
        public const int WHEEL_PRIZE_1SPIN_ALL_CHIPS        = 10;
        public const int WHEEL_PRIZE_1SPIN_REELS_2_3_4_STACKED_JP = 11;
        public const int WHEEL_PRIZE_3SPINS_SPADES_WILD = 12;
        public const int WHEEL_PRIZE_2SPINS_REELS_2_4_WILD = 13;
        public const int WHEEL_PRIZE_3SPINS_TOP_SYMBOLS_ONLY = 14;
        public const int WHEEL_PRIZE_1SPIN_REELS_1_3_5_WILD = 15;
        
        //WHEEL RESULT IDS
        public const int WHEEL_ID_BONUS                 = 0;
        /// <summary>
        /// Ids that tell the two wheel results apart.
        /// </summary>
        public const int WHEEL_ID_MONEY                 = 1;

        //COORDS
        public const int COORDS_ReelPlate = 0;
        /// <summary>
        /// Screen coordinate ids run from 0 to 52 without gaps.
        /// </summary>
        public const int COORDS_ReelPlateBonus1 = 1;
        public const int COORDS_ReelPlateBonus2 = 2;
        public const int COORDS_ReelPlateBonus3 = 3;
        public const int COORDS_TransitionBackground1 = 4;
        public const int COORDS_TransitionBackground2 = 5;
        public const int COORDS_TransitionBackground3 = 6;
        public const int COORDS_TransitionBackground4 = 7;
        public const int COORDS_Reel1 = 8;
        public const int COORDS_Reel2 = 9;
        public const int COORDS_Reel3 = 10;
        public const int COORDS_Reel4 = 11;
        public const int COORDS_Reel5 = 12;
        public const int COORDS_SampleSymbol = 13;
        public const int COORDS_Congratulations = 14;
        public const int COORDS_CongratulationsFontRect = 15;
        public const int COORDS_BonusReelsInPlay = 16;
        public const int COORDS_BigWinner = 17;
        public const int COORDS_FiveofAKind = 18;
        public const int COORDS_WheelsBackground = 19;
        public const int COORDS_BonusWheel = 20;
        public const int COORDS_WheelIndicatorBonus = 21;
        public const int COORDS_BonusWheelCap = 22;
        public const int COORDS_MoneyWheel = 23;
        public const int COORDS_WheelIndicatorMoney = 24;
        public const int COORDS_MoneyWheelCap = 25;
        public const int COORDS_HelpPageBackground = 26;
        public const int COORDS_Page1Title = 27;
        public const int COORDS_Page1Box1 = 28;
        public const int COORDS_Page1Box2 = 29;
        public const int COORDS_Page1Box3 = 30;
        public const int COORDS_Page1Box4 = 31;
        public const int COORDS_Page1Box5 = 32;
        public const int COORDS_Page1Box6 = 33;
        public const int COORDS_Page1Box7 = 34;
        public const int COORDS_Page1Box8 = 35;
        public const int COORDS_Page3Title = 36;
        public const int COORDS_Page3Line1 = 37;
        public const int COORDS_Page4Title = 38;
        public const int COORDS_Page4Line1 = 39;
        public const int COORDS_Page5and6Title = 40;
        public const int COORDS_Page5Line1 = 41;
        public const int COORDS_Page6Wheel = 42;
        public const int COORDS_Page6Line1 = 43;
        public const int COORDS_Page7Title = 44;
        public const int COORDS_Page7LineChart = 45;
        public const int COORDS_Page7Disclaimer = 46;
        public const int COORDS_HelpPageBox1 = 47;
        public const int COORDS_HelpPageBox2 = 48;
        public const int COORDS_HelpPageBox3 = 49;
        public const int COORDS_HelpPageBox4 = 50;
        public const int COORDS_GameInformation = 51;
        public const int COORDS_BonusGames = 52;

        /// <summary>
        /// Must stay one past the last COORDS id whenever an id is added.
        /// </summary>
        public const int COORDS_COUNT = 53;

      
    }
}
