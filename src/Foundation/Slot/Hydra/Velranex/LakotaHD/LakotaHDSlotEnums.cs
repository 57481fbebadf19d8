/*
 * Holds the integer and string constants used as ids and indices for this game: reel sets, grid
 * size, symbol ids, screen coordinate slots, composition data slots, bonus states, substates and
 * sounds. Most groups run from zero and end with a COUNT constant giving the length of a table
 * indexed by that group; the bonus, substate and Bangup groups have no count.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.LakotaHD
{
	public class LakotaHDSlotEnums
	{
		public const string PAYLINE_CONFIGDATA = "PaylineConfiguration_30_Lines_Lakota";

		/// <summary>
		/// Reel set indices run 0–2, and REEL_SET_COUNT is one past the last, so it sizes a
		/// per-reel-set table.
		/// </summary>
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_DUMMY = 2;
		public const int REEL_SET_COUNT = 3;

		/// <summary>
		/// A 5 by 3 window gives 15 visible symbol positions.
		/// </summary>
		public const int NUMBER_OF_REELS = 5;
		public const int NUMBER_OF_ROWS = 3;

		public const int SYMBOL_INDIANCHEIF_WILD = 0;
		public const int SYMBOL_BISON = 1;
		public const int SYMBOL_EAGLE = 2;
		public const int SYMBOL_WOLF = 3;
		public const int SYMBOL_TIPI = 4;
		public const int SYMBOL_A = 5;
		public const int SYMBOL_K = 6;
		public const int SYMBOL_Q = 7;
		public const int SYMBOL_J = 8;
		public const int SYMBOL_TOMAHAWAKS_SCATTER = 9;
		/// <summary>
		/// SYMBOL_COUNT is the number of base-game symbols (ids 0–9) and equals the first free-spin
		/// id below.
		/// </summary>
		public const int SYMBOL_COUNT = 10;

		public const int SYMBOL_FS_WILD = 10;
		public const int SYMBOL_FS_BUFFALO = 11;
		public const int SYMBOL_FS_EAGLE = 12;
		public const int SYMBOL_FS_WOLF = 13;
		public const int SYMBOL_FS_TIPI = 14;
		public const int SYMBOL_FS_ACE = 15;
		public const int SYMBOL_FS_KING = 16;
		public const int SYMBOL_FS_QUEEN = 17;
		public const int SYMBOL_FS_JACK = 18;
		public const int SYMBOL_FS_BONUS = 19;
		public const int SYMBOL_FS_ACE_BUFFALO = 20;
		public const int SYMBOL_FS_KING_BUFFALO = 21;
		public const int SYMBOL_FS_QUEEN_BUFFALO = 22;
		public const int SYMBOL_FS_JACK_BUFFALO = 23;
		public const int SYMBOL_FS_ACE_EAGLE = 24;
		public const int SYMBOL_FS_KING_EAGLE = 25;
		public const int SYMBOL_FS_QUEEN_EAGLE = 26;
		public const int SYMBOL_FS_JACK_EAGLE = 27;
		public const int SYMBOL_FS_ACE_WOLF = 28;
		public const int SYMBOL_FS_KING_WOLF = 29;
		public const int SYMBOL_FS_QUEEN_WOLF = 30;
		public const int SYMBOL_FS_JACK_WOLF = 31;
		/// <summary>
		/// SYMBOL_FS_COUNT is one past the last id overall, not the number of free-spin symbols:
		/// ids 10–31 give 32 − 10 = 22 free-spin symbols, so a table sized by it holds both groups.
		/// </summary>
		public const int SYMBOL_FS_COUNT = 32;
		

		// COORDS
		public const int COORDS_gameWindow = 0;
		public const int COORDS_SYM_Rect = 1;
		public const int COORDS_INF_Text = 2;
		public const int COORDS_FS_INF_Tomahaw_Prize = 3;
		public const int COORDS_INF_Text_FreeGamesWon_NumberCoord = 4;
		public const int COORDS_Help_Pay = 5;
		/// <summary>
		/// The five per-reel rectangles are consecutive, so reel n (1–5) is at COORDS_Reel_Rect_1 +
		/// n − 1, e.g. reel 3 gives 8.
		/// </summary>
		public const int COORDS_Reel_Rect_1 = 6;
		public const int COORDS_Reel_Rect_2 = 7;
		public const int COORDS_Reel_Rect_3 = 8;
		public const int COORDS_Reel_Rect_4 = 9;
		public const int COORDS_Reel_Rect_5 = 10;
		public const int COORDS_Reel_Rect = 11;
		public const int COORDS_COUNT = 12;

		//AECOMP
		public const int AECOMP_INF_Text_Tomahawk_Prize_AECompData = 0;
		public const int AECOMP_PLT_BG_AECompData = 1;
		public const int AECOMP_PLT_FS_AECompData = 2;
		public const int AECOMP_SYM_BG_Bison_AECompData = 3;
		public const int AECOMP_SYM_BG_Eagle_AECompData = 4;
		public const int AECOMP_SYM_BG_IndianCheif_AECompData = 5;
		public const int AECOMP_SYM_BG_Tomahawk_AECompData = 6;
		public const int AECOMP_SYM_BG_Wolf_AECompData = 7;
		public const int AECOMP_PLT_Bkg_AECompData = 8;
		public const int AECOMP_PLT_BG_Separators_AECompData = 9;
		public const int AECOMP_PLT_FS_Separators_AECompData = 10;		
		/// <summary>
		/// Help pay pages 1–5 sit consecutively at 11–15, so page n is
		/// AECOMP_Help_Pay_01_AECompData + n − 1.
		/// </summary>
		public const int AECOMP_Help_Pay_01_AECompData = 11;
		public const int AECOMP_Help_Pay_02_AECompData = 12;
		public const int AECOMP_Help_Pay_03_AECompData = 13;
		public const int AECOMP_Help_Pay_04_AECompData = 14;
		public const int AECOMP_Help_Pay_05_AECompData = 15;		
		public const int AECOMP_COUNT = 16;

		// BONUS
		public const int BONUS_TRANS_IN = 91;
		/// <summary>
		/// Bonus state ids run from 91 above to 104 with some values skipped and no count constant,
		/// so they are ids to compare against, not indices for a table.
		/// </summary>
		public const int BONUS_TOMHAWK = 92;
		public const int BONUS_FREE_SPINS = 93;
		public const int BONUS_RETRIGGER = 94;
		public const int BONUS_TALLY = 95;
		public const int BONUS_TRANS_OUT = 96;
		public const int BONUS_FS_TRANSE = 98; 
		public const int BONUS_MUSIC_SYNC = 99;
		public const int BONUS_PAYLINE_SUBSTATE = 102;
		public const int BONUS_PAYOUT_STATE = 103;
		public const int BONUS_CLICK_TO_CONTINUE = 104; 

		// Substates
		public const int SUBSTATE_TRANSIN_WAITING = 0;
		public const int SUBSTATE_TRANSOUT_FINISH = 1;
		public const int SUBSTATE_TRANSIN_TRANSIN = 2;
		

		// SOUNDS
		public const int SOUNDS_TOMAHAWK = 0;
		public const int SOUNDS_BUFFALO = 1;
		public const int SOUNDS_EAGLE = 2;
		public const int SOUNDS_FEATURE_TRIGGER = 3;
		public const int SOUNDS_LIGHTNING = 4;
		/// <summary>
		/// Reel stop sounds for reels one to five are consecutive, so reel n (1–5) uses
		/// SOUNDS_REEL_STOP_ONE + n − 1, e.g. reel 4 gives 8.
		/// </summary>
		public const int SOUNDS_REEL_STOP_ONE = 5;
		public const int SOUNDS_REEL_STOP_TWO = 6;
		public const int SOUNDS_REEL_STOP_THREE = 7;
		public const int SOUNDS_REEL_STOP_FOUR = 8;
		public const int SOUNDS_REEL_STOP_FIVE = 9;
		public const int SOUNDS_TOMAHAWKFEATURE = 10;
		public const int SOUNDS_WOLF = 11;
		public const int SOUNDS_ST_BG_REELSTOP1_4 = 12;
		public const int SOUNDS_ST_BG_REELSTOP5 = 13;
		/// <summary>
		/// SOUNDS_COUNT covers only ids 0–13 of this group.
		/// </summary>
		public const int SOUNDS_COUNT = 14;

		/// <summary>
		/// The Bangup ids start again at 0 and overlap the sound ids above, so a bare value does
		/// not say which group it belongs to; Bangup n is n − 1, and there is no count constant.
		/// </summary>
		public const int SOUNDS_Bangup1 = 0;
		public const int SOUNDS_Bangup2 = 1;
		public const int SOUNDS_Bangup3 = 2;
		public const int SOUNDS_Bangup4 = 3;
		public const int SOUNDS_Bangup5 = 4;
		public const int SOUNDS_Bangup6 = 5;
		public const int SOUNDS_Bangup7 = 6;
		public const int SOUNDS_Bangup8 = 7;
		public const int SOUNDS_Bangup9 = 8;
		public const int SOUNDS_Bangup10 = 9;
		public const int SOUNDS_Bangup11 = 10;
		public const int SOUNDS_Bangup12 = 11;
		public const int SOUNDS_Bangup13 = 12;
		public const int SOUNDS_Bangup14 = 13;
		public const int SOUNDS_Bangup15 = 14;
		public const int SOUNDS_Bangup16 = 15;
	}
}
