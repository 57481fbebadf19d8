/*
 * Unity controller for the Lucky Tree HD slot that, after base Awake, turns on two static
 * HydraReelSlotGame paychart flags, which apply class-wide.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.LuckyTreeHD {

    using UnityEngine;

    using RENNOTIA.Foundation.Slot.Hydra;

    [RequireComponent(typeof(LuckyTreeHDSlotGame))]
    public class LuckyTreeHDGameController : SGSlotGameController<LuckyTreeHDSlotGame> {

        protected override void Awake () {
            base.Awake();
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
