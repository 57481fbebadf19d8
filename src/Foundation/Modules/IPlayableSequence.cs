/*
 * Contract for a sequence that can be played, stopped, interrupted and polled for whether it has
 * finished.
 */
namespace RENNOTIA.Foundation.Modules
{
  public interface IPlayableSequence
  {
    void Play();
    void Stop();
    void Interrupt();
    bool IsFinished();
  }
}
