/*
 * Runs the base controller's Awake and then sets two static paychart configuration flags on the
 * slot game type.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.ReelRichesFortuneAge
{
    public class ReelRichesFortuneAgeGameController : SGSlotGameController<ReelRichesFortuneAgeSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();
            ReelRichesFortuneAgeSlotGame.CONFIG_DashboardControlsPaycharts = true;
            ReelRichesFortuneAgeSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true; 
        }
    }
}
