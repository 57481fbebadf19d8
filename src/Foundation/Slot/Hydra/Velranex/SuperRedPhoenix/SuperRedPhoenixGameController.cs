/*
 * Turns on two static HydraReelSlotGame flags for the Super Red Phoenix slot game component as the
 * controller wakes.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.SuperRedPhoenix
{
	using Unity.IL2CPP.CompilerServices;
using UnityEngine;
	
	
	
	/// <summary>
	/// Super red phoenix game controller.
	/// </summary>
	[RequireComponent(typeof(SuperRedPhoenixSlotGame))]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)] [Il2CppSetOption(Option.NullChecks, false)] [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class SuperRedPhoenixGameController : SGSlotGameController<SuperRedPhoenixSlotGame>
	{

		/// <summary>
		/// Awake this instance.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			
			// Set after base.Awake, and static, so every HydraReelSlotGame reads these values.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
