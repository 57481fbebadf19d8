/*
 * After the base Awake, sets two static HydraReelSlotGame flags so the dashboard controls
 * paycharts and the game renders behind them.
 */
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconLeaveMeAlone
{
  [RequireComponent(typeof(MichaelJacksonIconLeaveMeAloneSlotGame))]
  [Il2CppSetOption(Option.DivideByZeroChecks, false)]
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  public class MichaelJacksonIconLeaveMeAloneGameController : SGSlotGameController<MichaelJacksonIconLeaveMeAloneSlotGame>
  {
    protected override void Awake()
    {
      base.Awake();
      HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
      HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
    }
  }
}
