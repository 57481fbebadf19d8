using System.Collections.Generic;
using RENNOTIA.Foundation.Modules;

namespace RENNOTIA.Foundation.Slot.Modules
{
  /// <summary>
  /// Runs its modules side by side: every call goes to all of them, and it is finished once all
  /// of them are.
  /// </summary>
  public class SimultaneousModule : IModule
  {
    List<IModule> modules;
    public SimultaneousModule(List<IModule> modules)
    {
      this.modules = modules;
    }

    public void Init()
    {
      foreach (IModule module in modules)
      {
        module.Init();
      }
    }

    /// <summary>
    /// Finished modules are not updated again.
    /// </summary>
    public void Update()
    {
      foreach (IModule module in modules)
      {
        if (!module.IsFinished())
        {
          module.Update();
        }
      }
    }

    public bool IsFinished()
    {
      foreach (IModule module in modules)
      {
        if (!module.IsFinished())
        {
          return false;
        }
      }
      return true;
    }

    public void End()
    {
      foreach (IModule module in modules)
      {
        module.End();
      }
    }

    public void Reset()
    {
      foreach (IModule module in modules)
      {
        module.Reset();
      }
    }

    public void Interrupt()
    {
      foreach (IModule module in modules)
      {
        module.Interrupt();
      }
    }
  }
}
