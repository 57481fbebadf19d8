namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.LittleRedAndTheWolf
{
	public partial class LittleRedAndTheWolfSlotGame
	{
		// Ids the slot game names, from LittleRedAndTheWolfSlotEnums and the Blade layout.
		private const int BASE_GAME_REEL_SET_INDEX = LittleRedAndTheWolfSlotEnums.REEL_SET_MAIN;
		private const int FREE_SPIN_REEL_SET_INDEX = LittleRedAndTheWolfSlotEnums.REEL_SET_FREE;
		/// <summary>The number of reels (the cheat bins count six of them).</summary>
		private const int numReelSets = LittleRedAndTheWolfSlotEnums.NUM_REELS;
		private const int VISIBLE_ROW_COUNT = LittleRedAndTheWolfSlotEnums.NUM_ROWS;
		/// <summary>Three bonus symbols trigger free spins (the trigger check is "more than 2").</summary>
		private const int TIMES_BONUS_NEEDS_TO_BE_LANDED_TO_TRIGGER_FS = 3;
		/// <summary>The Blade coordinate that the other Blade games set to the zero-height rect below the reels.</summary>
		private const int SYMBOL_OVERLAY_INDEX = 1;

		/// <summary>Blade coordinates of the big-win meter and its countup, as the other Blade games use them.</summary>
		private enum BonusCoords
		{
			BIG_WIN_METER = 16,
			PAYOUT_COUNTUP = 17
		}

		/// <summary>Cheat-button groups: one per reel set.</summary>
		private enum eReelSet
		{
			kBaseSet = LittleRedAndTheWolfSlotEnums.REEL_SET_MAIN,
			kFreeSpinSet = LittleRedAndTheWolfSlotEnums.REEL_SET_FREE
		}

		private enum eSymbols
		{
			kWild = LittleRedAndTheWolfSlotEnums.SYM_WILD,
			kBonus = LittleRedAndTheWolfSlotEnums.SYM_BONUS
		}

		/// <summary>
		/// Slots of the game's coordinate file. Reels count from the left (reel 0 is
		/// COORDS_Reel_01); the tiger's clip rects over 6, 5, 4 and 3 reels are the n-reel particle
		/// rects; the retrigger celebration sits at the centre of the screen.
		/// </summary>
		private enum eCoordConstants
		{
			kReel0 = LittleRedAndTheWolfSlotEnums.COORDS_Reel_01,
			kReel1 = LittleRedAndTheWolfSlotEnums.COORDS_Reel_02,
			kReel2 = LittleRedAndTheWolfSlotEnums.COORDS_Reel_03,
			kReel3 = LittleRedAndTheWolfSlotEnums.COORDS_Reel_04,
			kReel4 = LittleRedAndTheWolfSlotEnums.COORDS_Reel_05,
			kReel5 = LittleRedAndTheWolfSlotEnums.COORDS_Reel_06,
			kCoordLine0 = LittleRedAndTheWolfSlotEnums.COORDS_Coord_Line_01,
			kCoordLine1 = LittleRedAndTheWolfSlotEnums.COORDS_Coord_Line_02,
			kCoordLine2 = LittleRedAndTheWolfSlotEnums.COORDS_Coord_Line_03,
			kCoordLine3 = LittleRedAndTheWolfSlotEnums.COORDS_Coord_Line_04,
			kCoordLine4 = LittleRedAndTheWolfSlotEnums.COORDS_Coord_Line_05,
			kCoordLine5 = LittleRedAndTheWolfSlotEnums.COORDS_Coord_Line_06,
			kCoordLineTop0 = LittleRedAndTheWolfSlotEnums.COORDS_Coord_Line_Up_01,
			kCoordLineTop1 = LittleRedAndTheWolfSlotEnums.COORDS_Coord_Line_Up_02,
			kCoordLineTop2 = LittleRedAndTheWolfSlotEnums.COORDS_Coord_Line_Up_03,
			kCoordLineTop3 = LittleRedAndTheWolfSlotEnums.COORDS_Coord_Line_Up_04,
			kCoordLineTop4 = LittleRedAndTheWolfSlotEnums.COORDS_Coord_Line_Up_05,
			kCoordLineTop5 = LittleRedAndTheWolfSlotEnums.COORDS_Coord_Line_Up_06,
			k_012345 = LittleRedAndTheWolfSlotEnums.COORDS_6Reel_Particle,
			k_2345 = LittleRedAndTheWolfSlotEnums.COORDS_5Reel_Particle,
			k_1234 = LittleRedAndTheWolfSlotEnums.COORDS_4Reel_Particle,
			k_123 = LittleRedAndTheWolfSlotEnums.COORDS_3Reel_Particle,
			kMiscRetrigger = LittleRedAndTheWolfSlotEnums.COORDS_CenterScreen,
			kFSRetrigger = LittleRedAndTheWolfSlotEnums.COORDS_Retrigger_FontRect,
			kBonusGuarantee = LittleRedAndTheWolfSlotEnums.COORDS_Winstack_BonusG,
			kWinstackPaysText = LittleRedAndTheWolfSlotEnums.COORDS_Winstack_Pays_FontRect,
			kPlusScatterPays = LittleRedAndTheWolfSlotEnums.COORDS_Winstack_SCATTERPAY
		}
	}

	/// <summary>
	/// Celebration levels the game's celebrations compare with: a Blade big win starts at level 2.
	/// </summary>
	public enum HydraCelebrationLevel
	{
		BIG = HydraBladeSlotCelebrationsHD.BIGWIN_ONE
	}
}
