/*
 * After the base Awake setup, sets two static HydraReelSlotGame flags: paycharts are controlled
 * from the dashboard, and the game renders behind them.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GoldenPharaoh
{
    public class GoldenPharaohGameController: SGSlotGameController<GoldenPharaohSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }

    }
}
