/*
 * Stretch choices: none or fill the screen; NONE is 0 and so the default.
 */
namespace RENNOTIA.Foundation
{
  public enum StretchMode
  {
    NONE,
    FILL_SCREEN,
  }
}
