/*
 * Holds integer constants for this game: reel-set indices, symbol ids, pick'em outcome and state
 * ids, bonus ids, one layer index and coordinate-table indices. Each group counts up from 0. Where
 * a group ends in a _COUNT constant, that value is one past its last entry, so it can size an
 * array or bound a loop. Because the values are const, they are copied into calling code at
 * compile time, so changing one means rebuilding every assembly that uses it.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.JadeMonkeyHD
{
	/// <summary>
	/// Has only public const int fields and nothing to call, so it serves purely as a home for
	/// these numbers.
	/// </summary>
	public class JadeMonkeyHDSlotEnums
	{
		/// <summary>
		/// REEL_SET_COUNT is 2, so an array sized by it holds one entry each for MAIN and FREE.
		/// </summary>
		public const int REEL_SET_MAIN								= 0;
		public const int REEL_SET_FREE								= 1;
		public const int REEL_SET_COUNT								= 2;
		
		/// <summary>
		/// Symbol ids run from 0 to 8. Any table indexed by them depends on this order, so
		/// inserting a symbol shifts every later id, and SYMBOL_COUNT must grow to match.
		/// </summary>
		public const int SYMBOL_KITTY       						= 0;
		public const int SYMBOL_SKYLINE     						= 1;
		public const int SYMBOL_DIAMOND     						= 2;
		public const int SYMBOL_BOAT        						= 3;
		public const int SYMBOL_PEARLS      						= 4;
		public const int SYMBOL_FAN         						= 5;
		public const int SYMBOL_LANTERN     						= 6;
		public const int SYMBOL_BONUS       						= 7;
		public const int SYMBOL_WILD        						= 8;
		public const int SYMBOL_COUNT       						= 9;
		
		/// <summary>
		/// This second range reuses 0 to 2 for the same three names as the first three symbol ids,
		/// so an id value alone does not show which range it comes from.
		/// </summary>
		public const int SYMBOL_EXTRA_KITTY     					= 0;
		public const int SYMBOL_EXTRA_SKYLINE   					= 1;
		public const int SYMBOL_EXTRA_DIAMOND   					= 2;
		public const int SYMBOL_EXTRA_COUNT     					= 3;
		
		/// <summary>
		/// Outcome ids run from 0 to 9, and the three PICKEM_WILD_ values match the extra-symbol
		/// ids by number and by name order.
		/// </summary>
		public const int PICKEM_WILD_KITTY							= 0;
		public const int PICKEM_WILD_SKYLINE						= 1;
		public const int PICKEM_WILD_DIAMOND						= 2;
		public const int PICKEM_EXTRA_PICK							= 3;
		public const int PICKEM_SPINS_3								= 4;
		public const int PICKEM_SPINS_5								= 5;
		public const int PICKEM_SPINS_10							= 6;
		/// <summary>
		/// PICKEM_MULT_2 has a lower id than PICKEM_MULT_1, so ids here do not sort by the number
		/// in the name.
		/// </summary>
		public const int PICKEM_MULT_2								= 7;
		public const int PICKEM_MULT_1								= 8;
		public const int PICKEM_CONSOLATION							= 9;
		public const int PICKEM_COUNT								= 10;
		
		/// <summary>
		/// State ids run from 0 to 4, with PICKEM_STATE_COUNT 5 for sizing tables indexed by state.
		/// </summary>
		public const int PICKEM_STATE_INTRO							= 0;
		public const int PICKEM_STATE_SELECT						= 1;
		public const int PICKEM_STATE_REVEAL						= 2;
		public const int PICKEM_STATE_OUTRO							= 3;
		public const int PICKEM_STATE_END							= 4;
		public const int PICKEM_STATE_COUNT							= 5;
		
		/// <summary>
		/// These two ids have no count constant to bound a loop over them.
		/// </summary>
		public const int KITTY_STATE_FORWARD						= 0;
		public const int KITTY_STATE_SIDE							= 1;
		
		/// <summary>
		/// Bonus ids run from 0 to 5 and also have no count constant.
		/// </summary>
		public const int BONUS_FREE_SPINS							= 0;
		public const int BONUS_TRANS_IN								= 1;
		public const int BONUS_RETRIGGER							= 2;
		public const int BONUS_TALLY								= 3;
		public const int BONUS_BONUSPRIZE							= 4;
		public const int BONUS_PICKEM								= 5;
		
		public const int LAYERS_CEL_FreeSpin_Tally__ATTACH			= 7;
		
		/// <summary>
		/// Coordinate-table indices run from 0 to 88, with COORDS_COUNT at 89.
		/// </summary>
		public const int COORDS_Center                             = 0;
	    public const int COORDS_HelpScreens                        = 1;
	    public const int COORDS_INF_BG                             = 2;
	    /// <summary>
	    /// Reel rectangles run from reel 5 down to reel 1, so reel n sits at 8 minus n; for
	    /// example, COORDS_Reel_1_Rect is 7.
	    /// </summary>
	    public const int COORDS_Reel_5_Rect                        = 3;
	    public const int COORDS_Reel_4_Rect                        = 4;
	    public const int COORDS_Reel_3_Rect                        = 5;
	    public const int COORDS_Reel_2_Rect                        = 6;
	    public const int COORDS_Reel_1_Rect                        = 7;
	    /// <summary>
	    /// The _Hack set repeats that order five places later, at 13 minus n; for example, reel 2
	    /// is 11.
	    /// </summary>
	    public const int COORDS_Reel_5_Rect_Hack                   = 8;
	    public const int COORDS_Reel_4_Rect_Hack                   = 9;
	    public const int COORDS_Reel_3_Rect_Hack                   = 10;
	    public const int COORDS_Reel_2_Rect_Hack                   = 11;
	    public const int COORDS_Reel_1_Rect_Hack                   = 12;
	    public const int COORDS_Symbol_Rect                        = 13;
	    /// <summary>
	    /// There are twenty pick'em blocks of three, each in Rect, Tally_Bot, Tally_Top order.
	    /// Block k starts at 14 plus 3 times (k minus 1), so block 20 spans 71 to 73. Reordering
	    /// any entry breaks this pattern.
	    /// </summary>
	    public const int COORDS_Pickem_Rect_1                      = 14;
	    public const int COORDS_Pickem_Tally_Bot_1                 = 15;
	    public const int COORDS_Pickem_Tally_Top_1                 = 16;
	    public const int COORDS_Pickem_Rect_2                      = 17;
	    public const int COORDS_Pickem_Tally_Bot_2                 = 18;
	    public const int COORDS_Pickem_Tally_Top_2                 = 19;
	    public const int COORDS_Pickem_Rect_3                      = 20;
	    public const int COORDS_Pickem_Tally_Bot_3                 = 21;
	    public const int COORDS_Pickem_Tally_Top_3                 = 22;
	    public const int COORDS_Pickem_Rect_4                      = 23;
	    public const int COORDS_Pickem_Tally_Bot_4                 = 24;
	    public const int COORDS_Pickem_Tally_Top_4                 = 25;
	    public const int COORDS_Pickem_Rect_5                      = 26;
	    public const int COORDS_Pickem_Tally_Bot_5                 = 27;
	    public const int COORDS_Pickem_Tally_Top_5                 = 28;
	    public const int COORDS_Pickem_Rect_6                      = 29;
	    public const int COORDS_Pickem_Tally_Bot_6                 = 30;
	    public const int COORDS_Pickem_Tally_Top_6                 = 31;
	    public const int COORDS_Pickem_Rect_7                      = 32;
	    public const int COORDS_Pickem_Tally_Bot_7                 = 33;
	    public const int COORDS_Pickem_Tally_Top_7                 = 34;
	    public const int COORDS_Pickem_Rect_8                      = 35;
	    public const int COORDS_Pickem_Tally_Bot_8                 = 36;
	    public const int COORDS_Pickem_Tally_Top_8                 = 37;
	    public const int COORDS_Pickem_Rect_9                      = 38;
	    public const int COORDS_Pickem_Tally_Bot_9                 = 39;
	    public const int COORDS_Pickem_Tally_Top_9                 = 40;
	    public const int COORDS_Pickem_Rect_10                     = 41;
	    public const int COORDS_Pickem_Tally_Bot_10                = 42;
	    public const int COORDS_Pickem_Tally_Top_10                = 43;
	    public const int COORDS_Pickem_Rect_11                     = 44;
	    public const int COORDS_Pickem_Tally_Bot_11                = 45;
	    public const int COORDS_Pickem_Tally_Top_11                = 46;
	    public const int COORDS_Pickem_Rect_12                     = 47;
	    public const int COORDS_Pickem_Tally_Bot_12                = 48;
	    public const int COORDS_Pickem_Tally_Top_12                = 49;
	    public const int COORDS_Pickem_Rect_13                     = 50;
	    public const int COORDS_Pickem_Tally_Bot_13                = 51;
	    public const int COORDS_Pickem_Tally_Top_13                = 52;
	    public const int COORDS_Pickem_Rect_14                     = 53;
	    public const int COORDS_Pickem_Tally_Bot_14                = 54;
	    public const int COORDS_Pickem_Tally_Top_14                = 55;
	    public const int COORDS_Pickem_Rect_15                     = 56;
	    public const int COORDS_Pickem_Tally_Bot_15                = 57;
	    public const int COORDS_Pickem_Tally_Top_15                = 58;
	    public const int COORDS_Pickem_Rect_16                     = 59;
	    public const int COORDS_Pickem_Tally_Bot_16                = 60;
	    public const int COORDS_Pickem_Tally_Top_16                = 61;
	    public const int COORDS_Pickem_Rect_17                     = 62;
	    public const int COORDS_Pickem_Tally_Bot_17                = 63;
	    public const int COORDS_Pickem_Tally_Top_17                = 64;
	    public const int COORDS_Pickem_Rect_18                     = 65;
	    public const int COORDS_Pickem_Tally_Bot_18                = 66;
	    public const int COORDS_Pickem_Tally_Top_18                = 67;
	    public const int COORDS_Pickem_Rect_19                     = 68;
	    public const int COORDS_Pickem_Tally_Bot_19                = 69;
	    public const int COORDS_Pickem_Tally_Top_19                = 70;
	    public const int COORDS_Pickem_Rect_20                     = 71;
	    public const int COORDS_Pickem_Tally_Bot_20                = 72;
	    public const int COORDS_Pickem_Tally_Top_20                = 73;
	    /// <summary>
	    /// After the pick'em blocks, numbering carries on from 74 with no gaps.
	    /// </summary>
	    public const int COORDS_INF_Pickem_FREESPINS_Rect          = 74;
	    public const int COORDS_INF_Pickem_MULTIPLIER_Rect         = 75;
	    public const int COORDS_INF_Pickem_BONUSPRIZE_Rect         = 76;
	    /// <summary>
	    /// Three numbered wild rectangles sit at 77 to 79, the same count as the PICKEM_WILD_
	    /// outcomes.
	    /// </summary>
	    public const int COORDS_INF_Pickem_WILD_Rect_1             = 77;
	    public const int COORDS_INF_Pickem_WILD_Rect_2             = 78;
	    public const int COORDS_INF_Pickem_WILD_Rect_3             = 79;
	    public const int COORDS_INF_Pickem_Rect                    = 80;
	    public const int COORDS_FS_Tally_Animation_Rect            = 81;
	    public const int COORDS_JadeMonkeyBonus_XX_JadeMonkey_Glow_Rect = 82;
	    public const int COORDS_INF_FS_Multiplier                  = 83;
	    public const int COORDS_INF_FS_BonusPrize                  = 84;
	    public const int COORDS_INF_FS_CreditsAwarded              = 85;
	    public const int COORDS_INF_FS_SpinsRemaining              = 86;
	    public const int COORDS_INF_FS_xBonus                      = 87;
	    public const int COORDS_INF_Banners                        = 88;
		/// <summary>
		/// This must stay one more than the highest COORDS_ index, so adding an entry means raising
		/// it.
		/// </summary>
		public const int COORDS_COUNT                              = 89;
	}
}
