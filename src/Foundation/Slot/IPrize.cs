/*
 * Prize contract whose only member, Clone, returns a value of the type parameter T.
 */
namespace RENNOTIA.Foundation.Slot
{
  public interface IPrize<T>
  {
    T Clone();
  }
}
