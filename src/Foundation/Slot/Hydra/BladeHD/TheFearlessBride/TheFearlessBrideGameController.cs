/*
 * Unity component that needs a TheFearlessBrideSlotGame on the same GameObject; after base Awake
 * it turns on two static HydraReelSlotGame settings, which then apply to every user of that type.
 */
using UnityEngine;


namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.TheFearlessBride
{
	[RequireComponent(typeof(TheFearlessBrideSlotGame))]
	public class TheFearlessBrideGameController : SGSlotGameController<TheFearlessBrideSlotGame>
	{
		//--------------------------------------------------------
		// Awake
		//--------------------------------------------------------


		protected override void Awake()
		{
			base.Awake();
			
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
		}
	}
}
