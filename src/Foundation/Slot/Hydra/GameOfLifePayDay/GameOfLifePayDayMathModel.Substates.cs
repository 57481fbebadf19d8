namespace RENNOTIA.Foundation.Slot.Hydra.GameOfLifePayDay
{
	public partial class GameOfLifePayDayMathModel
	{
		/// <summary>
		/// Bonus sub-states the slot game keys its enter, update and exit tables with beside
		/// MessageType; each pairs with the state method of the same step, so the values are the
		/// SUBSTATE_ ids of GameOfLifePayDaySlotEnums.
		/// </summary>
		public enum BasicSubstates
		{
			PEG_BONUS_LOOP = GameOfLifePayDaySlotEnums.SUBSTATE_PEGGINI_ANIMATE,
			PEG_BONUS_OUTRO = GameOfLifePayDaySlotEnums.SUBSTATE_PEGGINI_OUTRO,
			FREE_THROW_MOVE_PEG = GameOfLifePayDaySlotEnums.SUBSTATE_FREE_THROW_MOVE_PEG,
			CAREER_DAY_PEGS_ENTER = GameOfLifePayDaySlotEnums.SUBSTATE_CAREER_DAY_PEGS_ENTER,
			CAREER_DAY_PLAYER_PICK = GameOfLifePayDaySlotEnums.SUBSTATE_CAREER_DAY_WAIT_FOR_PICK,
			CAREER_DAY_FLIP_CARDS = GameOfLifePayDaySlotEnums.SUBSTATE_CAREER_DAY_ANIMATE_PICK,
			CAREER_DAY_TRANS_OUT = GameOfLifePayDaySlotEnums.SUBSTATE_CAREER_DAY_TRANS_OUT
		}
	}
}
