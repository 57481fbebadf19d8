/*
 * Contract for behavior that is set up by InitOnTickBehavior and then run by Tick.
 */
namespace RENNOTIA.Foundation.Slot
{
  public interface IOnTickBehavior
  {
    void InitOnTickBehavior();
    void Tick();
  }
}
