/*
 * Shared constants for the game: symbol ids, indexes into the coordinate array, bonus and wheel
 * state ids, reel-set ids and grid size, animation layer indexes, prize types and timing values.
 * Several groups are meant to be read together. The prize ids pair with CHEAT_TEXT and with the
 * prize types the math model sets. The twenty wedge layers pair with NUM_OF_WHEEL_ATTACH_LAYERS
 * and the model's twenty wedges. The reel-set order matches the keys the model registers.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.FennoRix
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class FennoRixSlotEnums
	{
		/// <summary>
		/// Entry i labels prize type i, so Cash, Bonus and Ring of Fire line up with PRIZE_CASH,
		/// PRIZE_BONUS and PRIZE_RINGOFFIRE; the three entries must stay in step with PRIZE_COUNT.
		/// </summary>
		public static readonly string[] CHEAT_TEXT = new string[] {"Cash", "Bonus", "Ring of Fire"};

		/*------------------------------------------------------------------------------*/
		/* Symbols 	
        /* Enumerates the symbols and the order that they appear on the reel strips 
        /* and in the paytable
        /*------------------------------------------------------------------------------*/
		public const int SYMBOL_WILD = 0;
		/// <summary>
		/// Symbol ids run without gaps from 0, so each one can index per-symbol arrays sized by
		/// SYMBOL_COUNT.
		/// </summary>
		public const int SYMBOL_A1 = 1;
		public const int SYMBOL_A2 = 2;
		public const int SYMBOL_B = 3;
		public const int SYMBOL_C = 4;
		public const int SYMBOL_D = 5;
		public const int SYMBOL_E = 6;
		public const int SYMBOL_F = 7;
		public const int SYMBOL_G = 8;
		public const int SYMBOL_H = 9;
		public const int SYMBOL_I = 10;
		public const int SYMBOL_J = 11;
		public const int SYMBOL_WILD_AMP = 12;
		public const int SYMBOL_BONUS = 13;
		/// <summary>
		/// One past the highest id (SYMBOL_BONUS is 13), so adding a symbol means raising this
		/// count as well.
		/// </summary>
		public const int SYMBOL_COUNT = 14;

		/*------------------------------------------------------------------------------*/
		/* GAMEOBJECT COORDS; used as indexes into the gObjCoords array */
		public const int COORDS_Background = 0;
		/// <summary>
		/// Reels are numbered in reverse here, from Reel5 at 3 down to Reel1 at 7, so reel n sits
		/// at index 8 - n; for example, reel 2 gives 6.
		/// </summary>
		public const int COORDS_CenterScreen = 1;
		public const int COORDS_GameScreen = 2;
		public const int COORDS_Reel5 = 3;
		public const int COORDS_Reel4 = 4;
		public const int COORDS_Reel3 = 5;
		public const int COORDS_Reel2 = 6;
		public const int COORDS_Reel1 = 7;
		public const int COORDS_SymbolSize = 8;
		public const int COORDS_HelpPages = 9;
		public const int COORDS_WheelBaseEndPos = 10;
		public const int COORDS_WheelEndPos = 11;
		public const int COORDS_WheelIndicatorEndPos = 12;
		public const int COORDS_Wheel_CenterEndPos = 13;
		public const int COORDS_Wheel_Land_Pos = 14;
		public const int COORDS_WheelBaseStartPos = 15;
		public const int COORDS_WheelStartPos = 16;
		public const int COORDS_WheelIndicatorStartPos = 17;
		public const int COORDS_Wheel_CenterStartPos = 18;
		public const int COORDS_WheelTallyFontRect = 19;
		public const int COORDS_TallyFontRect = 20;
		public const int COORDS_CBW_ClickRect_Yes = 21;
		public const int COORDS_CBW_ClickRect_No = 22;
		/// <summary>
		/// Size of the coordinate array, one past COORDS_CBW_ClickRect_No at 22.
		/// </summary>
		public const int COORDS_COUNT = 23;

		/*------------------------------------------------------------------------------*/
		/* BONUS IDs; used to tell which bonus game state we are in */
		public const int BONUS_ID_GENERATEWILDS = 0;
		/// <summary>
		/// Bonus ids run without gaps from 0 to 6; unlike the other groups, there is no count
		/// constant for them.
		/// </summary>
		public const int BONUS_ID_SETWILDS = 1;
		public const int BONUS_ID_TRANSIN = 2;
		public const int BONUS_ID_WHEEL = 3;
		public const int BONUS_ID_FREESPINS = 4;
		public const int BONUS_ID_TRANSOUT = 5;
		public const int BONUS_ID_TRANSOUT_DELAY = 6;

		/*------------------------------------------------------------------------------*/
		/* Dimensions of the Reels */
		public const int REEL_SET_MAIN = 0;
		/// <summary>
		/// Reel-set ids follow the order in which the math model adds its Main and Free reel
		/// probability keys.
		/// </summary>
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_COUNT = 2;
		
		/// <summary>
		/// Five reels by four rows; the five also matches the vector length the math model uses
		/// when choosing full-reel wild reels.
		/// </summary>
		public const int REEL_COUNT = 5;
		public const int ROW_COUNT = 4;

		/*------------------------------------------------------------------------------*/
		/* 
        /*  Nicely formated text labels that correspond to the indexes of the Animation 
        /*  layers of each level.  If we ever need to access these layers programmatically, 
        /*  the anim layer assets will be prepended with the hash constant and the level
        /*  
        /*  Alternatively, all parts of the level can be manipulated using provided name
        /*
        /*------------------------------------------------------------------------------*/

		// IntroMovie_08_IntroMovie_Attach_BG_Bkg
		public const int LAYERS_IntroMovie_08_IntroMovie_Attach_BG_Bkg = 0;
		//IntroMovie_08_IntroMovie_ATTACH_IntroMovie_Logo_ParticlesEFX
		public const int LAYERS_IntroMovie_08_IntroMovie_ATTACH_IntroMovie_Logo_ParticlesEFX = 13;

		//FG_SYM_FullReelWild_Pay_ATTACH_ORF_FullReelWild_PayEFX
		public const int LAYERS_FG_SYM_FullReelWild_Pay_ATTACH_ORF_FullReelWild_PayEFX = 1;

		// Wheel_Tally_PopUp_01_Wheel_Tally_PopUp_Attach_WheelTallyFontRect
		public const int LAYERS_Wheel_Tally_PopUp_01_Wheel_Tally_PopUp_Attach_WheelTallyFontRect = 13;

		// Wheel_Wheel_ATTACH_Wheel_Wedge1
		public const int LAYERS_Wheel_Wheel_ATTACH_Wheel_Wedge1 = 5;
		// Wheel_Wheel_ATTACH_Wheel_Wedge2
		public const int LAYERS_Wheel_Wheel_ATTACH_Wheel_Wedge2 = 6;
		// Wheel_Wheel_ATTACH_Wheel_Wedge3
		public const int LAYERS_Wheel_Wheel_ATTACH_Wheel_Wedge3 = 7;
		// Wheel_Wheel_ATTACH_Wheel_Wedge4
		public const int LAYERS_Wheel_Wheel_ATTACH_Wheel_Wedge4 = 8;
		// Wheel_Wheel_ATTACH_Wheel_Wedge5
		public const int LAYERS_Wheel_Wheel_ATTACH_Wheel_Wedge5 = 9;
		// Wheel_Wheel_ATTACH_Wheel_Wedge6
		public const int LAYERS_Wheel_Wheel_ATTACH_Wheel_Wedge6 = 10;
		// Wheel_Wheel_ATTACH_Wheel_Wedge7
		public const int LAYERS_Wheel_Wheel_ATTACH_Wheel_Wedge7 = 11;
		// Wheel_Wheel_ATTACH_Wheel_Wedge8
		public const int LAYERS_Wheel_Wheel_ATTACH_Wheel_Wedge8 = 12;
		// Wheel_Wheel_ATTACH_Wheel_Wedge9
		public const int LAYERS_Wheel_Wheel_ATTACH_Wheel_Wedge9 = 13;
		// Wheel_Wheel_ATTACH_Wheel_Wedge10
		public const int LAYERS_Wheel_Wheel_ATTACH_Wheel_Wedge10 = 14;
		// Wheel_Wheel_ATTACH_Wheel_Wedge11
		public const int LAYERS_Wheel_Wheel_ATTACH_Wheel_Wedge11 = 15;
		// Wheel_Wheel_ATTACH_Wheel_Wedge12
		public const int LAYERS_Wheel_Wheel_ATTACH_Wheel_Wedge12 = 16;
		// Wheel_Wheel_ATTACH_Wheel_Wedge13
		public const int LAYERS_Wheel_Wheel_ATTACH_Wheel_Wedge13 = 17;
		// Wheel_Wheel_ATTACH_Wheel_Wedge14
		public const int LAYERS_Wheel_Wheel_ATTACH_Wheel_Wedge14 = 18;
		// Wheel_Wheel_ATTACH_Wheel_Wedge15
		public const int LAYERS_Wheel_Wheel_ATTACH_Wheel_Wedge15 = 19;
		// Wheel_Wheel_ATTACH_Wheel_Wedge16
		public const int LAYERS_Wheel_Wheel_ATTACH_Wheel_Wedge16 = 20;
		// Wheel_Wheel_ATTACH_Wheel_Wedge17
		public const int LAYERS_Wheel_Wheel_ATTACH_Wheel_Wedge17 = 21;
		// Wheel_Wheel_ATTACH_Wheel_Wedge18
		public const int LAYERS_Wheel_Wheel_ATTACH_Wheel_Wedge18 = 22;
		// Wheel_Wheel_ATTACH_Wheel_Wedge19
		public const int LAYERS_Wheel_Wheel_ATTACH_Wheel_Wedge19 = 23;
		// Wheel_Wheel_ATTACH_Wheel_Wedge20
		public const int LAYERS_Wheel_Wheel_ATTACH_Wheel_Wedge20 = 24;

		/// <summary>
		/// The wedge layers above run without gaps from 5 to 24, so wedge n is layer n + 4 (wedge 1
		/// is 5, wedge 20 is 24). This count equals the model's twenty wheel wedges. Layer indexes
		/// belong to each animation, so repeated values such as 13 in the intro, tally and wheel
		/// groups do not clash.
		/// </summary>
		public const int NUM_OF_WHEEL_ATTACH_LAYERS = 20;

		//FG1_WheelOfFireRim_CashPrize
		public const int LAYERS_FG1_WheelOfFireRim_CashPrize = 3;
		// FG1_WheelOfFireRim_FreeSpins
		public const int LAYERS_FG1_WheelOfFireRim_FreeSpins = 4;
		// FG1_WheelOfFireRim_RingOfFire
		public const int LAYERS_FG1_WheelOfFireRim_RingOfFire = 5;

		//Wheel_Wedge_Attach_WheelWedge
		public const int LAYERS_Wheel_Wedge_Attach_WheelWedge = 0;

		//Wheel_Wedge_Attach_WheelCreditFontRect
		public const int LAYERS_Wheel_Wedge_Attach_WheelCreditFontRect = 1;

		//Wheel_Wedge_Attach_WheelWedge_02
		public const int LAYERS_Wheel_Wedge_Attach_WheelWedge_02 = 2;

		// FGTrans_Intro_ATTACH_TransEFX
		public const int LAYERS_FGTrans_Intro_ATTACH_TransEFX = 8;
		//FGTrans_Intro_Attach_FSAwardedFontRect
		public const int LAYERS_FGTrans_Intro_Attach_FSAwardedFontRect = 22;

	 	//FGTrans_Outro_ATTACH_TransEFX
		public const int LAYERS_FGTrans_Outro_ATTACH_TransEFX = 8;
		//FGTrans_Outro_Attach_TallyFontRect
		public const int LAYERS_FGTrans_Outro_Attach_TallyFontRect = 18;

		// ORF_MergeAnim_ATTACH_ORF_MergeAnim02EFX
		public const int LAYERS_ORF_MergeAnim_ATTACH_ORF_MergeAnim02EFX = 1;
		// ORF_MergeAnim_ATTACH_ORF_MergeAnim01EFX
		public const int LAYERS_ORF_MergeAnim_ATTACH_ORF_MergeAnim01EFX = 7;

		// ORF_Wild_Ambient_ATTACH_ORF_Wild_Ambient
		public const int LAYERS_ORF_Wild_Ambient_ATTACH_ORF_Wild_Ambient = 1;
		// ORF_Wild_Ambient_ATTACH_ORF_MergeAnim01
		public const int LAYERS_ORF_Wild_Ambient_ATTACH_ORF_MergeAnim01 = 3;


		//Sym_Bonus_Trigger_ATTACH_SymBonusTriggerEFX
		public const int LAYERS_Sym_Bonus_Trigger_ATTACH_SymBonusTriggerEFX = 5;

		//Sym_A_ATTACH_SymAEFX
		public const int LAYERS_Sym_A_ATTACH_SymAEFX = 1;

		//Sym_Wild_ATTACH_SymWILDEFX
		public const int LAYERS_Sym_Wild_ATTACH_SymWILDEFX = 3;

		// Wheel of Fire prizes
		public const int PRIZE_NONE = -1;
		
		/// <summary>
		/// These match the iPrizeType values set by the model's SetNextPrize: positive wedges give
		/// cash, -1 gives ring of fire, and other values give bonus. PRIZE_NONE matches the model's
		/// starting value of -1.
		/// </summary>
		public const int PRIZE_CASH = 0;
		public const int PRIZE_BONUS = 1;
		public const int PRIZE_RINGOFFIRE = 2;
		public const int PRIZE_COUNT = 3;

		// bonus game state constants
		public const int INITIAL_STATE = 0;
		/// <summary>
		/// Wheel states follow INITIAL_STATE without gaps up to STATE_WHEEL_TRANSOUT at 5.
		/// </summary>
		public const int STATE_WHEEL_PRESPIN = 1;
		public const int STATE_WHEEL_SPINNING = 2;
		public const int STATE_WHEEL_POSTSPIN = 3;
		public const int STATE_WHEEL_TALLY = 4;
		public const int STATE_WHEEL_TRANSOUT = 5;

		/// <summary>
		/// This value sits after the main wheel sequence at 6; any new wheel state must take a
		/// value that does not repeat it.
		/// </summary>
		public const int STATE_WHEEL_FSTRANSOUT = 6;

		// transition state stuff
		public const int STATE_TRANS_FADINGIN = 1;
		/// <summary>
		/// Transition states start at 1 and give no name to 0, whose only named value in this class
		/// is INITIAL_STATE.
		/// </summary>
		public const int STATE_TRANS_USERINPUT = 2;
		public const int STATE_TRANS_FADINGOUT = 3;

		// more wheel constants
		public const float DURATION_WHEEL_MOVEMENT = 730f;
		/// <summary>
		/// Timing values are floats, unlike the int ids above, so they take part in float
		/// arithmetic without a cast.
		/// </summary>
		public const float DURATION_FULL_REEL_WILD_MOVEMENT = 2000f;
		public const float Duration_WHEEL_WEDGE_SELECTION_DELAY = 2000f;

		/// <summary>
		/// Used as a default length for sound fades, alongside the longer wheel and wild timings
		/// above.
		/// </summary>
		public const float DEFAULT_SOUND_FADE_DURATION = 150f;

		// bounce 'constants'
		public const float BOUNCE_TIME = 350f;

		public const int POOL_SIZE_SYMBOL_A = 10;

		public const float AMP_WILD_FADE_DURATION = 250f;
	}
}
