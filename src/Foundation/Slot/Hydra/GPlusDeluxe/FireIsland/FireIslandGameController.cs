/*
 * Controller for the Fire Island slot game. Unity keeps a FireIslandSlotGame on the same
 * GameObject, and Awake, after the base setup, sets two static HydraReelSlotGame flags for
 * paychart display.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlusDeluxe.FireIsland
{
    [RequireComponent(typeof(FireIslandSlotGame))]
    public class FireIslandGameController : SGSlotGameController<FireIslandSlotGame>
    {
        #region MonoBehaviour Overrides

        protected override void Awake()
        {
            base.Awake();
            // Dashboard uses payCharts vs ViewTable/player Handbook
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }

        #endregion
    }
}
