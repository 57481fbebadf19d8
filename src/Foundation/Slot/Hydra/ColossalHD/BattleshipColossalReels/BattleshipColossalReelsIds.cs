namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
{
	// Ids the game reads by name; the values are those of BattleshipColossalReelsSlotEnums, the
	// celebrations base and the asset map where they name the same thing.

	/// <summary>
	/// Reel sets, bonus substates, coordinates and ship types of the battle board.
	/// </summary>
	public static class BCR_Constants
	{
		/// <summary>
		/// The base game's set and the one free spins play on (GetAppropriateReelSet's 2).
		/// </summary>
		public enum REELSET
		{
			BASE = BattleshipColossalReelsSlotEnums.REEL_SET_MAIN,
			BONUS = BattleshipColossalReelsSlotEnums.REEL_SET_BATTLESHIP_SPINS
		}

		/// <summary>
		/// Substates the board switches to once it is shown (it waits for a pick) and after a
		/// tile is picked (it reveals the pick).
		/// </summary>
		public enum BONUS
		{
			STORY_BOARD_TRANS = BattleshipColossalReelsSlotEnums.SUBSTATE_BATTLE_BOARD_WAIT_FOR_PICK,
			STORY_BOARD_SELECTION = BattleshipColossalReelsSlotEnums.SUBSTATE_BATTLE_BOARD_REVEAL_PICK
		}

		/// <summary>
		/// The first of the 20 board tiles (A1 to D5), whose reveal the board places at the same ids.
		/// </summary>
		public enum COORDS
		{
			BATTLE_BOARD_0 = BattleshipColossalReelsSlotEnums.COORDS_A1
		}

		/// <summary>
		/// Ship ids (keys of the ship animations) such that each ship's attach layer is the one its
		/// idle sprite takes in the free-spin background: patrol boat 1, battleship 2, carrier 3,
		/// destroyer 4.
		/// </summary>
		public enum PEG_TYPE
		{
			BIG_SHIP = BattleshipColossalReelsSlotEnums.BATTLESHIP_PATROL_BOAT,
			SMALL_SHIP = BattleshipColossalReelsSlotEnums.BATTLESHIP_DESTROYER,
			MED_SHIP = BattleshipColossalReelsSlotEnums.BATTLESHIP_BATTLESHIP,
			CARRIER = BattleshipColossalReelsSlotEnums.BATTLESHIP_CARRIER
		}
	}

	/// <summary>
	/// The three animations of a ship: idle, hit and sink (indices of its sprite array).
	/// </summary>
	public static class AniShip
	{
		public const int IDLE = BattleshipColossalReelsSlotEnums.IDLE_SHIP;
		public const int ATTACK = BattleshipColossalReelsSlotEnums.HIT_SHIP;
		public const int SINK = BattleshipColossalReelsSlotEnums.SINKING_SHIP;
	}

	public partial class BattleshipColossalReelsSlotGame
	{
		/// <summary>
		/// The battle board substates, the keys of the bonus enter, update and exit tables.
		/// </summary>
		public static class Math
		{
			public enum eSixPickSubstates
			{
				BattleBoardWaitForPickSubstate = BattleshipColossalReelsSlotEnums.SUBSTATE_BATTLE_BOARD_WAIT_FOR_PICK,
				BattleBoardRevealPickSubstate = BattleshipColossalReelsSlotEnums.SUBSTATE_BATTLE_BOARD_REVEAL_PICK,
				BattleBoardSpinsEnterSubstate = BattleshipColossalReelsSlotEnums.SUBSTATE_BATTLE_BOARD_SPINS_ENTER,
				BattleBoardApplyEnhancementsInitSubstate = BattleshipColossalReelsSlotEnums.SUBSTATE_BATTLE_BOARD_APPLY_ENHANCEMENTS_INIT,
				BattleBoardApplyEnhancementsMoveSubstate = BattleshipColossalReelsSlotEnums.SUBSTATE_BATTLE_BOARD_APPLY_ENHANCEMENTS_MOVE
			}
		}
	}

	/// <summary>
	/// The big win count-up rect: the coordinates' big win font rect.
	/// </summary>
	public enum CoordIndex
	{
		COORD_BONUS_MOVED_CASH_WINNINGS = BattleshipColossalReelsSlotEnums.COORDS_BigWinFontRect
	}

	/// <summary>
	/// The big win celebration level.
	/// </summary>
	public enum CelebrationLevel
	{
		BigWin = HydraSlotCelebrations.CELEBRATION_LEVEL_BIG_WIN
	}

	/// <summary>
	/// The celebration rect the big win count-up moves to: the count-up rect SetupAssets gives.
	/// </summary>
	public enum CelebrationItems
	{
		BigWinCount = CelebrationAreaRect.CELEBRATION_COUNTUP
	}

	/// <summary>
	/// Fade of the big win count-up, in ms: the 250 the celebrations base fades its count-up in.
	/// </summary>
	public enum FadeTimes
	{
		BigWinCountupFade = 250
	}

	/// <summary>
	/// The big win stinger: the first of the asset map's BIGWIN_BANGUP_END_C stingers.
	/// </summary>
	public enum BGSampleIndices
	{
		BIG_WIN = 15
	}
}
