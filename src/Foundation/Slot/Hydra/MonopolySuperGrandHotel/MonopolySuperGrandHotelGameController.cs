/*
 * After the base Awake, turns on two global reel-game settings: dashboard controls for paycharts
 * and drawing the game behind them.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{
    public class MonopolySuperGrandHotelGameController : SGSlotGameController<MonopolySuperGrandHotelSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
