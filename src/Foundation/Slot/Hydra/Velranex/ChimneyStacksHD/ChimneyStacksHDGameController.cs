/*
 * Game controller for this slot that, after the base Awake, sets two static HydraReelSlotGame
 * flags so the dashboard controls paycharts and the game renders behind them.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ChimneyStacksHD
{
    using DarkTonic.MasterAudio;
    using RENNOTIA.Commons;
    using RENNOTIA.Foundation.Slot.Hydra;

    public class ChimneyStacksHDGameController : SGSlotGameController<ChimneyStacksHDSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();

            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
