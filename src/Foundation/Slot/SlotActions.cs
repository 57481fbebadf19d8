/*
 * Player slot actions and bet change kinds; NONE is 0 in both enums, so it is the default.
 */
namespace RENNOTIA.Foundation.Slot
{
  public enum SlotActions
  {
    NONE,
    INSERT_MONEY,
    MAX_BET,
    PLAY_REPEAT_BET,
    BET_ONE_PAYLINE,
    BET_ONE_CREDIT,
    BET_ONE_LESS_PAYLINE,
    BET_ONE_LESS_CREDIT,
    SHOW_PAYCHART,
    CASH_OUT,
    FORCE_CASH_OUT,
    CHANGE_PAYBACK_ODDS,
    CHANGE_DENOMINATION,
    SHOW_PREVIOUS_PAYCHART,
    SHOW_NEXT_PAYCHART,
    SHOW_INSERT_MONEY,
    CLOSE_PAYCHARTS,
    FINISH_PAYOUTS
  }

  /// <summary>
  /// Special event ids (SlotEventSlotSpecialEvent) of slot actions beyond SlotActions.
  /// </summary>
  public static class SlotActionsExtended
  {
    /// <summary>
    /// 1001 lies above every SlotActions value (0 to 17), so as an int it cannot equal one of them.
    /// </summary>
    public const int FREESPINS_METHOD_ONE_TRIGGERED = 1001;
  }

  public enum SlotBetChangeTypes
  {
    NONE,
    DENOM,
    PAYLINE_BET_COUNT,
    BET_PER_LINE,
    PAYBACK_ODDS,
    MAX_BET,
    MIN_BET,
    TOTAL_BET,
    CASH_OUT
  }
}
