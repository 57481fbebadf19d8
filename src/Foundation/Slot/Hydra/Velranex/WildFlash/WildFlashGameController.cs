/*
 * Uses the shared slot-game controller for WildFlashSlotGame. On Awake, it turns on two
 * HydraReelSlotGame settings so the dashboard controls paycharts and the game keeps rendering
 * behind them.
 */
using UnityEngine;

using Unity.IL2CPP.CompilerServices;
//*****************************************************************************
//	WildFlashGameController
//*****************************************************************************

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WildFlash
{
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  [Il2CppSetOption(Option.DivideByZeroChecks, false)]

  public class WildFlashGameController : SGSlotGameController<WildFlashSlotGame>
	{
		#region RENNOTIA Controller Overrides

		//-------------------------------------------------------------------------
		/// <summary>
		/// Initializes the controller and its components.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			// These are static settings on HydraReelSlotGame, so they apply wherever they are
			// read, not only in this controller.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
		//-------------------------------------------------------------------------

		#endregion
	}

}
