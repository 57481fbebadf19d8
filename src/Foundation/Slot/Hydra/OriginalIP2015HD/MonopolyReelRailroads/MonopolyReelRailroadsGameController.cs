/*
 * Unity controller for the slot game component it requires. On Awake it runs the base setup, then
 * sets the static HydraReelSlotGame options for paychart dashboard controls, rendering behind
 * paycharts, and graphics mode.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.MonopolyReelRailroads
{
    [RequireComponent(typeof(MonopolyReelRailroadsSlotGame))]
    public class MonopolyReelRailroadsGameController : SGSlotGameController<MonopolyReelRailroadsSlotGame>
    {

        protected override void Awake()
        {
            base.Awake();
            //Configure and enable SlotPresentation
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
            HydraReelSlotGame.CONFIG_GraphicsMode = 2;
        }
    }
}
