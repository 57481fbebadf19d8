/*
 * Sets two static HydraReelSlotGame flags after base Awake: render the game behind paycharts, with
 * the dashboard controlling paycharts.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.LittleRedAndTheWolf
{
	public class LittleRedAndTheWolfGameController : SGSlotGameController<LittleRedAndTheWolfSlotGame>
	{
		override protected void Awake()
		{
			base.Awake();
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
		}
	}
}
