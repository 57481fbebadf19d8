namespace RENNOTIA.Foundation.Slot.Hydra.SpeedSpins
{
	/// <summary>
	/// Bonus unique ids of the Speed Spins slots, in the order a free-spin trigger queues them;
	/// they start at 100 to stay clear of the ids the framework queues itself.
	/// </summary>
	public enum SpeedSpinBonuses
	{
		JACKPOT_LANDING_BONUS = 100,
		TRANS_IN_A_BONUS,
		TRANS_IN_B_BONUS,
		FREE_SPIN_BONUS,
		RE_TRIGGER_BONUS,
		TRANS_OUT_BONUS
	}
}
