/*
 * Sets up the Emerald Fortunes game controller so that dashboard controls drive the paycharts and
 * the game stays rendered behind them. These are static flags on HydraReelSlotGame, so they apply
 * to all instances.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.EmeraldFortunes
{
    public class EmeraldFortunesGameController : SGSlotGameController<EmeraldFortunesSlotGame> {

        public EmeraldFortunesGameController () {}

        protected override void Awake ()
        {
            base.Awake();
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
}
}
