/*
 * Holds the integer indices used for reels, bonus states, reel sets, symbols, animation layers and
 * coordinate sets, plus one shared mid-world point. The reel, reel-set, symbol and coordinate
 * groups start at zero and run without gaps. Their COUNT or NUM constant is one past the last
 * index, so it can size arrays indexed by that group. The math model indexes ReelProbs by reel set
 * and reel and writes SYMBOL_WILD_REPLICATED into the free strips.
 */
using RENNOTIA.Foundation.PrizedPhantom;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.SamuraiBlossoms
{
	public class SamuraiBlossomsSlotEnums
	{
		public const int				REEL_1							= 0;
		public const int				REEL_2							= 1;
		public const int				REEL_3							= 2;
		public const int				REEL_4							= 3;
		public const int				REEL_5							= 4;
		public const int				NUM_OF_REELS					= 5;
		/// <summary>
		/// Rows per reel; the math model adds a row to the reel's position to find the stop shown.
		/// </summary>
		public const int				NUM_OF_ROWS						= 4;
		public const int				NUM_OF_PAYCHARTS				= 3;

		/// <summary>
		/// Bonus identifiers 0 to 6; no count constant follows them.
		/// </summary>
		public const int				BONUS_TRANS_IN_A				= 0;
		public const int				BONUS_TRANS_IN_B				= 1;
		public const int				BONUS_FREE_SPINS				= 2;
		public const int				BONUS_TRANS_OUT_A				= 3;
		public const int				BONUS_TRANS_OUT_B				= 4;
		public const int				BONUS_FREE_SPIN_FEATURE			= 5;
		public const int				BONUS_PLUS_ONE					= 6;

		/// <summary>
		/// The reel set selects the first dimension of ReelProbs; REEL_SET_FREE is the set whose
		/// stops free spins rewrite.
		/// </summary>
		public const int				REEL_SET_MAIN					= 0;
		public const int				REEL_SET_FREE					= 1;
		public const int				REEL_SET_COUNT					= 2;

		/// <summary>
		/// Symbol values are stored directly in reel strips, so the order here must match the strip
		/// data.
		/// </summary>
		public const int				SYMBOL_WILD						= 0;
		public const int				SYMBOL_A						= 1;
		public const int				SYMBOL_B						= 2;
		public const int				SYMBOL_C						= 3;
		public const int				SYMBOL_D						= 4;
		public const int				SYMBOL_E						= 5;
		public const int				SYMBOL_F						= 6;
		public const int				SYMBOL_G						= 7;
		public const int				SYMBOL_H						= 8;
		public const int				SYMBOL_I						= 9;
		public const int				SYMBOL_J						= 10;
		public const int				SYMBOL_BONUS					= 11;
		public const int				SYMBOL_WILD_SPECIAL				= 12;
		public const int				SYMBOL_WILD_SPECIAL_PLUS_ONE	= 13;
		/// <summary>
		/// The math model writes this value into free-set stops that hold anything other than
		/// SYMBOL_WILD.
		/// </summary>
		public const int				SYMBOL_WILD_REPLICATED			= 14;
		/// <summary>
		/// One past the highest symbol, so there are 15 values from 0 to 14.
		/// </summary>
		public const int				SYMBOL_COUNT					= 15;

		/// <summary>
		/// The field is static and not readonly, so it can be reassigned, and every user reads the
		/// same field.
		/// </summary>
		public static PhantomPoint		pPoint_WorldMid					= new PhantomPoint (0.5f, 0.5f);  

		/// <summary>
		/// Each layer index belongs to the animation in its name, and values repeat across
		/// animations (several are 1), so a value is only meaningful with that animation.
		/// </summary>
		public const int				LAYERS_FG_TransOutro_v3_FG_TransOutro_ATTACH_FG_TransOutro_EnterRearEFX = 1;
		public const int				LAYERS_FG_TransOutro_v8_FG_TransOutro_ATTACH_FG_TransOutro_EnterMidEFX = 24;
		public const int				LAYERS_FG_TransOutro_v13_FG_TransOutro_ATTACH_FG_TransOutro_EnterFrontEFX = 41;
		public const int				LAYERS_FG_TransOutro_v13_FG_TransOutro_ATTACH_FG_TallyFontRect = 42;
		public const int				LAYERS_FG_TransOutro_v13_FG_TransOutro_FG_BonusGuarantee_Disable = 45;
		public const int				LAYERS_FG_TransIntro_v3_FG_TransIntro_ATTACH_FG_TransIntroEFX = 1;
		public const int				LAYERS_FG_TransIntro_v9_FG_TransIntro_FG_15Spins = 38;
		public const int				LAYERS_FG_TransIntro_v9_FG_TransIntro_FG_12Spins = 39;
		public const int				LAYERS_FG_TransIntro_v9_FG_TransIntro_FG_8Spins = 40;
		public const int				LAYERS_FG_TransIntro_v6_FG_TransIntro_ATTACH_BG_SymWild_Reel5_Trigger_AECompData = 46;
		public const int				LAYERS_BG_SamuraiBKG_BGBKGAnim_ATTACH_BG_BKG_PouringWaterEFX = 1;
		public const int				LAYERS_BG_SamuraiBKG_BGBKGAnim_ATTACH_BG_BKG_Samuari_LeavesEFX = 14;
		public const int				LAYERS_BG_SymWild_Pay_BG_SymWild_Pay_ATTACH_BG_SymWild_PayEFX = 1;
		public const int				LAYERS_BG_SymWild_RADD1_Trigger_v6_00_BG_SymWild_Reel5_Trigger_ATTACH_BG_SymWild_RADD1_Trigger = 3;
		public const int				LAYERS_BG_SymWild_Reel5_Trigger_v3_BG_SymWild_Reel5_Trigger_ATTACH_BG_SymWild_Reel5_TriggerEFX = 13;
		public const int				LAYERS_BG_SymWild_RSpecial_Pay_BG_SymWild_RSpecial_Pay_ATTACH_BG_SymWild_RSpecial_PayEFX = 1;
		public const int				LAYERS_FG_BKG_FG_BKG_ATTACH_FG_BKG_BirdsLeftEFX = 0;
		public const int				LAYERS_FG_BKG_FG_BKG_ATTACH_FG_BKG_BirdsRightEFX = 1;
		public const int				LAYERS_FG_BKG_FG_BKG_ATTACH_FG_BKG_AmbEFX = 2;
		public const int				LAYERS_IntroMovie_v14_IntroMovie_ATTACH_IM_RearParticlesEFX = 1;
		public const int				LAYERS_IntroMovie_v14_IntroMovie_ATTACH_IM_FrontParticlesEFX = 9;
		public const int				LAYERS_BG_BonusSym_Land_v2_BonusSym_Land_ATTACH_BG_BonusSym_Land_BlossomsEFX = 0;
		public const int				LAYERS_BG_BonusSym_Pay_v2_02_BonusSym_Pay_ATTACH_BG_BonusSym_Blossoms = 4;

		/// <summary>
		/// Coordinate sets number the reels in reverse, Reel5 at 1 through Reel1 at 5, so
		/// COORDS_Reel1 is 5 while REEL_1 is 0.
		/// </summary>
		public const int				COORDS_Gamescreen				= 0;				
		public const int				COORDS_Reel5					= 1;				
		public const int				COORDS_Reel4					= 2;				
		public const int				COORDS_Reel3					= 3;				
		public const int				COORDS_Reel2					= 4;				
		public const int				COORDS_Reel1					= 5;				
		public const int				COORDS_SymbolSize				= 6;				
		/// <summary>
		/// Size of the coordinate group, one past COORDS_SymbolSize.
		/// </summary>
		public const int				COORDS_COUNT					= 7;
	}	
}
