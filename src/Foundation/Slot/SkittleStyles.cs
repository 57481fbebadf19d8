/*
 * Skittle shapes; COUNT (3) is the number of styles, not a style itself.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
  public enum SkittleStyles
  {
    Octagon,
    Oval,
    Round,
    COUNT
  }
}
