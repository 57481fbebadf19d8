/*
 * Holds integer ids for this slot's reel sets, symbols, bonus states, wild kinds, bonus
 * sub-states, help texts and layout coordinate slots. Each group is a run of int constants. A
 * COUNT constant, one past the highest id in its group, gives the size of arrays indexed by that
 * group.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HavanaCubanaHD
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public class HavanaCubanaHDSlotEnums
	{
		#region Reel Types
		/// <summary>
		/// Reel set ids index the reel strips, and REEL_SET_COUNT is the number of sets.
		/// </summary>
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_COUNT = 2;
		#endregion

		#region Symbols
		/// <summary>
		/// Symbol ids run 0 to 13 with no gaps, and SYMBOL_COUNT is 14. SYMBOL_STICKY_WILD is a
		/// separate symbol id from the compass and wild woman.
		/// </summary>
		public const int SYMBOL_WILD_WOMAN = 0;
		public const int SYMBOL_CIGAR_BOX = 1;
		public const int SYMBOL_RUM = 2;
		public const int SYMBOL_MOJITO = 3;
		public const int SYMBOL_DOMINOES = 4;
		public const int SYMBOL_CIGARS = 5;
		public const int SYMBOL_MARACAS = 6;
		public const int SYMBOL_ACE = 7;
		public const int SYMBOL_KING = 8;
		public const int SYMBOL_QUEEN = 9;
		public const int SYMBOL_JACK = 10;
		public const int SYMBOL_COMPASS = 11;
		public const int SYMBOL_BONUS = 12;
		public const int SYMBOL_STICKY_WILD = 13;
		public const int SYMBOL_COUNT = 14;
		#endregion
		#region Bonus States
		/// <summary>
		/// Bonus state ids start at 92 and run to 100.
		/// </summary>
		public const int BONUS_FREE_SPINS = 92;
		public const int BONUS_TRANS_IN = 93;
		public const int BONUS_TRANS_OUT = 94;
		public const int BONUS_RETRIGGER = 95;
		public const int BONUS_TALLY = 96;
		public const int BONUS_CLICK_TO_CONTINUE = 97;
		public const int BONUS_FIVE_OF_A_KIND = 98;
		public const int BONUS_AFTER_TRANSITION = 99;
		public const int BONUS_BUFFER_TRANS_IN = 100;
		#endregion
		#region Bonus Wilds
		/// <summary>
		/// These wild kinds use their own small numbering, separate from the symbol ids.
		/// </summary>
		public const int BONUS_COMPASS_WILD = 1;
		public const int BONUS_STICKY_WILD = 2;
		#endregion

		#region Sub States
		/// <summary>
		/// The default sub-state is -1, below every real sub-state id.
		/// </summary>
		public const int SUB_STATE_DEFAULT = -1;
		public const int SUB_STATE_SHRINK_COMPASS = 0;
		public const int SUB_STATE_PLAY_POOFS = 1;
		public const int SUB_STATE_SWAP_SYMBOLS = 2;
		public const int SUB_STATE_CLICK_TO_CONTINUE_INITIAL = 3;
		public const int SUB_STATE_CLICK_TO_CONTINUE_WAITING = 4;
		public const int SUB_STATE_TALLY_CALIBRATE_REELS = 5;
		public const int SUB_STATE_TALLY_FADE_OUT = 6;
		public const int SUB_STATE_TALLY_END = 8;
		#endregion

		#region Help Texts
		/// <summary>
		/// HELP_TEXT_COUNT is 22, one more than the highest help text id, which is 21.
		/// </summary>
		public const int HELP_TEXT_Page1Symbols = 0;
		public const int HELP_TEXT_Page2Paragraph1 = 1;
		public const int HELP_TEXT_Page2Paragraph2 = 2;
		public const int HELP_TEXT_Page2Paragraph3 = 3;
		public const int HELP_TEXT_Page2Paragraph4 = 4;
		public const int HELP_TEXT_Page3Paragraph1 = 5;
		public const int HELP_TEXT_Page3Paragraph2 = 6;
		public const int HELP_TEXT_Page3Paragraph3 = 7;
		public const int HELP_TEXT_Page3Paragraph4 = 8;
		public const int HELP_TEXT_Page3Paragraph5 = 9;
		public const int HELP_TEXT_Page4Paragraph1 = 10;
		public const int HELP_TEXT_Page4Paragraph2 = 11;
		public const int HELP_TEXT_Page4Paragraph3 = 12;
		public const int HELP_TEXT_Page4Paragraph4 = 13;
		public const int HELP_TEXT_Page4Paragraph5 = 14;
		public const int HELP_TEXT_Page5Paragraph1 = 15;
		public const int HELP_TEXT_Page5Paragraph2 = 16;
		public const int HELP_TEXT_Page5Paragraph3 = 17;
		public const int HELP_TEXT_Page5Paragraph4 = 18;
		public const int HELP_TEXT_Page5Paragraph5 = 19;
		public const int HELP_TEXT_Page6Paragraph1 = 21;
		public const int HELP_TEXT_COUNT = 22;
		#endregion

		#region Coordinates
		/// <summary>
		/// Coordinate slots 0 to 15 are for reel plates, reels, info text and help layout. After
		/// that, paragraph slots are listed from page 6 down to page 2 while their ids go up.
		/// </summary>
		public const int COORDS_FSReelPlate = 0;
		public const int COORDS_BaseReelPlate = 1;
		public const int COORDS_Reel1 = 2;
		public const int COORDS_Reel2 = 3;
		public const int COORDS_Reel3 = 4;
		public const int COORDS_Reel4 = 5;
		public const int COORDS_Reel5 = 6;
		public const int COORDS_SampleSymbol = 7;
		public const int COORDS_InfoText1 = 8;
		public const int COORDS_InfoText2 = 9;
		public const int COORDS_InfoText3 = 10;
		public const int COORDS_InfoText4 = 11;
		public const int COORDS_TallyFontRect = 12;
		public const int COORDS_HelpBackground = 13;
		public const int COORDS_PaylinesText = 14;
		public const int COORDS_Paylines = 15;

		//Help Page 6

		public const int COORDS_Page6Paragraph1 = 16;

		//Help Page 5

		public const int COORDS_Page5Paragraph1 = 17;
		public const int COORDS_Page5Paragraph2 = 18;
		public const int COORDS_Page5Paragraph3 = 19;
		public const int COORDS_Page5Paragraph4 = 20;
		public const int COORDS_Page5Paragraph5 = 21;

		//Help Page 4

		public const int COORDS_Page4Paragraph1 = 22;
		public const int COORDS_Page4Paragraph2 = 23;
		public const int COORDS_Page4Paragraph3 = 24;
		public const int COORDS_Page4Paragraph4 = 25;
		public const int COORDS_Page4Paragraph5 = 26;

		//Help Page 3

		public const int COORDS_Page3Paragraph1 = 27;
		public const int COORDS_Page3Paragraph2 = 28;
		public const int COORDS_Page3Paragraph3 = 29;
		public const int COORDS_Page3Paragraph4 = 30;
		public const int COORDS_Page3Paragraph5 = 31;

		//Help Page 2

		public const int COORDS_Page2Paragraph1 = 32;
		public const int COORDS_Page2Paragraph2 = 33;
		public const int COORDS_Page2Paragraph3 = 34;
		public const int COORDS_Page2Paragraph4 = 35;
		public const int COORDS_Pays = 36;
		public const int COORDS_Page1Symbols = 37;
		public const int COORDS_Features = 38;

		/// <summary>
		/// COORDS_COUNT is 39, one more than COORDS_Features at 38, and sizes the coordinate table.
		/// </summary>
		public const int COORDS_COUNT = 39;
		#endregion
	}
}
