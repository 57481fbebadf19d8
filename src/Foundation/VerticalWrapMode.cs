/*
 * Vertical wrap choices: overflow or truncate; Overflow is 0 and so the default.
 */
namespace RENNOTIA.Foundation
{
  public enum VerticalWrapMode
  {
    Overflow,
    Truncate
  }
}
