namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Math of the Win It Again games: whether a spin gets the mystery boost, and its value. The
	/// game's own model supplies them.
	/// </summary>
	public abstract class WMSWIAMathClass : LegacyMathModel
	{
		public abstract bool AwardMysteryBoost();

		public abstract int GetMysteryBoostValue();
	}
}
