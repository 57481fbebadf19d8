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
    FADE_OUT,

    // Other names the games use for a reel that is not shown (faded out, or not faded in).
    NONE = INVISIBLE,
    NO_FADE = INVISIBLE,
    NO_FADING = INVISIBLE,
    FADE_NONE = INVISIBLE,
    FADE_OFF = INVISIBLE,
    FADE_COMPLETE = INVISIBLE,
    HIDDEN = INVISIBLE
  }

  /// <summary>
  /// Reel fade states under the names of the older mechanical games.
  /// </summary>
  public static class ReelFadeState
  {
    public const ReelFadeStates RF_FULLY_INVISIBLE = ReelFadeStates.INVISIBLE;
  }

  public enum ReelSpinDirections
  {
    FORWARDS,
    BACKWARDS,
    FORWARD = FORWARDS,
    REVERSE = BACKWARDS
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
