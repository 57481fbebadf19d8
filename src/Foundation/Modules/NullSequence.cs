/*
 * A do-nothing IPlayableSequence: Play, Stop and Interrupt are empty, and IsFinished always
 * reports true.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Modules
{
  public class NullSequence : IPlayableSequence
  {
    public NullSequence()
    {
    }

    public void Play()
    {
    }

    public void Stop()
    {
    }

    public void Interrupt()
    {
    }

    public bool IsFinished()
    {
      return true;
    }
  }
}
