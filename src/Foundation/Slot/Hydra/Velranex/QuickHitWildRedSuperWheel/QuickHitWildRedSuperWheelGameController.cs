/*
 * Controller for QuickHitWildRedSuperWheelSlotGame, which must sit on the same GameObject. Awake
 * runs base setup first and then sets two static HydraReelSlotGame flags: the dashboard controls
 * paycharts, and the game renders behind paycharts.
 */
using RENNOTIA;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitWildRedSuperWheel
{
	[RequireComponent(typeof(QuickHitWildRedSuperWheelSlotGame))]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class QuickHitWildRedSuperWheelGameController : SGSlotGameController<QuickHitWildRedSuperWheelSlotGame> 
	{
		#region CONSTRUCTOR

		public QuickHitWildRedSuperWheelGameController() {}
		
		#endregion
		
		#region PUBLIC/PROTECTED FUNCTIONS
		
		protected override void Awake()
		{
			base.Awake();
			// These are static, so they affect every HydraReelSlotGame once this Awake has run.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts	= true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}

		#endregion
	}
}
