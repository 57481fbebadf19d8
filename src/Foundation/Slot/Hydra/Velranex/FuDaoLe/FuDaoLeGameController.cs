/*
 * Unity controller for the FuDaoLeSlotGame component, which RequireComponent keeps on the same
 * GameObject. After the base Awake it sets two static HydraReelSlotGame paychart flags, which
 * therefore apply process-wide rather than per instance.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FuDaoLe
{
    using Unity.IL2CPP.CompilerServices;
    using UnityEngine;

    [RequireComponent(typeof(FuDaoLeSlotGame)), Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class FuDaoLeGameController : SGSlotGameController<FuDaoLeSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
