/*
 * Collects the fixed numbers for a slot game laid out as five reels by four rows. It covers bonus
 * identifiers, step numbers for the intro, roving-wild and reel-change state machines, reel-set
 * and symbol indices, layer indices inside animation assets, roam directions and coordinate-table
 * indices. Every member is a compile-time constant except one static point, so callers copy the
 * values in when they compile. Several groups restart at zero, so a number only means something
 * together with the group it was taken from. Each COUNT constant is the last index in its group
 * plus one.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.WannaBeStartinSomethinOne;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.WannaBeStartinSomethinOne
{
	public class WannaBeStartinSomethinOneSlotEnums
	{
		/// <summary>
		/// Built from 0.5 and 0.5. Because it is static and not readonly, it is a single field
		/// shared by all callers, and any code may replace it for everyone.
		/// </summary>
		public static PhantomPoint pPoint_WorldMid = new PhantomPoint(.5f,.5f);

		/// <summary>
		/// Five reels by four rows gives 20 symbol positions on the grid.
		/// </summary>
		public const int NUM_OF_REELS = 5;
		public const int NUM_OF_ROWS = 4;
		public const int NUM_OF_LEVELS = 4;
		public const int NUM_OF_PAYCHARTS = 3;

		/// <summary>
		/// The bonus identifiers run from 0 through 6 with no gaps or duplicates, so seven slots
		/// would cover them, but the group declares no count constant.
		/// </summary>
		public const int BONUS_ADD_WILDS  = 0;
	

		public const int BONUS_TRANS_IN_A = 1;
		public const int BONUS_TRANS_IN_B = 2;
		public const int BONUS_FREE_SPINS = 3;


		public const int BONUS_TRANS_OUT_A = 4;
		public const int BONUS_TRANS_OUT_B = 5;

		public const int BONUS_CHANGE_REEL = 6;
		
		
		/// <summary>
		/// The intro steps run from 0 through 5, and LIMBO takes 0, the default value of an int.
		/// </summary>
		public const int STATE_GAME_INTRO_LIMBO         	= 0;
		public const int STATE_GAME_INTRO_APPEAR          	= 1;
		public const int STATE_GAME_INTRO_ACTIVATE         	= 2;
		public const int STATE_GAME_INTRO_WAIT              = 3;
		public const int STATE_GAME_INTRO_CHANGE        	= 4;
		public const int STATE_GAME_INTRO_LEAVE    			= 5;

		/// <summary>
		/// The roving-wild steps reuse 0 through 2, so they overlap the intro values and must not
		/// be compared across groups.
		/// </summary>
		public const int STATE_ROVING_WILDS_LIMBO           = 0;
		public const int STATE_ROVING_WILDS_MOVE 			= 1;

		public const int STATE_ROVING_WILDS_LEAVE        	= 2;

		/// <summary>
		/// The reel-change steps run from 0 through 3 and also start at LIMBO.
		/// </summary>
		public const int STATE_CHANGE_REEL_LIMBO       		= 0;
		public const int STATE_CHANGE_REEL_PLAY_ANIM        = 1;
		public const int STATE_CHANGE_REEL_SWITCH_REEL    	= 2;
		public const int STATE_CHANGE_REEL_LEAVE 			= 3;

		public const int REEL_SET_MAIN_WARM         		= 0;
		public const int REEL_SET_MAIN_COLD         		= 1;
		public const int REEL_SET_FREE_WARM         		= 2;
		public const int REEL_SET_FREE_COLD         		= 3;
		public const int REEL_SET_OVERLAY         			= 4;
		/// <summary>
		/// The last reel-set index is 4, so the count is 4 + 1 = 5, which covers the four main and
		/// free sets plus the overlay.
		/// </summary>
		public const int REEL_SET_COUNT = (4+1);
		
		
		/// <summary>
		/// The symbol indices run from 0 through 15 with no gaps, and BLANK, SPECIAL and BONUS take
		/// the last three.
		/// </summary>
		public const int SYMBOL_A_1                             = 0;
		public const int SYMBOL_A_2                             = 1;
		public const int SYMBOL_A_3                             = 2;
		public const int SYMBOL_A_4                             = 3;
		public const int SYMBOL_B                               = 4;
		public const int SYMBOL_C                               = 5;
		public const int SYMBOL_D                               = 6;
		public const int SYMBOL_E                               = 7;
		public const int SYMBOL_F                               = 8;
		public const int SYMBOL_G                               = 9;
		public const int SYMBOL_H                               = 10;
		public const int SYMBOL_I                               = 11;
		public const int SYMBOL_J                               = 12;
		public const int SYMBOL_BLANK                     		= 13;
		public const int SYMBOL_SPECIAL                        	= 14;
		public const int SYMBOL_BONUS                        	= 15;
		/// <summary>
		/// The last symbol index is 15, so the count is 15 + 1 = 16, enough for an array indexed by
		/// any symbol constant.
		/// </summary>
		public const int SYMBOL_COUNT = (15+1);
		
		/// <summary>
		/// Layer constants are positions inside particular animation assets. They are not a
		/// sequence, and values from different assets cannot be compared.
		/// </summary>
		public const int LAYERS_TransIntro_In_TransIn_In_Attach_TransIn        	= 6;
		public const int LAYERS_TransOutro_Out_TransOutro_Out_ATTACH_TallyFont  = 4;
		
		
		public const int LAYERS_Counter_Down_Counter_Down_Counter  			= 0;
		public const int LAYERS_Counter_Down_Counter_Down_ATTACH_FontRect  	= 1;
		/// <summary>
		/// The counter asset has two layers, 0 and 1, so the count is 2.
		/// </summary>
		public const int LAYERS_Counter_Down_Counter_Down_COUNT  			= 2;
		
		public const int LAYERS_Choose_MJCold_Choose_MJCold_Attach_Choose_AmbientLights  = 1;
		/// <summary>
		/// The reel-symbol layers rise from 12 for Reel5Sym4 to 33 for Reel1Sym1. The two overlay
		/// layers, 23 and 24, sit between Reel3Sym2 and Reel3Sym1, so no simple formula gives an
		/// index from the reel and symbol numbers.
		/// </summary>
		public const int LAYERS_Choose_MJCold_Choose_MJCold_Attach_Reel5Sym4  = 12;
		public const int LAYERS_Choose_MJCold_Choose_MJCold_Attach_Reel5Sym3  = 13;
		public const int LAYERS_Choose_MJCold_Choose_MJCold_Attach_Reel5Sym2  = 14;
		public const int LAYERS_Choose_MJCold_Choose_MJCold_Attach_Reel5Sym1  = 15;
		public const int LAYERS_Choose_MJCold_Choose_MJCold_Attach_Reel4Sym4  = 16;
		public const int LAYERS_Choose_MJCold_Choose_MJCold_Attach_Reel4Sym3  = 17;
		public const int LAYERS_Choose_MJCold_Choose_MJCold_Attach_Reel4Sym2  = 18;
		public const int LAYERS_Choose_MJCold_Choose_MJCold_Attach_Reel4Sym1  = 19;
		public const int LAYERS_Choose_MJCold_Choose_MJCold_Attach_Reel3Sym4  = 20;
		public const int LAYERS_Choose_MJCold_Choose_MJCold_Attach_Reel3Sym3  = 21;
		public const int LAYERS_Choose_MJCold_Choose_MJCold_Attach_Reel3Sym2  = 22;
		public const int LAYERS_Choose_MJCold_Choose_MJCold_Attach_WildOverlay  = 23;
		public const int LAYERS_Choose_MJCold_Choose_MJCold_Attach_WildParticleOverlay  = 24;
		public const int LAYERS_Choose_MJCold_Choose_MJCold_Attach_Reel3Sym1  = 25;
		public const int LAYERS_Choose_MJCold_Choose_MJCold_Attach_Reel2Sym4  = 26;
		public const int LAYERS_Choose_MJCold_Choose_MJCold_Attach_Reel2Sym3  = 27;
		public const int LAYERS_Choose_MJCold_Choose_MJCold_Attach_Reel2Sym2  = 28;
		public const int LAYERS_Choose_MJCold_Choose_MJCold_Attach_Reel2Sym1  = 29;
		public const int LAYERS_Choose_MJCold_Choose_MJCold_Attach_Reel1Sym4  = 30;
		public const int LAYERS_Choose_MJCold_Choose_MJCold_Attach_Reel1Sym3  = 31;
		public const int LAYERS_Choose_MJCold_Choose_MJCold_Attach_Reel1Sym2  = 32;
		public const int LAYERS_Choose_MJCold_Choose_MJCold_Attach_Reel1Sym1  = 33;
		/// <summary>
		/// At 89, this layer lies far past the reel-symbol block, which ends at 33.
		/// </summary>
		public const int LAYERS_Choose_MJCold_Choose_MJCold_Attach_Choose_Ambient  = 89;

		public const int LAYERS_ReelsHot_Level4_ReelsHot_Level4_Logo_Hot  = 38;

		/// <summary>
		/// These three Level4 layers keep the same order as the Level1 ones below, at values 8
		/// higher: 55 against 47.
		/// </summary>
		public const int LAYERS_ReelsHot_Level4_ReelsHot_Level4_Attach_BGAmbient_FireBurstLights = 55;
		public const int LAYERS_ReelsHot_Level4_ReelsHot_Level4_Attach_BGAmbient_FireBurst = 56;
		public const int LAYERS_ReelsHot_Level4_ReelsHot_Level4_Attach_LogoFire_Ambient4 = 57;

		public const int LAYERS_ReelsHot_Level1_ReelsHot_Level1_Attach_BGAmbient_FireBurstLights = 47;
		public const int LAYERS_ReelsHot_Level1_ReelsHot_Level1_Attach_BGAmbient_FireBurst = 48;
		public const int LAYERS_ReelsHot_Level1_ReelsHot_Level1_Attach_LogoFire_Ambient1 = 49;




		//BaseHot_Level4
		public const int LAYERS_BaseHot_Level4_BaseHot_Level4_Attach_BGAmbient_Fire4Lights = 1;
		public const int LAYERS_BaseHot_Level4_BaseHot_Level4_Attach_BGAmbient_FireBurstLights  = 2;
		public const int LAYERS_BaseHot_Level4_BaseHot_Level4_Attach_BGAmbient_Fire4  = 9;

		// FS_BKG
		public const int LAYERS_FS_BKG_FS_BKG_Attach_FS_AmbientLights    = 1;
		public const int LAYERS_FS_BKG_FS_BKG_Attach_FS_Ambient  = 6;




		// Choose_TransIn
		public const int LAYERS_Choose_TransIn_Choose_TransIn_Attach_Choose_AmbientLights  = 1;
		public const int LAYERS_Choose_TransIn_Choose_TransIn_Attach_Choose_Ambient  = 18;

		/// <summary>
		/// The four directions take 0 through 3, so the count is 3 + 1 = 4.
		/// </summary>
		public const int ROAM_DIRECTION_UP                         = 0;
		public const int ROAM_DIRECTION_DOWN                       = 1;
		public const int ROAM_DIRECTION_LEFT                       = 2;
		public const int ROAM_DIRECTION_RIGHT                      = 3;
		public const int ROAM_DIRECTION_COUNT = (3+1);
		
		public const int COORDS_GameScreen                      = 0;
                /// <summary>
                /// The reel coordinate indices run backwards, so Reel n sits at 6 minus n. For
                /// example, Reel2 is at 4 and Reel5 is at 1.
                /// </summary>
                public const int COORDS_Reel5                           = 1;
                public const int COORDS_Reel4                           = 2;
                public const int COORDS_Reel3                           = 3;
                public const int COORDS_Reel2                           = 4;
                public const int COORDS_Reel1                           = 5;
                public const int COORDS_Symbol_Size                     = 6;
                public const int COORDS_ChooseFire_RECT                 = 7;
                public const int COORDS_ChooseIce_RECT                  = 8;
                public const int COORDS_Popup_Warning                   = 9;
                public const int COORDS_BTN_No                          = 10;
                public const int COORDS_BTN_Yes                         = 11;
                /// <summary>
                /// The last coordinate index is 11, so the count is 11 + 1 = 12 entries.
                /// </summary>
                public const int COORDS_COUNT = (11+1);



    }
}
