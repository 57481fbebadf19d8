/*
 * Game controller for this slot. It reuses the generic SGSlotGameController for
 * GorillaChiefHDSlotGame and only changes startup, switching on two paychart settings after the
 * base Awake has run.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlusHD.FiveByFourHD.GorillaChiefHD {
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
[Il2CppSetOption(Option.NullChecks, false)]
[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
[Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class GorillaChiefHDGameController : SGSlotGameController<GorillaChiefHDSlotGame>
    {
        public GorillaChiefHDGameController()
        {
        }

        protected override void Awake()
        {
            base.Awake();
            // These flags are set through the HydraReelSlotGame type, not this instance, so any
            // code reading them through that type sees the change.
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
        }
    }
}
