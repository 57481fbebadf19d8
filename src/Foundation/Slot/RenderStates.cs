namespace RENNOTIA.Foundation.Slot
{
  public enum RenderStates
  {
    SHOWING_REELS,
    SHOWING_PAYCHARTS,
    SHOWING_BONUS
  }
}
