/*
 * Unity controller for the slot: requires the game component on the same object and turns on two
 * shared paychart settings at startup.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.YahtzeeShakeIt
{
	[RequireComponent(typeof(YahtzeeShakeItSlotGame))]
	public class YahtzeeShakeItGameController : SGSlotGameController<YahtzeeShakeItSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();

			// Set after base.Awake. Because they are static on HydraReelSlotGame, they stay set
			// for all its users.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
