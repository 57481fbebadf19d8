/*
 * A do-nothing IModule. Every lifecycle call does no work and IsFinished always returns true. When
 * the module is built with bTrace set, each call logs a debug line that names itself.
 */
using UnityEngine;
using RENNOTIA.Foundation.Modules;

namespace RENNOTIA.Foundation.Slot.Modules
{
  public class NullModule : IModule
  {
    /// <summary>
    /// Set once in the constructor and off by default, which keeps the module silent.
    /// </summary>
    bool bTraceCalls;
    public NullModule(bool bTrace = false)
    {
      bTraceCalls = bTrace;
    }
    public void Init()
    {
      if (bTraceCalls)
      {
        PhantomLog.Debug("Inside of Init - NullModule");
      }
    }

    public void Update()
    {
      if (bTraceCalls)
      {
        PhantomLog.Debug("Inside of Update - NullModule");
      }
    }

    public bool IsFinished()
    {
      if (bTraceCalls)
      {
        PhantomLog.Debug("Inside of IsFinished - NullModule");
      }
      return true;
    }

    public void End()
    {
      if (bTraceCalls)
      {
        PhantomLog.Debug("Inside of End - NullModule");
      }
    }
    public void Reset()
    {
      if (bTraceCalls)
      {
        PhantomLog.Debug("Inside of Reset - NullModule");
      }
    }
    public void Interrupt()
    {
      if (bTraceCalls)
      {
        PhantomLog.Debug("Inside of Interrupt - NullModule");
      }

    }
  }
}
