/*
 * Unity controller for the Colossal Vikings slot game. It runs the base SGSlotGameController Awake
 * first, then switches on two HydraReelSlotGame paychart configuration flags.
 */
using UnityEngine;
using DG.Tweening;

using P31RestKit;

using SimpleJSON;

using RENNOTIA.Games.Slot;
using RENNOTIA.Games.Slot.Hydra;
using RENNOTIA.Games.Slot.SGSlotGame;

using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.ColossalVikings;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.ColossalVikings
{
    [RequireComponent(typeof(ColossalVikingsSlotGame))]
	public class ColossalVikingsGameController : SGSlotGameController<ColossalVikingsSlotGame>
	{				
		// ========================================
		// Unity Lifecycle
		// ========================================		
		protected override void Awake()
		{	
			base.Awake();
			
			// Both flags are static, so setting them here affects HydraReelSlotGame globally, not
			// only this controller's game.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}		
	}
}
