/*
 * Hosts this game's slot by extending SGSlotGameController with CatsHatsBatsSlotGame. Awake runs
 * the base setup first, then replaces the 5:4 aspect subregion and turns on two HydraReelSlotGame
 * paychart settings.
 */
using UnityEngine;
using UnityEngine.UI;


/*
 * Game Controller
 * Does all work related to hosting the slot
 * game.
 */

namespace RENNOTIA.Foundation.Slot.Hydra.CatsHatsBats
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public class CatsHatsBatsGameController : SGSlotGameController<CatsHatsBatsSlotGame>
	{
		#region Constructor
		
		public CatsHatsBatsGameController() { }
		
		#endregion Constructor



		#region Unity Pump Functions

		protected override void Awake()
		{
			base.Awake();

			// Assigned after base.Awake(), so this value replaces whatever the base setup left in
			// the 5:4 subregion; 0.03 + 0.94 leaves an equal 0.03 on the right.
			AspectSubregionRect.Aspect5by4 = new Rect(0.03f, 0.00f, 0.94f, 1.00f);

			// These are set through the class name, so they apply to HydraReelSlotGame as a whole
			// rather than to one instance.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}

		#endregion Unity Pump Functions

	}
}
