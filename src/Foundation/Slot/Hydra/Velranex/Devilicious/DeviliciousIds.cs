namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Devilicious
{
	// Id sets the game reads by name; the values are the numbers of DeviliciousSlotEnums and
	// DeviliciousAssetMap where they name the same thing.

	/// <summary>
	/// Reel sets: the _01 sets are the normal reels, the _02 sets the hot-zone reels.
	/// </summary>
	public static class DeviliciousReelSetIDs
	{
		public const int MAIN_REEL_SET_01 = DeviliciousSlotEnums.REEL_SET_MAIN;
		public const int MAIN_REEL_SET_02 = DeviliciousSlotEnums.REEL_SET_HOTZONE;
		public const int FREESPIN_REEL_SET_01 = DeviliciousSlotEnums.REEL_SET_FREE;
		public const int FREESPIN_REEL_SET_02 = DeviliciousSlotEnums.REEL_SET_FREE_HOTZONE;
	}

	/// <summary>
	/// Ids of the game states (the GAME_ numbers).
	/// </summary>
	public static class DeviliciousGameStateIDs
	{
		public const int MAIN_GAME_STATE_ID = DeviliciousSlotEnums.GAME_MAIN;
		public const int FREESPIN_GAME_STATE_ID = DeviliciousSlotEnums.GAME_FREE_GAME;
		public const int WHEEL_BONUS_GAME_STATE_ID = DeviliciousSlotEnums.GAME_WHEEL;
		public const int PICKEM_BONUS_GAME_STATE_ID = DeviliciousSlotEnums.GAME_PICKEM;
	}

	/// <summary>
	/// Game states as the asset map indexes its per-state samples.
	/// </summary>
	public static class GameStateHelper
	{
		public const int GS_BASE = DeviliciousSlotEnums.GAME_MAIN;
		public const int GS_FREEGAMES = DeviliciousSlotEnums.GAME_FREE_GAME;
		public const int GS_WHEELBONUS = DeviliciousSlotEnums.GAME_WHEEL;
		public const int GS_PICKEM = DeviliciousSlotEnums.GAME_PICKEM;
		public const int NUMBER_OF_VALID_GAME_STATES = DeviliciousSlotEnums.GAME_COUNT;
	}

	public enum GameState
	{
		GS_BASE = GameStateHelper.GS_BASE,
		GS_FREEGAMES = GameStateHelper.GS_FREEGAMES,
		GS_WHEELBONUS = GameStateHelper.GS_WHEELBONUS,
		GS_PICKEM = GameStateHelper.GS_PICKEM
	}

	/// <summary>
	/// The wheel bonus runs as the wheel game state.
	/// </summary>
	public enum BonusGameStates
	{
		GAMESTATE_BONUS = DeviliciousSlotEnums.GAME_WHEEL
	}

	/// <summary>
	/// Bonus round ids (the BONUS_ numbers).
	/// </summary>
	public static class BonusRoundIDs
	{
		public const int NO_BONUS_ID = DeviliciousSlotEnums.BONUS_NONE;
		public const int TRANSITION_IN_WHEEL = DeviliciousSlotEnums.BONUS_TRANS_IN;
		public const int TRANSITION_OUT_WHEEL = DeviliciousSlotEnums.BONUS_TRANS_OUT;
		public const int WHEEL = DeviliciousSlotEnums.BONUS_WHEEL;
		public const int HOT_ZONE = DeviliciousSlotEnums.BONUS_HOTZONE;
		public const int BIG_WIN = DeviliciousSlotEnums.BONUS_BIG_WIN;
		public const int FIVE_OF_A_KIND = DeviliciousSlotEnums.BONUS_FIVE_OF_A_KIND;
	}

	/// <summary>
	/// Symbols the game handles by name: the wheel scatter, the devil (pick'em) bonus and the
	/// lady that the hot zone turns into a fire wild.
	/// </summary>
	public static class DeviliciousSymbols
	{
		public const int WHEEL_SYMBOL_INDEX = DeviliciousSlotEnums.SYMBOL_WHEEL;
		public const int DEVIL_SYMBOL_INDEX = DeviliciousSlotEnums.SYMBOL_BONUS;
		public const int LADY_AS_FIRE_WILD_SYMBOL_INDEX = DeviliciousSlotEnums.SYMBOL_HOTZONE;
	}

	/// <summary>
	/// Symbol shown on the wheel wedges.
	/// </summary>
	public enum SymbolTypes
	{
		SCATTERWHEEL_0 = DeviliciousSlotEnums.SYMBOL_WHEEL
	}

	/// <summary>
	/// Reel-set keys of the two pay-less symbol sets the asset map builds after the four reel
	/// sets.
	/// </summary>
	public static class DeviliciousReelController
	{
		public const int ID_KEY_CONGRATS = DeviliciousSlotEnums.REEL_SET_COUNT;
		public const int ID_KEY_PICKEM = DeviliciousSlotEnums.REEL_SET_COUNT + 1;
	}

	/// <summary>
	/// Coordinate slots of the game states.
	/// </summary>
	public enum SpriteLocationTypes
	{
		VIEW_0 = DeviliciousSlotEnums.COORDS_Game_Screen,
		BONUS_VIEW = DeviliciousSlotEnums.COORDS_WB_GirlRect,
		BONUS_VIEW_WHEEL = DeviliciousSlotEnums.COORDS_WB_WheelRect,
		BONUS_VIEW_FOOTER = DeviliciousSlotEnums.COORDS_TransitionFromBottom,
		SYMBOL_BONUS_COIN = DeviliciousSlotEnums.COORDS_SymRect
	}

	public static class AbstractAssetMap
	{
		/// <summary>
		/// Asset kinds of DeviliciousAssetMap.CreateSprite.
		/// </summary>
		public enum AssetMapIndex
		{
			LOGO_ANIMATION_INDEX = 0,		// ASSET_AECOMP
			PARTICLE_ANIMATION_INDEX = 1,	// ASSET_PARTICLE
			SCATTER_ANIMATION_INDEX = 3		// ASSET_MOVIE
		}
	}
}
