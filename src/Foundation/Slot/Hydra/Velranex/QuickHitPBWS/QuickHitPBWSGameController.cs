/*
 * Controller for QuickHitPBWSSlotGame that, after the base Awake, sets two shared paychart flags
 * on HydraReelSlotGame.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitPBWS
{
    public class QuickHitPBWSGameController : SGSlotGameController<QuickHitPBWSSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();

            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
