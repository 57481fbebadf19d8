/*
 * Lets the shared slot controller run its Awake setup first, then turns on two static
 * HydraReelSlotGame paychart flags for this game.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.NineSuns
{
    public class NineSunsGameController : SGSlotGameController<NineSunsSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();

            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
