/*
 * Unity component that requires a MichaelJacksonKingOfPopSlotGame on the same GameObject. After
 * the base Awake, it sets two static HydraReelSlotGame flags, so dashboard controls drive the
 * paycharts and the game renders behind them.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonKingOfPop;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonKingOfPop
{
    [RequireComponent(typeof(MichaelJacksonKingOfPopSlotGame))]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class MichaelJacksonKingOfPopGameController : SGSlotGameController<MichaelJacksonKingOfPopSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
