using RENNOTIA.Foundation.Slot.Hydra.RubyLink;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RubyLinkCleopatrasEmpire
{
	/// <summary>
	/// Sizes, reel sets and bonus ids of RubyLinkCleopatrasEmpireSlotEnums, and the timings the game
	/// shares with its sibling Ruby Link Neptune's Dynasty, which writes them out where this game
	/// names them: 200 ms between reel stops, anticipation once two bonus symbols or five feature
	/// symbols have landed and stopping 150 ms before its sample ends, a 3233 ms game intro, 150 ms
	/// for the intro music's fade, 100 ms for the songs' fades and the white box 1650 ms into the
	/// free-spin outro; three bonus symbols start the free spins.
	/// </summary>
	public static class RubyLinkCleopatrasEmpireHelper
	{
		public const int NUMBER_OF_REELS = RubyLinkCleopatrasEmpireSlotEnums.NUM_REELS;
		public const int NUMBER_OF_SYMBOLS_PER_REEL = RubyLinkCleopatrasEmpireSlotEnums.NUM_VISIBLE_ROWS;
		public const int NUMBER_OF_REELSETS = RubyLinkCleopatrasEmpireSlotEnums.REEL_SET_COUNT_ALL;
		public const int REELSET_BASE_GAME = RubyLinkCleopatrasEmpireSlotEnums.REEL_SET_MAIN;
		public const int REELSET_FREE_SPINS = RubyLinkCleopatrasEmpireSlotEnums.REEL_SET_FREE;
		public const int REELSET_BONUS_RUBYLINK = RubyLinkCleopatrasEmpireSlotEnums.REEL_SET_RUBY_LINK;
		public const int ONE_ROW = 1;
		public const int TWO_ROW = 2;
		public const int THREE_ROW = 3;

		public const int FREE_SPINS = RubyLinkCleopatrasEmpireSlotEnums.BONUS_ID_FREE_SPINS;
		public const int BONUS_TRANS_IN = RubyLinkCleopatrasEmpireSlotEnums.BONUS_ID_FREE_SPINS_TRANS_IN;
		public const int BONUS_TRANS_OUT = RubyLinkCleopatrasEmpireSlotEnums.BONUS_ID_FREE_SPINS_TRANS_OUT;
		public const int BONUS_RETRIGGER = RubyLinkCleopatrasEmpireSlotEnums.BONUS_ID_RETRIGGER;
		public const int BONUS_RUBY_LINK = RubyLinkCleopatrasEmpireSlotEnums.BONUS_ID_RUBY_LINK;
		public const int NUMBER_OF_FREE_SPINS = RubyLinkCleopatrasEmpireSlotEnums.NUM_INITIAL_FREE_SPINS;

		public const int NUMBER_OF_BONUS_SYMBOLS_FOR_BONUS = 3;
		public const int NUMBER_OF_BONUS_SYMBOLS_FOR_ANTICIPATION = 2;
		public const int NUMBER_OF_FEAT_SYMBOLS_FOR_ANTICIPATION = 5;

		public const float DURATION_OF_NORMAL_REEL = 200f;
		public const float TIME_TO_STOP_SAMPLE_BEFORE_REEL = 150f;
		public const float DURATION_OF_GAME_INTRO = 3233f;
		public const float DURATION_FADE_OUT_MAIN_MUSIC = 150f;
		public const float DURATION_OF_SONG_FADE_OUT = 100f;
		public const float DURATION_OF_REST_OF_FG_OUTRO_ANIM = 1650f;

		/// <summary>
		/// A reel-symbol rect (the sample symbol size of RubyLinkSlotEnums), which the wild clip
		/// rects stretch over two or three rows.
		/// </summary>
		public const int OFFSET_TO_REEL_RECTS = RubyLinkSlotEnums.COORDS_SampleSymbolSize;
	}

	/// <summary>
	/// Coordinate offsets into the shared Ruby Link asset map (RubyLinkSlotEnums): the reels, the
	/// 15 Ruby Link board cells (reel by reel) and the paychart glass over the game screen.
	/// </summary>
	public static class RubyLinkHelper
	{
		public const int OFFSET_TO_PAYCHART = RubyLinkSlotEnums.COORDS_GameScreen;
		public const int OFFSET_TO_REEL = RubyLinkSlotEnums.COORDS_Reel_01;
		public const int OFFSET_TO_BOARDRECTS = RubyLinkSlotEnums.COORDS_RubyLink_Reel_01;
	}

	/// <summary>
	/// Symbols the game names: A to D (whose pay compositions it attaches), the bonus and the four
	/// jackpot symbols, ids of RubyLinkCleopatrasEmpireSlotEnums.
	/// </summary>
	public enum RubyLinkCleopatrasEmpireSymbols
	{
		PIRATE_OF_PALACE = RubyLinkCleopatrasEmpireSlotEnums.SYMBOL_A,
		ANCIENT_CITY_TOWN = RubyLinkCleopatrasEmpireSlotEnums.SYMBOL_B,
		ANUBIS = RubyLinkCleopatrasEmpireSlotEnums.SYMBOL_C,
		ATEN = RubyLinkCleopatrasEmpireSlotEnums.SYMBOL_D,
		BONUS = RubyLinkCleopatrasEmpireSlotEnums.SYMBOL_BONUS,
		GRAND_JACPOT = RubyLinkCleopatrasEmpireSlotEnums.SYMBOL_FEATURE_GRAND,
		MAJOR_JACPOT = RubyLinkCleopatrasEmpireSlotEnums.SYMBOL_FEATURE_MAJOR,
		MINOR_JACPOT = RubyLinkCleopatrasEmpireSlotEnums.SYMBOL_FEATURE_MINOR,
		MINI_JACPOT = RubyLinkCleopatrasEmpireSlotEnums.SYMBOL_FEATURE_MINI
	}

	/// <summary>
	/// Free-game transition substates, the SUBSTATE_ values of RubyLinkCleopatrasEmpireSlotEnums.
	/// </summary>
	public enum RubyLinkCleopatrasEmpireBonusSubstates
	{
		NON_STATE = RubyLinkCleopatrasEmpireSlotEnums.SUBSTATE_INVALID,
		FREE_GAMES_TRANS_IN_INTRO = RubyLinkCleopatrasEmpireSlotEnums.SUBSTATE_TRANS_IN_ENTER,
		FREE_GAMES_TRANS_IN_IDLE = RubyLinkCleopatrasEmpireSlotEnums.SUBSTATE_TRANS_IN_IDLE,
		FREE_GAMES_TRANS_IN_EXIT = RubyLinkCleopatrasEmpireSlotEnums.SUBSTATE_TRANS_IN_EXIT,
		FREE_GAMES_TRANS_OUT_ENTER = RubyLinkCleopatrasEmpireSlotEnums.SUBSTATE_TRANS_OUT_ENTER,
		FREE_GAMES_TRANS_OUT_IDLE = RubyLinkCleopatrasEmpireSlotEnums.SUBSTATE_TRANS_OUT_IDLE,
		FREE_GAMES_TRANS_OUT_EXIT = RubyLinkCleopatrasEmpireSlotEnums.SUBSTATE_TRANS_OUT_EXIT
	}

	/// <summary>
	/// Layer indices of the game's compositions: the LAYERS_ constant of
	/// RubyLinkCleopatrasEmpireSlotEnums for the particle, sprite or font the game puts on each.
	/// </summary>
	public static class LAYERS
	{
		public const int WAVES_PARTICLES = RubyLinkCleopatrasEmpireSlotEnums.LAYERS_FG_Bkg_Waves_ATTACH_FG_Bkg_WavesEFX_4;
		public const int FG_STATIC_BG = RubyLinkCleopatrasEmpireSlotEnums.LAYERS_FG_Intro_Enter_ATTACH_FG_Bkg_0;
		public const int BASE_STATIC_BG = RubyLinkCleopatrasEmpireSlotEnums.LAYERS_FG_Intro_Enter_ATTACH_BG_Bkg_1;
		public const int PARTICLE_LAYER = RubyLinkCleopatrasEmpireSlotEnums.LAYERS_FG_Intro_Idle_ATTACH_FG_Idle_EFX_4;
		public const int FG_OUTRO_PARTICLES_T = RubyLinkCleopatrasEmpireSlotEnums.LAYERS_FG_Outro_Enter_ATTACH_FG_Outro_Idle_EFX_8;
		public const int FG_OUTRO_TOTAL_FONT_T = RubyLinkCleopatrasEmpireSlotEnums.LAYERS_FG_Outro_Enter_ATTACH_TallyFontRect_11;
		public const int FG_OUTRO_PARTICLES_S = RubyLinkCleopatrasEmpireSlotEnums.LAYERS_FG_Outro_Enter_ATTACH_FG_Outro_Enter_EFX_15;
		public const int FG_OUTRO_PARTICLES_E = RubyLinkCleopatrasEmpireSlotEnums.LAYERS_FG_Outro_Exit_ATTACH_FG_Outro_Exit_EFX_0;
		public const int FG_OUTRO_PARTICLES_I = RubyLinkCleopatrasEmpireSlotEnums.LAYERS_FG_Outro_Exit_ATTACH_FG_Outro_Idle_EFX_9;
		public const int FG_OUTRO_TOTAL_FONT_E = RubyLinkCleopatrasEmpireSlotEnums.LAYERS_FG_Outro_Exit_ATTACH_TallyFontRect_10;
		public const int RETRIG_PARTICLES = RubyLinkCleopatrasEmpireSlotEnums.LAYERS_Retrigger_Retrigger_ATTACH_RetriggerEFX_5;
		public const int SYMBOL_DEFAULT_PARTICLES = RubyLinkCleopatrasEmpireSlotEnums.LAYERS_Sym_Bns_Pay_ATTACH_Sym_Bns_Pay_EFX_2;
		public const int SYMBOL_MUD_PARTICLES = RubyLinkCleopatrasEmpireSlotEnums.LAYERS_Sym_Bns_Pay_ATTACH_Sym_Bns_Pay02_EFX_12;
		public const int FRONT_WIND = RubyLinkCleopatrasEmpireSlotEnums.LAYERS_Sym_Wild_Pay_ATTACH_Sym_Wild_EFX_7;
		public const int WILD_ANIMATION = RubyLinkCleopatrasEmpireSlotEnums.LAYERS_FG_Sym_Wild_Pay_ATTACH_Sym_0;
		public const int WILD_ANIMATION_FRONT = RubyLinkCleopatrasEmpireSlotEnums.LAYERS_FG_Sym_Wild_Pay_ATTACH_FGWildPayEFX_1;
		public const int FEATURE_GRAND_PARTICLES = RubyLinkCleopatrasEmpireSlotEnums.LAYERS_Sym_Feat_Land_Feat_Grand_2;
		public const int FEATURE_MAJOR_PARTICLES = RubyLinkCleopatrasEmpireSlotEnums.LAYERS_Sym_Feat_Land_Feat_Major_3;
		public const int FEATURE_MINOR_PARTICLES = RubyLinkCleopatrasEmpireSlotEnums.LAYERS_Sym_Feat_Land_Feat_Minor_4;
		public const int FEATURE_MINI_PARTICLES = RubyLinkCleopatrasEmpireSlotEnums.LAYERS_Sym_Feat_Land_Feat_Mini_5;
		public const int FEATURE_TEXT = RubyLinkCleopatrasEmpireSlotEnums.LAYERS_Sym_Feat_Land_ATTACH_FeatFont_21;
	}

	/// <summary>
	/// Jackpot ranks the game keeps per reel (_dict_SymbolIdToJackpotId: the mini symbol 1, minor
	/// 2, major 3), the JACKPOT_TYPE_ values of RubyLinkSlotEnums.
	/// </summary>
	public enum Jackpot
	{
		MINI = RubyLinkSlotEnums.JACKPOT_TYPE_MINI,
		MINOR = RubyLinkSlotEnums.JACKPOT_TYPE_MINOR,
		MAJOR = RubyLinkSlotEnums.JACKPOT_TYPE_MAJOR
	}

	/// <summary>
	/// The reel sets the collectables read, as Neptune's Dynasty gives them: 0 the base, 1 the free
	/// spins, 2 the Ruby Link board.
	/// </summary>
	public enum CollectablesFilters
	{
		SYMBOL = RubyLinkCleopatrasEmpireSlotEnums.REEL_SET_MAIN,
		COIN = RubyLinkCleopatrasEmpireSlotEnums.REEL_SET_FREE,
		PRIZE = RubyLinkCleopatrasEmpireSlotEnums.REEL_SET_RUBY_LINK
	}

	/// <summary>
	/// The bonus id the free spins report when they end.
	/// </summary>
	public static class GameLabels
	{
		public const int TITLE_FREE_SPINS = RubyLinkCleopatrasEmpireSlotEnums.BONUS_ID_FREE_SPINS;
	}

	/// <summary>
	/// The celebration level from which the wild pay sound plays, the medium level (3) Neptune's
	/// Dynasty plays it from.
	/// </summary>
	public enum CELEBRATION_LEVELS
	{
		BRONZE = 3
	}
}
