/*
 * After the base Awake setup, turns on two static HydraReelSlotGame flags: dashboard-controlled
 * paycharts and rendering the game behind paycharts.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.AwesomeReels.PrincessTales
{
	[RequireComponent( typeof(PrincessTalesSlotGame) )]
	public class PrincessTalesGameController : SGSlotGameController<PrincessTalesSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
