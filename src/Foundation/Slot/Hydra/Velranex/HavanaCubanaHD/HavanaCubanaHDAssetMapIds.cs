namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HavanaCubanaHD
{
	/// <summary>
	/// Id sets the game reads from the asset map; each value is the matching number of
	/// HavanaCubanaHDSlotEnums, so both namings address the same symbol, coordinate, page or bonus.
	/// </summary>
	public partial class HavanaCubanaHDAssetMap
	{
		/// <summary>
		/// Symbol ids in paytable order: ACE/KING/QUEEN/JACK name the art tiers, not the symbols
		/// (ACE_1 is the cigar box, symbol A; JACK_1 is the jack, symbol J).
		/// </summary>
		public enum HCHD_SYMBOL_IDS
		{
			WILD = HavanaCubanaHDSlotEnums.SYMBOL_WILD_WOMAN,
			ACE_1 = HavanaCubanaHDSlotEnums.SYMBOL_CIGAR_BOX,
			KING_1 = HavanaCubanaHDSlotEnums.SYMBOL_RUM,
			QUEEN_3 = HavanaCubanaHDSlotEnums.SYMBOL_MOJITO,
			ACE_2 = HavanaCubanaHDSlotEnums.SYMBOL_DOMINOES,
			KING_2 = HavanaCubanaHDSlotEnums.SYMBOL_CIGARS,
			QUEEN_2 = HavanaCubanaHDSlotEnums.SYMBOL_MARACAS,
			ACE_3 = HavanaCubanaHDSlotEnums.SYMBOL_ACE,
			KING_3 = HavanaCubanaHDSlotEnums.SYMBOL_KING,
			QUEEN_1 = HavanaCubanaHDSlotEnums.SYMBOL_QUEEN,
			JACK_1 = HavanaCubanaHDSlotEnums.SYMBOL_JACK,
			COMPASS = HavanaCubanaHDSlotEnums.SYMBOL_COMPASS,
			BONUS = HavanaCubanaHDSlotEnums.SYMBOL_BONUS,
			NUM_SYMBOLS = HavanaCubanaHDSlotEnums.SYMBOL_COUNT
		}

		/// <summary>
		/// Slots of pSlotCoords. PAYTEXT_11_RED1 is the symbols text of page 1, RED2 to RED21 the
		/// paragraphs of pages 2 to 6 in order; PAYTEXT_12_RED1 is the pays texture.
		/// </summary>
		public enum HCHD_COORD_IDS
		{
			REEL_PLATE_ALT = HavanaCubanaHDSlotEnums.COORDS_FSReelPlate,
			REEL_PLATE = HavanaCubanaHDSlotEnums.COORDS_BaseReelPlate,
			REEL_0 = HavanaCubanaHDSlotEnums.COORDS_Reel1,
			REEL_1 = HavanaCubanaHDSlotEnums.COORDS_Reel2,
			REEL_2 = HavanaCubanaHDSlotEnums.COORDS_Reel3,
			REEL_3 = HavanaCubanaHDSlotEnums.COORDS_Reel4,
			REEL_4 = HavanaCubanaHDSlotEnums.COORDS_Reel5,
			SYMBOL = HavanaCubanaHDSlotEnums.COORDS_SampleSymbol,
			INFOTEXT = HavanaCubanaHDSlotEnums.COORDS_InfoText1,
			INFOTEXTWIN = HavanaCubanaHDSlotEnums.COORDS_InfoText2,
			INFOTEXTFS = HavanaCubanaHDSlotEnums.COORDS_InfoText3,
			INFOTEXTWINFS = HavanaCubanaHDSlotEnums.COORDS_InfoText4,
			TALLY = HavanaCubanaHDSlotEnums.COORDS_TallyFontRect,
			PAYCHART_PAYGLASS_DRAW = HavanaCubanaHDSlotEnums.COORDS_HelpBackground,
			PAYLINE_ELEMENT_TEXTURE_TEXT = HavanaCubanaHDSlotEnums.COORDS_PaylinesText,
			PAYLINE_ELEMENT_TEXTURE = HavanaCubanaHDSlotEnums.COORDS_Paylines,
			PAYTEXT_11_RED21 = HavanaCubanaHDSlotEnums.COORDS_Page6Paragraph1,
			PAYTEXT_11_RED16 = HavanaCubanaHDSlotEnums.COORDS_Page5Paragraph1,
			PAYTEXT_11_RED17 = HavanaCubanaHDSlotEnums.COORDS_Page5Paragraph2,
			PAYTEXT_11_RED18 = HavanaCubanaHDSlotEnums.COORDS_Page5Paragraph3,
			PAYTEXT_11_RED19 = HavanaCubanaHDSlotEnums.COORDS_Page5Paragraph4,
			PAYTEXT_11_RED20 = HavanaCubanaHDSlotEnums.COORDS_Page5Paragraph5,
			PAYTEXT_11_RED11 = HavanaCubanaHDSlotEnums.COORDS_Page4Paragraph1,
			PAYTEXT_11_RED12 = HavanaCubanaHDSlotEnums.COORDS_Page4Paragraph2,
			PAYTEXT_11_RED13 = HavanaCubanaHDSlotEnums.COORDS_Page4Paragraph3,
			PAYTEXT_11_RED14 = HavanaCubanaHDSlotEnums.COORDS_Page4Paragraph4,
			PAYTEXT_11_RED15 = HavanaCubanaHDSlotEnums.COORDS_Page4Paragraph5,
			PAYTEXT_11_RED6 = HavanaCubanaHDSlotEnums.COORDS_Page3Paragraph1,
			PAYTEXT_11_RED7 = HavanaCubanaHDSlotEnums.COORDS_Page3Paragraph2,
			PAYTEXT_11_RED8 = HavanaCubanaHDSlotEnums.COORDS_Page3Paragraph3,
			PAYTEXT_11_RED9 = HavanaCubanaHDSlotEnums.COORDS_Page3Paragraph4,
			PAYTEXT_11_RED10 = HavanaCubanaHDSlotEnums.COORDS_Page3Paragraph5,
			PAYTEXT_11_RED2 = HavanaCubanaHDSlotEnums.COORDS_Page2Paragraph1,
			PAYTEXT_11_RED3 = HavanaCubanaHDSlotEnums.COORDS_Page2Paragraph2,
			PAYTEXT_11_RED4 = HavanaCubanaHDSlotEnums.COORDS_Page2Paragraph3,
			PAYTEXT_11_RED5 = HavanaCubanaHDSlotEnums.COORDS_Page2Paragraph4,
			PAYTEXT_12_RED1 = HavanaCubanaHDSlotEnums.COORDS_Pays,
			PAYTEXT_11_RED1 = HavanaCubanaHDSlotEnums.COORDS_Page1Symbols,
			PAYCHART_FEATURES_ELEMENT_TEX = HavanaCubanaHDSlotEnums.COORDS_Features,
			/// <summary>
			/// The big-win and five-of-a-kind art has no slot of its own; it is centred on the
			/// base reel plate.
			/// </summary>
			BIGWIN = HavanaCubanaHDSlotEnums.COORDS_BaseReelPlate
		}

		/// <summary>
		/// Paychart pages in the order InitPaycharts adds them (seven pages).
		/// </summary>
		public enum HCHD_HELP_PAGE
		{
			LOGIN = 0,
			SEL1 = 1,
			SEL2 = 2,
			SEL3 = 3,
			SEL4 = 4,
			SEL5 = 5,
			SEL6 = 6
		}

		/// <summary>
		/// Indexes of pTextures_HelpPageParagraphs: Pn is HELP_TEXT number n - 1.
		/// </summary>
		public enum HCHD_PAGE_PARAGRAPHS
		{
			P1 = HavanaCubanaHDSlotEnums.HELP_TEXT_Page1Symbols,
			P2, P3, P4, P5,
			P6, P7, P8, P9, P10,
			P11, P12, P13, P14, P15,
			P16, P17, P18, P19, P20,
			P21,
			P22 = HavanaCubanaHDSlotEnums.HELP_TEXT_Page6Paragraph1
		}

		/// <summary>
		/// Bonus ids given to the bonus manager; COMPASS and STICKYWILD are the wild features,
		/// the rest the free-spin states.
		/// </summary>
		public enum HCHD_BONUS_ID
		{
			COMPASS = HavanaCubanaHDSlotEnums.BONUS_COMPASS_WILD,
			STICKYWILD = HavanaCubanaHDSlotEnums.BONUS_STICKY_WILD,
			FS_WON = HavanaCubanaHDSlotEnums.BONUS_FREE_SPINS,
			TRANS_IN = HavanaCubanaHDSlotEnums.BONUS_TRANS_IN,
			TRANS_OUT = HavanaCubanaHDSlotEnums.BONUS_TRANS_OUT,
			RETRIGGER = HavanaCubanaHDSlotEnums.BONUS_RETRIGGER,
			TALLY = HavanaCubanaHDSlotEnums.BONUS_TALLY,
			CLICK_TO_CONTINUE = HavanaCubanaHDSlotEnums.BONUS_CLICK_TO_CONTINUE,
			FIVE_OF_KIND = HavanaCubanaHDSlotEnums.BONUS_FIVE_OF_A_KIND,
			AFTER_TRANSITIONS = HavanaCubanaHDSlotEnums.BONUS_AFTER_TRANSITION,
			BUFFER = HavanaCubanaHDSlotEnums.BONUS_BUFFER_TRANS_IN
		}
	}
}
