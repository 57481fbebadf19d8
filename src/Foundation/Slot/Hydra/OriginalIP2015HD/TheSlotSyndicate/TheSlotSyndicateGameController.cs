/*
 * Sets up the controller for this slot game. Awake runs the base setup first, then sets static
 * HydraReelSlotGame flags for dashboard-controlled paycharts, for rendering the game behind
 * paycharts, and for graphics mode 2.
 */
using UnityEngine;
using UnityOnlineSlots;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.TheSlotSyndicate
{
	public class TheSlotSyndicateGameController : SGSlotGameController<TheSlotSyndicateSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
			HydraReelSlotGame.CONFIG_GraphicsMode = 2;
		}
	}
}
