/*
 * Gives QuickHitVolcanoMathModel two nested enums that name bonus ids and pick'em sub-states.
 * Their values are taken from QuickHitVolcanoSlotEnums constants, so casting a member to int gives
 * the shared number.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitVolcano
{
	public partial class QuickHitVolcanoMathModel
	{
		/// <summary>
		/// Bonus ids (the BONUS_ numbers of QuickHitVolcanoSlotEnums).
		/// </summary>
		public enum BONUS_IDS
		{
			/// <summary>
			/// The values come from the constants, not from the order of the members.
			/// </summary>
			PICKEMTRANSIN = QuickHitVolcanoSlotEnums.BONUS_PICKEM_TRANS_IN,
			PICKEM = QuickHitVolcanoSlotEnums.BONUS_PICKEM,
			TRANSIN = QuickHitVolcanoSlotEnums.BONUS_FS_TRANS_IN,
			FREESPINS = QuickHitVolcanoSlotEnums.BONUS_FREE_SPINS,
			RETRIGGER = QuickHitVolcanoSlotEnums.BONUS_RETRIGGER,
			TALLY = QuickHitVolcanoSlotEnums.BONUS_TALLY,
			TRANSOUT = QuickHitVolcanoSlotEnums.BONUS_FS_TRANS_OUT,
			TRANSOUTCOMPLETE = QuickHitVolcanoSlotEnums.BONUS_TRANS_OUT_COMPLETE,
			BIGWIN = QuickHitVolcanoSlotEnums.BONUS_BIG_WIN,
			/// <summary>
			/// BELLBIGWIN takes BONUS_BELL, not BONUS_BIG_WIN.
			/// </summary>
			BELLBIGWIN = QuickHitVolcanoSlotEnums.BONUS_BELL
		}

		/// <summary>
		/// Pick'em sub-states (the SUBSTATE_ numbers).
		/// </summary>
		public enum PICK_SUBSTATES
		{
			/// <summary>
			/// Only one sub-state is named.
			/// </summary>
			WAIT_FOR_PICK = QuickHitVolcanoSlotEnums.SUBSTATE_WAIT_FOR_PICK
		}
	}
}
