/*
 * Keeps a BillieJeanSlotGame component present and, after the base Awake, turns on two static
 * HydraReelSlotGame paychart settings.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.BillieJean
{
    [RequireComponent(typeof(BillieJeanSlotGame))]
    public class BillieJeanGameController : SGSlotGameController<BillieJeanSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();

            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
