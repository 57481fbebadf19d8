/*
 * Game controller for this slot, bound to MixtecaSlotGame through the generic base. After base
 * setup in Awake, it sets two static HydraReelSlotGame flags so that the dashboard controls the
 * paycharts and the game still renders behind them.
 */
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.Mixteca;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Mixteca
{
	public class MixtecaGameController: SGSlotGameController<MixtecaSlotGame>
	{
        public MixtecaGameController() : base()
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
