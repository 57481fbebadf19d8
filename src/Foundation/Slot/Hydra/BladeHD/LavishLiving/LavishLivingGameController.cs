/*
 * Game controller for LavishLivingSlotGame. Its only addition turns on two static paychart
 * settings after the base Awake.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.LavishLiving
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public class LavishLivingGameController : SGSlotGameController<LavishLivingSlotGame>
	{
		public LavishLivingGameController()
		{

		}

		protected override void Awake()
		{
			base.Awake();
			
			// Both flags are static, so they apply to the LavishLivingSlotGame type as a whole,
			// and they are set only after base.Awake has returned.
			LavishLivingSlotGame.CONFIG_DashboardControlsPaycharts = true;
			LavishLivingSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
		
	}
}
