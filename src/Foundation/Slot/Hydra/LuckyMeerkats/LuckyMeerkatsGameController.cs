/*
 * Unity controller for the Lucky Meerkats slot game. Awake runs the base setup, then sets two
 * static HydraReelSlotGame flags so the dashboard controls the paycharts and the game keeps
 * rendering behind them.
 */
using UnityEngine;
using IL2CPP = Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LuckyMeerkats {
	[IL2CPP.Il2CppSetOption( IL2CPP.Option.NullChecks, false )]
	[IL2CPP.Il2CppSetOption( IL2CPP.Option.ArrayBoundsChecks, false )]
	[IL2CPP.Il2CppSetOption( IL2CPP.Option.DivideByZeroChecks, false )]	
	[RequireComponent( typeof( RENNOTIA.Foundation.Slot.Hydra.LuckyMeerkats.LuckyMeerkatsSlotGame ) )]
	public class LuckyMeerkatsGameController : SGSlotGameController<LuckyMeerkatsSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}	
}
