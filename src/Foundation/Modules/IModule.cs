/*
 * Contract for a unit of work driven through Init, Update, an IsFinished check, End, Reset and
 * Interrupt.
 */
namespace RENNOTIA.Foundation.Modules
{
  public interface IModule
  {
    void Init();
    void Update();
    bool IsFinished();
    void End();
    void Reset();
    void Interrupt();
  }
}
