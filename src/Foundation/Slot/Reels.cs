namespace RENNOTIA.Foundation.Slot
{
  /// <summary>
  /// INVISIBLE is 0, the default.
  /// </summary>
  public enum ReelFadeStates
  {
    INVISIBLE,
    VISIBLE,
    FADE_IN,
    FADE_OUT
  }

  public enum ReelSpinDirections
  {
    FORWARDS,
    BACKWARDS
  }

  /// <summary>
  /// STOPPED is 0, the default reel state.
  /// </summary>
  public enum ReelStates
  {
    STOPPED,
    WAITING_TO_START_SPIN,
    WINDING_UP,
    SPINNING,
    BOUNCING,
    SHIFTING,
    CASCADING,
    SHAKING
  }
}
