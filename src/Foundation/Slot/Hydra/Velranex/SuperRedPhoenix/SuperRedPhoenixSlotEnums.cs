namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.SuperRedPhoenix
{
	using Unity.IL2CPP.CompilerServices;
	
	using UnityEngine;

	/// <summary>
	/// Super red phoenix slot enums.
	/// </summary>
	[Il2CppSetOption(Option.DivideByZeroChecks, false)] [Il2CppSetOption(Option.NullChecks, false)] [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class SuperRedPhoenixSlotEnums : MonoBehaviour
	{
		//SYMBOLS
		public const int SYMBOL_WILD			= 0;
		public const int SYMBOL_OB_TOP			= 1;
		public const int SYMBOL_OB_MID_HIGH		= 2;
		public const int SYMBOL_OB_MID_LOW		= 3;
		public const int SYMBOL_OB_BOT			= 4;
		public const int SYMBOL_A				= 5;
		public const int SYMBOL_B				= 6;
		public const int SYMBOL_C				= 7;
		public const int SYMBOL_D				= 8;
		public const int SYMBOL_E				= 9;
		public const int SYMBOL_F				= 10;
		public const int SYMBOL_G				= 11;
		public const int SYMBOL_H				= 12;
		public const int SYMBOL_I				= 13;
		public const int SYMBOL_J				= 14;
		public const int SYMBOL_BONUS			= 15;
		/// <summary>
		/// ENV_QUEEN_R to ENV_TEN_L must stay consecutive; the math model treats this range as
		/// progressive symbols.
		/// </summary>
		public const int SYMBOL_ENV_QUEEN_R		= 16;
		public const int SYMBOL_ENV_JACK_R		= 17;
		public const int SYMBOL_ENV_TEN_R		= 18;
		public const int SYMBOL_ENV_TEN_L		= 19;
		public const int SYMBOL_BONUS_WILD		= 20;
		public const int SYMBOL_ENV_L_WILD		= 21;
		public const int SYMBOL_ENV_R_WILD		= 22;
		/// <summary>
		/// Count of symbol values, one more than the highest.
		/// </summary>
		public const int SYMBOL_Count			= 23;
		
		//COORDS
		public const int COORDS_BackgroundCoord			= 0;	// Full Screen Background Image
		public const int COORDS_ReelFrame				= 1; 	// Full Reel Frame
		public const int COORDS_Reel_01					= 2;	// Reel number 1 area  (Pos, Size)
		public const int COORDS_Reel_02					= 3;	// Reel number 2 area  (Pos, Size)
		public const int COORDS_Reel_03					= 4;	// Reel number 3 area  (Pos, Size)
		public const int COORDS_Reel_04					= 5;	// Reel number 4 area  (Pos, Size)
		public const int COORDS_Reel_05					= 6;	// Reel number 5 area  (Pos, Size)
		public const int COORDS_SampleSymbol			= 7;	// Base Reel symbol size
		public const int COORDS_PickUmGreen_ClickRect	= 8;	// Size and location of Pick Um Green Click Rect
		public const int COORDS_PickUmBlue_ClickRect	= 9;	// Size and location of Pick Um Blue Click Rect
		public const int COORDS_PickUmPurple_ClickRect	= 10;	// Size and location of Pick Um Purple Click Rect
		public const int COORDS_PickUmYellow_ClickRect	= 11;	// Size and location of Pick Um Yellow Click Rect
		public const int COORDS_JackpotFontRect			= 12;
		public const int COORDS_CreditsWonFontRect		= 13;	//(Middle of Payline Celebration)
		public const int COORDS_BaseInfoTextRight		= 14;	//(Base Game Info Text Right column, determined by ttf)
		public const int COORDS_BaseInfoTextLeft		= 15;	//(Base Game Info Text Left column, Determined by ttf)
		public const int COORDS_FSInfoTextLeft			= 16;	//(FS Info Text Left column, determined by ttf)
		public const int COORDS_FSInfoTextRight			= 17;	//(FS Info Text Right column, determined by ttf)
		public const int COORDS_FS_InfoText_MultiplierRect = 18; //(FS Multiplier Text Rect)
		
		/// <summary>
		/// One more than the last coordinate index; new coordinates go before it and this must be
		/// raised to match.
		/// </summary>
		public const int COORDS_COUNT					= 19;
		/// <summary>
		/// Matches the index order of the math model's reel set names, "Main" then "Free".
		/// </summary>
		public const int REELSET_Base					= 0;
		public const int REELSET_FreeSpins				= 1;
		/// <summary>
		/// Must match REEL_COUNT and VISIBLE_ROW_COUNT in the math model, which keeps its own
		/// copies.
		/// </summary>
		public const int REELS_Count					= 5;
		public const int ROWS_Count						= 4;
		
		//BONUSES / SUB-STATES =============================
		public const int BONUS_ExpandingWilds			= 100;
		public const int BONUS_FS_Pick					= 101;
		public const int BONUS_FS_Spins					= 102;
		public const int BONUS_FS_WAIT					= 103;
		public const int BONUS_RETRIGGER				= 104;
		public const int BONUS_TRANS_OUT				= 105;
		public const int BONUS_TRANS_OUT_WAIT			= 106;
		public const int BONUS_RED_ENVELOPE				= 107;
		
		public const int SUBSTATE_INVALID				= -1;
		public const int SUBSTATE_INTRO					= 1;
		public const int SUBSTATE_SETUP					= 2;
		public const int SUBSTATE_WAIT_FOR_PICK			= 3;
		public const int SUBSTATE_END_GAME				= 4;
		
		public const int	LAYERS_SymbolAnimations_WildSymbol_ATTACH_WildSymbolParticleEFX 	= 15;
		public const int	LAYERS_SymbolAnimations_WildPaylineAnimation_ATTACH_WildSparksAnimEFX= 3;
		public const int	LAYERS_CelebrationAnimations_JackpotAnimation_ATTACH_FollowFlameEFX_1= 0;
		public const int	LAYERS_CelebrationAnimations_JackpotAnimation_ATTACH_FollowFlameEFX_2= 1;
		public const int	LAYERS_CelebrationAnimations_JackpotAnimation_ATTACH_RedRainEFX		= 8;
		public const int	LAYERS_CelebrationAnimations_JackpotAnimation_ATTACH_FireWorksSplashEFX= 10;
		public const int	LAYERS_CelebrationAnimations_JackpotAnimation_ATTACH_FireWorksEFX 	= 12;
		
		//CONFIG
		public const int NUMBER_OF_SYMBOLS_TO_TRIGGER_FREE_SPINS					= 3;
		/// <summary>
		/// Kept apart from the scatter pay index in the math model, which is 2 for a separate
		/// reason.
		/// </summary>
		public const int NUMBER_OF_RED_ENVELOPES_TO_TRIGGER							= 2;
		
		public const int BASE_REEL 													= 0;
		public const int FREE_SPINS_REEL 											= 1;
		public const int BASE_BACKGROUND											= 2;
		
		/// <summary>
		/// The order here differs from the click rect coordinates, where green comes before blue.
		/// </summary>
		public const int PICKUM_BLUE												= 0;
		public const int PICKUM_GREEN												= 1;
		public const int PICKUM_PURPLE												= 2;
		public const int PICKUM_YELLOW												= 3;
		public const int PICKUM_STILL												= 4;
		/// <summary>
		/// Includes PICKUM_STILL, so it is one more than the four colored picks.
		/// </summary>
		public const int PICKUM_COUNT												= 5;
		
		public const int TALLY_ENTER												= 0;
		public const int TALLY_STAY													= 1;
		public const int TALLY_EXIT													= 2;
		public const int TALLY_COUNT												= 3;
	}
}
