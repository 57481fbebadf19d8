/*
 * On Awake, runs the base setup and then sets two paychart options on HydraReelSlotGame.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FuYang
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public class FuYangGameController : SGSlotGameController<FuYangSlotGame>
	{
		public FuYangGameController()
		{
		}

		protected override void Awake()
		{
			base.Awake();
			// These are static, so they apply to the type rather than to this instance. They are
			// set after base.Awake, so the base setup still sees their earlier values.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
