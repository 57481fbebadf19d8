using RENNOTIA.Foundation.Slot.Hydra.GPlus;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlusHD
{
	/// <summary>
	/// Reel set and bonus round ids of the HD GPlus games; the same ids as HydraGPlusSlotEnums
	/// (reel sets 0 and 1, bonus rounds 92 to 99).
	/// </summary>
	public class HydraGPlusBonusRounds
	{
		public const int HydraGPlusMainReelSetID			= HydraGPlusSlotEnums.REEL_SET_MAIN;
		public const int HydraGPlusFreeSpinsReelSetID		= HydraGPlusSlotEnums.REEL_SET_FREE;

		public const int HydraGPlusBonus_FreeSpins			= HydraGPlusSlotEnums.BONUS_FREE_SPINS;
		public const int HydraGPlusBonus_FSTransIn			= HydraGPlusSlotEnums.BONUS_TRANS_IN;
		public const int HydraGPlusBonus_FSTransOut			= HydraGPlusSlotEnums.BONUS_TRANS_OUT;
		public const int HydraGPlusBonus_FSRetrigger		= HydraGPlusSlotEnums.BONUS_RETRIGGER;
		public const int HydraGPlusBonus_FSTallyBonus		= HydraGPlusSlotEnums.BONUS_TALLY;
		public const int HydraGPlusBonus_FSClickToContinue	= HydraGPlusSlotEnums.BONUS_CLICK_TO_CONTINUE;
		public const int HydraGPlusBonus_FiveOfAKind		= HydraGPlusSlotEnums.BONUS_FIVE_OF_A_KIND;
		public const int HydraGPlusBonus_AfterTransition	= HydraGPlusSlotEnums.BONUS_AFTER_TRANSITION;
	}
}
