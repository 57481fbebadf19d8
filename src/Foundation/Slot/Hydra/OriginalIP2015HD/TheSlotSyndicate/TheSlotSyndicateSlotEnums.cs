/*
 * Holds the integer and float constants this game shares. They cover reel-set indices that size
 * and index the math model's per-set tables, the reel and row counts, and the symbol IDs, where
 * SYMBOL_CLUMP marks a mystery position. They also cover coordinate-table slots, render layer
 * numbers, payline, sound and timing values, sample counts, and bonus state IDs. Several groups
 * are contiguous runs from zero with a trailing _COUNT that equals the number of entries.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.TheSlotSyndicate
{
	public class TheSlotSyndicateSlotEnums
	{
		/// <summary>
		/// Indexes per-set arrays such as the math model's weight tables, and REEL_SET_COUNT gives
		/// their length.
		/// </summary>
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_COUNT = 2;

		/// <summary>
		/// 5 reels times 3 visible rows gives 15 positions, which matches the math model's limit on
		/// eligible symbol positions.
		/// </summary>
		public const int NUM_OF_REELS = 5;
		public const int NUM_OF_VISIBLE_ROWS = 3;

		/// <summary>
		/// Zero-based, so REEL_1 is 0 and REEL_5 is 4.
		/// </summary>
		public const int REEL_1 = 0;
		public const int REEL_2 = 1;
		public const int REEL_3 = 2;
		public const int REEL_4 = 3;
		public const int REEL_5 = 4;

		/// <summary>
		/// IDs run 0 to 13 without gaps, so SYMBOL_COUNT (14) is one past the last and can serve as
		/// an array length.
		/// </summary>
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
		public const int SYMBOL_TRIGGER_WILD = 12;
		public const int SYMBOL_BONUS = 13;
		public const int SYMBOL_COUNT = 14;

		/// <summary>
		/// Negative so it cannot collide with any real symbol ID. The math model's IsMysterySymbol
		/// tests for it and swaps in the drawn replacement.
		/// </summary>
		public const int SYMBOL_CLUMP = -1;
		
		/// <summary>
		/// Coordinate slots run 0 to 19, and COORDS_COUNT (20) is the table length.
		/// </summary>
		public const int COORDS_CenterScreen = 0;

		/// <summary>
		/// Foreground reel entries are numbered in reverse, with Reel5 lowest. The background block
		/// repeats the same pattern shifted by 8, so BG_Reel5 is 9.
		/// </summary>
		public const int COORDS_FG_Reel5 = 1;
		public const int COORDS_FG_Reel4 = 2;
		public const int COORDS_FG_Reel3 = 3;
		public const int COORDS_FG_Reel2 = 4;
		public const int COORDS_FG_Reel1 = 5;
		public const int COORDS_FG_SymbolSize = 6;
		public const int COORDS_FG_Helps = 7;
		public const int COORDS_FG_Center = 8;

		public const int COORDS_BG_Reel5 = 9;
		public const int COORDS_BG_Reel4 = 10;
		public const int COORDS_BG_Reel3 = 11;
		public const int COORDS_BG_Reel2 = 12;
		public const int COORDS_BG_Reel1 = 13;
		public const int COORDS_BG_SymbolSize = 14;
		public const int COORDS_BG_Helps = 15;
		public const int COORDS_BG_Center = 16;
		
		public const int COORDS_GameScreen = 17;
		public const int COORDS_FeatureClipRect = 18;
		public const int COORDS_OverSizedSymClipRect = 19;
		public const int COORDS_COUNT = 20;

		/// <summary>
		/// Layer numbers are not unique, so they cannot serve as keys. For example, ShineEFX1 and
		/// ShineEFX2 are both 14, and several outro layers are also 14.
		/// </summary>
		public const int LAYERS_FG_Bkg_FG_Bkg_ATTACH_FGAmbient = 5;
		public const int LAYERS_BG_SymWild_Pay_BG_SymWild_Pay_ATTACH_BG_SymWIld_PayEFX = 4;
		public const int LAYERS_BG_SymWild_Pay_BG_SymWild_Pay_ATTACH_BG_F1_TrigWILD_ShineEFX = 6;
		public const int LAYERS_BG_F1_TrigWILD_09_BG_F1_TrigWILD_ATTACH_BG_F1_TrigWILD_FiringEFX = 13;
		public const int LAYERS_BG_F1_TrigWILD_09_BG_F1_TrigWILD_ATTACH_BG_F1_TrigWILD_ShineEFX1 = 14;
		public const int LAYERS_BG_F1_TrigWILD_09_BG_F1_TrigWILD_ATTACH_BG_F1_TrigWILD_ShineEFX2 = 14;
		public const int LAYERS_BG_F1_TrigWILD_09_BG_F1_TrigWILD_ATTACH_BG_F1_TrigWILD_SmokingBarrelEFX = 15;
		public const int LAYERS_BG_F1_TrigWILD_09_BG_F1_TrigWILD_ATTACH_BG_F1_TrigWILD_ShineEFX3 = 15;
		public const int LAYERS_BG_ReelFrame_BG_Bkg_ATTACH_BG_BKG_Ambient = 5;
		public const int LAYERS_FG_Retrigger_03_FG_Retrigger_ATTACH_FG_Retrigger_ShineEFX = 7;
		/// <summary>
		/// Breaking-glass layers 1 to 10 take consecutive values 8 to 17. That count matches
		/// NUM_OF_RETRIGGER_BREAKING_GLASS_PARTICLES.
		/// </summary>
		public const int LAYERS_FG_Retrigger_03_FG_Retrigger_ATTACH_FG_Retrigger_BreakingGlassEFX1 = 8;
		public const int LAYERS_FG_Retrigger_03_FG_Retrigger_ATTACH_FG_Retrigger_BreakingGlassEFX2 = 9;
		public const int LAYERS_FG_Retrigger_03_FG_Retrigger_ATTACH_FG_Retrigger_BreakingGlassEFX3 = 10;
		public const int LAYERS_FG_Retrigger_03_FG_Retrigger_ATTACH_FG_Retrigger_BreakingGlassEFX4 = 11;
		public const int LAYERS_FG_Retrigger_03_FG_Retrigger_ATTACH_FG_Retrigger_BreakingGlassEFX5 = 12;
		public const int LAYERS_FG_Retrigger_03_FG_Retrigger_ATTACH_FG_Retrigger_BreakingGlassEFX6 = 13;
		public const int LAYERS_FG_Retrigger_03_FG_Retrigger_ATTACH_FG_Retrigger_BreakingGlassEFX7 = 14;
		public const int LAYERS_FG_Retrigger_03_FG_Retrigger_ATTACH_FG_Retrigger_BreakingGlassEFX8 = 15;
		public const int LAYERS_FG_Retrigger_03_FG_Retrigger_ATTACH_FG_Retrigger_BreakingGlassEFX9 = 16;
		public const int LAYERS_FG_Retrigger_03_FG_Retrigger_ATTACH_FG_Retrigger_BreakingGlassEFX10 = 17;
		public const int LAYERS_FG_ReelFrame_FG_ReelFrame_ATTACH_FG_ReelFrame_Ambient = 9;
		public const int LAYERS_FG_Outro_04_FG_Outro_ATTACH_TallyFontRect = 13;
		public const int LAYERS_FG_Outro_04_FG_Outro_ATTACH_FG_RainingMoneyEFX = 14;
		public const int LAYERS_FG_Outro_04_FG_Outro_ATTACH_FG_IntroOutro_BKG_FlashingLightsEFX = 15;
		public const int LAYERS_FG_Outro_04_FG_Outro_ATTACH_FG_NULL_LayerEFX = 14;
		public const int LAYERS_FG_Outro_03_FG_Outro_ATTACH_TallyFontRect = 14;
		public const int LAYERS_FG_Outro_03_FG_Outro_ATTACH_FG_RainingMoneyEFX = 16;
		public const int LAYERS_FG_Outro_03_FG_Outro_ATTACH_FG_CarMoneyEFX = 17;
		public const int LAYERS_FG_Outro_03_FG_Outro_ATTACH_FG_IntroOutro_BKG_FlashingLightsEFX = 18;
		public const int LAYERS_FG_Intro_08_FG_Intro_ATTACH_FG_IntroOutro_BKG_FlashingLightsEFX = 10;
		public const int LAYERS_FG_Retrigger_03_FG_Retrigger_FG_Retrigger_10 = 4;
		public const int LAYERS_FG_Retrigger_03_FG_Retrigger_FG_Retrigger_20 = 5;
		public const int LAYERS_FG_Retrigger_03_FG_Retrigger_FG_Retrigger_40 = 6;
		
		public const float PAYLINE_THICKNESS = 8.0f;
		/// <summary>
		/// The int literal 1500 converts implicitly to 1500.0f.
		/// </summary>
		public const float PAYLINE_CYCLE_INTERVAL = 1500;
		public const float DEFAULT_SOUND_FADE_DURATION = 125.0f;
		public const int SAMPLES_NUM_OF_COUNTER_LOOPS = 3;
		public const int SAMPLES_NUM_OF_SMALL_PAYS = 3;
		public const int SAMPLES_NUM_OF_BULLET_RICOCHETS = 6;

		/// <summary>
		/// Bonus state IDs run 0 to 8 without gaps, so BONUS_COUNT (9) is one past the last. The
		/// transition states sit on either side of the state they bracket.
		/// </summary>
		public const int BONUS_REPLICATING_WILD_TRANS_IN = 0;
		public const int BONUS_REPLICATING_WILD = 1;
		public const int BONUS_REPLICATING_WILD_TRANS_OUT = 2;
		public const int BONUS_FREE_SPINS = 3;
		public const int BONUS_FREE_SPINS_TRANS_IN_A = 4;
		public const int BONUS_FREE_SPINS_TRANS_IN_B = 5;
		public const int BONUS_FREE_SPINS_RETRIGGER = 6;
		public const int BONUS_FREE_SPINS_TRANS_OUT_A = 7;
		public const int BONUS_FREE_SPINS_TRANS_OUT_B = 8;
		
		public const int BONUS_COUNT = 9;
		/// <summary>
		/// The smallest number of bonus symbols the name refers to is 3.
		/// </summary>
		public const int NUM_OF_MININUM_BONUS_SYMBOLS = 3;
		
		public const float TIME_TO_SHOW_REPLICATING_WILD_BONUS_IS_TRIGGERED = 500.0f;
		public const float TIME_TO_SHOW_FREE_SPINS_BONUS_IS_TRIGGERED = 1500.0f;
		/// <summary>
		/// The trans-in wait (513) is longer than the trans-out wait (225). Both are in the same
		/// unit as BOUNCE_DELAY and the other TIME_ values.
		/// </summary>
		public const float TIME_TO_WAIT_TO_SWITCH_REELSETS_FG_TRANS_IN = 513.0f;
		public const float TIME_TO_WAIT_TO_SWITCH_REELSETS_FG_TRANS_OUT = 225.0f;
		public const float BOUNCE_DELAY = 350.0f;
		public const int NUM_OF_RETRIGGER_BREAKING_GLASS_PARTICLES = 10;
	}
}
