/*
 * Int state codes for a pick'em bonus, numbered 0 to 8 from initial through intro, buttons, pick,
 * reveals, outro, payout and limbo. STATE_COUNT (9) counts the states and is not itself a state.
 */
namespace RENNOTIA.Foundation.Slot
{
  public static class HydraPickemBonusEnums
  {
    public const int STATE_INITIAL = 0;
    public const int STATE_PLAY_INTRO = 1;
    public const int STATE_ACTIVATE_BUTTONS = 2;
    public const int STATE_WAIT_FOR_PICK = 3;
    public const int STATE_SHOW_PICKED = 4;
    public const int STATE_SHOW_GREY = 5;
    public const int STATE_PLAY_OUTRO = 6;
    public const int STATE_PAY_AND_LEAVE = 7;
    public const int STATE_LIMBO = 8;
    public const int STATE_COUNT = 9;
  }
}
