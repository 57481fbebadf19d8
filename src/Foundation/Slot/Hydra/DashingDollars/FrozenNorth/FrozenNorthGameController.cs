/*
 * Configures the Frozen North controller: after the base Awake, it turns on two HydraReelSlotGame
 * settings so the dashboard controls the paycharts and the game is rendered behind them.
 */
using RENNOTIA.Foundation.Slot.Hydra.HydraEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.DashingDollars.FrozenNorth
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption ( Unity.IL2CPP.CompilerServices.Option.NullChecks, false ), 
	  Unity.IL2CPP.CompilerServices.Il2CppSetOption ( Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false ), 
	  Unity.IL2CPP.CompilerServices.Il2CppSetOption ( Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false )]
	public class FrozenNorthGameController : RENNOTIA.Foundation.Slot.SGSlotGameController<FrozenNorthSlotGame>
	{
		//-------------------------------------------------------------
		//  Constructors
		//-------------------------------------------------------------
		protected override void Awake()
		{
			base.Awake();			
			// These fields are static, so the settings apply to HydraReelSlotGame as a whole
			// rather than to this instance.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts  = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts  = true;
		}
	}
}
