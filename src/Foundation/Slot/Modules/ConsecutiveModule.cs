using System.Collections.Generic;
using RENNOTIA.Foundation.Modules;

namespace RENNOTIA.Foundation.Slot.Modules
{
  /// <summary>
  /// Runs its modules one after another: Init starts the first, and each Update that finds the
  /// current one finished ends it and starts the next. Finished once the last one is.
  /// </summary>
  public class ConsecutiveModule : IModule
  {
    List<IModule> modules;
    int iCurrent;
    public ConsecutiveModule(List<IModule> modules)
    {
      this.modules = modules;
      iCurrent = modules.Count;
    }

    public void Init()
    {
      iCurrent = 0;
      if (modules.Count > 0)
      {
        modules[0].Init();
      }
    }

    public void Update()
    {
      if (iCurrent >= modules.Count)
      {
        return;
      }
      if (modules[iCurrent].IsFinished())
      {
        modules[iCurrent].End();
        iCurrent++;
        if (iCurrent < modules.Count)
        {
          modules[iCurrent].Init();
        }
        return;
      }
      modules[iCurrent].Update();
    }

    public bool IsFinished()
    {
      return iCurrent >= modules.Count || (iCurrent == modules.Count - 1 && modules[iCurrent].IsFinished());
    }

    /// <summary>
    /// Ends the running module and skips the rest.
    /// </summary>
    public void End()
    {
      if (iCurrent < modules.Count)
      {
        modules[iCurrent].End();
      }
      iCurrent = modules.Count;
    }

    public void Reset()
    {
      foreach (IModule module in modules)
      {
        module.Reset();
      }
      iCurrent = modules.Count;
    }

    public void Interrupt()
    {
      if (iCurrent < modules.Count)
      {
        modules[iCurrent].Interrupt();
      }
      iCurrent = modules.Count;
    }
  }
}
