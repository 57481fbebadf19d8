using RENNOTIA.Foundation.Modules;

namespace RENNOTIA.Foundation.Slot.Modules
{
  /// <summary>
  /// A module made of a playable sequence: Init plays it, and the module is finished when the
  /// sequence is. Interrupt cuts the sequence off and plays the interrupt sequence in its place.
  /// </summary>
  public class PlayableAnimationModule : IModule
  {
    IPlayableSequence sequence;
    IPlayableSequence sequence_OnInterrupt;
    bool bInterrupted;
    public PlayableAnimationModule(IPlayableSequence sequence, IPlayableSequence sequence_OnInterrupt)
    {
      this.sequence = sequence;
      this.sequence_OnInterrupt = sequence_OnInterrupt;
    }

    public void Init()
    {
      bInterrupted = false;
      sequence.Play();
    }

    /// <summary>
    /// The sequence runs on its own (queued on sprites), so there is nothing to advance here.
    /// </summary>
    public void Update()
    {
    }

    public bool IsFinished()
    {
      return bInterrupted ? sequence_OnInterrupt.IsFinished() : sequence.IsFinished();
    }

    public void End()
    {
      sequence.Stop();
      sequence_OnInterrupt.Stop();
    }

    public void Reset()
    {
      bInterrupted = false;
      sequence.Stop();
      sequence_OnInterrupt.Stop();
    }

    public void Interrupt()
    {
      sequence.Interrupt();
      bInterrupted = true;
      sequence_OnInterrupt.Play();
    }
  }
}
