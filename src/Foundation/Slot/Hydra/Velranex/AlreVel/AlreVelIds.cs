namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlreVel
{
	// Names the game reads; the values are the numbers of AlreVelSlotEnums where it names the
	// same thing.

	public partial class AlreVelSlotGame
	{
		/// <summary>
		/// Reel sets whose mystery symbol the math model replaces: the main reels (also used by
		/// the wheel-of-death free games) and the trickster free-game reels.
		/// </summary>
		public const int BASE_FS = AlreVelSlotEnums.REEL_SET_MAIN;
		public const int TRICKSTER_FS = AlreVelSlotEnums.REEL_SET_FREE_TRICKSTER;

		protected const int MAX_REELS = AlreVelSlotEnums.NUM_REELS;

		/// <summary>
		/// The free games that show the wheel-of-death free-games counter.
		/// </summary>
		protected const int GEISHA_FREESPINS_ID = AlreVelSlotEnums.BONUS_WHEEL_O_DEATH_FREE_SPINS;
	}

	/// <summary>
	/// Symbol ids by name (the number is the id).
	/// </summary>
	public static class AlreVelSymbols
	{
		public const int SYM_ACE_1 = AlreVelSlotEnums.SYMBOL_A;
		public const int SYM_KING_2 = AlreVelSlotEnums.SYMBOL_B;
		public const int SYM_QUEEN_3 = AlreVelSlotEnums.SYMBOL_C;
		public const int SYM_JACK_4 = AlreVelSlotEnums.SYMBOL_D;
		public const int SYM_BOARD_5 = AlreVelSlotEnums.SYMBOL_E;
		public const int SYM_CLOWN_6 = AlreVelSlotEnums.SYMBOL_F;
		public const int SYM_STILTS_7 = AlreVelSlotEnums.SYMBOL_G;
		public const int SYM_MIRROR_8 = AlreVelSlotEnums.SYMBOL_H;
		public const int SYM_QUEST_9 = AlreVelSlotEnums.SYMBOL_I;
		public const int SYM_MYSTERY_CL13 = AlreVelSlotEnums.SYMBOL_MYSTERY;
	}

	/// <summary>
	/// The free games being left (the free-spins bonus ids): regular, trickster, wheel of death.
	/// </summary>
	public enum eFreeSpinsMode
	{
		TRANSOUT_REGULAR = AlreVelSlotEnums.BONUS_WHEEL,
		TRANSOUT_TRICKSTER = AlreVelSlotEnums.BONUS_TRICKSTER_FREE_SPINS,
		TRANSOUT_WHEEL_OF_DEATH = AlreVelSlotEnums.BONUS_WHEEL_O_DEATH_FREE_SPINS
	}

	public enum eWheelOfDeathSubStates
	{
		DISPLAY_WHEEL = AlreVelSlotEnums.SUBSTATE_WHEEL_OF_DEATH_DISPLAY_WHEEL,
		SPIN_WHEEL = AlreVelSlotEnums.SUBSTATE_WHEEL_OF_DEATH_SPIN_WHEEL,
		ANIMATE_WHEEL_LANDING_BADGE = AlreVelSlotEnums.SUBSTATE_WHEEL_OF_DEATH_ANIMATE_LANDING_BADGE
	}

	/// <summary>
	/// Coordinate slots the badge fire particles fly to (the meters of the wheel of death).
	/// </summary>
	public enum eCoordIndex
	{
		FREE_GAMES_COUNTER_PARTICLE_MID_POINT = AlreVelSlotEnums.COORDS_Bonus_Wheel_Meters_FreeGames_Rect,
		FREE_GAMES_MULTIPLIER_COUNTER_PARTICLE_MID_POINT = AlreVelSlotEnums.COORDS_Bonus_Wheel_Meters_Mulitplier_Rect
	}

	/// <summary>
	/// The music spot the transition music fades in on; its value is the fade's end volume
	/// (full volume, as the game's other fade-ins use).
	/// </summary>
	public enum eAudioTrackIndex
	{
		ID_MUSIC_SPOT_1 = 100
	}

	/// <summary>
	/// The coordinate slot of one symbol cell (origin and size of a symbol).
	/// </summary>
	public static class ASSET
	{
		public const int NULL = AlreVelSlotEnums.COORDS_SampleSymbol;
	}
}
