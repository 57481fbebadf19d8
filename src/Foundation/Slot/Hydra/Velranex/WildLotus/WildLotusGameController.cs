/*
 * Drives WildLotusSlotGame through the generic slot controller, and RequireComponent has Unity add
 * that game component alongside it. Awake switches on two static HydraReelSlotGame settings, which
 * stay set for all code that reads them later.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WildLotus
{
    //================================================================================================================//
    //================================================================================================================//
    [RequireComponent(typeof(WildLotusSlotGame))]
    public class WildLotusGameController : SGSlotGameController<WildLotusSlotGame>
    {
        //--------------------------------------------------------------------------------------------------------------//
        protected override void Awake()
        {
            base.Awake();
            // Set after base.Awake, so anything base.Awake reads from these flags still sees their
            // earlier values.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}
