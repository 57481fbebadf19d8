using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.CherryRedHD
{
	[RequireComponent (typeof (CherryRedHDSlotGame))]
	public class
	CherryRedHDGameController : SGSlotGameController<CherryRedHDSlotGame>
	{
		protected override void
		Awake ()
		{
			base.Awake ();

			// Turn on Paycharts
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts		= true;
			// Both flags are static, so they are set for every HydraReelSlotGame in the process,
			// not just this game.
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts	= true;		// Otherwise turns off map after paytable click
		}
	}
}
