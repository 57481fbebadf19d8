/*
 * Runs the base game controller start-up, then sets two static HydraReelSlotGame flags: the
 * dashboard controls paycharts, and the game is drawn behind them.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HotShotProgressiveDualWheelHD {
    public class HotShotProgressiveDualWheelHDGameController : SGSlotGameController<HotShotProgressiveDualWheelHDSlotGame> {
        protected override void Awake() {
            base.Awake();
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
