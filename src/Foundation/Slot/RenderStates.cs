namespace RENNOTIA.Foundation.Slot
{
  public enum RenderStates
  {
    SHOWING_REELS,
    SHOWING_PAYCHARTS,
    SHOWING_BONUS,
    /// <summary>
    /// Other names some games use for the reels being shown.
    /// </summary>
    SHOWING_GAME = SHOWING_REELS,
    RUNNING = SHOWING_REELS,
    STANDARD = SHOWING_REELS,
    BASE_WIN_RENDERING = SHOWING_REELS,
  }
}
