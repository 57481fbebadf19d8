/*
 * Requires the GauchosGoldSlotGame component and, after base startup, switches on two static
 * HydraReelSlotGame paychart settings.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GauchosGold
{
    [RequireComponent(typeof(GauchosGoldSlotGame))]
    public class GauchosGoldGameController : SGSlotGameController<GauchosGoldSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();

            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
