/*
 * Lets callers read the current time as a single float through one method.
 */
namespace RENNOTIA.Foundation.Hydra
{
  public interface ITimeAccessor
  {
    float GetTime();
  }
}
