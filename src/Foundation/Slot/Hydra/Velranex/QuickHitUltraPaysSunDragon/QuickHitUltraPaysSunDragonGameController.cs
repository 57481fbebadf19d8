/*
 * Unity component for the Sun Dragon slot game that requires its slot game component on the same
 * GameObject and enables paychart options in Awake.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitUltraPaysSunDragon
{
	[RequireComponent(typeof(QuickHitUltraPaysSunDragonSlotGame))]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class QuickHitUltraPaysSunDragonGameController : SGSlotGameController<QuickHitUltraPaysSunDragonSlotGame>
	{
		public QuickHitUltraPaysSunDragonGameController()
			: base()
		{ }

		protected override void Awake()
		{
			base.Awake();

			// Set after base.Awake through the HydraReelSlotGame type rather than an instance, so
			// these settings are not limited to this game.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
