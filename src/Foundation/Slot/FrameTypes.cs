namespace RENNOTIA.Foundation.Slot
{
  /// <summary>
  /// Ints, not an enum, so values are unchecked. NONE is 0.
  /// </summary>
  public static class FrameTypes
  {
    public const int NONE = 0;
    public const int BASE_GAME = 1;
    public const int FREE_SPINS = 2;
    public const int BONUS = 3;
    public const int WHEEL = 4;
    public const int PICKEM = 5;
    public const int CREDITS = 6;
    public const int SYMBOL_REPLACE = 7;
  }

  /// <summary>
  /// Frame types by the frame class that carries them (values of FrameTypes).
  /// </summary>
  public enum EFrameTypes
  {
    PickemFrame = FrameTypes.PICKEM
  }
}
