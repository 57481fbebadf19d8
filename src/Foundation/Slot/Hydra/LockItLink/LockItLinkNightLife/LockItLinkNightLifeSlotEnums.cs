/*
 * Integer constants shared by the game's code: symbol indices, reel set ids, grid size, bonus and
 * substate codes, layer numbers inside particular animations, and indices into a coordinate table.
 * Groups ending in a _COUNT constant are numbered from 0 with no gaps, so each count is one past
 * the last value and can size an array. The scaling payline renderer compares symbol indices with
 * SYMBOL_CITY and reads the wild and scatter layer constants to reach particle sprites.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkNightLife
{
	/// <summary>
	/// Being const, every value is fixed at compile time and copied into the code that uses it.
	/// </summary>
	public class LockItLinkNightLifeSlotEnums
	{
		// HYDRA SYMBOLS
		public const int SYMBOL_WILD							= 0;
		
		/// <summary>
		/// Symbol indices 1–9 sit between SYMBOL_WILD (0) and SYMBOL_CITY (10);
		/// HydraSymbol.GetIndex() results are compared against these.
		/// </summary>
		public const int SYMBOL_A								= 1;	
		public const int SYMBOL_B								= 2;	
		public const int SYMBOL_C								= 3;	
		public const int SYMBOL_D								= 4;	
		public const int SYMBOL_E								= 5;	
		public const int SYMBOL_F								= 6;		
		public const int SYMBOL_G								= 7;		
		public const int SYMBOL_H								= 8;		
		public const int SYMBOL_I								= 9;
		
		/// <summary>
		/// The renderer gives symbols with this index the scatter overlay animation.
		/// </summary>
		public const int SYMBOL_CITY							= 10;
		public const int SYMBOL_HEART							= 11;
		/// <summary>
		/// Four heart variants, 12–15, follow the plain heart at 11.
		/// </summary>
		public const int SYMBOL_HEART_GRAND					    = 12;	
		public const int SYMBOL_HEART_MAJOR					    = 13;	
		public const int SYMBOL_HEART_MINOR					    = 14;	
		public const int SYMBOL_HEART_MINI					    = 15;	
		/// <summary>
		/// One past the last symbol index: ids run 0–15, giving 16 entries.
		/// </summary>
		public const int SYMBOL_COUNT                           = 16;
		
		// ReelSets
		public const int REEL_SET_MAIN							= 0;
		/// <summary>
		/// Reel set ids run 0–3; REEL_SET_COUNT is 4.
		/// </summary>
		public const int REEL_SET_FREE  						= 1;
		public const int REEL_SET_LOCKIT_SELECTION  			= 2;
		public const int REEL_SET_LOCKIT				  		= 3;
		public const int REEL_SET_COUNT                         = 4;
		
		// Slot Metadata
		public const int NUM_OF_REELS							= 5;	// Number of reels
		/// <summary>
		/// Five reels by three rows gives 15 visible positions.
		/// </summary>
		public const int NUM_OF_ROWS							= 3;	// Number of visible rows on each reel
		public const int MAX_NUM_OF_HEART_IN_LOCKIT             = 5;     
		public const int THREE_BONUS_SYMBOLS					= 3;
	 
		public const int FINAL_FRAME_OF_SPIN_METER_NUMBERS      = 9;
		
		//Lerp Anims
		public const int BONUS_FREESPIN 						= 1;
		/// <summary>
		/// Bonus codes run 1–12 with no gaps; none of the listed codes uses 0.
		/// </summary>
		public const int BONUS_RETRIGGER 						= 2;
		public const int BONUS_LOCKIT 							= 3;
	    public const int BONUS_CHOOSE   						= 4;
        public const int BONUS_LOCKIT_TALLY						= 5;
		public const int BONUS_LOCKIT_GUARANTEE_SPIN			= 6;
		public const int BONUS_LOCKIT_LINKING					= 7;
		public const int BONUS_LOCKIT_TRANSIN_FROM_GUARANTEE	= 8;
		public const int BONUS_LOCKIT_GUARANTEE_UPDATE_CREDIT	= 9;
		public const int BONUS_LOCKIT_DELAY						= 10;
		public const int BONUS_MAJOR_JACKPOT					= 11;
		public const int BONUS_GRAND_JACKPOT					= 12;
		
		/// <summary>
		/// Substate values keep counting across the choose, lock-it, guarantee, tally and
		/// update-credit groups (0–15), so no two substates share a value.
		/// </summary>
		public const int SUBSTATE_CHOOSE_COUNTUP				= 0;
		public const int SUBSTATE_CHOOSE_TRANSIN				= 1;
		public const int SUBSTATE_CHOOSE_WAIT_SELECTION         = 2;
		public const int SUBSTATE_CHOOSE_TRANSOUT				= 3;
		public const int SUBSTATE_CHOOSE_FINISHED               = 4;
		
		public const int SUBSTATE_LOCKIT_INITIAL_CLUPMING       = 5;
		public const int SUBSTATE_LOCKIT_UPDATE					= 6;
		                                                        
		public const int SUBSTATE_GUARANTEE_SPINNING            = 7;
		public const int SUBSTATE_GUARANTEE_WAITFORBOUNCE       = 8;
		                                                      
		public const int SUBSTATE_TALLY_FULL_HEART_PAY          = 9;
		public const int SUBSTATE_TALLY_SMALL_TALLY_UPDATE      = 10;
		public const int SUBSTATE_TALLY_WAIT_TO_START_COUNT_UP  = 11;
		public const int SUBSTATE_TALLY_COUNTING_UP				= 12;
		public const int SUBSTATE_TALLY_TRANSOUT				= 13;
				
		public const int SUBSTATE_LOCKIT_UPDATECREDIT_DELAY     = 14;
		public const int SUBSTATE_LOCKIT_UPDATECREDIT_EXIT      = 15;
		
		// ANIM LAYERS
		
		public const int LAYERS_Sym_Anims_Sym_Wild_ATTACH_SymbolSWildEFX            = 9;
		/// <summary>
		/// The renderer's CreatePayline reads these two layers of each wild composition to kill the
		/// particles that SetWildSymbolAnimation attached there.
		/// </summary>
		public const int LAYERS_Sym_Anims_Sym_Wild_ATTACH_SymbolSWildstaticEFX      = 10;
		/// <summary>
		/// Read the same way for the scatter composition's single particle layer.
		/// </summary>
		public const int LAYERS_SYM_Scatter_ATTACH_SymbolScatterEFX                 = 5;
		
		public const int LAYERS_Sym_SymHeartGoldStatic_Attach_HeartBanner           = 1;
		
		/// <summary>
		/// Each layer number indexes into one composition, so equal values in different groups (19
		/// here and for both banners) do not conflict.
		/// </summary>
		public const int LAYERS_PickEm_PickEm_ATTACH_PickEm_SelectBkgEFX            = 19;
		public const int LAYERS_PickEm_PickEm_ATTACH_PickEm_SelectFeatureEFX        = 32;
		
		public const int LAYERS_Banners_GrandLoop_Attach_BannerEFX                  = 19;
		public const int LAYERS_Banners_MajorLoop_Attach_BannerEFX                  = 19;
		
		public const int LAYERS_FS_Multiplier_Intro_Attach_Multiplier_Text          = 2;
		public const int LAYERS_FS_Multiplier_Loop_Attach_Multiplier_Text           = 4;
		
		/// <summary>
		/// HeartPulse uses layers 0–3 for its four attachments.
		/// </summary>
		public const int LAYERS_Sym_HeartPulse_Attach_HeartSym                      = 0;
		public const int LAYERS_Sym_HeartPulse_Attach_HeartInside                   = 1;
		public const int LAYERS_Sym_HeartPulse_Attach_HeartInsideAdditive           = 2;
		public const int LAYERS_Sym_HeartPulse_Attach_HeartFontRect                 = 3;
		
		public const int LAYERS_Sym_RedHeartIntro_Attach_HeartFontRect              = 9;
		
		public const int LAYERS_Sym_GoldHeartIntro_Attach_HeartBanner               = 2;
		
		public const int LAYERS_Sym_HeartLand_Attach_HeartLandEFX                   = 2;
		
		public const int LAYERS_LI_Transition_Attach_LITransEFX                     = 129;

		/// <summary>
		/// Spin-meter intro layers run 2–7: the five small meters in order, then the effect layer.
		/// </summary>
		public const int LAYERS_Current_GamesRemain_Intro_Attach_SpinMeterOneSmal   = 2;
		public const int LAYERS_Current_GamesRemain_Intro_Attach_SpinMeterTwoSmall  = 3;
		public const int LAYERS_Current_GamesRemain_Intro_Attach_SpinMeterThreeSmall= 4;
		public const int LAYERS_Current_GamesRemain_Intro_Attach_SpinMeterFourSmall = 5;
		public const int LAYERS_Current_GamesRemain_Intro_Attach_SpinMeterFiveSmall = 6;
		public const int LAYERS_Current_GamesRemain_Intro_Attach_SpinMeterEFX       = 7;
		
		// COORDS
		public const int COORDS_GameScreenWindow 								= 0;
		/// <summary>
		/// Coordinate table indices run 0–53 with no gaps.
		/// </summary>
		public const int COORDS_Helpscreen 										= 1;	// The location of the Help screen reference art
		/// <summary>
		/// Reel rects are numbered in reverse: ReelN sits at 7 − N, so Reel03 is 4 and Reel01 is 6.
		/// </summary>
		public const int COORDS_Reel05											= 2;   
		public const int COORDS_Reel04									        = 3;   
		public const int COORDS_Reel03											= 4;   
		public const int COORDS_Reel02					    					= 5;   
		public const int COORDS_Reel01											= 6;
		public const int COORDS_CenterRect										= 7;
		/// <summary>
		/// Same reverse order: CurrentFGRectN sits at 13 − N, so CurrentFGRect01 is 12.
		/// </summary>
		public const int COORDS_CurrentFGRect05 								= 8;
		public const int COORDS_CurrentFGRect04 								= 9;
		public const int COORDS_CurrentFGRect03 								= 10;
		public const int COORDS_CurrentFGRect02 								= 11;
		public const int COORDS_CurrentFGRect01 								= 12;
		/// <summary>
		/// ShadowBkgRectN sits at 18 − N, so ShadowBkgRect05 is 13.
		/// </summary>
		public const int COORDS_ShadowBkgRect05 								= 13;
		public const int COORDS_ShadowBkgRect04 								= 14;
		public const int COORDS_ShadowBkgRect03 								= 15;
		public const int COORDS_ShadowBkgRect02 								= 16;
		public const int COORDS_ShadowBkgRect01 								= 17;
		/// <summary>
		/// Spins-remain rects run from five down to one at 18–22, so the rect for N spins sits at
		/// 23 − N.
		/// </summary>
		public const int COORDS_FiveSpinsRemainRect 							= 18;
		public const int COORDS_FourSpinsRemainRect 							= 19;
		public const int COORDS_ThreeSpinsRemainRect 							= 20;
		public const int COORDS_TwoSpinsRemainRect 								= 21;
		public const int COORDS_OneSpinsRemainRect 								= 22;
		/// <summary>
		/// ShadowOverlayRectN sits at 28 − N, so ShadowOverlayRect01 is 27.
		/// </summary>
		public const int COORDS_ShadowOverlayRect05 							= 23;
		public const int COORDS_ShadowOverlayRect04 							= 24;
		public const int COORDS_ShadowOverlayRect03 							= 25;
		public const int COORDS_ShadowOverlayRect02 							= 26;
		public const int COORDS_ShadowOverlayRect01 							= 27;
		public const int COORDS_SampleSymbolSize								= 28;
		public const int COORDS_FSTransitionClipRect							= 29;
		public const int COORDS_PickRect02										= 30;
		public const int COORDS_PickRect01										= 31;
		/// <summary>
		/// Heart background rects count upward: LIHeartBkgN sits at 31 + N, so LIHeartBkg15 is 46.
		/// </summary>
		public const int COORDS_LIHeartBkg1										= 32;
		public const int COORDS_LIHeartBkg2										= 33;
		public const int COORDS_LIHeartBkg3										= 34;
		public const int COORDS_LIHeartBkg4										= 35;
		public const int COORDS_LIHeartBkg5										= 36;
		public const int COORDS_LIHeartBkg6										= 37;
		public const int COORDS_LIHeartBkg7										= 38;
		public const int COORDS_LIHeartBkg8										= 39;
		public const int COORDS_LIHeartBkg9										= 40;
		public const int COORDS_LIHeartBkg10									= 41;
		public const int COORDS_LIHeartBkg11									= 42;
		public const int COORDS_LIHeartBkg12									= 43;
		public const int COORDS_LIHeartBkg13									= 44;
		public const int COORDS_LIHeartBkg14									= 45;
		public const int COORDS_LIHeartBkg15									= 46;
		public const int COORDS_FSMultiplier									= 47;
		public const int COORDS_LITallyFontRect									= 48;
		public const int COORDS_TallyBigWinFontRect								= 49;
		public const int COORDS_BannerFontRect									= 50;
		public const int COORDS_LITallySmallFontRect							= 51;		
		public const int COORDS_HeartFontRect									= 52;		
		public const int COORDS_LITallySmall									= 53;		
		/// <summary>
		/// One past the last coordinate index, so a 54-entry table covers 0–53.
		/// </summary>
		public const int COORDS_COUNT 											= 54;
	}
}
