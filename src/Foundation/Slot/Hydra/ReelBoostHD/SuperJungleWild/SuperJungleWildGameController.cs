/*
 * Starts the game controller after the base Awake, then turns on two HydraReelSlotGame options:
 * dashboard-controlled paycharts and rendering the game behind paycharts.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.ReelBoostHD.SuperJungleWild
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[UnityEngine.RequireComponent(typeof(SuperJungleWildSlotGame))]
	public class SuperJungleWildGameController : SGSlotGameController<SuperJungleWildSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();
			// These are static fields, so the values stay set for anything else that reads them in
			// the same process.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
