namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlohaIslandHD
{
	public partial class AlohaIslandHDSlotEnums
	{
		/// <summary>
		/// How a payout is written: in credits or as cash (the celebrations ask for cash).
		/// </summary>
		public enum PayoutDisplay
		{
			eCredits = 0,
			eCash = 1
		}
	}
}
