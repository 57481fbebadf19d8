/*
 * Int state codes for a board avatar: idle 0, moving 1, transitioning in 2 and transitioning out
 * 3.
 */
namespace RENNOTIA.Foundation.Slot
{
  public static class BoardAvatarEnums
  {
    public const int STATE_IDLE = 0;
    public const int STATE_MOVING = 1;
    public const int STATE_TRANS_IN = 2;
    public const int STATE_TRANS_OUT = 3;
  }
}
