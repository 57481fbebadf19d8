/*
 * Controller for BullElephantHDSlotGame whose Awake runs the base Awake first and then sets two
 * static HydraReelSlotGame flags to true, so base.Awake still sees their earlier values.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.BullElephantHD
	
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class BullElephantHDGameController : SGSlotGameController<BullElephantHDSlotGame>
	{
		public BullElephantHDGameController() : base()
		{

		}

		protected override void Awake()
		{
			base.Awake();
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;

		}
	}
}
