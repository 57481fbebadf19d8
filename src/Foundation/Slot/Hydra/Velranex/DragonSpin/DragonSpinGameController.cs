/*
 * Once the base controller has woken, it switches on two type-wide paychart settings.
 */
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonSpin
{
  /// <summary>
  /// Unity adds a DragonSpinSlotGame to the same GameObject if one is missing.
  /// </summary>
  [RequireComponent(typeof(DragonSpinSlotGame))]
  [Il2CppSetOption(Option.DivideByZeroChecks, false)]
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  public class DragonSpinGameController : SGSlotGameController<DragonSpinSlotGame>
  {
    protected override void Awake()
    {
      base.Awake();

      // Set on the type rather than an instance, so every HydraReelSlotGame shares these values.
      HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
      HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
    }
  }
}
