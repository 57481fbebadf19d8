/*
 * Unity controller for TwinFireHD. After the base Awake, it turns on two static HydraReelSlotGame
 * settings so the dashboard controls paycharts and the game renders behind them; because the
 * settings are static, they apply to every Hydra game.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.TwinFireHD {
  [RequireComponent (typeof(TwinFireHDSlotGame))]
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  [Il2CppSetOption(Option.DivideByZeroChecks, false)]
  public class TwinFireHDGameController : SGSlotGameController<TwinFireHDSlotGame> {
    public TwinFireHDGameController () : base() {
    }

    protected override void Awake () {
      base.Awake ();
      HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
      HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
    }
  }
}
