namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.SpiritOfDragonAndHorse
{
	/// <summary>
	/// Bonus ids the slot game queues by name: the spoofed countup of the scatter pay before free
	/// spins is the bonus its InitBonus and UpdateBonus run as 103 (BONUS_TRIGGER).
	/// </summary>
	public static class BonusRoundIDs
	{
		public const int SPOOF_COUNTUP = SpiritOfDragonAndHorseSlotEnums.BONUS_TRIGGER;
	}
}
