/*
 * After the base Awake, sets the help-area rectangles to zero size for all five aspect ratios and
 * turns on two dashboard and paychart options.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.ThreeAlarmFire {
using UnityEngine;

	public class ThreeAlarmFireGameController : SGSlotGameController<ThreeAlarmFireSlotGame> {
		public ThreeAlarmFireGameController() : base() {
			//Empty
		}

		protected override void Awake(){
			base.Awake();

			AspectHelpSubregionRect.Aspect16by9 = new Rect(0f, 0f, 0f, 0f);
			AspectHelpSubregionRect.Aspect16by10 = new Rect(0f, 0f, 0f, 0f);
			AspectHelpSubregionRect.Aspect3by2 = new Rect(0f, 0f, 0f, 0f);
			AspectHelpSubregionRect.Aspect4by3 = new Rect(0f, 0f, 0f, 0f);
			AspectHelpSubregionRect.Aspect5by4 = new Rect(0f, 0f, 0f, 0f);

			// These are static, so they apply to every HydraReelSlotGame instance, not only this
			// one.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}

	}
}
