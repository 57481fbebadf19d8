/*
 * Holds the integer constants for the ZhenChan slot: reel-set ids, grid size, symbol ids, pick
 * prize types, progressive levels, bonus states, coordinate slots and layer indices inside named
 * animations. The class has no state or methods, only const int fields, so C# compiles each value
 * into the code that reads it. Most id groups run upward from 0 and end with a COUNT one past
 * their last member. The layer groups reuse the same numbers from one animation to the next.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ZhenChan
{
	/// <summary>
	/// The class is not static, but with only const members every value is read through the type
	/// name.
	/// </summary>
	public class ZhenChanSlotEnums
	{
		public const int REEL_SET_MAIN		=	0;
		public const int REEL_SET_FREE		=	1;

		/// <summary>
		/// REEL_SET_COUNT equals the two reel sets above it (MAIN 0, FREE 1), so adding a reel set
		/// means raising it.
		/// </summary>
		public const int REEL_SET_COUNT		=	2;

		/// <summary>
		/// Five reels by three visible rows gives a visible window of 15 symbol positions.
		/// </summary>
		public const int NUM_REELS			=	5;
		public const int NUM_ROWS_VISIBLE	=	3;

		/// <summary>
		/// Symbol ids run without gaps from 0 to 19. The plain wild at 0 is followed by its top,
		/// middle and bottom parts at 1 to 3.
		/// </summary>
		public const int SYMBOL_WILD			= 	0;
		public const int SYMBOL_WILD_TOP 		= 	1;
		public const int SYMBOL_WILD_MIDDLE		= 	2;
		public const int SYMBOL_WILD_BOTTOM		= 	3;
		public const int SYMBOL_A_FISHBOY		= 	4;
		public const int SYMBOL_B_INGOT			= 	5;
		public const int SYMBOL_C_LANTERNS		= 	6;
		public const int SYMBOL_D_ORANGES		= 	7;
		public const int SYMBOL_E_ACE			= 	8;
		public const int SYMBOL_F_KING			= 	9;
		public const int SYMBOL_G_QUEEN			= 	10;
		public const int SYMBOL_H_JACK			= 	11;
		public const int SYMBOL_I_TEN			= 	12;
		public const int SYMBOL_J_NINE			= 	13;
		public const int SYMBOL_ENVELOPE_JACK_RIGHT	=   14;
		public const int SYMBOL_ENVELOPE_TEN_RIGHT	=   15;
		public const int SYMBOL_ENVELOPE_NINE_LEFT	=   16;
		public const int SYMBOL_ENVELOPE_NINE_RIGHT	=   17;
		public const int SYMBOL_REVEAL_CLUMP		= 	18;
		public const int SYMBOL_BONUS			= 	19;

		/// <summary>
		/// SYMBOL_COUNT is 20, one past SYMBOL_BONUS at 19, so a symbol added after BONUS must also
		/// raise this count.
		/// </summary>
		public const int SYMBOL_COUNT			=	20;

		/// <summary>
		/// Only one pick prize type is defined, so its count is 1.
		/// </summary>
		public const int PICKEM_PRIZE_TYPE_PROGRESSIVE_LEVEL	= 0;
		public const int PICKEM_PRIZE_TYPE_COUNT				= 1;

		/// <summary>
		/// Progressive levels run from BANK at 0 through MAXI at 4, and PROGRESSIVE_LEVEL_COUNT is
		/// 5.
		/// </summary>
		public const int PROGRESSIVE_LEVEL_BANK 			=   0;
		public const int PROGRESSIVE_LEVEL_MINI 			=   1;
		public const int PROGRESSIVE_LEVEL_MINOR 			=   2;
		public const int PROGRESSIVE_LEVEL_MAJOR			=   3;
		public const int PROGRESSIVE_LEVEL_MAXI 			=   4;
		public const int PROGRESSIVE_LEVEL_COUNT			=   5;

		/// <summary>
		/// Bonus state ids run without gaps from 0 to 9, and BONUS_STATE_COUNT is 10.
		/// </summary>
		public const int BONUS_NUDGE 						=   0;
		public const int BONUS_REVEAL 						=   1;
		public const int BONUS_GONG_PICKEM					=   2;
		public const int BONUS_RED_ENVELOPE					=   3; 
		public const int BONUS_RETRIGGER					=   4; 
		public const int BONUS_TRANS_IN						=   5;     
		public const int BONUS_FREE_SPINS					=   6;
		public const int BONUS_TRANS_OUT					=   7;
		public const int BONUS_TALLY						=   8;
		public const int BONUS_FALLING_WILD					=   9;
		public const int BONUS_STATE_COUNT					=   10;

		/// <summary>
		/// SUBSTATE_INITIAL is the only substate value defined here.
		/// </summary>
		public const int SUBSTATE_INITIAL								=0;

		/// <summary>
		/// Coordinate indices run without gaps from 0 to 33, and COORDS_COUNT is 34.
		/// </summary>
		public const int COORDS_GameWindow					= 0;
		public const int COORDS_Reelframe					= 1;
		/// <summary>
		/// The five reel rectangles map one per reel to NUM_REELS. Reel n is at index 2 + n, so
		/// reel 3 is at COORDS_ReelRect_03, which is 5.
		/// </summary>
		public const int COORDS_ReelRect_00					= 2;
		public const int COORDS_ReelRect_01					= 3;
		public const int COORDS_ReelRect_02					= 4;
		public const int COORDS_ReelRect_03					= 5;
		public const int COORDS_ReelRect_04					= 6;
		public const int COORDS_SYM_Rect						= 7;
		public const int COORDS_Frog_						= 8;

		public const int COORDS_JackPotMeterLEFT			= 9;
		public const int COORDS_JackPotMeterRight			= 10;

		public const int COORDS_FreeGame_Left				= 11;
		public const int COORDS_FreeGame_Right				= 12;

		public const int COORDS_RedEnvelopeTally_Coord		= 13;
		public const int COORDS_FreeGameTally_coord			= 14;

		public const int COORDS_JP_Meter_L					= 15;
		public const int COORDS_JP_Meter_R					= 16;

		/// <summary>
		/// The pick coins come in five groups of C, B, A, numbered 17 to 31. Coin k with letter
		/// offset C=0, B=1, A=2 is at 17 + 3(k-1) + offset. For example, coin 4 A is 17 + 9 + 2 =
		/// 28.
		/// </summary>
		public const int COORDS_COORDS_PickCoin1C			= 17;	
		public const int COORDS_COORDS_PickCoin1B			= 18;
		public const int COORDS_COORDS_PickCoin1A			= 19;
		public const int COORDS_COORDS_PickCoin2C			= 20;
		public const int COORDS_COORDS_PickCoin2B			= 21;
		public const int COORDS_COORDS_PickCoin2A			= 22;
		public const int COORDS_COORDS_PickCoin3C			= 23;
		public const int COORDS_COORDS_PickCoin3B			= 24;
		public const int COORDS_COORDS_PickCoin3A			= 25;
		public const int COORDS_COORDS_PickCoin4C			= 26;
		public const int COORDS_COORDS_PickCoin4B			= 27;
		public const int COORDS_COORDS_PickCoin4A			= 28;
		public const int COORDS_COORDS_PickCoin5C			= 29;
		public const int COORDS_COORDS_PickCoin5B			= 30;
		public const int COORDS_COORDS_PickCoin5A			= 31;

		public const int COORDS_Pick_WinnerTally_Coord		= 32;
		public const int COORDS_Pickem_WinnerTally			= 33;

		public const int COORDS_COUNT						= 34;

		/// <summary>
		/// Red trail indices come in pairs: intro 0 and 1, outro 2 and 3, credit out 4 and 5.
		/// </summary>
		public const int FREE_GAMES_RED_TRAIL_INTRO_ONE		= 0;
		public const int FREE_GAMES_RED_TRAIL_INTRO_TWO		= 1;
		public const int FREE_GAMES_RED_TRAIL_OUTRO_ONE		= 2;
		public const int FREE_GAMES_RED_TRAIL_OUTRO_TWO		= 3;
		public const int FREE_GAMES_RED_TRAIL_CREDIT_OUT_ONE	= 4;
		public const int FREE_GAMES_RED_TRAIL_CREDIT_OUT_TWO	= 5;

		/// <summary>
		/// Neighbouring sparks ranges share a boundary value. INTRO_END and OUTRO_START are both 2,
		/// OUTRO_END and CREDOUT_START are both 4, and credit out spans 4 to 7.
		/// </summary>
		public const int FREE_GAMES_YELLOW_SPARKS_INTRO_START		= 0;
		public const int FREE_GAMES_YELLOW_SPARKS_INTRO_END		= 2;
		public const int FREE_GAMES_YELLOW_SPARKS_OUTRO_START		= 2;
		public const int FREE_GAMES_YELLOW_SPARKS_OUTRO_END		= 4;
		public const int FREE_GAMES_YELLOW_SPARKS_CREDOUT_START	= 4;
		public const int FREE_GAMES_YELLOW_SPARKS_CREDOUT_END		= 7;

		/// <summary>
		/// Layer numbers belong to their own animation, so the same value in different groups does
		/// not clash. Within this intro group the numbers do not follow declaration order: yellow
		/// sparks are 1 and 3, white sparks 2 and 4.
		/// </summary>
		public const int LAYERS_FreeGames_Intro_ATTACH_YellowSparksEFX1		= 1;
		public const int LAYERS_FreeGames_Intro_ATTACH_YellowSparksEFX2		= 3;
		public const int LAYERS_FreeGames_Intro_ATTACH_WhiteSparksEFX1		= 2;
		public const int LAYERS_FreeGames_Intro_ATTACH_WhiteSparksEFX2		= 4;
		public const int LAYERS_FreeGames_Intro_ATTACH_RedTrailEFX1			= 5;
		public const int LAYERS_FreeGames_Intro_ATTACH_RedTrailEFX2			= 6;
		public const int LAYERS_FreeGames_Intro_ATTACH_GreenExplosionEFX1	= 15 ;
		public const int LAYERS_FreeGames_Intro_ATTACH_GreenExplosionEFX2	= 16;

		/// <summary>
		/// Outro layers match the intro layers for sparks and trails (1 to 6), but the outro has a
		/// single explosion at 16 instead of two.
		/// </summary>
		public const int LAYERS_FreeGames_Outro_ATTACH_YellowSparksEFX1			= 1;
		public const int LAYERS_FreeGames_Outro_ATTACH_YellowSparksEFX2			= 3;
		public const int LAYERS_FreeGames_Outro_ATTACH_WhiteSparksEFX1			= 2;
		public const int LAYERS_FreeGames_Outro_ATTACH_WhiteSparksEFX2			= 4;
		public const int LAYERS_FreeGames_Outro_ATTACH_RedTrailEFX1				= 5;
		public const int LAYERS_FreeGames_Outro_ATTACH_RedTrailEFX2				= 6;
		public const int LAYERS_FreeGames_Outro_ATTACH_ButtonExplosionEFX		= 16;

		public const int LAYERS_FreeGames_CreditsIntro_ATTACH_CreditExplosionEFX1	= 1;
		public const int LAYERS_FreeGames_CreditsIntro_ATTACH_CreditExplosionEFX2	= 2;

		/// <summary>
		/// Credits outro layers 6 to 16 are not consecutive within one effect. Yellow sparks sit at
		/// 6, 7, 11 and 12, and the red trails at 8 and 13.
		/// </summary>
		public const int LAYERS_FreeGames_CreditsOutro_ATTACH_YellowSparksEFX1		= 6;
		public const int LAYERS_FreeGames_CreditsOutro_ATTACH_YellowSparksEFX2		= 7;
		public const int LAYERS_FreeGames_CreditsOutro_ATTACH_YellowSparksEFX3		= 11;
		public const int LAYERS_FreeGames_CreditsOutro_ATTACH_YellowSparksEFX4		= 12;
		public const int LAYERS_FreeGames_CreditsOutro_ATTACH_RedTrailEFX1			= 8;
		public const int LAYERS_FreeGames_CreditsOutro_ATTACH_RedTrailEFX2			= 13;
		public const int LAYERS_FreeGames_CreditsOutro_ATTACH_GreenExplosionEFX1	= 15;
		public const int LAYERS_FreeGames_CreditsOutro_ATTACH_GreenExplosionEFX2	= 16;

		/// <summary>
		/// Symbol_B and Symbol_C both use layer 1, which is allowed because they name layers in
		/// different symbol animations.
		/// </summary>
		public const int LAYERS_SymAnim_Symbol_B_ATTACH_Ingot				=	1;
		public const int LAYERS_SymAnim_Symbol_C_ATTACH_Latern				=	1;
		public const int LAYERS_SymAnim_Symbol_D_ATTACH_orange				=	3;
		public const int LAYERS_SymAnim_SymbolFGWild_ATTACH_Wild			=	2;
		public const int LAYERS_SymAnim_SymbolFGWild_ATTACH_Wild_Coin		=	18;	

		/// <summary>
		/// The expanding wild uses three consecutive layers, 14 to 16.
		/// </summary>
		public const int LAYERS_SymAnim_Sym_ExpWild_ATTACH_ExpandingWild_EFX1 = 14;
		public const int LAYERS_SymAnim_Sym_ExpWild_ATTACH_ExpandingWild_EFX2 = 15;
		public const int LAYERS_SymAnim_Sym_ExpWild_ATTACH_ExpandingWild_EFX3 = 16;

		/// <summary>
		/// The red envelope intro constants are split into two blocks but share one animation.
		/// Their values 0 to 5, 15 and 16 never repeat within it.
		/// </summary>
		public const int LAYERS_RedEnvelope_RedPacketIntro_ATTACH_EnvelopeShowerEFX	= 15;
		public const int LAYERS_RedEnvelope_RedPacketIntro_ATTACH_GreenFireworksEFX = 16;

		public const int LAYERS_RedEnvelope_RedPacketOut_ATTACH_EnvelopeOutroEFX	= 7;

		public const int LAYERS_RedEnvelope_RedPacketIntro_ATTACH_RedTrailEFX1		= 4;
		public const int LAYERS_RedEnvelope_RedPacketIntro_ATTACH_RedTrailEFX2		= 5;
		public const int LAYERS_RedEnvelope_RedPacketIntro_ATTACH_YellowSparksEFX1	= 0;
		public const int LAYERS_RedEnvelope_RedPacketIntro_ATTACH_YellowSparksEFX2	= 2;
		public const int LAYERS_RedEnvelope_RedPacketIntro_ATTACH_WhiteSparksEFX1	= 1;
		public const int LAYERS_RedEnvelope_RedPacketIntro_ATTACH_WhiteSparksEFX2	= 3;

		/// <summary>
		/// The transition layers are spread between 1 and 23. Trail start and blast sit next to
		/// each other for each figure: 3 and 4, then 6 and 7.
		/// </summary>
		public const int LAYERS_FuBabies_Transition_ATTACH_FogParticles		= 1;
		public const int LAYERS_FuBabies_Transition_ATTACH_GirltrailStart	= 3;
		public const int LAYERS_FuBabies_Transition_ATTACH_GirltrailBlast	= 4;
		public const int LAYERS_FuBabies_Transition_ATTACH_BoyTrailStart	= 6;
		public const int LAYERS_FuBabies_Transition_ATTACH_BoyTrailBlast	= 7;
		public const int LAYERS_FuBabies_Transition_ATTACH_SwipeParticleA	= 15;
		public const int LAYERS_FuBabies_Transition_ATTACH_SwipeParticleB	= 21;
		public const int LAYERS_FuBabies_Transition_ATTACH_BoyTrail			= 22;
		public const int LAYERS_FuBabies_Transition_ATTACH_Girltrail			= 23;

		/// <summary>
		/// The check-mark layers are spaced three apart (1, 4, 7, 10), running from MAXI down to
		/// MINI.
		/// </summary>
		public const int LAYERS_Pick_ScoreBoard_ATTACH_CheckMarkMaxiAEComp1		= 1;
		public const int LAYERS_Pick_ScoreBoard_ATTACH_CheckMarkMajorAEComp1	= 4;
		public const int LAYERS_Pick_ScoreBoard_ATTACH_CheckMarkMinorAEComp1 	= 7;
		public const int LAYERS_Pick_ScoreBoard_ATTACH_CheckMarkMiniAEComp1 	= 10;

		public const int LAYERS_Pick_WinnerTallyIn_ATTACH_WinnerBlast 			= 4;

		/// <summary>
		/// CoinSpit at 44 is declared before CoinSwallow at 43. Declaration order has no effect on
		/// const values.
		/// </summary>
		public const int LAYERS_BG_FrogCoinSwallow_ATTACH_CoinSpit				= 44;
		public const int LAYERS_BG_FrogCoinSwallow_ATTACH_CoinSwallow			= 43;
	}
}
