/*
 * Holds the numeric IDs and tables that describe one slot game's layout: reel sets, symbols, game
 * and bonus modes, timing values, screen-coordinate slots and animation layers. Plain constants
 * name single indices. The static arrays combine them into lookup tables, so one index picks a
 * whole group of reel sets or reel rectangles. The static arrays read other static arrays, so they
 * depend on their order in the file.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AztecDawn
{
	//
	// Enums
	//
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public partial class AztecDawnSlotEnums
	{

#pragma warning disable 1591
		public const int		FEATURE_BET					= 50;
		public const int		PAYLINE_COUNT				= 30;


		public static readonly int[] REEL_SETS_MAIN = new int[1] { 0 };
		/// <summary>
		/// Holds the four visual reel-set IDs used in free games. They match REEL_SET_FREE_0
		/// through REEL_SET_FREE_MID below.
		/// </summary>
		public static readonly int[] REEL_SETS_FREE = new int[4]  { 1, 2, 3, 4 };
		/// <summary>
		/// Lists only free visual sets 0, 1 and 2 (IDs 1 to 3). It leaves out REEL_SET_FREE_MID
		/// (4).
		/// </summary>
		public static readonly int[] REEL_SET_PAYLINE_ORDER = new int[3] { 1, 2, 3 };

		/// <summary>
		/// Visual reel-set IDs. They index iReelRects, so their count must equal
		/// REEL_SET_VISUAL_COUNT (5) and the length of iReelRects.
		/// </summary>
		public const int		REEL_SET_BASE				= 0;
		public const int		REEL_SET_FREE_0				= 1;
		public const int		REEL_SET_FREE_1				= 2;
		public const int		REEL_SET_FREE_2				= 3;
		public const int		REEL_SET_FREE_MID			= 4;
		public const int		REEL_SET_VISUAL_COUNT		= 5;

		/// <summary>
		/// The mode index for REEL_SETS, kept apart from the visual IDs above. For example,
		/// REEL_SETS[REEL_SET_FREE] gives {1, 2, 3, 4}.
		/// </summary>
		public const int		REEL_SET_MAIN				= 0;
		public const int		REEL_SET_FREE				= 1;
		public const int		REEL_SET_COUNT				= 2	;

		public const int		NUM_OF_BONUS_SOUND_HIT		= 3;

		public const int NUM_OF_VISIBLE_ROWS = 3;          // number of visible symbols on each visible reel
        public const int NUM_OF_REELS = 5;          // number of visible reels
        public const int SYMBOL_WILD        = 0;
		public const int SYMBOL_A_1			= 1;		// DGS Redemption - Do not reorder !!!
		public const int SYMBOL_A_2			= 2;		// DGS Redemption - Do not reorder !!!
		public const int SYMBOL_A_3			= 3;		// DGS Redemption - Do not reorder !!!
		public const int SYMBOL_B_1			= 4;		// DGS Redemption - Do not reorder !!!
		public const int SYMBOL_B_2			= 5;		// DGS Redemption - Do not reorder !!!
		public const int SYMBOL_B_3			= 6;		// DGS Redemption - Do not reorder !!!
		public const int SYMBOL_C_1			= 7;		// DGS Redemption - Do not reorder !!!
		public const int SYMBOL_C_2			= 8;		// DGS Redemption - Do not reorder !!!
		public const int SYMBOL_C_3			= 9;		// DGS Redemption - Do not reorder !!!
		public const int SYMBOL_D           = 10;
		public const int SYMBOL_E           = 11;
		public const int SYMBOL_F			= 12;
		public const int SYMBOL_G			= 13;
		public const int SYMBOL_H			= 14;
		public const int SYMBOL_I			= 15;

		public const int		SYMBOL_BONUS		= 16;
		/// <summary>
		/// One more than the highest symbol ID (SYMBOL_BONUS = 16), so it can size arrays over IDs
		/// 0 to 16.
		/// </summary>
		public const int		SYMBOL_COUNT		= 17;

		public const int		GAME_MAIN			= 0;
		public const int		GAME_FREE			= 1;

		public const int		BONUS_FREE_SPINS		= 0;		// there are up to 4 of these
		public const int		BONUS_FREE_SPINS_INTRO	= 1;
		public const int		BONUS_FREE_SPINS_OUTRO	= 2;


		// global UI constants
		public const float		SAMPLE_BACKGROUND_FADE_DELAY 					= 4000f;	// ms, how long to show the full background
		public const float		SAMPLE_BACKGROUND_FADE_DURATION 				= 2000f;	// ms, how long to fade back to the original background
		public const float		BONUS_ANTICIPATION 								= 2400f;

		/// <summary>
		/// The free-spin value is 0.42 times the base-game value.
		/// </summary>
		public const float REEL_SPIN_SPEED = 0.0025f; // speed base game
		public const float REEL_FREE_SPIN_SPEED = 0.00105f; // speed free spins

		/// <summary>
		/// Static initializers run in the order they appear in the file. If this line is moved
		/// above REEL_SETS_MAIN or REEL_SETS_FREE, it captures null entries.
		/// </summary>
		public static readonly int[][] REEL_SETS                 = { REEL_SETS_MAIN, REEL_SETS_FREE };   //  outer array is indexed via [REEL_SET_MAIN || REEL_SET_FREE]

        /// <summary>
        /// The COORDS_Reel IDs count down, so this array holds {5, 4, 3, 2, 1}. Index 0 is
        /// COORDS_Reel_01.
        /// </summary>
        public static readonly 	int[] COORDS_StandardReelRects  = { COORDS_Reel_01, COORDS_Reel_02, COORDS_Reel_03, COORDS_Reel_04, COORDS_Reel_05 };
		/// <summary>
		/// Each free grid takes five consecutive FG reels. Grid 0 resolves to {24, 23, 22, 21, 20}.
		/// </summary>
		public static readonly 	int[] COORDS_Free_0_ReelRects   = { COORDS_FG_Reel01, COORDS_FG_Reel02, COORDS_FG_Reel03, COORDS_FG_Reel04, COORDS_FG_Reel05 };
		public static readonly 	int[] COORDS_Free_1_ReelRects   = { COORDS_FG_Reel06, COORDS_FG_Reel07, COORDS_FG_Reel08, COORDS_FG_Reel09, COORDS_FG_Reel10 };
		public static readonly 	int[] COORDS_Free_2_ReelRects   = { COORDS_FG_Reel11, COORDS_FG_Reel12, COORDS_FG_Reel13, COORDS_FG_Reel14, COORDS_FG_Reel15 };
		/// <summary>
		/// The middle free set uses one large rectangle instead of five reel rectangles, so its
		/// inner array has length 1.
		/// </summary>
		public static readonly 	int[] COORDS_Free_Mid_ReelRects = { COORDS_FG_ReelLarge };
		/// <summary>
		/// Indexed by the visual reel-set IDs REEL_SET_BASE to REEL_SET_FREE_MID. For example,
		/// iReelRects[REEL_SET_FREE_1][0] is COORDS_FG_Reel06 = 19. It must stay below the five
		/// arrays it reads, or it picks up nulls.
		/// </summary>
		public static readonly int[][] iReelRects          		= { COORDS_StandardReelRects, COORDS_Free_0_ReelRects, COORDS_Free_1_ReelRects, COORDS_Free_2_ReelRects, COORDS_Free_Mid_ReelRects };

		/// <summary>
		/// Holds the first and last reel of each of the three five-reel free grids: reels 1 and 5,
		/// 6 and 10, 11 and 15.
		/// </summary>
		public static readonly  int[] iAnticipationRects		= { COORDS_FG_Reel01, COORDS_FG_Reel05, COORDS_FG_Reel06, COORDS_FG_Reel10, COORDS_FG_Reel11, COORDS_FG_Reel15 };
		
		//------------------------------------------- Interface screen coordinates of elements ------------------------
		public const int COORDS_CenterScreen = 0;
		/// <summary>
		/// Like the FG reels below, these IDs run in reverse of the reel number. The arrays above
		/// map them back into reel order.
		/// </summary>
		public const int COORDS_Reel_05 = 1;
		public const int COORDS_Reel_04 = 2;
		public const int COORDS_Reel_03 = 3;
		public const int COORDS_Reel_02 = 4;
		public const int COORDS_Reel_01 = 5;
		public const int COORDS_SampleSymSize = 6;  // AztecDawn origin 537,409. AztecDawn end 622,504. g_sampleBkgPos = 537,409
		public const int COORDS_Bkg_OuterRing = 7;  // AztecDawn origin 217,118. AztecDawn end 1047,595.
		public const int COORDS_Bkg_BG_InnerRing = 8;
		public const int COORDS_FG_ReelLarge = 9;
        /// <summary>
        /// The FG reels run from 15 down to 1 across IDs 10 to 24.
        /// </summary>
        public const int COORDS_FG_Reel15 = 10;
        public const int COORDS_FG_Reel14 = 11;
        public const int COORDS_FG_Reel13 = 12;
        public const int COORDS_FG_Reel12 = 13;
        public const int COORDS_FG_Reel11 = 14;
        public const int COORDS_FG_Reel10 = 15;
        public const int COORDS_FG_Reel09 = 16;
        public const int COORDS_FG_Reel08 = 17;
        public const int COORDS_FG_Reel07 = 18;
        public const int COORDS_FG_Reel06 = 19;
        public const int COORDS_FG_Reel05 = 20;
        public const int COORDS_FG_Reel04 = 21;
        public const int COORDS_FG_Reel03 = 22;
        public const int COORDS_FG_Reel02 = 23;
        public const int COORDS_FG_Reel01 = 24;
        public const int COORDS_PreCog = 25;
		public const int COORDS_Reel_All = 26; //g_AllframePos = 638,178
        public const int COORDS_Sample_FGSym = 27; // g_sampleFG101 = 343, 466
        public const int COORDS_CenterIdol = 28;
        /// <summary>
        /// One more than the highest coordinate ID (COORDS_CenterIdol = 28), so it can size
        /// per-coordinate tables.
        /// </summary>
        public const int COORDS_COUNT = 29;

        //------------------------------------------- Animation layers ------------------------------------------------
        public const int   LAYER_WILD_ATTACH_EFX = 2;
        public const int   LAYER_WILD_PAYLINE = 3;
        public const int   LAYER_TRANSITION_ATTACH_EFX = 14;

        public const int   LAYERS_Sym_Bns_ATTACH_EFX = 3;
        public const int LAYER_ATTACH_THREE_TALL = 0;

#pragma warning restore	1591
	};
}
