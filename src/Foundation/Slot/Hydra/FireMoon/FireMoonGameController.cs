/*
 * Controls the Fire Moon slot game, which Unity requires on the same object, and on Awake enables
 * two static paychart settings after the base setup.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.FireMoon
{
    [RequireComponent(typeof(FireMoonSlotGame))]
	public class FireMoonGameController : SGSlotGameController<FireMoonSlotGame> 
    {
        protected override void Awake()
        {
            base.Awake();

            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
