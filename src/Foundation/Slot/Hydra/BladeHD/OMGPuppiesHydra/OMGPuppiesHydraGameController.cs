/*
  OMGPuppiesGameController.cs
  
  Component that links Unity and the phantom engine by
  inheriting from PhantomSlotGameController.  Manages initialization of game.

*/

using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.OMGPuppiesHydra
{
  public class OMGPuppiesHydraGameController : SGSlotGameController<OMGPuppiesHydraSlotGame>
  {
    /// <summary>
    /// Both flags are static, so they apply to every HydraReelSlotGame. They are set after
    /// base.Awake, so the help pages render above the running game with the dashboard controlling
    /// them.
    /// </summary>
    protected override void Awake()
    {
      base.Awake();

      HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
      HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
    }
  }
}
