/*
 * Unity component that needs an EpicMonopolySlotGame on the same GameObject and, on Awake, turns
 * on two static HydraReelSlotGame paychart settings.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.EpicMonopoly
{
	[RequireComponent(typeof(EpicMonopolySlotGame))]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class EpicMonopolyGameController : SGSlotGameController<EpicMonopolySlotGame>
	{
		protected override void Awake()
		{
			base.Awake();

			// These are static, so they apply to every HydraReelSlotGame, not just this instance,
			// and they are set after base.Awake runs.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
