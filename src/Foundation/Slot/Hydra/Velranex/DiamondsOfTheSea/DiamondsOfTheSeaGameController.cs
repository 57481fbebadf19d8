/*
 * Unity controller for this game: it requires the slot game component and, on Awake, sets two
 * global configuration flags for paychart handling.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondsOfTheSea
{
    [RequireComponent(typeof(DiamondsOfTheSeaSlotGame))]
    public class DiamondsOfTheSeaGameController : SGSlotGameController<DiamondsOfTheSeaSlotGame>
    {
        public DiamondsOfTheSeaGameController()
            : base()
        {

        }

        protected override void Awake()
        {
            base.Awake();

            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }

    }
}
