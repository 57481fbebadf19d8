/*
 * Controls the slot game in Unity; on Awake, after the base setup, it turns on the static
 * CONFIG_DashboardControlsPaycharts and CONFIG_ShouldRenderGameBehindPaycharts flags.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AcornPixie
{
	[RequireComponent(typeof(AcornPixieSlotGame))]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class AcornPixieGameController : SGSlotGameController<AcornPixieSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();

			// These flags are static, so setting them here affects every HydraReelSlotGame, not
			// only this controller's game.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
