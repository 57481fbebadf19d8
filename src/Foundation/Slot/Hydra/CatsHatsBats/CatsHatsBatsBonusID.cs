namespace RENNOTIA.Foundation.Slot.Hydra.CatsHatsBats
{
	/// <summary>
	/// Bonus unique ids of Cats Hats Bats, with the bonus states of CatsHatsBatsHDSlotEnums;
	/// SETTRANSITION is the free-spin intro that switches the reel set.
	/// </summary>
	public enum CatsHatsBatsBonusID
	{
		SETTRANSITION = CatsHatsBatsHDSlotEnums.BONUS_FREE_SPINS_INTRO,
		FREE_SPINS = CatsHatsBatsHDSlotEnums.BONUS_FREE_SPINS,
		RETRIGGER = CatsHatsBatsHDSlotEnums.BONUS_RETRIGGER,
		SCATTERPAY = CatsHatsBatsHDSlotEnums.BONUS_SCATTERPAY,
		BATSPLAT = CatsHatsBatsHDSlotEnums.BONUS_BAT_SPLAT_INTRO,
		BATSPLATSET = CatsHatsBatsHDSlotEnums.BOUNS_BAT_SPLAT
	}

	public static class CatsHatsBatsBonusIDExtensions
	{
		/// <summary>
		/// The id as the int the bonus queue stores.
		/// </summary>
		public static int Int(this CatsHatsBatsBonusID id)
		{
			return (int)id;
		}
	}
}
