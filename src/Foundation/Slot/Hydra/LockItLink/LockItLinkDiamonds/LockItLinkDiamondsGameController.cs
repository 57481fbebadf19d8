/*
 * Unity controller for the lock-it diamonds game; after base setup it turns on
 * HydraReelSlotGame.CONFIG_DashboardControlsPaycharts.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkDiamonds
{
    [RequireComponent(typeof(LockItLinkDiamondsSlotGame))]
    public class LockItLinkDiamondsGameController : SGSlotGameController<LockItLinkDiamondsSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
		}
    }
}
