/*
 * Int codes for the graphics mode: InstaSpins 0, standard definition 1 and high definition 2.
 */
namespace RENNOTIA.Foundation.Slot
{
  public static class HydraMediaControllerEnums
  {
    public const int GRAPHICS_MODE_INSTASPINS = 0;
    public const int GRAPHICS_MODE_STANDARD_DEFINITION = 1;
    public const int GRAPHICS_MODE_HIGH_DEFINITION = 2;
  }
}
