/*
 * Sets up this game's slot controller, then turns on the shared Hydra flags for
 * dashboard-controlled paycharts with the game rendered behind them.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.WishingYouFortunes
{
	public class WishingYouFortunesGameController : SGSlotGameController <WishingYouFortunesSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();
			
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
