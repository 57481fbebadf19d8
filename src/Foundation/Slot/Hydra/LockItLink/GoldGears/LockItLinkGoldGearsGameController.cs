/*
 * Unity controller that requires the Gold Gears slot game and, after base Awake, sets global flags
 * for rendering behind paycharts and dashboard paychart control.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.GoldGears
{
	[RequireComponent(typeof(LockItLinkGoldGearsSlotGame))]
	public class LockItLinkGoldGearsGameController : SGSlotGameController<LockItLinkGoldGearsSlotGame> 
	{
        public LockItLinkGoldGearsGameController() { }

		protected override void Awake()
		{
			base.Awake();

			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
		}
	}
}
