/*
 * After base Awake, sets two HydraReelSlotGame flags so the game renders behind paycharts and the
 * dashboard controls the paycharts.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.AwesomeReels.LoneWolf
{
    public class LoneWolfGameController : SGSlotGameController<LoneWolfSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();

            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
        }
    }
}
