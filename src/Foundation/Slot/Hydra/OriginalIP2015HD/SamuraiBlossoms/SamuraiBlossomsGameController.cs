/*
 * Requires the slot game component on the same object, runs the base Awake first, then turns on
 * two static Hydra reel-game flags for this game.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.SamuraiBlossoms
{
	[RequireComponent(typeof(SamuraiBlossomsSlotGame))]
	public class SamuraiBlossomsGameController : SGSlotGameController<SamuraiBlossomsSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();

			// the dashboard controls paycharts
			RENNOTIA.Foundation.Slot.Hydra.HydraReelSlotGame.CONFIG_DashboardControlsPaycharts	= true;
			RENNOTIA.Foundation.Slot.Hydra.HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;		
		}
	}
}
