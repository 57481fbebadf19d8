/*
 * Carries the reel stops for a spin; as a struct field, the array is null until it is assigned.
 */
namespace RENNOTIA.Foundation.Slot
{
  public struct ScriptedSpin
  {
    public int[] ReelStops;
  }
}
