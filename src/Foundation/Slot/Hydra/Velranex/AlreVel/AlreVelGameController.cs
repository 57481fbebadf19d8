/*
 * Runs the base setup when the controller wakes, then sets two global HydraReelSlotGame flags that
 * turn on dashboard-controlled paycharts and rendering of the game behind them.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlreVel
{
	[RequireComponent(typeof(AlreVelSlotGame))]
	public class AlreVelGameController : SGSlotGameController<AlreVelSlotGame>
	{
		//Overrides of base class.
		protected override void Awake ()
		{
			base.Awake ();

			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
