/*
 * Controller for this game: after the base Awake it turns on two static HydraReelSlotGame flags,
 * dashboard control of paycharts and rendering the game behind them.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DancingInRioHD
{
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class DancingInRioHDGameController : SGSlotGameController<DancingInRioHDSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();

            //these control aspects of the slot game controller
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }

    }
}
