/*
 * Unity component that requires DancingDrumsSlotGame on the same object. After the base Awake, it
 * sets two static HydraReelSlotGame flags so the dashboard controls the paycharts and the game
 * renders behind them.
 */
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.DancingDrums
{
  [RequireComponent(typeof (DancingDrumsSlotGame))]
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  [Il2CppSetOption(Option.DivideByZeroChecks, false)]
  public class DancingDrumsGameController : SGSlotGameController<DancingDrumsSlotGame>
  {
    protected override void Awake()
    {
      base.Awake();
      HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
      HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
    }
  }
}
