namespace RENNOTIA.Foundation.Slot.Hydra.EpicMonopoly
{
	/// <summary>
	/// Bonus unique ids the slot game queues, as its InitBonus and UpdateBonus switches handle
	/// them: the payout bonus and the free-spin trans out (CONST_BONUS_FREE_SPINS_FADE_IN, whose
	/// init is InitFSTransOut).
	/// </summary>
	public enum SlotBasedEpicMonopolyBonusIDs
	{
		ID_PAYOUT_MATRIX_NONDIRECTIONAL = EpicMonopolySlotEnums.BONUS_PAYOUT,
		ID_TRANSOUT_EPIC_MONOPOLY = EpicMonopolySlotEnums.BONUS_TRANS_OUT
	}

	/// <summary>
	/// The around-the-board bonus id, as the same switches handle it.
	/// </summary>
	public enum SlotBasedHydraBonusIDs
	{
		ID_AROUND_THE_BOARD = EpicMonopolySlotEnums.BONUS_AROUND_THE_BOARD
	}
}
