/*
 * Runs the base Awake, then turns on the static, shared HydraReelSlotGame dashboard paychart
 * setting.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.VegasHits {
	using UnityEngine;
	
	[RequireComponent(typeof(VegasHitsSlotGame))]
	public class VegasHitsGameController : SGSlotGameController<VegasHitsSlotGame> {
		
		protected override void Awake() {
			base.Awake();

			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
		}
	}
}
