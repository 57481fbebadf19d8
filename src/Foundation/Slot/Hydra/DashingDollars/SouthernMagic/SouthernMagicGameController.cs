/*
 * Sets up the game controller for this slot game: after the base Awake runs, it turns on two
 * HydraReelSlotGame settings so the dashboard controls the paycharts and the game still renders
 * behind them.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.DashingDollars.SouthernMagic
{
  /// <summary>
  /// DD:SM <c>SouthernMagicGameController</c>
  /// </summary>
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  [Il2CppSetOption(Option.DivideByZeroChecks, false)]
  public class SouthernMagicGameController : SGSlotGameController<SouthernMagicSlotGame>
  {
    //---------------------------------------
    // Construction
    //---------------------------------------
    protected override void Awake()
    {
      base.Awake();

      // Both settings are set through the type name, not an instance.
      HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
      HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
    }
  }
}
