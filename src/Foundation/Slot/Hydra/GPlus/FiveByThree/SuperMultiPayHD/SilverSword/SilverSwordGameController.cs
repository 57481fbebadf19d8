/*
 * Unity controller for the Silver Sword slot that turns on two shared paychart settings when it
 * wakes.
 */
using RENNOTIA.Foundation.Slot.Hydra;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.SuperMultiPayHD.SilverSword
{
    /// <summary>
    /// Unity adds a SilverSwordSlotGame component to this GameObject if one is missing, so the
    /// controller always has its game beside it.
    /// </summary>
    [RequireComponent(typeof(SilverSwordSlotGame))]
    public class SilverSwordGameController : SGSlotGameController<SilverSwordSlotGame>
    {
        protected override void Awake()
        {
            base.Awake ();

            // These settings are static on HydraReelSlotGame and are set after base.Awake, so they
            // apply to every game that reads them, not just this instance.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
