/*
 * After the base Awake, turns on two static HydraReelSlotGame flags for paychart control and for
 * rendering the game behind paycharts.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondHeat
{
    public class DiamondHeatGameController : SGSlotGameController<DiamondHeatSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
