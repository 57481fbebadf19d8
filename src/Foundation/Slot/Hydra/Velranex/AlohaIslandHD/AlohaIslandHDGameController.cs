using System;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlohaIslandHD
{
	/* ------------------------------------------------------------------------------------ 
	 * CLASS:   AlohaIslandHDGameController: SGSlotGameController
	 * PURPOSE: Maintains the hooks for game rules and background scene rendering
	 * ------------------------------------------------------------------------------------ */
	[Il2CppSetOption(Option.NullChecks, false)] // Disable "Null Reference Exception" checks
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)] // Disable "Index was outside the bounds of the array." checks
	[Il2CppSetOption(Option.DivisionByZeroChecks, false)] // Disable "Division by Zero" checks
	public class AlohaIslandHDGameController : SGSlotGameController<AlohaIslandHDSlotGame>
	{
		public AlohaIslandHDGameController()
		{
			
		}

		protected override void Awake()
		{
			base.Awake();

	        // Set once on Awake: the dashboard controls the paytables, and the game keeps
	        // rendering behind them.
	        HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
	        HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
