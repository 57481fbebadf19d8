using System;
using RENNOTIA.Foundation.Modules;

namespace RENNOTIA.Foundation.Slot.Modules
{
  /// <summary>
  /// Calls the delegate when the module starts (Init), then behaves as the wrapped module.
  /// </summary>
  public class DelegateCallModule : IModule
  {
    Action onInit;
    IModule module;
    public DelegateCallModule(Action onInit, IModule module)
    {
      this.onInit = onInit;
      this.module = module;
    }

    public void Init()
    {
      if (onInit != null)
      {
        onInit();
      }
      module.Init();
    }

    public void Update()
    {
      module.Update();
    }

    public bool IsFinished()
    {
      return module.IsFinished();
    }

    public void End()
    {
      module.End();
    }

    public void Reset()
    {
      module.Reset();
    }

    public void Interrupt()
    {
      module.Interrupt();
    }
  }
}
