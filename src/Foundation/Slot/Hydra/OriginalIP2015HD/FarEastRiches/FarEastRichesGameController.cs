/*
 * Drives the Far East Riches slot game, which Unity requires on the same object; after the base
 * Awake it sets three HydraReelSlotGame config values for paycharts and graphics mode.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.FarEastRiches
{	
	[RequireComponent(typeof(FarEastRichesSlotGame))]
	public class FarEastRichesGameController : SGSlotGameController<FarEastRichesSlotGame>
	{

		protected override void Awake ()
		{
			base.Awake();

			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
			HydraReelSlotGame.CONFIG_GraphicsMode = 2;
		}
	}
}
