namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.WrapAround
{
	/// <summary>
	/// Bonus round and reel set ids of the standard-size Wrap Around game; the same ids as
	/// HydraWrapAroundSlotEnums (bonus rounds 194 to 201).
	/// </summary>
	public class HydraWrapAroundReelSlotAPI
	{
		public const int WA_SETID_FREEGAME				= HydraWrapAroundSlotEnums.REEL_SET_FREE;

		public const int WA_BONUS_TRANS_IN				= HydraWrapAroundSlotEnums.BONUS_TRANS_IN;
		public const int WA_BONUS_CLICK_TO_CONTINUE		= HydraWrapAroundSlotEnums.BONUS_CLICK_TO_CONTINUE;
		public const int WA_BONUS_FREE_SPINS			= HydraWrapAroundSlotEnums.BONUS_FREE_SPINS;
		public const int WA_BONUS_RETRIGGER				= HydraWrapAroundSlotEnums.BONUS_RETRIGGER;
		public const int WA_BONUS_TALLY_AND_TRANS_OUT	= HydraWrapAroundSlotEnums.BONUS_TALLY_TRANS_OUT;
		public const int WA_BONUS_FIVE_OF_A_KIND		= HydraWrapAroundSlotEnums.BONUS_FIVE_OF_A_KIND;
		public const int WA_BONUS_EXPANDING_SYMBOL		= HydraWrapAroundSlotEnums.BONUS_EXPANDING_SYMBOL;
		public const int WA_BONUS_REVEAL_SYMBOL			= HydraWrapAroundSlotEnums.BONUS_REVEAL;
	}
}
