/*
 * Unity component that runs the base controller's Awake and then sets two static HydraReelSlotGame
 * flags, for dashboard paychart control and for rendering the game behind paycharts;
 * RequireComponent makes Unity add a CheshireCatHDSlotGame alongside it.
 */
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.CheshireCatHD
{
    [UnityEngine.RequireComponent(typeof(CheshireCatHDSlotGame))]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class CheshireCatHDGameController : SGSlotGameController<CheshireCatHDSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
