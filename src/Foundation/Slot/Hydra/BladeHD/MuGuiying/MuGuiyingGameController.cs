/*
 * Runs the base Awake, then sets two HydraReelSlotGame config flags so the dashboard controls
 * paycharts and the game renders behind them.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.MuGuiying
{
	[RequireComponent(typeof(MuGuiyingSlotGame))]
	public class MuGuiyingGameController : SGSlotGameController<MuGuiyingSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}

		public MuGuiyingGameController()
		{
		}
	}
}
