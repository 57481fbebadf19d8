/*
 * Game controller whose Awake runs the base setup, then switches on two shared HydraReelSlotGame
 * settings for dashboard-controlled paycharts and rendering the game behind them.
 */
using UnityEngine;

using RENNOTIA;
using RENNOTIA.SlotDev;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Event;
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FireballIIAfterburn
{
    public class FireballIIAfterburnGameController : SGSlotGameController<FireballIIAfterburnSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();
            // These are static fields, so they apply to every HydraReelSlotGame, not only this
            // controller.
            RENNOTIA.Foundation.Slot.Hydra.HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            RENNOTIA.Foundation.Slot.Hydra.HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
