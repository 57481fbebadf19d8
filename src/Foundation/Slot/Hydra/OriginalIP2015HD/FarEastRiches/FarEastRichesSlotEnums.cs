/*
 * Holds the shared constants for Far East Riches as public const fields on a plain class. Symbol
 * IDs double as slot indices in the asset map's tile map tables, reel set IDs follow the math
 * model's key order, and the LAYERS_ values are layer indices inside named AE compositions that
 * the asset map uses to disable or replace layers. Cheat, threshold and count values are compared
 * against results in the math model.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.FarEastRiches
{
	public class FarEastRichesSlotEnums
	{
		// asset management constants, these aren't magic numbers, but instead the actual number is irrelevant (will be created dynamically
		// via API from the Editor scene)
		public const int SYMBOL_WILD = 0;
		public const int SYMBOL_FULL_WILD_1 = 1;
		public const int SYMBOL_FULL_WILD_2 = 2;
		public const int SYMBOL_FULL_WILD_3 = 3;
		public const int SYMBOL_FULL_WILD_4 = 4;
		public const int SYMBOL_A = 5;
		public const int SYMBOL_B = 6;
		public const int SYMBOL_C = 7;
		public const int SYMBOL_D = 8;
		public const int SYMBOL_E = 9;
		public const int SYMBOL_F = 10;
		public const int SYMBOL_G = 11;
		public const int SYMBOL_H = 12;
		public const int SYMBOL_I = 13;
		public const int SYMBOL_J = 14;
		public const int SYMBOL_K = 15;
		public const int SYMBOL_BONUS = 16;
		public const int SYMBOL_BONUS_WILD = 17;
		public const int SYMBOL_FULL_BONUS_WILD_1 = 18;
		public const int SYMBOL_FULL_BONUS_WILD_2 = 19;
		public const int SYMBOL_FULL_BONUS_WILD_3 = 20;
		public const int SYMBOL_FULL_BONUS_WILD_4 = 21;
		public const int SYMBOL_LOCKED_WILD = 22;
		public const int SYMBOL_BLANK = 23;
		/// <summary>
		/// SYMBOL_COUNT (24) equals the number of IDs 0 to 23 and the size of both tile map tables
		/// in the asset map.
		/// </summary>
		public const int SYMBOL_COUNT = 24;

		/// <summary>
		/// Order matches the Main, Free, Respin keys registered by the math model constructor.
		/// </summary>
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_OVERLAY = 2;
		public const int REEL_SET_COUNT = 3;
		
		/// <summary>
		/// Row index 0 is named as invisible; the first visible row is 1, out of ROWS_COUNT rows.
		/// </summary>
		public const int INVISIBLE_ROW_1 = 0;
		public const int ROW_1 = 1;
		
		public const int REEL_1 = 0;
		public const int REEL_3 = 2;
		public const int REEL_4 = 3;
		public const int REEL_5 = 4;
		
		/// <summary>
		/// Sizes the math model's bonus flag array and the loop that gathers full-reel wild
		/// candidates.
		/// </summary>
		public const int REELS_COUNT = 5;
		public const int ROWS_COUNT = 4;

		/// <summary>
		/// Sixteen coordinate indices, 0 to 15; each Start_Reel entry sits 7 above its Reel entry,
		/// for example COORDS_Reel_01 (2) and COORDS_Start_Reel_01 (9).
		/// </summary>
		public const int COORDS_CenterScreen = 0;
		public const int COORDS_GameScreen = 1;
		public const int COORDS_Reel_01 = 2;
		public const int COORDS_Reel_02 = 3;
		public const int COORDS_Reel_03 = 4;
		public const int COORDS_Reel_04 = 5;
		public const int COORDS_Reel_05 = 6;
		public const int COORDS_SampleSymSize = 7;
		public const int COORDS_ReelFrame_Start = 8;
		public const int COORDS_Start_Reel_01 = 9;
		public const int COORDS_Start_Reel_02 = 10;
		public const int COORDS_Start_Reel_03 = 11;
		public const int COORDS_Start_Reel_04 = 12;
		public const int COORDS_Start_Reel_05 = 13;
		public const int COORDS_Reel_All = 14;
		public const int COORDS_FullReelWild_Clip = 15;
		
		public const int BUNDLE_INDEX = 0;

		public const float PAYLINE_CYCLE_DURATION = 1500;
		public const float ANTICIPATION_REEL_SPIN_DURATION = 1500;
		
		public const int PAYLINES_COUNT = 50;
		
		public const float STANDARD_SAMPLE_FADE_DURATION = 150f;
		public const float BOUNCE_DURATION = 350;
		
		public const int SMALL_PAY_COUNT = 3;
		
		public const int COUNTER_LOOP_COUNT = 3;
		
		public const float MINIMUM_WAIT_DURATION_FOR_CLICK = 3000.0f;
		
		/// <summary>
		/// Minimum bonus symbol count for GetNumberOfInitialFreeSpins to award any spins.
		/// </summary>
		public const int BONUS_SYMBOL_COUNT = 3;

		public const float REEL_SET_MOVE_DURATION = 600f;
		public const float BACKGROUND_FADE_DURATION = 300f;

		public const float BONUS_SYMBOL_END_OF_SPIN_DELAY = 1000f;
		public const float MAX_FULL_REEL_WILD_SYMBOL_MODIFIER = 1.5f;

		public const float REEL_DIMMER_X_SCALE = 29.6f;
		public const float REEL_DIMMER_Y_SCALE = 17.28f;
		public const float REEL_DIMMER_OPACITY = 0.7f;
		public const float REEL_DIMMER_FADE_DURATION = 1500f;

		/// <summary>
		/// Default of both math model cheat fields; any other value overrides the random draw.
		/// </summary>
		public const int CHEAT_VALUE_RANDOM = -1;

		/// <summary>
		/// The upper bound 4 equals the number of reels, other than reel index 2, that the cheat
		/// path can pick from.
		/// </summary>
		public const int MIN_FULL_REEL_WILDS = 1;
		public const int MAX_FULL_REEL_WILDS = 4;

		public const float FULL_REEL_WILD_MOVE_DURATION = 500f;

		/// <summary>
		/// Offset from a full-reel wild piece to its bonus counterpart: SYMBOL_FULL_BONUS_WILD_1
		/// (18) minus SYMBOL_FULL_WILD_1 (1) is 17, and the same holds for pieces 2 to 4.
		/// </summary>
		public const int FULL_WILD_BONUS_SYMBOL_ID_DIFFERENCE = 17;

		/// <summary>
		/// Each bonus wild has two layers, the _1 and _2 pairs below: four pairs give eight layers,
		/// 23 to 30 in the pay composition and 20 to 27 in the trigger composition.
		/// </summary>
		public const int LAYER_COUNT_FOR_EACH_BONUS_WILD = 2;

		/// <summary>
		/// Compared with the Should_Respin weighted ID in ShouldRespinFeatureHappen.
		/// </summary>
		public const int RESPIN_SHOULD_HAPPEN = 1;
		public const float DELAY_BEFORE_REEL_SET_MOVES_DOWN = 500f;
		public const float FIRST_REEL_SPIN_DURATION = 1500f;

		// Wager modifier constants.
		public const long FEATURE_BET = 10;

		// Free spins.
		public const int BONUS_FULL_REEL_WILD_REPLICATE = 0;

		/// <summary>
		/// Values 0 to 5 give each free spins stage its own ID.
		/// </summary>
		public const int BONUS_FREE_SPINS_TRANS_IN_A = 1;
		public const int BONUS_FREE_SPINS_TRANS_IN_B = 2;
		public const int BONUS_FREE_SPINS_TRANS_OUT_A = 3;
		public const int BONUS_FREE_SPINS_TRANS_OUT_B = 4;

		public const int BONUS_FREE_SPINS = 5;

		#region Symbol Layers
		/// <summary>
		/// Layer indices are per composition, so the same number, 1 here, can name different layers
		/// in different compositions.
		/// </summary>
		public const int LAYERS_IM_FarEastRiches_ATTACH_IMStarsEFX = 1;
		/// <summary>
		/// Used by the asset map: layer 1 gets the bonus land particle sprite, and layers 11 and 12
		/// are disabled on the original bonus land composition.
		/// </summary>
		public const int LAYERS_Sym_Bns_Land_ATTACH_BnsLandEFX = 1;
		public const int LAYERS_Sym_Bns_Land_Sym_Bns_WildTxt =  11;
		public const int LAYERS_Sym_Bns_Land_Sym_Bns_WildTxt2 = 12;

		public const int LAYERS_Anticipation_Anticipation_ATTACH_AntiEFX = 0;
		public const int LAYERS_Anticipation_Anticipation_ATTACH_AntiTrailEFX = 1;

		public const int LAYERS_Sym_Bns_Pay_ATTACH_BnsPayEFX = 10;
		public const int LAYERS_Sym_Bns_Pay_Sym_Bns_WildTxt = 16;
		public const int LAYERS_Sym_Bns_Pay_Sym_Bns_WildTxt2 = 17;
		public const int LAYERS_Sym_Bns_Pay_Sym_Bns_WildTxt3 = 18;

		public const int LAYERS_Sym_A_Pay_ATTACH_SymAEFX = 1;

		public const int LAYERS_Sym_Wild_Pay_ATTACH_WildPayEFX = 1;

		/// <summary>
		/// The asset map replaces this layer with the full-reel wild land particle sprite.
		/// </summary>
		public const int LAYERS_Sym_FullReelWild_Land_ATTACH_FullReelWildLandEFX = 17;

		public const int LAYERS_Sym_FullReelWild_Pay_ATTACH_FullReelWildPayEFX = 22;
		public const int LAYERS_Sym_FullReelWild_Pay_FullReelWild_Bns_1_1 = 23;
		public const int LAYERS_Sym_FullReelWild_Pay_FullReelWild_Bns_1_2 = 24;
		public const int LAYERS_Sym_FullReelWild_Pay_FullReelWild_Bns_2_1 = 25;
		public const int LAYERS_Sym_FullReelWild_Pay_FullReelWild_Bns_2_2 = 26;
		public const int LAYERS_Sym_FullReelWild_Pay_FullReelWild_Bns_3_1 = 27;
		public const int LAYERS_Sym_FullReelWild_Pay_FullReelWild_Bns_3_2 = 28;
		public const int LAYERS_Sym_FullReelWild_Pay_FullReelWild_Bns_4_1 = 29;
		public const int LAYERS_Sym_FullReelWild_Pay_FullReelWild_Bns_4_2 = 30;

		public const int LAYERS_Sym_FullReelWild_Trigger_ATTACH_FullReelWildTriggerEFX = 19;
		public const int LAYERS_Sym_FullReelWild_Trigger_FullReelWild_Bns_1_1 = 20;
		public const int LAYERS_Sym_FullReelWild_Trigger_FullReelWild_Bns_1_2 = 21;
		public const int LAYERS_Sym_FullReelWild_Trigger_FullReelWild_Bns_2_1 = 22;
		public const int LAYERS_Sym_FullReelWild_Trigger_FullReelWild_Bns_2_2 = 23;
		public const int LAYERS_Sym_FullReelWild_Trigger_FullReelWild_Bns_3_1 = 24;
		public const int LAYERS_Sym_FullReelWild_Trigger_FullReelWild_Bns_3_2 = 25;
		public const int LAYERS_Sym_FullReelWild_Trigger_FullReelWild_Bns_4_1 = 26;
		public const int LAYERS_Sym_FullReelWild_Trigger_FullReelWild_Bns_4_2 = 27;

		public const int LAYERS_FG_Intro_ATTACH_StarsEFX = 1;
		public const int LAYERS_FG_Intro_ATTACH_FGIntroEFX = 33;
		
		public const int LAYERS_FG_Outro_Enter_ATTACH_StarsEFX = 1;
		public const int LAYERS_FG_Outro_Enter_ATTACH_FGIntroEFX = 38;
		public const int LAYERS_FG_Outro_Enter_ATTACH_TallyFont = 39;

		public const int LAYERS_FG_FG_TenXPay_ATTACH_Symbol = 0;
		public const int LAYERS_FG_FG_TenXPay_ATTACH_TenXEFX = 3;

		public const int LAYERS_Bns_Lock_ATTACH_LockEFX = 4; 
		#endregion
	}
}
