/*
 * Game controller for RulerOfLuckHDSlotGame; on Awake it turns on two static paychart flags on
 * HydraReelSlotGame.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.RulerOfLuckHD
{
    public class RulerOfLuckHDGameController : SGSlotGameController<RulerOfLuckHDSlotGame>
    {
        //ctor
        public RulerOfLuckHDGameController() : base ()
        {
        }

        //set statics
        protected  override void Awake()
        {
            // The flags are static, so they hold for all HydraReelSlotGame code once this runs.
            base.Awake();
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
