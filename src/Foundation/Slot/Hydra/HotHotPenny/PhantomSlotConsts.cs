namespace RENNOTIA.Foundation.Slot.Hydra.HotHotPenny
{
	/// <summary>
	/// Bonus unique ids of the Hot Hot Penny slot, the BONUS_ values of HydraHotHotPennySlotEnums,
	/// and the smallest bet per line (in pennies) shown as whole credits rather than cents.
	/// </summary>
	public static class PhantomSlotConsts
	{
		public const int BONUSTYPE_HOTHOTMODEINBONUS = HydraHotHotPennySlotEnums.BONUS_HOTHOTMODEIN;
		public const int BONUSTYPE_HOTHOTMODEOUTBONUS = HydraHotHotPennySlotEnums.BONUS_HOTHOTMODEOUT;
		public const int BONUSTYPE_RESPIN = HydraHotHotPennySlotEnums.BONUS_RESPIN;
		public const int BONUSTYPE_PICKEMTRANSIN = HydraHotHotPennySlotEnums.BONUS_PICKEM_TRANS_IN;
		public const int BONUSTYPE_PICKEMBONUS = HydraHotHotPennySlotEnums.BONUS_PICKEM;
		public const int BONUSTYPE_RETRIGGER = HydraHotHotPennySlotEnums.BONUS_RETRIGGER;
		public const int BONUSTYPE_TRANSITIONOUTBONUS = HydraHotHotPennySlotEnums.BONUS_TRANSITION_OUT;

		/// <summary>
		/// One dollar: below it a bet per line is shown with cents.
		/// </summary>
		public const long MIN_CENT_DENOMINATION = 100;
	}
}
