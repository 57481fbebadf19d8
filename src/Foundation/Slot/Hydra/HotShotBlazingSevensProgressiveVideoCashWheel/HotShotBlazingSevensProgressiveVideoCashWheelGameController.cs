/*
 * Binds the shared slot controller to this game's slot game type. On Unity's Awake it runs the
 * base setup first, then sets two static flags on the slot game class so the dashboard controls
 * the paycharts and the game keeps rendering behind them.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.HotShotBlazingSevensProgressiveVideoCashWheel
{
    using UnityEngine;
    public class HotShotBlazingSevensProgressiveVideoCashWheelGameController : SGSlotGameController<HotShotBlazingSevensProgressiveVideoCashWheelSlotGame>
    {
        public HotShotBlazingSevensProgressiveVideoCashWheelGameController() : base()
        {
            
        }

        // Use this for initialization
        protected override void Awake()
        {
            base.Awake();

            HotShotBlazingSevensProgressiveVideoCashWheelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HotShotBlazingSevensProgressiveVideoCashWheelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
