/*
 * Game controller for MoonlitCarnivalSlotGame. After the base Awake runs, it sets two
 * HydraReelSlotGame flags so the dashboard controls the paycharts and the game keeps rendering
 * behind them.
 */
using OriginalIP2015Common;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.MoonlitCarnival
{
  [Il2CppSetOption(Option.DivideByZeroChecks, false)]
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  public class MoonlitCarnivalGameController : SGSlotGameController<MoonlitCarnivalSlotGame>
  {

    //..........................................................

    protected override void Awake()
    {
      // Base setup runs first. The flags are set through the type name, so they are static and
      // apply to every HydraReelSlotGame.
      base.Awake();

      HydraReelSlotGame.CONFIG_DashboardControlsPaycharts     = true;
      HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
    }
    
    //..........................................................
    
  }
}
