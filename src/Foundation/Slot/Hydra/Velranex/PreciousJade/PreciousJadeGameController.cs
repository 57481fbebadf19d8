/*
 * Game controller that needs PreciousJadeSlotGame on the same GameObject; after the base Awake it
 * turns on two static HydraReelSlotGame paychart settings, which every reader of those fields then
 * sees.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.PreciousJade
{
    [RequireComponent(typeof(PreciousJadeSlotGame))]
    public class PreciousJadeGameController : SGSlotGameController
        <
            PreciousJadeSlotGame
        >
    {
        protected override void Awake()
        {
            base.Awake();

            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
