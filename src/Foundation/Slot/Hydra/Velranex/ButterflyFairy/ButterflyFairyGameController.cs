/*
 * Controller bound to ButterflyFairySlotGame that sets shared static reel-game configuration when
 * it wakes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ButterflyFairy
{
	[RequireComponent(typeof(ButterflyFairySlotGame) )]
	public class ButterflyFairyGameController : SGSlotGameController<ButterflyFairySlotGame>
	{
		protected  override void Awake()
		{
			base.Awake();
			
			// These statics are set after base.Awake, so they override any values it assigned.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts  = true;
			HydraReelSlotGame.CONFIG_GraphicsMode                = 2;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
