/*
 * Sets up the controller for DragonsOverNanjingHDSlotGame, which RequireComponent makes Unity
 * attach alongside it. Awake runs the base setup first, then sets two static paychart flags on
 * HydraReelSlotGame that every game instance shares.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DragonsOverNanjingHD
{
	[RequireComponent(typeof(DragonsOverNanjingHDSlotGame))]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class DragonsOverNanjingHDGameController : SGSlotGameController<DragonsOverNanjingHDSlotGame> 
	{
		protected override void Awake()
		{
			base.Awake();
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
