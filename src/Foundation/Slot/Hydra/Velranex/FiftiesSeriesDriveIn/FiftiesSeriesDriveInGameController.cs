/*
 * Unity controller that requires a FiftiesSeriesDriveInSlotGame on the same object; after the base
 * Awake it sets two static HydraReelSlotGame flags to true, which then hold for every game of that
 * class.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FiftiesSeriesDriveIn
{
    [RequireComponent(typeof(FiftiesSeriesDriveInSlotGame))]
    public class FiftiesSeriesDriveInGameController : SGSlotGameController<FiftiesSeriesDriveInSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
