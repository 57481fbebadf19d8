/*
 * Unity controller for the slot game; in Awake, after the base setup, it switches on dashboard
 * paychart control and rendering the game behind paycharts.
 */
using UnityEngine;


namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BlazingPeppers
{
    [RequireComponent(typeof(BlazingPeppersSlotGame))]
    public class BlazingPeppersGameController : SGSlotGameController<BlazingPeppersSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
