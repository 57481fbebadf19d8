/*
 * Unity controller for the game, needing a PrincessSakuraSlotGame on the same object; after base
 * Awake it sets two static Hydra flags that let the dashboard control paycharts and render the
 * game behind them.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlusDeluxe.PrincessSakura
{
	[RequireComponent(typeof(PrincessSakuraSlotGame))]
	public class PrincessSakuraGameController : SGSlotGameController<PrincessSakuraSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
