/*
 * Integer ids shared across the game: symbol ids used on reel strips and in prize lookups, the
 * Hold and Play symbol range, counts, bonus state values, layer indices, and the two positions
 * inside a free-spin option pair.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.UltimateFireLinkChinaStreet
{
    using UnityEngine;
    using Unity.IL2CPP.CompilerServices;

    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class UltimateFireLinkChinaStreetSlotEnums
    {
        //SYMBOLS
        public const int SYM_WILD = 0;
        /// <summary>
        /// These ids are the values SetReelsDictionary writes into cells 0 to 19 of the reel
        /// mapping, where they serve as auxiliary reel indices.
        /// </summary>
        public const int SYM_SKULL = 1;
        public const int SYM_GUITAR = 2;
        public const int SYM_TACOS = 3;
        public const int SYM_ACE = 4;
        public const int SYM_KING = 5;
        public const int SYM_QUEEN = 6;
        public const int SYM_JACK = 7;
        public const int SYM_TEN = 8;
        public const int SYM_NINE = 9;

        /// <summary>
        /// The eighteen ids 10 to 27 are contiguous, which UltimateFireLinkHydraReel's range check
        /// relies on; FIRELINK_SYMBOL_COUNT is 27 - 10 + 1.
        /// </summary>
        public const int SYM_HOLD_PLAY_1 = 10;
        public const int SYM_HOLD_PLAY_2 = 11;
        public const int SYM_HOLD_PLAY_3 = 12;
        public const int SYM_HOLD_PLAY_4 = 13;
        public const int SYM_HOLD_PLAY_5 = 14;
        public const int SYM_HOLD_PLAY_6 = 15;
        public const int SYM_HOLD_PLAY_7 = 16;
        public const int SYM_HOLD_PLAY_8 = 17;
        public const int SYM_HOLD_PLAY_9 = 18;
        public const int SYM_HOLD_PLAY_10 = 19;
        public const int SYM_HOLD_PLAY_11 = 20;
        public const int SYM_HOLD_PLAY_12 = 21;
        public const int SYM_HOLD_PLAY_13 = 22;
        public const int SYM_HOLD_PLAY_14 = 23;
        public const int SYM_HOLD_PLAY_15 = 24;
        public const int SYM_HOLD_PLAY_16 = 25;
        public const int SYM_HOLD_PLAY_17 = 26;
        public const int SYM_HOLD_PLAY_18 = 27;

        public const int SYM_BONUS = 28;
        /// <summary>
        /// Same -1 that GetClumpSymbol treats as a stop to fill from the weight tables.
        /// </summary>
        public const int SYM_MYST = -1;
        
        /// <summary>
        /// Covers ids 0 to 28; SYM_MYST is not counted.
        /// </summary>
        public const int SYMBOL_COUNT = 29;
        public const int ANIMATING_SYMBOL_COUNT = 10;
        public const int FIRELINK_SYMBOL_COUNT = 18;

        public const int FIRELINK_SPIN_REWARD = 3;

        public const int FREESPIN_REWARD = 10;

        public const int BONUS_TRANSIN = 100;

        public const int BONUS_CLICKTOSTART = 101;

        public const int BONUS_FREE_GAME = 102;

        public const int BONUS_FREE_GAME_TALLY = 103;

        public const int BONUS_TRANS_OUT = 104;

        public const int BONUS_BIGWIN = 99;

        public const int BONUS_BIGWINAFTERFREESPIN = 98;

        public const int BONUS_RETRIGGER = 110;

        /// <summary>
        /// The number at the end of a layer name does not always match its value, for example
        /// FG_NO2_12 is 16 and FL_1_6 is 4, so go by the value.
        /// </summary>
        public const int LAYERS_FG_Meter_ATTACH_FG_WinMeter_10 = 18;

        public const int LAYERS_FG_Meter_ATTACH_FG_NO1_11 = 17;

        public const int LAYERS_FG_Meter_ATTACH_FG_NO2_12 = 16;

        public const int LAYERS_FG_Meter_Total_Bonus_Win_12 = 15;

        public const int LAYERS_FireLink_WinMeter_ATTACH_FireLinkWInMeter_Values_3 = 3;

        public const int LAYERS_Cel_BigWin_ATTACH_BigWinParticle_9 = 9;

        public const int LAYERS_FireLink_ExpandedReel_ATTACH_ReelParticle_Right_24 = 24;

        public const int LAYERS_FireLink_ExpandedReel_ATTACH_ReelParticle_Left_25 = 25;

        public const int LAYERS_FireLink_ExpandedReel_ATTACH_ReelParticle_Top_26 = 26;

        public const int LAYERS_FireLink_ExpandedReel_ATTACH_ReelParticle02_27 = 27;

        public const int LAYERS_FireLink_ExpandedReel_ATTACH_ReelParticle01_28 = 28;

        public const int LAYERS_FireLink_WinMeter_ATTACH_FL_Fire_7 = 7;

        public const int LAYERS_FireLink_WinMeter_ATTACH_FL_3_4 = 6;

        public const int LAYERS_FireLink_WinMeter_ATTACH_FL_2_5 = 5;

        public const int LAYERS_FireLink_WinMeter_ATTACH_FL_1_6 = 4;

        public const int LAYERS_FireLink_WinMeter_ATTACH_WinMeterJackpotTitle_8 = 8;

        /// <summary>
        /// Positions within the two-entry free-spin option arrays the math model returns: spins
        /// awarded at 0, multiplier index at 1.
        /// </summary>
        public const int FREESPIN_INDEX = 0;

        public const int MULTIPLIER_INDEX = 1;
    }
}
