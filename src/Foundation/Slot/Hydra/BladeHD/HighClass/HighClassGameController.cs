/*
 * Game controller for HighClassSlotGame. Once the base Awake has run, it sets two static
 * HydraReelSlotGame paychart flags to true, which affects the whole type.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.HighClass
{
	using Unity.IL2CPP.CompilerServices;

	[Il2CppSetOption( Option.NullChecks, false )]
	[Il2CppSetOption( Option.ArrayBoundsChecks, false )]
	[Il2CppSetOption( Option.DivideByZeroChecks, false )]
	public class HighClassGameController : SGSlotGameController<HighClassSlotGame>
	{
		public HighClassGameController() : base() { }

		protected override void Awake()
		{
			base.Awake();

			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
