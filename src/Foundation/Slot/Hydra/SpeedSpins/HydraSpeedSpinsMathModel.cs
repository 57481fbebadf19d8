namespace RENNOTIA.Foundation.Slot.Hydra.SpeedSpins
{
	/// <summary>
	/// Math of a Speed Spins game as HydraSpeedSpinsSlotGame reads it: the scatter pay for a count
	/// of bonus symbols (a multiplier of the total bet) and the jackpot prize of a progressive
	/// level 0 to 2 (a multiplier of the bet per line). Each game's math model gives its own
	/// tables.
	/// </summary>
	public abstract class HydraSpeedSpinsMathModel : LegacyMathModel
	{
		public abstract int GetScatterPay(int iNumberOfBonusSymbols);

		public abstract int GetJackpotPrizeValue(int iProgressiveLevel);
	}
}
