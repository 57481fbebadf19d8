/*
 * Integer constants shared across the game: reel-set and reel indices, symbol ids, coordinate
 * indices, bonus thresholds, sound and transition slots, composition layer indices, multiplier
 * values, array counts and cheat window ids.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RichesOfTheSands
{
	public class RichesOfTheSandsSlotEnums
	{
		/// <summary>
		/// Reel-set ids select the row of RichesOfTheSandsMathModel's wild multiplier key table,
		/// and REEL_SET_COUNT sizes that table.
		/// </summary>
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_COUNT = 2;

		/// <summary>
		/// REELS_COUNT has the same value (6) as the math model's private CONST_NUM_REELS, which
		/// sizes each row of wild multiplier keys, so the two must change together.
		/// </summary>
		public const int REELS_COUNT = 6;
		public const int ROWS_COUNT = 4;
		
		public const int REEL_1 = 0, REEL_2 = 1, REEL_3 = 2, REEL_4 = 3, REEL_5 = 4, REEL_6 = 5;
		
		/// <summary>
		/// Symbol ids index the tile map arrays in RichesOfTheSandsAssetMap, and SYMBOL_COUNT (15)
		/// equals their length. Ids 13 and 14 load the Sym_WILD art.
		/// </summary>
		public const int SYMBOL_WILD = 0, SYMBOL_A = 1, SYMBOL_B = 2, SYMBOL_C = 3, SYMBOL_D = 4, SYMBOL_E = 5, SYMBOL_F = 6, SYMBOL_G = 7,
			SYMBOL_H = 8, SYMBOL_I = 9, SYMBOL_J = 10, SYMBOL_K = 11, SYMBOL_BONUS = 12, SYMBOL_WILD_2X = 13, SYMBOL_WILD_3X = 14, SYMBOL_COUNT = 15;

		/// <summary>
		/// Coordinates. These equal the corresponding Object3D indices.
		/// </summary>
		public const int
			COORDS_CenterScreen = 0, COORDS_GameScreen = 1, COORDS_Reel6 = 2, COORDS_Reel5 = 3, COORDS_Reel4 = 4,
			COORDS_Reel3 = 5, COORDS_Reel2 = 6, COORDS_Reel1 = 7, COORDS_SymbolSize = 8, COORDS_HelpsScreen = 9, COORDS_Reel_All = 10;
		
		public const int MAX_BONUS_SYMBOL_COUNT = 6;
		public const int MIN_FREE_SPINS_TRIGGER_COUNT = 3;
		public const int MIN_RETRIGGER_TRIGGER_COUNT = 2;

		/// <summary>
		/// Sound Style. 7 Instances.
		/// </summary>
		public const int BONUS_LAND_0 = 0, BONUS_LAND_1 = 1, BONUS_LAND_2 = 2, BONUS_LAND_3 = 3, BONUS_LAND_4 = 4, BONUS_LAND_5 = 5, BONUS_LAND_6 = 6, BONUS_LAND_COUNT = 7;

		/// <summary>
		/// Sound Style. Rod Transition IDs.
		/// </summary>
		public const int BONUS_TRANS_IN_A = 0, BONUS_TRANS_IN_B = 1, BONUS_TRANS_OUT_A = 2, BONUS_TRANS_OUT_B = 3,
			BONUS_FREE_SPINS = 4, BONUS_RETRIGGER = 5, BONUS_WILD_MULTIPLIER = 6, BONUS_COUNT = 7;

		/// <summary>
		/// The values 0 and 1 match the enter (0) and exit (1) order of aeComps_FG_Intros and
		/// aeComps_FG_Outros.
		/// </summary>
		public const int TRANSITION_PART_1 = 0, TRANSITION_PART_2 = 1, TRANSITION_COUNT = 2;
		
		public const int LAYERS_Sym_Wild_Pay_ATTACH_Wild_Pay_EFX_5 = 5;
		public const int LAYERS_Sym_Bonus_Land_Sym_Bonus_Land_ATTACH_BNS_Land_EFX_1 = 1;
		public const int LAYERS_Sym_Bonus_Pay_Trailing_Sym_Bonus_Pay_Trailing_ATTACH_Sym_Bonus_Pay_TrailingEFX1 = 0;
		public const int LAYERS_Sym_Bonus_Pay_Trailing_Sym_Bonus_Pay_Trailing_ATTACH_Sym_Bonus_Pay_TrailingEFX2 = 1;
		/// <summary>
		/// This is the layer the asset map replaces with a particle sprite in both wild overlay
		/// clones.
		/// </summary>
		public const int LAYERS_FG_Sym_Wild_Overlay2x3x_03_FG_Sym_Wild_Overlay2x3x_ATTACH_FG_Sym_Wild_Overlay2x3x_Particles = 3;
		/// <summary>
		/// The 3x clone disables layer 4 and the 2x clone disables layer 5, so each shows only its
		/// own multiplier artwork.
		/// </summary>
		public const int LAYERS_FG_Sym_Wild_Overlay2x3x_03_FG_Sym_Wild_Overlay2x3x_Sym_Wild_Overlay_2X = 4;
		public const int LAYERS_FG_Sym_Wild_Overlay2x3x_03_FG_Sym_Wild_Overlay2x3x_Sym_Wild_Overlay_3X = 5;
		public const int LAYERS_IM_RichesOfTheSands_05_IM_RichesOfTheSands_ATTACH_IM_FrontSand = 2;
		public const int LAYERS_IM_RichesOfTheSands_05_IM_RichesOfTheSands_ATTACH_IM_LogoDissolveEFX = 22;
		public const int LAYERS_BG_BKG_Ambient_02_BG_Bkg_Ambient_ATTACH_BKG_BackParticlesEFX_4 = 4;
		public const int LAYERS_Sym_A_Pay_01_Sym_A_Pay_ATTACH_Sym_A_Pay_Back = 1;
		public const int LAYERS_Sym_C_Pay_01_Sym_C_Pay_ATTACH_Sym_C_Pay_Back = 1;
		public const int LAYERS_Sym_C_Pay_01_Sym_C_Pay_ATTACH_Sym_C_IsisEFX = 4;
		public const int LAYERS_Sym_D_Pay_01_Sym_D_Pay_ATTACH_Sym_D_Pay_Back = 1;
		public const int LAYERS_FG_Retrigger_06_FG_Retrigger_5_8_FG_Retrigger_Number8 = 4;
		public const int LAYERS_FG_Retrigger_06_FG_Retrigger_5_8_FG_Retrigger_Number5 = 5;
		public const int LAYERS_FG_Retrigger_v2_00_FG_Retrigger_15_20_ATTACH_FG_Retrigger_SparksEFX = 7;
		public const int LAYERS_FG_Retrigger_v2_00_FG_Retrigger_15_20_FG_Retrigger_Number0 = 17;
		public const int LAYERS_FG_Retrigger_v2_00_FG_Retrigger_15_20_FG_Retrigger_Number2 = 18;
		public const int LAYERS_FG_Retrigger_v2_00_FG_Retrigger_15_20_FG_Retrigger_Number15 = 19;
		public const int LAYERS_FG_Retrigger_v2_00_FG_Retrigger_50_ATTACH_FG_Retrigger_HieroglyphsEFX = 1;
		public const int LAYERS_FG_Retrigger_v2_00_FG_Retrigger_50_ATTACH_FG_Retrigger_SparksEFX = 8;
		public const int LAYERS_FG_Intro_EnterExit_v2_04_FG_Intro_ATTACH_FG_Outro_HieroglyphicsEFX = 1;
		public const int LAYERS_FG_Intro_EnterExit_v2_04_FG_Intro_ATTACH_FG_Intro_Number = 29;
		public const int LAYERS_FG_Intro_EnterExit_v2_04_FG_Intro_ATTACH_FG_Intro_SparklesEFX = 30;
		public const int LAYERS_FG_Outro_EnterExit_v2_05_FG_Outro_Enter_ATTACH_FG_Outro_HieroglyphicsEFX = 1;
		public const int LAYERS_FG_Outro_EnterExit_v2_05_FG_Outro_Enter_FG_Outro_Congratulations = 14;
		public const int LAYERS_FG_Outro_EnterExit_v2_05_FG_Outro_Enter_ATTACH_TallyFont = 29;
		public const int LAYERS_FG_Outro_EnterExit_v2_05_FG_Outro_Enter_ATTACH_FG_Outro_SparklesEFX = 31;

		/// <summary>
		/// These are plain multiplier values 2 and 3, distinct from the symbol ids SYMBOL_WILD_2X
		/// (13) and SYMBOL_WILD_3X (14).
		/// </summary>
		public const int MULTIPLIER_2X = 2, MULTIPLIER_3X = 3; //See Wild Multiplier PWT

		/// <summary>
		/// These equal the sizes of samples_ROTSCounterLoops (3), samples_ROTSSmallPays (3) and
		/// samples_ROTSBonusRodsTrans (4) in the asset map.
		/// </summary>
		public const int COUNTER_LOOPS_COUNT = 3, SMALL_PAYS_COUNT = 3, ROD_TRANSITION_SOUND_COUNT = 4;

		/// <summary>
		/// Retrigger
		/// </summary>
		public const int RETRIGGER_LEVEL_5_8 = 0, RETRIGGER_LEVEL_15_20 = 1, RETRIGGER_LEVEL_50 = 2, RETRIGGER_LEVELS_COUNT = 3;

		public const int ASSET_BUNDLE_INDEX = 0;

		/// <summary>
		/// Cheat window Id is the same as the window ID in cheat.cfg.
		/// </summary>
		public const int CHEAT_WINDOW_ID_SYMBOLS = 0;
		public const int CHEAT_WINDOW_ID_WILDS = 1;
		
	}
}
