/*
 * A Unity component, required alongside WinningTimesSlotGame, that runs base Awake and then sets
 * three static HydraReelSlotGame flags: no in-game dashboard, paycharts controlled by the
 * dashboard, and the game rendered behind paycharts.
 */
using UnityEngine;

using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.WinningTimes
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)] 
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[RequireComponent( typeof(WinningTimesSlotGame) )]
	public class WinningTimesGameController : SGSlotGameController< WinningTimesSlotGame >
	{
		protected override void Awake()
		{
			base.Awake();
			
			// Dashboard Customizations:
			HydraReelSlotGame.CONFIG_UsingInGameDashboard = false;
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
