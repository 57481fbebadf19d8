namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.MuGuiying
{
	public partial class MuGuiyingSlotGame
	{
		// Ids the slot game names, from MuGuiyingSlotEnums and the Blade bonus ids.

		/// <summary>
		/// The diamond girls are the girl symbols: 0 to 3 on the base reels, the bonus girls 4 to 7
		/// (which count as diamond scatters) on the free reels.
		/// </summary>
		private enum SymbolTypes
		{
			SYMBOL_DIAMOND_GIRL_0 = MuGuiyingSlotEnums.SYM_GIRL,
			SYMBOL_DIAMOND_GIRL_1 = MuGuiyingSlotEnums.SYM_GIRL_2,
			SYMBOL_DIAMOND_GIRL_2 = MuGuiyingSlotEnums.SYM_GIRL_3,
			SYMBOL_DIAMOND_GIRL_3 = MuGuiyingSlotEnums.SYM_GIRL_4,
			SYMBOL_DIAMOND_GIRL_4 = MuGuiyingSlotEnums.SYM_BONUS_GIRL_1,
			SYMBOL_DIAMOND_GIRL_5 = MuGuiyingSlotEnums.SYM_BONUS_GIRL_2,
			SYMBOL_DIAMOND_GIRL_6 = MuGuiyingSlotEnums.SYM_BONUS_GIRL_3,
			SYMBOL_DIAMOND_GIRL_7 = MuGuiyingSlotEnums.SYM_BONUS_GIRL_4,
			SYMBOL_DIAMOND = MuGuiyingSlotEnums.SYM_DIAMOND,
			SYMBOL_BONUS = MuGuiyingSlotEnums.SYM_BONUS
		}

		/// <summary>The game's own bonus rounds (98 on); free spins themselves run as the Blade bonus 92.</summary>
		private enum MuGuiyingBonusTypes
		{
			BONUS_TYPE_DISAPPER = 92,
			BONUS_TYPE_DIAMOND_SCATTER = MuGuiyingSlotEnums.BONUS_ADD_DIAMOND_SCATTER_PAYLINE,
			BONUS_TYPE_CLEAR_LANDING_SYMBOL_ANIM = MuGuiyingSlotEnums.BONUS_CLEAR_LANDING_SYM_ANIM,
			BONUS_TYPE_FREE_GAME_MUSIC_END = MuGuiyingSlotEnums.BONUS_FS_MUSIC_END,
			BONUS_TYPE_DELAY_BEFORE_NEXT_SPIN_STARTS = MuGuiyingSlotEnums.BONUS_DELAY_BEFORE_NEXTSPIN_START
		}

		/// <summary>
		/// The trans-in is the Blade trans-in bonus (93); the free games' trigger line is shown as
		/// the game's free-games-triggered bonus.
		/// </summary>
		private enum BonusTypes
		{
			BONUS_TYPE_TRANS_IN = 93,
			BONUS_TYPE_INDIVIDUAL_PAYLINE = MuGuiyingSlotEnums.BONUS_FREEGAMES_TRIGGERED
		}

		private enum MuGuiyingReelSetTypes
		{
			REELSET_TYPE_BASE = MuGuiyingSlotEnums.REEL_SET_MAIN,
			REELSET_TYPE_FREE = MuGuiyingSlotEnums.REEL_SET_FREE
		}

		private enum MuGuiyingBonusTranInStateTypes
		{
			BONUS_TRAN_IN_STATE_INITIAL = MuGuiyingSlotEnums.STATE_FREE_GAME_TRANSIN_LIMBO
		}
	}
}
