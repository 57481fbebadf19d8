/*
 * Unity component for this slot game that, on Awake, turns on two static HydraReelSlotGame flags:
 * dashboard control of paycharts and rendering the game behind them.
 */
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite
{
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  [Il2CppSetOption(Option.DivisionByZeroChecks, false)]
  [RequireComponent(typeof(MichaelJacksonIconBlackOrWhiteSlotGame))]
  public class MichaelJacksonIconBlackOrWhiteGameController : SGSlotGameController<MichaelJacksonIconBlackOrWhiteSlotGame>
  {
    protected override void Awake()
    {
      // The flags are set after base.Awake, and because they are static they apply to every
      // HydraReelSlotGame.
      base.Awake();

      HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
      HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
    }

  }
}
