using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.UltimateFireLinkOlveraStreet
{
    /// <summary>
    /// These IL2CPP options turn off runtime null, bounds and divide checks for this class.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class UltimateFireLinkOlveraStreetSlotEnums
    {
         // Used on the Symbols and reels
        public const int SYM_WILD = 0;
        /// <summary>
        /// The symbol IDs run 0 to 28 with no gaps, so SYMBOL_COUNT of 29 depends on SYM_BONUS
        /// being the highest ID.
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
        /// SYM_HOLD_PLAY_1 to SYM_HOLD_PLAY_18 take IDs 10 to 27, which are the 18 counted by
        /// FIRELINK_SYMBOL_COUNT.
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
		/// A value of -1 matches the marker that GetClumpSymbol replaces with a weighted random
		/// draw.
		/// </summary>
		public const int SYM_MYST           = -1 ;		// Mystery Symbol
		public const int SYMBOL_COUNT       = 29;
		public const int ANIMATING_SYMBOL_COUNT = 10; // Number of symbols that will "pull back"

        public const int FIRELINK_SYMBOL_COUNT = 18;
        public const int FIRELINK_SPIN_REWARD = 3;
        public const int FREESPIN_REWARD = 10;
        

        // Used on the clips and Game sounds.
        public const int BONUS_TRANSIN = 100;
        public const int BONUS_CLICKTOSTART = 101;
        public const int BONUS_FREE_GAME = 102;
        public const int BONUS_FREE_GAME_TALLY = 103;
        public const int BONUS_TRANS_OUT = 104;
        /// <summary>
        /// The big-win IDs sit below 100, outside the 100 to 110 bonus sequence.
        /// </summary>
        public const int BONUS_BIGWIN = 99;
        public const int BONUS_BIGWINAFTERFREESPIN = 98;
        public const int BONUS_RETRIGGER = 110;

        // Layers
		public const int LAYERS_FireLink_WinMeter_ATTACH_FireLinkWInMeter_Values_3 = 3; // Attach the "Meter" prefab to this object to have it updated with the "Meter Win Notify" message.

		/// <summary>
		/// This value is shared with LAYERS_FireLink_WinMeter_ATTACH_FL_Fire_7.
		/// </summary>
		public const int LAYERS_FG_Meter_ATTACH_FG_WinMeter_10 = 7; // Win Meter, it's score is updated during free spins
		
		public const int LAYERS_FG_Meter_ATTACH_FG_NO1_11 = 8; // Free Game Multiplier
		public const int LAYERS_FG_Meter_ATTACH_FG_NO2_12 = 9; // Free Spins Spins Remaining, this number is also counted.

		/// <summary>
		/// Layer 9 is also used by LAYERS_FG_Meter_ATTACH_FG_NO2_12. Layers 7 and 8 are each shared
		/// by two constants as well.
		/// </summary>
		public const int LAYERS_Cel_BigWin_ATTACH_BigWinParticle_9 = 9; // Big Win Particle

		public const int LAYERS_FG_Meter_Total_Bonus_Win_12 = 10; // Total win from Free Games, it jumps to the score at the end of free spins

		public const int LAYERS_FireLink_ExpandedReel_ATTACH_ReelParticle_Right_24 = 24;	// ATTACH EXPANDED REEL PARTICLE - RIGHT - Exclusive to "Part C"
		public const int LAYERS_FireLink_ExpandedReel_ATTACH_ReelParticle_Left_25 = 25;		// ATTACH EXPANDED REEL PARTICLE - LEFT - Exclusive to "Part C"
		public const int LAYERS_FireLink_ExpandedReel_ATTACH_ReelParticle_Top_26 = 26;		// ATTACH EXPANDED REEL PARTICLE - TOP - Exclusive to "Part C"
		public const int LAYERS_FireLink_ExpandedReel_ATTACH_ReelParticle02_27 = 27; 		// Light Circle back
		public const int LAYERS_FireLink_ExpandedReel_ATTACH_ReelParticle01_28 = 28; 		// Fire front and sides

		public const int LAYERS_FireLink_WinMeter_ATTACH_FL_Fire_7 = 7; // Free Spin mode fire
		/// <summary>
		/// The trailing number in these names does not match the layer value.
		/// </summary>
		public const int LAYERS_FireLink_WinMeter_ATTACH_FL_3_4 = 6; 	// Free Spin mode times 3
		public const int LAYERS_FireLink_WinMeter_ATTACH_FL_2_5 = 5;	// Free Spin mode times 2
		public const int LAYERS_FireLink_WinMeter_ATTACH_FL_1_6 = 4;	// Free Spin mode times 1

		public const int LAYERS_FireLink_WinMeter_ATTACH_WinMeterJackpotTitle_8 = 8; // Jackpot Reward Amount
    }
}
